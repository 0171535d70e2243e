/*
 * Builds the static unlockedWorlds list in Awake. On the first run it unlocks world 0 and writes a
 * first-run marker; on later runs it reloads the language and every worldUnlocked key from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Audio;

public class GeneralPreferences : MonoBehaviour {

	public static string currentLanguage = "Engleski";//default language
	public static bool chartboostIsShown = false;//chartboost is not shown on start
	public static int sessionNumber = 0;
	public static bool isEndlessUnlocked = true;
	public static List<int> unlockedWorlds;//what worlds are unlocked
	public static bool returningFromGameplay = false;
	public static int activeWorld; 
	public AudioMixer mixer;

	// Use this for initialization
	void Awake () {


		unlockedWorlds = new List<int> ();
		
		// Only the presence of the gameWasStartedBefore key matters; its stored value is never
		// read here.
		if (PlayerPrefs.HasKey("gameWasStartedBefore"))
		{
			LoadPreferences();
		}
		else
		{
			InitialisePreferencesForTheFirstTime();
		}
	}

	void InitialisePreferencesForTheFirstTime()
	{
		PlayerPrefs.SetString ("worldUnlocked0", "aaa");
		unlockedWorlds.Add(0);

		PlayerPrefs.SetString("gameWasStartedBefore", "aaa");
	}

	void LoadPreferences()
	{

		currentLanguage = PlayerPrefs.GetString ("jezik", "Engleski");
		GameObject.Find ("xmlParser").SendMessage ("ChangeLanguage", currentLanguage);

		// Checks worlds 0 to 7; a world counts as unlocked when its key exists, whatever its
		// value.
		for (int i = 0; i < 8; i++) {
			if(PlayerPrefs.HasKey("worldUnlocked" + i))
			{
				unlockedWorlds.Add(i);
			}
		}



		currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");

	}

	void CancelLocalNotifications()
	{
	}
}
