/*
 * Holds two materials set in the inspector. Enabling the component changes nothing.
 */
using UnityEngine;

public class PodesiMaterijaleModelPasPranjeZuba : MonoBehaviour {

	public Material skinMaterijal;
	public Material okoMaterijal;

	void OnEnable () {
		
	}
}
