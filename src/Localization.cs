/*
 * Loads interface text for the language saved under the "language" PlayerPrefs key. The text comes
 * from an XML Resources file named after that language, whose root's child nodes are addressed by
 * index. Each child holds a string and, in its first attribute, a scale factor. ChangeLanguage
 * writes these into the listed TextMesh entries and swaps fonts for Thai. It reshapes Arabic text
 * and then pushes some of the strings to LevelKontroler statics. The other getters reload and
 * reparse the whole file on every call.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using Malee;
using ArabicSupport;

public class Localization : MonoBehaviour {

	private int counter;
	/// <summary>
	/// The order of this array defines the language indices, and each entry must match a resource
	/// file name under pathToLocalizationFile.
	/// </summary>
	private string[] languages = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski",
		"Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski",
		"Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

	private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
	private static string pathToLocalizationFileItems = "Lokalizacija/ImenaItema/";
	private static string pathToLocalizationFileSubscription = "Lokalizacija/Subscription/";
	private static string pathToLocalizationFileNotifications = "Lokalizacija/Notifikacije/";

	/// <summary>
	/// Base scales are captured only once. Repeated language changes therefore multiply the
	/// original scale instead of compounding: a base of 1 with factor 0.8 and then 0.9 ends at 0.9,
	/// not 0.72.
	/// </summary>
	private bool basicPosAndScalesSet = false;

	[System.Serializable]
	public class Texts{
		public Transform textTransform;
		/// <summary>
		/// This is an index into the root node's child list, used for both the string and its scale
		/// factor.
		/// </summary>
		public int xmlIndex;
		public string description = string.Empty;

		[HideInInspector]
		public float textScale = 1;
		[HideInInspector]
		public Vector3 basicScale = new Vector3(1,1,1);
		[HideInInspector]
		public Vector3 basicPos = new Vector3(0,0,0);
	}



	public Font StandardFont;
	public Font thaiFont;

	public Material StandardFontMat;
	public Material ThaiMat;

	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts> {}
	
	[Reorderable]
	public TextElementList texts;


	void Start () {
		RefreshLanguage ();
	}

	public void RefreshLanguage(){
		Debug.Log ("zapamceni jezik je : "+PlayerPrefs.GetString ("language", "Engleski"));

		ChangeLanguage (PlayerPrefs.GetString ("language", "Engleski"));
	}

	public void ChangeLanguageByIndex(int index){
		// The index must be between 0 and 25; it is stored before the switch.
		PlayerPrefs.SetInt ("setovan_indeks_jezik_a", index);

		ChangeLanguage (languages [index]);
	}

	/// <summary>
	/// Acts only once per PlayerPrefs store, because the flag key is written before matching. A
	/// name that is not in the list falls back to index 0.
	/// </summary>
	public void ChangeLanguageECL(string language){
		if(!PlayerPrefs.HasKey("language_eclipse")){
			bool setLanguage = false;
			PlayerPrefs.SetInt("language_eclipse", 1);
			for(int i = 0; i < languages.Length; i++){
				if(languages[i] == language){

					ChangeLanguageByIndex (i);
					setLanguage = true;
					break;

				}
			}
			if(!setLanguage){

				ChangeLanguageByIndex (0);
			}
		}
	}

	/// <summary>
	/// Always returns child 150 of the current language file; the static method needs no instance.
	/// </summary>
	public static string getTextSpecial(){
		int index = 0;
		TextAsset xmlData;
		string language = PlayerPrefs.GetString ("language", "Engleski");
		xmlData = (TextAsset)Resources.Load(pathToLocalizationFile+language);	
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(xmlData.ToString());
		XmlNode rootNode = xmldoc.FirstChild;
		return rootNode.ChildNodes [150+index].InnerText;
	}


	/// <summary>
	/// Returns child 149, the node just before the one getTextSpecial returns.
	/// </summary>
	public static string getTextSpecial2(){
		int index = 0;
		TextAsset xmlData;
		string language = PlayerPrefs.GetString ("language", "Engleski");
		xmlData = (TextAsset)Resources.Load(pathToLocalizationFile+language);	
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(xmlData.ToString());
		XmlNode rootNode = xmldoc.FirstChild;
		return rootNode.ChildNodes [150+index-1].InnerText;
	}

	public string GetText2(int index){
		TextAsset xmlData;
		string language = PlayerPrefs.GetString ("language", "Engleski");
		xmlData = (TextAsset)Resources.Load(pathToLocalizationFile+language);	
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(xmlData.ToString());
		XmlNode rootNode = xmldoc.FirstChild;
		return rootNode.ChildNodes [index].InnerText;
	}

	public float VratiVelicinu(int index){
		TextAsset xmlData;
		string language = PlayerPrefs.GetString ("language", "Engleski");
		xmlData = (TextAsset)Resources.Load(pathToLocalizationFile+language);	
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(xmlData.ToString());
		XmlNode rootNode = xmldoc.FirstChild;
		// Parsing with the invariant culture means a value like "0.8" is read with a dot as the
		// decimal point on any device locale.
		return float.Parse(rootNode.ChildNodes [index].Attributes [0].Value.ToString(),System.Globalization.CultureInfo.InvariantCulture);
	}

	public void ChangeLanguage(string language){
		// The subscription child is refreshed before the new language is saved to PlayerPrefs.
		if(Application.loadedLevel != 1 && this.transform.childCount>0){
			this.transform.GetChild(0).GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();
		}

		Debug.Log ("Jezik je : "+language);

		// The language is saved before anything else is loaded, so the GetText2 calls in
		// SetStaticStrings read the new file.
		PlayerPrefs.SetString ("language", language);
		
		TextAsset xmlData =(TextAsset)Resources.Load(pathToLocalizationFile+language);	
		
		XmlDocument xmldoc = new XmlDocument();
		
		xmldoc.LoadXml(xmlData.ToString());
		
		XmlNode rootNode = xmldoc.FirstChild;
		
		string[] lineStrings = new string[xmldoc.FirstChild.ChildNodes.Count];
		float[] scaleLines = new float[xmldoc.FirstChild.ChildNodes.Count];

		for (int i = 0; i < texts.Length; i++) {
			if(texts[i].textTransform!=null){
				texts[i].basicPos = texts[i].textTransform.localPosition;
			}
		}

		if(basicPosAndScalesSet == false){
			for (int i = 0; i < texts.Length; i++) {
				if(texts[i].textTransform!=null){
					texts[i].basicScale = texts[i].textTransform.localScale;


				}
			}
			basicPosAndScalesSet = true;
		}
		
		// Every child node needs at least one attribute, because Attributes[0] is read for each of
		// them.
		for(int i = 0; i<lineStrings.Length;i++) {

			lineStrings[i] = rootNode.ChildNodes[i].InnerText;
			scaleLines[i] = float.Parse(rootNode.ChildNodes [i].Attributes [0].Value.ToString(),System.Globalization.CultureInfo.InvariantCulture);

		}
		
		// Newlines in entries 104 to 111 become spaces, which requires the file to have at least
		// 112 children.
		for (int i = 104; i < 112; i++)
		{
			lineStrings[i] = lineStrings[i].Replace("\n", " ");

		}

		for (int i = 0; i < texts.Length; i++) {
			if(texts[i].textTransform!=null){
			
				if(language == "Tajlandski"){
					texts[i].textTransform.GetComponent<TextMesh>().font = thaiFont;
					texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat; 
				}
				else{
					texts[i].textTransform.GetComponent<TextMesh>().font = StandardFont;
					texts[i].textTransform.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat; 
				}



				if(texts[i].textTransform.GetComponent<TextMesh>()!=null){
					texts[i].textTransform.GetComponent<TextMesh>().text = lineStrings[texts[i].xmlIndex];
				}
				
				// The final scale is the base scale captured once, multiplied by this entry's
				// factor from the XML.
				texts[i].textScale = scaleLines[texts[i].xmlIndex];
				texts[i].textTransform.localScale = new Vector3(texts[i].basicScale.x*texts[i].textScale,texts[i].basicScale.y*texts[i].textScale,texts[i].basicScale.z*texts[i].textScale);

				// The Arabic fix is applied after the plain text is set, so it works on the
				// freshly assigned string.
				if(language == "Arapski"){
					texts[i].textTransform.GetComponent<TextMesh>().text = ArabicFixer.Fix(texts[i].textTransform.GetComponent<TextMesh>().text);
				}

			}
		}

		SetStaticStrings ();
	}

	private void SetStaticStrings(){

		Debug.Log ("vrati lokalizaciju velicine");

		// Each GetText2 call reloads and reparses the file, so this block parses it seven times.
		LevelKontroler.sizeBaby = GetText2 (161);
		LevelKontroler.sizeKind = GetText2 (162);
		LevelKontroler.sizeKid = GetText2 (163);
		LevelKontroler.sizeTeen = GetText2 (164);
		LevelKontroler.sizeStudent = GetText2 (165);
		LevelKontroler.sizeAdult = GetText2 (166);
		LevelKontroler.levelText = GetText2 (67);

		if (GameObject.Find ("LevelController") != null) {
			// DontRequireReceiver keeps the message from raising an error if nothing on
			// LevelController handles OsveziTekstove.
			GameObject.Find ("LevelController").SendMessage ("OsveziTekstove", SendMessageOptions.DontRequireReceiver);
		}
	}
}
