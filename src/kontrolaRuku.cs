/*
 * Runs one match of the two-player touch game. Touches on the GoreKolider and DoleKolider
 * colliders play hand animations, and the first touch of each round starts a timed coroutine that
 * checks whether the other side also touched. That check ends the round in one of three ways:
 * roles swap, a penalty is given, or a point is scored. PodesiNaPocetak then clears the per-round
 * flags, turns the display if roles changed, and starts a free hit after three penalties. All
 * touches are ignored while cekajZaNoviPartiju is set, one side's touches are ignored while its
 * blokada flag is set, and ten points start Kraj.
 */
using UnityEngine;
using System.Collections;

public class kontrolaRuku : MonoBehaviour {

	private kontrolaZvukaRedHands holderZvuci;
	public GameObject FreeHitGore;
	public GameObject FreeHitDole;
	public GameObject[] UgasitiZaKraj;
	public GameObject KrajPobednikGore;
	public GameObject KrajPobednikDole;
	public GameObject KatanacGore;
	public GameObject KatanacDole;
	public GameObject[] dugmiciGoreDole;
	public GameObject shakeKontrola;
	public GameObject negPoenGore;
	public GameObject negPoenDole;
	public GameObject DugmeGore;
	public GameObject DugmeDole;
	public GameObject Pozadina;
	public GameObject rukaGore;
	public GameObject rukaDole;
	/// <summary>
	/// Static, so it is shared by every instance; Start clears it and Kraj sets it when a side
	/// reaches ten points.
	/// </summary>
	public static bool KrajIgre=false;
	public TextMesh pobedeGoretxt;
	public TextMesh pobedeGoreShadowtxt;
	public TextMesh pobedeDoletxt;
	public TextMesh pobedeDoleShadowtxt;
	public GameObject promasajDole;
	public GameObject promasajGore;
	private Komunikacija kom;
	/// <summary>
	/// Exactly one of these two is true after Start, and every path that changes one sets the other
	/// to the opposite value.
	/// </summary>
	private bool donjiIgracUdara;
	private bool gornjiIgracUdara;
	/// <summary>
	/// Set by every accepted touch on that side; the checking coroutine reads it after its wait,
	/// and PodesiNaPocetak clears both.
	/// </summary>
	private bool dugmePritisnutoDonjiIgrac;
	private bool dugmePritisnutoGornjiIgrac;
	/// <summary>
	/// While true, touches on that side's collider are ignored. It is set for the side that touched
	/// first and for the side locked out during a free hit.
	/// </summary>
	private bool blokadaDole;
	private bool blokadaGore;
	/// <summary>
	/// True from the moment a round is decided until the end of PodesiNaPocetak, which blocks all
	/// touches in between.
	/// </summary>
	private bool cekajZaNoviPartiju;
	/// <summary>
	/// Set only when roles swap; PodesiNaPocetak reads it to run the turning sequence and clears it
	/// there.
	/// </summary>
	private bool RotacijaPozadine;
	/// <summary>
	/// Penalty counts. At exactly 3, PodesiNaPocetak gives the opponent a free hit. A count goes
	/// back to 0 when the opponent scores or when roles swap.
	/// </summary>
	private int negativniPoeniDole;
	private int negativniPoeniGore;
	/// <summary>
	/// Passed to izborRuke; nothing in this class assigns them, so they keep their default of 0.
	/// </summary>
	private int kojarukaDole;
	private int kojarukaGore;
	void Start () {
		if(GameObject.Find("SVIZVUCIRedHads")!=null){holderZvuci=GameObject.Find("SVIZVUCIRedHads").GetComponent<kontrolaZvukaRedHands>();}
		if(GameObject.Find("Komunikacija")!=null){kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();}
		KrajIgre=false;
		// The integer overload of Random.Range excludes the upper bound. Values 0 to 4, five of
		// the ten, give Dole the first strike.
		int randomsansa=Random.Range(0,10);
		if(randomsansa<5)
		{
			donjiIgracUdara=true;
			gornjiIgracUdara=false;
			// Only the defender's penalty counter is shown, because penalties are only added to
			// the side that is not striking.
			negPoenDole.SetActive(false);
			negPoenGore.SetActive(true);
			// The background child is set to 0 or 180 degrees about z; PodesiNaPocetak animates
			// the same turn when roles swap.
			Pozadina.transform.GetChild(0).eulerAngles= new Vector3(0,0,0);
			
		}
		else
		{
			donjiIgracUdara=false;
			gornjiIgracUdara=true;
			negPoenDole.SetActive(true);
			negPoenGore.SetActive(false);
			Pozadina.transform.GetChild(0).eulerAngles= new Vector3(0,0,180);
		}
		

		// Hands and buttons are set up from the roles chosen above, so these calls must come after
		// them.
		OdaberiIPodesiRuke();
		PodesavanjeDugmica ("reset",false);
		rukaGore.GetComponent<izborRuke>().ResetujCrvenilo();
		rukaDole.GetComponent<izborRuke>().ResetujCrvenilo();
	}



	/// <summary>
	/// Gives each hand a mode code from the current roles: 1 and 2 when Dole strikes, 3 and 4 when
	/// Gore strikes. It is called at start and after each swap.
	/// </summary>
	void OdaberiIPodesiRuke()
	{
		if(donjiIgracUdara)
		{
			rukaGore.GetComponent<izborRuke>().OdaberiRuku(kojarukaGore,1);
			rukaDole.GetComponent<izborRuke>().OdaberiRuku(kojarukaDole,2);

		}
		else
		{
			rukaGore.GetComponent<izborRuke>().OdaberiRuku(kojarukaGore,3);
			rukaDole.GetComponent<izborRuke>().OdaberiRuku(kojarukaDole,4);

		}
		

	}
	void Update () {
		if(Input.touchCount>0)
		{
			// Each new touch is checked on its own, so both players can touch in the same frame.
			// In that case the lower touch index reaches Click first and counts as the round's
			// first touch.
			for(int i = 0; i<Input.touchCount; i++)
			{
				if(Input.touches[i].phase==TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit;
					// Only hits within 100 units count, and the collider name alone decides the
					// side.
					if ((Physics.Raycast(ray, out hit, 100f))) {
						if((hit.collider.name=="GoreKolider")&& !blokadaGore && !cekajZaNoviPartiju){
					    	// Click reacts only to the first touch of a round, while the pressed
					    	// flag set below records every accepted touch.
					    	Click(hit.collider.gameObject.name);
							if(gornjiIgracUdara){
					    	rukaGore.GetComponent<Animation>().Play("GR_Napad"); 
							holderZvuci.PustiZvuk(5);
							}
							else{
					    	rukaGore.GetComponent<Animation>().Play("GR_Odbrana");
							holderZvuci.PustiZvuk(5);
							}
							dugmePritisnutoGornjiIgrac=true;
						}
					    else if((hit.collider.name=="DoleKolider")&& !blokadaDole && !cekajZaNoviPartiju){
					    	Click(hit.collider.gameObject.name);
					    	if(donjiIgracUdara){
					    	rukaDole.GetComponent<Animation>().Play("DR_Napad");
							holderZvuci.PustiZvuk(5);
							}
							else
							{
								rukaDole.GetComponent<Animation>().Play("DR_Odbrana");
							holderZvuci.PustiZvuk(5);
							}
							dugmePritisnutoDonjiIgrac=true;
						}
					}  
				}
			}
		}
	}
	/// <summary>
	/// False while a round is open. The first accepted touch sets it and PodesiNaPocetak clears it,
	/// so each round starts only one checking coroutine.
	/// </summary>
	private bool kojePrvi=false;
	void Click(string arg)
	{
		if(!kojePrvi)
		{
			kojePrvi=true;
			if(arg=="GoreKolider")
			{
				// A Gore touch maps to Igra(2) and a Dole touch to Igra(1).
				Igra(2);
			}
			else if(arg=="DoleKolider")
			{
				Igra(1);
			}
		}
	}
	/// <summary>
	/// Starts the check on the other side. If the striker touched first, it locks its own side and
	/// waits a fifth of its attack clip (0.2 s for a 1 s clip), giving the defender that long to
	/// pull away. If the defender touched first, it locks the defender, unlocks the striker and
	/// waits a fixed 0.4 s for a strike.
	/// </summary>
	void Igra(int arg)
	{
		if(arg==1 && !ispitujeDole )
		{
			if(donjiIgracUdara)
			{
				blokadaDole=true;
				float broj=rukaDole.GetComponent<Animation>()["DR_Napad"].length;
				StartCoroutine("IspitajDaLijeGornjiIgracIgrao",(broj/5));
			}
			else
			{
				blokadaGore=false;
				blokadaDole=true;
				ispitujeGore=true;
				PodesavanjeDugmica ("dole",false);
				StartCoroutine("IspitajDaLijeGornjiIgracIgrao",(0.4f));

			}


		}
		else if(arg==2  && !ispitujeGore)
		{
			if(gornjiIgracUdara)
			{
				blokadaGore=true;
				float broj=rukaGore.GetComponent<Animation>()["GR_Napad"].length;
				StartCoroutine("IspitajDaLijeDonjiIgracIgrao",(broj/5));
			}
			else
			{
				blokadaDole=false;
				blokadaGore=true;
				ispitujeDole=true;
				PodesavanjeDugmica ("gore",false);
				StartCoroutine("IspitajDaLijeDonjiIgracIgrao",(0.4f));
			}


		}
		

	}
	private bool ispitujeDole=false;
	private bool ispitujeGore=false;
	/// <summary>
	/// Decides a round opened by a Gore touch, based on whether Dole touched during the wait. If
	/// Dole touched, roles swap. If Dole did not touch while Dole is the striker, Gore pulled away
	/// for nothing and gets a penalty. If Dole did not touch while Gore is the striker, the hit
	/// landed and Gore scores.
	/// </summary>
	IEnumerator IspitajDaLijeDonjiIgracIgrao(float arg)
	{
		yield return new WaitForSeconds(arg);
		
		if(dugmePritisnutoDonjiIgrac)
		{
			
			cekajZaNoviPartiju=true;
			RotacijaPozadine=true;
			Debug.Log("Menjaju se strane Udara gornji igrac "+donjiIgracUdara+gornjiIgracUdara);
			// A swap clears both penalty counts.
			negativniPoeniDole=0;
		 	negativniPoeniGore=0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);
			// The end-of-round animations start 0.4 s after the decision.
			yield return new WaitForSeconds(0.4f);
			rukaGore.GetComponent<Animation>().Play("GR_Kraj");
			rukaDole.GetComponent<Animation>().Play("DR_Kraj");
			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed=1;
			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed=1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			// PodesiNaPocetak waits for the length of GR_Kraj before resetting.
			float broj1=rukaGore.GetComponent<Animation>()["GR_Kraj"].length;
			// The miss marker goes on the side picked from the roles before the swap below;
			// PodesavanjeDugmica hides it again.
			if(gornjiIgracUdara)
			{
				promasajDole.SetActive(true);
			}
			else
			{
				promasajGore.SetActive(true);
			}
			if(gornjiIgracUdara)
			{
				donjiIgracUdara=true;
				gornjiIgracUdara=false;
			}
			else
			{
				donjiIgracUdara=false;
				gornjiIgracUdara=true;
			}
			
			StartCoroutine(PodesiNaPocetak(broj1));
			
			
			
		}
		else if(!dugmePritisnutoDonjiIgrac && donjiIgracUdara)
		{
			
			holderZvuci.PustiZvuk(7);
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			negativniPoeniGore+=1;
			float broj;
			// On the third penalty the hand is not sent back, and FreeUdaracGore later rewinds it;
			// the clip length is still used as the delay.
			if(negativniPoeniGore!=3)
			{
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe");
				broj=rukaGore.GetComponent<Animation>()["GR_VracaSe"].length;
			}
			else
			{
				broj=rukaGore.GetComponent<Animation>()["GR_VracaSe"].length;
			}
			Debug.Log("Negativan poen gornji igrac "+broj);
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			
			StartCoroutine(PodesiNaPocetak(broj));
			
		}
		else if(gornjiIgracUdara && !dugmePritisnutoDonjiIgrac)
		{	holderZvuci.PustiZvuk(4);
			// The loser's side is locked and its hand reddened. The new score is written to both
			// the text and its shadow.
			shakeKontrola.SetActive(true);
			blokadaDole=true;
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			rukaDole.GetComponent<izborRuke>().CrveniloDole(kojarukaDole);
			Debug.Log(" Pobednik je igrac gore");
			pobedeGore++;
			pobedeGoretxt.text=pobedeGore.ToString();
			pobedeGoreShadowtxt.text=pobedeGore.ToString();
				
			// The loser's penalty count is cleared, so a free hit that lands also resets the count
			// that caused it.
			negativniPoeniDole=0;
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);

			// Only exactly 10 ends the match. Kraj runs alongside the round reset below, which
			// still starts.
			if(pobedeGore==10)
			{
				StartCoroutine(Kraj("gore"));
			}
			PodesavanjeDugmica ("obagore",false);
			
			StartCoroutine(PodesiNaPocetak(0.5f));
		}
			

	}
	/// <summary>
	/// Mirror of IspitajDaLijeDonjiIgracIgrao for a round opened by a Dole touch. It reads Gore's
	/// pressed flag, gives penalties to Dole when Gore strikes, and gives points to Dole.
	/// </summary>
	IEnumerator IspitajDaLijeGornjiIgracIgrao(float arg)
	{
		yield return new WaitForSeconds(arg);
		
		
		if(dugmePritisnutoGornjiIgrac)
		{
			
			cekajZaNoviPartiju=true;
			RotacijaPozadine=true;
			Debug.Log("Menjaju se strane udara donji igrac "+donjiIgracUdara+gornjiIgracUdara );
			negativniPoeniDole=0;
		 	negativniPoeniGore=0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);
			yield return new WaitForSeconds(0.4f);
			rukaDole.GetComponent<Animation>().Play("DR_Kraj");
			rukaGore.GetComponent<Animation>().Play("GR_Kraj");
			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed=1;
			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed=1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			float broj1=rukaDole.GetComponent<Animation>()["DR_Kraj"].length;
			if(donjiIgracUdara)
			{
				promasajGore.SetActive(true);
			}
			else
			{
				promasajDole.SetActive(true);
			}
			if(donjiIgracUdara)
			{
				donjiIgracUdara=false;
				gornjiIgracUdara=true;
			}
			else
			{
				donjiIgracUdara=true;
				gornjiIgracUdara=false;
			}
			StartCoroutine(PodesiNaPocetak(broj1));
			
			
			
		}
		else if(!dugmePritisnutoGornjiIgrac && gornjiIgracUdara)
		{
			holderZvuci.PustiZvuk(7);
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			negativniPoeniDole+=1;
			float broj;
			if(negativniPoeniDole!=3)
			{
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe");
				broj=rukaDole.GetComponent<Animation>()["DR_VracaSe"].length;
			}
			else
			{
				broj=rukaDole.GetComponent<Animation>()["DR_VracaSe"].length;
			}
			Debug.Log("Negativan poen donji igrac "+broj);
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);
			
			StartCoroutine(PodesiNaPocetak(broj));
		}
		else if(!dugmePritisnutoGornjiIgrac && donjiIgracUdara)
		{
			
			holderZvuci.PustiZvuk(4);
			shakeKontrola.SetActive(true);
			blokadaGore=true;
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			rukaGore.GetComponent<izborRuke>().CrveniloGore(kojarukaGore);
			
			Debug.Log(" Pobednik je igrac dole");
			pobedeDole++;
			pobedeDoletxt.text=pobedeDole.ToString();
			pobedeDoleShadowtxt.text=pobedeDole.ToString();
				
			negativniPoeniGore=0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);

			if(pobedeDole==10)
			{
				StartCoroutine(Kraj("dole"));
			}
			PodesavanjeDugmica ("obadole",false);
			
			StartCoroutine(PodesiNaPocetak(0.5f));
		}
		
		
	}
	private int pobedeDole;
	private int pobedeGore;
	/// <summary>
	/// Ends every round after arg seconds. It clears the locks, banners and per-round flags, runs
	/// the turning sequence if roles swapped, reopens the round by clearing kojePrvi, then starts a
	/// free hit if a penalty count is 3. cekajZaNoviPartiju is cleared only at the very end, after
	/// all the waits.
	/// </summary>
	IEnumerator PodesiNaPocetak(float arg)
	{
		yield return new WaitForSeconds(arg);
		
		KatanacDole.SetActive(false);
		KatanacGore.SetActive(false);
		FreeHitDole.SetActive(false);
		FreeHitGore.SetActive(false);
		dugmePritisnutoDonjiIgrac=false;
		dugmePritisnutoGornjiIgrac=false;
		blokadaDole=false;
		blokadaGore=false;
		ispitujeDole=false;
		ispitujeGore=false;
		
		//rotacija
		if(RotacijaPozadine){
			RotacijaPozadine=false;
			// Hands are reassigned for the new roles before the background turns.
			OdaberiIPodesiRuke();
			if(donjiIgracUdara)
			{
				holderZvuci.PustiZvuk(11);
				// Playing the clip at speed -1 from normalizedTime 1 turns the background one way;
				// the branch below plays it forward to turn the other way.
				Pozadina.GetComponent<Animation>()["Pozadina"].speed=-1;
				Pozadina.GetComponent<Animation>()["Pozadina"].normalizedTime=1;
				Pozadina.GetComponent<Animation>().Play("Pozadina");
				yield return new WaitForSeconds(0.6f);
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");
				negPoenDole.SetActive(false);
				negPoenGore.SetActive(true);
			}
			else if(gornjiIgracUdara)
			{
				holderZvuci.PustiZvuk(11);
				Pozadina.GetComponent<Animation>()["Pozadina"].speed=1f;
				Pozadina.GetComponent<Animation>().Play("Pozadina");
				yield return new WaitForSeconds(0.6f);
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");
				negPoenDole.SetActive(true);
				negPoenGore.SetActive(false);
			}
			
			// With moze true, the button clips are also played backwards from their end. After a
			// swap, input reopens 0.6 + 0.5 = 1.1 s after the delay, against 0.1 s in the plain
			// case.
			PodesavanjeDugmica ("reset",true);
			yield return new WaitForSeconds(0.5f);
			kojePrvi=false;
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			PodesavanjeDugmica ("reset",false);
			kojePrvi=false;
		}
		// This check runs after kojePrvi has reopened the round; the free-hit coroutine locks both
		// sides at once for its banner.
		if(negativniPoeniGore==3)
		{
			blokadaGore=true;
			holderZvuci.PustiZvuk(9);
			PodesavanjeDugmica ("obadole",false);
			StartCoroutine("FreeUdaracGore");
		}
		if(negativniPoeniDole==3)
		{
			blokadaDole=true;
			holderZvuci.PustiZvuk(9);
			PodesavanjeDugmica ("obagore",false);
			StartCoroutine("FreeUdaracDole");
		}
		cekajZaNoviPartiju=false;
	}
	/// <summary>
	/// Free hit for Gore after Dole's third penalty, when Gore is the striker. Both sides are
	/// locked. After 0.3 s the FreeHitDole banner shows for 1.5 s, then Dole's defend clip is
	/// rewound, Dole's lock icon is shown and the shake object is enabled. Finally only Gore's side
	/// stays open, so Gore's next touch finds no Dole touch and scores.
	/// </summary>
	IEnumerator FreeUdaracDole()
	{
		blokadaDole=true;
		blokadaGore=true;
		yield return new WaitForSeconds(0.3f);
		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(false);
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].speed=-1;
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].normalizedTime=1;
		rukaDole.GetComponent<Animation>().Play("DR_Odbrana");
		
		KatanacDole.SetActive(true);
		holderZvuci.PustiZvuk(8);
		shakeKontrola.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		PodesavanjeDugmica ("dole",false);
		blokadaDole=true;
		blokadaGore=false;
		// Forward speed is restored so later defend animations play normally.
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].speed=1;
	}
	/// <summary>
	/// Mirror of FreeUdaracDole: a free hit for Dole after Gore's third penalty, leaving only
	/// Dole's side open.
	/// </summary>
	IEnumerator FreeUdaracGore()
	{
		blokadaDole=true;
		blokadaGore=true;
		yield return new WaitForSeconds(0.3f);
		FreeHitGore.SetActive(true);
		FreeHitDole.SetActive(false);
		yield return new WaitForSeconds(1.5f);
		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(false);
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].speed=-1;
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].normalizedTime=1;
		rukaGore.GetComponent<Animation>().Play("GR_Odbrana");
		
		
		KatanacGore.SetActive(true);
		holderZvuci.PustiZvuk(8);
		shakeKontrola.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		PodesavanjeDugmica ("gore",false);
		blokadaDole=false;
		blokadaGore=true;
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].speed=1;
	}
	/// <summary>
	/// Switches the eight dugmiciGoreDole objects to a pattern, so the array needs at least eight
	/// entries. The named modes use fixed patterns. "reset" picks its pattern from the current
	/// roles, so after a swap it must run only once the roles are updated. Both miss markers are
	/// hidden on every call.
	/// </summary>
	void PodesavanjeDugmica(string arg,bool moze)
	{
		promasajDole.SetActive(false);
		promasajGore.SetActive(false);
		if(arg=="obadole")
		{
			dugmiciGoreDole[0].SetActive(false);
			dugmiciGoreDole[1].SetActive(false);

			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);

			dugmiciGoreDole[4].SetActive(true);
			dugmiciGoreDole[5].SetActive(false);

			dugmiciGoreDole[6].SetActive(true);
			dugmiciGoreDole[7].SetActive(false);

			
		}
		else if(arg=="obagore")
		{
			dugmiciGoreDole[0].SetActive(false);
			dugmiciGoreDole[1].SetActive(true);

			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);

			dugmiciGoreDole[4].SetActive(false);
			dugmiciGoreDole[5].SetActive(false);

			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(true);
		}
		else if(arg=="dole")
		{
			dugmiciGoreDole[0].SetActive(false);
			dugmiciGoreDole[1].SetActive(true);

			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);

			dugmiciGoreDole[4].SetActive(false);
			dugmiciGoreDole[5].SetActive(true);

			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(false);
		}
		else if(arg=="gore")
		{
			dugmiciGoreDole[0].SetActive(false);
			dugmiciGoreDole[1].SetActive(false);

			dugmiciGoreDole[2].SetActive(true);
			dugmiciGoreDole[3].SetActive(false);

			dugmiciGoreDole[4].SetActive(true);
			dugmiciGoreDole[5].SetActive(false);

			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(false);
		}
		else if(arg=="reset")
		{
			
			
			if(donjiIgracUdara)
			{
				dugmiciGoreDole[0].SetActive(false);
				dugmiciGoreDole[1].SetActive(false);

				dugmiciGoreDole[2].SetActive(true);
				dugmiciGoreDole[3].SetActive(true);

				dugmiciGoreDole[4].SetActive(false);
				dugmiciGoreDole[5].SetActive(false);

				dugmiciGoreDole[6].SetActive(false);
				dugmiciGoreDole[7].SetActive(false);
			}
			else if(gornjiIgracUdara)
			{
				dugmiciGoreDole[0].SetActive(true);
				dugmiciGoreDole[1].SetActive(false);

				dugmiciGoreDole[2].SetActive(false);
				dugmiciGoreDole[3].SetActive(false);

				dugmiciGoreDole[4].SetActive(false);
				dugmiciGoreDole[5].SetActive(true);

				dugmiciGoreDole[6].SetActive(false);
				dugmiciGoreDole[7].SetActive(false);
			}
			// moze is read only in the reset mode.
			if(moze)
			{
				moze=false;
				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed=-1;
				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].normalizedTime=1;

				DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed=-1;
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].normalizedTime=1;
				DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			}

		}
		
	}

	/// <summary>
	/// Ends the match for the side named by arg. It sets KrajIgre, and after 0.5 s rewinds both
	/// hands, plays the button clips forward, hides everything in UgasitiZaKraj and shows that
	/// side's winner object. It then waits 0.3 s and calls UpaliEkran1(4) on this object's
	/// grandparent. Any other arg only sets KrajIgre.
	/// </summary>
	IEnumerator Kraj(string arg)
	{	
		KrajIgre=true;
		yield return new WaitForSeconds(0.5f);
		
		
		if(arg=="gore")
		{
			Debug.Log(" Pobednik je igrac gore ");
			
			rukaGore.GetComponent<Animation>()["GR_VracaSe1"].speed=-1;
			rukaGore.GetComponent<Animation>()["GR_VracaSe1"].normalizedTime=1;
			rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");

			rukaDole.GetComponent<Animation>()["DR_VracaSe1"].speed=-1;
			rukaDole.GetComponent<Animation>()["DR_VracaSe1"].normalizedTime=1;
			rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");

			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed=1;

			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed=1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			for(int i=0; i<UgasitiZaKraj.Length;i++)
			{
				UgasitiZaKraj[i].SetActive(false);
			}
			KrajPobednikDole.SetActive(false);
			KrajPobednikGore.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			// This object's grandparent must carry a kontrolerEkrana component.
			transform.parent.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(4);
		}
		else if(arg=="dole")
		{
			Debug.Log(" Pobednik je igrac dole ");
			
			rukaGore.GetComponent<Animation>()["GR_VracaSe1"].speed=-1;
			rukaGore.GetComponent<Animation>()["GR_VracaSe1"].normalizedTime=1;
			rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");

			rukaDole.GetComponent<Animation>()["DR_VracaSe1"].speed=-1;
			rukaDole.GetComponent<Animation>()["DR_VracaSe1"].normalizedTime=1;
			rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");

			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed=1;

			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed=1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			for(int i=0; i<UgasitiZaKraj.Length;i++)
			{
				UgasitiZaKraj[i].SetActive(false);
			}
			KrajPobednikDole.SetActive(true);
			KrajPobednikGore.SetActive(false);
			yield return new WaitForSeconds(0.3f);
			transform.parent.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(4);
		}
	}
}
