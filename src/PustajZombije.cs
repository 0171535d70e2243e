/*
 * Drops enemies into five equal lanes across the main camera's view by activating pooled children
 * of obicniHolder. Baci reschedules itself with Invoke and reads timer to pick a wave: the
 * interval, single or paired drops, and a min/max window into the pool. Update advances timer
 * during play and wraps it after 67 seconds, which marks the second round. A coroutine, started
 * once in the last wave, later switches to the third round; both of these rounds shorten the two
 * fastest intervals. Spawning stops when glavnaKontrola.KrajIgre is set and resumes through
 * NastaviSaPustanjem.
 */
using UnityEngine;
using System.Collections;

public class PustajZombije : MonoBehaviour {

	public Transform obicniHolder;



	/// <summary>
	/// World x of the screen's left and right edges, plus the width of one of five lanes, all
	/// measured once in Start.
	/// </summary>
	float sirinaLevo, sirinaDesno, razmak;

	/// <summary>
	/// Seconds until the next Baci call, set by the current wave.
	/// </summary>
	float brzinaPadanja;

	public float timer;
	/// <summary>
	/// Static fields keep their values across scene loads, which is why Start resets them.
	/// </summary>
	public static bool drugiKrug = false;
	public static bool treciKrug;

	/// <summary>
	/// max is how many pool children Pokreni scans; min is how many free-list entries each draw
	/// skips.
	/// </summary>
	int max,min;

	int[] pomocniNiz;

	/// <summary>
	/// stani suppresses spawning in the current Baci call, and DvaURedu selects two-lane patterns
	/// instead of single lanes.
	/// </summary>
	bool stani,DvaURedu,pauzaKruga;

	/// <summary>
	/// jednom lets TreciKrug start only once, and jednomDrugiKrug lets Update set drugiKrug only on
	/// the first wrap.
	/// </summary>
	bool jednom = true;
	bool jednomDrugiKrug = true;

	// Use this for initialization
	void Start () {


		DvaURedu = false;
		drugiKrug = false;
		treciKrug = false;

		sirinaLevo = Camera.main.ScreenToWorldPoint(new Vector3(0, 0)).x;
		
		sirinaDesno = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x;


		// Example: edges at -5 and 5 give razmak 2, so the lane centres are -4, -2, 0, 2 and 4.
		razmak = (sirinaDesno - sirinaLevo)/5;


		brzinaPadanja = 0.85f;



		max = 15;



		// The first drop comes after 0.85 s; after that, each Baci schedules the next one with its
		// wave's interval.
		Invoke("Baci",brzinaPadanja);

	}



	/// <summary>
	/// 128 s after starting, this sets stani. Four seconds later it clears stani and drugiKrug and
	/// sets treciKrug. WaitForSeconds counts scaled time.
	/// </summary>
	IEnumerator TreciKrug()
	{
		yield return new WaitForSeconds(128);
		stani = true;
		pauzaKruga = true;

		yield return new WaitForSeconds(4);
		stani = false;
		pauzaKruga = false;
		drugiKrug = false;
		treciKrug = true;
	}

	void Baci()
	{

	 // Waves by timer: under 8 s, pairs every 0.8 s; 10–16, singles every 0.65 s; 17–26, pairs
	 // every 0.6 s; 28–35, singles every 0.65 s; 37–47, pairs every 0.5 s; 50–63, pairs every 0.45
	 // s. All bounds are exclusive, so the gaps (8–10, 16–17, 26–28, 35–37, 47–50, and 63 upward)
	 // reach the last else. There nothing drops, but the previous interval keeps the Invoke chain
	 // running.
	 if(timer< 8)
		{
			DvaURedu = true;
			stani = false;
			brzinaPadanja = 0.8f;
			// min and max grow with every wave. max widens the scanned part of the pool, while min
			// is an offset into the free list, not a child index.
			min = 0;
			max = 15;

			}else
		    if(timer>10 &&  timer<16)
			{
			DvaURedu = false;
			stani = false;

			brzinaPadanja = 0.65f;
			min = 15;
			max = 25;

			}else
			if(timer>17 &&  timer<26)
			{

			DvaURedu = true;
			
			stani = false;
			brzinaPadanja = 0.6f;	
			min = 25;
			max = 40;

			}else
			if(timer>28 &&  timer<35)
			{
			DvaURedu = false;
			stani = false;

			brzinaPadanja = 0.65f;
			min = 40;
			max = 50;

		   
			    }else
				if(timer>37 &&  timer<47)
				{
				DvaURedu = true;
				stani = false;

			
		if(drugiKrug || treciKrug)
		{
			// In the second or third round, this wave and the next one both tighten to 0.4 s.
			brzinaPadanja = 0.4f;
		}
		else
		{
			brzinaPadanja = 0.5f;
		}
		min = 50;
		max = 70;
	}else
		if(timer>50 &&  timer<63)
		{
		DvaURedu = true;
		stani = false;


		if(drugiKrug || treciKrug)
		{
			brzinaPadanja = 0.4f;
		}
		else
		{
			brzinaPadanja = 0.45f;
		}


		min = 65;
		max = 84;


		// Later passes through this wave, after a 67 s wrap, skip the coroutine.
		if(jednom)
		{
			jednom = false;

			StartCoroutine("TreciKrug");

				}

			
			}
			else
			{
				stani = true;
				
			}

		if(!stani && !pauzaKruga)
		{
		if(DvaURedu)
		{





			// The integer Random.Range excludes its upper bound, so p runs 0–199 and each of the
			// ten pair patterns 6–15 gets 20 values. The last test, p<201, catches 180–199.
			int p = Random.Range(0,200);


			if(p < 20)
			{
				Pokreni(6);
			}

			else
				if(p<40)
			{
				Pokreni(7);
			}
				else
				if(p<60)
			{
				Pokreni(8);
			}
			else
				if(p<80)
			{
				Pokreni(9);
			}
			

			
			else
				if(p<100)
			{
				Pokreni(10);
			}
			
			else
				if(p<120)
			{
				Pokreni(11);
			}
			
			else
				if(p<140)
			{
				Pokreni(12);
			}

			else
				if(p<160)
			{
				Pokreni(13);
			}

			else
				if(p<180)
			{
				Pokreni(14);
			}

			else
				if(p<201)
			{
				Pokreni(15);
			}
		
	}
	else
		{
	


			// random runs 0–99 and is split into five bands of 20, one for each lane 1–5.
			int random = Random.Range(0,100);


			if(random < 20)
			{
				Pokreni(1);
			}

				else
				if(random<40)
			{
				Pokreni(2);
			}
				else
				if(random<60)
			{
				Pokreni(3);
			}
			else
				if(random<80)
			{
				Pokreni(4);
			}

			else
				if(random<101)
			{	
				Pokreni(5);
			}
		


		}
		}


		// Once KrajIgre is set, no further Invoke is queued, which ends the chain.
		if(glavnaKontrola.KrajIgre)
		{


			CancelInvoke("Baci");

		}
		else
		{

			Invoke("Baci",brzinaPadanja);

		}



	}


	/// <summary>
	/// Restarts the Baci chain with the current interval. If a Baci is still pending, this starts a
	/// second chain that runs alongside it.
	/// </summary>
	public void NastaviSaPustanjem(){
		

		Invoke("Baci",brzinaPadanja);

		
	}


	/// <summary>
	/// Pattern arg 1–5 drops one enemy in lane arg-1. Patterns 6–15 drop a fixed pair of lanes: 6
	/// gives lanes 0 and 1, 7 gives 1 and 2, 8 gives 2 and 3, 9 gives 3 and 4, 10 gives 0 and 4, 11
	/// gives 1 and 3, 12 gives 0 and 3, 13 gives 1 and 4, 14 gives 2 and 4, and 15 gives 0 and 2.
	/// Each enemy is a random inactive child, moved to its lane centre at the holder's y and z and
	/// then activated.
	/// </summary>
	void Pokreni(int arg)
	{


		int brojac = 0;

		// obicniHolder must have at least max children (84 in the last wave), because GetChild is
		// called for every index below max.
		for(int i = 0; i < max; i++)
		{

				 if(obicniHolder.GetChild(i).gameObject.activeInHierarchy  == false)
						brojac++;

			}

		// Example: with max 15 and children 3 and 7 active, pomocniNiz holds 13 free indices: 0,
		// 1, 2, 4, 5, 6, and 8 through 14.
		pomocniNiz = new int[brojac];


		int br2 = 0;
		for(int i = 0;i < max;i++)
		{

			
			if(obicniHolder.GetChild(i).gameObject.activeInHierarchy == false)
			{

					pomocniNiz[br2] = i;
					br2++;
				

			}
		}

		// With no free entry at or past min, nothing can drop this time.
		if(pomocniNiz.Length <= min)
			return;

				if(arg == 1)
				{



			// j runs from min up to the free-list length, so the first min free entries are never
			// picked. With min 0, any free child below max can be chosen.
			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
					// Lane centre is the left edge plus half a lane plus arg-1 lanes. For arg 3
					// with edges -5 and 5, that is -5 + 1 + 2·2 = 0.
					obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + (arg -1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
					obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);

			}


				}




				if(arg == 2)
				{



			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + (arg -1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
					obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);

			}
				}


				if(arg == 3)
				{


			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + (arg -1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
					obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);

			}




				}



				if(arg == 4)
				{


			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
					obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + (arg -1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
							obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);

			}
				
				}


					if(arg == 5)
					{


			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{

				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + (arg -1) * razmak, obicniHolder.position.y, obicniHolder.position.z);

						obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);

			}

					}








		if(arg == 6)
		{



			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{

				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 0 * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		
			// The free list was built before the first drop, so this draw can land on the child
			// just activated. The activeInHierarchy check then skips it, and only one enemy falls.
			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{

				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 1 * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

		}

	

		if(arg == 7)
		{

			
			

			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 1 * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
			
			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 2 * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}





		if(arg == 8)
		{
					

			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 2 * razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
			
			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 3* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

		}

		if(arg == 9)
		{


			int j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 3* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
			
			j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 4* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}


		}

		if(arg == 10)
		{

			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 0* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 4* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}

		if(arg == 11)
		{
			
			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 1* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 3* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}

		if(arg == 12)
		{
			
			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 0* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 3* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}

		if(arg == 13)
		{
			
			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 1* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 4* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}


		if(arg == 14)
		{
			
			int j = Random.Range(min,pomocniNiz.Length);

			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 2* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 4* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}



		if(arg == 15)
		{
			
			int j = Random.Range(min,pomocniNiz.Length);


			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 0* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}

			j = Random.Range(min,pomocniNiz.Length);
			if(obicniHolder.GetChild(pomocniNiz[j]).gameObject.activeInHierarchy == false)
			{
				
				obicniHolder.GetChild(pomocniNiz[j]).position = new Vector3(sirinaLevo + razmak/2 + 2* razmak, obicniHolder.position.y, obicniHolder.position.z);
				obicniHolder.GetChild(pomocniNiz[j]).gameObject.SetActive(true);
				
			}
		}
		
	}

	// Update is called once per frame
	void Update () {




		// timer advances only while the game is neither over nor paused, so wave boundaries follow
		// play time.
		if( glavnaKontrola.KrajIgre == false && glavnaKontrola.upaljenaPauza == false)
		{

			timer+= Time.deltaTime;




			// Past 67 s, timer restarts at 0 and the next Baci is back in the first wave. Only the
			// first wrap sets drugiKrug, which cuts the last two waves to 0.4 s.
			if(timer > 67)
			{

				if(jednomDrugiKrug)
				{

				jednomDrugiKrug = false;
				drugiKrug = true;

				}

				timer = 0;
			}



		}
	}
}
