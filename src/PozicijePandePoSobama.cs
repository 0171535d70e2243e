/*
 * Per-room placement of the pet and its camera, and the counts of new elements behind the rooms'
 * dress-up and decor badges.
 */
using UnityEngine;

public class PozicijePandePoSobama : MonoBehaviour
{
    public static Vector3 PozKamereKuhinjaSobaMaliPas;
    public static float fieldOfViewKamereKuhinjaSobaMaliPas;
    public static Vector3 RotacijaKamereKuhinjaSobaMaliPas;
    public static Vector3 PozKamereKupatiloSobaMaliPas;
    public static float fieldOfViewKamereKupatiloSobaMaliPas;
    public static Vector3 RotacijaKamereKupatiloSobaMaliPas;

    public DressCharacter dressCharacter;
    public DressLiving dressLiving;
    public DressBathRoom dressBathRoom;

    /// <summary>
    /// Empty, like the same-named methods of SpavacaSobaTut and PapirKamenMakazeSoba.
    /// </summary>
    public void PodesiVelicinuPande()
    {
    }

    public int VratiNoveStvariDressUp()
    {
        return BrojNovih(dressCharacter);
    }

    public int VratiNoveStvariDecorDnevna()
    {
        return BrojNovih(dressLiving);
    }

    public int VratiNoveStvariDecorKupatilo()
    {
        return BrojNovih(dressBathRoom);
    }

    int BrojNovih(DressElementsControll dress)
    {
        if (dress == null)
        {
            return 0;
        }
        dress.SetNewElementsBadgeMainInterface();
        return dress.brojNovihElemenata;
    }
}
