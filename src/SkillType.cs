/// <summary>
/// Skill kind, read from a table cell, with None as its only member.
/// </summary>
public enum SkillType
{
    None,
}
