/*
 * Exercises the gift-pack panel end to end. A GameInterface object is started and a recording
 * IPurchase is registered with PurchaseManager. Each test then opens packs through UIManager,
 * presses buttons by scene path, and checks the panel, the player's props, Time.timeScale and the
 * answers passed to the callback. SDK switches set on SystemCaller choose the panel's layout and
 * purchase flow, and PurchaseManager.AnswerPaid stands in for a paid result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GiftTests : EngineTest
{
    /// <summary>
    /// Counts onPurchaseFailed calls so tests can see when the manager reported a failed or
    /// cancelled order.
    /// </summary>
    private class Buyer : IPurchase
    {
        public int mFailed;
        public void onPurchaseSuccessed(int type) { }
        public void onPurchaseFailed() { mFailed++; }
    }

    private readonly Buyer mBuyer = new Buyer();
    /// <summary>
    /// Collects each bool the panel passes to the GiftClick callback: true after a claimed or paid
    /// pack, false after a close.
    /// </summary>
    private readonly List<bool> mAnswers = new List<bool>();

    public GiftTests()
    {
        new GameObject("Start").AddComponent<GameInterface>();
        // One 0.02 s step runs the new component's first frame before the buyer is registered.
        PlayerLoop.Step(0.02f);
        PurchaseManager.Instance.RegisterNotify(mBuyer);
    }

    private static SystemCaller Sdk { get { return SingletonNoMono<SystemCaller>.Instance; } }
    private static RCGiftPanel Panel { get { return GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftPanel>(); } }

    private static void Click(string path)
    {
        // Invoking onClick calls the listeners directly; the following step lets work scheduled
        // for the next frame run.
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        PlayerLoop.Step(0.02f);
    }

    private static string Sprite(string path)
    {
        Image image = Panel.transform.Find(path).GetComponent<Image>();
        // Keeps the text after the last slash, so sprites are compared by file name; a name with
        // no slash is kept whole, because LastIndexOf gives -1.
        return image.sprite == null ? null : image.sprite.name.Substring(image.sprite.name.LastIndexOf('/') + 1);
    }

    private static bool Shown(string path) { return Panel.transform.Find(path).gameObject.activeSelf; }

    [Fact]
    public void PaidPackOrdersAfterTheWaitAndStaysUnpaid()
    {
        // With PackageType 1 and a delay of 1, buying places an order that fails only after the
        // wait: no failure at 0.5 s, one failure by 1.1 s.
        Sdk.SetSwitch("PackageType", 1);
        Sdk.SetSwitch("PackageDelayTime", 1);
        UIManager.Instance.GiftClick(202, mAnswers.Add, 0);
        Assert.Equal(0f, Time.timeScale);

        Click("RCGiftPanel/Content/Gift/Buy/BtnBuy");
        PlayerLoop.Run(0.5f);
        Assert.Equal(0, mBuyer.mFailed);
        PlayerLoop.Run(0.6f);
        Assert.Equal(1, mBuyer.mFailed);

        // The failed order leaves the panel open, grants nothing and sends no answer.
        Assert.True(Panel.pIsShow);
        Assert.Equal(0, RCPlayerData.Instance.GetPropNum(20004));
        Assert.Empty(mAnswers);
    }

    [Fact]
    public void FreePackClaimGrantsItsItemsAndMovesToTheNextQueuedPack()
    {
        // Queues packs 213 then 214; the close button is hidden for this queue.
        UIManager.Instance.GiftClickList(new List<int> { 213, 214 }, mAnswers.Add);
        Assert.False(Shown("Content/Gift/BtnClose"));

        // Claiming 213 grants 200 of prop 20004 and swaps in 214 with no answer yet; claiming 214
        // grants its two items, hides the panel, answers true once for the whole list and restores
        // timeScale to 1.
        Click("RCGiftPanel/Content/Gift/Buy/BtnBuy");
        Assert.Equal(200, RCPlayerData.Instance.GetPropNum(20004));
        Assert.Equal("bg_214", Sprite("Content/Gift/BGArt"));
        Assert.Empty(mAnswers);

        Click("RCGiftPanel/Content/Gift/Buy/BtnBuy");
        Assert.Equal(5, RCPlayerData.Instance.GetPropNum(20005));
        Assert.Equal(1, RCPlayerData.Instance.GetPropNum(20012));
        Assert.False(Panel.pIsShow);
        Assert.Equal(new[] { true }, mAnswers);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TestPanelOpensEachPackAnd215QueuesTwoPacks()
    {
        RCGiftTestPanel test = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGiftTestPanel>();
        test.Show();
        // No active object is found at the bare Btn path, only per-pack buttons such as Btn205.
        Assert.False(GameObject.Find("RCGiftTestPanel/Btns/Btn") != null);

        Click("RCGiftTestPanel/Btns/Btn205");
        Assert.True(Panel.pIsShow);
        Assert.Equal("bg_205", Sprite("Content/Gift/BGArt"));

        // Btn215 queues two packs: the panel shows 213 first and moves to 201 once 213 is claimed.
        Click("RCGiftTestPanel/Btns/Btn215");
        Assert.Equal("bg_213", Sprite("Content/Gift/BGArt"));
        Click("RCGiftPanel/Content/Gift/Buy/BtnBuy");
        Assert.Equal("bg_201", Sprite("Content/Gift/BGArt"));
        Assert.Equal(200, RCPlayerData.Instance.GetPropNum(20004));
    }

    [Fact]
    public void LayoutFollowsTheImageTypeAndTheSdkSwitches()
    {
        // With no switches set, pack 203 uses its special art, anchors the buy block at bottom
        // centre (anchorMin 0.5, 0), shows the js_18 and ljlq sprites and leaves Content at the
        // origin.
        UIManager.Instance.GiftClick(203, null, 0);
        Assert.True(Shown("Content/SpecialArt"));
        Assert.False(Shown("Content/Gift/BGArt"));
        Assert.Equal(new Vector2(0.5f, 0f), Panel.transform.Find("Content/Gift/Buy").GetComponent<RectTransform>().anchorMin);
        Assert.Equal("js_18", Sprite("Content/Gift/Buy/BtnBuy"));
        Assert.Equal("ljlq", Sprite("Content/Gift/Buy/BtnBuy/BuyImg"));
        Assert.False(Shown("Content/Gift/Hint"));
        Assert.False(Shown("Content/Gift/Buy/BtnBuy/BtnHalf"));
        Assert.Equal(Vector3.zero, Panel.transform.Find("Content").localPosition);

        // With these switches on, pack 201 shows its background art, a full button with the green
        // sprite and the lbs_30 hint, lowers Content by 30 and makes the close button half
        // transparent.
        Sdk.SetSwitch("Buy_Function", 1);
        Sdk.SetSwitch("ScreenControl", 2);
        Sdk.SetSwitch("ShowTip_Function", 1);
        Sdk.SetSwitch("PublishMentGame", 1);
        Sdk.SetSwitch("EAni_Function", 1);
        Sdk.SetSwitch("PackageType", 1);
        Sdk.SetSwitch("ShowTipHD_Function", 1);
        UIManager.Instance.GiftClick(201, null, 0);
        Assert.True(Shown("Content/Gift/BGArt"));
        Assert.Equal(new Vector3(0, -384, 0), Panel.transform.Find("Content/Gift/Buy").GetComponent<RectTransform>().anchoredPosition3D);
        Assert.Equal("js_20", Sprite("Content/Gift/Buy/BtnBuy"));
        Assert.Equal("ljgm_Green", Sprite("Content/Gift/Buy/BtnBuy/BuyImg"));
        Assert.True(Shown("Content/Gift/Buy/BtnBuy/BtnFull"));
        Assert.False(Shown("Content/Gift/Buy/BtnBuy/BtnHalf"));
        Assert.True(Shown("Content/Gift/Hint"));
        Assert.Equal("lbs_30", Sprite("Content/Gift/Hint"));
        Assert.Equal(new Vector3(0, -30, 0), Panel.transform.Find("Content").localPosition);
        Assert.Equal(0.5f, Panel.transform.Find("Content/Gift/BtnClose").GetComponent<Image>().color.a);
    }

    [Fact]
    public void CloseReportsFalseAndOrdersTheCancelOnlyWhenAsked()
    {
        // Without PaymentForCancel, closing only answers false; once it is 1, closing also reports
        // one failure to the buyer, and both closes answer false.
        UIManager.Instance.GiftClick(204, mAnswers.Add, 0);
        Click("RCGiftPanel/Content/Gift/BtnClose");
        Assert.Equal(0, mBuyer.mFailed);
        Assert.False(Panel.pIsShow);

        Sdk.SetSwitch("PaymentForCancel", 1);
        UIManager.Instance.GiftClick(204, mAnswers.Add, 0);
        Click("RCGiftPanel/Content/Gift/BtnClose");
        Assert.Equal(1, mBuyer.mFailed);
        Assert.Equal(new[] { false, false }, mAnswers);
    }

    [Fact]
    public void PaidAnswerGrantsPropsOrPetsAndIgnoresOtherPacks()
    {
        UIManager.Instance.GiftClick(201, mAnswers.Add, 0);
        // An answer of 5 leaves the open pack 201 unchanged, while 14 completes it and grants 500
        // of prop 20004.
        PurchaseManager.Instance.AnswerPaid(5);
        Assert.True(Panel.pIsShow);
        PurchaseManager.Instance.AnswerPaid(14);
        Assert.False(Panel.pIsShow);
        Assert.Equal(500, RCPlayerData.Instance.GetPropNum(20004));
        RCGetPanel reward = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGetPanel>();
        Assert.True(reward.pIsShow);
        // The reward panel lists prop 20005 as x10, and the true answer arrives only once that
        // panel is closed.
        Assert.Equal("x10", reward.transform.Find("Items/Item20005/Num").GetComponent<Text>().text);
        Click("RCGetPanel/BtnClose");
        Assert.Equal(new[] { true }, mAnswers);

        UIManager.Instance.GiftClick(209, null, 0);
        // Pack 209 answered with 11 unlocks pet 2101, makes it the in-game model, counts one
        // purchase against its shop limit and shows the role panel.
        PurchaseManager.Instance.AnswerPaid(11);
        Assert.True(RCPlayerData.Instance.GetRoleUnlock(2101));
        Assert.Equal(2101, RCPlayerData.Instance.pInGameModelName);
        Assert.Equal(1, RCPlayerData.Instance.GetShopLimit(209));
        Assert.True(GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGetRolePanel>().pIsShow);
    }
}
