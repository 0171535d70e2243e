/*
 * Runs the hand-posing screen and its photo. Enabling it shows a hint arrow unless one was already
 * dismissed and switches the camera controller into posing; disabling it switches posing off. Taps
 * are raycast through both cameras. Pose buttons log an event and set one of three camera poses,
 * Next takes a photo, and Back or Escape returns to the main menu. The photo coroutine saves a
 * numbered PNG, passes its path for a gallery refresh, loads it onto the preview material and then
 * hands over to the share screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using Object = UnityEngine.Object;

public class PoziranjeEkran : MonoBehaviour 
{
	public KontrolaZvuka 		sounds;
	public KontrolaKamereManikir 		kontrolaKamere;
	public Camera               HudCamera;
	public Camera               MainCamera;
	string 						rez2dKamera;
	string 						rez3dKamera;
	/// <summary>
	/// Set on the first press while the screen is enabled; OnDisable clears it, so the arrow shows
	/// again on every new visit.
	/// </summary>
	public bool					prikazaoStrelicu;
	public GameObject			strelica;
	public GameObject			glavniMeni;
	public GameObject			slika;
	public Material 			SlikanaSlika1;
	public GameObject			UgasiObjekat;

	private string putanja;
	public GameObject shareSlikeEkran;
	/// <summary>
	/// Blocks a second capture while one is running; the end of ScreenShot or OnDisable sets it back.
	/// </summary>
	private bool mozeSlika = true;
	private string pom = string.Empty;
	
	void OnEnable()
	{
		if(!prikazaoStrelicu)
		{
			strelica.SetActive(true);
		}

		kontrolaKamere.UpalioPoziranje();
	}
	
	void OnDisable()
	{
		prikazaoStrelicu = false;

		if(!mozeSlika)
		{
			mozeSlika = true;
			UgasiObjekat.SetActive(true);
		}

		kontrolaKamere.UgasioPoziranje();
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{	
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				VratiSeNazad();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{	
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			strelica.SetActive(false);
			prikazaoStrelicu = true;

			// Only 3D objects get the pressed animation here; HUD hits are merely logged when
			// clicked.
			if(rez2dKamera == string.Empty)
			{
				Debug.Log(rez3dKamera);
				
				if(rez3dKamera == string.Empty)
				{
					//promasaj
				}
				else
				{
					AnimacijaDugmeta(rez3dKamera, 0);
				}
			}
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string temp1 = RaycastFunct2DCamera(Input.mousePosition);
			string temp2 = RaycastFunct3DCamera(Input.mousePosition);

			if(rez2dKamera == string.Empty)
			{
				// There is no time limit here: any press and release on the same 3D object is a
				// click.
				if(rez3dKamera == temp2)
				{
					KlikNa3DObjekat (temp2);
				}
				AnimacijaDugmeta(rez3dKamera, 1);
			}
			else
			if(rez2dKamera == temp1)
			{
				KlikNa2DObjekat (temp1);
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		Debug.Log ("2D: " + imeObjekta);
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		sounds.PustiZvuk(0);
		Debug.Log ("3D: " + imeObjekta);
		if(imeObjekta == "StanjeDugme1")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke1");
			}
			kontrolaKamere.PostaviStanjePoziranje(0);
		}

		if(imeObjekta == "StanjeDugme2")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke2");
			}
			kontrolaKamere.PostaviStanjePoziranje(1);
		}

		if(imeObjekta == "StanjeDugme3")
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke3");
			}
			kontrolaKamere.PostaviStanjePoziranje(2);
		}

		if(imeObjekta == "NextDugme")
		{
			Slikaj();
		}

		if(imeObjekta == "BackDugme")
		{
			VratiSeNazad();
		}
	}

	void VratiSeNazad()
	{
		glavniMeni.SetActive(true);
		gameObject.SetActive(false);
	}

	public void Slikaj()
	{
		if(mozeSlika)
		{
			mozeSlika = false;
			StartCoroutine("ScreenShot");
			
		}
	}
	
	IEnumerator ScreenShot()
	{
		yield return new WaitForEndOfFrame();
		int brojka;
		
		if(PlayerPrefs.HasKey("brojka"))
		{
			brojka = PlayerPrefs.GetInt("brojka");
		}
		else
		{
			brojka = 0;
		}
		// The counter moves past the last stored number and past any existing file, then is saved.
		// E.g. a stored 4 with Photo05 already on disk gives 6.
		brojka++;
		// UgasiObjekat is hidden while the screenshot is taken and shown again once the file
		// exists.
		UgasiObjekat.SetActive(false);
		
		while(File.Exists(Application.persistentDataPath +  "/EmmaTheCat/Photo0"+brojka+".png"))
		{
			brojka++;
		}
		PlayerPrefs.SetInt("brojka",brojka);
		putanja =	Application.persistentDataPath +  "/EmmaTheCat/Photo0"+brojka+".png";  
		Debug.Log(putanja);
		
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();

		if(Screen.width < 800)
		{
			// The path is relative; the loop below waits until the file appears under
			// persistentDataPath before going on.
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka+".png", 1);
		}
		else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka+".png", 1);
		}
		
		float pocetakCekanja = Time.realtimeSinceStartup;
		while(!File.Exists(putanja) && Time.realtimeSinceStartup - pocetakCekanja < 5f)
		{
			yield return null;
			yield return null;
		}
		
		
		
		// An extra pause before the file is read back.
		yield return new WaitForSeconds(.3f);
		
		string put = string.Empty;
		put = Application.persistentDataPath +  "/EmmaTheCat/Photo0"+brojka+".png";
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put);
		}	
		
		UgasiObjekat.SetActive(true);
		Texture2D tex = null;
		if(File.Exists(put))
		{
			byte[] fileData = File.ReadAllBytes(put);
			// LoadImage replaces the 2x2 placeholder size with the PNG's own size.
			tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			tex.LoadImage(fileData);
			int sirina = tex.width;
			int visina = tex.height;
			// The ratio sets the preview's width at a fixed height of 6, e.g. 1280x720 gives 1.78
			// and a width of about 10.7; the ratio is also shared through
			// ScreenShotKontroler.odnosShareSlika.
			float odnos = (float)sirina/(float)visina;
			ScreenShotKontroler.odnosShareSlika = odnos;
			Debug.Log("odnos : " + odnos); 
			slika.transform.localScale = new Vector3(6*odnos,6,0.1f);
			SlikanaSlika1.mainTexture = tex;
		}
		
		// Capture is allowed again before this screen hands over to the share screen and disables
		// itself.
		mozeSlika = true;
		shareSlikeEkran.SetActive(true);
		gameObject.SetActive(false);
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			Debug.Log(arg + "  animPritisnuto");
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			Debug.Log(arg + "  animPusteno");
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>()!= null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	
	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera's ray, or
	/// string.Empty; the main-camera version below works the same way.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast (ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
