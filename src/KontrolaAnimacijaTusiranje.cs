/*
 * The pet's animations in the shower: those of the rooms, plus soaping, the joy after a wash and
 * following the finger with the head.
 */
using UnityEngine;

public class KontrolaAnimacijaTusiranje : KontrolaAnimacija
{
	public void SapunjaSe()
	{
		TrljaSapunom();
	}

	public void PustiAnimRadujeSeZbogPranja()
	{
		KadSeOkupa();
	}

	/// <summary>
	/// Stops the idle waits and plays the head-following state, as the bathroom does on a held
	/// press.
	/// </summary>
	public void PokreniPracenjeGlavom()
	{
		ZaustaviCekanje(0);
		avatarAnimatorKuce.SetInteger("BrojAnimacije", 71);
	}

	public void StelujPracenjeGlavom(float vodoravno, float uspravno)
	{
		avatarAnimatorKuce.SetFloat("PozicijaGlaveVodoravno", vodoravno);
		avatarAnimatorKuce.SetFloat("PozicijaGlaveUspravno", uspravno);
	}
}
