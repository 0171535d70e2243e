/*
 * Loads localized strings for eight TextMeshes from an XML TextAsset chosen by the "jezik"
 * PlayerPrefs key, which defaults to "Engleski", and sets each mesh's text and uniform scale. Thai
 * swaps in another font and material, and Arabic text is passed through ArabicFixer after it is
 * assigned. The Z and X keys cycle through ImenaLok, wrapping at both ends, save the choice and
 * reload the texts.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserSmash : MonoBehaviour
{
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;
	
	public TextMesh[] Tekstovi;
	TextAsset aset;
	
	int brojPom=0;
	/// <summary>
	/// Tekstovi[i] reads the root's child node at index brojkeZaTekstove[i], so Tekstovi needs at
	/// least eight entries; for example, Tekstovi[3] shows child 0.
	/// </summary>
	int[] brojkeZaTekstove={4,5,6,0,1,2,3,68};
	
	string[] ImenaLok={"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			
			if(brojPom>ImenaLok.Length-1)
			{
				brojPom=0;
			}
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
		}
		else if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			
			if(brojPom<0)
			{
				brojPom=ImenaLok.Length-1;
			}
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
		}
	}
	
	void Start()
	{
		PromeniJezik();
	}
	
	public void PromeniJezik()
	{
		string jez=PlayerPrefs.GetString("jezik","Engleski");
		
		Debug.Log("Jezik je "+jez);
		

		float velTeksta=1;
		Vector3 velikostTextaVector = new Vector3(1f,1f,1f);
		
		aset=(TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jez);
		XmlDocument dok = new XmlDocument();
		dok.LoadXml(aset.ToString());
		// dok.FirstChild is used as the root, so the string nodes must be its direct children.
		XmlNode rootNod=dok.FirstChild;
		
		if(jez=="Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if(jez!="Tajlandski")
		{
			VartiObicanFont();
		}
		
		for(int i=0; i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text=rootNod.ChildNodes[brojkeZaTekstove[i]].InnerText;

			// Each string node's first attribute holds its scale, parsed with the invariant
			// culture so that a dot decimal works under any locale.
			velTeksta=float.Parse(rootNod.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			
			velikostTextaVector.x=velTeksta;
			velikostTextaVector.y=velTeksta;
			velikostTextaVector.z=velTeksta;
			
			Tekstovi[i].transform.localScale=velikostTextaVector;
		}
		
		// AKO JE JEZIK ARAPSKI
		if(jez=="Arapski")
		{
			// Must follow the loop, since it reshapes the texts already assigned.
			SrediArapskiObicni();
		}
	}
	
	void PromeniFontZaTai()
	{
		for(int i=0; i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	
	
	void VartiObicanFont()
	{
		for(int i=0; i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
		}
	}
	
	
	
	void SrediArapskiObicni()
	{
		for(int i=0; i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text=ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
	}
