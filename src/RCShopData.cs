/// <summary>
/// A shop item row; its id is the searchId that other tables point at.
/// </summary>
public class RCShopData
{
    public int id;
}
