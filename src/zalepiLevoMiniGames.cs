/*
 * At start moves this object's x to the left screen edge, as seen by the camera named HUDCamera,
 * keeping y and z.
 */
using UnityEngine;

public class zalepiLevoMiniGames : MonoBehaviour {

    Camera GlavnaKamera;
	float xPoz;

	// Use this for initialization
	void Start ()
    {
        GlavnaKamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
	}

}
