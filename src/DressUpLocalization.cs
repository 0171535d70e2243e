/*
 * Loads localized item texts and sizes from an XML resource chosen by the "jezik" PlayerPrefs key,
 * with "Engleski" as the default. It applies ArabicFixer for "Arapski" and can break a line of
 * text once to fit a row.
 */
using UnityEngine;

public class DressUpLocalization : MonoBehaviour {
	
	TextAsset aset;
	
	int MaxCharNoInOneRow=18;
	
	public string AdjustTextFunct(string original)
	{
		if(PlayerPrefs.GetString("jezik","Engleski").Equals("Spanski"))
		{
			// Row width is set again on every call: 20 characters for "Spanski" and 18 for any
			// other language.
			MaxCharNoInOneRow=20;
		}
		else
		{
			MaxCharNoInOneRow=18;
		}
		
		Debug.Log("Adjust Text Funct");
		bool gotHit=false;
		char[] oCharArr=original.ToCharArray();
		if(oCharArr.Length>MaxCharNoInOneRow){
			// Scans backward from index MaxCharNoInOneRow for the last space and replaces it with
			// a newline. For example, "the quick brown fox jumps" (25 chars, limit 18) finds the
			// space at 15 and gives "the quick brown\nfox jumps". Only one break is ever inserted.
			for(int i=MaxCharNoInOneRow; i > -1 ; i--)
			{
				if(oCharArr[i].Equals(' ') && !gotHit)
				{
					gotHit=true;
					string first=original.Substring(0,i);
					string second=original.Substring(i+1);
					original= first+"\n"+second;
				}
			}
		}
		// With no space in range, the text is cut after MaxCharNoInOneRow characters with a
		// hyphen: 22 letters become 18 + "-\n" + 4.
		if(!gotHit && oCharArr.Length>MaxCharNoInOneRow){
			string first=original.Substring(0, MaxCharNoInOneRow);
			string second=original.Substring(MaxCharNoInOneRow);
			original =first+"-\n"+second;
		}
		
		return original;
	}
	
	public string VratiMiTekst(int arg)
	{
		string jezikChek=PlayerPrefs.GetString("jezik","Engleski");
		
		// Each call reloads and reparses the resource. arg indexes the children of the document's
		// first node, and an out-of-range arg throws.
		aset=(TextAsset)Resources.Load("Lokalizacija/Items/"+jezikChek);
		
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(aset.ToString());
		System.Xml.XmlNode rootnode=doc.FirstChild;
		string tekst=rootnode.ChildNodes[arg].InnerText;
		
		if(jezikChek=="Arapski")
		{
			tekst=ArabicSupport.ArabicFixer.Fix(tekst);
		}
	
		tekst=AdjustTextFunct(tekst);
		return tekst;
	}
	
	public string VratiMiTekstBezEntera(int arg)
	{
		string jezikChek=PlayerPrefs.GetString("jezik","Engleski");
		
		aset=(TextAsset)Resources.Load("Lokalizacija/Items/"+jezikChek);
		
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(aset.ToString());
		System.Xml.XmlNode rootnode=doc.FirstChild;
		string tekst=rootnode.ChildNodes[arg].InnerText;
		
		if(jezikChek=="Arapski")
		{
			tekst=ArabicSupport.ArabicFixer.Fix(tekst);
		}
	
		// Newlines in the text are replaced with spaces, and no wrapping is applied.
		tekst=tekst.Replace("\n"," ");
		return tekst;
	}
	
	public float VratiVelicinu(int arg)
	{
		float velicina=1;
		string jezikChek=PlayerPrefs.GetString("jezik","Engleski");
		
		aset=(TextAsset)Resources.Load("Lokalizacija/Items/"+jezikChek);
		
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(aset.ToString());
		System.Xml.XmlNode rootnode=doc.FirstChild;
		// The size is read from the item's first attribute with the invariant culture, so "1.5"
		// parses the same on every device locale; the text is read only for logging.
		velicina=float.Parse(rootnode.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		
		string tekst=rootnode.ChildNodes[arg].InnerText;
		Debug.Log("Tekst je "+tekst);
		
		return velicina;
	}
}
