/*
 * Handles the kitchen step of the tutorial. Pressing on an object whose name contains Hrana lets
 * the player drag it while the panda's head follows the pointer. Releasing it within 0.85 units of
 * the mouth feeds the panda, hides the food and reports to KontrolaEnergijaTut. Other presses
 * count as HUD buttons: each fires on release only if the same object is still under the pointer,
 * and its Animator press state is toggled on press and release. Escape closes a flagged ad, or
 * otherwise skips the tutorial unless a dialog is open.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour {
    public KontrolaAnimacijaTut animacije;
    public Transform Velicina3DModela;
    public Camera HudCamera;
    public Camera MainCamera;
    public GameObject efekatHrana;
    public KontrolaEnergijaTut energije;
    public KontrolaZvuka zvuci;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
    public GameObject AktivnoDugmeZaSobu;
    public GameObject buubleKuhinja;

    private string rez2dKamera;
    private string rez3dKamera;
    private float Sirina;

    private Vector3 pozKuhinja = new Vector3(-0.12f, -1.0f, -1.7f);
    private Vector3 skaleKuhinja = new Vector3(2.1f, 2.1f, 2.1f);

    private bool poceoHrana = false; // promenjiva za hranu

    private Vector3 pocetnaPozHrana; // pomocna pri uzimanju i spustanju hrane
    private float razdaljinaOdUsta; // razdaljina sa ustima, ako je manja od nekahkog rastojanja kad se dopusti pusti se hrana
    private Transform hranaJedna;  // hrana po kojoj je odabrano
    public Transform pozicijaUsta; // usta pande
    public Animator avatarAnim;
    private bool neceDaJede = false; // pomocna promenljiva ako napravi probleme

    private bool prekoGranice;  // boolean pomocni za lakse pozivanje zvuka
    private float brzinaKretanja = 0;  // Koliko se porzurije hrana tolika je brzina
    private float granica = 1.0f;  // granica za profinjen zvuk

    // Use this for initialization


    void OnEnable(){
        // Each activation applies the kitchen lighting and the model's position and scale again,
        // so the room looks the same every time it is entered.
        RenderSettings.ambientLight = Color.white;
        AktivnoDugmeZaSobu.SetActive(true);
        Velicina3DModela.parent.localPosition = pozKuhinja;
        Velicina3DModela.localScale = skaleKuhinja;
    }
    void OnDisable(){
        // If the room is left mid-drag, the held food goes back to the position saved when it was
        // picked up.
        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");
        if ((AktivnoDugmeZaSobu != null) && (AktivnoDugmeZaSobu.activeInHierarchy))
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }
    //----------------------------


    void Start()
    {
        Sirina = Screen.width;
        

    }

    // Update is called once per frame
    string pom = string.Empty;
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A flagged ad takes precedence: Escape sends SkloniChartboost to the Komunikacija
            // object and does not skip the tutorial.
            if(Komunikacija.Chartboost){
            if ((GameObject.Find("Komunikacija") != null))
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
          
            } else if(!KontrolaDijaloga.aktivanDijalog){
                kontrolaProtokaKrozEkrane.PreskociTutorijal();
            }
        }
        if (Input.GetMouseButtonDown(0))
        { // DA LI JE HRANU KLIKNUO  
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);
            // The sick flag lets this check pass even with no hit, but an empty name never
            // contains Hrana, so a drag still needs a food object.
            if ((rez2dKamera != string.Empty) || (KontrolaEnergija.bolestanJe))
            {
                if(rez2dKamera.Contains("Hrana")){
                    buubleKuhinja.SetActive(false);
                    // Food is found by its hit name, so food object names must be unique in the
                    // scene.
                    hranaJedna = GameObject.Find (rez2dKamera).transform;
					pocetnaPozHrana = hranaJedna.position;
					poceoHrana = true;
					PoceoJeHranu ();
                
                }
            }
        }
        // DA LI JE MRDA HRANU
        if (poceoHrana)
        {
            Vector3 predPomeranjem = hranaJedna.position;
            // The food is held 10 units in front of the HUD camera, under the pointer.
            hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

            Vector2 offsetIzmedju = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 kordGlavu = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 izmerenaKroz2d = new Vector2(kordGlavu.x,kordGlavu.y);
            float razlikaX = izmerenaKroz2d.x - offsetIzmedju.x;
            float razlikaY = izmerenaKroz2d.y - offsetIzmedju.y;
            // Only x and y are compared with the mouth, and this distance is what ZavrshioJeHranu
            // tests on release.
            razdaljinaOdUsta = Vector2.Distance(offsetIzmedju, izmerenaKroz2d);

            // The horizontal offset is divided by -1.5 and the vertical one by 1.5. For example, a
            // pointer 0.3 left of and 0.6 above the mouth gives 0.2 and 0.4.
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", razlikaX / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", razlikaY / 1.5f);
        }
        // DA LI JE HRANU PUSTIO
        if (Input.GetMouseButtonUp(0))
        {
            string pom2DKamera = RaycastFunct2DCamera(Input.mousePosition);
            string pom3DKamera = RaycastFunct3DCamera(Input.mousePosition);
            // A release that ends a drag never counts as a button click, even if it lands on a
            // button.
            if (poceoHrana)
            { // ako se drzalo pre nego sto je pusteno
                ZavrshioJeHranu();
                poceoHrana = false;
            }
            else
            {
                if ((rez2dKamera != string.Empty) || (KontrolaEnergija.bolestanJe))
                {
                    // A button fires only if the press and the release hit the same object, so
                    // sliding off cancels it.
                    if (rez2dKamera == pom2DKamera)
                    {// 2d dugmad klik pusti se
                        KlikNa2DObjekat(pom2DKamera);
                    }
                }
            }
            // Release always clears the pressed look, using the name stored at press time.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }


    private void PoceoJeHranu()
    { // ovde ide animacije deki da zari sta god
        animacije.ZaustaviCekanja(); // prvo zaustavi animacije pa tek dalje gladan izlazi iz koridora
        avatarAnim.SetInteger("BrojAnimacije", 37);
        Debug.Log ("PoceoJeHranu "+GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }
    private void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);
        // For example, a drop 0.5 units from the mouth is eaten, hiding the food and crediting
        // energy. At 1.2 units the food returns to its start and the hungry idle plays.
        if (razdaljinaOdUsta < 0.85f)
        { // radnja koja se desava ako je pandi utrpano u usta
            if (hranaJedna.name.Contains("Hrana"))
            {
                animacije.JedeKrace ();
                Debug.Log ("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                zvuci.PustiZvuk(46);
                energije.PojeoHranuTut();
                    
            }
        }
        else
        { //ako igrac nije na vreme stavio hranu pandi ostatak iz ruke u ruku koriguje
            animacije.PustiIdle("GladanPanda");
            hranaJedna.position = pocetnaPozHrana;
            Debug.Log("NijePojeoHranu");
        }
        neceDaJede = false;
    }

    private void KlikNa3DObjekat(string imeObjekta)
    {
        Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        // Every released button click plays sound 0 first, even for names that match neither
        // branch.
        zvuci.PustiZvuk(0);
        if (imeObjekta == "KupatiloSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();

        }
        else if(imeObjekta == "SkipDugme")
        {
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        { // pocelo je sa pritiskom
            // pom keeps the pressed name, so on release the same object is reset whatever argument
            // is passed then.
            pom = arg;
            // Only objects with an Animator get the pressed state, so food without one is skipped.
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            { // samo u slucaju da se koristi dugme za dalje u slucaju hrane ne koristi
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

        }
        else
        { // ustao je od pritiskom
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            { // samo u slucaju da se koristi dugme za dalje u slucaju hrane ne koristi
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    private string RaycastFunct2DCamera(Vector3 tach)
    { // ovo uzima click iz 2d Camera i uzima objekat
        RaycastHit hit;

        // Both raycast helpers cast up to 30 units and return the hit transform's name or an empty
        // string; this one uses the HUD camera, and the next uses the main camera.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }
    private string RaycastFunct3DCamera(Vector3 tach)
    { // subrutina uzima raycast hit iz 3d camere
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;
    }
}
