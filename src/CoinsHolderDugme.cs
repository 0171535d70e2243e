/*
 * Lays out the coin button so its background graphic and text offset fit the number of digits in
 * the coin count. On enable, it reads the saved "brojKoina" value from PlayerPrefs (default 100).
 * Each frame afterwards, it polls CoinsKontroler.brojKoina and re-lays out the button only when
 * that value changes.
 */
using UnityEngine;

public class CoinsHolderDugme : MonoBehaviour {

	public TextMesh brojCoinaTxt;
	
	public GameObject grafika1;
	public GameObject grafika2;
	public GameObject grafika3;
	public GameObject grafika4;
	public GameObject grafika5;
	
	private int trenutnibrojCoina;
	
	// Use this for initialization
	void OnEnable () {
		int trenutniBroj = PlayerPrefs.GetInt("brojKoina",100);
		PodesiVelicinuDugmeta(trenutniBroj);
		// Caching the value lets Update skip re-layout until CoinsKontroler.brojKoina differs from
		// it; if the saved value and the static already disagree, the first Update re-lays out.
		trenutnibrojCoina = trenutniBroj;
	}
	
	public void PodesiVelicinuDugmeta(int duzina){
		// All five graphics are hidden first, so at most one is visible afterwards.
		grafika1.SetActive(false);
		grafika2.SetActive(false);
		grafika3.SetActive(false);
		grafika4.SetActive(false);
		grafika5.SetActive(false);
		
		
		// The ranges are 0–99, 100–999, 1000–9999, 10000–999999 and 1000000–100000000. For
		// example, 2500 shows grafika3 with text at x 0.14. A negative count or one above
		// 100000000 leaves every graphic hidden and the text where it was.
		if(duzina >= 00 && duzina < 100){
			grafika1.SetActive(true);
			brojCoinaTxt.transform.localPosition = new Vector3(0.057f,0.314f,0);
		}else if(duzina > 99 && duzina < 1000){
			grafika2.SetActive(true);
			brojCoinaTxt.transform.localPosition = new Vector3(0.086f,0.314f,0);
		}else if(duzina > 999 && duzina < 10000){
			grafika3.SetActive(true);
			brojCoinaTxt.transform.localPosition = new Vector3(0.14f,0.314f,0);
		}else if(duzina > 9999 && duzina < 1000000){
			grafika4.SetActive(true);
			brojCoinaTxt.transform.localPosition = new Vector3(0.236f,0.314f,0);
		}else if(duzina > 999999 && duzina <= 100000000){
			grafika5.SetActive(true);
			brojCoinaTxt.transform.localPosition = new Vector3(0.424f,0.314f,0);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Polls every frame instead of subscribing, so any code that changes
		// CoinsKontroler.brojKoina is reflected on the next frame.
		if(trenutnibrojCoina != CoinsKontroler.brojKoina){
			trenutnibrojCoina = CoinsKontroler.brojKoina;
			PodesiVelicinuDugmeta(CoinsKontroler.brojKoina);
		}else{
			//nista
		}
	}
}
