/// <summary>
/// Hands the player's data to the screens that show it.
/// </summary>
public class RCUILogic : SingletonNoMono<RCUILogic>
{
    public RCPlayerData pPlayerData { get; private set; }

    public void SetPlayerData(RCPlayerData data)
    {
        pPlayerData = data;
    }
}
