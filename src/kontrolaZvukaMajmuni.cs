/*
 * Plays, pauses and stops AudioSources in the Zvuci array by index; both play methods skip a
 * source that is already playing, so repeated calls never restart it.
 */
using UnityEngine;

public class kontrolaZvukaMajmuni : MonoBehaviour {

public AudioSource[] Zvuci;

	void Start () {
	
	}
	
    public void PustiLoop(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)
		{      
		    Zvuci[zvuk].Play();
		}

	}

	public void ZaustaviLoop(int zvuk)
	{
		Zvuci[zvuk].Stop();
	}
	public void PuzirajLoop(int zvuk)
	{
		Zvuci[zvuk].Pause();
	}
    public void PustiZvuk(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)
		{      
		    Zvuci[zvuk].Play();
		}

	}
	public void ZaustaviZvuk(int zvuk)
	{

		Zvuci[zvuk].Stop();

	}
}
