/*
 * Game state for the plane scene: JumpGS starts an asynchronous load of the "GameScreen" scene,
 * and OnPreloadingRes builds the camera, player, hidden sky box and section manager while
 * reporting load progress. The remaining overrides only pass through to GameState.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
/// <summary>
/// 飞机场景
/// </summary>
public class GSPlane : GameState {

    private static List<Type> typeList = new List<Type>();

    public GSPlane()
    {
        mGameState = GameState.EGameState.GSTest;
    }

    private const string SCENE_NAME = "GameScreen";

    public override void JumpGS()
    {
        base.JumpGS();

        ParamTable param = new ParamTable();
        // The scene name goes to the loader in a parameter table under the base class's SCENE_TAG
        // key.
        param.SetString(SCENE_TAG, SCENE_NAME);
        GameSceneManager.Instance.LoadAsyncScene(param);

    }
    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
    }

    protected override IEnumerator OnPreloadingRes()
    {
        //加载进度
        GameSceneManager.Instance.SetTargetProcess(20);

        // Each prefab is loaded from Resources, and its component is stored in the singleton
        // Instance field before Init runs. The section manager is created last, after the camera,
        // player and sky box exist.
        GameObject cameraObj = GameObject.Instantiate(Resources.Load("Local/Camera/Camera01")) as GameObject;
        PlaneCamera.Instance = cameraObj.GetComponent<PlaneCamera>();
        PlaneCamera.Instance.Init();

        GameObject player = GameObject.Instantiate(Resources.Load("Local/Player/Player01")) as GameObject;
        PlanePlayer.Instance = player.GetComponent<PlanePlayer>();
        PlanePlayer.Instance.Init();

        GameObject skyBox = GameObject.Instantiate(Resources.Load("Local/Sky/Sky01")) as GameObject;
        SkyBoxLogic.Instance = skyBox.GetComponent<SkyBoxLogic>();
        skyBox.SetActive(false);

        GameObject manager = new GameObject("PlaneSectionManager");
        PlaneSectionManager sceneManager = manager.AddComponent<PlaneSectionManager>();
        sceneManager.Init();

        //加载进度
        GameSceneManager.Instance.SetTargetProcess(50);

        //加载进度
        GameSceneManager.Instance.SetTargetProcess(100);
        // Progress goes to 50 and then straight to 100 with no work between; the coroutine then
        // yields once for 0.05 seconds and ends.
        yield return new WaitForSeconds(0.05f);
    }
    protected override IEnumerator OnPreloadingResAgain()
    {
        
        return base.OnPreloadingResAgain();
    }
    protected override void OnFinishLoadingScene()
    {
        
  
        base.OnFinishLoadingScene();
        
    }
    /// <summary>
    /// 开始释放资源
    /// </summary>
    protected override void OnGameStateGoingUnload()
    {
        
        base.OnGameStateGoingUnload();
        
    }
    protected override void OnGameStateDestroy()
    {

        base.OnGameStateDestroy();
        
    }
}
