/*
 * Runs the tooth-brushing scene. The player presses on the brush object and drags it over the
 * mouth, and each brushed region cleans one of blend shapes 2 to 7 on a skinned mesh until all six
 * reach 100. OnEnable reads the stored cleanliness to set the starting dirt and starts a repeating
 * hint hand. Update moves the brush with the pointer, tilts it, spawns foam, aims the eyes, drives
 * the mouth and handles press and release. Releasing the brush puts it back, and if every weight
 * is 100 it plays the clean animation, grants points once per enabling and stores clean teeth.
 * Coins are paid only when the session started dirty.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZuba : MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by all instances and other classes can read it; it mirrors
	/// UzeoCetkicu and is cleared on release and in OnDisable.
	/// </summary>
	public static bool drziCetkicu = false;
	/// <summary>
	/// Each of these six constants is a blend shape index on prljavstinaZubiSkinnedMeshRenderer,
	/// matching the 2 to 7 range that the setup and completion loops walk.
	/// </summary>
	const int pogodjeniDoleLevo = 7;
	const int pogodjeniDoleSredina = 6;
	const int pogodjeniDoleDesno = 5;
	const int pogodjeniGoreLevo = 4;
	const int pogodjeniGoreSredina = 3;
	const int pogodjeniGoreDesno = 2;
	public Transform oko1;
	public Transform oko2;
	public Transform pravoOko1;
	public Transform pravoOko2;
	public SkinnedMeshRenderer prljavstinaZubiSkinnedMeshRenderer;
	public KontrolaEnergija energije;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public GameObject penaPasta;
	public KontrolaAnimacijaPranjeZuba animacijePranjeZuba;

	string rez2dKamera;
	bool UzeoCetkicu = false;
	public Transform CetkicaCelaTransform;
	public Transform drzacPene;
	public Transform vrhCetkice;
	Quaternion pocetRot;
	float scaleSredine;
	float pomVrednost;
	int brojac = 0;
	int brojac1 = 0;
	RaycastHit hit;
	float brzinaKretanja;
	/// <summary>
	/// Speed threshold for brzinaKretanja. Crossing it upward starts the scrubbing loop sound once,
	/// and prekoGranice remembers that until the speed drops back under it.
	/// </summary>
	float granica = 0.5f;
	bool prekoGranice = false;
	/// <summary>
	/// Seconds the hint hand stays hidden between showings; ScheduleHandActivation uses 5 for the
	/// first wait and 11 after that.
	/// </summary>
	float timeStep = 5;

	Komunikacija kom;

	public GameObject efekatKadOpereZube;
	/// <summary>
	/// True when the session starts with stored cleanliness under 10; only then can finishing pay
	/// out coins.
	/// </summary>
	bool prljaviSuMuZubi = false;

	public Transform pozicijaUsta;

	public GameObject Hand;
	bool activateHand = true;
	/// <summary>
	/// Keep coins (dodajNovcicPoslePranja) and the 25 points (nagradaZaPranjeDodeljena) to at most
	/// once per enabling; OnEnable resets both.
	/// </summary>
	bool dodajNovcicPoslePranja = false;
	bool nagradaZaPranjeDodeljena = false;
	public GameObject novcic;
	public GameObject zvezdiceEfekat;

	/// <summary>
	/// <para>Sta se desava kad se Oko aktivira,
	/// dok traje pranje ovde se aktivira oko a ne sredisnji objekat </para>
	/// </summary>
	void PoceoPranjeNovi () {
		oko1.gameObject.SetActive(true);
		oko2.gameObject.SetActive(true);
		pravoOko1.gameObject.SetActive(false);
		pravoOko2.gameObject.SetActive(false);
	}

	/// <summary>
	/// <para>Sta se desava kada se zavrsi pranje,
	/// aktivira pravo oko a ne aktivira oko </para>
	/// </summary>
	void ZavrsioPranjeNovi () {
		oko1.gameObject.SetActive(false);
		oko2.gameObject.SetActive(false);
		pravoOko1.gameObject.SetActive(true);
		pravoOko2.gameObject.SetActive(true);
	}

	/// <summary>
	/// <para> U starter funkciji se postavlja pocetno stanje zuba </para>
	/// </summary>
	void PodesiPrljavostZubaNaPocetku () {
		Debug.Log("trenutna vrednost cistoce zuba je "+ PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba",25));
		prljaviSuMuZubi = false;
		int trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
		Debug.Log("Skloni ovo");
		// Below 10 counts as dirty, and the default of 25 used when nothing is stored counts as
		// clean. Example: a stored 7 sets all six weights to 0, so every region needs brushing; a
		// stored 25 sets them to 100 and the scene opens already finished.
		if(trenutnaVrednostCistoceZuba < 10){
			prljaviSuMuZubi = true;
		}

		if(prljaviSuMuZubi == true){
			for(int i=2;i<8;i++){
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i,0f);
			}
		}else{
			for(int i=2;i<8;i++){
				prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(i,100f);
			}
		}
	}

	/// <summary>
	/// Shows the hint hand only while some region is still below 100.
	/// </summary>
	void ActivateHand () {
		if(!DaLiJeZavrsioPranjeZuba()){
			Hand.SetActive(true);
		}
	}

	void DeactivateHand () {
		Hand.SetActive(false);
	}

	//PLAY HAND ANIMATION
	IEnumerator ScheduleHandActivation () {
		// Timeline: the first hand appears after 5 s, then it alternates 7 s shown and 11 s hidden
		// until the coroutine is stopped by name.
		timeStep = 5;
		yield return new WaitForSeconds ( timeStep ) ;
		timeStep = 11;
		ActivateHand();
		while (true) {
			yield return new WaitForSeconds (7);
			DeactivateHand();
			yield return new WaitForSeconds ( timeStep ) ;
			ActivateHand();
		}
	}
	
	void DeactivateHandAndStopSchedule () {
		 
		DeactivateHand();
		StopCoroutine("ScheduleHandActivation");
	}
	
	void Start () {
	
	}
	void OnEnable () {
		DeactivateHand();
		// Started by name so DeactivateHandAndStopSchedule can stop it with the same string.
		StartCoroutine("ScheduleHandActivation");
		efekatKadOpereZube.SetActive(false);
		dodajNovcicPoslePranja = false;
		nagradaZaPranjeDodeljena = false;

		// Repeats the prompt every 6.3 s after a 4.2 s delay. Brushing cancels it, and each later
		// restart cancels first so only one repetition runs.
		InvokeRepeating("ZvukKadNijeOpraoZube",4.2f,6.3f);
		// The brush's rest rotation, restored on release and on disable.
		pocetRot = CetkicaCelaTransform.localRotation;
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if(kom != null){
			kom.LogujFlurryDogadjaj("usla_u_pranje_zuba");
		}
		// Must run before the completion check below, because that check reads the weights this
		// call sets.
		PodesiPrljavostZubaNaPocetku();
		if(DaLiJeZavrsioPranjeZuba()){
			animacijePranjeZuba.PustiIdle();
		}else{
			animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
		}
	}

	void OnDisable () {
		CancelInvoke("ZvukKadNijeOpraoZube");
		UnistiPenu();
		UzeoCetkicu = false;
		drziCetkicu = false;
		// Returns the brush to the rest position held by zalepiLevoCasa, so the next enabling
		// starts from there.
		CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
		CetkicaCelaTransform.rotation = pocetRot;
	}
	void Update () {
		if(UzeoCetkicu == true){
		Debug.DrawLine(oko1.transform.position,vrhCetkice.position + new Vector3(0,-8,0));
		Debug.DrawLine(oko2.transform.position,vrhCetkice.position + new Vector3(0,-8,0));

		// The eyes aim 8 units below the brush tip, so they follow the brush while it is held.
		oko1.LookAt(vrhCetkice.position + new Vector3(0,-8,0));
		oko2.LookAt(vrhCetkice.position + new Vector3(0,-8,0));
		Vector3 pozCetkiceOld = CetkicaCelaTransform.position;
		// Converts the pointer to world space through the HUD camera at depth 17. Only x and y are
		// kept, and z is pinned to -8, so the brush slides in a fixed plane in front of the mouth.
		Vector3 novaPozicija = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,17));
		float novaPozicijaX = novaPozicija.x;
		float novaPozicijaY = novaPozicija.y;
		CetkicaCelaTransform.position = new Vector3(novaPozicijaX,novaPozicijaY,-8);
		// Scaled speed per second. Example: a 0.5 unit move in a 0.02 s frame gives 0.05 × 0.5 /
		// 0.02 = 1.25, which is above granica (0.5), so loop sound 2 starts; it can start again
		// only after a frame slower than 0.5.
		brzinaKretanja = (0.05f * Vector3.Distance(CetkicaCelaTransform.position,pozCetkiceOld))/Time.deltaTime;
		if(prekoGranice == false){
			if(brzinaKretanja > granica){
				prekoGranice = true;
				kojiZvuk.PustiLoop(2);
			}
		}else{
			if(brzinaKretanja < granica){
				prekoGranice = false;
			}
		}
		//Pod uglom 
		Quaternion pomRot = new Quaternion(-0.6f,-0.7f,0.2f,-0.2f);
		if(CetkicaCelaTransform.position.x > 99f && CetkicaCelaTransform.position.x <= 102.4f) {
			if(CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f){
				
				if(CetkicaCelaTransform.position.x < 101f){
					pomRot = new Quaternion(-0.4f,-0.8f,0.4f,0f);
				}else{
					pomRot = new Quaternion(-0.7f,-0.5f,0.3f,-0.4f);
				}
			}else if(CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f){
				if(CetkicaCelaTransform.position.x < 101f){
					pomRot = new Quaternion(-0.6f,-0.7f,0.4f,0.1f);
				}else{
					pomRot = new Quaternion(-0.7f,-0.7f,0f,-0.2f);
				}
			}
		}
		// A factor of deltaTime × 10 eases the brush toward the target tilt over several frames
		// instead of snapping.
		CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation,pomRot,Time.deltaTime * 10);

		// Casts from the brush tip along world +z; only colliders whose name contains "UstaKol"
		// count as brushing.
		if(Physics.Raycast(vrhCetkice.position,Vector3.forward,out hit)){
			if(hit.collider.name.Contains("UstaKol")){
						brojac+= 1;
						// Foam and cleaning happen only on every fifth frame with a hit, so
						// cleaning depends on time held over the teeth, not on distance moved.
						if(brojac %5 == 0){
				   			brojac1 +=1;
						GameObject penaPom = Instantiate(penaPasta,new Vector3(vrhCetkice.position.x,vrhCetkice.position.y,vrhCetkice.position.z),pomRot) as GameObject;
				   			penaPom.transform.parent = drzacPene;

						// Only every second foam blob gets an enabled collider.
						if(brojac1 %2 == 0)
						penaPom.GetComponent<CapsuleCollider>().enabled = true;
					
				   			// Each named region shifts the foam toward that part of the mouth,
				   			// sets its z relative to drzacPene and cleans the matching blend
				   			// shape. An UstaKol collider with any other name spawns foam without
				   			// cleaning anything.
				   			if(hit.collider.gameObject.name == "UstaKolDoleDesno"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x - 0.3f,penaPom.transform.position.y + 0.15f,drzacPene.transform.position.z + 1.7f);
								PogodjeniZubi(pogodjeniDoleDesno);
							}else if(hit.collider.gameObject.name == "UstaKolDoleLevo"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x,penaPom.transform.position.y + 0.1f,drzacPene.transform.position.z + 1.7f);
								PogodjeniZubi(pogodjeniDoleLevo);
							}else if(hit.collider.gameObject.name == "UstaKolDoleSredina"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x,penaPom.transform.position.y + 0.07f,drzacPene.transform.position.z + 1.1f);
								PogodjeniZubi(pogodjeniDoleSredina);
							}else if(hit.collider.gameObject.name == "UstaKolGoreLevo"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x ,penaPom.transform.position.y,drzacPene.transform.position.z + 1.4f);
								PogodjeniZubi(pogodjeniGoreLevo);
							}else if(hit.collider.gameObject.name == "UstaKolGoreDesno"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x ,penaPom.transform.position.y,drzacPene.transform.position.z + 1.2f);
								PogodjeniZubi(pogodjeniGoreDesno);
							}else if(hit.collider.gameObject.name == "UstaKolGoreSredina"){
								penaPom.transform.position = new Vector3(penaPom.transform.position.x ,penaPom.transform.position.y,drzacPene.transform.position.z + 0.7f);
								PogodjeniZubi(pogodjeniGoreSredina);
							}
				   			// A random uniform scale between 0.1 and 0.2 varies the foam blobs.
				   			float pentaRand = UnityEngine.Random.Range(0.1f,0.2f);
				   			penaPom.transform.localScale = new Vector3(pentaRand,pentaRand,pentaRand);
						}
			}
		}


		//pomeranje objekta sa cetkicom

		Vector2 poc = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
		// The tip's offset from pozicijaUsta drives the mouth: the horizontal offset is divided by
		// 1.5 and the vertical by 3. Example: a tip 0.6 to the right and 0.3 above gives 0.4 and
		// 0.1.
		Vector2 kraj = new Vector2(vrhCetkice.position.x,vrhCetkice.position.y);
		float sirina = kraj.x - poc.x;
		float visina = kraj.y - poc.y;
		animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(sirina/1.5f);
		animacijePranjeZuba.PodesiPomeranjeUstaUspravno(visina/3);
		}

		//Kada korisnik prisloni prst da se prati tapkanje
		if(Input.GetMouseButtonDown(0)){
			// Any press hides the hint hand and stops its schedule; any release restarts it.
			DeactivateHandAndStopSchedule();
			efekatKadOpereZube.SetActive(false);
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == "Cetkica"){
				animacijePranjeZuba.PoceoPranjeZuba();
				// Stops a pending return to idle so it cannot override the brushing animation.
				StopCoroutine("PustiIdlePranjeZuba");
				CancelInvoke("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				drziCetkicu = true;
				PoceoPranjeNovi();
				kojiZvuk.PustiZvuk(3);
			}else if(rez2dKamera == string.Empty){
				
			}
		}else if(Input.GetMouseButtonUp(0)){
			 
			StartCoroutine("ScheduleHandActivation");
			string rezZ2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			// Only a release that ends a grab resets the brush and judges the result; other
			// releases just restart the hint.
			if(UzeoCetkicu == true){
				UnistiPenu();
				ZavrsioPranjeNovi();
				UzeoCetkicu = false;
				drziCetkicu = false;
				CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;
			
				
				if(DaLiJeZavrsioPranjeZuba()){
					animacijePranjeZuba.OpraoZube();
					efekatKadOpereZube.SetActive(true);
					// Stores 25, a value at or above the dirty threshold of 10, so the next
					// enabling opens with clean teeth unless something else lowers it.
					PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba",25);
					// Points and the achievement counter are granted once per enabling, even if
					// the player brushes again.
					if(!nagradaZaPranjeDodeljena){
						nagradaZaPranjeDodeljena = true;
						int pomPoeni = PlayerPrefs.GetInt("TrenutniPoeni");
						PlayerPrefs.SetInt("TrenutniPoeni",pomPoeni + 25);
						if(GameObject.Find("brojacAchivement") != null){
							GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OpraoZube();
						}
						if(kom != null){
							kom.LogujFlurryDogadjaj("uspesno_oprala_zube");
						}
					}
					// Switches to idle after 2.04 s; a new press stops this first.
					StartCoroutine("PustiIdlePranjeZuba");
					kojiZvuk.PustiZvuk(3);
					if(GameObject.Find("Komunikacija") != null){
						// DontRequireReceiver means no error is raised if nothing on Komunikacija
						// handles SkiniKarmin.
						GameObject.Find("Komunikacija").SendMessage("SkiniKarmin",SendMessageOptions.DontRequireReceiver);
					}
				}else{
					//nije
					animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
					efekatKadOpereZube.SetActive(false);
					Debug.Log("NIJe");
					// Cancels before restarting so repeated failed releases do not stack
					// repetitions.
					CancelInvoke("ZvukKadNijeOpraoZube");
					InvokeRepeating("ZvukKadNijeOpraoZube",4.2f,6.3f);
				}


			//provera gde ide
			}else if(rez2dKamera == string.Empty){
				
			}
		}
	}

	void ZvukKadNijeOpraoZube () {
		 
	}

	IEnumerator PustiIdlePranjeZuba () {
		 
		yield return new WaitForSeconds(2.04f);
		animacijePranjeZuba.PustiIdle();
		CancelInvoke("ZvukKadNijeOpraoZube");
		InvokeRepeating("ZvukKadNijeOpraoZube",4.2f,6.3f);
	}

	/// <summary>
	/// True only when every blend shape from 2 through 7 is at 100 or more; a single weight under
	/// 100 makes it false.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba () {
		bool zavrsioJe = true;
		for(int i=2;i<8;i++){
			if(prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(i) < 100f){
				zavrsioJe = false;
			}
		}
		return zavrsioJe;
	}

	void UnistiPenu () {
		// Destroy takes effect at the end of the frame, so childCount and the indices stay stable
		// during the loop and every foam child is removed.
		if(drzacPene.childCount > 0){
			for(int i=0;i<drzacPene.childCount;i++){
				
				Destroy(drzacPene.GetChild(i).gameObject);
			}
		}
	}
	//Sredinski
	string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit hit1;
		// Ray from the HUD camera through the pointer. Returns the name of the first object hit
		// within 30 units, or an empty string.
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if(Physics.Raycast(ray,out hit1,30)){
			return hit1.transform.name;
		}
		return string.Empty;
	}

	void PogodjeniZubi (int pozicijaKojaJePogodjena) {
		
		int index = 2;
		index = pozicijaKojaJePogodjena;
		// Adds 8 per hit, and any value past 80 jumps to 100. Example from 0: ten hits reach
		// exactly 80, and the eleventh gives 88, which is stored as 100; so a dirty region needs
		// 11 cleaning hits, or 55 frames over it.
		float val = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(index);
		val += 8;
		if(val > 80){
			val = 100f;
		}
		prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(index,val);
		
		//visak
		if(index == 3){
			val = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(2);
			val += 3;
			if(val > 80){
				val = 100f;
			}
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(2,val);
			val = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(4);
			val += 3;
			if(val > 80){
				val = 100f;
			}
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(4,val);
		}
		if(index == 6){
			val = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(5);
			val += 3;
			if(val > 80){
				val = 100f;
			}
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(5,val);
			val = prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(7);
			val += 3;
			if(val > 80){
				val = 100f;
			}
			prljavstinaZubiSkinnedMeshRenderer.SetBlendShapeWeight(7,val);
		}
		// Coins are paid once, and only if the session began dirty; finishing an already clean set
		// pays nothing.
		if(DaLiJeZavrsioPranjeZuba() == true){
			if(prljaviSuMuZubi == true && dodajNovcicPoslePranja == false){
				dodajNovcicPoslePranja = true;
				DodajNovcice();
			}
		}
	}

	float DegreesToRadians (float degrees) {
		return 0.0174532924f * degrees;
	}

	void DodajNovcice () {
		// Started by name with 0.2 s, the wait before each of the five coin cycles.
		StartCoroutine("DajNovcic",0.2f);
	}

	IEnumerator DajNovcic (float time) {
		// Each cycle waits, plays sound 1, spawns stars at the coin's first child, moves that
		// child to (100,0,0) and re-enables the coin object; the fifth cycle leaves it hidden.
		novcic.SetActive(true);
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		GameObject zvez = Instantiate(zvezdiceEfekat) as GameObject;
		zvez.transform.position = novcic.transform.GetChild(0).position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive(true);
		
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		GameObject zvez2 = Instantiate(zvezdiceEfekat) as GameObject;
		zvez2.transform.position = novcic.transform.GetChild(0).position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive(true);
		
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		GameObject zvez3 = Instantiate(zvezdiceEfekat) as GameObject;
		zvez3.transform.position = novcic.transform.GetChild(0).position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive(true);

		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		GameObject zvez4 = Instantiate(zvezdiceEfekat) as GameObject;
		zvez4.transform.position = novcic.transform.GetChild(0).position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		novcic.SetActive(true);

		
		yield return new WaitForSeconds(time);
		kojiZvuk.SamoPustiZvuk(1);
		GameObject zvez5 = Instantiate(zvezdiceEfekat) as GameObject;
		zvez5.transform.position = novcic.transform.GetChild(0).position;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		// After the fifth cycle, adds 5 coins both to the stored total and to
		// CoinsKontroler.brojKoina.
		int pom = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina",pom + 5);
		CoinsKontroler.brojKoina += 5;
		
		
	}
}
