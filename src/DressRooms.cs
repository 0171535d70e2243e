/*
 * The decor and dress-up controllers of the four rooms and of the pet. Their screens are not in
 * this project; what the rest of the game asks of them is the list of elements each level
 * unlocks, the elements' names in the current language, and the count of new elements for the
 * rooms' badges.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class DressElementsControll : MonoBehaviour
{
    /// <summary>
    /// The elements this controller offers, each with the level that unlocks it (scene data).
    /// </summary>
    public List<LevelElement> elements = new List<LevelElement>();
    public DressUpLocalization localization;
    /// <summary>
    /// The elements' names in the current language, in the order of elements.
    /// </summary>
    public string[] elementNames = new string[0];
    /// <summary>
    /// How many elements the current level unlocked, for the room's badge.
    /// </summary>
    public int brojNovihElemenata;

    public List<LevelElement> ReturnElementsOnLevel(int level)
    {
        return elements.FindAll(e => e.level == level);
    }

    public void SetElementNames()
    {
        elementNames = new string[elements.Count];
        for (int i = 0; i < elements.Count; i++)
        {
            elementNames[i] = localization != null ? localization.VratiMiTekst(elements[i].nameOfElementIndex) : "";
        }
    }

    public void SetNewElementsBadgeMainInterface()
    {
        brojNovihElemenata = ReturnElementsOnLevel(LevelKontroler.level).Count;
    }
}

public class DressLiving : DressElementsControll { }

public class DressKitchen : DressElementsControll { }

public class DressBedRoom : DressElementsControll { }

public class DressCharacter : DressElementsControll { }

public class DressBathRoom : DressElementsControll
{
    /// <summary>
    /// The bathroom's chosen wall and floor colours and pattern numbers, white and 0 until the
    /// decor screen sets them.
    /// </summary>
    public static Color bojaZaKupatilo = Color.white;
    public static Color bojaZaKupatiloDole = Color.white;
    public static int brojkaTekstureKupatilo;
    public static int brojkaTekstureKupatiloDole;
}
