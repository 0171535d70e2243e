/*
 * Controls the player's fish. A tap gives an upward impulse. Each wall bounce reverses horizontal
 * speed, raises the score, tells Prepreke how many spikes the far wall gets and schedules a coin
 * on that side. Touching Prep1 or Quad leads to Krajigre, which either offers one revive through
 * the rewarded-video screen or ends the run, saving score and coins in PlayerPrefs. The static
 * KrajIgre flag is the shared game-over state read by the input, collision, coin and pause paths.
 */
using UnityEngine;
using System.Collections;

public class KontrolaRibe : MonoBehaviour {
	public AudioSource dugme;
	public AudioSource ZidZvuk;
	public AudioSource TapZvuk;
	public AudioSource BombonicaZvuk;
	public AudioSource GameOverZvuk;

	public GameObject Prepreke;
	public GameObject[] mehurici;

	public Transform rep;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it to false.
	/// </summary>
	public static bool KrajIgre = false;
	public Camera glavnaKamera;
	
	/// <summary>
	/// Horizontal speed. The obstacle setup resets its sign on every bounce, as traced in
	/// OnCollisionEnter.
	/// </summary>
	private float brzXosa;
	private float brzYosa;
	private bool pocniIgru; 
	
	public Animator anim;
	public TextMesh ProgressTxt;
	private int score;
	private int progress;
	
	public GameObject pomoc;
	private int koliko;
	private bool izgubio;
	private bool okrenutLevo;
	private GameObject kojiMehuric;
	public GameObject tekstposleSkupljenogNovcica;
	private string rez=string.Empty;

	private bool pokreniRibuKadOdigra=true;
	/// <summary>
	/// Blocks a second coin pickup until the text from the previous pickup is removed, about 1.2 s
	/// later.
	/// </summary>
	private bool uzmiNovcic=true;

	/// <summary>
	/// Allows one revive offer per run. The jednomUpaliKrajIgre flag below allows one pass through
	/// Krajigre until a watched video re-arms it.
	/// </summary>
	private bool jednomUpaliReviev= true;
	private bool jednomUpaliKrajIgre = true;
	private Vector3 zadnjaPozNovcica;

	private Komunikacija kom;

	public GameObject revievKolajder;
	public GameObject Objashnjenje;
	public GameObject pauzaGame;
	public GameObject HUD;
	public GameObject revievEkran;
	public GameObject KrajEkran;
	public TextMesh Score;
	public TextMesh HighScore;
	public TextMesh brojCoina;
	public TextMesh brojCoinaKraj;
	
	private int brojSkupljenih;
	
	private string pom=string.Empty;
	
	
	// Use this for initialization
	void Awake () {
		int pomKlip = 0;
		// Sets gravity for all physics in the scene, not just this body.
		Physics.gravity = new Vector3 (0,-12f,0);
		PodesiIzaRibe ();
	}
	
	void Start()
	{
		if(GameObject.Find("Komunikacija"))
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
		KrajIgre = false;
		ProgressTxt.text = progress.ToString ();
		brzXosa = 3;
		brzYosa = 5.0f;
		// The fish hangs in place until the first tap makes the body non-kinematic.
		GetComponent<Rigidbody>().isKinematic = true;
		anim.SetBool ("Idle",true);
		okrenutLevo = false;

		if (GameObject.Find ("Komunikacija") != null) {
						kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
				}
	}
	
	public void PodesiIzaRibe()
	{
		int izabranaRibica = PlayerPrefs.GetInt ("kojaRibicaIzabrana");
		// mehurici must hold at least three prefabs.
		kojiMehuric = mehurici [2];
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
						// rez keeps the name hit on press, so the release can check that the same
						// object was hit.
						rez = RaycastFunct (Input.mousePosition);
						AnimacijaDugmeta (rez,0);
						if (rez == "RevivekKolajder") 
						{
								Debug.Log("RevivekKolajder");
								revievKolajder.SetActive(false);
								PodesiPrviPutNakonReviev ();
						} else if (rez == string.Empty || rez.Contains ("dole") || rez.Contains ("Quad") || rez.Contains ("levo") || rez.Contains ("desno") || rez.Contains ("Pomoc(Clone)")) {
								if (!KrajIgre && pocniIgru) {
										TapZvuk.Play ();
										anim.SetBool ("Idle", false);
										// Vertical speed is cleared before the impulse, so every
										// flap gives the same lift of brzYosa 5 whatever the fall
										// speed. The x speed is kept.
										GetComponent<Rigidbody> ().velocity = new Vector3 (GetComponent<Rigidbody> ().velocity.x, 0.0f, 0.0f);
										GetComponent<Rigidbody> ().AddForce (new Vector3 (0, brzYosa, 0), ForceMode.Impulse);
										// Bubbles spawn only when DestroyEffect.emituj is set,
										// which happens when a DestroyEffect object is disabled.
										if (DestroyEffect.emituj) {
												Trag ();
										}
								} else if (!pocniIgru ) {
					HUD.SetActive(true);
					PodesiPrviPut();
					Objashnjenje.SetActive(false);
								}
						}
				}
		if (Input.GetMouseButtonUp (0)) {
						if (rez != string.Empty) {
								string rez2 = RaycastFunct (Input.mousePosition);
								// Pause fires only when both press and release hit PauzaDugme, so
								// sliding off the button cancels it.
								if (rez == rez2 && !KrajIgre && rez2 == "PauzaDugme") {
										dugme.Play ();
					pauzaGame.SetActive(true);
					HUD.SetActive(false);
					Time.timeScale = 0f;
			}
			
			
		}
			// Runs on every release to clear the pressed state that the press set.
			AnimacijaDugmeta (rez,1);
		}
	}

	void Trag()
	{
		// Spawns the first of three tail bubbles, 0.1 s apart, scaled 0.6, 0.9 and 1.2 times the
		// prefab and each pushed along +z.
		GameObject a = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity) as GameObject;
		a.transform.localScale = 0.6f * a.transform.localScale;
		a.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);
		StartCoroutine (drugi ());
	}

	IEnumerator drugi()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject mehur1 = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity) as GameObject;
		mehur1.transform.localScale = 0.9f * mehur1.transform.localScale;
		mehur1.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);
		StartCoroutine (treci ());
		}

	IEnumerator treci()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject mehur2 = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity) as GameObject;
		mehur2.transform.localScale = 1.2f * mehur2.transform.localScale;
		mehur2.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);
	}


	public void PodesiPrviPutNakonReviev()
	{
		// Resumes after a revive with the facing the fish had when it died. The velocity is
		// (brzXosa,0,0), with the sign left by the last bounce.
		Objashnjenje.SetActive(false);

		KrajIgre = false;
		izgubio = false;
		pocniIgru = true; 

		
		GetComponent<Rigidbody> ().isKinematic = false;
		if (!okrenutLevo) {
			GetComponent<Rigidbody>().velocity = new Vector3 (brzXosa, 0, 0); 
		} else {
			GetComponent<Rigidbody>().velocity = new Vector3 (brzXosa,0,0); 
		}
		anim.speed = 0.8f;
		anim.SetBool("pticaLevo",!okrenutLevo);
		Trag ();
	}



	public void PodesiPrviPut()
	{
		izgubio = false;
		pocniIgru = true; 
		
		GetComponent<Rigidbody> ().isKinematic = false;
		GetComponent<Rigidbody>().velocity = new Vector3 (brzXosa,0,0); 
		anim.speed = 0.8f;
		anim.SetBool("pticaLevo",true);
		Trag ();
	}
	
	public void PokreniIgraca()
	{
		// Asks Dijalozi for dialog 3 and starts movement with a rightward impulse; does nothing
		// once the game is over.
		if (!KrajIgre) {
						int pomkozna = 3;
						if (GameObject.Find ("Dijalozi")) {
								GameObject.Find ("Dijalozi").SendMessage ("KojiDijalog", pomkozna);
						}
						
						GetComponent<Rigidbody> ().isKinematic = false;
						GetComponent<Rigidbody> ().AddForce (new Vector3 (brzXosa, 1, 0), ForceMode.Impulse);
						anim.speed = 0.8f;
						anim.SetBool ("pticaLevo", true);
						Trag ();
				} else if (!KrajIgre) {
						GetComponent<Rigidbody> ().velocity = new Vector3 (0.0f, 0.0f, 0.0f);
						GetComponent<Rigidbody> ().AddForce (new Vector3 (brzXosa, brzYosa, 0), ForceMode.Impulse);
						if (DestroyEffect.emituj) {
								Trag ();
						}
				}
	}

	
	void RasporediPomociLevo() 
	{
		StartCoroutine (pomocLevoPrikazi ());
		
	}
	
	IEnumerator pomocLevoPrikazi()
	{
		// After 0.3 s, places a coin near the left wall, with x between -1.9 and -1.5 and y
		// between -2.5 and 3.5. It does so only if no coin exists and the game is running, so at
		// most one coin is ever in the scene.
		yield return new WaitForSeconds(0.3f);
		if(GameObject.Find("Pomoc(Clone)") == null )
		{
			if(!KrajIgre)
			{
				float pomXLevo = -1.9f;
				float pomXDesno = -1.5f;
				float pomYGore = 3.5f;
				float pomYDole = 2.5f;
				
				float xposPomoc = Random.Range(pomXLevo,pomXDesno);
				float yposPomoc = Random.Range (-pomYDole,pomYGore);
				
				GameObject pom = Instantiate(pomoc,new Vector3(xposPomoc,yposPomoc,0),Quaternion.identity) as GameObject;
				// The position is kept so the pickup text appears where the coin was, even after
				// the coin is destroyed.
				zadnjaPozNovcica = pom.transform.position;
			}
		}

	}
	
	void RasporediPomociDesno() 
	{
		StartCoroutine (pomocDesnoPrikazi ());
	}
	
	IEnumerator pomocDesnoPrikazi()
	{
		yield return new WaitForSeconds(0.3f);
		if(GameObject.Find("Pomoc(Clone)") == null )
		{
			if(!KrajIgre)
			{
				float pomXLevo = 1.9f;
				float pomXDesno = 1.5f;
				float pomYGore = 3.5f;
				float pomYDole = 2.5f;
				
				float xposPomoc = Random.Range(pomXLevo,pomXDesno);
				float yposPomoc = Random.Range (-pomYDole,pomYGore);
				
				GameObject pom = Instantiate(pomoc,new Vector3(xposPomoc,yposPomoc,0),Quaternion.identity) as GameObject;
				zadnjaPozNovcica = pom.transform.position;
			}
		}
		
	}

	void PodesiPomociIScore ()
	{
		// Stores this run under trenutniSkor and raises the best under score only when it is
		// beaten; best 12 with a run of 15 stores 15. The best score shown is also reported to
		// Komunikacija.
		int dosadasnjiScore = PlayerPrefs.GetInt ("score");

		PlayerPrefs.SetInt ("trenutniSkor",progress);
		Score.text = progress.ToString ();
		if (progress > dosadasnjiScore) {
				PlayerPrefs.SetInt ("score",progress);	
				HighScore.text = progress.ToString ();
				
		if(GameObject.Find("Komunikacija"))
			GameObject.Find("Komunikacija").SendMessage("ScoreZaSpikes",progress);
		
		} else {
				HighScore.text = dosadasnjiScore.ToString ();
			
		if(GameObject.Find("Komunikacija"))
			GameObject.Find("Komunikacija").SendMessage("ScoreZaSpikes",dosadasnjiScore);
			
			}
	}

	public void OdgledaoVideoSpikes()
	{
		// Runs after the rewarded video. It shows the revive collider, whose tap resumes play, and
		// re-arms Krajigre for the next death.
		revievEkran.SetActive (false);
		revievKolajder.SetActive (true);
		Objashnjenje.SetActive (true);
		HUD.SetActive (true);
		jednomUpaliKrajIgre = true;
	}

	void Krajigre()
	{
		// This flag turns repeated calls during one death, such as the two Quad checks, into a
		// single pass.
		if (jednomUpaliKrajIgre) {
						jednomUpaliKrajIgre = false;
						if (GameObject.Find ("Komunikacija"))
								GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame", "minigames");
						// The revive is offered at most once per run, only when a video ad is
						// flagged available and the KupioIgru key is absent.
						if (Komunikacija.imaVideoReklame && jednomUpaliReviev && !PlayerPrefs.HasKey ("KupioIgru")) {
				
								jednomUpaliReviev = false;
				
								HUD.SetActive (false);
								GetComponent<Rigidbody> ().isKinematic = true;
								// Freezes the body at a fixed point so play resumes from there
								// after the revive.
								transform.position = new Vector3 (0f, 1.935034f, 0f);
								revievEkran.SetActive (true);
						} else {
								if (!KrajIgre) {
										brojCoinaKraj.text = brojSkupljenih.ToString ();
										HUD.SetActive (false);
										GameOverZvuk.Play ();
										if (GameObject.Find ("Pomoc(Clone)") != null) {
												Destroy (GameObject.Find ("Pomoc(Clone)"));
										}
					
										KrajIgre = true;
										anim.SetBool ("smrt", true);
										PodesiPomociIScore ();
										StartCoroutine (UgasiAnimaciju ());
										KrajEkran.SetActive (true);

										// Adds this run's coins to the saved total; 40 saved plus
										// 3 collected stores 43.
										int snimljeniNovciceZaIgranje = PlayerPrefs.GetInt ("brojKoina");
										int noviSnimljeniNovciceZaIgranje = snimljeniNovciceZaIgranje + brojSkupljenih;
										PlayerPrefs.SetInt ("brojKoina", noviSnimljeniNovciceZaIgranje);
								}
						}
				}
	}
	
	public void PoginuoSigurnoSpikes()
	{
		// Ends the run without a revive offer. It does the same screen and save work as the ending
		// branch of Krajigre, and also hides the revive screen.
		if(!KrajIgre)
		{
			revievEkran.SetActive(false);
			HUD.SetActive(false);
			brojCoinaKraj.text = brojSkupljenih.ToString();
			HUD.SetActive(false);
			GameOverZvuk.Play();
			if(GameObject.Find("Pomoc(Clone)") != null)
			{
				Destroy(GameObject.Find("Pomoc(Clone)"));
			}
			
			KrajIgre = true;
			anim.SetBool("smrt",true);
			PodesiPomociIScore();
			StartCoroutine(UgasiAnimaciju());
			KrajEkran.SetActive(true);
			int snimljeniNovciceZaIgranje = PlayerPrefs.GetInt("brojKoina");
			int noviSnimljeniNovciceZaIgranje = snimljeniNovciceZaIgranje + brojSkupljenih;
			PlayerPrefs.SetInt("brojKoina",noviSnimljeniNovciceZaIgranje);
		}
	}
	
	
	IEnumerator UgasiAnimaciju()
	{
		yield return new WaitForSeconds(1.5f);
		// Once the death animation has had 1.5 s, the collider is switched off so the fish stops
		// colliding.
		GetComponent<CapsuleCollider>().enabled = false;
		int sta = 1;
	}
	IEnumerator UgasiAnimacijuDuela()
	{
		yield return new WaitForSeconds(1.5f);
		GetComponent<CapsuleCollider>().enabled = false;
	}

	void OnCollisionEnter(Collision col)
	{
		// Each bounce negates brzXosa. After desno sets it to -3, hitting levo gives +3, and
		// PodesiPreprekeLevo then sets +3, so the next desno hit gives -3. The speed picked at one
		// bounce applies at the next one.
		if (col.gameObject.name == "levo" && !KrajIgre) {
						ZidZvuk.Play ();
						anim.SetBool ("pticaLevo", true);
						okrenutLevo = false;
						// Below y = -2 the bounce lifts twice as hard, 2 instead of 1.
						if (transform.position.y < -2.0f) {
								GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, 2.0f, 0);
						} else {
								GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, 1.0f, 0.0f);
						}
						// Sets up spikes on the far wall and schedules a coin on that side.
						PodesiPreprekeLevo ();
						RasporediPomociDesno ();
						progress++;

			ProgressTxt.text = progress.ToString ();

						// On every fifth point, such as 5, 10 or 15, the camera is asked to change
						// the background colour.
						if (progress % 5 == 0) {
								glavnaKamera.SendMessage ("PromeniBojuPozadine", progress);
			
						}
				}
		
		if (col.gameObject.name == "desno" && !KrajIgre) {
						ZidZvuk.Play ();
						progress++;
						
						anim.SetBool ("pticaLevo", false);
						okrenutLevo = true;
						if (transform.position.y < -2.0f) {
								GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, 2.0f, 0);
						} else {
								GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, 1.0f, 0.0f);
						}
						PodesiPreprekeDesno ();
						RasporediPomociLevo ();
						ProgressTxt.text = progress.ToString ();
			
						if (progress % 5 == 0) {
								glavnaKamera.SendMessage ("PromeniBojuPozadine", progress);
			
						}
				}

		if (col.gameObject.name == "Prep1") 
		{
			// Knocks the fish back before the run ends.
			GetComponent<Rigidbody>().AddForce(new Vector3 (-brzXosa * 2f, brzYosa,0), ForceMode.Impulse);
			
			Krajigre();
		}
		
		if (col.gameObject.name == "Quad") 
		{
			Krajigre();
		}

		if (col.gameObject.name == "Quad") 
		{
			
			Krajigre();
			GetComponent<Rigidbody>().AddForce(new Vector3 (-brzXosa * 2f, brzYosa * 1.4f,0), ForceMode.Impulse);

		}
	}
	


	void PodesiPreprekeDesno()
	{
				// Spike count and speed grow with the score. Random.Range(int,int) excludes the
				// max, so (2,3) is always 2 and (5,7) gives 5 or 6. At progress 40 this gives 7
				// spikes and speed -3.5.
				if (progress <= 1) {
						koliko = 1;
						brzXosa = -3.0f;
				} else if (progress <= 5) {
						koliko = Random.Range (2, 3);
						brzXosa = -3.0f;
				} else if (progress <= 10) {
						koliko = Random.Range (3, 4);
						brzXosa = -3.0f;
				} else if (progress <= 15) {
						koliko = Random.Range (4, 5);
						brzXosa = -3.0f;
				} else if (progress <= 25) {
						koliko = Random.Range (5, 7);
						brzXosa = -3.0f;
				} else if (progress <= 30) {
						koliko = Random.Range (6, 7);
						brzXosa = -3.25f;
				} else if (progress <= 50) {
						koliko = Random.Range (7, 8);
						brzXosa = -3.5f;
				} else if (progress <= 75) {
						koliko = Random.Range (8, 9);
						brzXosa = -3.75f;
				} else if (progress > 75) {
						koliko = Random.Range (8, 9);
						brzXosa = -4.0f;
				}
				// This runs after the desno bounce and fills the left wall.
				Prepreke.SendMessage ("kolikoPreprekaLevo", koliko);
		}

	void PodesiPreprekeLevo()
	{
		if (progress <= 1) {
			koliko = 1;
			brzXosa = 3.0f;
		} else if (progress <= 5) {
			koliko = Random.Range (2, 3);
			brzXosa = 3.0f;
		} else if (progress <= 10) {
			koliko = Random.Range (3, 4);
			brzXosa = 3.0f;
		} else if (progress <= 15) {
			koliko = Random.Range (4, 5);
			brzXosa = 3.0f;
		} else if (progress <= 25) {
			koliko = Random.Range (5, 7);
			brzXosa = 3.0f;
		} else if (progress <= 30) {
			koliko = Random.Range (6, 7);
			brzXosa = 3.25f;
		} else if (progress <= 50) {
			koliko = Random.Range (7, 8);
			brzXosa = 3.5f;
		} else if (progress <= 75) {
			koliko = Random.Range (8, 9);
			brzXosa = 3.75f;
		} else if (progress > 75) {
			koliko = Random.Range (8, 9);
			brzXosa = 4.0f;
		}
		// This runs after the levo bounce and fills the right wall.
		Prepreke.SendMessage ("kolikoPreprekaDesno", koliko);
		}

	void OnTriggerEnter(Collider other)
	{
		// uzmiNovcic stops one coin from being counted twice while it fades.
		if (other.gameObject.name == "Pomoc(Clone)" && uzmiNovcic) {
						
						BombonicaZvuk.Play ();

						uzmiNovcic = false;
						other.GetComponent<Animation> ().Play ("novcicFadeout");
						
						brojSkupljenih++;
						brojCoina.text =  brojSkupljenih.ToString ();
			brojCoinaKraj.text = brojSkupljenih.ToString ();
			
						StartCoroutine (unistiNovcic ());
				}

	}
	
	IEnumerator unistiNovcic()
	{
		yield return new WaitForSeconds(0.2f);
		// The coin is found by its clone name, so only one coin instance is expected.
		Destroy (GameObject.Find ("Pomoc(Clone)"));
		UpaliAnimacijuTekst ();
	}

	void UpaliAnimacijuTekst()
	{
		Instantiate (tekstposleSkupljenogNovcica, new Vector3 (zadnjaPozNovcica.x,zadnjaPozNovcica.y,zadnjaPozNovcica.z), transform.rotation);
		StartCoroutine (unistiTekst ());
	}

	IEnumerator unistiTekst()
	{
		yield return new WaitForSeconds(1);
		Destroy (GameObject.Find ("Tekst(Clone)"));
		// Pickup is allowed again only here, 1.2 s after the touch.
		uzmiNovcic = true;
	}

	void OnApplicationPause(bool pause) {
				// If the app goes to the background during a run and neither revive screen is
				// showing, the pause screen opens and time stops.
				if (pause && !KrajIgre && !revievEkran.activeInHierarchy && !revievKolajder.activeInHierarchy) {

						Objashnjenje.SetActive (false);
						HUD.SetActive (false);
						pauzaGame.SetActive (true);
						Time.timeScale = 0f;
				}
		}

	void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0) {
						// The pressed name is kept in pom so the release clears the same button
						// even if the finger has moved.
						pom = arg;
						if (GameObject.Find (pom) != null)
								if (GameObject.Find (pom).GetComponent<Animator> () != null)
										GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				} else {
						if (GameObject.Find (pom) != null)
								if (GameObject.Find (pom).GetComponent<Animator> () != null)
										GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
	}

	string RaycastFunct(Vector3 tach)
	{
		string ime = string.Empty;
		RaycastHit hit;
		// Casts a ray from the main camera through the touch point, up to 30 units. It returns the
		// name of the first thing hit, or an empty string.
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hit,30)) {
			ime = hit.transform.name;
		}
		return ime;
	}
}
