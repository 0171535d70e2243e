/*
 * Lets the player move, scale and rotate a sticker with the mouse or a single touch, finding what
 * was pressed by raycasting through rtCamera and comparing collider names. Pressing the sticker
 * body shows comandButtons and starts a drag. Pressing the scale handle starts combined scaling
 * and rotation. Releasing on the same object that was pressed runs the close action (destroy) or
 * the OK action (hide buttons). The code relies on a fixed child layout: child 1 holds close at 0,
 * scale at 1 and OK at 3, and comandButtons holds buttons at 0, 1 and 3 and four bars under 2.
 */
using UnityEngine;

public class StikerControlManikir : MonoBehaviour {
	private string rez2dKamera = string.Empty;
	private string rez3dKamera = string.Empty;
	
	public Camera rtCamera;
	public Camera mainCamera;
	
	public GameObject comandButtons;
	public Transform whiteLine;
	
	private Vector3 MousePos;
	private bool moveSticker = false;
	private float StartScale;
	
	private string name = string.Empty;
	private string nameClose = string.Empty;
	private string nameScale = string.Empty;
	private string nameOK = string.Empty;
	
	private Vector3 startObjectPos;
	
	private Vector3 MouseStartPos;
	private Vector3 MouseEndPos;
	private bool scaleSticker =  false;
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	private Vector3 PocetnaPozicijaAvatara;
	private float PocetniScale = 2f;
	private float PocetnoRastojanje;
	
	private float pocetnaDuzina;
	private float pocetnaVisina;

	//;;;;;;;;;;;;;;;;;;;;;;;;;;;; rotacija
	private float PocetnaRotacija;
	private float PocetniUgao;
	private float pocPozZ;
	
	private bool JedanDole;
	private bool DvaDole;
	
	private bool poceoVucenje = false;
	private bool poceoScaleRotate = false;


	void OnEnable () {
	
	}
	
	void OnDisable () {
		// Hides the command buttons whenever the sticker is disabled, so they are not left
		// visible.
		comandButtons.SetActive(false);
	}
	
	void Start () {
		// Replaces any inspector value with the camera tagged MainCamera; every raycast and
		// screen-to-world conversion below uses that camera.
		rtCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		
		pocPozZ = gameObject.transform.localPosition.z;
	}
	
	float RazlikaUDaljini(){
		float dist = transform.position.z - rtCamera.transform.position.z;
		return dist;
	}
	
	float RazlikaUDaljiniScale(){
		// Uses the depth of the scale handle, so the converted mouse point lies on the handle's
		// plane.
		float dist = transform.GetChild(1).GetChild(1).position.z - rtCamera.transform.position.z;
		return dist;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Names are re-read every frame, so the comparisons follow the current hierarchy.
		name = gameObject.name;
		
		nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
		nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
		nameOK = gameObject.transform.GetChild(1).GetChild(3).gameObject.name;
		
		// While the button is neither held nor just released, rez2dKamera tracks what is under the
		// cursor. During a press it keeps the name hit at press time, which the release later
		// checks against.
		if(!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
			rez2dKamera = 	RaycastFunctCamera(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0)){
			name = gameObject.name;
		
			nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
			nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
			nameOK = gameObject.transform.GetChild(1).GetChild(3).gameObject.name;
			
			rez2dKamera = 	RaycastFunctCamera(Input.mousePosition);
			
			MouseStartPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,RazlikaUDaljini()));

			// The sticker body takes priority over the scale handle. A press anywhere else hides
			// the buttons, unless it lands on something named like a close button or on OK, which
			// act on release.
			if(rez2dKamera == name){
				comandButtons.SetActive(true);
				
				moveSticker = true;
				startObjectPos = gameObject.transform.localPosition;
			}else if(rez2dKamera == nameScale){
							
				MouseStartPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,RazlikaUDaljiniScale()));

				scaleSticker = true;
				StartScale = gameObject.transform.localScale.x;
				
				// Vector2.Distance ignores z, so only on-screen distance from the sticker centre
				// counts.
				PocetnoRastojanje = Vector2.Distance(MouseStartPos,gameObject.transform.position);
			}else if(rez2dKamera != name && rez2dKamera.Contains("CloseButton") == false && rez2dKamera != nameOK ){
				comandButtons.SetActive(false);
			}
			
		}else if(Input.GetMouseButton(0)){
			if(scaleSticker){
				MouseEndPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,RazlikaUDaljiniScale()));
						
				Debug.DrawLine(MouseStartPos, gameObject.transform.position, Color.red);
				Debug.DrawLine(MouseEndPos, gameObject.transform.position, Color.yellow);
				Debug.DrawLine(MouseStartPos, MouseEndPos, Color.blue);
				
				float KrajnjeRastojanje = Vector2.Distance(MouseEndPos,gameObject.transform.position);
				
				// Scale grows in proportion to the handle's distance from the centre. For example,
				// start scale 1, start distance 2 and current distance 4 give 2. The result is
				// clamped to the range 0.8–3.
				float scale = (KrajnjeRastojanje * StartScale) / PocetnoRastojanje;
				
				scale = Mathf.Clamp(scale,0.8f,3f);
				
				gameObject.transform.localScale = new Vector3(scale,scale,1f);
				
				float currScale = gameObject.transform.localScale.x;
				
				// The command buttons shrink as the sticker grows, so they keep a similar
				// on-screen size. Scale 1 gives 1.0, 3 gives 0.6 and 0.8 gives 1.04.
				float currButtonScale = (-0.2f * currScale) + 1.20f;
				comandButtons.transform.GetChild(0).localScale = new Vector3(currButtonScale,currButtonScale,1f);
				comandButtons.transform.GetChild(1).localScale = new Vector3(currButtonScale,currButtonScale,1f);
				comandButtons.transform.GetChild(3).localScale = new Vector3(currButtonScale,currButtonScale,1f);
				
				
				// The frame bars under child 2 shrink linearly with scale; at scale 1, x is about
				// 1.696 and y is about 41.257, or 40.225 for the second pair.
				float xScaleMetal = (-0.365248f * currScale) + 2.060992f;
				float yScaleMetal = (-0.13229f * currScale) + 41.38916f;
				float yScaleMetal2 = (-0.24181667f * currScale) + 40.467266f;
				
				
//				metalne

				comandButtons.transform.GetChild(2).GetChild(0).localScale = new Vector3(xScaleMetal, yScaleMetal, comandButtons.transform.GetChild(2).GetChild(0).localScale.z);
				comandButtons.transform.GetChild(2).GetChild(1).localScale = new Vector3(xScaleMetal, yScaleMetal, comandButtons.transform.GetChild(2).GetChild(1).localScale.z);

				comandButtons.transform.GetChild(2).GetChild(2).localScale = new Vector3(xScaleMetal, yScaleMetal2, comandButtons.transform.GetChild(2).GetChild(2).localScale.z);
				comandButtons.transform.GetChild(2).GetChild(3).localScale = new Vector3(xScaleMetal, yScaleMetal2, comandButtons.transform.GetChild(2).GetChild(3).localScale.z);
				
				float angle = 0;
				// Atan2 gives the handle's direction from the centre in radians, and 57.29578
				// converts it to degrees. With the +45 offset, a cursor straight to the right sets
				// rotation 45°.
				angle = 57.29578f * Mathf.Atan2((MouseEndPos.y - gameObject.transform.position.y),(MouseEndPos.x - gameObject.transform.position.x));
				gameObject.transform.eulerAngles= new Vector3(0f,0f,angle + 45f);
				
			}else if(moveSticker){
				MousePos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,RazlikaUDaljini()));
				
				// The drag applies the cursor's offset from the press point to the position saved
				// at press time, so the sticker does not jump to the cursor.
				float pomX = MousePos.x - MouseStartPos.x;
				float pomY = MousePos.y - MouseStartPos.y;
				
				gameObject.transform.localPosition = new Vector3(startObjectPos.x + pomX,startObjectPos.y + pomY,gameObject.transform.localPosition.z);
			}
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez = RaycastFunctCamera(Input.mousePosition);
			
			// At most one of the two flags is set per press, so clearing one is enough.
			if(moveSticker == true){
				moveSticker = false;
			}else if(scaleSticker == true){
				scaleSticker = false;
			}
			
			
			
			// A click counts only when press and release hit the same collider; dragging off and
			// releasing elsewhere does nothing.
			if(rez2dKamera == rez ){
				Debug.Log("klik na: "+rez2dKamera);
																				
				if(rez2dKamera == nameScale){
					comandButtons.SetActive(true);
				}else if(rez2dKamera == nameClose){
					Destroy(gameObject);
				}else if(rez2dKamera == nameOK){
				
					ZavrshiEditovanje();
				}
			}
		}
	}
	
	void ZavrshiEditovanje(){
		comandButtons.SetActive(false);
		Debug.Log("ZavrshiEditovanje");
	}
	
	string RaycastFunctCamera(Vector3 tach){
		
		Ray ray = rtCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		
		RaycastHit hit;
		// The ray reaches 50 units and returns the name of the hit transform; a miss returns an
		// empty string, which never equals a sticker or button name.
		if (Physics.Raycast(ray, out hit, 50))
		{
			return hit.transform.name;
				
		}else{
			return string.Empty;
		}				
	}
	
	string RaycastFunctMainCamera(Vector3 tach){
		
		// Works like RaycastFunctCamera but casts through mainCamera.
		Ray ray = mainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 50))
		{
			return hit.transform.name;
		}else{
			return string.Empty;
		}				
	}
	
}
