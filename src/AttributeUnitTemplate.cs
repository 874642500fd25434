/*
 * Keeps the attribute set rows by key, and parses them from the table's text on the first lookup
 * after that text is set. SetSerializeCsv stores new text and clears sInitialized. Tem calls
 * Serialize, which runs ConfigManager.Initialize before it reads sCSV, so the shipped file is in
 * place. Serialize then splits rows on "%-%\n" and cells on "%^%", and keeps only each row's first
 * cell as its key.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Attribute set row. Weapons and skills link to these rows by key through Tem.
/// </summary>
public class AttributeUnitTemplate
{
    public string key;

    protected static Dictionary<string, AttributeUnitTemplate> msData = new Dictionary<string, AttributeUnitTemplate>();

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
            AttributeUnitTemplate data = new AttributeUnitTemplate();
            data.key                        = array2[0];
            // A repeated key throws from Add. Because sInitialized is already set, later lookups
            // see only the rows before it.
            msData.Add(data.key, data);
        }
    }

    public static AttributeUnitTemplate Tem(params object[] keys)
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
        if (msData.TryGetValue(key, out AttributeUnitTemplate value))
        {
            return value;
        }
        return null;
    }
}
