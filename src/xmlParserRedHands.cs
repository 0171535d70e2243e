/*
 * Fills Tekstovi with strings from a per-language XML resource named by the PlayerPrefs key jezik,
 * and scales each mesh by a factor stored with its string. PromeniJezik runs at Start and again
 * whenever Z or X steps through ImenaLok. It picks the Thai or the default font before setting the
 * text, and reshapes Arabic text afterwards.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;


public class xmlParserRedHands : MonoBehaviour {


	
public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	/// <summary>
	/// Each entry is the index of the root child shown by the TextMesh at the same position.
	/// Repeated indices give several meshes the same string, and the XML root must have more
	/// children than the largest index.
	/// </summary>
	private int[] brojkeZaTekstove = new int[]{36,37,38,39,40,35,35,44,44,44,44,43,43,43,43,42,42,42,42,41,41,41,41,42,42,42,42,41,41,41,41,0,3,1,2,46,66,66,66,66,66,66,66,66,67,67,67,67,67,67,67,67,45,68};

	private string[] ImenaLok = new string[]{ "Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski" ,"Tajlandski","Poljski","Srpski","Hrvatski","Kineski" ,"Norveski","Svedski","Japanski" ,"Ceski","Koreanski" ,"Madjarski","Rumunski" };





	private TextAsset aset;

	private int brojPom;

	void Update()
	{
		//KORISTI SAMO ZA TESTIRANJE

	
		if(Input.GetKeyUp(KeyCode.Z))
		{
			// brojPom starts at 0 whatever language is stored, and wraps around at both ends.
			brojPom++;
			
			if(brojPom>ImenaLok.Length-1)
			{
				brojPom = 0;
				
			}
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
			return;
		}
		
		if(Input.GetKeyUp(KeyCode.X))
		{
			brojPom--;
			
			if(brojPom< 0)
			{
				brojPom = ImenaLok.Length-1;
				
			}
			
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			
			PromeniJezik();
			return;
			
		}
		//KORISTI SAMO ZA TESTIRANJE

	}
	void Start () {

			
			PromeniJezik();
		
	}

	public void PromeniJezik()
	{
		string samoImeJezika;
		samoImeJezika = PlayerPrefs.GetString("jezik","Engleski");
		
		
		Debug.Log("Jezik je "+ samoImeJezika);
		
		float mani;
		Vector3 noviVek = new Vector3(1,1,1);
		
		
		aset = Resources.Load("Lokalizacija/MiniIgrice/"+ samoImeJezika)as TextAsset;
		
		XmlDocument docs = new XmlDocument();
		
		docs.LoadXml(aset.ToString());
		
		// The document's first node is used as the root, so the file must begin with the element
		// that holds the entries.
		XmlNode inodnet = docs.FirstChild;
		
		if(samoImeJezika == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else 
		{
			VartiObicanFont();
		}
		
		for(int i = 0;i<brojkeZaTekstove.Length;i++)
		{

			Tekstovi[i].text = inodnet.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// The entry's first attribute is parsed with the invariant number format and
			// becomes a uniform scale; for example, 0.8 draws the mesh at 80 percent.
			mani = float.Parse( inodnet.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
			
			noviVek.x = mani;
			noviVek.y = mani;
			noviVek.z = mani;		
			Tekstovi[i].transform.localScale = noviVek;//smanjena velicina
		}
		
		if(samoImeJezika == "Arapski")
		{
			// This runs only after all text is assigned. Every PromeniJezik call reloads the raw
			// strings first, so the fix is never applied twice to the same text.
			SrediArapskiObicni();
		}
		
	}
	void PromeniFontZaTai()
	{
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{

			Tekstovi[i].font = taiFont;
			Tekstovi[i].gameObject.GetComponent<Renderer>().material = taiMaterijal;
			
		}
	}
	void VartiObicanFont()
	{
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{

			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].gameObject.GetComponent<Renderer>().material = ObicanFontMaterijal;
			
		}
	}
	void SrediArapskiObicni()
	{
		for(int i =0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}
	}	
}
