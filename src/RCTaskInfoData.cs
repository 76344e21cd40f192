using System.Collections.Generic;

/// <summary>
/// A mission type row: filtTaskType maps a target to its award index in getAward ("propId:count");
/// content is the mission text with the target as {0}.
/// </summary>
public class RCTaskInfoData
{
    public int id;
    public Dictionary<int, int> filtTaskType;
    public List<string> getAward;
    public string iconImg;
    public string content;
}
