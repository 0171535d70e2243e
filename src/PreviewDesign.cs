/*
 * Runs in the editor as well as in play mode. While MainController.enablePreview is set, it
 * rebuilds the scene every frame from the level numbered lvlForPreview. SetLevel paints the twelve
 * lower objects of each color and lays them out from the level's levelConfig. It also recolors the
 * three drop-object pools for each color and swaps the background sprite. leftSideX, rightSideX
 * and ofsetWidth are recomputed on each layout pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PreviewDesign : MonoBehaviour {

	public MainController main;
	LevelConfiguration levelConf;
	float leftSideX;
	float rightSideX;
	float ofsetWidth;

	[Header("DownStuffSetup")]
	public float widthOfPlayField = 4.83f;

	public Transform[] color1DownObjects;
	public Transform[] color2DownObjects;

	[Header("UpperStuffSetup")]
	public DropObjectsPool size1Color1Pool;
	public DropObjectsPool size2Color1Pool;
	public DropObjectsPool size3Color1Pool;

	public DropObjectsPool size1Color2Pool;
	public DropObjectsPool size2Color2Pool;
	public DropObjectsPool size3Color2Pool;

	bool isFirstColor = true;

	public SpriteRenderer backMaterial;

	// Use this for initialization
	void Start () {

		// Only a default; Update replaces it from lvlForPreview whenever preview is on.
		levelConf = main.levels[0];
	}
	
	// Update is called once per frame
	void Update () {
	
		if(main.enablePreview)
		{

			// lvlForPreview is 1-based, so 1 selects levels[0].
			levelConf = main.levels[main.lvlForPreview - 1];
			SetLevel();
		}
	}

	void SetLevel()
	{
		// Paints all twelve objects of each color, including those SetDownTheme later deactivates.
		for (int i = 0; i < 12; i++) {

			color1DownObjects [i].GetComponent<ColorFieldPainting> ().PaintFields (levelConf.firstColor);
			color2DownObjects [i].GetComponent<ColorFieldPainting> ().PaintFields (levelConf.secondColor);
		}

		// isFirstColor is never changed here, so the first run always uses color 1 objects.
		// SetDownTheme does not use the level argument.
		SetDownTheme (levelConf.levelConfig, isFirstColor, 0);
		SetUpperTheme1 (levelConf.firstColor, levelConf.firstChicken);
		SetUpperTheme2 (levelConf.secondColor, levelConf.secondChicken);

		SetBackground (levelConf.background);

	}

	void SetBackground(TypeOfBackground back)
	{

		// Each branch loads poz0 to poz8 from Resources/Pozadine in enum order, then unloads
		// assets that are no longer referenced.
		if (back == TypeOfBackground.Original) 
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz0");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.Garden)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz1");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.Swamp)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz2");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.Undredwater)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz3");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.Mars)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz4");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.Jungle)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz5");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.IceAge)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz6");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.SpookyCastle)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz7");
			Resources.UnloadUnusedAssets ();
		}
		else if(back == TypeOfBackground.EndlessTheme)
		{
			backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz8");
			Resources.UnloadUnusedAssets ();
		}
	}

	void SetUpperTheme1(Color color, TypeOfChicken type)
	{
		size1Color1Pool.SetColorOfChildren (color, type);
		size2Color1Pool.SetColorOfChildren (color, type);
		size3Color1Pool.SetColorOfChildren (color, type);

	}

	void SetUpperTheme2(Color color, TypeOfChicken type)
	{
		size1Color2Pool.SetColorOfChildren (color, type);
		size2Color2Pool.SetColorOfChildren (color, type);
		size3Color2Pool.SetColorOfChildren (color, type);		

	}

	void SetDownTheme(int[] levelConfig, bool firstColor, int level)
	{

		// The play field is centered on x 0 and split into twelve equal cells. With the default
		// width 4.83, cells are 0.4025 wide and the first center sits at -2.415 + 0.20125 =
		// -2.21375.
		leftSideX = -widthOfPlayField / 2.0f;
		rightSideX = -leftSideX;

		ofsetWidth = widthOfPlayField / 12.0f;

		int color1Ctr = 0;
		int color2Ctr = 0;
		int poljeBroj = 0;

		// Each levelConfig entry is a run of consecutive cells of one color. Runs alternate color,
		// and poljeBroj keeps counting across runs so they sit side by side. For example, {3,2}
		// puts color 1 in cells 0 to 2 (leftEdge, middle, rightEdge) and color 2 in cells 3 and 4
		// (leftEdge, rightEdge). A run of 1 gets only leftEdge.
		for (int i = 0; i < levelConfig.Length; i++) {

			for (int j = 0; j < levelConfig [i]; j++) {

				if (firstColor) {

					if (j == 0) {

						color1DownObjects [color1Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					}
					else if(j == levelConfig [i] - 1){

						color1DownObjects [color1Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					}
					else
					{
						color1DownObjects [color1Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}

					// y comes from levelConfigYpositions at the run's index, so each run can sit
					// at its own height.
					color1DownObjects [color1Ctr].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * poljeBroj, levelConf.levelConfigYpositions[i] , 0);
					poljeBroj++;
					color1Ctr++;
				} else {

					if (j == 0) {

						color2DownObjects [color2Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("leftEdge");
					}
					else if(j == levelConfig [i] - 1){

						color2DownObjects [color2Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("rightEdge");
					}
					else
					{
						color2DownObjects [color2Ctr].GetComponent<ColorFieldPainting> ().SetTheCube ("middle");
					}
					
					color2DownObjects [color2Ctr].position = new Vector3 (leftSideX + ofsetWidth / 2.0f + ofsetWidth * poljeBroj, levelConf.levelConfigYpositions[i] , 0);
					poljeBroj++;
					color2Ctr ++;
				}
			}

			firstColor = !firstColor;
		}

		// Objects beyond each color's used count are hidden, so with {3,2} color 1 shows 3 of its
		// twelve objects and color 2 shows 2.
		for (int i = 0; i < 12; i++) {

			if(i >= color1Ctr)
			color1DownObjects[i].gameObject.SetActive (false);
			else
			color1DownObjects[i].gameObject.SetActive (true);

			if(i >= color2Ctr)
			color2DownObjects[i].gameObject.SetActive (false);
			else
			color2DownObjects[i].gameObject.SetActive (true);
		}

	}
}
