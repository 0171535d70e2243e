/*
 * Fills TextMesh labels with localized text and a per-entry scale, taken from the
 * Lokalizacija/Interfejs XML for the language saved under the PlayerPrefs key "jezik". Start and
 * the Z and X keys run PromeniJezik, which sets the font, writes text and scale, and reshapes
 * Arabic text last. VratiMiTekstBojanka and VratiMiVelicinu load the Lokalizacija/MiniIgrice file
 * instead, so the indices passed to them refer to that file and not to the one the labels use.
 */
using UnityEngine;
using System.Xml;

//Ovo je intermediar strukture za parsirane podatke
public class xmlParserColoringPages2 : MonoBehaviour
{
	TextAsset aset;
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	
	private string[] ImenaLok = {"Engleski","Francuski","Spanski", "Ruski", 
		"Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", 
		"Italijanski","Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", 
		"Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};
	
	
	/// <summary>
	/// Tekstovi[i] shows child entry brojkeZaTekstove[i], so Tekstovi needs at least 31 slots;
	/// repeated values such as the ten 98s put one string on several labels.
	/// </summary>
	private int[] brojkeZaTekstove = {88, 89, 90, 91, 92, 93, 94, 96, 97, 151,
		30, 170, 151, 151, 181,
		98,98,98,98,98,98,98,98,98,98,176,176,
		66, 66, 119, 119}; 
		// Da bi se znalo koji elementi masine je potrebno zameniti textom
	
	
	public TextMesh[] Tekstovi;

	private int brojPom;
	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			// Wraps forward: with 26 names, Z at 25 becomes 0; X at 0 wraps to 25 below.
			if(brojPom > ImenaLok.Length-1)
			{
				brojPom = 0;
			}
			
			// Saved first because PromeniJezik reads the language from PlayerPrefs, not from
			// brojPom.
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
		
		// Requires an Interfejs TextAsset named exactly like the saved language.
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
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
				
				// The first attribute of each addressed node must parse as a number, which becomes
				// the label's uniform scale.
				velicina = float.Parse(prviNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				
				velicinaVektor.x = velicina; velicinaVektor.y = velicina; velicinaVektor.z = velicina;
				
				
				Tekstovi[i].transform.localScale = velicinaVektor;
			}
		}
		
		
		// Must follow the text loop, since it reshapes the text already placed on each label.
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
	/// Reloads and reparses the MiniIgrice file on every call, then returns entry arg, reshaped
	/// when the language is Arapski.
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
	
	/// <summary>
	/// Returns the first-attribute number of MiniIgrice entry arg for the current language.
	/// </summary>
	public float VratiMiVelicinu(int arg)
	{
		float velicina = 1; 
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		velicina = float.Parse(prviNode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		
		return velicina;
	}
}
