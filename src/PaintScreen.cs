/*
 * The coloring book's paint screen (object "PaintScreen"): starts the page over from the reset dialog,
 * and from the room-decor screen goes back to sharing or on to the living room's decor.
 */
using UnityEngine;

public class PaintScreen : MonoBehaviour {

	public PaintControlLogic paintControl;
	public GameObject shareScreen;
	public GameObject roomDecorScreen;

	public void ResetImageFromDialog()
	{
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

	// A sticker was tapped (StickerControl); there is no paint tool here for it to switch off.
	void ActivateStickerOnClick()
	{
	}
}
