/*
 * Checks the config tables by feeding them text built with Table and asserting on the rows and
 * links they give back. Links into the four linked tables are compared by reference with lookups
 * in those tables, so a link must resolve to the very row object the linked table holds. Cells
 * that don't parse are expected to leave defaults, and list cells to split on commas.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test calls ConfigManager.Initialize first, so that the shipped files can't replace the text
// it sets. No test replaces the four linked tables (StringTemplate, WeaponPropertyTemplate,
// AttributeUnitTemplate, WeaponLevelTemplate): links to them name rows of the shipped files.
public class ConfigTableTests
{
    // A table's text from rows whose cells are separated by "|".
    private static string Table(params string[] rows)
    {
        // For example, Table("a|b", "c") gives "a%^%b%-%\nc". A cell cannot contain a literal "|"
        // when written this way.
        return string.Join("%-%\n", rows.Select(row => row.Replace("|", "%^%")));
    }

    [Fact]
    public void ConfigManager_LoadsTheShippedTablesOnTheFirstLookup()
    {
        // This test does not call Initialize first. It passes only if the shipped
        // WeaponLevelTemplate file has a row keyed level_2.
        Assert.Equal("level_2", WeaponLevelTemplate.Tem("level_2").key);
    }

    [Fact]
    public void MonsterTemplate_LisMatchesWholeKeyParts_TemJoinsKeys_BadCellsGiveDefaults()
    {
        ConfigManager.Initialize();
        // The row keyed 10 checks that Lis(1) matches the key's first part whole, not as a prefix.
        // In the row keyed 1:2, Boss and x are cells that don't parse, and they are expected to
        // give None and 0.
        MonsterTemplate.SetSerializeCsv(Table("1|Monsters/Slime|None||10|1|1.5|2", "1:2|Monsters/SlimeKing|Boss|stun|x|2|1.2|3", "10|Monsters/Bat|None||6|1|0.8|1.5"));

        // Lis keeps the order of the text: 1, then 1:2, and never 10.
        Assert.Equal(new[] { "1", "1:2" }, MonsterTemplate.Lis(1).Select(monster => monster.key));
        // The int parts 1 and 2 are joined with a colon, so this finds the row keyed 1:2.
        MonsterTemplate king = MonsterTemplate.Tem(1, 2);
        Assert.Equal("Monsters/SlimeKing", king.prefabPath);
        Assert.Equal(MonsterType.None, king.type);
        Assert.Equal("stun", king.strongStates);
        Assert.Equal(0, king.hp);
        Assert.Equal(2, king.ATK);
        Assert.Equal(1.2f, king.attackInterval);
        Assert.Equal(3f, king.attackRadius);
        // All three rows are kept, so the bad cells did not drop one.
        Assert.Equal(3, MonsterTemplate.Dic().Count);
        // 2 names no row, and no prefix match returns 1:2 for it.
        Assert.Null(MonsterTemplate.Tem(2));
    }

    [Fact]
    public void ObstacleTemplate_NewTextReplacesTheRowsOnTheNextLookup()
    {
        ConfigManager.Initialize();
        ObstacleTemplate.SetSerializeCsv(Table("1|Obstacles/Crate|Effects/CrateBreak|3"));
        // An int key works because Tem uses the key's text form.
        Assert.Equal(3, ObstacleTemplate.Tem(1).hp);

        // New text makes the next lookup clear the old rows, so afterwards Dic holds only 2.
        ObstacleTemplate.SetSerializeCsv(Table("2|Obstacles/Rock|Effects/RockBreak|8"));
        ObstacleTemplate rock = ObstacleTemplate.Tem("2");
        Assert.Equal("Obstacles/Rock", rock.prefabPath);
        Assert.Equal("Effects/RockBreak", rock.destroyEffect);
        Assert.Equal(8, rock.hp);
        Assert.Equal(new[] { "2" }, ObstacleTemplate.Dic().Keys);
    }

    [Fact]
    public void QualityTemplate_ReadsColor_SkipsEmptyLinksAndKeepsNullForUnknownKeys()
    {
        ConfigManager.Initialize();
        // The description cell text_1,,nope splits on commas. The empty part is skipped, and nope,
        // which names no StringTemplate row, is kept as a null entry. The color cell 1,0.5,0,1
        // reads as r, g, b, a.
        QualityTemplate.SetSerializeCsv(Table("1|text_1,,nope|UI/ShopBg|UI/TalentBg|1,0.5,0,1|2"));

        QualityTemplate quality = QualityTemplate.Tem("1");
        Assert.Equal(new Color(1, 0.5f, 0, 1), quality.color);
        // Two entries come from three parts, in the order written.
        Assert.Equal(new[] { StringTemplate.Tem("text_1"), null }, quality.descriptionList);
        // description is the list's first entry.
        Assert.Same(StringTemplate.Tem("text_1"), quality.description);
        Assert.Equal("UI/ShopBg", quality.shopBg);
        Assert.Equal("UI/TalentBg", quality.talentBg);
        Assert.Equal(2, quality.level);
    }

    [Fact]
    public void SceneRewardTemplate_ReadsARow()
    {
        ConfigManager.Initialize();
        // The cells are, in order: key, type, modal, modalDuration, appearEffect, effect, soundKey
        // and rewardValue.
        SceneRewardTemplate.SetSerializeCsv(Table("coin|None|Rewards/Coin|0.5|Effects/CoinAppear|Effects/CoinPick|coin_sound|10"));

        SceneRewardTemplate coin = SceneRewardTemplate.Tem("coin");
        Assert.Equal(SplatRewardType.None, coin.type);
        Assert.Equal("Rewards/Coin", coin.modal);
        Assert.Equal(0.5f, coin.modalDuration);
        Assert.Equal("Effects/CoinAppear", coin.appearEffect);
        Assert.Equal("Effects/CoinPick", coin.effect);
        Assert.Equal("coin_sound", coin.soundKey);
        Assert.Equal(10, coin.rewardValue);
    }

    [Fact]
    public void PrimaryWeaponTemplate_ReadsARowAndResolvesItsLinks()
    {
        ConfigManager.Initialize();
        // Row q1 is defined here so the pistol's quality cell has a row to link to.
        QualityTemplate.SetSerializeCsv(Table("q1||||0,0,0,1|1"));
        // 26 cells. The cell level_1,level_2 is a list of two level links.
        PrimaryWeaponTemplate.SetSerializeCsv(Table("pistol|None|hand_r|Animators/Pistol|Weapons/Pistol|Previews/Pistol|pistol_fire|1|2|3|4|text_1|text_2|prop_1|q1|icon_pistol|Effects/Muzzle|Effects/Fly|Effects/Bomb|Effects/HitFloor|20|25.5|40|41|attr_1|level_1,level_2"));

        PrimaryWeaponTemplate pistol = PrimaryWeaponTemplate.Tem("pistol");
        Assert.Equal(PrimaryWeaponType.None, pistol.type);
        Assert.Equal(new[] { "hand_r", "Animators/Pistol", "Weapons/Pistol", "Previews/Pistol", "pistol_fire" }, new[] { pistol.mountpointName, pistol.runtimeAnimatorController, pistol.prefabPath, pistol.previewPath, pistol.fireSoundKey });
        Assert.Equal(new[] { 1, 2, 3, 4, 40, 41 }, new[] { pistol.unlockLevel, pistol.getIAPIndex, pistol.getGemPrice, pistol.getAdsTimes, pistol.sightWidth, pistol.sightHeight });
        Assert.Same(StringTemplate.Tem("text_1"), pistol.name);
        Assert.Same(StringTemplate.Tem("text_2"), pistol.description);
        Assert.Same(WeaponPropertyTemplate.Tem("prop_1"), pistol.weaponProperty);
        Assert.Same(QualityTemplate.Tem("q1"), pistol.quality);
        Assert.Equal(new[] { "icon_pistol", "Effects/Muzzle", "Effects/Fly", "Effects/Bomb", "Effects/HitFloor" }, new[] { pistol.icon, pistol.muzzleEffect, pistol.bulletFlyEffect, pistol.bulletBombEffect, pistol.bulletHitFloorEffect });
        Assert.Equal(20f, pistol.minBulletSpeed);
        Assert.Equal(25.5f, pistol.maxBulletSpeed);
        Assert.Same(AttributeUnitTemplate.Tem("attr_1"), pistol.attributeSet);
        // The links keep the order of the cell, and level is the first one.
        Assert.Equal(new[] { WeaponLevelTemplate.Tem("level_1"), WeaponLevelTemplate.Tem("level_2") }, pistol.levelList);
        Assert.Same(pistol.levelList[0], pistol.level);
    }

    [Fact]
    public void SecondaryWeaponTemplate_ReadsFollowPositionAndTheColumnsAfterIt()
    {
        ConfigManager.Initialize();
        // The follow position cell 0,1.5,-2 reads as x, y, z. nope names no QualityTemplate row,
        // and the columns after it are still expected in place.
        SecondaryWeaponTemplate.SetSerializeCsv(Table("drone|Weapons/Drone|Previews/Drone|0,1.5,-2|None|2|3|50|1|text_1|text_2|nope|icon_drone|attr_2|level_2"));

        SecondaryWeaponTemplate drone = SecondaryWeaponTemplate.Tem("drone");
        Assert.Equal(new Vector3(0, 1.5f, -2), drone.followPosition);
        Assert.Equal(SecondaryWeaponType.None, drone.type);
        Assert.Equal(new[] { 2, 3, 50, 1 }, new[] { drone.unlockLevel, drone.getIAPIndex, drone.getGemPrice, drone.getAdsTimes });
        Assert.Same(StringTemplate.Tem("text_1"), drone.name);
        Assert.Same(StringTemplate.Tem("text_2"), drone.description);
        Assert.Null(drone.quality);
        Assert.Equal("icon_drone", drone.icon);
        Assert.Same(AttributeUnitTemplate.Tem("attr_2"), drone.attributeSet);
        Assert.Same(WeaponLevelTemplate.Tem("level_2"), drone.level);
    }

    [Fact]
    public void SkillTemplate_ReadsARow()
    {
        ConfigManager.Initialize();
        // The empty quality cell is expected to give an empty list, not a list with one null
        // entry; Cone is expected to read as None.
        SkillTemplate.SetSerializeCsv(Table("fireball|None|Skills/Fireball|Previews/Fireball|5|8|90|Effects/Fly|Effects/Bomb|fire|Cone|30|31|3|1|100|2|text_2|text_1||icon_fireball|attr_1|level_1"));

        SkillTemplate fireball = SkillTemplate.Tem("fireball");
        Assert.Equal(SkillType.None, fireball.type);
        Assert.Equal(SightType.None, fireball.sightType);
        Assert.Equal(new[] { "Skills/Fireball", "Previews/Fireball", "Effects/Fly", "Effects/Bomb", "fire", "icon_fireball" }, new[] { fireball.prefabPath, fireball.previewPath, fireball.flyEffect, fireball.bombEffect, fireball.soundKey, fireball.icon });
        Assert.Equal(new[] { 5f, 8f, 90f }, new[] { fireball.minSpeed, fireball.maxSpeed, fireball.angularSpeed });
        Assert.Equal(new[] { 30, 31, 3, 1, 100, 2 }, new[] { fireball.sightWidth, fireball.sightHeight, fireball.unlockLevel, fireball.getIAPIndex, fireball.getGemPrice, fireball.getAdsTimes });
        Assert.Same(StringTemplate.Tem("text_2"), fireball.name);
        Assert.Same(StringTemplate.Tem("text_1"), fireball.description);
        Assert.Empty(fireball.qualityList);
        Assert.Same(AttributeUnitTemplate.Tem("attr_1"), fireball.attributeSet);
        Assert.Same(WeaponLevelTemplate.Tem("level_1"), fireball.level);
    }

    [Fact]
    public void SigninTemplate_ResolvesItsRewardsThroughTheWeaponAndSkillTables()
    {
        ConfigManager.Initialize();
        // p1 followed by 25 separators gives 26 cells, matching the pistol row, with only the key
        // filled. The s1 row gives 15 cells, with 0,0,0 as its follow position. The k1 and k2 rows
        // give 23 cells each.
        PrimaryWeaponTemplate.SetSerializeCsv(Table("p1" + new string('|', 25)));
        SecondaryWeaponTemplate.SetSerializeCsv(Table("s1|||0,0,0" + new string('|', 11)));
        SkillTemplate.SetSerializeCsv(Table("k1" + new string('|', 22), "k2" + new string('|', 22)));
        // The cells are: key, icon, primary weapon, secondary weapon, skill list, coins and gems.
        SigninTemplate.SetSerializeCsv(Table("day1|icon_day1|p1|s1|k1,k2|100|5"));

        SigninTemplate day = SigninTemplate.Tem("day1");
        Assert.Equal("icon_day1", day.icon);
        // Assert.Same shows that the link resolves to the row from the text set just above, not
        // from the shipped file.
        Assert.Same(PrimaryWeaponTemplate.Tem("p1"), day.primaryWeapon);
        Assert.Same(SecondaryWeaponTemplate.Tem("s1"), day.secondaryWeapon);
        Assert.Equal(new[] { SkillTemplate.Tem("k1"), SkillTemplate.Tem("k2") }, day.skillList);
        Assert.Same(day.skillList[0], day.skill);
        Assert.Equal(100, day.coinRewardCount);
        Assert.Equal(5, day.gemRewardCount);
    }
}
