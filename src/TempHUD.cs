using UnityEngine;


/// <summary>
/// TEMP: Skripta koja sluzi za menu za privremeno testiranje karktera
/// i odece da bude radjen portal
/// </summary>
public class TempHUD : MonoBehaviour {
	private int typeOfGlass;
	private int previousType;
	private int level;
	private int previousLevel;
	public int anim;

	/// <summary>
	/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
	/// menja oci
	/// </summary>
	public void PromeniEyes  () {
			SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
			for(int i =0; i<ska.Length; i++)
				ska [i].ChangeEyes ();
	}
	/// <summary>
	/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
	/// menja teksturu koze
	/// </summary>
	public void PromeniSkin  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
			ska [i].ChangeFur ();
	}

	/// <summary>
	/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
	/// menja level cake-a
	/// </summary>
	public void SetLevel(int number){
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
			ska [i].SetCakeLevel (number);
	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja odecu
		/// </summary>
	public void PromeniOdecu  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeClothes ();

	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja kosu
		/// </summary>
	public void PromeniKosu  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeHair ();
	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja naocare
		/// </summary>
	public void PromeniGlasses  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeGlasses ();
	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja odecu
		/// </summary>
	public void PromeniOdecuNazad  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeClothesBack ();

	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja kosu
		/// </summary>
	public void PromeniKosuNazad  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeHairBack ();
	}
		/// <summary>
		/// Funkcija koja se pojavljuje kada se menja stanje bool-a pritiskom na dugme,
		/// menja naocare
		/// </summary>
	public void PromeniGlassesNazad  () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].ChangeGlassesBack ();
	}

		
	private string ImeOdece () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		return ska[0].VratiImeAktivneOdece();
	}	
		
	private string ImeKose () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		return ska[0].VratiImeAktivneKose();
	}
		
	private string ImeNaocare () {
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		return ska[0].VratiImeAktivneNaocare();
	}
		

	public void SetGlass(int number){
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
		ska [i].SetGlass (number);
	}

	public void PlayAnim(int pom){
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
			ska [i].PlayAnimation(pom);
	}

	public void StopAnim(){
		SetCharacterScript[] ska = Object.FindObjectsOfType<SetCharacterScript> ();
		for(int i =0; i<ska.Length; i++)
			ska [i].StopAnimation();
	}
}
