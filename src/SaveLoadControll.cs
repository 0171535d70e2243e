/*
 * Keeps one persistent instance that snapshots preference keys into a PlayerPrefsData object and
 * restores them, either from a numbered file under Application.persistentDataPath or from a byte
 * array. Saving walks the LISTA0, LISTA1, … entries in UnityEngine.PlayerPrefs, each shaped
 * "key###type", and copies every non-skipped key's value into parallel key and value lists by
 * type. Loading switches to scene 29, waits, writes the stored values back, waits again, picks
 * BeetweenScenesManager.sceneToLoad from two stored values and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

using System.Runtime.Serialization;


//ova klasa je klasa koja se svaki put inicijalizuje i stavlja na scenu svaki put. Ona mora
//na starcu da garantuje da nece da se sacuva ništa. Prvo ce da se ucitaju postojece vrednosti
//pa pa ce scena da kokuje dalje.

public class SaveLoadControll: MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; later instances destroy themselves, so the kept object keeps its
	/// coroutines running across scene loads.
	/// </summary>
	public static SaveLoadControll control;

	/// <summary>
	/// Snapshot last read by SacekajIUcitaj or SetPlayerData; SacekajIUcitajSaGooglePlay reads it
	/// after its first wait.
	/// </summary>
	PlayerPrefsData loadovani_podaci;

	void Awake(){
		if (control == null) {
			DontDestroyOnLoad (gameObject);
			control = this;
		} 
		else if (control != this) {
			Destroy (gameObject);
		}

		PlayerPrefs.UcitajListu();
	}

	//kada se aplikacija prekine, izgubljen je fokus ili pauzirana neka druga stvar poput poruke ili slicno... samo na sajni..
	void OnApplicationPause(bool paused){
		//ako je true, uslo se u pauzu
		if (paused) {
			PlayerPrefs.SacuvajCeluListu();
		} 
		else {
			//ako je paused = false, znaci da se izasli iz pauze i zato nema pdreble da se nesto cuva
			PlayerPrefs.UcitajListu();
		}
	}

	void OnApplicationQuit(){
		PlayerPrefs.SacuvajCeluListu();
	}

	void Update () {
		//sluzi za testiranje! sa p radi save a sa i radi load!
		if (Input.GetKeyUp (KeyCode.P)) {
			SaveGame(1);
		}
		if (Input.GetKeyUp (KeyCode.I)) {
			LoadGame(1);
		}
	}
	
	
	//nema potrebe valjda da se ovde sastimaju!
	bool DaLiDaSkipujeKljuc(string kljuc){

		// Returns true for keys left out of snapshots: three exact names plus any key containing
		// one of six substrings. Such keys are never written to the file and are not overwritten
		// by a file load.
		if (kljuc == "StaroVremeIzlaz" || kljuc == "NumOfGames" || kljuc == "versionMiniGames") {
			return true;
		}
		if (kljuc.Contains("GameNames")
		    || kljuc.Contains("GamesKey")
		    || kljuc.Contains("GamesLink")){
			return true;
		}

		if (kljuc.Contains("danZadnjeDodele") || kljuc.Contains("mesecZadnjeDodele") || kljuc.Contains("godinaZadnjeDodele")){
			return true;
		}

		Debug.Log(kljuc);
		
		return false;
	}
	
	/// <summary>
	/// Flushes energy state and the key list first so the snapshot reflects current values; brojka
	/// picks the file, e.g. 1 gives playerInfo1.dat.
	/// </summary>
	public void SaveGame(int brojka){
		
		if (GameObject.Find("EnergyController") != null) {
			GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>().SacuvajEnergije();
		}
		//treba da cuvas sve!!! vrednosti koje pamtis
		PlayerPrefs.SacuvajCeluListu ();

		string destination = Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat";
		
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (destination);
		
		PlayerPrefsData data = new PlayerPrefsData ();

		int i = 0;

		Debug.Log ("pocinje cuvanje fajla");
		
		// The walk stops at the first missing LISTAn index, so a gap ends the scan even if higher
		// indices exist.
		while (PlayerPrefs.HasKey("LISTA" + i.ToString())) {
			string vrednostKljuca = UnityEngine.PlayerPrefs.GetString("LISTA" + i.ToString());

			// Entries are "key###type"; part 1 must exist and parse as an int, otherwise an
			// exception leaves the method after the file has been created.
			string[] odvojeniKljuc = vrednostKljuca.Split(new string[] { "###" },
			                                              System.StringSplitOptions.None);

			PrefsPodatak tempPodatak = new PrefsPodatak();
			tempPodatak.tip = int.Parse(odvojeniKljuc[1]);
			tempPodatak.key = odvojeniKljuc[0];
			
			// Incremented before the skip check so that continue still moves on to the next index.
			i++;
			
			if (DaLiDaSkipujeKljuc(tempPodatak.key)){
				
				continue;
			}		

			// Type codes: 1 float, 2 int, 3 string; any other code is read but stored nowhere.
			if (tempPodatak.tip == 1) {
				data.kljuceviFloat.Add (tempPodatak.key);
				data.vrednostiFloat.Add (PlayerPrefs.GetFloat (tempPodatak.key));
			}
			if (tempPodatak.tip == 2) {
				data.kljuceviInt.Add (tempPodatak.key);
				data.vrednostiInt.Add (PlayerPrefs.GetInt (tempPodatak.key));
			}
			if (tempPodatak.tip == 3) {
				data.kljuceviString.Add (tempPodatak.key);
				data.vrednostiString.Add (PlayerPrefs.GetString (tempPodatak.key));
			}
			
			
		}
		
		
		
		// Counts mirror the list sizes; the load loops iterate by these counts, not by Count.
		data.brojStringova = data.kljuceviString.Count;
		data.brojIntova = data.kljuceviInt.Count;
		data.brojFloatova = data.kljuceviFloat.Count;

		
		
		bf.Serialize (file, data);
		file.Close ();
		Debug.Log ("sacuvao fajl");
	}
	
	//Komunikacija javlja koliko je fajlova nadjeno; otvoren ekran za cuvanje odmah prikazuje taj broj
	public void PodesiLoadSaveEkranNaPocetku(int brojFajlova){
		SaveGameEkran ekran = FindObjectOfType<SaveGameEkran> ();
		if (ekran != null) {
			ekran.OsveziEkran ();
		}
	}

	public void LoadGame(int brojka){

		// Switches to scene 29 first; the coroutine, running on this persistent object, finishes
		// the restore after the change.
		Application.LoadLevel(29);
		StartCoroutine("SacekajIUcitaj",brojka);
		return;
	}





	IEnumerator SacekajIUcitaj (int brojka) {
		
		
		//sacekaj jednu peticu dok se load-uj..
		yield return new WaitForSeconds(0.2f);





		// If the slot file is missing, nothing is restored, but the scene choice below still runs
		// on the current values.
		if (File.Exists(Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat"))
		{
			string destination = Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat";
			BinaryFormatter bf = new BinaryFormatter();
			// With this binder, any type other than the snapshot and its list types raises
			// SerializationException, which is caught and logged below.
			bf.Binder = new DozvoljeniTipoviBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/playerInfo" + brojka.ToString() + ".dat", FileMode.Open);
			
			// Pre-created so a failed deserialization leaves an empty snapshot with zero counts,
			// and the loops below write nothing.
			loadovani_podaci = new PlayerPrefsData();

			try {
				loadovani_podaci = (PlayerPrefsData)bf.Deserialize(file);
			}
			catch (SerializationException e) {
				Debug.LogWarning(e.Message);
			}
			finally {
				file.Close();
			}


			
			// Keys absent from the file keep their current values; each stored key is deleted and
			// then set, so a key held under another type is replaced.
			for (int i = 0; i < loadovani_podaci.brojFloatova; i++) {
				
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviFloat [i]);
				PlayerPrefs.SetFloat (loadovani_podaci.kljuceviFloat [i], loadovani_podaci.vrednostiFloat [i]);
			}
			
			for (int i = 0; i < loadovani_podaci.brojIntova; i++) {
				
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviInt [i]);
				PlayerPrefs.SetInt (loadovani_podaci.kljuceviInt [i], loadovani_podaci.vrednostiInt [i]);
			}
			
			for (int i = 0; i < loadovani_podaci.brojStringova; i++) {
				
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviString [i]);
				PlayerPrefs.SetString (loadovani_podaci.kljuceviString [i], loadovani_podaci.vrednostiString [i]);
			}
		}

		
		//sacekaj jednu peticu dok se load-uj..
		yield return new WaitForSeconds(0.2f);
		
		// VelicinaPande below 4 selects 27 or 24, otherwise 17 or 2, taking the first of each pair
		// when OstavljenDaSpava is "da". A missing VelicinaPande defaults to 6, so with
		// OstavljenDaSpava "da" the result is 17.
		int velicina = PlayerPrefs.GetInt ("VelicinaPande",6);

		if (velicina < 4){
			if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
				BeetweenScenesManager.sceneToLoad = 27;
			}else{
				BeetweenScenesManager.sceneToLoad = 24;
			}
		}
		else {
			if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
				BeetweenScenesManager.sceneToLoad = 17;
			}else{
				BeetweenScenesManager.sceneToLoad = 2;
			}
		}
		Application.LoadLevel (1);
	}
	
	/// <summary>
	/// Parallel lists: the value at index i belongs to the key at index i of the matching key list.
	/// </summary>
	[System.Serializable]
	private class PlayerPrefsData {
		
		//ova tri integera stalno se pretrazuju...
		public int brojStringova;
		public int brojIntova;
		public int brojFloatova;
		public List<string> kljuceviString = new List<string>();
		public List<string> vrednostiString = new List<string>();
		public List<string> kljuceviInt = new List<string>();
		public List<int> vrednostiInt = new List<int>();
		public List<string> kljuceviFloat = new List<string>();
		public List<float> vrednostiFloat = new List<float>();
	}

	private sealed class DozvoljeniTipoviBinder : SerializationBinder {
		/// <summary>
		/// Returns the resolved type only if it is one of the four listed; anything else, including
		/// a name that does not resolve, throws.
		/// </summary>
		public override System.Type BindToType(string assemblyName, string typeName) {
			System.Type tip = System.Type.GetType(typeName + ", " + assemblyName);
			if (tip == typeof(PlayerPrefsData)
			    || tip == typeof(List<string>)
			    || tip == typeof(List<int>)
			    || tip == typeof(List<float>)) {
				return tip;
			}
			throw new SerializationException("Nedozvoljen tip: " + typeName);
		}
	}


	
	/// <summary>
	/// Restores from bytes such as GetPlayerData returns; a rejected type or malformed data throws
	/// to the caller, since nothing here catches it.
	/// </summary>
	public void SetPlayerData(byte[] array) {
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new DozvoljeniTipoviBinder ();
		
		Stream stream = new MemoryStream ();
		stream.Write(array, 0, array.Length);
		// Rewinds the stream, because Write leaves the position at the end.
		stream.Seek (0, SeekOrigin.Begin);
		
		loadovani_podaci = new PlayerPrefsData();
		
		loadovani_podaci = (PlayerPrefsData)bf.Deserialize(stream);


		LoadGameFromGoogle ();

	}
	
	public void LoadGameFromGoogle(){
		

		Application.LoadLevel(29);
		StartCoroutine("SacekajIUcitajSaGooglePlay");
	}
	
	
	IEnumerator SacekajIUcitajSaGooglePlay () {
		//sacekaj jednu peticu dok se load-uj..
		yield return new WaitForSeconds(0.2f);

		// Unlike the file load, every key is cleared first, so keys not in the snapshot, including
		// those DaLiDaSkipujeKljuc excludes, are gone afterwards.
		PlayerPrefs.DeleteAll ();

		for (int i = 0; i < loadovani_podaci.brojFloatova; i++) {

			PlayerPrefs.SetFloat (loadovani_podaci.kljuceviFloat [i], loadovani_podaci.vrednostiFloat [i]);
		}

		
		for (int i = 0; i < loadovani_podaci.brojIntova; i++) {
			
			PlayerPrefs.SetInt (loadovani_podaci.kljuceviInt [i], loadovani_podaci.vrednostiInt [i]);
		}
		
		for (int i = 0; i < loadovani_podaci.brojStringova; i++) {
			
			PlayerPrefs.SetString (loadovani_podaci.kljuceviString [i], loadovani_podaci.vrednostiString [i]);
		}


		//sacekaj jednu peticu dok se load-uj..
		yield return new WaitForSeconds(0.2f);
		
		int velicina = PlayerPrefs.GetInt ("VelicinaPande",6);
		
		if (velicina < 4){
			if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
				BeetweenScenesManager.sceneToLoad = 27;
			}else{
				BeetweenScenesManager.sceneToLoad = 24;
			}
		}
		else {
			if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
				BeetweenScenesManager.sceneToLoad = 17;
			}else{
				BeetweenScenesManager.sceneToLoad = 2;
			}
		}
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Builds the same snapshot as SaveGame but returns it as bytes instead of writing a file;
	/// SetPlayerData reads this form.
	/// </summary>
	public byte[] GetPlayerData() {

		
		if (GameObject.Find("EnergyController") != null) {
			GameObject.Find("EnergyController").GetComponent<KontrolaEnergija>().SacuvajEnergije();
		}
		//treba da cuvas sve!!! vrednosti koje pamtis
		PlayerPrefs.SacuvajCeluListu ();

		BinaryFormatter bf = new BinaryFormatter ();
		Stream outStream = new MemoryStream ();
		
		PlayerPrefsData data = new PlayerPrefsData ();

		int i = 0;

		Debug.Log ("pocinje cuvanje fajla");
		while (PlayerPrefs.HasKey("LISTA" + i.ToString())) {
			string vrednostKljuca = UnityEngine.PlayerPrefs.GetString("LISTA" + i.ToString());
			
			string[] odvojeniKljuc = vrednostKljuca.Split(new string[] { "###" },
			                                              System.StringSplitOptions.None);
			
			PrefsPodatak tempPodatak = new PrefsPodatak();
			tempPodatak.tip = int.Parse(odvojeniKljuc[1]);
			tempPodatak.key = odvojeniKljuc[0];
			
			i++;
			
			if (DaLiDaSkipujeKljuc(tempPodatak.key)){
				
				continue;
			}	

			if (tempPodatak.tip == 1) {
				data.kljuceviFloat.Add (tempPodatak.key);
				data.vrednostiFloat.Add (PlayerPrefs.GetFloat (tempPodatak.key));
			}
			if (tempPodatak.tip == 2) {
				data.kljuceviInt.Add (tempPodatak.key);
				data.vrednostiInt.Add (PlayerPrefs.GetInt (tempPodatak.key));
			}
			if (tempPodatak.tip == 3) {
				data.kljuceviString.Add (tempPodatak.key);
				data.vrednostiString.Add (PlayerPrefs.GetString (tempPodatak.key));
			}

		} 

		data.brojStringova = data.kljuceviString.Count;
		data.brojIntova = data.kljuceviInt.Count;
		data.brojFloatova = data.kljuceviFloat.Count;

		bf.Serialize(outStream, data);
		return ((MemoryStream)outStream).ToArray ();
	}







	
}
