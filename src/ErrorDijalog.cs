using UnityEngine;

public class ErrorDijalog : MonoBehaviour {
		public Camera HudCamera;
		void Start () {
		}
	
	string rez2dKamera;
	public GameObject loader;
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			loader.SetActive(true);
			gameObject.SetActive(false);
		}

		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
		}
		//Kad prstom prodje preko i podigne ga,  !!!samo kad su isti nazivi objekata 
		else if(Input.GetMouseButtonUp (0))
		{
			string rezug = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rezug)
			{
				KlikNa2DObjekat(rezug);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	string pom=string.Empty;
	//arg dodela prvog selektovanog elementa
	void AnimacijaDugmeta(string arg,int on)
	{
		//on = 1 boolu treba dati da se iskljuci animacija pritiska 
		if(on==0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}

	

	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeError")
		{
			loader.SetActive(true);
			gameObject.SetActive(false);
		}
		else if(imeObjekta == "OkDugme")
		{
			loader.SetActive(true);
			gameObject.SetActive(false);
		}
		


	}


	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}	


}
