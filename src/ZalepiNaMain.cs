/*
 * At start, moves the object horizontally to the left or right screen edge of kamera, measured at
 * the object's own depth, so a perspective camera still gives the correct edge x.
 */
using UnityEngine;

public class ZalepiNaMain : MonoBehaviour {
	public Camera kamera;
	public bool levo = true;
	
	// Use this for initialization
	void Start () {
		float xPomocni;
		
		if (levo) {
			xPomocni = kamera.ScreenToWorldPoint (new Vector3 (0f, 0, transform.position.z - kamera.transform.position.z)).x;
		} else {
			xPomocni = kamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, transform.position.z - kamera.transform.position.z)).x;
		}
		
		transform.position = new Vector3 (xPomocni, transform.position.y, transform.position.z);
	}
}
