/*
 * Tracks the panda's points and level, eases a progress bar toward the current share of the
 * level's point target, and runs a timed special-offer countdown, saving everything in
 * PlayerPrefs. Points arrive through PovecajPoene. Each frame, Update recomputes the fill, and
 * once the eased fill nears full, ProveriPoene starts a level-up that ends in PovecajLevel.
 * PovecajLevel saves the new level, may grow the panda by one size step, and hands the level-up
 * screen to kontrolaProtoka. The offer stores its end time as a binary DateTime string, so
 * OnEnable and app resume can rebuild the countdown from the clock.
 */
using System;
using System.Collections;
using UnityEngine;

public class LevelKontroler : MonoBehaviour
{
    public TextMesh levelNumberText;

    public TextMesh levelNumberTextIspred;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    public UnityEngine.UI.Image progressFillImage;

    public UnityEngine.UI.Image radialFillImage;

    public static string sizeBaby = "Baby";

    public static string sizeKind = "Toddler";

    public static string sizeKid = "Kid";

    public static string sizeTeen = "Teen";

    public static string sizeStudent = "Student";

    public static string sizeAdult = "Adult";

    public static string levelText = "LEVEL";

    /// <summary>
    /// Current level, static so other scripts can read it; saved under TrenutniLevel.
    /// </summary>
    public static int level = 1;

    /// <summary>
    /// Highest level whose point target comes from MaxPoeniLevel; above it every level needs a flat
    /// 1600 points.
    /// </summary>
    public static int maksimalniLevel = 67;

    public static bool fullGame;

    /// <summary>
    /// Points earned within the current level; PovecajLevel resets it to 0, and it is saved under
    /// TrenutniPoeni.
    /// </summary>
    private int Poeni;

    public Transform PandaSkaleRaste;

    public Transform centarKocke;

    /// <summary>
    /// Target fill fraction, which is Poeni divided by the level's point target, clamped in Update.
    /// </summary>
    private float pomlevel;

    /// <summary>
    /// Fill fraction actually shown; each frame it moves 5% of the way toward pomlevel.
    /// </summary>
    private float OdnosTemp;

    private Komunikacija kom;

    private bool test;

    private bool zaTestiranje;

    private bool PointsAddedAnimationRunning;

    public TextMesh progressText1;

    public TextMesh progressText2;

    public static bool RasteSad;

    public DnevnaSoba dnevnaScript;

    private float vremetrajanja;

    public Animator levelAnim;

    public TextMesh vreme;

    public TextMesh vreme2;

    private float hour;

    private float min;

    private float sec;

    /// <summary>
    /// Seconds left in the special offer; Update counts it down while pokreniBrojac is set.
    /// </summary>
    private float brojac;

    private bool pokreniBrojac;

    private bool testSpecialOffer;

    public GameObject specialOfferDugme;

    /// <summary>
    /// Set in Start; until then OnApplicationPause ignores resumes.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Points needed to finish each level, indexed by level - 1, so level 3 needs MaxPoeniLevel[2]
    /// = 150.
    /// </summary>
    private float[] MaxPoeniLevel = new float[]
		{
			50f,
			100f,
			150f,
			200f,
			200f,
			250f,
			300f,
			350f,
			400f,
			400f,
			450f,
			450f,
			500f,
			500f,
			550f,
			550f,
			600f,
			600f,
			600f,
			700f,
			750f,
			750f,
			750f,
			800f,
			800f,
			800f,
			800f,
			800f,
			800f,
			800f,
			850f,
			850f,
			850f,
			900f,
			900f,
			900f,
			900f,
			900f,
			900f,
			900f,
			950f,
			950f,
			950f,
			950f,
			1000f,
			1000f,
			1000f,
			1000f,
			1000f,
			1000f,
			1050f,
			1050f,
			1050f,
			1050f,
			1100f,
			1100f,
			1100f,
			1100f,
			1150f,
			1150f,
			1200f,
			1200f,
			1200f,
			1300f,
			1300f,
			1400f,
			1400f,
			1500f,
			1500f,
			1500f,
			1600f,
			1600f,
			1600f,
			1600f,
			1600f
		};

    /// <summary>
    /// One-shot gate for ProveriPoene, which clears it on entry; only Start, OmoguciPovecanjeLevela
    /// and PovecajLevelEksterno set it again.
    /// </summary>
    private bool dozvoljenoPovecanjeLevela = true;

    private bool mozeAnimacija = true;

    public void PodesiJezikLevelUpInfoEkrana()
    {
    }

    /// <summary>
    /// Makes sure a saved panda size exists (default 4) before PovecajLevel reads it, then restores
    /// points and level.
    /// </summary>
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("VelicinaPande"))
        {
            PlayerPrefs.SetInt("VelicinaPande", 4);
        }

        Poeni = PlayerPrefs.GetInt("TrenutniPoeni");
        level = PlayerPrefs.GetInt("TrenutniLevel", 1);
    }

    private void OnDisable()
    {
        vremetrajanja = 0f;
    }

    /// <summary>
    /// Runs after OnEnable; finds the shared Komunikacija object by name, empties the bar and shows
    /// the loaded level.
    /// </summary>
    private void Start()
    {
        pauza = true;
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        progressFillImage.fillAmount = 0f;
        dozvoljenoPovecanjeLevela = true;
        levelNumberText.text = levelText + " " + level;
        levelNumberTextIspred.text = levelText + " " + level;
    }

    /// <summary>
    /// Pulses the radial image: sets the animator flag, steps the fill from 1/50 up to 50/50, then
    /// clears the flag and leaves the image full.
    /// </summary>
    private IEnumerator PointsAddedAnimation()
    {
        levelAnim.SetBool("AnimacijaAktivna", true);
        PointsAddedAnimationRunning = true;
        int i = 0;
        while (i < 50)
        {
            radialFillImage.fillAmount = (i + 1) / (float)50;
            // A wait this short still resumes no earlier than the next frame, so the 50 steps take
            // about 50 frames.
            yield return new WaitForSeconds(0.0005f);
            i++;
        }

        levelAnim.SetBool("AnimacijaAktivna", false);
        radialFillImage.fillAmount = 1f;
        PointsAddedAnimationRunning = false;
    }

    /// <summary>
    /// Adds broj points and saves them at once; the bar catches up later in Update, not here.
    /// </summary>
    public void PovecajPoene(int broj)
    {
        radialFillImage.fillAmount = 1f;
        // A pulse already running is not restarted, so rapid gains share one animation.
        if (!PointsAddedAnimationRunning)
        {
            StartCoroutine("PointsAddedAnimation");
        }

        Poeni += broj;
        PlayerPrefs.SetInt("TrenutniPoeni", Poeni);
    }

    /// <summary>
    /// Called from Update once the eased fill reaches 0.99. It triggers an auto-save through the
    /// GooglePlay object if that object exists, and starts a level-up when Poeni meets the target.
    /// Because it clears the gate, later frames do nothing here until the gate is reopened.
    /// </summary>
    private void ProveriPoene()
    {
        if (dozvoljenoPovecanjeLevela)
        {
            dozvoljenoPovecanjeLevela = false;
            if (GameObject.Find("GooglePlay") != null)
            {
                GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().AutoSave();
            }

            float kasnjenje = 0f;
            // Levels up to maksimalniLevel use the table and higher ones need 1600. Example: level
            // 2 with 100 points meets MaxPoeniLevel[1] = 100.
            if (level <= maksimalniLevel)
            {
                if ((float)Poeni >= MaxPoeniLevel[level - 1])
                {
                    StartCoroutine("PovecaLevelZa", kasnjenje);
                }
            }
            else if (Poeni >= 1600)
            {
                StartCoroutine("PovecaLevelZa", kasnjenje);
            }

            // The bar is emptied whether or not a level-up was started.
            progressFillImage.fillAmount = 0f;
        }
    }

    public void OsveziTekstove()
    {
        levelNumberText.text = levelText + " " + level;
        levelNumberTextIspred.text = levelText + " " + level;
    }

    /// <summary>
    /// Zeroing pomlevel first gives the bar an empty target before the new level begins.
    /// </summary>
    private IEnumerator PovecaLevelZa(float timme)
    {
        yield return new WaitForSeconds(timme);
        pomlevel = 0f;
        PovecajLevel();
    }

    public void OmoguciPovecanjeLevela()
    {
        dozvoljenoPovecanjeLevela = true;
    }

    /// <summary>
    /// Resets points, raises the level by one, and saves both. It then shows 0 over the new target,
    /// interrupts petting in dnevnaScript, picks one of three level-up screens on kontrolaProtoka,
    /// and may arm the special offer.
    /// </summary>
    public void PovecajLevel()
    {
        Poeni = 0;
        level++;
        levelNumberText.text = levelText + " " + level;
        levelNumberTextIspred.text = levelText + " " + level;
        // Logs an analytics event for every level below 80; above that, only for every 50th level,
        // such as 100 or 150.
        if (level < 80 || level % 50 == 0)
        {
            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Dosao Na Nivo " + level);
            }
        }

        PlayerPrefs.SetInt("TrenutniLevel", level);
        PlayerPrefs.SetInt("TrenutniPoeni", 0);
        OdnosTemp = 0f;
        progressFillImage.fillAmount = OdnosTemp;
        if (level <= maksimalniLevel)
        {
            progressText1.text = Poeni + "/" + MaxPoeniLevel[level - 1];
            progressText2.text = Poeni + "/" + MaxPoeniLevel[level - 1];
        }
        else
        {
            progressText1.text = Poeni + "/1600";
            progressText2.text = Poeni + "/1600";
        }

        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1);
        Debug.Log("velicinaPande: " + velicinaPande);
        if (dnevnaScript != null)
        {
            dnevnaScript.PrekiniMazenjeZbogLevelUp();
        }

        int prethodnoSmanjena = PlayerPrefs.GetInt("prethodnoSmanjenaNaLevel", -1);
        // The panda grows when the gap since prethodnoSmanjenaNaLevel is 6, 11, 16 and so on,
        // until size 6. With no saved value (-1), level 5 gives 6 % 5 = 1 and grows, while level 7
        // gives 8 % 5 = 3 and does not.
        if ((level - prethodnoSmanjena) % 5 == 1 && level - prethodnoSmanjena > 1 && velicinaPande < 6)
        {
            RasteSad = true;
            velicinaPande++;
            PlayerPrefs.SetInt("VelicinaPande", velicinaPande);
            kontrolaProtoka.UpaliLevelUpRaste();
        }
        else if (level <= maksimalniLevel)
        {
            RasteSad = false;
            kontrolaProtoka.UpaliLevelUp();
        }
        else
        {
            RasteSad = false;
            kontrolaProtoka.UpaliLevelUpNovi();
        }

        // Every fifth level arms the offer, but only while no offer is pending and neither
        // purchase key exists; only the marker key's presence is checked, never its value.
        if (level % 5 == 0 && !PlayerPrefs.HasKey("UpaliSpecialOffer") && !PlayerPrefs.HasKey("KupioIgru") && !PlayerPrefs.HasKey("KupioIgruSpecial"))
        {
            PlayerPrefs.SetString("UpaliSpecialOffer", "sss");
            ProveriSpecialOffer();
        }
    }

    public void PovecajLevelEksterno()
    {
        OmoguciPovecanjeLevela();
        PovecajLevel();
    }

    private void Update()
    {
        // Releasing Y forces a level-up regardless of points.
        if (Input.GetKeyUp(KeyCode.Y))
        {
            OmoguciPovecanjeLevela();
            PovecajLevel();
        }

        if (pokreniBrojac)
        {
            brojac -= Time.deltaTime;
            // Rounded-up seconds become text: one hour or more shows hours:minutes, less shows
            // minutes:seconds. Example: 3725 s gives 01:02, and 1800 s gives 30:00.
            int sekunde = Mathf.CeilToInt(brojac);
            hour = sekunde / 3600;
            min = (sekunde / 60) % 60;
            sec = sekunde % 60;
            if (hour >= 1f)
            {
                vreme.text = string.Format("{0:00}:{1:00}", hour, min);
                vreme2.text = string.Format("{0:00}:{1:00}", hour, min);
            }
            else
            {
                vreme.text = string.Format("{0:00}:{1:00}", min, sec);
                vreme2.text = string.Format("{0:00}:{1:00}", min, sec);
            }

            // When time runs out, the offer is switched off and its marker deleted.
            if (brojac <= 0f)
            {
                pokreniBrojac = false;
                UgasiSpecialOffer();
            }
        }

        if (level <= maksimalniLevel)
        {
            // Example: 100 points at level 3 (target 150) gives pomlevel 0.667.
            pomlevel = Poeni / (float)MaxPoeniLevel[level - 1];
        }
        else
        {
            pomlevel = Poeni / 1600f;
        }

        // Capping at 1.03 rather than 1 lets the eased value pass 0.99 sooner once points reach
        // the target. Easing from 0 toward 0.5 gives 0.025 after one frame and 0.04875 after two.
        pomlevel = Mathf.Clamp(pomlevel, 0f, 1.03f);
        OdnosTemp = Mathf.Lerp(OdnosTemp, pomlevel, 0.05f);
        if (OdnosTemp >= 0.99f)
        {
            Debug.Log("ispituje: " + OdnosTemp);
            ProveriPoene();
        }

        // The image follows only while the eased value is more than 0.001 below the target, so it
        // is never moved down here.
        if (pomlevel - OdnosTemp > 0.001f)
        {
            float popunjenost = OdnosTemp;
            progressFillImage.fillAmount = popunjenost;
        }
    }

    /// <summary>
    /// Runs before Start, so the countdown is restored as soon as the object is enabled.
    /// </summary>
    private void OnEnable()
    {
        ProveriSpecialOffer();
    }

    /// <summary>
    /// If the marker is present, this resumes the stored countdown, or opens a fresh window when
    /// the stored time has passed; with no marker the offer is hidden.
    /// </summary>
    private void ProveriSpecialOffer()
    {
        if (PlayerPrefs.HasKey("UpaliSpecialOffer"))
        {
            if (ProveriVreme())
            {
                NastaviSpecialOffer();
            }
            else
            {
                UpaliSpecialOffer();
            }
        }
        else
        {
            UgasiSpecialOffer();
        }
    }

    /// <summary>
    /// Returns whether the stored end time is still ahead, and loads the counter if so. With no
    /// stored time the default is now, which gives 0 seconds and false.
    /// </summary>
    private bool ProveriVreme()
    {
        DateTime now = DateTime.Now;
        long dateData = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
        DateTime vremeGasenja = DateTime.FromBinary(dateData);
        TimeSpan timeSpan = vremeGasenja.Subtract(now);
        int preostaloSekundi = (int)timeSpan.TotalSeconds;
        Debug.Log(" Special Offer ################ " + preostaloSekundi);
        if (preostaloSekundi <= 0)
        {
            return false;
        }

        PodesiSpecialOfferBrojac(preostaloSekundi);
        return true;
    }

    /// <summary>
    /// Starts a new window of 30 minutes (1 minute when testSpecialOffer is set), stores its end
    /// time, marks IkadBioSpecialOffer and shows the button.
    /// </summary>
    private void UpaliSpecialOffer()
    {
        DateTime dateTime;
        int sekunde = 0;
        if (!testSpecialOffer)
        {
            dateTime = DateTime.Now.AddMinutes(30.0);
            sekunde = 1800;
        }
        else
        {
            dateTime = DateTime.Now.AddMinutes(1.0);
            sekunde = 60;
        }

        PlayerPrefs.SetString("VremeGasenjaSpecialOffera", dateTime.ToBinary().ToString());
        PlayerPrefs.SetString("IkadBioSpecialOffer", "sss");
        PodesiSpecialOfferBrojac(sekunde);
        pokreniBrojac = true;
        Komunikacija.prikaziSpecial = true;
        specialOfferDugme.SetActive(true);
    }

    /// <summary>
    /// Shows the button and resumes ticking; brojac must already have been set by ProveriVreme.
    /// </summary>
    private void NastaviSpecialOffer()
    {
        pokreniBrojac = true;
        Komunikacija.prikaziSpecial = true;
        specialOfferDugme.SetActive(true);
    }

    /// <summary>
    /// Removing the marker keeps ProveriSpecialOffer from showing the offer again until
    /// PovecajLevel arms it.
    /// </summary>
    public void UgasiSpecialOffer()
    {
        Komunikacija.prikaziSpecial = false;
        pokreniBrojac = false;
        specialOfferDugme.SetActive(false);
        PlayerPrefs.DeleteKey("UpaliSpecialOffer");
    }

    /// <summary>
    /// Loads the counter and draws its first text in the same format Update uses.
    /// </summary>
    private void PodesiSpecialOfferBrojac(int trenutnibrojac)
    {
        brojac = trenutnibrojac;
        Debug.Log("Podesavam Special Offer Broja na " + brojac);
        int sekunde = Mathf.CeilToInt(trenutnibrojac);
        hour = sekunde / 3600;
        min = (sekunde / 60) % 60;
        sec = sekunde % 60;
        Debug.Log("Podesavam Special Offer Sati " + hour);
        if (hour >= 1f)
        {
            vreme.text = string.Format("{0:00}:{1:00}", hour, min);
            vreme2.text = string.Format("{0:00}:{1:00}", hour, min);
        }
        else
        {
            vreme.text = string.Format("{0:00}:{1:00}", min, sec);
            vreme2.text = string.Format("{0:00}:{1:00}", min, sec);
        }
    }

    /// <summary>
    /// On resume, an offer that expired in the background is switched off before
    /// ProveriSpecialOffer runs, so it is not restarted; an unexpired one gets its counter
    /// recomputed from the clock.
    /// </summary>
    private void PodesiPoslePause()
    {
        DateTime now = DateTime.Now;
        long dateData = Convert.ToInt64(PlayerPrefs.GetString("VremeGasenjaSpecialOffera", DateTime.Now.ToBinary().ToString()));
        DateTime vremeGasenja = DateTime.FromBinary(dateData);
        TimeSpan timeSpan = vremeGasenja.Subtract(now);
        int preostaloSekundi = (int)timeSpan.TotalSeconds;
        Debug.Log(" Special Offer Posle REsume ################ " + preostaloSekundi);
        if (preostaloSekundi <= 0)
        {
            UgasiSpecialOffer();
        }

        ProveriSpecialOffer();
    }

    /// <summary>
    /// arg is false when the app returns to the foreground.
    /// </summary>
    private void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (!arg)
            {
                PodesiPoslePause();
            }
        }
    }
}
