/*
 * Starts loading the scene at build index 1 in the background as soon as this object starts, first
 * hiding Ugasi and zeroing the bar's x scale.
 */
using System;
using System.Collections;
using UnityEngine;

public class Loader : MonoBehaviour
{
    public Transform loader_bar;

    public bool Unity_pro = true;

    public GameObject Ugasi;

    private AsyncOperation async;

    private void OnEnable()
    {
        String jezik = PlayerPrefs.GetString("jezik", "Engleski");
    }

    private void UpaliLogo(int arg)
    {
    }

    /// <summary>
    /// Because Start is a coroutine, yielding the AsyncOperation resumes it only after the load
    /// completes.
    /// </summary>
    private IEnumerator Start()
    {
        if (Ugasi != null)
        {
            Ugasi.SetActive(false);
        }

        loader_bar.transform.localScale = new Vector3(0f, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
        async = Application.LoadLevelAsync(1);
        yield return async;
        Debug.Log("Loading complete");
    }
}
