/*
 * Moves this object's y to the bottom edge of the screen as seen through GlavnaKameran, keeping x
 * and z.
 */
using UnityEngine;

public class ZalepiDole : MonoBehaviour {
	public Camera GlavnaKameran;
	

	
	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (transform.position.x,GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width/2,0,0)).y,transform.position.z);

	}

}
