using UnityEngine;

public class RotateEffect : MonoBehaviour {

	public bool rotate = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(rotate){
			transform.Rotate(0f,0f,-0.05f);
		}
	}
}
