/*
 * Shows a gift popup, which may cost money or be free, and hands out its contents. The layout,
 * sprites and buttons all come from the DLGiftData config entry for one gift index. Setdata takes
 * a single index or a queue of indices, stores the result callback and calls Controll_data to lay
 * out the panel. OnShow registers with PurchaseManager and may pause the game, and OnHide
 * unregisters and resumes. A buy click on a paid gift arms sureClick, and Update turns that into
 * an order. onPurchaseSuccessed, and the free path for type 4 gifts, both end in PaymentSuccess,
 * which grants items and opens a reward panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RCGiftPanel : UIBoxBase,IPurchase
{
    private UIButton mBtnClose;
    private UIButton mBtnBuy;
    private UIImage mBG;
    private UIImage mHint;
    private UIImage mTitle;
    private UIImage mPropImg;
    private UIImage mBtnHalf;
    private UIImage mBtnFull;
    private UIImage mBuyImg;
    private Transform mContent;

    /// <summary>
    /// sureClick is set by a buy click and cleared by Update when the order is placed. buyTime
    /// counts unscaled seconds since that click. packageTime is the order delay read from
    /// SystemCaller on each show.
    /// </summary>
    bool sureClick = false;
    float buyTime = 0f;
    float packageTime;

    /// <summary>
    /// 当前礼包的序号
    /// </summary>
    private int mGiftIndex = 0;

    private const string COMMONPATH = "Image/RCat/RCCommon/{0}";
    private const string GIFTPATH = "Image/RCat/RCGiftPanel/{0}";
    private const string SHOPPATH = "Image/RCat/RCShopPanel/{0}";

    private UIText mNum1;
    private UIText mNum2;
    private UIText mNum3;
    private UIText mNum4;
    private UIText mNum5;

    ///<参数二：购买成功回调, bool模式，save为true,取消或失败为false
    Action<bool> mAction;

    /// <summary>
    /// 特殊礼包
    /// </summary>
    private UIImage mImgSpecialArt;
    /// <summary>
    /// Stops SureButtonClick from placing a second order while one is pending. It is cleared on
    /// show, on hide and by either purchase callback.
    /// </summary>
    private bool mIsPay;

    #region 2018.02.22 Add
	private Transform mTransEffect;
	#endregion

    /// <summary>
    /// Content goes to BigGiftPos when PackageType is 0 and to SmallGiftPos otherwise, which is 30
    /// units lower.
    /// </summary>
    private Vector3 BigGiftPos = Vector3.zero;
    private Vector3 SmallGiftPos = new Vector3(0, -30, 0);
    /// <summary>
    /// Each four-entry position array is indexed by the gift's pGiftImgType, so that config value
    /// must be 0 to 3.
    /// </summary>
    private Vector3[] mPosImgBG = new Vector3[] { Vector3.zero, new Vector3(0, 145, 0), Vector3.zero, Vector3.zero };
    private Vector3[] mPosBtnClose = new Vector3[] { new Vector3(280, 304, 0), new Vector3(305, 130, 0), new Vector3(60, 126, 0), new Vector3(275, 224, 0) };

    private Vector3[] mPosImgHint = new Vector3[] { new Vector3(156, 206, 0), new Vector3(145, 38, 0), new Vector3(145, 221, 0), new Vector3(145, 295, 0) };
    private Vector3[] mPosImgTitle = new Vector3[] { new Vector3(0, 272, 0), new Vector3(0, 126, 0), Vector3.zero, new Vector3(0, 377, 0) };
    private Vector3[] mPosImgProp = new Vector3[] { new Vector3(33, -36, 0), new Vector3(0, -71, 0), Vector3.zero, new Vector3(0, 104, 0) };
    private Vector3[] mPosBuy = new Vector3[] { new Vector3(0, -384, 0), new Vector3(0, -301, 0), new Vector3(0, -16, 0), new Vector3(0, -381, 0) };

    protected override void OnCreate()
    {
        // Caches child elements by hierarchy path once. OnShow and Controll_data use these
        // references, so the paths must match the prefab.
        mContent = transform.FindChild("Content");
        mBtnClose = GetElement<UIButton>("Content/Gift/BtnClose");
        mBtnClose.OnBindEventClick(OnButtonClick);
        mBtnBuy = GetElement<UIButton>("Content/Gift/Buy/BtnBuy");
        mBtnBuy.OnBindEventClick(OnButtonClick);
        mBG = GetElement<UIImage>("Content/Gift/BGArt");
        mHint = GetElement<UIImage>("Content/Gift/Hint");
        mTitle = GetElement<UIImage>("Content/Gift/Title");
        mPropImg = GetElement<UIImage>("Content/Gift/PropImg");

        mBtnHalf = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BtnHalf");
        mBtnFull = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BtnFull");

        mBuyImg = GetElement<UIImage>("Content/Gift/Buy/BtnBuy/BuyImg");

        mNum1 = GetElement<UIText>("Num1");
        mNum2 = GetElement<UIText>("Num2");
        mNum3 = GetElement<UIText>("Num3");
        mNum4 = GetElement<UIText>("Num4");
        mNum5 = GetElement<UIText>("Num5");
        mImgSpecialArt = GetElement<UIImage>("Content/SpecialArt");

        #region 2018.02.22 Add
        // The effect object is switched on only for layout type 3. SetEftRenderer reads its first
        // child on every show, so it needs at least one child.
        mTransEffect = transform.FindChild("EUI_GiftP_01");
        #endregion
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Registering as IPurchase is what routes onPurchaseSuccessed and onPurchaseFailed to this
        // panel. OnHide unregisters it, so the two calls must stay paired.
        PurchaseManager.Instance.RegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        packageTime = SingletonNoMono<SystemCaller>.Instance.PackageDelayTime();
        mIsPay = false;
        // Pauses when the loaded scene is GameScreen or the activity controller reports in-game.
        // OnHide calls GameResumeSpecial whether or not a pause happened here.
        if (Application.loadedLevelName == "GameScreen" || MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
            TimeManager.Instance.GamePause();
        mNum1.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFirst);
        mNum2.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsSecond);
        mNum3.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsThird);
        mNum4.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFourth);
        mNum5.SetText(MonoSingleton<ActivityOnlineCtl>.Instance.AddCharsFifth);
        #region 2018.02.22 Add
        SetEftRenderer();
        #endregion
    }
    #region 2018.02.22 Add
	private void SetEftRenderer()
    {
        // Puts every Renderer under the effect's first child on the "Effect" sorting layer, so the
        // effect sorts against the UI by that layer.
        CommonSetRenderer(mTransEffect.GetChild(0));
    }
    private void CommonSetRenderer(Transform target)
    {
        Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
        for (int i = 0, j = renderers.Length; i < j; ++i)
        {
            renderers[i].sortingLayerName = "Effect";
        }
    }
	#endregion
    protected override void OnHide()
    {
        base.OnHide();
        PurchaseManager.Instance.UnRegisterNotify(this);
        sureClick = false;
        buyTime = 0f;
        mIsPay = false;
        TimeManager.Instance.GameResumeSpecial();
    }

    /// <summary>
    /// Type 4 gifts hide the close button, so the buy button is the only way out. Other types first
    /// log a "showshop" event with the gift name. The callback is stored before Controll_data so
    /// later purchase steps can report to it.
    /// </summary>
    public void Setdata(int index, Action<bool> _saction = null)
    {
        Debug.Log("index=" + index);
        if (ConfigDataT<DLGiftData>.dataMap[index].type == 4)
            mBtnClose.gameObject.SetActive(false);
        else
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("showshop", "Gift", ConfigDataT<DLGiftData>.dataMap[index].name);
            mBtnClose.gameObject.SetActive(true);
        }
        mAction = _saction;
        Controll_data(index);
    }

    /// <summary>
    /// Hides all art first, then picks a layout from pGiftImgType. Types other than 2 show
    /// background, title and prop image, with buy and close anchored to the centre. Type 2 shows
    /// only the special art, with buy anchored bottom-centre and close top-left. For example,
    /// imgType 1 puts the buy container at (0,-301) and close at (305,130).
    /// </summary>
    private void Controll_data(int index)
    {
        mGiftIndex = index;

        mImgSpecialArt.Hide();
        mBG.Hide();
        mTitle.Hide();
        mPropImg.Hide();

        int imgType = ConfigDataT<DLGiftData>.dataMap[index].pGiftImgType;

        mBG.GetComponent<RectTransform>().anchoredPosition3D = mPosImgBG[imgType];
        mTitle.GetComponent<RectTransform>().anchoredPosition3D = mPosImgTitle[imgType];
        mPropImg.GetComponent<RectTransform>().anchoredPosition3D = mPosImgProp[imgType];
        mHint.GetComponent<RectTransform>().anchoredPosition3D = mPosImgHint[imgType];

        if (imgType != 3)
            #region 2018.02.22 Add
            mTransEffect.gameObject.SetActive(false);
        else
            mTransEffect.gameObject.SetActive(true);
            #endregion

        if (imgType != 2)
        {
            mBG.Show();
            mBG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].baseMapId)));
            mBG.image.SetNativeSize();
            mTitle.Show();
            mPropImg.Show();

            Vector2 middle = new Vector2(0.5f, 0.5f);
            // The parent of BtnBuy is the Buy container, so the whole container is moved, not the
            // button alone.
            RectTransform rect = mBtnBuy.transform.parent.GetComponent<RectTransform>();
            rect.anchorMin = middle;
            rect.anchorMax = middle;
            rect.anchoredPosition3D = mPosBuy[imgType];

            rect = mBtnClose.GetComponent<RectTransform>();
            rect.anchorMin = middle;
            rect.anchorMax = middle;
            rect.anchoredPosition3D = mPosBtnClose[imgType];
        }
        else
        {
            mImgSpecialArt.Show();
            mImgSpecialArt.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].baseMapId)));

            Vector2 middle = new Vector2(0.5f, 0f);
            RectTransform rect = mBtnBuy.transform.parent.GetComponent<RectTransform>();
            rect.anchorMin = middle;
            rect.anchorMax = middle;
            rect.anchoredPosition3D = mPosBuy[imgType];

            middle = new Vector2(0, 1);
            rect = mBtnClose.GetComponent<RectTransform>();
            rect.anchorMin = middle;
            rect.anchorMax = middle;
            rect.anchoredPosition3D = mPosBtnClose[imgType];
        }

        // Types 0 and 3 use the js_20 button sprite and the "_Green" label variants below. All
        // other types use js_18 and the plain labels.
        if (imgType == 0 || imgType == 3)
            mBtnBuy.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "js_20")));
        else
            mBtnBuy.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "js_18")));
        
        mTitle.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].giftTitleId)));
        mPropImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, ConfigDataT<DLGiftData>.dataMap[mGiftIndex].propId)));
        mPropImg.image.SetNativeSize();

        // Buy_Function picks one of three label sprite families (0, 1 or 2). Any other value
        // leaves the label sprite from the previous Setdata in place.
        if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 0)
        {
            string suffix_1 = "ljlq";

            if (imgType == 0 || imgType == 3)
                suffix_1 = "ljlq_Green";

            #region 2018.02.22 Add
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, suffix_1)));
            #endregion
        }
        else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1)
        {
            string suffix_2 = "ljgm";

            if (imgType == 0 || imgType == 3)
                suffix_2 = "ljgm_Green";

            #region 2018.02.22 Add
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, suffix_2)));
            #endregion
        }
        else if (SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 2)
        {
            string suffix_3 = "ljqg";

            if (imgType == 0 || imgType == 3)
                suffix_3 = "ljqg_Green";
            #region 2018.02.22 Add
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, suffix_3)));
            #endregion
        }

        // ScreenControl decides which overlay on the buy button shows: 0 hides both, 1 shows half,
        // 2 shows full. Type 4 gifts skip this, so the overlays keep their previous state.
        if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
        {
            if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 0)
            {
                mBtnHalf.Hide();
                mBtnFull.Hide();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 1)
            {
                mBtnHalf.Show();
                mBtnFull.Hide();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.ScreenControl() == 2)
            {
                mBtnHalf.Hide();
                mBtnFull.Show();
            }
        }

        // PublishMentGame 1 selects the "lbs_" hint family, and any other value selects "lb_";
        // both append costHintId. A costHintId of "29" with EAni_Function 1 swaps in the "30"
        // sprite, so "lb_29" becomes "lb_30".
        if (SingletonNoMono<SystemCaller>.Instance.PublishMentGame() == 1)
        {
            mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lbs_" + ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId)));
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId == "29" && SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1)
                mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lbs_30")));
        }
        else
        {
            mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lb_" + ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId)));
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].costHintId == "29" && SingletonNoMono<SystemCaller>.Instance.EAni_Function() == 1)
                mHint.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GIFTPATH, "lb_30")));
        }

        // Sizing runs after the last SetSprit, so the hint matches whichever sprite was applied
        // last.
        mHint.image.SetNativeSize();


        // Non-type-4 gifts show the hint unless ShowTip_Function is 0. Type 4 always hides it and
        // forces the plain "ljlq" label, replacing the label chosen earlier.
        if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
        {
            mHint.Show();
            if (SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 0)
            {
                mHint.Hide();
            }
            else
            {
                mHint.Show();
            }
        }
        else
        {
            mHint.Hide();
            mBuyImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(COMMONPATH, "ljlq")));
        }

        if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
        {
            mContent.localPosition = BigGiftPos;
        }
        else
        {
            mContent.localPosition = SmallGiftPos;
        }

        // Nothing here sets the colour back to opaque. The half-transparent tint stays on this
        // instance for later Setdata calls.
        if (SingletonNoMono<SystemCaller>.Instance.ShowTipHD_Function() == 1)
        {
            Color temp_color = new Color(1, 1, 1, 0.5f);
            mBtnClose.SetColor(temp_color);
            mHint.SetColor(temp_color);
        }
    }

    /// <summary>
    /// Close logs event "2", hides the panel and, when PaymentForCancel is 1, places the cancel
    /// order, then reports false to the callback. Buy on a paid gift logs "1" and arms sureClick,
    /// and the order is placed from Update. Type 4 gifts are free: items are granted at once, and
    /// if indices remain queued, the panel is refilled with the next one instead of hiding.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (go == mBtnClose.gameObject)
        {
            SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<DLGiftData>.dataMap[mGiftIndex].name, "2");
            Hide();
            if (SingletonNoMono<SystemCaller>.Instance.PaymentForCancel() == 1)
            {
                CancelButtonClick();
            }
            if (mAction != null)
            {
                mAction(false);
                
            }
        }
        else if (go == mBtnBuy.gameObject)
        {
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
            {
                SingletonNoMono<SystemCaller>.Instance.OnEvent("3", ConfigDataT<DLGiftData>.dataMap[mGiftIndex].name, "1");
                sureClick = true;
            }
            else
            {
                // PaymentSuccess must run before Setdata, because Setdata overwrites mGiftIndex
                // and PaymentSuccess reads it. While the queue is not empty,
                // PropGetWithUI_WithData does not invoke the callback, so only the last gift of a
                // chain reports.
                if (mGiftQueue.Count > 0)
                {
                    PaymentSuccess();
                    Setdata(mGiftQueue, mAction);
                }
                else
                {
                    Hide();
                    PaymentSuccess();
                }
            }
        }
    }

    /// <summary>
    /// With PackageType 0 the order goes out on the first frame after the click. With PackageType 1
    /// it waits until buyTime reaches packageTime. That time is unscaled, so the wait still runs
    /// while the game is paused. With any other PackageType the click stays armed and no order is
    /// placed.
    /// </summary>
    void Update()
    {
        if (sureClick)
        {
            buyTime += Time.unscaledDeltaTime;
            if (buyTime >= packageTime && SingletonNoMono<SystemCaller>.Instance.PackageType() == 1)
            {
                sureClick = false;
                SureButtonClick();
            }
            else if (SingletonNoMono<SystemCaller>.Instance.PackageType() == 0)
            {
                sureClick = false;
                SureButtonClick();
            }
        }
    }

    /// <summary>
    /// Maps gift indices 201–212 to PurchaseManager item ids, and onPurchaseSuccessed checks
    /// against the same table. mIsPay is set before the switch, so repeated calls place at most one
    /// order until a callback clears it.
    /// </summary>
    private void SureButtonClick()
    {
        if (mIsPay)
            return;
        mIsPay = true;
        switch (mGiftIndex)
        {
            //新手礼包
            case 201:
                PurchaseManager.Instance.OrderItem(14);
                break;

            case 202:
                PurchaseManager.Instance.OrderItem(5);
                break;

            case 203:
                PurchaseManager.Instance.OrderItem(9);
                break;

            case 204:
                PurchaseManager.Instance.OrderItem(2);
                break;

            case 205:
                PurchaseManager.Instance.OrderItem(4);
                break;

            case 206:
                PurchaseManager.Instance.OrderItem(8);
                break;

            case 207:
                PurchaseManager.Instance.OrderItem(3);
                break;

            case 208:
                PurchaseManager.Instance.OrderItem(7);
                break;

            case 209:
                PurchaseManager.Instance.OrderItem(11);
                break;

            case 210:
                PurchaseManager.Instance.OrderItem(12);
                break;

            case 211:
                PurchaseManager.Instance.OrderItem(13);
                break;

            case 212:
                PurchaseManager.Instance.OrderItem(10);
                break;
        }
    }

    /// <summary>
    /// Uses the same gift-to-item mapping as SureButtonClick with 100 added to each id. For
    /// example, 201 orders 114 here instead of 14.
    /// </summary>
    private void CancelButtonClick()
    {
        switch (mGiftIndex)
        {
            //新手礼包
            case 201:
                PurchaseManager.Instance.OrderItem(114);
                break;

            case 202:
                PurchaseManager.Instance.OrderItem(105);
                break;

            case 203:
                PurchaseManager.Instance.OrderItem(109);
                break;

            case 204:
                PurchaseManager.Instance.OrderItem(102);
                break;

            case 205:
                PurchaseManager.Instance.OrderItem(104);
                break;

            case 206:
                PurchaseManager.Instance.OrderItem(108);
                break;

            case 207:
                PurchaseManager.Instance.OrderItem(103);
                break;

            case 208:
                PurchaseManager.Instance.OrderItem(107);
                break;

            case 209:
                PurchaseManager.Instance.OrderItem(111);
                break;

            case 210:
                PurchaseManager.Instance.OrderItem(112);
                break;

            case 211:
                PurchaseManager.Instance.OrderItem(113);
                break;

            case 212:
                PurchaseManager.Instance.OrderItem(110);
                break;
        }
    }

    /// <summary>
    /// mIsPay is cleared for any reported type. The rest runs only when type is the id
    /// SureButtonClick orders for the current gift. A cancel id such as 114 never matches. Gifts
    /// 209, 210 and 211 also record a shop limit by their searchID.
    /// </summary>
    public void onPurchaseSuccessed(int type)
    {
        mIsPay = false;
        if ((type == 14 && mGiftIndex == 201) || (type == 5 && mGiftIndex == 202) || (type == 9 && mGiftIndex == 203)
            || (type == 2 && mGiftIndex == 204) || (type == 4 && mGiftIndex == 205) || (type == 8 && mGiftIndex == 206)
            || (type == 3 && mGiftIndex == 207) || (type == 7 && mGiftIndex == 208) || (type == 11 && mGiftIndex == 209) || (type == 12 && mGiftIndex == 210) || (type == 13 && mGiftIndex == 211) || (type == 10 && mGiftIndex == 212))
        {
            SingletonNoMono<SystemCaller>.Instance.PackageBuy_Click();
            Hide();
            if (mGiftIndex == 210 || mGiftIndex == 211 || mGiftIndex == 209)
            {
                RCPlayerData.Instance.SetShopLimit(ConfigDataT<DLGiftData>.dataMap[mGiftIndex].searchID);
            }
            PaymentSuccess();
        }
    }

    public void onPurchaseFailed()
    {
        mIsPay = false;
    }

    /// <summary>
    /// 购买成功后处理 
    /// </summary>
    private void PaymentSuccess()
    {
        Debug.Log("Payment GiftIndex=" + mGiftIndex);
        // RCPlayerData classifies the first key of getItem. If it counts as a prop, the grant goes
        // through PropGetWithUI_WithData. Otherwise every entry is added as a role, and
        // RCGetRolePanel is opened with the callback.
        Dictionary<int, int> itemDic = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].getItem;
        RCPlayerData data = RCPlayerData.Instance;
        if (data.IsPropInfo(data.FirstKey(itemDic)))
            PropGetWithUI_WithData();
        else
        {
            List<int> nameList = new List<int>();
            foreach (KeyValuePair<int, int> go in itemDic)
            {
                data.AddAll(go.Key, go.Value);
                nameList.Add(go.Key);
            }
            if (!MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
            {
                // Outside the game, the first key iterated from itemDic becomes the selected
                // in-game model.
                data.pInGameModelName = nameList[0];
                SingletonNoMono<MainSceneDef>.Instance.SetRoleIndex();
            }
            SingletonNoMono<RCUILogic>.Instance.SetPlayerData(data);
            RCGetRolePanel mGetRolePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGetRolePanel>(null, null);

            if (nameList.Count != 0)
            {
                mGetRolePanel.setparam(mGiftIndex, nameList, null, mAction);
                if (mGetRolePanel != null)
                    mGetRolePanel.Show();
            }
        }
    }

    /// <summary>
    /// Outside the game, refreshes the main panel's upgrade icon when that panel is showing, then
    /// grants every item. With the queue empty, a non-type-4 gift passes the callback to
    /// ShowRCGetPanel, and a type 4 gift calls it with true directly. With gifts still queued, no
    /// callback is invoked, and non-type-4 gifts show the reward panel without one.
    /// </summary>
    private void PropGetWithUI_WithData()
    {
        if (!MonoSingleton<ActivityOnlineCtl>.Instance.pIsGame)
        {
            RCMainPanel mMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCMainPanel>(null, null);
            if (mMainPanel != null && mMainPanel.pIsShow)
                mMainPanel.RefreshUpgradeIcon();
        }
        Dictionary<int, int> itemDic = ConfigDataT<DLGiftData>.dataMap[mGiftIndex].getItem;
        RCPlayerData data = RCPlayerData.Instance;
        foreach (KeyValuePair<int, int> go in itemDic)
        {
            data.AddAll(go.Key, go.Value);
        }
        SingletonNoMono<RCUILogic>.Instance.SetPlayerData(data);

        if (mAction != null && mGiftQueue!=null && mGiftQueue.Count == 0)
        {
            
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
            {
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(itemDic, string.Empty, "Title", null, mAction);
            }
            else
                mAction(true);
        }
        else
        {
            if (ConfigDataT<DLGiftData>.dataMap[mGiftIndex].type != 4)
            {
                ShowRCGetPanel panel = new ShowRCGetPanel();
                panel.Init(itemDic, string.Empty, "Title", null, null);
            }
        }

    }


    /// <summary>
    /// Holds the gift indices still to show after the current one. It starts empty, so a lone
    /// Setdata(int) counts as the last gift.
    /// </summary>
    List<int> mGiftQueue = new List<int>();
    public void Setdata(List<int> index, Action<bool> _saction = null)
    {
        // The list is kept by reference and its first element removed, so the caller's own list
        // shrinks. For example, [213,201] shows 213 and leaves [201]. An empty list shows nothing.
        mGiftQueue = index;
        if (mGiftQueue.Count == 1 && mGiftQueue.Count != 0)
        {
            Setdata(mGiftQueue[0], _saction);
            mGiftQueue.Remove(mGiftQueue[0]);
        }
        else if (mGiftQueue.Count >= 1)
        {
            int giftId = mGiftQueue[0];
            Setdata(giftId, _saction);
            mGiftQueue.Remove(mGiftQueue[0]);
        }
    }
}
