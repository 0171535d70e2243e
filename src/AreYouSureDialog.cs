/*
 * Drives a confirmation dialog. While it is enabled, the main camera object is hidden and
 * DialogsControl.dialogActive is raised. Each frame, Escape either sends SkloniChartboost to
 * Komunikacija (when Komunikacija.Chartboost is set) or closes all dialogs. Taps raycast through
 * the HUD camera become button clicks. A click counts only when press and release hit the same
 * object name; the press animates that object and the release undoes it. Yes closes all dialogs
 * and asks PaintScreen to reset the image, while Close and No only close.
 */
using UnityEngine;

public class AreYouSureDialog : MonoBehaviour {

    public Camera HudCamera;


    CommunicationColoringPages com;

    public DialogsControl dialogCon;

    public PaintScreen paintScreen;

    public GameObject mainCam;

    SoundControl soundCtrl;

    string rez2dKamera = string.Empty;
    string pom = string.Empty;

    void OnEnable()
    {

        // OnDisable restores it, so the main camera object stays off for as long as this dialog is
        // active.
        mainCam.SetActive(false);

        DialogsControl.dialogActive = true;

        if(GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }

        if (GameObject.Find("Sounds") != null)
        {
            soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
        }
    }

    void OnDisable()
    {
        mainCam.SetActive(true);

        DialogsControl.dialogActive = false;
    }

    // Use this for initialization
    void Start () {

   

    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                dialogCon.TurnOffAllDialogs();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            ButtonAnim(rez2dKamera, 0);
        }
        else
        if (Input.GetMouseButtonUp(0))
        {
            string rez23 = RaycastFunct2DCamera(Input.mousePosition);
            // Comparing against the press result means a drag off the button cancels the click.
            // Two empty strings also match, but ClickOn ignores names without Button.
            if (rez2dKamera == rez23)
            {
                ClickOn(rez23);
            }
            // The release resets the animator of the object pressed earlier, even when the click
            // was cancelled.
            ButtonAnim(rez2dKamera, 1);
        }
    }

    void ClickOn(string boxName)
    {
        if (boxName.Contains("Button"))
        {
            soundCtrl.PustiZvuk(0);
        }

        if(boxName.Contains("CloseButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
        else 
        if(boxName.Contains("YesButton"))
        {
            dialogCon.TurnOffAllDialogs();
            paintScreen.ResetImageFromDialog();
        }
        else 
        if(boxName.Contains("NoButton"))
        {
            dialogCon.TurnOffAllDialogs();
        }
    }

    void ButtonAnim(string arg, int on)
    {
        if (on == 0)
        {
            // pom remembers the pressed object, so the release resets it even if the pointer has
            // moved.
            pom = arg;

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
            }
        }
    }

    //metoda za RayCast na tran UI - pusti se na Update sa Input.mousePosition kao argument
    string RaycastFunct2DCamera(Vector3 tach)
    {

        // Returns the name of the first collider hit within 30 units along the HUD camera ray, or
        // an empty string when nothing is hit.
        RaycastHit Hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out Hit, 30f))
        {
            return Hit.transform.name;
        }

        return string.Empty;
    }


}
