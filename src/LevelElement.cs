/*
 * Plain data pairing a level with an element type and name index.
 */
using UnityEngine;


public class LevelElement
{
    public int level;
    public TypeOfDressElement typeOfElement;
    public int nameOfElementIndex;
    public float sizeOfName = 1f;
}
