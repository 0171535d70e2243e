/*
 * Shows each companion game's plain icon or its installed icon, driven by a string of 'i' and 'n'
 * flags. On enable and on resume, it asks the Komunikacija object to run ProveriDownloadObican;
 * the R and W keys set every icon to not installed or installed.
 */
using UnityEngine;

public class KontrolaInstaliranih : MonoBehaviour {

	/// <summary>
	/// Parallel arrays: index i is the same game in both.
	/// </summary>
	public GameObject[] DecaIkonice;
	public GameObject[] DecaIkoniceInstalirane;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Input.GetKeyUp(KeyCode.R))
		{
			PodesiIkonice("nnnn");
		}
		
		if(Input.GetKeyUp(KeyCode.W))
		{
			PodesiIkonice("iiii");
		}
		
	}

	void OnEnable()
	{
		if(GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican", SendMessageOptions.DontRequireReceiver);
	}

	void OnApplicationPause(bool paused)
	{
		if (!paused && GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriDownloadObican");
		}
	}

	//ulazni string pri pozivu je niz znakova 'n' za not-installed ili 'i' za installed
	//primer: "nnii" - prve dve igrice nisu instalirane, druge dve jesu
	public void PodesiIkonice(string poruka)
	{
		// poruka needs at least as many characters as DecaIkonice has entries; any character other
		// than 'i' counts as not installed.
		for(int i=0; i<DecaIkonice.Length; i++)
		{
			if(poruka[i] == 'i')
			{
				DecaIkonice[i].SetActive(false);
				DecaIkoniceInstalirane[i].SetActive(true);
			}
			else
			{
				DecaIkonice[i].SetActive(true);
				DecaIkoniceInstalirane[i].SetActive(false);
			}
		}
	}

	//kada je instalirana prvi put igrica kada ona nije trenutno aktivna app
	void ProveriDobitak(string poruka)
	{
		string returnovana = string.Empty;
		int povecanje = 0;

		// Records newly installed games in PlayerPrefs. For example, "inin" with nothing saved
		// sets keys 0 and 2 to "i", counts 2 and builds "inin"; repeating the call builds "nnnn".
		for(int i=0; i<DecaIkonice.Length; i++)
		{
			if(poruka[i] == 'i')
			{
				if(PlayerPrefs.GetString("InstaliranaIgrica"+i.ToString(), "n") == "n")
				{
					PlayerPrefs.SetString("InstaliranaIgrica"+i.ToString(), "i");
					povecanje++;

					returnovana += "i";
				}
				else
				{
					returnovana += "n";
				}
			}
			else
			{
				returnovana += "n";
			}
		}
	}


}
