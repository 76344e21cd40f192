/// <summary>
/// A scene's unlock row: the count the player must reach.
/// </summary>
public class RCUnlockSceneData
{
    public int id;
    public int target;
}
