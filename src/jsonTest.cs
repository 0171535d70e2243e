/*
 * Downloads a JSON list of mini-games and finds the entry whose gamename equals this component's
 * gameName. From there it caches update and version numbers, per-language names, type, key and
 * link in PlayerPrefs. Start runs this once, and UcitajMiniIgre runs it again with
 * reloadCrossImages set so icons refresh even when the version is unchanged. On a refresh the icon
 * folder is deleted, and SavePicturesCross then saves each listed icon into it as a PNG. The new
 * version is recorded only if every download succeeded.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holder for one JSON entry. ProcessjsonCross fills gameName, iconlink, type, key and link from
/// the matching fields.
/// </summary>
public class parseJSON
{
    public string versionAndroid;
    public string gameName;
    public string iconlink;
    public string type;
    public string key;
    public string link;
    
    public string[] nameLocalized;
    
    
}

public class jsonTest:MonoBehaviour
{
    public string gameName;

    /// <summary>
    /// Collects the cached entries in ProcessjsonCross for SavePicturesCross to download. It is
    /// recreated on every UcitajJson run.
    /// </summary>
    private List<parseJSON> itemsCross;
    private bool reloadCrossImages;
    
    int indexForCross;
    int versionNum;
    
    int verUpdate;

    void Start()
    {
        StartCoroutine("UcitajJson");
    }

    public void UcitajMiniIgre()
    {
        reloadCrossImages = true;
        StartCoroutine("UcitajJson");
    }


    private IEnumerator UcitajJson()
    {
        yield return new WaitForSeconds(0.1f);
        
        
        itemsCross = new List<parseJSON>();

        string url = "https://cross.example/download/MiniGames/MiniGames.json"; 
        WWW www = new WWW(url);
        yield return www;

        // FindIndexForCross runs as a nested coroutine and is awaited, so indexForCross is set
        // before the check. A value of -1 means no entry matched and nothing is cached.
        if (www.error == null)
        {
            yield return StartCoroutine("FindIndexForCross", www.data);
            Debug.Log(" ************************************* IndexForCros: " + indexForCross);
            if (indexForCross >= 0)
            {
                ProcessjsonCross(www.data);
            }

        }
        else
        {
            Debug.Log("************************************* ERROR: " + www.error);
        }
        www.Dispose();
        
    }


    private IEnumerator FindIndexForCross(string jsonString)
    {
        yield return new WaitForSeconds(0.01f);
        parseJSON book;
        // Walks the top-level array in order and stops at the first matching gamename, so a match
        // at position 3 sets indexForCross to 3.
        JsonData jsonElements = JsonMapper.ToObject(jsonString);
        indexForCross = -1;
        for (int i = 0; i < jsonElements.Count; i++)
        {
            book = new parseJSON();
            book.gameName = jsonElements[i]["gamename"].ToString();
            if (book.gameName == gameName)
            {
                indexForCross = i;
                break;
            }
        }
    }

    private void ProcessjsonCross(string jsonString)
    {
        parseJSON book;
        JsonData jsonElements = JsonMapper.ToObject(jsonString);

        // Both version fields come from the matched entry and are parsed as integers, so a
        // non-numeric value makes int.Parse throw.
        string verStr = jsonElements[indexForCross]["versionAndroid"].ToString();
        versionNum = int.Parse(verStr);

        string verUpa = jsonElements[indexForCross]["verAndoridUpdate"].ToString();
        verUpdate = int.Parse(verUpa);
        
        // dostupanUpdate defaults to 3, so with nothing stored an update is flagged only when
        // verAndoridUpdate is 4 or more. The value is then stored, so this check does not flag the
        // same update again.
        if(verUpdate > PlayerPrefs.GetInt("dostupanUpdate", 3))
        {
	        PlayerPrefs.SetInt("dostupanUpdate", verUpdate);
        	Komunikacija.updateDostupan = true;
        }
        
        
        // The icon cache is rebuilt when the JSON version is above the stored versionMiniGames
        // (default 0) or a reload was requested. The whole folder is deleted first so no old icons
        // remain.
        if (versionNum > PlayerPrefs.GetInt("versionMiniGames", 0) || reloadCrossImages)
        {
            reloadCrossImages = false;
            string dir = Application.persistentDataPath + "/IconMiniGames";
            DirectoryInfo SlikeZaMini = new DirectoryInfo (dir);
            if (Directory.Exists (dir)) {
                SlikeZaMini.Delete (true);
            }
            
            Debug.Log("TrenutnaVerzija Jsona " + versionNum + " jsonElements.Count: " + jsonElements.Count);
            
            int brDatuByLang = 0;
            int brojDatuByLang = 0;
            // The scan starts at the matched index and caches only entries with the same gamename
            // and a non-empty iconlink. Each cached entry takes the next slot number as a key
            // suffix, so the second one writes GamesType1, GamesKey1 and GamesLink1.
            for (int i = indexForCross; i < jsonElements.Count; i++)
            {
                book = new parseJSON();
                book.gameName = jsonElements[i]["gamename"].ToString();
                book.iconlink = jsonElements[i]["iconlink"].ToString();
                book.type     = jsonElements[i]["type"].ToString();
                book.key      = jsonElements[i]["key"].ToString();
                book.link     = jsonElements[i]["link"].ToString();
                 
                if (!string.IsNullOrEmpty(book.iconlink))
                {
                if(book.gameName == gameName){
                    // The 26 language names come from fields jez0 to jez25. An entry with a key
                    // stores them under GameNames and one without under GameNamesExt, suffixed by
                    // slot and then language, so slot 0 with language 12 gives GameNames012.
                    for (int j = 0; j < 26; j++)
                    {
                        if(!string.IsNullOrEmpty(book.key))
                        {
                            PlayerPrefs.SetString("GameNames" + brojDatuByLang.ToString() + j.ToString(), jsonElements[i]["jez" + j].ToString());
                        }
                        else
                        {
                            PlayerPrefs.SetString("GameNamesExt" + brojDatuByLang.ToString() + j.ToString(), jsonElements[i]["jez" + j].ToString());
                        }
                    }
                    PlayerPrefs.SetString("GamesType" + brojDatuByLang.ToString(), book.type);
                    PlayerPrefs.SetString("GamesKey" + brojDatuByLang.ToString(), book.key);
                    PlayerPrefs.SetString("GamesLink" + brojDatuByLang.ToString(), book.link);

                    LoadElementsCross(book);
                    brDatuByLang++;
                    brojDatuByLang++;
                }
                }
            }

            // NumOfGames changes only when at least one entry was cached. The icon download starts
            // either way.
            if (brDatuByLang > 0)
            {
                PlayerPrefs.SetInt("NumOfGames", brDatuByLang);
            }
            StartCoroutine("SavePicturesCross");
        }
    }

    private void LoadElementsCross(parseJSON book)
    {
        itemsCross.Add(book);
    }
    
    /// <summary>
    /// Icons are fetched one at a time. Each is loaded into a texture, which LoadImageIntoTexture
    /// resizes to the image, and saved as Photo plus its itemsCross position, matching the slot
    /// numbers in the keys.
    /// </summary>
    private IEnumerator SavePicturesCross()
    {
		if (!Directory.Exists(Application.persistentDataPath + "/IconMiniGames"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/IconMiniGames");
		}
		
        while (!Caching.ready)
            yield return null;
        int error=0;
        for (int i = 0; i < itemsCross.Count; i++)
        {
        WWW www = new WWW(itemsCross[i].iconlink.ToString());
        yield return www;

        if (www.error == null)
        {
            Texture2D temp = new Texture2D(128, 128, TextureFormat.RGB24, false);
            www.LoadImageIntoTexture(temp);
            
            byte[] fileData = temp.EncodeToPNG();
            string path = Application.persistentDataPath + "/IconMiniGames/" + "Photo" + i.ToString() + ".png";
            File.WriteAllBytes(path, fileData);
        }
        else
        {
            error++;
        }
        www.Dispose();

        }
       yield return new WaitForSeconds(1f);
        Resources.UnloadUnusedAssets();
        // A failed download leaves versionMiniGames unchanged, so the next run with the same JSON
        // version rebuilds the folder again.
        if(error ==0){
            PlayerPrefs.SetInt("versionMiniGames", versionNum);
        }

    }
}
