/*
 * Localizes nine labels from the language file at Resources path
 * Lokalizacija/MiniIgrice/<language>, chosen by the saved "jezik" preference with Engleski as the
 * default. Each label gets a listed child node's text and is scaled by that node's first
 * attribute. Tajlandski switches the labels to taiFont, and Arapski reshapes their text. Z and X
 * step through ImenaLok and reload.
 */
using UnityEngine;
using System.Xml;

public class IksOksXML : MonoBehaviour {

	////Idevi u redosledu promenljive;

	int[] brojkeZaTekstove={19,20,21,23,22,22,24,24,25};

   	/// <summary>
   	/// Tekstovi[i] reads node brojkeZaTekstove[i]; the list repeats 22 and 24, so Tekstovi[4] and
   	/// [5] show the same entry, as do [6] and [7].
   	/// </summary>
   	public TextMesh[] Tekstovi;

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	int brojPom;

	TextAsset aset;

	public Font taiFont;
	public Material taiMaterijal;

	 /// <summary>
	 /// Names must match resource files; brojPom starts at 0, so the first Z picks Francuski and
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
			skale=float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			temp.x=skale;
			temp.y=skale;
			temp.z=skale;
			Tekstovi[i].transform.localScale = temp;
		}
		
		// Shaping runs after a fresh load, so the same string is never reshaped twice.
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
