/*
 * On enable, sets the Animator integer BrojAnimacije from tipPokazivanja: Klik gives 0 and
 * ManikirStickerDrag gives 1.
 */
using UnityEngine;

public class RukaTutorijal : MonoBehaviour
{
    public VrstaPokazivaca tipPokazivanja;

    void OnEnable()
    {
        switch(tipPokazivanja)
        {
            case VrstaPokazivaca.Klik:
                GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
                break;
            // These cases leave BrojAnimacije at whatever value it already had.
            case VrstaPokazivaca.SvajpNaGore:
                break;
            case VrstaPokazivaca.ManikirPolish:
                break;
            case VrstaPokazivaca.ManikirStickerDrag:
                GetComponent<Animator>().SetInteger("BrojAnimacije", 1);
                break;
            case VrstaPokazivaca.ManikirRingDrag:
                break;
        }
    }
}
