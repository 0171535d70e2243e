/*
 * Starts lampaBagdad on each child at a random point so the lamps don't move in step.
 */
using UnityEngine;

public class WallAnimsLampe : MonoBehaviour {

    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<Animator>().Play("lampaBagdad", 0, Random.Range(0f,1f));
        }
    }
}
