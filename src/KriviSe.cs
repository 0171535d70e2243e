/*
 * Tilts this object by its parent's vertical speed, three degrees per unit, limited to ±45.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour {

  
	// Use this for initialization
	void Start () {

	}
	
	void FixedUpdate () {
               float zRot = Mathf.Clamp(transform.parent.GetComponent<Rigidbody>().velocity.y  * 3, -45, 45);

         transform.rotation = Quaternion.Euler(0, 0, zRot);
	}
}
