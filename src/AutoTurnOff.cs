/*
 * Deactivates its object a set time after each enable; re-enabling restarts the timer.
 */
using UnityEngine;

public class AutoTurnOff : MonoBehaviour {

	public float timeOfDeath = 3.2f;

	void OnEnable () {
	
		CancelInvoke ("TurnOfYourself");
		Invoke ("TurnOfYourself", timeOfDeath);
	}

	void TurnOfYourself()
	{
		gameObject.SetActive (false);
	}
}
