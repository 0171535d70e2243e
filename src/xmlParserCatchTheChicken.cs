/*
 * Localizes a fixed set of TextMesh labels from an XML resource chosen by the jezik preference,
 * defaulting to Engleski. PromeniJezik loads Lokalizacija/MiniIgrice/<jezik> and takes each
 * label's text and uniform scale from a child of the root node. It switches fonts for Tajlandski
 * and reshapes the text for Arapski. VratiTextCatchTheChicken reads a single entry the same way.
 * In Update, Z and X cycle forward and back through ImenaLok, saving each choice and reapplying
 * it.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserCatchTheChicken : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	TextAsset aset;

	/// <summary>
	/// Entry i is the root child index used for Tekstovi[i], so Tekstovi needs at least as many
	/// elements as this array.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{47,47,48,0,1,2,3,34,26,28,27,29,68};

	string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

	/// <summary>
	/// brojPom starts at 0 regardless of the saved language, so the first Z press always moves to
	/// Francuski.
	/// </summary>
	int brojPom;


	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Z))
		{
			brojPom++;
			// Wraps around, so after the last entry index 0 comes next.
			if(brojPom > ImenaLok.Length -1)
			{
				brojPom = 0;
			}
			
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			PromeniJezik();
		}
		else
		if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			if(brojPom < 0)
			{
				brojPom = ImenaLok.Length -1;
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
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		Debug.Log("Jezik je " + jezik);
		
		float size = 1;

		Vector3 velicina = new Vector3(1,1,1);
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
		
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		// Uses doc.FirstChild as the container of entries, so the element holding them must be the
		// document's first node.
		XmlNode root = doc.FirstChild;
		
		if(jezik == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if(jezik != "Tajlandski")
		{
			VartiObicanFont();
		}

		
			for(int i = 0; i < brojkeZaTekstove.Length; i++)
			{
			
				Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
				// The first attribute of each entry holds its scale. It is parsed with invariant
				// culture, so a dot decimal works under every locale; for example, 0.8 scales the
				// label to 0.8 on all axes.
				size = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				velicina.x = size;velicina.y=size;velicina.z=size;
				Tekstovi[i].transform.localScale = velicina;
			}

		// Arabic fixing runs after the texts are set, because it rewrites the Tekstovi text in
		// place.
		if(jezik == "Arapski")
		{
			SrediArapskiObicni();
		}

	}

	void PromeniFontZaTai()
	{
		for(int i=0; i < brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}

	void VartiObicanFont()
	{
		for(int i=0; i < brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}

	
	void SrediArapskiObicni()
	{
		for (int i=0; i < brojkeZaTekstove.Length; i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}

	public string VratiTextCatchTheChicken(int arg)
	{
		float size = 1;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
		
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		XmlNode root = doc.FirstChild;

		string vrednostStringa = root.ChildNodes[arg].InnerText;

		if(jezik == "Arapski")
		{
			vrednostStringa = ArabicFixer.Fix(vrednostStringa);
		}

		return vrednostStringa;
			
	}
}
