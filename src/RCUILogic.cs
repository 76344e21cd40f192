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

    /// <summary>
    /// Opens the daily sign-in page.
    /// </summary>
    public void DisplaySignPanel()
    {
        RCSignPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCSignPanel>();
        if (panel != null && !panel.pIsShow)
        {
            panel.Show();
        }
    }
}
