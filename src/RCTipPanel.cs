using UnityEngine;

/// <summary>
/// Shows the TipData it was opened with; the confirm button closes it and runs the tip's callback.
/// </summary>
public class RCTipPanel : UIBoxBase
{
    private UIText mText;
    private UIButton mBtnConfirm;

    protected override void OnCreate()
    {
        mText = GetElement<UIText>("Text");
        mBtnConfirm = GetElement<UIButton>("BtnConfirm");
        mBtnConfirm.OnBindEventClick(OnButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        mText.SetText(((TipData)mParam).pText);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnConfirm.gameObject)
        {
            Hide();
            TipData data = (TipData)mParam;
            if (data.pCallback != null)
            {
                data.pCallback();
            }
        }
    }
}
