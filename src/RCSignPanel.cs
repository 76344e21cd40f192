using UnityEngine;

/// <summary>
/// The daily sign-in page: shows how many times the player has signed in.
/// </summary>
public class RCSignPanel : UIBoxBase
{
    private UIText mCount;
    private UIButton mBtnClose;

    protected override void OnCreate()
    {
        mCount = GetElement<UIText>("Count");
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        mCount.SetText(RCPlayerData.Instance.pSignCount.ToString());
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
