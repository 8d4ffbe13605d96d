// Stand-in for PlayerPrefsX, an array-prefs helper (not its code): written from the scripts' calls.
// An int array is kept in PlayerPrefs as its values joined by commas.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }
}
