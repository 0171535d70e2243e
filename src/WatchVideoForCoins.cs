/*
 * Runs a dialog that offers coins for watching a video ad. It marks a dialog as active while it is
 * shown and displays the reward from Komunikacija.dobitakVideo. The close button and Escape close
 * it through kontrolaDijaloga, while Escape dismisses a Chartboost ad first when one is flagged.
 * The watch button asks the Komunikacija object to play the video and then hides this dialog.
 */
using UnityEngine;

public class WatchVideoForCoins : MonoBehaviour
{
	string pom=string.Empty;
	
	public Camera HudCamera;
	string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	public TextMesh dobitakVideoTXT;
	
	public KontrolaDijaloga kontrolaDijaloga;
	
	
	void Start () {
		
	}
	
	void OnEnable()
	{
		// The reward is shown as "+" plus the amount, so a dobitakVideo of 50 shows "+50".
		dobitakVideoTXT.text="+"+Komunikacija.dobitakVideo.ToString();
		KontrolaDijaloga.aktivanDijalog=true;
	}
	
	void OnDisable()
	{
		// timeScale is reset to 1 on every close, whichever path closed the dialog.
		Time.timeScale=1;
		KontrolaDijaloga.aktivanDijalog=false;
	}
	
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez)
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta=="xDugmeWatchVideoForCoins")
		{
			kontrolaDijaloga.UgasiDijaloge();
		}
		else if(imeObjekta=="WatchDugme")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				// SendMessage calls PustiVideoReklame on the Komunikacija object with the argument
				// "ostalo". The following SetActive(false) runs OnDisable, which clears the
				// active-dialog flag.
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
			}
			
			gameObject.SetActive(false);
		}
	}
	
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray, out hitInfo, 30))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
	
}
