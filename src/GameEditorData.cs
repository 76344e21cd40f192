using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;

/// <summary>
/// Reads the editor tables from Resources and writes them back under Application.dataPath.
/// </summary>
public static class GameEditorData
{
    /// <summary>
    /// The table at a Resources path without extension, or null when there is none.
    /// </summary>
    public static JsonData LoadJsonBaseData(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null || string.IsNullOrEmpty(textAsset.text))
        {
            return null;
        }
        return JsonMapper.ToObject(textAsset.text);
    }

    /// <summary>
    /// Writes json to a path under Application.dataPath, e.g. "/Resources/Local/Data/MMData.txt".
    /// </summary>
    public static void SaveJsonBaseData(string json, string path)
    {
        string fullPath = Application.dataPath + path;
        Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
        File.WriteAllText(fullPath, json);
    }

    /// <summary>
    /// The largest key not above Max, or 0 when there is none.
    /// </summary>
    public static int GetMaxKey(List<int> keys, int Max = 99999)
    {
        int maxKey = 0;
        foreach (int key in keys)
        {
            if (key > maxKey && key <= Max)
            {
                maxKey = key;
            }
        }
        return maxKey;
    }
}
