/*
 * Runs the screen for sharing a finished picture. On enable it lays out the visible share buttons,
 * loads the saved PNG into sharePlaneMat, and triggers ads and an achievement counter. Update
 * turns touches into raycasts from HudCamera. A press records the name of the object hit and
 * animates it. A release counts as a click only when it hits the same name, and ClickOn then sends
 * that name to share, save, navigation or achievement calls. sharePath, built in SetUpShareImage
 * from the "ImageNumForShare" PlayerPrefs value, is the file passed to every share and save call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;

public class ShareScreen : MonoBehaviour {



	/// <summary>
	/// Loads the image resource named by textureNum. If the saved file exists, LoadImage replaces
	/// that texture's pixels with the file's bytes before it is shown. If the file is missing, the
	/// material is left as it was, but sharePath is still set.
	/// </summary>
	void SetUpShareImage() {
		Texture2D img;
		if (!CommunicationColoringPages.smallScreen) {
			img = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
		} else {
			img = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
		}


		// GetInt returns 0 when the key is absent. Example: a value of 3 gives persistentDataPath
		// + "/Finished/Photo3.png".
		int puthSive = PlayerPrefs.GetInt ("ImageNumForShare");

		sharePath = Application.persistentDataPath + "/Finished/Photo" + puthSive.ToString () + ".png";

		if (File.Exists (sharePath)) {
			byte[] byteSlika = File.ReadAllBytes (sharePath);

			img.LoadImage (byteSlika);

			sharePlaneMat.mainTexture = img;
		}
	}

	public Camera HudCamera;

	public Material sharePlaneMat;

	public ScreensControl screenControl;

	CommunicationColoringPages com;

	public DialogsControl dialogCon;

	SoundControl soundCtrl;

	/// <summary>
	/// Holds the buttons that are visible, in Buttons order. AddButtonsToArray builds it for
	/// SetUpButtons to space out.
	/// </summary>
	private Transform[] buttonsArray;

	int numberOfActiveButtons;

	public Transform[] Buttons;

	/// <summary>
	/// com has to be looked up before the ad calls below; if it is not found, those calls are
	/// skipped.
	/// </summary>
	void OnEnable() {
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RazneFunkcije ("ShareGalery2");	
		}

		PlayerPrefs.SetInt ("EnergijaSobaIgra", 100);

		if (GameObject.Find ("CommunicationColoringPages") != null) {
			com = GameObject.Find ("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ();
		}

		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}

		AddButtonsToArray ();

		SetUpShareImage ();

		if (com != null) {		
			com.InterstitialAds ("MiniIgrica");
		}

		if (com != null) {		
			com.TurnOnBanner ();
		}

		if (GameObject.Find ("brojacAchivement") != null) {
			GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ObojenaSlikaColoringBook ();
		}

	} 




	/// <summary>
	/// While Komunikacija.Chartboost is set, Escape sends SkloniChartboost instead of navigating.
	/// Otherwise it returns to screen 1 unless a dialog is open.
	/// </summary>
	void Update () {
		
		//Nazad Touch
		if (Input.GetKeyUp (KeyCode.Escape)) {

			
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {			
				if (!DialogsControl.dialogActive) {
					screenControl.EnableScreen (1);
				}

			}
		}


		// Press and release are paired through rez2dKamera, so dragging off a button before
		// release cancels the click but still releases its animation.
		if (Input.GetMouseButtonDown (0)) {	
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnim (rez2dKamera, 0);	
		} else if (Input.GetMouseButtonUp (0)) {
		
			string rez = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == rez) {
				ClickOn (rez);
			}
			ButtonAnim (rez2dKamera, 1);	
		}
	}



	string rez2dKamera = string.Empty;


	/// <summary>
	/// Any name containing "Button" plays sound 0 first. Every social share branch logs an event
	/// tagged with textureNum, passes sharePath and counts an achievement. The save branch does the
	/// same without the log. NextButton sets ScreensControl.nextImage and reloads the scene;
	/// ScreensControl's startup path reads that flag and moves on to the following image.
	/// </summary>
	void ClickOn(string boxName) {
		//3DTouch
		if (boxName.Contains ("Button")) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (0);
			}		
		}

		// Back and Home sit in a separate if chain from the share names.
		if (boxName == "BackButton") {		
			screenControl.EnableScreen (1);		
		} else if (boxName == "HomeButton") {
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		} 




		//Share
		if (boxName == "FaceShareButton") {			
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "bojankice_sharePhoto_" + ScreensControl.textureNum);				
			}

			if (com != null) {		
				com.FaceImageShare (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "TwitterShareButton") {

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "bojankice_sharePhoto_" + ScreensControl.textureNum);				
			}
			if (com != null) {		
				com.TwitterImageShare (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "VKShareButton") {

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "bojankice_sharePhoto_" + ScreensControl.textureNum);				
			}
			if (com != null) {		
				com.VKImageShare (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "SaveShareButton") {

			if (com != null) {		
				com.SaveImage (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "InstagramButton") {

			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "bojankice_sharePhoto_" + ScreensControl.textureNum);				
			}
			if (com != null) {		
				com.InstagramImageShare (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "DefaultShareButton") {
						
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "bojankice_sharePhoto_" + ScreensControl.textureNum);				
			}
			if (com != null) {		
				com.DefaultImageShare (sharePath);
			}

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().ShareSlikeBojanke ();
			}

		} else if (boxName == "NextButton") {

			ScreensControl.nextImage = true;			
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);	



		}  else if (boxName == "SetAsRoomDecorButton") {

			if (GameObject.Find ("brojacAchivement") != null) {
				GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().SetAsRoomDecor ();
			}

		}



	}


	/// <summary>
	/// Copies sharePath to a ".igo" file named from textureNum, only if that file is not there yet,
	/// for example textureNum 7 gives "/Photo07.igo". It then waits half a second and shares the
	/// original sharePath.
	/// </summary>
	IEnumerator ShareSlikeStaroInstagram() {


		string putanjaPrikazane = sharePath;



		string konacna = Application.persistentDataPath + "/Photo0" + ScreensControl.textureNum.ToString () + ".igo";
		if (!File.Exists (konacna)) {
			File.Copy (putanjaPrikazane, konacna);
		}


		string putanjaZaSerovanje = putanjaPrikazane;

		yield return new WaitForSeconds (0.5f);

		if (com != null) {
			com.InstagramImageShare (putanjaZaSerovanje);
		}

	}


	/// <summary>
	/// In landscape the buttons span a centered band as wide as the screen height. In portrait they
	/// span the full width, inset by 0.15 world units on each side.
	/// </summary>
	private void SetUpButtons() {

		float xMin;
		float xMax;

		if (Screen.width > Screen.height) {
			xMin = HudCamera.ScreenToWorldPoint ( new Vector3(Screen.width / 2 - Screen.height / 2, 0, 0) ).x;
			xMax = HudCamera.ScreenToWorldPoint ( new Vector3(Screen.width / 2 + Screen.height / 2, 0, 0) ).x;
		} else {
			xMin = HudCamera.ScreenToWorldPoint ( new Vector3(0, 0, 0) ).x + 0.15f;
			xMax = HudCamera.ScreenToWorldPoint ( new Vector3(Screen.width, 0, 0) ).x - 0.15f;
		}


		float razmak = 0f;
		// Each button is centered in an equal slot. Example: xMin -2, xMax 2 and five buttons give
		// razmak 0.8, so the centers are at -1.6, -0.8, 0, 0.8 and 1.6.
		razmak = (xMax - xMin) / buttonsArray.Length;

		for (int i = 0; i < buttonsArray.Length; i++) {		
			buttonsArray [i].transform.position = new Vector3 (xMin + razmak / 2f + (i * razmak), buttonsArray [i].transform.position.y, buttonsArray [i].transform.position.z);

		}
	}



	private void AddButtonsToArray() {

		//svi u nulu
		for (int i = 0; i < Buttons.Length; i++) {	
			// Parking every button at the same y and z first means SetUpButtons, which keeps y and
			// z, only has to change x.
			Buttons [i].position = new Vector3 (0, -1.25f, 0);
		}

		numberOfActiveButtons = 0;
		if (PlayerPrefs.HasKey ("ImaFacebook")) {
			numberOfActiveButtons++;
			Buttons [1].gameObject.SetActive (true);
		} else {
			Buttons [1].gameObject.SetActive (false);
		}

		if (PlayerPrefs.HasKey ("ImaTwitter")) {
			numberOfActiveButtons++;
			Buttons [2].gameObject.SetActive (true);
		} else {
			Buttons [2].gameObject.SetActive (false);
		}

		if (PlayerPrefs.HasKey ("ImaInstagram")) {
			numberOfActiveButtons++;
			Buttons [3].gameObject.SetActive (true);
		} else {
			Buttons [3].gameObject.SetActive (false);
		}

		// Adds two buttons that are always shown. The fill loop below needs exactly this many
		// entries of Buttons to be active in the hierarchy, counting parents.
		numberOfActiveButtons += 2;


		buttonsArray = new Transform[numberOfActiveButtons];
		int indek = 0;
		for (int i = 0; i < Buttons.Length; i++) {			
			if (Buttons[i].gameObject.activeInHierarchy) {
				buttonsArray [indek] = Buttons [i];
				indek++;
			}
		}

		SetUpButtons ();


	}


	/// <summary>
	/// A press stores the name in pom. A release clears the pressed flag on pom, so the object that
	/// was pressed is released even when the pointer has moved.
	/// </summary>
	private void ButtonAnim(string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", false);
			}
		}
	}

	string sharePath = string.Empty;


	/// <summary>
	/// Casts up to 30 units from HudCamera through the touch point. Returns the name of the hit
	/// object's transform, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit info;
		Ray hit = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		if (Physics.Raycast (hit, out info, 30f)) {
			return info.transform.name;
		} else {
			return string.Empty;
		}
	}

	string pom = string.Empty;
}
