/*
 * Runs a reward popup: opening it plays a sound and sets the shared dialog flag, and closing it
 * clears the flag and resets time scale to 1. Update turns a pointer press and release into a
 * click by raycasting through the HUD camera, and animates the pressed button. It closes the popup
 * on its X button or on Escape. When the Chartboost flag is set, Escape is forwarded to the
 * Komunikacija object instead.
 */
using UnityEngine;

public class RewardGlavnaDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	
	private string pom=string.Empty;
	// Use this for initialization
	void Start ()
	{

	}

	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;

		kojiZvuk.PustiZvuk(24);
	}

	void OnDisable()
	{
		Time.timeScale=1.0f;
		KontrolaDijaloga.aktivanDijalog=false;
	}

	// Update is called once per frame
	void Update () 
	{
		//hendluj esc i back dugme	
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
			this.gameObject.SetActive(false);
			}
		}
		
		if (Input.GetMouseButtonDown(0))//OnMouseDown
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else 
		if (Input.GetMouseButtonUp(0))//OnMouseUp
		{
			string rez2dKamera2 =RaycastFunct2DCamera(Input.mousePosition);
			// A click fires only if press and release hit the same object name, so sliding off a
			// button cancels it.
			if(rez2dKamera ==rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}		
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta =="xDugmeRewardIgre")
		{
			this.gameObject.SetActive(false);
		}
	}
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else
		{
			// Release resets the button saved in pom at press time, not the one under the pointer
			// now.
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit rh;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		
		if (Physics.Raycast(ray, out rh,30.0f))
		{
			return rh.transform.name;
		}
		return string.Empty;
	}
}
