/*
 * Runs the tooth-brushing step of the tutorial. Pressing on the object named Cetkica starts a
 * drag, and during it Update moves the brush to the pointer, tilts it by height and spawns foam
 * where its tip ray meets a mouth collider. It also feeds the tip's offset from the mouth into the
 * panda and food-piece animators. On release the foam is cleared, the brush and food pieces return
 * to their stored places, and the code checks whether every food piece is hidden; if so it reports
 * to KontrolaEnergijaTut and shows the close button and the second hand hint. Between drags a
 * repeating invoke plays a reminder sound.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZubaTut : MonoBehaviour {
	public KontrolaEnergijaTut energije;
	public KontrolaZvuka kojiZvuk;
	public Camera HudCamera;
	public Animator avatarPanda;
	public GameObject penaPasta;
	public Animator avatarKomadiciDole;
	public GameObject[] komadiciHrane;
	public GameObject efekatZubi;
	private string rez2dKamera;
	private bool UzeoCetkicu;
	public Transform CetkicaCelaTransform;
	public Transform drzacPene;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	private Vector3 pocetnaPozCetkica;
	private Quaternion pocetRot;
	public Transform komadiciHraneDole;
	public Transform komadiciHraneGore;
	private Vector3 pocetnaPozKomDole;
	private Vector3 pocetnaPozKomGore;
	private float scaleSredine;
	private float pomVrednost; // pomocna pri rotiranju cetke
	private int brojac; // pomocna pri instaciranju peneg
	private int brojac1; // pomocna pri instaciranju pene 
	private RaycastHit hit;
	private float brzinaKretanja = 0; // pomocna pri izracunavanju brzine cetkice
	private float granica = 0.5f; // granica brzine da se ne bi cujao svaki put zvuk
	private bool prekoGranice; // pomocna pri izracunavanju granice brzine
	public GameObject closeDugme;
	public GameObject RukaTut;
	public GameObject RukaTut2;

	/// <summary>
	/// The food pieces' positions are captured once here, while the brush pose is captured again in
	/// every OnEnable.
	/// </summary>
	void Start(){ // neka ostane start ne pali se onload pri kom bi se menjao height screen zbog slash bara	
		pocetnaPozKomDole = komadiciHraneDole.position;
		pocetnaPozKomGore = komadiciHraneGore.position;
	}

	void OnEnable(){
		closeDugme.SetActive (false);
		avatarPanda.SetBool ("PoceoPranje", false);
		avatarPanda.SetBool ("OpraoZube", false);
		// The reminder first fires 4.2 s after enabling and then every 6.3 s, until grabbing the
		// brush cancels it.
		InvokeRepeating ("ZvukKadNijeOpraoZube", 4.2f, 6.3f); // trajanje trepanja pande
		pocetnaPozCetkica = CetkicaCelaTransform.position;
		pocetRot = CetkicaCelaTransform.rotation;
		avatarKomadiciDole.SetFloat ("komadiciHranaVodo", 0);
		avatarKomadiciDole.SetFloat ("komadiciHranaUspra", 2);
	}

	/// <summary>
	/// If the object is disabled mid-drag, no foam or held brush is left behind, and the brush goes
	/// back to the pose stored in OnEnable.
	/// </summary>
	void OnDisable(){
		CancelInvoke ("ZvukKadNijeOpraoZube");
		UnistiPenu ();
		UzeoCetkicu = false;
		CetkicaCelaTransform.position = pocetnaPozCetkica;
		CetkicaCelaTransform.rotation = pocetRot;
	}

	void Update () {
		if(UzeoCetkicu){ 
			Vector3 pocetak = CetkicaCelaTransform.position;
			// The pointer is projected 17 units in front of the HUD camera and only x and y are
			// kept, because z is fixed on the next line.
			Vector3 KoordinateCetkice = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 17));
			float pomX = KoordinateCetkice.x;
			float pomY = KoordinateCetkice.y;
			CetkicaCelaTransform.position = new Vector3(pomX,pomY,-8); // Z koord. cetke je postavljen da nebi presla iza desni

			// Slaganje brzine cetke za pomeranje 
			brzinaKretanja = (0.05f * Vector3.Distance( CetkicaCelaTransform.position,pocetak ))/Time.deltaTime;
			// The loop sound starts only on the rising edge, and it cannot start again until speed
			// has dropped below the limit, so steady fast brushing triggers it once.
			if(!prekoGranice){
				if(brzinaKretanja > granica){
					prekoGranice = true;
					kojiZvuk.PustiLoop (30);
				}
			} else if(brzinaKretanja < granica){
				prekoGranice = false;
			}
			// cetkica se postavlja pod razlicitim uglovima trougla 90 stepeni
			// ovde se profinjava postavljanje
			Quaternion novaRotacija;
			// The tilt is chosen by the brush's local height band: 0.18 to 0.22 (split again at
			// world x 101), 0.23 to 0.26, or anything else, including the gaps between the bands.
			if((CetkicaCelaTransform.localPosition.y > 0.18f ) && (CetkicaCelaTransform.localPosition.y < 0.22f)){
				if(CetkicaCelaTransform.position.x < 101){
					novaRotacija = Quaternion.Euler (380, 20, 90);
				}else{
					novaRotacija = Quaternion.Euler (380, 0, 90);
				}
			}else if((CetkicaCelaTransform.localPosition.y > 0.23f ) && (CetkicaCelaTransform.localPosition.y < 0.26f)){
				novaRotacija = Quaternion.Euler (330, 8, 88);
			} else {
				novaRotacija = Quaternion.Euler (355, 8, 88);
			}
			// A Lerp factor of deltaTime times 10 eases toward the target, about a sixth of the
			// way per frame at 60 fps, so band changes don't snap.
			CetkicaCelaTransform.rotation = Quaternion.Lerp (CetkicaCelaTransform.rotation,novaRotacija, Time.deltaTime * 10);

			// nanosenje peneg sa 3d Raycast-om
			if(Physics.Raycast(vrhCetkice.position,Vector3.forward, out hit)){
			if(hit.collider.name.Contains ("UstaKol")){
					// za optimizaciju pene se instanciraju svaki peti frejm
					brojac++;
					// brojac counts only frames spent over the mouth, so foam appears on every
					// fifth such frame; brojac1 then enables the capsule collider on every second
					// foam piece.
					if(brojac%5 == 0){
						brojac1++;
						GameObject penaIns = Instantiate(penaPasta,
							new Vector3(vrhCetkice.position.x,vrhCetkice.position.y,vrhCetkice.position.z),novaRotacija) as GameObject;
						penaIns.transform.parent = drzacPene;
						if(brojac1%2 == 0){
							penaIns.GetComponent<CapsuleCollider>().enabled = true; // sipa se sa sredine da bi bezalo u stranu
						}
						// Each mouth region pushes the foam to its own depth in front of the foam
						// holder, and the lower side regions also lift it by 0.1. Hits on other
						// UstaKol names keep the tip position.
						if(hit.collider.gameObject.name == "UstaKolDoleDesno"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y+0.1f,drzacPene.transform.position.z+0.7f);
						}else if(hit.collider.gameObject.name == "UstaKolDoleLevo"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y+0.1f,drzacPene.transform.position.z+0.7f);
						}else if(hit.collider.gameObject.name == "UstaKolDoleSredina"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y,drzacPene.transform.position.z+0.1f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreLevo"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y,drzacPene.transform.position.z+0.3f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreDesno"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y,drzacPene.transform.position.z+0.3f);
						}else if(hit.collider.gameObject.name == "UstaKolGoreSredina"){
							penaIns.transform.position = new Vector3(penaIns.transform.position.x,penaIns.transform.position.y,drzacPene.transform.position.z);
						}
						// razlicite skaliranosti pena
						float scaleSredine = Random.Range(0.02f,0.03f);
						penaIns.transform.localScale = new Vector3(scaleSredine, scaleSredine, scaleSredine);
					}
					
				}
			}
			// The offsets are the tip minus the mouth. For example, a tip 0.6 right of and 0.3
			// above the mouth gives 0.4 horizontal (divided by 1.5) and 0.1 vertical (divided by
			// 3), sent to both animators.
			Vector2 offsetIzmedju = new Vector2 (pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector2 kordCetke = new Vector2 (vrhCetkice.position.x,vrhCetkice.position.y);
			float razlikaX = kordCetke.x - offsetIzmedju.x;
			float razlikaY = kordCetke.y - offsetIzmedju.y;
			avatarPanda.SetBool("OpraoZube",false);
			avatarPanda.SetBool("PoceoPranje", true);
			avatarPanda.SetFloat("PomeranjeUstaVodoravno", razlikaX/1.5f);
			avatarPanda.SetFloat("PomeranjeUstaUspravno", razlikaY/3);
			avatarKomadiciDole.SetFloat("komadiciHranaVodo", razlikaX/1.5f);
			avatarKomadiciDole.SetFloat("komadiciHranaUspra", razlikaY/3);
		}
		if (Input.GetMouseButtonDown (0)) { // DA LI JE CETKICA KLIKNUTA 
			efekatZubi.SetActive (false);
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			// Grabbing the brush halts the success coroutine and the reminder, hides the first
			// hand hint and resets the lower food pieces.
			if (rez2dKamera == "Cetkica") {
				StopCoroutine ("PustiIdlePranjeZuba");
				CancelInvoke ("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				RukaTut.SetActive (false);
				avatarPanda.SetBool ("OpraoZube", false);
				avatarPanda.SetBool ("PoceoPranje", true);
				kojiZvuk.PustiZvuk(54);
				komadiciHraneDole.position = new Vector3(pocetnaPozKomDole.x,pocetnaPozKomDole.y + 0.0f,pocetnaPozKomDole.z + -0f);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);
			// DA LI JE CETKICA PUSINUTUA
			if (UzeoCetkicu) {
				UnistiPenu ();
				UzeoCetkicu = false;
				CetkicaCelaTransform.position = pocetnaPozCetkica;
				CetkicaCelaTransform.rotation = pocetRot;
				komadiciHraneDole.position = pocetnaPozKomDole;
				komadiciHraneGore.position = pocetnaPozKomGore;
				
				avatarKomadiciDole.SetFloat ("komadiciHranaVodo", 0);
				avatarKomadiciDole.SetFloat ("komadiciHranaUspra", 2);
				// vraca se posle odlepljenja cetke
				if (DaLiJeZavrsioPranjeZuba ()) {
					closeDugme.SetActive(true);
					avatarPanda.SetBool ("PoceoPranje", false);
					avatarPanda.SetBool ("OpraoZube", true);
					efekatZubi.SetActive (true);
					energije.OpraniZubi ();
					StartCoroutine ("PustiIdlePranjeZuba");
					kojiZvuk.PustiZvuk(26);
					RukaTut2.SetActive(true);
				} else {
					avatarPanda.SetBool ("OpraoZube", false);
					avatarPanda.SetBool ("PoceoPranje", false);
					efekatZubi.SetActive (false);
					Debug.Log ("NIJe");
					CancelInvoke ("ZvukKadNijeOpraoZube");
					// On failure the reminder schedule starts over, so the next reminder fires 4.2
					// s after release.
					InvokeRepeating ("ZvukKadNijeOpraoZube", 4.2f, 6.3f); // trajanje trepanja pande
				}
			}
		}
	}

	void ZvukKadNijeOpraoZube(){
		// Once brushing is complete, the reminder repeats the success sound 26 instead of 83.
		if (DaLiJeZavrsioPranjeZuba ()) {
			kojiZvuk.PustiZvuk(26);
		} else {
			kojiZvuk.PustiZvuk(83);
		}
	}

	/// <summary>
	/// After 2.04 s the success animation flags are cleared and the reminder schedule restarts.
	/// </summary>
	IEnumerator PustiIdlePranjeZuba(){
		yield return new WaitForSeconds (2.04f);
		avatarPanda.SetBool ("OpraoZube", false);
		avatarPanda.SetBool ("PoceoPranje", false);
		CancelInvoke ("ZvukKadNijeOpraoZube");
		InvokeRepeating ("ZvukKadNijeOpraoZube", 4.2f, 6.3f); // trajanje trepanja pande
	}

	/// <summary>
	/// Returns true only when the array is non-empty and no piece is active in the hierarchy. The
	/// first active piece returns false at once, and an empty array also returns false.
	/// </summary>
	private bool DaLiJeZavrsioPranjeZuba(){
		bool zadovoljava = false;
		for(int i = 0; i < komadiciHrane.Length; i++){
			if(!komadiciHrane[i].activeInHierarchy){
				zadovoljava = true;
			}else{
				return false;
			}
		}
		if(zadovoljava){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount stays the same during the loop
	/// and the index reaches every child.
	/// </summary>
	private void UnistiPenu(){
		if (drzacPene.childCount > 0) {
			for (int i = 0; i < drzacPene.childCount; i++) {
				Destroy (drzacPene.GetChild (i).gameObject);
			}
		}
	}

	/// <summary>
	/// Casts a ray of up to 30 units from the HUD camera through the screen point and returns the
	/// name of the hit transform, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
}
