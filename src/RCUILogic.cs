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
    /// Makes the run's pages ready again for the next run.
    /// </summary>
    public void PreLoadUIAgain()
    {
        GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGamePanel>();
        GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCPausePanel>();
    }

    /// <summary>
    /// Shows the run HUD for a new run.
    /// </summary>
    public void DisplayUI()
    {
        RCGamePanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGamePanel>();
        if (panel != null && !panel.pIsShow)
        {
            panel.Show();
        }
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
