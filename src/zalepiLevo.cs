/*
 * On enable, sets the object's x to the left screen edge as seen through GlavnaKamera, keeping y
 * and z.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour {

	public Camera GlavnaKamera;
	private float xPoz;

	void OnEnable(){
		xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0f,0f,0f)).x;
		transform.position = new Vector3(xPoz,transform.position.y, transform.position.z);
	}
}
