/*
 * At start shows one hat from kape: the index saved as characterActive0 when it is nonzero,
 * otherwise entry 15 plus characterActive5 when costumeSelected is 1.
 */
using UnityEngine;

public class SrediKapeIKose : MonoBehaviour {
	
	
	public GameObject[]kape;
	
	
	// Use this for initialization
	void Start ()
    {
		if(PlayerPrefs.GetInt("characterActive0", 0) != 0)
        {
            kape[PlayerPrefs.GetInt("characterActive0")].SetActive(true);
        }
        else if(PlayerPrefs.GetInt("costumeSelected")==1)
        {
            int temp = PlayerPrefs.GetInt("characterActive5");
            kape[15 + temp].SetActive(true);
            
        }
	
	}
	

       
}
