/// <summary>
/// The road sections of a run and what the player met on them: coins picked, side impacts,
/// trampolines and sprints.
/// </summary>
public class SceneSectionManager : SingletonNoMono<SceneSectionManager>
{
    public int pPickCoin { get; set; }
    public int pSideImpact { get; set; }
    public int pTrampoline { get; set; }
    public int pSprint { get; set; }

    /// <summary>
    /// Gets the sections ready for the next run.
    /// </summary>
    public void Reload()
    {
        pPickCoin = 0;
        pSideImpact = 0;
        pTrampoline = 0;
        pSprint = 0;
    }
}
