/// <summary>
/// One mission of a run: its type (RCTaskInfoData id), the progress, the target and the value the
/// progress is counted from.
/// </summary>
public class TaskCalData
{
    public int TaskTypeID;
    public int TaskCurData;
    public int TaskMaxData;
    public int TaskOffsetData;
}
