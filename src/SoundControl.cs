/*
 * Plays, stops and pauses the AudioSource at an index into Sounds. Both play methods have the same
 * body: they run only while the MuzikaOn preference is 1, which is its default, and they leave an
 * already playing source alone.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public enum chunks { ClickButton = 0, StartColoring = 1, LockedImage = 2 }

	public AudioSource[] Sounds;

	void Awake () 
	{
	}

	public void PustiLoop(int zvuk)
	{
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			if(!Sounds[zvuk].isPlaying)
				Sounds[zvuk].Play();
		}
	}
	
	public void ZaustaviLoop(int zvuk)
	{
		Sounds[zvuk].Stop();
	}
	
	public void PuzirajLoop(int zvuk)
	{
		Sounds[zvuk].Pause();
	}
	
	public void PustiZvuk(int zvuk)
	{
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1)
		{
			if(!Sounds[zvuk].isPlaying)
				Sounds[zvuk].Play();
		}
	}
	
	public void ZaustaviZvuk(int zvuk)
	{
		Sounds[zvuk].Stop();
	}
}
