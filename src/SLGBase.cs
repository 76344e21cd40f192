/// <summary>
/// A pet's mood record; the properties are saved in this order, the pet id first.
/// </summary>
public class SLGBase
{
    public int pRoleName { get; set; }
    public ESLGMood pMood { get; set; }
    public int pGameInHappy { get; set; }

    public SLGBase() { }
    public SLGBase(int roleName, ESLGMood mood, int gameInHappy)
    {
        pRoleName = roleName;
        pMood = mood;
        pGameInHappy = gameInHappy;
    }
}
