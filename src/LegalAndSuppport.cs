/*
 * Runs a settings sub-screen made of buttons: a press and a release on the same object, found by a
 * raycast from HudCamera, plays a click sound and runs that button's action. Close and Escape
 * return to settings, and Credits opens the credits screen. FAQ and Privacy pass a request string
 * to the Komunikacija object's RazneFunkcije handler when that object exists.
 */
using UnityEngine;

public class LegalAndSuppport : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez2dKamera;
	/// <summary>
	/// Name of the last pressed object; the release step clears the pressed animation on this name,
	/// not on whatever lies under the pointer at release.
	/// </summary>
	private string pom = string.Empty;
	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	
	void Start ()
	{
	
	}
	

	// Update is called once per frame
	void Update ()
	{
		// With Komunikacija.Chartboost set, Escape only asks Komunikacija to hide the overlay;
		// otherwise it returns to settings.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			//ugasi LegalAndSupport
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
				kontrolaProtoka.UpaliSettings();
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);
			// There is no time limit here, so a press held for any length still counts as a tap if
			// it is released on the same object.
			if(rez2dKamera == rez2dKameraNew)
			{
				KlikNa2DObjekat(rez2dKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}	
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeLegalAndSupport")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if(imeObjekta == "FAQDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","OtvoriFaq");
			}

		}
		else if(imeObjekta == "PrivacyDugme")
		{
			kojiZvuk.PustiZvuk(0);
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PrivacyPolicy");
			}
		}
		else if(imeObjekta == "CreditsDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliCredits();
		}
		
	}
	/// /////////////////////////////////////////animacija dugmeta
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast( ray, out hit, 30.0f) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
