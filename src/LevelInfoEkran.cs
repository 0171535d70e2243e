/*
 * Shows the level info screen with the panda's size label and name, and lets the player rename the
 * character with the touch keyboard. OnEnable fills the texts from PlayerPrefs and localization.
 * Update handles Escape and button taps found by a raycast from HudCamera, and while a keyboard is
 * open it copies the keyboard text into the name label and the "ImeKaraktera" key. OnDisable
 * restores the default name if the stored one is empty, then closes the keyboard.
 */
using UnityEngine;
using ArabicSupport;

public class LevelInfoEkran : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;
	private int trenutniNivo;
	public GameObject[] zaGasenje;
	public GameObject upaliti;

	private TouchScreenKeyboard keyboard;
	private string ime_kar=" ";
	public TextMesh ime_karaktera_tekst;
	public TextMesh velicinaPande;

	private float Vreme;

	private string prethodnoIme;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public LevelKontroler levelKontroler;
	public KontrolaZvuka kojiZvuk;

	private string temp = string.Empty;
	public Localization xmlParser;

	public TextMesh textVelicinePande;
	private bool upaljenaTastatura=false;

	void Start ()
	{		
		
	}
	
	void OnDisable()
	{
		string PostojanjeImenaNaTelefonu = PlayerPrefs.GetString("ImeKaraktera","Emma");
		// GetString returns the default only for a missing key, so an empty value that was stored
		// has to be replaced here.
		if(PostojanjeImenaNaTelefonu.Length == 0)
		{
			PlayerPrefs.SetString("ImeKaraktera","Emma");
		}
		if(keyboard!=null && keyboard.active == true)
			UgasiTastaturu();
	}
	
	public void UgasiTastaturu()
	{
		keyboard.active = false;
	}
	
	void OnEnable(){
		Debug.Log("ovo vrati");
		PodesiTekstVelicinePande();
		ime_kar = PlayerPrefs.GetString("ImeKaraktera","Emma");
		ime_karaktera_tekst.text = ime_kar;
		PodesiEkran();
	}

	private void PodesiTekstVelicinePande()
	{
		// Localization text ids for sizes 1 through 6; the stored size, default 6, is expected in
		// that range, e.g. size 6 reads niz[5], id 166.
		int[] niz = new int[]{161,162,163,164,165,166};
		int velPande = PlayerPrefs.GetInt("VelicinaPande",6);
		textVelicinePande.text = xmlParser.GetText2(niz[velPande-1]);
	}

	private void PodesiEkran()
	{
		RenderSettings.ambientLight = Color.white;
		if(LevelKontroler.level >= LevelKontroler.maksimalniLevel)
		{
		}
		levelKontroler.PodesiJezikLevelUpInfoEkrana();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			//ugasi settings
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
				kontrolaProtoka.UpaliPrethodnuSobu();
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKameraNew)
			{
				KlikNa2DObjekat(rez2dKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
		//keyboard ime
		
		if (TouchScreenKeyboard.isSupported && keyboard!=null) {
			// Only names of 1 to 13 characters are taken; empty or longer keyboard text leaves the
			// label and the saved name as they were.
			if(keyboard.text.Length<14  && keyboard.text.Length!=0)
			{
				// Reads the "language" key written by the language screen; for Arabic the text is
				// reshaped by ArabicFixer before it is shown.
				if(PlayerPrefs.GetString("language")=="Arapski")
				{
					temp = ArabicFixer.Fix(keyboard.text);
					ime_karaktera_tekst.text = ArabicFixer.Fix(keyboard.text.ToString());
				}
				else
				{
					temp = keyboard.text;
					ime_karaktera_tekst.text = temp;
				}
				
				// Saves the label text, so an Arabic name is stored in its reshaped form.
				PlayerPrefs.SetString("ImeKaraktera",ime_karaktera_tekst.text);
			}
			
			else if(keyboard.text.Length<=0)
			{
			}
		}	
	}
	
	private void UpaliTastaturu()
	{
		string pandinoIme = PlayerPrefs.GetString("ImeKaraktera","Emma");
		// Hides the text field shown above the mobile keyboard; the typed text is seen only
		// through the label that Update refreshes.
		TouchScreenKeyboard.hideInput  = true;
		// Opens with the current name filled in, default keyboard type, no autocorrection, single
		// line and not secure.
		keyboard = TouchScreenKeyboard.Open(pandinoIme, TouchScreenKeyboardType.Default,false, false, false, true);
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeLevelInfo")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		else if(imeObjekta == "IzaberiImeDugme")
		{kojiZvuk.PustiZvuk(0);
			if (TouchScreenKeyboard.isSupported) {
				UpaliTastaturu();
			}		
		}
		else if(imeObjekta == "ShowAchivementsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("GooglePlay")!=null)
			{
				GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().PrikaziAchivmente();
			}
		}
		
	}
	private string pom = string.Empty;
	/// /////////////////////////////////////////animacija dugmeta
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast( ray, out hit, 30.0f) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
