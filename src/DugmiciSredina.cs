/*
 * At start, spreads four HUD buttons evenly between the left and right edges of the HUD camera's
 * view.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour
{
	public Camera HUDCamera;
	public Transform[] dugmiciEnergija;
			
	// Use this for initialization
	void Start ()
	{
		PodesiDugmice();
	}
	
	public void PodesiDugmice(){
		float xSirina;
		
		// Scene index 10 leaves 0.7 units of margin on the right; every other scene leaves 1.85
		// units.
		if(Application.loadedLevel == 10){
			xSirina = -0.7f +HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x; 
		}else{
			xSirina = -1.85f +HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x; 
		}
		
		float xPocPozicija = 0.57f+HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		// Only x changes for each button; y and z keep their scene values. The array must hold at
		// least four transforms.
		dugmiciEnergija[0].position = new Vector3(xPocPozicija,dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		
		// The span is split into thirds. For example, with left at −5 and right at 5, razlika is
		// 3.33, which places the buttons at −5, −1.67, 1.67 and 5.
		float razlika = (xSirina - xPocPozicija)/3;
		
		
		
		dugmiciEnergija[1].position = new Vector3(xPocPozicija + razlika,dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(xSirina - razlika,dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija[3].position = new Vector3(xSirina,dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
	}
	
	public void PodesiDugmiceTeretana(){
		
	}
}
