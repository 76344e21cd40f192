using UnityEngine;

/// <summary>
/// Builds the sections of the shooting scene.
/// </summary>
public class ShotSectionManager : MonoBehaviour
{
    public static ShotSectionManager Instance { get; set; }

    public void Init()
    {
    }
}
