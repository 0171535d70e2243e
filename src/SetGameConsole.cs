/*
 * On enable, shows the console at the index saved under livingActive3 (default 0). An index
 * outside the array throws.
 */
using UnityEngine;

public class SetGameConsole : MonoBehaviour {

	public GameObject[] consoles;

	void OnEnable () {

		int bojaKonzole = PlayerPrefs.GetInt ("livingActive3",0);

		consoles [bojaKonzole].SetActive (true);

	}
}
