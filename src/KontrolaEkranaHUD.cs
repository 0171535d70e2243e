/*
 * Shows one HUD panel from sobe2D by index and hides the others, clearing bubbles first. UgasiSve
 * hides them all. An index outside the array leaves every panel hidden.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour {

	public GameObject[] sobe2D;	
	public KontrolaBubbles bubbleKontrola;

	private void UkljuciSobu(int soba) {
		
		for(int i=0;i<sobe2D.Length;i++)
		{
			if(soba==i)
			{
				sobe2D[i].SetActive(true);
			}
			else
			{
				sobe2D[i].SetActive(false);
			}
		}
	}

	public void PromeniSobu(int soba) {
		if(bubbleKontrola!=null)
		bubbleKontrola.UgasiSveBubbles();
		UkljuciSobu(soba);
	}

	private void UgasiSveSobe() {
		for(int i=0;i<sobe2D.Length;i++)
		{
			sobe2D[i].SetActive(false);
		}
	}
	public void UgasiSve() {
		UgasiSveSobe();
	}


}// KontrolaEkranaHUD class
