/*
 * Slides a picture along world x with easing: it goes from the centre out to 92.5 or 107.5, or
 * snaps to a side first and then eases back to 100. On disable the state returns to idle and the
 * starting local position is restored.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {
	private int stanje = 0; // 0 mirovanje, 1 sredina na levo, 2 sredina na desno, 3 levo na sredinu, 4 desno na sredinu
	private Vector3 pocetnapoz;
	private float brzina = 3f;

	void Awake(){
		pocetnapoz = transform.localPosition;
	}

	void OnDisable () {
		stanje = 0;
		transform.localPosition = pocetnapoz;
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(stanje == 1){
			// Each frame Lerp covers Time.deltaTime*3 of the remaining gap, so at 60 fps it closes
			// 5% of it. The target is only approached and never reached exactly, so the state
			// holds until IdleStanje is called.
			transform.position = Vector3.Lerp (transform.position,new Vector3(92.5f,0,0),Time.deltaTime*brzina);
		}
		else if(stanje == 2){
			transform.position = Vector3.Lerp (transform.position,new Vector3(107.5f,0,0),Time.deltaTime*brzina);
		}
		else if(stanje == 3){
			transform.position = Vector3.Lerp (transform.position,new Vector3(100f,0,0),Time.deltaTime*brzina);
		}
		else if(stanje == 4){
			transform.position = Vector3.Lerp (transform.position,new Vector3(100f,0,0),Time.deltaTime*brzina);
		}
	}

	public void IdleStanje(){
		stanje = 0;
	}

	public void ODSredineNaLevo(){
		stanje = 1;
	}

	public void ODSredineNaDesno(){
		stanje = 2;
	}

	public void ODLevoNaSredinu(){
		transform.position = new Vector3 (92.5f,0,0);
		stanje = 3;
	}

	public void ODDesnoNaSredinu(){
		transform.position = new Vector3 (107.5f,0,0);
		stanje = 4;
	}
}
