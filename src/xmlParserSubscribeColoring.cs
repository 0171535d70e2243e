/*
 * Localizes TextMesh labels from the Lokalizacija/Subscription XML for the language saved under
 * the PlayerPrefs key "jezik". It refreshes in OnEnable rather than Start, so the labels are
 * redone every time the object is enabled, and also on the Z and X keys. PromeniJezikSubscribe
 * sets the font, then the text and scale, then reshapes Arabic text. VratiMiTekst returns a single
 * entry from the same file.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class xmlParserSubscribeColoring : MonoBehaviour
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
	/// Tekstovi[i] shows child entry brojkeZaTekstove[i]; labels 0 and 1 both show entry 11, and
	/// labels 8 and 9 both show entry 10.
	/// </summary>
	private int[] brojkeZaTekstove = {11, 11, 4, 12, 14, 6, 5, 15, 10, 10, 9};
	// Da bi se znalo koji elementi masine je potrebno zameniti textom
	
	
	public TextMesh[] Tekstovi;
	
	private int brojPom;
	
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			// Wraps forward: Z at the last of the 26 names (25) goes back to 0.
			if(brojPom > ImenaLok.Length-1)
			{
				brojPom = 0;
			}
			
			// Written before the refresh because PromeniJezikSubscribe reads the language from
			// PlayerPrefs.
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			
			PromeniJezikSubscribe();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
				brojPom--;
				
				if(brojPom < 0)
				{
					brojPom = ImenaLok.Length-1;
				}
			
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			
			PromeniJezikSubscribe();
		}
	}
	
		
	void OnEnable()
	{
		PromeniJezikSubscribe();
	}
	
	
	public void PromeniJezikSubscribe()
	{
    	string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		Debug.Log("*************************** Jezik je *************************** "+jezik);

		float velicina = 1; Vector3 velicinaVektor = new Vector3 (1,1,1);
		
		// Requires a Subscription TextAsset named after the saved language.
		aset = (TextAsset)Resources.Load("Lokalizacija/Subscription/"+jezik); // Za Subscription
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		// A font pair is set on every call, so leaving Tajlandski restores ObicanFont.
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
				
				// The node's first attribute must parse as a number; "1.5" scales the label to
				// (1.5, 1.5, 1.5).
				velicina = float.Parse(prviNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
				
				velicinaVektor.x = velicina; velicinaVektor.y = velicina; velicinaVektor.z = velicina;
				
				
				Tekstovi[i].transform.localScale = velicinaVektor;
			}
		}
		
		
		// Placed after the text loop because it reshapes the text each label already holds.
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
	/// Reloads the Subscription file on every call and returns the text of entry arg without
	/// changing any label.
	/// </summary>
	public string VratiMiTekst(int arg) // ako se sa strane nesto desi
	{
		float velicina = 1;
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski"); // Postavio sam mu engleski kao Pocetnu Vresnost
		
		aset = (TextAsset)Resources.Load("Lokalizacija/Subscription/"+jezik);
		
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
		
		XmlNode prviNode = dokument.FirstChild;
		
		string vratiMi = prviNode.ChildNodes[arg].InnerText;
		
		// Only Arapski text is reshaped; every other language is returned exactly as stored.
		if(jezik == "Arapski"){
			vratiMi = ArabicSupport.ArabicFixer.Fix (vratiMi);
		}
		
		return vratiMi;
	}
	
	
}
