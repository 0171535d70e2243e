/*
 * Runs the subscription thank-you dialog. Opening it plays a sound, sets the shared dialog flag
 * and stores a value under the emailSubscribe preference key. Closing it clears the flag and
 * resets time scale to 1. Every matched click, and Escape when the Chartboost flag is not set,
 * closes all dialogs through KontrolaDijaloga and opens the coin shop.
 */
using UnityEngine;

public class SubscribeDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaDijaloga kontrolaDijaloga;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom=string.Empty;
	// Use this for initialization
	void Start ()
	{

	}
	
	void OnEnable()
	{
		kojiZvuk.PustiZvuk(32);

		KontrolaDijaloga.aktivanDijalog=true;
		// Written on every opening, so the key exists once the dialog has been shown.
		PlayerPrefs.SetString("emailSubscribe","ss");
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
			kontrolaProtoka.UpaliShopZaCoins();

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
		// All three branches do the same, so any matched release, not only the X or OK buttons,
		// closes the dialogs and opens the shop.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta =="xDugmeSubscribeDijalog")
		{
			kontrolaDijaloga.UgasiDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
		}
		else 
		if(imeObjekta =="OKDugme")
		{
			kontrolaDijaloga.UgasiDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
		}else 
		{
			kontrolaDijaloga.UgasiDijaloge();
			kontrolaProtoka.UpaliShopZaCoins();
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
			// Release resets the button saved in pom at press time.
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
