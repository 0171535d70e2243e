/*
 * Sets a horizontally centred viewport from the aspect ratio; its width always equals one minus
 * twice x.
 */
using UnityEngine;

public class CameraRect : MonoBehaviour {

	public Camera camera;

	void Awake ()
	{
		float ratio = (float)Screen.width / (float)Screen.height;
		
		float x = 0.64f * ratio - 0.3f;
		float width = -1.28f * ratio + 1.60f;

		camera.rect = new Rect(x, 0.27f, width,0.48f);
	}

}
