using UnityEngine;

/// <summary>
/// The camera of the shooting scene.
/// </summary>
public class ShotCamera : MonoBehaviour
{
    public static ShotCamera Instance { get; set; }

    public void Init()
    {
    }
}
