/*
 * Play tests for a single run. They drive the HUD, missions, results, boost start and mood bonus
 * by moving the player along z, setting picked-coin and action counters directly, and stepping the
 * frame loop. The constructor starts the game, turns off both guides, resets the sections and
 * characters, and shows the HUD with a known first mission. Mission() starts a mission of a given
 * type and target through TaskCalManager, and the HUD reports its progress and adds finished
 * missions to pTaskCount, pTaskCoin and pTaskDiamond. The results panel then counts these up,
 * applies the mood bonus and writes the run to the save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : EngineTest
{
    private readonly RCGamePanel mHud;

    public RunTests()
    {
        // GameInterface starts the game from its first frame, so the step that follows is needed
        // before any game state exists.
        new GameObject("Start").AddComponent<GameInterface>();
        PlayerLoop.Step(0.02f);
        RCPlayerData.Instance.pIsFinishGuide = true;
        RCPlayerData.Instance.pIsFinishTaskGuide = true;
        // Sections are reloaded and the characters are released, so every test starts at distance
        // zero with a new player.
        SceneSectionManager.Instance.Reload();
        SEHCharacterManager.Instance.Release();
        mHud = Page<RCGamePanel>();
        // The run's first mission is drawn from the paragliding row alone, so that it is known.
        Dictionary<int, RCTaskInfoData> table = ConfigDataT<RCTaskInfoData>.dataMap;
        ConfigDataT<RCTaskInfoData>.dataMap = new Dictionary<int, RCTaskInfoData> { { 4, table[4] } };
        mHud.Show();
        ConfigDataT<RCTaskInfoData>.dataMap = table;
        PlayerLoop.Step(0.02f);
    }

    private static T Page<T>() where T : UIBoxBase { return GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(); }
    private static SEHCharacter Player { get { return SEHCharacterManager.Instance.pPlayer; } }
    private string Text(string path) { return mHud.transform.Find(path).GetComponent<Text>().text; }

    private static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        PlayerLoop.Step(0.02f);
    }

    private static void RunTo(float distance)
    {
        // The HUD reads distance from the player's z position, so setting z and then stepping one
        // frame is the same as running to that point.
        Player.transform.position = new Vector3(0, 0, distance);
        PlayerLoop.Step(0.02f);
    }

    private TaskCalData Mission(int type, int target)
    {
        TaskCalData data = new TaskCalData { TaskTypeID = type, TaskMaxData = target };
        TaskCalManager.Instance.StartTask(data);
        return data;
    }

    [Fact]
    public void HudShowsTheRunAndItsDistanceMissionAndPauses()
    {
        Assert.True(TaskCalManager.Instance.pIsTasking);
        // With only row 4 in the table, the first mission has to be a paraglide mission. Its count
        // is 3 or 5.
        Assert.Matches("^Paraglide (3|5) times$", Text("EffectUI/EUI_GameP_06/Tip/Text"));
        PlayerLoop.Run(1f, 0.1f);
        // About 1 s of play covers 9 to 11 m, so the player moves at roughly 10 m per second.
        Assert.InRange(int.Parse(Text("Bottom/Distance/Text")), 9, 11);
        SceneSectionManager.Instance.pPickCoin = 12;
        PlayerLoop.Step(0.02f);
        Assert.Equal("12", Text("Bottom/Coin/Text"));

        RunTo(300);
        // The mission starts at 300 m, so its progress counts from there: at 500 m it shows 200,
        // and the slider shows 200 / 500 = 0.4.
        Mission(5, 500);
        Assert.Equal("Run 500 m", Text("EffectUI/EUI_GameP_06/Tip/Text"));
        RunTo(500);
        Assert.Equal("200", Text("MissionProcess/Slider/Fill Area/Fill/Tag/Text"));
        Assert.Equal(0.4f, mHud.transform.Find("MissionProcess/Slider").GetComponent<Slider>().value);
        RunTo(800);
        // At 800 m the 500 m mission is finished. It pays 100 coins and the tasking flag is
        // cleared.
        Assert.Equal(1, mHud.pTaskCount);
        Assert.Equal(100, mHud.pTaskCoin);
        Assert.Equal("+100", Text("EffectUI/EUI_GameP_07/PropAward/Text"));
        Assert.False(TaskCalManager.Instance.pIsTasking);

        Click("RCGamePanel/Bottom/BtnPause");
        Assert.True(Page<RCPausePanel>().pIsShow);
        // The pause page sets timeScale to 0, and Resume sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Click("RCPausePanel/BtnResume");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ResultsCountUpAddTaskCoinsAndMoodBonusAndSaveTheRun()
    {
        RunTo(300);
        SceneSectionManager.Instance.pPickCoin = 40;
        Mission(5, 500);
        // This finishes the 500 m mission, which pays 100 task coins, on top of the 40 coins
        // picked up.
        RunTo(300 + 500);
        Player.pCharacterLogic.pCannonTotalCount = 2;

        RCVictoryPanel results = Page<RCVictoryPanel>();
        results.Show();
        // Showing the results page hides the HUD.
        Assert.False(mHud.pIsShow);
        PlayerLoop.Run(0.5f, 0.1f);
        // Halfway through the count-up the distance shows a value between the start and the final
        // 800.
        Assert.InRange(int.Parse(results.transform.Find("Content/Board/Grid/Distance/Text").GetComponent<Text>().text), 300, 700);
        PlayerLoop.Run(6f, 0.1f);

        Assert.Equal("800", results.transform.Find("Content/Board/Grid/Distance/Text").GetComponent<Text>().text);
        Assert.Equal("+10%", results.transform.Find("MoodTip/StatueBuffer/Text").GetComponent<Text>().text);
        // The mood bonus is +10%, which agrees with these numbers: 40 picked coins plus 100 task
        // coins is 140, and 140 × 1.1 = 154, so the results show 154 and the save holds 154 under
        // 20004.
        Assert.Equal("154", results.transform.Find("Content/Board/Grid/Coin/Text").GetComponent<Text>().text);
        RCPlayerData saved = new RCPlayerData();
        saved.Load();
        Assert.Equal(154, saved.GetPropNum(20004));
        Assert.Equal(800, saved.pBestDistance);
        Assert.Equal(1, saved.pGameCount);
        Assert.Equal(800, saved.GetAchieveBase(5).pAchieveProcess);
        // pCannonTotalCount ends up as the progress of achievement 12, and the run distance as the
        // progress of achievement 5.
        Assert.Equal(2, saved.GetAchieveBase(12).pAchieveProcess);
        Assert.Contains(new KeyValuePair<int, int>(5, 1), Get<List<KeyValuePair<int, int>>>(MonoSingleton<ActivityOnlineCtl>.Instance, "mTempList"));
        Assert.True(Page<RCGiftPanel>().pIsShow);
        Assert.True(results.transform.Find("Content/BtnRestart").gameObject.activeSelf);
        Assert.Equal(1, saved.pExtraGift);
    }

    [Fact]
    public void ResultsAddTaskDiamondsWithTheirMoodBonusWhenThereAreNoTaskCoins()
    {
        // The award-index test below shows that a 2000 m mission pays 5 diamonds and no coins.
        // With the bonus applied the results show 6, and 6 is saved under 20005.
        Mission(5, 2000);
        RunTo(2000);
        Assert.Equal(0, mHud.pTaskCoin);
        Page<RCVictoryPanel>().Show();
        PlayerLoop.Run(7f, 0.1f);

        Assert.Equal("6", GameObject.Find("RCVictoryPanel/Content/Board/Grid/Diamond/Text").GetComponent<Text>().text);
        RCPlayerData saved = new RCPlayerData();
        saved.Load();
        Assert.Equal(6, saved.GetPropNum(20005));
    }

    [Fact]
    public void CountedMissionsResetAtTheirStartAndFinishAtTheirTarget()
    {
        SceneSectionManager.Instance.pPickCoin = 30;
        // A coin mission counts from the coin total when it starts. Started at 30, it shows 129 -
        // 30 = 99, and at 130 it reaches 100, pays 50 coins and finishes.
        TaskCalData coins = Mission(1, 100);
        SceneSectionManager.Instance.pPickCoin = 129;
        PlayerLoop.Step(0.02f);
        Assert.Equal(99, coins.TaskCurData);
        Assert.Equal("99", Text("MissionProcess/Slider/Fill Area/Fill/Tag/Text"));
        SceneSectionManager.Instance.pPickCoin = 130;
        PlayerLoop.Step(0.02f);
        Assert.Equal(50, mHud.pTaskCoin);
        Assert.False(TaskCalManager.Instance.pIsTasking);
        // About 2 s after a mission finishes, the HUD starts the next one by itself.
        PlayerLoop.Run(2f, 0.1f);
        Assert.True(TaskCalManager.Instance.pIsTasking);

        SEHCharacterLogic logic = Player.pCharacterLogic;
        logic.pParaglidingCount = 7;
        // Starting a mission of type 4, 9 or 10 resets its counter on the character logic. The old
        // value (7 here) is therefore ignored, and only counts made after the start are counted.
        TaskCalData glide = Mission(4, 3);
        Assert.Equal(0, logic.pParaglidingCount);
        logic.pIsParagliding = true;
        logic.pParaglidingCount = 2;
        PlayerLoop.Step(0.02f);
        Assert.Equal(2, glide.TaskCurData);
        Assert.Equal(1, mHud.pTaskCount);
        logic.pParaglidingCount = 3;
        PlayerLoop.Step(0.02f);
        Assert.Equal(2, mHud.pTaskCount);
        // Finishing the glide mission adds 80 coins, so the total goes from 50 to 130.
        Assert.Equal(130, mHud.pTaskCoin);

        logic.pBigBollCount = 5;
        Mission(9, 4);
        Assert.Equal(0, logic.pBigBollCount);
        logic.pIsBigBoll = true;
        logic.pBigBollCount = 4;
        PlayerLoop.Step(0.02f);
        Assert.Equal(3, mHud.pTaskDiamond);

        logic.pCannonCount = 9;
        Mission(10, 2);
        Assert.Equal(0, logic.pCannonCount);
        logic.pIsCannon = true;
        logic.pCannonCount = 2;
        PlayerLoop.Step(0.02f);
        Assert.Equal(4, mHud.pTaskCount);
        // Finishing the cannon mission adds 70 coins, so the total goes from 130 to 200.
        Assert.Equal(200, mHud.pTaskCoin);
    }

    [Fact]
    public void AwardIndexComesFromTheTargetAndFallsBackToTheFirst()
    {
        Mission(5, 1000);
        RunTo(1000);
        // The award depends on the target. A 1000 m target pays 200 coins, while the 700 m target
        // pays the same 100 coins as the first tier, 500 m.
        Assert.Equal(200, mHud.pTaskCoin);
        Mission(5, 700);
        RunTo(1700);
        Assert.Equal(300, mHud.pTaskCoin);
        Mission(5, 2000);
        RunTo(3700);
        Assert.Equal(5, mHud.pTaskDiamond);
    }

    [Fact]
    public void SpaceShowsTheCoinsPickedThereAndKeepsTheDistanceMission()
    {
        SceneSectionManager.Instance.pPickCoin = 120;
        PlayerLoop.Step(0.02f);
        mHud.OnTaskHide();
        // OnTaskHide puts the mission manager into space mode. OnTaskRestore takes it out again
        // and shows the coins picked up meanwhile: 185 - 120 = 65.
        Assert.True(TaskCalManager.Instance.pIsInSpace);
        SceneSectionManager.Instance.pPickCoin = 185;
        PlayerLoop.Step(0.02f);
        mHud.OnTaskRestore();
        Assert.Equal("+65", Text("EffectUI/EUI_GameP_07/PropAward/Text"));
        Assert.False(TaskCalManager.Instance.pIsInSpace);

        RunTo(100);
        TaskCalData run = Mission(5, 500);
        RunTo(250);
        mHud.OnTaskHide();
        SceneSectionManager.Instance.pPickCoin = 200;
        // While in space, the coin total still updates on the HUD but the distance mission does
        // not advance. It stays at 250 - 100 = 150 even after the jump to 900 m.
        RunTo(900);
        Assert.Equal("200", Text("Bottom/Coin/Text"));
        mHud.OnTaskRestore();
        // Only 200 - 185 = 15 coins were picked up during this stay in space.
        Assert.Equal("+15", Text("EffectUI/EUI_GameP_07/PropAward/Text"));
        PlayerLoop.Step(0.02f);
        Assert.Equal(150, run.TaskCurData);
        // After restore the mission counts from 900 m again, so it reaches 150 + 350 = 500 at 1250
        // m.
        RunTo(1250);
        Assert.Equal(1, mHud.pTaskCount);
    }

    [Fact]
    public void BoostStartSpendsFiveDiamondsOrShowsTheTip()
    {
        // With no diamonds, the boost button shows the tip page and the rocket is not started.
        Click("RCGamePanel/BtnSuperStart");
        Assert.True(Page<RCTipPanel>().pIsShow);
        Assert.Equal(SEHCharacterLogic.RocketStatue.None, Player.pCharacterLogic.pRocketStatue);

        RCPlayerData.Instance.AddAll(20005, 7);
        Click("RCGamePanel/BtnSuperStart");
        // A boost start spends 5 diamonds (7 - 5 = 2), starts the rocket and hides the button.
        Assert.Equal(2, RCPlayerData.Instance.GetPropNum(20005));
        Assert.Equal(SEHCharacterLogic.RocketStatue.Fly, Player.pCharacterLogic.pRocketStatue);
        Assert.False(mHud.transform.Find("BtnSuperStart").gameObject.activeSelf);
        Click("RCGamePanel/Bottom/BtnPause");
        // The pause button does nothing while the rocket is flying, and works again once the
        // flight has ended, within 3 s.
        Assert.False(Page<RCPausePanel>().pIsShow);
        PlayerLoop.Run(3f, 0.1f);
        Assert.Equal(SEHCharacterLogic.RocketStatue.None, Player.pCharacterLogic.pRocketStatue);
        Click("RCGamePanel/Bottom/BtnPause");
        Assert.True(Page<RCPausePanel>().pIsShow);
    }

    [Fact]
    public void MoreAwardAddsHalfTheCoinsAndTheDiamondsOnceAndHappyLastsThreeRuns()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        // A Happy mood gives +50% and lasts for three finished runs. The third results page sets
        // the mood back to Normal.
        pd.SetSLGBase(new SLGBase(1101, ESLGMood.Happy, 0));
        for (int run = 1; run <= 3; run++)
        {
            if (run > 1)
            {
                Click("RCGiftPanel/Content/Gift/BtnClose");
                // Closing the gift page puts the player back at z = 0. Restart shows the HUD again
                // and clears the space flag, which was set by hand just before.
                Assert.Equal(0f, Player.transform.position.z);
                TaskCalManager.Instance.pIsInSpace = true;
                Click("RCVictoryPanel/Content/BtnRestart");
                Assert.True(mHud.pIsShow);
                Assert.False(TaskCalManager.Instance.pIsInSpace);
                Assert.Equal("0", Text("Bottom/Distance/Text"));
            }
            SceneSectionManager.Instance.pPickCoin = 10;
            PlayerLoop.Step(0.02f);
            Page<RCVictoryPanel>().Show();
            PlayerLoop.Run(5f, 0.1f);
            Assert.Equal(run < 3 ? ESLGMood.Happy : ESLGMood.Normal, pd.GetSLGBase(1101).pMood);
        }
        Assert.Equal("+50%", GameObject.Find("RCVictoryPanel/MoodTip/StatueBuffer/Text").GetComponent<Text>().text);
        // Each run picks up 10 coins, and 10 × 1.5 = 15 per run, so three runs give 45.
        Assert.Equal(45, pd.GetPropNum(20004));

        Click("RCVictoryPanel/Content/BtnMoreAward");
        // More Award adds half of the last run's 15 coins, rounded down to 7, so the total becomes
        // 52 and the board shows 15 + 7 = 22. The button is then removed, so it can only be used
        // once.
        Assert.Equal(52, pd.GetPropNum(20004));
        Assert.Equal("22", GameObject.Find("RCVictoryPanel/Content/Board/Grid/Coin/Text").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("RCVictoryPanel/Content/BtnMoreAward"));
    }
}
