/*
 * The pet's animations while its teeth are brushed, on one Animator: brushing bools, the mouth
 * following the brush, and one trigger per reaction.
 */
using UnityEngine;

public class KontrolaAnimacijaPranjeZuba : MonoBehaviour
{
	public Animator animator;

	public void PustiIdle()
	{
		animator.SetBool("PoceoPranje", false);
		animator.SetBool("OpraoZube", false);
	}

	public void PoceoPranjeZuba()
	{
		animator.SetBool("OpraoZube", false);
		animator.SetBool("PoceoPranje", true);
	}

	public void OpraoZube()
	{
		animator.SetBool("PoceoPranje", false);
		animator.SetBool("OpraoZube", true);
	}

	public void PodesiPomeranjeUstaVodoravno(float vrednost)
	{
		animator.SetFloat("PomeranjeUstaVodoravno", vrednost);
	}

	public void PodesiPomeranjeUstaUspravno(float vrednost)
	{
		animator.SetFloat("PomeranjeUstaUspravno", vrednost);
	}

	public void PokazeDaSuMuPrljaviZubi()
	{
		animator.SetTrigger("PokazeDaSuMuPrljaviZubi");
	}

	public void BrknuoUDesnoOko()
	{
		animator.SetTrigger("BrknuoUDesnoOko");
	}

	public void BrknuoULevoOko()
	{
		animator.SetTrigger("BrknuoULevoOko");
	}

	public void UdaracUGlavu()
	{
		animator.SetTrigger("UdaracUGlavu");
	}

	public void PipanjeUsta()
	{
		animator.SetTrigger("PipanjeUsta");
	}
}
