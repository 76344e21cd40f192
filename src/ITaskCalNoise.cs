using System.Collections.Generic;

/// <summary>
/// Listens to the missions of a run: a mission begins, progresses and finishes.
/// </summary>
public interface ITaskCalNoise
{
    void OnTaskInitPoint(TaskCalData taskData);
    void OnTaskInitListPoint(List<TaskCalData> taskDataList);
    void OnTaskFinishPoint(TaskCalData taskData);
    void OnTaskCurPoint(TaskCalData taskData);
}
