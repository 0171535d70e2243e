/*
 * Shows a connection notice that hides its own GameObject when the X or OK button is tapped; a tap
 * counts only when press and release raycast to the same object.
 */
using UnityEngine;

public class CheckInternetConncetion : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;

	public KontrolaZvuka kojiZvuk;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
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
		// The click sound plays for any matched tap, even one on an object that is neither button.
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
		// Buttons are identified by the name of the collider hit within 30 units; a miss yields an
		// empty string.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}


}
