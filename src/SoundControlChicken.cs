/*
 * Plays effects and background music only while the MuzikaOn preference is 1, which it is when
 * unset.
 */
using UnityEngine;

public class SoundControlChicken : MonoBehaviour {

	public AudioSource[] sfxSounds;

	public GameObject[] bckMusic;

	public void PustiZvuk(int number)
	{
		if(PlayerPrefs.GetInt ("MuzikaOn", 1) == 1)
		{
			if(sfxSounds[number] != null)
			{
				// Stopping first restarts a sound that is already playing.
				if(sfxSounds[number].isPlaying)
				{
                    Debug.Log("pusta zvuk: " + number);
					sfxSounds[number].Stop();
				}

				sfxSounds[number].Play();
			}
		}
	}

	public void EnableBackgroundMusic(int bck)
	{
		if(PlayerPrefs.GetInt ("MuzikaOn", 1) == 1)
		{
			bckMusic[bck].SetActive(true);
		}
	}

}
