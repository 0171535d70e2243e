/*
 * Runs the save confirmation popup, which closes by deactivating its own object when its X or OK
 * button is clicked. Unlike the other dialogs, it does not set the shared dialog flag and ignores
 * Escape.
 */
using UnityEngine;

public class SuccsefulSave : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;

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
			// Press and release must hit the same object name; the release still resets the button
			// pressed earlier.
			if(rez2dKamera ==rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}		
		
	}
	

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for every matched release, even on objects that do not close the
		// popup.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta =="xDugme")
		{
			this.gameObject.SetActive(false);
		}else
		if(imeObjekta =="OKDugme")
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
