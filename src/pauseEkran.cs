/*
 * Runs the pause screen. Each time it is enabled it pauses sound loop 2 after 0.1 s, and each time
 * it is disabled it starts that loop again, so every way out resumes the music. Escape and
 * ResumeDugme1 go back to screen 1. RestartDugme reloads straight into that screen through
 * kontrolerEkrana.Resteratovano, and ExitDugme shows the loader.
 */
using UnityEngine;
using System.Collections;

public class pauseEkran : MonoBehaviour {

    private kontrolaZvukaRedHands holderZvuci;

    private Komunikacija kom;

	// Use this for initialization
	void Start () {
        if (GameObject.Find("SVIZVUCIRedHads") != null)
        {
            holderZvuci = GameObject.Find("SVIZVUCIRedHads").GetComponent<kontrolaZvukaRedHands>();
        }

        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
	
	}

    void OnEnable()
    {
       // OnEnable can run before Start on first activation, while holderZvuci is still unset; the
       // 0.1 s delay lets Start find it first.
       StartCoroutine( "PauzirajZvuk" );
    }

    IEnumerator PauzirajZvuk()
    {
        yield return new WaitForSeconds(0.1f);
        if (holderZvuci != null)
        {
            holderZvuci.PuzirajLoop(2);
        }
    }

    /// <summary>
    /// Any exit from pause disables this object, so the loop restarts whether the player resumed
    /// through Escape or through the button.
    /// </summary>
    void OnDisable()
    {
        if (holderZvuci != null)
        {
            holderZvuci.PustiLoop(2);
        }
    }
	string rez = string.Empty;

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                kom.SkloniChartboost();
            }
            else {
                // UpaliEkran leaves index 0 as it was while hiding this screen, which in turn runs
                // OnDisable.
                transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
            }
   
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {

            if (rez != string.Empty)
            {
                string rez2 = RaycastFunct(Input.mousePosition);
                if (rez == rez2)
                {
                    // The click plays for any object matched on press and release, before the
                    // button name is checked.
                    if (holderZvuci != null)
                    {
                        holderZvuci.PustiZvuk(0);
                    }
                    if (rez2 == "RestartDugme")
                    {
                        // Set before LoadLevel because the reloaded kontrolerEkrana reads it in
                        // Start.
                        kontrolerEkrana.Resteratovano = true;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (rez2 == "ExitDugme")
                    {
                        loader.SetActive(true);
                    }
                    else if (rez2 == "ResumeDugme1") {
                        transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
                    }
                }
            }
            AnimacijaDugmeta(rez, 1);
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

    /// <summary>
    /// Must be assigned in the Inspector; ExitDugme activates it.
    /// </summary>
    public GameObject loader;
}
