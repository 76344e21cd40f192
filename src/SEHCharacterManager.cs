using UnityEngine;

/// <summary>
/// Makes the current pet's runner from its model under Local/Role, and releases it after a run.
/// </summary>
public class SEHCharacterManager : SingletonNoMono<SEHCharacterManager>
{
    /// <summary>
    /// The suffix of the first pet's model name.
    /// </summary>
    public static string s_ModelName = string.Empty;

    private const string ROLEPATH = "Local/Role/{0}";

    private SEHCharacter mPlayer;

    public SEHCharacter pPlayer
    {
        get
        {
            if (mPlayer == null)
            {
                AdvanceResLoad();
            }
            return mPlayer;
        }
    }

    /// <summary>
    /// Loads the runner for the next run ahead of time.
    /// </summary>
    public void AdvanceResLoad()
    {
        int model = RCPlayerData.Instance.pInGameModelName;
        string name = model == 1101 ? model + s_ModelName : model.ToString();
        GameObject go = Object.Instantiate(Resources.Load(string.Format(ROLEPATH, name))) as GameObject;
        go.name = "Player";
        go.AddComponent<SEHCharacterLogic>();
        mPlayer = go.AddComponent<SEHCharacter>();
    }

    public void Release()
    {
        if (mPlayer != null)
        {
            Object.Destroy(mPlayer.gameObject);
        }
        mPlayer = null;
    }
}
