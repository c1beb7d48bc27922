/// <summary>
/// Timed queue kinds grouped in tens. The missions are 1–3, building through Equip are 21–25, and
/// unlocking through population are 31–33. The recoveries are 41–43, and the speed-ups run from 56
/// to 58.
/// </summary>
public enum TimeQueueType
{
    None = 0,
    Mission_Daily, // 1
    Mission_Allia, // 2
    Mission_VIP, // 3
    March = 11,
    Building = 21,
    Develop,
    Troop,
    Trap,
    Equip,
    UnlockLand = 31,
    Policy,
    Population,
    Recover_Popu = 41,
    Recover_Troop,
    Recover_Trap,
    Change_Race = 51,
    Recruit_Army = 53,
    Delete_Build = 55,
    Daily_Task_Speed_Up = 56,// 日常任务时间加速
    League_Task_Speed_Up = 57, // 联盟任务时间加速
    Vip_Task_Speed_Up = 58, // vip任务时间加速
    Follow_System = 59,
}
