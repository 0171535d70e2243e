/*
 * Runs a settings screen. OnEnable counts saved photo files to enable or grey out the gallery
 * entry, loads the music, notification and language settings from PlayerPrefs, and asks a
 * "GooglePlay" object to check sign-in. Update reads the pointer. A press raycasts from HudCamera,
 * starts a button's press animation and starts a vertical drag of sliderHolder. A release on the
 * same object within 0.2 s counts as a click, which KlikNa2DObjekat routes by object name. Toggles
 * store 1 for on and 2 for off, then refresh the checkmarks through SrediChecks.
 */
using UnityEngine;

public class SettingsEkran : MonoBehaviour
{
    public TextMesh galeryText;
    public SpriteRenderer galeryPhoto;
    /// <summary>
    /// Static, so the value survives this screen being disabled; ToggleWidget flips it and
    /// SrediChecks shows it.
    /// </summary>
    public static bool widget;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public Camera HudCamera;
    private string rez2dKamera;
    public GameObject checkMuzika, checkWidget, checkNotif;
    
    public GameObject[] zastaveDrzava;
    public TextMesh imeJezika;

    //SLIDER
    public Transform sliderHolder;
    /// <summary>
    /// Holds the holder's local position at the press, so the drag offsets from a fixed start
    /// rather than accumulating per frame.
    /// </summary>
    Vector3 pocetnaSlider;
    /// <summary>
    /// granicaDole is never assigned here, so it stays 0; granicaGore is 0 until ProverioGoogle
    /// sets it to 1 or 2, and until then Clamp pins the slider at 0.
    /// </summary>
    float granicaDole;
    float granicaGore;
    Vector3 pocetnaMis;
    /// <summary>
    /// Press time, used on release to tell a tap (under 0.2 s) from a drag.
    /// </summary>
    float vremeKlika;
    public GameObject SignInDugme, SignOutDugme, loadDugme, loadDugmeIco;
    /// <summary>
    /// prijavljen decides whether SaveDugme saves to the cloud or asks to log in; imaSave is only
    /// stored, by ImaSaveove.
    /// </summary>
    bool imaSave, prijavljen;
    public Color bojaTexta, bojaTextaNeaktivan;
    public Color bojaSlikeNeaktivan;
    /// <summary>
    /// Recomputed in each OnEnable; gates the WidgetDugme click.
    /// </summary>
    bool galerijaAktivna = true;

 
    /// <summary>
    /// Stored language keys matched against the "jezik" preference; index i pairs with Imena[i] and
    /// zastaveDrzava[i]. SrediJezik loops to zastaveDrzava.Length, so the flag array must not be
    /// longer than these 26 entries.
    /// </summary>
    private string[] ImenaLok = new string[]{"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	private string[] Imena = new string[]{"English", "FRANÇAIS", "ESPAÑOL", "PУССКИЙ", "PORTUGUÊS", "DEUTSCH", "العربية", "NEDERLANDS", "TÜRK", "DANSKE", "ITALIANO", "VIỆT", "MELAYU", "INDONESIA", "ภาษาไทย", "POLISH", "SRPSKI", "HRVATSKI", "中文", "NORSK", "SVENSKA", "日本語", "ČEŠTINA", "한국어/조선말", "MAGYAR", "ROMÂNĂ"};


    void Start()
	{
	}

    /// <summary>
    /// Loaded from "MuzikaOn", where any stored value other than 1 means off.
    /// </summary>
    public static bool muzika = true;
	void OnEnable()
	{
        
        // Checks indices from "brojka" down to 0 inclusive, e.g. brojka 2 tests Photo02.png,
        // Photo01.png and Photo00.png, counting those that exist.
        int missingPhotos = PlayerPrefs.GetInt("brojka", 0);
        int stvarnoImaFajlova=0;
        for (int i = missingPhotos; i > -1; i--)
        {
            
            string path2 = Application.persistentDataPath + "/EmmaTheCat/" + "" + "Photo0" + i + ".png";
            if (System.IO.File.Exists(path2))
            {
                stvarnoImaFajlova++;
            }
                
            

        }

		// The gallery is active only when the counter key exists and at least one file was found;
		// otherwise text and icon take the inactive colours.
		if(PlayerPrefs.HasKey("brojka") && stvarnoImaFajlova>0)
        {
            galerijaAktivna = true;
            galeryText.color=bojaTexta;
            galeryPhoto.color=Color.white;
        }
        else
        {
            galerijaAktivna = false;
            galeryText.color=bojaTextaNeaktivan;
            galeryPhoto.color=bojaSlikeNeaktivan;
        }


        // Sign-in state is not read here; prijavljen and granicaGore change only when
        // ProverioGoogle is called.
        ProveriGoogle();
      
        if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
        {
        	muzika=true;
        }
       	else
        {
        	muzika=false;
        }

        // Notifications default to on; when off, Komunikacija is told to cancel pending ones
        // before the flag is cleared.
        if(PlayerPrefs.GetInt("NotificationOn",1)==1)
        {
            Komunikacija.notifDozvojene=true;
        }
        else
        {
            if(GameObject.Find("Komunikacija")!=null)
            {
                GameObject.Find("Komunikacija").SendMessage("OtkaziNotifikacije");
            }
            Komunikacija.notifDozvojene=false;
        }

        // Flags are first set from JezikEkran.brojJezika, then SrediJezik overrides them from the
        // stored "jezik" string, so the saved preference wins.
        for(int i=0; i<zastaveDrzava.Length; i++)
        {
            if(JezikEkran.brojJezika==i)
            {
                zastaveDrzava[i].SetActive(true);
            }
            else
            {
                zastaveDrzava[i].SetActive(false);
            }
        }
			
        // brojJezika must be in 0..25 or this index throws.
        imeJezika.text = Imena[JezikEkran.brojJezika];
        
        
        // Runs after muzika and notifDozvojene are loaded so the checkmarks show the loaded
        // values.
        SrediChecks();
        SrediJezik();

     }

    /// <summary>
    /// Finds the index whose key equals the saved language (default "Engleski", index 0), shows
    /// only that flag and its name. If nothing matches, j stays -1, every flag is hidden and
    /// imeJezika keeps the text set in OnEnable.
    /// </summary>
    void SrediJezik()
    {
        string jezik_pom=PlayerPrefs.GetString("jezik","Engleski");
        int j=-1;
        for(int i=0; i<zastaveDrzava.Length; i++)
        {
            if(ImenaLok[i]==jezik_pom)
            {
                j=i;
            }
        }

        for(int i=0; i<zastaveDrzava.Length; i++)
        {
            if(i==j)
            {
                zastaveDrzava[i].SetActive(true);
                imeJezika.text = Imena[i];
            }
            else
            {
                zastaveDrzava[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Mirrors the three static flags onto their checkmark objects; called after every toggle.
    /// </summary>
    void SrediChecks()
    {
        if(muzika)
        {
            checkMuzika.SetActive(true);
        }
        else
        {
            checkMuzika.SetActive(false);
        }

        if(widget)
        {
            checkWidget.SetActive(true);
        }
        else
        {
            checkWidget.SetActive(false);
        }

        if(Komunikacija.notifDozvojene)
        {
            checkNotif.SetActive(true);
        }
        else
        {
            checkNotif.SetActive(false);
        }
    }



    /// <summary>
    /// Besides the flag and preference, sets the global AudioListener.volume to 0 or 1, muting all
    /// audio.
    /// </summary>
    void ToggleSound()
    {
         if(muzika)
            {
                muzika=false;
                PlayerPrefs.SetInt("MuzikaOn",2);
                AudioListener.volume=0f;
            }
            else
            {
                muzika=true;
                PlayerPrefs.SetInt("MuzikaOn",1);
                AudioListener.volume=1f;
            }
    		SrediChecks();
    }

    /// <summary>
    /// Tells Komunikacija to turn the chat head off or on through PodesiChatHead, if that object
    /// exists.
    /// </summary>
    void ToggleWidget()
    {
        if(widget)
        {
            widget=false;
            PlayerPrefs.SetInt("WidgetOn",2);

            if(GameObject.Find("Komunikacija")!=null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("PodesiChatHead", "UgasiHead");
                    }
        }
        else
        {
            widget=true;
            PlayerPrefs.SetInt("WidgetOn",1);

            if(GameObject.Find("Komunikacija")!=null)
            {
                GameObject.Find("Komunikacija").SendMessage("PodesiChatHead", "UpaliHead");
            }
        }
        
        SrediChecks();
    }

    /// <summary>
    /// Only the flag and preference change here; pending notifications are cancelled in OnEnable
    /// when the preference is off.
    /// </summary>
    void ToggleNotif()
    {
        
         if(Komunikacija.notifDozvojene)
            {
            	Komunikacija.notifDozvojene=false;
                PlayerPrefs.SetInt("NotificationOn",2);
            }
            else
            {
                Komunikacija.notifDozvojene=true;
                PlayerPrefs.SetInt("NotificationOn",1);
            }
            
        
        SrediChecks();
        
    }

    // Update is called once per frame
    void Update()
    {
        // While the Chartboost flag is set, Escape asks Komunikacija to dismiss it instead of
        // leaving the screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(Komunikacija.Chartboost)
            {
                if(GameObject.Find("Komunikacija")!=null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
        	    kontrolaProtoka.UpaliPrethodnuSobu();
            }			
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

            //<slider>
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            
        }
       
        else if (Input.GetMouseButton(0))
        {
            // Vertical pointer movement in HUD world units since the press. E.g. press at y 0.5
            // with holder y 0, pointer now at 1.7: dY is 1.2, and with granicaGore 1 the holder
            // stops at 1.
            float dY = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float ppY = Mathf.Clamp(pocetnaSlider.y + dY,granicaDole,granicaGore);
            
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,
            ppY,
            sliderHolder.localPosition.z);

        }

        else if (Input.GetMouseButtonUp(0))
        {
            string raz2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // A click needs a hit at the press, the same object name at the release, and under 0.2
            // s; longer holds only scroll.
            if (rez2dKamera != string.Empty && rez2dKamera == raz2dKamera && Time.time-vremeKlika<0.2f)
            {
                KlikNa2DObjekat(raz2dKamera);
            }

            // Always resets the animation of the object stored at the press, even when no click
            // fired.
            AnimacijaDugmeta(rez2dKamera, 1);
            
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name; unknown names do nothing.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xSettingsDugme")
        {
        	kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
         else if (imeObjekta == "ZvuciDugme")
        {
        	kojiZvuk.PustiZvuk(0);                       
            ToggleSound();
        }
        else if (imeObjekta == "WidgetDugme")
        {
            // Opens the share screen only when the gallery has photos, passing the screen aspect
            // ratio, e.g. 1920x1080 gives about 1.78.
            if(galerijaAktivna)
            {
                kojiZvuk.PustiZvuk(0);

                
                float odnosEkrana = (float)Screen.width/(float)Screen.height;
                
                ScreenShotKontroler.odnosShareSlika = odnosEkrana;
                
                ShareSlikeEkran.otvorenoIzSettings = true;
                
                kontrolaProtoka.UpaliShare();
            }
            else
            {
                kontrolaProtoka.NemaNistaUGaleriji();
            }

             
            
        }
        else if (imeObjekta == "NotifikacijeDugme")
        {
        	kojiZvuk.PustiZvuk(0);
            ToggleNotif();
        
        }
        else if (imeObjekta == "JezikDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliOdabirJezika();
        
        }
        else if (imeObjekta == "LegalAndSupportDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliLeagalandSupport();
        
        }
        else if (imeObjekta == "HowToDugme")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliHowToPlay();
        
        }
        else if (imeObjekta == "MoreGamesDugme")
        {
            kojiZvuk.PustiZvuk(0);
            if(GameObject.Find("Komunikacija")!=null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "MoreGames");
            }
        
        }
        else if (imeObjekta == "SaveDugme")
        {
            // Signed in: save to the cloud; otherwise ask GooglePlay to log in.
            if(prijavljen)
            {
                kojiZvuk.PustiZvuk(0);
                if(GameObject.Find("GooglePlay")!=null)
                {
                    GameObject.Find("GooglePlay").SendMessage("_SaveToCloud");
                }
            }
            else
            {
                kojiZvuk.PustiZvuk(0);
                if(GameObject.Find("GooglePlay")!=null)
                {
                    GameObject.Find("GooglePlay").SendMessage("LogujSe", true);
                }
            }
        
        }
        else if (imeObjekta == "LoadDugme")
        {
            kojiZvuk.PustiZvuk(0);
            if(GameObject.Find("GooglePlay")!=null)
            {
                GameObject.Find("GooglePlay").SendMessage("_LoadFromCloud");
            }
        
        }
    }

    /// <summary>
    /// Remembers the pressed object's name so the release clears the same Animator the press set.
    /// </summary>
    private string pom = string.Empty;
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts up to 30 units from the HUD camera and returns the hit object's name, or an empty
    /// string when nothing is hit.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
        {

            return string.Empty;
        }
    }

        /// <summary>
        /// Shows or hides both load controls together.
        /// </summary>
        public void ImaSaveove(bool ima)
        {
            imaSave=ima;
            loadDugme.SetActive(ima);
            loadDugmeIco.SetActive(ima);
        }

        void ProveriGoogle()
        {
           if(GameObject.Find("GooglePlay")!=null)
            {
                GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");
            }
        }

        /// <summary>
        /// "logovan" marks the player signed in and lets the slider rise to 2; any other reply sets
        /// signed-out and limits it to 1.
        /// </summary>
        public void ProverioGoogle(string pom)
        {
            Debug.Log("proverio google: "+pom);
            if(pom=="logovan")
            {
                prijavljen=true;
                granicaGore=2f;
            }
            else
            {
                prijavljen=false;
                granicaGore=1f;
            }
        }
   

}
