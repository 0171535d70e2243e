/*
 * Handles input while the revive screen is shown, raycasting through HudCamera. Escape or NoDugme
 * ends the run with kontrola.PoginuoSigurno, and YesDugme asks Komunikacija to play a video ad.
 * Objects whose names contain Dugme get a pressed animation.
 */
using UnityEngine;

public class ReviveEkranFlappy : MonoBehaviour {

	public Camera HudCamera;
	public Kontrola kontrola;

	 /// <summary>
	 /// Name hit at press time; a click counts only if the release hits the same name.
	 /// </summary>
	 string rez2dKamera="";
	 string pom="";

	void OnEnable () {
	 
	}

	void OnDisable () {
	 
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp (KeyCode.Escape)){
			// When Komunikacija.Chartboost is set, Escape closes it instead of declining the
			// revive.
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
				kontrola.PoginuoSigurno();
			}
		}
		
		
			if(Input.GetMouseButtonDown (0))  {
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		 if( Input.GetMouseButtonUp(0)){
			
				string ime=RaycastFunct2DCamera(Input.mousePosition);
			
			// The release animation goes to the pressed object even if the finger has moved off
			// it.
			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,1);
			}
			
			if(rez2dKamera==ime){
				KlikNa2DObjekat(ime);
			}
			
		}	
		
	}	


void KlikNa2DObjekat(string imeObjekta){

  	if(imeObjekta=="NoDugme"){
    	
	  	kontrola.PoginuoSigurno();
  	}
  	else if(imeObjekta=="YesDugme"){

		if(GameObject.Find("Komunikacija")!=null){
							GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","minigames");
						}
  	}
}
		
		
	/// <summary>
	/// With on 0, arg is stored in pom and its animator pressed; any other value releases the
	/// animator named by pom.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on) {
		
		
		if(on==0) {
			pom=arg;
		
		if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		 
		}
		else  {
			if(GameObject.Find(pom)!=null)
			if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			
		}
		
		
	}
	

		/// <summary>
		/// Raycasts 30 units from HudCamera and returns an empty string when nothing is hit.
		/// </summary>
		string RaycastFunct2DCamera(Vector3 tach) {
	
	
 		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		
		if (Physics.Raycast(ray,out hit,30))
		{
			
			  return hit.transform.name;
		}
		
	
		return "";
	}

}
