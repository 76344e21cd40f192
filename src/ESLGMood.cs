/// <summary>
/// A pet's mood.
/// </summary>
public enum ESLGMood
{
    Normal,
    Happy,
    Dirty,
    Hungry,
    Bored
}
