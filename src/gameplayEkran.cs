/*
 * Drives the gameplay screen. Start begins sound loop 2 and finds Komunikacija. UpaliPauzu is the
 * one route into the pause screen, reached from PauzaDugme, from Escape and from the app being
 * paused. Escape first closes a flagged Chartboost ad, and buttons fire only when press and
 * release hit the same object.
 */
using UnityEngine;

public class gameplayEkran : MonoBehaviour {

    private kontrolaZvukaRedHands holderZvuci;
    private Komunikacija kom;

	// Use this for initialization
	void Start () {
        if (GameObject.Find("SVIZVUCIRedHads") != null)
        {
            holderZvuci = GameObject.Find("SVIZVUCIRedHads").GetComponent<kontrolaZvukaRedHands>();
        }

        if (holderZvuci != null) {
            holderZvuci.PustiLoop(2);
        }


        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }


	}

	string rez = string.Empty;

	// Update is called once per frame
	void Update () {
        // Find returns only active objects, so Escape is ignored here while PauzaEkran is showing
        // and pauseEkran handles it instead.
        if (Input.GetKeyDown(KeyCode.Escape) && GameObject.Find("PauzaEkran") == null)
        {
      
            if (Komunikacija.Chartboost)
            {
                kom.SkloniChartboost();
            } else {
                UpaliPauzu();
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
				if (rez == rez2)
				{
                    if (rez2 == "PauzaDugme") {
                        UpaliPauzu();
                    }
				}
			}
			AnimacijaDugmeta(rez,1);
		}
	}

    /// <summary>
    /// Loop 2 is stopped even after the game has ended, but screen 2 opens only while
    /// kontrolaRuku.KrajIgre is false.
    /// </summary>
    void UpaliPauzu() {
        if (holderZvuci != null)
        {
            holderZvuci.ZaustaviLoop(2);
        }
        if (kontrolaRuku.KrajIgre == false)
        {
            // UpaliEkran2 with any argument but 5 hides all screens before showing screen 2.
            transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran2(2);
        }
    }

    /// <summary>
    /// Losing focus opens the pause screen through UpaliPauzu; coming back only restarts loop 2 and
    /// leaves the pause screen open.
    /// </summary>
    void OnApplicationPause(bool arg) {
        if (arg == true)
        {
            UpaliPauzu();
        }
        else if(arg == false && holderZvuci != null){
            holderZvuci.PustiLoop(2);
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

		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}

}
