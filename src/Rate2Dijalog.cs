/*
 * Runs a yes/no dialog that sets Time.timeScale to 0 when enabled and raises
 * KontrolaDijaloga.aktivanDijalog. YesDugme sends RazneFunkcije with the argument RateUS to the
 * object named Komunikacija, if an active one exists, and then closes the dialogs. NoDugme and
 * xDugme just close them. Escape closes them too, unless Komunikacija.Chartboost is set.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    private string pom = string.Empty;
    public KontrolaZvuka kojiZvuk;
    public KontrolaDijaloga kontrolaDijaloga;

    private void Start() {

    }

    private void OnEnable() {
        KontrolaDijaloga.aktivanDijalog = true;
        // OnDisable does not restore the time scale. In this document, RewardDijalog sets it back
        // to 1 when that dialog is disabled.
        Time.timeScale = 0;
    }

    private void OnDisable() {
        KontrolaDijaloga.aktivanDijalog = false;
    }

    private void Update() {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            if(Komunikacija.Chartboost) {
                if(GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            } else
                kontrolaDijaloga.UgasiDijaloge();
        }
        if(Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if(Input.GetMouseButtonUp(0)) {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs matching names at press and release. Pressing one button and releasing
            // on another only releases the pressed one's animation.
            if(rez2dKamera == rez2d) {
                KlikNa2DObjekat(rez2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);  //Sound-Ok 
        if(imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        } else if(imeObjekta == "YesDugme")
        {
            if(GameObject.Find("Komunikacija") != null) {
                // SendMessage reports an error if no component on Komunikacija has a RazneFunkcije
                // method to receive it.
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            kontrolaDijaloga.UgasiDijaloge();
        } else if(imeObjekta == "NoDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
    }

    private void AnimacijaDugmeta(string arg, int on) {
        if(on == 0) {
            pom = arg;
            // Only an active object that has an Animator is animated; any other name is ignored.
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        } else if(on == 1) {
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if(Physics.Raycast(ray, out hit, 30.0f)) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }
}
