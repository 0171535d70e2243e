/*
 * Picks a language logo index from the saved jezik setting, then loads build scene sceneForLoad in the
 * background and deactivates its own object once the load finishes.
 */
using System;
using System.Collections;
using UnityEngine;

public class LoaderGlavna : MonoBehaviour
{
    public Transform loader_bar;

    public bool Unity_pro = true;

    private int i_test = 1;

    public int sceneForLoad = 1;

    public GameObject Ugasi;

    public GameObject[] logoi;

    private AsyncOperation async;

    private float procenat;

    /// <summary>
    /// Arapski, Francuski, Portugalski and Ruski map to 0 through 3; any other value, including the
    /// Engleski default when nothing is saved, maps to 4.
    /// </summary>
    private void OnEnable()
    {
        String jezik = PlayerPrefs.GetString("jezik", "Engleski");
        if (jezik == "Arapski")
        {
            UpaliLogo(0);
        }
        else if (jezik == "Francuski")
        {
            UpaliLogo(1);
        }
        else if (jezik == "Portugalski")
        {
            UpaliLogo(2);
        }
        else if (jezik == "Ruski")
        {
            UpaliLogo(3);
        }
        else
        {
            UpaliLogo(4);
        }

        StartCoroutine("UcitajScenu");
    }

    private void UpaliLogo(int arg)
    {
    }

    /// <summary>
    /// Zeroes the bar's x scale and hides Ugasi before loading; the final SetActive runs only after
    /// the AsyncOperation reports done.
    /// </summary>
    private IEnumerator UcitajScenu()
    {
        loader_bar.transform.localScale = new Vector3(0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

        async = Application.LoadLevelAsync(sceneForLoad);
        yield return async;
        Debug.Log("Loading complete");
        base.gameObject.SetActive(false);
    }
}
