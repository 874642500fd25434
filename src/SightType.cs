/// <summary>
/// Sight kind, with None as its only member; a Cone cell also gives None.
/// </summary>
public enum SightType
{
    None,
}
