using UnityEngine;

/// <summary>
/// Loads the scene that the current game state asks for and runs the state's loading steps,
/// reporting the loading progress.
/// </summary>
public class GameSceneManager : MonoSingleton<GameSceneManager>
{
    public int pTargetProcess { get; private set; }

    public void LoadAsyncScene(ParamTable param)
    {
        pTargetProcess = 0;
        Application.LoadLevel(param.GetString(GameState.SCENE_TAG));
        StartCoroutine(GameStateManager.Instance.pCurrentGS.LoadingSteps(0));
    }

    public void SetTargetProcess(int process)
    {
        pTargetProcess = process;
        Debug.Log("Loading " + Application.loadedLevelName + " " + process + "%");
    }
}
