using UnityEngine;

public class PodesavanjeModelaTusiranje : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
		
	}

}
