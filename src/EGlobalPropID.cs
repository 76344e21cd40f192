/// <summary>
/// The props a player holds; each has a count in RCPlayerData.pListHadProp.
/// </summary>
public enum EGlobalPropID
{
    Coin = 20004,
    Diamond = 20005,
    PowerUp1 = 20012,
    PowerUp2 = 20013,
    PowerUp3 = 20014,
    PowerUp4 = 20015,
    PowerUp5 = 20016
}
