/*
 * Shows a save-error notice that hides its own GameObject when X or OK is tapped. It reacts to no
 * Escape key and leaves KontrolaDijaloga.aktivanDijalog unchanged.
 */
using UnityEngine;

public class ErrorSavingGame : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string kraj = RaycastFunct2DCamera(Input.mousePosition);
			// Releasing over a different object than the one pressed skips the action, but the
			// pressed button's animation is still reset below.
			if (rez2dKamera == kraj)
				KlikNa2DObjekat (kraj);
			

			AnimacijaDugmeta (rez2dKamera, 1);
			
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);
		if (imeObjekta == "xDugme") {

			this.gameObject.SetActive(false);
			
		} else if (imeObjekta == "OKDugme") {

			this.gameObject.SetActive(false);
			
		}
		
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			// The pressed name is kept in pom so the release step resets that same button even
			// when the pointer ends elsewhere.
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
