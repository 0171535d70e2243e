/*
 * Moves this object horizontally onto the left or right screen edge once, at start.
 */
using UnityEngine;

public class AlingmentScript : MonoBehaviour {

	public bool alignLeft = true;

	// Use this for initialization
	void Start () {

		float horScr;

		if(alignLeft)
			horScr = Camera.main.ScreenToWorldPoint (new Vector3 (0,0,0)).x;
		else
			horScr = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width,0,0)).x;

		transform.position = new Vector3 (horScr, transform.position.y, transform.position.z);
	}

}
