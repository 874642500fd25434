/*
 * Parses the text rows into a key-to-row map on demand and answers Tem lookups from that map. The
 * text comes from SetSerializeCsv, normally called by ConfigManager. Each call to SetSerializeCsv
 * makes the next lookup clear the map and parse again, keeping only each row's first cell, its
 * key.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Text row. Other tables link to these rows by key through Tem.
/// </summary>
public class StringTemplate
{
    public string key;

    protected static Dictionary<string, StringTemplate> msData = new Dictionary<string, StringTemplate>();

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
        ConfigManager.Initialize();
        msData.Clear();
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            StringTemplate data = new StringTemplate();
            data.key                        = array2[0];
            msData.Add(data.key, data);
        }
    }

    public static StringTemplate Tem(params object[] keys)
    {
        Serialize();
        // keys[0] must exist and must not be null. Later parts are joined with a colon, so
        // Tem("a", 2) looks up a:2, and an unknown key gives null.
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out StringTemplate value))
        {
            return value;
        }
        return null;
    }
}
