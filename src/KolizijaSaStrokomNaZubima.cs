/*
 * Deactivates any object that enters this trigger and has a name containing "Zubi".
 */
using UnityEngine;

public class KolizijaSaStrokomNaZubima : MonoBehaviour {
	int brojac;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Contains("Zubi")){
			other.gameObject.SetActive(false);
		}
	}
}
