/*
 * Parses the skill table from delimited text into SkillTemplate objects cached in a static
 * dictionary that Lis, Dic and Tem rebuild once after each SetSerializeCsv. Rows carry two enum
 * columns, speeds, sight size and prices. They also hold comma-separated key columns that
 * Serialize resolves through StringTemplate, QualityTemplate, AttributeUnitTemplate and
 * WeaponLevelTemplate while it runs. Every resolved column fills a list in key order, and its
 * single field takes the first entry.
 */
using System;
using System.Collections.Generic;

public class SkillTemplate
{
    public string key;

    public SkillType type;

    public string prefabPath;

    public string previewPath;

    public float minSpeed;

    public float maxSpeed;

    public float angularSpeed;

    public string flyEffect;

    public string bombEffect;

    public string soundKey;

    public SightType sightType;

    public int sightWidth;

    public int sightHeight;

    public int unlockLevel;

    public int getIAPIndex;

    public int getGemPrice;

    public int getAdsTimes;

    public StringTemplate name;

    public List<StringTemplate> nameList = new List<StringTemplate>();

    public StringTemplate description;

    public List<StringTemplate> descriptionList = new List<StringTemplate>();

    public QualityTemplate quality;

    public List<QualityTemplate> qualityList = new List<QualityTemplate>();

    public string icon;

    public AttributeUnitTemplate attributeSet;

    public List<AttributeUnitTemplate> attributeSetList = new List<AttributeUnitTemplate>();

    public WeaponLevelTemplate level;

    public List<WeaponLevelTemplate> levelList = new List<WeaponLevelTemplate>();

    /// <summary>
    /// One dictionary shared by every reader. Serialize clears and refills it when the text has
    /// changed.
    /// </summary>
    protected static Dictionary<string, SkillTemplate> msData = new Dictionary<string, SkillTemplate>();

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
        // Marked loaded before parsing, so re-entering Serialize during the load returns at once.
        // A load that throws part way is not retried until new text is set.
        sInitialized = true;
        ConfigManager.Initialize();
        msData.Clear();
        // A row needs 23 fields, indexes 0 to 22. Fields are split on "%^%" and rows on "%-%\n".
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            SkillTemplate data = new SkillTemplate();
            data.key                        = array2[0];
            try
            {
                // Enum.Parse is case-sensitive here and throws on an unknown name, giving
                // SkillType.None.
                data.type = (SkillType)Enum.Parse(typeof(SkillType), array2[1]);
            }
            catch
            {
                data.type = SkillType.None;
            }
            data.prefabPath                 = array2[2];
            data.previewPath                = array2[3];
            // Speeds that fail to parse stay 0.
            float.TryParse(array2[4], out data.minSpeed);
            float.TryParse(array2[5], out data.maxSpeed);
            float.TryParse(array2[6], out data.angularSpeed);
            data.flyEffect                  = array2[7];
            data.bombEffect                 = array2[8];
            data.soundKey                   = array2[9];
            try
            {
                // The sight column gets the same fallback, SightType.None, on any unrecognised
                // name.
                data.sightType = (SightType)Enum.Parse(typeof(SightType), array2[10]);
            }
            catch
            {
                data.sightType = SightType.None;
            }
            // Sight size and prices are whole numbers, so text such as "2.5" fails and leaves 0.
            int.TryParse(array2[11], out data.sightWidth);
            int.TryParse(array2[12], out data.sightHeight);
            int.TryParse(array2[13], out data.unlockLevel);
            int.TryParse(array2[14], out data.getIAPIndex);
            int.TryParse(array2[15], out data.getGemPrice);
            int.TryParse(array2[16], out data.getAdsTimes);
            // Splitting "a,,b" on commas gives an empty middle entry, which is skipped, so two
            // names are looked up.
            string[] array4 = array2[17].Split(',');
            for (int j = 0; j < array4.Length; j++)
            {
                if (array4[j] != "")
                {
                    data.nameList.Add(StringTemplate.Tem(array4[j]));
                }
            }
            if (data.nameList.Count > 0)
            {
                data.name = data.nameList[0];
            }
            string[] array6 = array2[18].Split(',');
            for (int k = 0; k < array6.Length; k++)
            {
                if (array6[k] != "")
                {
                    data.descriptionList.Add(StringTemplate.Tem(array6[k]));
                }
            }
            if (data.descriptionList.Count > 0)
            {
                data.description = data.descriptionList[0];
            }
            string[] array8 = array2[19].Split(',');
            for (int l = 0; l < array8.Length; l++)
            {
                if (array8[l] != "")
                {
                    // QualityTemplate.Tem returns null for an unknown key, and that null is kept
                    // in the list.
                    data.qualityList.Add(QualityTemplate.Tem(array8[l]));
                }
            }
            if (data.qualityList.Count > 0)
            {
                data.quality = data.qualityList[0];
            }
            data.icon                    = array2[20];
            string[] array10 = array2[21].Split(',');
            for (int m = 0; m < array10.Length; m++)
            {
                if (array10[m] != "")
                {
                    // Attribute and level keys resolve while this table loads, so their tables'
                    // text must be set first.
                    data.attributeSetList.Add(AttributeUnitTemplate.Tem(array10[m]));
                }
            }
            if (data.attributeSetList.Count > 0)
            {
                data.attributeSet = data.attributeSetList[0];
            }
            string[] array12 = array2[22].Split(',');
            for (int n = 0; n < array12.Length; n++)
            {
                if (array12[n] != "")
                {
                    data.levelList.Add(WeaponLevelTemplate.Tem(array12[n]));
                }
            }
            if (data.levelList.Count > 0)
            {
                data.level = data.levelList[0];
            }
            // A duplicate key makes Add throw, leaving only the rows before it cached.
            msData.Add(data.key, data);
        }
    }

    public static List<SkillTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // Lis("bomb", 2) builds the prefix "bomb:2:" and matches "bomb:2" and "bomb:2:a" but
            // not "bomb:20".
            prefix = prefix + keys[i] + ":";
        }
        List<SkillTemplate> list = new List<SkillTemplate>();
        foreach (KeyValuePair<string, SkillTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, SkillTemplate> Dic()
    {
        Serialize();
        // This is the cache instance itself, not a copy.
        return msData;
    }

    public static SkillTemplate Tem(params object[] keys)
    {
        Serialize();
        // With no arguments keys[0] throws IndexOutOfRangeException. Otherwise the parts are
        // joined with ":".
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out SkillTemplate value))
        {
            return value;
        }
        // Unknown keys give null.
        return null;
    }
}
