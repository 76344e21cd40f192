/// <summary>
/// The parts a pet's house is built from; the properties are saved in this order, the pet id first.
/// </summary>
public class RoleHouseBase
{
    public string pRoldId { get; set; }
    public string pStructPrefabName { get; set; }
    public string pRoofPrefabName { get; set; }
    public string pPlantPrefabName { get; set; }

    public RoleHouseBase() { }
}
