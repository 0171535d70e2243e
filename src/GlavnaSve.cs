/*
 * Ekrani[1] is shown at start; UkljuciEkran("2") activates Ekrani[2] and hides the rest, and an
 * out-of-range index hides all of them.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour {

	public GameObject[] Ekrani;
	// Use this for initialization
	void Start () {
	
			Ekrani[1].SetActive(true); 
	
	}
	
	
	public void UkljuciEkran(string pom){ 
	
		int broj=int.Parse(pom); 
		
		for(int i=0;i<Ekrani.Length;i++){ 
			if(i==broj)
		    {	   
			
				Ekrani[i].SetActive(true);
			}
			else{
				Ekrani[i].SetActive(false);
			}
		
		}
	
	}
	
 
	
	
}
