/*
 * The in-run HUD: each frame Update reads the player's position and character logic to refresh the
 * distance and coin counters, the prop timer bar and the progress of the active missions.
 * TaskCalManager drives the missions through the ITaskCalNoise callbacks once OnShow has
 * registered the panel. Up to four TaskCalData fields, one per tracked mission type, are set on
 * init and cleared on finish. The mission strip slides in and out through named coroutines that
 * are stopped by name before restarting. Effects under EffectUI are switched on by PlayEffectUI
 * and switched off later by timed hide coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UGUI;

/// <summary>
/// OnShow registers this panel with TaskCalManager and OnHide unregisters it, so mission callbacks
/// arrive only while the panel is shown.
/// </summary>
public class RCGamePanel : UIBoxBase, ITaskCalNoise
{
    /// <summary>
    /// Count of missions finished this run; OnTaskFinishPoint raises it and ResetInfo sets it back
    /// to zero.
    /// </summary>
    public int pTaskCount
    {
        get
        {
            return mTaskCount;
        }
    }

    /// <summary>
    /// Truncates the float distance toward zero, so 123.9 reads as 123.
    /// </summary>
    public int pDistanceCount
    {
        get
        {
            return (int)mDistanceCount;
        }
    }

    public int pCoinCount
    {
        get
        {
            return mCoinCount;
        }
    }

    /// <summary>
    /// Coin rewards summed from finished missions in OnTaskFinishPoint; the setter lets other code
    /// replace the total.
    /// </summary>
    public int pTaskCoin
    {
        get
        {
            return mTaskCoin;
        }
        set
        {
            mTaskCoin = value;
        }
    }

    /// <summary>
    /// Diamond rewards summed from finished missions the same way as pTaskCoin.
    /// </summary>
    public int pTaskDiamond
    {
        get
        {
            return mTaskDiamond;
        }
        set
        {
            mTaskDiamond = value;
        }
    }

    UIButton mBtnPause;
    UIButton mBtnSuperStart;

    //mission icon
    UIImage mMisIconImg;
    UIImage mMisAward;
    UIImage mMisTag;
    //event props icon
    UIImage mPropAward;
    //use prop icon
    UIImage mCurUseProp;
    //time left image
    UIImage mTimeLeftEffectImg;
    UIImage mTimeLeftFillImg;
    UIImage mTaskSliderFillImg;

    Transform EffectUI;

    UIText mTagNum;
    UIText mDistance;
    UIText mCoin;
    //event props text
    UIText mPropNum;
    //UISlider for mission
    Slider mMisSlider;
    //UISlider for timeleft
    GameObject mTimeLeftSlider;

    /// <summary>
    /// Filled with a prop id string to load award sprites in SetAwardInfo and CommonPart.
    /// </summary>
    const string AWARDPATH = "Image/RCat/RCGetPanel/{0}";
    /// <summary>
    /// Filled with a prop name or a fixed key such as "TaskNone" to load HUD sprites.
    /// </summary>
    const string GAMEPANEL = "Image/RCat/RCGamePanel/{0}";

    int mTaskCount;
    float mChangeOffset;
    /// <summary>
    /// Player z position plus the player's pChangeDistanceOffset, recomputed each frame while a
    /// player is set.
    /// </summary>
    float mDistanceCount;
    int mCoinCount;
    int mTaskCoin;
    int mTaskDiamond;

    /// <summary>
    /// A non-null field means a mission of that type is running: type 5 for distance, 4, 9 and 10
    /// for the others, as mapped in OnTaskInitPoint.
    /// </summary>
    TaskCalData mDistanceCalData;
    TaskCalData mParaglidingCalData;
    TaskCalData mBigBollCalData;
    TaskCalData mCannonCalData;

    /// <summary>
    /// True while a type 5 or type 1 mission runs; for these the strip is not put on the timed show
    /// and hide loop.
    /// </summary>
    bool mIsDisOrCoinTask = false;
    /// <summary>
    /// Last direction played by PlayTaskSlider; true means the strip was slid in.
    /// </summary>
    bool mIsPlayedTaskAni = false;

    SceneSectionManager mScetionManager;
    SEHCharacterLogic mCharaterLogic;
    SEHCharacter mPlayerTrans;
    RCPlayerData pd;

    GameObject mTaskFinsihEffect;
    GameObject mTaskProcessEffect;
    GameObject mReduceTimeObj;
    GameObject mTaskObj;

    string mCurUsePropName;

    Tween3DRotation m3DRota;
    Tween3DScale m3DScale;

    UITweenRotation mUIRot;

    RCGuidePanel mGuidePanel;

    /// <summary>
    /// mSpecialTimer and mSpecialReduce run the 0.7 second time-left flash started by BigBollReduce
    /// and ended in Update.
    /// </summary>
    private float mSpecialTimer = 0f;
    private bool mSpecialReduce = false;

    List<UIImageTextDot> mAwardList = new List<UIImageTextDot>();

    /// <summary>
    /// Pool of text objects pushed back by ReduceUIFinish; OnShow creates it anew and OnHide clears
    /// it.
    /// </summary>
    Stack<GameObject> mReduceStack;

    AIUIInfo mAIUIInfo;

    /// <summary>
    /// Holds the coin count when space starts, then the coins gained in space once OnTaskRestore
    /// subtracts.
    /// </summary>
    private int mSpaceCoin = 0;

    /// <summary>
    /// Tweeners on the coin icon; DisplayUIPickCoinEft hooks its finish callback on index 1, so the
    /// icon needs at least two.
    /// </summary>
    UITweenerBase[] mUIPickCoinEft;
	bool mIsUIPickCoinEft = false;

    /// <summary>
    /// Handle to the pending hide of EUI_GameP_07, kept so a new play of that effect can cancel the
    /// old hide.
    /// </summary>
    Coroutine mUniqueEffectHide;

    /// <summary>
    /// Caches HUD elements by hierarchy path and starts the time-left effect, the reduce marker,
    /// the mission strip and the award and timer tweens switched off.
    /// </summary>
    protected override void OnCreate()
    {
        mBtnPause = GetElement<UIButton>("Bottom/BtnPause");
        mBtnPause.OnBindEventClick(OnButtonClick);
        mBtnSuperStart = GetElement<UIButton>("BtnSuperStart");
        mBtnSuperStart.OnBindEventClick(OnButtonClick);


        mMisSlider = transform.FindChild("MissionProcess/Slider").GetComponent<Slider>();
        mTimeLeftSlider = transform.FindChild("TimeLeftSlider").gameObject;
        mMisIconImg = GetElement<UIImage>("MissionProcess/Slider/Fill Area/Fill/IconBG/Icon");

        mMisAward = GetElement<UIImage>("MissionProcess/Slider/Award");

        mMisTag = GetElement<UIImage>("MissionProcess/Slider/Fill Area/Fill/Tag");

        mPropAward = GetElement<UIImage>("EffectUI/EUI_GameP_07/PropAward/Icon");

        mCurUseProp = GetElement<UIImage>("TimeLeftSlider/Prop");
        mTimeLeftEffectImg = GetElement<UIImage>("TimeLeftSlider/Content/Fill Area/Fill");
        mTimeLeftEffectImg.Hide();
        mTimeLeftFillImg = GetElement<UIImage>("TimeLeftSlider/Content/Fill Area/FillImg");
        mTaskSliderFillImg = GetElement<UIImage>("MissionProcess/Slider/Fill Area/FillImg");

        mTagNum = GetElement<UIText>("MissionProcess/Slider/Fill Area/Fill/Tag/Text");

        mDistance = GetElement<UIText>("Bottom/Distance/Text");
        mCoin = GetElement<UIText>("Bottom/Coin/Text");

        mPropNum = GetElement<UIText>("EffectUI/EUI_GameP_07/PropAward/Text");
        mTaskFinsihEffect = transform.FindChild("MissionProcess/Slider/Effect").gameObject;
        mTaskProcessEffect = transform.FindChild("MissionProcess/Slider/Fill Area/Fill/Image/Effect").gameObject;
        mReduceTimeObj = transform.FindChild("TimeLeftSlider/Reduce").gameObject;

        mReduceTimeObj.SetActive(false);

        mTaskObj = transform.FindChild("MissionProcess").gameObject;

        mTaskObj.SetActive(false);

        m3DRota = mMisAward.GetComponent<Tween3DRotation>();
        m3DRota.enabled = false;
        m3DScale = mMisAward.GetComponent<Tween3DScale>();
        m3DScale.enabled = false;

        mUIRot = mTimeLeftSlider.transform.FindChild("Content").GetComponent<UITweenRotation>();
        mUIRot.enabled = false;

        EffectUI = transform.Find("EffectUI");

        mAIUIInfo = GetElement<AIUIInfo>("AIUIInfo");
        mAIUIInfo.Hide();
        mUIPickCoinEft = transform.FindChild("Bottom/Coin/Image").GetComponents<UITweenerBase>();
    }

    /// <summary>
    /// Does nothing until OnShow supplies the character logic, and nothing while the player is
    /// dead.
    /// </summary>
    void Update()
    {
        if (mCharaterLogic == null)
        {
            return;
        }

        if (mCharaterLogic.IsPlayerDie ())
        {
            return;
        }

        // The timer bar is shown only while a prop is in use; its fill is the logic's
        // remaining-time percent.
        if (mCharaterLogic.IsUsePropFun())
        {
            if (!mTimeLeftSlider.gameObject.activeSelf)
            {
                mTimeLeftSlider.gameObject.SetActive(true);
            }

            mTimeLeftFillImg.image.fillAmount = mCharaterLogic.pTimerLeftPercent;

            string curName = mCharaterLogic.GetCurPropName();
            // The sprite is reloaded only when the prop name changes, so an unchanged prop causes
            // no load each frame.
            if (curName != string.Empty && curName != mCurUsePropName)
            {
                mCurUsePropName = curName;
                mCurUseProp.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GAMEPANEL, mCurUsePropName)));
            }

        }
        else
        {
            if (mTimeLeftSlider.gameObject.activeSelf)
            {
                mTimeLeftSlider.gameObject.SetActive(false);
            }
        }

        if (mPlayerTrans != null)
        {
            //change distance refresh
            mDistanceCount = mPlayerTrans.transform.position.z + mPlayerTrans.pChangeDistanceOffset;
            mDistance.SetText(((int)mDistanceCount).ToString());

            // While in space the distance mission waits; the coin text and the rest of Update go on.
            if (mDistanceCalData != null && !TaskCalManager.Instance.pIsInSpace)
            {
                // Progress counts from where the mission began: with offset 200 and distance
                // 350.6, TaskCurData is 150, and the mission finishes once distance reaches 200
                // plus TaskMaxData.
                mDistanceCalData.TaskCurData = (int)mDistanceCount - mDistanceCalData.TaskOffsetData;

                if (mDistanceCount >= (mDistanceCalData.TaskOffsetData + mDistanceCalData.TaskMaxData))
                {
                    OnTaskFinishPoint(mDistanceCalData);
                }
                else
                {
                    OnTaskCurPoint(mDistanceCalData);
                }
            }

            // Paragliding, big ball and cannon progress is read only while that state is active,
            // so the bar freezes between uses.
            if (mParaglidingCalData != null && mCharaterLogic.IsParagliding())
            {
                mParaglidingCalData.TaskCurData = mCharaterLogic.pParaglidingCount;

                if (mParaglidingCalData.TaskCurData >= mParaglidingCalData.TaskMaxData)
                {
                    OnTaskFinishPoint(mParaglidingCalData);
                }
                else
                {
                    OnTaskCurPoint(mParaglidingCalData);
                }
            }

            if (mBigBollCalData != null && mCharaterLogic.isUseBigBoll())
            {
                mBigBollCalData.TaskCurData = mCharaterLogic.pBigBollCount;

                if (mBigBollCalData.TaskCurData >= mBigBollCalData.TaskMaxData)
                {
                    OnTaskFinishPoint(mBigBollCalData);
                }
                else
                {
                    OnTaskCurPoint(mBigBollCalData);
                }
            }

            if (mCannonCalData != null && mCharaterLogic.IsUseCannon())
            {
                mCannonCalData.TaskCurData = mCharaterLogic.pCannonCount;

                if (mCannonCalData.TaskCurData >= mCannonCalData.TaskMaxData)
                {
                    OnTaskFinishPoint(mCannonCalData);
                }
                else
                {
                    OnTaskCurPoint(mCannonCalData);
                }
            }

            // The boost start button is withdrawn once the player passes 100 distance.
            if (mDistanceCount >= 100f)
            {
                if (mBtnSuperStart.pIsShow)
                {
                    mBtnSuperStart.Hide();
                }
            }
        }

        // The coin text changes only when the section manager's count exceeds the shown one; a
        // lower count leaves it alone.
        if (mScetionManager != null && mScetionManager.pPickCoin > mCoinCount)
        {
            mCoinCount = mScetionManager.pPickCoin;
            mCoin.SetText(mCoinCount.ToString());
        }

        // Ends the flash begun by BigBollReduce after 0.7 seconds and resets the timer bar
        // rotation.
        if (mSpecialReduce)
        {
            mSpecialTimer += Time.deltaTime;

            if (mSpecialTimer >= 0.7f)
            {
                mSpecialReduce = false;
                mSpecialTimer = 0;
                mTimeLeftEffectImg.Hide();
                HideEffectUI("TimeLeftRota", 0f);
            }
        }

        // On entering a fight the AI info panel is shown once. A running mission's strip slides
        // out, and the callback slides it back only for distance or coin missions.
        if (mCharaterLogic.IsBehaviorStatusFight())
        {
            if (mAIUIInfo != null && !mAIUIInfo.pIsShow)
            {
                if (TaskCalManager.Instance.pIsTasking)
                {
                    StopCoroutine("HideTaskObj");
                    StopCoroutine("HideTaskObjByNot");
                    PlayTaskSlider(false);

                    mAIUIInfo.SetAction(delegate (bool flag)
                        {
                            if (mIsDisOrCoinTask)
                            {
                                PlayTaskSlider(true);
                            }
                        }
                    );
                }
                
                mAIUIInfo.GetGamePanel(this);
                mAIUIInfo.Show();
            }
        }
        else
        {
            // Leaving the fight while the AI info panel is up lets that panel close itself.
            if (mAIUIInfo != null && mAIUIInfo.pIsShow)
            {
                mAIUIInfo.HitAIEventDone();
            }
        }
    }

    /// <summary>
    /// Restarts the 0.7 second flash each call and fills the effect image with the logic's
    /// pSpecialLeft value.
    /// </summary>
    public void BigBollReduce()
    {
        mSpecialTimer = 0;
        mTimeLeftEffectImg.Show();
        mTimeLeftEffectImg.image.fillAmount = mCharaterLogic.pSpecialLeft;
        PlayEffectUI("TimeLeftRota");

        mSpecialReduce = true;
    }

    /// <summary>
    /// Detaches its callbacks, hides the text, puts its alpha back to 1 for reuse and returns it to
    /// the pool; the object must carry a Text.
    /// </summary>
    private void ReduceUIFinish(UITweenerBase ui)
    {
        ui.RemoveAllOnFinished();
        ui.gameObject.SetActive(false);

        Color c = ui.gameObject.GetComponent<Text>().color;
        c.a = 1f;
        ui.gameObject.GetComponent<Text>().color = c;

        mReduceStack.Push(ui.gameObject);
    }

    /// <summary>
    /// Zeroes the per-run counters and flags and resets the distance and coin texts.
    /// </summary>
    void ResetInfo()
    {
        mDistanceCount = 0;
        mTaskCount = 0;
        mCoinCount = 0;
        mTaskCoin = 0;
        mTaskDiamond = 0;
        mChangeOffset = 0;
        mSpecialReduce = false;
        mIsDisOrCoinTask = false;
        mIsPlayedTaskAni = false;
        mDistance.SetText(mDistanceCount.ToString());
        mCoin.SetText("0");
		mIsUIPickCoinEft = false;
    }

    /// <summary>
    /// Registers for mission callbacks first, then caches singletons and resets the HUD. BeginRun
    /// comes last, so the first mission callbacks find fresh counters and an empty strip.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        TaskCalManager.Instance.RegisterNotify(this);

        mScetionManager = SceneSectionManager.Instance;
        mCharaterLogic = SEHCharacterManager.Instance.pPlayer.pCharacterLogic;
        mPlayerTrans = SEHCharacterManager.Instance.pPlayer;
        pd = RCPlayerData.Instance;

        mTimeLeftSlider.gameObject.SetActive(false);
        mBtnSuperStart.Hide();

        mTaskObj.SetActive(false);
        RefreshNoneMission();

        // The guide panel is created only while the guide is unfinished and fewer than two steps
        // are done.
        if (!SingletonNoMono<RCGuideManager>.Instance.IsFinishGuide() && SingletonNoMono<RCGuideManager>.Instance.GetFinishGuideStep() < 2)
        {
            mGuidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGuidePanel>(null);

            if (mGuidePanel != null)
            {
                mGuidePanel.Show();
            }
        }
        StartCoroutine(ShowSuperStart());


        // ResetAllEffect below repeats this loop.
        for (int i = 0, length = EffectUI.childCount; i < length; i++)
        {
            EffectUI.GetChild(i).gameObject.SetActive(false);
        }
        
        mReduceStack = new Stack<GameObject>();

        ResetAllEffect();

        ResetInfo();

        // The run begins: the pet made ahead starts running and the first mission begins.
        mPlayerTrans.pIsRunning = true;
        TaskCalManager.Instance.BeginRun();
    }

    void ResetAllEffect()
    {
        for (int i = 0, length = EffectUI.childCount; i < length; i++)
        {
            EffectUI.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Waiting zero seconds still defers to a later frame. Pause is hidden, and both buttons appear
    /// only when the guide is finished.
    /// </summary>
    IEnumerator ShowSuperStart()
    {
        yield return new WaitForSeconds(0f);

        mBtnPause.Hide();
        if(RCPlayerData.Instance.pIsFinishGuide)
        {
            mBtnSuperStart.Show();
            mBtnPause.Show();
        }
    }

    /// <summary>
    /// Stops every coroutine, including pending effect hides, and drops the character logic so
    /// Update goes idle.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        TaskCalManager.Instance.UnRegisterNotify(this);
        StopAllCoroutines();

        mCharaterLogic = null;
        mReduceStack.Clear();
		if (mUIPickCoinEft != null) 
		{
			foreach (var ui in mUIPickCoinEft) 
			{
				ui.RemoveAllOnFinished ();
			}
		}
    }

    /// <summary>
    /// Loads the award icon by prop id and shows the amount with a plus sign, "+30" for "30", then
    /// plays the award popup.
    /// </summary>
    public void SetAwardInfo(string awardType, string awardNum)
    {
        mPropAward.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(AWARDPATH, awardType)));
        mPropNum.SetText("+"+awardNum);
        PlayEffectUI("EUI_GameP_07");
    }

    /// <summary>
    /// Each named effect is switched on and a hide is scheduled: 1.5 s, 1 s, 2 s or 3.5 s.
    /// TaskEffect and TimeLeftRota only restart tweens, and their callers schedule the hide.
    /// Unknown names do nothing.
    /// </summary>
    public void PlayEffectUI(string name, string extraStr = "")
    {
        GameObject effectObj = null;
        switch (name)
        {
            case "EUI_00_05":
                {
                    effectObj = EffectUI.transform.FindChild(name).gameObject;
                    if (effectObj != null)
                    {
                        effectObj.SetActive(true);
                        HideEffectUI(name, 1.5f);
                    }
                }
                break;
            case "EUI_00_06":
                {
                    Transform effectTr = EffectUI.transform.Find(name);
                    if (effectTr != null)
                    {
                        effectTr.gameObject.SetActive(true);
                        HideEffectUI(name, 1f);
                    }
                }
                break;
            case "EUI_00_09":
                {
                    Transform effectTr = EffectUI.transform.Find(name);
                    if (effectTr != null)
                    {
                        effectTr.gameObject.SetActive(true);
                        HideEffectUI(name, 1f);
                    }
                }
                break;
            case "EUI_00_07":
                {
                    effectObj = EffectUI.transform.FindChild(name).gameObject;
                    if (effectObj != null)
                    {
                        effectObj.SetActive(true);
                        HideEffectUI(name, 1.5f);
                    }
                }
                break;
            case "TaskEffect":
                {
                    mTaskFinsihEffect.SetActive(true);
                    m3DRota.enabled = true;
                    m3DRota.ResetToBeginning();
                    m3DScale.enabled = true;
                    m3DScale.ResetToBeginning();
                }
                break;
            case "TimeLeftRota":
                {
                    mUIRot.enabled = true;
                    mUIRot.ResetToBeginning();
                }
                break;
            case "EUI_GameP_06":
                {
                    effectObj = EffectUI.transform.FindChild(name).gameObject;
                    if (effectObj != null)
                    {
                        Transform tr = effectObj.transform.GetChild(0);
                        // The mission text passed in extraStr goes into the popup before its
                        // animation plays.
                        tr.FindChild("Text").GetComponent<Text>().text = extraStr;
                        effectObj.SetActive(true);
                        tr.GetComponent<Animation>().Play();
                        HideEffectUI(name, 2f);
                    }
                }
                break;
            case "EUI_GameP_07":
                {
                    // Always restarted from the beginning, and the previous pending hide is
                    // cancelled.
                    effectObj = EffectUI.Find(name).gameObject;
                    if (effectObj != null)
                    {
                        if (mUniqueEffectHide != null)
                        {
                            StopCoroutine(mUniqueEffectHide);
                        }
                        // Switching off then on restarts the popup even if it is still visible.
                        effectObj.SetActive(false);
                        effectObj.SetActive(true);
                        HideEffectUI(name, 3.5f, true);
                    }
                }
                break;
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Ordinary hides are independent and can overlap. The unique hide's handle is stored so the
    /// next EUI_GameP_07 play cancels it.
    /// </summary>
    public void HideEffectUI(string name, float time,bool isUnique = false)
    {
        if (!isUnique)
        {
            StartCoroutine(EffectHide(name, time));
        }
        else
        {
            mUniqueEffectHide = StartCoroutine(UniqueEffectHide(name, time));
        }
    }

    IEnumerator EffectHide(string name, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject go = null;
        switch (name)
        {
            case "EUI_00_05":
                {
                    go = EffectUI.transform.FindChild(name).gameObject;
                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
                break;
            case "EUI_00_06":
                {
                    Transform tf = EffectUI.transform.Find(name);
                    if (tf != null)
                    {
                        tf.gameObject.SetActive(false);
                    }
                }
                break;
            case "EUI_00_07":
                {
                    go = EffectUI.transform.FindChild(name).gameObject;
                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
                break;
            // Hides both the progress and finish effects and stops the award tweens.
            case "TaskEffect":
                {
                    mTaskProcessEffect.SetActive(false);
                    mTaskFinsihEffect.SetActive(false);
                    m3DRota.enabled = false;
                    m3DScale.enabled = false;
                }
                break;
            case "TimeLeftRota":
                {
                    // Puts the timer bar back upright before stopping its rotation tween.
                    mUIRot.transform.localRotation = Quaternion.identity;
                    mUIRot.enabled = false;
                }
                break;
            case "EUI_GameP_06":
                {
                    go = EffectUI.transform.FindChild(name).gameObject;
                    if (go != null)
                    {
                        go.transform.GetChild(0).GetComponent<Animation>().Stop();
                        go.SetActive(false);
                    }
                }
                break;
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Hides EUI_GameP_07 unless PlayEffectUI stopped this coroutine first; other names do nothing.
    /// </summary>
    IEnumerator UniqueEffectHide(string name, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject go = null;
        switch (name)
        {
            case "EUI_GameP_07":
                {
                    go = EffectUI.Find(name).gameObject;
                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
                break;
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Puts the strip in its no-mission look: empty bar, effects off and placeholder icons.
    /// </summary>
    void RefreshNoneMission()
    {
        ResetTaskSlider();
        ResetTaskEffect();
        ResetTaskIcon();
    }

    void ResetTaskSlider()
    {
        // The bar's fill image is kept equal to the slider value.
        mMisSlider.value = 0;
        mTaskSliderFillImg.image.fillAmount = mMisSlider.value;
        mTagNum.SetText("0%");
        mMisTag.Hide();
    }

    void ResetTaskEffect()
    {
        HideEffectUI("TaskEffect", 0f);
    }

    void ResetTaskIcon()
    {
        mMisIconImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GAMEPANEL, "TaskNone")));
        mMisAward.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GAMEPANEL, "AwardNone")));
        // The award placeholder sprite is sized to its own pixel size.
        mMisAward.image.SetNativeSize();
    }

    /// <summary>
    /// Clicks are ignored while a rocket or cannon state is in progress.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
        if (mCharaterLogic != null)
        {
            if (mCharaterLogic.pRocketStatue != SEHCharacterLogic.RocketStatue.None || mCharaterLogic.pCannonStatue != SEHCharacterLogic.CannonStatue.None)
            {
                return;
            }
        }

        if (go == mBtnPause.gameObject)
        {
            RCPausePanel rcPausePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCPausePanel>();
            if (rcPausePanel != null)
            {
                rcPausePanel.Show();
            }
        }
        else if (go == mBtnSuperStart.gameObject)
        {
            // The boost start costs 5 diamonds. The tip is shown when there are fewer.
            if(pd.IsPropEnough((int)EGlobalPropID.Diamond, 5))
            {
                SuperStartFunc();
            }
            else
            {
                // The confirm tip is shown only if it is not already on screen.
                TipData tipData = new TipData(EnumDataDef.TipType.Confirm, UILanguage.Proplacking);

                RCTipPanel tipPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCTipPanel>(tipData);

                if (!tipPanel.pIsShow)
                {
                    tipPanel.Show();
                }
            }
        }
    }

    /// <summary>
    /// Hides the button and launches the rocket; any diamond check is done by the caller.
    /// </summary>
    public void SuperStartFunc()
    {
        mBtnSuperStart.Hide();
        mCharaterLogic.CallRocket();
    }

    /// <summary>
    /// Shows the mission guide until the player data marks it finished.
    /// </summary>
    void TaskGuideInit()
    {
        if (pd.pIsFinishTaskGuide)
        {
            return;
        }
        SingletonNoMono<RCGuideManager>.Instance.DisplayTaskGuide();
    }

    #region ITaskCalNoise implementation
    /// <summary>
    /// Stores the mission by type and resets that type's counter in the character logic. For a
    /// distance mission it records the current distance as the start: starting at 420 makes the
    /// progress read 0 there.
    /// </summary>
    public void OnTaskInitPoint(TaskCalData taskData)
    {
        #region audio
        SEHAudioManager.Instance.PlayAudio("task_sta");
        #endregion

        mMisIconImg.Show();

        // Types 5 and 1 keep the strip on screen instead of looping it.
        if (taskData.TaskTypeID == 5 || taskData.TaskTypeID == 1)
        {
            mIsDisOrCoinTask = true;
        }

        if (taskData.TaskTypeID == 5)
        {
            mDistanceCalData = taskData;
            mDistanceCalData.TaskOffsetData = (int)mDistanceCount;
        }
        else if (taskData.TaskTypeID == 4)
        {
            mCharaterLogic.ResetParaglidingInfo();
            mParaglidingCalData = taskData;
        }
        else if (taskData.TaskTypeID == 9)
        {
            mCharaterLogic.ResetBigBollInfo();
            mBigBollCalData = taskData;
        }
        else if (taskData.TaskTypeID == 10)
        {
            mCharaterLogic.ResetCannonInfo();
            mCannonCalData = taskData;
        }

        mTaskProcessEffect.SetActive(true);
        CommonPart(taskData, true);
        // Slides the strip in for the new mission.
        PlayTaskSlider();
    }

    public void OnTaskInitListPoint(List<TaskCalData> taskDataList)
    {
    }

    /// <summary>
    /// Order matters: the pending slide coroutines are cancelled before the finish effects and the
    /// FinishMis sequence start new ones. The effects' own hides go on.
    /// </summary>
    public void OnTaskFinishPoint(TaskCalData taskData)
    {
        // The by-name stops only work because these coroutines are started by name.
        StopCoroutine("HideTaskObj");
        StopCoroutine("HideTaskObjByNot");
        StopCoroutine("FinishMis");

        // If the strip is out of view it slides in to show the finish.
        if (!mIsPlayedTaskAni)
        {
            PlayTaskSlider();
        }

        #region audio
        SEHAudioManager.Instance.PlayAudio("task_fin");
        #endregion

        if (taskData.TaskTypeID == 5 || taskData.TaskTypeID == 1)
        {
            mIsDisOrCoinTask = false;
        }

        if (taskData.TaskTypeID == 5)
        {
            mDistanceCalData = null;
        }
        else if (taskData.TaskTypeID == 4)
        {
            mParaglidingCalData = null;
        }
        else if (taskData.TaskTypeID == 9)
        {
            mBigBollCalData = null;
        }
        else if (taskData.TaskTypeID == 10)
        {
            mCannonCalData = null;
        }

        // TaskCalManager records the finish before the award is worked out.
        TaskCalManager.Instance.SetFinishInfo(taskData);

        //set finish task UI info(icon number ...)
        PlayEffectUI("TaskEffect");
        mMisSlider.value = 1;
        mTaskSliderFillImg.image.fillAmount = mMisSlider.value;
        mTagNum.SetText(taskData.TaskMaxData.ToString());

        // Previous award dots are hidden before the new award shows.
        if (mAwardList != null)
        {
            for (int i = 0; i < mAwardList.Count; i++)
            {
                mAwardList[i].Hide();
            }
        }
        // The award string is "id:count"; "7:3" gives key 7 and value 3. Coin and diamond amounts
        // add to the run totals, and any id is shown in the award popup.
        Dictionary<int, int> awardDic = new Dictionary<int, int>();
        string awardStr = GetAwardData(taskData.TaskTypeID, taskData.TaskMaxData);
        awardDic.Add(int.Parse(awardStr.Split(':')[0]), int.Parse(awardStr.Split(':')[1]));
        string curId = string.Empty;
        string curNum = string.Empty;
        foreach (KeyValuePair<int, int> kv in awardDic)
        {
            if (kv.Key == (int)EGlobalPropID.Coin)
            {
                mTaskCoin += kv.Value;
            }
            else if (kv.Key == (int)EGlobalPropID.Diamond)
            {
                mTaskDiamond += kv.Value;
            }
            curId = kv.Key.ToString();
            curNum = kv.Value.ToString();
        }
        SetAwardInfo(curId, curNum);

        mTaskCount++;
        TaskGuideFinish();
        // FinishMis resets the strip and slides it away after 1.8 seconds.
        StartCoroutine("FinishMis");
    }

    void TaskGuideFinish()
    {
        if (pd.pIsFinishTaskGuide)
        {
            return;
        }
        SingletonNoMono<RCGuideManager>.Instance.DisplayTaskFinish();
    }

    /// <summary>
    /// Progress updates repaint the bar and restart the show and hide loops without changing icons.
    /// </summary>
    public void OnTaskCurPoint(TaskCalData taskData)
    {
        CommonPart(taskData);
    }
    #endregion

    /// <summary>
    /// Looks up the filtTaskType entry whose key equals the target count and uses its value as the
    /// index into getAward. With {500:0, 1000:1} and target 1000 it returns getAward[1]; with no
    /// match it uses index 0.
    /// </summary>
    string GetAwardData(int id, int targetCount = 0)
    {
        string awardStr = string.Empty;

        int mapCus = 0;
        foreach (KeyValuePair<int, int> kv in ConfigDataT<RCTaskInfoData>.dataMap[id].filtTaskType)
        {
            if (kv.Key == targetCount)
            {
                mapCus = kv.Value;
                break;
            }
        }

        awardStr = ConfigDataT<RCTaskInfoData>.dataMap[id].getAward[mapCus];

        return awardStr;
    }

    /// <summary>
    /// On init it sets the mission icon and award icon and shows the mission text with the target
    /// filled in. Each call sets the bar to the current-to-maximum ratio, 30 of 120 giving 0.25,
    /// and the tag to the current count.
    /// </summary>
    void CommonPart(TaskCalData taskData, bool IsInitTask = false)
    {
        if (IsInitTask)
        {
            //change icon info
            mMisIconImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(GAMEPANEL, ConfigDataT<RCTaskInfoData>.dataMap[taskData.TaskTypeID].iconImg)));
            string awardStr = GetAwardData(taskData.TaskTypeID, taskData.TaskMaxData);
            mMisAward.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(AWARDPATH, awardStr.Split(':')[0])));
            mMisTag.Show();


            //show task content txt
            string tTmp = ConfigDataT<RCTaskInfoData>.dataMap[taskData.TaskTypeID].content;
            PlayEffectUI("EUI_GameP_06", string.Format(tTmp, taskData.TaskMaxData));
        }

        mMisSlider.value = (float)taskData.TaskCurData / (float)taskData.TaskMaxData;
        mTaskSliderFillImg.image.fillAmount = mMisSlider.value;
        mTagNum.SetText(taskData.TaskCurData.ToString());

        // Both branches restart the 6 second show for types other than 5 and 1. Init adds the
        // guide step.
        if (IsInitTask)
        {
            if (taskData.TaskTypeID != 5 && taskData.TaskTypeID != 1)
            {
                LoopShortTask();
            }
            TaskGuideInit();
        }
        else
        {
            if (taskData.TaskTypeID != 5 && taskData.TaskTypeID != 1)
            {
                LoopShortTask();
            }
        }
        // Restarted on each progress call, so the 20 second reveal fires only after 20 seconds
        // with no progress call.
        if (taskData.TaskTypeID != 5 && taskData.TaskTypeID != 1)
        {
            LoopLongTask();
        }
    }

    /// <summary>
    /// Starting by name lets StopCoroutine("HideTaskObj") cancel it; the 6 second argument replaces
    /// the 3 second default.
    /// </summary>
    void LoopShortTask()
    {
        StopCoroutine("HideTaskObj");
        StartCoroutine("HideTaskObj", 6f);
    }

    void LoopLongTask()
    {
        StopCoroutine("HideTaskObjByNot");
        StartCoroutine("HideTaskObjByNot");
    }

    /// <summary>
    /// Slides the strip in, holds it for the given seconds, then slides it out.
    /// </summary>
    IEnumerator HideTaskObj(float time = 3f)
    {
        PlayTaskSlider();
        yield return new WaitForSeconds(time);
        PlayTaskSlider(false);
    }

    /// <summary>
    /// Waits 20 seconds, then shows the strip for 6 seconds as a reminder.
    /// </summary>
    IEnumerator HideTaskObjByNot()
    {
        yield return new WaitForSeconds(20f);
        PlayTaskSlider();
        yield return new WaitForSeconds(6f);
        PlayTaskSlider(false);
    }

    /// <summary>
    /// 0.8 s after the finish the bar empties. 1 s later the finish effects clear and the strip
    /// slides out.
    /// </summary>
    IEnumerator FinishMis()
    {
        yield return new WaitForSeconds(0.8f);
        ResetTaskSlider();
        yield return new WaitForSeconds(1f);
        ResetTaskEffect();
        PlayTaskSlider(false);
    }

    /// <summary>
    /// Forward activates the strip before sliding it in. Reverse slides it out but leaves it
    /// active.
    /// </summary>
    void PlayTaskSlider(bool Isforward = true)
    {
        if (Isforward)
        {
            mIsPlayedTaskAni = Isforward;
            mTaskObj.SetActive(true);
            mTaskObj.GetComponent<UITweenPosition>().enabled = true;
            mTaskObj.GetComponent<UITweenPosition>().PlayForward();
        }
        else
        {
            mIsPlayedTaskAni = Isforward;
            mTaskObj.GetComponent<UITweenPosition>().enabled = true;
            mTaskObj.GetComponent<UITweenPosition>().PlayReverse();
        }
    }

    /// <summary>
    /// Entering space: the distance mission pauses in Update through pIsInSpace. The coin count is
    /// noted, and the strip slides away with its loops stopped.
    /// </summary>
    public void OnTaskHide()
    {
        TaskCalManager.Instance.pIsInSpace = true;
        mSpaceCoin = mCoinCount;

        if (TaskCalManager.Instance.pIsTasking)
        {
            StopCoroutine("HideTaskObj");
            StopCoroutine("HideTaskObjByNot");
            PlayTaskSlider(false);
        }
    }

    /// <summary>
    /// mSpaceCoin becomes the coins gathered in space: 120 at hide and 185 now gives 65, shown as a
    /// coin award of "+65". The distance start moves so progress resumes where it paused: with 150
    /// done at distance 900, the offset becomes 750.
    /// </summary>
    public void OnTaskRestore()
    {
        mSpaceCoin = mCoinCount - mSpaceCoin;

        if (TaskCalManager.Instance.pIsTasking)
        {
            if (mDistanceCalData != null)
            {
                mDistanceCalData.TaskOffsetData = (int)mDistanceCount - mDistanceCalData.TaskCurData;
            }
            PlayTaskSlider();
            // Only missions other than distance or coin go back on the show and hide loops.
            if (!mIsDisOrCoinTask)
            {
                LoopShortTask();
                LoopLongTask();
            }
        }
        TaskCalManager.Instance.pIsInSpace = false;
        SetAwardInfo(((int)EGlobalPropID.Coin).ToString(), mSpaceCoin.ToString());
    }

	/// <summary>
	/// Plays the coin icon tweens from the start unless a play is still running. The finish
	/// callback on the second tweener clears the flag.
	/// </summary>
	public void DisplayUIPickCoinEft()
	{
		if (mUIPickCoinEft == null) 
		{
			return;
		}
		if (mIsUIPickCoinEft) 
		{
			return;
		}
		mIsUIPickCoinEft = true;
		foreach (var ui in mUIPickCoinEft) 
		{
			ui.enabled = true;
			ui.ResetToBeginning ();
		}
		mUIPickCoinEft [1].AddOnFinished (UIPickCoinEvent);
	}

	/// <summary>
	/// Unhooks itself so the next play attaches a single callback again.
	/// </summary>
	void UIPickCoinEvent(UITweenerBase ui)
	{
		ui.RemoveAllOnFinished ();
		mIsUIPickCoinEft = false;
	}
}
