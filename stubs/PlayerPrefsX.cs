// Replacement for PlayerPrefsX (an outside PlayerPrefs helper): booleans kept in PlayerPrefs as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string key) => GetBool(key, false);

    public static bool GetBool(string key, bool defaultValue) => PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;

    public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
}
