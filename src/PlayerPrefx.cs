using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Bools and bool arrays kept in PlayerPrefs. A bool is stored as the int 1 or 0, an array as a
/// string with one '1' or '0' per entry, so it is read back with the length it was stored with.
/// </summary>
public class PlayerPrefx
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        string stored = PlayerPrefs.GetString(key, null);
        if (stored == null)
        {
            bool[] array = new bool[defaultSize];
            Array.Fill(array, defaultValue);
            return array;
        }
        return stored.Select(c => c == '1').ToArray();
    }

    public static void SetBoolArray(string key, bool[] array)
    {
        PlayerPrefs.SetString(key, string.Concat(array.Select(value => value ? '1' : '0')));
    }
}
