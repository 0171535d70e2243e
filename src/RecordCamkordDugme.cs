/*
 * Calls UpaliloSeDugme on the assigned everyPlay each time this object is enabled.
 */
using UnityEngine;

public class RecordCamkordDugme : MonoBehaviour {
	public EveryPlayKontrola everyPlay;

	void OnEnable () {
		everyPlay.UpaliloSeDugme();
	}
}
