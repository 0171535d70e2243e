/*
 * At start, moves the object's x to the main camera's right or left screen edge at depth
 * daljinaOdKamere, keeping its y and z.
 */
using UnityEngine;

public class ZalepiNaGlavnuKameru : MonoBehaviour {
	public float daljinaOdKamere;
	public bool desnaStrana = true;

	// Use this for initialization
	void Start () {
		Vector3 worldPosition;
		if (desnaStrana){
			worldPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, daljinaOdKamere));
		}else{
			worldPosition = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, daljinaOdKamere));
		}
		this.transform.position = new Vector3(worldPosition.x,this.transform.position.y,this.transform.position.z);
	}
}
