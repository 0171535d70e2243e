/*
 * Exposes native functions linked into the iOS player as static C# methods. Each private extern is
 * bound with DllImport("__Internal"), which on iOS resolves against code statically linked into
 * the app binary. Each public wrapper checks Application.platform and forwards its arguments only
 * when running as IPhonePlayer. On every other platform the wrappers do nothing and StanjeClauda
 * returns false, so the same call sites run in the editor and other builds without the native
 * symbols existing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class Binder : MonoBehaviour
{
    #region deklaracija

    //share na fb metoda sa bridzom
    [DllImport("__Internal")]
    private static extern void _ShareSlikeFB(string appSignature);

    //share na tw metoda sa bridzom
    [DllImport("__Internal")]
    private static extern void _ShareSlikeTW(string appSignature,string jezik);

    //share na in metoda sa bridzom
    [DllImport("__Internal")]
    private static extern void _ShareSlikeIN(string appSignature);

    //share na default metoda sa bridzom
    [DllImport("__Internal")]
    private static extern void _ShareSlikeDefault(string appSignature);

    //share na tumbrl metoda sa bridzom
    [DllImport("__Internal")]
    private static extern void _ShareSlikeTumbrl(string appSignature);

    /// <summary>
    /// The externs from here take one string and return nothing, except _StanjeClauda, which
    /// returns a bool from the native side.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _RazneFunkcije(string appSignature);

    [DllImport("__Internal")]
    private static extern void _MiniIgre(string appSignature);

    [DllImport("__Internal")]
    private static extern void _Tvitni(string appSignature);

    [DllImport("__Internal")]
    private static extern void _KupiFullGame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _KupiSpecialGame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _RestorePurchase(string appSignature);

    [DllImport("__Internal")]
    private static extern void _ProveriVideoReklame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PustiVideoReklame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _Reklame(string appSignature);

    [DllImport("__Internal")]
    private static extern void _Flurry(string appSignature);

    [DllImport("__Internal")]
    private static extern void _ProveriCene(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreJelly(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreFlappy(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreSpikes(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreSnake(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreWatchOut(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreJump(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PostScoreBananaMania(string appSignature);

    [DllImport("__Internal")]
    private static extern void _OpenLeaderboard(string appSignature);

    [DllImport("__Internal")]
    private static extern void _PrikaziAchivement(string appSignature);

    [DllImport("__Internal")]
    private static extern void _OtkljucajAchivement(string appSignature);

    [DllImport("__Internal")]
    private static extern void _SnimiFajl(string appSignature);

    [DllImport("__Internal")]
    private static extern void _SnimiFajloveSaClauda(string appSignature);

    [DllImport("__Internal")]
    private static extern bool _StanjeClauda(string appSignature);
    #endregion deklaracija

    /// <summary>
    /// Gives the native answer on iOS and false everywhere else, so a caller can't tell "not on
    /// iOS" apart from a false native answer.
    /// </summary>
    public static bool StanjeClauda(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _StanjeClauda(appSignature);
        }
        return false;

    }

    /// <summary>
    /// Reports nothing back, so the caller learns nothing about whether the native side did its
    /// work.
    /// </summary>
    public static void SnimiFajl(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SnimiFajl(appSignature);
        }
    }

    /// <summary>
    /// Same guard as SnimiFajl; off iOS the call is skipped rather than failing on a missing native
    /// symbol.
    /// </summary>
    public static void SnimiFajloveSaClauda(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SnimiFajloveSaClauda(appSignature);
        }
    }

    /// <summary>
    /// The share wrappers below share this shape; appSignature is handed through unchanged, with no
    /// null or empty check on the managed side.
    /// </summary>
    public static void ShareSlikeFB(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeFB(appSignature);
        }
    }

    /// <summary>
    /// The only wrapper with a second argument; jezik goes to the second native parameter, in the
    /// order declared on _ShareSlikeTW.
    /// </summary>
    public static void ShareSlikeTW(string appSignature,string jezik)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeTW(appSignature, jezik);
        }
    }

    public static void ShareSlikeIN(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeIN(appSignature);
        }
    }

    public static void ShareSlikeDefault(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeDefault(appSignature);
        }
    }

    public static void ShareSlikeTumbrl(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ShareSlikeTumbrl(appSignature);
        }
    }

    /// <summary>
    /// Guarded like the others; it has no return value and changes no managed state.
    /// </summary>
    public static void RazneFunkcije(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RazneFunkcije(appSignature);
        }
    }

    /// <summary>
    /// Passes its single string through on IPhonePlayer only; other platforms return at once.
    /// </summary>
    public static void Tvitni(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Tvitni(appSignature);
        }
    }

    /// <summary>
    /// Returns nothing, so any result from the native side does not come back through this method.
    /// </summary>
    public static void ProveriCene(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriCene(appSignature);
        }
    }

    /// <summary>
    /// KupiFullGame, KupiSpecialGame and RestorePurchase are independent calls; nothing in this
    /// class enforces an order between them.
    /// </summary>
    public static void KupiFullGame(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiFullGame(appSignature);
        }
    }

    public static void KupiSpecialGame(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _KupiSpecialGame(appSignature);
        }
    }

    /// <summary>
    /// Like the two wrappers above, this does nothing outside iOS and returns no status.
    /// </summary>
    public static void RestorePurchase(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RestorePurchase(appSignature);
        }
    }

    /// <summary>
    /// The check and play wrappers are separate native calls; the managed side keeps no flag
    /// linking one to the other.
    /// </summary>
    public static void ProveriVideoReklame(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _ProveriVideoReklame(appSignature);
        }
    }

    public static void PustiVideoReklame(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PustiVideoReklame(appSignature);
        }
    }

    /// <summary>
    /// Forwards appSignature unchanged on iOS and otherwise does nothing.
    /// </summary>
    public static void Reklame(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Reklame(appSignature);
        }
    }

    /// <summary>
    /// Same platform guard; the string reaches the native call unmodified.
    /// </summary>
    public static void Flurry(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _Flurry(appSignature);
        }
    }

    /// <summary>
    /// The PostScore wrappers differ only in the native entry point they reach. Each takes only a
    /// string, so the caller must turn whatever it posts into text before the call.
    /// </summary>
    public static void PostScoreJelly(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreJelly(appSignature);
        }
    }
    /// <summary>
    /// Identical guard and pass-through to PostScoreJelly, bound to _PostScoreBananaMania.
    /// </summary>
    public static void PostScoreBananaMania(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreBananaMania(appSignature);
        }
    }
    public static void PostScoreFlappy(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreFlappy(appSignature);
        }
    }
    public static void PostScoreJump(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreJump(appSignature);
        }
    }
    public static void PostScoreSnake(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreSnake(appSignature);
        }
    }
    public static void PostScoreSpikes(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreSpikes(appSignature);
        }
    }
    /// <summary>
    /// Last of the PostScore wrappers; like the rest it returns nothing and does nothing outside
    /// iOS.
    /// </summary>
    public static void PostScoreWatchOut(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PostScoreWatchOut(appSignature);
        }
    }


    /// <summary>
    /// OpenLeaderboard, PrikaziAchivement and OtkljucajAchivement each forward one string on
    /// IPhonePlayer only.
    /// </summary>
    public static void OpenLeaderboard(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OpenLeaderboard(appSignature);
        }
    }

    public static void PrikaziAchivement(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _PrikaziAchivement(appSignature);
        }
    }

    public static void OtkljucajAchivement(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OtkljucajAchivement(appSignature);
        }
    }

    /// <summary>
    /// Follows the same guard as every other void wrapper in this class.
    /// </summary>
    public static void MiniIgre(string appSignature)
    {
        //proveravamo na kojoj smo platformi
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _MiniIgre(appSignature);
        }
    }

}
