/*
 * Runs a yes/no popup through raycasts from HudCamera. A press stores the name of the collider
 * under the pointer and sets its Animator flag. A release fires the click only if the same name is
 * still under the pointer. Each button hides the popup, and YesDugme first calls
 * LoadGameSkripta.UcitajProgress.
 */
using UnityEngine;

public class AreYouSureToLoad : MonoBehaviour {

    /// <summary>
    /// Name hit on mouse-down; dragging off a button before release makes the names differ and
    /// cancels the click.
    /// </summary>
    string rez2dKamera;

    /// <summary>
    /// Object whose flag was set on press, kept so the release clears that same object.
    /// </summary>
    string pom = string.Empty;
    public Camera HudCamera;

    public KontrolaZvuka kojiZvuk;

    public LoadGameEkran LoadGameSkripta;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if(Input.GetMouseButtonUp(0))
        {
            string pomocniR2dK = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == pomocniR2dK)
            {
                KlikNa2DObjekat(pomocniR2dK);
            }
            // Runs after the click check, so the flag is cleared whether or not the click fired.
            AnimacijaDugmeta(rez2dKamera,1);
        }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "xDugme")
        {
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
            
            LoadGameSkripta.UcitajProgress();
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "NoDugme")
        {

            gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// on == 0 sets dugmePritisnuto on arg and stores it; any other value ignores arg and clears
    /// the flag on the stored name.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray rayaA = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        bool izbor = Physics.Raycast(rayaA,out hit, 30f);
        if (izbor)
        {
            return hit.transform.name;
        }
        else
        {
            // If both press and release miss, both names are empty and match, so KlikNa2DObjekat
            // plays sound 0 but no button branch runs.
            return string.Empty;
        }
    }
}
