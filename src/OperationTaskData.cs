/// <summary>
/// Task operation request: task kind, id, action and remaining time.
/// </summary>
public struct OperationTaskData
{
    public DailyTaskType taskType;
    public uint taskId;
    public DailyTaskOperationType operationType;
    public int leftTime;
}
