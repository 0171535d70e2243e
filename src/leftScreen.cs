/*
 * On enable, moves the object's x to the world x of the screen's left edge.
 */
using UnityEngine;

public class leftScreen : MonoBehaviour {
	
	public Camera mainCamera;
	
	private float xPoz;
	
	void OnEnable(){
		
		xPoz = mainCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);
		
	}
}
