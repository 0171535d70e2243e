/*
 * Plays, stops and pauses the AudioSources in Zvuci, chosen by index. Both play methods do nothing
 * unless the PlayerPrefs key MuzikaOn is 1 (its default), and they never restart a source that is
 * already playing. Stop and pause always apply.
 */
using UnityEngine;

public class kontrolaZvukaRedHands : MonoBehaviour {

	public AudioSource[] Zvuci;


	// Use this for initialization
	void Start () {



	}
	

	public void PustiLoop(int zvuk)
	{
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1 )
		{
			if(!Zvuci[zvuk].isPlaying)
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
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1 )
		{
			if(!Zvuci[zvuk].isPlaying)
				Zvuci[zvuk].Play();
		}
	}

	public void ZaustaviZvuk(int zvuk)
	{

	
		
			Zvuci[zvuk].Stop();
		
		
	}
}
