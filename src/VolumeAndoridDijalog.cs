/*
 * Runs the volume notice, which sets the shared dialog flag while open, and clears it and resets
 * time scale to 1 when closed. Its OK button, or Escape when the Chartboost flag is not set,
 * closes all dialogs through KontrolaDijaloga. With the flag set, Escape is forwarded to the
 * Komunikacija object instead.
 */
using UnityEngine;

public class VolumeAndoridDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;

	private string pom=string.Empty;
	// Use this for initialization
	void Start ()
	{

	}
	
	void OnEnable()
	{
		KontrolaDijaloga.aktivanDijalog=true;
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
			kontrolaDijaloga.UgasiDijaloge();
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
			if(rez2dKamera ==rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}		
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for any matched release, and only the object named OkDugme closes
		// the notice.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta =="OkDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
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
		// Returns the name of the first collider hit within 30 units along the HUD camera ray, or
		// an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		
		if (Physics.Raycast(ray, out rh,30.0f))
		{
			return rh.transform.name;
		}
		return string.Empty;
	}
}
