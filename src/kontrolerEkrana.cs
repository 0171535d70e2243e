/*
 * Switches which of the ekrani screens is active and, on scene load, opens screen 1 after a
 * restart or screen 3 otherwise. Resteratovano is static, so it lasts across the reload. The
 * restart buttons set it, and Start clears it once read, so only the next load skips ahead.
 */
using UnityEngine;

public class kontrolerEkrana : MonoBehaviour {

    public GameObject[] ekrani;
    public static bool Resteratovano = false;
    public static bool aktivnidodatniEkrani;
    public static bool aktivanNemaInternetEkran;

	// Use this for initialization
	void Start () {
	    if(Resteratovano){
            Resteratovano = false;
            UpaliEkran(1);
        }else{
            UpaliEkran(3);
        }
	
	}	

    /// <summary>
    /// Hides every screen but index 0, which stays as it was, then activates ekrani[arg]; arg must
    /// lie inside the array.
    /// </summary>
    public void UpaliEkran(int arg) {
        for (int i = 0; i < ekrani.Length; i++)
        {
            if (i != 0)
            {
                // Screens are hidden only when the target slot is filled, so an empty target
                // leaves the current screens showing and logs instead.
                if (ekrani[arg] != null)
                {
                    ekrani[i].SetActive(false);
                }
                else
                {
                    Debug.Log(" Prevuci Ekran u Skripti");
                }              
            }
        }
        if (ekrani[arg] != null)
        {
            ekrani[arg].SetActive(true);
        }
        else
        {
            Debug.Log(" Prevuci Ekran u Skripti");
        }  
    }

    /// <summary>
    /// Works like UpaliEkran, except it also hides index 0.
    /// </summary>
    public void UpaliEkran1(int arg) {
        for (int i = 0; i < ekrani.Length; i++)
        {
            if (ekrani[arg] != null)
            {
                ekrani[i].SetActive(false);
            }
            else
            {
                Debug.Log(" Prevuci Ekran u Skripti");
            }
        }
        if (ekrani[arg] != null)
        {
            ekrani[arg].SetActive(true);
        }
        else
        {
            Debug.Log(" Prevuci Ekran u Skripti");
        }
    }

    /// <summary>
    /// For arg 5 nothing is hidden and screen 5 is laid over what is showing; any other arg hides
    /// all screens, 0 included, first.
    /// </summary>
    public void UpaliEkran2(int arg)
    {
        for (int i = 0; i < ekrani.Length; i++)
        {
            if (arg != 5)
            {
                if (ekrani[arg] != null)
                {
                    ekrani[i].SetActive(false);
                }
                else
                {
                    Debug.Log(" Prevuci Ekran u Skripti");
                }       
            }
        }

      

        if (ekrani[arg] != null)
        {
            ekrani[arg].SetActive(true);
        }
        else
        {
            Debug.Log(" Prevuci Ekran u Skripti");
        }
    }
}
