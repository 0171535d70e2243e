/*
 * The pet's needs, on the object "EnergyController": four room meters (fun in the living room,
 * food in the kitchen, bathroom, sleep in the bedroom) from 0 to 100 and tooth cleanliness from 0
 * to 25, kept in PlayerPrefs so they survive room loads and save slots. Each frame the displayed
 * values ease toward the meters on the rooms' DugmeSoba buttons, as in KontrolaEnergijaTut. A
 * repeating Tajmer lowers the meters; the static flags say which needs are low.
 */
using System;
using System.Collections;
using UnityEngine;

public class KontrolaEnergija : MonoBehaviour
{
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;

    /// <summary>
    /// Seconds between two Tajmer ticks; src does not give the period.
    /// </summary>
    public float periodTajmera = 5f;

    public static bool bolestanJe;
    public static bool gladanJe;
    public static bool smorenJe;
    public static bool umoranJe;
    public static bool pishkiMuSe;
    public static bool mozeDaPiski;
    public static bool mozeDaKaki;
    public static bool prljavJe;
    public static bool prljaviZubi;
    public static bool odigraoMiniIgricu;
    public static int brojacPartijaMiniGames;

    const string KljucDnevna = "EnergijaDnevnaSoba";
    const string KljucKuhinja = "EnergijaKuhinjaSoba";
    const string KljucKupatilo = "EnergijaKupatiloSoba";
    const string KljucSpavaca = "EnergijaSpavacaSoba";
    const string KljucZubi = "CistocaZuba";
    const string KljucBolestan = "BolestanJe";

    private float brzinaLerpa = 0.1f;

    private float trenutnaVrednostDnevna = -1;
    private float trenutnaVrednostKuhinja = -1;
    private float trenutnaVrednostKupatilo = -1;
    private float trenutnaVrednostSpavaca = -1;

    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    private int energijaKupatiloSoba = 20;
    private int energijaSpavacaSoba = 100;
    private int cistocaZuba = 25;

    void Awake()
    {
        energijaDnevnaSoba = PlayerPrefs.GetInt(KljucDnevna, energijaDnevnaSoba);
        energijaKuhinjaSoba = PlayerPrefs.GetInt(KljucKuhinja, energijaKuhinjaSoba);
        energijaKupatiloSoba = PlayerPrefs.GetInt(KljucKupatilo, energijaKupatiloSoba);
        energijaSpavacaSoba = PlayerPrefs.GetInt(KljucSpavaca, energijaSpavacaSoba);
        cistocaZuba = PlayerPrefs.GetInt(KljucZubi, cistocaZuba);
        bolestanJe = PlayerPrefs.GetInt(KljucBolestan, 0) == 1;
        PodesiStanja();
    }

    void Start()
    {
        InvokeRepeating("Tajmer", periodTajmera, periodTajmera);
    }

    /// <summary>
    /// Sets the need flags from the meters, with the sibling's thresholds.
    /// </summary>
    void PodesiStanja()
    {
        gladanJe = energijaKuhinjaSoba < 10;
        smorenJe = energijaDnevnaSoba < 10;
        umoranJe = energijaSpavacaSoba < 10;
        pishkiMuSe = energijaKupatiloSoba < 30;
        mozeDaPiski = energijaKupatiloSoba < 30;
        prljavJe = energijaKupatiloSoba < 5;
        prljaviZubi = cistocaZuba < 5;
    }

    /// <summary>
    /// Clamps the meters, saves them and refreshes the flags after each change.
    /// </summary>
    void Promenjeno()
    {
        energijaDnevnaSoba = Mathf.Clamp(energijaDnevnaSoba, 0, 100);
        energijaKuhinjaSoba = Mathf.Clamp(energijaKuhinjaSoba, 0, 100);
        energijaKupatiloSoba = Mathf.Clamp(energijaKupatiloSoba, 0, 100);
        energijaSpavacaSoba = Mathf.Clamp(energijaSpavacaSoba, 0, 100);
        cistocaZuba = Mathf.Clamp(cistocaZuba, 0, 25);
        SacuvajEnergije();
        PodesiStanja();
    }

    public void SacuvajEnergije()
    {
        PlayerPrefs.SetInt(KljucDnevna, energijaDnevnaSoba);
        PlayerPrefs.SetInt(KljucKuhinja, energijaKuhinjaSoba);
        PlayerPrefs.SetInt(KljucKupatilo, energijaKupatiloSoba);
        PlayerPrefs.SetInt(KljucSpavaca, energijaSpavacaSoba);
        PlayerPrefs.SetInt(KljucZubi, cistocaZuba);
        PlayerPrefs.SetInt(KljucBolestan, bolestanJe ? 1 : 0);
    }

    void Tajmer()
    {
        SmanjiKuhinjuZa1();
        if (DnevnaSoba.mazisGa)
        {
            PovecajDnevnuZa1();
        }
        else
        {
            SmanjiDnevnuZa1();
        }
        if (SpavacaSoba.spavaAvatar)
        {
            PovecajSpavacuZa1();
        }
        else
        {
            SmanjiSpavacuZa1();
        }
    }

    void SmanjiDnevnuZa1()
    {
        energijaDnevnaSoba -= 1;
        Promenjeno();
    }

    void PovecajDnevnuZa1()
    {
        energijaDnevnaSoba += 3;
        Promenjeno();
    }

    void SmanjiKuhinjuZa1()
    {
        energijaKuhinjaSoba -= 1;
        Promenjeno();
    }

    void SmanjiSpavacuZa1()
    {
        energijaSpavacaSoba -= 1;
        Promenjeno();
    }

    void PovecajSpavacuZa1()
    {
        energijaSpavacaSoba += 1;
        Promenjeno();
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Wakes the sleeping pet once the sleep meter is full, as the sibling does.
    /// </summary>
    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar)
        {
            if (GameObject.Find("3SobaSpavaca2d") != null)
            {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }
    }

    void Update()
    {
        trenutnaVrednostDnevna = Priblizi(trenutnaVrednostDnevna, energijaDnevnaSoba, dnevnaDugme);
        trenutnaVrednostKuhinja = Priblizi(trenutnaVrednostKuhinja, energijaKuhinjaSoba, kuhinjaDugme);
        trenutnaVrednostKupatilo = Priblizi(trenutnaVrednostKupatilo, VratiUkupnuVrednostkupatilo(), kupatiloDugme);
        trenutnaVrednostSpavaca = Priblizi(trenutnaVrednostSpavaca, energijaSpavacaSoba, spavacaDugme);
    }

    /// <summary>
    /// Eases a displayed value a tenth of the way toward its meter and shows it on the button.
    /// </summary>
    float Priblizi(float prikazano, int cilj, DugmeSoba dugme)
    {
        if (Mathf.Abs(prikazano - cilj) > 0.01f)
        {
            prikazano = Mathf.Lerp(prikazano, cilj, brzinaLerpa);
            if (dugme != null)
            {
                dugme.PodesiProgress(prikazano);
            }
        }
        return prikazano;
    }

    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }

    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }

    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }

    public int VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }

    /// <summary>
    /// The bathroom meter plus tooth cleanliness, as the bathroom button shows it.
    /// </summary>
    public int VratiUkupnuVrednostkupatilo()
    {
        return energijaKupatiloSoba + cistocaZuba;
    }

    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        Promenjeno();
    }

    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;
        Promenjeno();
    }

    public void SmanjiEnergijuCistoceZuba(int en)
    {
        cistocaZuba -= en;
        Promenjeno();
    }

    /// <summary>
    /// Fills the bathroom meter as KontrolaEnergijaTut.Pishkio does: four steps of a fifth of the
    /// gap a second apart, then 100.
    /// </summary>
    public void Pishkio(bool pishkio)
    {
        StartCoroutine("PovecavajPostepeno");
    }

    IEnumerator PovecavajPostepeno()
    {
        int razlika = 100 - energijaKupatiloSoba;
        for (int i = 0; i < 4; i++)
        {
            energijaKupatiloSoba += razlika / 5;
            Promenjeno();
            yield return new WaitForSeconds(1.0f);
        }
        energijaKupatiloSoba = 100;
        Promenjeno();
    }

    public void PopioPotionEnergijaSpavanje()
    {
        energijaSpavacaSoba = 100;
        Promenjeno();
        ProveriEnergijuSpavanje();
    }

    public void PopioPotionHungry()
    {
        energijaKuhinjaSoba = 100;
        Promenjeno();
    }

    public void PopioPotionHealth()
    {
        bolestanJe = false;
        Promenjeno();
    }

    /// <summary>
    /// Shrinks the pet back to size 1 and remembers the level at which it was made small.
    /// </summary>
    public void PopioPotionSize()
    {
        PlayerPrefs.SetInt("VelicinaPande", 1);
        PlayerPrefs.SetInt("prethodnoSmanjenaNaLevel", PlayerPrefs.GetInt("TrenutniLevel", 1));
    }

    /// <summary>
    /// Back in a room: saves the needs and the exit time, then asks whether to quit.
    /// </summary>
    public void ZapamtiNaIzlazuIzIgre()
    {
        ZapamtiIzlaz();
        GameObject kontrola = GameObject.Find("KontrolaProtokaKrozEkrane");
        if (kontrola != null)
        {
            kontrola.SendMessage("UpaliQuitDialog");
        }
    }

    public void ZapamtiNaIzlazuIzIgreKraj()
    {
        ZapamtiIzlaz();
        Application.Quit();
    }

    void ZapamtiIzlaz()
    {
        SacuvajEnergije();
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        PlayerPrefs.Save();
    }
}
