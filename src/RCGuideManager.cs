/*
 * Singleton that shows tutorial prompts through a lazily created RCGuidePanel. It keeps guide
 * progress in RCPlayerData and saves after each change. Each display method returns early once its
 * finish flag is set, so finishing a guide stops its prompts. The whole-guide flag and the
 * task-guide flag are separate. SlideGuideFinsih opens gift 203 after a delay when DropE_Function
 * is 1.
 */
using UnityEngine;
using System.Collections;

public class RCGuideManager : SingletonNoMono<RCGuideManager>
{
    //当前引导类型
    private EGuideType mCurGuideType = EGuideType.None;
    public EGuideType pCurGuideType
    {
        get { return mCurGuideType; }
        set { mCurGuideType = value; }
    }

    //是否正在滑动引导
    private bool mIsInSlideGuide = false;
    public bool pIsInSlideGuide
    {
        get { return mIsInSlideGuide; }
        set { mIsInSlideGuide = value; }
    }

    RCGuidePanel mGuidePanel;

    /// <summary>
    /// The panel is cached after the first successful creation. A null result is retried on the
    /// next call.
    /// </summary>
    private RCGuidePanel GetGuidePanel()
    {
        if (mGuidePanel == null)
        {
            mGuidePanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<RCGuidePanel>(null, null);
        }

        return mGuidePanel;
    }

    //是否完成了全体引导
    public bool IsFinishGuide()
    {
        return RCPlayerData.Instance.pIsFinishGuide;
    }

    //是否完成任务引导
    public bool IsFinsihTaskGuide()
    {
        return RCPlayerData.Instance.pIsFinishTaskGuide;
    }

    //杀死整个流程（除和NPC的对白以外）
    public void SetFinishGuide()
    {
        // Ends the panel's display, clears the current guide type and saves the whole-guide finish
        // flag. It does not touch the task guide flag.
        RCGuidePanel panel = GetGuidePanel();
        if (panel != null)
            panel.GuideEnd();

        mCurGuideType = EGuideType.None;
        FinishGuide();
    }

    private void FinishGuide()
    {
        RCPlayerData data = RCPlayerData.Instance;
        data.pIsFinishGuide = true;
        data.Save();
    }

    //杀死任务引导
    public void SetFinishTaskGuide()
    {
        RCPlayerData data = RCPlayerData.Instance;
        data.pIsFinishTaskGuide = true;
        data.Save();
    }

    //获取结束引导的步骤
    public int GetFinishGuideStep()
    {
        return RCPlayerData.Instance.pFinishGuideStep;
    }

    //设置结束引导的步骤
    public void SetFinishGuideStep(int step)
    {
        RCPlayerData data = RCPlayerData.Instance;
        data.pFinishGuideStep = step;
        data.Save();
    }

    //显示引导面板的左右引导 1 右 2 左
    public void DisPlayGuidePanel(int step)
    {
        if (IsFinishGuide())
            return;

        // Left and right prompts appear only while the saved finish step is below 2.
        if (GetFinishGuideStep() >= 2)
            return;

        RCGuidePanel panel = GetGuidePanel();

        if (panel != null)
        {    
            // A step other than 1 or 2 still shows the panel, without choosing a side.
            switch (step)
            {
                case 1:
                    panel.Right();
                    break;
                case 2:
                    panel.Left();
                    break;
            }

            panel.Show();
        }
    }

    public void DisplayTaskGuide()
    {
        if (IsFinsihTaskGuide())
            return;
        // This singleton is not a MonoBehaviour, so the coroutine runs on GameInterface.
        // WaitForSeconds uses scaled time, so the 0.2 s delay does not elapse while timeScale is
        // 0.
        GameInterface.Instance.StartCoroutine(DealyDisplay());    
    }

    IEnumerator DealyDisplay()
    {
        yield return new WaitForSeconds(0.2f);
        RCGuidePanel panel = GetGuidePanel();

        if (panel != null)
        {
            panel.TaskTarget();
            panel.Show();
        }
    }

    //显示任务达成
    public void DisplayTaskFinish()
    {
        // Unlike DisplayTaskGuide, the award prompt shows at once, with no delay.
        if (IsFinsihTaskGuide())
            return;
        RCGuidePanel panel = GetGuidePanel();


        if (panel != null)
        {
            panel.TaskAward();
            panel.Show();
        }
    }

    public void HideAllSection()
    {
        RCGuidePanel panel = GetGuidePanel();
        if (panel != null)
            panel.HideAllSection();
    }

    #region 2016.8.1 增加滑动礼包引导
    public void SlideGuideFinsih()
    {
        if (SingletonNoMono<SystemCaller>.Instance.DropE_Function() == 1)
        {
            GameInterface.Instance.StartCoroutine(DealyDisplayGift());
        }
    }

    IEnumerator DealyDisplayGift()
    {
        // Waits 1.5 s of scaled time before opening gift 203 through UIManager.
        yield return new WaitForSeconds(1.5f);
        UIManager.Instance.GiftClick(203, null, 1);
    }
    #endregion
}
