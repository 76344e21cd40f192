using System;
using UnityEngine;

/// <summary>
/// The main menu page; its upgrade button shows a tip while the player holds an upgradable prop.
/// </summary>
public class RCMainPanel : UIBoxBase
{
    private static readonly int[] UPGRADE_PROPS = { 20012, 20013, 20014, 20015, 20016 };

    private UIImage mUpgradeTip;

    protected override void OnCreate()
    {
        mUpgradeTip = GetElement<UIImage>("BtnUpgrade/Tip");
    }

    protected override void OnShow()
    {
        base.OnShow();
        RefreshUpgradeIcon();
    }

    public void RefreshUpgradeIcon()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        if (Array.Exists(UPGRADE_PROPS, id => pd.GetPropNum(id) > 0))
        {
            mUpgradeTip.Show();
        }
        else
        {
            mUpgradeTip.Hide();
        }
    }
}
