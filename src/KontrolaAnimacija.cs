/*
 * Drives a character's Animator by writing an integer parameter taken from the niz_animacija
 * table, and also returns the character to a resting animation once each one ends. Public handlers
 * for taps and game events stop any pending Cekaj coroutine, pick a table index and call
 * PustiAnimacijuBre. That call hides the prop objects and, through PustiAnimaciju and
 * PustiPravuAnimaciju, sets zabranaKlika, writes the parameter, schedules Cekaj to call PustiIdle
 * after the entry's length, and schedules its sound. PustiIdle chooses the next resting animation
 * from the KontrolaEnergija static flags, the room flags and per-state counters that cycle through
 * variants, and it decides whether to show objekatZaSlushanje or a bubble. Coroutines are started
 * and stopped by string name, so renaming a coroutine method breaks every StopCoroutine call that
 * uses that name.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacija : MonoBehaviour {



	/// <summary>
	/// One table entry per animation index. brojka_animacije is the value written to the Animator,
	/// and duzina_animacije is the number of seconds before Cekaj returns to idle when
	/// vraca_se_u_idle is set. blokirajKlik is copied into zabranaKlika. istaAnimacijaVisePuta
	/// makes a repeat request for the same index restart the animation.
	/// </summary>
	[System.Serializable] public class Animacija {
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool istaAnimacijaVisePuta=true;
		public bool blokirajKlik=true;
		public bool vraca_se_u_idle=true;

	}

	/// <summary>
	/// Room flags. spavacaSoba switches PustiIdle to its second branch, where every state maps to
	/// index 56 or 57, and it also changes LevelUpAnim, AnimacijaKokteli, RadujeSeZbogManikira and
	/// PadanjePesleUdaracaUGlavu.
	/// </summary>
	public bool dnevnaSoba;
	public bool kuhinjaSoba;
	public bool kupatiloSoba;
	public bool spavacaSoba;
	/// <summary>
	/// Indexed directly by the numbers passed to PustiAnimacijuBre, the highest here being 77. Any
	/// index without an entry throws IndexOutOfRangeException inside the coroutine.
	/// </summary>
	public Animacija[] niz_animacija;

	public Animator avatarAnimatorKuce;

	public KontrolaZvuka pustiZvuk;

	public KontrolaBubbles bubblesKontrola;

	public Animator PropelerKapaAnim;
	 
	/// <summary>
	/// Name of the integer Animator parameter that selects the animation.
	/// </summary>
	private string imePromenljiveAnimatora="BrojAnimacije";

	private bool pustiPrviAnimZaGutanje=true;

	private int PrvaAnimacijaIgranje=52;
	private int pocetniIndexAnim=56;

	private int brojAnim;
	private int brojAnimIgranje;

	/// <summary>
	/// PustiIdle counts its own calls with these counters, one per state. When a counter reaches
	/// that state's threshold, a variant plays and the counter is reset. brojIdleSlusanje is shared
	/// by several states and decides when the listening object or a bubble appears.
	/// </summary>
	private int brojIdleBolestan=0;
	private int brojIdleStandardan=0;
	private int brojIdlePiski=0;
	private int brojIdleGladan=0;
	private int brojIdleUmoran=0;
	private int brojIdleSlusanje=0;
	/// <summary>
	/// Last index requested. PustiAnimaciju compares the next request against it to detect a
	/// repeat.
	/// </summary>
	private int trenutnaAnimacija=0;

	private int brojIdlePrljaviZubi = 0;

	public static bool RadujeSeZbogPromeneDekora=false;
	public static bool PromenioOutfit=false;
	public static bool BioUManikir=false;

	/// <summary>
	/// While true, PustiIdle neither shows objekatZaSlushanje nor gates its bubbles open. PustiIdle
	/// clears the flag at its end, so a block affects only the next idle call. OdblokirajSlusanje
	/// also clears it after 0.2 s.
	/// </summary>
	private bool blokirajSlusanje=false;

	public GameObject viljuska;
	public GameObject noz;
	public GameObject toplomer;
	public GameObject pistolj;
	public GameObject meda;

	/// <summary>
	/// Carries the sound delay from PustiPravuAnimaciju into PustiZvukSaKashnjenjem, because
	/// StartCoroutine by name passes only one argument: the sound number.
	/// </summary>
	private float kashnjenje=0;
	public GameObject objekatZaSlushanje;

	public GameObject nebulaEfekat;
	public GameObject glavnaKamera;
	public GameObject hudKamera;
	public GameObject kokteli;
	public GameObject plato;

	/// <summary>
	/// When true, PustiIdle skips all state logic and always plays index 0.
	/// </summary>
	public bool samoObicanIdle=false;
	/// <summary>
	/// Its activeInHierarchy gates sounds, bubbles and the listening object.
	/// </summary>
	public GameObject trideSve;

	/// <summary>
	/// brojUdaracaGlava counts head taps inside a 5 s window that VratiBrojUdarca ends. glava
	/// alternates the fall animations 2 and 3. ukupanBrojUdaracaUGlavu makes every 4th accepted
	/// head tap call Lajanje.
	/// </summary>
	private int brojUdaracaGlava = 0;
	private int glava = 0;
	private int ukupanBrojUdaracaUGlavu=0;


	private Komunikacija kom;

	/// <summary>
	/// Static, so other classes can read it. Set from the entry's blokirajKlik and cleared by
	/// Cekaj. While true, the tap handlers ignore taps.
	/// </summary>
	public static bool zabranaKlika = false;

	/// <summary>
	/// kom stays null when no object named Komunikacija exists, and analytics logging is then
	/// skipped. The static zabranaKlika is reset here because a static value outlives the scene
	/// that set it.
	/// </summary>
	void Start(){

		if (GameObject.Find("Komunikacija") != null) {
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		zabranaKlika = false;
	}

	public GameObject senkaNormalna;
	public GameObject senkaPada;

	float vremePocetkaMazenja=0;

	/// <summary>
	/// Cycles 0, 1, 2 in PustiRandomLjubavnuAnimaciju.
	/// </summary>
	int indexAnimLubavna=0;
	private int stomak=0;
	private int levaRuka = 0;
	private int desnaRuka = 0;

	/// <summary>
	/// Hides every prop so that each new animation starts without one. Handlers that need a prop
	/// (toplomer, viljuska, noz, meda, pistolj) enable it again after this call returns.
	/// </summary>
	public void PustiAnimacijuBre(int anim) {
		if (viljuska != null) {
			viljuska.SetActive(false);
		}

		if (noz != null) {
			noz.SetActive(false);
		}

		if (toplomer != null) {
			toplomer.SetActive(false);
		}

		if (pistolj != null) {
			pistolj.SetActive(false);
		}

		if (meda != null) {
			meda.SetActive(false);
		}
		StartCoroutine ("PustiAnimaciju", anim);
	}

	/// <summary>
	/// The check reads the entry for trenutnaAnimacija, which equals anim here. The parameter is
	/// dropped to 0 for two frames so the Animator sees a change before the same value is written
	/// again. Example: two right-ear taps write 6, then 0, then 6. Since trenutnaAnimacija starts
	/// at 0, a first request for index 0 also takes this path if its flag is set.
	/// </summary>
	IEnumerator PustiAnimaciju(int anim) {
		if (anim == trenutnaAnimacija && niz_animacija [trenutnaAnimacija].istaAnimacijaVisePuta) {
			avatarAnimatorKuce.SetInteger (imePromenljiveAnimatora, 0);
			yield return new WaitForEndOfFrame ();
			yield return new WaitForEndOfFrame ();
		}
		trenutnaAnimacija = anim;
		PustiPravuAnimaciju (anim);
	}

	/// <summary>
	/// No Cekaj is stopped here; each caller stops the old one first. An entry with vraca_se_u_idle
	/// false holds its animation until the next request. The pending sound of the previous
	/// animation is always cancelled, even when the new entry has no sound.
	/// </summary>
	void PustiPravuAnimaciju(int anim) {

		zabranaKlika = niz_animacija [anim].blokirajKlik;
		avatarAnimatorKuce.SetInteger (imePromenljiveAnimatora, niz_animacija [anim].brojka_animacije);


		if (niz_animacija [anim].vraca_se_u_idle) {
			StartCoroutine ("Cekaj", niz_animacija [anim].duzina_animacije);
		}
		StopCoroutine ("PustiZvukSaKashnjenjem");
		if (niz_animacija [anim].ima_zvuk) {
			kashnjenje = niz_animacija [anim].kashnjenje_zvuka;
			StartCoroutine ("PustiZvukSaKashnjenjem", niz_animacija [anim].broj_zvuka);	
		}
	}

	/// <summary>
	/// brojIdleBolestan is not reset here, so the sick-state cycle survives these resets.
	/// </summary>
	void ResetujIdleBrojace(){
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
	}

	public void UgasiSlushanje(){
		objekatZaSlushanje.SetActive (false);
	}

	/// <summary>
	/// Makes the next PustiIdle skip the listening object and the bubbles gated by
	/// blokirajSlusanje, and it restarts the idle variant cycles.
	/// </summary>
	public void BlokirajSlusanjeZbogZvuka(){
		blokirajSlusanje = true;
		ResetujIdleBrojace ();
	}

	public void AnimacijaHipnoza(){
		PustiAnimacijuBre (76);
		StartCoroutine ("Hipnoza");
	}

	/// <summary>
	/// Timeline: after 2 s the HUD camera is hidden and the main camera starts moving. The nebula
	/// appears 1 s later and stays for 4 s, after which the HUD is shown again, for a total of 7 s.
	/// moveToEyes is not cleared here.
	/// </summary>
	IEnumerator Hipnoza(){
		yield return new WaitForSeconds (2f);
		if (hudKamera != null) {
			hudKamera.SetActive (false);
		}

		glavnaKamera.GetComponent<MoveHipnotised> ().moveToEyes = true;
		yield return new WaitForSeconds (1f);
		nebulaEfekat.SetActive (true);
		yield return new WaitForSeconds (4f);

		if (hudKamera != null) {
			hudKamera.SetActive (true);
		}
	
		nebulaEfekat.SetActive (false);
		glavnaKamera.SetActive (true);

	}

	/// <summary>
	/// Outside the sleeping room, ZaustaviCekanje(1) stops the pending return to idle and blocks
	/// listening for 0.2 s. Restarting Kokteli by name keeps repeated calls from overlapping. In
	/// the sleeping room only an idle is played.
	/// </summary>
	public void AnimacijaKokteli(int potion){
		if (spavacaSoba == false) {	
			ZaustaviCekanje(1);
			StopCoroutine ("Kokteli");
			StartCoroutine ("Kokteli",potion);
		} else {
			PustiIdle ("popioPotionSpavaca");
		}


	}

	/// <summary>
	/// The glass and tray appear 0.66 s into animation 77 and are hidden 6 s later, before the idle
	/// is requested. The potion argument selects the glass type through SetTypeOfGlass.
	/// </summary>
	IEnumerator Kokteli(int potion){
		yield return new WaitForEndOfFrame ();
		PustiAnimacijuBre (77);
		yield return new WaitForSeconds (0.66f);
		kokteli.SetActive (true);
		kokteli.GetComponent<SetTypeOfGlass> ().SetType (potion);
		plato.SetActive (true);
		yield return new WaitForSeconds (6f);
		plato.SetActive (false);
		kokteli.SetActive (false);
		PustiIdle ("kokteli");
	}

	/// <summary>
	/// A nonzero arg stops Cekaj a second time 0.05 s later, which catches one started meanwhile by
	/// the animation that follows. Listening is blocked in every case until OdblokirajSlusanje
	/// runs.
	/// </summary>
	public void ZaustaviCekanje(int arg){
		blokirajSlusanje = true;
		StopCoroutine ("Cekaj");
		if (arg != 0) {
			StartCoroutine ("ZaustaviAnimacijeCekanja");
		}
		StartCoroutine ("OdblokirajSlusanje");
	}

	IEnumerator ZaustaviAnimacijeCekanja(){
		yield return new WaitForSeconds (0.05f);
		StopCoroutine ("Cekaj");
	}

	IEnumerator OdblokirajSlusanje(){
		yield return new WaitForSeconds (0.2f);
		blokirajSlusanje = false;
	}

	/// <summary>
	/// StopCoroutine("Cekaj") stops every running Cekaj on this behaviour. Each play path starts a
	/// new one, which is why handlers stop the old one before playing, so that an earlier timer
	/// cannot cut the new animation short.
	/// </summary>
	IEnumerator Cekaj(float duzina) {
		yield return new WaitForSeconds (duzina);
		zabranaKlika = false;
		PustiIdle ("cekaj");
	}

	/// <summary>
	/// The delay is read once and then zeroed. The sound plays only if trideSve is active when the
	/// delay ends.
	/// </summary>
	IEnumerator PustiZvukSaKashnjenjem(int zvuk){
		yield return new WaitForSeconds (kashnjenje);
		kashnjenje = 0;
		if (trideSve.activeInHierarchy) {
			pustiZvuk.PustiZvuk (zvuk);
		}
	}
		
	/// <summary>
	/// odakle names the caller. PrekinuoTus, zavrsioMazenje, PratioGlavom and PratioIgracku reset
	/// the cycles; gasenjeDijaloga blocks listening; izslushanje and everyPlayRecord never show the
	/// listening object; promenaSobe picks the entry animation when no need is active. States are
	/// tried in a fixed priority: bolestanJe, pishkiMuSe, gladanJe, prljaviZubi, umoranJe,
	/// smorenJe, then promenaSobe, then standard.
	/// </summary>
	public void PustiIdle(string odakle) {

		// This early return plays index 0 without touching the counters or clearing
		// blokirajSlusanje.
		if (samoObicanIdle == true) {
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (0);
			return;

		}
		if (viljuska != null) {
			viljuska.SetActive (false);
		}

		if (noz != null) {
			noz.SetActive (false);
		}

		if (toplomer != null) {
			toplomer.SetActive (false);
		}

		// The listening object is hidden before a branch is chosen, and only a branch's own
		// conditions turn it back on.
		if (objekatZaSlushanje != null) {
			objekatZaSlushanje.SetActive (false);
		}

		if (odakle == "PrekinuoTus") {
			ResetujIdleBrojace ();


		} else if (odakle == "zavrsioMazenje") {
			ResetujIdleBrojace ();

		} else if (odakle == "PratioGlavom") {
			ResetujIdleBrojace ();

		} else if (odakle == "PratioIgracku") {
			ResetujIdleBrojace ();

		} else if (odakle == "gasenjeDijaloga") {
			blokirajSlusanje = true;

		}

		// Every branch below ends by advancing its counter, even on the call that reset it. The
		// cycle after the first one is therefore one call shorter.
		if (!spavacaSoba) {
			if (KontrolaEnergija.bolestanJe) {
				objekatZaSlushanje.SetActive (false);
				// The counter is checked before it is incremented. From 0: calls 1 to 3 play 34
				// with the thermometer, and call 4 plays 28 and sets the counter back to 1. After
				// that the pattern is 34, 34, 28.
				if (brojIdleBolestan >= 3) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (28);
					brojIdleBolestan = 0;
				} else {
					Debug.Log ("Bolestan je Idle ");
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (34);
					brojIdleSlusanje++;

					// When brojIdleSlusanje is even, bubble 7 wins over the listening object;
					// otherwise the listening object is shown if every other condition holds.
					if (brojIdleSlusanje % 2 == 0 && trideSve.activeInHierarchy && blokirajSlusanje==false) {
						bubblesKontrola.UpaliBubble (7);
					} else if (SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
					if (toplomer != null) {
						toplomer.SetActive (true);
					}
				}

				brojIdleBolestan++;
				Debug.Log ("zove idle bolestan " + brojIdleBolestan);


			} else if (KontrolaEnergija.pishkiMuSe) {
				objekatZaSlushanje.SetActive (false);
				// From 0 the sequence is 26, 26, 27, 26, then 26 with bubble 11 on the fifth call,
				// when sound 2 is stopped and the counter goes to 0 and then 1. Later cycles are
				// 26, 27, 26, then 26 with the bubble.
				if (brojIdlePiski == 2) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (27);

				} else if (brojIdlePiski == 4) {
					pustiZvuk.ZaustaviJedanZvuk(2);

					if (trideSve.activeInHierarchy) {
						bubblesKontrola.UpaliBubble (11);
					}

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (26);
					brojIdlePiski = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (26);
				}

				brojIdlePiski++;


			} else if (KontrolaEnergija.gladanJe) {
				objekatZaSlushanje.SetActive (false);
				// Count 2 plays 24 and count 4 plays 25 with the fork and knife. Any other count,
				// including 3, plays 23 and advances brojIdleSlusanje. Because GameObject.Find
				// returns only active objects, the object with exactly this name must be active.
				if (brojIdleGladan == 2) {
					StopCoroutine ("Cekaj");
					GameObject.Find ("13.GladnaExt(24 i 25)").SendMessage ("Podesi", "24");
					PustiAnimacijuBre (24);
				} else if (brojIdleGladan == 4) {
					GameObject.Find ("13.GladnaExt(24 i 25)").SendMessage ("Podesi", "25");
					brojIdleGladan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (25);
					if (viljuska != null) {
						viljuska.SetActive (true);
					}
					if (noz != null) {
						noz.SetActive (true);
					}
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (23);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}

				brojIdleGladan++;
				Debug.Log ("zove idle gladan " + brojIdleGladan);



			} else if (KontrolaEnergija.prljaviZubi) {
				objekatZaSlushanje.SetActive (false);
				Debug.Log ("zove idle prljavi zubi " + brojIdlePrljaviZubi);
				// From 0, five plain idles (index 0) come before 48 with bubble 5; after the reset
				// it takes four.
				if (brojIdlePrljaviZubi == 5) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (48);
					brojIdlePrljaviZubi = 0;

					if (trideSve.activeInHierarchy && blokirajSlusanje==false) {
						bubblesKontrola.UpaliBubble (5);
					}

				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (0);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdlePrljaviZubi++;

			} else if (KontrolaEnergija.umoranJe) {
				objekatZaSlushanje.SetActive (false);
				Debug.Log ("zove idle umoran " + brojIdleUmoran);
				// From 0 there are four plays of 21 before 22, and then three per cycle.
				if (brojIdleUmoran == 4) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (22);
					Debug.Log ("zove idle umoran 1");
					brojIdleUmoran = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (21);
					Debug.Log ("zove idle umoran 2");
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false &&  trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdleUmoran++;



			} else if (KontrolaEnergija.smorenJe) {
				// Every call plays 20. The listening object appears on multiples of 3 of
				// brojIdleSlusanje, and bubble 9 appears on multiples of 4 only in dnevnaSoba, so
				// at 12 both fire.
				objekatZaSlushanje.SetActive (false);
				Debug.Log ("zove idle smoren " + brojIdleSlusanje);
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (20);
				brojIdleSlusanje++;

				if (brojIdleSlusanje % 3 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
					objekatZaSlushanje.SetActive (true);
				}
				if (brojIdleSlusanje % 4 == 0 && trideSve.activeInHierarchy && blokirajSlusanje==false && dnevnaSoba) {
					bubblesKontrola.UpaliBubble (9);
				}


			} else if (odakle == "promenaSobe") {
				objekatZaSlushanje.SetActive (false);
				Debug.Log ("zove idle ako je energija puna pri promene sobe");
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (19);

			} else {
				objekatZaSlushanje.SetActive (false);
				// Ten plays of 0 come before 18 on the 11th call, then nine per cycle. Handlers
				// that zero brojIdleStandardan restart this count, so 18 needs uninterrupted
				// idles.
				if (brojIdleStandardan == 10) {
					brojIdleStandardan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (18);
				} else {

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (0);

					if (SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}

				brojIdleStandardan++;
				Debug.Log ("zove idle brojIdleSlusanje " + brojIdleSlusanje + blokirajSlusanje);
			}
		} else {
			if (KontrolaEnergija.bolestanJe) {
				objekatZaSlushanje.SetActive (false);
				if (brojIdleBolestan >= 3) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleBolestan = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && trideSve.activeInHierarchy && blokirajSlusanje==false) {
						bubblesKontrola.UpaliBubble (7);
					} else if (SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje==false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
					if (toplomer != null) {
						toplomer.SetActive (true);
					}
				}

				brojIdleBolestan++;


			} else if (KontrolaEnergija.pishkiMuSe) {
				objekatZaSlushanje.SetActive (false);
				if (brojIdlePiski == 2) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					bubblesKontrola.UpaliBubble (11);
				} else if (brojIdlePiski == 4) {
					pustiZvuk.ZaustaviJedanZvuk(2);

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdlePiski = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
				}

				brojIdlePiski++;


			} else if (KontrolaEnergija.gladanJe) {
				objekatZaSlushanje.SetActive (false);
				if (brojIdleGladan == 2) {
					if (trideSve.activeInHierarchy && blokirajSlusanje==false) {
						bubblesKontrola.UpaliBubble (0);
					}
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
				} else if (brojIdleGladan == 4) {
					brojIdleGladan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					if (viljuska != null) {
						viljuska.SetActive (true);
					}
					if (noz != null) {
						noz.SetActive (true);
					}
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje==false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}

				brojIdleGladan++;


			} else if (KontrolaEnergija.prljaviZubi) {
				objekatZaSlushanje.SetActive (false);

				if (brojIdlePrljaviZubi == 3) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdlePrljaviZubi = 0;

					if (trideSve.activeInHierarchy && blokirajSlusanje==false) {
						bubblesKontrola.UpaliBubble (5);
					}

				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdlePrljaviZubi++;

			} else if (KontrolaEnergija.umoranJe) {
				objekatZaSlushanje.SetActive (false);
				if (brojIdleUmoran == 2) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleUmoran = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (57);
					brojIdleSlusanje++;

					if (brojIdleSlusanje % 2 == 0 && SpavacaSoba.spavaAvatar == false &&  trideSve.activeInHierarchy && blokirajSlusanje == false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdleUmoran++;



			} else if (KontrolaEnergija.smorenJe) {
				objekatZaSlushanje.SetActive (false);
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (57);
				brojIdleSlusanje++;

				if (brojIdleSlusanje % 3 == 0 && SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje==false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
					objekatZaSlushanje.SetActive (true);
				}
				if (brojIdleSlusanje % 4 == 0 && trideSve.activeInHierarchy && blokirajSlusanje==false && dnevnaSoba) {
					bubblesKontrola.UpaliBubble (9);
				}


			} else if (odakle == "promenaSobe") {
				objekatZaSlushanje.SetActive (false);
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (56);

			} else {
				objekatZaSlushanje.SetActive (false);
				if (brojIdleStandardan == 10) {
					brojIdleStandardan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (56);
				} else {

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (56);
					if (SpavacaSoba.spavaAvatar == false && trideSve.activeInHierarchy && blokirajSlusanje==false && odakle!="izslushanje" && odakle != "everyPlayRecord" && Komunikacija.blokirajSlusanjeZbogVidea==false) {
						objekatZaSlushanje.SetActive (true);
					}
				}

				brojIdleStandardan++;
			}
		}

		// Clearing the flag here means a block set before this call, or by gasenjeDijaloga above,
		// applies to this one idle only.
		blokirajSlusanje = false;
	}

	/// <summary>
	/// The listening object is hidden and the cycles reset even when zabranaKlika rejects the tap.
	/// Of accepted taps, every 4th calls Lajanje and returns without counting toward a fall.
	/// Example with quick taps: 1 and 2 play index 1, 3 falls, 4 barks, and 5 plays 1.
	/// </summary>
	public void KlikNaGlavu() {

		objekatZaSlushanje.SetActive (false);
		ResetujIdleBrojace ();
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Animacije:emma_udarac_u_glavu");
		}
		if (zabranaKlika == false) {
			ukupanBrojUdaracaUGlavu++;
			if (ukupanBrojUdaracaUGlavu % 4 == 0) {
				ukupanBrojUdaracaUGlavu = 0;

				Lajanje ();

				return;
			}


			Debug.Log ("KlikNaGlavu");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			brojUdaracaGlava++;
			if (brojUdaracaGlava > 2) {
				brojUdaracaGlava = 0;
				PadanjePesleUdaracaUGlavu ();
			} else {
				PustiAnimacijuBre (1);
			}
			// Each accepted tap restarts the 5 s timer, so only a pause of 5 s clears the fall
			// count.
			CancelInvoke ("VratiBrojUdarca");
			Invoke ("VratiBrojUdarca", 5f);
		}
	}


	/// <summary>
	/// Unity passes false on resume; any pending timer is dropped and a fresh idle is chosen.
	/// </summary>
	void OnApplicationPause(bool arg){

		if (arg == false) {
			StopCoroutine ("Cekaj");
			objekatZaSlushanje.SetActive (false);
			PustiIdle ("naResume");
		}
	}

	/// <summary>
	/// Plays index 1, then the given index 0.5 s later. VratiBrojUdarca stops it by name.
	/// </summary>
	IEnumerator UdaracUGlavuDveAnim(int arg){
		
		PustiAnimacijuBre (1);
		yield return new WaitForSeconds (0.5f);
		PustiAnimacijuBre (arg);

	}

	private void VratiBrojUdarca(){
		StopCoroutine ("UdaracUGlavuDveAnim");
		Debug.Log ("vraca broj udaraca na 0");
		brojUdaracaGlava = 0;
	}

	/// <summary>
	/// The kitchen and the sleeping room replay index 1. Every other room alternates 2 and 3
	/// through glava, starting with 2.
	/// </summary>
	public void PadanjePesleUdaracaUGlavu(){
		StopCoroutine ("Cekaj");
		objekatZaSlushanje.SetActive (false);
		if (kuhinjaSoba) {
			PustiAnimacijuBre (1);

		} else if (kupatiloSoba) {
			if (glava == 0) {
				glava++;
				PustiAnimacijuBre (2);
			} else if (glava == 1) {
				glava = 0;
				PustiAnimacijuBre (3);
			}
		} else if (spavacaSoba) {
			PustiAnimacijuBre (1);
		} else if (Komunikacija.test) { 
			if (glava == 0) {
				glava++;
				PustiAnimacijuBre (2);
			} else if (glava == 1) {
				glava = 0;
				PustiAnimacijuBre (3);
			}

		} else {
			if (glava == 0) {
				glava++;
				Debug.Log ("pusti onesvesti se2");
				PustiAnimacijuBre (2);
			} else if (glava == 1) {
				glava = 0;
				Debug.Log ("pusti onesvesti se2");
				PustiAnimacijuBre (3);
			}
		}

	}

	/// <summary>
	/// This starts a loop: 16 plays, then after 5 s PustiMazenjeEx1 plays 17, and MazenjeExtended1
	/// returns to 16 after 1.74 s and schedules the next round. It runs until OtkaziExtended or
	/// ZavrshioGolicanje cancels both the Invoke and the coroutine.
	/// </summary>
	public void PoceoGolicanje(){

		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Animacije:emma_mazenje_po_stomaku");
		}
		vremePocetkaMazenja = Time.time;
		StopCoroutine ("Cekaj");
		Debug.Log ("PoceoGolicanje");
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 5);
	}

	/// <summary>
	/// Ends the loop but leaves the current animation and starts no idle.
	/// </summary>
	public void OtkaziExtended(){
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
	}

	void PustiMazenjeEx1(){

		StopCoroutine ("Cekaj");

		Debug.Log ("Mazenje Extended");
		// Cancelling first keeps a duplicate Invoke from stacking a second round.
		CancelInvoke ("PustiMazenjeEx1");
		PustiAnimacijuBre (17);
		StartCoroutine ("MazenjeExtended1");

	}


	IEnumerator MazenjeExtended1(){
		StopCoroutine ("Cekaj");
		yield return new WaitForSeconds (1.74f);
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 5);
	}

	/// <summary>
	/// Stops the loop and sound 8, zeroes all counters including brojIdleBolestan, and blocks
	/// listening for the next idle. A long session plays 13 or 14 with equal odds, since
	/// Random.Range(0, 100) gives 0 to 99 and values below 50 pick 13.
	/// </summary>
	public void ZavrshioGolicanje(bool dugacko){

		StopCoroutine ("Cekaj");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		brojIdleStandardan = 0;
		pustiZvuk.ZaustaviJedanZvuk(8);

		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;

		BlokirajSlusanjeZbogZvuka ();
		UgasiSlushanje ();
		if (dugacko) {
			if (Random.Range (0, 100) < 50) {
				PustiAnimacijuBre (13);
			} else {
				PustiAnimacijuBre (14);

			}
		} else {
			PustiIdle ("zavrsioMazenje");
		}
	}


	/// <summary>
	/// Not random: it plays ILoveYou, Kiss and PraviSrce in turn, wrapping after three calls.
	/// </summary>
	public void PustiRandomLjubavnuAnimaciju() {
		if(indexAnimLubavna==0){
			ILoveYou ();
		}else if(indexAnimLubavna==1){
			Kiss();
		}else if(indexAnimLubavna==2){
			PraviSrce();
		}
		indexAnimLubavna = (indexAnimLubavna + 1) % 3;

	}

	public void KlikNaStomak() {
		if (zabranaKlika == false) {
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_udarac_u_stomak");
			}
			Debug.Log ("KlikNaStomak");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (33);
		}
	}


	public void KlikNaLevoUvo() {
		if (zabranaKlika == false) {
			Debug.Log ("KilikNaLevoUvo");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (7);
		}
	}
	public void KlikNaDesnoUvo() {
		if (zabranaKlika == false) {
			Debug.Log ("KlikNaDesnoUvo");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (6);
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so 500 of the 1000 values 0 to 999 return true,
	/// giving 50%.
	/// </summary>
	bool VratiRandomTrueIliFalse(){
		if (Random.Range (0, 1000) < 500) {
			return true;
		}
		return false;
	}

	public void KlikNaLevuNogu() {
		if (zabranaKlika == false) {
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_tap_po_nozi");
			}
			Debug.Log ("KlikNaLevuNogu");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			if (VratiRandomTrueIliFalse ()) {
				PustiAnimacijuBre (12);
			} else {
				PustiAnimacijuBre (54);
			}

		}
	}
	public void KlikNaDesnuNogu() {
		if (zabranaKlika == false) {
			if (kom != null) {
				kom.LogujFlurryDogadjaj ("Animacije:emma_tap_po_nozi");
			}
			Debug.Log ("KlikNaDesnuNogu");
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			if (VratiRandomTrueIliFalse ()) {
				PustiAnimacijuBre (10);
			} else {
				PustiAnimacijuBre (54);
			}
		}
	}
	/// <summary>
	/// The one-shot handlers from here on stop Cekaj first, so the previous animation's timer
	/// cannot interrupt the new one, and they zero brojIdleStandardan so the standard idle cycle
	/// restarts.
	/// </summary>
	public void NeceViseDajede() {
		Debug.Log ("NeceViseDajede");
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (36);
		brojIdleStandardan = 0;
	}

	public void JedeKrace() {
		Debug.Log ("JedeKrace");
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (38);
		brojIdleStandardan = 0;
	}

	public void Pisanje() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (29);
		brojIdleStandardan = 0;
	}

	public void OlaksaoSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (32);
		brojIdleStandardan = 0;
	}

	public void Kaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (39);
		brojIdleStandardan = 0;
	}

	public void KlikNaDesnuNoguDokKaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (30);
		brojIdleStandardan = 0;
	}

	public void KlikNaLevuNoguDokKaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (31);
		brojIdleStandardan = 0;

	}

	public void TrljaSapunom() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (40);
		brojIdleStandardan = 0;
	}

	public void TusiraSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (41);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// PustiIdle runs before these resets. It resets the gladan count itself, but it still reads
	/// the old brojIdleBolestan, which is zeroed only afterward.
	/// </summary>
	public void KadSeOkupa() {
		StopCoroutine ("Cekaj");
		PustiIdle ("PrekinuoTus");
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdleBolestan = 0;
	}

	/// <summary>
	/// The bear is enabled after PustiAnimacijuBre has hidden it.
	/// </summary>
	public void UhvatiMeduKadaSePriblizi(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (42);
		brojIdleStandardan = 0;
		if (meda != null) {
			meda.SetActive (true);
		}
	}

	public void SkaciNaTopPoziciji(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (65);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// Only the timer is stopped; the current animation stays until the next request.
	/// </summary>
	public void ZavrsioSkokNaTopPoziciji(){
		StopCoroutine ("Cekaj");
	}

	public void NaspavaoSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (43);
		brojIdleStandardan = 0;
	}

	public void NijeSeNaspavao() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (44);
		brojIdleStandardan = 0;
	}

	public void SpavaLoop() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (45);
		brojIdleStandardan = 0;
	}

	public void PripremaSpavanja() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (46);
		brojIdleStandardan = 0;
	}

	public void PrekidSpavanja() {
		StopCoroutine ("Cekaj");

		PustiAnimacijuBre (47);
		brojIdleStandardan = 0;
	} 

	public void PustiMiddleAnim(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (55);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// The PlayerPrefs key toggles 62 and 72 on successive calls, and the toggle carries across
	/// sessions. The block set at the end follows PustiIdle in the sleeping room, so it applies to
	/// the next idle call instead.
	/// </summary>
	public void LevelUpAnim(){
		StopCoroutine ("Cekaj");

		if (!spavacaSoba) {
			if (PlayerPrefs.HasKey ("PustiPrvuLevelUpAnim")) {
				PlayerPrefs.DeleteKey ("PustiPrvuLevelUpAnim");
				PustiAnimacijuBre (72);
			} else {
				PlayerPrefs.SetString ("PustiPrvuLevelUpAnim", "aaa");
				PustiAnimacijuBre (62);
			}
		} else {
			PustiIdle ("spavacaLevelUp");
		}

		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		blokirajSlusanje = true;
	}

	public void MenjaStajling(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (63);
		brojIdleStandardan = 0;
	}
	public void SamGasiSvetlo(){
		
	}

	/// <summary>
	/// Uses the same index, 65, as SkaciNaTopPoziciji.
	/// </summary>
	public void RadujeSeZbogManikira(){
		if (!spavacaSoba) {
			Debug.Log ("RadujeSeZbogManikira");
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (65);
			brojIdleStandardan = 0;
			blokirajSlusanje = true;
		} else {
			PustiIdle ("aaaa");
		}

	}

	public void RadujeSeZbogPromeneDekoraAnim(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (68);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
	}

	public void PromenioOutfitAnim(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (59);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
	}

	public void ILoveYou() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (13);
		brojIdleStandardan = 0;
	}

	public void Kiss() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (14);
		brojIdleStandardan = 0;
	}

	public void PraviSrce() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (73);
		brojIdleStandardan = 0;
	}

	public void Lajanje() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (8);
		brojIdleStandardan = 0;
	}

	public void HvatanjeMede() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (49);
		brojIdleStandardan = 0;
	}

	public void ReakcijaNakonGutanja() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (58);
		brojIdleStandardan = 0;
	}
	public void ReakcijaNakonZvakanja() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (58);
		brojIdleStandardan = 0;
	}

	public void KlikNaRepLevo() {
		StopCoroutine ("Cekaj");
		if (VratiRandomTrueIliFalse ()) {
			PustiAnimacijuBre (5);
		} else {
			PustiAnimacijuBre (74);
		}
		brojIdleStandardan = 0;
	}
	public void SpecijalkaRep() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (74);
		brojIdleStandardan = 0;
	}
	public void KlikNaRepDesno() {
		StopCoroutine ("Cekaj");

		if (VratiRandomTrueIliFalse()) {
			PustiAnimacijuBre (5);
		} else {
			PustiAnimacijuBre (74);
		}
		brojIdleStandardan = 0;
	}

	public void TakeASelfie() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (9);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// StartPlayback here and StopPlayback in CekajPaPustiIdlePosleSelfieModa bracket selfie mode.
	/// The object named 0.DnevnaSoba2D must be active to receive StartSelfieCam.
	/// </summary>
	public void ZakociUSelfieMod(){
		Debug.Log ("Pozvao zakoci u selfie mod");
		avatarAnimatorKuce.StartPlayback();
		Debug.Log ("Pozvao funkciju stop playback animatora");
		GameObject.Find ("0.DnevnaSoba2D").SendMessage ("StartSelfieCam");
	}

	public void VratiSeIzSelfieModa(){
		StartCoroutine ("CekajPaPustiIdlePosleSelfieModa");
	}

	/// <summary>
	/// The Animator leaves playback first, and the idle is requested 2 s later.
	/// </summary>
	IEnumerator CekajPaPustiIdlePosleSelfieModa(){
		avatarAnimatorKuce.StopPlayback ();
		yield return new WaitForSeconds (2f);
		PustiIdle ("Vraca se iz selfieModa");
	}

	public void PaliMeduNakonHvatanja(){
	}



	/// <summary>
	/// The pistol is enabled after PustiAnimacijuBre has hidden it.
	/// </summary>
	public void FunnyHeadPunch(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (69);
		brojIdleStandardan = 0;
		if (pistolj != null) {
			pistolj.SetActive (true);
		}
	}

	public void PokreniLoopGilickanjePercetom(){
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (70);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// Triples the hat Animator speed for 2 s. A second call within that time starts another timer,
	/// and whichever timer ends first restores speed 1.
	/// </summary>
	public void PropelerKapaAnimacija(){
		PropelerKapaAnim.speed = 3;
		StartCoroutine ("VratiBrzinu");
	}
	IEnumerator VratiBrzinu(){
		yield return new WaitForSeconds(2f);
		PropelerKapaAnim.speed = 1;
	}
}
