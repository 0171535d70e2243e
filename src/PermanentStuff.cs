/*
 * Keeps the screen awake and, depending on inspector flags, wipes all PlayerPrefs or marks worlds
 * 0 to 7 unlocked with progress 5 for worlds 1 to 8.
 */
using UnityEngine;

public class PermanentStuff : MonoBehaviour {
	public bool deleteAll;
	public bool unlockAll;

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if (deleteAll) {
			PlayerPrefs.DeleteAll();
		}

		if (unlockAll) {

			for (int i = 0; i < 8; i++) {
				PlayerPrefs.SetString ("worldUnlocked" + i, "aaa");
			}

			for (int i = 1; i < 9; i++) {
				PlayerPrefs.SetInt ("ProgressWorld" + i, 5);
			}

		}
	}
}
