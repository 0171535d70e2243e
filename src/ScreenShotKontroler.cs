/*
 * Saves a screenshot as a numbered PNG in a folder under persistentDataPath, loads it back onto a
 * material and then opens the share screen. Slikaj starts the ScreenShot coroutine unless one is
 * already running. The coroutine picks the next unused number and stores it in PlayerPrefs
 * "brojka", which the gallery screen reads. It hides Kamera during the capture, waits for the file
 * to appear, and tells the Komunikacija object about the new path. It then scales slika to the
 * photo's aspect and publishes that ratio in odnosShareSlika before calling UpaliShare.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ScreenShotKontroler : MonoBehaviour {

	public GameObject xDugmePranjeZuba;
	public GameObject zajednickoZaSobe;
	public GameObject PranjeZubaSoba;
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject Kamera;
	private string putanja;
	/// <summary>
	/// Width-to-height ratio of the last loaded capture, shared statically with ShareSlikeEkran to
	/// size its quads; 4.5 until the first capture.
	/// </summary>
	public static float odnosShareSlika = 4.5f;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private bool mozeSlika = true;
	// Use this for initialization
	void Start () {
		// Creates the photo folder up front so the existence checks and the capture write into a
		// directory that exists.
		if (!Directory.Exists(Application.persistentDataPath+"/EmmaTheCat"))
		{
			Directory.CreateDirectory(Application.persistentDataPath+"/EmmaTheCat");
		}
	}

	public void Slikaj()
	{
		// The flag is cleared only at the end of the coroutine, so taps made during a capture are
		// ignored.
		if (mozeSlika)
		{
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	IEnumerator ScreenShot()
	{
		yield return new WaitForEndOfFrame();

		int brojka;

		if (PlayerPrefs.HasKey("brojka"))
		{
			brojka = PlayerPrefs.GetInt("brojka");
		}
		else 
		{
			brojka = 0;
		}

		brojka++;
		Kamera.SetActive(false);

		// Skips numbers already on disk: with saved brojka 4 the search starts at 5, and if
		// Photo05.png exists it moves on to Photo06.png.
		while (File.Exists(Application.persistentDataPath+"/EmmaTheCat/Photo0"+ brojka.ToString()+".png"))
		{
			brojka++;
		}
		PlayerPrefs.SetInt("brojka",brojka);

		putanja = Application.persistentDataPath+"/EmmaTheCat/Photo0"+ brojka.ToString()+".png";
		Debug.Log(putanja);

		yield return new WaitForFixedUpdate();

		Resources.UnloadUnusedAssets();
		
		if (Screen.width < 800)
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png",1);		
		}
		else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png",1);		
		}
		float pocetakCekanja = Time.realtimeSinceStartup;
		// Waits up to 5 seconds of real time for the file, because the capture call returns before
		// the PNG has been written.
		while (!File.Exists(putanja) && Time.realtimeSinceStartup - pocetakCekanja < 5f)
		{
			yield return null;
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);

		string put = string.Empty;
		put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put);
		}
		Kamera.SetActive(true);

		// If the file never appeared, the texture and scale stay as before, but mozeSlika is still
		// reset and the share screen still opens.
		Texture2D tex = null;
		if (System.IO.File.Exists(put))
		{
			byte[] fileData = System.IO.File.ReadAllBytes(put);
			tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
			tex.LoadImage(fileData);

			int sirina = tex.width;
			int visina = tex.height;
			// For example, a 1920x1080 capture gives 1.78, so the quad becomes about 10.67 by 6
			// units.
			float odnos = (float)sirina/(float)visina;
			odnosShareSlika = odnos;
			Debug.Log("odnos : "+odnos);
			slika.transform.localScale = new Vector3(6f*odnos,6f,0.1f);
			SlikanaSlika1.mainTexture = tex;
		}
		mozeSlika = true;
		kontrolaProtoka.UpaliShare();
	}
}
