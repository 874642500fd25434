/*
 * Parses the quality table from delimited text into QualityTemplate objects kept in a static
 * dictionary. SetSerializeCsv marks the dictionary stale, and the readers rebuild it on first use.
 * The weapon and skill tables call Tem here while they load, so this table's text has to be set
 * first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QualityTemplate
{
    public string key;

    public StringTemplate description;

    public List<StringTemplate> descriptionList = new List<StringTemplate>();

    public string shopBg;

    public string talentBg;

    public Color color;

    public int level;

    protected static Dictionary<string, QualityTemplate> msData = new Dictionary<string, QualityTemplate>();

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
        // Each row needs six fields: key, description keys, two background names, colour and
        // level.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            QualityTemplate data = new QualityTemplate();
            data.key                        = array2[0];
            // Empty entries in the comma list are skipped. description is the first resolved
            // entry, or null if there is none.
            string[] array3 = array2[1].Split(',');
            for (int j = 0; j < array3.Length; j++)
            {
                if (array3[j] != "")
                {
                    data.descriptionList.Add(StringTemplate.Tem(array3[j]));
                }
            }
            if (data.descriptionList.Count > 0)
            {
                data.description = data.descriptionList[0];
            }
            data.shopBg                     = array2[2];
            data.talentBg                   = array2[3];
            string[] array5 = array2[4].Split(',');
            // The colour column holds four comma-separated numbers for red, green, blue and alpha,
            // read by float.Parse with the current culture. Unlike the TryParse columns, a missing
            // component or a non-number throws.
            data.color                      = new Color(float.Parse(array5[0]), float.Parse(array5[1]), float.Parse(array5[2]), float.Parse(array5[3]));
            // A level that fails to parse stays 0.
            int.TryParse(array2[5], out data.level);
            msData.Add(data.key, data);
        }
    }

    public static List<QualityTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // A trailing ":" after every key means Lis("q") matches "q" and "q:x" but not "qx".
            prefix = prefix + keys[i] + ":";
        }
        List<QualityTemplate> list = new List<QualityTemplate>();
        foreach (KeyValuePair<string, QualityTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, QualityTemplate> Dic()
    {
        Serialize();
        return msData;
    }

    public static QualityTemplate Tem(params object[] keys)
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
        // Returns null for an unknown key, and callers that build lists from it add that null as
        // is.
        if (msData.TryGetValue(key, out QualityTemplate value))
        {
            return value;
        }
        return null;
    }
}
