using UnityEngine;

/// <summary>
/// Marks a placed scene object; BaseData is the value stored with it in the TT table.
/// </summary>
public class BaseBase : MonoBehaviour
{
    public int BaseData;
}
