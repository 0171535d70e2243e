/*
 * Runs a yes/no confirmation. YesDugme calls manikirSkripta.ResetujManikir before deactivating
 * this GameObject, while xDugme, NoDugme and Escape only deactivate it. The component has no
 * OnEnable or OnDisable, so it never touches KontrolaDijaloga.aktivanDijalog. Clicks use the same
 * press-and-release raycast check against HudCamera.
 */
using UnityEngine;

public class Resetmanikir : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    private string pom = string.Empty;
    public KontrolaZvuka kojiZvuk;
    public MainMenuManikir manikirSkripta;

    private void Start() {

    }

    private void Update() {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            // While Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the object
            // named Komunikacija and keeps this dialog open.
            if(Komunikacija.Chartboost) {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            } else {
                gameObject.SetActive(false);
            }
        }
        if(Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if(Input.GetMouseButtonUp(0)) {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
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
            gameObject.SetActive(false);
        } else if(imeObjekta == "YesDugme")
        {
            // The reset runs first, so it executes while this dialog is still active.
            manikirSkripta.ResetujManikir();
            gameObject.SetActive(false);
        } else if(imeObjekta == "NoDugme")
        {
            gameObject.SetActive(false);
        }
    }

    private void AnimacijaDugmeta(string arg, int on) {
        if(on == 0) {
            // Storing the pressed name in pom lets the release reset the same Animator even when
            // the pointer has moved off it.
            pom = arg;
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
