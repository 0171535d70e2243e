/*
 * In Awake, moves the object once so its x matches the left screen edge seen by GlavnaKamera,
 * keeping y and z.
 */
using UnityEngine;

public class zalepiLevoRedHands : MonoBehaviour {

	public Camera GlavnaKamera;

	// Use this for initialization
	void Awake () {

		 gameObject.transform.position = new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0)).x , gameObject.transform.position.y, 
		                                                 gameObject.transform.position.z);
	
	}
}
