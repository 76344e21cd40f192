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
}
