using UnityEngine;

/// <summary>
/// A component with one instance, made on its own GameObject on first use and kept through scene
/// loads.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                DontDestroyOnLoad(mInstance.gameObject);
            }
            return mInstance;
        }
    }
}
