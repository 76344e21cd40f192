using UnityEngine;

/// <summary>
/// The camera of the flying scene.
/// </summary>
public class PlaneCamera : MonoBehaviour
{
    public static PlaneCamera Instance { get; set; }

    public void Init()
    {
    }
}
