/// <summary>
/// Push message ids grouped by the hundreds digit, 101 through 702. Values 108, 110 and so on are
/// not members, so only the listed numbers have names.
/// </summary>
public enum PushMessageType
{
    BuildComplete = 101,
    TroopComplete = 102,
    TrapComplete = 103,
    TechComplete = 104,
    FollowSystem = 105,
    ResourceProduct = 106,
    LandLock = 107,
    ShengWuFuxiu = 109,
    Zhencha = 201,
    Attack = 202,
    Magic = 203,
    Gather = 301,
    Move = 401,
    Energy = 501,
    Reverse1 = 502,
    Reverse2 = 503,
    Reverse3 = 504,
    Reverse4 = 505,
    AllianceWar = 601,
    TuanGou = 602,
    PersonalMail = 701,
    AllianceMail = 702
 }
