/*
 * Covers the guide flow run by RCGuideManager and the house shop panel, after starting
 * GameInterface for one frame. Tests call guide methods or open panels, then check which child of
 * the guide panel's Section is active, whether the game is paused and which panels are shown.
 * Saved flags are checked by loading a separate RCPlayerData from disk.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuideHouseTests : EngineTest
{
    public GuideHouseTests()
    {
        new GameObject("Start").AddComponent<GameInterface>();
        PlayerLoop.Step(0.02f);
    }

    private static RCGuideManager Guide { get { return SingletonNoMono<RCGuideManager>.Instance; } }
    private static T Page<T>() where T : UIBoxBase { return GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<T>(); }

    private static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        PlayerLoop.Step(0.02f);
    }

    private static string ShownSection()
    {
        // Joins the names of the active Section children: "TaskTarget" when only that one is on, a
        // comma list when several are, and an empty string when none are.
        return string.Join(",", Page<RCGuidePanel>().transform.Find("Section").Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    [Fact]
    public void GuideShowsEachStepPausesAndFinishesTheTaskGuideFromItsButtons()
    {
        // Step 1 shows Right and pauses; step 2 switches to Left without closing the panel.
        Guide.DisPlayGuidePanel(1);
        Assert.Equal("Right", ShownSection());
        Assert.Equal(0f, Time.timeScale);
        Guide.DisPlayGuidePanel(2);
        Assert.Equal("Left", ShownSection());
        Assert.Equal(EGuideType.Left, Guide.pCurGuideType);

        // Unpauses first, then runs 0.3 s in 0.05 s steps before the task guide's TaskTarget
        // section is checked.
        TimeManager.Instance.GameResumeSpecial();
        Guide.DisplayTaskGuide();
        PlayerLoop.Run(0.3f, 0.05f);
        Assert.Equal("TaskTarget", ShownSection());
        Click("RCGuidePanel/Section/TaskTarget/BtnTarget");
        Assert.Equal("TaskProcess", ShownSection());
        Click("RCGuidePanel/Section/TaskProcess/BtnProcess");
        Assert.False(Page<RCGuidePanel>().pIsShow);
        Assert.Equal(1f, Time.timeScale);

        Guide.DisplayTaskFinish();
        Assert.Equal("TaskAward", ShownSection());
        Click("RCGuidePanel/Section/TaskAward/BtnAward");
        // A separately loaded RCPlayerData shows the flag was saved to disk, not only set in
        // memory.
        RCPlayerData saved = new RCPlayerData();
        saved.Load();
        Assert.True(saved.pIsFinishTaskGuide);
        // After the task guide is finished, DisplayTaskFinish no longer shows the panel.
        Guide.DisplayTaskFinish();
        Assert.False(Page<RCGuidePanel>().pIsShow);
    }

    [Fact]
    public void SideGuideStopsOnceFinishedOrPastStepTwo()
    {
        // The side guide is refused when step 2 is marked finished, and also when the whole guide
        // is finished; no pause is left behind.
        Guide.SetFinishGuideStep(2);
        Guide.DisPlayGuidePanel(1);
        Assert.False(Page<RCGuidePanel>().pIsShow);

        Guide.SetFinishGuideStep(1);
        Guide.SetFinishGuide();
        Guide.DisPlayGuidePanel(1);
        Assert.False(Page<RCGuidePanel>().pIsShow);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FirstGuideGiftIsOfferedOnceAndTheFlagIsSavedEitherWay()
    {
        RCGuidePanel panel = Page<RCGuidePanel>();
        panel.Show();
        // With DropC_Function off, the first MainStart offers no gift but still saves
        // pIsFirstGuideGift as true.
        panel.MainStart();
        PlayerLoop.Run(0.5f, 0.05f);
        Assert.Equal("Main", ShownSection());
        Assert.False(Page<RCGiftPanel>().pIsShow);
        RCPlayerData saved = new RCPlayerData();
        saved.Load();
        Assert.True(saved.pIsFirstGuideGift);

        // Turning the switch on does not bring the gift while the flag is already set.
        SingletonNoMono<SystemCaller>.Instance.SetSwitch("DropC_Function", 1);
        panel.MainStart();
        PlayerLoop.Run(0.5f, 0.05f);
        Assert.False(Page<RCGiftPanel>().pIsShow);

        // Only with the flag cleared and the switch on is the gift shown; closing it opens the
        // sign panel.
        RCPlayerData.Instance.pIsFirstGuideGift = false;
        panel.Show();
        panel.MainStart();
        PlayerLoop.Run(0.5f, 0.05f);
        Assert.True(Page<RCGiftPanel>().pIsShow);
        Click("RCGiftPanel/Content/Gift/BtnClose");
        Assert.True(Page<RCSignPanel>().pIsShow);
    }

    [Fact]
    public void SlideGuideGiftIsOfferedOnlyWhenSwitchedOn()
    {
        // SlideGuideFinsih offers a gift only once DropE_Function is on, and the offered pack is
        // 203, recognised by its special art sprite; two seconds of loop run before each check.
        Guide.SlideGuideFinsih();
        PlayerLoop.Run(2f, 0.1f);
        Assert.False(Page<RCGiftPanel>().pIsShow);

        SingletonNoMono<SystemCaller>.Instance.SetSwitch("DropE_Function", 1);
        Guide.SlideGuideFinsih();
        PlayerLoop.Run(2f, 0.1f);
        Assert.True(Page<RCGiftPanel>().pIsShow);
        Assert.EndsWith("bg_203", Page<RCGiftPanel>().transform.Find("Content/SpecialArt").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HouseShopBuysSelectsAndSavesTheCurrentPetsParts()
    {
        RCPlayerData pd = RCPlayerData.Instance;
        // Makes pet 2101 current and gives 150 of prop 20004: item12 then costs 100 (150 to 50),
        // while item13 is refused with a tip and no charge.
        pd.AddAll(2101, 1);
        pd.pInGameModelName = 2101;
        pd.AddAll(20004, 150);
        RCHousePanel house = Page<RCHousePanel>();
        house.Show();
        Transform content = house.transform.Find("House/ScrollStruct/Content");
        // Only three of the structure list's four rows are active; the structure list opens first
        // and the roof list is hidden.
        Assert.Equal(new[] { "item11", "item12", "item13" }, content.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.True(house.transform.Find("House/ScrollStruct").gameObject.activeSelf);
        Assert.False(house.transform.Find("House/ScrollRoof").gameObject.activeSelf);

        Click("RCHousePanel/House/ScrollStruct/Content/item13/BtnBuy");
        Assert.True(Page<RCTipPanel>().pIsShow);
        Assert.False(pd.GetRoleHouseShopUnLock(2101, 13));
        Assert.Equal(150, pd.GetPropNum(20004));

        Click("RCHousePanel/House/ScrollStruct/Content/item12/BtnBuy");
        Assert.Equal(50, pd.GetPropNum(20004));
        Assert.True(content.Find("item12/BtnSelect").gameObject.activeSelf);
        Click("RCHousePanel/House/ScrollStruct/Content/item12/BtnSelect");
        // The later selection wins: item12 goes back to the xz sprite, and the main scene's
        // structure is rebuilt from struct_a_2101.
        Click("RCHousePanel/House/ScrollStruct/Content/item11/BtnSelect");
        Assert.EndsWith("/xz", content.Find("item12/BtnSelect").GetComponent<Image>().sprite.name);
        Assert.Equal("struct_a_2101", Page<RCMainScene>().transform.Find("House/Struct").GetChild(0).name);
        Click("RCHousePanel/House/BtnRoof");
        Click("RCHousePanel/House/ScrollRoof/Content/item21/BtnSelect");

        // Closing saves the unlock and both chosen prefab names, then shows the main panel.
        Click("RCHousePanel/BtnClose");
        RCPlayerData saved = new RCPlayerData();
        saved.Load();
        Assert.True(saved.GetRoleHouseShopUnLock(2101, 12));
        RoleHouseBase rh = saved.GetRoleHouseBase(2101);
        Assert.Equal("struct_a_2101", rh.pStructPrefabName);
        Assert.Equal("roof_a_2101", rh.pRoofPrefabName);
        Assert.True(Page<RCMainPanel>().pIsShow);

        // Reopening adds no rows: still four children, three of them active, with item11 showing
        // yxz.
        house.Show();
        Assert.Equal(3, content.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        Assert.Equal(4, content.childCount);
        Assert.EndsWith("/yxz", content.Find("item11/BtnSelect").GetComponent<Image>().sprite.name);

        // After JumpGS, the main scene is built from the saved choices, with the structure, the
        // roof and no plant.
        new GSPlane().JumpGS();
        RCMainScene scene = Page<RCMainScene>();
        scene.Show();
        Assert.Equal("struct_a_2101", scene.transform.Find("House/Struct").GetChild(0).name);
        Assert.Equal("roof_a_2101", scene.transform.Find("House/Roof").GetChild(0).name);
        Assert.Equal(0, scene.transform.Find("House/Plant").childCount);
    }
}
