/*
 * On each enable, shows child 0 and hides child 1 when Komunikacija.prikaziKovceg is true, and
 * does the reverse otherwise.
 */
using UnityEngine;

public class VideoPoklonIliKovceg : MonoBehaviour {

	void OnEnable () {
        if (Komunikacija.prikaziKovceg)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else 
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }

    }
}
