/*
 * Fills TextMesh labels with localized strings from a per-language XML resource under
 * Lokalizacija/MiniIgrice, and scales each label by a number stored on its XML node. The language
 * name is kept in PlayerPrefs under "jezik" and read again on every call, so any component that
 * writes that key changes what the next load returns. Start and each Z or X key press call
 * PromeniJezik, which picks the font, writes text and scale, then reshapes Arabic text last.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

//Ovo je intermediar strukture za parsirane podatke
public class xmlParserColoringPages : MonoBehaviour
{
	
	TextAsset aset;
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	
	/// <summary>
	/// Cycle order for the Z and X keys; each name is also the resource file name loaded for that
	/// language.
	/// </summary>
	private string[] ImenaLok = {"Engleski","Francuski","Spanski", "Ruski", 
		"Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", 
		"Italijanski","Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", 
		"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	
	/// <summary>
	/// Tekstovi[i] shows XML child number brojkeZaTekstove[i], so Tekstovi needs at least 12 slots;
	/// repeated values such as 49 and 64 put one entry on two labels.
	/// </summary>
	private int[] brojkeZaTekstove = {49, 49, 64, 64, 63, 58, 57, 26, 28, 65, 62, 62}; 
		// Da bi se znalo koji elementi masine je potrebno zameniti textom
	
	
	public TextMesh[] Tekstovi;

	private int brojPom;
	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			// Wraps forward: with 26 names, Z at 25 gives 26, which becomes 0.
			if(brojPom > ImenaLok.Length-1)
			{
				brojPom = 0;
			}
			
			// Saved before PromeniJezik because PromeniJezik reads the language back from
			// PlayerPrefs, not from brojPom.
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			
			PromeniJezik();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
				brojPom--;
				
				if(brojPom < 0)
				{
					brojPom = ImenaLok.Length-1;
				}
			
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			
			PromeniJezik();
		}
	}
	
	
	
	void Start()
	{
		PromeniJezik();
	}
	
	
	public void PromeniJezik()
	{
    	string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		Debug.Log("*************************** Jezik je *************************** "+jezik);

		float velicina = 1; Vector3 velicinaVektor = new Vector3 (1,1,1);
		
		// Requires a TextAsset named after the language in this folder.
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		// Fonts are set on every switch, so leaving Tajlandski restores ObicanFont and its
		// material.
		if(jezik == "Tajlandski"){
			PromeniFontZaTai();
		}
		else if(jezik != "Tajlandski"){			
			VartiObicanFont();
		}
		
		
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			if(Tekstovi[i] != null)
			{
				Tekstovi[i].text = prviNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
				
				// Each node's first attribute must parse as a number; "1.2" gives a localScale of
				// (1.2, 1.2, 1.2).
				velicina = float.Parse(prviNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
				
				velicinaVektor.x = velicina; velicinaVektor.y = velicina; velicinaVektor.z = velicina;
				
				
				Tekstovi[i].transform.localScale = velicinaVektor;
			}
		}
		
		
		// Runs after all text is written because it reshapes whatever each label currently shows.
		if(jezik == "Arapski"){
			
			SrediArapskiObicni();
		}
	}
	
	void PromeniFontZaTai()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			if(Tekstovi[i] != null)
			{
				Tekstovi[i].font = taiFont;
				Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
			}
		}
	}
	
	
	void VartiObicanFont ()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			if(Tekstovi[i] != null)
			{
				Tekstovi[i].font = ObicanFont;
				Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			}
		}
	}
	
	void SrediArapskiObicni ()
	{
		for (int i = 0; i < brojkeZaTekstove.Length; i++) 
		{
			if(Tekstovi[i] != null)
			{
				Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
			}
		}
	}
	
	
	
	/// <summary>
	/// Returns the text of child entry arg from a fresh load of the current language file, reshaped
	/// for Arapski; no label is changed.
	/// </summary>
	public string VratiMiTekstBojanka(int arg) // ako se sa strane nesto desi 
	{
		float velicina = 1; 
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		string vratiMi = prviNode.ChildNodes[arg].InnerText;
		
		if(jezik == "Arapski"){
			vratiMi = ArabicSupport.ArabicFixer.Fix (vratiMi);
		}
		
		
		return vratiMi;
	}
	
	public float VratiMiVelicinu(int arg)
	{
		float velicina = 1; 
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		velicina = float.Parse(prviNode.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
		
		return velicina;
	}
}
