using System;

/// <summary>
/// The enemy info box shown during a fight; when the fight event is done it closes and calls the
/// action it was given.
/// </summary>
public class AIUIInfo : UIElement
{
    private Action<bool> mAction;
    private RCGamePanel mGamePanel;

    public void SetAction(Action<bool> action)
    {
        mAction = action;
    }

    public void GetGamePanel(RCGamePanel panel)
    {
        mGamePanel = panel;
    }

    public void HitAIEventDone()
    {
        Hide();
        Action<bool> action = mAction;
        mAction = null;
        if (action != null)
        {
            action(true);
        }
    }
}
