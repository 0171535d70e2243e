/*
 * Runs a touch-played grid of sixteen notes with an optional memory game and a screenshot feature.
 * Update raycasts each touch from HudCamera, and hits on objects named Nota plus a number go to
 * PustiNotu. PustiNotu plays the mapped AudioSource, fades the others, plucks a string animator
 * and emits particles. In StaDaSeSvira mode it either lights the note during a demo or checks it
 * against listaIntova. OnemoguciKlik is shared by the demo coroutines and the touch handler, so
 * touches are ignored while a sequence is shown. Slikaj starts ScreenShot, which saves, loads and
 * shows the capture, then opens the share screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.Audio;

public class SviranjeSoba : MonoBehaviour {

	public Animator[] ziceAnimatori;
	public Gradient gradientPar;
	public ParticleSystem parLevo;
	public ParticleSystem parDesno;
	public Transform HolderPiano;

	public TipSviranja tipSviranja;
	string rez;

	public Camera HudCamera;

	public static bool shopIzSobeSviranje = false;

	/// <summary>
	/// Expected note sequence, each value 1 to 16; each new demo rebuilds it and the repeat demo
	/// replays it unchanged.
	/// </summary>
	private List<int> listaIntova = new List<int>();

	/// <summary>
	/// Sequence length to memorize; grows by one after each fully correct repetition.
	/// </summary>
	int brojNota = 2;
	public Animator AvatarAnimMali;
	public Animator AvatarAnimVeliki;
	Animator AvatarAnim;

	public AudioSource[] Note;
	/// <summary>
	/// Last note played by each finger, indexed by fingerId, -1 when none.
	/// </summary>
	int[] pomNote;
	int[] pomTouches;
	float duzineNota;
	public AudioMixer mixer;
	float jacinaZvuka = -30f;
	int[] pomZaPrepisivanje;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;

	/// <summary>
	/// True while a demo plays; blocks touch handling and makes PustiNotu light notes instead of
	/// checking them.
	/// </summary>
	bool OnemoguciKlik = false;
	public GameObject[] efektiNote;
	int trenutnaNota;
	int pustenaNota;
	public GameObject greskaGame;
	public GameObject pogodakGame;

	public GameObject slika;
	public Material SlikanaSlika1;
	string putanja = string.Empty;
	string pom = string.Empty;

	bool mozeSlika = true;

	public GameObject UgasiObjekat;
	public GameObject shareSlikeEkran;



	void OnEnable () {
		// The default of 6 picks the large avatar; stored values below 4 pick the small one.
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 6);

		if(velicinaPande < 4)
		{
			AvatarAnim = AvatarAnimMali;
			AvatarAnimMali.gameObject.SetActive(true);
		}
		else
		{
			AvatarAnim = AvatarAnimVeliki;
			AvatarAnimVeliki.gameObject.SetActive(true);
		}
		StartCoroutine("UgasiAnimator");
		if(tipSviranja == TipSviranja.StaDaSeSvira)
		{
			StartCoroutine("PokazivanjeStaDaSeSvira");
		}
	}

	IEnumerator UgasiAnimator()
	{
		yield return new WaitForSeconds(0.3f);
		AvatarAnim.StartPlayback();
	}

	void OnDisable () {
		StopCoroutine("UgasiAnimator");
		if(AvatarAnim != null)
		{
			AvatarAnim.StopPlayback();
		}
	}

	// Use this for initialization
	void Start () {
		PodesiScale();
		pomNote = new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		// Sentinels -1, -2 and -3 mark empty slots in the three per-finger arrays; Update restores
		// the same values.
		for(int i = 0; i < 10; ++i)
		{
			pomNote[i] = -1;
			pomTouches[i] = -2;
			pomZaPrepisivanje[i] = -3;
		}
		
	}



	IEnumerator PokazivanjeStaDaSeSvira()
	{
		OnemoguciKlik = true;
		// OnemoguciKlik is already set, so touches during this pause are ignored.
		yield return new WaitForSeconds(1.2f);
		listaIntova = new List<int>();
		for(int i=0;i<brojNota;i++)
		{
			// Random.Range with int bounds excludes the max, so notes fall in 1 to 16.
			int rand = Random.Range(1,17);
			listaIntova.Add(rand);
			PustiNotu(rand);

			yield return new WaitForSeconds(1.2f);
		}
		trenutnaNota = 0;
		OnemoguciKlik = false;
	}

	IEnumerator PokazivanjeStaDaSeSviraPonovo()
	{
		OnemoguciKlik = true;
		
		// Replays the current list with no pause and no new notes; listaIntova must hold at least
		// brojNota entries.
		for(int i=0;i<brojNota;i++)
		{
			PustiNotu(listaIntova[i]);
			yield return new WaitForSeconds(1.2f);
		}
		trenutnaNota = 0;
		OnemoguciKlik = false;
	}

	void PodesiScale()
	{
		float safex = Screen.width;
		float safey = Screen.height;
		float safeAspect = (float)safex / (float)safey;
		float deviceAspect = 9f / 16f;
		float promenaAspekt = (safeAspect / deviceAspect);
	}



	IEnumerator FadeOut(int broj)
	{
		// Twenty steps of 0.04 s and 0.05 volume take a source from 1 to 0 in 0.8 s, skipping
		// steps while it is the newest note.
		for(int i=0;i<20;i++)
		{
			if(broj!=pustenaNota)
			{
				Note[broj].volume -= 0.05f;
			}
			yield return new WaitForSeconds(0.04f);


		}
	}

	public void PustiNotu(int nota)
	{
		Debug.Log("Nota je: " + nota);
		// For example, nota 6 gives pomIndex 5, column x 1 and row y 1, so the sound index is 1*4
		// + (3-1) = 6; nota 1 gives 3.
		int pomIndex = nota - 1;
		int x = pomIndex%4;
		int y = pomIndex/4;

		int indexZvuka = x*4 + (3-y);


		// Stop then Play restarts the clip from the beginning at full volume, even if it was still
		// sounding.
		Note[indexZvuka].Stop();
		Note[indexZvuka].volume = 1;
		Note[indexZvuka].Play();

		pustenaNota = indexZvuka;

		for(int i=0;i<Note.Length;i++)
		{
			if(Note[i].isPlaying && indexZvuka!=i)
			{
				StartCoroutine("FadeOut",i);
			}
		}

		Debug.Log("PustaNotu: " + indexZvuka);

     
		// The string animator is picked by column x, so the four notes in a column share one
		// string.
		ziceAnimatori[x].SetTrigger("OkiniZicu");

		// Restarting CekajAnim makes its 2.2 s wait count from the latest note.
		StopCoroutine("CekajAnim");
		StartCoroutine("CekajAnim");

		parLevo.startColor = gradientPar.Evaluate(Random.Range(0.0f,1.0f));
		parDesno.startColor = gradientPar.Evaluate(Random.Range(0.0f,1.0f));

		parLevo.Emit(1);
		parDesno.Emit(1);


		if(tipSviranja == TipSviranja.StaDaSeSvira)
		{
			//za deo kad se nota pusti kad se pokazuje nism, samo zasvetli u tamno plavo
			if(OnemoguciKlik)
			{
				ZasvetliNotu(nota);
			}
			else  //Ovde provera da li je to ta nota da zasvetli
			{
				ProveriTrenutnuNotu(nota);
			}
				


		}
	}

	void ZasvetliNotu(int nota)
	{
		efektiNote[nota-1].SetActive(true);
	}

	void ProveriTrenutnuNotu(int nota)
	{
		if(nota==listaIntova[trenutnaNota])
		{
			Debug.Log("SveJeOk: " + trenutnaNota);
			// On the last note the sequence grows, coins are added via the parent and a new,
			// longer demo starts; that demo resets trenutnaNota to 0 when it ends.
			if(trenutnaNota==brojNota-1)
			{
				Debug.Log("Gotova cela sekvenca");
				brojNota++;
				transform.parent.SendMessage("DodajNovcice");
				pogodakGame.SetActive(true);
				StartCoroutine("PokazivanjeStaDaSeSvira");
			}
			trenutnaNota++;
		}
		else
		{
			Debug.Log("GreskaPriSviranju: " + trenutnaNota);

			// A wrong note shows the error object and starts a new random demo of the same length.
			greskaGame.SetActive(true);
			StartCoroutine("PokazivanjeStaDaSeSvira");

		}
	}

	IEnumerator CekajAnim()
	{
		AvatarAnim.StopPlayback();
		yield return new WaitForSeconds(2.2f);
		AvatarAnim.StartPlayback();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}

		//slikaj test:
		if(Input.GetKeyUp(KeyCode.C))
		{
			kojiZvuk.PustiZvuk(2);
			Slikaj();
		}

		for(int i=0;i<Input.touchCount;i++)
		{
			Touch t = Input.GetTouch(i);
			int id = t.fingerId;

			pomTouches[i] = id;

			if(Input.GetTouch(i).phase == TouchPhase.Began && !OnemoguciKlik)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					// Each frame, a touch on a note adds 2 dB; no touches take away 1 dB per
					// frame.
					jacinaZvuka+=2.0f;
					// Substring(4) drops the first four characters of the name, so Nota12 gives
					// 12.
					int nota = int.Parse(rez.Substring(4));
					// Remembering the note per finger lets a Moved touch play only when it slides
					// onto a different note.
					pomNote[id] = nota;
					PustiNotu(nota);
				}
				else if(rez=="CloseSviranjeDuggme")
				{
					AnimacijaDugmeta(rez,0); // animacija za efekat da postoji dugme i stvarno je pritisnuto
					kojiZvuk.PustiZvuk(0);
					Debug.Log("klik na close");
					kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
				}
				else if(rez=="ScreenshotDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(2);
					Slikaj();
				}
				else if(rez=="CoinsHolderDugme")
				{
					AnimacijaDugmeta(rez,0);
					kojiZvuk.PustiZvuk(0);
					shopIzSobeSviranje = true;
					kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
				}
				else if(rez=="PonoviDugme")
				{
					StopCoroutine("PokazivanjeStaDaSeSvira");
					StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
					StartCoroutine("PokazivanjeStaDaSeSviraPonovo");
				}

			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved  && !OnemoguciKlik)
			{
				
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					jacinaZvuka+=2.0f;
					int nota = int.Parse(rez.Substring(4));
					if(pomNote[id]!=nota)
					{
						pomNote[id] = nota;
						PustiNotu(nota);
					}
					
				}
				// Clears the pressed look of the button stored in pom, whatever this touch is over
				// now.
				AnimacijaDugmeta(rez,1);
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Stationary && !OnemoguciKlik) //Stationary
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					jacinaZvuka+=2.0f;
				}
			
			}


		}
		if(Input.touchCount == 0)
		{
			// From 0 dB, thirty touch-free frames bring the volume back to -30.
			jacinaZvuka--;
			for(int i= 0;i<10;i++)
			{
				pomNote[i] = -1;
				pomTouches[i] = -2;
				pomZaPrepisivanje[i] = -3;
			}
		}
		
		jacinaZvuka = Mathf.Clamp(jacinaZvuka,-30,0);
		// The clamped value goes to the mixer parameter ViolinaVolume every frame.
		mixer.SetFloat("ViolinaVolume",jacinaZvuka);

		//ovde za svaki dodatni touch id setujes na -2 ako ne postoji
		for(int i=Input.touchCount ; i<10 ; i++)
		{
			pomTouches[i] = -2;
		}

		//ovo resetuje da svi budu -3
		for(int i= 0;i<10;i++)
		{
			pomZaPrepisivanje[i] = -3;
		}

		//u tih npr 2 koji su true dodaj mu vrednost na 11
		for(int i=0;i<Input.touchCount;i++)
		{
			// Marks each active fingerId; the next loop clears the remembered note of every
			// unmarked id, so a lifted finger retriggers its note on the next touch.
			pomZaPrepisivanje[pomTouches[i]] = 11;
		}

		//svi oni cija je vrednost manja od 0 u glavnom statu isprazni ih stavi na -1
		for(int i= 0;i<10;i++)
		{
			if(pomZaPrepisivanje[i] < 0)
			{
				pomNote[i] = -1;
			}
		}


		
		if(Input.GetKeyUp(KeyCode.A))
		{
			StopCoroutine("PokazivanjeStaDaSeSvira");
			StartCoroutine("PokazivanjeStaDaSeSvira");
		}
		if(Input.GetKeyUp(KeyCode.S))
		{
			StopCoroutine("PokazivanjeStaDaSeSvira");
			StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
			StartCoroutine("PokazivanjeStaDaSeSviraPonovo");
		}


	}

	public void Slikaj()
	{
		if(mozeSlika)
		{
			// ScreenShot sets the guard back at its end, so only one capture runs at a time.
			mozeSlika = false;
   			StartCoroutine("ScreenShot");
		}
		
    }

    IEnumerator ScreenShot()
    {
        yield return new WaitForEndOfFrame();
		int brojka;
		if(PlayerPrefs.HasKey("brojka"))
		{
			brojka = PlayerPrefs.GetInt("brojka");
		}
		else
		{
			brojka = 0;
		}
		brojka ++;
		UgasiObjekat.SetActive(false);
		

		// Skips numbers whose file exists; a counter of 3 with Photo03.png present becomes 4.
		while(System.IO.File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png"))
		{
			brojka ++;
		}

		PlayerPrefs.SetInt("brojka",brojka);

		putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
		Debug.Log(putanja);

		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();

		if(UnityEngine.Screen.width < 800)
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png",1);
		}
		else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png",1);
		}

		// Polls every two frames until the file appears at putanja; nothing after this runs before
		// then.
		while (!(System.IO.File.Exists(putanja)))
		{
			yield return null;
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);
		string put = string.Empty;
		put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";

		// Passes the new file's path to the Komunikacija object, if one is found.
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put);
		}
		
		UgasiObjekat.SetActive(true);
		Texture2D tex = null;
		if (System.IO.File.Exists(put))
		{    
			byte[] fileData;    
			fileData = System.IO.File.ReadAllBytes(put);
			
			tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
          
            tex.LoadImage(fileData);
            int sirina = tex.width;
            
            int visina = tex.height;
            float odnos = (float)sirina/(float)visina;
            ScreenShotKontroler.odnosShareSlika = odnos;
            Debug.Log("odnos : " + odnos);
            // The preview keeps the capture's aspect: 1080×1920 gives odnos 0.5625, a width of
            // 3.375 for a height of 6.
            slika.transform.localScale=new Vector3(6f*odnos,6f,0.1f);
            SlikanaSlika1.mainTexture = tex;        
			
		}
		mozeSlika = true;
		shareSlikeEkran.SetActive(true);
		transform.parent.gameObject.SetActive(false);

	}	

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HudCamera ray, or an
	/// empty string, which matches no handled name.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}	

	/// <summary>
	/// An on value of 0 stores arg in pom and sets dugmePritisnuto; any other value clears it on
	/// the object stored by the last press.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		//on = 1 boolu treba dati da se iskljuci animacija pritiska 
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
}
