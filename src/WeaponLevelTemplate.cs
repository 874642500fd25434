/*
 * Holds the level rows by key for Tem, and parses them lazily. Serialize does nothing while
 * sInitialized holds. Otherwise it makes sure ConfigManager has supplied the text, empties msData
 * and fills it again from sCSV, with rows split on "%-%\n" and cells on "%^%", each row reduced to
 * its key.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Level row. Weapons and skills link to these rows by key through Tem.
/// </summary>
public class WeaponLevelTemplate
{
    public string key;

    protected static Dictionary<string, WeaponLevelTemplate> msData = new Dictionary<string, WeaponLevelTemplate>();

    protected static string sCSV = "";

    protected static bool sInitialized;

    public static void SetSerializeCsv(string csv)
    {
        sCSV = csv;
        sInitialized = false;
    }

    protected static void Serialize()
    {
        if (sInitialized)
        {
            return;
        }
        sInitialized = true;
        // This runs before sCSV is read because, on its first run, it loads the shipped file into
        // sCSV through SetSerializeCsv.
        ConfigManager.Initialize();
        msData.Clear();
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            WeaponLevelTemplate data = new WeaponLevelTemplate();
            data.key                        = array2[0];
            msData.Add(data.key, data);
        }
    }

    public static WeaponLevelTemplate Tem(params object[] keys)
    {
        Serialize();
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out WeaponLevelTemplate value))
        {
            return value;
        }
        // A key with no row gives null, not an exception.
        return null;
    }
}
