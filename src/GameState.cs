using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One state of the game (a scene and its pages). JumpGS makes it the current state; the scene
/// manager then runs its loading steps. Pages are made once from their views and kept.
/// </summary>
public abstract class GameState
{
    public enum EGameState
    {
        GSTest
    }

    public const string SCENE_TAG = "SceneName";

    private const string PAGEPATH = "UI/{0}";

    protected EGameState mGameState;

    private Dictionary<Type, UIBoxBase> mPages = new Dictionary<Type, UIBoxBase>();

    /// <summary>
    /// Leaves the current state and makes this one current.
    /// </summary>
    public virtual void JumpGS()
    {
        GameState last = GameStateManager.Instance.pCurrentGS;
        if (last != null && last != this)
        {
            last.OnGameStateGoingUnload();
            last.OnGameStateDestroy();
        }
        GameStateManager.Instance.pCurrentGS = this;
    }

    /// <summary>
    /// The loading steps, run as a coroutine once the scene is loaded.
    /// </summary>
    public IEnumerator LoadingSteps(int levelId)
    {
        OnGameStateWasLoaded(levelId);
        IEnumerator preloading = OnPreloadingRes();
        while (preloading.MoveNext())
        {
            yield return preloading.Current;
        }
        OnFinishLoadingScene();
    }

    protected virtual void OnGameStateWasLoaded(int levelId)
    {
    }

    protected virtual IEnumerator OnPreloadingRes()
    {
        yield break;
    }

    protected virtual IEnumerator OnPreloadingResAgain()
    {
        yield break;
    }

    protected virtual void OnFinishLoadingScene()
    {
    }

    protected virtual void OnGameStateGoingUnload()
    {
    }

    /// <summary>
    /// Destroys the state's pages.
    /// </summary>
    protected virtual void OnGameStateDestroy()
    {
        foreach (UIBoxBase page in mPages.Values)
        {
            if (page != null)
            {
                UnityEngine.Object.Destroy(page.gameObject);
            }
        }
        mPages.Clear();
    }

    /// <summary>
    /// The page of type T, made hidden from its view under Resources/UI the first time and kept;
    /// it gets the params on every call. Null when the page has no view.
    /// </summary>
    public T CreateAndGetUIPage<T>(object param = null, object param2 = null) where T : UIBoxBase
    {
        UIBoxBase page;
        if (!mPages.TryGetValue(typeof(T), out page) || page == null)
        {
            GameObject view = Resources.Load<GameObject>(string.Format(PAGEPATH, typeof(T).Name));
            if (view == null)
            {
                Debug.LogError("没有这个界面 " + typeof(T).Name);
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(view) as GameObject;
            go.name = typeof(T).Name;
            go.SetActive(false);
            page = go.GetComponent<T>();
            if (page == null)
            {
                page = go.AddComponent<T>();
            }
            mPages[typeof(T)] = page;
            page.SetParam(param, param2);
            page.Create();
            return (T)page;
        }
        page.SetParam(param, param2);
        return (T)page;
    }
}
