/*
 * Each time the L key is released, saves a screenshot at three times the screen resolution, named
 * after the local time, into the persistent data folder. It also logs the path.
 */
using UnityEngine;

public class ScreenShot : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.L)){
			Application.CaptureScreenshot(Application.persistentDataPath +"/Screen"+System.DateTime.Now.ToLongTimeString()+".png",3);
			
			Debug.Log (Application.persistentDataPath +"/Screen"+System.DateTime.Now.ToLongTimeString()+".png");
		}
	}
}
