/*
 * Logs the names of all direct children of otac at start, in one message, one name per line.
 */
using UnityEngine;

public class IzlogujImenaDece : MonoBehaviour
{
    public Transform otac;
	// Use this for initialization
	void Start ()
    {
        string rez = string.Empty ;
        for (int i = 0; i < otac.childCount;i++ )
        {
            rez += otac.GetChild(i).name + "\n";
        }
        Debug.Log(rez);
	}
	

}
