/*
 * Plays sounds by index with no mute check. Indices 0 and 1 restart on every call; others start
 * only if silent. Zvuci[5] is the background music started at Start, so at least six sources are
 * needed, and ZaustaviZvuk stops it too.
 */
using UnityEngine;

public class KontrolaZvukaSmash : MonoBehaviour {

	public AudioSource[] Zvuci;

	public void PustiZvuk(int zvuk)
	{

	   if(zvuk == 1 || zvuk == 0)
		{
		Zvuci[zvuk].Play();
		}
		else
		if(!Zvuci[zvuk].isPlaying)
		Zvuci[zvuk].Play();

	}
	public void PustiLoop(int zvuk)
	{
		if(!Zvuci[zvuk].isPlaying)
			Zvuci[zvuk].Play();
		
	}
	
	public void ZaustaviLoop(int zvuk)
	{
		
		
		Zvuci[zvuk].Stop();
		
		
	}
	public void ZaustaviZvuk()
	{


		for(int i = 0; i < Zvuci.Length; i++)
		{
			Zvuci[i].Stop();
		}
		
	}

	void Start () {

		PustiPozadinskuMuziku();
	}

	public void PustiPozadinskuMuziku()
	{
		
			Zvuci[5].Play();
	}

	public void PauzirajPozadinskuMuziku()
	{
		
		
		Zvuci[5].Pause();
		
		
	}



}
