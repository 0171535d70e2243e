/*
 * Marks penalties on three children by switching the first grandchild of each.
 * PodesiNegativnePoene turns on the mark under child arg-1 for arg 1 to 3 and clears all three for
 * any other value. PodesiNegativnePoene1 turns all three on.
 */
using UnityEngine;

public class NegativniPoeni : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

    public void PodesiNegativnePoene(int arg)
    {
        // Earlier marks stay on, so calls with 1 then 2 show two marks, and 0 serves as the reset.
        if (arg == 1)
        {
            transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        else if (arg == 2)
        {
            transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        }
        else if (arg == 3)
        {
            transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
            transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        }

    }

    public void PodesiNegativnePoene1()
    {
        transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
    }

}
