/*
 * Moves the object toward eyesLocator at 0.7 units per second while moveToEyes is set, then hides
 * it and returns it to its starting position.
 */
using UnityEngine;

public class MoveHipnotised : MonoBehaviour {

	public bool moveToEyes = false;
	public GameObject eyesLocator;
	private Vector3 startPosition;

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (moveToEyes) {

			float distanca = Vector3.Distance(transform.position,eyesLocator.transform.position);

			
			// MoveTowards never overshoots, so the distance does fall below 0.01. Resetting the
			// position after hiding lets the object be shown and sent again.
			if(distanca < 0.01f ){
				moveToEyes = false;

				gameObject.SetActive(false);
				transform.position = startPosition;
			}else{
				transform.position = Vector3.MoveTowards(transform.position,eyesLocator.transform.position, Time.deltaTime*0.7f);
			}
		}
	
	}
}
