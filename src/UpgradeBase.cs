/// <summary>
/// The level of one upgradable prop; the properties are saved in this order, the prop id first.
/// </summary>
public class UpgradeBase
{
    public int pPropId { get; set; }
    public int pLevel { get; set; }

    public UpgradeBase() { }
    public UpgradeBase(int propId, int level)
    {
        pPropId = propId;
        pLevel = level;
    }
}
