/// <summary>
/// The main scene page with the pet and its house.
/// </summary>
public class RCMainScene : UIBoxBase
{
    public CJRoleManage pRoleManager { get; private set; }

    protected override void OnCreate()
    {
        pRoleManager = GetComponent<CJRoleManage>();
    }

    /// <summary>
    /// Builds the current pet's house from its saved struct, roof and plant.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        RCPlayerData pd = RCPlayerData.Instance;
        RoleHouseBase rhBase = pd.GetRoleHouseBase(pd.pInGameModelName);
        pRoleManager.RefreshHouse(EHousePart.Struct, rhBase.pStructPrefabName);
        pRoleManager.RefreshHouse(EHousePart.Roof, rhBase.pRoofPrefabName);
        pRoleManager.RefreshHouse(EHousePart.Plant, rhBase.pPlantPrefabName);
    }
}
