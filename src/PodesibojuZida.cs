using UnityEngine;

public class PodesibojuZida : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().color = DressBathRoom.bojaZaKupatilo;
	}
	

}
