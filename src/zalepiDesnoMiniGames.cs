/*
 * At start moves this object's x to the right screen edge, as seen by the camera named HUDCamera,
 * keeping y and z.
 */
using UnityEngine;

public class zalepiDesnoMiniGames : MonoBehaviour {
	
    Camera GlavnaKameran;
	float xPoz;


	// Use this for initialization
	void Start ()
    {
        GlavnaKameran = GameObject.Find("HUDCamera").GetComponent<Camera>();
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
	}

}
