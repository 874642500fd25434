/*
 * Turns a monster table, given as delimited text, into MonsterTemplate objects held in a static
 * dictionary keyed by each row's first field. SetSerializeCsv stores the text and marks the cache
 * stale. Lis, Dic and Tem each call Serialize first, which rebuilds the dictionary once and then
 * returns early until new text is set. All three readers share that one dictionary.
 */
using System;
using System.Collections.Generic;

public class MonsterTemplate
{
    public string key;

    public string prefabPath;

    public MonsterType type;

    public string strongStates;

    public int hp;

    public int ATK;

    public float attackInterval;

    public float attackRadius;

    protected static Dictionary<string, MonsterTemplate> msData = new Dictionary<string, MonsterTemplate>();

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
        // Setting the flag before parsing makes any call that reaches Serialize again during the
        // load return at once.
        sInitialized = true;
        ConfigManager.Initialize();
        msData.Clear();
        // Rows end with "%-%\n" and fields are split on "%^%". A row with fewer than eight fields
        // throws IndexOutOfRangeException.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            MonsterTemplate data = new MonsterTemplate();
            data.key                        = array2[0];
            data.prefabPath                 = array2[1];
            try
            {
                // An unknown type name makes Enum.Parse throw, and the row gets MonsterType.None
                // instead.
                data.type = (MonsterType)Enum.Parse(typeof(MonsterType), array2[2]);
            }
            catch
            {
                data.type = MonsterType.None;
            }
            data.strongStates               = array2[3];
            // Numbers that fail to parse are left at 0.
            int.TryParse(array2[4], out data.hp);
            int.TryParse(array2[5], out data.ATK);
            float.TryParse(array2[6], out data.attackInterval);
            float.TryParse(array2[7], out data.attackRadius);
            // A duplicate key throws ArgumentException.
            msData.Add(data.key, data);
        }
    }

    public static List<MonsterTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            prefix = prefix + keys[i] + ":";
        }
        List<MonsterTemplate> list = new List<MonsterTemplate>();
        foreach (KeyValuePair<string, MonsterTemplate> kv in msData)
        {
            // Lis("a") builds the prefix "a:" and so matches keys "a" and "a:1" but not "ab".
            // Calling it with no arguments matches every row.
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, MonsterTemplate> Dic()
    {
        Serialize();
        return msData;
    }

    public static MonsterTemplate Tem(params object[] keys)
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
        if (msData.TryGetValue(key, out MonsterTemplate value))
        {
            return value;
        }
        return null;
    }
}
