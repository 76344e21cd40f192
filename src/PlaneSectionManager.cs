using UnityEngine;

/// <summary>
/// Builds the road sections of the flying scene.
/// </summary>
public class PlaneSectionManager : MonoBehaviour
{
    public static PlaneSectionManager Instance { get; set; }

    public void Init()
    {
    }
}
