/*
 * Keeps four room meters as integer targets from 0 to 100. Each frame it eases a displayed float
 * toward each target and pushes it into the room's DugmeSoba progress. Tutorial steps call
 * Mazenje, PojeoHranuTut, Pishkio and SpavaTut, and each starts a coroutine that raises one meter
 * to 100 in steps. The living-room and kitchen fills then unlock the next room's button through
 * KontrolaProtokaKrozEkraneTut. The bathroom meter shows its energy plus tooth cleanliness.
 */
using UnityEngine;
using System.Collections;


public class KontrolaEnergijaTut : MonoBehaviour
{

    public KontrolaProtokaKrozEkraneTut otvoriSobu;
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;

    /// <summary>
    /// True until Start, so the pause handler logs only after startup.
    /// </summary>
    bool palimIgru = true;
    /// <summary>
    /// One-shot guard for the living-room fill; nothing in this class resets it, so repeated
    /// petting never restarts the fill.
    /// </summary>
    bool poceoMazenje;

    /// <summary>
    /// Fraction of the remaining gap closed each frame, so the speed depends on frame rate.
    /// Example: from -1 toward 10, the first frame gives -1 + 0.1 × 11 = 0.1.
    /// </summary>
    private float brzinaLerpa = 0.1f;

    /// <summary>
    /// Displayed values start at -1, so the first Update always differs from the targets and starts
    /// easing.
    /// </summary>
    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;
    private int trenutnaVrednostCistoceZuba = 25;

    /// <summary>
    /// These initial values are replaced in Awake.
    /// </summary>
    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    private int energijaKupatiloSoba = 20;
    private int energijaSpavacaSoba = 100;

    /// <summary>
    /// Sets every meter to 10 and tooth cleanliness to 0, then writes them straight to the buttons
    /// so the first frame already shows them.
    /// </summary>
    void Awake()
    {      

        energijaDnevnaSoba = 10;
        energijaKuhinjaSoba = 10;
        energijaKupatiloSoba = 10;
        energijaSpavacaSoba = 10;
        trenutnaVrednostCistoceZuba = 0;

        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
    }

    void Start()
    {
        palimIgru = false;
    }

    public void Mazenje() {
        if (!poceoMazenje)
        {
            poceoMazenje = true;
            StartCoroutine("DodajEnergijuDnevnaza3sec");
        }
    }

    /// <summary>
    /// Adds a third of the gap once a second, then snaps to 100. Example: from 10 the gap is 90,
    /// giving 40, 70 and 100. From 20, integer division gives 26 per step (46, 72, 98), and the
    /// snap makes it 100. One second later the kitchen button unlocks.
    /// </summary>
    IEnumerator DodajEnergijuDnevnaza3sec()
    {
        int razlika = 100 - energijaDnevnaSoba;
        for (int i = 0; i < 3; i++)
        {
            energijaDnevnaSoba += razlika / 3;
            ProveriEnergijuDnevna();
            yield return new WaitForSeconds(1.0f);
        }
        energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
        yield return new WaitForSeconds(1.0f);
        otvoriSobu.UpaliDugmeKuhinja();
    }

    public void PojeoHranuTut()
    {
        StartCoroutine("DodajEnergijuKuhinjaza1sec");
    }

    /// <summary>
    /// The meter jumps to 100 after 2 s, and the easing in Update shows the jump smoothly. The
    /// bathroom button unlocks 0.1 s later.
    /// </summary>
    IEnumerator DodajEnergijuKuhinjaza1sec()
    {
        int razlika = 100 - energijaKuhinjaSoba;
        yield return new WaitForSeconds(2f);
        energijaKuhinjaSoba = 100;
        ProveriEnergijuKuhinja();
        yield return new WaitForSeconds(0.1f);
        otvoriSobu.UpaliDugmeKupatilo();
    }

    public void Pishkio()
    {
        StartCoroutine("PovecavajPostpeneo");
    }

    /// <summary>
    /// Four steps of a fifth of the gap, then a snap to 100. Example: from 10 it goes 28, 46, 64,
    /// 82, then 100 after the fourth second. No next room is unlocked here.
    /// </summary>
    IEnumerator PovecavajPostpeneo()
    {
        int razlika = 100 - energijaKupatiloSoba;
        for (int i = 0; i < 4; i++)
        {
            energijaKupatiloSoba += razlika / 5;
            ProveriEnergijuKupatilo();
            yield return new WaitForSeconds(1.0f);
        }
        energijaKupatiloSoba = 100;
        ProveriEnergijuKupatilo();
    }

    public void SpavaTut()
    {
        StartCoroutine("PovecavajPostpeneoSpavanjeTUT");
    }

    /// <summary>
    /// Five steps of a fifth of the gap: from 10 it goes 28 up to 100. The final assignment is not
    /// followed by ProveriEnergijuSpavanje, so the wake-up check sees 100 only when the gap divides
    /// by 5.
    /// </summary>
    IEnumerator PovecavajPostpeneoSpavanjeTUT()
    {
        int razlika = 100 - energijaSpavacaSoba;
        for (int i = 0; i < 5; i++)
        {
            energijaSpavacaSoba += razlika / 5;
            ProveriEnergijuSpavanje();
            yield return new WaitForSeconds(1.0f);
        }
        energijaSpavacaSoba = 100;
    }

    void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba >= 10)
        {
        }
         
    }

    void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba >= 10)
        {
        }
            
    }

    void ProveriEnergijuKupatilo()
    {
        if (energijaKupatiloSoba >= 5)
        {
        }
            
        if (energijaKupatiloSoba < 30)
        {
            if (PlayerPrefs.HasKey("Pisa"))
            {
            }
        }
           
    }

    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba >= 10)
        {
        }
            

        // When the meter is full and SpavacaSoba.spavaAvatar is true, it sends
        // ProbudiAvataraKadaSeNaspava to the active object named 3SobaSpavaca2d; nothing is sent
        // if that object is not found.
        if (energijaSpavacaSoba >= 100 &&
            SpavacaSoba.spavaAvatar == true)
        {
            Debug.Log("Probudi Pandu");
            if (GameObject.Find("3SobaSpavaca2d") != null)
            {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }
    }

    void ProveriEnergijuCistoceZuba()
    {
        if (trenutnaVrednostCistoceZuba >= 5)
        {
        }
        Debug.Log("Vrednost Cistoce Zuba " + trenutnaVrednostCistoceZuba);
    }

    void ProveriDnevnuSobu()
    {
    }

    void ProveriKuhinju()
    {
    }

    void ProveriKupatilo()
    {
    }

    void ProveriSpavacu()
    {
    }

    void ProveriCistocu()
    {
    }

    void ProveriCistocuZuba()
    {
    }

    void Tajmer()
    {
    }

    /// <summary>
    /// Lowers the meter only while it is positive, so it stops at 0.
    /// </summary>
    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba -= 1;
        }
        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Adds 3 while below 100, then clamps: 98 becomes 101, which is set to 100.
    /// </summary>
    void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100)
        {
            energijaDnevnaSoba += 3;
        }

        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba -= 1;
        }
        ProveriEnergijuKuhinja();
    }

    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba -= 1;
        }
        ProveriEnergijuSpavanje();
    }

    void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba += 1;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Keys A, S and F add 5 to the living-room, kitchen and bedroom meters; after that, every
    /// displayed meter eases toward its target.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            DodajEnergijuDnevna(5);
        }
        if (Input.GetKeyUp(KeyCode.L))
        {
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            DodajEnergijuKuhinja(5);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {

        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            DodajEnergijuSpavanje(5);
        }

        // Once the displayed value is within 0.01 of the target, updates stop. The displayed value
        // never lands exactly on the target.
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(
                trenutnaVrednostDnevna,
                energijaDnevnaSoba,
                brzinaLerpa);

            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(
                trenutnaVrednostKuhinja,
                energijaKuhinjaSoba,
                brzinaLerpa);

            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        // The bathroom target is energy plus tooth cleanliness, with no clamp, so it can reach 125
        // (100 + 25).
        if (Mathf.Abs(trenutnaVrednostKupatilo - 
            (energijaKupatiloSoba + trenutnaVrednostCistoceZuba)) > 0.01)
        {
            trenutnaVrednostKupatilo = Mathf.Lerp(
                trenutnaVrednostKupatilo,
                (energijaKupatiloSoba + trenutnaVrednostCistoceZuba),
                brzinaLerpa);

            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(
                trenutnaVrednostSpavaca,
                energijaSpavacaSoba,
                brzinaLerpa);

            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
    }

    /// <summary>
    /// Clamped only from above: 98 + 5 = 103 becomes 100.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }
        ProveriEnergijuDnevna();
    }

    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }

        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Sets tooth cleanliness to 25, which is added to the bathroom meter's display target.
    /// </summary>
    public void OpraniZubi()
    {
        trenutnaVrednostCistoceZuba = 25;
    }

    public void DodajEnergijuSpavanje(int en)
    {
        Debug.Log("dodaje " + en);
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Floored at 0: 3 - 5 becomes 0.
    /// </summary>
    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;
        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }
        ProveriEnergijuSpavanje();
    }


    public void PopioPotionEnergijaSpavanje()
    {
        energijaSpavacaSoba = 100;
        ProveriEnergijuSpavanje();
    }

    public void PopioPotionHungry()
    {
        energijaKuhinjaSoba = 100;
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Only logs, and only after Start has run.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (palimIgru == false)
        {
            if (paused == true)
            {
                Debug.Log("Ide na pauzu");
            }
            else
            {
                Debug.Log("Vraca se sa pauze");
            }
        }
    }
}
