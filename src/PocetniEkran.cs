/*
 * Runs the start screen. A press and release on the same object through hudKamera plays click
 * sound 0 and asks the parent kontrolerEkrana to show screen 1. Escape, while no extra screens are
 * flagged active, closes a Chartboost ad through Komunikacija or just logs.
 */
using UnityEngine;

public class PocetniEkran : MonoBehaviour {

    public Camera hudKamera;
    /// <summary>
    /// Set only if a Komunikacija object exists at Start; the Escape path that closes the ad calls
    /// through it.
    /// </summary>
    private Komunikacija kom;

    public kontrolaZvukaRedHands holderZvuci;

	// Use this for initialization
	void Start () {
        if (GameObject.Find("Komunikacija") != null) {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

	}

	string rez = string.Empty;

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) && !kontrolerEkrana.aktivnidodatniEkrani)
        {
            if (Komunikacija.Chartboost)
            {
                kom.SkloniChartboost();
            }
            else {
                Debug.Log("Izlazim iz Igre u glavnu scenu");
            }
        }
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
            Debug.Log(rez);
			if (rez != string.Empty)
			{
				AnimacijaDugmeta(rez,0);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
         
			if (rez != string.Empty)
			{
				string rez2 = RaycastFunct(Input.mousePosition);
				// The name is not checked against any button, so any collider hit on both press
				// and release moves on.
				if (rez == rez2)
				{

                    if (holderZvuci != null) {
                        holderZvuci.PustiZvuk(0);
                    }
                  
                    // The parent must carry kontrolerEkrana; UpaliEkran1 hides every screen, index
                    // 0 included, before showing screen 1.
                    transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(1);                 
				}
			}
			AnimacijaDugmeta(rez,1);
		}
	}

	string pom = string.Empty;
	void AnimacijaDugmeta(string arg,int on)
	{
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}

	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;

		// Rays come from hudKamera rather than Camera.main, so these buttons must be in that
		// camera's view.
		Ray ray = hudKamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}

}
