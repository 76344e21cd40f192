using System.Collections.Generic;

/// <summary>
/// One part of a pet's house shop (row id: pet id then 11 struct, 12 roof, 13 plant). type maps the
/// item id (11-19 struct, 21-29 roof, 31-39 plant) to "resName*costPropId*cost".
/// </summary>
public class RCHouseData
{
    public int id;
    public Dictionary<int, string> type;
}
