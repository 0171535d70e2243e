/*
 * Fills the scene's TextMesh labels from a language file in Resources at
 * Lokalizacija/MiniIgrice/<language>, where the saved "jezik" preference names the file and
 * defaults to Engleski. Each label takes the text of a fixed child node and is scaled uniformly by
 * that node's first attribute. Tajlandski first switches every label to taiFont, and Arapski text
 * is reshaped after loading. Keys Z and X step through ImenaLok and reload.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class XMLMini : MonoBehaviour {

	////Idevi u redosledu promenljive;

	 int[] brojkeZaTekstove={0,1,2,3,7,26,27,28,29,34,68};

   	/// <summary>
   	/// Tekstovi[i] gets child node brojkeZaTekstove[i], so this array needs at least as many
   	/// entries as that list.
   	/// </summary>
   	public TextMesh[] Tekstovi;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	int brojPom;

	TextAsset aset;

	public Font taiFont;
	public Material taiMaterijal;

	 /// <summary>
	 /// Entries must match resource file names; brojPom starts at 0 whatever language is saved, so
	 /// the first Z picks Francuski and the first X wraps to Rumunski.
	 /// </summary>
	 string[] ImenaLok={"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski",
					"Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski",
					"Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski",
					"Ceski","Koreanski","Madjarski","Rumunski"};

	void Update() {
		if(Input.GetKeyUp (KeyCode.Z)){
			
			brojPom++;
			if(brojPom>ImenaLok.Length-1)
				brojPom=0;
			
		PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
		PromeniJezik(); 
			
		}
		else if(Input.GetKeyUp (KeyCode.X)){
			
			brojPom--;
			if(brojPom<0)
				brojPom=ImenaLok.Length-1; 
			
		PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
		PromeniJezik(); 
			
		}
	}
	
	
	// Use this for initialization
	void Start () { 
			PromeniJezik(); 
		}
	
	void PromeniJezik(){ 
		string jezik=PlayerPrefs.GetString("jezik","Engleski"); 
		
			Debug.Log("Jezik je "+jezik);
			
			
		float skale=1;
		Vector3 temp=new Vector3(1.0f,1.0f,1.0f);
		
		aset=((TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik));
		
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, no external resources are fetched while parsing.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml((aset).ToString());
		;
		XmlNode node = xmldoc.FirstChild;
		
		if(jezik=="Tajlandski"){ 
			PromeniFontZaTai();
		}
		else if(jezik!="Tajlandski"){ 
			VartiObicanFont();
		}
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){ 
   			Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// An attribute value of 0.8 gives a localScale of (0.8, 0.8, 0.8).
			skale=float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			temp.x=skale;
			temp.y=skale;
			temp.z=skale;
			Tekstovi[i].transform.localScale = temp;
		}
		
		// Shaping runs on freshly loaded text, so it is never applied twice to the same string.
		if(jezik=="Arapski"){
			SrediArapskiObicni();
		}
	}
		
		
	void PromeniFontZaTai(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){ 
			 	Tekstovi[i].font=taiFont;
				Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	
	void VartiObicanFont(){
		 
		for(int i=0;i<brojkeZaTekstove.Length;i++){ 
			 Tekstovi[i].font=ObicanFont;
				Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
				
		}
	} 
	
	void SrediArapskiObicni(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){  
		   Tekstovi[i].text=ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
	
}
