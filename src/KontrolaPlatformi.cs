/*
 * Holder of the Jump game's platforms (Pudla.Kontrola). Each time the player climbs five units,
 * Presao5Metra gets the previous mark: the child platforms lying below it are moved up by the
 * pool's span and switched on again, as Kontrola recycles the Flappy poles.
 */
using UnityEngine;

public class KontrolaPlatformi : MonoBehaviour
{
    /// <summary>
    /// Moves every child below visina up by the span of the pool (top child y − bottom child y + 5),
    /// so it lands above the highest platform, and activates it.
    /// </summary>
    public void Presao5Metra(float visina)
    {
        if (transform.childCount == 0)
        {
            return;
        }
        float dole = transform.GetChild(0).position.y;
        float gore = dole;
        for (int i = 1; i < transform.childCount; i++)
        {
            dole = Mathf.Min(dole, transform.GetChild(i).position.y);
            gore = Mathf.Max(gore, transform.GetChild(i).position.y);
        }
        float raspon = gore - dole + 5;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform platforma = transform.GetChild(i);
            if (platforma.position.y < visina)
            {
                platforma.position = new Vector3(platforma.position.x, platforma.position.y + raspon, platforma.position.z);
                platforma.gameObject.SetActive(true);
            }
        }
    }
}
