/*
 * Builds the level-info, level-up and maximum-level panels and plays a timed sound sequence for
 * each. For a level it merges the unlockable elements reported by five controllers, maps each
 * element type to an icon index, looks up a localized name and fills up to three slots. Each
 * level-up variant grants coins through DodajKoine, which updates PlayerPrefs and the static
 * CoinsKontroler counter together. The maximum-level panel instead lists up to two games flagged
 * in hasGame, which GamesChecked fills from a result string. SetLevelUpMax sets
 * brojPrikazanihIgrica before its sound coroutine reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemsControllScript : MonoBehaviour
{

    /// <summary>
    /// Played directly by the level-up coroutines, alongside the numbered sounds routed through
    /// soundsControll; zvukKoini plays in every sequence.
    /// </summary>
    public AudioSource zvukMagija;
    public AudioSource zvukKoini;
    /// <summary>
    /// CheckAllElementsOnLevel concatenates their lists in the order living, kitchen, bathroom,
    /// bedroom, character, so slot 0 shows the first living element whenever one exists.
    /// </summary>
    public DressLiving livingControll;
    public DressKitchen kitchenControll;
    public DressBathRoom bathroomControll;
    public DressBedRoom bedroomControll;
    public DressCharacter characterControll;
    /// <summary>
    /// SetLevelUp and SetLevelUpMax play through PustiZvuk, while SetLevelUpRaste uses PustiLoop.
    /// </summary>
    public KontrolaZvuka soundsControll;
    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Slots filled by SetLevelInfo; the third is hidden when the level yields exactly two
    /// elements.
    /// </summary>
    [Header("Level Info")]
    public GameObject levelInfoItem0;
    public GameObject levelInfoItem1;
    public GameObject levelInfoItem2;

    /// <summary>
    /// Filled by SetLevelUp; levelNumber and levelNumberIza get the same level text, and both coin
    /// meshes show the same granted amount.
    /// </summary>
    [Header("Level Up")]
    public GameObject levelUpItem0;
    public GameObject levelUpItem1;
    public GameObject levelUpItem2;
    public TextMesh levelNumber;
    public TextMesh levelNumberIza;
    public TextMesh brojKoina1LevelUp;
    public TextMesh brojKoina2LevelUp;

    /// <summary>
    /// Same layout as Level Up, filled by SetLevelUpRaste, which leaves it untouched above level
    /// 67.
    /// </summary>
    [Header("Level Up Kad Raste")]
    public GameObject levelUpRasteItem0;
    public GameObject levelUpRasteItem1;
    public GameObject levelUpRasteItem2;
    public TextMesh levelNumberRaste;
    public TextMesh levelNumberIzaRaste;
    public TextMesh brojKoina1LevelUpRaste;
    public TextMesh brojKoina2LevelUpRaste;

    /// <summary>
    /// Filled by SetLevelUpMax with up to two games from hasGame instead of unlockable elements.
    /// </summary>
    [Header("Level Up Max")]
    public GameObject levelMaxItem0;
    public GameObject levelMaxItem1;
    public TextMesh levelNumberMax;
    public TextMesh levelNumberMaxIza;
    public TextMesh brojKoina1Max;
    public TextMesh brojKoina2Max;
    /// <summary>
    /// Number of games (0 to 2) chosen by SetLevelUpMax; PustiZvukeLevelUpMax reads it later to
    /// pick its sound branch.
    /// </summary>
    private int brojPrikazanihIgrica;


    /// <summary>
    /// Level shown when M is released in Update; starts at 2 and rises by one on each release, with
    /// no upper bound.
    /// </summary>
    private int pomIndex = 2;
    /// <summary>
    /// One flag per character position of the string passed to GamesChecked; SetLevelUpMax shows
    /// the first two set flags.
    /// </summary>
    private bool[] hasGame = new bool[5];//Tower, Toon, Paste, MiniMakeup, Pregant


    // Use this for initialization
    void Start()
    {
        // Requests the installed-games check at scene start; OnApplicationPause repeats it
        // whenever the app resumes.
        CheckInstalledGames();
    }

    /// <summary>
    /// Returns a fresh list on each call. The Set methods read indexes 0 and 1 directly, so the
    /// level must yield at least two entries.
    /// </summary>
    List<LevelElement> CheckAllElementsOnLevel(int level)
    {
        List<LevelElement> listaLiving = livingControll.ReturnElementsOnLevel(level);
        List<LevelElement> listaKitchen = kitchenControll.ReturnElementsOnLevel(level);
        List<LevelElement> listaBathroom = bathroomControll.ReturnElementsOnLevel(level);
        List<LevelElement> listaBedroom = bedroomControll.ReturnElementsOnLevel(level);
        List<LevelElement> listaDress = characterControll.ReturnElementsOnLevel(level);

        List<LevelElement> ukupanRezultat = new List<LevelElement>();

        // Logs the size of each source list, then the merged size, then one line per element, and
        // ends with a separator line.
        Debug.Log("Duzina listaLiving je: " + listaLiving.Count);
        Debug.Log("Duzina listaKitchen je: " + listaKitchen.Count);
        Debug.Log("Duzina listaBathroom je: " + listaBathroom.Count);
        Debug.Log("Duzina listaBedroom je: " + listaBedroom.Count);
        Debug.Log("Duzina listaDress je: " + listaDress.Count);

        ukupanRezultat.AddRange(listaLiving);
        ukupanRezultat.AddRange(listaKitchen);
        ukupanRezultat.AddRange(listaBathroom);
        ukupanRezultat.AddRange(listaBedroom);
        ukupanRezultat.AddRange(listaDress);

        // On these six levels an extra ColoringBooks element with name index 312 is appended after
        // all controller elements. It reaches a slot only when the controllers supply at most two
        // elements: with two it becomes index 2 and fills the third slot.
        if (level == 4 || level == 12 || level == 19 || level == 31 || level == 48 || level == 62 )
        {
            LevelElement element = new LevelElement();
            element.level = level;
            element.nameOfElementIndex = 312;
            element.sizeOfName = 1.0f;
            element.typeOfElement = TypeOfDressElement.ColoringBooks;
            ukupanRezultat.Add(element);
        }

        Debug.Log("Duzina liste je: " + ukupanRezultat.Count);

        for (int i = 0; i < ukupanRezultat.Count; i++)
        {
            Debug.Log(level + "  " + ukupanRezultat[i].nameOfElementIndex + "   " + ukupanRezultat[i].typeOfElement);
        }

        Debug.Log("------------------------------");
        return ukupanRezultat;
    }
    void Update()
    {
        // Releasing M shows the level-info panel for pomIndex and then advances it, stepping
        // through levels one release at a time.
        if (Input.GetKeyUp(KeyCode.M))
        {
            SetLevelInfo(pomIndex);
            pomIndex++;
        }

    }

    public int DodajKoine(int level)
    {
        // Grants ten coins per level, clamped to 20..1500: level 1 gives 20, level 7 gives 70 and
        // level 200 gives 1500.
        int brKoina = (int)Mathf.Clamp(level * 10, 20, 1500);
        // Updates the persisted total and the in-memory counter together, so every call grants the
        // coins again.
        int tren = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", tren + brKoina);
        CoinsKontroler.brojKoina += brKoina;
        return brKoina;
    }
    public int DodajPotion()
    {
        // Integer Random.Range excludes its upper bound, so the result is 0, 1, 2 or 3.
        int temp = Random.Range(0, 4);
        return temp;
    }
    public void JezikJePromenjen()
    {
        // Stopping by name before restarting means a second language change restarts the refresh
        // rather than running two at once. The string form of StopCoroutine only stops coroutines
        // that were started by string, as this one is.
        StopCoroutine("PromeniLokalizaciju");
        StartCoroutine("PromeniLokalizaciju");
    }

    IEnumerator PromeniLokalizaciju()
    {
        // Refreshes names one controller at a time, 0.2 s apart, and finishes 0.8 s after the
        // call.
        characterControll.SetElementNames();
        yield return new WaitForSeconds(0.2f);
        livingControll.SetElementNames();
        yield return new WaitForSeconds(0.2f);
        kitchenControll.SetElementNames();
        yield return new WaitForSeconds(0.2f);
        bathroomControll.SetElementNames();
        yield return new WaitForSeconds(0.2f);
        bedroomControll.SetElementNames();
    }
    public void SetLevelInfo(int level)
    {
        List<LevelElement> elementi = new List<LevelElement>();
        elementi = CheckAllElementsOnLevel(level);

        // Each slot gets an icon index derived from the element type and a localized name looked
        // up from its name index.
        int indexIkonice = ChangeTypeToIconIndex(elementi[0].typeOfElement);
        string imeIkonice = dressLocalization.VratiMiTekst(elementi[0].nameOfElementIndex);
        levelInfoItem0.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice, imeIkonice);
        
        int indexIkonice1 = ChangeTypeToIconIndex(elementi[1].typeOfElement);
        string imeIkonice1 = dressLocalization.VratiMiTekst(elementi[1].nameOfElementIndex);
        levelInfoItem1.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice1, imeIkonice1);

        // Exactly two elements hides the third slot. Three or more reactivate it, since an earlier
        // call may have hidden it, and anything past index 2 is not shown.
        if (elementi.Count == 2)
        {
            levelInfoItem2.SetActive(false);
        }
        else
        {
            int indexIkonice2 = ChangeTypeToIconIndex(elementi[2].typeOfElement);
            string imeIkonice2 = dressLocalization.VratiMiTekst(elementi[2].nameOfElementIndex);
            levelInfoItem2.GetComponent <ElementsToUnlockInterface>().SetElement(indexIkonice2, imeIkonice2);
            levelInfoItem2.SetActive(true);
        }
    }

    /// <summary>
    /// Most rooms map to a consecutive range of icon indexes. ColoringBooks sits at 7 between
    /// kitchen entries, BathroomDoors at 28 after the character entries, and any unlisted type
    /// falls back to 0, the same icon as LivingGameConsoles.
    /// </summary>
    int ChangeTypeToIconIndex(TypeOfDressElement type)
    {
        switch (type)
        {
            case TypeOfDressElement.DressCostumes:
                return 22;
            case TypeOfDressElement.DressOutfits:
                return 23;
            case TypeOfDressElement.DressEyeglasses:
                return 24;
            case TypeOfDressElement.DressHats:
                 return 25;
            case TypeOfDressElement.DressFurs:
                 return 26;
            case TypeOfDressElement.DressEyes:
                 return 27;
            case TypeOfDressElement.LivingGameConsoles:
                return 0;
            case TypeOfDressElement.LivingPEasel:
                return 1;
            case TypeOfDressElement.LivingCarpets:
                 return 2;
            case TypeOfDressElement.LivingWallpapers:
                 return 3;
            case TypeOfDressElement.LivingFloors:
                 return 4;
            case TypeOfDressElement.KitchenFridges:
                 return 5;
            case TypeOfDressElement.KitchenWindows:
                 return 6;
            case TypeOfDressElement.ColoringBooks:
                return 7;
            case TypeOfDressElement.KitchenWallpapers:
                return 8;
            case TypeOfDressElement.KitchenTablecloth:
                 return 9;
            case TypeOfDressElement.KitchenDesks:
                 return 10;
            case TypeOfDressElement.BathroomToilets:
                 return 11;
            case TypeOfDressElement.BathroomMirrors:
                return 12;
            case TypeOfDressElement.BathroomCarpets:
                 return 13;
            case TypeOfDressElement.BathroomTillings:
                return 14;
            case TypeOfDressElement.BathroomWallpapers:
                 return 15;
            case TypeOfDressElement.BathroomDoors:
                 return 28;
            case TypeOfDressElement.BedroomBeds:
                 return 16;
            case TypeOfDressElement.BedroomLamps:
                 return 17;
            case TypeOfDressElement.BedroomWallDecors:
                 return 18;
            case TypeOfDressElement.BedroomClosets:
                 return 19;
            case TypeOfDressElement.BedroomWallpapers:
                 return 20;
            case TypeOfDressElement.BedroomSheets:
                 return 21;
            default:
                return 0;
        }
    }

    public void SetLevelUp()
    {
        List<LevelElement> elementi = new List<LevelElement>();
        // Reads LevelKontroler.level, so that value must already hold the level just reached.
        elementi = CheckAllElementsOnLevel(LevelKontroler.level);

        levelNumber.text = LevelKontroler.level.ToString();
        levelNumberIza.text = LevelKontroler.level.ToString();
        int indexIkonice = ChangeTypeToIconIndex(elementi[0].typeOfElement);
        string imeIkonice = dressLocalization.VratiMiTekst(elementi[0].nameOfElementIndex);
        levelUpItem0.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice, imeIkonice);

        int indexIkonice1 = ChangeTypeToIconIndex(elementi[1].typeOfElement);
        string imeIkonice1 = dressLocalization.VratiMiTekst(elementi[1].nameOfElementIndex);
        levelUpItem1.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice1, imeIkonice1);

        // The coroutine is told whether a third element is visible, so its third chime plays only
        // when that slot shows.
        if (elementi.Count == 2)
        {
            levelUpItem2.SetActive(false);
            StartCoroutine(PustiZvukeLevelUp(false));
        }
        else
        {
            int indexIkonice2 = ChangeTypeToIconIndex(elementi[2].typeOfElement);
            string imeIkonice2 = dressLocalization.VratiMiTekst(elementi[2].nameOfElementIndex);
            levelUpItem2.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice2, imeIkonice2);
            levelUpItem2.SetActive(true);
            StartCoroutine(PustiZvukeLevelUp(true));
        }
        // Coins are granted on every call, and the same amount is written to both coin meshes.
        int brojKoinica = DodajKoine(LevelKontroler.level);
        brojKoina1LevelUp.text = brojKoinica.ToString();
        brojKoina2LevelUp.text = brojKoinica.ToString();
    }

   

    public void SetLevelUpRaste()
    {

        // Above level 67 only the sound sequence runs, without a third chime. Panel texts keep
        // their previous values and no coins are granted.
        if (LevelKontroler.level > 67)
        {
            StartCoroutine(PustiZvukeLevelUpRaste(false));
            return;
        }
        List<LevelElement> elementi = new List<LevelElement>();
        elementi = CheckAllElementsOnLevel(LevelKontroler.level);

        levelNumberRaste.text = LevelKontroler.level.ToString();
        levelNumberIzaRaste.text = LevelKontroler.level.ToString();
        int indexIkonice = ChangeTypeToIconIndex(elementi[0].typeOfElement);
        string imeIkonice = dressLocalization.VratiMiTekst(elementi[0].nameOfElementIndex);
        levelUpRasteItem0.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice, imeIkonice);

        int indexIkonice1 = ChangeTypeToIconIndex(elementi[1].typeOfElement);
        string imeIkonice1 = dressLocalization.VratiMiTekst(elementi[1].nameOfElementIndex);
        levelUpRasteItem1.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice1, imeIkonice1);

        if (elementi.Count == 2)
        {
            levelUpRasteItem2.SetActive(false);
            StartCoroutine(PustiZvukeLevelUpRaste(false));
        }
        else
        {
            int indexIkonice2 = ChangeTypeToIconIndex(elementi[2].typeOfElement);
            string imeIkonice2 = dressLocalization.VratiMiTekst(elementi[2].nameOfElementIndex);
            levelUpRasteItem2.GetComponent<ElementsToUnlockInterface>().SetElement(indexIkonice2, imeIkonice2);
            levelUpRasteItem2.SetActive(true);
            StartCoroutine(PustiZvukeLevelUpRaste(true));
        }
        int brojKoinica = DodajKoine(LevelKontroler.level);
        brojKoina1LevelUpRaste.text = brojKoinica.ToString();
        brojKoina2LevelUpRaste.text = brojKoinica.ToString();
    }


    void OnApplicationPause(bool paused)
    {
        // Resuming the app repeats the installed-games check, so hasGame can change between
        // panels.
        if(!paused)
        {
            CheckInstalledGames();
        }
    }

    void CheckInstalledGames()
    {
        // Does nothing when no object named Komunikacija exists. Otherwise SendMessage delivers
        // ProveriDownloadLevelMax, and Unity logs an error if no component on that object has such
        // a method.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriDownloadLevelMax");
        }
    }
    public void GamesChecked(string result)
    {
        // Each character sets the flag at the same index: 'n' sets it true, any other character
        // sets it false, so "nxnxx" flags games 0 and 2. A string longer than hasGame throws
        // IndexOutOfRangeException, while a shorter one leaves the remaining flags unchanged.
        for (int i = 0; i < result.Length; i++)
        {
            if (result[i] == 'n')
            {
                hasGame[i] = true;
            }
            else
            {
                hasGame[i] = false;
            }

        }
    }

    string VratiImeIgrice(int igrica)
    {
        // Game names sit at consecutive text indexes: game 0 reads text 314 and game 4 reads 318.
        const int indexImenaIgrica = 315;
        string imeIgrice = dressLocalization.VratiMiTekst(indexImenaIgrica - 1 + igrica);
        return imeIgrice;
      
    }
    public void SetLevelUpMax()
    {
        brojPrikazanihIgrica = 0;
        int prvaIgrica = -1;
        int drugaIgrica = -1;

        // Scans the flags in index order, keeps the first two that are set and stops at the
        // second. For example, flags false, true, false, true, true give prvaIgrica 1, drugaIgrica
        // 3 and a count of 2; index 4 is not shown.
        for (int i = 0; i < hasGame.Length; i++)
        {
            if (hasGame[i])
            {
                if (brojPrikazanihIgrica == 0)
                {
                    brojPrikazanihIgrica = 1;
                    prvaIgrica = i;
                    continue;
                }
                else
                {
                    brojPrikazanihIgrica = 2;
                    drugaIgrica = i; break;
                }
            }
        }

        // Slot visibility follows the count, and each visible slot receives the game index as its
        // icon along with the game's localized name.
        if(brojPrikazanihIgrica == 0)
        {
            levelMaxItem0.SetActive(false);
            levelMaxItem1.SetActive(false);
          
        }
        else if(brojPrikazanihIgrica == 1)
        {
            levelMaxItem0.SetActive(true);
            levelMaxItem1.SetActive(false);
            levelMaxItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(prvaIgrica, VratiImeIgrice(prvaIgrica));
        }
        else
        {
            levelMaxItem0.SetActive(true);
            levelMaxItem1.SetActive(true);
            levelMaxItem0.GetComponent<SetTextAndIconUnlockedMini>().SetElement(prvaIgrica, VratiImeIgrice(prvaIgrica));
            levelMaxItem1.GetComponent<SetTextAndIconUnlockedMini>().SetElement(drugaIgrica, VratiImeIgrice(drugaIgrica));
            
        }

        // Started only after brojPrikazanihIgrica is final, which the coroutine reads after its
        // first 2.5 s wait.
        StartCoroutine(PustiZvukeLevelUpMax());

        levelNumberMax.text = LevelKontroler.level.ToString();
        levelNumberMaxIza.text = LevelKontroler.level.ToString();
        int brojKoinica = DodajKoine(LevelKontroler.level);
        brojKoina1Max.text = brojKoinica.ToString();
        brojKoina2Max.text = brojKoinica.ToString();
    }



    IEnumerator PustiZvukeLevelUp(bool imaTreci)
    {
        // Timeline from the call: sound 35 at 0 s, zvukMagija at 1.0 s, 38 at 2.5 s, 39 at 2.8 s,
        // 40 at 3.1 s only if imaTreci is true, and coins at 3.4 s. The wait before the coins runs
        // in either case, so the coin timing is the same.
        soundsControll.PustiZvuk(35);
        yield return new WaitForSeconds(1.0f);
        zvukMagija.Play();
        yield return new WaitForSeconds(1.5f);
        soundsControll.PustiZvuk(38);
        yield return new WaitForSeconds(0.3f);
        soundsControll.PustiZvuk(39);
        yield return new WaitForSeconds(0.3f);
        if(imaTreci)
        soundsControll.PustiZvuk(40);
        yield return new WaitForSeconds(0.3f);
        zvukKoini.Play();
    }

    IEnumerator PustiZvukeLevelUpRaste(bool imaTreci)
    {
        // Uses the same chime timing as PustiZvukeLevelUp but without zvukMagija. Coins and loop
        // 45 start at 3.4 s, and the confetti source plays at 5.4 s.
        soundsControll.PustiLoop(35);
        yield return new WaitForSeconds(2.5f);
        soundsControll.PustiLoop(38);
        yield return new WaitForSeconds(0.3f);
        soundsControll.PustiLoop(39);
        yield return new WaitForSeconds(0.3f);
        if(imaTreci)
        soundsControll.PustiLoop(40);
        yield return new WaitForSeconds(0.3f);
        zvukKoini.Play();
        soundsControll.PustiLoop(45);
        yield return new WaitForSeconds(2.0f);

        // The first run adds an AudioSource holding KonfetiSound from Resources, and later runs
        // find that component and replay it. If this object already had an AudioSource, that one
        // plays with its own clip instead.
        if(GetComponent<AudioSource>() == null)
        {
            AudioSource aud = gameObject.AddComponent<AudioSource>();
            aud.clip = Resources.Load("KonfetiSound") as AudioClip;
            aud.Play();
        }
        else
        {
            AudioSource aud = GetComponent<AudioSource>();
            aud.Play();
        }
    }

    IEnumerator PustiZvukeLevelUpMax()
    {
        // Every branch plays zvukKoini at 3.1 s. With one game, sound 38 plays at 2.5 s; with two,
        // 38 and 39 play at 2.5 s and 2.8 s.
        soundsControll.PustiZvuk(35);
        yield return new WaitForSeconds(2.5f);
        if(brojPrikazanihIgrica == 0)
        {
            yield return new WaitForSeconds(0.6f);
            zvukKoini.Play();
        }
        else if(brojPrikazanihIgrica == 1)
        {
            soundsControll.PustiZvuk(38);
            yield return new WaitForSeconds(0.6f);
            zvukKoini.Play();
        }
        else
        {
            soundsControll.PustiZvuk(38);
            yield return new WaitForSeconds(0.3f);
            soundsControll.PustiZvuk(39);
            yield return new WaitForSeconds(0.3f);
            zvukKoini.Play();
        }
    }
}
