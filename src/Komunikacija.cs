/*
 * Connects the game's scenes to the Android activity that hosts Unity. Outgoing requests for ads,
 * sharing, purchases, event logging, notifications and cloud saves go through PozoviEclipse or
 * PozoviEclipse2, which call a named method on the current activity. Results come back through the
 * public one-argument methods, which store them in static flags or PlayerPrefs, or pass them on by
 * SendMessage to scene objects found by name. Awake restores five painting textures from PNG files
 * and OnDisable writes them back, so edits survive restarts. Start prepares storage and per-launch
 * flags; PodesiJezik and then UpaliIgru count the session, check the daily reward and choose the
 * scene the loader opens.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using ArabicSupport;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Komunikacija : MonoBehaviour {
    /// <summary>
    /// Written here only by ProverioNet, or forced to true in Start when test mode is on.
    /// </summary>
    public static bool ImaNet = true;
    /// <summary>
    /// Mirrors the NotificationOn preference: a missing key reads as 1, which means allowed.
    /// ProveraDozvola refreshes it at every game start.
    /// </summary>
    public static bool notifDozvojene = true;
    /// <summary>
    /// Cleared by every call here that hands focus to native UI (ads, videos, sharing, extra
    /// actions, external games). Only UpaliIgru sets it back to true.
    /// </summary>
    public static bool moguNotifikacije = true;  //da se promeni u false samo kad se vratis u igru koja ti je aktivna
    public static int dobitakVideo = 100;
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaZaNoktiBezStikera;
    public Texture2D tekturaMaskaZaGlitter;
    public Texture2D tekturaZaSminku;
    public Texture2D tekturaZaSminkuGlitter;
    public bool testLoader;
    /// <summary>
    /// Set by ChartboostPrikazan and cleared by ChartboostSklonjen. The string arguments of both
    /// are ignored.
    /// </summary>
    public static bool Chartboost;
    public static bool updateDostupan;
    /// <summary>
    /// Holds the last answer of the video availability check. A full-game purchase forces it to
    /// false.
    /// </summary>
    public static bool imaVideoReklame;
    /// <summary>
    /// Recomputed by every UpaliIgru call. It is true only when the argument is "pali" and the
    /// stored session count is not 1.
    /// </summary>
    public static bool upaliVolumeEkran;
    /// <summary>
    /// True from the moment a video is requested or muted. It stays true until
    /// UpaliZvukZaVideoReklame or OdgledaoVideoReklame clears it.
    /// </summary>
    public static bool blokirajSlusanjeZbogVidea;
    public static bool everyPlaySpreman;
    public static bool mozeDisable = true;

    /// <summary>
    /// Streak position from 0 to 4, written by the daily-reward check. prikaziDaily turns true
    /// whenever that check runs on a later day.
    /// </summary>
    public static int brojDanaDaily = 0;
    public static bool prikaziDaily = false;
    /// <summary>
    /// Drawn once per launch in Start with an even chance.
    /// </summary>
    public static bool prikaziKovceg = false;


    /// <summary>
    /// za spreskaivanje doulog pozivanja pokretanja unitija
    /// </summary>
    public static bool pokrenutUnity = false;


	//za IOS
	[Tooltip("Samo za iOS")]//za xml za politiku privatnosti
	public GameObject xmlObjekat;	
	/// <summary>
	/// UpaliIgru activates this only after it has assigned BeetweenScenesManager.sceneToLoad.
	/// </summary>
	public GameObject loader;
	//Za IOS
	[Tooltip("Samo za iOS")]//za mikrofon za politiku privatnosti
	public GameObject mikrofonEkran;
	/// <summary>
	/// Set by PrikaziMic. When it is true and the mic screen has never been recorded as shown,
	/// UpaliIgru only records it and opens no scene.
	/// </summary>
	private bool upaliMikrofon;
	public static bool upaliMikrofonGlavnaScena;
    public static bool prikaziSpecial = false;
    private bool poceoUcitavanjeScene;//da samo prvi put kad scena zavrsi ucitavanje da se posalje al argument
    public static bool test=false;
	public static bool notifTest;
	/// <summary>
	/// Holds the capped session counter that PodesiNaPocetku computes before saving it.
	/// </summary>
	private int pom;
    /// <summary>
    /// Last video availability passed on to the shop. It starts false, so a first "nema" answer
    /// triggers no refresh.
    /// </summary>
    private bool prethodnoStanje;

    /// <summary>
    /// Each ScoreZa method sends its score here with a fixed mode index from 0 to 7. If this is
    /// left unassigned in the inspector, those calls throw a NullReferenceException.
    /// </summary>
    public GPlaySkripta saljiSkor;

    private bool pozvanInApp;
    /// <summary>
    /// Next playerInfo index to probe. Together with brojNadjenih it keeps its value between scans,
    /// so each scan resumes where the previous one stopped.
    /// </summary>
    private int brojFajlova = 1; //da proveri koliko cuva fajlova jer posle dodaje na igre da snima
    private int brojNadjenih;
    //da ne spama kad se vratis u igru pa palis reklame ili share
    private float vremeZadnjiShareSlike = -1;
    /// <summary>
    /// Runs whenever this persistent object is disabled or destroyed, including when the
    /// application quits, so the current texture edits are written to disk.
    /// </summary>
    void OnDisable()
    {
        SacuvajTrenutneSlike();
    }
    /// <summary>
    /// Makes sure the photos folder exists before anything is written. On the first run the key is
    /// absent, so the inspector textures are saved as the starting point. On later runs the last
    /// saved PNGs replace the textures in memory.
    /// </summary>
    void SrediTekstureNokti()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/EmmaPhotos"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/EmmaPhotos");
        }

        if (!PlayerPrefs.HasKey("SacuvaoOriginale"))
        {
            SacuvajOriginalSliku();
            
        }
        else
        {
            
            UcitajTrenutneSlike();
        }
        
    }
    /// <summary>
    /// Writes "Original" copies of the three nail textures, plus the two makeup textures under
    /// their working names, then sets the key so later launches load instead of overwriting. Only
    /// whether the key exists matters, not its value.
    /// </summary>
    private void SacuvajOriginalSliku()
    {
        byte[] sliceBytes = tekturaZaNokti.EncodeToPNG();
        string folder = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiOriginal" + ".png";
        Debug.Log(folder);
        File.WriteAllBytes(folder, sliceBytes);

        byte[] sliceBytes2 = tekturaZaNoktiBezStikera.EncodeToPNG();
        string folder2 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikeraOriginal" + ".png";
        File.WriteAllBytes(folder2, sliceBytes2);

        byte[] sliceBytes3 = tekturaMaskaZaGlitter.EncodeToPNG();
        string folder3 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitterOriginal" + ".png";
        File.WriteAllBytes(folder3, sliceBytes3);

        byte[] sliceBytes4 = tekturaZaSminku.EncodeToPNG();
        string folder4 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhoto" + ".png";
        File.WriteAllBytes(folder4, sliceBytes4);

        byte[] sliceBytes5 = tekturaZaSminkuGlitter.EncodeToPNG();
        string folder5 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhotoGlitter" + ".png";
        File.WriteAllBytes(folder5, sliceBytes5);

        PlayerPrefs.SetString("SacuvaoOriginale", "aaa");
    }
    /// <summary>
    /// Uses the same five encodings as SacuvajOriginalSliku, but under the working file names that
    /// UcitajTrenutneSlike reads back.
    /// </summary>
    private void SacuvajTrenutneSlike()
    {
        byte[] sliceBytes=tekturaZaNokti.EncodeToPNG();
        string folder = Application.persistentDataPath+"/EmmaPhotos/"+"tekturaZaNokti"+".png";
        File.WriteAllBytes(folder, sliceBytes);

        byte[] sliceBytes2 = tekturaZaNoktiBezStikera.EncodeToPNG();
        string folder2 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikera" + ".png";
        File.WriteAllBytes(folder2, sliceBytes2);

        byte[] sliceBytes3 = tekturaMaskaZaGlitter.EncodeToPNG();
        string folder3 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitter" + ".png";
        File.WriteAllBytes(folder3, sliceBytes3);

        byte[] sliceBytes4 = tekturaZaSminku.EncodeToPNG();
        string folder4 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhoto" + ".png";
        File.WriteAllBytes(folder4, sliceBytes4);

        byte[] sliceBytes5 = tekturaZaSminkuGlitter.EncodeToPNG();
        string folder5 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhotoGlitter" + ".png";
        File.WriteAllBytes(folder5, sliceBytes5);

        PlayerPrefs.SetString("SacuvaoOriginale", "aaa");
    }
    /// <summary>
    /// Loads each file only if it exists, so a missing PNG leaves that texture as imported.
    /// LoadImage replaces the texture's contents and may change its size to match the image.
    /// </summary>
    private void UcitajTrenutneSlike()
    {
        
        Debug.Log("Ucitava PrethodneSlike");
        byte[] bytes;
        string folder = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNokti"+".png"; 
        if (File.Exists(folder))
        {
            bytes = File.ReadAllBytes(folder);
            tekturaZaNokti.LoadImage(bytes);
        }
        byte[] bytes2;
        string folder2 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikera" + ".png";
        if (File.Exists(folder2))
        {
            bytes2 = File.ReadAllBytes(folder2);
            tekturaZaNoktiBezStikera.LoadImage(bytes2);
        }
        byte[] bytes3;
        string folder3 = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitter" + ".png";
        if (File.Exists(folder3))
        {
            bytes3 = File.ReadAllBytes(folder3);
            tekturaMaskaZaGlitter.LoadImage(bytes3);
        }
        byte[] bytes4;
        string folder4 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhoto" + ".png"; 
        if (File.Exists(folder4))
        {
            Debug.Log("Ucitava PrethodneSlike2");
            bytes4 = File.ReadAllBytes(folder4);
            tekturaZaSminku.LoadImage(bytes4);
        }
        else { Debug.Log("Ucitava Greska u putanji"); }
        byte[] bytes5;
        string folder5 = Application.persistentDataPath + "/EmmaPhotos/" + "tempPhotoGlitter" + ".png";
        if (File.Exists(folder5))
        {
            bytes5 = File.ReadAllBytes(folder5);
            tekturaZaSminkuGlitter.LoadImage(bytes5);
        } 
    }
    /// <summary>
    /// Grants at most one manicure reward per calendar day. It compares whole days between today
    /// and the stored day, and only a positive difference returns true and stores today. Example:
    /// stored yesterday gives 1, so true; a second call today gives 0, so false; a clock moved back
    /// gives a negative value, so false and nothing is stored.
    /// </summary>
    public bool ProveriManikirReward()
    {
        int zadnj_dan_clicked = PlayerPrefs.GetInt("danZadnjeDodeleManikir", 4);
        int zadnj_mesec_clicked = PlayerPrefs.GetInt("mesecZadnjeDodeleManikir", 9);
        int zadnj_godina_clicked = PlayerPrefs.GetInt("godinaZadnjeDodeleManikir", 2016);

        // The three stored parts must form a valid date, otherwise the DateTime constructor
        // throws.
        System.DateTime previousDate = new System.DateTime(zadnj_godina_clicked, zadnj_mesec_clicked, zadnj_dan_clicked);
        System.DateTime currentDate = System.DateTime.Today;

        int dayDifference = (currentDate.Date - previousDate.Date).Days;
        if (dayDifference == 0)
        {
            Debug.Log("isti su dani nista ne radi " + currentDate.Date);
            return false;
        }
        else if (dayDifference > 0)
        {
            Debug.Log("prikazi reward za manikir " + currentDate.Date);
            PlayerPrefs.SetInt("danZadnjeDodeleManikir", currentDate.Day);
            PlayerPrefs.SetInt("mesecZadnjeDodeleManikir", currentDate.Month);
            PlayerPrefs.SetInt("godinaZadnjeDodeleManikir", currentDate.Year);
            return true;
        }
        else
        {
            Debug.Log("vratio se u proslost manikir " + currentDate.Date);
            return false;
        }
    }
    /// <summary>
    /// Uses its own keys, separate from the manicure ones, so the two rewards don't affect each
    /// other. The stored day changes only when the gap is positive; the same day or an earlier one
    /// changes nothing.
    /// </summary>
    void ProveriDailyReward()
    {
        int zadnj_dan_clicked = PlayerPrefs.GetInt("danZadnjeDodele", 4);
        int zadnj_mesec_clicked = PlayerPrefs.GetInt("mesecZadnjeDodele", 9);
        int zadnj_godina_clicked = PlayerPrefs.GetInt("godinaZadnjeDodele", 2016);

        System.DateTime previousDate = new System.DateTime(zadnj_godina_clicked, zadnj_mesec_clicked, zadnj_dan_clicked);
        System.DateTime currentDate = System.DateTime.Today;

        int dayDifference = (currentDate.Date - previousDate.Date).Days;
        if (dayDifference == 0)
        {
            Debug.Log("isti su dani nista ne radi " + currentDate.Date);
        }
        else if (dayDifference > 0)
        {
            Debug.Log("veci je dan " + dayDifference);
            // Exactly one day extends the streak and any longer gap restarts it. Example: last
            // claim on day 10 and today day 11 gives 1, so the streak advances; today day 13 gives
            // 3, so the streak restarts at 0.
            if (dayDifference == 1)
            {
                PovecajDailyReward();
               
            }
            else
            {
                ResetujDailyReward();
            }
            PlayerPrefs.SetInt("danZadnjeDodele", currentDate.Day);
            PlayerPrefs.SetInt("mesecZadnjeDodele", currentDate.Month);
            PlayerPrefs.SetInt("godinaZadnjeDodele", currentDate.Year);
        }
        else
        {
            Debug.Log("vratio si se u proslost");
        }
    }
    /// <summary>
    /// The streak counts from 0 to 4 and then wraps. A missing key reads -1, which becomes 0.
    /// Stored 3 becomes 4; stored 4 becomes 5, which wraps to 0 and starts a new cycle.
    /// </summary>
    private void PovecajDailyReward()
    {
        int brojZadnjeg = PlayerPrefs.GetInt("zadnjiDodeljenDan", -1);
        prikaziDaily = true;
        brojZadnjeg++;
        if (brojZadnjeg == 5)
        {
            brojZadnjeg = 0;
            Debug.Log("prosli dan je bio peti");
        }
        brojDanaDaily = brojZadnjeg;
        PlayerPrefs.SetInt("zadnjiDodeljenDan", brojZadnjeg);
        Debug.Log("dan uzastopno: " + brojDanaDaily);
    }
    /// <summary>
    /// Always ends at 0 (-1 plus one), and still sets prikaziDaily so the reward dialog is shown
    /// for a restarted streak.
    /// </summary>
    private void ResetujDailyReward()
    {
        int brojZadnjeg = -1;
        prikaziDaily = true;
        brojZadnjeg++;
        brojDanaDaily = brojZadnjeg;
        PlayerPrefs.SetInt("zadnjiDodeljenDan", brojZadnjeg);
        Debug.Log("Daily iz pocetka");
    }
	/// <summary>
	/// Sends PokrenutUnity once per process, on the first load of any of the four main-scene
	/// indices that UpaliIgru can choose. The static flag blocks repeats even when scenes reload.
	/// </summary>
	void OnLevelWasLoaded(int level)
    {


        if (!pokrenutUnity)
        {
            if (level == 2 || level == 24 || level == 17 || level == 27)
            {
                pokrenutUnity = true;
                Debug.LogWarning("OtvorioGlavnuScenu");
                PozoviEclipse("PokrenutUnity", "ssss");
            }
        }
    }

    public void ChartboostPrikazan(string pom)
    {
        Chartboost = true;
    }
    public void ChartboostSklonjen(string pom)
    {
        Chartboost = false;

    }
    /// <summary>
    /// Only asks the native side to dismiss; the Chartboost flag changes when ChartboostSklonjen is
    /// called.
    /// </summary>
    public void SkloniChartboost()
    {
        Debug.Log("Skloni ChartBoost iz Unitija");
        PozoviEclipse("SkloniChartboost", "ss");
    }
    /// <summary>
    /// Restores the textures in Awake, which runs before any Start in the scene, so scripts reading
    /// them in Start see the saved state. DontDestroyOnLoad keeps this single bridge object alive
    /// across scene loads, which OnLevelWasLoaded and the callbacks depend on.
    /// </summary>
    void Awake()
    {
        SrediTekstureNokti(); //u awake za jaos
        DontDestroyOnLoad(gameObject);
       
     
      
    }
    /// <summary>
    /// Adds 0.1 to each RGB channel of both nail textures. The three-argument Color constructor
    /// sets alpha to 1. Example: a channel of 0.5 becomes 0.6. The loop indexes noktiBezStikera
    /// with the length of nokti, so both textures need the same pixel count.
    /// </summary>
    public void ZajebiNokti()
    {
        Color[] nokti = tekturaZaNokti.GetPixels();
        Color[] noktiBezStikera = tekturaZaNoktiBezStikera.GetPixels();

        for (int i = 0; i < nokti.Length; i++)
        {
            nokti[i] = new Color(nokti[i].r + 0.1f, nokti[i].g + 0.1f, nokti[i].b + 0.1f);
            noktiBezStikera[i] = new Color(noktiBezStikera[i].r + 0.1f, noktiBezStikera[i].g + 0.1f, noktiBezStikera[i].b + 0.1f);

        }
        tekturaZaNokti.SetPixels(nokti);
        tekturaZaNokti.Apply();
        tekturaZaNoktiBezStikera.SetPixels(noktiBezStikera);
        tekturaZaNoktiBezStikera.Apply();
    }
    /// <summary>
    /// Fills every pixel of both makeup textures with white. Apply uploads each result to the GPU.
    /// </summary>
    public void SkiniSminkuSkroz()
    {
        //sminka
        Color[] boja = tekturaZaSminku.GetPixels();
        for (int i = 0; i < boja.Length; i++)
        {
            boja[i] = Color.white;
        } tekturaZaSminku.SetPixels(boja);
        tekturaZaSminku.Apply();
        //glitter
        Color[] boja2 = tekturaZaSminkuGlitter.GetPixels();
        for (int i = 0; i < boja2.Length; i++)
        {
            boja2[i] = Color.white;
        } tekturaZaSminkuGlitter.SetPixels(boja2);
        tekturaZaSminkuGlitter.Apply();
    }
    /// <summary>
    /// Whitens one fixed rectangle in both makeup textures at once. Indexing is row-major with rows
    /// 1024 pixels wide, so both textures must hold at least 1024 by 1024 pixels. Example: row 180,
    /// column 500 sits at index 180*1024+500 = 184820.
    /// </summary>
    public void SkiniKarmin()
    {
        //sminka
        Color[] boja = tekturaZaSminku.GetPixels();
        //glitter
        Color[] boja2 = tekturaZaSminkuGlitter.GetPixels();
        
        for (int i = 0; i < 1024; i++)
        {
            for (int j = 0; j < 1024; j++)
            {
                // The bounds are strict, so rows 161 to 209 and columns 471 to 553 are whitened:
                // 49 rows by 83 columns.
                if (j > 470 && j < 554 && i > 160 && i < 210) //marginalan slucaj resio brzim daumove u 3 pixela
                {
                    boja[i * 1024 + j] = Color.white;
                    boja2[i * 1024 + j] = Color.white;
                }
            }
        }
        tekturaZaSminku.SetPixels(boja);
        tekturaZaSminku.Apply();
        
        tekturaZaSminkuGlitter.SetPixels(boja2);
        tekturaZaSminkuGlitter.Apply();       
    }

    /// <summary>
    /// Copies the argument straight into everyPlaySpreman.
    /// </summary>
    public void OnReadyForRecording(bool enabled)//za everplay
    {
        if (enabled)
        {
            everyPlaySpreman = true;
        }
        else
        {
            everyPlaySpreman = false;
        }
    }

    /// <summary>
    /// Runs after Awake. It creates a second storage folder, restores the full-game flag from the
    /// purchase key, and draws two independent even chances (chest visibility and the IzborKovcega
    /// key). It then resets the per-launch video counter, clears notifications, keeps the screen
    /// awake and turns on pause handling last.
    /// </summary>
    void Start()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/EmmaTheCat"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/EmmaTheCat");
        }
        if (PlayerPrefs.HasKey("KupioIgru"))
        {
            LevelKontroler.fullGame = true;
        }
        // Integer Random.Range excludes the upper bound, so values run from 0 to 99 and "below 50"
        // is exactly half of them.
        int randomKovceg = UnityEngine.Random.Range(0, 100);
        if (randomKovceg < 50)
        {
            prikaziKovceg = true;

        }
        else
        {
            prikaziKovceg = false;
        }
        Application.targetFrameRate = 300;
		// In test mode every preference is erased on each launch, so the later first-run checks
		// behave as on a fresh install.
		if (test) {
			ImaNet=true;//za svaki slucaj ako se desi da na test bude ugasen net za chartboost
			PlayerPrefs.DeleteAll();
        }
		int ran= UnityEngine.Random.Range(0,100);
		if (ran < 50)
        {
			PlayerPrefs.SetString ("IzborKovcega","sss");
		} else
        {
			PlayerPrefs.DeleteKey ("IzborKovcega");
		}

        // Deleting the key here makes brojOdgledanihVidea count only the videos watched during the
        // current launch.
        PlayerPrefs.DeleteKey("brojOdgledanihVidea");


        OtkaziNotifikacije();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// pauza stays false until this point, so OnApplicationPause ignores any pause events that
		// arrive earlier.
		pauza = true;
		ZajebiNokti ();

	}
    //za jaos
    private void UcitajGlavnuScenuIzUnity()
    {
        if (!poceoUcitavanjeScene) 
        {
        }
    }
	/// <summary>
	/// Any argument other than "prikazi" turns the mic screen off.
	/// </summary>
	public void PrikaziMic(string arg)//OVO ZA IOS ZA MIKROFON LEVEL
	{
        poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			upaliMikrofon = true;
		} else  {
			upaliMikrofon = false;
		}
	}
	public void PrikaziMicGlavnaScena(string arg)//OVO ZA IOS ZA MIKROFON GLAVNA SCENA KOD OGLASAVANAJ KOJI NE PAUZIRKAJU
	{
		poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			upaliMikrofonGlavnaScena = true;
		} else  {
			upaliMikrofonGlavnaScena = false;
		}
	}
	/// <summary>
	/// Stores only the first language it receives, under both keys, so later calls never overwrite
	/// a stored choice. With testLoader set, it starts the game at once with an argument other than
	/// "pali", so no volume screen appears.
	/// </summary>
	public void PodesiJezik(string jezik)
    {
		poceoUcitavanjeScene = true;
		Debug.Log ("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** "+jezik);
		if (!PlayerPrefs.HasKey ("jezik")) {
			PlayerPrefs.SetString ("jezik", jezik);
			PlayerPrefs.SetString ("language",jezik);
		}

        if (testLoader)
        {
            UpaliIgru("sadsa");
        }
    }
    /// <summary>
    /// PodesiNaPocetku runs first, so the session count is already incremented when
    /// upaliVolumeEkran is chosen. The first session stores 1 and therefore skips the volume
    /// screen. After that, a pending mic screen loads nothing, a missing tutorial key loads scene
    /// 22 once, and otherwise the daily check runs and a main scene is chosen.
    /// </summary>
    public void UpaliIgru(string pom)
    {
		poceoUcitavanjeScene = true;
        moguNotifikacije = true;
       PodesiNaPocetku();
        upaliVolumeEkran = false;
        if (pom == "pali")
        {
            if (PlayerPrefs.GetInt("Sesija") != 1)
            {           
                upaliVolumeEkran = true;
            }
            else
            {
                upaliVolumeEkran = false;
            }
        }
        else
        {
            upaliVolumeEkran = false;
        }
        
		// When the mic prompt is due, this call only marks it as shown and does not activate the
		// loader. Because the key now exists, the next UpaliIgru call goes on to the tutorial or
		// the main scene.
		if (!PlayerPrefs.HasKey ("PrikazaoMic") && upaliMikrofon) {  //za IOS ali za wp ne bi trebalo da se zove nebitno je
			PlayerPrefs.SetString ("PrikazaoMic","aaaa");
		} else {
	        if (!PlayerPrefs.HasKey("tutorijal111"))
	        {
                Debug.Log("***************** PALIM INTRO IZ ECLIPSA***************");
                PlayerPrefs.SetString("tutorijal111", "sss");
	            BeetweenScenesManager.sceneToLoad = 22;
	            loader.SetActive(true);
	        }
	        else
	        {
                ProveriDailyReward();
                Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
                // The size value picks one of four scenes: below 4 gives 24, or 27 when the
                // sleeping state is "da"; otherwise 2, or 17 when sleeping. New players get size 1
                // from PodesiNaPocetku and land in 24. A missing key reads 6.
                int pande = PlayerPrefs.GetInt("VelicinaPande", 6);
                if (pande < 4)
                {
                    if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
                    {
                        BeetweenScenesManager.sceneToLoad = 27;
                    }
                    else            
                    {
                        BeetweenScenesManager.sceneToLoad = 24;
                    }
                }
                else
                {
                    if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
                    {
                        BeetweenScenesManager.sceneToLoad = 17;
                    }
                    else
                    {
                        BeetweenScenesManager.sceneToLoad = 2;
                    }

                }
                loader.SetActive(true);
             }
		}

    }

    /// <summary>
    /// The session counter stops at 4: 0 becomes 1, 3 becomes 4, and 4 stays 4. The first run (no
    /// PrviPut key) seeds size, level, coins (10000 in test mode, otherwise 500), notifications on
    /// and the awake state. After that it refreshes the network flag, the settings, the
    /// installed-app check and the prices.
    /// </summary>
    void PodesiNaPocetku()
    {
       
        Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
        int brojSesija = PlayerPrefs.GetInt("Sesija", 0);

        pom = brojSesija;

        if (pom != 4)
        {
            pom = brojSesija + 1;
        }
        PlayerPrefs.SetInt("Sesija", pom);

        if (!PlayerPrefs.HasKey("PrviPut"))
        {
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("VelicinaPande", 1);
            PlayerPrefs.SetInt("TrenutniLevel", 1);
            if (!test)
            {
                PlayerPrefs.SetInt("brojKoina", 500);
            }
            else
            {
                PlayerPrefs.SetInt("brojKoina", 10000);
            }
            PlayerPrefs.SetInt("NotificationOn", 1);
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            
        }

        ProveraInterneta();//da ubrza al se i ispravlja kasnije
        ProveraDozvola();
        PodesiShopInstalirane();
        ProveriCene("sss");

    }
    /// <summary>
    /// A missing key reads 1, so notifications are allowed and sound is on until turned off. Any
    /// stored value other than 1 counts as off.
    /// </summary>
    void ProveraDozvola()
    {
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1)
        {
            notifDozvojene = true;
        }
        else
        {
            notifDozvojene = false;
        }

        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
    public void PodesiChatHead(string arg)
    {

    }
    /// <summary>
    /// Only reads the reachability the device reports, not whether a request would actually
    /// succeed. It goes through ProverioNet so local and native results update the same flag.
    /// </summary>
    public void ProveraInterneta()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("____________  NEMA INTERNET _______________");
            ProverioNet("nema");
        }
        else
        {
            Debug.Log("____________  IMA INTERNET _______________");
            ProverioNet("ima");
        }
    }
    /// <summary>
    /// Any argument other than "ima", including null, counts as no connection.
    /// </summary>
    public void ProverioNet(string arg)
    {
        if (arg == "ima")
        {
            ImaNet = true; Debug.Log(" IMA INTERNET ");
        }
        else
        {
            ImaNet = false; Debug.Log(" NEMA INTERNET ");
        }
    }


    public void OsveziGaleriju(string arg)//za keve za cuvanje slika
    {
        PozoviEclipse("OsveziGaleriju", arg);
        PozoviEclipse("OsveziGaleriju", arg);
    }
    /// <summary>
    /// Once BlokirajReklame exists (set by the full-game purchase), no ad request is sent and
    /// moguNotifikacije is left unchanged.
    /// </summary>
    public void Reklame(string arg)
    {
        Debug.Log("Reklame iz Unitija sa arg: " + arg);
        if (!PlayerPrefs.HasKey("BlokirajReklame"))//da manje poziva eclit fokus
        {
            Debug.Log("Reklame iz Unitija sa arg: " + arg);
            moguNotifikacije = false;       
   	        PozoviEclipse("Reklame", arg);
          
        }
    }
    /// <summary>
    /// Runs at every game start and again at every resume from pause.
    /// </summary>
    public void PodesiShopInstalirane()
    {
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
    }
    /// <summary>
    /// Matching is exact and case-sensitive, and an unknown name changes nothing. Whether an Ima
    /// key exists, not its value, marks the app as installed.
    /// </summary>
    public void PodesavamAkoNemaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.DeleteKey("ImaFacebook");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.DeleteKey("ImaVK");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.DeleteKey("ImaYoutube");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.DeleteKey("ImaTumblr");
        }


    }
    /// <summary>
    /// The counterpart of PodesavamAkoNemaInstalirane. It uses the same names and sets the same
    /// keys that one removes.
    /// </summary>
    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.SetString("ImaFacebook", "sadsad");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.SetString("ImaVK", "sadsad");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.SetString("ImaYoutube", "sadsad");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.SetString("ImaTumblr", "sadsad");
        }
    }
     /// <summary>
     /// GameObject.Find only returns active objects, so this does nothing unless the coin shop
     /// screen is active. The argument is ignored.
     /// </summary>
     public void PodesiIkoniceNakonProvere(string arg)//da se zove samo u slucajevima ukljucivanja koinsa
    {
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }
    /// <summary>
    /// The first argument is ignored. Every call goes to the native RazneFunkcije with the mapped
    /// action and the stored language, defaulting to "Engleski".
    /// </summary>
    private void PozoviRazneFje(string nebitan, string param)
    {
        PozoviEclipse2("RazneFunkcije", param, PlayerPrefs.GetString("jezik", "Engleski"));
    }
    /// <summary>
    /// Maps UI action names to native action names; several pass through unchanged. An unknown name
    /// sends nothing but still clears moguNotifikacije.
    /// </summary>
    public void RazneFunkcije(string param)
    {
        moguNotifikacije = false;
        if (param == "LikeCompany")
        {
            PozoviRazneFje("RazneFunkcije", "CallFBLikeCompany");
        }
        else if (param == "Invite")
        {
            PozoviRazneFje("RazneFunkcije", "CallGoogleInvite");
        }
        else if (param == "LikeGame")
        {
            PozoviRazneFje("RazneFunkcije", "CallFBLikePage");
        }
        else if (param == "FollowOnTwitter")
        {
            PozoviRazneFje("RazneFunkcije", "CallFollowOnTwitter");
        }
        else if (param == "Tweet")
        {
            String jez = PlayerPrefs.GetString("jezik", "Engleski");
            PozoviRazneFje("RazneFunkcije", "CallTweet");

        }
        else if (param == "Share")
        {
            PozoviRazneFje("RazneFunkcije", "CallShareGame");
        }
        else if (param == "FollowOnVK")
        {
            PozoviRazneFje("RazneFunkcije", "CallFollowVK");
        }
        else if (param == "YouTube")
        {
            PozoviRazneFje("RazneFunkcije", "CallSubscribeYoutube");
        }
        else if (param == "PosaljiMail")
        {
            PozoviRazneFje("RazneFunkcije", "ContactUs");
        }
        else if (param == "RateUS")
        {
            PozoviRazneFje("RazneFunkcije", "RateUS");
        }
        else if (param == "MoreGames")
        {
            PozoviRazneFje("RazneFunkcije", "MoreGames");
        }
        else if (param == "OtvoriFaq")
        {
            PozoviRazneFje("RazneFunkcije", "CallFAQ");
        }
        else if (param == "PrivacyPolicy")
        {
            PozoviRazneFje("RazneFunkcije", "PrivacyPolicy");
        }   
        else if (param == "TurnOnBanner")
        {
            PozoviRazneFje("RazneFunkcije", "TurnOnBanner");
        }
        else if (param == "TurnOffBanner")
        {
            PozoviRazneFje("RazneFunkcije", "TurnOffBanner");
        }
        else if (param == "ShareGalery0")
        {
            PozoviRazneFje("RazneFunkcije", "ShareGalery0");
        }
        else if (param == "ShareGalery1")
        {
            PozoviRazneFje("RazneFunkcije", "ShareGalery1");
        }
        else if (param == "ShareGalery2")
        {
            PozoviRazneFje("RazneFunkcije", "ShareGalery2");
        }
        else if (param == "NemaNet")
        {
            PozoviRazneFje("RazneFunkcije", "NemaNet");
        }
    }
    /// <summary>
    /// Refreshes reachability first. When ads are blocked it answers itself with "nema", so the
    /// shop still gets a result without a native call.
    /// </summary>
    public void ProveriVideoReklame(string arg)
    {
        Debug.Log("Proveravam video reklame " + arg);
        ProveraInterneta();
        if (PlayerPrefs.HasKey("BlokirajReklame"))
        {
            ProverioVideoReklame("nema");
        }
        else
        {
            PozoviEclipse("ProveraVideoReklama", arg);
        }
    }
    /// <summary>
    /// The shop refresh fires only when the value changes. Example: false then "ima" refreshes; a
    /// repeated "ima" does not.
    /// </summary>
    public void ProverioVideoReklame(string arg)
    {
        if (arg == "ima")
        {
            imaVideoReklame = true;
        }
        else
        {
            imaVideoReklame = false;
        }
        if (prethodnoStanje != imaVideoReklame)
        {
            prethodnoStanje = imaVideoReklame;
            PodesiIkoniceNakonProvere("aaa");
        }
    }
    /// <summary>
    /// Marks a video as playing and focus as handed to native UI, then asks for playback unless ads
    /// are blocked.
    /// </summary>
    public void PustiVideoReklame(string arg)
    {
        moguNotifikacije = false;
        blokirajSlusanjeZbogVidea = true;
	if(!PlayerPrefs.HasKey("BlokirajReklame"))
		{
    	  		PozoviEclipse("PustiVideoReklame", arg);
		}
	    	  
    }
    /// <summary>
    /// Changes the volume only when the music setting is on. A player who muted music therefore
    /// stays muted after UpaliZvukZaVideoReklame.
    /// </summary>
    public void UgasiZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = true;
        if (SettingsEkran.muzika)
        {
            AudioListener.volume = 0;
        }
    }
    public void UpaliZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;
        if (SettingsEkran.muzika)
        {
            AudioListener.volume = 1;
        }
    }
    /// <summary>
    /// Picks the reward target by the active scene index. The main-scene group counts the video,
    /// opens the reward dialog, rechecks chests, and logs "Shop" or "Kovceg" depending on whether
    /// the shop screen is present. The other listed indices notify that mini game's controller and
    /// log its name. Indices not listed give no reward. Every SendMessage is guarded, so missing
    /// objects are skipped silently.
    /// </summary>
    public void OdgledaoVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;

        if (Application.loadedLevel == 2 ||
            Application.loadedLevel == 24 ||
            Application.loadedLevel == 15 ||
            Application.loadedLevel == 16 ||
            Application.loadedLevel == 17 ||
            Application.loadedLevel == 25 ||
            Application.loadedLevel == 26 ||
            Application.loadedLevel == 27)
        {
            // Start resets this counter on every launch, so it reflects videos watched in this
            // session only.
            int pom = PlayerPrefs.GetInt("brojOdgledanihVidea", 0);
            pom++;
            PlayerPrefs.SetInt("brojOdgledanihVidea", pom);
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "Video");
            }
            if (GameObject.Find("0LivingRoom") != null)
            {
                GameObject.Find("0LivingRoom").SendMessage("ProveriBrojPrikazanihKovcega");
            }
            if (GameObject.Find("6ShopZaCoinsEkran") != null)
            {
                LogujFlurryDogadjaj("OdgledaoVideo: Shop");
            }
            else
            {
                LogujFlurryDogadjaj("OdgledaoVideo: Kovceg");
            }
        }
        else if (Application.loadedLevel == 3 || Application.loadedLevel == 23 || Application.loadedLevel == 21)
        {
            if (GameObject.Find("6ShopZaCoinsEkran") != null)
            {
                GameObject.Find("6ShopZaCoinsEkran").SendMessage("OdgledaoVideoDress");
            }
            LogujFlurryDogadjaj("OdgledaoVideo: Shop");
        }
        else if (Application.loadedLevel == 10)//majmuni
        {
            LogujFlurryDogadjaj("OdgledaoVideo: majmuni");
            if (GameObject.Find("EkraniMajmuni") != null)
            {
                GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
            }
        }
        else if (Application.loadedLevel == 6)//spikes
        {
            LogujFlurryDogadjaj("OdgledaoVideo: spikes");
            if (GameObject.Find("SveRibe") != null)
            {
                GameObject.Find("SveRibe").SendMessage("OdgledaoVideoSpikes");
            }
        }
        else if (Application.loadedLevel == 5)//flappy
        {
            LogujFlurryDogadjaj("OdgledaoVideo: flappy");
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
            }
        }
        else if (Application.loadedLevel == 11)//jump
        {
            LogujFlurryDogadjaj("OdgledaoVideo: jump");
            if (GameObject.Find("kobeGlavni") != null)
            {
                GameObject.Find("kobeGlavni").SendMessage("Ozivi");
            }
        }
        else if (Application.loadedLevel == 9)//snake
        {
            LogujFlurryDogadjaj("OdgledaoVideo: snake");
            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
            }
        }
        else if (Application.loadedLevel == 14)//catch
        {
            LogujFlurryDogadjaj("OdgledaoVideo: catch");
            if (GameObject.Find("3ReviveDialogChickenLevel") != null)
            {
                GameObject.Find("3ReviveDialogChickenLevel").SendMessage("VideoCompleted", "sss");
            }
        }
        else if (Application.loadedLevel == 12)//bojanka
        {
            LogujFlurryDogadjaj("OdgledaoVideo: bojanka");
            if (GameObject.Find("CommunicationColoringPages") != null)
            {
                GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward", "sss");
            }
        }

    }
    /// <summary>
    /// Clears moguNotifikacije before asking the native side, the same as the other calls that hand
    /// focus away.
    /// </summary>
    public void OnemoguciResume()
    {
        moguNotifikacije = false;
        PozoviEclipse("OnemoguciResume", "sss");
    }
    public void ProveriDownload(string arg)
    {
        PozoviEclipse("ProveriDownload", arg);
    }
    public void ProveriDownloadObican()
    {
        PozoviEclipse("ProveriDownloadObican", "sss");
    }
    public void ProveriDownloadLevelMax()
    {
        PozoviEclipse("ProveriDownloadLevelMax", "sss");
    }
    public void VratiNakonProvere()
    {
        PozoviEclipse("VratiNakonProvere", "sadsa");
    }
    /// <summary>
    /// Passes the result straight to the MiniGamesEkran component. If the object exists without
    /// that component, GetComponent returns null and the call throws.
    /// </summary>
    public void VracaNakonProvere(string arg)
    {
        if (GameObject.Find("4MiniGamesEkran") != null)
        {
            GameObject.Find("4MiniGamesEkran").GetComponent<MiniGamesEkran>().ProverioDonwload(arg);
        }
    }
    /// <summary>
    /// Mode indices: Smash 0, Flappy 1, Spikes 2, Snakes 3, WatchOut 4, Jump 5, Majmune 6, Catch 7.
    /// </summary>
    public void ScoreZaSmash(int arg)
    {
        Debug.Log("SkorZaSmash: " + arg);
        int mode = 0;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaFlappy(int arg)
    {
        Debug.Log("ScoreZaFlappy: " + arg);
        int mode = 1;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaSpikes(int arg)
    {
        Debug.Log("ScoreZaSpikes: " + arg);
        int mode = 2;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaSnakes(int arg)
    {
        Debug.Log("ScoreZaSnakes: " + arg);
        int mode = 3;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaWatchOut(int arg)
    {
        Debug.Log("ScoreZaWatchOut: " + arg);
        int mode = 4;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaJump(int arg)
    {
        Debug.Log("ScoreZaJump: " + arg);
        int mode = 5;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaMajmune(int arg)
    {
        Debug.Log("ScoreZaMajmune: " + arg);
        int mode = 6;
        saljiSkor.PublishScore(mode, arg);
    }
    public void ScoreZaCatch(int arg)
    {
        Debug.Log("ScoreZaMajmune: " + arg);
        int mode = 7;
        saljiSkor.PublishScore(mode, arg);
    }
	/// <summary>
	/// The counter starts at 0 when the key is missing, and only the third invite sets
	/// GoogleInvite. Every call adds 100 coins to both the stored total and
	/// CoinsKontroler.brojKoina, so the stored and in-memory totals move together.
	/// </summary>
	public void Invajtovao(string pom2)
    {
		int invajtovao = PlayerPrefs.GetInt ("brojacInvajtova");
        invajtovao++;
        PlayerPrefs.SetInt ("brojacInvajtova", invajtovao);
		if (invajtovao == 3) {
            PlayerPrefs.SetString("GoogleInvite", "ss");
		}
        int m_brojKoina = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", m_brojKoina + 100);
        CoinsKontroler.brojKoina += 100;
    }
    /// <summary>
    /// Drops calls within one second of the last accepted share of any kind. Example: accepted at
    /// 10.0 s, a call at 10.6 s is dropped and a call at 11.2 s goes through. Dropped calls do not
    /// move the timestamp.
    /// </summary>
    public void InstagramShareSlike(string arg)
    {
        if ((Time.realtimeSinceStartup - vremeZadnjiShareSlike) > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeIN", arg);
      }
    public void TwitterShareSlike(string arg)
    {
        if ((Time.realtimeSinceStartup - vremeZadnjiShareSlike) > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        moguNotifikacije = false;
        String jez = PlayerPrefs.GetString("jezik", "Engleski");
        String text = String.Empty;
        PozoviEclipse2("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik"));
    }
    /// <summary>
    /// Works like PozoviEclipse but passes a second string, so the activity must have a method by
    /// that name that takes two strings.
    /// </summary>
    private void PozoviEclipse2(string fja, string param1, string param2)
    {
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject class2 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                class2.Call(fja, param1, param2);
            }
        }
    }
    public void FaceShareSlike(string arg)
    {
        if ((Time.realtimeSinceStartup - vremeZadnjiShareSlike) > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        moguNotifikacije = false;
        PozoviEclipse("ShareSlikeFB", arg);
    }
    public void TumbrlShareSlike(string arg)
    {
        if ((Time.realtimeSinceStartup - vremeZadnjiShareSlike) > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        moguNotifikacije = false;
        // Calls the activity directly with the language, defaulting to "Engleski"; the effect is
        // the same as PozoviEclipse2.
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject class2 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                class2.Call("TumbrlShareSlike", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }
    public void DefaultShareSlike(string arg)
    {
        if ((Time.realtimeSinceStartup - vremeZadnjiShareSlike) > 1)
        {
            vremeZadnjiShareSlike = Time.realtimeSinceStartup;
        }
        else
        {
            Debug.Log("nije prosla sekunda");
            return;
        }
        moguNotifikacije = false;
        PozoviEclipse("DefaultShareSlike", arg);
    }
    public void ProveriUpdate()
    {
        if (test)
        {
        }
    }
    /// <summary>
    /// Forwards the update notice to the SofrwareCheck object, if one is active.
    /// </summary>
    public void ProverioUpdate()
    {
        if (GameObject.Find("SofrwareCheck") != null)
        {
            GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
        }
    }
    /// <summary>
    /// Also writes every event to the Unity console before sending it.
    /// </summary>
    public void LogujFlurryDogadjaj(string dog)
    {
        Debug.Log("flurry iz Unity: " + dog);
        PozoviEclipse("LogujFlurryDogadjaj", dog);
    }
    public void UcitajReklameMiniIgrice(string arg)
    {
    }
    /// <summary>
    /// In scene 12 an invite is rewarded the same way as a watched video. Elsewhere it opens the
    /// reward dialog with "Invite".
    /// </summary>
    public void UspesanGoogleInvite(string arg)
    {
        PlayerPrefs.SetString("GoogleInvite", "sss");
        if (Application.loadedLevel == 12)
        {
            if (GameObject.Find("CommunicationColoringPages") != null)
            {
                GameObject.Find("CommunicationColoringPages").SendMessage("VideoWatchReaward", "sss");
            }
        }
        else
        {
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog", "Invite");
            }
        }
    }
    /// <summary>
    /// Each price setter ignores null or empty text, so the static price keeps its last good value
    /// or its default. A valid price is also saved to PlayerPrefs.
    /// </summary>
    public void CenaPileOFCoinsText(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaPileOFCoins", cena);
            CenaPileOfCoins = cena;
        }
    }
    public void CenaChestOfCoinsText(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaChestOfCoins", cena);
            CenaChestOfCoins = cena;
        }
    }
    public void CenaBagOfCoinsText(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaBagOfCoins", cena);
            CenaBagOfCoins = cena;
        }
    }
    public void CenaDoubleCoinsText(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaDoubleCoins", cena);
            CenaDoubleCoins = cena;
        }
    }
    public void CenaFullGameText(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaFullGame", cena);
            CenaFullGame = cena;
        }
    }
    public void CenaSpecial(string cena)
    {
        if (!String.IsNullOrEmpty(cena))
        {
            PlayerPrefs.SetString("CenaSpecialGame", cena);
            CenaSpecialOffer = cena;
        }

    }

    public void ProveriCene(string pom)
    {
    }

    /// <summary>
    /// These defaults stay in use until the price setters receive values; this class never reads
    /// the saved PlayerPrefs copies back.
    /// </summary>
    public static String CenaFullGame = "5.99$";
    public static String CenaSpecialOffer = "3.99$";
    public static String CenaDoubleCoins = "1.99$";
    public static String CenaPileOfCoins = "0.99$";
    public static String CenaBagOfCoins = "1.99$";
    public static String CenaChestOfCoins = "3.99$";
    /// <summary>
    /// The three coin packs share one native method and differ only by their argument. An unknown
    /// argument sends nothing.
    /// </summary>
    public void InAppKupovina(string arg)
    {
        pozvanInApp = true;
        if (arg == "InAppSpecialOffer")
        {
            PozoviEclipse("SpecialOffer", arg);
        }
        else if (arg == "InAppFullGame")
        {
            PozoviEclipse("BuyFullGame", arg);
        }
        else if (arg == "PileOfCoins")
        {
            PozoviEclipse("KupiConsumableInApp", arg);
        }
        else if (arg == "ChestOfCoins")
        {
            PozoviEclipse("KupiConsumableInApp", arg);
        }
        else if (arg == "BagOfCoins")
        {
            PozoviEclipse("KupiConsumableInApp", arg);
        }
        else if (arg == "DoubleCoins")
        {
            PozoviEclipse("BuyDoubleCoins", arg);
        }
    }
    /// <summary>
    /// Coin amounts are Pile 1000, Bag 5000, Chest 15000 and full game 30000. Example: 500 stored
    /// coins plus a Bag gives 5500. Every unmatched argument, including the special-offer and
    /// full-game names, reaches the last branch. That branch grants only once because KupioIgru
    /// guards it, and it also blocks ads permanently.
    /// </summary>
    public void KupioInApp(string arg)
    {
        if (arg == "PileOfCoins")
        {
            int m_brojKoina = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", m_brojKoina + 1000);
            CoinsKontroler.brojKoina += 1000;
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", "PileOfCoins");
            }
        }
        else if (arg == "ChestOfCoins")
        {
            int m_brojKoina = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", m_brojKoina + 15000);
            CoinsKontroler.brojKoina += 15000;
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", "ChestOfCoins");
            }
        }
        else if (arg == "BagOfCoins")
        {
            int m_brojKoina = PlayerPrefs.GetInt("brojKoina");
            PlayerPrefs.SetInt("brojKoina", m_brojKoina + 5000);
            CoinsKontroler.brojKoina += 5000;
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", "BagOfCoins");
            }

        }

        else if (arg == "DoubleCoins")
        {
            PlayerPrefs.SetString("DoubleCoins", "sss");
            PodesiIkoniceNakonProvere("aaa");
        }
        else
        {
            if (!PlayerPrefs.HasKey("KupioIgru"))
            {

                imaVideoReklame = false;
                PlayerPrefs.SetString("BlokirajReklame", "sad");
                PlayerPrefs.SetString("KupioIgru", "sss");
                PlayerPrefs.SetString("KupioIgruSpecial", "sss");
                LevelKontroler.fullGame = true;
                Debug.Log("Zavrsio Kupovina Unity FULL GAME ");
                int m_brojKoina = PlayerPrefs.GetInt("brojKoina", 500);
                PlayerPrefs.SetInt("brojKoina", m_brojKoina + 30000);
                CoinsKontroler.brojKoina += 30000;
                if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine", "fullgame");
                }
                imaVideoReklame = false;

            }
        }
    }
    /// <summary>
    /// Starts the restore through Binder, then recounts after a fixed five-second wait;
    /// SnimljeniSuFajloviSaClauda recounts at once. The coroutine is started by name, so renaming
    /// ProveriPosleUcitavanja would stop it from running.
    /// </summary>
    public void SnimiFajloveSaClauda()
    {
        Binder.SnimiFajloveSaClauda(Application.persistentDataPath);
        StartCoroutine("ProveriPosleUcitavanja");
    }
    private System.Collections.IEnumerator ProveriPosleUcitavanja()
    {
        yield return new WaitForSeconds(5);
        ProveriBrojSnimljenihFajlova();
    }
    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        ProveriBrojSnimljenihFajlova();
    }
    /// <summary>
    /// Probes playerInfo1.dat, playerInfo2.dat and so on until the first missing file. Counts add
    /// up across calls: files 1 to 3 give 3 and leave the next index at 4, and a later scan after
    /// file 4 appears gives 4. If file 1 is missing, the scan finds 0.
    /// </summary>
    public void ProveriBrojSnimljenihFajlova()
    {
        while (File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova + ".dat")) //da ne desi da obrise neke fajlove
        {
            brojFajlova++;
            brojNadjenih++;
        }
        Debug.Log("Broj nadjenih fajlova je " + brojNadjenih);
        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);
        if (GameObject.Find("SaveGame") != null)
        {
            GameObject.Find("SaveGame").SendMessage("PodesiLoadSaveEkranNaPocetku", brojNadjenih);
        }
    }  


    /// <summary>
    /// This and the next two callbacks forward cloud-save outcomes to the screen flow controller,
    /// if it is active.
    /// </summary>
    public void UspesnoSnimljenoNaClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }
    public void GreskaUSnimanju(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }
    public void NijeDostupanClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
        }
    }
    /// <summary>
    /// Calls OnemoguciResume first, which also clears moguNotifikacije, before opening the other
    /// game.
    /// </summary>
    public void OtvoriExternuIgru(string igra)//da se salje ime paketa sledece igre
    {
        OnemoguciResume();
        PozoviEclipse("OtvoriExternuIgru", igra);
		Debug.Log("****************** EKSTERNA IGRA ******************* "+igra);
    }

    /// <summary>
    /// Gets UnityPlayer.currentActivity and calls its method named imeFunkcije with one string
    /// argument. The using blocks dispose both Java references after every call.
    /// </summary>
    private void PozoviEclipse(string imeFunkcije, string parametar)
    {
        using (AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject class2 = class1.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                class2.Call(imeFunkcije, parametar);
            }
        }
    }
    /// <summary>
    /// Start calls this on every launch, so notifications are cleared each time the game opens.
    /// </summary>
    public void OtkaziNotifikacije()
    {
       PozoviEclipse("BrisiSveNotifikacije", "sss");
    }

    public void Toastuj(string arg)
    {
		PozoviEclipse("ToastujPoruku", arg);
    }

    private bool pauza;
    private float vremeIzlaska;
    private float vremeVracanja;
    /// <summary>
    /// Ignored until Start sets pauza. Pausing records the time. Resuming refreshes the connection
    /// flag and the installed-app check, and after more than 600 seconds away it requests the
    /// "LevelUp" ad. Example: left at 100 s and back at 750 s gives 650, so the ad is requested;
    /// back at 650 s gives 550, so it is not.
    /// </summary>
    private void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg)
            {
                vremeIzlaska = Time.realtimeSinceStartup;                
            }
            if (!arg)
            {
                ProveraInterneta();
                PodesiShopInstalirane();
                vremeVracanja = Time.realtimeSinceStartup;
                float razlikaZaGlavnuReklamu = vremeVracanja - vremeIzlaska;
                if (razlikaZaGlavnuReklamu > 600)
                {
                    Debug.Log("********* Reklame posle 10 min ************");
                    Reklame("LevelUp");
                }
            }
        }

    }
}
