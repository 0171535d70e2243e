/*
 * Drives pointer input on the living-room tutorial screen. On press it casts a ray through the HUD
 * camera and through the 3D camera: a HUD hit shows the button pressed, and a hit on the belly or
 * head collider starts petting. On release it ends petting, or it fires the HUD button when the
 * same button is under the pointer at press and at release. The names hit at press are stored and
 * reused at release, and the pressed button's name is kept so its animation can be cleared. Escape
 * either sends a message to the Komunikacija object or skips the tutorial.
 */
using System.Collections;
using ArabicSupport;
using UnityEngine;

public class DnevnaSobaTut : MonoBehaviour
{
    public Transform Panda3DModel;

    public Transform pozicijaUsta;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
    public KontrolaEnergijaTut energije;
    public KontrolaAnimacijaTut animacije;
    public KontrolaZvuka zvuci;
    public GameObject AktivnoDugmeZaSobu;

    /// <summary>
    /// When true, Update ignores both press and release; OnEnable sets it back to false each time
    /// the room is shown.
    /// </summary>
    bool OnemoguciKlik;
    bool drziPristisnuto = false;
    bool PoceoStomak = false;
    bool PoceoSwipePrazno = false;
    bool pratiGlavom = false;

    /// <summary>
    /// Press and release positions of the pointer; only IspitivanjeSvajpa compares them.
    /// </summary>
    Vector3 PozicijaMisPocetna;
    Vector3 PozicijaMisKrajnja;

    /// <summary>
    /// Names hit at press, kept until release so a tap counts only when the same object is under
    /// the pointer both times; an empty string means the ray hit nothing.
    /// </summary>
    string rez2dKamera;
    string rez3dKamera;

    /// <summary>
    /// Screen width, read once in Start; a fifth of it is the swipe threshold on both axes.
    /// </summary>
    float Sirina;

    /// <summary>
    /// Name of the button whose Animator was set to pressed, so release clears that same button
    /// even if the pointer has moved.
    /// </summary>
    private string pom = string.Empty;

    public GameObject BubbleMazenja;

    private float poceoGolicanje;
    private float zavrsioGolicanje;

    private bool pauza;

    void Start()
    {
        Sirina = Screen.width;
        pauza = true;
        animacije.PustiIdle("dnevnaSobaTut");
    }
    /// <summary>
    /// Runs every time the room is shown: it turns clicks back on, sets the ambient light to white
    /// and shows the room's active-button marker.
    /// </summary>
    void OnEnable()
    {
        OnemoguciKlik = false;
        RenderSettings.ambientLight = Color.white;         

        AktivnoDugmeZaSobu.SetActive(true);
    }

    /// <summary>
    /// The null check uses Unity's == operator, which also reports a destroyed object, so disabling
    /// works while the scene is being torn down.
    /// </summary>
    void OnDisable()
    {
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
                AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    void Update()
    {
        
        // Escape is also the Android back key. When Komunikacija.Chartboost is set, it sends
        // SkloniChartboost to the Komunikacija object, if that object is found. Otherwise it skips
        // the tutorial, unless KontrolaDijaloga.aktivanDijalog is set.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (KontrolaDijaloga.aktivanDijalog == false)
            {
                kontrolaProtokaKrozEkrane.PreskociTutorijal();
            }
        }
        


        // The HUD ray wins: if it hits anything, the 3D hit is ignored for this press.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            PozicijaMisPocetna = Input.mousePosition;

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera == string.Empty)
            {
                // The belly and the head start the same petting routine, and both only when
                // KontrolaEnergija.bolestanJe is false.
                if (rez3dKamera == "StomakKol" && KontrolaEnergija.bolestanJe == false)
                {
                    PoceoStomakGolicanje();
                }
                else if (rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe == false)
                {
                    PoceoStomakGolicanje();
                }
            }
            else {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }

        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik) {

            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dKameraRelease = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraRelease = RaycastFunct3DCamera(Input.mousePosition);

            drziPristisnuto = false;

            // This branch uses the names stored at press, so a petting that began on the pet ends
            // on release anywhere on the screen.
            if (rez2dKamera == string.Empty)
            {
                if (PoceoStomak == true)
                {
                   ZavrsiStomakGolicanje();
                }
                else if (rez3dKamera == rez3dKameraRelease) {
                    
                    KlikNa3DObjekat(rez3dKameraRelease);
                }
            }
            else 
            {
                // The button fires only if the release lands on the same HUD object. The release
                // animation is sent either way, so the button never stays shown as pressed.
                if (rez2dKamera == rez2dKameraRelease)
                {
                    KlikNa2DObjekat(rez2dKameraRelease);
                    
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
    }

    /// <summary>
    /// After 0.3 s it samples the pointer again and starts petting only if the movement was not a
    /// swipe and the pointer is still held.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
        }
        else if (drziPristisnuto == true)
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// Same check as ProveriSwipeStomaka, with a shorter 0.2 s wait.
    /// </summary>
    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.2f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
        }
        else if (drziPristisnuto == true)
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// Order of steps: it stops the living-room flow coroutine, then sets PoceoStomak so the next
    /// release ends the petting. Then it starts the petting animation loop and the energy fill,
    /// which KontrolaEnergijaTut runs only once. Last, it hides the hint bubble.
    /// </summary>
    void PoceoStomakGolicanje() {
        kontrolaProtokaKrozEkrane.StopirajKorutinuMazenjeDnevna();
        Debug.Log("Poceo stomak ili glava mazenje");
        PoceoStomak = true;
        animacije.PoceoGolicanje();
        energije.Mazenje();
        BubbleMazenja.SetActive(false);
    }

    /// <summary>
    /// Only stops the petting animation loop; the energy fill started by energije.Mazenje keeps
    /// running to 100.
    /// </summary>
    void ZavrsiStomakGolicanje() {
        Debug.Log("Zavrshio stomak ili glava mazenje");
        PoceoStomak = false;
        animacije.ZavrshioGolicanje();
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (KontrolaAnimacija.zabranaKlika == false)
        {
            if (imeObjekta == "StomakKol" && KontrolaEnergija.bolestanJe == false)
            {
                
            }
        }
    }

    /// <summary>
    /// Every HUD tap plays sound 0 first, even when the name matches neither button.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        zvuci.PustiZvuk(0);
        if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();

        }
        else if (imeObjekta == "SkipDugme")
        {
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }

    }


    private void OnApplicationPause(bool arg)
    {
        if (pauza == true)
        {
            if (arg == true)
            {
            }
            if (arg == false)
            {

            }
        }
    }

    /// <summary>
    /// A swipe is a move strictly greater than a fifth of the screen width in any direction.
    /// Example: with Sirina 1080 the threshold is 216. A drag from x 600 to x 350 (250 px) is a
    /// swipe, and a vertical drag of 200 px is not.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5.0f))
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5.0f))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// When on is 0 it stores arg in pom and sets dugmePritisnuto to true. Any other value ignores
    /// arg and clears the button stored in pom. If the object or its Animator is missing, nothing
    /// happens.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else 
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Casts a ray up to 30 units through the HUD camera and returns the name of the first
    /// transform hit, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit2;
        Ray ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2, out hit2, 30.0f))
        {
            return hit2.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same as RaycastFunct2DCamera, but through the main 3D camera.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit2;
        Ray ray2 = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray2, out hit2, 30.0f))
        {
            return hit2.transform.name;
        }
        return string.Empty;
    }



}
