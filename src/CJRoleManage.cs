using UnityEngine;

/// <summary>
/// The pet's house in the main scene: each part (House/Struct, House/Roof, House/Plant) holds the
/// model of the chosen item, and nothing when none is chosen. Models are art, so a part holds a blank
/// object named after it.
/// </summary>
public class CJRoleManage : MonoBehaviour
{
    public void RefreshHouse(EHousePart part, string resName)
    {
        Transform slot = transform.Find("House/" + part);
        for (int i = slot.childCount - 1; i >= 0; i--)
        {
            Destroy(slot.GetChild(i).gameObject);
        }
        if (!string.IsNullOrEmpty(resName))
        {
            new GameObject(resName).transform.SetParent(slot, false);
        }
    }
}
