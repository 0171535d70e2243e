/*
 * Drives the tutorial's room sequence. Start hides the shared room objects and speech bubbles,
 * then opens the living room. Later public calls switch rooms, reveal each room's button with its
 * hand hint and bubble, or skip the tutorial. Room changes always go to both the 3D and HUD screen
 * controllers with the same index, so the two stay in step.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour {
	
	public KontrolaEkrana3DTut ekrani3d;
	public KontrolaEkranaHUDTut hudEkrani;
	public KontrolaAnimacijaTut animacije;
	public KontrolaZvuka kojiZvuk;
	public GameObject[] ZajednickoZaSobe;
	public GameObject[] SpeechBubbles; // 0. - dnevniBubble 1. - KuhinjaBubble 2.KupatiloBubble 3.SpavacaBubble 4.endBubble
	private Komunikacija kom;
	public GameObject lodaer;
	public GameObject upaliNameYourPat;
	public GameObject rukaSpavaca;
	public GameObject rukaKuhinja;
	public GameObject rukaKupatilo;

	// Use this for initialization
	void Start () {
		// Komunikacija is optional; when it is absent, kom stays null and skipping just doesn't
		// log.
		if(GameObject.Find ("Komunikacija") != null){
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		
		PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba = false;
		Time.timeScale = 1f;
		Screen.orientation = ScreenOrientation.Portrait;
		for (int i = 0; i < ZajednickoZaSobe.Length; i++) {
			ZajednickoZaSobe[i].SetActive(false);
		}
		for(int i=0;i < SpeechBubbles.Length;i++){ 
			if(SpeechBubbles[i] != null){
				SpeechBubbles[i].SetActive(false);
			} 
		}

		UpaliSobuDnevnu ();
	}

	public void PreskociTutorijal(){
		ekrani3d.gameObject.SetActive (false);
		hudEkrani.gameObject.SetActive (false);
		if(kom != null){
			kom.LogujFlurryDogadjaj("Tutorijal: Skip");
		}
		PlayerPrefs.SetString ("PrikazaoReward", "sadsa");
		kojiZvuk.ZaustaviSveZvuke ();
		// Only the presence of this key matters: the first skip stores it and shows the naming
		// screen, and a later skip loads a scene.
		if(PlayerPrefs.HasKey("ImenovaoPeta")){
			                   
			// With no stored size, the default 6 selects scene 2, while a size of, for example, 3
			// selects scene 24.
			int poz = PlayerPrefs.GetInt("VelicinaPande",6); // ako ima ili ne tutorijala postavi poziciju
			if(poz < 4){
				BeetweenScenesManager.sceneToLoad = 24; // Flirt gde joj kazuje da je telefon iza kutije itd 2 scena
			} else {
				BeetweenScenesManager.sceneToLoad = 2; // scena u kojoj poziva panda POZIV2
			}
			lodaer.SetActive(true);
		} else {
			PlayerPrefs.SetString ("ImenovaoPeta", "aaaa");
			if(upaliNameYourPat != null){
				upaliNameYourPat.SetActive(true);
			}
		}

		
	}
	
	/// <summary>
	/// Index 4 is sent only from this method.
	/// </summary>
	public void PranjeZubaSoba(){ 
		ekrani3d.PromeniSobu (4);
		hudEkrani.PromeniSobu (4);
	}
	// ovo je druga scena u tutorijalu
	public void StopirajKorutinuMazenjeDnevna(){
		// Cancels the delayed living-room bubble if called within 0.5 s of UpaliSobuDnevnu;
		// stopping by name works because the coroutine was started by name.
		StopCoroutine ("UpaliBubblesDnevna");
	}
	
	IEnumerator UpaliBubblesDnevna(){
		yield return new WaitForSeconds (0.5f);
		SpeechBubbles [0].SetActive (true);
	}

	public void UpaliSobuDnevnu(){
		ZajednickoZaSobe [0].SetActive (true);
		StartCoroutine ("UpaliBubblesDnevna");
		ekrani3d.PromeniSobu (0);
		hudEkrani.PromeniSobu (0);
	}
	
	public void UpaliSobuKuhinju(){
		rukaKuhinja.SetActive (false);
		// Unlike Start, these room and button methods index SpeechBubbles directly, so they need
		// all five entries assigned.
		SpeechBubbles [0].SetActive (false);
		SpeechBubbles [1].SetActive (false);
		SpeechBubbles [2].SetActive (true);
		ekrani3d.PromeniSobu (1);
		hudEkrani.PromeniSobu (1);
	}
	
	public void UpaliSobuKupatilo(){
		rukaKupatilo.SetActive (false);
		ekrani3d.PromeniSobu (2);
		hudEkrani.PromeniSobu (2);
	}
	
	public void UpaliSobuSpavacu(){
		rukaSpavaca.SetActive (false);
		ekrani3d.PromeniSobu (3);
		hudEkrani.PromeniSobu (3);
	}
	
	
	// setovanje dugmadi u sobama
	public void UpaliDugmeKuhinja(){
		ZajednickoZaSobe[1].SetActive (true);
		rukaKuhinja.SetActive (true);
		SpeechBubbles [0].SetActive (false);
		SpeechBubbles [1].SetActive (true);
		animacije.PustiIdle ("GladanPanda");
	}

	public void UpaliDugmeKupatilo(){
		ZajednickoZaSobe[2].SetActive (true);
		rukaKupatilo.SetActive (true);
		SpeechBubbles [0].SetActive (false);
		SpeechBubbles [1].SetActive (false);
		SpeechBubbles [2].SetActive (false);
		SpeechBubbles [3].SetActive (true);
		animacije.PustiIdle ("PiskiMuSe");
	}

	public void UpaliDugmeSpavaca(){
		rukaSpavaca.SetActive (true);
		SpeechBubbles [0].SetActive (false);
		SpeechBubbles [1].SetActive (false);
		SpeechBubbles [2].SetActive (false);
		SpeechBubbles [3].SetActive (false);
		SpeechBubbles [4].SetActive (true);
		ZajednickoZaSobe[3].SetActive (true);
		animacije.PustiIdle ("UmoranPanda");
	}
}
