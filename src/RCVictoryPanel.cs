/*
 * Drives the end-of-run results screen. It reads the run's distance and coins from the game panel,
 * counts them up on screen, then moves through timed stages using tween finish callbacks and
 * coroutines. When the distance counter finishes, it starts the task-reward stage. The coin stage,
 * or Finish itself, starts the mood stage. The mood counter's finish calls End, which saves the
 * totals and reveals the buttons. The on-screen numbers are the running state: each stage parses
 * them back with int.Parse, and the saved rewards are whatever the fields show at End.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UGUI;
using JsonFx.Json;

public class RCVictoryPanel : UIBoxBase
{
    //通用速度
    private const float mCommonTime = 1f;
    //任务数速度
    private const float mTaskPlusTime = .6f;
    //心情数速度
    private const float mMoodPlusTime = .6f;
    //任务图片延时时间
    private const float mDealyTaskImgTime = 1.5f;
    //任务数延时时间
    private const float mDealyTaskCountTime = .6f;
    //心情速度
    private const float mDealyMoodImgTime = .6f;
    //心情数延时
    private const float mDealyMoodCountTime = .6f;

    /// <summary>
    /// mBtnRestart and BtnMoreAward stay hidden until End runs, so they can only be pressed after
    /// every count-up has finished.
    /// </summary>
    private UIButton mBtnRestart;
    //补份奖励
    private UIButton BtnMoreAward;
    private UIButton mBtnMain;

    //路程数string
    private UIText mDistance;
    //星币数string
    private UIText mCoin;
    //钻石数string
    private UIText mDiamond;
    //星币任务string
    private UIText mTaskCoin;
    //钻石任务string
    private UIText mTaskDiamond;
    //心情系数String
    private UIText mStatueBuf;

    //最佳路程Title
    private UIImage mBestTag;
    //任务奖励图片
    private UIImage mTaskImg;
    //心情Tip图片
    private UIImage mMoodTip;

    //3D显示用
    //相机图片
    private UIRawImage mRawImg;
    //3D资源
    private RenderIdleUnit mIdleUnit;

    //路程数一闪而过动画
    private UITweenNumberCounter mDistanceCount;
    //星币数一闪而过动画
    private UITweenNumberCounter mCoinCount;

    /// <summary>
    /// Player data singleton, cached in OnShow and used by every later stage; OnHide also writes to
    /// it.
    /// </summary>
    private RCPlayerData pd;

    /// <summary>
    /// Source of the run's distance, coin, task-coin, task-diamond and task-count values; fetched
    /// in OnShow and read again by Finish and Achievement.
    /// </summary>
    private RCGamePanel mGamePanel;
    //引导面板
    private RCGuidePanel mGuidePanel;

    /// <summary>
    /// The whole diamond row; it stays inactive unless the run earned task diamonds, in which case
    /// DealyCount2 turns it on.
    /// </summary>
    private GameObject mDiamondObj;

    /// <summary>
    /// The current model's mood record: StatueCount3D reads its mood to pick the multiplier, and
    /// RoleStatue changes it and stores it back.
    /// </summary>
    private SLGBase mSLGBase;

    /// <summary>
    /// Looks up child elements by path relative to this panel and binds all three buttons to
    /// OnButtonClick, which tells them apart by GameObject.
    /// </summary>
    protected override void OnCreate()
    {
        mBtnRestart = GetElement<UIButton>("Content/BtnRestart");
        mBtnRestart.OnBindEventClick(OnButtonClick);

        BtnMoreAward = GetElement<UIButton>("Content/BtnMoreAward");
        BtnMoreAward.OnBindEventClick(OnButtonClick);

        mBtnMain = GetElement<UIButton>("Content/Board/BtnMain");
        mBtnMain.OnBindEventClick(OnButtonClick);

        mDistance = GetElement<UIText>("Content/Board/Grid/Distance/Text");
        mCoin = GetElement<UIText>("Content/Board/Grid/Coin/Text");
        mDiamond = GetElement<UIText>("Content/Board/Grid/Diamond/Text");
        mTaskCoin = GetElement<UIText>("Content/Board/Grid/Coin/TaskCoin");
        mTaskDiamond = GetElement<UIText>("Content/Board/Grid/Diamond/TaskDiamond");
        mStatueBuf = GetElement<UIText>("MoodTip/StatueBuffer/Text");

        mBestTag = GetElement<UIImage>("Content/Board/Grid/Distance/Tag");
        mTaskImg = GetElement<UIImage>("TaskImg");

        mRawImg = GetElement<UIRawImage>("Image");
        mMoodTip = GetElement<UIImage>("MoodTip");

        mDiamondObj = transform.FindChild("Content/Board/Grid/Diamond").gameObject;
    }
    /// <summary>
    /// Builds or reuses the render-to-texture unit behind mRawImg, clears earlier idles, places the
    /// current model slightly below centre and fires its "TransitionTrigger" animation. OnHide
    /// releases and nulls the unit, so each show after a hide makes a new one.
    /// </summary>
    private void DisPlayRenderIdle()
    {
        if (mIdleUnit == null)
        {
            mIdleUnit = new RenderIdleUnit(mRawImg);
        }
        mIdleUnit.ClearIdles(-.5f);
        mIdleUnit.pRenderTexObj.pCameraOrthographicSize = 1.6f;

        // Only model id 1101 gets SEHCharacterManager.s_ModelName appended to its number; any
        // other id is used as its plain number.
        string modelName = pd.pInGameModelName == 1101 ? pd.pInGameModelName.ToString() + SEHCharacterManager.s_ModelName : pd.pInGameModelName.ToString();

        Animator animtor = mIdleUnit.AddIdle(modelName, new Vector3(0.0f, -1.05f, 0.0f));

        mIdleUnit.pIdleTrans.localEulerAngles = Vector3.zero;

        animtor.SetTrigger("TransitionTrigger");
    }
    //打开面板的时候
    protected override void OnShow()
    {
        base.OnShow();
        SEHAudioManager.Instance.StopBackground();
        SEHAudioManager.Instance.PlayAudio("background", true, false, AudioType.BgMusic);

        // pd must be set before DisPlayRenderIdle and every later stage, since all of them read
        // it.
        pd = RCPlayerData.Instance;
        SingletonNoMono<SystemCaller>.Instance.FinishLevel(pd.pCurSelectLevel.ToString());
        
        // Counts one game each time the panel opens; pIsVictoryflag stays true until OnHide clears
        // it.
        ++pd.pGameCount;

		pd.pIsVictoryflag = true;

		DisPlayRenderIdle();

        mSLGBase = pd.GetSLGBase(pd.pInGameModelName);
        
        int distance = 0;
        int coin =0;
        int diamond = 0;



        // Everything revealed by later stages starts hidden, and all three numbers start at 0 so
        // the counters below climb from zero.
        mBestTag.Hide();
        mTaskImg.Hide();
        mBtnRestart.Hide();
        BtnMoreAward.Hide();
        mBtnMain.Hide();
        mDiamondObj.SetActive(false);
        mTaskCoin.Hide();
        mTaskDiamond.Hide();
		mMoodTip.Hide ();

        mDistance.SetText(distance.ToString());
        mCoin.SetText(coin.ToString());
        mDiamond.SetText(diamond.ToString());

        mGamePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGamePanel>();
        if (mGamePanel != null)
        {
            // If the game panel is missing, distance and coin stay 0 and the counters end at 0.
            coin = mGamePanel.pCoinCount;
            distance = mGamePanel.pDistanceCount;
            mGamePanel.Hide();
        }

        SEHAudioManager.Instance.PlayAudio("grade", true, true,AudioType.Sound);
        SEHAudioManager.Instance.SetAudioPitch("grade", 2.5f);
        // The distance counter, lasting mCommonTime (1 s), drives the whole chain: its finish
        // calls Finish.
        mDistanceCount = UITweenNumberCounter.Begin(mDistance.gameObject, mCommonTime, (uint)distance);
        mDistanceCount.AddOnFinished(Finish);

        // Coins count for 0.9 s, so they settle before the distance counter finishes; Finish's
        // task stage then adds onto the final coin text rather than a value still climbing.
        mCoinCount = UITweenNumberCounter.Begin(mCoin.gameObject, mCommonTime - .1f, (uint)coin);
        
        // Achievement reads the player's character logic and the scene section counters, so it
        // runs before LoadShow releases the character and effect managers and reloads the scene
        // sections.
        Achievement();
        ExtraGiftUnLock();
        LoadShow();
        SingletonNoMono<RCUILogic>.Instance.PreLoadUIAgain();

        SingletonNoMono<SystemCaller>.Instance.ADThirdShow_Function(4);
    }

    /// <summary>
    /// Releases character and effect resources, reloads the scene sections and starts advance
    /// loading of character resources, all while the results are on screen.
    /// </summary>
    private void LoadShow()
    {
        SEHCharacterManager.Instance.Release();
        SEHEffectManage.Instance.Release();
        SceneSectionManager.Instance.Reload();
        SEHCharacterManager.Instance.AdvanceResLoad(); 
    }

    //当路程数闪完后，需要播放任务数闪动以及显示任务奖励图片
    private void Finish(UITweenerBase ui)
    {
        // The distance counter's finish callbacks are cleared first, so Finish is detached from it
        // before the next stages start.
        ui.RemoveAllOnFinished();
		// The best distance comes from the text the counter left behind; for example, a shown 850
		// over a stored 700 shows the tag and stores 850.
		if (int.Parse (mDistance.GetText ()) > pd.pBestDistance) {
			mBestTag.Show ();
			pd.pBestDistance = int.Parse(mDistance.GetText());
		}

		bool diamondHas = false;
		// The diamond task coroutine runs in parallel with the coin one; only the coin path
		// triggers the mood step from PlusEvent, so with no task coins the mood step starts here,
		// after the diamond count-up if diamonds are animating, as the coin path would.
		if (mGamePanel.pTaskDiamond > 0) {
			StartCoroutine (DealyCount2 ());
			diamondHas = true;
		}
		if (mGamePanel.pTaskCoin > 0) {
			StartCoroutine (DealyCount1 ());
		} else {
			// With diamonds animating, the delay is 1.5 + 0.6 + 0.6 = 2.7 s, matching when
			// DealyCount2's count-up ends; StatueCount3D then adds its own 0.6 s wait.
			RoleStatueBuffer3D (diamondHas ? mDealyTaskImgTime + mDealyTaskCountTime + mTaskPlusTime : 0f);
		}
    }

    //任务数闪动
    private IEnumerator DealyCount1()
    {
        // Waits 1.5 s, then shows the task image and the task-coin amount. After 0.6 s more, over
        // 0.6 s the main coin text counts up by the task coins while the task-coin text counts
        // down to 0; for example, 120 shown plus 30 task coins ends at 150.
        yield return new WaitForSeconds(mDealyTaskImgTime);
        mTaskImg.Show();
        mTaskCoin.SetText(mGamePanel.pTaskCoin.ToString());
        mTaskCoin.Show();
        yield return new WaitForSeconds(mDealyTaskCountTime);
        // The new target is parsed from the current coin text, which already holds the run's coins
        // from the first counter.
        int tempCoin=int.Parse(mCoin.GetText())+mGamePanel.pTaskCoin;
        UITweenNumberCounter tempPlus=UITweenNumberCounter.Begin(mCoin.gameObject,mTaskPlusTime,(uint)tempCoin);
        // Only this coin count-up continues the chain, through PlusEvent into the mood stage.
        tempPlus.AddOnFinished(PlusEvent);
        UITweenNumberCounter tempReduce=UITweenNumberCounter.Begin(mTaskCoin.gameObject,mTaskPlusTime,0);
    }

    //任务数闪动
    private IEnumerator DealyCount2()
    {
        // Same timing as DealyCount1, but the diamond text starts from the 0 set in OnShow, so its
        // target is just the task diamonds. Its finish only hides the task-diamond text; the coin
        // path or Finish starts the mood stage.
        yield return new WaitForSeconds(mDealyTaskImgTime);
        mTaskImg.Show();
        mDiamondObj.SetActive(true);
        mTaskDiamond.SetText(mGamePanel.pTaskDiamond.ToString());
        mTaskDiamond.Show();
        yield return new WaitForSeconds(mDealyTaskCountTime);
        UITweenNumberCounter tempPlus = UITweenNumberCounter.Begin(mDiamond.gameObject, mTaskPlusTime, (uint)mGamePanel.pTaskDiamond);
        tempPlus.AddOnFinished(PlusEvent2);
        UITweenNumberCounter tempReduce = UITweenNumberCounter.Begin(mTaskDiamond.gameObject, mTaskPlusTime, 0);
    }

    //星币数闪动完后,recover
    private void PlusEvent(UITweenerBase ui)
    {
        // Hides the spent task-coin text and starts the mood stage with no delay beyond the
        // stage's own.
        ui.RemoveAllOnFinished();
        mTaskCoin.Hide();
        RoleStatueBuffer3D();
    }

    //钻石数闪动完后,recover
    private void PlusEvent2(UITweenerBase ui)
    {
        ui.RemoveAllOnFinished();
        mTaskDiamond.Hide();
    }

    //逻辑完成，保存数据
    private void End()
    {
        // The saved totals are the on-screen values after the mood multiplier, so both text fields
        // must hold plain integers at this point.
        pd.AddAll((int)EGlobalPropID.Coin, int.Parse(mCoin.GetText()));
        pd.AddAll((int)EGlobalPropID.Diamond, int.Parse(mDiamond.GetText()));
        pd.Save(); 
        // The mood update runs after the rewards are stored, so this run's multiplier was already
        // chosen from the mood read in OnShow.
        RoleStatue();
        //显示再来一局按钮
        mBtnRestart.Show();
        BtnMoreAward.Show();

        int[] giftItem = { 205, 208 };
        List<int> gifts = new List<int>();
        //随机给一个礼包
        gifts.Add(giftItem[UnityEngine.Random.Range(0, 2)]);
        // Once the gift list reports back, whatever the flag, DisplayOfficial decides whether to
        // open its panel.
        UIManager.Instance.GiftClickList(gifts, (flag) =>
        {
            DisplayOfficial();
        });
    }

    //打开公众号推广界面
    void DisplayOfficial()
    {
        // Shift binds tighter than &, so this tests bit 1 of the control value; for example, 6
        // (binary 110) gives 1 and 5 (101) gives 0.
        int tmpFlag = SingletonNoMono<SystemCaller>.Instance.OfficialAccount_Control() >> 1 & 1;
        if (tmpFlag == 1)
        {
            // The panel is shown only while this player data flag is still 0.
            if (RCPlayerData.Instance.WeChatGift == 0)
            {
                XCOfficialPanel mXCOfficialPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<XCOfficialPanel>();
                if (mXCOfficialPanel != null)
                {
                    mXCOfficialPanel.Show();
                }
            }
        }
    }

    //界面隐藏时
    protected override void OnHide()
    {
        base.OnHide();
        // Counter references are dropped and the render unit is released, so the next OnShow
        // builds them afresh.
        mDistanceCount = null;
        mCoinCount=null;
        if (mIdleUnit != null)
        {
            mIdleUnit.ReleaseSourse();
            mIdleUnit = null;
        }
        pd.pIsVictoryflag = false;
    }
    protected override void OnButtonClick(GameObject go)
    {
        //重新开始
        if (go == mBtnRestart.gameObject)
        {
            // Restart hides this panel and has RCUILogic display its UI again.
            Hide();
            SingletonNoMono<RCUILogic>.Instance.DisplayUI();
        }
        //领取奖励
        else if (go == BtnMoreAward.gameObject)
        {
            // Pays half the shown coins again and the shown diamonds again; for example, 100 coins
            // and 4 diamonds add 50 and 4, and the texts become 150 and 8. The adds must read the
            // texts before SetText changes them.
            pd.AddAll((int)EGlobalPropID.Coin, (int)(int.Parse(mCoin.GetText())*0.5));
            pd.AddAll((int)EGlobalPropID.Diamond, int.Parse(mDiamond.GetText()));
            pd.Save();         

            mCoin.SetText((string.Concat((int)(int.Parse(mCoin.GetText()) * 1.5))));
            mDiamond.SetText((string.Concat(int.Parse(mDiamond.GetText()) *2)));
			SingletonNoMono<SystemCaller>.Instance.ADThirdShow_Function(6);
            
            // The button is deactivated so the extra reward can be taken only once per showing.
            go.SetActive(false);
        }
    }

    //达成成就
    private void Achievement()
    {
        // Each block adds one run counter to an achievement record and stores it with
        // SetAchieveBase. The record is reported to ActivityOnlineCtl only when GetCurRank rises,
        // and all records are written at once by the final pd.Save.
        AchieveBase mAchieveTemp;
        SEHCharacterLogic mRoleData=SEHCharacterManager.Instance.pPlayer.pCharacterLogic;
        if (mGamePanel.pTaskCount > 0)
        {
            mAchieveTemp = pd.GetAchieveBase(1);
            // This record only goes from 0 to 1: it is bumped once, the first time a run finishes
            // any task, and reported with rank 0.
            if (mAchieveTemp.pAchieveProcess < 1)
            {
                ++mAchieveTemp.pAchieveProcess;
                pd.SetAchieveBase(mAchieveTemp);
                MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, 0);
            }
        }
        if (mGamePanel.pDistanceCount > 0)
        {
            mAchieveTemp = pd.GetAchieveBase(5);
            int tempOldRank = mAchieveTemp.GetCurRank();
            mAchieveTemp.pAchieveProcess += mGamePanel.pDistanceCount;
            pd.SetAchieveBase(mAchieveTemp);
            int tempRank = mAchieveTemp.GetCurRank();
            if (tempRank > tempOldRank)
                MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
        }
        if (mGamePanel.pCoinCount > 0)
        {
            mAchieveTemp = pd.GetAchieveBase(6);
            int tempOldRank = mAchieveTemp.GetCurRank();
            mAchieveTemp.pAchieveProcess += mGamePanel.pCoinCount;
            pd.SetAchieveBase(mAchieveTemp);
            int tempRank = mAchieveTemp.GetCurRank();
            if (tempRank > tempOldRank)
                MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
        }

		if (SceneSectionManager.Instance.pSideImpact > 0)
		{
			mAchieveTemp = pd.GetAchieveBase(7);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += SceneSectionManager.Instance.pSideImpact;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		if (SceneSectionManager.Instance.pTrampoline > 0)
		{
			mAchieveTemp = pd.GetAchieveBase(8);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += SceneSectionManager.Instance.pTrampoline;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		int pPGFCount = mRoleData.pParaglidingTotalCount;
		if (pPGFCount > 0) 
		{
			mAchieveTemp = pd.GetAchieveBase(9);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += pPGFCount;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		if (SceneSectionManager.Instance.pSprint > 0)
		{
			mAchieveTemp = pd.GetAchieveBase(10);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += SceneSectionManager.Instance.pSprint;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		if (mRoleData.pBigBollTotalCount > 0)
		{
			mAchieveTemp = pd.GetAchieveBase(11);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += mRoleData.pBigBollTotalCount;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		if (mRoleData.pCannonTotalCount > 0)
		{
			mAchieveTemp = pd.GetAchieveBase(12);
			int tempOldRank = mAchieveTemp.GetCurRank();
			mAchieveTemp.pAchieveProcess += mRoleData.pCannonTotalCount;
			pd.SetAchieveBase(mAchieveTemp);
			int tempRank = mAchieveTemp.GetCurRank();
			if (tempRank > tempOldRank)
				MonoSingleton<ActivityOnlineCtl>.Instance.AddDataInTempList(mAchieveTemp.pAchieveType, tempRank);
		}
		pd.Save();
    }

    //属性变化
    private void RoleStatue()
    {
        // Each game that ends in Happy mood counts up pGameInHappy. At 3 the counter resets to 0,
        // the mood drops to Normal and SetRoleStatueDate is called for the model; otherwise the
        // count carries over to later games.
        if (mSLGBase.pMood == ESLGMood.Happy)
            ++mSLGBase.pGameInHappy;
        if (mSLGBase.pGameInHappy >= 3)
        {
            mSLGBase.pGameInHappy = 0;
            mSLGBase.pMood = ESLGMood.Normal;

            pd.SetRoleStatueDate(pd.pInGameModelName);
        }
        pd.SetSLGBase(mSLGBase);
    }

    private void Show3D()
    {
    }
    //属性影响分数
    private void RoleStatueBuffer3D(float time=0)
    {
        // Stops the looping "grade" sound started in OnShow before the mood wait; StatueCount3D
        // plays it again for its own count-up.
        SEHAudioManager.Instance.StopAudio("grade");
        StartCoroutine(StatueCount3D(time));
    }

    private IEnumerator StatueCount3D(float time)
    {
        // Waits 0.6 s plus any delay passed in by Finish.
        yield return new WaitForSeconds(mDealyMoodImgTime + time);
        float buffer = 1f;
        string tempStr = string.Empty, spriteName = "Happy";
        // Happy gives 1.5 (+50%) and Normal gives 1.1 (+10%). The three bad moods give a random
        // 0.8 to 0.9, shown as a truncated negative percent. Any other mood keeps 1, an empty
        // label and the Happy sprite.
        switch (mSLGBase.pMood)
        {
            case ESLGMood.Happy:
                buffer = mDealyTaskImgTime;
                tempStr = "+50%";
                break;
            case ESLGMood.Normal:
                buffer = 1.1f;
                tempStr = "+10%";
                spriteName = "Normal";
                break;
            case ESLGMood.Dirty://脏
            case ESLGMood.Hungry://太饿
            case ESLGMood.Bored://无聊
                buffer = UnityEngine.Random.Range(0.8f, 0.9f);
                tempStr = "-" + (int)((100f - buffer * 100f)) + "%";
                spriteName = "Bad";
                break;
        }
        mMoodTip.transform.GetChild(0).GetComponent<Image>().sprite = ObjectLoader.GetSpriteBySpriteHolder("Image/RCat/RCSLGPanel/" + spriteName);
        mMoodTip.Show();
        yield return new WaitForSeconds(mDealyMoodImgTime);

        mStatueBuf.SetText(tempStr);
        mStatueBuf.transform.parent.gameObject.SetActive(true);
        // Rounded up; for example, 120 coins in Happy mood give 180. The diamond count-up is
        // skipped when its result is 0.
        int tempCoin = Mathf.CeilToInt(int.Parse(mCoin.GetText()) * buffer);
        SEHAudioManager.Instance.PlayAudio("grade", true, true, AudioType.Sound);
        SEHAudioManager.Instance.SetAudioPitch("grade", 2.5f);
        float tempDiamond = Mathf.CeilToInt(int.Parse(mDiamond.GetText()) * buffer);
        if (tempDiamond > 0) {
            UITweenNumberCounter tempDiamondPlus = UITweenNumberCounter.Begin(mDiamond.gameObject, mMoodPlusTime, (uint)tempDiamond);
        }
        UITweenNumberCounter tempPlus=UITweenNumberCounter.Begin(mCoin.gameObject,mMoodPlusTime,(uint)tempCoin);
        // This coin count-up's finish leads to StatueEvent3D and so to End.
        tempPlus.AddOnFinished(StatueEvent3D);
    }

    private void StatueEvent3D(UITweenerBase ui)
    {
        ui.RemoveAllOnFinished();
        
        SEHAudioManager.Instance.StopAudio("grade");
        End();
    }
	//---	额外 礼包解锁	---
	void ExtraGiftUnLock(){
		// Only moves pExtraGift from 0 to 1; any other value is left alone.
		if (pd.pExtraGift == 0) {
			pd.pExtraGift = 1;
		}
	}

}
