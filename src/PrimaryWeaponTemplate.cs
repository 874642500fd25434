/*
 * Builds PrimaryWeaponTemplate rows from delimited text and caches them in a static dictionary,
 * like the other template tables. Besides plain strings and numbers, several fields hold
 * comma-separated keys. Serialize resolves these through StringTemplate, WeaponPropertyTemplate,
 * QualityTemplate, AttributeUnitTemplate and WeaponLevelTemplate lookups, so those tables are read
 * while this one loads. Each resolved list keeps every non-empty key in order, and the matching
 * single field points at its first entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrimaryWeaponTemplate
{
    public string key;

    public PrimaryWeaponType type;

    public string mountpointName;

    public string runtimeAnimatorController;

    public string prefabPath;

    public string previewPath;

    public string fireSoundKey;

    public int unlockLevel;

    public int getIAPIndex;

    public int getGemPrice;

    public int getAdsTimes;

    public StringTemplate name;

    /// <summary>
    /// Filled in column order. name is nameList[0], or stays null when the column is empty.
    /// </summary>
    public List<StringTemplate> nameList = new List<StringTemplate>();

    public StringTemplate description;

    public List<StringTemplate> descriptionList = new List<StringTemplate>();

    public WeaponPropertyTemplate weaponProperty;

    public List<WeaponPropertyTemplate> weaponPropertyList = new List<WeaponPropertyTemplate>();

    public QualityTemplate quality;

    public List<QualityTemplate> qualityList = new List<QualityTemplate>();

    public string icon;

    public string muzzleEffect;

    public string bulletFlyEffect;

    public string bulletBombEffect;

    public string bulletHitFloorEffect;

    public float minBulletSpeed;

    public float maxBulletSpeed;

    public int sightWidth;

    public int sightHeight;

    public AttributeUnitTemplate attributeSet;

    public List<AttributeUnitTemplate> attributeSetList = new List<AttributeUnitTemplate>();

    public WeaponLevelTemplate level;

    public List<WeaponLevelTemplate> levelList = new List<WeaponLevelTemplate>();

    /// <summary>
    /// Shared by Lis, Dic and Tem. Serialize clears and refills it whenever the text has been
    /// replaced.
    /// </summary>
    protected static Dictionary<string, PrimaryWeaponTemplate> msData = new Dictionary<string, PrimaryWeaponTemplate>();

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
        // A row needs 26 fields, indexes 0 to 25, or indexing throws IndexOutOfRangeException.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            PrimaryWeaponTemplate data = new PrimaryWeaponTemplate();
            data.key                        = array2[0];
            try
            {
                // Unknown type names fall back to PrimaryWeaponType.None.
                data.type = (PrimaryWeaponType)Enum.Parse(typeof(PrimaryWeaponType), array2[1]);
            }
            catch
            {
                data.type = PrimaryWeaponType.None;
            }
            data.mountpointName             = array2[2];
            data.runtimeAnimatorController  = array2[3];
            data.prefabPath                 = array2[4];
            data.previewPath                = array2[5];
            data.fireSoundKey               = array2[6];
            // Each unlock or price field that fails to parse stays 0.
            int.TryParse(array2[7], out data.unlockLevel);
            int.TryParse(array2[8], out data.getIAPIndex);
            int.TryParse(array2[9], out data.getGemPrice);
            int.TryParse(array2[10], out data.getAdsTimes);
            // Splitting "a,,b" gives "a", "", "b". The empty entry is skipped, so two names are
            // looked up. An empty column produces no entries and leaves name null.
            string[] array4 = array2[11].Split(',');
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
            string[] array6 = array2[12].Split(',');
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
            string[] array8 = array2[13].Split(',');
            for (int l = 0; l < array8.Length; l++)
            {
                if (array8[l] != "")
                {
                    data.weaponPropertyList.Add(WeaponPropertyTemplate.Tem(array8[l]));
                }
            }
            if (data.weaponPropertyList.Count > 0)
            {
                data.weaponProperty = data.weaponPropertyList[0];
            }
            string[] array10 = array2[14].Split(',');
            for (int m = 0; m < array10.Length; m++)
            {
                if (array10[m] != "")
                {
                    // QualityTemplate.Tem returns null for an unknown key, and that null is still
                    // added to the list.
                    data.qualityList.Add(QualityTemplate.Tem(array10[m]));
                }
            }
            if (data.qualityList.Count > 0)
            {
                data.quality = data.qualityList[0];
            }
            data.icon                    = array2[15];
            data.muzzleEffect            = array2[16];
            data.bulletFlyEffect         = array2[17];
            data.bulletBombEffect        = array2[18];
            data.bulletHitFloorEffect    = array2[19];
            float.TryParse(array2[20], out data.minBulletSpeed);
            float.TryParse(array2[21], out data.maxBulletSpeed);
            // Sight size is read as whole numbers, so a value such as "1.5" fails TryParse and
            // becomes 0.
            int.TryParse(array2[22], out data.sightWidth);
            int.TryParse(array2[23], out data.sightHeight);
            string[] array12 = array2[24].Split(',');
            for (int n = 0; n < array12.Length; n++)
            {
                if (array12[n] != "")
                {
                    data.attributeSetList.Add(AttributeUnitTemplate.Tem(array12[n]));
                }
            }
            if (data.attributeSetList.Count > 0)
            {
                data.attributeSet = data.attributeSetList[0];
            }
            string[] array14 = array2[25].Split(',');
            for (int num2 = 0; num2 < array14.Length; num2++)
            {
                if (array14[num2] != "")
                {
                    // The referenced tables must have their text set before this table loads,
                    // because each Tem call triggers that table's own Serialize with whatever text
                    // it holds at that moment.
                    data.levelList.Add(WeaponLevelTemplate.Tem(array14[num2]));
                }
            }
            if (data.levelList.Count > 0)
            {
                data.level = data.levelList[0];
            }
            // Two rows with the same key make Add throw and stop the load. Since the flag is
            // already set, later reads see only the rows added before it.
            msData.Add(data.key, data);
        }
    }

    public static List<PrimaryWeaponTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // Each key is followed by ":", so Lis("rifle", 1) uses the prefix "rifle:1:" and
            // matches "rifle:1" and "rifle:1:2" but not "rifle:10".
            prefix = prefix + keys[i] + ":";
        }
        List<PrimaryWeaponTemplate> list = new List<PrimaryWeaponTemplate>();
        foreach (KeyValuePair<string, PrimaryWeaponTemplate> kv in msData)
        {
            // Appending ":" to the stored key lets an exact key match its own prefix. Result order
            // follows the dictionary's enumeration.
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, PrimaryWeaponTemplate> Dic()
    {
        Serialize();
        // The live dictionary is returned, not a copy.
        return msData;
    }

    public static PrimaryWeaponTemplate Tem(params object[] keys)
    {
        Serialize();
        // ToString on a null first argument throws, and a key absent from the table returns null.
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out PrimaryWeaponTemplate value))
        {
            return value;
        }
        return null;
    }
}
