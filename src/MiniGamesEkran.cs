/*
 * Builds and drives a draggable list of mini-game buttons and starts the chosen game. On enable,
 * PodesiEkran picks one of two slider holders from the saved NumOfGames value. Below 15 it uses
 * the fixed holder. Otherwise it instantiates one button per icon file found on disk, gives each
 * its texture and per-language name, and asks Komunikacija about store entries; the answer comes
 * back through ProverioDonwload. Update handles Escape, dragging and short clicks. A click plays a
 * sound and, 0.1 s later, UpaliSaZakaznjenjem maps the button name to a scene load, a screen
 * change or an external link. OnDisable destroys the spawned buttons and the objects recorded in
 * napravljeniResursi.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class MiniGamesEkran : MonoBehaviour 
{
	public Transform sliderHolderOrig;
	public Transform sliderHolderSaNeta;

	/// <summary>
	/// Points at whichever of the two holders PodesiEkran activated; dragging, naming and download
	/// updates all work on its children.
	/// </summary>
	private Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole = 0;
	/// <summary>
	/// Upper drag limit. PodesiEkran overwrites it with 7 for the fixed list, or with the icon
	/// count minus 9 for the built one.
	/// </summary>
	private float granicaGore = 5;
	private Vector3 pocetnaMis;
	
	public Camera HudCamera;
	
	private string rez2dKamera;
	private Komunikacija kom;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public KontrolaZvuka kojiZvuk;
	private float vremeKlika;

	public Localization	xmlparser;
	/// <summary>
	/// Language names in index order. The index of the saved language is appended to the per-game
	/// name keys in PodesiImenaMiniIgrica.
	/// </summary>
	private string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski",
	"Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski",
	"Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	private string proverenString = string.Empty;

	/// <summary>
	/// Scene number kept when KontrolaEnergija.umoranJe blocked the start, so
	/// UpaliMiniIgruPoslePotion can retry it.
	/// </summary>
	private int trenutniBroj;
	public GameObject loaderZaMini;

	private string pom = string.Empty;
	/// <summary>
	/// Textures and material instances created while building the list, destroyed in OnDisable.
	/// </summary>
	private List<Object> napravljeniResursi = new List<Object>();

	void PodesiEkran()
	{
		int brojEntrija = 0;
		float pomew = 0;
		// Counts consecutive icon files from Photo0.png upward and stops at the first gap. Photo0,
		// Photo1 and Photo3 give a count of 2.
		while(File.Exists(Application.persistentDataPath+"/IconMiniGames/Photo"+brojEntrija.ToString()+".png"))
		{
			brojEntrija++;
		}
		Debug.Log ("broj slika za mini games je "+brojEntrija);
		int vrednost = PlayerPrefs.GetInt ("NumOfGames");

		// With fewer than 15 saved games the prebuilt holder is used and nothing below runs: no
		// buttons are spawned, no textures are loaded and no names are set.
		if (vrednost < 15) {
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").GetComponent<jsonTest>().UcitajMiniIgre();
			sliderHolderOrig.gameObject.SetActive(true);
			sliderHolderSaNeta.gameObject.SetActive(false);
			sliderHolder = sliderHolderOrig;
			granicaGore = 7;
			return;
		} else {
			sliderHolderOrig.gameObject.SetActive(false);
			sliderHolderSaNeta.gameObject.SetActive(true);
			sliderHolder = sliderHolderSaNeta;
		}
		// Built buttons sit one unit apart, so 12 icons allow dragging up to 3. Nine or fewer
		// icons give 0, and the list stays put.
		granicaGore = brojEntrija-9;
		if (granicaGore < 0)
						granicaGore = 0;
		//Dodaj Mini Igre
		for (int i = 0; i < brojEntrija; i++) {
						GameObject pom;
						// Buttons alternate between two prefabs by even and odd index. The name
						// "MiniIgra" plus the index is what the click handler later parses.
						if (i % 2 == 0)
								pom = (GameObject)Instantiate (Resources.Load ("MiniGamesDugmici/ParnoDugme"));
						else
								pom = (GameObject)Instantiate (Resources.Load ("MiniGamesDugmici/NeparnoDugme"));
						pom.gameObject.name = "MiniIgra" +i.ToString();
						pom.transform.parent = sliderHolder.transform;
						pom.transform.localScale = new Vector3 (1, 1, 1);
						pom.transform.localPosition = new Vector3 (0, pomew * -1, 0);
						
						
						pomew = pomew +1;
				}
		//Namesti slike
		
		for (int i = 0; i < sliderHolder.transform.childCount; i++) {
			// A texture is created and recorded for each child even when no icon file exists;
			// LoadImage resizes it to the image's own size.
			Texture2D tex=new Texture2D(128,128,TextureFormat.ARGB32,false);
			napravljeniResursi.Add(tex);
			
			byte[] fileData;
			
			string filePath = Application.persistentDataPath+"/IconMiniGames/Photo"+i.ToString()+".png";
			if (File.Exists(filePath))
			{
				fileData = File.ReadAllBytes(filePath);
				tex.LoadImage(fileData); //..this will auto-resize the texture dimensions
				// The icon renderer sits at a fixed depth in the prefab hierarchy. Reading
				// .material gives the renderer its own material copy, which is why that copy is
				// recorded for destruction too.
				MeshRenderer mr = sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>();
				mr.material.mainTexture = tex;
				napravljeniResursi.Add(mr.material);
			}
		}
		for (int i = 0; i < sliderHolder.transform.childCount; i++)
		{			
			// Only entries of type "store" are sent for a download check, in index order;
			// ProverioDonwload depends on that order.
			if(PlayerPrefs.GetString("GamesType"+i.ToString()) == "store")
			{
				ProveriDownload(PlayerPrefs.GetString("GamesLink"+i.ToString()));	
			}
		}
		PodesiImenaMiniIgrica ();
		// VratiNakonProvere is called only on the built-list path, after the names are set and the
		// download checks are requested.
		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().VratiNakonProvere();
	}

	private void ProveriDownload(string arg)
	{
		Debug.Log("Proveri Download za  "+arg);
		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownload(arg);		
	}

	/// <summary>
	/// arg carries one character per "store" entry, in index order. 'i' shows the first child of
	/// the button's status node and hides the second; any other character does the reverse.
	/// Non-store entries always show the first child. For example, with store games at indices 2
	/// and 5, "ix" gives game 2 its first child and game 5 its second.
	/// </summary>
	public void ProverioDonwload(string arg)
	{
		int brojac = 0;
		
		for (int i = 0; i < sliderHolder.transform.childCount; i++)
		{
			if(PlayerPrefs.GetString("GamesType"+i.ToString()) == "store")
			{
				if(arg[brojac] == 'i')
				{
					// brojac advances only on store entries, which keeps it aligned with the
					// characters of arg.
					brojac++;
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
				}
				else
				{
					brojac++;
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(false);
					sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(true);
				}
			}else
			{
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(0).gameObject.SetActive(true);
				sliderHolder.transform.GetChild(i).GetChild(1).GetChild(0).GetChild(1).gameObject.SetActive(false);
			}
		}
	}

	private void PodesiImenaMiniIgrica()
	{
		int brojac = 0;
		// The saved language defaults to "Engleski"; a name not found in ImenaLok leaves the index
		// at 0.
		string proveraJezika = PlayerPrefs.GetString("jezik","Engleski");
		for (int i = 0; i < ImenaLok.Length; i++) {
			if(ImenaLok[i]==proveraJezika)
				brojac=i;
		}
		// Text scale comes from localization entry 73 and is applied uniformly to every name.
		float vel = xmlparser.VratiVelicinu (73);

		Debug.Log("vel "+vel);

		for (int i = 0; i < sliderHolder.transform.childCount; i++)
		{
			string tip = PlayerPrefs.GetString("GamesType"+i.ToString());
			if(tip == "mini")
			{
				// The key is the game index followed by the language index: game 3 in language 2
				// reads "GameNames32". Other entry types read the matching "GameNamesExt" key
				// instead.
				string pom = PlayerPrefs.GetString("GameNames"+i.ToString()+brojac.ToString());
				Debug.Log("GameName "+pom);
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = pom;
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel,vel,vel);
			}else
			{
				string pom = PlayerPrefs.GetString("GameNamesExt"+i.ToString()+brojac.ToString());
				Debug.Log("GameNamesExt "+pom);
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = pom;
				sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(vel,vel,vel);
			}
			
		}
		
	}


	
	void Start()
	{
	}
	void OnEnable()
	{
		// kom must be found before PodesiEkran runs, because later clicks call into it.
		if(GameObject.Find("Komunikacija")!=null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		PodesiEkran ();
	}
	void OnDisable()
	{
		// Only the built holder's children are destroyed; the fixed holder keeps its buttons.
		for (int i = 0; i < sliderHolderSaNeta.transform.childCount; i++)
		{
			Destroy(sliderHolderSaNeta.transform.GetChild(i).gameObject);
		}
		for (int i = 0; i < napravljeniResursi.Count; i++)
		{
			if(napravljeniResursi[i] != null)
				Destroy(napravljeniResursi[i]);
		}
		napravljeniResursi.Clear();
	}
	
	void Update()
	{
		// Escape first sends SkloniChartboost when Komunikacija's static flag is set. Otherwise it
		// calls UpaliShopZaCoins if the list was opened from that shop, clearing the flag, or else
		// calls UpaliPrethodnuSobu.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else
			if(ShopZaCoinsEkran.miniGamesIzShopa)
			{
				ShopZaCoinsEkran.miniGamesIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}else
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);	
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;


				AnimacijaDugmeta(rez2dKamera,0);

		} else if (Input.GetMouseButton (0)) {
			float pomocni = HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;
			float novaPoz  = pocetnaSlider.y+pomocni;
			float brzinaPom = Mathf.Clamp(novaPoz,granicaDole,granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,brzinaPom,sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp (0)) {
			string slika2d = RaycastFunct2DCamera (Input.mousePosition);			
			// A click needs the same collider under press and release within 0.14 s.
			if(rez2dKamera == slika2d && (Time.time-vremeKlika) < 0.14f)
			{
				KlikNa2DObjekat(slika2d);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	void KlikNa2DObjekat(string imeObjekta)		//okidac za kliks na 3d objekat
	{		
		kojiZvuk.PustiZvuk(0);
		// The coroutine below acts 0.1 s after the sound starts.
		StartCoroutine("UpaliSaZakaznjenjem",imeObjekta);
	}

	IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
	{
		yield return new WaitForSeconds (0.1f);
		
		// Checked before "Igra" because built names such as "MiniIgra7" also contain "Igra".
		if(imeObjekta.Contains("MiniIgra"))
		{
			// Substring(8) drops the 8-character "MiniIgra" prefix, so "MiniIgra12" gives entry
			// 12. For a "mini" entry, its GamesKey is parsed as the scene number; any other type
			// opens its stored link.
			int broj_igre = int.Parse(imeObjekta.Substring(8));
			string type = PlayerPrefs.GetString("GamesType"+broj_igre.ToString());
			if(type == "mini")
			{
				Debug.Log("Otvori Mini Igru sa kljucem"+PlayerPrefs.GetString("GamesKey"+broj_igre.ToString()));
				string kljuc = PlayerPrefs.GetString("GamesKey"+broj_igre.ToString());
				int kojaScena = int.Parse(kljuc);
				UpaliIgru(kojaScena);
			}else
			{
				Debug.Log("Otvori link do igre "+PlayerPrefs.GetString("GamesLink"+broj_igre.ToString()));
				OtvoriExternuIgru(PlayerPrefs.GetString("GamesLink"+broj_igre.ToString()));
			}
		}
		else if (imeObjekta.Contains("Igra"))
		{
			
			// For fixed buttons named "Igra" plus a number, a number below 16 is the scene itself.
			// 16, 17 and 18 each open a fixed external package, and higher numbers do nothing.
			int broj_igre = int.Parse(imeObjekta.Substring(4));
			string type = PlayerPrefs.GetString("GamesType"+broj_igre.ToString());
			if(broj_igre < 16)
			{
				UpaliIgru(broj_igre);
			}
			else
			{
				Debug.Log("Otvara Eksternu Igru Kada nisu ucitane "+broj_igre);
				if(broj_igre == 18)
				{
					OtvoriExternuIgru("com.mytalkingpanda.virtualpet");
				}else if(broj_igre == 17)
				{
					OtvoriExternuIgru("com.mytalkingladydog.virtualpet");
				}else if(broj_igre == 16)
				{
					OtvoriExternuIgru("com.myvirtualpetgames.mytalkingdog2");
				}
			}
		}else if (imeObjekta.Contains("CoinsHolderDugme"))
		{
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else if(imeObjekta == "xMiniDugme")
		{
			if(ShopZaCoinsEkran.miniGamesIzShopa)
			{
				ShopZaCoinsEkran.miniGamesIzShopa = false;
				kontrolaProtoka.UpaliShopZaCoins();
			}else
			kontrolaProtoka.UpaliPrethodnuSobu();
		}
	}
	/// <summary>
	/// Unloads unused assets and clears Komunikacija.moguNotifikacije before anything else, even
	/// when umoranJe is set or the number matches no game.
	/// </summary>
	private void UpaliIgru(int red_broj)
	{
		Resources.UnloadUnusedAssets();
		Komunikacija.moguNotifikacije = false;
		if(!KontrolaEnergija.umoranJe)
		{
			// Each matched number sets izMiniIgrica, may call kom's two reporting methods and send
			// a Povecaj message to brojacAchivement, then stores the scene in
			// BeetweenScenesManager.sceneToLoad and shows loaderZaMini. Number 15 calls
			// UpaliKlavirSobu instead of loading a scene.
			if(red_broj == 7)		//iks oks
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameIksOks");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Iks Oks");
				BeetweenScenesManager.sceneToLoad = 7;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 4)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameJellySmash");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jelly Smash");
				BeetweenScenesManager.sceneToLoad = 4;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 10) //monkey king
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameCatchTheFood");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Monkey King");
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajCatchFood");
				BeetweenScenesManager.sceneToLoad = 10;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 11)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameJumping");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jumping");
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
				BeetweenScenesManager.sceneToLoad = 11;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 6)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameSpikes");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Spikes");
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
				BeetweenScenesManager.sceneToLoad = 6;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 5)		//flappypanda
			{		
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameFlappy");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Flappy");
				BeetweenScenesManager.sceneToLoad = 5;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 8)		//watchout pandav
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklamePandavsElly");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz PandavsElly");
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
				BeetweenScenesManager.sceneToLoad = 8;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 9)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica = true;
				if(kom!=null) kom.UcitajReklameMiniIgrice("UcitajReklameSnake");
				if(kom!=null)kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Snake");
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajSnake");
				BeetweenScenesManager.sceneToLoad = 9;
				loaderZaMini.SetActive(true);
			}
			else if(red_broj == 15)
			{
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				kontrolaProtoka.UpaliKlavirSobu();
			}
			else if(red_broj == 13)
			{
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajCrveneRukavice");
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				BeetweenScenesManager.sceneToLoad = 13;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 14)
			{
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajCatchTheKitty");
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				BeetweenScenesManager.sceneToLoad = 14;
				loaderZaMini.SetActive(true);
			}else if(red_broj == 20)
			{
				if(GameObject.Find("brojacAchivement")!=null)
					GameObject.Find("brojacAchivement").SendMessage("PovecajViolin");
				KontrolaProtokaKrozEkrane.izMiniIgrica=true;
				BeetweenScenesManager.sceneToLoad = 20;
				loaderZaMini.SetActive(true);
			}
		}else
		{
			// When umoranJe is set, the number is kept and UpaliToTiredDijalog is called;
			// UpaliMiniIgruPoslePotion repeats the start with that number.
			trenutniBroj = red_broj;
			KontrolaProtokaKrozEkrane.toTiredIzMiniGames = true;
			kontrolaProtoka.UpaliToTiredDijalog();
		}
	}
	private void OtvoriExternuIgru(string ind)
	{
		if(kom!=null) kom.OtvoriExternuIgru(ind);
	}
	public void UpaliMiniIgruPoslePotion()
	{
		UpaliIgru(trenutniBroj);
	}
	private void AnimacijaDugmeta(string arg,int on)
	{
		// The name stored on press is the one released later, the same pattern as the slot list.
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	/// <summary>
	/// Returns the name of the first collider within 30 units of the HUD camera ray, or an empty
	/// string.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)	//funkcija koja raycastuje ka 3d objektima
	{
		RaycastHit hit;
		// Construct a ray from the current mouse coordinates
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*(4.71f));
		// Check if the ray hits any collider
		if (Physics.Raycast(ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
