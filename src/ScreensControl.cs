/*
 * Switches between a set of screen GameObjects so that one is active at a time, remembers the last
 * one opened, and sends the main camera into one of two render textures. SetUPScreensStart is the
 * startup path. It refreshes the coin labels, hides every screen and picks the render target. Then
 * it either shows screen 0 or, when the static nextImage flag is set, moves textureNum to the
 * following entry of CommunicationColoringPages.imagesArrangeArray and opens that image. The coin
 * count is kept in PlayerPrefs under "brojKoina", with 1000 as the default, and is copied into the
 * coinsNum labels. Because textureNum and nextImage are static, they keep their values when the
 * scene is reloaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreensControl : MonoBehaviour {



	/// <summary>
	/// Acts only after Start has set pauza. When the app resumes (arg false), it reloads the coin
	/// count so the labels match PlayerPrefs.
	/// </summary>
	void OnApplicationPause(bool arg) {
		if (pauza) {
			if (arg) {			
			}

			if (!arg) {			
				OsveziBrojCoina();
			}
		}

	}

	public DialogsControl dialogCon;

	public PaintControlLogic paintControl;

	public GameObject[] screens;

	public static int textureNum = 0;
	int lastOpened;



	SoundControl soundCtrl;
	public static bool nextImage;

	public static bool subscribeFromSettings;

	public RenderTexture bigRT;
	public RenderTexture smallRT;
	public Material rtMat;

	public Camera mainCam;


	public TextMesh[] coinsNum;

	void Start () {

		pauza = true;
	}

	public void SetUPScreensStart() {

		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}


		OsveziBrojCoina ();

		TurnOffAllScreens();




		SetUpMainCam ();
		if (!nextImage) {		
			EnableScreen (0);
	
		} else {
		
			// Finds the position of the current textureNum in the arrangement. If it is not found,
			// test stays 0. Example: array {5,2,9} with textureNum 2 gives test 1, then 2, so
			// textureNum becomes 9.
			int test = 0;
			for (int i = 0; i < CommunicationColoringPages.imagesArrangeArray.Length; i++) {
			
				if (textureNum == CommunicationColoringPages.imagesArrangeArray [i]) {
					test = i;
					break;
				}
			}

			Debug.Log ("Redni Broj Slike ScreenControl " + test);
			test += 1;
			if (test < CommunicationColoringPages.numOfImages) {
				textureNum = CommunicationColoringPages.imagesArrangeArray [test];
				OpenNextImage ();
			} else {			
				textureNum = 0;
				nextImage = false;
				SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			}

			Debug.Log ("NextSlika: " + textureNum);

		}

		if (soundCtrl != null) {
			soundCtrl.PustiZvuk (4);
		}

	
	}

	/// <summary>
	/// Hides every screen, then shows screen arg and records it in lastOpened for EnableLastScreen.
	/// arg must be a valid index.
	/// </summary>
	public void EnableScreen (int arg) {

		for(int i = 0; i < screens.Length; i++) {
			if(screens[i] != null) {
				screens[i].SetActive(false);
			}
		}

		if (screens [arg] != null) {
			screens [arg].SetActive (true);
		}
		lastOpened = arg;
	}


	/// <summary>
	/// lastOpened starts at 0, so before any EnableScreen call this shows screen 0.
	/// </summary>
	public void EnableLastScreen () {

		for(int i = 0; i < screens.Length; i++) {
			if(screens[i] != null) {
				screens[i].SetActive(false);
			}
		}

		if (screens [lastOpened] != null) {
			screens [lastOpened].SetActive (true);
		}
	}


	void TurnOffAllScreens() {
		for(int i = 0; i < screens.Length; i++) {
			if(screens[i] != null) {
				screens[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// rtMat must display the same texture that the camera renders into, so the two assignments
	/// change together.
	/// </summary>
	void SetUpMainCam() {
		if (!CommunicationColoringPages.smallScreen) {
			mainCam.targetTexture = bigRT;
			rtMat.mainTexture = bigRT;
		} else {
			mainCam.targetTexture = smallRT;
			rtMat.mainTexture = smallRT;
		}
	}

	/// <summary>
	/// Destroyed objects compare equal to null in Unity, so the null checks in the screen loops
	/// skip these slots afterward.
	/// </summary>
	public void DestroyInActiveScreens() {
		Destroy (screens [0]);
		Destroy (screens [4]);
		Resources.UnloadUnusedAssets();
	}


	public void OpenImageFromLibrary() {
		Debug.Log ("Otvara sliku bespaltna posle akcije " + textureNum);
		EnableScreen (1);
		paintControl.SetUpPaintPlane ("library");
	}

	public void OpenNextImage() {

		// Opens the paint screen only for an image that has an "unlocked" key. Otherwise it falls
		// back to screen 0 and leaves nextImage set.
		if (PlayerPrefs.HasKey ("unlocked" + textureNum.ToString ())) {
			Debug.Log ("Otvara next sliku bespaltna posle akcije " + textureNum);
			EnableScreen (1);
			paintControl.SetUpPaintPlane ("library");
			nextImage = false;
		} else {		
			EnableScreen (0);
		}
	}

	/// <summary>
	/// Example: a stored balance of 1000 and a price of 300 store and show 700, then return true. A
	/// price above the balance returns false and changes nothing.
	/// </summary>
	public bool BuyWithCoins(int price) {		
		Debug.Log ("Proverava Kupovinu za Cenu " + price);
		int brojKoina = PlayerPrefs.GetInt ("brojKoina", 1000);

		if (brojKoina >= price) {
			brojKoina -= price;
			PlayerPrefs.SetInt ("brojKoina", brojKoina);
			for (int i = 0; i < coinsNum.Length; i++) {
				if (coinsNum [i] != null) {
					coinsNum [i].text = brojKoina.ToString ();
				}
			}
			return true;
		}
		return false;
	}



	public void OsveziBrojCoina() {
		int brojKoina = PlayerPrefs.GetInt ("brojKoina",1000);
		for (int i = 0; i < coinsNum.Length; i++) {
			if (coinsNum [i] != null) {
				coinsNum [i].text = brojKoina.ToString ();
			}
		}
		CoinsKontroler.brojKoina = brojKoina;
	}



	public static bool InternetStatus () {
		
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			return true;
		}else {
			return false;
		}
	}




	/// <summary>
	/// Counts four conditions. A social check passes when its action key exists or when its account
	/// key is absent. Returns true only when all four pass and Komunikacija.imaVideoReklame is
	/// false.
	/// </summary>
	bool FreeImage() {
		int test = 0;

		if (PlayerPrefs.HasKey ("LikeCompany") || !PlayerPrefs.HasKey ("ImaFacebook")) {
			test++;
		}

		if (PlayerPrefs.HasKey ("FollowOnTwitter") || !PlayerPrefs.HasKey ("ImaTwitter")) {
			test++;
		}

		if (PlayerPrefs.HasKey ("Tweet") || !PlayerPrefs.HasKey ("ImaTwitter")) {
			test++;
		}

		if (PlayerPrefs.HasKey ("emailSubscribe")) {
			test++;
		}

		if (test == 4 && !Komunikacija.imaVideoReklame) {		
			return true;
		}
		return false;
	}

	bool pauza;
}
