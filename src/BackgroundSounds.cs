/*
 * Plays background AudioSource clips by index, and plays the one indexed by PlayerPrefs
 * "livingActive0" at most once per four seconds.
 */
using UnityEngine;

public class BackgroundSounds : MonoBehaviour {

	public AudioSource[] zvuciPozadine;
	bool mozeZvuk = true;
	
	public void PustiZvukPozadine(int koji)
	{
		zvuciPozadine[koji].Play();
	}

	public void PustiTrenutnoIzabranZvukPozadine()
	{
		int t = PlayerPrefs.GetInt("livingActive0",0);
		if(!zvuciPozadine[t].isPlaying && mozeZvuk)
		{
			Invoke("OmoguciZvuk",4);
			mozeZvuk = false;
			zvuciPozadine[t].Play();	
		}
		
		
	}

	public void OmoguciZvuk()
	{
		mozeZvuk = true;
	}

}
