/*
 * Loads scene reward rows from delimited text into SceneRewardTemplate objects held in a static
 * dictionary keyed by the first field. The dictionary is rebuilt lazily: SetSerializeCsv swaps the
 * text and clears the flag, and the next Lis, Dic or Tem call parses it once.
 */
using System;
using System.Collections.Generic;

public class SceneRewardTemplate
{
    public string key;

    public SplatRewardType type;

    public string modal;

    public float modalDuration;

    public string appearEffect;

    public string effect;

    public string soundKey;

    public int rewardValue;

    protected static Dictionary<string, SceneRewardTemplate> msData = new Dictionary<string, SceneRewardTemplate>();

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
        // Set before parsing, so a nested call during the load returns early instead of parsing
        // twice.
        sInitialized = true;
        ConfigManager.Initialize();
        msData.Clear();
        // Each row needs eight fields, from key to reward value.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            SceneRewardTemplate data = new SceneRewardTemplate();
            data.key                        = array2[0];
            try
            {
                // A name outside SplatRewardType throws and is replaced by SplatRewardType.None.
                data.type = (SplatRewardType)Enum.Parse(typeof(SplatRewardType), array2[1]);
            }
            catch
            {
                data.type = SplatRewardType.None;
            }
            data.modal                      = array2[2];
            // A duration that fails to parse is 0.
            float.TryParse(array2[3], out data.modalDuration);
            data.appearEffect               = array2[4];
            data.effect                     = array2[5];
            data.soundKey                   = array2[6];
            int.TryParse(array2[7], out data.rewardValue);
            // A repeated key makes Add throw, ending the load with only the earlier rows cached.
            msData.Add(data.key, data);
        }
    }

    public static List<SceneRewardTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // With no arguments the prefix is empty and every row is returned.
            prefix = prefix + keys[i] + ":";
        }
        List<SceneRewardTemplate> list = new List<SceneRewardTemplate>();
        foreach (KeyValuePair<string, SceneRewardTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, SceneRewardTemplate> Dic()
    {
        Serialize();
        // Hands out the cached dictionary itself. A later rebuild clears and refills this same
        // instance.
        return msData;
    }

    public static SceneRewardTemplate Tem(params object[] keys)
    {
        Serialize();
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Arguments are joined with ":", so Tem("coin", 3) looks up "coin:3".
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out SceneRewardTemplate value))
        {
            return value;
        }
        return null;
    }
}
