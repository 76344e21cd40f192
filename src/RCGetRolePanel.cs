/*
 * Shows a granted pet's picture. setparam stores the gift index, the pet ids and the close action,
 * and OnShow reads those ids, so setparam must run before the page shows. The close button hides
 * the page and passes true to the action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the pets a pack granted and calls back with true when closed.
/// </summary>
public class RCGetRolePanel : UIBoxBase
{
    private const string ROLEPATH = "Image/RCat/RCGetRolePanel/{0}";

    private UIButton mBtnClose;
    private UIImage mRoleImg;
    private int mGiftIndex;
    private List<int> mRoles;
    private Action<bool> mAction;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mRoleImg = GetElement<UIImage>("RoleImg");
    }

    public void setparam(int giftIndex, List<int> roles, object extra, Action<bool> action)
    {
        mGiftIndex = giftIndex;
        mRoles = roles;
        mAction = action;
    }

    protected override void OnShow()
    {
        base.OnShow();
        // mRoles needs at least one id, and only the first is drawn; for pet 5 the sprite path is
        // Image/RCat/RCGetRolePanel/5.
        mRoleImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ROLEPATH, mRoles[0])));
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            Hide();
            if (mAction != null)
            {
                mAction(true);
            }
        }
    }
}
