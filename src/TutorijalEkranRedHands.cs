/*
 * Handles input for the tutorial screen. A left-button press raycasts from HudCamera, stores the
 * name of the object it hits and sets that object's Animator bool to pressed. The release raycasts
 * again and counts as a click only if it hits the same name. The back key either sends
 * SkloniChartboost to the Komunikacija object or calls upaliEkran.UpaliEkran(0), as the close
 * button does.
 */
using UnityEngine;

public class TutorijalEkranRedHands : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;

	public kontrolerEkrana upaliEkran;
	public kontrolaZvukaRedHands pustiZvuk;

	string pom = string.Empty;



	// Use this for initialization
	void Start () {

		if(pustiZvuk!=null)
		pustiZvuk.PustiLoop(2);
	}
	

	void OnEnable()
	{

	}
	void OnDisable()
	{

	}
	// Update is called once per frame
	void Update () {




		if(Input.GetMouseButtonDown(0))
		{
			
			// The name stays in a field until release, where it is compared with the release hit.
			rez2dKamera = RaycastFunct(Input.mousePosition);
			
			AnimacijaDugmeta(rez2dKamera,0);
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			
			string kamera2drez = RaycastFunct(Input.mousePosition);
			
			// If neither press nor release hits anything, both strings are empty and still match,
			// so KlikNaObjekat runs and plays sound 1.
			if(rez2dKamera == kamera2drez  )
			{
				KlikNaObjekat(kamera2drez);
			}
			
			AnimacijaDugmeta(rez2dKamera,1);
		}  

		if(Input.GetKeyDown(KeyCode.Escape))
		{   
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija"))
				{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
			upaliEkran.UpaliEkran(0);
			}
		}
	}


	void KlikNaObjekat(string imeObjekta)
	{

		if(pustiZvuk!=null)
		pustiZvuk.PustiZvuk(1);

		if(imeObjekta == "xDugmeTutEkran")
		{
			upaliEkran.UpaliEkran(0);
		}

	}


	void AnimacijaDugmeta(string arg,int on)
	{

		if(on == 0)
		{

			pom = arg;
			
			if(GameObject.Find (pom)!=null && GameObject.Find(pom).GetComponent<Animator>( )!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);


		
		}
		else
		{
			if(GameObject.Find (pom)!=null && GameObject.Find(pom).GetComponent<Animator>( )!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);

		
	}


}

	string RaycastFunct (Vector3 tach)
	{
		
		RaycastHit hit;
		
		
		Vector3 pomtach = tach + Vector3.forward * 4.71f;
		
		
		Ray kameraRay2d = HudCamera.ScreenPointToRay (pomtach);
		
		if(Physics.Raycast (kameraRay2d , out hit, 30)) {
			return hit.transform.name;
			
		}
		return string.Empty;
		
	}


}
