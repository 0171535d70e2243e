/*
 * Sets two TextMesh labels from the Lokalizacija/Items XML for the language saved under "jezik" in
 * PlayerPrefs. For each label it writes the entry text and a uniform scale from the node's first
 * attribute, switches between the normal and taiFont pairs, and reshapes Arabic text last. Start
 * and the Z and X keys trigger PromeniJezik.
 */
using UnityEngine;
using System.Xml;

//Ovo je intermediar strukture za parsirane podatke
public class xmlParserColoringPages3 : MonoBehaviour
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
	/// Tekstovi[0] shows child 129 and Tekstovi[1] child 130; any extra Tekstovi slots are never
	/// touched.
	/// </summary>
	private int[] brojkeZaTekstove = {129, 130};
		// Da bi se znalo koji elementi masine je potrebno zameniti textom
	
	
	public TextMesh[] Tekstovi;

	private int brojPom;
	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			// Wraps forward from 25 to 0 over the 26 names; the X branch wraps from 0 to 25.
			if(brojPom > ImenaLok.Length-1)
			{
				brojPom = 0;
			}
			
			// PromeniJezik reads this saved value rather than brojPom, so it must be written
			// first.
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
		
		// Needs an Items TextAsset whose name matches the saved language.
		aset = (TextAsset)Resources.Load("Lokalizacija/Items/"+jezik);
			
		XmlDocument dokument = new XmlDocument();			
		dokument.LoadXml(aset.ToString());
			
		XmlNode prviNode = dokument.FirstChild;
		
		// Every call sets a font pair, so switching away from Tajlandski restores ObicanFont.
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
				
				// "0.8" in the first attribute, for example, sets localScale to (0.8, 0.8, 0.8).
				velicina = float.Parse(prviNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				
				velicinaVektor.x = velicina; velicinaVektor.y = velicina; velicinaVektor.z = velicina;
				
				
				Tekstovi[i].transform.localScale = velicinaVektor;
			}
		}
		
		
		// Reshaping runs last so it works on the newly written text.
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
	
}
