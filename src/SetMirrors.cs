/*
 * Shows every mirrorsAnims object when the static dirty-teeth flag is set and hides them all
 * otherwise. It does this at start and when decor is switched off.
 */
using UnityEngine;

public class SetMirrors : MonoBehaviour {

	public GameObject[] mirrorsAnims;
	
	void Start () {

		if (KontrolaEnergija.prljaviZubi) {
			SetDirtyTeeth();
		} else {
			SetCleanTeeth();
		}
	}

	/// <summary>
	/// While decor is on the objects stay hidden, whatever the flag says.
	/// </summary>
	public void UpaljenDecor(){
		SetCleanTeeth ();
	}

	public void UgasenDecor(){
		if (KontrolaEnergija.prljaviZubi) {
			SetDirtyTeeth();
		} else {
			SetCleanTeeth();
		}
	}

	public void SetCleanTeeth(){
		for (int i = 0; i < mirrorsAnims.Length; i++) {
			mirrorsAnims[i].SetActive(false);
		}
	}

	public void SetDirtyTeeth(){
		for (int i = 0; i < mirrorsAnims.Length; i++) {
			mirrorsAnims[i].SetActive(true);
		}
	}
	

}
