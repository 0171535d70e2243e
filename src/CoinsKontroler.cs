/*
 * Keeps the coin balance in the static brojKoina, stores it through the project's PlayerPrefs
 * class under the key "brojKoina", and shows it on every TextMesh in brojCoinaTextovi. Start loads
 * the stored balance and shows it at once. The public methods change the balance and store it.
 * Update then moves the shown number toward the balance, one step at a time with at least 0.01 s
 * between steps. When the app resumes from pause, the stored value is read again and the display
 * jumps straight to it.
 */
using UnityEngine;

/// <summary>
/// Klasa koja upravlja svim aspektima u vezi koina u igrici. Prikazivanje, kupovina, cuvanje, dodavanje..
/// </summary>
public class CoinsKontroler : MonoBehaviour {

    /// <summary>
    /// The number currently shown. It trails brojKoina after a change, and Update closes the gap
    /// step by step.
    /// </summary>
    int trenutnoPrikazanBroj;
    public TextMesh[] brojCoinaTextovi;
    /// <summary>
    /// Time.time of the last display step, so steps come at most once per 0.01 s.
    /// </summary>
    float vremePromene;
    bool pauza;

    /// <summary>
    /// Static, so every instance and other classes share one balance. Start replaces the 1000 with
    /// the stored value, which defaults to 1 if nothing is stored.
    /// </summary>
    public static int brojKoina = 1000;

	// Use this for initialization
	void Start () {
        brojKoina = PlayerPrefs.GetInt("brojKoina", 1);
        trenutnoPrikazanBroj = brojKoina;
        for(int brojac = 0; brojac < brojCoinaTextovi.Length; brojac++)
        {
            brojCoinaTextovi[brojac].text = trenutnoPrikazanBroj.ToString();
        }

        pauza = true;
	}

    public void PovecajBrojKoina(int broj)
    {
        Debug.Log("Povecavam broj koina");
        brojKoina += broj;
        PlayerPrefs.SetInt("brojKoina", brojKoina);
        PlayerPrefs.Save();
    }

    public void OsveziBrojKoina()
    {
        brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
    }

    public void SmanjiBrojKoina(int broj)
    {
        brojKoina -= broj;
        PlayerPrefs.SetInt("brojKoina", brojKoina);
    }


    /// <summary>
    /// Checks and spends in one call. If broj fits, it is deducted and stored and the method
    /// returns true; otherwise nothing changes. Example: with a balance of 300, broj 300 leaves 0
    /// and returns true, while broj 301 returns false.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        if(broj <= brojKoina)
        {
            brojKoina -= broj;
            PlayerPrefs.SetInt("brojKoina",brojKoina);
            return true;
        }

        return false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyUp(KeyCode.N))
        {
            brojKoina += 100;
            PlayerPrefs.SetInt("brojKoina", brojKoina);
        }

		if(trenutnoPrikazanBroj < brojKoina && Time.time - vremePromene > 0.01f)
        {
            vremePromene = Time.time;

            // The step size follows the gap: a gap of 750 gives +200, 120 gives +50, 20 gives +5,
            // and 10 or less gives +1. Each threshold is larger than its step, so no step passes
            // the target.
            if (brojKoina - trenutnoPrikazanBroj > 500) {
				trenutnoPrikazanBroj += 200;
			}else if (brojKoina - trenutnoPrikazanBroj > 100) {
				trenutnoPrikazanBroj += 50;
			}else if (brojKoina - trenutnoPrikazanBroj > 10) {
				trenutnoPrikazanBroj += 5;
			}else{
                trenutnoPrikazanBroj++;
			}
            

            for (int brojac = 0; brojac < brojCoinaTextovi.Length; brojac++)
            {
                brojCoinaTextovi[brojac].text = trenutnoPrikazanBroj.ToString();
            }
        }
        else if(trenutnoPrikazanBroj > brojKoina && Time.time - vremePromene > 0.01f)
        {

            vremePromene = Time.time;

            if (trenutnoPrikazanBroj - brojKoina > 500)
            {
				trenutnoPrikazanBroj -= 200;
			}
            else if (trenutnoPrikazanBroj - brojKoina > 100)
            {
				trenutnoPrikazanBroj -= 50;
			}
            else if (trenutnoPrikazanBroj - brojKoina > 10)
            {
				trenutnoPrikazanBroj -= 5;
			}
            else
            {
				trenutnoPrikazanBroj--;
			}
            for (int brojac = 0; brojac < brojCoinaTextovi.Length; brojac++)
            {
                brojCoinaTextovi[brojac].text = trenutnoPrikazanBroj.ToString();
            }
        }	
	}

    void OnApplicationPause(bool paused)
    {
        // Reloads only when the app resumes (paused is false) and Start has already set pauza.
        if (pauza && !paused)
        {
            brojKoina = PlayerPrefs.GetInt("brojKoina", 1);
            trenutnoPrikazanBroj = brojKoina;
            for (int brojac = 0; brojac < brojCoinaTextovi.Length; brojac++)
            {
                brojCoinaTextovi[brojac].text = trenutnoPrikazanBroj.ToString();
            }
        }
    }


}
