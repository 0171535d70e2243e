/*
 * Runs the daily reward dialog. Each enable marks the five day slots from
 * Komunikacija.brojDanaDaily and immediately credits that day's coin reward to both PlayerPrefs
 * and CoinsKontroler.brojKoina. Start repeats the slot setup. Escape or the X button closes the
 * dialogs through KontrolaDijaloga, and while enabled the dialog holds
 * KontrolaDijaloga.aktivanDijalog true.
 */
using UnityEngine;

public class DailyRewardDialog : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;

	[Header("Dani")]
	public GameObject[] trenutni;
	public GameObject[] predjeni;
	public GameObject[] nepredjeni;

	public TextMesh day2prvi;
	public TextMesh day2Drugi;

	public TextMesh day3prvi;
	public TextMesh day3Drugi;

	public TextMesh day4prvi;
	public TextMesh day4Drugi;

	public TextMesh day5prvi;

	/// <summary>
	/// Coins per day index 0 to 4; brojDanaDaily indexes this array and the three slot arrays, so
	/// it must stay below five.
	/// </summary>
	public int[] nagradePoDanu = new int[5]{20,50,100,200,500};

	string pom = string.Empty;

	// Use this for initialization
	void Start () {

		PodesiDaily (Komunikacija.brojDanaDaily);
	}

	void PodesiDaily(int dan)
	{
		//pravim da prokleto pise dan 2 , 3 ... pa mi se ne izbacuje glav bol
		if (day2prvi.text.Contains ("1"))
			day2prvi.text=day2prvi.text.Replace ("1", "2");
		// Replace swaps every 1 in a label, so a day-two label such as "Day 1" becomes "Day 2";
		// once changed it holds no 1, and later calls leave it alone.
		if (day2Drugi.text.Contains ("1"))
			day2Drugi.text=day2Drugi.text.Replace ("1", "2");
		
		if (day3prvi.text.Contains ("1"))
			day3prvi.text=day3prvi.text.Replace ("1", "3");
		if (day3Drugi.text.Contains ("1"))
			day3Drugi.text=day3Drugi.text.Replace ("1", "3");
		
		if (day4prvi.text.Contains ("1"))
			day4prvi.text=day4prvi.text.Replace ("1", "4");
		if (day4Drugi.text.Contains ("1"))
			day4Drugi.text=day4Drugi.text.Replace ("1", "4");
		
		if (day5prvi.text.Contains ("1"))
			day5prvi.text=day5prvi.text.Replace ("1", "5");
		//  sada ide uobicajeni posao

		for (int i = 0; i < 5; i++) {
		
			if(i==dan){
				trenutni[i].SetActive(true);
				predjeni[i].SetActive(false);
				nepredjeni[i].SetActive(false);
			}else if(i<dan){
				trenutni[i].SetActive(false);
				predjeni[i].SetActive(true);
				nepredjeni[i].SetActive(false);
			}else{
				trenutni[i].SetActive(false);
				predjeni[i].SetActive(false);
				nepredjeni[i].SetActive(true);
			}
			
		}
		
	}

	void OnEnable()
	{
		
		PodesiDaily (Komunikacija.brojDanaDaily);
		
		// The reward is added on every enable, on top of the stored total; with day index 3 and 40
		// coins stored, 240 is saved.
		int kolicinaCoina = PlayerPrefs.GetInt ("brojKoina");
		
		PlayerPrefs.SetInt ("brojKoina", kolicinaCoina+nagradePoDanu[Komunikacija.brojDanaDaily]);
		// The static counter is raised by the same amount so it stays in step with the saved
		// value.
		CoinsKontroler.brojKoina+=nagradePoDanu[Komunikacija.brojDanaDaily];
		
		KontrolaDijaloga.aktivanDijalog = true;
	}

	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			if (Komunikacija.Chartboost) {
				
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				
			} else {
				kontrolaDijaloga.UgasiDijaloge ();
			}
			
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}else if (Input.GetMouseButtonUp (0)) {
			string kraj = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera==kraj)
				KlikNa2DObjekat (kraj);
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		// Any matched tap plays the click sound; only xDugmeDaily closes the dialogs.
		kojiZvuk.PustiZvuk (0);
		if (imeObjekta == "xDugmeDaily") {
			
			kontrolaDijaloga.UgasiDijaloge ();
			
		}
		
	}

	void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		}else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			
		}
		
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
}
