/*
 * Shows the microphone prompt and freezes game time while it is open. Enable sets Time.timeScale
 * to 0 and the dialog flag; disable restores scale 1 and clears the flag. OK calls
 * Binder.RazneFunkcije with "UpaliSettingsMic" and hides the prompt, while X only hides it.
 */
using UnityEngine;

public class MIkrofonEkranGlavnaScena : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

	string pom = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		
		KontrolaDijaloga.aktivanDijalog = true;
		// Update and input polling still run at timeScale 0, so the buttons keep working while the
		// game is paused.
		Time.timeScale = 0;
		
	}
	
	void OnDisable()
	{
		Time.timeScale = 1;
		KontrolaDijaloga.aktivanDijalog = false;
		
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
			
		} else if (imeObjekta == "OkDugme") {
			Binder.RazneFunkcije("UpaliSettingsMic");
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
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
}
