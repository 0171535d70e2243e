/*
 * Runs the locked-item dialog. The buy button passes novaCena to ProveriDaLiImaDovoljnoKoina and
 * closes the dialogs when it returns true; otherwise it opens the not-enough-coins dialog. Escape
 * and the X button close through KontrolaDijaloga, and while enabled the dialog holds
 * KontrolaDijaloga.aktivanDijalog true.
 */
using UnityEngine;

public class LockedUntilDijalog : MonoBehaviour {

	public CoinsKontroler kontrolaNovcica;
	public Camera HudCamera;
	private string  rez2dKamera;
	private int novaCena;

	public TextMesh brojLevela;
	public TextMesh cena;
	public GameObject DnevnaSobaDecor ,KuhinjaSobaDecor , KupatiloSobaDecor ,SpavacaSobaDecor ,DressUpSoba;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	string pom = string.Empty;

	void OnEnable(){
		
		KontrolaDijaloga.aktivanDijalog = true;
		PodesiSe ();
		
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		
	}

	public void PodesiSe()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if (Komunikacija.Chartboost) {
				
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			} else {
				kontrolaDijaloga.UgasiDijaloge ();
			}
			
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}else if (Input.GetMouseButtonUp (0)) {
			string kraj = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera==kraj)
				KlikNa2DObjekat (kraj);
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge ();
			
		}else if (imeObjekta == "BuyNowDugme") {
			
			// No sound plays on this path when the check succeeds; the failure path plays the
			// click before switching dialogs.
			if(kontrolaNovcica.ProveriDaLiImaDovoljnoKoina(novaCena)){

				kontrolaDijaloga.UgasiDijaloge();
			}else{
				kojiZvuk.PustiZvuk(0);
				Debug.Log("NEMa PARA OTVARAM SHOP");
				kontrolaProtoka.UpaliNotEnoughCoinsDijalog();
			}
		}  
		
		
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			// Pressing stores the hit name; releasing ignores arg and resets whatever pom holds,
			// so the two calls must alternate press then release.
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			
		}
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Only colliders within 30 units along the HUD camera ray count, and the name of the hit
		// transform serves as the button id.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}


}
