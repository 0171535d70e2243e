/*
 * Drives the spike obstacles on both walls by playing an animation on each spike. When told how
 * many spikes a wall needs, kolikoPreprekaDesno or kolikoPreprekaLevo reshuffles that wall's order
 * and retracts the other wall's spikes at once. Then, 0.15 s later, it extends the first N spikes
 * of the new order. The shuffles share one scratch list and write into static order arrays, so
 * every instance sees the same order. A paired path shows or hides matching spikes on both walls
 * together and marks entries in the static prepreke array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreprekeLevoDesno : MonoBehaviour 
{
	public GameObject[] preprekeDesno;
	public GameObject[] preprekeLevo;

	private static bool napravljenniz = false;
	/// <summary>
	/// The static order arrays have 11 entries each. Every shuffle overwrites the first
	/// preprekeDesno.Length or preprekeLevo.Length entries, so the spike arrays must not hold more
	/// than 11 items.
	/// </summary>
	private static int[] nizindekasaDesno = new int[]{0,6,2,5,1,3,4,7,8,9,10}; 
	private static int[] nizindekasaLevo = new int[]{5,0,4,2,6,1,3,7,8,9,10}; 
	private static int[] nizindekasaDuel = new int[]{3,1,2,0,6,5,4,7,8,9,10}; 


	/// <summary>
	/// Scratch pool for the shuffles. Each shuffle adds Length indices and removes the same count,
	/// so the pool is empty again afterwards.
	/// </summary>
	private ArrayList lista = new ArrayList ();

	private static int prviIndeks;

	private int brojPreprekaDesno;
	private int brojPreprekaLevo;

	public static int[] prepreke = new int[11];

	private bool upaljeno;
	// Use this for initialization

	void Start ()
	{
	}

	void NapraviNizZaDuel()
	{
		for(int i=0;i<preprekeDesno.Length;i++)
		{
			lista.Add(i);
		}

		for(int i=0;i<preprekeDesno.Length;i++)
		{
			// This draws without replacement. Random.Range(int,int) excludes the max, so r is
			// always a valid index of what remains; with 3 left, r is 0, 1 or 2.
			int r = Random.Range(0,lista.Count);
			nizindekasaDuel[i] = (int)lista[r];
			lista.RemoveAt(r);
		}
		prviIndeks = 0;
	}

	void Nuluj_Niz()
	{
		for (int i =0; i < prepreke.Length; i++)
		{
			prepreke [i] = 0;
		}
	}


	void PrikaziPreprekuLevoiDesno()
	{


		prviIndeks = 0;
		
		for(int i =0;i<brojPreprekaDesno;i++)
		{
			preprekeDesno[nizindekasaDuel[prviIndeks]].GetComponent<Animation>().Play("prepreka");
			preprekeLevo[nizindekasaDuel[prviIndeks]].GetComponent<Animation>().Play("preprekaLevo");
			// Marks entries in the static prepreke array; Nuluj_Niz sets them all back to 0.
			prepreke[nizindekasaDuel[prviIndeks]] = 1;
			prviIndeks++;
		}
		upaljeno = true;
	}
	
	void UgasiPreprekeLevoiDesno()
	{
		prviIndeks = 0;
		
		for(int i =0;i<brojPreprekaDesno;i++)
		{
			preprekeDesno[nizindekasaDuel[prviIndeks]].GetComponent<Animation>().Play("preprekaNazad");
			preprekeLevo[nizindekasaDuel[prviIndeks]].GetComponent<Animation>().Play("preprekaLevoNazad");
			prviIndeks++;
		}
		upaljeno = false;
		// Reshuffling after the retract means the next PrikaziPreprekuLevoiDesno picks a new set
		// of spikes.
		NapraviNizZaDuel();
	}

	void NapraviNizDesno()
	{
		for(int i=0;i<preprekeDesno.Length;i++)
		{
			lista.Add(i);
		}
		
		for(int i=0;i<preprekeDesno.Length;i++)
		{
			int r = Random.Range(0,lista.Count);
			nizindekasaDesno[i] = (int)lista[r];
			lista.RemoveAt(r);
		}
		prviIndeks = 0;
	}

	void NapraviNizLevo()
	{
		for(int i=0;i<preprekeLevo.Length;i++)
		{
			lista.Add(i);
		}
		
		for(int i=0;i<preprekeLevo.Length;i++)
		{
			int r = Random.Range(0,lista.Count);
			nizindekasaLevo[i] = (int)lista[r];
			lista.RemoveAt(r);
		}
	}



	void PrikaziPreprekuDesno()
	{
		prviIndeks = 0;
		
		// Shows the first brojPreprekaDesno entries of the shuffled order, so that count must not
		// exceed the array length. For example, 3 spikes with an order starting {4,0,7} extend
		// spikes 4, 0 and 7.
		for(int i =0;i<brojPreprekaDesno;i++)
		{
			preprekeDesno[nizindekasaDesno[prviIndeks]].GetComponent<Animation>().Play("prepreka");
			prviIndeks++;
		}
	}
	
	void UgasiPreprekeDesno()
	{
		prviIndeks = 0;
		
		for(int i =0;i<brojPreprekaDesno;i++)
		{
			preprekeDesno[nizindekasaDesno[prviIndeks]].GetComponent<Animation>().Play("preprekaNazad");
			prviIndeks++;
		}
	}

	void PrikaziPreprekuLevo()
	{
		prviIndeks = 0;
		
		for(int i =0;i<brojPreprekaLevo;i++)
		{
			preprekeLevo[nizindekasaLevo[prviIndeks]].GetComponent<Animation>().Play("preprekaLevo");
			prviIndeks++;
		}
	}
	
	void UgasiPreprekeLevo()
	{
		prviIndeks = 0;
		
		for(int i =0;i<brojPreprekaLevo;i++)
		{
			preprekeLevo[nizindekasaLevo[prviIndeks]].GetComponent<Animation>().Play("preprekaLevoNazad");
			prviIndeks++;

		}
	}

	public void kolikoPreprekaDesno(int nesto)
	{
		brojPreprekaDesno = nesto;
		NapraviNizDesno ();
		// The opposite wall is retracted first, so only the wall the fish is heading for carries
		// spikes.
		UgasiPreprekeLevo ();
		StartCoroutine (PDesno ());
	}

	IEnumerator PrikaziPrepreke()
	{
		yield return new WaitForSeconds(0.2f);
		PrikaziPreprekuLevoiDesno();
	}

	IEnumerator UgasiPrepreke()
	{
		yield return new WaitForSeconds(0.2f);
		UgasiPreprekeLevoiDesno();
	}

	public void kolikoPreprekaLevo(int nesto)
	{
		brojPreprekaLevo = nesto;
		NapraviNizLevo ();
		UgasiPreprekeDesno ();
		StartCoroutine (PLevo ());
	}

	IEnumerator PLevo() 
	{
		// The spikes extend 0.15 s after the call rather than in the same frame.
		yield return new WaitForSeconds(0.15f);
		PrikaziPreprekuLevo ();
	}

	IEnumerator PDesno()
	{
		yield return new WaitForSeconds(0.15f);
		PrikaziPreprekuDesno ();
	}
	// Update is called once per frame
	void Update () 
	{

	}
}
