/*
 * Runs a feeding screen with four plates on a turning table. Three plates show consecutive entries
 * of a ring of stocked items, and the fourth plate is loaded just before each turn. OnEnable loads
 * the stock arrays and calls PodesiNaPocetku, which counts stock, builds the ring with
 * NapuniListuHrane and places the first three entries with ProdjiKrozListuIPoredjaj. PojeoHranu
 * turns an eaten object's name into an id of category*100 plus index. A non-potion is then redrawn
 * after half a second, while a potion has its stock lowered and leaves the ring at zero. The arrow
 * methods shift the three slot nodes along the ring and keep stanjeTanjira in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One stocked item holds its category, its index within that category's arrays, its current stock
/// and a combined id; for example, category 3 with index 2 gives id 302.
/// </summary>
public struct JednaHrana
{
	public int tipHrane; // 0 - drinks, 1 - fast food, 2 - fruits, 3 - meals, 4 - sweets, 5 - veggies
	public int redniBrojHrane;
	public int kolicinaHrane;
	public int idHrane; // tipHrane*100 + redniBrojHrane

	/// <summary>
	/// Matches on category and index only, so two copies of one item with different stock still
	/// count as the same; the slot-matching code relies on this after quantities change.
	/// </summary>
	public bool JednakiSu( JednaHrana pom2 )
	{
		if( tipHrane == pom2.tipHrane && redniBrojHrane == pom2.redniBrojHrane )
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Being a struct method, this changes only the copy it is called on. Calling it on a
	/// LinkedListNode's Value would leave the stored element untouched, which is why
	/// PojeoSaIndeksom rebuilds the struct and assigns it back instead.
	/// </summary>
	public void SmanjiKolicinuZaJedan()
	{
		kolicinaHrane--;
	}

	
}

public class KontrolaHraneNova : MonoBehaviour
{
	int[] indeksHraneNaTanjiru = new int[]{-1, -1, -1, -1};
	
	/// <summary>
	/// Parent under which a plate's previous item is moved when that plate is refilled.
	/// </summary>
	public Transform holderZaOstaluHranu;
	
	/// <summary>
	/// One counter per plate, indexed like TanjiriHolderiHrane; the TextMesh's grandparent is the
	/// panel that is shown or hidden.
	/// </summary>
	public TextMesh[] brojHraneNaTanjiru;

	/// <summary>
	/// Rotation of the table, kept in 0..3 by the arrow methods. Slot s (0 left, 1 middle, 2 right)
	/// sits on plate (s - stanjeTanjira) mod 4, and plate (3 - stanjeTanjira) is the hidden fourth
	/// one. For example, at state 1 the left slot is on plate 3 and the right slot is on plate 1.
	/// </summary>
	int stanjeTanjira;
	
	/// <summary>
	/// Items in stock, treated as a ring: stepping past Last wraps to First, and stepping before
	/// First wraps to Last.
	/// </summary>
	LinkedList<JednaHrana> listaDostupneHrane = new LinkedList<JednaHrana>();

	/// <summary>
	/// Sum of the brojDostupnih counters, set in PodesiNaPocetku; it decides how many slots get a
	/// node and whether a removed item is replaced from the ring.
	/// </summary>
	int brojDostupnihUkupno;
	
	/// <summary>
	/// Stock per item, indexed by the item's position within its category; potions have four
	/// entries and each other category has eight.
	/// </summary>
	int[] kolicinaNamirnicaDrinks = new int[8];
	int[] kolicinaNamirnicaFastFood = new int[8];
	int[] kolicinaNamirnicaFruits = new int[8];
	int[] kolicinaNamirnicaMeals = new int[8];
	int[] kolicinaNamirnicaSweets = new int[8];
	int[] kolicinaNamirnicaVeggies = new int[8];
	int[] kolicinaNamirnicaPotions = new int[4];

	/// <summary>
	/// Each category counter starts at 1, and PodesiNaPocetku adds one per stocked item; for
	/// example, five stocked drinks give 6.
	/// </summary>
	int brojDostupnihDrinks = 1;
	int brojDostupnihFastFood = 1;
	int brojDostupnihFruits = 1;
	int brojDostupnihMeals = 1;
	int brojDostupnihSweets = 1;
	int brojDostupnihVeggies = 1;
	int brojDostupnihPotions = 0;

	/// <summary>
	/// The four physical plates; each shows only its first child, which PostaviHranuKadJePojeo
	/// replaces.
	/// </summary>
	public Transform[] TanjiriHolderiHrane;

	/// <summary>
	/// Arrow buttons, shown only while brojDostupnihUkupno is at least 4.
	/// </summary>
	public GameObject strelice;
	
	//u nizove su smesteni transformi hrane koja se stavlja na tanjire
	public Transform[] hranaDrinks;
	/// <summary>
	/// These arrays are indexed by redniBrojHrane, and PostaviHranuKadJePojeo picks the array by an
	/// entry's tipHrane value, not by the stock array the entry was built from.
	/// </summary>
	public Transform[] hranaFastFood;
	public Transform[] hranaFruits;
	public Transform[] hranaMeals;
	public Transform[] hranaSweets;
	public Transform[] hranaVeggies;
	public Transform[] hranaPotions;
	
	/// <summary>
	/// Nodes shown in the left, middle and right slots; while set, they follow each other around
	/// the ring in the order left, middle, right.
	/// </summary>
	LinkedListNode<JednaHrana> leviItem;
	LinkedListNode<JednaHrana> srednjiItem;
	LinkedListNode<JednaHrana> desniItem;

	public GameObject[] tanjiriSvi;

	#region set up

	/// <summary>
	/// Runs on every enable: it resets the rotation and the ring, loads stock, then rebuilds the
	/// plates through PodesiNaPocetku.
	/// </summary>
	void OnEnable()
	{
		stanjeTanjira = 0;
		listaDostupneHrane.Clear();

		brojDostupnihUkupno = 0;

		// Every pass writes the drinks array under all six category keys, so after the loop each
		// key holds eight ones and the reads below load stock 1 for every non-potion item.
		for(int i=0; i<8; i++)
		{
			kolicinaNamirnicaDrinks[i] = 1;
			
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaDrinks", kolicinaNamirnicaDrinks);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaFastFood", kolicinaNamirnicaDrinks);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaFruits", kolicinaNamirnicaDrinks);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals", kolicinaNamirnicaDrinks);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", kolicinaNamirnicaDrinks);
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaVeggies", kolicinaNamirnicaDrinks);
		}

		kolicinaNamirnicaDrinks = PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 1, 8);
		kolicinaNamirnicaFastFood = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFastFood", 1, 8);
		kolicinaNamirnicaFruits = PlayerPrefsX.GetIntArray("kolicinaNamirnicaFruits", 1, 8);
		kolicinaNamirnicaMeals = PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals", 1, 8);
		kolicinaNamirnicaSweets = PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 1, 8);
		kolicinaNamirnicaVeggies = PlayerPrefsX.GetIntArray("kolicinaNamirnicaVeggies", 1, 8);

		// Potion stock is read without being overwritten first and is saved again in OnDisable, so
		// it carries over between enables.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4); 

		PodesiNaPocetku();
	}

	void OnDisable()
	{
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	/// <summary>
	/// Appends one entry per stocked item, category by category, in the fixed order drinks, fast
	/// food, fruits, meals, sweets, veggies, then potions.
	/// </summary>
	void NapuniListuHrane()
	{
		int[] tipovi = new int[]{0, 1, 2, 3, 4, 5};

		// Swaps each position with a random one at or after it; Unity's integer Random.Range
		// excludes its upper bound, so pom falls in i..5.
		for(int i=0; i<tipovi.Length; i++)
		{
			int pom = UnityEngine.Random.Range(i, tipovi.Length);
			
			int pom2 = tipovi[pom];
			tipovi[pom] = tipovi[i];
			tipovi[i] = pom2;
		}

		// Entries from this array take the category that landed in tipovi[0], so their tipHrane
		// and id follow the shuffle; for example, if tipovi[0] is 4, drink index 2 gets id 402.
		for(int i=0; i<kolicinaNamirnicaDrinks.Length; i++)
		{
			if(kolicinaNamirnicaDrinks[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[0];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaDrinks[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaFastFood.Length; i++)
		{
			if(kolicinaNamirnicaFastFood[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[1];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaFastFood[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaFruits.Length; i++)
		{
			if(kolicinaNamirnicaFruits[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[2];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaFruits[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaMeals.Length; i++)
		{
			if(kolicinaNamirnicaMeals[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[3];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaMeals[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaSweets.Length; i++)
		{
			if(kolicinaNamirnicaSweets[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[4];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaSweets[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaVeggies.Length; i++)
		{
			if(kolicinaNamirnicaVeggies[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = tipovi[5];
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaVeggies[i];
				listaDostupneHrane.AddLast(pom);
			}
		}

		for(int i=0; i<kolicinaNamirnicaPotions.Length; i++)
		{
			if(kolicinaNamirnicaPotions[i] > 0)
			{
				JednaHrana pom;
				pom.tipHrane = 6;
				pom.redniBrojHrane = i;
				pom.idHrane = pom.tipHrane*100 + pom.redniBrojHrane;
				pom.kolicinaHrane = kolicinaNamirnicaPotions[i];
				listaDostupneHrane.AddLast(pom);
			}
		}
	}

	/// <summary>
	/// Puts the first three ring entries into the left, middle and right slots on plates 0, 1 and
	/// 2, which matches stanjeTanjira 0. Slots at or beyond brojDostupnihUkupno are set to null.
	/// This needs NapuniListuHrane to have run first.
	/// </summary>
	void ProdjiKrozListuIPoredjaj()
	{
		// leviItem
		if( brojDostupnihUkupno > 0 )
		{
			leviItem = listaDostupneHrane.First;

			JednaHrana pom = leviItem.Value;
			PostaviHranuKadJePojeo(pom.tipHrane, pom.redniBrojHrane, 0);
		}
		else
		{
			leviItem = null;
		}

		// srednjiItem
		if( brojDostupnihUkupno > 1 )
		{
			srednjiItem = leviItem.Next;

			JednaHrana pom = srednjiItem.Value;
			PostaviHranuKadJePojeo(pom.tipHrane, pom.redniBrojHrane, 1);
		}
		else
		{
			srednjiItem = null;
		}

		// desniItem
		if( brojDostupnihUkupno > 2 )
		{
			desniItem = srednjiItem.Next;
			
			JednaHrana pom = desniItem.Value;
			PostaviHranuKadJePojeo(pom.tipHrane, pom.redniBrojHrane, 2);
		}
		else
		{
			desniItem = null;
		}
	}

	/// <summary>
	/// Hides a plate's counter panel and zeroes its text without touching the item on the plate.
	/// </summary>
	void SkloniKolicinuTekst(int koji)
	{
		brojHraneNaTanjiru[koji].transform.parent.parent.gameObject.SetActive(false);
		brojHraneNaTanjiru[koji].text = "0";
	}

	/// <summary>
	/// Draws one item on plate pozicija. It first parks the plate's current child, then reparents
	/// the chosen item transform to the plate, moves it to the plate's position and activates it. A
	/// Transform has one parent, so an item already on another plate is taken off that plate. A
	/// tipHrane outside 0..6 only clears the plate.
	/// </summary>
	void PostaviHranuKadJePojeo(int tipHrane, int redBrojHrane, int pozicija)
	{
		if(TanjiriHolderiHrane[pozicija].childCount > 0)
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = "0";
			
			// Moved to (0, 100, 0) before reparenting, so it no longer sits on the plate.
			TanjiriHolderiHrane[pozicija].GetChild(0).position = new Vector3(0f, 100f, 0f);
			
			TanjiriHolderiHrane[pozicija].GetChild(0).parent = holderZaOstaluHranu;
		}

		// For the six food categories the counter panel stays hidden and only its text is updated;
		// only the potion branch shows the panel.
		if(tipHrane == 0) //drinks
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaDrinks[redBrojHrane].ToString();

			hranaDrinks[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaDrinks[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaDrinks[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 1) //fastfood
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaFastFood[redBrojHrane].ToString();

			hranaFastFood[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaFastFood[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaFastFood[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 2) //fruits
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaFruits[redBrojHrane].ToString();
			
			hranaFruits[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaFruits[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaFruits[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 3) // meals
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaMeals[redBrojHrane].ToString();
			
			hranaMeals[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaMeals[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaMeals[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 4) //sweets
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaSweets[redBrojHrane].ToString();
			
			hranaSweets[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaSweets[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaSweets[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 5) //veggies
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(false);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaVeggies[redBrojHrane].ToString();
			
			hranaVeggies[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaVeggies[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaVeggies[ redBrojHrane ].gameObject.SetActive(true);
		}
		if(tipHrane == 6) //potions
		{
			brojHraneNaTanjiru[pozicija].transform.parent.parent.gameObject.SetActive(true);
			brojHraneNaTanjiru[pozicija].text = kolicinaNamirnicaPotions[redBrojHrane].ToString();
			
			hranaPotions[ redBrojHrane ].parent = TanjiriHolderiHrane[ pozicija ];
			hranaPotions[ redBrojHrane ].transform.position = TanjiriHolderiHrane[ pozicija ].transform.position;
			hranaPotions[ redBrojHrane ].gameObject.SetActive(true);
		}
	}


	//uvek u pocetnom stanju ide
	void PodesiNaPocetku()
	{
		// Counters restart at 1 on every call, so repeated calls do not add up.
		brojDostupnihDrinks = 1;
		brojDostupnihFastFood = 1;
		brojDostupnihFruits = 1;
		brojDostupnihMeals = 1;
		brojDostupnihSweets = 1;
		brojDostupnihVeggies = 1;
		brojDostupnihPotions = 0;

		for(int i=0; i<kolicinaNamirnicaDrinks.Length; i++)
		{
			if(kolicinaNamirnicaDrinks[i] > 0)
			{
				brojDostupnihDrinks ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaFastFood.Length; i++)
		{
			if(kolicinaNamirnicaFastFood[i] > 0)
			{
				brojDostupnihFastFood ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaFruits.Length; i++)
		{
			if(kolicinaNamirnicaFruits[i] > 0)
			{
				brojDostupnihFruits ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaMeals.Length; i++)
		{
			if(kolicinaNamirnicaMeals[i] > 0)
			{
				brojDostupnihMeals ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaSweets.Length; i++)
		{
			if(kolicinaNamirnicaSweets[i] > 0)
			{
				brojDostupnihSweets ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaVeggies.Length; i++)
		{
			if(kolicinaNamirnicaVeggies[i] > 0)
			{
				brojDostupnihVeggies ++;
			}
		}
		for(int i=0; i<kolicinaNamirnicaPotions.Length; i++)
		{
			if(kolicinaNamirnicaPotions[i] > 0)
			{
				brojDostupnihPotions ++;
			}
		}

		// Example: with all 48 non-potion items stocked and no potions, each category counter is
		// 9, so the total is 54.
		brojDostupnihUkupno = brojDostupnihDrinks + brojDostupnihFastFood + brojDostupnihFruits + brojDostupnihMeals + 
			brojDostupnihSweets + brojDostupnihVeggies + brojDostupnihPotions;

		if(brojDostupnihUkupno <4)
			strelice.SetActive(false);
		else
			strelice.SetActive(true);

		// Relies on OnEnable having cleared listaDostupneHrane, since this call only appends to
		// it; slot placement then reads the total computed above.
		NapuniListuHrane();
		ProdjiKrozListuIPoredjaj();
	}

	#endregion
	
	#region Pojeo, dodaj, izbaci hranu

	//primi ime hrane koju je pojela
	public void PojeoHranu(string ime)
	{
		// Public entry that receives the eaten object's name. The keywords are tested in this
		// order and the first match wins. The characters after the fixed-length prefix are parsed
		// as the item's index, so int.Parse throws if they are not a number, and a name with none
		// of the keywords is ignored.
		Debug.Log("pojeo je " + ime);

		if(ime.Contains("Drinks"))
		{
			int poz = int.Parse(ime.Substring(11));
			PojeoDrinksStvarno(poz);
		}
		else if(ime.Contains("Fast"))
		{
			int poz = int.Parse(ime.Substring(9));
			PojeoFastFoodStvarno(poz);
		}
		else if(ime.Contains("Meals"))
		{
			int poz = int.Parse(ime.Substring(10));
			PojeoMealsStvarno(poz);
		}
		else if(ime.Contains("Fruits"))
		{
			int poz = int.Parse(ime.Substring(11));
			PojeoFruitsStvarno(poz);
		}
		else if(ime.Contains("Sweet"))
		{
			int poz = int.Parse(ime.Substring(10));
			PojeoSweetsStvarno(poz);
		}
		else if(ime.Contains("Veggies"))
		{
			int poz = int.Parse(ime.Substring(12));
			PojeoVeggiesStvarno(poz);
		}
		else if(ime.Contains("Potions"))
		{
			int poz = int.Parse(ime.Substring(12));
			PojeoPotionsStvarno(poz);
		}
		
	}

	/// <summary>
	/// Redraws every slot whose item matches by category and index, using the slot's stored value
	/// so the counter shows current stock. The plate comes from the stanjeTanjira mapping; for
	/// example, the middle slot at state 2 goes to plate 3.
	/// </summary>
	void VratiIStuHranu(JednaHrana item)
	{
		if(leviItem != null)
		{
			if(leviItem.Value.JednakiSu(item))
			{
				int indeksPozicije = 0;
				if(stanjeTanjira == 0)
				{
					indeksPozicije = 0;
				}
				else if(stanjeTanjira == 1)
				{
					indeksPozicije = 3;
				}
				else if(stanjeTanjira == 2)
				{
					indeksPozicije = 2;
				}
				else if(stanjeTanjira == 3)
				{
					indeksPozicije = 1;
				}

				PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, indeksPozicije);
			}
		}
		if(srednjiItem != null)
		{
			if(srednjiItem.Value.JednakiSu(item))
			{
				int indeksPozicije = 0;
				if(stanjeTanjira == 0)
				{
					indeksPozicije = 1;
				}
				else if(stanjeTanjira == 1)
				{
					indeksPozicije = 0;
				}
				else if(stanjeTanjira == 2)
				{
					indeksPozicije = 3;
				}
				else if(stanjeTanjira == 3)
				{
					indeksPozicije = 2;
				}

				PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, indeksPozicije);
			}
		}
		if(desniItem != null)
		{
			if(desniItem.Value.JednakiSu(item))
			{
				int indeksPozicije = 0;
				if(stanjeTanjira == 0)
				{
					indeksPozicije = 2;
				}
				else if(stanjeTanjira == 1)
				{
					indeksPozicije = 1;
				}
				else if(stanjeTanjira == 2)
				{
					indeksPozicije = 0;
				}
				else if(stanjeTanjira == 3)
				{
					indeksPozicije = 3;
				}

				PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, indeksPozicije);
			}
		}
	}

	//izbacuje je iz liste
	void IzbaciHranuIzListe(JednaHrana item)
	{
		// Used when an item's stock reaches zero. For the slot holding that item, it removes the
		// item from the ring and refills the slot from a neighbour; with two or fewer available,
		// it only hides that plate's counter.
		Debug.Log("pokusava da izbaci hranu ");
		if(leviItem != null)
		{
			if(leviItem.Value.JednakiSu(item))
			{
				Debug.Log("izbacuje levi");
				if(brojDostupnihUkupno>2)
				{
					//potencijalno se desava popunjavanje

					//ako nije prvi u listi, zameni ga prethodnikom
					if(leviItem != listaDostupneHrane.First)
					{
						// The left slot takes the node before it, keeping the three slots
						// consecutive; LinkedList.Remove by value deletes the first node equal to
						// it.
						LinkedListNode<JednaHrana> pom = leviItem;
						leviItem = leviItem.Previous;
						listaDostupneHrane.Remove(pom.Value);

						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 3;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 2;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 1;
						}

						PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, indeksPozicije);
					}
					else
					{
						//ako je prvi u listi, zameni ga poslednjim
						LinkedListNode<JednaHrana> pom = leviItem;
						// At the head of the ring, the left slot wraps to the Last node.
						leviItem = listaDostupneHrane.Last;
						listaDostupneHrane.Remove(pom.Value);

						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 3;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 2;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 1;
						}

						PostaviHranuKadJePojeo(leviItem.Value.tipHrane, leviItem.Value.redniBrojHrane, indeksPozicije);
					}
				}
				else
				{
					//nema voce za jedenje
					int indeksPozicije = 0;
					if(stanjeTanjira == 0)
					{
						indeksPozicije = 0;
					}
					else if(stanjeTanjira == 1)
					{
						indeksPozicije = 3;
					}
					else if(stanjeTanjira == 2)
					{
						indeksPozicije = 2;
					}
					else if(stanjeTanjira == 3)
					{
						indeksPozicije = 1;
					}

					SkloniKolicinuTekst(indeksPozicije);
				}
			}
		}
		if(srednjiItem != null)
		{
			if(srednjiItem.Value.JednakiSu(item))
			{
				Debug.Log("izbacuje srednji");
				if(brojDostupnihUkupno>2)
				{
					//potencijalno se desava popunjavanje
					if(desniItem != listaDostupneHrane.Last)
					{
						// The middle slot is refilled by taking the node after the right slot out
						// of the list and reinserting that same node before desniItem, so it
						// becomes the middle entry while the right slot keeps its item.
						LinkedListNode<JednaHrana> pom = srednjiItem;
						listaDostupneHrane.Remove(pom.Value);

						srednjiItem = desniItem.Next;

						LinkedListNode<JednaHrana> pom2 = srednjiItem;
						listaDostupneHrane.Remove(pom2.Value);

						LinkedListNode<JednaHrana> pom3 = pom2;
						// AddBefore accepts this node because Remove has just detached it from the
						// list.
						listaDostupneHrane.AddBefore(desniItem, pom3);
						
						srednjiItem = pom3;

						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 1;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 3;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 2;
						}

						PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, indeksPozicije);
					}
					else
					{
						LinkedListNode<JednaHrana> pom = srednjiItem;
						listaDostupneHrane.Remove(pom.Value);

						// With the right slot at the tail, the replacement is taken from the head
						// instead.
						srednjiItem = listaDostupneHrane.First;
						
						LinkedListNode<JednaHrana> pom2 = srednjiItem;
						listaDostupneHrane.Remove(pom2.Value);
						
						LinkedListNode<JednaHrana> pom3 = pom2;
						listaDostupneHrane.AddBefore(desniItem, pom3);
						
						srednjiItem = pom3;
						
						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 1;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 3;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 2;
						}
						
						PostaviHranuKadJePojeo(srednjiItem.Value.tipHrane, srednjiItem.Value.redniBrojHrane, indeksPozicije);
					}
				}
				else
				{
					//nema voce za jedenje
					int indeksPozicije = 0;
					if(stanjeTanjira == 0)
					{
						indeksPozicije = 1;
					}
					else if(stanjeTanjira == 1)
					{
						indeksPozicije = 0;
					}
					else if(stanjeTanjira == 2)
					{
						indeksPozicije = 3;
					}
					else if(stanjeTanjira == 3)
					{
						indeksPozicije = 2;
					}
					
					SkloniKolicinuTekst(indeksPozicije);
				}
			}
		}
		if(desniItem != null)
		{
			if(desniItem.Value.JednakiSu(item))
			{
				Debug.Log("izbacuje srednji");
				if(brojDostupnihUkupno>2)
				{
					//potencijalno se desava popunjavanje

					//ako nije poslednji u listi, zameni ga sledecim
					if(desniItem != listaDostupneHrane.Last)
					{
						// The right slot advances to the next node before the old node's value is
						// removed.
						LinkedListNode<JednaHrana> pom = desniItem;
						desniItem = desniItem.Next;
						listaDostupneHrane.Remove(pom.Value);
						
						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 2;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 1;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 3;
						}
						
						PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, indeksPozicije);
					}
					else
					{
						//ako je poslednji u listi, zameni ga prvim
						LinkedListNode<JednaHrana> pom = desniItem;
						// At the tail, the right slot wraps to the First node.
						desniItem = listaDostupneHrane.First;
						listaDostupneHrane.Remove(pom.Value);
						
						int indeksPozicije = 0;
						if(stanjeTanjira == 0)
						{
							indeksPozicije = 2;
						}
						else if(stanjeTanjira == 1)
						{
							indeksPozicije = 1;
						}
						else if(stanjeTanjira == 2)
						{
							indeksPozicije = 0;
						}
						else if(stanjeTanjira == 3)
						{
							indeksPozicije = 3;
						}
						
						PostaviHranuKadJePojeo(desniItem.Value.tipHrane, desniItem.Value.redniBrojHrane, indeksPozicije);
					}
				}
				else
				{
					//nema voce za jedenje
					int indeksPozicije = 0;
					if(stanjeTanjira == 0)
					{
						indeksPozicije = 2;
					}
					else if(stanjeTanjira == 1)
					{
						indeksPozicije = 1;
					}
					else if(stanjeTanjira == 2)
					{
						indeksPozicije = 0;
					}
					else if(stanjeTanjira == 3)
					{
						indeksPozicije = 3;
					}
					
					SkloniKolicinuTekst(indeksPozicije);
				}
			}
		}
	}
	
	/// <summary>
	/// These methods turn a category index into an id by adding category*100; for example, fruit 5
	/// becomes 205.
	/// </summary>
	void PojeoDrinksStvarno(int redBroj)
	{
		PojeoSaIndeksom(redBroj);
	}
	
	void PojeoFastFoodStvarno(int redBroj)
	{
		PojeoSaIndeksom(100+redBroj);
	}
	
	void PojeoFruitsStvarno(int redBroj)
	{
		PojeoSaIndeksom(200+redBroj);
	}
	
	void PojeoMealsStvarno(int redBroj)
	{
		PojeoSaIndeksom(300+redBroj);
	}

	void PojeoSweetsStvarno(int redBroj)
	{
		PojeoSaIndeksom(400+redBroj);
	}

	void PojeoVeggiesStvarno(int redBroj)
	{
		PojeoSaIndeksom(500+redBroj);
	}

	void PojeoPotionsStvarno(int redBroj)
	{
		// Potion stock in the array is lowered before the ring is searched.
		kolicinaNamirnicaPotions[redBroj]--;
		PojeoSaIndeksom(600+redBroj);
	}
	
	/// <summary>
	/// Finds the entry whose idHrane equals index by walking the ring from First. Ids 600..603
	/// lower that entry's stock, then remove it at zero or redraw it. Any other id leaves stock
	/// unchanged and redraws the item half a second later.
	/// </summary>
	void PojeoSaIndeksom(int index)
	{
		Debug.Log("PojeoSaIndeksom " + index);
		if(index >=600 && index < 604)
		{
			//pojeo je potion
			LinkedListNode<JednaHrana> pom = listaDostupneHrane.First;
			for(int i=0; i<listaDostupneHrane.Count; i++)
			{
				if(i == 0)
				{
					pom = listaDostupneHrane.First;
				}
				else
				{
					pom = pom.Next;
				}
				
				if( pom.Value.idHrane == index )
				{
					//smanji kolicinu te hrane za 1
					Debug.Log("nasao u listu");
					// node.Value yields a copy, so the count is lowered on a new struct that is
					// then written back to the node.
					int kol = pom.Value.kolicinaHrane;
					kol--;
					
					JednaHrana pom2;
					pom2.idHrane = pom.Value.idHrane;
					pom2.redniBrojHrane = pom.Value.redniBrojHrane;
					pom2.tipHrane = pom.Value.tipHrane;
					pom2.kolicinaHrane = kol;
					
					//sredi hranu u samoj listi
					pom.Value = pom2;
					Debug.Log("ostalo je jos: " + pom.Value.kolicinaHrane);
					// Example: stock 1 becomes 0 and the entry leaves the ring, while stock 3
					// becomes 2 and the plate is redrawn showing 2.
					if(pom.Value.kolicinaHrane == 0)
					{
						Debug.Log("nema vishe te hrane");
						//izbacuje je iz liste
						IzbaciHranuIzListe(pom.Value);
					}
					else
					{
						//pretvori je u ovu novu isto
						VratiIStuHranu(pom.Value);
					}
					
					break;
				}
			}
		}
		else
		{
			//ovo se odnosi na sve ostale
			LinkedListNode<JednaHrana> pom = listaDostupneHrane.First;
			for(int i=0; i<listaDostupneHrane.Count; i++)
			{
				if(i == 0)
				{
					pom = listaDostupneHrane.First;
				}
				else
				{
					pom = pom.Next;
				}
				
				if( pom.Value.idHrane == index )
				{
					//vrati je na tanjir posle pola sekunde
					StartCoroutine( vratiHranu(pom.Value) );
					break;
				}
			}
		}
	}

	/// <summary>
	/// The struct is passed by value; VratiIStuHranu only uses it to find matching slots and draws
	/// from the slots' current values.
	/// </summary>
	IEnumerator vratiHranu(JednaHrana arg)
	{
		yield return new WaitForSeconds(0.5f);
		VratiIStuHranu(arg);
	}

	#endregion
	
	#region Strelice
	
	/// <summary>
	/// Turning left loads the item after the right slot onto the hidden plate, shifts every slot
	/// one step forward along the ring, then lowers stanjeTanjira, wrapping 0 to 3. For example, at
	/// state 0 the next item goes to plate 3, and after the turn to state 3 the right slot maps to
	/// (2 - 3) mod 4 = 3, the same plate.
	/// </summary>
	public void StrelicaLevo()
	{
		NadjiSledeciKadIdesLevo();
		
		PomeriSveLevo();
		
		stanjeTanjira--;
		if(stanjeTanjira <0)
		{
			stanjeTanjira = 3;
		}
	}
	
	/// <summary>
	/// Turning right loads the item before the left slot onto the hidden plate, shifts slots back
	/// and raises stanjeTanjira, wrapping 3 to 0. From state 0, the new left slot maps to (0 - 1)
	/// mod 4 = 3, where it was placed.
	/// </summary>
	public void StrelicaDesno()
	{
		NadjiSledeciKadIdesDesno();
		
		PomeriSveDesno();
		
		stanjeTanjira++;
		if(stanjeTanjira > 3)
		{
			stanjeTanjira = 0;
		}
	}

	/// <summary>
	/// Must run before PomeriSveLevo and the state change, since 3 - stanjeTanjira names the hidden
	/// plate only for the current state.
	/// </summary>
	void NadjiSledeciKadIdesLevo()
	{
		JednaHrana pom;
		if(desniItem != listaDostupneHrane.Last)
		{
			pom = desniItem.Next.Value;
		}
		else
		{
			pom = listaDostupneHrane.First.Value;
		}
		
		PostaviHranuKadJePojeo(pom.tipHrane, pom.redniBrojHrane, (3-stanjeTanjira));
	}
	
	void NadjiSledeciKadIdesDesno()
	{
		JednaHrana pom;
		if(leviItem != listaDostupneHrane.First)
		{
			pom = leviItem.Previous.Value;
		}
		else
		{
			pom = listaDostupneHrane.Last.Value;
		}
		
		PostaviHranuKadJePojeo(pom.tipHrane, pom.redniBrojHrane, (3-stanjeTanjira));
	}
	
	/// <summary>
	/// Order matters: each slot copies its neighbour before that neighbour is overwritten, and the
	/// right slot then steps on, wrapping at Last.
	/// </summary>
	void PomeriSveLevo()
	{
		leviItem = srednjiItem;
		
		srednjiItem = desniItem;
		
		if(desniItem != listaDostupneHrane.Last)
		{
			desniItem = desniItem.Next;
		}
		else
		{
			desniItem = listaDostupneHrane.First;
		}
	}
	
	void PomeriSveDesno()
	{
		desniItem = srednjiItem;
		
		srednjiItem = leviItem;
		
		if(leviItem != listaDostupneHrane.First)
		{
			leviItem = leviItem.Previous;
		}
		else
		{
			leviItem = listaDostupneHrane.Last;
		}
	}
	
	#endregion

	// Update is called once per frame
	void Update ()
	{
	}
}
