using UnityEngine;

/// <summary>
/// The pause page: the game is paused while it shows, and the resume button goes on.
/// </summary>
public class RCPausePanel : UIBoxBase
{
    private UIButton mBtnResume;

    protected override void OnCreate()
    {
        mBtnResume = GetElement<UIButton>("BtnResume");
        mBtnResume.OnBindEventClick(OnButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnResume.gameObject)
        {
            Hide();
            TimeManager.Instance.GameResumeSpecial();
        }
    }
}
