/// <summary>
/// Shared kinds and ids of the UI.
/// </summary>
public class EnumDataDef
{
    public enum TipType
    {
        Confirm
    }

    public static class ShopItemEvent
    {
        /// <summary>
        /// The newbie pack offered after the first guide.
        /// </summary>
        public const int FirstGuide = 201;
    }
}
