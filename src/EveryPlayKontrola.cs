/*
 * Holds scene references for a record button, its animated icon, localization and animation
 * control, along with a static recording flag and five caption strings; on Start it hides the
 * record button.
 */
using UnityEngine;

public class EveryPlayKontrola : MonoBehaviour 
{
	public Animator recordIco;
	public GameObject recordDugme;
	static public bool snimaSe = false;

	public Localization xml;
	public KontrolaAnimacija animacije;

	string[] NaziviKlipova = {"Emma the Cat - the cutest virtual pet! :)", "I’m playing a new virtual pet game - My Emma kitty cat!", "Adopt new cat Emma and have awesome time with her!", "My cutest kitty cat is here - Emma the cat! :)", "My Talking Emma - my new favorite game! :)"};

	void Awake()
	{
	}

	void Start () 
	{
		recordDugme.SetActive(false);

	}

	public void UpaliloSeDugme()
	{
	}

	public void SnimanjeDugme()
	{
	}

	public void PokreniSnimanje()
	{
	}

	public void ZaustaviSnimanje()
	{
	}
}
