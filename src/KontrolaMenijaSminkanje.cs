/*
 * Runs the makeup menu for the bunny. A click is resolved by raycasts on press and release, and it
 * only counts when both hit the same named 3D button. Those buttons switch which makeup group and
 * marker are shown, save the painting, or take a screenshot. The screenshot coroutine writes the
 * next free numbered photo, loads it back onto a preview quad sized to its aspect ratio, then
 * hands over to the share screen.
 */
using UnityEngine;
using System.Collections;

public class KontrolaMenijaSminkanje : MonoBehaviour {


	public GameObject Loader;
	public TexturePainter painter;

	public GameObject[] vrsteSminke;

	string rez3dKamera;


	public GameObject[] aktivnoObelezi;


	public KontrolaZvuka zvuci;


	public Transform pozicijaZecice;

	public GameObject slika;
	public Material SlikanaSlika1;

	public GameObject UgasiObjekat;

	public GameObject shareSlikeEkran;


	private bool mozeSlika=true;

	private string putanja=string.Empty;

	private string pom=string.Empty;


	/// <summary>
	/// Each time the menu is shown, the bunny holder is put back at its origin with unit scale.
	/// </summary>
	void OnEnable () {
		pozicijaZecice.localPosition=new Vector3 (0f, 0f, 0f);
		pozicijaZecice.localScale = new Vector3 (1f, 1f, 1f);
	}

	void Start () {
		// Index 3 is the powder group, matching PuderDugme below.
		UpaliVrstu (3);
	}

	/// <summary>
	/// aktivnoObelezi must be at least as long as vrsteSminke, since both are indexed together.
	/// </summary>
	void UpaliVrstu(int vrsta) {

		for (int i = 0; i < vrsteSminke.Length; i++) {

			if (i == vrsta) {
				vrsteSminke [i].SetActive (true);
				aktivnoObelezi [i].SetActive (true);
			} else {
				vrsteSminke [i].SetActive (false);
				aktivnoObelezi [i].SetActive (false);
			}

		}

	}




	void Update () {


		if (Input.GetKeyUp (KeyCode.Escape)) {
			painter.SacuvajNaKraju ();
		}




		if (Input.GetMouseButtonDown (0)) {
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez3dKamera, 0);
		}

		if (Input.GetMouseButtonUp (0)) {
			string rez1 = RaycastFunct3DCamera (Input.mousePosition);
			// The release call clears whatever name was stored on press, so the button raised is
			// always the one that went down.
			AnimacijaDugmeta (rez3dKamera, 1);


			if (rez3dKamera == rez1) {
				KlikNa3DObjekat (rez3dKamera);
			}

		}





	}


	void KlikNa3DObjekat (string imeObjekta) {

		if (imeObjekta == "PuderDugme") {

			zvuci.PustiZvuk (0);
			UpaliVrstu (3);
		} else if (imeObjekta == "SenkaDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (0);
		} else if (imeObjekta == "RumeniloDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (1);
		} else if (imeObjekta == "RuzDugme") {
			zvuci.PustiZvuk (0);
			UpaliVrstu (2);
		} else if (imeObjekta == "xDugme") {
			zvuci.PustiZvuk (0);
			painter.SacuvajNaKraju ();
		}else if(imeObjekta=="ScreenshotDugme"){
			zvuci.PustiZvuk (7);
			Slikaj ();
		}



	}

	/// <summary>
	/// mozeSlika blocks a second capture until the coroutine finishes.
	/// </summary>
	public void Slikaj (){

		if (mozeSlika) {
			mozeSlika = false;
			StartCoroutine ("ScreenShot");

		}
	}


	IEnumerator ScreenShot()
	{
		yield return new WaitForEndOfFrame();



		int brojka;
		if(PlayerPrefs.HasKey ("brojka")){

			brojka=PlayerPrefs.GetInt ("brojka");



		}else{

			brojka=0;

		}

			
		brojka++;
			




		UgasiObjekat.SetActive (false);




		// Numbering starts one past the stored counter and skips names already on disk; for
		// example, stored 4 with Photo05 present gives 6.
		while(System.IO.File.Exists (Application.persistentDataPath +"/EmmaTheCat/Photo0"+brojka+".png")){
			brojka++;

		}



		PlayerPrefs.SetInt ("brojka",brojka);
		putanja=Application.persistentDataPath +"/EmmaTheCat/Photo0"+brojka+".png";
		Debug.Log (putanja);




		yield return new WaitForFixedUpdate();

		Resources.UnloadUnusedAssets ();



		if (Screen.width < 800) {

			Application.CaptureScreenshot ("/EmmaTheCat/Photo0" + brojka + ".png", 1);

		}
		else {
			Application.CaptureScreenshot ("/EmmaTheCat/Photo0" + brojka + ".png", 1);
		}




		// The screenshot is written after this frame, so the coroutine polls until the file exists
		// before reading it.
		while (!System.IO.File.Exists (putanja)) {
			yield return null;
			yield return null;
		
		}

		yield return new WaitForSeconds (0.3f);

		string put = string.Empty;
		put=Application.persistentDataPath +"/EmmaTheCat/Photo0"+brojka+".png";

		if (GameObject.Find ("Komunikacija") != null) {
			
			GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju", put);
		}

		UgasiObjekat.SetActive (true);
		Texture2D tex = null;

		if(System.IO.File.Exists(put)){

			byte[] fileData=System.IO.File.ReadAllBytes (put);
			tex=new Texture2D(2,2,TextureFormat.ARGB32, false);
			tex.LoadImage (fileData);

			var sirina=tex.width;
			var visina=tex.height;




			// A 1920×1080 capture gives about 1.78, so the preview quad becomes about 10.67 by 6.
			var odnos=(float)sirina/(float)visina;

			ScreenShotKontroler.odnosShareSlika=odnos;

			Debug.Log ("odnos : "+odnos);


			slika.transform.localScale=new Vector3 (6*odnos, 6f, 0.1f);


			SlikanaSlika1.mainTexture=tex;
		}

		mozeSlika = true;

		shareSlikeEkran.SetActive (true);

		// Deactivating this object's grandparent also stops this coroutine, so this must stay the
		// last step.
		this.transform.parent.parent.gameObject.SetActive (false);




	}




	/// <summary>
	/// pom carries the pressed name from the press call to the release call.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on) {

		if (on == 0) {
			pom=arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}

		} 
		else{
			
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}

		}

	}


	private string RaycastFunct3DCamera(Vector3 tach)
	{

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+ Vector3.forward*4.71f);

		// Zrak, ray, koji krece iz pozicije misa a ide u pravcu kamere.
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;//za ime objekta u trodimenzionom prostoru

		}
		return string.Empty;
	}



}
