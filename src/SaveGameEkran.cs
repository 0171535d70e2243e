/*
 * Shows up to ten save slots and starts a save when one is tapped. The number of used slots is
 * kept in PlayerPrefs under brojSacuvanihProgresa. PodesiSlotove uses that number to show the
 * filled slots with their labels, plus one empty placeholder for the next save. A filled slot
 * opens an overwrite dialog whose confirm calls OverWrajtuj, while the placeholder saves at once.
 * Both paths set vremeCuvanja, store the slot's labels and send SaveGame with the slot number to the
 * SaveGame object.
 */
using UnityEngine;

public class SaveGameEkran : MonoBehaviour
{
	/// <summary>
	/// This field is static so the formatted time can be read outside this screen. It is set just
	/// before each SaveGame message.
	/// </summary>
	public static string vremeCuvanja = " ";
	
	string[] meseci = new string[]{"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole;
	private float granicaGore = 9;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	private string pom = string.Empty;

	public GameObject[] Slotovi;
	public GameObject[] SlotoviPrazni;
	public TextMesh[] imenaUredjaja;
	public TextMesh[] level;
	public TextMesh[] brojKoina;
	public TextMesh[] vreme;

	public GameObject OverWriteDijalog;
	
	/// <summary>
	/// Set when four or fewer slots are in use, which stops dragging.
	/// </summary>
	private bool blokirajSlajder;

	void OnEnable ()
	{
		// Calls PodesiSlotove once for each count from 0 up to the saved one. Each call fills the
		// labels of slot i, and the last call decides which slots are visible. With 3 saved, calls
		// 1–3 fill labels 1–3 and the final call shows three filled slots.
		int uJSON=PlayerPrefs.GetInt ("brojSacuvanihProgresa");
		for (int i=0; i<=uJSON; i++) {
			PodesiSlotove(i);
		}
	}

	/// <summary>
	/// brojSlotova is the number of used slots. For 3, slots 0–2 are shown, placeholders 0–2
	/// hidden, placeholder 3 shown for the next save, and slots 3–9 hidden. At 10 no placeholder is
	/// shown.
	/// </summary>
	public void PodesiSlotove (int brojSlotova)
	{
		Debug.Log ("Broj Slotova je " + brojSlotova);
		for (int i=0; i<Slotovi.Length; i++) {
			if (i < brojSlotova) {
				Slotovi [i].SetActive (true);
				SlotoviPrazni [i].SetActive (false);
			} else {
				Slotovi [i].SetActive (false);
				if (brojSlotova < 10) {
					SlotoviPrazni [brojSlotova].SetActive (true);
				}
			}
		}
		
		if (brojSlotova <= 4) {
			blokirajSlajder = true;
		} else {
			blokirajSlajder = false;
		}
		// A count of 0 has no labels. Otherwise only the keys for slot brojSlotova are read, for
		// example imeUredjaja3.
		if (brojSlotova > 0) {
			PodesiImenaUredjaja ("ime", brojSlotova, PlayerPrefs.GetString ("imeUredjaja" + brojSlotova.ToString ()));
			PodesiImenaUredjaja ("vreme", brojSlotova, PlayerPrefs.GetString ("VremeCuvanja" + brojSlotova.ToString ()));
			
			PodesiImenaUredjaja ("leveli", brojSlotova, PlayerPrefs.GetString ("TrenutniLevelZaLoadSave" + brojSlotova.ToString ()));
			PodesiImenaUredjaja ("koini", brojSlotova, PlayerPrefs.GetString ("brojKoinaZaLoadSave" + brojSlotova.ToString ()));
		}
	}

	public void PodesiImenaUredjaja (string staPodesavam, int redBroj, string vrednost)
	{
		Debug.Log (staPodesavam + " rb " + redBroj + " vreme " + vrednost);
		if (staPodesavam == "ime") {
			// redBroj is 1-based, so slot 1 writes index 0. An unknown staPodesavam changes
			// nothing.
			imenaUredjaja [redBroj - 1].text = vrednost;
		} else if (staPodesavam == "leveli") {
			level [redBroj - 1].text = vrednost;
		} else if (staPodesavam == "koini") {
			brojKoina [redBroj - 1].text = vrednost;
		} else if (staPodesavam == "vreme") {
			vreme [redBroj - 1].text = vrednost;
		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta (rez2dKamera, 0);
		} else {
			if (Input.GetMouseButton (0) && !blokirajSlajder) {
				float x = HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y;
				float newY = Mathf.Clamp (pocetnaSlider.y + x, granicaDole, granicaGore);
				sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, newY, sliderHolder.localPosition.z);
			} else {
				if (Input.GetMouseButtonUp (0)) {
					string objDodir = RaycastFunct2DCamera (Input.mousePosition);
					if ((rez2dKamera == objDodir) && (Time.time - vremeKlika < 0.15f)) {
						KlikNa2DObjekat (objDodir);
					}
					AnimacijaDugmeta (rez2dKamera, 1);
				}
			}
			
		}
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "xAboutDugme") {  
			kojiZvuk.PustiZvuk (0); 
			kontrolaProtoka.UpaliSettings ();
		} else {
			// Filled slots ask for confirmation first, while the empty placeholder buttons below
			// save at once.
			if (imeObjekta == "Dugme1") {
				Debug.Log (imeObjekta);
				OverWriteProgress (1);
			} else if (imeObjekta == "Dugme2") {
				Debug.Log (imeObjekta);
				OverWriteProgress (2);
			} else if (imeObjekta == "Dugme3") {
				Debug.Log (imeObjekta);
				OverWriteProgress (3);
			} else if (imeObjekta == "Dugme4") {
				Debug.Log (imeObjekta);
				OverWriteProgress (4);
			} else if (imeObjekta == "Dugme5") {
				Debug.Log (imeObjekta);
				OverWriteProgress (5);
			} else if (imeObjekta == "Dugme6") {
				Debug.Log (imeObjekta);
				OverWriteProgress (6);
			} else if (imeObjekta == "Dugme7") {
				Debug.Log (imeObjekta);
				OverWriteProgress (7);
			} else if (imeObjekta == "Dugme8") {
				Debug.Log (imeObjekta);
				OverWriteProgress (8);
			} else if (imeObjekta == "Dugme9") {
				Debug.Log (imeObjekta);
				OverWriteProgress (9);
			} else if (imeObjekta == "Dugme10") {
				Debug.Log (imeObjekta);
				OverWriteProgress (10);
			}

			if (imeObjekta == "EmptyDugme1") {
				Debug.Log (imeObjekta);
				SnimiProgress (1);
			} else if (imeObjekta == "EmptyDugme2") {
				Debug.Log (imeObjekta);
				SnimiProgress (2);
			} else if (imeObjekta == "EmptyDugme3") {
				Debug.Log (imeObjekta);
				SnimiProgress (3);
			} else if (imeObjekta == "EmptyDugme4") {
				Debug.Log (imeObjekta);
				SnimiProgress (4);
			} else if (imeObjekta == "EmptyDugme5") {
				Debug.Log (imeObjekta);
				SnimiProgress (5);
			} else if (imeObjekta == "EmptyDugme6") {
				Debug.Log (imeObjekta);
				SnimiProgress (6);
			} else if (imeObjekta == "EmptyDugme7") {
				Debug.Log (imeObjekta);
				SnimiProgress (7);
			} else if (imeObjekta == "EmptyDugme8") {
				Debug.Log (imeObjekta);
				SnimiProgress (8);
			} else if (imeObjekta == "EmptyDugme9") {
				Debug.Log (imeObjekta);
				SnimiProgress (9);
			} else if (imeObjekta == "EmptyDugme10") {
				Debug.Log (imeObjekta);
				SnimiProgress (10);
			}
		}
	}
	/// <summary>
	/// Holds the slot chosen in OverWriteProgress until OverWrajtuj is called from the dialog, so
	/// the dialog must be opened first.
	/// </summary>
	private int kojiSlot;
	void OverWriteProgress (int arg)
	{
		kojiSlot = arg;
		this.OverWriteDijalog.SetActive (true);
	}
	/// <summary>
	/// Overwriting leaves the saved slot count unchanged.
	/// </summary>
	public void OverWrajtuj(){
		vremeCuvanja = VratiFormatiranoVreme ();
		SacuvajOpisSlota ();
		if (GameObject.Find ("SaveGame") != null) {
			GameObject.Find ("SaveGame").SendMessage ("SaveGame", kojiSlot);
		}
	}
	void SnimiProgress (int arg)
	{
		kojiSlot = arg;
		
		vremeCuvanja = VratiFormatiranoVreme ();
		
		// Sets the count to the slot number. Only placeholder count+1 is shown, so tapping it
		// raises the count by one.
		PlayerPrefs.SetInt ("brojSacuvanihProgresa", kojiSlot);
		SacuvajOpisSlota ();
		if (GameObject.Find ("SaveGame") != null) {
			GameObject.Find ("SaveGame").SendMessage ("SaveGame", kojiSlot);
		}
	}

	/// <summary>
	/// Stores the labels PodesiSlotove reads for kojiSlot, so they go into the slot's file too.
	/// </summary>
	void SacuvajOpisSlota ()
	{
		PlayerPrefs.SetString ("imeUredjaja" + kojiSlot.ToString (), vratiImeUredjaja ());
		PlayerPrefs.SetString ("VremeCuvanja" + kojiSlot.ToString (), vremeCuvanja);
		PlayerPrefs.SetString ("TrenutniLevelZaLoadSave" + kojiSlot.ToString (), vratiLevel ());
		PlayerPrefs.SetString ("brojKoinaZaLoadSave" + kojiSlot.ToString (), vratiBrojKoina ());
	}

	/// <summary>
	/// Rebuilds the slots the same way as OnEnable, for use after the saved count or labels change.
	/// </summary>
	public void OsveziEkran ()
	{
		int uJSON = PlayerPrefs.GetInt ("brojSacuvanihProgresa");
		for (int i=0; i<=uJSON; i++) {
			PodesiSlotove(i);
		}
	}

	string vratiImeUredjaja ()
	{
		return SystemInfo.deviceName;
	}

	string vratiLevel ()
	{
		return LevelKontroler.level.ToString ();
	}

	string vratiBrojKoina ()
	{
		return CoinsKontroler.brojKoina.ToString ();
	}

	/// <summary>
	/// Builds text from the month name, the day with an English suffix, the year, "@" and the long
	/// time in the current culture. Days 11–13 always get "th": day 22 gives 22nd, but day 12 gives
	/// 12th, because 12 % 10 is 2 yet 12 lies in 11–13.
	/// </summary>
	string VratiFormatiranoVreme ()
	{
		string vreme = string.Empty;
		vreme += meseci [System.DateTime.Now.Month - 1];
		vreme += " ";
		int brojUMesecu = System.DateTime.Now.Day;
		vreme += brojUMesecu.ToString ();
		bool drugaDesetica = brojUMesecu >= 11 && brojUMesecu <= 13;
		if (brojUMesecu % 10 == 1 && !drugaDesetica) {
			vreme += "st, ";
		} else if (brojUMesecu % 10 == 2 && !drugaDesetica) {
			vreme += "nd, ";
		} else if (brojUMesecu % 10 == 3 && !drugaDesetica) {
			vreme += "rd, ";
		} else {
			vreme += "th, ";
		}
		vreme += System.DateTime.Now.Year.ToString ();
		vreme += " @ ";
		vreme += System.DateTime.Now.ToLongTimeString ();
		return vreme;
	}
	/// <summary>
	/// The released button is the one stored at press time, not the one under the pointer.
	/// </summary>
	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit dodiraniObjekat2d;
		Ray rayDodir = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (rayDodir, out dodiraniObjekat2d, 30)) {
			return dodiraniObjekat2d.transform.name;
		} else
			return string.Empty;
	}
}
