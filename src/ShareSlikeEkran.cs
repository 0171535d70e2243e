/*
 * Browses, deletes and shares the numbered photo PNGs kept under persistentDataPath. Two quads,
 * slika and slika2, take turns: each arrow press loads the next photo into the hidden quad, then
 * flips prikazanPrimarni and fires the same slide trigger on both animators. Update raycasts the
 * pointer through HudCamera, and a click counts only when press and release land on the same
 * object name. Share buttons first report a code to Komunikacija chosen by the loaded scene index,
 * then start a coroutine that sends the photo path after half a second. After every move or
 * delete, the photo count decides whether the arrows stay visible or the screen closes.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ShareSlikeEkran : MonoBehaviour {

	public bool ostaleSobe;
	public Camera HudCamera;
	private string rez2dKamera;
	private int brojka;
	public Material matGlavni;
	public Material matGlavni2;
	public Animator anim1Slika;
	public Animator anim2Slika;
	public GameObject slika;
	public GameObject slika2;
	/// <summary>
	/// Number of the photo on screen; moves, delete and every share coroutine build "Photo0" + this
	/// number + ".png" from it.
	/// </summary>
	private int trenutnoPrikazan;
	public GameObject StrelicaLevo;
	public GameObject StrelicaDesno;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private Komunikacija kom;
	public GameObject poziranjeEkran;
	public GameObject loaderEkran;
	/// <summary>
	/// Set from outside before enabling; OnEnable then loads the newest photo onto the primary
	/// material and clears the flag, so it acts only once.
	/// </summary>
	public static bool otvorenoIzSettings = false;
	/// <summary>
	/// True while slika (matGlavni) is the front quad; a successful move loads into the other quad
	/// and then flips this.
	/// </summary>
	private bool prikazanPrimarni = true;
	private string putanjaZaSerovanje = string.Empty;
	private string pom = string.Empty;
	/// <summary>
	/// Textures created here, held so PromeniMaterijal can destroy the old one before replacing it,
	/// keeping at most one per quad.
	/// </summary>
	private Texture2D texPrimarni;
	private Texture2D texSekundarni;

	/// <summary>
	/// Sends SlikaoSeSaPandom to brojacAchivement only when Komunikacija.ImaNet is true; otherwise
	/// nothing is sent.
	/// </summary>
	void Start () {
		if (Komunikacija.ImaNet)
		{
			if (GameObject.Find("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").SendMessage("SlikaoSeSaPandom");
			}
		}
	}

	void OnEnable()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		prikazanPrimarni = true;
		// The highest number handed out so far; 0 when the key is missing.
		brojka = PlayerPrefs.GetInt("brojka");
		trenutnoPrikazan = brojka;
		int sledeci = brojka;
		string novaPutanja = string.Empty;
		// Finds the nearest existing photo below brojka for the secondary quad: with brojka 7 and
		// Photo06 deleted, Photo05 is loaded. The arrows are shown only when such an older photo
		// exists.
		int i = brojka-1;
		bool nasao = false;
		if (otvorenoIzSettings)
		{
			otvorenoIzSettings = false;
			string putanjaNew = Application.persistentDataPath+"/EmmaTheCat/Photo0"+brojka.ToString()+".png";
			if (System.IO.File.Exists(putanjaNew))
			{
				PromeniMaterijal(putanjaNew,true);
			}
		}
		while(!nasao && i > -1)
		{
			string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+i.ToString()+".png";
			if (System.IO.File.Exists(putanja))
			{
				nasao = true;
				sledeci = i;
				novaPutanja = putanja;
			}
			i--;
		}
		if (nasao)
		{
			PromeniMaterijal(novaPutanja,false);
			StrelicaLevo.SetActive(true);
			StrelicaDesno.SetActive(true);
		}
		else
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}

	}

	/// <summary>
	/// Counts the existing files numbered 0 up to the saved number. Fewer than two hides both
	/// arrows, and none leaves the screen, to poziranjeEkran when ostaleSobe is set and otherwise
	/// through kontrolaProtoka.
	/// </summary>
	private void ProveriKolikoSlikaIma()
	{
		int zadnji = PlayerPrefs.GetInt("brojka");
	
		int j = 0;
		for(int i = zadnji; i > -1 ; i--)
		{
			string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+i.ToString()+".png";
			if (System.IO.File.Exists(putanja))
			{
				j++;
			}
		}

		if (j < 2)
		{
			StrelicaLevo.SetActive(false);
			StrelicaDesno.SetActive(false);
		}
		if (j == 0)
		{
			if (ostaleSobe)
			{
				UpaliPrethodnuSobu();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
	}

	/// <summary>
	/// LoadImage resizes the 2x2 placeholder to the PNG's size. Each quad gets width 6 times
	/// ScreenShotKontroler.odnosShareSlika and height 6, so with a ratio of 1.5 it is 9 by 6 units.
	/// </summary>
	private void PromeniMaterijal(string putanjaNew,bool primarni)
	{
		Texture2D tex = null;
		byte[] fileData = System.IO.File.ReadAllBytes(putanjaNew);
		tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		tex.LoadImage(fileData);

		int sirina = tex.width;
		int visina = tex.height;
		float odnos = (float)sirina/(float)visina;
		if (primarni)
		{
			slika.transform.localScale = new Vector3(6f*ScreenShotKontroler.odnosShareSlika,6f,0.1f);
			// Destroying the old texture first keeps repeated browsing from piling up textures;
			// only textures this method made are ever stored here.
			if (texPrimarni != null) Destroy(texPrimarni);
			texPrimarni = tex;
			matGlavni.mainTexture = tex;
		}
		else
		{
			slika2.transform.localScale = new Vector3(6f*ScreenShotKontroler.odnosShareSlika,6f,0.1f);
			if (texSekundarni != null) Destroy(texSekundarni);
			texSekundarni = tex;
			matGlavni2.mainTexture = tex;
		}
	}

	/// <summary>
	/// Steps to the next lower existing number, loading it into the hidden quad. With none below,
	/// it wraps to the highest existing number other than the current one, searching down from
	/// brojka: with photos 2, 5 and 8 and 2 shown, it goes to 8.
	/// </summary>
	private void PomeriLevo()
	{
		int sledeci = trenutnoPrikazan;
		string novaPutanja = string.Empty;
		int i = trenutnoPrikazan-1;
		bool nasao = false;
		while(!nasao && i > -1)
		{
			string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+i.ToString()+".png";
			if (System.IO.File.Exists(putanja))
			{
				nasao = true;
				sledeci = i;
				novaPutanja = putanja;
			}
			i--;
		}

		if (nasao)
		{
			trenutnoPrikazan = sledeci;
			PromeniMaterijal(novaPutanja,(!prikazanPrimarni));
		}
		else
		{
			int sledeci2 = brojka;
			string novaPutanja2 = string.Empty;
			int j = brojka;
			bool nasao2 = false;
			while(!nasao2 && j > -1)
			{
				string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+j.ToString()+".png";
				if (System.IO.File.Exists(putanja))
				{
					// Skipping the current number means a lone photo finds no wrap target, so the
					// arrows are hidden and nothing animates.
					if (j != trenutnoPrikazan)
					{
						nasao2 = true;
						sledeci2 = j;
						novaPutanja2 = putanja;
					}
				}
				j--;
			}
			if (nasao2)
			{
				nasao = true;
				trenutnoPrikazan = sledeci2;
				PromeniMaterijal(novaPutanja2,(!prikazanPrimarni));
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		// Flips the front quad and fires the trigger on both animators only when a photo was
		// loaded, so the two quads move together.
		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiLevo");
			anim2Slika.SetTrigger("idiLevo");
		}

		// Runs after every move, including the one after a delete, so deleting the last photo
		// closes the screen.
		ProveriKolikoSlikaIma();
	}

	/// <summary>
	/// Mirror of PomeriLevo going up to brojka, wrapping to the lowest existing number from 0: with
	/// photos 2, 5 and 8 and 8 shown, it goes to 2.
	/// </summary>
	private void PomeriDesno()
	{
		int sledeci = trenutnoPrikazan;
		string novaPutanja = string.Empty;
		int i = trenutnoPrikazan+1;
		bool nasao = false;
		while(!nasao && i < (brojka+1))
		{
			string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+i.ToString()+".png";
			if (System.IO.File.Exists(putanja))
			{
				nasao = true;
				sledeci = i;
				novaPutanja = putanja;
			}
			i++;
		}

		if (nasao)
		{
			trenutnoPrikazan = sledeci;
			PromeniMaterijal(novaPutanja,(!prikazanPrimarni));
		}
		else
		{
			int sledeci2 = 0;
			string novaPutanja2 = string.Empty;
			int j = 0;
			bool nasao2 = false;
			while(!nasao2 && j < (brojka+1))
			{
				string putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+j.ToString()+".png";
				if (System.IO.File.Exists(putanja))
				{
					if (j != trenutnoPrikazan)
					{
						nasao2 = true;
						sledeci2 = j;
						novaPutanja2 = putanja;
					}
				}
				j++;
			}
			if (nasao2)
			{
				nasao = true;
				trenutnoPrikazan = sledeci2;
				PromeniMaterijal(novaPutanja2,(!prikazanPrimarni));
			}
			else
			{
				StrelicaLevo.SetActive(false);
				StrelicaDesno.SetActive(false);
			}
		}
		if (nasao)
		{
			prikazanPrimarni = !prikazanPrimarni;
			anim1Slika.SetTrigger("idiDesno");
			anim2Slika.SetTrigger("idiDesno");
		}

		ProveriKolikoSlikaIma();

	}


	private void UpaliPrethodnuSobu()
	{
		poziranjeEkran.SetActive(true);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Reads PlayerPrefs "VelicinaPande" (default 6): values below 4 set sceneToLoad to 24, others
	/// to 2, then the loader screen is enabled and this one disabled.
	/// </summary>
	private void VratiSeUGlavnu()
	{
		int izabraoMasku = PlayerPrefs.GetInt("VelicinaPande",6);
		if (izabraoMasku < 4)
		{
			BeetweenScenesManager.sceneToLoad = 24;
		}
		else
		{
			BeetweenScenesManager.sceneToLoad = 2;
		}
		loaderEkran.SetActive(true);
		gameObject.SetActive(false);
		
	}

	// Update is called once per frame
	void Update () {

		// While Komunikacija.Chartboost is true, back only sends SkloniChartboost; otherwise it
		// leaves the screen the same way an empty gallery does.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else 
			{
				if (ostaleSobe)
				{
					UpaliPrethodnuSobu();
				}
				else
				{
					kontrolaProtoka.UpaliPrethodnuSobu();
				}
			}
		}

		// A press stores the name under the pointer and pushes that button down. A release acts
		// only if it hits the same name, so dragging off a button cancels it, and it always
		// releases the stored button.
		if (Input.GetMouseButtonDown(0) == true)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp(0) == true)
		{
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	/// <summary>
	/// Dispatches by the hit object's name. Share buttons pick a RazneFunkcije code by scene index:
	/// 21 or 30, then 12, then any other. They then start their coroutine by string name, so
	/// renaming a coroutine would silently stop that share.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "StrelicaLevoDugme")
		{
			kojiZvuk.PustiZvuk(0);
			PomeriLevo();
		}
		else if (imeObjekta == "StrelicaDesnoDugme")
		{
			kojiZvuk.PustiZvuk(0);
			PomeriDesno();
		}
		else if (imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (ostaleSobe)
			{
				VratiSeUGlavnu();
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		else if (imeObjekta == "BackManikirDugme")
		{
			UpaliPrethodnuSobu();
		}
		else if (imeObjekta == "DeleteDugme")
		{
			kojiZvuk.PustiZvuk(0);
			// Deletes the shown file, then PomeriLevo shows a neighbour, or closes the screen
			// through ProveriKolikoSlikaIma if nothing remains.
			System.IO.File.Delete(Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png");
			PomeriLevo();
		}
		else if (imeObjekta == "InstagramDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (Application.loadedLevel == 21 || Application.loadedLevel == 30)
			{
				ShareIzManikir();
			}
			else if (Application.loadedLevel == 12)
			{
				ShareIzBojankica();
			}
			else 
			{
				ShareObican();
			}
			StartCoroutine("ShareSlikeStaroInstagram");
		}
		else if (imeObjekta == "TwitterDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (Application.loadedLevel == 21 || Application.loadedLevel == 30)
			{
				ShareIzManikir();
			}
			else if (Application.loadedLevel == 12)
			{
				ShareIzBojankica();
			}
			else 
			{
				ShareObican();
			}
			StartCoroutine("ShareSlikeStaroTwitter");
		}
		else if (imeObjekta == "FaceDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (Application.loadedLevel == 21 || Application.loadedLevel == 30)
			{
				ShareIzManikir();
			}
			else if (Application.loadedLevel == 12)
			{
				ShareIzBojankica();
			}
			else 
			{
				ShareObican();
			}
			StartCoroutine("ShareSlikeStaroFace");
		}
		else if (imeObjekta == "TumblrDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (Application.loadedLevel == 21 || Application.loadedLevel == 30)
			{
				ShareIzManikir();
			}
			else if (Application.loadedLevel == 12)
			{
				ShareIzBojankica();
			}
			else 
			{
				ShareObican();
			}
			StartCoroutine("ShareSlikeStaroTumbrl");
		}
		else if (imeObjekta == "DefaultDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if (Application.loadedLevel == 21 || Application.loadedLevel == 30)
			{
				ShareIzManikir();
			}
			else if (Application.loadedLevel == 12)
			{
				ShareIzBojankica();
			}
			else 
			{
				ShareObican();
			}
			StartCoroutine("ShareSlikeStaroDefault");
		}
	}


	/// <summary>
	/// Besides the gallery code, this path also calls ManikirShare on the achievement counter when
	/// that object exists.
	/// </summary>
	void ShareIzManikir()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareGalery1");
		}
		if (GameObject.Find("brojacAchivement") != null)
		{
			GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ManikirShare();
		}
	}

	void ShareIzBojankica()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareGalery2");
		}
	}

	void ShareObican()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("ShareGalery0");
		}
	}

	
	/// <summary>
	/// The logged event name depends only on whether the scene index is 21. A copy with an .igo
	/// extension is made once and an existing copy is kept, but the message still carries the .png
	/// path.
	/// </summary>
	IEnumerator ShareSlikeStaroInstagram() {

		if (Application.loadedLevel == 21)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_sharePhotoInstagram" );
			}
		}
		else
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","rest_sharePhotoInstagram" );
			}
		}
		string putanjaPrikazane = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png";

		string konacna = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".igo";
		if (!System.IO.File.Exists(konacna))
		{
			System.IO.File.Copy(putanjaPrikazane,konacna);
		}
		
		// The path is taken before the 0.5 second wait, then read back from this field when the
		// message is sent.
		putanjaZaSerovanje = putanjaPrikazane;
		
		yield return new WaitForSeconds(0.5f);
		
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike",putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroTwitter() {

		if (Application.loadedLevel == 21)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_sharePhotoTwitter" );
			}
		}
		else
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","rest_sharePhotoTwitter" );
			}
		}
		string putanjaPrikazane = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png";

		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike",putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroFace() {

		if (Application.loadedLevel == 21)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_sharePhotoFacebook" );
			}
		}
		else
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","rest_sharePhotoFacebook" );
			}
		}
		string putanjaPrikazane = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png";

		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("FaceShareSlike",putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// Unlike the other share coroutines, this one logs no event before sending the path.
	/// </summary>
	IEnumerator ShareSlikeStaroTumbrl() {
		string putanjaPrikazane = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png";

		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike",putanjaZaSerovanje);
		}
	}

	IEnumerator ShareSlikeStaroDefault() {

		if (Application.loadedLevel == 21)
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_sharePhotoDefault" );
			}
		}
		else
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","rest_sharePhotoDefault" );
			}
		}
		string putanjaPrikazane = Application.persistentDataPath+"/EmmaTheCat/Photo0"+(trenutnoPrikazan).ToString()+".png";

		putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds(0.5f);
		
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike",putanjaZaSerovanje);
		}
	}

	/// <summary>
	/// With on 0 it stores arg in pom and sets dugmePritisnuto true; any other value clears
	/// dugmePritisnuto on the object stored in pom and ignores arg.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else 
		{
			if (GameObject.Find(pom) != null)
			{
				if (GameObject.Find(pom).GetComponent<Animator>() != null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	/// <summary>
	/// Casts up to 30 units from HudCamera through the pointer. It returns the hit transform's
	/// name, or an empty string on a miss, which matches no button name in KlikNa2DObjekat.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit2; 
		Ray ray2 = HudCamera.ScreenPointToRay(tach + (Vector3.forward*4.71f) );
		if (Physics.Raycast(ray2, out hit2, 30))
		{	
			
			return hit2.transform.name;
		}
		return string.Empty; 
	}
	


}
