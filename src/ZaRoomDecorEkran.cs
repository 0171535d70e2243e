/*
 * Turns taps on a screen into PaintScreen calls: a press and release over the same collider runs
 * ClickOn, which matches the object's name. Escape dismisses Chartboost when
 * Komunikacija.Chartboost is set.
 */
using UnityEngine;
using System;

public class ZaRoomDecorEkran : MonoBehaviour 
{
	public Camera HudCamera;
	
	private CommunicationColoringPages com;
	public PaintScreen paintScreen;
	private SoundControl soundCtrl;
	
	void OnEnable()
	{
		if(GameObject.Find("CommunicationColoringPages") != null)
			com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
		if(GameObject.Find("Sounds") != null)
			soundCtrl = GameObject.Find("Sounds").GetComponent<SoundControl>();
	}
	
	void OnDisable()
	{
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Komunikacija.Chartboost)
		{
			if(GameObject.Find("Komunikacija") != null)
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");	
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			ButtonAnim(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string kliknut = RaycastFunct2DCamera(Input.mousePosition);
			// No time limit here: any press and release on the same object is a click.
			if(rez2dKamera == kliknut)
				ClickOn(kliknut);
			ButtonAnim(rez2dKamera, 1);
		}
	}
	
	private string rez2dKamera = string.Empty;
	void ClickOn(string boxName)
	{
		// Substring matching: CeloDugmeButton also contains Button, so it plays the sound and
		// opens room decor.
		if(boxName.Contains("Button"))
			soundCtrl.PustiZvuk(0);
		if(boxName.Contains("CeloDugmeButton"))
		{
			paintScreen.OpenRoomDecor();
		}
		else if(boxName.Contains("tapToContinue"))
		{
			paintScreen.ReturnToShareScreen();
		}
	}
	string pom = "";
	/// <summary>
	/// The release clears the bool on the object stored at press, not on arg.
	/// </summary>
	void ButtonAnim(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("buttonPressed", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		// Casts at most 30 units from HudCamera; a miss returns an empty string.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (4.71f)); 
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit , 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
