/*
 * Fills a fixed set of TextMesh labels with translated strings from an XML resource picked by the
 * language name saved under the "jezik" PlayerPrefs key. Start applies the saved language once. In
 * Update, Z and X step forward or back through ImenaLok, save the new name and apply it again.
 * Each apply first sets every label to the Thai or the ordinary font and material. It then copies
 * each label's text and uniform scale from its XML child node, and for Arabic reshapes the copied
 * text last.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class xmlParserMajmuni : MonoBehaviour {

	public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;
  
	private TextAsset aset;

    private int brojPom = 0;
    /// <summary>
    /// Entry i picks the XML child node for Tekstovi[i], so Tekstovi needs at least 13 labels in
    /// this order; for example Tekstovi[3] gets child node 1 and Tekstovi[12] gets child node 68.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 31,32,33,1, 2, 3, 0, 26, 27, 28, 29, 34,68 };
    /// <summary>
    /// Each name is also a resource file name under Lokalizacija/MiniIgrice, and brojPom indexes
    /// this array, wrapping at both ends: X pressed at 0 goes to 25, Z pressed at 25 goes to 0.
    /// </summary>
    private string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski" };
  
	void Update () {
      
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1) { brojPom = 0; }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
           
        } else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0) { brojPom = ImenaLok.Length - 1; }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }  
    }

    void Start()
    {
        PromeniJezik();
    }

    public void PromeniJezik() {

       string prefik =   PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je  "+prefik);

        float skaliranje = 1;
        Vector3 scale = new Vector3(1f,1f,1f);
        aset = Resources.Load("Lokalizacija/MiniIgrice/" + prefik) as TextAsset;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(aset.ToString());
        XmlNode node = xmlDocument.FirstChild;

        if (prefik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (prefik != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute of every node used is parsed as that label's scale factor, so
            // each such node must carry a numeric first attribute.
            skaliranje = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            scale.x = skaliranje;
            scale.y = skaliranje;
            scale.z = skaliranje;
            Tekstovi[i].transform.localScale = scale;
        }
        // Shaping runs after all raw text is set, because it rewrites each label's text in place.
        if (prefik == "Arapski") { SrediArapskiObicni(); }

	}

    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }

     }

    void SrediArapskiObicni() {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

}
