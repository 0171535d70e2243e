/*
 * The coloring book's paint plane: shows the page chosen in the library (ScreensControl.textureNum),
 * the picture under Resources "ResourcesColoring/Images/<n>", on the plane's material.
 */
using UnityEngine;

public class PaintControlLogic : MonoBehaviour {

	public Material paintPlaneMat;

	public void SetUpPaintPlane(string odakle)
	{
		paintPlaneMat.mainTexture = Resources.Load("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString()) as Texture2D;
	}
}
