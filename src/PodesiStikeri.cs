/*
 * Builds the sticker shop and handles taps on it. Start runs in a fixed order: it creates one
 * sticker per holder, restores purchases from PlayerPrefs, hides the price tags of owned stickers
 * and writes prices to the tags. LoadujKupljeno must run before RefreshShop so that loaded
 * purchases hide their tags. Each frame, taps are raycast through the HUD camera and the main
 * camera. A press and release on the same object within 0.15 s counts as a click. Sticker buttons
 * select, buy or open the shop, and the arrow buttons page the SliderLakovi.
 */
using UnityEngine;

public class PodesiStikeri : MonoBehaviour 
{
	public KontrolaZvuka        sounds;
	public Transform[]			drzaciStikera;
	public GameObject[]			ceneLakova;
	/// <summary>
	/// Per-sticker shop data, indexed in step with ceneLakova; bought is overwritten from
	/// PlayerPrefs in Start.
	/// </summary>
	public Element[]            elementi;
	/// <summary>
	/// Name of the object hit on the last press, compared with the name hit on release;
	/// string.Empty means the ray hit nothing.
	/// </summary>
	private string               rez2dKamera;
	private string               rez3dKamera;
	public Camera               HudCamera;
	public Camera               MainCamera;
	/// <summary>
	/// Real time of the last press; only a release less than 0.15 s later counts as a click.
	/// </summary>
	float           			vremeKlika;
	public SliderLakovi			stikeriSlajder;
	public GameObject			glavniMeni;
	public GameObject			itemiMeni;
	public MainMenuManikir 		menuManikir;
	/// <summary>
	/// Name of the button whose pressed animation is on, so the release clears that same button.
	/// </summary>
	private string pom = string.Empty;

	[System.Serializable]
	public class Element
	{
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool active;
		public bool premium;
		public int unlockAtLvl;
		public int price;
	}
	
	void Start () 
	{
		SrediStikere();

		LoadujKupljeno();

		RefreshShop ();

		PodesiCene();


	}

	/// <summary>
	/// While "KupljenStiker0" is absent, PlayerPrefs is seeded from the inspector's bought flags.
	/// Then every element whose key exists is marked bought; only the key's presence is checked,
	/// never its stored value. Both loops run over ceneLakova.Length, so elementi must be at least
	/// that long.
	/// </summary>
	void LoadujKupljeno()
	{
		if(!PlayerPrefs.HasKey("KupljenStiker0"))
		{
			for(int i=0; i<ceneLakova.Length; i++)
			{	
				if(elementi[i].bought)
				{
					PlayerPrefs.SetString("KupljenStiker"+i,"aaa");
				}
			}	
		}

		for(int i=0; i<ceneLakova.Length; i++)
		{	
			if(PlayerPrefs.HasKey("KupljenStiker"+i))
			{
				elementi[i].bought = true;
			}
		}
	}

	void PodesiCene()
	{
		for(int i=0; i<ceneLakova.Length; i++)
		{	
			// Child 1 of each price object holds the TextMesh that shows the price.
			ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString();
		}
	}

	void RefreshShop()
	{
		for(int i=0; i<ceneLakova.Length; i++)
		{	
			// Only hides tags; a tag once hidden is never shown again here.
			if(elementi[i].bought)
			{
				ceneLakova[i].SetActive(false);
			}
		}
	}
	
	void SrediStikere()
	{
		for(int i=0; i<drzaciStikera.Length;i++)
		{
			// Holder i gets the sprite named by its index, e.g. holder 3 shows
			// ResourcesManikir/Stickers/3; the SpriteRenderer sits two children deep in the
			// prefab.
			GameObject noviSticker = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Stickers/StikerManikir"));
			noviSticker.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + i);
			noviSticker.transform.parent = drzaciStikera[i];
			// Scale and position are reset after parenting so the sticker sits at its holder's
			// origin.
			noviSticker.transform.localScale = new Vector3(1,1,1);
			noviSticker.transform.localPosition = Vector3.zero;
		}
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Komunikacija.Chartboost)
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{	
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			vremeKlika  = Time.realtimeSinceStartup;
			
			// A HUD hit takes priority: 3D objects are only acted on when the HUD ray missed.
			if(rez2dKamera == string.Empty)
			{
				Debug.Log(rez3dKamera);
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string temp1 = RaycastFunct2DCamera(Input.mousePosition);
			string temp2 = RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty)
			{
				// A release 0.2 s after the press, or one over a different object, is treated as a
				// drag and ignored.
				if(rez3dKamera == temp2 && Time.realtimeSinceStartup - vremeKlika < .15f)
				{
					KlikNa3DObjekat (temp2);
				}
			}
			else
			{
				if(rez2dKamera == temp1 && Time.realtimeSinceStartup - vremeKlika < .15f)
				{
					KlikNa2DObjekat (temp1);
				}
				// The pressed look is cleared on every release, whether or not it was a click.
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
	}

	/// <summary>
	/// An owned sticker is selected. An unowned one is bought when the static coin count covers its
	/// price, e.g. 120 coins and price 100 leave 20. Otherwise full-screen screen 6 opens.
	/// Selecting or buying stores the index and returns to the main menu.
	/// </summary>
	void KliknutoNaStiker(int kojiStiker)
	{
		if(elementi[kojiStiker].bought)
		{
			sounds.PustiZvuk(4);
			PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}
		else if(CoinsKontroler.brojKoina >= elementi[kojiStiker].price)
		{
			sounds.PustiZvuk(3);
			Debug.Log ("kupuje lak " + kojiStiker);
			// The saved count and the static count are each reduced by the price on their own.
			int brojKoinaTrenutni = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",brojKoinaTrenutni-elementi[kojiStiker].price);
			CoinsKontroler.brojKoina = CoinsKontroler.brojKoina - elementi[kojiStiker].price; 
			elementi[kojiStiker].bought = true;
			PlayerPrefs.SetString("KupljenStiker"+kojiStiker,"aaa");
			RefreshShop();
			PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera", kojiStiker);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}
		else
		{
			sounds.PustiZvuk(5);
			Debug.Log ("pali shop " + kojiStiker);
			GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta.Contains("LakDugme"))
		{
			// The number after the 8-character "LakDugme" prefix is 1-based: "LakDugme3" gives
			// index 2.
			int temp = int.Parse(imeObjekta.Substring(8))-1;
			// During the tutorial, only the first sticker responds, and it also advances the
			// tutorial; arrows and close return early.
			if(MainMenuManikir.tutorijalManikirAktivan && temp == 0)
			{
				menuManikir.KliknuoNaPrviStikerTutorijal();
				KliknutoNaStiker(temp);
			}
			else if(MainMenuManikir.tutorijalManikirAktivan && temp != 0)
			{
				
			}
			else
			{
				KliknutoNaStiker(temp);
			}
			Debug.Log ("kliknutoNaStiker: " + temp);
			Debug.Log ("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");
		}
		if(imeObjekta == "DugmeStrelicaLevo")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			sounds.PustiZvuk(0);
			stikeriSlajder.KlikNaLevo();
		}
		if(imeObjekta == "DugmeStrelicaDesno")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			sounds.PustiZvuk(0);
			stikeriSlajder.KlikNaDesno();
		}
		if(imeObjekta == "DugmeClose")
		{
			if(MainMenuManikir.tutorijalManikirAktivan)
			{
				return;
			}
			sounds.PustiZvuk(0);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		}
		if(imeObjekta == "CoinsHolderDugme")
		{
			GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
		}
	}

	/// <summary>
	/// With on == 0, sets the Animator bool "dugmePritisnuto" on the named object and remembers the
	/// name in pom. Any other value clears the bool on the object named in pom and ignores arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}

	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD camera's ray
	/// through the tap point, or string.Empty if nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same as the HUD version, but the ray comes from the main camera.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
