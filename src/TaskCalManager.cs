using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The run's missions: begins one drawn from RCTaskInfoData when a run begins and the next after
/// each finish, hands them to its listeners, counts coin missions and records the finished ones.
/// </summary>
public class TaskCalManager : SingletonNoMono<TaskCalManager>
{
    /// <summary>
    /// The seconds between a finish and the next mission, so that the finish is shown first.
    /// </summary>
    private const float NEXT_TASK_DELAY = 2f;

    private List<ITaskCalNoise> mListeners = new List<ITaskCalNoise>();
    private List<TaskCalData> mFinishList = new List<TaskCalData>();
    private TaskCalData mCoinTask;
    private int mRunCount;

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
    /// A run begins: out of space, with no mission until its first one begins here.
    /// </summary>
    public void BeginRun()
    {
        mRunCount++;
        pIsInSpace = false;
        pIsTasking = false;
        mCoinTask = null;
        NextTask();
    }

    /// <summary>
    /// Draws a mission type and one of its targets from RCTaskInfoData and begins it.
    /// </summary>
    private void NextTask()
    {
        List<RCTaskInfoData> rows = new List<RCTaskInfoData>(ConfigDataT<RCTaskInfoData>.dataMap.Values);
        RCTaskInfoData row = rows[Random.Range(0, rows.Count)];
        List<int> targets = new List<int>(row.filtTaskType.Keys);
        StartTask(new TaskCalData { TaskTypeID = row.id, TaskMaxData = targets[Random.Range(0, targets.Count)] });
    }

    /// <summary>
    /// Begins a mission. Coin missions (type 1) are counted here from the coins picked from now on.
    /// </summary>
    public void StartTask(TaskCalData taskData)
    {
        pIsTasking = true;
        if (taskData.TaskTypeID == 1)
        {
            taskData.TaskOffsetData = SceneSectionManager.Instance.pPickCoin;
            mCoinTask = taskData;
            GameInterface.Instance.StartCoroutine(CountCoins(taskData));
        }
        foreach (ITaskCalNoise listener in mListeners.ToArray())
        {
            listener.OnTaskInitPoint(taskData);
        }
    }

    /// <summary>
    /// Reports a coin mission's progress each frame until it reaches its target, the run ends or
    /// another coin mission begins.
    /// </summary>
    IEnumerator CountCoins(TaskCalData taskData)
    {
        while (true)
        {
            yield return null;
            if (mCoinTask != taskData || mListeners.Count == 0)
            {
                yield break;
            }
            taskData.TaskCurData = SceneSectionManager.Instance.pPickCoin - taskData.TaskOffsetData;
            bool finish = taskData.TaskCurData >= taskData.TaskMaxData;
            if (finish)
            {
                mCoinTask = null;
            }
            foreach (ITaskCalNoise listener in mListeners.ToArray())
            {
                if (finish)
                {
                    listener.OnTaskFinishPoint(taskData);
                }
                else
                {
                    listener.OnTaskCurPoint(taskData);
                }
            }
        }
    }

    public void SetFinishInfo(TaskCalData taskData)
    {
        pIsTasking = false;
        mFinishList.Add(taskData);
        GameInterface.Instance.StartCoroutine(BeginNextTask(mRunCount));
    }

    IEnumerator BeginNextTask(int run)
    {
        yield return new WaitForSeconds(NEXT_TASK_DELAY);
        if (run == mRunCount && mListeners.Count > 0)
        {
            NextTask();
        }
    }
}
