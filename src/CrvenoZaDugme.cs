/*
 * Fades a red overlay out: it fires the Animator trigger UgasiSe, waits 3.2 seconds, then
 * deactivates the object. DugmeSoba reaches UgasiSe through SendMessage.
 */
using UnityEngine;
using System.Collections;

public class CrvenoZaDugme : MonoBehaviour
{
	private bool ugasiSe;
		
	// Use this for initialization
	void OnEnable ()
	{
		ugasiSe = false;
	}
	
	public void UgasiSe(){
		if(ugasiSe == false){
			ugasiSe = true;			
		}
		StartCoroutine("Gashenje");
	}
	
	IEnumerator Gashenje(){
		GetComponent<Animator>().SetTrigger("UgasiSe");
		yield return new WaitForSeconds(3.2f);
		gameObject.SetActive(false);
	}
}
