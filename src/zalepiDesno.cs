/*
 * On enable, sets the object's x to the right screen edge as seen through GlavnaKameran, keeping y
 * and z.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {

	public Camera GlavnaKameran;
	private float xPoz;

	void OnEnable(){
		xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0f,0f)).x;
		transform.position = new Vector3(xPoz,transform.position.y,transform.position.z);
	}

}
