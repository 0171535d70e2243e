/*
 * hudPauza is hidden while this object is active and shown again when it is disabled.
 */
using UnityEngine;

public class GasiHUDSmash : MonoBehaviour {

	//Skripta je na HUDPauza GameObjektu, gasi/pali Hud Smasha.

	public GameObject hudPauza;

	void OnEnable()
	{
		hudPauza.SetActive(false);
	}
	void OnDisable()
	{
		hudPauza.SetActive(true);	
	}
}
