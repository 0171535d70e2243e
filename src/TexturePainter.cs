/*
 * The makeup painter, on the object "TexturePainter".
 */
using UnityEngine;

public class TexturePainter : MonoBehaviour
{
    /// <summary>
    /// Set while a brush is held.
    /// </summary>
    public static bool farbanjeAktivno;
    public static bool puderAktivan;
    public static bool tribalAktivno;

    /// <summary>
    /// Set by the rooms when they open the makeup room, and the scene it was opened from.
    /// </summary>
    public static bool usaoUSminkanjeIzDnevne;
    public static int usaoUSminkanjeIzKojeScene;
}
