/*
 * Switches the shown 3D room: PromeniSobu hides every non-null entry of sobe3D, shows the chosen
 * index and keeps the sve3D parent active. UgasiSve hides rooms 0 and 1 and the parent.
 */
using UnityEngine;

public class KontrolaEkrana3DTut : MonoBehaviour {

    public GameObject[] sobe3D;
    public GameObject sve3D;

    void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (sobe3D[i] != null)
                sobe3D[i].SetActive(false);
        }

        if (sobe3D[soba] != null)
        {
            sobe3D[soba].SetActive(true);
        }
        sve3D.SetActive(true);
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    /// <summary>
    /// Touches only entries 0 and 1, so the array needs at least two.
    /// </summary>
    void UgasiSveSobe() {
        if (sobe3D[0] != null)
            sobe3D[0].SetActive(false);
        if (sobe3D[1] != null)
            sobe3D[1].SetActive(false);
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
        sve3D.SetActive(false);
    }
    
}
