using UnityEngine;

/// <summary>
/// Loads art from Resources.
/// </summary>
public static class ObjectLoader
{
    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
