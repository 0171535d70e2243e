/*
 * Lets the user select, drag, resize, rotate and delete a sticker by touch or mouse, all driven
 * from Update. Each press is resolved by raycasting from rtCamera and comparing the hit object's
 * name with the sticker's own name and with the names of two fixed grandchildren, which act as the
 * close and scale handles. The press fixes a mode (move, scale or two-finger pinch) in fields that
 * later frames use. A release counts as a click only when it hits the same name as the press.
 * Selecting shows comandButtons and enlarges the BoxCollider; deselecting hides them and shrinks
 * it.
 */
using UnityEngine;

public class StickerControl : MonoBehaviour {

	/// <summary>
	/// Overwritten in Start with the camera on the object tagged GameController, so an inspector
	/// value is replaced once Start runs.
	/// </summary>
	public Camera rtCamera;
	/// <summary>
	/// Shown while the sticker is selected; its first two children and the four children of its
	/// third child are rescaled whenever the sticker's scale changes.
	/// </summary>
	public GameObject comandButtons;
	public Transform whiteLine;
	
	private Vector3 MousePos;
	private bool moveSticker = false;
	/// <summary>
	/// StartScale is the sticker scale at a mouse press and PocetniScale the scale at a touch
	/// press; each is multiplied by a distance ratio to give the new scale.
	/// </summary>
	private float StartScale, PocetniScale = 2f;
	private Vector3 startObjectPos, MouseStartPos, MouseEndPos;
	private bool scaleSticker= false;
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	private Vector3 PocetnaPozicijaAvatara;

	/// <summary>
	/// Distance from the pointer to the sticker at a scale-handle press, or between the two fingers
	/// at pinch start; every scale ratio divides by it.
	/// </summary>
	private float PocetnoRastojanje;
	private float pocetnaDuzina, pocetnaVisina;
	/// <summary>
	/// Sticker z rotation and finger-to-finger angle, in degrees, at pinch start; the pinch rotates
	/// the sticker by the change in that angle.
	/// </summary>
	private float PocetnaRotacija, PocetniUgao;
	/// <summary>
	/// Local z captured in Start; touch dragging writes it back every frame so the sticker keeps
	/// its depth.
	/// </summary>
	private float pocPozZ;
	/// <summary>
	/// JedanDole marks one active finger and DvaDole a pinch; together they choose which touch
	/// branch runs each frame.
	/// </summary>
	private bool JedanDole, DvaDole;
	void OnEnable()
	{
		// Enabling the sticker gives it the enlarged collider size used while it is selected.
		gameObject.GetComponent<BoxCollider> ().size = new Vector3 (2.05f, 2.05f, 0.1f);
	}

	void OnDisable()
	{
		// Hiding the sticker also hides its command buttons.
		comandButtons.SetActive (false);
	}

	void Start () {
		rtCamera = GameObject.FindGameObjectWithTag ("GameController").GetComponent<Camera> ();
		pocPozZ = gameObject.transform.localPosition.z;
	}

	/// <summary>
	/// rez2dKamera holds the object name hit at press time and is compared at release; the other
	/// three hold the sticker's name and its two handles' names, read again on each press.
	/// </summary>
	private string rez2dKamera = string.Empty,name = string.Empty, nameClose = string.Empty, nameScale = string.Empty;
	void Update ()
	{
		// Touch input is handled only outside editor mode; the mouse block further down runs in
		// editor mode or when no finger is down.
		if (!CommunicationColoringPages.Editor)
		{
			
			
			
			if (Input.touchCount > 0)
			{
				for(int i=0; i< Input.touchCount; i++)
				{
					if (Input.GetTouch (i).phase == TouchPhase.Began)
					{	
						
						
						if(i==0)
						{
							name = gameObject.name;
							// The handles are found by position, child 0 and child 1 of the second
							// child, so reordering the hierarchy changes which object closes and
							// which scales.
							nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
							nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
							
							rez2dKamera = RaycastFunctCamera (Input.mousePosition);
							// A press on the sticker body selects it: the paint screen, if
							// present, gets ActivateStickerOnClick, the buttons appear, and the
							// finger's world point and the sticker's local position and scale are
							// stored as the drag origin.
							if (rez2dKamera == name) 
							{		
							
								if(GameObject.Find("PaintScreen")!=null) 
								{
									GameObject.Find("PaintScreen").SendMessage("ActivateStickerOnClick");
								}
								comandButtons.SetActive (true);
								gameObject.GetComponent<BoxCollider> ().size = new Vector3 (2.05f, 2.05f, 0.1f);
                              
								// Screen points are projected at depth 30 throughout this path, so
								// all world points lie on one plane and their differences compare
								// directly.
								PozicijaPrviTouch = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30));
								
								PocetnaPozicijaAvatara = gameObject.transform.localPosition;
								print("poz: " + gameObject.transform.localPosition);
								PocetniScale = gameObject.transform.localScale.x;
								
								JedanDole = true;
								
								moveSticker = true;
								
							}
							else if(rez2dKamera == nameScale)
							{
                             
								// A press on the scale handle records the finger's world point and
								// its 2D distance to the sticker; later finger distances are
								// divided by this.
								PozicijaPrviTouch = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30));
								
								PocetnaPozicijaAvatara = gameObject.transform.position;
								PocetniScale = gameObject.transform.localScale.x;
								
								PocetnoRastojanje = Vector2.Distance(PozicijaPrviTouch, gameObject.transform.position);


								
								
								JedanDole = true;
								
								scaleSticker = true;
							}
							else if(rez2dKamera != name && !rez2dKamera.Contains("CloseButton"))
							{
		                    // A press on anything else, including empty space, hides the buttons,
		                    // except a hit whose name contains CloseButton, which keeps the close
		                    // handle active until release.
		                    comandButtons.SetActive (false);
						     }
							
						}
						else if(i==1&&rez2dKamera==name)	
						{
							
							// A second finger landing while the first press hit the sticker starts
							// a pinch: both fingers' world points, their angle and distance, and
							// the current scale and z rotation become the baseline, and
							// single-finger move and scale are cancelled.
							PozicijaPrviTouch = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30));
							
							PozicijaDrugiTouch = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,30));
							
							pocetnaDuzina = PozicijaDrugiTouch.x-PozicijaPrviTouch.x;
							pocetnaVisina = PozicijaDrugiTouch.y-PozicijaPrviTouch.y;
							
							// Atan2 gives the angle from the first finger to the second in
							// degrees; a second finger offset by (1,1) gives 45.
							PocetniUgao = Mathf.Atan2(pocetnaVisina,pocetnaDuzina)*180/Mathf.PI;
							
							PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
							PocetniScale = gameObject.transform.localScale.x;
							
							PocetnaRotacija = gameObject.transform.rotation.eulerAngles.z;
							
							JedanDole = false;
							moveSticker = false;
							scaleSticker= false;

							DvaDole = true;
						}
					}
					else if (Input.GetTouch (i).phase == TouchPhase.Ended)
					{
						
						
						// Any finger ending clears both touch modes; a release that hits the same
						// name as the press counts as a click.
						string rez = RaycastFunctCamera (Input.mousePosition);
						
						JedanDole = false;
						DvaDole = false;
						if(moveSticker)
						{
							moveSticker = false;
						}
						else if(scaleSticker)
						{
							scaleSticker = false;
						}
						
						if(rez2dKamera==rez)
						{
							// A click on the scale handle reselects, one on the close handle
							// destroys the sticker, and one on PaintPlaneCol or Block deselects it
							// and shrinks its collider to 0.7 by 0.6.
							if(rez2dKamera == nameScale)
							{
								comandButtons.SetActive (true);
								gameObject.GetComponent<BoxCollider> ().size = new Vector3 (2.05f, 2.05f, 0.1f);
							}
							else if(rez2dKamera == nameClose)
							{	
								GameObject.Destroy(gameObject);
							}
							else if(rez2dKamera == "PaintPlaneCol" || rez2dKamera == "Block"){
							comandButtons.SetActive (false);
							gameObject.GetComponent<BoxCollider>().size = new Vector3(0.7f, 0.6f, 0.1f);
							}
						}
					}
				}
				
				if(Input.touchCount==0)
				{
					PocetniScale = gameObject.transform.localScale.x;
					JedanDole = false;
					DvaDole = false;
					moveSticker = false;
					rez2dKamera = string.Empty;
				}
				else if(Input.touchCount==1)
				{
					// With exactly one finger down the pinch ends, but the sticker only responds
					// if a press set moveSticker or scaleSticker.
					JedanDole = true;
					DvaDole = false;
				}
				if(JedanDole && moveSticker)
				{
					// Dragging moves the sticker by the finger's world displacement since the
					// press: origin (1,2) plus displacement (0.5,-1) gives (1.5,1). The stored z
					// is then restored.
					gameObject.transform.localPosition = PocetnaPozicijaAvatara + (rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30))- PozicijaPrviTouch);
					gameObject.transform.localPosition =new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,pocPozZ);
				}
				else if(JedanDole && scaleSticker)
				{
					MouseEndPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30f));				
					
					float dist =0f;
					// The new scale is the stored scale times the ratio of the current pointer
					// distance to the press distance, clamped to 1..4. With start scale 2 and
					// press distance 3, a distance of 4.5 gives 3, and a distance of 9 would give
					// 6, clamped to 4.
					dist = Vector2.Distance(MouseEndPos, gameObject.transform.localPosition);
					
					
					
					float mscale = dist * PocetniScale / PocetnoRastojanje;
					mscale = Mathf.Clamp(mscale, 1f,4f);
					gameObject.transform.localScale = new Vector3(mscale, mscale, mscale);
					
					
					// speed is simply the clamped scale, so it lies between 1 and 4.
					float speed = gameObject.transform.localScale.x;
					
					// The button children shrink linearly as the sticker grows: scale 1 gives 1.0
					// and scale 4 gives 0.4.
					float Zscale = -0.2f * speed + 1.2f;
					comandButtons.transform.GetChild(0).localScale = new Vector3(Zscale,Zscale,Zscale);
					comandButtons.transform.GetChild(1).localScale = new Vector3(Zscale,Zscale,Zscale);
					
					// The four children under the third button child get X and Y scales that are
					// linear in the sticker scale and keep their own Z; X is about 1.696 at scale
					// 1 and 0.6 at scale 4.
					float WhiteScaleX = -0.365248f * speed + 2.060992f;
					float WhiteScaleY = -0.13229f * speed + 41.38916f;
					float WhiteScaleY1 = -0.24181667f * speed + 40.467266f;
					comandButtons.transform.GetChild(2).GetChild(0).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(0).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(1).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(1).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(2).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(2).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(3).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(3).localScale.z);
					
					float Angle = 0f;
					// 57.29578 converts radians to degrees; the z rotation becomes the direction
					// from the sticker's centre to the pointer plus 45 degrees, so a pointer
					// straight to the right gives 45.
					Angle = 57.29578f * Mathf.Atan2((MouseEndPos.y - gameObject.transform.localPosition.y),(MouseEndPos.x - gameObject.transform.localPosition.x));
					
					gameObject.transform.eulerAngles = new Vector3(0,0,Angle + 45);
				}
				else if(DvaDole)
				{
					// The pinch rescales by the ratio of finger distances, drags with the first
					// finger, and rotates by how far the finger-to-finger angle has turned: going
					// from 30 to 75 degrees adds 45 to the starting rotation.
					MouseEndPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30f));				
					
					float dist = 0f;
					dist = Vector3.Distance((rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30))),(rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,30))));
					
					
					
					float mscale = dist * PocetniScale / PocetnoRastojanje;
					mscale = Mathf.Clamp(mscale, 1f,4f);
					gameObject.transform.localScale = new Vector3(mscale, mscale, mscale);
					
					Vector3 PozicijaPrvog = (rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,30)));
					Vector3 PozicijaDrugog = (rtCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,30)));
					
					// The offset is the first finger's movement since PozicijaPrviTouch was reset
					// at pinch start, added to the position stored at the earlier body press.
					gameObject.transform.localPosition = PocetnaPozicijaAvatara + (PozicijaPrvog - PozicijaPrviTouch);
					gameObject.transform.localPosition =new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,pocPozZ);
					
					float currentXDistance = PozicijaDrugog.x-PozicijaPrvog.x;
					float currentYDistance = PozicijaDrugog.y-PozicijaPrvog.y;
					
					float currentAngle =Mathf.Atan2(currentYDistance,currentXDistance)*180/Mathf.PI;
					
					// Only z changes; the x and y Euler angles are kept.
					gameObject.transform.rotation=Quaternion.Euler(gameObject.transform.rotation.eulerAngles.x, gameObject.transform.rotation.eulerAngles.y,PocetnaRotacija + (currentAngle - PocetniUgao));
					
					float speed = gameObject.transform.localScale.x;
					
					float Zscale = -0.2f * speed + 1.2f;
					comandButtons.transform.GetChild(0).localScale = new Vector3(Zscale,Zscale,Zscale);
					comandButtons.transform.GetChild(1).localScale = new Vector3(Zscale,Zscale,Zscale);
					
					float WhiteScaleX = -0.365248f * speed + 2.060992f;
					float WhiteScaleY = -0.13229f * speed + 41.38916f;
					float WhiteScaleY1 = -0.24181667f * speed + 40.467266f;
					comandButtons.transform.GetChild(2).GetChild(0).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(0).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(1).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(1).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(2).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(2).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(3).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(3).localScale.z);
					
				}	
				
			}
		}

		// In the mouse path the names are read again every frame, and while the button is neither
		// held nor just released the path raycasts again so that rez2dKamera tracks the hovered
		// object.
		if (CommunicationColoringPages.Editor || Input.touchCount == 0)
		{
			name = gameObject.name;
			nameClose = gameObject.transform.GetChild(1).GetChild(0).gameObject.name;
			nameScale = gameObject.transform.GetChild(1).GetChild(1).gameObject.name;
			
			if(!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
				rez2dKamera = RaycastFunctCamera (Input.mousePosition);
			
			// A mouse press works like a touch press, but the drag origin is MouseStartPos and
			// startObjectPos, and scaling uses StartScale.
			if (Input.GetMouseButtonDown (0)) {
				name = gameObject.name;
				nameClose = gameObject.transform.GetChild (1).GetChild (0).gameObject.name;
				nameScale = gameObject.transform.GetChild (1).GetChild (1).gameObject.name;
				rez2dKamera = RaycastFunctCamera (Input.mousePosition);
				MouseStartPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,  30));

				if (rez2dKamera == name) 
				{
					if(GameObject.Find("PaintScreen")!=null) 
					{
						GameObject.Find("PaintScreen").SendMessage("ActivateStickerOnClick");
					}
					comandButtons.SetActive (true);
					moveSticker = true;
					startObjectPos = gameObject.transform.localPosition;

				} else if(rez2dKamera == nameScale) 
				{
					scaleSticker = true;

					StartScale = gameObject.transform.localScale.x;
					// Vector2.Distance ignores z, so only the x and y of the pointer and the
					// sticker's world position count.
					PocetnoRastojanje = Vector2.Distance(MouseStartPos, gameObject.transform.position);
					
				} else if(rez2dKamera != name && !rez2dKamera.Contains("CloseButton")) 
				{
					comandButtons.SetActive (false);
				}
			}
			else if (Input.GetMouseButton (0)) 
			{
				if(scaleSticker){

					MouseEndPos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));

					float dist =0f;
					dist = Vector2.Distance(MouseEndPos, gameObject.transform.position);
					
					
					
					float scale = dist * StartScale / PocetnoRastojanje;
					scale = Mathf.Clamp(scale, 1f,4f);
					gameObject.transform.localScale = new Vector3(scale, scale, scale);
					
					
					float speed = gameObject.transform.localScale.x;
					
					float Zscale = -0.2f * speed + 1.2f;
					comandButtons.transform.GetChild(0).localScale = new Vector3(Zscale,Zscale,Zscale);
					comandButtons.transform.GetChild(1).localScale = new Vector3(Zscale,Zscale,Zscale);
					
					float WhiteScaleX = -0.365248f * speed + 2.060992f;
					float WhiteScaleY = -0.13229f * speed + 41.38916f;
					float WhiteScaleY1 = -0.24181667f * speed + 40.467266f;
					comandButtons.transform.GetChild(2).GetChild(0).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(0).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(1).localScale = new Vector3(WhiteScaleX,WhiteScaleY,comandButtons.transform.GetChild(2).GetChild(1).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(2).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(2).localScale.z);
					comandButtons.transform.GetChild(2).GetChild(3).localScale = new Vector3(WhiteScaleX,WhiteScaleY1,comandButtons.transform.GetChild(2).GetChild(3).localScale.z);
					
					float Angle = 0f;
					Angle = 57.29578f * Mathf.Atan2((MouseEndPos.y - gameObject.transform.localPosition.y),(MouseEndPos.x - gameObject.transform.localPosition.x));
					
					gameObject.transform.eulerAngles = new Vector3(0,0,Angle + 45);
				}
				else if (moveSticker) {
					MousePos = rtCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30));
					
					float x = MousePos.x - MouseStartPos.x;
					float y = MousePos.y - MouseStartPos.y;
					// Mouse dragging adds the pointer's world displacement to the local start
					// position and keeps the current z rather than pocPozZ.
					gameObject.transform.localPosition = new Vector3  (startObjectPos.x + x, startObjectPos.y + y, gameObject.transform.localPosition.z);
				}
			}
			else if (Input.GetMouseButtonUp (0)) {
				string rez = RaycastFunctCamera (Input.mousePosition);

				if(moveSticker)
				{
					moveSticker = false;
				}
				else if(scaleSticker)
				{
					scaleSticker = false;
				}

				// Click rules match the touch release: the release must hit the object that was
				// hit at the press.
				if(rez2dKamera==rez)
				{
					if(rez2dKamera == nameScale)
					{
						comandButtons.SetActive (true);
						gameObject.GetComponent<BoxCollider> ().size = new Vector3 (2.05f, 2.05f, 0.1f);
					}
					else if(rez2dKamera == nameClose){
						GameObject.Destroy(gameObject);
					}
					else if(rez2dKamera == "PaintPlaneCol" || rez2dKamera == "Block"){
						comandButtons.SetActive (false);
						gameObject.GetComponent<BoxCollider>().size = new Vector3(0.7f, 0.6f, 0.1f);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Returns the name of the first collider hit within 50 units along rtCamera's ray through the
	/// screen point, or an empty string on a miss; at a press, an empty result hides the buttons.
	/// </summary>
	private string RaycastFunctCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = rtCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hitInfo, 50.0f)) {
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
