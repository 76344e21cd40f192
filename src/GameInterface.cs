using UnityEngine;

/// <summary>
/// The game's start and its always-present object: it loads the save, enters the first game state,
/// runs coroutines for classes that are not MonoBehaviours, and saves when the game quits.
/// </summary>
public class GameInterface : MonoBehaviour
{
    public static GameInterface Instance { get; private set; }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        RCPlayerData.Instance.Load();
        new GSPlane().JumpGS();
    }

    void OnApplicationQuit()
    {
        RCPlayerData.Instance.Save();
    }
}
