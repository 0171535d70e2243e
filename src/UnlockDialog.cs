/*
 * Runs a dialog that offers ways to unlock a coloring image: a video, an email subscription, a
 * like, a follow, a tweet or a share. Enabling it hides mainCma, marks a dialog as active, finds
 * the Komunikacija and Sounds objects by name, and lays out only the options not yet used. A click
 * counts only when the press and the release raycasts from HudCamera hit the same name. Social
 * options write an unlocked key for ScreensControl.textureNum at click time, and the image opens
 * on the next application resume.
 */
using UnityEngine;

public class UnlockDialog : MonoBehaviour {
	
	public GameObject mainCma;
	public Camera HudCamera;
	/// <summary>
	/// Slots that visible buttons fill in order; the array needs at least as many entries as there
	/// are visible buttons, up to six.
	/// </summary>
	public Vector3[] ButtonsPosition;
	/// <summary>
	/// Fixed order: video, subscribe, like, follow, tweet, share, matching the checks in
	/// SetUpDialog.
	/// </summary>
	public Transform[] Buttons;
	public Vector3 startPosition;
	private Komunikacija com;
	/// <summary>
	/// Each flag is set by the matching click and consumed on a later resume in OnApplicationPause.
	/// </summary>
	private bool pageLike=false, twitterFollow=false, twitt=false, defaultShare=false;
	private SoundControl soundCtrl;
	public PaintControlLogic paintControl;
    public ScreensControl screenControl;
	public DialogsControl dialogCon;
	private int activeNum, inActiveNum;
	/// <summary>
	/// Set true in Start, so resume handling only runs once Start has run.
	/// </summary>
	private bool pause;
	public LibraryScreen libraryScreen;

	void Start () {
		pause = true;
	}
	void OnEnable ()
	{
		mainCma.SetActive(false);
        DialogsControl.dialogActive = true;

		if(GameObject.Find("Komunikacija")!=null)
		{
			com=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		if(GameObject.Find("Sounds")!=null)
		{
			soundCtrl=GameObject.Find("Sounds").GetComponent<SoundControl>();
		}

        CheckVideo();
	}
	void OnDisable ()
	{
		if(mainCma != null)
			mainCma.SetActive(true);

		// Closing allows clicks on the library screen again and clears the dialog flag set on
		// enable.
		libraryScreen.AllowClick();
		DialogsControl.dialogActive = false;

	}
	
	private void CheckVideo()
	{
		// Asks Komunikacija to refresh video availability before the layout reads
		// Komunikacija.imaVideoReklame; without Komunikacija the last known flag is used.
		if (com != null)
         	com.ProveriVideoReklame("sss");

		SetUpDialog ();
	}
	
	void SetUpDialog ()
	{
		// Each visible option takes the next free slot: if the video is unavailable and an email
		// is saved, the like button takes slot 0.
		activeNum = 0;
		inActiveNum = 0;

		if(!Komunikacija.imaVideoReklame) //if video nots save
		{
			Buttons[0].gameObject.SetActive(false);
			inActiveNum++;
		}
		else // if video saved on
		{
			Buttons[0].gameObject.SetActive(true);
			Buttons[0].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}
		if(PlayerPrefs.HasKey("emailSubscribe")) // if mail already saved
		{
			Buttons[1].gameObject.SetActive(false);
			inActiveNum++;
		}
		else
		{
			Buttons[1].gameObject.SetActive(true);
			Buttons[1].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}

		// Like, follow and tweet appear only when the matching ImaFacebook or ImaTwitter key
		// exists and the option has not been used yet.
		if(PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
		{
			Buttons[2].gameObject.SetActive(false);
			inActiveNum++;
		}
		else
		{
			Buttons[2].gameObject.SetActive(true);
			Buttons[2].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}
		if(PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Buttons[3].gameObject.SetActive(false);
			inActiveNum++;
		}
		else
		{
			Buttons[3].gameObject.SetActive(true);
			Buttons[3].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}
		if(PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Buttons[4].gameObject.SetActive(false);
			inActiveNum++;
		}
		else
		{
			Buttons[4].gameObject.SetActive(true);
			Buttons[4].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}
		if(PlayerPrefs.HasKey("Share"))
		{
			Buttons[5].gameObject.SetActive(false);
			inActiveNum++;
		}
		else
		{
			Buttons[5].gameObject.SetActive(true);
			Buttons[5].localPosition = ButtonsPosition[activeNum];
			activeNum++;
		}
	}
	
	
	
	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;
	void Update () {
		// Escape dismisses Chartboost if that flag is set, otherwise closes all dialogs, or
		// reloads the scene when an image was opened in the next-image flow.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Komunikacija.Chartboost) { // provera za chartboost
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				if (!ScreensControl.nextImage) {
					dialogCon.TurnOffAllDialogs ();
				} else {
					ScreensControl.nextImage = false;
					UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
				}
			}
		}

		// The press name is kept so that a release over the same object counts as a click;
		// releasing elsewhere cancels the click but still clears the pressed animation.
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

	void ClickOn (string boxName)
	{

		// Any name containing Button plays click sound 0; the Contains checks below run in order,
		// so the first matching substring wins.
		if (boxName.Contains ("Button")) {
			if(soundCtrl!=null)
				soundCtrl.PustiZvuk (0);
		}
		print (boxName + "");
		if (boxName.Contains ("CloseButton")) {
			if (!ScreensControl.nextImage) {
				screenControl.EnableScreen (0);
			} else {
				ScreensControl.nextImage = false;
				UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
			}
			
		} else if (boxName.Contains ("WatchVideoButton")) {
			if(com!=null)
				com.PustiVideoReklame("sss");
		}
		else if (boxName.Contains ("LikeCPButton"))
		{
			// Each social action unlocks the current image at once and stores a key that hides
			// this option in later layouts.
			pageLike = true;
			if(com!=null)
				com.RazneFunkcije("LikeGame");

			PlayerPrefs.SetString ("unlocked" + ScreensControl.textureNum.ToString (), "sss");
			PlayerPrefs.SetString("LikeCompany", "sss");
		}
		else if (boxName.Contains ("FollowButton"))
		{
			twitterFollow = true;
			if(com!=null)
				com.RazneFunkcije("FollowOnTwitter");
			
			PlayerPrefs.SetString ("unlocked" + ScreensControl.textureNum.ToString (), "sss");
			PlayerPrefs.SetString("FollowOnTwitter", "sss");
		}
		
		else if (boxName.Contains ("TwittButton"))
		{
			twitt = true;
			if(com!=null)
				com.RazneFunkcije("Tweet");

			PlayerPrefs.SetString ("unlocked" + ScreensControl.textureNum.ToString (), "sss");
			PlayerPrefs.SetString("Tweet", "sss");
		}
		else if (boxName.Contains ("SubscribeButton"))
		{
            // Subscribing only switches to screen 4; nothing is unlocked here.
            screenControl.EnableScreen(4);
		}

		else if (boxName.Contains ("DefaultShareButton"))
		{
			defaultShare = true;
			if(com!=null)
				com.RazneFunkcije("Share");

			PlayerPrefs.SetString ("unlocked" + ScreensControl.textureNum.ToString (), "sss");
			PlayerPrefs.SetString("Share", "sss");
		}

	}

	void OnApplicationPause(bool paused)
	{
		if (pause) 
		{
			Debug.Log ("OnApplicationPause UnlockDialog " + paused);
			
			// On resume the video check and layout run again, and only the first pending flag, in
			// like, follow, tweet, share order, is cleared and opens the image; any other flag
			// stays set for a later resume.
			if (!paused)
			{
				CheckVideo();
				if (pageLike) 
				{
					pageLike = false;
					AfterOnResume ();
				}
				else if (twitterFollow) 
				{
					twitterFollow = false;
					AfterOnResume ();
				} else if (twitt)
				{
					twitt = false;
					AfterOnResume ();
				}else if (defaultShare)
				{
					defaultShare = false;
					AfterOnResume ();
				}
			}
		}
	}

	void AfterOnResume ()
	{
		// Opens the next image when it came from the next-image flow, otherwise the library image,
		// then tells the achievement counter, if present.
		if (ScreensControl.nextImage)
		{
			Debug.Log("Open NEXT image AfterOnResume " + ScreensControl.nextImage);

			ScreensControl.nextImage = false;
			screenControl.OpenNextImage();
		} else
		{
			screenControl.OpenImageFromLibrary();
		}
		
		if (GameObject.Find ("brojacAchivement") != null) {
			GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ().OtkljucajSlikuBojanke ();
		}
	}
	void ButtonAnim (string arg, int on)
	{
		if (on == 0) 
		{
			// The pressed name is stored in pom so the release clears the animation on the same
			// object even if the pointer has moved.
			pom = arg;
			
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
			}
		}
		else 
		{
			if(GameObject.Find(pom)!=null&&GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		// Hits within 30 units of HudCamera count; an empty string on a miss matches no button.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast(ray, out hitInfo, 30.0f)) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
