using System.Collections.Generic;

/// <summary>
/// An achievement row: per rank, the progress target and the reward ("propId:count").
/// </summary>
public class RCAchieveData
{
    public int id;
    public List<int> target;
    public List<string> getItem;
}
