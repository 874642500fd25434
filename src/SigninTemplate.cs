/*
 * Loads rows of the SigninTemplate table from delimited text into a static dictionary, rebuilt
 * lazily after SetSerializeCsv. Each row links to weapons and skills by key. Serialize therefore
 * calls PrimaryWeaponTemplate.Tem, SecondaryWeaponTemplate.Tem and SkillTemplate.Tem, which in
 * turn load those tables and the tables they reference. Coin and gem counts are plain integers.
 */
using System;
using System.Collections.Generic;

public class SigninTemplate
{
    public string key;

    public string icon;

    public PrimaryWeaponTemplate primaryWeapon;

    public List<PrimaryWeaponTemplate> primaryWeaponList = new List<PrimaryWeaponTemplate>();

    public SecondaryWeaponTemplate secondaryWeapon;

    public List<SecondaryWeaponTemplate> secondaryWeaponList = new List<SecondaryWeaponTemplate>();

    public SkillTemplate skill;

    public List<SkillTemplate> skillList = new List<SkillTemplate>();

    public int coinRewardCount;

    public int gemRewardCount;

    protected static Dictionary<string, SigninTemplate> msData = new Dictionary<string, SigninTemplate>();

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
        // A row needs seven fields: key, icon, three key lists and the two reward counts.
        string[] array = sCSV.Split(new[] { "%-%\n" }, StringSplitOptions.None);
        string[] separator = new[] { "%^%" };
        for (int i = 0; i < array.Length; i++)
        {
            string[] array2 = array[i].Split(separator, StringSplitOptions.None);
            SigninTemplate data = new SigninTemplate();
            data.key                        = array2[0];
            data.icon                       = array2[1];
            // Each comma list keeps its non-empty keys in order. The single field is the first of
            // them, or null when the column is empty.
            string[] array3 = array2[2].Split(',');
            for (int j = 0; j < array3.Length; j++)
            {
                if (array3[j] != "")
                {
                    // PrimaryWeaponTemplate.Tem returns null for an unknown key, and that null is
                    // added to the list. The same holds for the secondary weapon and skill
                    // lookups.
                    data.primaryWeaponList.Add(PrimaryWeaponTemplate.Tem(array3[j]));
                }
            }
            if (data.primaryWeaponList.Count > 0)
            {
                data.primaryWeapon = data.primaryWeaponList[0];
            }
            string[] array5 = array2[3].Split(',');
            for (int k = 0; k < array5.Length; k++)
            {
                if (array5[k] != "")
                {
                    data.secondaryWeaponList.Add(SecondaryWeaponTemplate.Tem(array5[k]));
                }
            }
            if (data.secondaryWeaponList.Count > 0)
            {
                data.secondaryWeapon = data.secondaryWeaponList[0];
            }
            string[] array7 = array2[4].Split(',');
            for (int l = 0; l < array7.Length; l++)
            {
                if (array7[l] != "")
                {
                    // SkillTemplate.Tem loads the skill table on its first call, so its text must
                    // already be set when this table loads.
                    data.skillList.Add(SkillTemplate.Tem(array7[l]));
                }
            }
            if (data.skillList.Count > 0)
            {
                data.skill = data.skillList[0];
            }
            // Counts that fail to parse stay 0.
            int.TryParse(array2[5], out data.coinRewardCount);
            int.TryParse(array2[6], out data.gemRewardCount);
            // Add throws on a duplicate key, ending the load with earlier rows kept.
            msData.Add(data.key, data);
        }
    }

    public static List<SigninTemplate> Lis(params object[] keys)
    {
        Serialize();
        string prefix = "";
        for (int i = 0; i < keys.Length; i++)
        {
            // With no arguments the prefix is empty and every row matches. Lis("day") matches
            // "day" and "day:1" but not "day1".
            prefix = prefix + keys[i] + ":";
        }
        List<SigninTemplate> list = new List<SigninTemplate>();
        foreach (KeyValuePair<string, SigninTemplate> kv in msData)
        {
            if ((kv.Key + ":").StartsWith(prefix))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string, SigninTemplate> Dic()
    {
        Serialize();
        // Returns the shared dictionary itself.
        return msData;
    }

    public static SigninTemplate Tem(params object[] keys)
    {
        Serialize();
        string key = keys[0].ToString();
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Tem("s", 1) looks up "s:1", and a missing key returns null.
                key = key + ":" + keys[i];
            }
        }
        if (msData.TryGetValue(key, out SigninTemplate value))
        {
            return value;
        }
        return null;
    }
}
