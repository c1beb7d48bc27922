/// <summary>Holder of the daily task states (DataType.TaskState), stored as uint in TaskData.taskState.</summary>
public static class DataType
{
    public enum TaskState
    {
        None = 0,
        Doing = 1,
        Complete = 2,
        Reward = 3,
    }
}
