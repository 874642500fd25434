/*
 * Builds SecondaryWeaponTemplate rows from delimited text into a static dictionary that Lis, Dic
 * and Tem rebuild on first use after SetSerializeCsv. Alongside plain fields, the loader reads a
 * three-number follow position. It also resolves comma-separated keys through StringTemplate,
 * QualityTemplate, AttributeUnitTemplate and WeaponLevelTemplate, so those tables load while this
 * one does. For each such column, the list keeps every non-empty key in order and the single field
 * takes the first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SecondaryWeaponTemplate
{
    public string key;

    public string prefabPath;

    public string previewPath;

    /// <summary>
    /// Read from one column of three comma-separated numbers for x, y and z.
    /// </summary>
    public Vector3 followPosition;

    public SecondaryWeaponType type;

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
    /// Shared cache for all readers. Serialize clears it whenever new text has been set.
    /// </summary>
    protected static Dictionary<string, SecondaryWeaponTemplate> msData = new Dictionary<string, SecondaryWeaponTemplate>();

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
        // A row needs 15 fields, indexes 0 to 14.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            SecondaryWeaponTemplate data = new SecondaryWeaponTemplate();
            data.key                        = array2[0];
            data.prefabPath                 = array2[1];
            data.previewPath                = array2[2];
            string[] array3 = array2[3].Split(',');
            // float.Parse throws on a missing or non-numeric component. That exception is not
            // caught here, so one bad position stops the whole load.
            data.followPosition             = new Vector3(float.Parse(array3[0]), float.Parse(array3[1]), float.Parse(array3[2]));
            try
            {
                // Unknown type names fall back to SecondaryWeaponType.None.
                data.type = (SecondaryWeaponType)Enum.Parse(typeof(SecondaryWeaponType), array2[4]);
            }
            catch
            {
                data.type = SecondaryWeaponType.None;
            }
            // Failed integer parses leave 0.
            int.TryParse(array2[5], out data.unlockLevel);
            int.TryParse(array2[6], out data.getIAPIndex);
            int.TryParse(array2[7], out data.getGemPrice);
            int.TryParse(array2[8], out data.getAdsTimes);
            // Blank entries, as in "a,,b" or an empty column, are skipped. With none left, name
            // stays null.
            string[] array5 = array2[9].Split(',');
            for (int j = 0; j < array5.Length; j++)
            {
                if (array5[j] != "")
                {
                    data.nameList.Add(StringTemplate.Tem(array5[j]));
                }
            }
            if (data.nameList.Count > 0)
            {
                data.name = data.nameList[0];
            }
            string[] array7 = array2[10].Split(',');
            for (int k = 0; k < array7.Length; k++)
            {
                if (array7[k] != "")
                {
                    data.descriptionList.Add(StringTemplate.Tem(array7[k]));
                }
            }
            if (data.descriptionList.Count > 0)
            {
                data.description = data.descriptionList[0];
            }
            string[] array9 = array2[11].Split(',');
            for (int l = 0; l < array9.Length; l++)
            {
                if (array9[l] != "")
                {
                    // An unknown quality key yields null from QualityTemplate.Tem, and that null
                    // goes into the list.
                    data.qualityList.Add(QualityTemplate.Tem(array9[l]));
                }
            }
            if (data.qualityList.Count > 0)
            {
                // References are captured when this table loads. Replacing QualityTemplate's text
                // later rebuilds its dictionary with new objects, but these fields keep the
                // earlier ones.
                data.quality = data.qualityList[0];
            }
            data.icon                    = array2[12];
            string[] array11 = array2[13].Split(',');
            for (int m = 0; m < array11.Length; m++)
            {
                if (array11[m] != "")
                {
                    data.attributeSetList.Add(AttributeUnitTemplate.Tem(array11[m]));
                }
            }
            if (data.attributeSetList.Count > 0)
            {
                data.attributeSet = data.attributeSetList[0];
            }
            string[] array13 = array2[14].Split(',');
            for (int n = 0; n < array13.Length; n++)
            {
                if (array13[n] != "")
                {
                    data.levelList.Add(WeaponLevelTemplate.Tem(array13[n]));
                }
            }
            if (data.levelList.Count > 0)
            {
                data.level = data.levelList[0];
            }
            // A duplicate key throws here. Rows added before it stay cached, and the flag is
            // already set.
            msData.Add(data.key, data);
        }
    }

    public static List<SecondaryWeaponTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // Lis("drone") uses the prefix "drone:", matching "drone" and "drone:2" but not
            // "drones".
            prefix = prefix + keys[i] + ":";
        }
        List<SecondaryWeaponTemplate> list = new List<SecondaryWeaponTemplate>();
        foreach (KeyValuePair<string, SecondaryWeaponTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, SecondaryWeaponTemplate> Dic()
    {
        Serialize();
        // Returns the live dictionary, not a copy.
        return msData;
    }

    public static SecondaryWeaponTemplate Tem(params object[] keys)
    {
        Serialize();
        // A null first argument makes ToString throw.
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out SecondaryWeaponTemplate value))
        {
            // Missing keys return null rather than throwing.
            return value;
        }
        return null;
    }
}
