/*
 * The nail salon's main menu.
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
}
