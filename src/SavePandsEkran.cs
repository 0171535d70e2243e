/*
 * Runs the charity link screen. A tap on a HUD object either closes the screen back to settings or
 * opens an external page in the browser.
 */
using UnityEngine;

public class SavePandsEkran : MonoBehaviour
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	
	private string pom = string.Empty;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// When Komunikacija's static flag is set, the back key only messages the Komunikacija
		// object. Otherwise it returns to settings.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {//Daj me prvo chartboost ako zove back
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UpaliSettings ();
			}
		}
		// This screen has no slider, so only press and release are tracked.
		if (Input.GetMouseButtonDown (0)) {
			
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
			
		} else {
			
			if (Input.GetMouseButtonUp (0)) {
				string objDodir = RaycastFunct2DCamera (Input.mousePosition);
				// Unlike the other screens, a hold of any length counts as a tap, as long as press
				// and release hit the same object.
				if (rez2dKamera == objDodir) {
					KlikNa2DObjekat (objDodir);
				}
				
				AnimacijaDugmeta (rez2dKamera, 1);
			}
			
		}
		
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "xDugmeSavePands") { 
			kojiZvuk.PustiZvuk (0);
			kontrolaProtoka.UpaliSettings ();
		} else if (imeObjekta == "linkPanda") {
			Application.OpenURL ("https://www.wwf.or.jp/");
		}
		
	}

	/// <summary>
	/// Sets dugmePritisnuto on the pressed object's Animator and keeps its name in pom, so the
	/// release clears the same button.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
		
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit dodiraniObjekat2d;
		Ray rayDodir = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (rayDodir, out dodiraniObjekat2d, 30)) {
			return dodiraniObjekat2d.transform.name;
		} else
			return string.Empty;
	}
}
