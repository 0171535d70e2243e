/*
 * Arrays kept in the project's PlayerPrefs, one string per key (so save slots carry them):
 * the values joined with '|'. A missing key gives the default array.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>
    /// Separator between stored values. String values are URI-escaped before joining, so a '|'
    /// inside one is stored as %7C and does not split it into extra items.
    /// </summary>
    const char Razdvajac = '|';

    static string[] Procitaj(string key)
    {
        // A missing key gives null, which makes the generic reader fall back to the default array.
        // A stored empty string gives an empty array rather than one empty item, so a one-element
        // array holding "" also reads back as empty.
        if (!PlayerPrefs.HasKey(key)) return null;
        string s = PlayerPrefs.GetString(key);
        return s.Length == 0 ? new string[0] : s.Split(Razdvajac);
    }

    static T[] Procitaj<T>(string key, T defaultValue, int defaultSize, Func<string, T> parse)
    {
        string[] delovi = Procitaj(key);
        if (delovi == null)
        {
            // The default is used only when the key is absent. For example, GetIntArray("k", 5, 3)
            // with no "k" stored gives {5, 5, 5}.
            T[] podrazumevano = new T[defaultSize];
            for (int i = 0; i < defaultSize; i++) podrazumevano[i] = defaultValue;
            return podrazumevano;
        }
        return Array.ConvertAll(delovi, s => parse(s));
    }

    static bool Upisi<T>(string key, T[] niz, Func<T, string> format)
    {
        PlayerPrefs.SetString(key, string.Join(Razdvajac.ToString(), Array.ConvertAll(niz, v => format(v))));
        // Always true, because the value only goes into PlayerPrefs, which reaches disk on
        // PlayerPrefs.Save or when the application quits.
        return true;
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        return Procitaj(key, defaultValue, defaultSize, s => int.Parse(s, CultureInfo.InvariantCulture));
    }

    public static bool SetIntArray(string key, int[] intArray)
    {
        return Upisi(key, intArray, v => v.ToString(CultureInfo.InvariantCulture));
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        // Any stored text other than "1" reads as false.
        return Procitaj(key, defaultValue, defaultSize, s => s == "1");
    }

    public static bool SetBoolArray(string key, bool[] boolArray)
    {
        return Upisi(key, boolArray, v => v ? "1" : "0");
    }

    public static string[] GetStringArray(string key)
    {
        return Procitaj(key, "", 0, s => Uri.UnescapeDataString(s));
    }

    public static bool SetStringArray(string key, string[] stringArray)
    {
        return Upisi(key, stringArray, v => Uri.EscapeDataString(v ?? ""));
    }

    public static Vector3[] GetVector3Array(string key)
    {
        return Procitaj(key, Vector3.zero, 0, s =>
        {
            string[] xyz = s.Split(';');
            return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
        });
    }

    public static bool SetVector3Array(string key, Vector3[] vector3Array)
    {
        // Each element is stored as x;y;z with invariant-culture floats, and "R" keeps each float
        // exact on the way back through float.Parse.
        return Upisi(key, vector3Array, v => v.x.ToString("R", CultureInfo.InvariantCulture) + ";" + v.y.ToString("R", CultureInfo.InvariantCulture) + ";" + v.z.ToString("R", CultureInfo.InvariantCulture));
    }
}
