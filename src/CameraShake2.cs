/*
 * Shakes camTransform for a few frames each time its GameObject is enabled, then disables the
 * object, so enabling it again starts another shake. OnEnable caches the pose through DoShake,
 * Update jitters it while ShakeIntensity is above zero, and the cached pose is restored at the
 * end.
 */
using UnityEngine;

public class CameraShake2 : MonoBehaviour {
	
	public bool Shaking; // is the camera shaking
	
	//cache some data
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;
	//values that will be set in the Inspector
	public Transform camTransform;
	/// <summary>
	/// The first shake loses 0.05 per frame from 0.1 and lasts about two frames. After that the
	/// decay is set to 0.01, so later shakes last about ten frames.
	/// </summary>
	private float ShakeDecay = 0.05f;
	private float ShakeIntensity = .1f;
	
	void OnEnable()
	{
		DoShake();
	}
 
    void Update()
    {
		if (ShakeIntensity > 0)
		{
			//perform camera shake and make sure it gets shown on the screen     
			camTransform.position = OriginalPos+Random.insideUnitSphere * ShakeIntensity;
			// Each rotation component is jittered by up to 0.2 times the intensity, so ±0.02 at an
			// intensity of 0.1.
			camTransform.rotation = new Quaternion(OriginalRot.x+Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.y+Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.z+Random.Range(-ShakeIntensity,ShakeIntensity)*.2f,
				OriginalRot.w+Random.Range(-ShakeIntensity,ShakeIntensity)*.2f);
			
			//adjust the next shake to create a rubble effect
			ShakeIntensity -= ShakeDecay;
		}
		//check if we're shaking
		else if (Shaking)
		{
			Shaking = false; //stop shaking the camera
			
			//set the values to default and turn off the PostShake object
			ShakeIntensity = .1f;
			ShakeDecay = 0.01f;
			camTransform.position = OriginalPos;
			camTransform.rotation = OriginalRot;
			
			//post shake effect finished so turn off the object and let the camera get back to its normal function
			gameObject.SetActive(false);
			
		}
    }
	
	//call whenever you want to force the camera to shake
	public void DoShake()
	{
		//reset values
		OriginalPos = camTransform.position;
		OriginalRot = camTransform.rotation;
		Shaking = true; //flag the class that the main camera wants to shake
	}
}
