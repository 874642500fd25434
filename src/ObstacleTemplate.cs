/*
 * Parses an obstacle table from delimited text into ObstacleTemplate objects cached in a static
 * dictionary, using the same stale-flag scheme: SetSerializeCsv replaces the text and clears the
 * flag, and Lis, Dic and Tem rebuild the cache on first use.
 */
using System;
using System.Collections.Generic;

public class ObstacleTemplate
{
    public string key;

    public string prefabPath;

    public string destroyEffect;

    public int hp;

    protected static Dictionary<string, ObstacleTemplate> msData = new Dictionary<string, ObstacleTemplate>();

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
        // Each row needs four fields: key, prefab path, destroy effect and hp.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            ObstacleTemplate data = new ObstacleTemplate();
            data.key                        = array2[0];
            data.prefabPath                 = array2[1];
            data.destroyEffect              = array2[2];
            // A non-numeric hp leaves the value at 0.
            int.TryParse(array2[3], out data.hp);
            msData.Add(data.key, data);
        }
    }

    public static List<ObstacleTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            prefix = prefix + keys[i] + ":";
        }
        List<ObstacleTemplate> list = new List<ObstacleTemplate>();
        foreach (KeyValuePair<string, ObstacleTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, ObstacleTemplate> Dic()
    {
        Serialize();
        // Returns the cached dictionary itself, so changes made by a caller show up in later Lis
        // and Tem calls until the next rebuild clears it.
        return msData;
    }

    public static ObstacleTemplate Tem(params object[] keys)
    {
        Serialize();
        // Tem joins its arguments with ":", so Tem("rock", 2) looks up "rock:2". Calling it with
        // no arguments throws, and a missing key returns null.
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out ObstacleTemplate value))
        {
            return value;
        }
        return null;
    }
}
