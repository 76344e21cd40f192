/// <summary>
/// A part of a pet's house.
/// </summary>
public enum EHousePart
{
    None,
    Struct,
    Roof,
    Plant
}
