/*
 * Lets the user move, pinch-scale and twist a 3D avatar with touches while this component is
 * enabled. OnEnable hides a shadow object, turns on the model collider, stops waiting and
 * listening on KontrolaAnimacija and sets animator state 53, and OnDisable undoes this and resets
 * the model. A gesture starts only when the first touch's raycast hits an object named
 * "3DModelKol". From then on, one finger drags the avatar, and two fingers scale the child, drag
 * the avatar and rotate it about x. No gesture starts or updates while
 * SlikanjeSaKameru.klinkuoNaDugme is true.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {
	private string rez;
	private bool JedanDole;
	private bool DvaDole;
	public Transform Avatar;
	public Transform AvatarDete;
	Vector3 PozicijaPrviTouch;
	Vector3 PozicijaDrugiTouch;
	Vector3 PocetnaPozicijaAvatara;
	private float PocetnoRastojanje;
	float PocetniScale=2f;
	float pocetnaDuzina,pocetnaVisina;
	private float PocetnaRotacija;
	float PocetniUgao;
	private bool poceoPomeranje;
	public Animator avatarAnimator;
	public GameObject modelCollider;
	public KontrolaAnimacija kontrolaAnimacija;
	Vector3 pocetnaPozAvatara;
	private bool musiceAktivne;
	private GameObject musice;
	private GameObject senka;
	private bool test;
	public Camera MainKamera;

	/// <summary>
	/// The object found by name is hidden while this view is active, and musiceAktivne records that
	/// OnDisable must show it again.
	/// </summary>
	void Start(){
		if(GameObject.Find("MusiceRotTusiranjeScena")!=null){
			musice = GameObject.Find("MusiceRotTusiranjeScena");
			musice.SetActive(false);
			musiceAktivne = true;
		}
		// This local position is the one ResetujModel later restores.
		pocetnaPozAvatara = Avatar.localPosition;
		PocetnaRotacija = Avatar.rotation.eulerAngles.x;
	}

	void OnEnable(){
		if(GameObject.Find("SenkaIspodModela")!=null){
			senka = GameObject.Find("SenkaIspodModela");
			senka.SetActive(false);
		}
		modelCollider.SetActive(true);
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.UgasiSlushanje();
		avatarAnimator.SetInteger("BrojAnimacije",53);
	}

	void OnDisable(){
		modelCollider.SetActive(false);
		ResetujModel();
		// The flag is cleared after use, so a later disable does not show the object again unless
		// Start found it anew.
		if(musiceAktivne){
			musice.SetActive(true);
		}
		musiceAktivne = false;
		if(senka!=null){
			senka.SetActive(true);
		}
	}

	public void ZakociModel(){
		avatarAnimator.enabled = false;
		Debug.Log("zakoci animaciju");
	}

	public void OtkociModel(){
		avatarAnimator.enabled = true;
		avatarAnimator.SetInteger("BrojAnimacije",53);
		Debug.Log("otkoci animaciju");
	}

	/// <summary>
	/// Undoes every drag, pinch and twist by returning to the position saved in Start, zero local
	/// rotation and unit scale on the child.
	/// </summary>
	public void ResetujModel(){
		Debug.Log("vrati pocetnu poziciju i scale modela");
		Avatar.localRotation = Quaternion.Euler(0, 0, 0);
		Avatar.localPosition = pocetnaPozAvatara;
		AvatarDete.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Gives the model's z distance from the main camera, used as depth for ScreenToWorldPoint so
	/// that finger positions land on the model's plane: with the camera at z=-10 and the model at
	/// z=0, it returns 10.
	/// </summary>
	private float VratiDaljinuModela(){
		float daljina = Camera.main.transform.position.z - AvatarDete.position.z;
		return -daljina;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0; i < Input.touchCount; i++) {
			// Only touch index 0 does the raycast; rez keeps that result, so a second finger
			// starts a pinch only if the first finger landed on the model.
			if (Input.GetTouch(i).phase == TouchPhase.Began && SlikanjeSaKameru.klinkuoNaDugme == false) {
				if(i==0) {
					rez = RaycastFunct (Input.mousePosition);
					if(rez == "3DModelKol")	{    
						Debug.Log ("PrviDole");
						PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela()));
						Debug.Log("poztouch: "+PozicijaPrviTouch);
						PocetnaPozicijaAvatara = Avatar.position;
						Debug.Log("poz: "+Avatar.position);
						PocetniScale = AvatarDete.localScale.x;
						JedanDole = true;
						poceoPomeranje = true;
					}
				}
				else if(i==1 && rez == "3DModelKol" ) {    
					Debug.Log ("DrugiDole");
					PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela()));
					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
					pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
					PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180 / Mathf.PI;
					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
					PocetniScale = AvatarDete.localScale.x;
					PocetnaRotacija = Avatar.rotation.eulerAngles.x;
					
					JedanDole = false;
					DvaDole=true;
				}
			}
		}
		
		// With no fingers down, every gesture flag and the stored hit are cleared, so the next
		// touch has to hit the model again.
		if (Input.touchCount == 0){
			PocetniScale = AvatarDete.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		}
		else if(Input.touchCount==1){
			// When one of two fingers lifts, dragging resumes from the original first-touch
			// baseline, but only if poceoPomeranje was set by a touch on the model.
			JedanDole = true;
			DvaDole = false;
		}
		
		if(JedanDole && poceoPomeranje && SlikanjeSaKameru.klinkuoNaDugme == false) {
			Avatar.position = PocetnaPozicijaAvatara  + ((Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela())) - PozicijaPrviTouch));
		}	
		
		else if(DvaDole && SlikanjeSaKameru.klinkuoNaDugme == false) {
			float RasDodumProstora = Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela())),Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela())));
			// The scale follows the ratio of finger spread to its value at pinch start: a baseline
			// of 2, a start scale of 1 and a spread of 3 give 1.5, while a spread of 6 gives 3,
			// which is clamped to 2.5.
			float Scale =(RasDodumProstora * PocetniScale) / PocetnoRastojanje;
			Scale = Mathf.Clamp(Scale,0.6f,2.5f);
			AvatarDete.localScale = new Vector3(Scale, Scale, Scale);
			Vector3 worl1 = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, VratiDaljinuModela()));
			Vector3 worl2 = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, VratiDaljinuModela()));
			Avatar.position = PocetnaPozicijaAvatara + (worl1 - PozicijaPrviTouch);
			float valX = worl2.x - worl1.x;
			float valY = worl2.y - worl1.y;
			
			// This is the angle of the finger pair in degrees. The avatar's x rotation is changed
			// by how far this angle has turned since the pinch began, so going from horizontal (0)
			// to vertical (90) adds 90.
			float newUgao = Mathf.Atan2(valY, valX) * 180 / Mathf.PI;
			Avatar.rotation = Quaternion.Euler(PocetnaRotacija + (newUgao - PocetniUgao),Avatar.rotation.eulerAngles.y,Avatar.rotation.eulerAngles.z);
		}
	}
	
	/// <summary>
	/// Returns the name of the first object hit within 30 units along the MainKamera ray, or an
	/// empty string if nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach) {                    
		RaycastHit kliknutoNaMesto; 
		Ray ray = MainKamera.ScreenPointToRay(tach + Vector3.forward * 14.71f);
		if (Physics.Raycast (ray, out kliknutoNaMesto, 30))         
		{      
			return kliknutoNaMesto.transform.name;            
		}  
		else             
		{                
			return string.Empty;            
		}    
	}
}
