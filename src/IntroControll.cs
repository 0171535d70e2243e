/*
 * Plays the opening intro clip and starts the loop clip 2.8 s later; from 5 s on, a mouse-button
 * release sets BeetweenScenesManager.sceneToLoad to 28 and shows the loader.
 */
using UnityEngine;

public class IntroControll : MonoBehaviour 
{
	bool mozeKlik;
	public GameObject loaderCeo;
	public AudioSource introPocetni;
	public AudioSource introLoop;

	void Start()
	{
		introPocetni.Play();
		Invoke("PustiIntroLoop", 2.8f);
		Invoke("OmoguciKlik", 5);
	}

	void PustiIntroLoop()
	{
		introLoop.Play();
	}

	void OmoguciKlik()
	{
		mozeKlik = true;
	}

	void Update()
	{
		if(Input.GetMouseButtonUp(0) && mozeKlik)
		{
			BeetweenScenesManager.sceneToLoad = 28;
			loaderCeo.SetActive(true);
		}
	}
}
