/// <summary>
/// Texts shown by the UI.
/// </summary>
public static class UILanguage
{
    public const string Proplacking = "道具不足";
}
