using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strings table (Resources/Strings, one "KEY=text" a line): the text or sound name of each
/// key, the key being the enum value's name.
/// </summary>
public class LocManager : MonoBehaviour
{
    const string S_TABLE_PATH = "Strings";
    private Dictionary<string, string> mTable = new Dictionary<string, string>();

    void Awake()
    {
        TextAsset table = Resources.Load(S_TABLE_PATH, typeof(TextAsset)) as TextAsset;
        foreach (string line in table.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                mTable[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }
    }

    /// <summary>
    /// The table's text for the key; a key missing from the table comes back as itself.
    /// </summary>
    public string GetString(string key)
    {
        string text;
        return mTable.TryGetValue(key, out text) ? text : key;
    }

    /// <summary>
    /// Looks up the enum value's name (LocKey, SoundKey, Game6.Game6LocKey).
    /// </summary>
    public string GetString(Enum key)
    {
        return GetString(key.ToString());
    }

    public string getValueString(LocKEY key)
    {
        return GetString(key);
    }

    public string getAudio(AudioKEY key)
    {
        return GetString(key);
    }
}
