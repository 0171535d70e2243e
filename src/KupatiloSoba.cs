/*
 * Runs the bathroom room: each frame it reads one touch or mouse button, raycasts the HUD camera
 * first and the main camera second, and turns the hit object names into button presses, room
 * changes, body-part reactions, swipes or head tracking. A sliding door shares state with a timed
 * coroutine. When the pet needs the toilet, OnEnable or a released door drag calls PisaIliKaki,
 * which closes the door, poses the model and starts the animation, then restores everything about
 * five seconds later. OnEnable must run first, because it records the model's normal position that
 * the coroutine and OnDisable later restore.
 */
using UnityEngine;
using System.Collections;

public class KupatiloSoba : MonoBehaviour
{
    /// <summary>
    /// Set to true only when the dress-up screen is opened from this room. OnEnable clears it, so
    /// it holds only while that screen is open.
    /// </summary>
    public static bool DressUpIzKupatilo = false;
    public KontrolaAnimacija animacije;
    public Transform Panda3DModel;        // referenca na panda objekat
    public Transform Velicina3DModela;        // referenca na panda objekat
    public Camera HudCamera;
    public KontrolaEnergija energije;
    public KontrolaZvuka zvuci;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public ScreenShotKontroler slikaj;
    public EveryPlayKontrola everyPlay;
    public GameObject AktivnoDugmeZaSobu;
    public GameObject LavaboAnim;
    public GameObject PolicaAnim;
    public GameObject SapunAnim;
    public Transform vrata;

    // promenljive za klik i swipe
    string rez2dKamera;
    /// <summary>
    /// Object names hit by the HUD raycast and the main-camera raycast at press time. On release
    /// they are compared with the names hit at the release point, so a click counts only if press
    /// and release land on the same object.
    /// </summary>
    string rez3dKamera;
    private bool PoceoSwipePrazno = false;
    private bool OnemoguciKlik = false;
    private bool drziPristisnuto = false;
    private bool PoceoStomak = false;

    /// <summary>
    /// True while the toilet sequence runs. While it does, door dragging, HUD clicks, empty-area
    /// swipes and most 3D clicks are blocked.
    /// </summary>
    private bool pisaTrenutno = false;
    private bool kakiTrenutno = false;

    /// <summary>
    /// Press position, latest sampled or release position, and click position, all in screen
    /// pixels. The swipe tests use the difference between the first two.
    /// </summary>
    Vector3 PozicijaMisPocetna;
    Vector3 PozicijaMisKrajnja;
    Vector3 PozicijaKlika;

    // promenljive za vrata
    Vector3 pocPozVrata;
    /// <summary>
    /// The door slides between pocPozVrata, its position when Start runs, and krajnjaPozVrata,
    /// which OnEnable sets to x = 6.9.
    /// </summary>
    Vector3 krajnjaPozVrata;

    /// <summary>
    /// True while the player drags the door. Update then makes the door follow the pointer's x
    /// coordinate.
    /// </summary>
    bool uhvacenaVrata = false;

    /// <summary>
    /// Animation requests for the door. Only one may be set at a time for the door to move. Update
    /// clears each flag once the door is within 0.01 of that flag's target.
    /// </summary>
    private bool spustiZavesu = false;
    private bool podigniZavesu = false;
    float granica = 0.5f;
    float Sirina;
    float Visina;
    float brzinaKretanja = 0;
    private bool prekoGranice;

    // korekcija panda pozicije u svakoj od soba
    public Vector3[] pozicijaModelaKuhinja;
    
    /// <summary>
    /// Scale per size choice. PodesiModel maps choices 1–3 and 4–6 onto elements 0–2, so the array
    /// needs at least three entries.
    /// </summary>
    public Vector3[] scaleModelaKupatilo;

    /// <summary>
    /// Local position of the model when the room was entered. The toilet pose and OnDisable return
    /// the model to this position.
    /// </summary>
    Vector3 normalnaPozicija;

    public GameObject mirorrsControll;
    public GameObject showerControll;
    public DressBathRoom decorScript;
    public DressCharacter dressUpScript;

    // pozicija za pisanje
    public Vector3 pozicijaPisanje;
    /// <summary>
    /// Local position and scale used only while the toilet animation plays.
    /// </summary>
    public Vector3 scalePisanje;

    private int brojac;

    public Animator avatarAnim;
    public Transform pozicijaUsta;
    private Komunikacija kom;

    /// <summary>
    /// Records the normal position before any pose change, then applies the scale for the saved
    /// size.
    /// </summary>
    void PodesiModelIKameru()
    {
        normalnaPozicija = Panda3DModel.localPosition;
        PodesiModel();
    }

    /// <summary>
    /// Reads the size choice, which defaults to 6 when nothing is saved. For example, choice 6
    /// gives 6 − 4 = 2, which selects scaleModelaKupatilo[2], and choice 2 gives 2 − 1 = 1.
    /// </summary>
    void PodesiModel()
    {
        int indexVelPande = PlayerPrefs.GetInt("VelicinaPande", 6);

        if (Velicina3DModela != null)
        {
            if (indexVelPande < 4)
            {
                Velicina3DModela.localScale = scaleModelaKupatilo[indexVelPande - 1];
            }
            else
            {
                Velicina3DModela.localScale = scaleModelaKupatilo[indexVelPande - 4];
            }
        }
    }

    /// <summary>
    /// Copies the main camera's position, rotation and field of view for this room from
    /// PozicijePandePoSobama.
    /// </summary>
    void PodesiKameruZaSobu()
    {
        Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKupatiloSobaMaliPas;
        Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKupatiloSobaMaliPas;
        Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKupatiloSobaMaliPas;
    }

    /// <summary>
    /// With DontRequireReceiver, the message sends raise no error when the mirror or shower object
    /// has no UgasenDecor handler.
    /// </summary>
    void OnEnable()
    {
        mirorrsControll.SendMessage("UgasenDecor", SendMessageOptions.DontRequireReceiver);
        showerControll.SendMessage("UgasenDecor", SendMessageOptions.DontRequireReceiver);

        DressUpIzKupatilo = false;

        pisaTrenutno = false;
        kakiTrenutno = false;

        spustiZavesu = false;
        podigniZavesu = false;

        RenderSettings.ambientLight = Color.white;

        // Must run before anything that moves the model, because it captures normalnaPozicija from
        // the current pose.
        PodesiModelIKameru();

        vrata.transform.position = pocPozVrata;
		// Sets the door's end position on each enable. Update and the drag clamp both rely on x =
		// 6.9 being that end.
		krajnjaPozVrata = new Vector3(6.9f,0,0);

        dressUpScript.SetNewElementsBadgeMainInterface();
        decorScript.SetNewElementsBadgeMainInterface();

        // After a level-up, only the level-up animation plays, and the flag is cleared so it plays
        // once. Otherwise the room's needs and pending reactions decide the animation.
        if (!LevelUpEkran.posleLevelUp)
            PustiAnimacijuAkojeEnergijaSobePuna();
        else
        {
            // za level up 
            LevelUpEkran.posleLevelUp = false;
            animacije.LevelUpAnim();
        }

        if (!PlayerPrefs.HasKey("prviputkupatilo") && !pisaTrenutno && !kakiTrenutno)
        {
            PlayerPrefs.SetString("prviputkupatilo", "ss");
            Debug.Log("vrati ovooooo");
        }
    }

    /// <summary>
    /// Stops the toilet coroutine and resets the pose flags, position and scale, so the next room
    /// does not inherit the toilet pose. StopCoroutine with a string stops only coroutines started
    /// by that name, which is how Pisanje is started.
    /// </summary>
    void OnDisable()
    {
        pisaTrenutno = false;
        kakiTrenutno = false;
        StopCoroutine("Kaki");
        StopCoroutine("Pisanje");

        if (Panda3DModel != null)
            Panda3DModel.localPosition = normalnaPozicija;

        PodesiModel();

        PlayerPrefs.Save();
		// Puts the door back at its start position for the next visit.
		if(vrata != null)
			vrata.position = pocPozVrata;
    }

    // Use this for initialization
    void Start()
    {
        // Komunikacija is optional. Every later call through kom checks for null first, so logging
        // and reward checks are skipped when the object is missing.
        if (GameObject.Find("Komunikacija") != null)
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();

        // Screen size is read once. The swipe thresholds are fractions of these values, such as
        // Sirina / 5.
        Sirina = Screen.width;
        Visina = Screen.height;

        pocPozVrata = vrata.position;
    }

    /// <summary>
    /// Shows the reward dialog and a neutral idle when Komunikacija reports a manicure reward.
    /// Otherwise the pet shows the manicure joy animation instead.
    /// </summary>
    void ProveriManikirReward()
    {
        if (kom != null && kom.ProveriManikirReward())
        {
            kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
            animacije.PustiIdle("Dnevna");
        }
        else
            animacije.RadujeSeZbogManikira();
    }

    /// <summary>
    /// Toilet needs take priority over everything else. Next come, in order, an outfit change, a
    /// decor change and a manicure visit, each flag cleared so its reaction plays once. Last, the
    /// idle depends on the room's energy: 97 or more plays the "promenaSobe" idle, and anything
    /// less plays the default bathroom idle.
    /// </summary>
    void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if (KontrolaEnergija.mozeDaKaki)
        {
            PisaIliKaki();
        }
        else
            if (KontrolaEnergija.mozeDaPiski)
            {
                PisaIliKaki();
            }
            else
            {
                ProveriPraljaveZube();
                if (KontrolaAnimacija.PromenioOutfit)
                {
                    KontrolaAnimacija.PromenioOutfit = false;
                    animacije.PromenioOutfitAnim();
                }
                else
                    if (KontrolaAnimacija.RadujeSeZbogPromeneDekora)
                    {
                        KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
                        animacije.RadujeSeZbogPromeneDekoraAnim();
                    }
                    else
                        if (KontrolaAnimacija.BioUManikir)
                        {
                            ProveriManikirReward();
                            KontrolaAnimacija.BioUManikir = false;
                        }
                        else
                            if (energije.VratiUkupnuVrednostkupatilo() >= 97)
                            {
                                animacije.PustiIdle("promenaSobe");
                            }
                            else
                                animacije.PustiIdle("KupatiloSoba - Idle");
            }
    }

    void ProveriPraljaveZube()
    {
        Debug.Log("ovo vrati");
    }

    /// <summary>
    /// When peeing is allowed, the full sequence starts. Otherwise only the door-opening request is
    /// set. This includes the case where only mozeDaKaki is true.
    /// </summary>
    void PisaIliKaki()
    {
        if (KontrolaEnergija.mozeDaPiski)
            StartCoroutine("Pisanje");
        else
            podigniZavesu = true;
    }

    /// <summary>
    /// Takes about 5.09 seconds: a 0.05 second delay, then pose, door close and animation, then a
    /// 5.04 second wait before everything is restored and the door opens again.
    /// </summary>
    IEnumerator Pisanje()
    {
        Debug.Log("********** Poceo PISANJE ************* ");

        yield return new WaitForSeconds(0.05f);

        Panda3DModel.localPosition = pozicijaPisanje;
        Velicina3DModela.localScale = scalePisanje;


        // Setting spustiZavesu and clearing podigniZavesu makes Update slide the door toward x =
        // 6.9. Each request moves the door only while the opposite flag is false.
        spustiZavesu = true;
        podigniZavesu = false;

        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        animacije.Pisanje();
        pisaTrenutno = true;
        kakiTrenutno = false;


        // Tells the energy controller that peeing happened, with the argument true. Its effect on
        // the needs is decided there.
        energije.Pishkio(true);

        yield return new WaitForSeconds(5.04f);

        // Returns the model to the position recorded on room entry and reapplies the scale for the
        // saved size.
        Panda3DModel.localPosition = normalnaPozicija;
        PodesiModel();

        spustiZavesu = false;
        podigniZavesu = true;

        pisaTrenutno = false;
        kakiTrenutno = false;

        animacije.OlaksaoSe();

        ProveriPraljaveZube();

    }

    /// <summary>
    /// Set by ProveriSwipePrazno when a press on empty space is held. On release it makes the head
    /// stop following the pointer.
    /// </summary>
    private bool pratiGlavom = false;
    void Update()
    {
        // Moves the door at 15 world units per second toward the requested end, while loop sound
        // 47 plays. From x = 0, reaching x = 6.9 takes about 0.46 seconds.
        if (spustiZavesu && !podigniZavesu)
        {
            vrata.position = Vector3.MoveTowards(vrata.position, krajnjaPozVrata, Time.deltaTime * 15);
            zvuci.PustiLoop(47);
        }
        else if (!spustiZavesu && podigniZavesu)
        {
            vrata.position = Vector3.MoveTowards(vrata.position, pocPozVrata, Time.deltaTime * 15);
            zvuci.PustiLoop(47);
        }

        // Once the door reaches a target, the matching request flag is cleared so the movement and
        // its loop sound stop.
        if(Vector3.Distance(vrata.position, krajnjaPozVrata) < 0.01f)
        {
            spustiZavesu = false;
        }
        else if(Vector3.Distance(vrata.position, pocPozVrata) < 0.01f)
        {
            podigniZavesu = false;
        }

        // While the door is dragged, the pointer is projected at depth 71.058 in front of the main
        // camera. Only its x value is used, clamped to the door's travel range 0 to 6.9.
        if (uhvacenaVrata == true)
        {
            Vector3 translacijaZavese = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, 	71.058f));

            float noviX = translacijaZavese.x;

            Debug.Log("vrata su uhvacena pozicija x pre clampa je " + noviX);
            noviX = Mathf.Clamp(noviX, 0, 6.9f);

            Debug.Log("vrata su uhvacena pozicija x je " + noviX);

            vrata.position = new Vector3(noviX, 0, 0);

        }

        // Escape first closes a Chartboost ad when one is flagged. Otherwise, when no dialog is
        // open, it saves the pet's body state.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
                if (!KontrolaDijaloga.aktivanDijalog)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");

                    // zapamtiti stanje pandinog tela pre ove tacke
                    energije.ZapamtiNaIzlazuIzIgre();
                }
        }

        // The press is ignored while OnemoguciKlik is set. The HUD takes priority: 3D objects are
        // examined only when the HUD raycast hits nothing.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            animacije.UgasiSlushanje();

            // za swipe
            PozicijaMisPocetna = Input.mousePosition;

            // zapamtiti objekat i referencu iz oba rejkasta
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // An empty string means the ray hit nothing. Both raycast helpers return "" on a miss.
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);



            Debug.Log("---->GetMouseButtonDown");

            // ispitati prvo 2d kameru koja predstavlja hud
            if (rez2dKamera == "")
            {
                // nema nicega pa se po prvom rejkastu 3ed kamere proverava da li je 
                //kliknuto na 3d objekat

                Debug.Log("---->rez2dKamera prazno");

                // Belly and head presses start delayed checks that tell a swipe from a hold.
                // DrziPristisnuto marks the hold, which also turns on head tracking below.
                Debug.Log("---->rez3dKamera = " + rez3dKamera);

                // swipe stomak ide na povsodemenjenje klika
                if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeStomaka");
                    drziPristisnuto = true;
                }
                else
                    // swipe glava ide na povsodemenjenje klika
                    if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
                    {
                        StartCoroutine("ProveriSwipeGlave");
                        drziPristisnuto = true;
                    }
                    else if (rez3dKamera == "Vrata" && !pisaTrenutno && !kakiTrenutno)
                    {
                        Debug.Log("---->Vrata GetMouseButtonDown ");
                        uhvacenaVrata = true;
                    }
                    else
                        if (rez3dKamera == "" || rez3dKamera == "Tepih")
                        {
                            // swipe prazno ide na povsodemenjenje klika
                            if (!pisaTrenutno && !kakiTrenutno && !KontrolaEnergija.bolestanJe)
                            {
                                StartCoroutine("ProveriSwipePrazno");
                                drziPristisnuto = true;
                            }
                        }
            }
            else
            {
                // State 0 shows the button pressed and remembers its name for the release.
                AnimacijaDugmeta(rez2dKamera, 0);
                // ovde provera hud objekta
                // play, next, previous,...
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            // Recorded so a swipe coroutine still waiting its delay reads the release point
            // instead of a stale sample.
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);

            drziPristisnuto = false;

            // Branches on the object hit at press time, so a release over the HUD still finishes a
            // gesture that began in the 3D scene.
            if (rez2dKamera == "")
            {
                // nema nicega pa se po prvom rejkastu 3ed kamere proverava da li je 
                //kliknuto na 3d objekat

                if (PoceoStomak && !KontrolaEnergija.bolestanJe)
                {
                    ZavrsiStomakGolicanje();
                }
                else
                    if (uhvacenaVrata == true)
                    {
                        // Releasing a dragged door runs the same toilet decision as entering the
                        // room.
                        uhvacenaVrata = false;

                        PisaIliKaki();
                    }
                    else
                        if (PoceoSwipePrazno)
                        {
                            ZavrshiSwipePrazno();
                        }
                        else
                            if (pratiGlavom && !KontrolaEnergija.bolestanJe)
                            {
                                pratiGlavom = false;
                                // zaustaviti glavu
                                animacije.PustiIdle("PratioGlavom");
                            }
                            else
                                if (rez3dKamera == rez3dKameraUp)
                                {
                                    // pokusaj klika na 3d objekat
                                    KlikNa3DObjekat(rez3dKameraUp);
                                }
            }
            else
            {
                // A HUD click fires only when press and release hit the same button and no toilet
                // sequence runs. The pressed look is reset either way.
                if (rez2dKamera == rez2dKameraUp && !pisaTrenutno && !kakiTrenutno)
                {
                    // pokusaj kilika na 2d objekat
                    KlikNa2DObjekat(rez2dKameraUp);
                }
                // provera da li treba da se vrati stanje dugmeta
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        // provera podizanja glave
        if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
        {
            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 pozInput = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozMis = new Vector2(pozInput.x, pozInput.y);

            float pozMisA = pozMis.x - pozUsta.x;
            float pozMisB = pozMis.y - pozUsta.y;

            avatarAnim.SetFloat("PozicijaGlaveVodoravno", pozMisA / -1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", pozMisB / 1.5f);
        }
    }

    #region KOREKCIJA AKO JE DRZANO PA PUSTENO NA PRAZNO
    /// <summary>
    /// Waits 0.3 seconds, then samples the pointer. A swipe gets the swipe handling. A hold that
    /// continues sets pratiGlavom and plays animation 11 when the pet is sick, bored, hungry or
    /// tired, or 71 otherwise.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            ZavrshiSwipePrazno();
        }
        else if (drziPristisnuto)
        {
            pratiGlavom = true;

            animacije.ZaustaviCekanje(0);

            if (KontrolaEnergija.bolestanJe
                || KontrolaEnergija.smorenJe
                || KontrolaEnergija.gladanJe
                || KontrolaEnergija.umoranJe
                )
            {
                avatarAnim.SetInteger("BrojAnimacije", 11);
            }
            else
            {
                avatarAnim.SetInteger("BrojAnimacije", 71);
            }
            Debug.Log("Drzi Pritisnuto na Prazno");
        }
        Debug.Log("ProveriSwipePrazno");
    }

    /// <summary>
    /// Counts only mostly horizontal swipes. For example, on a 1080 × 1920 screen the vertical
    /// movement must be under 192 pixels and the horizontal movement over 216 pixels. The sign of
    /// the x difference then picks whether the left or right event is logged.
    /// </summary>
    void ZavrshiSwipePrazno()
    {
        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;

        float tempRazlikaY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
        float tempRazlikaYAbs = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);

        float tempRazlikaX = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

        // provera da li je swipe bio u X a ne u Y
        if ((tempRazlikaYAbs < Visina / 10) && (tempRazlikaX > Sirina / 5))
        {
            animacije.ZaustaviCekanje(0);

            animacije.UgasiSlushanje();

            // panda pomahne nogom
            animacije.PustiAnimacijuBre(53);

            // ocitati koji je smjer prsta
            float razlikaX = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;

            // provera smera
            if (razlikaX < 0)
            {
                if (kom != null)
                    kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
            }
            else
            {
                if (kom != null)
                    kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
            }
        }
    }

    /// <summary>
    /// After 0.1 seconds it runs the same horizontal swipe test as ZavrshiSwipePrazno. After 0.2
    /// seconds more, a held press with no swipe starts PoceoStomakGolicanje. The second test uses
    /// the 0.1 second sample, or the release position if the button came up meanwhile.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.1f);
        PozicijaMisKrajnja = Input.mousePosition;

        float tempRazlikaY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
        float tempRazlikaYAbs = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);

        float tempRazlikaX = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

        // provera da li je swipe bio u X a ne u Y
        if ((tempRazlikaYAbs < Visina / 10) && (tempRazlikaX > Sirina / 5))
        {
            animacije.ZaustaviCekanje(0);

            animacije.UgasiSlushanje();

            // panda pomahne nogom
            animacije.PustiAnimacijuBre(53);

            // ocitati koji je smjer prsta
            float razlikaX = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;

            // provera smera
            if (razlikaX < 0)
            {
                if (kom != null)
                    kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
            }
            else
            {
                if (kom != null)
                    kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
            }
        }

        yield return new WaitForSeconds(0.2f);
        if (IspitivanjeSvajpa())
        {
        }
        else if (drziPristisnuto)
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// After 0.2 seconds, a horizontal swipe of more than a fifth of the screen width in either
    /// direction plays the head reaction, and a vertical-only swipe plays nothing. A press released
    /// without a swipe counts as a tap, and a press still held calls PoceoStomakGolicanje.
    /// </summary>
    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.2f);
        PozicijaMisKrajnja = Input.mousePosition;

        // ispitivanje swipea u X osi
        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe SAMAR LEVO");

                animacije.KlikNaGlavu();
            }
            else
                if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
                {
                    Debug.Log("Swipe SAMAR DESNO");

                    animacije.KlikNaGlavu();
                }
        }
        else if (!drziPristisnuto)
        {
            animacije.KlikNaGlavu();
        }
        else if (drziPristisnuto)
        {
            PoceoStomakGolicanje();
        }

    }
    #endregion


    void PoceoStomakGolicanje()
    {
    }

    void ZavrsiStomakGolicanje()
    {
    }

    #region KLIK NA 3D OBJEKAT
    /// <summary>
    /// The tail reacts whenever the pet is not sick. Other body parts also need
    /// KontrolaAnimacija.zabranaKlika to be clear. The sink and shower colliders switch rooms only
    /// outside the toilet sequence.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "RepKol" && !KontrolaEnergija.bolestanJe)
        {
            animacije.KlikNaRepDesno();
        }
        // ako je animacija za brisanje zuba ugasena
        else if (!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
        {
            if (imeObjekta == "StomakKol")
            {
                if (!drziPristisnuto)
                {
                    animacije.KlikNaStomak();


                }
            }
            else
                if (imeObjekta == "UvoLevoKol")
                {
                    animacije.KlikNaLevoUvo();
                }
                else
                    if (imeObjekta == "UvoDesnoKol")
                    {
                        animacije.KlikNaDesnoUvo();
                    }
                    else
                        if (imeObjekta == "NogaDesnaKol")
                        {
                            // During a poop sequence, a foot tap plays the foot reaction and then
                            // resumes the poop animation. During a pee sequence, the tap does
                            // nothing.
                            if (!pisaTrenutno && !kakiTrenutno)
                            {
                                animacije.KlikNaDesnuNogu();
                            }
                            else
                                if (kakiTrenutno && !pisaTrenutno)
                                {
                                    StartCoroutine(DesnaNogaDokKaki());
                                }
                        }
                        else
                            if (imeObjekta == "NogaLevaKol")
                            {
                                if (!pisaTrenutno && !kakiTrenutno)
                                {
                                    animacije.KlikNaLevuNogu();
                                }
                                else
                                    if (kakiTrenutno && !pisaTrenutno)
                                    {
                                        StartCoroutine(LevaNogaDokKaki());
                                    }
                            }
                            else
                                if (imeObjekta == "Kapa_5_Propeler")
                                {
                                    if (!pisaTrenutno && !kakiTrenutno)
                                    {
                                        animacije.PropelerKapaAnimacija();
                                    }
                                }
                                else
                                    if (imeObjekta == "ToiletsColl")
                                    {
                                        if (!pisaTrenutno && !kakiTrenutno)
                                        {
                                            // Loop sound 46 plays when the toilet is tapped, but
                                            // only outside the toilet sequence.
                                            zvuci.PustiLoop(46);
                                        }
                                    }
                                    else if (imeObjekta == "UmivaoniciKolider" && !pisaTrenutno && !kakiTrenutno)
                                    {
                                        // lavabo
                                        Debug.Log("Ide u pranje zuba");

                                        kontrolaProtokaKrozEkrane.PranjeZubaSoba();
                                    }
                                    else if (imeObjekta == "TusKabinaKolider" && !pisaTrenutno && !kakiTrenutno)
                                    {
                                        kontrolaProtokaKrozEkrane.KupanjeSoba();
                                    }
                                    else if (imeObjekta == "TUSSSKolajder" && !pisaTrenutno && !kakiTrenutno)
                                    {
                                        kontrolaProtokaKrozEkrane.KupanjeSoba();
                                    }
        }
        else if (!KontrolaAnimacija.zabranaKlika)
        {
            // ako je pusteno dugme mouse up
            if (imeObjekta == "UmivaoniciKolider" && !pisaTrenutno && !kakiTrenutno)
            {
                // lavabo
                Debug.Log("Ide u pranje zuba");

                kontrolaProtokaKrozEkrane.PranjeZubaSoba();
            }
            else if (imeObjekta == "TusKabinaKolider" && !pisaTrenutno && !kakiTrenutno)
            {
                kontrolaProtokaKrozEkrane.KupanjeSoba();
            }
            else if (imeObjekta == "TUSSSKolajder" && !pisaTrenutno && !kakiTrenutno)
            {
                kontrolaProtokaKrozEkrane.KupanjeSoba();
            }
        }
    }

    /// <summary>
    /// Plays the foot reaction and, 0.3 seconds later, returns to the poop animation.
    /// </summary>
    IEnumerator DesnaNogaDokKaki()
    {
        animacije.KlikNaDesnuNoguDokKaki();
        yield return new WaitForSeconds(0.3f);
        animacije.Kaki();
    }

    IEnumerator LevaNogaDokKaki()
    {
        animacije.KlikNaLevuNoguDokKaki();
        yield return new WaitForSeconds(0.3f);
        animacije.Kaki();
    }
    #endregion


    #region KLIK NA 2DHUD
    /// <summary>
    /// Every HUD press plays click sound 0, except the screenshot button, which plays 29. The name
    /// then selects a screen change on kontrolaProtokaKrozEkrane.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        // * na hud

        if (imeObjekta != "ScreenshotDugme")
            zvuci.PustiZvuk(0);
        else
            zvuci.PustiZvuk(29);

        if (imeObjekta == "DnevnaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            Debug.Log("klik na hud: ScreenshotDugme ");
            TakeScreenshot(); // na event screenshot
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSettings();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliMiniGames();
        }
        else if (imeObjekta == "DressUpDugme")
        {
			// Set just before opening dress-up so that screen can tell it was opened from the
			// bathroom.
			DressUpIzKupatilo = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            animacije.UgasiSlushanje(); 
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            // Recording switches the pet to the "everyPlayRecord" idle before the recorder's
            // button handler runs.
            animacije.UgasiSlushanje(); 
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }
        else if (imeObjekta == "BuyShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DiscountDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
        }
        else if (imeObjekta == "PotionsDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliFrizider();
        }
        // slanje u sobe iz maine
        // soba 3
        else if (imeObjekta == "Animacija3Dugme")
        {
            // The nail salon opens only when the pet is neither sick nor tired. Sickness takes
            // priority in choosing which blocking dialog to show.
            if (!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe)
            {
                // posalji u flurry
                if (kom != null)
                    kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_kupatila");

                animacije.UgasiSlushanje();
                animacije.ZaustaviCekanje(0);
                kontrolaProtokaKrozEkrane.ManikirSoba();
            }
            else if (KontrolaEnergija.bolestanJe == true)
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
            }
        }
        else
            if (imeObjekta == "Animacija4Dugme")
            {
                if (!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe)
                {
                    if (kom != null)
                        kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_kupatila");

                    animacije.UgasiSlushanje();
                    animacije.ZaustaviCekanje(0);

                    // Set before the makeup room opens so TexturePainter knows how it was entered.
                    TexturePainter.usaoUSminkanjeIzDnevne = true;

                    kontrolaProtokaKrozEkrane.SminkanjeSoba();
                }
                else if (KontrolaEnergija.bolestanJe == true)
                {
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }
            }
    }

    /// <summary>
    /// Logs the screenshot event through Komunikacija when present, then captures the screen.
    /// </summary>
    void TakeScreenshot()
    {
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "slikanje_screenshot");

        slikaj.Slikaj();
    }
    #endregion


    #region POMOCNE FUNKCIJE
    /// <summary>
    /// True when the pointer moved more than a fifth of the screen width along either axis. The
    /// vertical test also uses the width, so on a 1080-wide screen both limits are 216 pixels.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) > Sirina / 5)
        {
            return true;
        }
        // na desno
        else if ((PozicijaMisPocetna.x - PozicijaMisKrajnja.x) < -Sirina / 5)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) > Sirina / 5)
        {
            return true;
        }
        else if ((PozicijaMisPocetna.y - PozicijaMisKrajnja.y) < -Sirina / 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// State 0 stores the button name in pom and sets the pressed flag. Any other state clears the
    /// flag on the stored pom and ignores arg, so the button pressed earlier is released even if
    /// the pointer moved off it.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        // pusteno 
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
    }

    string pom = "";

    /// <summary>
    /// Casts from the HUD camera with a 30-unit range and returns the hit object's name, which the
    /// callers match as a string.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray rejkast;
        // + tackica zbog preciznosti
        rejkast = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rejkast, out hit, 30f))
        {
            return hit.transform.name;
        }
        return "";
    }

    /// <summary>
    /// Casts from the main camera with no range limit and returns the first hit object's name, or
    /// "" on a miss.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray rejkast;

        rejkast = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rejkast, out hit))
        {
            return hit.transform.name;
        }

        return "";
    }
    #endregion
}
