using System;
using System.Collections.Generic;

/// <summary>
/// Shows the reward page for granted props; the action hears true when the page closes.
/// </summary>
public class ShowRCGetPanel
{
    public void Init(Dictionary<int, int> items, string text, string title, object extra, Action<bool> action)
    {
        RCGetPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGetPanel>();
        panel.SetItems(items, text, title, action);
        panel.Show();
    }
}
