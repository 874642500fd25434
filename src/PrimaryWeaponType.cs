/// <summary>
/// Primary weapon kind, read from a table cell, with None as its only member.
/// </summary>
public enum PrimaryWeaponType
{
    None,
}
