/*
 * Moves one carousel brush between fixed slots. Start fills an 18-entry table of local positions
 * where slots from 3 up share one hidden right x and one seam slot sits far left. The blush and
 * lipstick flags move that seam, and lipstick also shifts the first three slots. PromeniStanje
 * records the slot, and Update glides the brush toward it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;




public class CetkaSenka : MonoBehaviour {



	Vector3[] pozicije;



	public int stanjeCetke;//ovo je stvarno stanje u koje su se dovele cetke, ne mora biti jednako sa onim od datog stanja

	public bool senkaJe;
	public bool rumeniloJe;
	public bool ruzJe;



	void Start () {


		pozicije = new Vector3 [18];

		pozicije [0] = new Vector3 (-0.068f, 0.01990001f, 0f);
		pozicije [1] = new Vector3 (-0.0116f, 0.01990001f, 0f);
		pozicije [2] = new Vector3 (0.0425f, 0.01990001f, 0f);
		pozicije [3] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [4] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [5] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [6] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [7] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [8] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [9] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [10] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [11] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [12] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [13] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [14] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [15] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [16] = new Vector3 (0.1578f, 0.01990001f, 0f);
		pozicije [17] = new Vector3 (-0.208f, 0.01990001f, 0f);

		// With senkaJe the seam stays at slot 17; blush moves it to slot 6 and lipstick to slot 9,
		// matching the seam checks in PromeniStanje.
		if (senkaJe) {
		} else if (rumeniloJe) {


			pozicije [6] = new Vector3 (-0.208f, 0.01990001f, 0f);
		
		} else if (ruzJe) {

			pozicije [0] = new Vector3 (-0.0661f, 0.01990001f, 0f);
			pozicije [1] = new Vector3 (-0.0149f, 0.01990001f, 0f);
			pozicije [2] = new Vector3 (0.0362f, 0.01990001f, 0f);
			pozicije [9] = new Vector3 (-0.208f, 0.01990001f, 0f);

		}


	
	}

	public void PromeniStanje (int novo) {

		if (senkaJe) {
			// Only a step across the seam snaps the position at once, so the brush never slides
			// across the whole row. For example, going from 17 to 16 jumps straight to the hidden
			// right x 0.1578.
			if (stanjeCetke == 17 && novo == 16) {
				transform.localPosition = pozicije [16];
				stanjeCetke = novo;
			} else if (stanjeCetke ==16 && novo == 17) {
				transform.localPosition = pozicije [17];
				stanjeCetke = novo;
			} else {
				stanjeCetke = novo;
			}
		} else if (rumeniloJe) {
			if (stanjeCetke == 6 && novo == 5) {
				transform.localPosition = pozicije [5];
				stanjeCetke = novo;
			} else if (stanjeCetke ==5 && novo == 6) {
				transform.localPosition = pozicije [6];
				stanjeCetke = novo;
			} else {
				stanjeCetke = novo;
			}
		} else if (ruzJe) {
			if (stanjeCetke == 9 && novo == 8) {
				transform.localPosition = pozicije [8];
				stanjeCetke = novo;
			} else if (stanjeCetke ==8 && novo == 9) {
				transform.localPosition = pozicije [9];
				stanjeCetke = novo;
			} else {
				stanjeCetke = novo;
			}
		}

	}



	void Update () {


		// Only x is compared; at 0.4 units per second, a step from slot 0 to slot 1 (0.0564 apart)
		// takes about 0.14 s.
		if (Mathf.Abs (transform.localPosition.x - (pozicije [stanjeCetke].x)) > 0.001f) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, pozicije [stanjeCetke], Time.deltaTime * 0.4f);
		}
	
	}


}
