/*
 * Localizes one label, child node 57 of the language file at Resources path
 * Lokalizacija/MiniIgrice/<language>, where the saved "jezik" preference names the file and
 * defaults to Engleski. The label is scaled by that node's first attribute, switched to taiFont
 * for Tajlandski and reshaped for Arapski. Z and X cycle through ImenaLok and store the choice
 * under both "jezik" and "language"; only "jezik" is read back here.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;

public class XMLMiniIgriceManikir : MonoBehaviour {

	////Idevi u redosledu promenljive;

	 int[] brojkeZaTekstove={57};

   	/// <summary>
   	/// Only Tekstovi[0] is filled, since just one node index is listed.
   	/// </summary>
   	public TextMesh[] Tekstovi;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	int brojPom;

	TextAsset aset;

	public Font taiFont;
	public Material taiMaterijal;

	 /// <summary>
	 /// Names must match resource files; brojPom starts at 0, so the first Z selects Francuski and
	 /// the first X wraps to Rumunski.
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
		PlayerPrefs.SetString("language",ImenaLok[brojPom]);
		PromeniJezik(); 
			
		}
		else if(Input.GetKeyUp (KeyCode.X)){
			
			brojPom--;
			if(brojPom<0)
				brojPom=ImenaLok.Length-1; 
			
		PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
		PlayerPrefs.SetString("language",ImenaLok[brojPom]);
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
		
		// The font is chosen on every load, so leaving Tajlandski switches the label back to
		// ObicanFont.
		if(jezik=="Tajlandski"){ 
			PromeniFontZaTai();
		}
		else if(jezik!="Tajlandski"){ 
			VartiObicanFont();
		}
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){ 
   			Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// An attribute value of 1.2 gives a localScale of (1.2, 1.2, 1.2).
			skale=float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			temp.x=skale;
			temp.y=skale;
			temp.z=skale;
			Tekstovi[i].transform.localScale = temp;
		}
		
		// Shaping follows a fresh load, so it never runs twice on one string.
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
