using System.Collections.Generic;

/// <summary>
/// Hands the run's missions to its listeners and records the finished ones.
/// </summary>
public class TaskCalManager : SingletonNoMono<TaskCalManager>
{
    private List<ITaskCalNoise> mListeners = new List<ITaskCalNoise>();
    private List<TaskCalData> mFinishList = new List<TaskCalData>();

    /// <summary>
    /// The run is in the space section.
    /// </summary>
    public bool pIsInSpace { get; set; }

    /// <summary>
    /// A mission is running.
    /// </summary>
    public bool pIsTasking { get; private set; }

    public void RegisterNotify(ITaskCalNoise listener)
    {
        if (!mListeners.Contains(listener))
        {
            mListeners.Add(listener);
        }
    }

    public void UnRegisterNotify(ITaskCalNoise listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Begins a mission.
    /// </summary>
    public void StartTask(TaskCalData taskData)
    {
        pIsTasking = true;
        foreach (ITaskCalNoise listener in mListeners.ToArray())
        {
            listener.OnTaskInitPoint(taskData);
        }
    }

    public void SetFinishInfo(TaskCalData taskData)
    {
        pIsTasking = false;
        mFinishList.Add(taskData);
    }
}
