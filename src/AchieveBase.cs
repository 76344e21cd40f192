/// <summary>
/// Progress of one achievement; the properties are saved in this order, the type first.
/// pAwardStatue holds one ':'-joined flag per rank.
/// </summary>
public class AchieveBase
{
    public int pAchieveType { get; set; }
    public int pAchieveProcess { get; set; }
    public string pAwardStatue { get; set; }

    public AchieveBase() { }

    /// <summary>
    /// How many of the achievement's rank targets the progress has reached.
    /// </summary>
    public int GetCurRank()
    {
        int rank = 0;
        foreach (int target in ConfigDataT<RCAchieveData>.dataMap[pAchieveType].target)
        {
            if (pAchieveProcess >= target)
            {
                rank++;
            }
        }
        return rank;
    }
}
