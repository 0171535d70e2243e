/*
 * Runs the tooth-brushing scene: taps on the pet's eyes, head and mouth play reactions, and the
 * screenshot button saves a numbered PNG. The capture coroutine hides UgasiObjekat, picks a file
 * number not yet on disk, waits until the file is written, then notifies the gallery. It then
 * loads the image into the share preview and swaps this screen for the share screen. Closing or
 * Back leaves for the bathroom scene through its loader.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PranjeZubaSobaPosebnaScena : MonoBehaviour
{
    public KontrolaZvuka kojiZvuk;
    public GameObject LoaderZaSobuKupatilo;
    public Camera HudCamera;
    public KontrolaAnimacijaPranjeZuba animacijePranjeZuba;
    private string rez2dKamera;

    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject UgasiObjekat;
    public GameObject shareSlikeEkran;

    /// <summary>
    /// Blocks a second capture until the running one has finished and set this back to true.
    /// </summary>
    private bool mozeSlika = true;

    private string putanja = String.Empty;
    string pom = string.Empty;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {

            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                UpaliKupatiloGlavnaScena();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string odg = RaycastFunct2DCamera(Input.mousePosition);
            if (odg.Contains("Dugme"))
            {
                if (rez2dKamera == odg)
                {
                    KlikNa2DObjekat(odg);
                }
            }
            else if (rez2dKamera == odg)
            {
                // A release on a non-button counts as a 3D tap only when it hits the same object
                // as the press.
                KlikNa3DObjekat(odg);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "CloseDugme")
        {
            kojiZvuk.PustiZvuk(0);
            UpaliKupatiloGlavnaScena();
        }
        else if (imeObjekta == "ScreenShotDugme")
		{
			kojiZvuk.PustiZvuk(11);
            Slikaj();
		}

    }

    /// <summary>
    /// Plays the idle animation and clears mozeSlika before the capture coroutine starts, so
    /// repeated taps start only one capture.
    /// </summary>
    public void Slikaj()
    {
        if (mozeSlika)
        {
            animacijePranjeZuba.PustiIdle();
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }

    }

    /// <summary>
    /// Capture steps in order: hide UgasiObjekat, pick the file number, capture, wait for the file,
    /// notify the gallery, show UgasiObjekat again, load the preview, then swap screens.
    /// </summary>
    IEnumerator ScreenShot()
    {
        yield return new WaitForEndOfFrame();


        int brojka;
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }

        // The number starts one past the saved counter, or at 1 when none is saved.
        brojka++;




        // Hidden so it does not show up in the screenshot.
        UgasiObjekat.SetActive(false);

        // Skips numbers already taken. For example, saved 3 with file 4 present and file 5 absent
        // stores 5 and writes file 5.
        while (File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);

        putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka + ".png";

        Debug.Log(putanja);

        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka + ".png", 1);
        }
        else
        {
            Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka + ".png", 1);
        }


        // Polls every two frames until the file exists, so the steps below never read a file that
        // isn't there yet.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }


        yield return new WaitForSeconds(0.3f);


        string put = string.Empty;
        put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka + ".png";

        // The gallery is told about the new file only if an object named Komunikacija exists.
        if (GameObject.Find("Komunikacija") != null)
        {
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
        }

        UgasiObjekat.SetActive(true);

        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            // The 2x2 size only serves to create the texture; LoadImage replaces it with the PNG's
            // real size.
            tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
            tex.LoadImage(fileData);

            int sirina = tex.width;
            int visina = tex.height;

            // The preview keeps the photo's shape at a fixed height of 6. A 1280x720 shot gives
            // odnos 1.78 and an x scale of about 10.67.
            float odnos = (float)sirina / (float)visina;
            ScreenShotKontroler.odnosShareSlika = odnos;
            Debug.Log("odnos : " + odnos);
            slika.transform.localScale = new Vector3(odnos * 6, 6, 0.1f);

            SlikanaSlika1.mainTexture = tex;
        }



        // Re-enabled before this object is switched off, so the next visit can take a photo.
        mozeSlika = true;
        shareSlikeEkran.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Head and eye colliders need exact names, while any name containing "UstaKol" counts as the
    /// mouth.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta == "DesnoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoUDesnoOko();
        }
        else if (imeObjekta == "LevoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoULevoOko();
        }
        else if (imeObjekta == "GlavaKoliderZaKlik")
        {
            animacijePranjeZuba.UdaracUGlavu();
        }
        else if (imeObjekta.Contains("UstaKol"))
        {
            animacijePranjeZuba.PipanjeUsta();
        }
    }

    /// <summary>
    /// Stores a key noting that the brushing room was visited, then picks the bathroom scene by
    /// saved pet size.
    /// </summary>
    void UpaliKupatiloGlavnaScena()
    {
        PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba", "ttttt");
        // With no saved size the default 6 is used, which leads to scene 16; only sizes below 4
        // choose 26.
        int velPanda = PlayerPrefs.GetInt("VelicinaPande", 6);
        if (velPanda < 4)
        {
            BeetweenScenesManager.sceneToLoad = 26;
        }
        else
        {
            BeetweenScenesManager.sceneToLoad = 16;
        }

        LoaderZaSobuKupatilo.SetActive(true);
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)//udje
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }


            }

        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }


            }

        }

    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 depth = Vector3.forward * 4.71f;

        Ray ray = HudCamera.ScreenPointToRay(tach + depth);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;


    }
}
