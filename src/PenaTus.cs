/*
 * A foam piece that soaping leaves on the pet (TusiranjeSoba's penaPrefab): the shower's water (vodaTus, or a part of
 * it) that touches it washes it away, so the holder empties and the wash can end.
 */
using UnityEngine;

public class PenaTus : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		TusiranjeSoba tus = FindObjectOfType<TusiranjeSoba>();
		if(tus != null && other.transform.IsChildOf(tus.vodaTus.transform))
		{
			Destroy(gameObject);
		}
	}
}
