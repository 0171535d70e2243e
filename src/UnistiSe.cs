using UnityEngine;

public class UnistiSe : MonoBehaviour {

	public float vreme;


	// Use this for initialization
	void Start () {

		// When vreme is 0, the object is removed at the end of the current frame.
		Destroy(gameObject,vreme);
	}
	

}
