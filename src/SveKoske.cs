/*
 * A bone ("Koska") in the Jump game. Pudla sends PokupioTeBezMagnet when the player touches it
 * close by, or PokupioTe with the player's transform when it is caught from afar: then the bone
 * flies to the player each frame until the player's trigger collects it.
 */
using UnityEngine;

public class SveKoske : MonoBehaviour
{
    /// <summary>
    /// Bones collected; Pudla reads it when a run ends.
    /// </summary>
    public static int BrojKoske;

    public float brzina = 10f;

    private Transform igrac;

    public void PokupioTeBezMagnet()
    {
        BrojKoske++;
        igrac = null;
        gameObject.SetActive(false);
    }

    public void PokupioTe(Transform kome)
    {
        igrac = kome;
    }

    void Update()
    {
        if (igrac != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, igrac.position, brzina * Time.deltaTime);
        }
    }
}
