/*
 * Runs one round of a tap-the-zombie mini game: it switches between start, gameplay, pause and end
 * screens, turns touches into hits on children of holderZombija, and counts kills, misses and
 * coins. When the game ends it saves the best score and the coin total to PlayerPrefs. Zombie
 * scripts report misses back by SendMessage to PodesiBrojPromasaja, and they read the static
 * upaljenaPauza to stop moving. A restart reloads the scene, so instance counters start fresh,
 * while the static restartujem carries over and tells the new Start to skip the start screen.
 */
using UnityEngine;
using System.Collections;

public class glavnaKontrola : MonoBehaviour
{
	public KontrolaZvukaSmash pustiZvuk;
	
	public GameObject[] srca;
	public Transform holderZombija;
	public GameObject gameplayEkran;
	public GameObject pauzaEkran;
	public GameObject pocetniEkran;
	public GameObject krajEkran;
	
	/// <summary>
	/// Static so other scripts can read it; while it is true, touches no longer hit zombies.
	/// </summary>
	public static bool KrajIgre=false;
	
	private int brojaUbistva;
	private int brojaPromasaja;
	private int resetVrednost;
	private int brojNovcica;
	
	public TextMesh brojUbistvaTXT;
	public TextMesh brojCoinaTXT;
	public TextMesh vrednostScoreTXT;
	public TextMesh trenutnavrednostScoreTXT;
	public TextMesh BrojSakupljenihNovcicaTXT; 
	public static bool upaljenaPauza;
	 public static bool aktivanPocetniEkran;
	 public static bool aktivanKrajEkran;
	
	/// <summary>
	/// Static so it survives the scene reload in Restartuj; PodesiNaPocetku reads it and clears it.
	/// </summary>
	static bool restartujem;
	
	public int KojaIgrica=0;

	private string rez;

	public GameObject Loader;

	private Komunikacija kom;
	
	void Start ()
	{
		// Time.timeScale is global and pause sets it to 0, so it is restored here for the fresh
		// scene.
		Time.timeScale = 1;
		gameplayEkran.SetActive(false);
		pauzaEkran.SetActive(false);
		pocetniEkran.SetActive(false);
		krajEkran.SetActive(false);
		
		PodesiNaPocetku();

		upalioKraj = false;

		if(GameObject.Find("Komunikacija"))
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}
	
	void PodesiNaPocetku()
	{
		// The first load shows the start screen; after Restartuj the game goes straight to
		// gameplay.
		if(!restartujem)
		{	
			pocetniEkran.SetActive(true);
			aktivanPocetniEkran=true;
		}
		else
		{
			restartujem=false;
			gameplayEkran.SetActive(true);
		}
		
		upaljenaPauza=false;
		KrajIgre=false;
		aktivanKrajEkran=false;
		
		brojaUbistva =resetVrednost;
		brojaPromasaja =resetVrednost;
			
		brojUbistvaTXT.text=resetVrednost.ToString();
		brojCoinaTXT.text=resetVrednost.ToString();
		vrednostScoreTXT.text=resetVrednost.ToString();
		trenutnavrednostScoreTXT.text=resetVrednost.ToString();
	}
	
	/// <summary>
	/// Called for each tapped zombie with its object name; the name picks the sound and the coin
	/// reward, and a "ZombiPropus" name ends the game instead.
	/// </summary>
	void PodesiBrojUbisva(string arg)
	{
		brojaUbistva++;
		brojUbistvaTXT.text=brojaUbistva.ToString();
		
		
		if(arg.Contains("ZombiPropus"))
		{
			StartCoroutine("upalikrajekran");
		}
		else if(arg.Contains("ZombiDuploJ"))
		{
			pustiZvuk.PustiZvuk(3);
		}
		else if(arg=="ZombiObican5"||arg=="ZombiCikCak16"||arg=="ZombiObican59"||arg=="ZombiObican70"||arg=="ZombiObican36"||arg=="ZombiObican31"||arg=="ZombiCikCak44"||arg=="ZombiObican65"||arg=="ZombiObican80"||arg=="ZombiObican72")
		{
			pustiZvuk.ZaustaviLoop(6);
			pustiZvuk.PustiZvuk(6);
		}
		else
		{
			pustiZvuk.PustiZvuk(0);
		}
		
		// Coin tiers: 1 for the first five names, 2 for the next three and 3 for the last two; for
		// example "ZombiObican31" adds 2.
		if(arg=="ZombiObican5"||arg=="ZombiCikCak16"||arg=="ZombiObican59"||arg=="ZombiObican70"||arg=="ZombiObican36")
		{
			StartCoroutine(DodajNovcice(1));
		}
		else if(arg=="ZombiObican31"||arg=="ZombiCikCak44"||arg=="ZombiObican65")
		{
			StartCoroutine(DodajNovcice(2));
		}
		else if(arg=="ZombiObican80"||arg=="ZombiObican72")
		{
			StartCoroutine(DodajNovcice(3));
		}		
	}
	
	/// <summary>
	/// Adds the coins after half a second of scaled time, so the count stalls while the game is
	/// paused.
	/// </summary>
	IEnumerator DodajNovcice(int arg)
	{
		yield return new WaitForSeconds(0.5f);
		brojNovcica+=arg;
		brojCoinaTXT.text=brojNovcica.ToString();
	}
	
	/// <summary>
	/// Runs for each zombie that passes the bottom blocker; only the first five misses change the
	/// hearts.
	/// </summary>
	public void PodesiBrojPromasaja()
	{
		brojaPromasaja++;

		

		if(brojaPromasaja<=5)
		{
			// On the third miss, the loop plays "srca" on hearts 0, 1 and 2, and
			// UgasiPosleAnimacije hides the same range after 0.35 s.
			for(int i=0; i<brojaPromasaja;i++)
			{
				srca[i].GetComponent<Animation>().Play("srca");
				StartCoroutine("UgasiPosleAnimacije",brojaPromasaja);
			}

			pustiZvuk.PustiZvuk(1);
		}
		

	}
	
	IEnumerator UgasiPosleAnimacije(int arg)
	{
		yield return new WaitForSeconds(0.35f);
		for(int i=0; i<arg;i++)
		{
			srca[i].SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		// The fifth miss ends the game once the heart animation has had time to play.
		if(brojaPromasaja>=5)
		{
			UpaliKraj();
		}
	}
	
	IEnumerator upalikrajekran()
	{
		// Set at once so that touches stop during the 0.6 s before the end screen.
		KrajIgre=true;
		pustiZvuk.PustiZvuk(2);
		yield return new WaitForSeconds(0.6f);
		UpaliKraj();
	}
	
	bool upalioKraj;
	bool blokirajKliknaSek;

	public void UpaliKraj()
	{
		// Runs the end once per scene load, even if misses and a tapped zombie both trigger it.
		if(!upalioKraj)
		{
			// For one second after the end, Restart, Quit and Leaderboard clicks are ignored.
			blokirajKliknaSek=true;
			StartCoroutine("OdblokirajKlik");

			upalioKraj=true;
			KrajIgre=true;
			holderZombija.gameObject.SetActive(false);
			
			// The best score is stored only if this round's kills beat it; coins are added to the
			// saved total every round.
			int trenutniScore=PlayerPrefs.GetInt("Score");
			if(brojaUbistva>trenutniScore)
			{
				PlayerPrefs.SetInt("Score",brojaUbistva);
			}
			
			
			BrojSakupljenihNovcicaTXT.text=brojNovcica.ToString();
			
			int trenBrojKoina=PlayerPrefs.GetInt("brojKoina");
			
			int novBrKoina =trenBrojKoina+brojNovcica;
			
			PlayerPrefs.SetInt("brojKoina",novBrKoina);
			
			krajEkran.SetActive(true);
			aktivanKrajEkran=true;
			int vrScore=PlayerPrefs.GetInt("Score");
			vrednostScoreTXT.text=vrScore.ToString();
			trenutnavrednostScoreTXT.text=brojaUbistva.ToString();
			
			pustiZvuk.PustiZvuk(4);
			
			KontrolaEnergija.brojacPartijaMiniGames++;
			if(GameObject.Find("Komunikacija"))
			{
				GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash",vrScore);
			}
			KontrolaEnergija.odigraoMiniIgricu=true;

			if(GameObject.Find("Komunikacija"))
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgriceJellySmash");
			}

			KrajEkranRedHands.BrojSmrti++;
			
			// BrojSmrti is a static counter in another class; every second game end sends the
			// "Reklame" message after 0.8 s.
			if(KrajEkranRedHands.BrojSmrti % 2 ==0)
			{
				StartCoroutine("PustiReklame");
			}

		}
	}

	IEnumerator PustiReklame()
	{
		yield return new WaitForSeconds(0.8f);
		if(GameObject.Find("Komunikacija"))
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice_"+Application.loadedLevelName);
		}
	}

	IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(1f);
		blokirajKliknaSek=false;
	}
	
	void UpaliPauzu()
	{
		upaljenaPauza=true;
		pauzaEkran.SetActive(true);
		pustiZvuk.PauzirajPozadinskuMuziku();
		Time.timeScale = 0;
	}
	
	void UgasiPauzu()
	{
		Time.timeScale = 1;
		pustiZvuk.PustiPozadinskuMuziku();
		upaljenaPauza=false;
		pauzaEkran.SetActive(false);
	}
	
	void UpaliGamePlay()
	{
		pocetniEkran.SetActive(false);
		aktivanPocetniEkran=false;
		gameplayEkran.SetActive(true);
	}

	void Restartuj()
	{
		aktivanKrajEkran=false;
		restartujem=true;
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	void Update()
	{
		// On the start screen Escape starts play and during play it toggles pause; otherwise,
		// while a start or end flag is set, it stops the sound and shows Loader.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(pocetniEkran.activeInHierarchy)
			{
				pocetniEkran.SetActive(false);
				UpaliGamePlay();
			}
			else if(!aktivanPocetniEkran && !aktivanKrajEkran)
			{
				if(!upaljenaPauza)
				{
					UpaliPauzu();
				}
				else if(upaljenaPauza)
				{
					UgasiPauzu();
				}
			}
			else if(aktivanPocetniEkran)
			{
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}
			else if(aktivanKrajEkran)
			{
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}
		}
		
		if(Input.touchCount>0 && !KrajIgre && !upaljenaPauza)
		{
			for(int i=0; i<Input.touchCount; i++)
			{
				if(Input.touches [i].phase == TouchPhase.Began)
				{
					string arg=RaycastFunct(Input.GetTouch(i).position);
					
					if(arg.Contains("Zombi"))
					{
						string pomArg=arg;
						
						// Zombie names are an 11-character prefix plus the child index in
						// holderZombija; for example "ZombiCikCak16" gives 16, so GetChild(16) is
						// the zombie that was hit.
						arg =arg.Substring(11);
						int arg1=int.Parse(arg);
						
						holderZombija.GetChild(arg1).GetComponent<kretanjeZombija>().KlikNaZombija(pomArg);
						PodesiBrojUbisva(pomArg);
					}	
				}
			}
		}


		// A button acts only if the same object is under the pointer on both press and release;
		// press and release also drive its pressed animation.
		if (Input.GetMouseButtonDown(0))
				{
						rez=RaycastFunct(Input.mousePosition);
						AnimacijaDugmeta(rez,0);
				}
				else if(Input.GetMouseButtonUp(0))
				{
						if(rez!=string.Empty)
						{
								string rez1=RaycastFunct(Input.mousePosition);
									if(rez==rez1)
									{
											if(rez1=="RestartDugme" && !blokirajKliknaSek)
											{
												pustiZvuk.PustiZvuk(7);
												Restartuj();
											}
											else if(rez1=="StartDugme")
											{
												pustiZvuk.PustiZvuk(7);
												UpaliGamePlay();
											}
											else if(rez1=="ResumeDugme")
											{
												pustiZvuk.PustiZvuk(7);
												UgasiPauzu();
											}
											else if(rez1=="ResumeDugme1")
											{
												pustiZvuk.PustiZvuk(7);
												UgasiPauzu();
											}
											else if(rez1=="QuitDugme"&& !blokirajKliknaSek)
											{
												pustiZvuk.PustiZvuk(7);
												Time.timeScale = 1;
												pustiZvuk.ZaustaviZvuk();
												Loader.SetActive(true);
											}
											else if(rez1=="PauzaDugme")
											{
												pustiZvuk.PustiZvuk(7);
												UpaliPauzu();
											}
											else if(rez1=="LeaderboardDugme" && !blokirajKliknaSek)
											{ 
												pustiZvuk.PustiZvuk(7);
												if(GameObject.Find("GooglePlay"))
												{
													GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(0);
												}
												Debug.Log("Prikazi LeaderBoard");
											}
									}
						}
					AnimacijaDugmeta(rez,1);
				}
		
	}

	string pom=string.Empty;
	/// <summary>
	/// With on set to 0 it remembers the button name in pom and sets its pressed flag; any other
	/// value clears the flag on the remembered object.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom =arg;
			if(GameObject.Find(pom))
			{
				if(GameObject.Find(pom).GetComponent<Animator>())
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else
		{
			if(GameObject.Find(pom))
			{
				if(GameObject.Find(pom).GetComponent<Animator>())
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}

	}

	
	/// <summary>
	/// Going to the background during play opens the pause screen; on return the music is paused
	/// again if the game is still paused.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(pause==true)
		{
			if(!aktivanPocetniEkran && !aktivanKrajEkran)
			{
				UpaliPauzu();
			}
		}
		else
		{
			if(upaljenaPauza)
			{
				pustiZvuk.PauzirajPozadinskuMuziku();
			}
		}
	}

	/// <summary>
	/// Returns the name of the first object hit within 30 units, or an empty string; the added
	/// vector changes only the z of the screen point.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		RaycastHit hit;
		
		if(Physics.Raycast(ray,out hit,30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
