/*
 * Shows at most one bubble: UpaliBubble first blocks and stops the animation controller's
 * listening, hides every bubble, then shows the one at arg, which must be a valid index.
 */
using UnityEngine;

public class KontrolaBubbles : MonoBehaviour 
{
	public GameObject[] bubbles;
	public KontrolaAnimacija animacije;


	public void UpaliBubble(int arg)
	{
		
		animacije.BlokirajSlusanjeZbogZvuka();
		animacije.UgasiSlushanje();

		for(int i = 0; i < bubbles.Length; i++)
		{
			bubbles[i].SetActive(false);
		}

		bubbles[arg].SetActive(true);
	}

	public void UgasiSveBubbles()
	{
		for(int i = 0; i < bubbles.Length; i++)
		{
			bubbles[i].SetActive(false);
		}
	}
}
