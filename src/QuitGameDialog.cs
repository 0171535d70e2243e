/*
 * Quit-confirmation dialog that freezes game time while shown and sets the shared dialog flag,
 * which makes KontrolaZvuka play only sound 0. Escape hides a Chartboost overlay when
 * Komunikacija.Chartboost is set, and otherwise closes the dialogs. The X and No buttons close the
 * dialogs, and Yes asks the EnergyController to run its exit routine.
 */
using UnityEngine;

public class QuitGameDialog : MonoBehaviour
{
    public Camera HudCamera;

    private string rez2dKamera;

    public KontrolaZvuka kojiZvuk;

    public KontrolaDijaloga kontrolaDijaloga;

    private string pom = string.Empty;

    /// <summary>
    /// Looks up references by object name, replacing any set in the inspector; the dialog must sit
    /// under an object that holds KontrolaDijaloga.
    /// </summary>
    private void Start()
    {
        HudCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        kontrolaDijaloga = base.transform.parent.GetComponent<KontrolaDijaloga>();
        kojiZvuk = GameObject.Find("SoundController").GetComponent<KontrolaZvuka>();
    }

    /// <summary>
    /// Runs every time the dialog is shown, so the pause and the flag are reapplied each time;
    /// clearing the flag on hide lets other sounds play again.
    /// </summary>
    private void OnEnable()
    {
        KontrolaDijaloga.aktivanDijalog = true;
        Time.timeScale = 0f;
    }

    private void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }

    private void Update()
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
                kontrolaDijaloga.UgasiDijaloge();
            }
        }

        // A click fires only when press and release hit the same object name.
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
        // Sound 0 is the only one KontrolaZvuka plays while the dialog flag is set, and it stops
        // other sounds first.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "YesDugme")
        {
            // If no EnergyController object exists, Yes does nothing.
            if (GameObject.Find("EnergyController") != null)
            {
                GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>().ZapamtiNaIzlazuIzIgreKraj();
            }
        }
        else if (imeObjekta == "NoDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
    }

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
}
