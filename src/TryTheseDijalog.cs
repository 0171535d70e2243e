/*
 * Runs the tips popup, which deactivates its own object when its X button is clicked or Escape is
 * released. It plays no sound and does not touch the shared dialog flag.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	
	private string pom=string.Empty;
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))//OnMouseDown
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else 
		if (Input.GetMouseButtonUp(0))//OnMouseUp
		{
			string rez2dKamera2 =RaycastFunct2DCamera(Input.mousePosition);
			// Press and release must hit the same object name for a click.
			if(rez2dKamera ==rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}		
		
		// Escape closes the popup without the Chartboost check the other dialogs make.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.gameObject.SetActive(false);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta =="xDugmeTryThese")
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
			// Release resets the button saved in pom at press time, not the one under the pointer.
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
