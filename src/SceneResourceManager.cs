/*
 * Keeps a pool of inactive GameObjects keyed by name under one persistent manager object, loading
 * prefabs from Resources only when no pooled copy is left. GetScene and GetSceneWithoutLoad pop a
 * pooled copy or create one, then activate it. Recycle parks an object under the manager and
 * pushes it back. The preload methods warm the pool by loading each configured prop and effect
 * prefab once and recycling it immediately.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class SceneResourceManager : MonoBehaviour
{
    private const string SCENEPATH = "Prefabs/GameScene/Scene/{0}";
    /// <summary>
    /// Keys end in "(Clone)" because Instantiate names copies that way and Recycle keys by the
    /// object's current name; a renamed object lands in its own stack.
    /// </summary>
    private Dictionary<string, Stack<GameObject>> mRecycleDic = new Dictionary<string, Stack<GameObject>>();
    private SceneResourceManager() { }
    private static object mLock = new object();
    private static SceneResourceManager mInstance = null;

    /// <summary>
    /// Created lazily on first access, on a new GameObject kept across scene loads; the lock guards
    /// only this creation.
    /// </summary>
    public static SceneResourceManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    GameObject manager = new GameObject("SceneResourceManager");
                    mInstance = manager.AddComponent<SceneResourceManager>();
                    DontDestroyOnLoad(mInstance);
                }
                return mInstance;
            }
        }

    }

    public void PreLoadObj()
    {
        foreach (KeyValuePair<int, RCSLGPropData> kvp in ConfigDataT<RCSLGPropData>.dataMap)
        {
            // Every property of each prop row except "id" is read by reflection, and its value's
            // string is used as a prefab name under the Develop folder. Null values are skipped,
            // and a name with no prefab yields null and is not pooled.
            PropertyInfo[] properties = kvp.Value.GetType().GetProperties();
            foreach (PropertyInfo pro in properties)
            {
                if (pro.Name=="id") continue;
                object value = pro.GetValue(kvp.Value, null);
                if (value == null) continue;
                GameObject propObj = GetScene(value.ToString(), "Prefabs/GameScene/Develop/{0}");
                if (propObj != null)
                {
                    Recycle(propObj);
                }
            }
        }
    }

    public void PreLoadEffect()
    {
        foreach (KeyValuePair<int, RCSLGEffectData> kvp in ConfigDataT<RCSLGEffectData>.dataMap)
        {
            foreach (string str in ConfigDataT<RCSLGEffectData>.dataMap[kvp.Key].effect)
            {
                GameObject effectObj = GetScene(str, "Prefabs/Effects/{0}");
                if (effectObj != null)
                {
                    Recycle(effectObj);
                }
            }
        }
    }

    /// <summary>
    /// The path is a format string whose {0} takes objName; for example, "Tree" loads
    /// "Prefabs/GameScene/Scene/Tree" and pools under "Tree(Clone)". Returns null when the pool is
    /// empty and Resources.Load finds nothing.
    /// </summary>
    public GameObject GetScene(string objName, string path = SCENEPATH)
    {
        string tempName = objName + "(Clone)";
        GameObject mResult = null;
        if (mRecycleDic.ContainsKey(tempName) && mRecycleDic[tempName].Count >= 1)
        {
            mResult = mRecycleDic[tempName].Pop();
        }
        else
        {
            Object objTemp = Resources.Load(string.Format(path, objName));
            if (objTemp != null)
            {
                mResult = Instantiate(objTemp) as GameObject;
            }
        }
        if (mResult != null)
        {
            mResult.SetActive(true);
        }
        return mResult;
    }
    public GameObject GetSceneWithoutLoad(string objName)
    {
        string tempName = objName + "(Clone)";
        GameObject mResult = null;
        if (mRecycleDic.ContainsKey(tempName) && mRecycleDic[tempName].Count >= 1)
        {
            mResult = mRecycleDic[tempName].Pop();
        }
        else
        {
            // With no pooled copy, an empty GameObject is made under the same "(Clone)" name, so
            // Recycle files it with the loaded ones.
            mResult = new GameObject(tempName);
        }
        if (mResult != null)
        {
            mResult.SetActive(true);
        }
        return mResult;
    }


    public void Recycle(GameObject go)
    {
        string tempName = go.name;
        // Pooled objects become children of the manager with a reset local transform and are
        // deactivated, so a reused object comes back at identity until the caller moves it.
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);
        if (!mRecycleDic.ContainsKey(tempName))
        {
            Stack<GameObject> tempStack = new Stack<GameObject>();
            tempStack.Push(go);
            mRecycleDic.Add(tempName, tempStack);
        }
        else
        {
            mRecycleDic[tempName].Push(go);
        }
    }

    public void Release()
    {
        foreach (KeyValuePair<string, Stack<GameObject>> kvp in mRecycleDic)
        {
            kvp.Value.Clear();
        }
        mRecycleDic.Clear();
        // Destroying the manager's GameObject also destroys the pooled objects that Recycle
        // parented to it.
        Destroy(gameObject);
    }
}
