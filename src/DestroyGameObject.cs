/*
 * Destroys its own GameObject vreme seconds after each enable, with a default of one second.
 */
using UnityEngine;
using System.Collections;

public class DestroyGameObject : MonoBehaviour {
	public float vreme = 1f;
	
	// Use this for initialization
	void OnEnable()
	{
		StartCoroutine("Ugasi");
	}
	
	IEnumerator Ugasi(){
		yield return new WaitForSeconds(vreme);
		Destroy(gameObject);
	}
}
