/*
 * Asks whether to overwrite a save: Yes calls SaveGameEkran.OverWrajtuj and hides the dialog,
 * while No, X and Escape just hide it. It closes itself rather than through KontrolaDijaloga and
 * leaves KontrolaDijaloga.aktivanDijalog untouched.
 */
using UnityEngine;

public class OverWriteDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

	public SaveGameEkran SaveGameSkripta;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			// With Komunikacija.Chartboost set, Escape goes to SkloniChartboost and the dialog
			// stays open.
			if (Komunikacija.Chartboost) {
				
				GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			} else {
				this.gameObject.SetActive(false);
			}
			
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string kraj = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == kraj)
				KlikNa2DObjekat (kraj);
			
			
			AnimacijaDugmeta (rez2dKamera, 1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for every matched tap, including one on no button.
		kojiZvuk.PustiZvuk (0);
		if (imeObjekta == "xDugme") {
			
			this.gameObject.SetActive(false);
			
		} else if (imeObjekta == "YesDugme") {
			// OverWrajtuj runs before the dialog hides itself, while this object is still active.
			SaveGameSkripta.OverWrajtuj();
			this.gameObject.SetActive(false);
			
		}else if(imeObjekta=="NoDugme"){

			this.gameObject.SetActive(false);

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
		// A miss returns an empty string, which never matches any of the button names above.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
}
