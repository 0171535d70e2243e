/*
 * Restores the sprite colour captured at enable when the object is disabled.
 */
using UnityEngine;

public class VratiOpacity : MonoBehaviour {

    Color boja = new Color();

	void OnEnable () {

        boja = GetComponent<SpriteRenderer>().color;
    }

    void OnDisable()
    {
        GetComponent<SpriteRenderer>().color = boja;
    }
}
