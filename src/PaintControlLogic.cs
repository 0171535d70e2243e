/*
 * The coloring book's paint plane: puts a paintable copy of the page chosen in the library (ScreensControl.textureNum)
 * on the plane's material: the saved progress "ProgressSticker/Photo<n>.png" while PlayerPrefs "progres<n>" is set,
 * else the picture under Resources "ResourcesColoring/Images/<n>". A fill colours the touched region with the chosen
 * colour of boje and saves the progress.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PaintControlLogic : MonoBehaviour {

	public Material paintPlaneMat;

	public Color[] boje;
	public int izabranaBoja;

	public void SetUpPaintPlane(string odakle)
	{
		Texture2D strana = Resources.Load("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString()) as Texture2D;
		string putanja = Putanja("ProgressSticker");
		Texture2D slika = new Texture2D(strana.width, strana.height);
		if (PlayerPrefs.HasKey("progres" + ScreensControl.textureNum) && File.Exists(putanja))
		{
			slika.LoadImage(File.ReadAllBytes(putanja));
		}
		else
		{
			slika.SetPixels(strana.GetPixels());
		}
		slika.Apply();
		slika.name = strana.name;
		paintPlaneMat.mainTexture = slika;
	}

	// Fills the connected pixels of the touched pixel's colour (tacka: the texture coordinate), which the page's dark
	// outlines bound, with the chosen colour; a touch on an outline paints nothing.
	public void ObojiOblast(Vector2 tacka)
	{
		Texture2D slika = (Texture2D)paintPlaneMat.mainTexture;
		int w = slika.width, h = slika.height;
		int pocetak = Mathf.Min((int)(tacka.y * h), h - 1) * w + Mathf.Min((int)(tacka.x * w), w - 1);
		Color[] pikseli = slika.GetPixels();
		Color stara = pikseli[pocetak];
		Color nova = boje[izabranaBoja];
		if (stara.r + stara.g + stara.b < 0.6f || stara == nova)
		{
			return;
		}
		Stack<int> zaBojenje = new Stack<int>();
		zaBojenje.Push(pocetak);
		while (zaBojenje.Count > 0)
		{
			int i = zaBojenje.Pop();
			if (pikseli[i] != stara) continue;
			pikseli[i] = nova;
			if (i % w > 0) zaBojenje.Push(i - 1);
			if (i % w < w - 1) zaBojenje.Push(i + 1);
			if (i >= w) zaBojenje.Push(i - w);
			if (i < w * (h - 1)) zaBojenje.Push(i + w);
		}
		slika.SetPixels(pikseli);
		slika.Apply();
		SacuvajSliku("ProgressSticker");
		PlayerPrefs.SetString("progres" + ScreensControl.textureNum, "sss");
	}

	// Writes the page as persistentDataPath/<folder>/Photo<n>.png.
	public void SacuvajSliku(string folder)
	{
		Directory.CreateDirectory(Application.persistentDataPath + "/" + folder);
		File.WriteAllBytes(Putanja(folder), ((Texture2D)paintPlaneMat.mainTexture).EncodeToPNG());
	}

	string Putanja(string folder)
	{
		return Application.persistentDataPath + "/" + folder + "/Photo" + ScreensControl.textureNum + ".png";
	}
}
