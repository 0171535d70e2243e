/*
 * On each enable, shows pulseBolestan exactly when the static KontrolaEnergija.bolestanJe flag is
 * true and hides it otherwise.
 */
using UnityEngine;

public class PotionsDugmeCheckHealt : MonoBehaviour {
   public GameObject pulseBolestan;

    private void OnEnable() {
        if(KontrolaEnergija.bolestanJe == true) {
            pulseBolestan.SetActive(true);
        } else
            pulseBolestan.SetActive(false);
    }
}
