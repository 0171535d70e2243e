/*
 * Destroys its own object 0.25 s after Start. While such an object is enabled the static emituj is
 * false, and it becomes true once the object is disabled.
 */
using UnityEngine;
using System.Collections;

public class DestroyEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine (loadlevel (0.25f));
	}

	public static bool emituj=false;
	
	IEnumerator loadlevel(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		Destroy(gameObject);
	}



	void OnEnable()
	{
		emituj = false;
	}
	void OnDisable()
	{
		emituj = true;
	}
}
