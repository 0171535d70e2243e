/*
 * A pool of falling objects of the catch-the-chicken game: SetColorOfChildren tints the sprites
 * of its children and keeps the chicken type they are of.
 */
using UnityEngine;

public class DropObjectsPool : MonoBehaviour
{
    public TypeOfChicken tipKokoske;

    public void SetColorOfChildren(Color boja, TypeOfChicken tip)
    {
        tipKokoske = tip;
        for (int i = 0; i < transform.childCount; i++)
        {
            foreach (SpriteRenderer sprite in transform.GetChild(i).GetComponentsInChildren<SpriteRenderer>(true))
            {
                sprite.color = boja;
            }
        }
    }
}
