/*
 * Update-available dialog. Enabling it slides the dialog down; tapping the close or update button
 * slides it up and closes all dialogs one second later. The update button also sends RateUS to the
 * Komunikacija object. Buttons are found by raycasting from HudCamera and comparing the hit name
 * on press and release.
 */
using System.Collections;
using UnityEngine;

public class SoftwareCheck : MonoBehaviour
{
    public Camera HudCamera;

    public static bool proverioSad = false;

    private string rez2dKamera;

    public Animator dijalogSlideAnim;

    public KontrolaDijaloga kontrolaDijaloga;

    private string pom = string.Empty;

    private void OnEnable()
    {
        ImaUpdate();
    }

    private void ImaUpdate()
    {
        dijalogSlideAnim.SetBool("DijalogSpusten", true);
    }

    /// <summary>
    /// The click fires only if press and release hit the same object name; two empty names match
    /// neither button.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string text = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == text)
            {
                KlikNa2DObjekat(text);
            }

            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeUpdate")
        {
            dijalogSlideAnim.SetBool("DijalogSpusten", false);
            StartCoroutine("UgasiDijalog");
        }
        else if (imeObjekta == "DugmeUpdateGame")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }

            dijalogSlideAnim.SetBool("DijalogSpusten", false);
            StartCoroutine("UgasiDijalog");
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this gives the slide-up a second before UgasiDijaloge,
    /// and it does not finish while Time.timeScale is 0.
    /// </summary>
    private IEnumerator UgasiDijalog()
    {
        yield return new WaitForSeconds(1f);
        kontrolaDijaloga.UgasiDijaloge();
    }

    /// <summary>
    /// pom keeps the pressed object's name, so the release un-presses that same button.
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
    /// Returns the name of the first collider within 30 units along the HudCamera ray, or an empty
    /// string.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            return hitInfo.transform.name;
        }

        return string.Empty;
    }

    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            return hitInfo.transform.name;
        }

        return string.Empty;
    }
}
