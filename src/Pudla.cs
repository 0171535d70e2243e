/*
 * Drives one run of a vertical jumping game. Each physics step steers the player from device tilt
 * and wraps them across the screen edges. Trigger contacts decide bounces, pickups, timed
 * power-ups and deaths, and every change goes through PovecajPoene into the static score. Power-up
 * timers are coroutines and Invoke calls that clear shared flags; those flags block springs,
 * trampolines and monster contact while another boost is running. Death either opens a one-time
 * revive screen or finishes the run by saving coins, high score and play statistics to
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ArabicSupport;

public class Pudla : MonoBehaviour {

    /// <summary>
    /// Current run score. It is static, so it keeps its value across scene loads and must be reset
    /// in Start; PovecajPoene adds to it and PotvrdioSmrt/PoginuoSiSkroz truncate it to int before
    /// saving.
    /// </summary>
    public static float PoeniBroj = 0;
    public AudioSource sakupljenNovcic;
    public AudioSource pozadinskaMuzika;
    public TextMesh ScoreText;
    public TextMesh HighScoreText;
    private bool ElisaZvukTraje;
    private bool RaketaZvukTraje;

    public GameObject HoverManja;
    public bool Ozivljavanje;

    public GameObject HUD;
    Vector2 BrzinaVel;
    bool MishDole;
    float pommm;
    string rez;
    float PocetnaMis;
    float PocetnoVreme;
    float KrajnjeVreme;

    /// <summary>
    /// Count of consecutive spring bounces: any platform, trampoline, monster stomp or flight
    /// power-up in between clears PrethodniJeSpring, so the next spring restarts the count at 1.
    /// </summary>
    int SpringsInRow;
    bool PrethodniJeSpring;
    /// <summary>
    /// Highest y reached, sampled every 0.3 s in FixedUpdate.
    /// </summary>
    float maxVisina;

    public UnityEngine.GameObject PauzaEkran;
    public UnityEngine.GameObject GameOverEkran;
    public GameObject ManjaPudla;

    public GameObject Stit;
    public bool PokupljenStit;

    public GameObject MagnetEff;
    public bool Magnet;
    public GameObject MagnetColl;
    public bool Dupli;

    public bool ElisaUkljucena;
    public GameObject ElisaGame;
    public bool RaketaAktivna;
    public GameObject Zmaj1;
    public static bool ZmajKoske;
    /// <summary>
    /// Set while the player is dead or the game is paused; FixedUpdate skips steering while it is
    /// true, and pausing is refused while it is already set.
    /// </summary>
    public static bool Mrtav;

    /// <summary>
    /// World x of the screen's left edge; its negation is used as the right edge for wrapping.
    /// </summary>
    private float Granica;
    private float Direction;
    private int brojSkokaNaGore;
    /// <summary>
    /// Height at which the last 5-unit climb was reported to Kontrola; starts at 0.
    /// </summary>
    private float PozicijaZaPravljenje;
    public KontrolaPlatformi Kontrola;

    public bool FederAktivan;
    public bool OdskocnaAktivna;
    public TextMesh PoeniText;
    private float PoeniPom;

    private float vreme;
    public static int BrojkaZaAnimator;
    private int BrojkaPudlica;
    private int BrojSmrtiPartija;

    private int brojSkupljenihKoina;
    public TextMesh brojCoina;
    public TextMesh brojCoinaFinal;

    Komunikacija kom;

    public Animator animatorZaSkakanje;

    public GameObject revievEkran;
    public AudioSource kadOzivi;
    public AudioSource[] Zvuci;
    /// <summary>
    /// Picks the death statistic in SacuvajVrednosti; only the KrajIgre trigger sets it to false.
    /// </summary>
    bool UbioGaMonster = true;
    float DuzinaMega = 5f;
    float DuzinaStit = 5f;
    float DuzinaMagnet = 5f;
    float DuzinaDupli = 5f;
    float DuzinaElisa = 5f;
    float DuzinaRaketa = 5f;
    /// <summary>
    /// Power-up durations in seconds, indexed by the upgrade level saved in PlayerPrefs, so levels
    /// must stay within 0..4.
    /// </summary>
    float[] DuzineMEGE = { 5f, 6f, 7f, 8f, 9f };
    float[] DuzineSTITOVI = { 5f, 6f, 7f, 8f, 9f };
    float[] DuzineMAGNETI = { 5f, 6f, 7f, 8f, 9f };
    float[] DuzineDUPLI = { 5f, 6f, 7f, 8f, 9f };
    float[] DuzineELISE = { 5f, 6f, 7f, 8f, 9f };
    float[] DuzineRAKETE = { 5f, 6f, 7f, 8f, 9f };
    bool Levo = true;
    /// <summary>
    /// Height of the last platform that awarded landing points; the start value lets the first
    /// landing above -8 score.
    /// </summary>
    float PozicijaPrethodnaPlatforma = -10f;
    /// <summary>
    /// Lets the revive screen appear at most once per run.
    /// </summary>
    bool jednomUpaliReviev = true;

    void OnEnable()
    {

        // Selected character index, shared through a static field.
        BrojkaZaAnimator = PlayerPrefs.GetInt("OdabranaPudla");
        gameObject.transform.GetChild(0).gameObject.SetActive(true);

        // The Komunikacija object may be absent from the scene, so every use is guarded by a Find
        // check.
        if(GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    /// <summary>
    /// Loads each power-up's duration from its saved level. A missing key reads as 0 and gives 5 s;
    /// for example, NivoStit = 2 gives DuzineSTITOVI[2] = 7 s. A saved level above 4 would throw
    /// IndexOutOfRangeException here.
    /// </summary>
    void UcitajTrajanja()
    {
        int MEGA = PlayerPrefs.GetInt("NivoMega");
        int Stitovi = PlayerPrefs.GetInt("NivoStit");
        int Magnet = PlayerPrefs.GetInt("NivoMagnet");
        int Dupli = PlayerPrefs.GetInt("NivoDupli");
        int Elisa = PlayerPrefs.GetInt("NivoElisa");
        int Raketa = PlayerPrefs.GetInt("NivoRaketa");

        DuzinaMega = DuzineMEGE[MEGA];
        DuzinaStit = DuzineSTITOVI[Stitovi];
        DuzinaMagnet = DuzineMAGNETI[Magnet];
        DuzinaDupli = DuzineDUPLI[Dupli];
        DuzinaElisa = DuzineELISE[Elisa];
        DuzinaRaketa = DuzineRAKETE[Raketa];
    }

    void PustiPozadinsku(int Poz)
    {
        GameObject.Find("ZvuciSve").SendMessage("PromeniPozadinsku", Poz);
    }

    // Use this for initialization

    void Start () {

        // Start resets the run state. Static fields survive scene reloads, so PoeniBroj, Mrtav and
        // ZmajKoske are cleared here for a new run.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        pozadinskaMuzika.Play();
        // Both 2D and 3D gravity are set to -20, and the bounce speeds below (13.7, 21, 30) are
        // tuned against this value.
        Physics2D.gravity = new Vector2(0, -20);
        Physics.gravity = new Vector3(0, -20, 0);
        UcitajTrajanja();
        Mrtav = false;
        BrzinaVel = new Vector2(0, 0);
        PoeniBroj = 0;
        ZmajKoske = false;
        // Left screen edge in world space; with a centred camera it is negative, and FixedUpdate
        // uses -Granica as the right edge.
        Granica = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        // Run start time, used by SacuvajVrednosti to compute the play duration.
        PocetnoVreme = Time.time;
	}

    IEnumerator PonistiSkok()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Every contact is matched by the collider object's name, so renaming a prefab child breaks
    /// its behaviour here.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        StopCoroutine("PonistiSkok");
        // A landing counts only when the player is falling, the platform centre is more than 0.2
        // below the player centre, and the horizontal gap is under 0.6; contacts while rising pass
        // through.
        if (other.name == "PlatformaDete" || other.name == "PlatformaDetePomeranje" || other.name == "PlatformaPrekidac" || other.name == "PlatformaPojavljivanje" || other.name == "PlatformaDetePomeranje2" || other.name == "PlatformaDeteLevo" || other.name == "PlatformaDeteGore" || other.name == "PlatformaDeteNestaje" || other.name == "PlatformaKadSkocis")
        {
            StartCoroutine("PonistiSkok");
            if (GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < transform.position.y - 0.2f)
                {



                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {

                        PrethodniJeSpring = false;


                        // Points are given only for landing at least 2 units above the last
                        // scoring platform. With the last at 10, landing at 12.5 gives 12.5 - 2 =
                        // 10.5 > 10, so 20 points and the height is stored; landing at 11.5 gives
                        // 9.5, so there are no points and the stored height is kept.
                        if (other.transform.position.y - 2 > PozicijaPrethodnaPlatforma)
                        {
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            PozicijaPrethodnaPlatforma = other.transform.position.y;

                            PovecajPoene(20);
                            PustiZvuk(3);
                        }

                        else
                        {
                            PrethodniJeSpring = false;

                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            brojSkokaNaGore = 0;
                            PustiZvuk(3);
                        }

                        // Special platforms add their own bonus on top of the landing bounce and
                        // notify their parent object by message.
                        if (other.name == "PlatformaPrekidac")
                        {
                            PovecajPoene(21);
                            other.transform.parent.gameObject.SendMessage("PromeniStanje");

                        }
                        else if (other.name == "PlatformaPojavljivanje")
                        {
                            PovecajPoene(52);

                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDetePomeranje")
                        {
                            PovecajPoene(100);

                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDeteNestaje")
                        {
                            other.transform.parent.SendMessage("UgasiSeSkocio");
                        }
                        else if (other.name == "PlatformaKadSkocis")
                        {
                            other.transform.parent.gameObject.SetActive(false);
                        }
                    }
                }

            }



        }
        else if (other.name == "PlatformaLazna")
        {
            // A fake platform never bounces the player; a valid landing only fires its Pukni
            // animation, and the player keeps falling.
            try
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < transform.position.y - 0.2f)
                    {
                      


                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                        {
                            other.GetComponent<Animator>().SetTrigger("Pukni");
                            PustiZvuk(7);
                        }
                    }

                }
            }
            catch(System.Exception e)
            {
                Debug.Log(e);
            }
      
        }

        else if (other.name == "Feder")
        {
            // Springs, trampolines, monsters and MegaSize are ignored while any boost flag is set,
            // so one boost cannot chain into another.
            if (!RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < transform.position.y - 0.2f)
                    {
                        
                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                        {


                            if (PrethodniJeSpring)
                            {
                                SpringsInRow = SpringsInRow + 1;
                            }
                            else
                            {
                                SpringsInRow = 1;
                            }

                            PrethodniJeSpring = true;
                            PovecajPoene(34);
                            // FederAktivan stays true for 1.1 s via Feder(), which also makes the
                            // player immune to monster contact during the launch.
                            FederAktivan = true;
                            other.GetComponent<Animator>().SetTrigger("Skocio");
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 21f);
                            StartCoroutine(Feder());
                            PustiZvuk(1);
                        }

                    }
                }
            }
        }
        else if (other.name == "Odskocna")
        {
            if (!RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < transform.position.y - 0.2f)
                    {
                       

                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                        {

                            PrethodniJeSpring = false;

                            PovecajPoene(60);
                            // The trampoline launches harder than the spring (30 against 21), and
                            // its lock lasts 1.5 s.
                            OdskocnaAktivna = true;
                            other.GetComponent<Animator>().SetTrigger("Skocio");
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 30f);
                            StartCoroutine(Odskocna());
                            PustiZvuk(4);
                        }

                    }
                }
            }
        }
        else if (other.name == "CoinJedan")
        {
            // Coins are counted only for this run; the total is added to the saved brojKoina when
            // the run ends.
            sakupljenNovcic.Play();
            brojSkupljenihKoina++;
            brojCoina.text = brojSkupljenihKoina.ToString();
            brojCoinaFinal.text = brojSkupljenihKoina.ToString();
            other.transform.gameObject.SetActive(false);
        }
        else if (other.name == "Raketa")
        {
            // Rocket and propeller exclude each other, and a second pickup while either is active
            // is left in place.
            if (!RaketaAktivna && !ElisaUkljucena)
            {
                PrethodniJeSpring = false;
                RaketaAktivna = true;
                // ZmajKoske is a static flag raised for the length of the flight and cleared when
                // Raketa() or Elisa() ends.
                ZmajKoske = true;
                Zmaj1.SetActive(true);
                other.gameObject.SetActive(false);

                StartCoroutine(Raketa());
                PustiLoop(2);
                RaketaZvukTraje = true;
            }
        }
        else if (other.name == "Elisa")
        {
            if (!RaketaAktivna && !ElisaUkljucena)
            {
                PrethodniJeSpring = false;
                ElisaUkljucena = true;
                ZmajKoske = true;
                other.gameObject.SetActive(false);

                StartCoroutine(Elisa());
                PustiLoop(0);
                ElisaZvukTraje = true;
            }
        }
        else if (other.name == "KrajIgre")
        {
            PustiZvuk(6);
            // Marks the death as a fall, so SacuvajVrednosti counts it under MissedPlatform.
            UbioGaMonster = false;
            PoginuoSiSkroz();
            other.transform.Translate(0, -5f, 0);
        }
        else if (other.name == "Koska")
        {

            // Points are added on contact before the message is chosen.
            PovecajPoene(2);
            // Within 1 unit on either axis, the item gets PokupioTeBezMagnet; otherwise it gets
            // PokupioTe with the player transform.
            if (Mathf.Abs(other.transform.position.y - transform.position.y) < 1 || Mathf.Abs(other.transform.position.x - transform.position.x) < 1)
            {
                other.SendMessage("PokupioTeBezMagnet");
            }
            else
            {
                other.SendMessage("PokupioTe", transform);
            }

        }
        else if (other.name == "Monster")
        {
            // Monsters are ignored entirely while any boost is active.
            if (!RaketaAktivna && !OdskocnaAktivna && !FederAktivan && !ElisaUkljucena)
            {
                if (GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < transform.position.y - 0.05f)
                    {
                        

                        // A stomp needs a falling player, the monster at least 0.05 below, and a
                        // horizontal gap under 0.7. It bounces like a platform, gives 24 points
                        // and hides the monster's parent.
                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.7f)
                        {
                            PrethodniJeSpring = false;
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            PovecajPoene(24);
                            other.transform.parent.gameObject.SetActive(false);
                        }
                        else
                        {
                            // In any non-stomp contact, a shield or BrojkaPudlica equal to 2 turns
                            // the hit into 11 points; otherwise the run ends.
                            if (PokupljenStit || BrojkaPudlica == 2)
                            {
                                Debug.Log("UbijMonstera");
                                PovecajPoene(11);
                            }
                            else
                            {

                                Debug.Log("KrajIgre");
                                PoginuoSiSkroz();
                                PustiZvuk(6);
                            }
                        }
                    }
                    else
                    {
                        if (PokupljenStit || BrojkaPudlica == 2)
                        {
                            Debug.Log("UbijMonstera");
                            PovecajPoene(11);
                        }
                        else
                        {
                            Debug.Log("KrajIgre");
                            PoginuoSiSkroz();
                            PustiZvuk(6);
                        }
                    }
                }
                else
                {
                    if (PokupljenStit || BrojkaPudlica == 2)
                    {
                        PovecajPoene(11);
                    }
                    else
                    {
                        Debug.Log("KrajIgre");
                        PoginuoSiSkroz();
                        PustiZvuk(6);
                    }
                }
            }
        }
        else if (other.name == "MegaSize")
        {
            // MegaSize is collected only when no boost is active; the others below are always
            // collected.
            if (!RaketaAktivna && !ElisaUkljucena && !FederAktivan && !OdskocnaAktivna)
            {

                PovecajPoene(15);

                other.gameObject.SetActive(false);
                MegaPokupljen();
            }

        }
        else if (other.name == "Stit")
        {
            // Pickup points go through PovecajPoene, so with double points active this gives 30.
            PovecajPoene(15);

            other.gameObject.SetActive(false);
            StitPokupljen();

        }
        else if (other.name == "Magnet")
        {
            PovecajPoene(15);

            other.gameObject.SetActive(false);
            MagnetPokupljen();
        }
        else if (other.name == "DupliPoeni")
        {
            PovecajPoene(15);

            other.gameObject.SetActive(false);
            DupliPokupljen();
        }
    }

    /// <summary>
    /// Releases the trampoline lock after 1.5 s.
    /// </summary>
    IEnumerator Odskocna()
    {
        yield return new WaitForSeconds(1.5f);
        OdskocnaAktivna = false;
    }

    /// <summary>
    /// Releases the spring lock after 1.1 s.
    /// </summary>
    IEnumerator Feder()
    {
        yield return new WaitForSeconds(1.1f);
        FederAktivan = false;
    }

    /// <summary>
    /// Double points end DuzinaDupli seconds after pickup through Invoke.
    /// </summary>
    void DupliPokupljen()
    {
        Dupli = true;
        CancelInvoke("PrekiniDupli");
        Invoke("PrekiniDupli", DuzinaDupli);
    }

    void PrekiniDupli()
    {
        Dupli = false;
    }

    void MagnetPokupljen()
    {
        // A repeated pickup cancels the pending end and blink, so the full duration restarts from
        // now.
        if (Magnet)
        {
            CancelInvoke("PrekiniMagnet");
            StopCoroutine("PrekidajMagnet");
        }

        Magnet = true;
        MagnetEff.SetActive(true);
        MagnetColl.SetActive(true);
        // Started by name because StopCoroutine with a string only stops coroutines started with
        // that same string.
        StartCoroutine("PrekidajMagnet", DuzinaMagnet-1);
        Invoke("PrekiniMagnet", DuzinaMagnet);
    }

    /// <summary>
    /// Blinks the magnet effect during the last second. With DuzinaMagnet = 5, blinking begins at 4
    /// s, the last SetActive(true) runs at 4.8 s, and PrekiniMagnet turns it off at 5 s.
    /// </summary>
    IEnumerator PrekidajMagnet(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
    }

    /// <summary>
    /// Turning off MagnetColl ends item attraction; MagnetEff is only the visual.
    /// </summary>
    void PrekiniMagnet()
    {
        Magnet = false;
        MagnetColl.SetActive(false);
        MagnetEff.SetActive(false);
    }

    /// <summary>
    /// Same restart rule as the magnet: a second shield pickup resets its timer and blink.
    /// </summary>
    void StitPokupljen()
    {
        if(PokupljenStit)
        {
            CancelInvoke("PrekiniStit");
            StopCoroutine("PrekidajStit");
        }
        PokupljenStit = true;
        Stit.SetActive(true);
        StartCoroutine("PrekidajStit", DuzinaStit-1);
        Invoke("PrekiniStit", DuzinaStit);
    }

    /// <summary>
    /// Blink pattern matching the magnet's, starting one second before the shield ends.
    /// </summary>
    IEnumerator PrekidajStit(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
    }

    void PrekiniStit()
    {
        PokupljenStit = false;
        Stit.SetActive(false);
    }

    void MegaPokupljen()
    {
    }

    IEnumerator PrekidajMega(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
    }

    void PrekiniMega()
    {
    }

    /// <summary>
    /// The propeller sets gravity to 0 and a fixed upward speed of 15, so the player rises steadily
    /// until the timer ends.
    /// </summary>
    IEnumerator Elisa()
    {
        ElisaGame.SetActive(true);
        GetComponent<Rigidbody2D>().gravityScale = 0;
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 15);

        // The blink starts one second before the end; it is started by name, like the other
        // blinks.
        StartCoroutine("PrekidajElisu", DuzinaElisa - 1);
        yield return new WaitForSeconds(DuzinaElisa);

        ElisaGame.SetActive(false);
        ZmajKoske = false;
        GetComponent<Rigidbody2D>().gravityScale = 1;
        ZaustaviLoop(0);
        ElisaZvukTraje = false;
        // ElisaUkljucena stays true 0.5 s after gravity returns, so springs and monsters stay
        // ignored while the player slows down.
        yield return new WaitForSeconds(0.5f);
        ElisaUkljucena = false;
    }

    IEnumerator PrekidajElisu(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
    }

    /// <summary>
    /// The rocket also sets gravity to 0 but rises at 25. After DuzinaRaketa it restores gravity,
    /// then blinks Zmaj1 for 0.4 s before clearing RaketaAktivna, which keeps monster immunity
    /// during the blink.
    /// </summary>
    IEnumerator Raketa()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0;
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 25);
        yield return new WaitForSeconds(DuzinaRaketa);

        ZmajKoske = false;
        GetComponent<Rigidbody2D>().gravityScale = 1;
        ZaustaviLoop(2);
        RaketaZvukTraje = false;
        Zmaj1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        RaketaAktivna = false;
        Zmaj1.SetActive(false);
    }

    /// <summary>
    /// Single entry point for scoring; for example, a 20-point landing adds 40 while Dupli is set.
    /// </summary>
    public void PovecajPoene(int brojka)
    {
        if (Dupli)
        {
            PoeniBroj += 2 * brojka;
        }
        else
        {
            PoeniBroj += brojka;
        }
    }

    /// <summary>
    /// Pauses automatically when the app goes to the background, unless the player is already dead
    /// or paused.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (Mrtav == false)
            {
                Pauziraj();
            }
        }
    }

    // Update is called once per frame
    void Update () {

         // Escape is also the Android back button, so it pauses the game.
         if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Mrtav == false)
            {
                Pauziraj();
            }
        }
    }

    void FixedUpdate()
    {
        if (Mrtav == false)
        {
            // The score text and maximum height refresh every 0.3 s instead of every physics step.
            if (Time.time > vreme + 0.3f)
            {
                vreme = Time.time;
                if(maxVisina<transform.position.y)
                {
                    maxVisina = transform.position.y;
                }

                PoeniText.text = PoeniBroj.ToString();
            }
            Vector3 dir = Vector3.zero;

            // Only the tilt x axis is used, stored in z. Normalising when its square exceeds 1
            // caps it at ±1, so after dividing by 6 the step is at most about 0.167 units per
            // physics step.
            dir.z = Input.acceleration.x;

            if (dir.sqrMagnitude > 1)
                dir.Normalize();

            pommm = Mathf.Clamp(dir.z / 6, -0.8f, 0.8f);


            // Direction is a smoothed copy of the tilt, used only to decide facing; the movement
            // uses the raw pommm.
            Direction = Mathf.Lerp(Direction, pommm, 0.2f);
            
            {

                transform.Translate(pommm, 0, 0);
                // The ±0.005 dead zone and the Levo flag make the two child visuals flip 180° once
                // per change of direction rather than every step.
                if (Direction < -0.005f && Levo == false)
                {
                    Levo = true;
                    transform.GetChild(0).Rotate(0f, 180f, 0f);
                    transform.GetChild(1).Rotate(0f, 180f, 0f);
                }
                else
                   if (Direction > 0.005f && Levo == true)
                {
                    Levo = false;
                    transform.GetChild(0).Rotate(0f, 180f, 0f);
                    transform.GetChild(1).Rotate(0f, 180f, 0f);
                }

                // Screen wrap: leaving past the left edge moves the player to the right edge, and
                // the reverse; it assumes Granica is negative.
                if (transform.position.x < Granica)
                {
                    transform.position = new Vector3(-Granica, transform.position.y, transform.position.z);
                }
                else if (transform.position.x > -Granica)
                {
                    transform.position = new Vector3(Granica, transform.position.y, transform.position.z);
                }

            }

            // The animator receives vertical speed, so the jump animation follows rising and
            // falling.
            ManjaPudla.GetComponent<Animator>().SetFloat("Brzina", GetComponent<Rigidbody2D>().velocity.y);

        }

        // Runs even while dead. Each time the player climbs more than 5 units above the last mark,
        // the old mark goes to Kontrola.Presao5Metra and 8 points are added; for example, from 0,
        // reaching y = 5.1 sends 0 and stores 5.1.
        if(transform.position.y>PozicijaZaPravljenje + 5)
        {
            float PozZaposlati = PozicijaZaPravljenje;
            PozicijaZaPravljenje = transform.position.y;
            Kontrola.Presao5Metra(PozZaposlati);
            PovecajPoene(8);

        }
    }

    /// <summary>
    /// Casts a 3D ray from a screen point through the main camera up to 30 units and returns the
    /// hit object's name, or an empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;

        Vector3 wp = tach + Vector3.forward * 4.71f;
        Ray r = Camera.main.ScreenPointToRay(wp);
        if (Physics.Raycast(r, out hit, 30))

        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    public void PoginuoSi()
    {
    }

    /// <summary>
    /// Ends the run after the revive screen: it hides the screen, then adds this run's coins,
    /// freezes the body and saves the score, like the non-revive branch of PoginuoSiSkroz.
    /// </summary>
    public void PotvrdioSmrt()
    {
        revievEkran.SetActive(false);
        int pom = PlayerPrefs.GetInt("brojKoina");
        int suma = pom + brojSkupljenihKoina;

        PlayerPrefs.SetInt("brojKoina", suma);

        int brojKoskica = SveKoske.BrojKoske;


        // Kinematic with the collider off and no gravity freezes the player so no later trigger
        // can fire.
        GetComponent<Rigidbody2D>().isKinematic = true;
        Debug.Log("Poginuo");
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().gravityScale = 0;
        Mrtav = true;

        // The score is truncated to int before comparing; only a new best is stored and sent as
        // ScoreZaJump.
        if ((int)PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaJump", (int)PoeniBroj);
            }

            PlayerPrefs.SetInt("PoeniBroj", (int)PoeniBroj);
            HighScoreText.text = PoeniBroj.ToString();



        }
        else
        {
            HighScoreText.text = PlayerPrefs.GetInt("PoeniBroj").ToString();
            int pommm = PlayerPrefs.GetInt("PoeniBroj");
        }

        SacuvajVrednosti();
        ScoreText.text = PoeniBroj.ToString();
        GameOverEkran.SetActive(true);
        brojCoinaFinal.text = brojSkupljenihKoina.ToString();
    }

    /// <summary>
    /// Handles every death; the revive screen is offered only once per run, only when Komunikacija
    /// reports video ads, and only if no KupioIgru key is saved.
    /// </summary>
    public void PoginuoSiSkroz()
    {

        HUD.SetActive(false);
        Debug.Log("poginuo si jump");

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }
        pozadinskaMuzika.Stop();

        if ((Komunikacija.imaVideoReklame && jednomUpaliReviev && !PlayerPrefs.HasKey("KupioIgru")))
        {
            jednomUpaliReviev = false;

            // The player is frozen while the revive screen waits for a choice; Ozivi or
            // PotvrdioSmrt resolves it.
            GetComponent<Rigidbody2D>().isKinematic = true;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            Mrtav = true;
            revievEkran.SetActive(true);
        }
        else
        {

            int pom = PlayerPrefs.GetInt("brojKoina");
            int suma = pom + brojSkupljenihKoina;

            PlayerPrefs.SetInt("brojKoina", suma);

            int brojKoskica = SveKoske.BrojKoske;

            GetComponent<Rigidbody2D>().isKinematic = true;
            Debug.Log("Poginuo");
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            Mrtav = true;

            if ((int)PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaJump", (int)PoeniBroj);
                }

                PlayerPrefs.SetInt("PoeniBroj", (int)PoeniBroj);
                HighScoreText.text = PoeniBroj.ToString();



            }
            else
            {
                HighScoreText.text = PlayerPrefs.GetInt("PoeniBroj").ToString();
                int pommm = PlayerPrefs.GetInt("PoeniBroj");
            }

            SacuvajVrednosti();
            ScoreText.text = PoeniBroj.ToString();
            GameOverEkran.SetActive(true);
            brojCoinaFinal.text = brojSkupljenihKoina.ToString();
        }
    }

    /// <summary>
    /// Updates lifetime statistics from this run's length and score, so it should run once per
    /// finished run.
    /// </summary>
    public void SacuvajVrednosti()
    {
        KrajnjeVreme = Time.time;
        float trajanjePartije = KrajnjeVreme - PocetnoVreme;
        float Najduza = PlayerPrefs.GetFloat("LongestPlayTime");
        if (trajanjePartije > Najduza)
       { 
            PlayerPrefs.SetFloat("LongestPlayTime",trajanjePartije);
        }
        int brojPartija = PlayerPrefs.GetInt("TotalGamesPlayed");
        brojPartija++;
        PlayerPrefs.SetInt("TotalGamesPlayed", brojPartija);
        float ukupnoVreme = PlayerPrefs.GetFloat("TotalPlayTime");
        ukupnoVreme += trajanjePartije;
        PlayerPrefs.SetFloat("TotalPlayTime", ukupnoVreme);
        PlayerPrefs.SetFloat("LastPlayTime", trajanjePartije);
        // Running average: the old average times the previous game count gives the old total. For
        // example, average 100 over 3 games with a new score of 200 gives (300 + 200) / 4 = 125.
        float prosecanScore = PlayerPrefs.GetFloat("AverageScore");
        float UkupniSroce = prosecanScore * (brojPartija - 1);
        UkupniSroce += PoeniBroj;
        PlayerPrefs.SetFloat("AverageScore", UkupniSroce / brojPartija);
        if (UbioGaMonster)
        {
            int brojUbijenihMon = PlayerPrefs.GetInt("JumpedInMonster");
            brojUbijenihMon++;
            PlayerPrefs.SetInt("JumpedInMonster", brojUbijenihMon);
        }
        else
        {
            int brojUbijenihNaPlatforme = PlayerPrefs.GetInt("MissedPlatform");
            brojUbijenihNaPlatforme++;
            PlayerPrefs.SetInt("MissedPlatform", brojUbijenihNaPlatforme);
        }
    }

    /// <summary>
    /// Freezes the game with timeScale 0 and stores the velocity so Odpauziraj can restore it.
    /// Mrtav is reused as the paused flag, which stops steering and blocks a second pause.
    /// </summary>
    public void Pauziraj()
    {
        pozadinskaMuzika.Pause();
        // Zvuci[0] and Zvuci[2] are the propeller and rocket loops; Odpauziraj restarts them only
        // if their flight is still running.
        Zvuci[0].Stop();
        Zvuci[2].Stop();
        HUD.SetActive(false);

        BrzinaVel = new Vector2(GetComponent<Rigidbody2D>().velocity.x, GetComponent<Rigidbody2D>().velocity.y);

        Debug.Log("Pauzirano");
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        Mrtav = true;
        PauzaEkran.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Reverses Pauziraj; timeScale must go back to 1 or physics and WaitForSeconds coroutines stay
    /// stopped.
    /// </summary>
    public void Odpauziraj()
    {
        pozadinskaMuzika.Play();
        if(ElisaZvukTraje)
        {
            PustiLoop(0);
        }
        if(RaketaZvukTraje)
        {
            PustiLoop(2);
        }
        Time.timeScale = 1;
        HUD.SetActive(true);
        PauzaEkran.SetActive(false);
        Mrtav = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().velocity = BrzinaVel;
    }

    /// <summary>
    /// Revives with a 2-second shield flag, so monster contact cannot kill, and a launch of 40
    /// upward. Gravity, collider and a non-kinematic body are restored because death had disabled
    /// them.
    /// </summary>
    public void Ozivi()
    {
        revievEkran.SetActive(false);
        Ozivljavanje = true;
        PokupljenStit = true;
        HoverManja.SetActive(true);
        HUD.SetActive(true);
        Mrtav = false;
        GetComponent<Rigidbody2D>().gravityScale = 1;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 40);
        StartCoroutine("KrajOzivljavanje");
        kadOzivi.Play();
        pozadinskaMuzika.Play();
    }

    public void MegaStart()
    {
    }

    IEnumerator KrajMegaStart()
    {
        yield return new WaitForSeconds(2);
    }

    /// <summary>
    /// Clears the revive protection after 2 s, including PokupljenStit unless a picked-up shield
    /// is still running.
    /// </summary>
    IEnumerator KrajOzivljavanje()
    {
        yield return new WaitForSeconds(2);

        HoverManja.SetActive(false);
        Ozivljavanje = false;
        PokupljenStit = IsInvoking("PrekiniStit");
    }

    /// <summary>
    /// The sound helpers index Zvuci directly, so every index used must exist in the inspector
    /// array.
    /// </summary>
    private void PustiZvuk(int Zvuk)
    {
        Zvuci[Zvuk].Play();
    }
    private void PustiLoop(int loop)
    {
        Zvuci[loop].Play();
    }
    private void ZaustaviLoop(int loop)
    {
        Zvuci[loop].Stop();
    }



}
