/*
 * Plays and stops the game's sounds by index into Zvuci, applying rules based on the loaded scene
 * and on whether a dialog is open. Every method except SamoPustiZvuk does nothing while
 * zvuciImplementirani is false.
 */
using System.Collections;
using UnityEngine;

public class KontrolaZvuka : MonoBehaviour
{
    public AudioSource[] Zvuci;

    public bool zvuciImplementirani;

    /// <summary>
    /// Normally stops all other sounds first, so one effect plays at a time. In scene 28 only sound
    /// 16 leaves others playing; elsewhere 16, 38, 39 and 40 do. Sound 32 in scenes 3, 12 and 23
    /// plays clip 5 instead. While KontrolaDijaloga.aktivanDijalog is set, only sound 0 plays.
    /// </summary>
    public void PustiZvuk(int zvuk)
    {
        if (!zvuciImplementirani)
        {
            return;
        }

        Debug.Log("pokusavam Pustam zvuk " + zvuk);
        if (zvuk != 16 && Application.loadedLevel == 28)
        {
            ZaustaviSveZvuke();
        }

        if (zvuk != 16 && zvuk != 38 && zvuk != 39 && zvuk != 40 && Application.loadedLevel != 28)
        {
            ZaustaviSveZvuke();
        }

        if (zvuk == 32 && !KontrolaDijaloga.aktivanDijalog && (Application.loadedLevel == 3 || Application.loadedLevel == 23 || Application.loadedLevel == 12))
        {
            Zvuci[5].Play();
            return;
        }

        if (!KontrolaDijaloga.aktivanDijalog)
        {
            Zvuci[zvuk].Play();
        }
        else if (zvuk == 0)
        {
            Zvuci[zvuk].Play();
        }
    }

    /// <summary>
    /// Starts the clip only if it is not already playing, so repeated calls do not restart it;
    /// nothing starts while a dialog is open.
    /// </summary>
    public void PustiLoop(int zvuk)
    {
        if (!zvuciImplementirani)
        {
            return;
        }

        Debug.Log("-----------------------PustiLoop--------------------------- " + zvuk);
        if (!Zvuci[zvuk].isPlaying && !KontrolaDijaloga.aktivanDijalog)
        {
            Zvuci[zvuk].Play();
        }
    }

    public void ZaustaviJedanZvuk(int zvuk)
    {
        if (!zvuciImplementirani)
        {
            return;
        }

        if (Zvuci[zvuk] != null)
        {
            Zvuci[zvuk].Stop();
        }
    }

    /// <summary>
    /// Index 56 is never stopped, so that clip keeps playing through every stop-all, including the
    /// one in PustiZvuk.
    /// </summary>
    public void ZaustaviSveZvuke()
    {
        if (!zvuciImplementirani)
        {
            return;
        }

        for (int i = 0; i < Zvuci.Length; i++)
        {
            if (i != 56)
            {
                Zvuci[i].Stop();
            }
        }
    }

    /// <summary>
    /// Plays directly, bypassing zvuciImplementirani, the dialog flag and the stop-others rule.
    /// </summary>
    public void SamoPustiZvuk(int zvuk)
    {
        Zvuci[zvuk].Play();
    }

    public void FadeAudio(bool FadeIn, int zvuk)
    {
        if (zvuciImplementirani)
        {
            float trajanje = 0.1f;
            float pocetak = 0f;
            float kraj = 0f;
            if (FadeIn)
            {
                pocetak = 0f;
                kraj = 1f;
            }
            else
            {
                pocetak = 1f;
                kraj = 0f;
            }

            float brzina = 1f / trajanje;
            StartCoroutine(FadeKorutina(zvuk, pocetak, kraj, brzina));
        }
    }

    private IEnumerator FadeKorutina(int zvuk, float pocetak, float kraj, float brzina)
    {
        float t = 0f;
        while (t <= 1f)
        {
            t += brzina * Time.unscaledDeltaTime;
            Zvuci[zvuk].volume = Mathf.Lerp(pocetak, kraj, t);
            yield return null;
        }
    }
}
