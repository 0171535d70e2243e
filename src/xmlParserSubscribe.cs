/*
 * Loads the subscription texts for the language saved under the jezik key from an XML asset and
 * writes them into the TextMesh array, and into two input placeholders. Each text gets a uniform
 * scale read from its node. The Tajlandski language swaps in another font and moves the texts
 * down, and any other language restores the normal font and undoes the move. Arapski texts are
 * reshaped after loading. Pressing Z cycles through the language list.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserSubscribe : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;
	private TextAsset aset;

	public InputField nameTXT;
	public InputField emailTXT;

	/// <summary>
	/// Entry i is the root-child index whose text and first attribute go to Tekstovi[i]. Tekstovi
	/// needs at least these 12 entries.
	/// </summary>
	private int[] brojkeZaTekstove = new int[12] {9,11,11,4,12,14,6,5,15,10,10,3};
	private int brojPom;

	/// <summary>
	/// These names are both the PlayerPrefs values and the asset file names under
	/// Lokalizacija/Subscription.
	/// </summary>
	private string[] ImenaLok = new string[20] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski",
		"Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski",
		"Hrvatski","Kineski","Norveski"};

	/// <summary>
	/// Records that the Tajlandski offsets are applied, so they are added once and removed once.
	/// </summary>
	private bool BioTaiJezik;

	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyUp (KeyCode.Z)) {

			// Wraps past the last name back to 0. brojPom starts at 0, so the first press selects
			// the second name.
			brojPom++;

			if(brojPom > ImenaLok.Length -1) {
				brojPom = 0;
			}

			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);

			PromeniJezikSubscribe();

		}
	
	}


	void OnEnable() {
		PromeniJezikSubscribe();
	}
	
	
	public void PromeniJezikSubscribe(){
		
		string ImeJezika = PlayerPrefs.GetString("jezik","Engleski");

		Debug.Log("*************************** Jezik je *************************** " +ImeJezika);
		
		float velicina = 1f;
		
		Vector3 zeljenaVelicina = new Vector3(1f,1f,1f);
		
		
		// The name goes into the path as it is, so it must match an asset name.
		aset = (TextAsset)Resources.Load ("Lokalizacija/Subscription/" + ImeJezika);
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString ());
		
		// FirstChild is the root element only when the file has no leading XML declaration or
		// comment. All the indices below count from its children.
		XmlNode node = doc.FirstChild;
		
		
		// The flag keeps a repeat load of Tajlandski from moving the texts down again.
		if (ImeJezika == "Tajlandski" && BioTaiJezik == false) {
			PromeniFontZaTai();
			BioTaiJezik = true;
		}
		
		else if (ImeJezika != "Tajlandski"){
			VartiObicanFont();
		}



			for(int i = 0; i < brojkeZaTekstove.Length; i++) {
				
				Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
				// Attribute 0 holds the scale. It is parsed with the invariant culture, so "0.8"
				// reads the same on any device locale and scales the text to 0.8 on every axis.
				velicina = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				
				zeljenaVelicina.x = velicina;
				zeljenaVelicina.y = velicina;
				zeljenaVelicina.z = velicina;
				
				Tekstovi[i].transform.localScale = zeljenaVelicina;
				
			}
		
		
		if(nameTXT != null) {
			// Root children 1 and 2 hold the placeholder texts for the name and email fields.
			nameTXT.placeholder.GetComponent<Text>().text = node.ChildNodes[1].InnerText;
		}
		
		
		if(emailTXT != null) {
			emailTXT.placeholder.GetComponent<Text>().text = node.ChildNodes[2].InnerText;
		}
		
		// The Arabic fix rewrites the texts already assigned above, so it must come last.
		if (ImeJezika == "Arapski") {
			SrediArapskiObicni();
		}
		
	}
	
	
	void PromeniFontZaTai(){
		
		for(int i = 0; i < brojkeZaTekstove.Length; i ++){
			
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
			
			float xtemp = 0f;
			
			// Texts 0, 1, 2 and 8 drop 0.2, texts 9 and 10 drop 0.6, and the rest drop 0.4.
			// VartiObicanFont raises them by the same table.
			if(i == 0 || i == 1 || i == 2 || i == 8){
				xtemp = 0.2f;
			}
			else if(i == 9 || i == 10){
				xtemp = 0.6f;
			}
			else{
				xtemp = 0.4f;
			}
			
			Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x,Tekstovi[i].transform.position.y - xtemp,Tekstovi[i].transform.position.z);
			
		}
		
	}
	
	void VartiObicanFont(){
		
		for(int i = 0; i < brojkeZaTekstove.Length; i ++){
			
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			
			// The offsets are undone only if the Tajlandski font was applied. The flag is then
			// cleared.
			if(BioTaiJezik){
				float xtemp = 0f;
				
				if(i == 0 || i == 1 || i == 2 || i == 8){
					xtemp = 0.2f;
				}
				else if(i == 9 || i == 10){
					xtemp = 0.6f;
				}
				else{
					xtemp = 0.4f;
				}
				
				Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x,Tekstovi[i].transform.position.y + xtemp,Tekstovi[i].transform.position.z);
			}
			
		}
		
		if(BioTaiJezik){
			BioTaiJezik = false;
		}
		
	}
	
	private void SrediArapskiObicni(){
		
		for(int i = 0; i < brojkeZaTekstove.Length; i ++){
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
		
	}


}
