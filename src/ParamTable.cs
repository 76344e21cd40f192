using System.Collections.Generic;

/// <summary>
/// Named values handed to a scene load.
/// </summary>
public class ParamTable
{
    private Dictionary<string, string> mStrings = new Dictionary<string, string>();

    public void SetString(string key, string value)
    {
        mStrings[key] = value;
    }

    public string GetString(string key)
    {
        string value;
        return mStrings.TryGetValue(key, out value) ? value : string.Empty;
    }
}
