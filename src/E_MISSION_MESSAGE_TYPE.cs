/// <summary>
/// Bases of the mission event payload: the attribute value is added to the base, so a listener
/// subtracts it again; the bases are far enough apart for any task count.
/// </summary>
public enum E_MISSION_MESSAGE_TYPE
{
    MISSION_NEW = 10000,
    MAIN_MISSION_REWARD = 20000,
}
