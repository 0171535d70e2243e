/*
 * Shows one dialog from dijaloziSvi by index and hides the rest, after stopping the character's
 * listening and waiting animations and hiding bubbles. UgasiDijaloge hides every dialog and resets
 * Time.timeScale to 1. When sve3D is visible, it then plays an animation chosen by the static
 * odakleReward.
 */
using UnityEngine;
using System.Collections;

public class KontrolaDijaloga : MonoBehaviour {
	public KontrolaAnimacija animacije;
	public GameObject[] dijaloziSvi;
	public KontrolaBubbles bubbleKontrola;
	public KontrolaZvuka pustiZvuk;
	public GameObject sve3D;
	public static bool aktivanDijalog=false;
	public void PrikaziDijalog(int dijalog){
		if(animacije!=null)
		{
			if(animacije.isActiveAndEnabled){
				animacije.UgasiSlushanje();
			}
			animacije.ZaustaviCekanje(1);
		}
		if(bubbleKontrola!=null)
		bubbleKontrola.UgasiSveBubbles();
		for(int i=0;i<dijaloziSvi.Length;i++)
		{
			if(i==dijalog)
			{
				dijaloziSvi[i].SetActive(true);
			}
			else
			{
				dijaloziSvi[i].SetActive(false);
			}
		}
		// Index 6 leaves sounds playing; every other index stops all sounds 0.2 seconds later.
		if(dijalog!=6)
		StartCoroutine("ZaustaviSveZvuke");
	}
	IEnumerator ZaustaviSveZvuke() {
		yield return new WaitForSeconds(0.2f);
		pustiZvuk.ZaustaviSveZvuke();
	}
	public void UgasiDijaloge()
	{
		bool posleCrtaneReklame=false;
		// Slot 25 is read before the loop hides it, since activeInHierarchy is false afterwards.
		if(dijaloziSvi.Length>25)
		{
			if(dijaloziSvi[25].activeInHierarchy)
			{
				posleCrtaneReklame=true;
			}
		}
		for(int i=0;i<dijaloziSvi.Length;i++)
		{
			dijaloziSvi[i].SetActive(false);
		}
		Time.timeScale=1.0f;
		if(sve3D!=null)
		{
			if(sve3D.activeInHierarchy&&!posleCrtaneReklame)
			{
				if(KontrolaProtokaKrozEkrane.odakleReward=="Manikir")
				{
					KontrolaProtokaKrozEkrane.odakleReward="Video";
					animacije.RadujeSeZbogManikira();
				}
				else
				{
					if(animacije!=null)
					{
						animacije.PustiIdle("gasenjeDijaloga");
					}
				}
			}
		}
	}
}// KontrolaDijaloga class
