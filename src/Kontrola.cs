/*
 * Runs the tap-to-fly round: the first tap starts the bird's physics, and later taps push it up.
 * Timed coroutines, or outside calls to PovecajBroj, raise the score and recycle poles ahead of
 * the bird. KrajIgre handles a crash: once per run it may offer a revive screen. Otherwise it ends
 * the run the same way PoginuoSigurno does, saving the high score, adding the score to the coin
 * total in PlayerPrefs and showing the end screen. OdgledaoFlappyVideo resumes play after a
 * revive. Update reads pausing and button presses by raycasting and matching object names.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour {

	/// <summary>
	/// Upper limit on the bird's upward speed, enforced every frame in Update.
	/// </summary>
	float MaxSpeed=6;

	public AudioSource KlikZvuk;
	public AudioSource GameOverZvuk;

	public AudioSource BonusZvuk;
	public AudioSource dugme;

	public Transform KameraSve;

	public Animator Pozadina;
	public Animator Pozadina2;

	public GameObject MajmunSlika;
	bool Umro;
	string rez;
	
	public Collider MajmunCol;
	public GameObject KrajEkran;
	public GameObject[] Bandere;
	public GameObject[] Bombone;
	/// <summary>
	/// False until the first tap; a tap while false starts flight through Pocni instead of
	/// flapping, and KrajIgre clears it again when the revive screen opens.
	/// </summary>
	bool PoceoIgru;

	public GameObject Ptica;
	/// <summary>
	/// Score of the current run, which is also the number of coins added at its end.
	/// </summary>
	int Predjeni;
	public TextMesh Broj;
	public TextMesh Broj2;
	
	/// <summary>
	/// Round-robin index, 0 to 9, of the next pole that PomeriBanderu moves.
	/// </summary>
	int KojaBandera;
	int High;
	public TextMesh ScoreText;
	public TextMesh HighScoreText;

	public GameObject PauzaMeni;
	public GameObject HUD;


	/// <summary>
	/// Makes the end sequence run at most once per run.
	/// </summary>
	bool Kraj;

	public GameObject Objashnjenje;
	public TextMesh coinsWon;

	Komunikacija kom;

	/// <summary>
	/// Only ever cleared in this class, so the revive is offered at most once per run.
	/// </summary>
	bool jednomUpaliReviev=true;
	/// <summary>
	/// Lets KrajIgre act once per crash; OdgledaoFlappyVideo sets it again after a revive.
	/// </summary>
	bool jednomPozoviKrajIgre=true;
	/// <summary>
	/// Name of the button hit at press time, so the release can be matched to it.
	/// </summary>
	string pom="";

	public GameObject revievEkran;
	/// <summary>
	/// Points since the last revive; it delays pole recycling and sets how many poles a revive
	/// pushes ahead.
	/// </summary>
	int brojOdOzivljavanje;

	// Use this for initialization
	void Start () {
		
		if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
        }

		// Physics.gravity is global, so this stronger pull applies to every rigidbody in the
		// scene.
		Physics.gravity=new Vector3(0,-20,0);

		
		if(PlayerPrefs.HasKey("HighScoreFlappy"))
			High=PlayerPrefs.GetInt("HighScoreFlappy");
		else
			High=0;

		Screen.orientation=ScreenOrientation.Portrait;
		PoredjajBandere();
		
		if(GameObject.Find("Komunikacija")!=null)
        {
            kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
	}
	
	public void PoginuoSigurno() {
	  // Once Kraj is set, repeat calls do nothing, for example a No tap after the run has already
	  // ended.
	  if (!Kraj){  
		
		revievEkran.SetActive(false);

		HUD.SetActive(false);

		Kraj=true;
		GameOverZvuk.Play();
		  MajmunSlika.SetActive(false);
		Umro=true;
		// Stopping the score coroutines by name keeps points from accruing after death.
		StopCoroutine("PrvoCekanje");
		StopCoroutine("Cekanje");
		MajmunCol.enabled=false;

		if(Predjeni>High)
		{
			High=Predjeni;
			
			PlayerPrefs.SetInt("HighScoreFlappy",Predjeni);
		}

		if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy",High);
		}


		HighScoreText.text=High+"";

		ScoreText.text=Predjeni+"";

			coinsWon.text=Predjeni+"";
			Debug.Log("dodaj ovde coine: "+Predjeni);
			
			// Coins accumulate: a stored total of 40 and a score of 7 become 47.
			int broj=PlayerPrefs.GetInt("brojKoina");
			int pom=broj+Predjeni;
			PlayerPrefs.SetInt("brojKoina",pom);

			HUD.SetActive(false);

		KrajEkran.SetActive(true);
		StartCoroutine("ZaustaviOstalo");
	}
	}
	
	public void KrajIgre() {
		if(jednomPozoviKrajIgre==true){
			jednomPozoviKrajIgre=false;


			if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
        }
			// The revive screen needs ads reported available, no earlier offer this run, and no
			// KupioIgru key.
			if(Komunikacija.imaVideoReklame==true && jednomUpaliReviev==true && !PlayerPrefs.HasKey("KupioIgru")){
					Debug.Log("Palim revivev Ekran");
					jednomUpaliReviev=false;
				// Clearing PoceoIgru means the first tap after reviving relaunches the bird
				// through Pocni.
				PoceoIgru=false;

				HUD.SetActive(false);
				revievEkran.SetActive(true);

				 // The bird is made kinematic at height 1.5, so it hangs still while the revive
				 // screen is shown.
				 Ptica.GetComponent<Rigidbody>().isKinematic = true;
         		 Ptica.transform.position=new Vector3(Ptica.transform.position.x,1.5f,Ptica.transform.position.z);
			}
			else{
					Debug.Log("Palim Kraj Ekran");
				// Otherwise this is the same end sequence as PoginuoSigurno, except that the
				// revive screen is left as it is.
				if (!Kraj){  
					Kraj=true;
					GameOverZvuk.Play();
					MajmunSlika.SetActive(false);
					Umro=true;
					StopCoroutine("PrvoCekanje");
					StopCoroutine("Cekanje");
					MajmunCol.enabled=false;
		
							if(Predjeni>High)
							{
								High=Predjeni;
								
								PlayerPrefs.SetInt("HighScoreFlappy",High);
							}
				
							if(GameObject.Find("Komunikacija")!=null){
									GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy",High);
							}
				
				
							HighScoreText.text=High+"";
				
							ScoreText.text=Predjeni+"";
			
								coinsWon.text=Predjeni+"";
			Debug.Log("dodaj ovde coine: "+Predjeni);
			int broj=PlayerPrefs.GetInt("brojKoina");
			int pom=broj+Predjeni;
			PlayerPrefs.SetInt("brojKoina",pom);



							HUD.SetActive(false);

					KrajEkran.SetActive(true);
					StartCoroutine("ZaustaviOstalo");
				}
			}
		}
	}
	
	IEnumerator ZaustaviOstalo()
	{
		// After one second of scaled time, the bird's velocity is zeroed and both background
		// animators are stopped.
		yield return new WaitForSeconds(1.0f);
		Ptica.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		Pozadina.speed=0;
		Pozadina2.speed=0;
	}

	void PoredjajBandere()
	{
		// Expects Bandere to hold at least ten poles; heights are drawn from -0.6 to 3.0.
		for(int i=0;i<10;i++)
		{
			Bandere[i].transform.position=new Vector3(Bandere[i].transform.position.x,Random.Range(-0.6f,3.0f),0);
		}
	}
	
	public void PovecajBroj() {
		Predjeni=Predjeni+1;
		brojOdOzivljavanje++;
		BonusZvuk.Play();
		Broj.text=Predjeni+"";
		Broj2.text=Predjeni+"";
		// Recycling starts only after more than three points both in the run and since the last
		// revive: the 4th point moves pole 0, the 5th moves pole 1.
		if(Predjeni>3 && brojOdOzivljavanje>3){
			PomeriBanderu();
		}
	}

	public void OdgledaoFlappyVideo(){

			HUD.SetActive(true);
			Objashnjenje.SetActive(true);
			jednomPozoviKrajIgre=true;

				revievEkran.SetActive(false);
			// Pushes min(4, brojOdOzivljavanje+1) poles ahead: with 1 point since the last revive,
			// 2 poles move; with 6, 4 poles move.
			for(int i=0; i<4 && i<brojOdOzivljavanje+1;i++){

				PomeriBanderu();
			}
			brojOdOzivljavanje=0;

	}

	void PomeriBanderu(){
		// Moves the pole 35 units ahead with a new height and re-enables the candy at the same
		// index, so Bombone needs ten entries too.
		Bandere[KojaBandera].transform.position=new Vector3(Bandere[KojaBandera].transform.position.x+35,Random.Range(-0.6f,3.0f),0);
		Bombone[KojaBandera].SetActive(true);
		KojaBandera++;
		if(KojaBandera==10){
			KojaBandera=0;
		}
	}

	
	void OnApplicationPause(bool paused)
	{
	if (paused) {	
		// Pauses only when no pause, end or revive screen is already open.
		if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy){
			Time.timeScale=0;
			HUD.SetActive(false);
			Objashnjenje.SetActive(false);
			
			PauzaMeni.SetActive(true);
		}
	}
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp (KeyCode.Escape)){
			if(!PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy){
				// When Komunikacija.Chartboost is set, Escape asks Komunikacija to close it
				// instead of pausing.
				if(!Komunikacija.Chartboost){
					Time.timeScale=0;
					HUD.SetActive(false);
					Objashnjenje.SetActive(false);
					
					PauzaMeni.SetActive(true);
				}
				else{
					if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
			}
		}

		// Caps upward speed at MaxSpeed; the rebuilt vector also sets the z velocity to zero.
		if(Ptica.GetComponent<Rigidbody>().velocity.y>MaxSpeed)
			Ptica.GetComponent<Rigidbody>().velocity=new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x,MaxSpeed,0);
		
		if (Input.GetMouseButtonDown (0))  {
			string rezPom=RaycastFunct(Input.mousePosition);
			
			// A tap on the pause button, or any tap while the revive screen is open, neither
			// starts nor flaps.
			if(rezPom!="PauzaDugme" && revievEkran.activeInHierarchy==false){
				if(!PoceoIgru && !PauzaMeni.activeInHierarchy){
					PoceoIgru=true;
					Pocni();
					KlikZvuk.Play();
				}
				else if(!Umro && !PauzaMeni.activeInHierarchy) {
					NaGore();
					KlikZvuk.Play();
				}
			}
			else if(rezPom=="PauzaDugme"){
				AnimacijaDugmeta(rezPom,0);
			}
			
		}
		else if( Input.GetMouseButtonUp(0)){
			
			string rezPom=RaycastFunct(Input.mousePosition);
			
			// Pausing happens only when both the press and the release hit PauzaDugme.
			if(pom==rezPom && pom=="PauzaDugme"){
				dugme.Play();
				Time.timeScale=0;
				HUD.SetActive(false);
				Objashnjenje.SetActive(false);
				PauzaMeni.SetActive(true);
			}
			// Every release resets the animator of the button remembered at press time.
			AnimacijaDugmeta(pom,1);
			pom="";
		}
		
		
		
		// Keyboard A does the same start-or-flap as a tap, without the sound and without the Umro
		// and pause checks.
		if(Input.GetKeyDown (KeyCode.A)){
			if(!PoceoIgru){
				PoceoIgru=true;
				Pocni();
			}
			else  {
				NaGore();
			}
		}
		
		
		
	}
	
	void Pocni() {
		Objashnjenje.SetActive(false);
		Ptica.GetComponent<Rigidbody>().isKinematic = false;
		// Launch: forward speed 2 plus an upward impulse of 7.
		Ptica.GetComponent<Rigidbody>().velocity=new Vector3(2,0,0);
		Ptica.GetComponent<Rigidbody>().AddForce(0 , 7, 0, ForceMode.Impulse);
	}
	
	
	IEnumerator PrvoCekanje()
	{
		// The first point comes after 4.75 s, then Cekanje adds one every 1.75 s; these waits use
		// scaled time, so pausing stops scoring.
		yield return new WaitForSeconds(4.75f);
		PovecajBroj();
		StartCoroutine("Cekanje");
	}
	void PozoviOpet()
	{
		// Restarting by name keeps a single Cekanje loop running.
		StopCoroutine("Cekanje");
		StartCoroutine("Cekanje");
	}
	
	
	IEnumerator Cekanje()
	{
		yield return new WaitForSeconds(1.75f);
		PovecajBroj();
		PozoviOpet();
	}
	
	void NaGore(){
		// No flap happens at or above 5.2, which limits how high taps can lift the bird.
		if(Ptica.transform.position.y<5.2f)
			Ptica.GetComponent<Rigidbody>().AddForce(0 , 13, 0, ForceMode.Impulse);
		
	}
	
	
	/// <summary>
	/// With on 0, presses arg's animator and stores arg in pom; any other value releases the
	/// animator named by pom and ignores arg.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on) {
		
		
		if(on==0) {
			pom=arg;
			
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			
		}
		else  {
			if(GameObject.Find(pom)!=null)
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			
		}
		
		
	}
	
	
	
	string RaycastFunct(Vector3 tach)
	{
		
		
		RaycastHit hit;
		// Returns the name of the first object within 30 units under the screen point, or an empty
		// string on a miss.
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		
		if (Physics.Raycast(ray,out hit,30))
		{
			
			return hit.transform.name;
			
		}
		
		
		return "";
	}
	
}
