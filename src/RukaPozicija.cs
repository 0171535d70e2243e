/*
 * Passes the object's x position to the Animator's "Pozicija" float every frame, and moves it 34.1
 * units along its own x axis once x goes past 4.65 or below -6.2.
 */
using UnityEngine;

public class RukaPozicija : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        GetComponent<Animator>().SetFloat("Pozicija", transform.position.x);

        if (transform.position.x > 4.65f) {
            transform.Translate(-34.1f, 0, 0);
        } else if (transform.position.x < -6.2f) {
            transform.Translate(34.1f, 0, 0);
        }
	}
}
