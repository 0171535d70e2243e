/*
 * In Awake, moves the object once so its x sits on GlavnaKameran's right screen edge, keeping y
 * and z.
 */
using UnityEngine;

public class zalepiDesnoRedHands : MonoBehaviour {

	public Camera GlavnaKameran;

	void Awake()
	{
		transform.position = new Vector3( GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0)).x,
		                                 transform.position.y, transform.position.z);
	}
}
