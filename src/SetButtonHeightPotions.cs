/*
 * While setButton is true, each frame puts gore at +height and dole at −height and scales center's
 * y to 0.7 × height. Disabling collapses all three to zero; for example, height 2 gives ±2 and a
 * scale of 1.4.
 */
using UnityEngine;

public class SetButtonHeightPotions : MonoBehaviour {
	public bool setButton = false;
	public float height = 0;
	public Transform gore;
	public Transform dole;
	public Transform center;
	
	void Start () {
		
	}
	
	void Update () {
		if(setButton == true){
			gore.localPosition = new Vector3(0,height,0);
			dole.localPosition = new Vector3(0,-height,0);
			center.localScale = new Vector3(1,height * 0.7f,1);
			
		}
	}
	
	void OnDisable () {
		height = 0;
		gore.localPosition = new Vector3(0,height,0);
		dole.localPosition = new Vector3(0,-height,0);
		center.localScale = new Vector3(1,height * 0.7f,1);
	}
}
