/*
 * Runs the living-room screen. It scales the 3D pet from a saved size, picks a reaction animation
 * from one-shot static flags, puts the saved painting on the canvas and polls for the reward
 * chest. Update turns each press and release into raycasts through a HUD camera and the main
 * camera. A press on the body starts a coroutine that waits 0.1 s and then decides between swipe,
 * tap and hold. A release fires a click only when it lands on the same object as the press.
 * Holding starts stroking, which is sampled every 0.1 s and paused or resumed through
 * ProveriMazenje until release ends it.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSoba : MonoBehaviour {

	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public KontrolaEnergija energije;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka zvuci;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;

	private bool OnemoguciKlik = false;
	
	private bool drziPristisnuto = false;
	private bool PoceoStomak = false;
	private bool PoceoSwipePrazno = false;
	private bool pratiGlavom = false;
	private Vector3 prevPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Starts far from any real point, so the first stroke sample always sees movement.
	/// </summary>
	private Vector3 lastPos = Vector3.one * float.MaxValue;
	/// <summary>
	/// Starts true so ProveriMazenje does not pause on its first tick before any sample exists.
	/// </summary>
	private bool proverenoMazenje = true;
	
	private Vector3 PozicijaMisPocetna = Vector3.zero;
	private Vector3 PozicijaMisKrajnja = Vector3.zero;
	
	
	/// <summary>
	/// The names hit at press time, kept until release; an empty string means the ray hit nothing.
	/// </summary>
	private string rez2dKamera = "";
	private string rez3dKamera = "";
	
	/// <summary>
	/// Screen size is captured once in Start. A swipe needs more than Sirina/5 horizontal travel
	/// and less than Visina/10 vertical. On a 1920x1080 screen that is over 384 px across and under
	/// 108 px up or down.
	/// </summary>
	private float Sirina = 0;
	private float Visina = 0;
	/// <summary>
	/// Static and true only while stroking; Update samples the pointer only while it is set.
	/// </summary>
	public static bool mazisGa = false;
	
	public GameObject kovceg;

	public GameObject notifDresUp;
	public GameObject notifDecor;

	private Komunikacija kom;

	public Material slikaNaPlatno;

	/// <summary>
	/// Combo counter for the special tail animation. A left swipe moves it 0→1, a right swipe 1→2,
	/// and two tail clicks 2→3→4. Any other step resets it to 0.
	/// </summary>
	int brojacSpecijalkaRep = 0;
	/// <summary>
	/// Indexed by size modulo three: sizes 1–3 and sizes 4–6 both use entries 0–2, so at least
	/// three entries are needed.
	/// </summary>
	public Vector3[] scaleModelaDnevna;

	public DressLiving decorScript;
	public DressCharacter dressUpScript;
	public GameObject[] animacijeKonzola;
	/// <summary>
	/// Next Time.time at which Update may take a stroke sample.
	/// </summary>
	private float vreme;
	int brzagolic =0;
	/// <summary>
	/// Remembers that a pause was already signalled, so pause and resume each run once per change
	/// instead of every tick.
	/// </summary>
	bool pauziranoMazenje = false;
	private float poceoGolicanje;
	private float zavrsioGolicanje;
	public Transform eyeLocRight;
	public Transform eyeLocLeft;

	public PozicijePandePoSobama pozPandePoSobama;
	public GameObject[] ikoniceMiniGamesDugme;
	/// <summary>
	/// Set true in Start; OnApplicationPause acts only while it is true.
	/// </summary>
	bool pauza = true;
	// Use this for initialization
	void Start () {
		// Komunikacija may be absent, in which case kom stays null; every later use of kom checks
		// for null first.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		
		
		// Read only here, so later resizes or rotations do not change the swipe thresholds.
		Sirina = Screen.width;
		Visina = Screen.height;

		mazisGa = false;

		pauza = true;
		PodesiModel ();

		//Load palntng and set it on wall /canvas
		string imageString = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
		// LoadImage replaces this texture's size and pixels with the decoded file. When no path is
		// saved, or the saved file is gone, the default resource texture is used instead.
		Texture2D texture = new Texture2D(512,512,TextureFormat .ARGB32,false);
		if (!string.IsNullOrEmpty(imageString))
		{	
			if(System.IO.File.Exists(imageString))
			{
				
				byte[] imageArr = System.IO.File.ReadAllBytes(imageString);
				
				texture .LoadImage(imageArr);
				
				
			}
			else
			{
				texture = Resources.Load("ResourcesColoring/default") as Texture2D;
			
			}
			
		}else{
			Debug.Log ("******************* Jos uvek nije shreovao sliku *****************************");
			texture = Resources.Load("ResourcesColoring/default") as Texture2D;
		}
		// Assigning to the shared material changes the canvas for every renderer that uses it.
		slikaNaPlatno.mainTexture = texture;

	}

	void PodesiModelIKameru(){
		PodesiModel ();
	}


	void PodesiModel(){
		// Defaults to size 6 when nothing is saved, which gives scale entry 2 and a mouth point at
		// y = 2. Size 2 gives entry 1 and y = -1.5. The code expects values 1–6: values above 6
		// need a longer array and leave the mouth point where it was.
		int zaVelicinu = PlayerPrefs.GetInt ("VelicinaPande",6);


		if(zaVelicinu<4){
			Velicina3DModela.localScale = scaleModelaDnevna[zaVelicinu-1];
		}else if(zaVelicinu>3){
			Velicina3DModela.localScale = scaleModelaDnevna[zaVelicinu-4];
		}


		// pozicijaUsta is the reference point Update measures the pointer against when the head
		// follows a drag.
		if (zaVelicinu == 1) {
			pozicijaUsta.localPosition = new Vector3 (0f, -2f, 0f); 
				}else if(zaVelicinu == 2){
			pozicijaUsta.localPosition = new Vector3 (0f, -1.5f, 0f); 
		}else if (zaVelicinu == 3) {
			pozicijaUsta.localPosition = new Vector3 (0f, -1f, 0f); 
		}else if (zaVelicinu == 4) {
			pozicijaUsta.localPosition = new Vector3 (0f, 1f, 0f); 
		}else if (zaVelicinu == 5) {
			pozicijaUsta.localPosition = new Vector3 (0f, 1.5f, 0f); 
		}else if (zaVelicinu == 6) {
			pozicijaUsta.localPosition = new Vector3 (0f, 2f, 0f); 
		}
	}


	void OnEnable() {
		// Resetting here stops a half-finished tail combo from carrying over between visits.
		brojacSpecijalkaRep =0;
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		
		PodesiModel ();
		OnemoguciKlik = false;

		RenderSettings.ambientLight = Color.white;

		// A pending level-up is consumed here and replaces the normal reaction animation.
		if (!LevelUpEkran.posleLevelUp) {
			PustiAnimacijuAkojeEnergijaSobePuna();
		} else {
			LevelUpEkran.posleLevelUp = false;
			
			animacije.LevelUpAnim ();
		}
		// This code never writes minigamesposletut, so the bubble and console animations come back
		// on every enable while that key is missing and ZavrsioTeretanu exists.
		if(!PlayerPrefs.HasKey("minigamesposletut")&& PlayerPrefs.HasKey("ZavrsioTeretanu")){
			

			animacije.UgasiSlushanje();

			kontrolaProtokaKrozEkrane.UpaliBubble (10);
			UkljuciAnimacijuKonzolaGames();
		}

		dressUpScript.SetNewElementsBadgeMainInterface ();
		decorScript.SetNewElementsBadgeMainInterface ();

		// The chest is rechecked on every enable as well as on app resume.
		ProveriVideoZaKovceg ();
	}

	IEnumerator ProveriNoveDelove ()
	{
		yield return null;
	}

	void UkljuciAnimacijuKonzolaGames(){
		for (int i=0; i<animacijeKonzola.Length; i++) {
			animacijeKonzola[i].SetActive(true);
		}
	}

	void OnDisable() {
	}

	void ProveriManikirReward(){

		if(GameObject.Find("Komunikacija")!= null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		// If a manicure reward is ready, the reward dialog opens with a plain idle; otherwise the
		// pet just rejoices.
		if (kom != null && kom.ProveriManikirReward ()) {
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog ("Manikir");
			animacije.PustiIdle("Dnevna");
		} else {
			animacije.RadujeSeZbogManikira();
		}
	}

	void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		 // Priority order: outfit change, then decor change, then manicure visit, then full
		 // living-room energy, then the default idle. Only the flag that is consumed gets cleared,
		 // so each enable plays one reaction.
		 if (KontrolaAnimacija.PromenioOutfit) {
			KontrolaAnimacija.PromenioOutfit = false;
			
			animacije.PromenioOutfitAnim ();
		}  else if (KontrolaAnimacija.RadujeSeZbogPromeneDekora) {
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;			
			animacije.RadujeSeZbogPromeneDekoraAnim ();		
		} else if (KontrolaAnimacija.BioUManikir) {
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}else if (energije.VratiEnergijuDnevna () == 100) {
			animacije.PustiIdle("promenaSobe");
		}else {		
			animacije.PustiIdle("DnevnaSoba - Idle");
		}
	}

	// Update is called once per frame
	void Update () {
		
		// Escape closes the ad overlay first, else leaves selfie mode, else saves state through
		// energije when no dialog is open.
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if(Komunikacija.Chartboost && GameObject.Find ("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if (SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie) {
				animacije.VratiSeIzSelfieModa();		
			} else if (!KontrolaDijaloga.aktivanDijalog) {
				Debug.Log("ugasi igricu iz Dnevne Sobe");
				energije.ZapamtiNaIzlazuIzIgre();
			}
		}

		// A HUD hit takes priority, and the 3D result is used only when the HUD ray hits nothing.
		// Each body branch sets drziPristisnuto, which the coroutines read after their wait to
		// tell a hold from a quick tap. A sick pet ignores presses on the body.
		if(Input.GetMouseButtonDown(0)  && !OnemoguciKlik){
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera == ""){
				
				Debug.Log(rez3dKamera);
				
				if(rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe){							
					StartCoroutine("ProveriSwipeStomaka");		
					drziPristisnuto = true;
							
				}else if(rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe){
					Debug.Log("Poziva ProveriSwipeGlave");
					StartCoroutine("ProveriSwipeGlave");					
					drziPristisnuto = true;
					
				}else if(rez3dKamera == "" && !KontrolaEnergija.bolestanJe){
					
					StartCoroutine("ProveriSwipePrazno");
					
					drziPristisnuto = true;
				}
			}else{
				// Mode 0 pushes the button's animator into its pressed state.
				AnimacijaDugmeta(rez2dKamera,0);
			}
			
			
			
		}else if(Input.GetMouseButtonUp(0)  && !OnemoguciKlik){

			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKameraKrajnja = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraKrajnja = RaycastFunct3DCamera(Input.mousePosition);
			
			
			drziPristisnuto = false;
						
			// Uses the press-time HUD result, so a press on the 3D scene stays on the 3D path even
			// if the release lands on a button.
			if(rez2dKamera == ""){
				
				if(PoceoStomak){
					ZavrsiStomakGolicanje();
					
				}else if(PoceoSwipePrazno){
					ZavrsiSwipePrazno();
					
				}else if(pratiGlavom && !KontrolaEnergija.bolestanJe){
					pratiGlavom = false;
					
					animacije.PustiIdle("PratioGlavom");
					
				}else if(rez3dKamera == rez3dKameraKrajnja){
					KlikNa3DObjekat(rez3dKameraKrajnja);
				}
			}else{
				if(rez2dKamera == rez2dKameraKrajnja){
					KlikNa2DObjekat(rez2dKameraKrajnja);
				}
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}
		
		// Throttles stroke sampling to about ten times a second.
		if (mazisGa && vreme < Time.time) {
			vreme = Time.time + 0.1f;
			proverenoMazenje = DaLiMazisCupavca();
		}
		
		// Head-follow converts the pointer's HUD-world offset from the mouth into blend
		// parameters, divided by 1.5 with the horizontal sign flipped. Pointer 3 right and 1.5 up
		// gives horizontal -2 and vertical 1.
		if (drziPristisnuto && !KontrolaEnergija.bolestanJe) {
						Vector2 posUsta = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
						Vector3 temp3 = HudCamera.ScreenToWorldPoint (Input.mousePosition);
						Vector2 currPos = new Vector2 (temp3.x, temp3.y);
						float dx = currPos.x - posUsta.x;
						float dy = currPos.y - posUsta.y;

						avatarAnim.SetFloat ("PozicijaGlaveVodoravno", dx / -1.5f);
						avatarAnim.SetFloat ("PozicijaGlaveUspravno", dy / 1.5f);
			
		}

	}
	
	void ZavrsiSwipePrazno(){
		PoceoSwipePrazno = false;
		
		PozicijaMisKrajnja = Input.mousePosition;
	}

	/// <summary>
	/// After 0.1 s it samples the pointer. A flat horizontal swipe plays animation 53 and steps the
	/// combo. A press still held turns on head-follow, with animation 11 for any bad state and 71
	/// otherwise. A press already released counts as a tap on empty space and plays the background
	/// sound.
	/// </summary>
	IEnumerator ProveriSwipePrazno() {
		
		
		yield return new WaitForSeconds(0.1f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		double yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		double xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		if(yAbsDiffrence < Visina/10  && xDiffrence > Sirina/5 ){
			
			animacije.ZaustaviCekanje(0);
			animacije.UgasiSlushanje();
			animacije.PustiAnimacijuBre(53);
			
			float xDiffrenceSamar = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
			
			if(xDiffrenceSamar < 0){
				if(kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
				}
	
					
					// A left swipe moves 0 to 1, and from any other value it goes back to 0.
					if(brojacSpecijalkaRep==0)
						brojacSpecijalkaRep=1;
					else
						brojacSpecijalkaRep=0;
				
					Debug.Log("brojacSpecijalkaRepLevo " +  brojacSpecijalkaRep);
			}else{
				
				if(kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
				}
				// A right swipe advances only from 1 to 2; otherwise the combo resets.
				if(brojacSpecijalkaRep==1){
					brojacSpecijalkaRep=2;
				}else{
					brojacSpecijalkaRep=0;
				}
					Debug.Log("brojacSpecijalkaRepDesno " +  brojacSpecijalkaRep);
			}
			
		}else if(drziPristisnuto){
			
			animacije.ZaustaviCekanje(0);
			pratiGlavom = true;
			
			if(KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe){
				avatarAnim.SetInteger("BrojAnimacije",11);
			}else{
				avatarAnim.SetInteger("BrojAnimacije",71);
			}
			
		}else{
			GameObject.Find("BackgroundSounds").SendMessage("PustiTrenutnoIzabranZvukPozadine");
		}
		
	}
	
	/// <summary>
	/// Runs the same swipe test as on empty space. It then waits another 0.2 s, so a still hold of
	/// about 0.3 s on the belly starts stroking unless the pet is tired.
	/// </summary>
	IEnumerator ProveriSwipeStomaka() {
		
		
		yield return new WaitForSeconds(0.1f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		double yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		double xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		if(yAbsDiffrence < Visina/10  && xDiffrence > Sirina/5){
			
			animacije.ZaustaviCekanje(0);
			animacije.UgasiSlushanje ();
			animacije.PustiAnimacijuBre(53);
			float xDiffrenceSamar = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
			
			if(xDiffrenceSamar < 0){
				if(kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
				}
				if(brojacSpecijalkaRep==0)
					brojacSpecijalkaRep=1;
				else
					brojacSpecijalkaRep=0;
						
			}else{
				
				if(kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
				}
				if(brojacSpecijalkaRep==1){
					brojacSpecijalkaRep=2;
				}else{
					brojacSpecijalkaRep=0;
				}
				
			}
			
		}

		yield return new WaitForSeconds (0.2f);
		
		PozicijaMisKrajnja = Input.mousePosition;
			
	
		// Movement past a fifth of the width means a swipe or drag, so stroking is not started.
		if(IspitivanjeSvajpa()){
			
		
		}else if(drziPristisnuto && !KontrolaEnergija.umoranJe){
			
			
			PoceoStomakGolicanje();
			
		}
		
		
	}

	/// <summary>
	/// Called every 0.1 s while stroking. It turns the latest sample into single edge events: pause
	/// when motion over the body stops, resume when it returns.
	/// </summary>
	void ProveriMazenje(){
	
		
		if(proverenoMazenje){
			
			if(pauziranoMazenje){
				pauziranoMazenje = false;
				NastavioGolicanje();
			}
			
			
		}else{
			
			if(!pauziranoMazenje){
				pauziranoMazenje = true;
				PauziraoMazenje();
			}
			
		}
		
		
	}	


	
	/// <summary>
	/// After 0.1 s a mostly vertical move on the head plays 53 when upward and 52 when downward.
	/// Otherwise a wide horizontal move or a quick release plays a head click, and a still hold
	/// starts stroking without the belly's extra 0.2 s wait.
	/// </summary>
	IEnumerator ProveriSwipeGlave() {
		
		
		yield return new WaitForSeconds(0.1f);
		
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		double yAbsDiffrence = System.Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		double xDiffrence = System.Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		if(yAbsDiffrence > Visina/10  && xDiffrence < Sirina/5){
			
			if(yDiffrence > 0){
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(53);
			}else{
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(52);
			}
			
			yield break;
		}
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeSvajpa()){
			Debug.Log ("Ispitivanje swipe-a");
			// Vertical-only travel beyond the threshold passes IspitivanjeSvajpa but matches
			// neither branch, so nothing plays.
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
				Debug.Log ("Swipe SAMAR LEVO");
				animacije.KlikNaGlavu();
				
			}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
				Debug.Log ("Swipe SAMAR DESNO");
				animacije.KlikNaGlavu();
				
			}
		}else if(!drziPristisnuto){
			
			
			Debug.Log ("Udarac u Glavu");
			animacije.KlikNaGlavu();

			StopCoroutine("ProveriSwipeGlave");
		}else{
			Debug.Log ("Prolazi ovdeeee");
			if(drziPristisnuto && !KontrolaEnergija.umoranJe){
			PoceoStomakGolicanje();
		}
		}
		
	}
	
	
	/// <summary>
	/// True only when the pointer moved at least 0.0001 HUD-world units since the last sample and
	/// the main-camera ray hits a collider with "Kol" in its name. Holding still therefore counts
	/// as not stroking. lastPos is updated on every call.
	/// </summary>
	bool DaLiMazisCupavca(){
		
		Vector3 A = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y));
		
		
		float dist = Vector3.Distance(lastPos, A);
		lastPos = A;
		Debug.Log ( dist);
		
		if(dist>= 0.0001f){
			
			RaycastHit hit;
			
			Ray ray =MainCamera.ScreenPointToRay(Input.mousePosition);
			
			
			if(Physics.Raycast(ray,out hit)) {
				if(hit.collider.name.Contains("Kol")){
					return true;
				}else{
					return false;
				}
				
			}else{
				return false;
			}
		}else{
			
			
			
			return false;
			
		}
	}
	/// <summary>
	/// Records the start in real time and begins ProveriMazenje at once, repeating every 0.1 s.
	/// ZavrsiStomakGolicanje or PrekiniMazenjeZbogLevelUp must cancel it.
	/// </summary>
	void PoceoStomakGolicanje(){
		poceoGolicanje = Time.realtimeSinceStartup;
		mazisGa = true;
		Debug.Log("Poceo stomak ili glava mazenje");
		PoceoStomak = true;
		animacije.PoceoGolicanje();
		
		
		InvokeRepeating("ProveriMazenje",0,0.1f);
		
		
		
	}
	void PauziraoMazenje(){
		
		// Stops sound 8 and the extended animation before playing the paused idle.
		zvuci.ZaustaviJedanZvuk(8);
	
		animacije.OtkaziExtended();
		animacije.PustiIdle("pauza mazenje");
	}
	
	void NastavioGolicanje(){
		
		
		
		animacije.PoceoGolicanje();
	} 
	
	/// <summary>
	/// Uses unscaled real time, so the duration ignores timeScale. For example, start 10.0 and end
	/// 19.5 gives 9.5, which is over 8, so the long finish is chosen.
	/// </summary>
	void ZavrsiStomakGolicanje(){
		pauziranoMazenje = false;
		CancelInvoke("ProveriMazenje");
		zavrsioGolicanje = Time.realtimeSinceStartup;
		
		mazisGa = false;
		
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		if(zavrsioGolicanje-poceoGolicanje>8){
			animacije.ZavrshioGolicanje (true);
		}else{
			animacije.ZavrshioGolicanje (false);
		}
	}


	/// <summary>
	/// Same cleanup as a normal finish, but it always chooses the short finish.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		
				mazisGa = false;
				pauziranoMazenje = false;
		CancelInvoke("ProveriMazenje");
		Debug.Log("Zavrshio stomak PREDE zbog level up");
				PoceoStomak = false;
				animacije.ZavrshioGolicanje (false);
		
	}
	void KlikNa3DObjekat(string imeObjekta){
		// While KontrolaAnimacija.zabranaKlika is set, every 3D click is ignored.
		if(!KontrolaAnimacija.zabranaKlika){

		Debug.Log("3dKlik: " + imeObjekta);
			
			if(imeObjekta == "RepKol" && !KontrolaEnergija.bolestanJe){
			// Example: left swipe (1), right swipe (2), tail (3), tail (4) plays the special
			// animation; any other tail click resets to 0. Belly and leg clicks also reset the
			// combo, while ear clicks do not.
			if (brojacSpecijalkaRep==2) {
				
				brojacSpecijalkaRep=3;
			}
			else if (brojacSpecijalkaRep==3) {
				brojacSpecijalkaRep=4;
			} else {
				brojacSpecijalkaRep=0;
			}
			Debug.Log("brojacSpecijalkaRep " + brojacSpecijalkaRep );
			if(brojacSpecijalkaRep == 4)
			animacije.SpecijalkaRep();
			else
				animacije.KlikNaRepDesno();
				
			}else if(imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe) {
			
			brojacSpecijalkaRep = 0;
			if(!drziPristisnuto)
			animacije.KlikNaStomak();
			}else if(imeObjekta == "UvoLevoKol" && !KontrolaEnergija.bolestanJe){
			
			animacije.KlikNaLevoUvo();
			}else if(imeObjekta == "UvoDesnoKol" && !KontrolaEnergija.bolestanJe){
			
			animacije.KlikNaDesnoUvo();
			}else if(imeObjekta == "NogaDesnaKol" && !KontrolaEnergija.bolestanJe){
			brojacSpecijalkaRep = 0;
			
			animacije.KlikNaDesnuNogu();
			}else if(imeObjekta == "NogaLevaKol"  && !KontrolaEnergija.bolestanJe){
			brojacSpecijalkaRep = 0;
			
			animacije.KlikNaLevuNogu();
			} else if(imeObjekta == "Kapa_5_Propeler"  && !KontrolaEnergija.bolestanJe){
			
			animacije.PropelerKapaAnimacija ();
			
		}else if(imeObjekta.Contains("GameKonzola") || imeObjekta.Contains("Console")){
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
			
		}else if(imeObjekta.Contains("Platno")){
			zvuci.PustiZvuk(0);
			if(KontrolaEnergija.bolestanJe){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else if(KontrolaEnergija.umoranJe){
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}else{
				Debug.Log("Ucitaj bojanke!!!!!!");
				kontrolaProtokaKrozEkrane.UpaliBojanke();
			}
		}else if(imeObjekta=="EyeLocator"){
			
			// Aims the camera's MoveHipnotised at the chosen eye and blocks input for 7 s while
			// hypnosis plays.
			Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator=eyeLocRight.gameObject;
			animacije.UgasiSlushanje();
			animacije.ZaustaviCekanje(0);
			StartCoroutine("BlokirajKlik",7f);
			animacije.AnimacijaHipnoza();
			
		}else if(imeObjekta=="EyeLocatorLeft"){
			
			Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator=eyeLocLeft.gameObject;
			animacije.UgasiSlushanje();
			animacije.ZaustaviCekanje(0);
			StartCoroutine("BlokirajKlik",7f);
			animacije.AnimacijaHipnoza();
		}
		
		}
	}

	
	void KlikNa2DObjekat(string imeObjekta){
		// Every HUD click plays sound 0, or 29 for the screenshot; names not listed below only
		// play that sound.
		if (imeObjekta != "ScreenshotDugme") {
			zvuci.PustiZvuk (0);
		} else {
			zvuci.PustiZvuk (29);
		}
		


		if (imeObjekta == "KuhinjaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju ();
		}else if (imeObjekta == "KupatiloSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo ();
		}else if (imeObjekta == "SpavacaSobaDugme") {
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu ();
		}else if (imeObjekta == "LevelDugme") {
			kontrolaProtokaKrozEkrane.UpaliLevelInfo ();
		}else if (imeObjekta == "ScreenshotDugme") {
			TakeScreenshot ();
		}else if (imeObjekta == "SlikajSeDugme") {
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu ();
		}else if (imeObjekta == "CoinsHolderDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		}else if (imeObjekta == "SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings ();
		} else if (imeObjekta == "MiniGamesDugme") {
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		} else if (imeObjekta == "DressUpDugme") {
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if (imeObjekta == "DecorDugme") {
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		} else if (imeObjekta == "WatchVideosDugme") {
			animacije.UgasiSlushanje();
		}else if (imeObjekta == "RecordVideosDugme") {
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		} else if (imeObjekta == "BuyShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		} else if (imeObjekta == "FreeShopDugme") {
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if (imeObjekta == "Animacija1Dugme") {	
			
			kontrolaProtokaKrozEkrane.UpaliFrizider();
			
		}else if (imeObjekta == "Animacija3Dugme") {	

			// The sick dialog takes priority over the tired one.
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){	
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_dnevne");
				}

				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
			kontrolaProtokaKrozEkrane.ManikirSoba();		
			
			}else if(KontrolaEnergija.bolestanJe){
				
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}

		}else if (imeObjekta == "Animacija4Dugme") {	

			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){	
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_dnevne");
				}

				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				// Set before switching screens so the makeup screen knows it was entered from
				// here.
				TexturePainter.usaoUSminkanjeIzDnevne = true;
			kontrolaProtokaKrozEkrane.SminkanjeSoba();		
			
			}else if(KontrolaEnergija.bolestanJe){
				
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
			
		
		} else if (imeObjekta == "KlavirSobaDugme") {		

				animacije.UgasiSlushanje();
			
			
		} else if (imeObjekta == "PotionsDugme") {	
			
			kontrolaProtokaKrozEkrane.UpaliFrizider();
			
		} else if (imeObjekta == "Lajanje") {	

			if(!KontrolaEnergija.bolestanJe){
				animacije.UgasiSlushanje();
				animacije.Lajanje();
			}else{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
		} else if (imeObjekta == "KovcegCeoDugme") {	

			if(kom != null){


				// The logged event name depends on whether Komunikacija currently shows a chest or
				// a gift box.
				if(Komunikacija.prikaziKovceg){
				kom.LogujFlurryDogadjaj("klik_na_kovceg");
				}else{
					kom.LogujFlurryDogadjaj("klik_na_poklon_kutiju");
				}
			}

			animacije.PustiIdle("everyPlayRecord");
			
			if(GameObject.Find("Komunikacija")!= null){
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
			}
			
		} else if (imeObjekta == "DiscountDugme") {	
			
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
			
		}
		
		
	}

	/// <summary>
	/// Update ignores all presses and releases until the wait ends.
	/// </summary>
	IEnumerator BlokirajKlik(float vreme){
		
		OnemoguciKlik = true;
		
		yield return new WaitForSeconds(vreme);

		
		OnemoguciKlik = false;	
		
	}

	

	void UpaliZvuk(){
		
	}

	void TakeScreenshot(){

		if(kom != null){
			kom.LogujFlurryDogadjaj("slikanje_screenshot");
		}

		slikaj.Slikaj ();
	}

	void OnApplicationPause(bool arg){
		if (pauza) {
			if(arg){
				
			}
			
			// Rechecks the chest only when the app returns to the foreground.
			if(!arg){
				ProveriVideoZaKovceg();
				
			}
		}
	}

	
	void ProveriVideoZaKovceg(){
		// Chest offers stop once two videos are counted; below that it polls for ad availability.
		int brojReklama = PlayerPrefs.GetInt ("brojOdgledanihVidea", 0);
				Debug.Log ("******** Broj odgledanih videa po sesiji: " + brojReklama);
				if (brojReklama<2) {
						StartCoroutine ("ProveriZaKovceg");
				} else {
						kovceg.SetActive (false);
				}
		}
	/// <summary>
	/// Asks three times for video-ad availability, reading the static flag 1 s after each request.
	/// This gives the ad side time to update it, over about 8 s in total.
	/// </summary>
	IEnumerator ProveriZaKovceg(){
		yield return new WaitForSeconds (1f);
		if(GameObject.Find("Komunikacija")!= null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds (1f);
		if (Komunikacija.imaVideoReklame) {
			kovceg.SetActive (true);
		} else {
			kovceg.SetActive (false);
		}
		yield return new WaitForSeconds (2f);
		if(GameObject.Find("Komunikacija")!= null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds (1f);
		if (Komunikacija.imaVideoReklame) {
			kovceg.SetActive (true);
		} else {
			kovceg.SetActive (false);
		}
		yield return new WaitForSeconds (2f);
		if(GameObject.Find("Komunikacija")!= null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		yield return new WaitForSeconds (1f);
		if (Komunikacija.imaVideoReklame) {
			kovceg.SetActive (true);
		} else {
			kovceg.SetActive (false);
		}
		
	}

	public void ProveriBrojPrikazanihKovcega (){

		int brojReklama = PlayerPrefs.GetInt ("brojOdgledanihVidea", 0);

		// Uses the same two-video limit as ProveriVideoZaKovceg and stops any polling still
		// running.
		if (brojReklama>1) {
			
			StopCoroutine ("ProveriZaKovceg");
			kovceg.SetActive (false);
		}
	}
		private void PodesiNotifikacijeNovihStvariDressUp(){
		if(pozPandePoSobama.VratiNoveStvariDressUp()>0){
			notifDresUp.SetActive(true);
			// The count goes into the badge's second child.
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
		}else{
			notifDresUp.SetActive(false);
		}
	}

	private void PodesiNotifikacijeNovihStvariDecorDnevna(){
		if(pozPandePoSobama.VratiNoveStvariDecorDnevna()>0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorDnevna().ToString();
		}else{
			notifDecor.SetActive(false);
		}
	}
	void PodesiIkoniceZaMiniGamesDugme(){
		// Shows only the icon whose index matches the saved console; an out-of-range value hides
		// them all.
		int brojKonzole = PlayerPrefs.GetInt ("SelektovanKonzolaGames", 0);

		for (int i=0; i<ikoniceMiniGamesDugme.Length; i++) {

			if(i == brojKonzole){
				ikoniceMiniGamesDugme[i].SetActive(true);
			}else{
				ikoniceMiniGamesDugme[i].SetActive(false);
			}
		}

	
	}
	
	/// <summary>
	/// True when either axis moved more than a fifth of the screen width; both axes use the width.
	/// At 1920 px wide that is over 384 px.
	/// </summary>
	bool IspitivanjeSvajpa(){
		
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
			return true;
		}else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5){
			return true;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5){
			return true;
		}else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5){
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Holds the pressed button's name, so release un-presses that same button wherever the pointer
	/// ends.
	/// </summary>
	private string pom="";
	private void AnimacijaDugmeta(string arg,int on){
		
		
		if(on == 0){
			pom = arg;
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
			
		}else{
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null ){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first collider within 30 units of the HUD camera's ray, or an empty
	/// string when nothing is hit. HUD buttons therefore need 3D colliders.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray =HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
		
		
		if(Physics.Raycast(ray,out hit,30f)) {
			
			return hit.transform.name;
			
		}else{
			return "";
		}
	}
	/// <summary>
	/// Same lookup through the main camera. Body colliders and scene objects are matched by these
	/// names.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray =MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
		
		
		if(Physics.Raycast(ray,out hit,30f)) {
			
			return hit.transform.name;
			
		}else{
			return "";
		}
	}
}
