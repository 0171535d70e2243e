/*
 * Scrolls a brush carousel. A single offset, stanje, wraps over the number of child objects, and
 * each brush in cetke is given its slot as its own index plus that offset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;




public class PodesiCetke : MonoBehaviour {



	public bool senkaJeHolder;
	public bool rumeniloJeHolder;
	public bool ruzJeHolder;


	int stanje=0;


	public CetkaSenka[] cetke;


	void Start () {

		PodesiStanja (0);
	
	}

	public void PomeriSveDesno () {

		int novo = stanje + 1;
		if (novo == transform.childCount) {
			novo = 0;
		}
		PodesiStanja (novo);
	}


	public void PomeriSveLevo () {

		int novo = stanje - 1;
		if (novo == -1) {
			novo = transform.childCount - 1;
		}
		PodesiStanja (novo);
	}

	void PodesiStanja (int novoStanje) {

		stanje = novoStanje;

		for (int i = 0; i < cetke.Length; i++) {
			// The slot wraps once: with 18 children and offset 5, brush 14 gets slot 19 − 18 = 1.
			int zaGlavu = i + stanje;
			if (zaGlavu > transform.childCount-1) {
				zaGlavu -= transform.childCount;
			}


			cetke [i].PromeniStanje (zaGlavu);
		
		}

	}







}
