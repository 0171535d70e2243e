/*
 * One floor cube of the catch-the-chicken game: PaintFields tints its sprites and SetTheCube
 * shows the shape it takes in its group (the child "leftEdge", "rightEdge" or "middle").
 */
using UnityEngine;

public class ColorFieldPainting : MonoBehaviour
{
    static readonly string[] oblici = { "leftEdge", "rightEdge", "middle" };

    public void PaintFields(Color boja)
    {
        foreach (SpriteRenderer sprite in GetComponentsInChildren<SpriteRenderer>(true))
        {
            sprite.color = boja;
        }
    }

    public void SetTheCube(string oblik)
    {
        foreach (string ime in oblici)
        {
            Transform dete = transform.Find(ime);
            if (dete != null)
            {
                dete.gameObject.SetActive(ime == oblik);
            }
        }
    }
}
