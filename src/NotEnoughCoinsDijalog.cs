/*
 * Runs the not-enough-coins dialog. Go opens the coin shop through KontrolaProtokaKrozEkrane and
 * then closes the dialogs, while X or Escape clear Frizider7Potions.shopIzFrizidera before
 * closing. While enabled it holds KontrolaDijaloga.aktivanDijalog true.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		
		KontrolaDijaloga.aktivanDijalog = true;
	
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			// When Komunikacija.Chartboost is set, Escape only sends SkloniChartboost to the
			// Komunikacija object and leaves this dialog open.
			if (Komunikacija.Chartboost) {
				
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			} else {
				// Cancelling resets the fridge flag; the Go path leaves it unchanged.
				Frizider7Potions.shopIzFrizidera=false;
				kontrolaDijaloga.UgasiDijaloge ();
			}
			
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}else if (Input.GetMouseButtonUp (0)) {
			string kraj = RaycastFunct2DCamera (Input.mousePosition);
			// Only a release over the same object that was pressed runs the button action.
			if(rez2dKamera==kraj)
				KlikNa2DObjekat (kraj);
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);
		if (imeObjekta == "xDugmeNotEnough") {
			Frizider7Potions.shopIzFrizidera=false;
			kontrolaDijaloga.UgasiDijaloge ();
			
		}else if (imeObjekta == "GoDugme") {
			// The shop is requested first and the dialogs are closed second.
			kontrolaProtoka.UpaliShopZaCoins();
			kontrolaDijaloga.UgasiDijaloge();
		}
		
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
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
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
}
