/*
 * Runs the end-of-game screen. Start shows kolikoNovcica, adds it to the saved "brojKoina" total
 * and marks a mini-game as played in KontrolaEnergija. It then logs reklameParametar through the
 * Komunikacija object and, after a short wait, asks that object for ads. Buttons fire only when
 * press and release raycast to the same object. Restart sets kontrolerEkrana.Resteratovano before
 * reloading, so the reloaded scene opens screen 1 instead of screen 3.
 */
using UnityEngine;
using System.Collections;

public class KrajEkranRedHands : MonoBehaviour {

    public AudioSource KlikZvuk;
    string rez;

    public int KojaIgrica;
    public string reklameParametar;
    public GameObject loader;
    public TextMesh CoinsScoreTXT;

	public static int BrojSmrti = 1;
    public int kolikoNovcica = 50;

	void Start () {
        CoinsScoreTXT.text = kolikoNovcica.ToString();

        // GetInt gives 0 for a missing key, so the first award sets the total to kolikoNovcica; a
        // saved 120 plus 50 stores 170.
        int pomocna = PlayerPrefs.GetInt("brojKoina");
        int ukBR = pomocna + kolikoNovcica;
        PlayerPrefs.SetInt("brojKoina", ukBR);

        KontrolaEnergija.odigraoMiniIgricu = true;
        KontrolaEnergija.brojacPartijaMiniGames++;

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", reklameParametar);
        }

        StartCoroutine("PustiReklame");

    }


    /// <summary>
    /// The ad request goes out only after this wait, so it reaches Komunikacija after the analytics
    /// event sent in Start.
    /// </summary>
    IEnumerator PustiReklame()
    {
        yield return new WaitForSeconds(0.01f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice_" + Application.loadedLevelName);
        }

    }

	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the Chartboost flag set, Escape only asks Komunikacija to close the ad;
            // otherwise it shows the loader, as Quit does.
            if (!Komunikacija.Chartboost)
            {
                loader.SetActive(true);
            }
            else if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }

        }


        if (Input.GetMouseButtonDown(0))
        {
            // rez keeps the pressed object's name until release; an empty string means the press
            // hit nothing and release does nothing but un-press.
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {

            if (rez != string.Empty)
            {
                string rez2 = RaycastFunct(Input.mousePosition);
                // The second raycast on release means sliding off a button cancels its action.
                if (rez == rez2)
                {
                    if (rez2 == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                    }
                    else if (rez2 == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        kontrolerEkrana.Resteratovano = true;
                        Application.LoadLevel(Application.loadedLevel);

                    }
                    else if (rez2 == "QuitDugme")
                    {
                        KlikZvuk.Play();
                        loader.SetActive(true);
                    }
                    else if (rez2 == "DoubleCoinsDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins");
                        }
                    }
                }
            }
            // Runs on every release, so the pressed animation clears even when the action was
            // cancelled.
            AnimacijaDugmeta(rez, 1);
        }

    }

	string pom = string.Empty;
	/// <summary>
	/// Calls must alternate: on 0 stores arg in pom and presses it, and any other value un-presses
	/// whatever pom names, ignoring arg. Objects without an Animator are skipped.
	/// </summary>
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

		// Only colliders within 30 units of the ray origin count, and the hit object's name is the
		// id compared with the button names in Update.
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

}
