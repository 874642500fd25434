// Plays the part of the rest of the game and of the engine (here the stand-in in stubs/): looks
// rows up in the eight config tables from the shipped files in src/Resources/Config, then drives
// the player's lifebar and prints what each step leaves.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Two key parts are joined with a colon, so this looks up the row keyed 1:2. Lis(1) lists the rows
// whose key's first part is 1.
MonsterTemplate monster = MonsterTemplate.Tem(1, 2);
Console.WriteLine($"Monster {monster.key}: {monster.prefabPath}, {monster.type}, strong {monster.strongStates}, hp {monster.hp}, ATK {monster.ATK}, every {monster.attackInterval}s within {monster.attackRadius}; Lis(1): {Keys(MonsterTemplate.Lis(1), m => m.key)}");

ObstacleTemplate obstacle = ObstacleTemplate.Tem("2");
Console.WriteLine($"Obstacle {obstacle.key}: {obstacle.prefabPath}, destroyed with {obstacle.destroyEffect}, hp {obstacle.hp}; Lis(1): {Keys(ObstacleTemplate.Lis(1), o => o.key)}");

QualityTemplate quality = QualityTemplate.Tem("2");
Console.WriteLine($"Quality {quality.key}: descriptions {Keys(quality.descriptionList, s => s.key)}, {quality.shopBg}, {quality.talentBg}, color ({quality.color.r}, {quality.color.g}, {quality.color.b}, {quality.color.a}), level {quality.level}; Lis(1): {Keys(QualityTemplate.Lis(1), q => q.key)}");

SceneRewardTemplate reward = SceneRewardTemplate.Tem("1");
Console.WriteLine($"SceneReward {reward.key}: {reward.type}, {reward.modal} for {reward.modalDuration}s, {reward.appearEffect}, {reward.effect}, sound {reward.soundKey}, value {reward.rewardValue}; Lis(2): {Keys(SceneRewardTemplate.Lis(2), r => r.key)}");

// Both primary weapon rows are printed, so links from two rows show; a link that names no row
// prints as null.
foreach (string key in new[] { "1", "2" })
{
    PrimaryWeaponTemplate weapon = PrimaryWeaponTemplate.Tem(key);
    Console.WriteLine($"PrimaryWeapon {weapon.key}: {weapon.type}, {weapon.mountpointName}, {weapon.runtimeAnimatorController}, {weapon.prefabPath}, {weapon.previewPath}, {weapon.fireSoundKey}, unlock {weapon.unlockLevel}, IAP {weapon.getIAPIndex}, gems {weapon.getGemPrice}, ads {weapon.getAdsTimes}, name {Keys(weapon.nameList, s => s.key)}, description {Keys(weapon.descriptionList, s => s.key)}, property {Keys(weapon.weaponPropertyList, p => p.key)}, quality {Keys(weapon.qualityList, q => q.key)}, {weapon.icon}, {weapon.muzzleEffect}, {weapon.bulletFlyEffect}, {weapon.bulletBombEffect}, {weapon.bulletHitFloorEffect}, speed {weapon.minBulletSpeed}-{weapon.maxBulletSpeed}, sight {weapon.sightWidth}x{weapon.sightHeight}, attributes {Keys(weapon.attributeSetList, a => a.key)}, levels {Keys(weapon.levelList, l => l.key)}");
}
Console.WriteLine($"PrimaryWeapon Lis(1): {Keys(PrimaryWeaponTemplate.Lis(1), w => w.key)}");

SecondaryWeaponTemplate secondary = SecondaryWeaponTemplate.Tem("1");
Console.WriteLine($"SecondaryWeapon {secondary.key}: {secondary.prefabPath}, {secondary.previewPath}, follows at ({secondary.followPosition.x}, {secondary.followPosition.y}, {secondary.followPosition.z}), {secondary.type}, unlock {secondary.unlockLevel}, IAP {secondary.getIAPIndex}, gems {secondary.getGemPrice}, ads {secondary.getAdsTimes}, name {Keys(secondary.nameList, s => s.key)}, description {Keys(secondary.descriptionList, s => s.key)}, quality {Keys(secondary.qualityList, q => q.key)}, {secondary.icon}, attributes {Keys(secondary.attributeSetList, a => a.key)}, levels {Keys(secondary.levelList, l => l.key)}; Lis(2): {Keys(SecondaryWeaponTemplate.Lis(2), w => w.key)}");

SkillTemplate skill = SkillTemplate.Tem("2");
Console.WriteLine($"Skill {skill.key}: {skill.type}, {skill.prefabPath}, {skill.previewPath}, speed {skill.minSpeed}-{skill.maxSpeed}, turns {skill.angularSpeed}, {skill.flyEffect}, {skill.bombEffect}, sound {skill.soundKey}, sight {skill.sightType} {skill.sightWidth}x{skill.sightHeight}, unlock {skill.unlockLevel}, IAP {skill.getIAPIndex}, gems {skill.getGemPrice}, ads {skill.getAdsTimes}, name {Keys(skill.nameList, s => s.key)}, description {Keys(skill.descriptionList, s => s.key)}, quality {Keys(skill.qualityList, q => q.key)}, {skill.icon}, attributes {Keys(skill.attributeSetList, a => a.key)}, levels {Keys(skill.levelList, l => l.key)}; Lis(1): {Keys(SkillTemplate.Lis(1), s => s.key)}");

// A signin row's rewards are links into the weapon and skill tables, and they are printed by their
// keys.
SigninTemplate signin = SigninTemplate.Tem("3");
Console.WriteLine($"Signin {signin.key}: {signin.icon}, primary {Keys(signin.primaryWeaponList, w => w.key)}, secondary {Keys(signin.secondaryWeaponList, w => w.key)}, skills {Keys(signin.skillList, s => s.key)}, coins {signin.coinRewardCount}, gems {signin.gemRewardCount}; Lis(3): {Keys(SigninTemplate.Lis(3), s => s.key)}");

GameObject player = new GameObject("Player");
// The bar gets offset (0, 2, 0) and 5 hit points; the next lines print the parent and offset that
// creation left.
PlayerLifebar lifebar = PlayerLifebar.Create(player.transform, new Vector3(0, 2, 0), 5);
Vector3 position = lifebar.transform.localPosition;
Console.WriteLine($"Lifebar under {lifebar.transform.parent.gameObject.name} at ({position.x}, {position.y}, {position.z})");
Print("Create, 5 HP");
lifebar.BeAttack(2);
Print("BeAttack(2)");
lifebar.Recover(1);
Print("Recover(1)");
lifebar.ShowEmoji("emoji_smile");
Print("ShowEmoji(\"emoji_smile\")");
lifebar.ShowEmoji("");
Print("ShowEmoji(\"\")");
lifebar.Hide();
Print("Hide()");
lifebar.Show();
Print("Show()");

// The keys of linked rows, "null" where a link did not resolve.
static string Keys<T>(IEnumerable<T> rows, Func<T, string> key)
{
    // Select runs as Join reads it. An empty list prints nothing, and a null list throws.
    return string.Join(",", rows.Select(row => row == null ? "null" : key(row)));
}

// This local function reads lifebar, so every call must come after the lifebar is created.
void Print(string step)
{
    List<string> hearts = new List<string>();
    // One entry per child of the heart root, in child order.
    for (int i = 0; i < lifebar.ccrootTransform.childCount; i++)
    {
        // Equals compares all four channels exactly, so any color other than opaque white prints
        // as black, not just black itself.
        hearts.Add(lifebar.ccrootTransform.GetChild(i).GetComponent<Image>().color.Equals(Color.white) ? "white" : "black");
    }
    Vector2 size = lifebar.ccemoji_RectTransform.sizeDelta;
    Console.WriteLine($"{step}: hearts {string.Join(" ", hearts)}; emoji alpha {lifebar.ccemoji_Image.color.a}, scale {lifebar.ccemojiTransform.localScale.x}, size {size.x}x{size.y}; bar alpha {lifebar.ccPlayerLifebar_CanvasGroup.alpha}");
}
