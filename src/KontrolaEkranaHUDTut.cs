/*
 * Switches HUD room panels: PromeniSobu activates the panel at the given index and deactivates all
 * others, skipping null slots; an index outside the array hides them all. UgasiSve deactivates
 * every panel.
 */
using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour
{
    public GameObject[] sobe2D;
    
    void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                if (sobe2D[i] != null)
                    sobe2D[i].SetActive(true);
            }
            else
            {
                if (sobe2D[i] != null)
                {
                    sobe2D[i].SetActive(false);
                }
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (sobe2D[i] != null)
                sobe2D[i].SetActive(false);
        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
    }

}
