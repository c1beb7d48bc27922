/// <summary>
/// Daily task actions: making a task is 1, collecting reward 2.
/// </summary>
public enum DailyTaskOperationType
{
    MakeTask = 1,
    GetReward = 2,
}
