/*
 * Localizes tutorial TextMeshes from XML resources under Lokalizacija/Interfejs, filling sixteen
 * texts and refreshing on every enable. For Thai it switches font and material and lowers each
 * text by 0.4 world units. BioTaiJezik remembers that shift so a later non-Thai language raises
 * the texts back once. The Z key cycles the saved language through ImenaLok and reapplies it.
 */
using UnityEngine;
using ArabicSupport;
using System.Xml;
using System.Globalization;

public class xmlParserTut : MonoBehaviour 
{
	
	public Font                       ObicanFont;
    public Material                   ObicanFontMaterijal;
	public Font                       taiFont;
    public Material                   taiMaterijal;
	
	public TextMesh[]                 Tekstovi;
	
	TextAsset aset;

    /// <summary>
    /// Node indices paired by position with Tekstovi. Repeated indices such as 139 and 66 put the
    /// same text on two meshes.
    /// </summary>
    int[] brojkeZaTekstove = new int[] {128, 129, 130, 131, 132, 133, 134, 135, 143, 137, 136, 139, 139, 66, 66, 138};
    
    
                                    //  0              1                2              3              4                5              6              7          
    string[] ImenaLok = new string[] { "Engleski", "Francuski",      "Spanski",     "Ruski",      "Portugalski",     "Nemacki", "Arapski", "Holandski", 
                                    //     8            9              10              11                  12             13           14              15          
                                      "Turski", "Danski",      "Italijanski",   "Vijetnamski",      "Malezijski",  "Indonezanski",  "Tajlandski",   "Poljski",     
                                    //    16          17          18          19                     
                                      "Srpski",   "Hrvatski", "Kineski",  "Norveski" };
    
    
    int                               brojPom;
	bool                              BioTaiJezik;
	
	
    /// <summary>
    /// Reapplies the stored language on every enable, so a language chosen while this object was
    /// off shows up when it returns.
    /// </summary>
    void OnEnable ()
    {
        PromeniJezik();
        
    }
	
	// Update is called once per frame
	void Update () {
	
        // Steps forward through the 20 names and wraps to 0 after the last. brojPom starts at 0
        // regardless of the saved language.
        if(Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if(brojPom > ImenaLok.Length-1){
                brojPom=0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
    
    
	public void PromeniJezik()
	{
		
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je " + jezik);
        float size = 1.0f;
        Vector3 vec = new Vector3(1.0f, 1.0f, 1.0f);
       // The saved name is used as the resource file name, so a name without a matching TextAsset
       // makes the ToString call below throw. doc.FirstChild must be the root element.
       aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" +  jezik);
		XmlDocument doc = new XmlDocument ();
		
		doc.LoadXml ( aset.ToString());
	   XmlNode root = doc.FirstChild;
        // The flag stops the Thai switch from running twice in a row, so re-enabling with Thai
        // still selected does not lower the texts again. Any other language restores the normal
        // font on every call.
        if(jezik == "Tajlandski" && !BioTaiJezik)
        {
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if(jezik != "Tajlandski")
        {
            VartiObicanFont();
        }
        for(int i=0; i < brojkeZaTekstove.Length; i++)
        {
        
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
        	// The scale attribute is parsed with the invariant culture so a dot decimal reads
        	// correctly on every locale, and it is applied uniformly to all three axes.
        	size = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
        	vec.x = size;
        	vec.y = size;
        	vec.z = size;
	        Tekstovi[i].transform.localScale = vec;

        }
        if(jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
        
		

    }
    
    void PromeniFontZaTai()
    {
        for(int i=0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            // BioTaiJezik is still false here because the caller sets it afterwards, so each text
            // drops by 0.4; for example, y 2.0 becomes 1.6.
            if(!BioTaiJezik){
                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - 0.4f, Tekstovi[i].transform.position.z);
            }
        }
    }
    
    void VartiObicanFont()
    {
        for(int i=0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            // Undoes the Thai drop, so y 1.6 returns to 2.0. The flag is then cleared so later
            // calls leave positions alone.
            if(BioTaiJezik){
                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + 0.4f, Tekstovi[i].transform.position.z);
            }
        }
        
        if(BioTaiJezik){
            BioTaiJezik = false;
        }
    }
    
    
    void SrediArapskiObicni()
    {
        // Runs after the text assignment because ArabicFixer.Fix reshapes the text already in each
        // mesh.
        for(int i=0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
    
}
