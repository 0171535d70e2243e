/*
 * Shows wins as child objects: arg 1 to 10 turns on child arg-1 and leaves the others as they are,
 * so calls build up a row; arg above 10 hides every child.
 */
using UnityEngine;

public class BrojPobeda : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    public void PodesiBrojPobeda(int arg) {
        if (arg <= 10)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (i == arg - 1)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

}
