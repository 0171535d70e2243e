/*
 * Lets the player pick the interface language by tapping flags in a vertically scrolled list, and
 * returns to settings on Escape or the close button. Each frame Update turns mouse input into
 * either a drag of sliderHolder or a tap, found by a raycast from HudCamera and by comparing
 * object names at press and release. On enable ProveriJezik highlights the stored language. A tap
 * on another flag goes through PromeniJezik, which saves the choice, tells the Localization
 * component, and shortly after notifies the SetAllElements object.
 */
using UnityEngine;
using System.Collections;

public class JezikEkran : MonoBehaviour {
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole;
	/// <summary>
	/// Upper clamp for the slider's local y; the lower bound granicaDole stays at its default of 0.
	/// </summary>
	private float granicaGore = 3.41496f;

	private Vector3 pocetnaMis;
	public Camera HudCamera;
	private float vremeKlika;
	private string rez2dKamera;
	
	public static int brojJezika=0;
	
	/// <summary>
	/// Position i must name the language shown by zastaveDrzava[i] and okvirIkonica[i]; these same
	/// strings are saved in PlayerPrefs and passed to ChangeLanguage.
	/// </summary>
	private string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	private string prethodniJezik = string.Empty;

	public Localization JezikSkripta;
	public KontrolaZvuka kojiZvuk;
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	public GameObject[] okvirIkonica;

	public Color Providna;
	public Color Neprovidna;

	private string pom = string.Empty;

	void OnEnable ()
	{
		ProveriJezik ();
	}


	private void ProveriJezik()
	{
		// Falls back to "Engleski" when nothing is stored; if the stored name matches no entry,
		// kojiJezik stays -1 and every flag and frame is drawn with Providna.
		string temp = PlayerPrefs.GetString("jezik","Engleski");
		int kojiJezik = -1;
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			
			if(ImenaLok[i]==temp)
			{
				kojiJezik = i;
				prethodniJezik = ImenaLok[i];
			}
		}
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(i==kojiJezik)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// Parents the marker to the selected flag so it moves with the list as it scrolls.
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
	}

	private void PromeniJezik(int jezikBroj)
	{
		for(int i=0;i<zastaveDrzava.Length;i++)
		{
			if(i==jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		// Saved under both keys: ProveriJezik reads "jezik", while LevelInfoEkran reads "language"
		// to decide on Arabic shaping.
		PlayerPrefs.SetString("jezik",ImenaLok[jezikBroj]);
		PlayerPrefs.SetString("language",ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: "+ImenaLok[jezikBroj]);
		JezikSkripta.ChangeLanguage(ImenaLok[jezikBroj]);
		StartCoroutine("PosaljiDalje");
	}

	IEnumerator PosaljiDalje()
	{
		// Waits for the end of the frame plus 0.1 s, so the language change has taken effect
		// before other elements are asked to refresh their text.
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("SetAllElements").SendMessage ("JezikJePromenjen",SendMessageOptions.DontRequireReceiver);
	}

	void Update ()
	{ 
		// When Komunikacija.Chartboost is set, Escape only asks the Komunikacija object to hide
		// that overlay instead of leaving the screen.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			//ugasi settings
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

			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis	  = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
		}
		else if(Input.GetMouseButton(0))
		{

			Vector3 checker = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			float	roznica = (checker-pocetnaMis).y;
			// The slider follows the pointer's offset from where the press began; e.g. slider at y
			// 1.0 and pointer moved up 3.0 gives 4.0, clamped to 3.41496.
			float 	temp = Mathf.Clamp (pocetnaSlider.y + roznica, granicaDole, granicaGore);

			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,temp,sliderHolder.localPosition.z);
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKameraNew)
			{
				// A tap counts only if it is released on the same object within 0.2 s, so a slow
				// drag across the flags scrolls without selecting one.
				if(Time.time - vremeKlika < 0.2f) 
				KlikNa2DObjekat(rez2dKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta.Contains("JezikDugme"))
		{
			kojiZvuk.PustiZvuk (0);
			
			// "JezikDugme" is ten characters long, so a button named "JezikDugme3" yields "3" and
			// selects ImenaLok[3].
			string broj = imeObjekta.Substring(10);//promenljivi deo broja jezika
			int brojJezika = int.Parse(broj);
			Debug.Log("Prethodni Jezik je "+prethodniJezik);
			Debug.Log("Kliknuti Jezik je "+ImenaLok[brojJezika]);
			if(ImenaLok[brojJezika] != prethodniJezik)
			{
				
				prethodniJezik = ImenaLok[brojJezika];
				PromeniJezik(brojJezika);
			}

		}
		else if(imeObjekta == "xDugme")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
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
		// Returns the name of the first collider hit within 30 units, or an empty string when
		// nothing is hit.
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast( ray, out hit, 30.0f) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
