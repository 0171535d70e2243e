/*
 * On each enabling, restyles the brushing scene from stored choices. The floor-tile index picks
 * the tile material's texture and tiling, the wall index picks the wall material's texture and
 * tiling, and the mirror's middle piece is stretched to the screen aspect.
 */
using UnityEngine;

public class PodesiPozadinePranjeZuba : MonoBehaviour {
	public Material zidPranjeZuba;
	public Material plocicePranjeZuba;
	public Material PandaMatPranjeZuba;
	public GameObject sredinaOgledalo;
	public Sprite sprite;
	public Camera GlavnaKamera;


	void OnEnable(){
		PodesiPandu();
		PodesiZid();
		PodesiPlocice();
		PodesiOgledalo();
	}

	void PodesiPandu () {
		int kojiSkin = PlayerPrefs.GetInt("kojiSkin",0);
	}

	void PodesiOgledalo () {
		float aspect = (float)Screen.width/(float)Screen.height;
		// Width grows linearly with aspect: 16:9 gives about 1.778 × 27.713 − 12.985 ≈ 36.28, and
		// 4:3 about 23.97.
		float val = aspect * 27.7127651f - 12.98457f;
	
	    sredinaOgledalo.transform.localScale = new Vector3(val,1,1);
	}

	void PodesiZid () {
		int index = PlayerPrefs.GetInt("SelektovanPodKupatilo",0);
		plocicePranjeZuba.mainTexture = Resources.Load<Texture2D> ("MenjanjeSoba/Kupatilo/PaterniPlocice/" + index);
		plocicePranjeZuba.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXPlociceZid[index]/4f,DecorKupatiloSoba.TilingYPlociceZid[index]/4f);	
	}

	void PodesiPlocice () {
		int index = PlayerPrefs.GetInt("SelektovanZidKupatilo",0);
		zidPranjeZuba.mainTexture = Resources.Load<Texture2D> ("MenjanjeSoba/Kuhinja/PaterniZid/" + index);
		zidPranjeZuba.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[index]/4,DecorKupatiloSoba.TilingYZid[index]/4);
	}
}
