/*
 * Menu input: Escape shows the loader object. A click on Stats or Themes, pressed and released
 * over the same object, asks GLAVNI through UkljuciEkran to show screen 0 or 2.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

 
  
 	string rez;
	
 public GameObject Manager;
	public GameObject loader; 
 
	// Use this for initialization
	void Start () {
	 	
			this.Manager.SetActive(true); 
	}

 void Update() {

		if(Input.GetKeyUp (KeyCode.Escape)){
				loader.SetActive(true); 
			}

	  if(Input.GetMouseButtonDown (0))  {
			rez=RaycastFunct(Input.mousePosition); 
		}
		// rez is empty when the press hit nothing, so such clicks are ignored.
		if(Input.GetMouseButtonUp(0) && rez!="") { 
			
			string ime=RaycastFunct(Input.mousePosition);
			
			if(rez==ime) { 
				if(ime=="Stats"){
				   GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","0");
				}
				else if(ime=="Themes"){
				   GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","2");
				}
			}
			
		}
		
	}
	
	string RaycastFunct(Vector3 tach) {
	
	
 		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		
		if (Physics.Raycast(ray,out hit,30))
		{
			
			  return hit.transform.name;
		}
		
	
		return "";
	}
	
}
