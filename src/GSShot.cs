/*
 * Game state for the shooting scene: JumpGS loads "GameScreen" asynchronously, and OnPreloadingRes
 * sets up the second camera prefab, a hidden sky box and a ShotSectionManager while reporting
 * progress, with no player object. The remaining overrides pass through to GameState.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
/// <summary>
/// 射击场景
/// </summary>
public class GSShot : GameState {

    private static List<Type> typeList = new List<Type>();

    public GSShot()
    {
        mGameState = GameState.EGameState.GSTest;
    }

    private const string SCENE_NAME = "GameScreen";
    public override void JumpGS()
    {
        base.JumpGS();

        ParamTable param = new ParamTable();
        // The scene name goes to the loader under the base class's SCENE_TAG key.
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

        // ShotCamera.Instance is assigned before its Init and before the section manager is
        // created and initialised.
        GameObject cameraObj = GameObject.Instantiate(Resources.Load("Local/Camera/Camera02")) as GameObject;
        ShotCamera.Instance = cameraObj.GetComponent<ShotCamera>();
        ShotCamera.Instance.Init();


        GameObject skyBox = GameObject.Instantiate(Resources.Load("Local/Sky/Sky01")) as GameObject;
        SkyBoxLogic.Instance = skyBox.GetComponent<SkyBoxLogic>();
        skyBox.SetActive(false);

        GameObject manager = new GameObject("ShotSectionManager");
        ShotSectionManager sceneManager = manager.AddComponent<ShotSectionManager>();
        sceneManager.Init();

        //加载进度
        GameSceneManager.Instance.SetTargetProcess(50);

        //加载进度
        GameSceneManager.Instance.SetTargetProcess(100);
        // Progress goes 20, 50 and 100, then a single 0.05-second wait ends the coroutine.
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
