/*
 * Loads the text of all twelve config tables from Resources/Config, each file named after its
 * class. It hands each text to its table through SetSerializeCsv, which makes that table parse
 * again on its next lookup. Initialize does this on its first call only.
 */
using UnityEngine;

/// <summary>
/// Hands every config table the text of its file in Resources/Config, once. Each table's lookups
/// call Initialize before they parse.
/// </summary>
public static class ConfigManager
{
    private static bool sInitialized;

    public static void Initialize()
    {
        if (sInitialized)
        {
            return;
        }
        // Set before the loads, so if one load throws, later calls return at once and the tables
        // after the failing one keep their old text.
        sInitialized = true;
        StringTemplate.SetSerializeCsv(Load(nameof(StringTemplate)));
        WeaponPropertyTemplate.SetSerializeCsv(Load(nameof(WeaponPropertyTemplate)));
        AttributeUnitTemplate.SetSerializeCsv(Load(nameof(AttributeUnitTemplate)));
        WeaponLevelTemplate.SetSerializeCsv(Load(nameof(WeaponLevelTemplate)));
        QualityTemplate.SetSerializeCsv(Load(nameof(QualityTemplate)));
        MonsterTemplate.SetSerializeCsv(Load(nameof(MonsterTemplate)));
        ObstacleTemplate.SetSerializeCsv(Load(nameof(ObstacleTemplate)));
        SceneRewardTemplate.SetSerializeCsv(Load(nameof(SceneRewardTemplate)));
        PrimaryWeaponTemplate.SetSerializeCsv(Load(nameof(PrimaryWeaponTemplate)));
        SecondaryWeaponTemplate.SetSerializeCsv(Load(nameof(SecondaryWeaponTemplate)));
        SkillTemplate.SetSerializeCsv(Load(nameof(SkillTemplate)));
        SigninTemplate.SetSerializeCsv(Load(nameof(SigninTemplate)));
    }

    private static string Load(string tableName)
    {
        // For a missing file, Resources.Load gives null, so reading .text throws.
        return Resources.Load<TextAsset>("Config/" + tableName).text;
    }
}
