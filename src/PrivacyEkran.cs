/*
 * Runs the privacy screen, a vertically draggable list of buttons seen through a HUD camera. A
 * short tap opens a partner's policy page, asks for a mail, or closes the screen. Update turns
 * each press, drag and release into either a slider move or a tap. RaycastFunct2DCamera finds the
 * touched object by name, and AnimacijaDugmeta shows its pressed state.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour
{
	/// <summary>
	/// This is the upper clamp for the slider's local y. The lower one, granicaDole, is not set
	/// here and stays 0.
	/// </summary>
	private float granicaGore = 31;
	public Camera HudCamera;
	private string rez2dKamera;
	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	private string pom = string.Empty;
	
	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// When Komunikacija's static flag is set, the back key only messages the Komunikacija
		// object. Otherwise it returns to the legal and support screen.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {//Daj me prvo chartboost ako zove back
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrolaProtoka.UpaliLeagalandSupport ();
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta (rez2dKamera, 0);
		} else {
			if (Input.GetMouseButton (0)) {
				// The drag offset is measured from the press point in world units and added to the
				// slider's position at press time, so it does not build up from frame to frame.
				float x = HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y;
				float newY = Mathf.Clamp (pocetnaSlider.y + x, granicaDole, granicaGore);
				sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, newY, sliderHolder.localPosition.z);
			} else {
				if (Input.GetMouseButtonUp (0)) {
					string objDodir = RaycastFunct2DCamera (Input.mousePosition);
					// A tap counts only if press and release hit the same object within 0.15 s. A
					// longer hold acts as a drag.
					if ((rez2dKamera == objDodir) && (Time.time - vremeKlika < 0.15f)) {
						KlikNa2DObjekat (objDodir);
					}
					AnimacijaDugmeta (rez2dKamera, 1);
				}
			}
			
		}
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "xDugmePrivacy") {
			kojiZvuk.PustiZvuk (0); 
			kontrolaProtoka.UpaliLeagalandSupport ();
		} else if (imeObjekta == "AdMob") {
			Application.OpenURL ("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
		} else if (imeObjekta == "Facebook") {
			Application.OpenURL ("https://www.facebook.com/policy.php");
		} else if (imeObjekta == "Chartboost") {
			Application.OpenURL ("https://help.chartboost.com/legal/privacy");
		} else if (imeObjekta == "MoPub") {
			Application.OpenURL ("http://www.mopub.com/legal/privacy/");
		} else if (imeObjekta == "Flurry") {
			Application.OpenURL ("http://www.flurry.com/privacy-policy.html");
		} else if (imeObjekta == "MailUs") {
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "PosaljiMail");
			}
		} else if (imeObjekta == "MobileCore") {
			Application.OpenURL ("https://www.mobilecore.com/privacy-policy/");
		}
	}

	/// <summary>
	/// The pressed name is kept in pom, so the release clears the same button even if the pointer
	/// has moved away.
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
	
	/// <summary>
	/// Returns the name of the object hit within 30 units, or an empty string when nothing is hit.
	/// </summary>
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
