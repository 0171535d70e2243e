/*
 * Sets up a glass from one type number. SetType activates the matching assetsForGlass entry,
 * copies colors[type] into the drink material and sets blend shapes on the drink and on this
 * object's renderer.
 */
using UnityEngine;

public class SetTypeOfGlass : MonoBehaviour {

    public GameObject[] assetsForGlass;

    public Material drinkMaterial;
    public SkinnedMeshRenderer dringSkin;

    public Color[] colors;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.G))
        {
            // Integer Random.Range excludes its maximum, so types 0 to 4 are picked and 5 never
            // is.
            SetType(Random.Range(0, 5));
        }
	}

    public void SetType(int type)
    {
        SetAsset(type);
        SetColorOfDrink(type);
        SetShapeOfGlass(type);
    }

    void SetAsset(int number)
    {
        for(int i = 0;i < assetsForGlass.Length;i++)
        {
            if (i == number )
                assetsForGlass[i].SetActive(true);
            else
                assetsForGlass[i].SetActive(false);
        }
    }

    void SetColorOfDrink(int number)
    {
        drinkMaterial.color = colors[number];
    }

    /// <summary>
    /// Blend shapes are offset by one: type 0 gives -1, which zeroes all four shapes, and type 3
    /// weights shape 2 at 100.
    /// </summary>
    void SetShapeOfGlass(int number)
    {
        SetDrink(number - 1);
        SetGlass(number - 1);
    }

    private void SetDrink(int number)
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == number)
            {
                dringSkin.SetBlendShapeWeight(i, 100);
            }
            else
            {
                dringSkin.SetBlendShapeWeight(i, 0);
            }
        }
    }

    private void SetGlass(int number)
    {
        for (int i = 0; i < 4; i++)
        {
            if (i == number)
            {
                GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
            }
            else
            {
                GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
            }
        }
    }
}
