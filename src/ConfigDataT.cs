using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A config table: the rows of Resources/Config/&lt;T&gt; keyed by id, read on first use.
/// </summary>
public class ConfigDataT<T>
{
    public static Dictionary<int, T> dataMap = LoadDataMap();

    private static Dictionary<int, T> LoadDataMap()
    {
        TextAsset textAsset = Resources.Load<TextAsset>("Config/" + typeof(T).Name);
        if (textAsset == null)
        {
            Debug.LogError("没有这个配置表 " + typeof(T).Name);
            return new Dictionary<int, T>();
        }
        return JsonConvert.DeserializeObject<Dictionary<int, T>>(textAsset.text);
    }
}
