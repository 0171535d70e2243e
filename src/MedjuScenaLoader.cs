/*
 * When enabled, this unloads unused assets and loads the scene index held in the static
 * sceneForLoadMedjuscena asynchronously. Each frame it stretches loader_bar's x scale by four
 * times the load progress, and it disables itself once loading finishes.
 */
using UnityEngine;
using System.Collections;

public class MedjuScenaLoader : MonoBehaviour {
	public Transform loader_bar;
	private AsyncOperation async;
	public GameObject Ugasi;

	public GameObject[] logoi;
	public bool Unity_pro = true;

	//even though these scripts are inactive they can still access this
	public static int sceneForLoadMedjuscena = 1;
	private float procenat;

	void OnEnable(){
		Resources.UnloadUnusedAssets ();
		StartCoroutine("UcitajScenu");
	}

	private int i_test = 1;
	private void UpaliLogo(int arg){
	}

	IEnumerator UcitajScenu(){
		if(Ugasi!=null){
			Ugasi.SetActive (false);
		}
		async = Application.LoadLevelAsync (sceneForLoadMedjuscena);

		yield return async;
		
		Debug.Log ("Loading complete");
		
		this.gameObject.SetActive (false);
		
	}

	void Update(){
		procenat = async.progress*4f;
		loader_bar.transform.localScale = new Vector3 (procenat, loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}
}
