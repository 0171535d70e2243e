/*
 * Runs the sick-pet dialog. On enable it loads the four potion counts from PlayerPrefsX and shows
 * the first one. Each frame it turns a press and release on the same HUD object into a button
 * action. The health button spends one potion from slot 0 and heals through the energy controller,
 * or opens the fridge when none are left. Closing writes the counts back and plays sound 30 if a
 * potion was drunk, and while enabled the dialog holds KontrolaDijaloga.aktivanDijalog true.
 */
using UnityEngine;

public class BolestanDijalog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public TextMesh brojPotionaText;

	public static bool izHowToPlay = false;
	public static bool zaMiniGames = false;

	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	Komunikacija kom;

	/// <summary>
	/// Set when a potion is used so OnDisable plays the drink sound once the dialog closes; it is
	/// reset on each enable.
	/// </summary>
	bool popionLek = false;

	string pom = string.Empty;
	/// <summary>
	/// Potion counts as loaded in OnEnable; only slot 0 is read or changed here, but all four
	/// entries are written back on disable.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		popionLek = false;
		KontrolaDijaloga.aktivanDijalog = true;
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		brojPotionaText.text = kolicinaNamirnicaPotions [0].ToString ();
		
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		if (popionLek)
			kojiZvuk.PustiZvuk (30);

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
			// A tap counts only when press and release hit the same object, so dragging off a
			// button cancels it.
			if(rez2dKamera==kraj)
				KlikNa2DObjekat (kraj);
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xDugmeHealth") {
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge ();
			
		}else if (imeObjekta == "HealthDugme") {
			
			Debug.Log ("popij potion");
			if (kolicinaNamirnicaPotions [0] > 0) {

				popionLek = true;
				// The Komunikacija component is looked up on each use and kept in kom; with no
				// such object the analytics event is skipped.
				if (GameObject.Find ("Komunikacija") != null)
					kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
				
				if (kom != null)
					kom.LogujFlurryDogadjaj ("PopioPotionHealthIzDijaloga");

				Debug.Log ("popij Health");
				// Only the in-memory count drops here; it reaches PlayerPrefsX when OnDisable
				// saves the array.
				kolicinaNamirnicaPotions [0]--;
				energije.PopioPotionHealth ();
				kontrolaDijaloga.UgasiDijaloge ();
				
			} else {
				popionLek = false;
				kojiZvuk.PustiZvuk (0);
				kontrolaProtoka.UpaliFrizider ();
				
			}
			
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
