/*
 * Drives a scrolling grid of paintable picture boxes: it shows each box's lock state, opens a
 * picture for painting when tapped, and handles unlocking by coins, a full-game purchase flag or
 * player level. Unity calls OnEnable before Start, so SetUpLockedImages fills listOFBoxes in the
 * order given by CommunicationColoringPages.imagesArrangeArray before Start loads textures and
 * lays the boxes out in two columns. Update turns a press and release over the same collider into
 * a tap, and ClickOn routes it by object name to StartPaintBox, the quit call or screen 5. Lock
 * and progress state lives in PlayerPrefs keys shared with other screens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LibraryScreen : MonoBehaviour
{
    /// <summary>
    /// Per-picture setup edited in the Inspector; entry a of Slike belongs to boxElement[a] and to
    /// the number after the name prefix of its PaintsBoxes collider.
    /// </summary>
    [System.Serializable]
    public class PodesavanjeSlika
    {
        /// <summary>
        /// Player level needed before an otkljucavaSe picture opens; compared with the
        /// "TrenutniLevel" PlayerPrefs value.
        /// </summary>
        public int otkljucavaNaNivou;
        /// <summary>
        /// Coin price passed to BuyWithCoins for obicna pictures, and also shown on the box's
        /// label.
        /// </summary>
        public int cenaSlike;
        /// <summary>
        /// Selects which unlock branch SetUpLockedImages and StartPaintBox take for this picture.
        /// </summary>
        public KljuceviSlike kljuc;
    }

    public Material[] PaintMat;
    public GameObject[] boxElement;
    public Camera HudCamera;
    public Transform sliderHolder;
    /// <summary>
    /// Collider name hit on the last press, kept until release so the tap test can compare the two.
    /// </summary>
    string rez2dKamera = string.Empty;
    Vector3 pocetnaSlider;
    float granicaGore = 30;
    float granicaDole;
    Vector3 pocetnaMis;
    float vremeKlika;
    public UnityEngine.UI.ScrollRect rectScroll;
    public enum KljuceviSlike { obicna, premium, otkljucavaSe };
    public static int[]
        nizIndeksaBojankiKojeSeOtkljucavaju = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 11, 14, 15, 16 };
    public static int[]
        nizIndeksaPaleteKojeSeOtkljucavaju = new int[] { 4, 5, 6, 7, 8, 9 };
    public static int[]
        nizIndeksaPaterniKojiSeOtkljucavaju = new int[] { 1, 2 };
    public static int[]
        nizIndeksaStickeriKojiSeOtkljucavaju = new int[] { 1, 2, 3 };
    public ScreensControl screenControl;
    CommunicationColoringPages com;
    public PaintControlLogic paintControl;
    SoundControl soundCtrl;
    public xmlParserColoringPages xml;
    float startXPoz1;
    float startXPoz2;
    float startYPoz;
    float offsetY;
    float offsetX;
    int numCrossOrig;
    int numCross;
    Vector3 startPos;
    Vector3 endPos;
    /// <summary>
    /// True once a picture has started to open; Update ignores taps while it is set, and AllowClick
    /// clears it.
    /// </summary>
    bool loadImage;
    public GameObject[] buttons;
    public GameObject[] lines;
    public Color32[] lineColors;
    /// <summary>
    /// Set in Start so OnApplicationPause only re-lays the grid after the first layout has run.
    /// </summary>
    bool pauza = false;
    public PodesavanjeSlika[] Slike;
    /// <summary>
    /// Boxes in display order, rebuilt on each enable; SetUpPaintBoxes positions them by their
    /// index here.
    /// </summary>
    List<GameObject> listOFBoxes = new List<GameObject>();
    /// <summary>
    /// Name of the pressed object, saved so the release resets the same animator even if the
    /// pointer has moved off.
    /// </summary>
    private string pom = string.Empty;
    void OnEnable()
    {
        // When the flag is set, it is consumed, the content gets a fixed scroll offset, and child
        // 7 of the box saved under "BrojBojankeIzDekora" is switched on; Update hides child 7
        // again on boxes 14 and 15 at the next press.
        if (KontrolaProtokaKrozEkrane.paliBojankeIzDekora)
        {
            KontrolaProtokaKrozEkrane.paliBojankeIzDekora = false;
            CommunicationColoringPages.verScrollPoz = 1317.575f;
            int brBojankeIzDekora = PlayerPrefs.GetInt("BrojBojankeIzDekora");
            boxElement[brBojankeIzDekora].transform.GetChild(7).gameObject.SetActive(true);
        }
        else
        {
            CommunicationColoringPages.verScrollPoz = 0;
        }

        // Resets the display order before SetUpLockedImages reads it to rebuild listOFBoxes.
        CommunicationColoringPages.imagesArrangeArray = CommunicationColoringPages.OriginalImagesArrangeArray;
        // Clears loadImage so taps work again when returning from the painting screen.
        AllowClick();
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }

        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
        if (com != null)
        {
            com.TurnOffBanner();
        }
        // The content is placed at verScrollPoz, which at this point is either the fixed value
        // above or 0.
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(0, CommunicationColoringPages.verScrollPoz, 0);
        SetUpLockedImages();
    }
    void OnDisable()
    {
        AllowClick();
        // Stores the current scroll offset in the shared static as the screen is hidden.
        CommunicationColoringPages.verScrollPoz = rectScroll.content.GetComponent<RectTransform>().localPosition.y;
        Debug.Log("Skrol je: " + CommunicationColoringPages.verScrollPoz);
    }
    void Start()
    {
        pauza = true;
        // Textures load before layout; both run once, after OnEnable has built listOFBoxes.
        SetUpTextures();
        SetUpPaintBoxes();
    }
    /// <summary>
    /// Sets children 0–3 and 6 of every box for its lock state, with child 6 as the label;
    /// boxElement must have at least Slike.Length entries.
    /// </summary>
    void SetUpLockedImages()
    {
        listOFBoxes.Clear();
        for (int a = 0; a < Slike.Length; a++)
        {

            // An "unlocked" key for this index beats every other rule, so a bought or unlocked
            // picture shows no lock whatever its kljuc.
            if (PlayerPrefs.HasKey("unlocked" + a))
            {
                boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(1).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(2).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(3).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(6).gameObject.SetActive(false);
            }
            else if (Slike[a].kljuc == KljuceviSlike.obicna)
            {
                boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(1).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(2).gameObject.SetActive(true);
                boxElement[a].transform.GetChild(3).gameObject.SetActive(false);
                boxElement[a].transform.GetChild(6).gameObject.SetActive(true);

                // The label is moved to a per-kind x offset and both text children get the same
                // string, here the coin price.
                boxElement[a].transform.GetChild(6).transform.localPosition = new Vector3(.913f, -0.793f, -1.330005f);
                boxElement[a].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = Slike[a].cenaSlike.ToString();
                boxElement[a].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = Slike[a].cenaSlike.ToString();
            }
            else if (Slike[a].kljuc == KljuceviSlike.premium)
            {
                // Premium boxes show text 61 from the xml parser, scaled by its size, until the
                // "KupioIgru" key exists.
                if (!PlayerPrefs.HasKey("KupioIgru"))
                {
                    boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(3).gameObject.SetActive(true);
                    boxElement[a].transform.GetChild(6).gameObject.SetActive(true);
                    boxElement[a].transform.GetChild(6).transform.localPosition = new Vector3(.989f, -0.793f, -1.330005f);
                    boxElement[a].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);
                    boxElement[a].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(61);
                    float tempVelicina;
                    tempVelicina = xml.VratiMiVelicinu(61);
                    boxElement[a].transform.GetChild(6).GetChild(0).localScale = new Vector3(tempVelicina, tempVelicina, tempVelicina);
                    boxElement[a].transform.GetChild(6).GetChild(1).localScale = new Vector3(tempVelicina, tempVelicina, tempVelicina);
                }
                else if (PlayerPrefs.HasKey("KupioIgru"))
                {
                    boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(6).gameObject.SetActive(false);
                }
            }
            else if (Slike[a].kljuc == KljuceviSlike.otkljucavaSe)
            {
                // A missing level key counts as level 1; for example, at level 2 a picture needing
                // level 4 stays locked and its label shows text 59 followed by " 4".
                int tempbrojNivoa = PlayerPrefs.GetInt("TrenutniLevel", 1);
                if (tempbrojNivoa < Slike[a].otkljucavaNaNivou)
                {
                    boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(1).gameObject.SetActive(true);
                    boxElement[a].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(6).gameObject.SetActive(true);

                    boxElement[a].transform.GetChild(6).transform.localPosition = new Vector3(1, -0.793f, -1.330005f);
                    boxElement[a].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[a].otkljucavaNaNivou.ToString();
                    boxElement[a].transform.GetChild(6).GetChild(1).GetComponent<TextMesh>().text = xml.VratiMiTekstBojanka(59) + " " + Slike[a].otkljucavaNaNivou.ToString();
                    float tempVelicina;
                    tempVelicina = xml.VratiMiVelicinu(59);
                    boxElement[a].transform.GetChild(6).GetChild(0).localScale = new Vector3(tempVelicina, tempVelicina, tempVelicina);
                    boxElement[a].transform.GetChild(6).GetChild(1).localScale = new Vector3(tempVelicina, tempVelicina, tempVelicina);
                }
                else
                {
                    boxElement[a].transform.GetChild(0).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(1).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(2).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(3).gameObject.SetActive(false);
                    boxElement[a].transform.GetChild(6).gameObject.SetActive(false);
                }
            }
        }

        // Display order comes from imagesArrangeArray, so each value in it must be a valid
        // boxElement index.
        for (int a = 0; a < CommunicationColoringPages.imagesArrangeArray.Length; a++)
        {
            listOFBoxes.Add(boxElement[CommunicationColoringPages.imagesArrangeArray[a]].gameObject);
        }

    }
    /// <summary>
    /// Two columns with a row every two boxes: index 0 goes to (-1.26, -2.56), index 1 to (1.26,
    /// -2.56), and then offsetY grows by 2.68, so index 2 lands at (-1.26, -5.24).
    /// </summary>
    void SetUpPaintBoxes()
    {
        startXPoz1 = -1.26f;
        startXPoz2 = 1.26f;
        startYPoz = -2.56f;
        offsetY = 0f;

        for (int a = 0; a < listOFBoxes.Count; a++)
        {
            if (a % 2 == 0)
            {
                listOFBoxes[a].transform.localPosition = new Vector3(startXPoz1, startYPoz - offsetY, -1);
            }
            else
            {
                listOFBoxes[a].transform.localPosition = new Vector3(startXPoz2, startYPoz - offsetY, -1);
            }
            if (a % 2 == 1) { offsetY += 2.68f; }
        }

        // Run as a coroutine so the content height is set after a short delay instead of in the
        // same frame.
        StartCoroutine("SliderSize");
    }
    /// <summary>
    /// Sets the scroll content height to 115 per child of sliderHolder; 16 children give 1840. The
    /// size is zeroed first and then set.
    /// </summary>
    IEnumerator SliderSize()
    {
        yield return new WaitForSeconds(0.1f);
        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);

        float sizeY = 0;
        sizeY = 115 * sliderHolder.childCount;
        rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, sizeY);
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Each material gets either saved painting progress or the stock image with the same index
    /// from Resources.
    /// </summary>
    void SetUpTextures()
    {
        for (int a = 0; a < PaintMat.Length; a++)
        {
            // With a "progres" key, the PNG written to
            // persistentDataPath/ProgressSticker/Photo{a}.png is read; if the file is not there,
            // the material keeps whatever texture it had.
            if (PlayerPrefs.HasKey("progres" + a.ToString()))
            {
                Texture2D tempTex = new Texture2D(512, 512, TextureFormat.ETC_RGB4, false);
                byte[] tempByte;
                string tempPath = Application.persistentDataPath + "/ProgressSticker/" + "Photo" + a + ".png";
                if (System.IO.File.Exists(tempPath))
                {
                    tempByte = System.IO.File.ReadAllBytes(tempPath);
                    // LoadImage takes its size and format from the PNG data, so the 512×512
                    // settings only apply until it is loaded.
                    tempTex.LoadImage(tempByte);
                    PaintMat[a].mainTexture = tempTex;
                }
            }
            else
            {
                // Without progress the stock texture is loaded by index; the result is null if no
                // such resource exists.
                PaintMat[a].mainTexture = Resources.Load("ResourcesColoring/LibraryImages/" + a.ToString()) as Texture2D;
            }
        }
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Squared distance below 0.01 means the points are under 0.1 world units apart, which is the
    /// tap tolerance.
    /// </summary>
    public bool V3Equal(Vector3 a, Vector3 b)
    {
        return Vector3.SqrMagnitude(a - b) < 0.01f;
    }
    void Update()
    {
        // Escape first closes the Chartboost overlay through SendMessage; only when that is not
        // showing and no dialog is open does it call the quit routine.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!DialogsControl.dialogActive)
            {
                if (com != null)
                {
                    com.QuitFromApp();
                }
            }
        }
        if (Input.GetMouseButtonDown(0) && !DialogsControl.dialogActive)
        {
            // Press position is saved in HUD world space so release can check the pointer barely
            // moved.
            startPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
            boxElement[14].transform.GetChild(7).gameObject.SetActive(false);
            boxElement[15].transform.GetChild(7).gameObject.SetActive(false);
        }
        else if (Input.GetMouseButtonUp(0) && !DialogsControl.dialogActive)
        {
            endPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -20));
            string rez3d = RaycastFunct2DCamera(Input.mousePosition);
            // A tap needs the same collider name at press and release, under 0.1 units of
            // movement, and no picture already opening.
            if (rez2dKamera == rez3d && V3Equal(startPos, endPos) && !loadImage)
            {
                ClickOn(rez3d);
            }
            // Releases the pressed animation even when the gesture was a drag and no tap fired.
            ButtonAnim(rez2dKamera, 1);
        }
    }
    /// <summary>
    /// Routes a tap by name: any name containing "Button" plays the click sound first, then one of
    /// the three actions below may run; an empty or unknown name does nothing else.
    /// </summary>
    void ClickOn(string boxName)
    {
        if (boxName.Contains("Button") && soundCtrl != null)
        {
            soundCtrl.PustiZvuk((int)SoundControl.chunks.ClickButton);
        }
        Debug.Log(boxName);
        if (boxName.Contains("PaintsBoxes"))
        {
            StartPaintBox(boxName);
        }
        else if (boxName == "BackButton")
        {
            if (com != null)
            {
                com.QuitFromApp();
            }
        }
        else if (boxName == "CoinsHolderDugme")
        {
            screenControl.EnableScreen(5);
        }
    }
    /// <summary>
    /// Takes the box index from the name after its first 11 characters, so "PaintsBoxes7" gives 7;
    /// int.Parse throws if what follows is not a number.
    /// </summary>
    void StartPaintBox(string arg)
    {
        int br = int.Parse(arg.Substring(11));
        Debug.Log("Library Otvara sliku: " + br);
        ScreensControl.textureNum = br;
        // Already unlocked pictures open straight away: set loadImage, switch to screen 1, then
        // prepare the paint plane in "library" mode.
        if (PlayerPrefs.HasKey("unlocked" + ScreensControl.textureNum))
        {
            if (soundCtrl != null)
            {
                soundCtrl.PustiZvuk((int)SoundControl.chunks.StartColoring);
            }

            loadImage = true;
            screenControl.EnableScreen(1);
            paintControl.SetUpPaintPlane("library");
        }
        else if (Slike[br].kljuc == KljuceviSlike.obicna)
        {
            // BuyWithCoins decides whether the price can be paid; on true the unlock is saved as
            // an "unlocked" key, whose value is not read, only its presence.
            if (screenControl.BuyWithCoins(Slike[br].cenaSlike))
            {
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.StartColoring);
                }
                // Buying picture 14 or 15 also sets entry 1 or 3 of the six-entry bool array
                // "unlockedWithPaintingLiving0", read with all-false defaults if missing.
                if (ScreensControl.textureNum == 14)
                {
                    Debug.Log("otkljucava 14 (1)");
                    bool[] tempOtkljEle;
                    tempOtkljEle = PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving" + 0, false, 6);
                    tempOtkljEle[1] = true;
                    PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving" + 0, tempOtkljEle);
                }

                if (ScreensControl.textureNum == 15)
                {
                    Debug.Log("otkljucava 15 (3)");
                    bool[] tempOtkljEle;
                    tempOtkljEle = PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving" + 0, false, 6);
                    tempOtkljEle[3] = true;
                    PlayerPrefsX.SetBoolArray("unlockedWithPaintingLiving" + 0, tempOtkljEle);
                }

                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");
                // The achievement counter is told of each new unlock only if its object is in the
                // scene.
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.LockedImage);
                }
                // Too few coins: play the locked sound and open screen 5.
                screenControl.EnableScreen(5);
                Debug.Log("Nema Para Pali Mu Shop");
            }
        }
        else if (Slike[br].kljuc == KljuceviSlike.premium)
        {
            // With "KupioIgru" present the premium picture unlocks and opens like a bought one;
            // otherwise a purchase is started, with the product id chosen by
            // Komunikacija.prikaziSpecial.
            if (PlayerPrefs.HasKey("KupioIgru"))
            {
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.StartColoring);
                }

                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.LockedImage);
                }
                Debug.Log("Nije Premium Igra Pali Mu in app");
                Komunikacija gejm = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
                if (Komunikacija.prikaziSpecial)
                {
                    if (gejm != null)
                    {
                        gejm.InAppKupovina("InAppSpecialOffer");
                    }
                }
                else
                {
                    if (gejm != null)
                    {
                        gejm.InAppKupovina("InAppFullGame");
                    }
                }
            }

        }
        else if (Slike[br].kljuc == KljuceviSlike.otkljucavaSe)
        {
            int tempbrojNivoa = PlayerPrefs.GetInt("TrenutniLevel", 1);
            // Level check is inclusive: at level 3 a picture needing level 3 unlocks, is saved as
            // unlocked and opens.
            if (tempbrojNivoa >= Slike[br].otkljucavaNaNivou)
            {
                PlayerPrefs.SetString("unlocked" + ScreensControl.textureNum, "sss");
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.StartColoring);
                }
                loadImage = true;
                screenControl.EnableScreen(1);
                paintControl.SetUpPaintPlane("library");
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OtkljucajSlikuBojanke();
                }
            }
            else
            {
                if (soundCtrl != null)
                {
                    soundCtrl.PustiZvuk((int)SoundControl.chunks.LockedImage);
                }
                Debug.Log("Nisi na nivou br: " + Slike[br].otkljucavaNaNivou + " Tr.Nivo: " + tempbrojNivoa);
            }
        }

    }
    /// <summary>
    /// Returns true for any reachability other than NotReachable, so a carrier or local network
    /// connection counts as online.
    /// </summary>
    public static bool InternetStatus()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        else return false;
    }
    /// <summary>
    /// Public so other screens can re-enable taps; also called on enable and disable.
    /// </summary>
    public void AllowClick()
    {
        loadImage = false;
    }
    /// <summary>
    /// Every button is reset to child 0 shown and child 1 hidden at z 1, then the chosen one swaps
    /// them and moves to z -1; arg must index both buttons and lineColors.
    /// </summary>
    void SetActiveButton(int arg)
    {
        for (int a = 0; a < buttons.Length; a++)
        {
            buttons[a].transform.GetChild(0).gameObject.SetActive(true);
            buttons[a].transform.GetChild(1).gameObject.SetActive(false);
            buttons[a].transform.GetChild(0).localPosition = new Vector3(0, 28 / 1000f, 1);
            buttons[a].transform.GetChild(1).localPosition = new Vector3(0, -21 / 1000f, 1);
        }
        for (int b = 0; b < lines.Length; b++)
        {
            lines[b].GetComponent<SpriteRenderer>().color = lineColors[arg];
        }
        buttons[arg].transform.GetChild(0).localPosition = new Vector3(0, 28 / 1000f, -1);
        buttons[arg].transform.GetChild(1).localPosition = new Vector3(0, -21 / 1000f, -1);
        buttons[arg].transform.GetChild(0).gameObject.SetActive(false);
        buttons[arg].transform.GetChild(1).gameObject.SetActive(true);
    }
    /// <summary>
    /// On resume (arg false) the grid is re-laid, but only after Start has run.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg)
            {
                // Application OUT Focus
            }
            if (!arg)
            {
                SetUpPaintBoxes();
            }
        }
    }
    /// <summary>
    /// on 0 stores the name and sets "buttonPressed" true; any other value clears it on the stored
    /// object, ignoring arg.
    /// </summary>
    void ButtonAnim(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
            }
        }
    }
    /// <summary>
    /// Casts up to 30 units from the HUD camera through the screen point and returns the hit
    /// object's name, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
