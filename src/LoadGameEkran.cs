/*
 * Shows a list of saved-progress slots and turns taps on them into load requests. On enable it
 * reads the slot count stored in PlayerPrefs and fills each slot's text fields from per-slot keys.
 * Update treats a mouse press either as a vertical drag of the slot list or, if it is released
 * quickly on the same collider, as a click. A slot click only records the slot number and
 * activates LoadDijalog; the parameterless UcitajProgress later sends that stored number to the
 * "SaveGame" object.
 */
using UnityEngine;

public class LoadGameEkran : MonoBehaviour
{
	public Camera HudCamera;

	/// <summary>
	/// Collider name hit at mouse-down; the collider hit on release must match it for a click to
	/// count.
	/// </summary>
	private string rez2dKamera;
	
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaDole = 0;
	/// <summary>
	/// Vertical limits, in local units, for the slider holder while it is dragged.
	/// </summary>
	private float granicaGore = 9;
	private Vector3 pocetnaMis;
	private string pom = string.Empty;

	private float vremeKlika;

	public GameObject[] Slotovi;
	public TextMesh[] imenaUredjaja;
	public TextMesh[] level;
	public TextMesh[] brojKoina;
	public TextMesh[] vreme;

	/// <summary>
	/// Set when five or fewer slots exist, so the list cannot be dragged.
	/// </summary>
	private bool blokirajSlajder = false;

	/// <summary>
	/// Slot number chosen by the last slot click, held until UcitajProgress() sends it.
	/// </summary>
	private int pommmm;
	public GameObject LoadDijalog;
	void OnEnable()
	{
		int n = PlayerPrefs.GetInt ("brojSacuvanihProgresa");
		// Each pass fills the texts of slot i. The last pass, where i equals n, leaves exactly the
		// first n slots active. The i=0 pass only hides every slot.
		for (int i = 0; i <= n; i++) {
			PodesiSlotove(i);
		}
	}
	/// <summary>
	/// brojSlotova is both the number of slots to show and the 1-based slot whose texts are read.
	/// For example, 3 shows slots 0–2 and fills the fields at array index 2 from keys ending in
	/// "3".
	/// </summary>
	public void PodesiSlotove(int brojSlotova)
	{
		for (int i = 0; i < Slotovi.Length; i++) {
			if(i<brojSlotova)
				Slotovi[i].SetActive(true);
			else Slotovi[i].SetActive(false);			
		}
		if(brojSlotova<=5) blokirajSlajder = true;
		else blokirajSlajder = false;
		if (brojSlotova > 0) 
		{
			PodesiImenaUredjaja("ime",brojSlotova,PlayerPrefs.GetString("imeUredjaja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("vreme",brojSlotova,PlayerPrefs.GetString("VremeCuvanja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("leveli",brojSlotova,PlayerPrefs.GetString("TrenutniLevelZaLoadSave"+brojSlotova.ToString()));
			PodesiImenaUredjaja("koini",brojSlotova,PlayerPrefs.GetString("brojKoinaZaLoadSave"+brojSlotova.ToString()));
		}
	}
	public void PodesiImenaUredjaja(string staPodesavam,int redBroj,string vrednost)
	{
		Debug.Log (staPodesavam+" "+redBroj+" "+vrednost);
		// redBroj is 1-based, so the arrays are indexed at redBroj-1; an unknown field name
		// changes nothing.
		if (staPodesavam == "ime")
			imenaUredjaja [redBroj-1].text = vrednost;
		else if (staPodesavam == "leveli")
			level [redBroj-1].text = vrednost;
		else if(staPodesavam=="koini")
			brojKoina [redBroj-1].text = vrednost;
		else if(staPodesavam=="vreme")
			vreme [redBroj-1].text = vrednost;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);	
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;			
			AnimacijaDugmeta(rez2dKamera,0);
		} else if (Input.GetMouseButton (0) && !blokirajSlajder) {
			float pomocni = HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;
			float novaPoz  = pocetnaSlider.y+pomocni;
			float brzinaPom = Mathf.Clamp(novaPoz,granicaDole,granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x,brzinaPom,sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp (0)) {
			string slika2d = RaycastFunct2DCamera (Input.mousePosition);			
			// A click needs the same collider under press and release and less than 0.15 s between
			// them, so drags do not trigger buttons.
			if(rez2dKamera == slika2d && (Time.time-vremeKlika) < 0.15f)
			{
				KlikNa2DObjekat(slika2d);
			}
			// Runs on every release, so the pressed animation is cleared even when no click is
			// raised.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "xAboutDugme") {
			kojiZvuk.PustiZvuk(0);
			kontrolaProtoka.UpaliSettings();
		}
		else if (imeObjekta == "Dugme1"){
			Debug.Log(imeObjekta);
			UcitajProgress(1);
		}
		else if (imeObjekta == "Dugme2"){
			Debug.Log(imeObjekta);
			UcitajProgress(2);
		}
		else if (imeObjekta == "Dugme3"){
			Debug.Log(imeObjekta);
			UcitajProgress(3);
		}
		else if (imeObjekta == "Dugme4"){
			Debug.Log(imeObjekta);
			UcitajProgress(4);
		}
		else if (imeObjekta == "Dugme5"){
			Debug.Log(imeObjekta);
			UcitajProgress(5);
		}
		else if (imeObjekta == "Dugme6"){
			Debug.Log(imeObjekta);
			UcitajProgress(6);
		}
		else if (imeObjekta == "Dugme7"){
			Debug.Log(imeObjekta);
			UcitajProgress(7);
		}
		else if (imeObjekta == "Dugme8"){
			Debug.Log(imeObjekta);
			UcitajProgress(8);
		}
		else if (imeObjekta == "Dugme9"){
			Debug.Log(imeObjekta);
			UcitajProgress(9);
		}
		else if (imeObjekta == "Dugme10"){
			Debug.Log(imeObjekta);
			UcitajProgress(10);
		}
	}

	private void UcitajProgress(int arg)
	{
		pommmm = arg;
		LoadDijalog.SetActive (true);
	}
	/// <summary>
	/// Relies on the int overload having run first; before any slot click the stored number is
	/// still 0.
	/// </summary>
	public void UcitajProgress()
	{
		if (GameObject.Find ("SaveGame") != null)
			GameObject.Find ("SaveGame").SendMessage ("LoadGame", pommmm);
	}

	private void AnimacijaDugmeta(string arg,int on)
	{
		// on == 0 presses the button and remembers its name. Any other value releases the
		// remembered name, so the release needs no name of its own.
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

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD camera ray, or an
	/// empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)	//funkcija koja raycastuje ka 3d objektima
	{
		RaycastHit hit;
		// Construct a ray from the current mouse coordinates
		Ray ray = HudCamera.ScreenPointToRay (tach+Vector3.forward*(4.71f));
		// Check if the ray hits any collider
		if (Physics.Raycast(ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
