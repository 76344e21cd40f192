using UnityEngine;

/// <summary>
/// Pauses and resumes game time.
/// </summary>
public class TimeManager : SingletonNoMono<TimeManager>
{
    public void GamePause()
    {
        Time.timeScale = 0f;
    }

    public void GameResumeSpecial()
    {
        Time.timeScale = 1f;
    }
}
