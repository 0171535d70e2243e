/*
 * On Start, activates one randomly chosen child; Random.Range(0,9) returns 0 to 8.
 */
using UnityEngine;

public class HintsManager : MonoBehaviour {

	void Start () 
	{
		int koji = Random.Range(0,9);
		transform.GetChild(koji).gameObject.SetActive(true);
	}
}
