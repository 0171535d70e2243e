/*
 * Drives an energy meter from a 0–100 value, setting its percentage text, gradient colour and bar
 * height. A value below 3 shows the red overlay and hides the particle; otherwise it fades the
 * overlay out through CrvenoZaDugme.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour {

	public TextMesh energijaText;
	public GameObject particle;
	public GameObject crvenoSve;
	
	public Gradient gradColor;
	public Transform progressGame;
	public SpriteRenderer bojaProgress1;
	public SpriteRenderer bojaProgress2;
	
	// Use this for initialization
	void Start () {
	
	}
		
	public void PodesiProgress(float prog){
		if(prog < 3 ){
			if(crvenoSve.activeInHierarchy == false){
				crvenoSve.SetActive(true);
				particle.SetActive(false);
			}
		}else{
			
			if(crvenoSve.activeInHierarchy == true){
				// Reactivates the particle immediately, while the overlay keeps fading for its own
				// 3.2 seconds.
				crvenoSve.SendMessage("UgasiSe");
				particle.SetActive(true);
			}
		}
		int intPomocni = Mathf.RoundToInt(prog);
		
		// Comparing first avoids rewriting the TextMesh on calls where the rounded value is
		// unchanged.
		if(energijaText.text != intPomocni.ToString()+"%"){
			energijaText.text = intPomocni.ToString()+"%";
		}
		
		// Bar y equals 0.00768·prog − 0.836 + 0.06807563. For example, 100 gives about 0.00008 and
		// 50 gives about −0.384.
		float yPomocni = (0.00768f * prog);
		yPomocni = yPomocni - 0.836f;
		
		
		bojaProgress1.color = gradColor.Evaluate(prog / 100f);
		bojaProgress2.color = gradColor.Evaluate(prog / 100f);
		
		
		progressGame.localPosition = new Vector3(0,yPomocni+0.06807563f,0);
		
	}
}
