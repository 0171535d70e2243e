/*
 * Shows one hand child at a time, sets its drawing order, and tints the red overlay that is each
 * hand's first child. OdaberiRuku hides every hand, enables hand koja and sets sorting from poz.
 * For poz 2 and 3 the hand and overlay get orders 2 and 3, in front; for 1 and 4 they get 0 and 1.
 * The two Crvenilo methods raise their own alpha counters, and ResetujCrvenilo hides the overlays.
 */
using UnityEngine;

public class izborRuke : MonoBehaviour {


    /// <summary>
    /// Both counters start at 0 and only grow by 0.1 per call; once past 1 further calls do
    /// nothing, and ResetujCrvenilo does not touch them.
    /// </summary>
    float crvenoGore;
    float crvenoDole;

	// Use this for initialization
	void Start () {
	
	}
	
    public void OdaberiRuku(int koja, int poz) {

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
            // Every hand child needs a Renderer, and so does each hand's first child.
            transform.GetChild(i).GetComponent<Renderer>().sortingOrder = 0;
        }

        transform.GetChild(koja).gameObject.SetActive(true);

        if (poz == 1)
        {
            Debug.Log(" Ruka Gore se Brani ");
            transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 0;
            transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 1;

        }
        else if (poz == 2)
        {
            Debug.Log(" Ruka Dole Napada ");
            transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 2;
            transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 3;
        }
        else if (poz == 3)
        {

            Debug.Log(" Ruka Gore Napada ");
            transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 2;
            transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 3;
        }
        else if (poz == 4)
        {

            Debug.Log(" Ruka Dole se Brani ");
            transform.GetChild(koja).GetComponent<Renderer>().sortingOrder = 0;
            transform.GetChild(koja).GetChild(0).GetComponent<Renderer>().sortingOrder = 1;
        }

    }

    public void ResetujCrvenilo() {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each hand's first child must carry a SpriteRenderer; alpha 0 makes the overlay
            // invisible.
            transform.GetChild(i).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255,255,255,0);
        }
    }

    public void CrveniloGore(int arg) {
       
        // Each call raises this counter before tinting, so the first call on a fresh component
        // shows alpha 0.1.
        if (crvenoGore <= 1) {
            crvenoGore += 0.1f;
            transform.GetChild(arg).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, crvenoGore);
        }
    }

    public void CrveniloDole(int arg)
    {

        if (crvenoDole <= 1)
        {
            crvenoDole += 0.1f;
            transform.GetChild(arg).transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, crvenoDole);
            
        }
    }


}
