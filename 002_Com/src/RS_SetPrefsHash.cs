using UnityEngine;

public class RS_SetPrefsHash
{
    /// <summary>
    /// Seeds a pref: the value is written only while the key has none, so a restart keeps what
    /// was saved. It is stored as it is and read back with PlayerPrefs.GetString.
    /// </summary>
    public static void SetHashPrefs_String(string _key, string _value)
    {
        if (!PlayerPrefs.HasKey(_key))
        {
            PlayerPrefs.SetString(_key, _value);
            Debug.Log("---- Prefs Seeded : " + _key + " = " + _value);
        }
    }
}
