/*
 * On enable, sets the object's x to the world x of the screen's right edge, keeping y and z.
 */
using UnityEngine;

public class rightScreen : MonoBehaviour 
{	
	public Camera mainCamera;
	
	private float xPoz;
	
	void OnEnable()
	{	
		xPoz = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);
	}
}
