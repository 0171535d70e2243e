/*
 * Holds an Inspector-edited list of daily rewards, where each entry carries coins, diamonds, a
 * premium flag, room items and optional food data. The class has no runtime behaviour of its own,
 * since Start and Update are empty.
 */
using UnityEngine;

using Malee;

public class KontrolaDnevnihNagrada : MonoBehaviour 
{
	public string[] KljuceviZaHrane;

	public enum Soba{dnevna, kuhinja, kupatilo, spavaca, dressup}

	public enum TipHrane{Drinks, FastFood, Fruits, Meals, Sweets, Veggies}

	[System.SerializableAttribute]
	public class TipoviHrane
	{
		public TipHrane kojaHrana;
		public int redBrojHrane;
		public int kolicinaHrane;
	}

	[System.SerializableAttribute]
	public class Items
	{
		public Soba kojaSoba;
		public int brojKategorijeItema;
		public int brojItema;
	}
    
    [System.SerializableAttribute]
    public class Nagrade	  // Nagrade Daily rewards
    {
        public string ime_nagrade;
        public int brojNovcica;
		public int brojDijamanta;
		public bool DaLiImaPremiumPaket;
    	
    	public Items[] itemi;
    	
    	public bool dajMuHranu;

    	public TipoviHrane hrane;
    }

	[System.SerializableAttribute]
	public class NagradeFinalno : ReorderableArray<Nagrade>
	{
		
	}

	[Space(10)]
	[Reorderable]
	[Space(10)]
	[Header("-----------------------------------------")]
	public NagradeFinalno spisakNagrada;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
