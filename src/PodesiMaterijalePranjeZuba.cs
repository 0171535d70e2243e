/*
 * At start, reads two saved indices from PlayerPrefs and sets the textures of the character
 * materials from Resources paths built from those indices. The fur index picks the adult, baby and
 * head textures, and the eye index picks the eye texture. Because these are Material references,
 * any renderer using them shows the new textures.
 */
using UnityEngine;

public class PodesiMaterijalePranjeZuba : MonoBehaviour {

	public Material glavniMat,headMat,headMatSminkanje,headMatSminkanjeGlitter,glavniMatMali,eyeMat;
	
	private string extensionHeadFurs = "Head/headFur";
	private string pathToResourcesEyes = "DressUp/Eyes/Eye";
	private string pathToResourcesFurs = "DressUp/Furs/";

	private string extensionAdultFurs = "Adult/adultFur";
	private string extensionBabyFurs = "Baby/babyFur";
	
	void Start () {

		// If the key is missing the index is 0, so the adult path becomes
		// DressUp/Furs/Adult/adultFur0.
		int furNumberTemp = PlayerPrefs.GetInt("characterActive1",0);

		// If nothing exists at the path, Resources.Load returns null and the material is left with
		// no texture.
		glavniMat.mainTexture = Resources.Load(pathToResourcesFurs+extensionAdultFurs+furNumberTemp.ToString ()) as Texture2D;
		headMat.mainTexture = Resources.Load(pathToResourcesFurs+extensionHeadFurs+furNumberTemp.ToString ()) as Texture2D;

		// The baby, makeup and glitter materials are optional and checked for null. glavniMat,
		// headMat and eyeMat are not checked, so they must be assigned.
		if(glavniMatMali != null){
			glavniMatMali.mainTexture = Resources.Load(pathToResourcesFurs+extensionBabyFurs+furNumberTemp.ToString ()) as Texture2D;
		}

		if (headMatSminkanje != null) {
			headMatSminkanje.mainTexture = Resources.Load(pathToResourcesFurs+extensionHeadFurs+furNumberTemp.ToString ()) as Texture2D;
		}

		if (headMatSminkanjeGlitter != null) {
			// The glitter material gets the head texture through its _MainTex property name.
			headMatSminkanjeGlitter.SetTexture("_MainTex",Resources.Load(pathToResourcesFurs+extensionHeadFurs+furNumberTemp.ToString ()) as Texture2D);
		}

		
		int eyeNumberTemp = PlayerPrefs.GetInt("characterActive2",0);
		
		eyeMat.mainTexture = Resources.Load(pathToResourcesEyes+eyeNumberTemp.ToString()) as Texture2D;
		
	}

}
