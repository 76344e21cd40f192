/*
 * A page whose BtnClose button is bound once in OnCreate; clicking it hides the page, and clicks
 * from other objects do nothing.
 */
using UnityEngine;

/// <summary>
/// The official account promotion page.
/// </summary>
public class XCOfficialPanel : UIBoxBase
{
    private UIButton mBtnClose;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
        }
    }
}
