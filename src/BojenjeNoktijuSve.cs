/*
 * Keeps the stickers placed on the nails and three 512x512 nail textures in step with the screen
 * and with storage. Awake rebuilds stickers from PlayerPrefs as hidden children of stickerHolder,
 * then loads the last saved PNGs, or on the first run saves the current textures as originals.
 * OnDisable writes both back. The public switches change the nail material and which stickers are
 * visible and clickable. The capture coroutines toggle stickers between frames and copy rt (and
 * rtMask for the glitter mask) into the textures, so each capture shows what was rendered after
 * the toggle.
 */
using UnityEngine;
using System.Collections;
using System.IO;
public class BojenjeNoktijuSve : MonoBehaviour
{
	public Transform stickerHolder;
	/// <summary>
	/// Loaded sticker data, one entry per sticker: x and y are the world position, and z is the
	/// numeric sprite name.
	/// </summary>
	Vector3[] stickerArray2;
	/// <summary>
	/// Sticker object names, parallel to stickerArray2; the first character of each is the finger
	/// digit.
	/// </summary>
	string[] sacuvanaImena;
	/// <summary>
	/// Counts loaded stickers so that each one gets its own z offset and its own button names.
	/// </summary>
	int counterName;
	/// <summary>
	/// stickerArray and imenaZaCuvanje are rebuilt on each save, in the same order as
	/// stickerHolder's children.
	/// </summary>
	Vector3[] stickerArray;
	string[] imenaZaCuvanje;
	
    public Camera rtCamera;

	
	/// <summary>
	/// Source for the nail captures; ReadPixels reads a 512x512 block from its lower-left corner,
	/// so it must be at least that size.
	/// </summary>
	public RenderTexture rt;
    /// <summary>
    /// Source for the glitter mask capture in SacuvajSlikuLakiranje.
    /// </summary>
    public RenderTexture rtMask;
    public Texture2D tekturaZaNokti, tekturaZaNoktiBezStikera, tekturaMaskaZaGlitter;
	public SkinnedMeshRenderer noktiSkin;
	public Material noktiDokBojiMat, noktiNormalanMat;
    public static bool glitterUkljucen = true;

    public Transform holderDecals, holderMaskDecals;




	/// <summary>
	/// Deactivates every sticker; the capture coroutines wait a frame after this so that rt is
	/// rendered without them.
	/// </summary>
	private void UgasiSveStikere(){
		Debug.Log("UgasiSveStikere");

		for (int i = 0; i < stickerHolder.childCount; i++) {
            stickerHolder.transform.GetChild(i).gameObject.SetActive (false);
        }
    }








	/// <summary>
	/// Shows only the stickers of one finger and makes them clickable. For example, with poljePrsta
	/// 2 a child named "2..." is activated and "3..." is hidden. Every child name must begin with a
	/// digit, or int.Parse throws.
	/// </summary>
	private void UpaliStikere(int poljePrsta){
		Debug.Log("UpaliStikere");
		for (int i = 0; i < stickerHolder.childCount; i++) {
			string trimovano = stickerHolder.transform.GetChild(i).name.Substring (0, 1);
			int prl = int.Parse (trimovano);
			if (prl == poljePrsta) {
				stickerHolder.transform.GetChild(i).gameObject.SetActive (true);
			} else {
				stickerHolder.transform.GetChild (i).gameObject.SetActive (false);
			}
			stickerHolder.transform.GetChild (i).GetComponent<BoxCollider> ().enabled = true;
		}
	}





	private void UpaliSveStikere(){
		for (int i = 0; i < stickerHolder.childCount; i++) {
			stickerHolder.transform.GetChild(i).gameObject.SetActive (true);
		}

	}


	/// <summary>
	/// Shows every sticker but turns off its collider, so stickers stay visible while painting but
	/// can't be grabbed.
	/// </summary>
	private void UpaliStikereZaLakiranje(int poljePrsta){
		Debug.Log("UpaliStikereZaLakiranje");
		for (int i = 0; i < stickerHolder.childCount; i++) {
			string trimovano = stickerHolder.transform.GetChild(i).name.Substring (0, 1);
			int prl = int.Parse (trimovano);
				stickerHolder.transform.GetChild(i).gameObject.SetActive (true);
			stickerHolder.transform.GetChild (i).GetComponent<BoxCollider> ().enabled = false;
		}
	}

	/// <summary>
	/// Stickers must be created before UpalioLakiranje so that it can show them, and the folder
	/// must exist before any PNG is written.
	/// </summary>
	void Awake () {
        UcitajSveStikere();



        UpalioLakiranje();

		if (!Directory.Exists (Application.persistentDataPath + "/EmmaPhotos")) {
					Directory.CreateDirectory (Application.persistentDataPath + "/EmmaPhotos");
		}
		// Only the presence of this key matters; it marks that the originals were written, and its
		// value is never read.
		if (!PlayerPrefs.HasKey ("SacuvaoOriginale")) {
			SacuvajOriginalSliku ();
		} else {
			UcitajTrenutneSlike ();
		}
	}


    /// <summary>
    /// Saves the images and the stickers whenever the component is disabled, including when the
    /// scene unloads.
    /// </summary>
    void OnDisable () {
		SacuvajTrenutneSlike ();
		SacuvajSveStikere ();

	}

	/// <summary>
	/// Rebuilds each saved sticker from the prefab and places it under stickerHolder, hidden. For
	/// example, the entry (1.5, -2, 7) named "3..." loads sprite "7" and is tied to finger 3. As
	/// the third loaded sticker, it sits 0.3 lower on z than the prefab.
	/// </summary>
	public void UcitajSveStikere(){
		stickerArray2 =  PlayerPrefsX.GetVector3Array ("StikeriManikirSvi");
		sacuvanaImena = PlayerPrefsX.GetStringArray ("StikeriManikirSviImena");

		for (int i = 0; i < stickerArray2.Length; i++) {
			counterName++;
			float x = stickerArray2 [i].x;
			float y = stickerArray2 [i].y;
			float name = stickerArray2 [i].z;
			GameObject o = (GameObject)Instantiate (Resources.Load ("ResourcesManikir/Stickers/StickerManikirZaPrst"));

			Sprite spritee = Resources.Load<Sprite> ("ResourcesManikir/Stickers/" + name.ToString()) as Sprite;

			o.transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().sprite = spritee;


			// Relies on sacuvanaImena being at least as long as stickerArray2, as
			// SacuvajSveStikere writes them.
			string trimovano = sacuvanaImena [i].Substring (0, 1);
			int prl = int.Parse (trimovano);
			o.transform.GetChild(0).GetChild(0).GetComponent<ProracunajSvojuPoziciju> ().PodesiPrst (prl);

			// Child 1 holds the close and rotate/scale buttons, which stay hidden on load.
			o.transform.GetChild (1).gameObject.SetActive (false);

			float rr = (float)counterName / 10f;
			o.transform.position = new Vector3 (x,y, o.transform.position.z-rr);
			o.transform.parent = stickerHolder;


			o.name = sacuvanaImena [i];
			// Numbered names keep the button objects of different stickers apart.
			o.transform.GetChild (1).GetChild (0).gameObject.name = "CloseButton" + counterName;
			o.transform.GetChild (1).GetChild (1).gameObject.name = "RotScaleButton" + counterName;
			o.gameObject.SetActive (false);

		}
		Debug.Log ("Ucitao stikere: " + stickerArray2.Length);
	}



	/// <summary>
	/// Stores each sticker's x, y and its sprite name parsed as a float, plus its object name.
	/// Sprite names must be numeric, or float.Parse throws. With no stickers, both keys are deleted
	/// so that nothing stale is reloaded.
	/// </summary>
	private void SacuvajSveStikere(){
		if (stickerHolder.transform.childCount > 0) {
			imenaZaCuvanje = new string[stickerHolder.transform.childCount];

			stickerArray = new Vector3[stickerHolder.transform.childCount];
			for (int i = 0; i < stickerHolder.transform.childCount; i++) {
				float x = stickerHolder.transform.GetChild (i).position.x;
				float y = stickerHolder.transform.GetChild (i).position.y;

				string name = stickerHolder.transform.GetChild (i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name.ToString();
				imenaZaCuvanje [i] = stickerHolder.transform.GetChild (i).name;
				float na = float.Parse(name);
				stickerArray[i] = new Vector3(x, y, na);
			}
			PlayerPrefs.DeleteKey ("StikeriManikirSviImena");
			PlayerPrefsX.SetStringArray ("StikeriManikirSviImena", imenaZaCuvanje);


			PlayerPrefs.DeleteKey ("StikeriManikirSvi");
			PlayerPrefsX.SetVector3Array ("StikeriManikirSvi", stickerArray);
			Debug.Log ("Cuva stikere: " + stickerHolder.transform.childCount);
		} else {
			PlayerPrefs.DeleteKey ("StikeriManikirSvi");
			PlayerPrefs.DeleteKey ("StikeriManikirSviImena");
		}


	}


    
    /// <summary>
    /// Writes the current textures as the restore point for ResetujCeluSliku; it runs only while
    /// the marker key is absent.
    /// </summary>
    private void SacuvajOriginalSliku()
    {
        byte[] bytes = tekturaZaNokti.EncodeToPNG();
        string filePath = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiOriginal" + ".png";
        Debug.Log(filePath);
        System.IO.File.WriteAllBytes(filePath, bytes);


        byte[] bytesBs = tekturaZaNoktiBezStikera.EncodeToPNG();

        string filePathBs = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikeraOriginal" + ".png";
        System.IO.File.WriteAllBytes(filePathBs, bytesBs);


        byte[] bytesMask = tekturaMaskaZaGlitter.EncodeToPNG();

        string filePathMask = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitterOriginal" + ".png";
        System.IO.File.WriteAllBytes(filePathMask, bytesMask);


        PlayerPrefs.SetString ("SacuvaoOriginale", "aaa");
    }
    

    /// <summary>
    /// Destroys all stickers and reloads the original PNGs into the textures; a missing file leaves
    /// that texture unchanged.
    /// </summary>
    public void ResetujCeluSliku()
    {
        PlayerPrefs.DeleteKey("StikeriManikirSvi");

        // Destroy is deferred to the end of the frame, so child indices stay valid while this loop
        // runs.
        for (int i = 0; i < stickerHolder.transform.childCount; i++)
        {
            Destroy(stickerHolder.transform.GetChild(i).gameObject);
        }

        string filePath = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiOriginal" + ".png";

        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            tekturaZaNokti.LoadImage(fileData);
        }

        string filePathBs = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikeraOriginal" + ".png";

        if (File.Exists(filePathBs))
        {
            byte[] fileData = File.ReadAllBytes(filePathBs);
            tekturaZaNoktiBezStikera.LoadImage(fileData);
        }

        string filePathMask = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitterOriginal" + ".png";

        if (File.Exists(filePathMask))
        {
            byte[] fileData = File.ReadAllBytes(filePathMask);

            tekturaMaskaZaGlitter.LoadImage(fileData);
        }
    }



    /// <summary>
    /// Overwrites the working PNGs that UcitajTrenutneSlike loads on the next Awake.
    /// </summary>
    private void SacuvajTrenutneSlike()
    {
        byte[] bytes = tekturaZaNokti.EncodeToPNG();
        string filePath = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNokti" + ".png";
        System.IO.File.WriteAllBytes(filePath, bytes);


        byte[] bytesBs = tekturaZaNoktiBezStikera.EncodeToPNG();

        string filePathBs = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikera" + ".png";
        System.IO.File.WriteAllBytes(filePathBs, bytesBs);


        byte[] bytesMask = tekturaMaskaZaGlitter.EncodeToPNG();

        string filePathMask = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitter" + ".png";
        System.IO.File.WriteAllBytes(filePathMask, bytesMask);


        PlayerPrefs.SetString ("SacuvaoOriginale", "aaa");
    }


    /// <summary>
    /// Any absent file leaves its texture as it was assigned in the scene.
    /// </summary>
    private void UcitajTrenutneSlike()
    {
        string filePath = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNokti" + ".png";

        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            tekturaZaNokti.LoadImage(fileData);
        }

        string filePathBs = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaZaNoktiBezStikera" + ".png";

        if (File.Exists(filePathBs))
        {
            byte[] fileData = File.ReadAllBytes(filePathBs);
            tekturaZaNoktiBezStikera.LoadImage(fileData);
        }

        string filePathMask = Application.persistentDataPath + "/EmmaPhotos/" + "tekturaMaskaZaGlitter" + ".png";

        if (File.Exists(filePathMask))
        {
            byte[] fileData = File.ReadAllBytes(filePathMask);

            tekturaMaskaZaGlitter.LoadImage(fileData);
        }
    }


    /// <summary>
    /// The string must match the coroutine's method name exactly.
    /// </summary>
    public void SacuvajSlikuZaStikere()
	{



		StartCoroutine ("SacuvajSlikuStikeri");
	}

	public void SacuvajSlikuZaStikereBezMat()
	{

		StartCoroutine ("SacuvajSlikuStikeriINeMenjajMat");
	}

	public void UpalioStikere()
	{
		Debug.Log ("UpalioStikere");
		noktiSkin.material = noktiDokBojiMat;
	}

	/// <summary>
	/// Switches the nails to the painting material and shows the stickers without colliders.
	/// </summary>
	public void UpalioLakiranje()
	{
		Debug.Log ("UpalioLakiranje");

        UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);
        noktiSkin.material = noktiDokBojiMat;
	}

	/// <summary>
	/// Hides all stickers and restores the normal nail material.
	/// </summary>
	public void UgasioLakiranjeEkran()
	{
		Debug.Log ("UgasioLakiranjeEkran");

		UgasiSveStikere ();
		noktiSkin.material = noktiNormalanMat;

	}

    /// <summary>
    /// Removes every decal under both holders once the glitter capture is finished.
    /// </summary>
    private void ClearDecals()
    {
        int iChildCount1 = holderDecals.transform.childCount;
        int iChildCount2 = holderMaskDecals.transform.childCount;

        GameObject[] gameObjectArray1 = new GameObject[iChildCount1];
        GameObject[] gameObjectArray2 = new GameObject[iChildCount2];

        // We first grab the references to the children before destroying any in case the structure of children changes while iterating through the list.

        for (int i = 0; i < iChildCount1; i++)
        {
            gameObjectArray1[i] = holderDecals.transform.GetChild(i).gameObject;
        }

        for (int i = 0; i < iChildCount2; i++)
        {
            gameObjectArray2[i] = holderMaskDecals.transform.GetChild(i).gameObject;
        }

        // Destroy all the game objects
        for (int i = 0; i < iChildCount1; i++)
        {
            Destroy(gameObjectArray1[i]);
        }
        for (int i = 0; i < iChildCount2; i++)
        {
            Destroy(gameObjectArray2[i]);
        }
    }

	/// <summary>
	/// Captures rt with stickers into tekturaZaNokti, then hides them, waits a frame and captures
	/// again into tekturaZaNoktiBezStikera. WaitForEndOfFrame before each ReadPixels lets the frame
	/// finish rendering in the new sticker state.
	/// </summary>
	IEnumerator SacuvajSlikuStikeri() {
		Debug.Log ("SacuvajSlikuStikeri");

        UpaliSveStikere ();

		yield return new WaitForEndOfFrame();

		// ReadPixels copies from the active render texture, so rt is made active only for the read
		// and cleared afterwards.
		RenderTexture.active = rt;
		tekturaZaNokti.filterMode = FilterMode.Point;
		tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
		tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		// Apply uploads the read pixels to the GPU; false skips mipmap generation.
		tekturaZaNokti.Apply(false);
		RenderTexture.active = null;

		yield return new WaitForEndOfFrame();

		UgasiSveStikere ();

		yield return new WaitForEndOfFrame();
		RenderTexture.active = rt;
		tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
		tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
		tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaZaNoktiBezStikera.Apply(false);
		RenderTexture.active = null;
        yield return new WaitForEndOfFrame();


		Debug.Log ("SacuvajSlikuStikeri");
		// vrati kako je bilo
		noktiSkin.material = noktiNormalanMat;
		// Deactivates the component's first child once the captures are done.
		transform.GetChild (0).gameObject.SetActive (false);
	}


	/// <summary>
	/// Makes the same captures as SacuvajSlikuStikeri, but keeps the painting material and ends
	/// with stickers shown without colliders.
	/// </summary>
	IEnumerator SacuvajSlikuStikeriINeMenjajMat() {
		Debug.Log ("SacuvajSlikuStikeri");

        UpaliSveStikere ();

		yield return new WaitForEndOfFrame();

		RenderTexture.active = rt;
		tekturaZaNokti.filterMode = FilterMode.Point;
		tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
		tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaZaNokti.Apply(false);
		RenderTexture.active = null;

		yield return new WaitForEndOfFrame();

		UgasiSveStikere ();

		yield return new WaitForEndOfFrame();
		RenderTexture.active = rt;
		tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
		tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaZaNoktiBezStikera.Apply(false);
		RenderTexture.active = null;
        yield return new WaitForEndOfFrame();


        Debug.Log ("SacuvajSlikuStikeri");
		transform.GetChild (0).gameObject.SetActive (false);

		UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);
	}



	public void SamoSacuvajSlikuLak() {
		StartCoroutine ("SacuvajSlikuLakiranje");
	}


	/// <summary>
	/// Captures the nails with stickers, then, with stickers hidden, the glitter mask from rtMask
	/// and the plain nails from rt. ClearDecals runs only after all three reads, so the decals are
	/// present in every capture.
	/// </summary>
	IEnumerator SacuvajSlikuLakiranje() {
		UpaliSveStikere ();


		Debug.Log ("SacuvajSlikuLakiranje");
		yield return new WaitForEndOfFrame();

		RenderTexture.active = rt;
		tekturaZaNokti.filterMode = FilterMode.Point;
		tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
		tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaZaNokti.Apply(false);
		RenderTexture.active = null;

		UgasiSveStikere ();


		yield return new WaitForEndOfFrame();
		RenderTexture.active = rtMask;
		tekturaMaskaZaGlitter.filterMode = FilterMode.Point;
		tekturaMaskaZaGlitter.wrapMode = TextureWrapMode.Clamp;
		tekturaMaskaZaGlitter.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaMaskaZaGlitter.Apply(false);
		RenderTexture.active = null;




		yield return new WaitForEndOfFrame();
		RenderTexture.active = rt;
		tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
		tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
		tekturaZaNoktiBezStikera.Apply(false);
		RenderTexture.active = null;
        yield return new WaitForEndOfFrame();


        ClearDecals();


        // Leaves the stickers visible but unclickable for further painting.
        UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);


		//vrati prozor sa nagradom
		transform.GetChild (1).SendMessage ("SacuvaoSliku");


	}



}
