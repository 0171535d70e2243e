/*
 * The coloring book's paint screen (object "PaintScreen"): a tap on the page (collider "PaintPlaneCol", seen by
 * rtCamera as the stickers are) fills the touched region, unless the tap picked a sticker; the HUD's "ColorButton<i>"
 * picks colour i, "DoneButton" keeps the finished page for sharing and opens the share screen, "ResetButton" asks
 * in the reset dialog, which starts the page over. From the room-decor screen it goes back to sharing or on to the
 * living room's decor.
 */
using UnityEngine;

public class PaintScreen : MonoBehaviour {

	public PaintControlLogic paintControl;
	public GameObject shareScreen;
	public GameObject roomDecorScreen;

	public Camera HudCamera;
	public Camera rtCamera;
	public ScreensControl screenControl;
	public DialogsControl dialogCon;

	string rez2dKamera = string.Empty;
	Vector2 tackaNaSlici;
	bool stikerKliknut;

	public void ResetImageFromDialog()
	{
		PlayerPrefs.DeleteKey("progres" + ScreensControl.textureNum);
		paintControl.SetUpPaintPlane("library");
	}

	public void OpenRoomDecor()
	{
		KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = true;
		GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>().QuitFromApp();
	}

	public void ReturnToShareScreen()
	{
		roomDecorScreen.SetActive(false);
		shareScreen.SetActive(true);
	}

	// A sticker was tapped (StickerControl): this tap paints nothing.
	void ActivateStickerOnClick()
	{
		stikerKliknut = true;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && !DialogsControl.dialogActive)
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0) && !DialogsControl.dialogActive)
		{
			if (rez2dKamera == RaycastFunct2DCamera(Input.mousePosition))
			{
				ClickOn(rez2dKamera);
			}
			stikerKliknut = false;
		}
	}

	void ClickOn(string boxName)
	{
		if (boxName == "PaintPlaneCol" && !stikerKliknut)
		{
			paintControl.ObojiOblast(tackaNaSlici);
		}
		else if (boxName.Contains("ColorButton"))
		{
			paintControl.izabranaBoja = int.Parse(boxName.Substring(11));
		}
		else if (boxName == "DoneButton")
		{
			paintControl.SacuvajSliku("Finished");
			PlayerPrefs.SetString("finishedTex" + ScreensControl.textureNum, "sss");
			PlayerPrefs.SetInt("ImageNumForShare", ScreensControl.textureNum);
			screenControl.EnableScreen(2);
		}
		else if (boxName == "ResetButton")
		{
			dialogCon.EnableDialog(2);
		}
	}

	// The HUD's buttons through HudCamera, else the page and its stickers through rtCamera (keeps the texture coordinate).
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit Hit;
		if (Physics.Raycast(HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out Hit, 30f)
			|| Physics.Raycast(rtCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out Hit, 50f))
		{
			tackaNaSlici = Hit.textureCoord;
			return Hit.transform.name;
		}
		return string.Empty;
	}
}
