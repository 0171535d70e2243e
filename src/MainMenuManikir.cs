/*
 * The nail salon's main menu: the salon tutorial's step, which the painting and the sticker shop
 * move on, and the reset of the whole manicure.
 */
using UnityEngine;

public class MainMenuManikir : MonoBehaviour
{
    public static bool tutorijalManikirAktivan;
    /// <summary>
    /// The salon tutorial's step.
    /// </summary>
    public static int stanjeTutorijalaManikir;
    /// <summary>
    /// The scene the salon was opened from.
    /// </summary>
    public static int otverenManikirIzScene;

    public BojenjeNoktijuSve bojenjeNoktiju;

    /// <summary>
    /// Painting started on the first finger (step 3).
    /// </summary>
    public void BojioPrviPrstTutorijal()
    {
        stanjeTutorijalaManikir++;
    }

    /// <summary>
    /// Painting started on the second finger (step 6).
    /// </summary>
    public void BojioDrugiPrstTutorijal()
    {
        stanjeTutorijalaManikir++;
    }

    public void KliknuoNaPrviStikerTutorijal()
    {
        stanjeTutorijalaManikir++;
    }

    /// <summary>
    /// Confirmed in the reset dialog: stickers go and the nails get their original textures back.
    /// </summary>
    public void ResetujManikir()
    {
        bojenjeNoktiju.ResetujCeluSliku();
    }
}
