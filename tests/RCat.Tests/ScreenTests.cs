/*
 * Tests for the screen framework and game-state loading. They check that the start object loads
 * the save and the flying scene, that switching to the shooting state replaces that scene's
 * objects, and how UIBoxBase pages are created, bound and given extra elements. The constructor
 * writes a text prefab for TestBox into Resources/UI, so that CreateAndGetUIPage<TestBox> has
 * something to instantiate. The last test shows that pausing holds scaled-time waits while number
 * counters keep running.
 */
using System.Collections;
using System.IO;
using UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : EngineTest
{
    /// <summary>A page that records what the framework calls on it.</summary>
    public class TestBox : UIBoxBase
    {
        /// <summary>
        /// Counts how many times OnCreate has run, so a test can prove the page is only built once.
        /// </summary>
        public int mCreated;
        public GameObject mClicked;
        public UIButton mButton;

        protected override void OnCreate()
        {
            mCreated++;
            mButton = GetElement<UIButton>("Bottom/Btn");
            // The button is bound here, once, so a click on Bottom/Btn reaches OnButtonClick with
            // the button's GameObject.
            mButton.OnBindEventClick(OnButtonClick);
        }

        protected override void OnButtonClick(GameObject go)
        {
            mClicked = go;
        }

        public UIText Add(string name)
        {
            // Copies the Item child of the prefab under the page with a new name. The copy keeps
            // the original's text.
            return AddElement<UIText>(transform.Find("Item").gameObject, name);
        }

        public void RemoveAdded()
        {
            // Removes the elements added through Add, which leaves only the two children defined
            // in the prefab.
            RemoveDynamicElements(true, DYNAMIC_GROUP);
        }
    }

    public ScreenTests()
    {
        // Each line of the text prefab gives a child path and its component: Bottom/Btn gets an
        // Image, and Item gets a Text.
        File.WriteAllText(Path.Combine(Application.dataPath, "Resources/UI/TestBox.prefab"), "TestBox\nBottom/Btn Image\nItem Text\n");
    }

    [Fact]
    public void GameStartLoadsTheSaveAndTheFlyingScene()
    {
        RCPlayerData.Instance.pBestDistance = 77;
        RCPlayerData.Instance.Save();
        RCPlayerData.Instance.pBestDistance = 0;
        new GameObject("Start").AddComponent<GameInterface>();

        // Starting the game both loads the save, which restores 77 after it was cleared in memory,
        // and logs the loading progress of GameScreen.
        string log = Logged(() => PlayerLoop.Step(0.02f));

        Assert.Equal(77, RCPlayerData.Instance.pBestDistance);
        Assert.IsType<GSPlane>(GameStateManager.Instance.pCurrentGS);
        Assert.Equal("GameScreen", Application.loadedLevelName);
        Assert.Contains("GameScreen 20%\nLoading GameScreen 50%\nLoading GameScreen 100%", log.Replace("\r", ""));
        Assert.Same(PlaneCamera.Instance.gameObject, GameObject.Find("Camera01(Clone)"));
        Assert.NotNull(PlanePlayer.Instance);
        Assert.False(SkyBoxLogic.Instance.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("PlaneSectionManager").GetComponent<PlaneSectionManager>());
    }

    [Fact]
    public void ShootingStateLoadsItsCameraSkyAndSections()
    {
        new GameObject("Start").AddComponent<GameInterface>();
        PlayerLoop.Step(0.02f);
        UipBlock block = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<UipBlock>();

        // Moving to GSShot destroys the open pages and the flying-state camera, player and
        // sections, while keeping Start and one sky object.
        new GSShot().JumpGS();
        PlayerLoop.Step(0.02f);

        Assert.True(block == null);
        Assert.Equal(100, GameSceneManager.Instance.pTargetProcess);
        Assert.NotNull(ShotCamera.Instance);
        Assert.False(SkyBoxLogic.Instance.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("ShotSectionManager").GetComponent<ShotSectionManager>());
        Assert.Null(GameObject.Find("Camera01(Clone)"));
        Assert.True(PlanePlayer.Instance == null);
        Assert.Null(GameObject.Find("PlaneSectionManager"));
        Assert.Single(PlayerLoop.Roots, go => go.name == "Sky01(Clone)");
        Assert.NotNull(GameObject.Find("Start"));
    }

    [Fact]
    public void PageIsMadeOnceAndBindsItsElements()
    {
        GSPlane state = new GSPlane();
        TestBox box = state.CreateAndGetUIPage<TestBox>("a");
        // A page is cached per type, so the second call ignores its different argument and
        // OnCreate has still run only once.
        Assert.Same(box, state.CreateAndGetUIPage<TestBox>("b"));
        Assert.Equal(1, box.mCreated);
        Assert.False(box.pIsShow);
        // There is no prefab for RCMissingPage, so no page is returned.
        Assert.Null(state.CreateAndGetUIPage<RCMissingPage>());

        Assert.Same(box.mButton, box.GetElement<UIButton>("Bottom/Btn"));
        // GetElement returns the same instance it bound in OnCreate, and an empty path returns the
        // page itself.
        Assert.Same(box, box.GetElement<TestBox>(""));
        Assert.Equal(1, box.mCreated);

        box.Show();
        GameObject.Find("TestBox/Bottom/Btn").GetComponent<Button>().onClick.Invoke();
        Assert.Same(box.mButton.gameObject, box.mClicked);
    }

    [Fact]
    public void AddedElementsAreCopiesThatRemoveAgain()
    {
        TestBox box = new GSPlane().CreateAndGetUIPage<TestBox>();
        box.transform.Find("Item").GetComponent<Text>().text = "origin";
        UIText one = box.Add("item1");
        box.Add("item2");

        Assert.Equal("item1", one.name);
        Assert.Same(box.transform, one.transform.parent);
        Assert.Equal("origin", one.GetText());
        Assert.Equal(4, box.transform.childCount);

        box.RemoveAdded();
        Assert.Equal(2, box.transform.childCount);
    }

    [Fact]
    public void PauseHoldsScaledWaitsWhileCountersRunOnUnscaledTime()
    {
        GameObject label = new GameObject("Label");
        label.AddComponent<Text>().text = "10";
        Waiter waiter = label.AddComponent<Waiter>();
        waiter.StartCoroutine(waiter.WaitThenMark());
        int finished = 0;
        // The counter goes from 10 to 110 over 1 s of unscaled time, so at 0.5 s it shows 60 even
        // though the game is paused.
        UITweenNumberCounter counter = UITweenNumberCounter.Begin(label, 1f, 110);
        counter.AddOnFinished(t => finished++);

        TimeManager.Instance.GamePause();
        PlayerLoop.Run(0.5f, 0.1f);
        Assert.Equal("60", label.GetComponent<Text>().text);
        PlayerLoop.Run(1f, 0.1f);
        Assert.Equal("110", label.GetComponent<Text>().text);
        Assert.Equal(1, finished);
        // The Waiter's 0.2 s wait uses scaled time, so it does not finish while paused.
        // GameResumeSpecial lets it finish within 0.3 s.
        Assert.False(waiter.mDone);

        TimeManager.Instance.GameResumeSpecial();
        PlayerLoop.Run(0.3f, 0.1f);
        Assert.True(waiter.mDone);
    }

    public class Waiter : MonoBehaviour
    {
        public bool mDone;
        public IEnumerator WaitThenMark()
        {
            yield return new WaitForSeconds(0.2f);
            mDone = true;
        }
    }

    public class RCMissingPage : UIBoxBase { }
}
