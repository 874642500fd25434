/// <summary>
/// Monster kind, with None as its only member; a Boss cell also gives None.
/// </summary>
public enum MonsterType
{
    None,
}
