using UnityEngine;

/// <summary>
/// The sky shared by both scenes; it starts hidden.
/// </summary>
public class SkyBoxLogic : MonoBehaviour
{
    public static SkyBoxLogic Instance { get; set; }

    public void Init()
    {
    }
}
