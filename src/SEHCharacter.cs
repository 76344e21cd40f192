using UnityEngine;

/// <summary>
/// The running pet: made ahead of its run, it stands still until the run begins (pIsRunning), then
/// runs forward along z until it dies. pChangeDistanceOffset is added to its position for the
/// distance shown.
/// </summary>
public class SEHCharacter : MonoBehaviour
{
    public float RunSpeed = 10f;

    public float pChangeDistanceOffset { get; set; }

    public bool pIsRunning { get; set; }

    public SEHCharacterLogic pCharacterLogic
    {
        get { return GetComponent<SEHCharacterLogic>(); }
    }

    void Update()
    {
        if (pIsRunning && !pCharacterLogic.IsPlayerDie())
        {
            transform.position = transform.position + new Vector3(0f, 0f, RunSpeed * Time.deltaTime);
        }
    }
}
