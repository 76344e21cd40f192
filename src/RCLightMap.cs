/*
 * Holds a light-map dictionary and a scene part name, with an empty overridable Init and a helper
 * that parses text into a Vector4.
 */
using System.Collections.Generic;
using UnityEngine;

public class RCLightMap : MonoBehaviour
{
	private const string PartName = "TTM_kc_Scenes_1";
    private Dictionary<string, SEHLightMapParent> m_dicLightMapData;

	public virtual void Init()
    {
    }

    /// <summary>
    /// Splits on '|' and parses the first four parts as x, y, z and w; for example "1|2|3|4" gives
    /// (1, 2, 3, 4).
    /// </summary>
    private Vector4 StringToVector4(string _pos)
    {
        string[] str = _pos.Split('|');
        Vector4 v = new Vector4(
            float.Parse(str[0]),
            float.Parse(str[1]),
            float.Parse(str[2]),
            float.Parse(str[3]));

        return v;
    }
}
