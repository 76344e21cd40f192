using UnityEngine;

/// <summary>
/// The player of the flying scene.
/// </summary>
public class PlanePlayer : MonoBehaviour
{
    public static PlanePlayer Instance { get; set; }

    public void Init()
    {
    }
}
