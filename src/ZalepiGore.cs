/*
 * Moves this object's y to the top edge of the screen as seen through GlavnaKameran, keeping x and
 * z.
 */
using UnityEngine;

public class ZalepiGore : MonoBehaviour {
	public Camera GlavnaKameran;



	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (transform.position.x,GlavnaKameran.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y,transform.position.z);
	}

}
