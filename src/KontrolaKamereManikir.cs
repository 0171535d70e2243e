/*
 * The nail salon's camera while the hand is posed for a photo: posing starts at pose 0, the
 * posing screen's buttons choose one of three poses, and leaving puts the camera back where it was.
 */
using UnityEngine;

public class KontrolaKamereManikir : MonoBehaviour
{
    /// <summary>
    /// The three poses (position and rotation) the posing screen offers.
    /// </summary>
    public Transform[] pozePoziranja = new Transform[3];

    Vector3 pozicijaPrePoziranja;
    Quaternion rotacijaPrePoziranja;

    public void UpalioPoziranje()
    {
        pozicijaPrePoziranja = transform.position;
        rotacijaPrePoziranja = transform.rotation;
        PostaviStanjePoziranje(0);
    }

    public void PostaviStanjePoziranje(int stanje)
    {
        transform.position = pozePoziranja[stanje].position;
        transform.rotation = pozePoziranja[stanje].rotation;
    }

    public void UgasioPoziranje()
    {
        transform.position = pozicijaPrePoziranja;
        transform.rotation = rotacijaPrePoziranja;
    }
}
