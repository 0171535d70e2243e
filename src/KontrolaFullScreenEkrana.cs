/*
 * Shows one full-screen panel from ekraniFullScreen by index, after stopping listening and waiting
 * animations and hiding bubbles. UgasiSveEkrane hides every panel and the bubbles. Null slots are
 * skipped in both methods.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour {
	public KontrolaAnimacija animacije;
	public GameObject[] ekraniFullScreen;
	public KontrolaBubbles bubbleKontrola;
	public KontrolaZvuka pustiZvuk;
	// Use this for initialization
	void Start () {
	
	}
	public void UkljuciEkran(int ekran){
		if(animacije!=null)
		{
			animacije.UgasiSlushanje();
			animacije.ZaustaviCekanje(1);
		}
		if(bubbleKontrola!=null)
		bubbleKontrola.UgasiSveBubbles();
		Debug.Log("Ukljuci Ekran"+ekran);
		for(int i=0;i<ekraniFullScreen.Length;i++)
		{
			if(ekraniFullScreen[i]!=null)
			{
				ekraniFullScreen[i].SetActive(false);
			}
		}
		// An index past the array end throws here, after all panels are already hidden.
		if(ekraniFullScreen[ekran]!=null)
		{
			ekraniFullScreen[ekran].SetActive(true);
		}
	}
	public void UgasiSveEkrane(){
		for(int i=0;i<ekraniFullScreen.Length;i++)
		{
			if(ekraniFullScreen[i]!=null)
			{
				ekraniFullScreen[i].SetActive(false);
			}
		}
		if(bubbleKontrola!=null)
		bubbleKontrola.UgasiSveBubbles();
	}
}
