using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class SetCharacterScript : MonoBehaviour {

    public GameObject[] clothesObjects;

    public GameObject[] hairObjects;

    public GameObject[] glassesObjects;

    public static int currCloth = -1;

    public static int currFur;

    public Material adultMaterial;

    public Material headMaterial;

    public static int curHair = -1;

    public static int curGlasses = -1;

    public static int currEyes;

    public Material eyesMaterial;

    private int numberOfFurs = 7;

    private int numberOfEyes = 19;

    public SetTypeOfGlass glassScript;

    public GameObject[] cakeNumbers;

    public bool canEdit = true;

    private void Start()
    {
    }


    public void ChangeEyes()
    {
        //increment eyes active
        currEyes++;

        //if icon of eyes is last
        if (currEyes == numberOfEyes - 1)
        {
            //set again to first element
            currEyes = 0;
        }

        eyesMaterial.mainTexture = Resources.Load("DressUp/Eyes/Eye" + currEyes) as Texture2D;
    }



    public void ChangeFur()
    {
        //increment fur active
        currFur++;

        //if icon of fur is last
        if (currFur == numberOfFurs - 1)
        {
            //set again to first element
            currFur = 0;
        }

        adultMaterial.mainTexture = Resources.Load("DressUp/Furs/Adult/adultFur" + currFur) as Texture2D;
        headMaterial.mainTexture = Resources.Load("DressUp/Furs/Head/headFur" + currFur) as Texture2D;
    }

    public void ChangeHair()
    {
        if (canEdit)
        {
            //increment hair
            curHair++;


            //if following index of current objekat doesnot exist
            if (curHair == hairObjects.Length)
            {
                //return to none
                curHair = -1;
            }

            //iterate in hairObject 
            for (int i = 0; i < hairObjects.Length; i++)
            {
                //if  i is same as current hair
                if (i == curHair)
                {
                    //enable hairObject[i]
                    hairObjects[i].SetActive(true);
                }
                else
                {
                    //disable hairObjects[i]
                    hairObjects[i].SetActive(false);
                }
            }

        }
    }



    public void ChangeHairBack()
    {
        if (canEdit)
        {
            //decrement hair
            curHair--;


            //if previous index of current objekat doesnot exist
            if (curHair == -2)
            {
                //return to last
                curHair = hairObjects.Length - 1;
            }

            //iterate in hairObject 
            for (int i = 0; i < hairObjects.Length; i++)
            {
                //if  i is same as current hair
                if (i == curHair)
                {
                    //enable hairObject[i]
                    hairObjects[i].SetActive(true);
                }
                else
                {
                    //disable hairObjects[i]
                    hairObjects[i].SetActive(false);
                }
            }
        }
    }


    #region glasses

    public void ChangeGlasses()
    {
        if (canEdit)
        {
            //increment glasses
            curGlasses++;


            //if following index of current objekat doesnot exist
            if (curGlasses == glassesObjects.Length)
            {
                //return to none
                curGlasses = -1;
            }

            //iterate in glassesObjects 
            for (int i = 0; i < glassesObjects.Length; i++)
            {
                //if  i is same as current glasses
                if (i == curGlasses)
                {
                    //enable glassesObjects[i]
                    glassesObjects[i].SetActive(true);
                }
                else
                {
                    //disable glassesObjects[i]
                    glassesObjects[i].SetActive(false);
                }
            }

        }
    }



    public void ChangeGlassesBack()
    {
        if (canEdit)
        {

            //decrement glasses
            curGlasses--;


            //if previous index of current objekat doesnot exist
            if (curGlasses == -2)
            {
                //return to last
                curGlasses = glassesObjects.Length - 1;
            }

            //iterate in glassesObjects 
            for (int i = 0; i < glassesObjects.Length; i++)
            {
                //if  i is same as current glasses
                if (i == curGlasses)
                {
                    //enable glassesObjects[i]
                    glassesObjects[i].SetActive(true);
                }
                else
                {
                    //disable glassesObjects[i]
                    glassesObjects[i].SetActive(false);
                }
            }
        }
    }

    #endregion glasses

    #region clothes

    public void ChangeClothes()
    {
        if (canEdit)
        {
            //increment clothing
            currCloth++;


            //if following index of current objekat doesnot exist
            if (currCloth == clothesObjects.Length)
            {
                //return to none
                currCloth = -1;
            }

            //iterate in clothesObjects 
            for (int i = 0; i < clothesObjects.Length; i++)
            {
                //if  i is same as current clothing
                if (i == currCloth)
                {
                    //enable clothesObjects[i]
                    clothesObjects[i].SetActive(true);
                }
                else
                {
                    //disable clothesObjects[i]
                    clothesObjects[i].SetActive(false);
                }
            }

        }
    }



    public void ChangeClothesBack()
    {
        if (canEdit)
        {

            //decrement clothing
            currCloth--;


            //if previous index of current objekat doesnot exist
            if (currCloth == -2)
            {
                //return to last
                currCloth = clothesObjects.Length - 1;
            }

            //iterate in clothesObjects 
            for (int i = 0; i < clothesObjects.Length; i++)
            {
                //if  i is same as current clothing
                if (i == currCloth)
                {
                    //enable clothesObjects[i]
                    clothesObjects[i].SetActive(true);
                }
                else
                {
                    //disable clothesObjects[i]
                    clothesObjects[i].SetActive(false);
                }
            }
        }
    }



    public string VratiImeAktivneKose()
    {
        if (curHair == -1)
        {
            return "none";
        }
        else
        {
            return hairObjects[curHair].name;
        }
    }

    public string VratiImeAktivneOdece()
    {
        currCloth = Mathf.Clamp(currCloth, -1, clothesObjects.Length - 1);

        if (currCloth == -1)
        {
            return "none";
        }
        else
        {
            return clothesObjects[currCloth].name;
        }
    }

    public string VratiImeAktivneNaocare()
    {
        if (curGlasses == -1)
        {
            return "none";
        }
        else
        {
            return glassesObjects[curGlasses].name;
        }
    }

    #endregion clothes


    #region novastvar

    public void SetGlass(int number)
    {
        glassScript.SetType(number);
    }

    public void SetCakeLevel(int level)
    {
        if(level < 10)
        {
            SetNumber(0, level - 1);
            SetNumber(1, -1);
            SetNumber(2, -1);
        }
        else if(level < 100)
        {
            SetNumber(0, level % 10 - 1);
            SetNumber(1, level/10 - 1);
            SetNumber(2, -1);
        }
        else if(level < 1000)
        {
            SetNumber(0, level % 10 - 1);
            SetNumber(1, (level / 10) % 10 - 1);
            SetNumber(2, level/100 - 1);
        }
        else
        {
        }
    }

    void SetNumber(int idNum, int number)
    {
        for (int i = 0; i < 9; i++)
        {
            if (i == number)
            {
                cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 100);
            }
            else
            {
                cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i, 0);
            }
        }
    }

    #endregion  novastvar


    #region animacija

    public void PlayAnimation(int anim)
    {
        StopCoroutine("Play");
        StartCoroutine("Play", anim);
    }

    public void StopAnimation()
    {
        StopCoroutine("Play");
        GetComponent<Animator>().SetInteger("BrojAnimacije", -1);
    }

    IEnumerator Play(int anim)
    {

        GetComponent<Animator>().SetInteger("BrojAnimacije", -1);
        yield return new WaitForSeconds(0.01f);
        GetComponent<Animator>().SetInteger("BrojAnimacije", anim);
    }


    #endregion animacija
}
