/// <summary>
/// A pet row: searchId is the pet's shop item.
/// </summary>
public class RCRoleInfoData
{
    public int id;
    public int searchId;
}
