/*
 * Fills a reward page. OnCreate finds the close button, the two texts and the item template, so
 * SetItems needs the page created first. SetItems then adds one image per prop id with its count.
 * The close button hides the page and passes true to the stored action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward page: one item per granted prop with its count; calls back with true when closed.
/// </summary>
public class RCGetPanel : UIBoxBase
{
    private const string PROPPATH = "Image/RCat/RCCommon/{0}";

    private UIButton mBtnClose;
    private UIText mTitle;
    private UIText mText;
    private GameObject mItemOrigin;
    private Action<bool> mAction;

    protected override void OnCreate()
    {
        mBtnClose = GetElement<UIButton>("BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mTitle = GetElement<UIText>("Title");
        mText = GetElement<UIText>("Text");
        // Items/Item is hidden here, and SetItems shows each element it adds from it with that
        // element's own Show call.
        mItemOrigin = transform.FindChild("Items/Item").gameObject;
        mItemOrigin.SetActive(false);
    }

    public void SetItems(Dictionary<int, int> items, string text, string title, Action<bool> action)
    {
        mAction = action;
        mTitle.SetText(title);
        mText.SetText(text);
        RemoveDynamicElements(true, DYNAMIC_GROUP);
        foreach (KeyValuePair<int, int> kvp in items)
        {
            UIImage item = AddElement<UIImage>(mItemOrigin, "Item" + kvp.Key);
            // For prop 20004 with count 3, the sprite is Image/RCat/RCCommon/20004 and Num reads
            // x3.
            item.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(PROPPATH, kvp.Key)));
            item.GetElement<UIText>("Num").SetText("x" + kvp.Value);
            item.Show();
        }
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
