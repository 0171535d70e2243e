/*
 * Any trigger entry sends KrajIgre to the object named Kontrola.
 */
using UnityEngine;

public class Impact : MonoBehaviour {
	
	void OnTriggerEnter (Collider col)
	{
		Debug.Log("kraj igre");
		GameObject.Find("Kontrola").SendMessage("KrajIgre");
	}
}
