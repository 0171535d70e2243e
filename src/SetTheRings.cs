/*
 * Shows the rings saved for three fingers. For each finger, PlayerPrefs holds a type (-1 none; 0,
 * 1 and 2 pick srcePrstenje, dijamantPrstenje or zlatnoPrstenje) and a colour of eight hex digits
 * that tints the ring's child material.
 */
using UnityEngine;

public class SetTheRings : MonoBehaviour 
{
	public GameObject[]	srcePrstenje;
	public GameObject[]	dijamantPrstenje;
	public GameObject[]	zlatnoPrstenje;
	
	void Start () 
	{
		OsveziPrstenje();
	}
	
	void OsveziPrstenje()
	{
		// Every ring is hidden first, so only saved ones end up visible; each array needs at least
		// three entries.
		for(int i=0; i<3; i++)
		{
			srcePrstenje[i].SetActive(false);
			dijamantPrstenje[i].SetActive(false);
			zlatnoPrstenje[i].SetActive(false);
		}
		
		for(int i=0; i<3; i++)
		{
			int koji = PlayerPrefs.GetInt("PostavljenNaPrst" + i, -1);
			if(koji != -1)
			{
				Debug.Log("ima prsten na prst: " + i + "a tip je : " + koji);
				// With no saved colour, "FFFFFFFF" leaves the ring opaque white.
				string boja = PlayerPrefs.GetString("PostavljenaBojaNaPrst" + i, "FFFFFFFF");
				if(koji == 0)
				{
					PostaviMaterijalFinalni(srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material,hexToColor(boja));
					srcePrstenje[i].SetActive(true);
				}
				else
				if(koji == 1)
				{
					PostaviMaterijalFinalni(dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material, hexToColor(boja));
					dijamantPrstenje[i].SetActive(true);
				}
				else
				if(koji == 2)
				{
					PostaviMaterijalFinalni(zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material, hexToColor(boja));
					zlatnoPrstenje[i].SetActive(true);
				}
			}
		}
		
	}

	void PostaviMaterijalFinalni(Material mat, Color boja)
	{
		mat.color = boja;
	}
	
	/// <summary>
	/// Removes "0x" and "#", then reads four hex pairs in order as r, g, b and a, e.g. "FF000080"
	/// gives red with alpha 128. Fewer than eight digits throws.
	/// </summary>
	public static Color hexToColor(string hex)
	{
		
		hex = hex.Replace ("0x", string.Empty);
		hex = hex.Replace ("#", string.Empty);
		byte a = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte c = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
		byte d = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
		return new Color32(a, b, c, d);
	}
}
