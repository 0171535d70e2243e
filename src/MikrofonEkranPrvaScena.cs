/*
 * Microphone-access screen. Tapping OkDugme records briefly from the first microphone and makes
 * two native calls through Binder, then opens the tutorial or activates the loader. Taps are
 * detected by raycasting from hudCamera and matching object names on press and release.
 */
using System.Collections;
using UnityEngine;

public class MikrofonEkranPrvaScena : MonoBehaviour
{
    public Camera hudCamera;

    public AudioSource dugme;

    public GameObject loader;

    private string rez = string.Empty;

    private string pom = string.Empty;

    private bool pokrenuto;

    private void OnDisable()
    {
        pokrenuto = false;
    }

    private void Start()
    {
    }

    /// <summary>
    /// A tap counts only when press and release hit the same object; a press on empty space is
    /// ignored entirely.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimacijaDugmeta(rez, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            string text = RaycastFunct(Input.mousePosition);
            if (rez == text && text == "OkDugme" && !pokrenuto)
            {
                pokrenuto = true;
                StartCoroutine("UcitajScenu");
            }

            AnimacijaDugmeta(rez, 1);
        }
    }

    /// <summary>
    /// Opens the first listed device into a looping 10-second buffer at 44100 Hz. The loop waits
    /// frame by frame until Microphone.GetPosition passes 0; after that, playback and recording
    /// are stopped again.
    /// </summary>
    private IEnumerator UcitajScenu()
    {
        Binder.RazneFunkcije("PripremiMikrofon");
        yield return new WaitForSeconds(0.1f);
        string selectedDevice = Microphone.devices[0].ToString();
        GetComponent<AudioSource>().clip = Microphone.Start(selectedDevice, true, 10, 44100);
        do
        {
            yield return null;
        }
        while (Microphone.GetPosition(selectedDevice) <= 0);
        GetComponent<AudioSource>().Play();
        iPhoneSpeaker.ForceToSpeaker();
        GetComponent<AudioSource>().Stop();
        Microphone.End(selectedDevice);
        dugme.Play();
        Binder.RazneFunkcije("UpaliPermisijuZaMikrofon");
        yield return new WaitForSeconds(0.5f);
        PokreniScenu();
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// The tutorial scene (index 11) opens only once, recorded by the tutorijal111 key; later runs
    /// activate the loader instead.
    /// </summary>
    private void PokreniScenu()
    {
        if (!PlayerPrefs.HasKey("tutorijal111"))
        {
            Debug.Log("***************** PALIM TUTORIJAL IZ Mikrofon Ekrana***************");
            PlayerPrefs.SetString("tutorijal111", "sss");
            Application.LoadLevel(11);
        }
        else
        {
            Debug.Log("***************** PALIM LOADER IZ MIkrofon Ekrana***************");
            loader.SetActive(true);
        }
    }

    /// <summary>
    /// pom keeps the pressed object's name, so the release un-presses that same button even if the
    /// pointer has moved.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    /// <summary>
    /// Returns the name of the first collider within 30 units along the HUD camera ray, or an empty
    /// string when nothing is hit.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            return hitInfo.transform.name;
        }

        return string.Empty;
    }
}
