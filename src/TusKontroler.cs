/*
 * Shows the first child as a dirt overlay when KontrolaEnergija.prljavJe is true and hides it
 * otherwise. UpaljenDecor forces it hidden, and UgasenDecor reapplies the flag.
 */
using UnityEngine;

public class TusKontroler : MonoBehaviour {
	void Start () {
	
		if(KontrolaEnergija.prljavJe == true){
		SetDirty();
		}else{
			SetClean();
		}
	}
	
	public void UpaljenDecor () {
		SetClean();
	}
	
	public void UgasenDecor () {
		if(KontrolaEnergija.prljavJe == true){
			SetDirty();
		}else{
			SetClean();
		}
	}
	
	public void SetClean () {
		 
		transform.GetChild(0).gameObject.SetActive(false);
	}

	public void SetDirty () {
		 
		transform.GetChild(0).gameObject.SetActive(true);
	}

}
