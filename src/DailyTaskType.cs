/// <summary>
/// Task categories for daily, alliance and VIP, numbered 1 to 3.
/// </summary>
public enum DailyTaskType
{
    DailyTask = 1,
    AllianceTask = 2,
    VipTask = 3,
}
