/*
 * Dresses the avatar from choices stored in PlayerPrefs each time the object is enabled.
 * PodesiStajling reads the saved indices. It then either applies a full costume and hides hats,
 * beards, glasses and outfits, or hides costumes and applies those separate pieces. Each Postavi
 * method switches one array so that only the chosen entry is active. Skin, eyes, costumes and
 * outfits also get a texture loaded from Resources by index.
 */
using UnityEngine;

public class PodesiAvataraKadRaste : MonoBehaviour
{
	public GameObject[] naocareObjekti;
	public GameObject[] kapeObjekti;
	public GameObject[] odelaObjekti;
	public GameObject[] Outfiti;
	public GameObject[] bradeBrkoviObjekti;
	
	public GameObject zevsBrada;
	public GameObject piratNaocare;
	public GameObject ronilacNaocare;
	public GameObject kaubojKapa;
	public GameObject mornarKapa;
	
	public Material skinMaterijal;
	public Material okoMaterijal;

	void OnEnable ()
	{
		PodesiStajling ();
	}

	/// <summary>
	/// Texture names are the plain index, so skin 3 loads Skins/TextureSkin/3.
	/// </summary>
	void PostaviSkin (int kojiSkin)
	{
		skinMaterijal.mainTexture = Resources.Load ("Skins/TextureSkin/" + kojiSkin.ToString ()) as Texture2D;
	}

	void PostaviOci (int kojeOci)
	{
		okoMaterijal.mainTexture = Resources.Load ("Skins/OciTeksture/" + kojeOci.ToString ()) as Texture2D;
	}

	/// <summary>
	/// An index of -1, or any value outside the array, leaves every hat hidden. Null entries are
	/// skipped.
	/// </summary>
	void PostaviKapu (int koja)
	{
		Resources.UnloadUnusedAssets ();
		for (int i = 0; i < kapeObjekti.Length; i++) {
			if (i == koja) {
				if (kapeObjekti [i] != null) {
					kapeObjekti [i].SetActive (true);
				}
			} else {
				if (kapeObjekti [i] != null) {
					kapeObjekti [i].SetActive (false);
				}
			}
		}
	}

	void PostaviNaocare (int koje)
	{
		for (int i = 0; i < naocareObjekti.Length; i++) {
			if (i == koje) {
				naocareObjekti [i].SetActive (true);
			} else {
				naocareObjekti [i].SetActive (false);
			}
		}
	}

	void PostaviBradeBrkovi (int koja)
	{
		Resources.UnloadUnusedAssets ();
		for (int i = 0; i < bradeBrkoviObjekti.Length; i++) {
			if (i == koja) {
				if (bradeBrkoviObjekti [i] != null) {
					bradeBrkoviObjekti [i].SetActive (true);
				}
			} else {
				if (bradeBrkoviObjekti [i] != null) {
					bradeBrkoviObjekti [i].SetActive (false);
				}
			}
		}
	}

	void PogasiDodatneElementeKostima ()
	{
		zevsBrada.SetActive (false);
		kaubojKapa.SetActive (false);
		mornarKapa.SetActive (false);
		piratNaocare.SetActive (false);
		ronilacNaocare.SetActive (false);
	}

	/// <summary>
	/// Maps 16 costume numbers onto 13 meshes. Some meshes are shared and differ only by texture,
	/// which is always loaded by koji. For example, koji 12 uses mesh 10 with texture
	/// Skins/Costumes/12, and koji 4 reuses mesh 0. Any other value, including -1, returns after
	/// every costume is hidden.
	/// </summary>
	void PostaviOdelo (int koji)
	{
		// ugasi sve objekte
		for (int i = 0; i < odelaObjekti.Length; i++) {
			odelaObjekti [i].SetActive (false);
		}
		// secimo objekat koji palimo
		int costumeIndex = 0;
		if (koji == 0 || koji == 4) {
			costumeIndex = 0;
		} else if (koji == 1) {
			costumeIndex = 1;
		} else if (koji == 2) {
			costumeIndex = 2;
		} else if (koji == 3) {
			costumeIndex = 3;
		} else if (koji == 5) {
			costumeIndex = 4;
		} else if (koji == 6) {
			costumeIndex = 5;
		} else if (koji == 7) {
			costumeIndex = 6;
		} else if (koji == 8) {
			costumeIndex = 7;
		} else if (koji == 9) {
			costumeIndex = 8;
		} else if (koji == 10 || koji == 14) {
			costumeIndex = 9;
		} else if (koji == 11 || koji == 12) {
			costumeIndex = 10;
		} else if (koji == 13) {
			costumeIndex = 11;
		} else if (koji == 15) {
			costumeIndex = 12;
		} else {
			Debug.Log ("Problem with logic :(");
			return;
		}
		
		
		// The mesh is turned on only when koji is below DressUpSoba.OdelaLeveli.Length.
		for (int i = 0; i < DressUpSoba.OdelaLeveli.Length; i++) {
			if (i == koji) {
				odelaObjekti [costumeIndex].GetComponent<SkinnedMeshRenderer> ().material.mainTexture = Resources.Load ("Skins/Costumes/" + koji.ToString ()) as Texture2D;
				odelaObjekti [costumeIndex].SetActive (true);
				Debug.Log ("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + odelaObjekti [costumeIndex].name);
			}
		}
			
			
		// Props are reset before one is chosen, so a change of costume does not leave the previous
		// costume's beard, hat or glasses visible.
		PogasiDodatneElementeKostima ();
		if (koji == DressUpSoba.indeksZaZevsKostim) {
			zevsBrada.SetActive (true);
		} else if (costumeIndex == DressUpSoba.indeksZaKaubojKostim) {
			kaubojKapa.SetActive (true);
		} else if (koji == DressUpSoba.indeksZaMornarKostim) {
			mornarKapa.SetActive (true);
		} else if (koji == DressUpSoba.indeksZaPiratKostim) {
			piratNaocare.SetActive (true);
		} else if (koji == DressUpSoba.indeksZaRonilacKostim) {
			ronilacNaocare.SetActive (true);
		}
	}

	/// <summary>
	/// Outfit numbers fall into four meshes by range: 0–11 use mesh 0, 12–14 mesh 1, 15–20 mesh 2,
	/// and 21 mesh 3. The texture is again chosen by the number itself. For -1 the first range test
	/// passes, but the loop below matches no index, so all outfits stay hidden.
	/// </summary>
	void PostaviOutfit (int koji)
	{
		// ugasi sve objekte
		for (int i = 0; i < Outfiti.Length; i++) {
			Outfiti [i].SetActive (false);
		}
		// secimo objekat koji palimo
		int outfitIndex = 0;
		if (koji <= 11) {
			outfitIndex = 0;
		} else if (koji <= 14) {
			outfitIndex = 1;
		} else if (koji <= 20) {
			outfitIndex = 2;
		} else if (koji <= 21) {
			outfitIndex = 3;
		} else {
			Debug.Log ("Problem with logic :(");
			return;
		}

		Debug.Log ("Outfit indeks: " + koji);
		Debug.Log ("costumeIndexForOutfit: " + outfitIndex);

		for (int i = 0; i < DressUpSoba.OutfitiLeveli.Length; i++) {
			if (i == koji) {
				Outfiti [outfitIndex].GetComponent<SkinnedMeshRenderer> ().material.mainTexture = Resources.Load ("Skins/Outfits/" + (koji).ToString ()) as Texture2D;
				Outfiti [outfitIndex].SetActive (true);
				Debug.Log ("prolaziiiiiiiiiiiiiiiiiiiiii ovdeeeeeeee, pali objekat: " + Outfiti [outfitIndex].name);
			}
		}
	}

	/// <summary>
	/// Missing keys default to -1, meaning nothing is chosen. Skin and eyes are the exception and
	/// default to texture 0.
	/// </summary>
	void PodesiStajling ()
	{
		Debug.Log ("**************************Poziva podesi styling");
		int kojiNaocare = PlayerPrefs.GetInt ("KojeNaocare", -1);
		int kojeKape = PlayerPrefs.GetInt ("kojeKape", -1);
		int kojeOdelo = PlayerPrefs.GetInt ("kojeOdelo", -1);
		int kojiSkin = PlayerPrefs.GetInt ("kojiSkin", 0);
		int kojeOci = PlayerPrefs.GetInt ("kojeOko", 0);
		int kojiOutfit = PlayerPrefs.GetInt ("kojiOutfit", -1);
		int kojeBradeBrkovi = PlayerPrefs.GetInt ("kojeBradeBrkovi", -1);

		PostaviOci (kojeOci);
		PostaviSkin (kojiSkin);
		// A saved costume takes priority and replaces all the separate pieces.
		if (kojeOdelo != -1) {
			PostaviKapu (-1);
			PostaviBradeBrkovi (-1);
			PostaviNaocare (-1);
			Debug.Log ("Gasi outfit, tj stavlja ga na -1");
			PostaviOutfit (-1);
			PostaviOdelo (kojeOdelo);
		} else {
			PogasiDodatneElementeKostima ();
			PostaviOdelo (-1);
			PostaviKapu (kojeKape);
			PostaviBradeBrkovi (kojeBradeBrkovi);
			PostaviNaocare (kojiNaocare);
			PostaviOutfit (kojiOutfit);
		}
	}
}
