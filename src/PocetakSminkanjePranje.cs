/*
 * Restores a saved bunny look for the makeup scene. Awake shows the makeup group. PodesiIzgled
 * reads stored preferences and fades the head tint by a cleanliness value. It then passes the
 * saved hat, skin and eye indices to PostaviKapu, PostaviSkin and PostaviOci, which show one hat
 * or load numbered textures from Resources into the shared materials.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;




public class PocetakSminkanjePranje : MonoBehaviour {

	public  GameObject sminkanjeSve;
	public  GameObject pranjeSve;


	public  GameObject komadiciNaZube;


	public  GameObject[] kapeSve;


	static public bool sminkanjeAktivno = true;


	public  Material skinMat;
	public  Material strokaGlaveMat;

	public  Material skinGlavaMat;
	public  Material skinGlavaMat2;
	public  Material ociMat;





	void Awake () {
		sminkanjeSve.SetActive (true);


	}






	void PodesiIzgled() {



		Color boja=strokaGlaveMat.GetColor ("_TintColor");



		Debug.Log ("boja materijala u sminkanju je : "+boja.ToString());


		int vrednostCistoce=PlayerPrefs.GetInt ("trenutnaVrednostCistoce", 42);


		Debug.Log ("trenutnaVrednostCistoce je : "+vrednostCistoce.ToString());


		// Only the alpha changes, dropping 0.003 per cleanliness point from 0.15: the default 42
		// gives 0.15 − 0.126 = 0.024, and 50 gives 0.
		strokaGlaveMat.SetColor ("_TintColor", new Color (boja.r, boja.g, boja.b, 0.15f-vrednostCistoce*0.003f));


		Debug.Log ("boja stroke posle setovanja je : "+strokaGlaveMat.GetColor("_TintColor").ToString());


		int kapa = PlayerPrefs.GetInt ("SelektovanaKapa", -1);
		PostaviKapu (kapa);


		int skinGlave = PlayerPrefs.GetInt ("SelektovanSkin", 0);
		PostaviSkin (skinGlave);


		int oci = PlayerPrefs.GetInt ("SelektovaneOci", 0);
		PostaviOci (oci);




	}


	void PostaviKapu(int koja) {


		Resources.UnloadUnusedAssets ();

		// Only the hat whose index matches stays active; the default −1, or any index outside the
		// array, hides them all.
		for (int i = 0; i< kapeSve.Length; i++) {

			if (i == koja) {
				kapeSve [i].SetActive (true);
			} else {
				kapeSve [i].SetActive (false);
			}
		
		}

	}

	void PostaviSkin(int koji) {
		Resources.UnloadUnusedAssets ();
		skinMat.mainTexture=Resources.Load ("DressUpBunny/Teksture/TelaVelika/Textura"+koji.ToString()) as Texture2D;
		Texture2D texGlavaNova=Resources.Load ("DressUpBunny/Teksture/Heads/Glava"+koji.ToString()) as Texture2D;

		skinGlavaMat.SetTexture ("_DetailAlbedoMap", texGlavaNova);
		skinGlavaMat2.SetTexture ("_DetailAlbedoMap", texGlavaNova);
	}

	void PostaviOci (int koja) {
		Resources.UnloadUnusedAssets ();

		ociMat.mainTexture = Resources.Load ("DressUpBunny/Teksture/Oci/Oci"+koja.ToString()) as Texture2D;
	
	}





}
