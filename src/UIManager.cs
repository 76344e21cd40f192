using System;
using System.Collections.Generic;

/// <summary>
/// Opens the gift pack page of the current game state.
/// </summary>
public class UIManager : SingletonNoMono<UIManager>
{
    /// <summary>
    /// Shows one pack; action hears true when it was bought or claimed, false when it was closed.
    /// source tells where the offer comes from (0 the shop, 1 the guide).
    /// </summary>
    public void GiftClick(int giftId, Action<bool> action, int source)
    {
        RCGiftPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftPanel>();
        panel.Setdata(giftId, action);
        panel.Show();
    }

    /// <summary>
    /// Shows the packs one after another, the first one now.
    /// </summary>
    public void GiftClickList(List<int> giftIds, Action<bool> action, int source = 0)
    {
        RCGiftPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftPanel>();
        panel.Setdata(giftIds, action);
        panel.Show();
    }
}
