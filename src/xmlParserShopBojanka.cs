/*
 * Localizes a fixed set of TextMesh labels from an XML text asset chosen by the PlayerPrefs key
 * jezik. PromeniJezik loads that language's file and swaps fonts. For each label it then copies
 * the text and scale of one root child node, and passes Arabic through ArabicFixer last.
 * VratiMiTekstBojanka and VratiMiVelicinu reload and reparse the file on every call. Z and X step
 * through ImenaLok, save the key and reapply it.
 */
using UnityEngine;

public class xmlParserShopBojanka : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    //taijski
    public Font taiFont;
    public Material taiMaterijal;

    private TextAsset aset;


    /// <summary>
    /// Node index for each label: Tekstovi[i] reads node brojkeZaTekstove[i], so Tekstovi needs at
    /// least seven slots; 100 serves the first two.
    /// </summary>
    int[] brojkeZaTekstove = new int[] {100,100,88,90,92,93,94};

    public TextMesh[] Tekstovi;

    /// <summary>
    /// Each key is used as a resource file name, and the array order sets the Z/X cycle.
    /// </summary>
    string[] ImenaLok = new string[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
    /// <summary>
    /// Starts at 0 whatever language is saved, so the first Z press selects index 1.
    /// </summary>
    int brojPom;

    //*****************************************jezici****************************************
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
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
        string pom = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + pom);
        float brojka = 1;
        Vector3 skalar = new Vector3(1f,1f,1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + pom);

        var xmlDocument = new System.Xml.XmlDocument();
        // A null resolver keeps the parser from fetching external DTDs or entities.
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(aset.ToString());

        // The first child is used as the string table, so an XML declaration or comment at the top
        // of the file would be picked up instead.
        System.Xml.XmlNode stringlib = xmlDocument.FirstChild;
        //                                                               //
        //      loadovanje mora da se uradi                              //
        //          pre sve ostale pokrocale funkcije                    //

        if (pom == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (pom != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            if (Tekstovi[i] != null)
            {
                Tekstovi[i].text = stringlib.ChildNodes[brojkeZaTekstove[i]].InnerText;
                // Reads the scale from the node's first attribute with invariant culture, so "0.8"
                // parses the same under any locale and gives localScale (0.8, 0.8, 0.8).
                brojka = float.Parse(stringlib.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                skalar.x = brojka; skalar.y = brojka; skalar.z = brojka;
                Tekstovi[i].transform.localScale = skalar;
            }
        }

        // Runs after the texts are assigned because ArabicFixer rewrites each label's current
        // text.
        if (pom == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    void PromeniFontZaTai()
    {
            for (int i = 0; i < brojkeZaTekstove.Length; i++)
            {
                if (Tekstovi[i] != null)
                {
                    Tekstovi[i].font = taiFont;
                    Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
                }
            }
    }

    void VartiObicanFont()
    {
                for (int i = 0; i < brojkeZaTekstove.Length; i++)
                {
                    if (Tekstovi[i] != null)
                    {
                        Tekstovi[i].font = ObicanFont;
                        Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
                    }
                }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            if (Tekstovi[i] != null)
            {
                Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
            }
        }
    }

    /// <summary>
    /// arg indexes the root's child nodes directly, with the same numbering as brojkeZaTekstove.
    /// </summary>
    public string VratiMiTekstBojanka(int arg)
    {
        float brojka = 1;
        string pom = PlayerPrefs.GetString("jezik", "Engleski"); 
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + pom);

        var xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode stringlib = xmlDocument.FirstChild;

        string tekstZaVracanje = stringlib.ChildNodes[arg].InnerText;

        if (pom == "Arapski")
        {
            tekstZaVracanje = ArabicSupport.ArabicFixer.Fix(tekstZaVracanje);
        }
        return tekstZaVracanje;
    }

    public float VratiMiVelicinu(int arg)
    {
        float brojka = 1;
        string pom = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + pom);

        var xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(aset.ToString());

        System.Xml.XmlNode stringlib = xmlDocument.FirstChild;
        // Returns the same first-attribute value that PromeniJezik applies as a label's uniform
        // scale.
        brojka = float.Parse(stringlib.ChildNodes[arg].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        return brojka;
    }

}
