/// <summary>
/// Name-check kinds for Send_Check_RepeatName_Request (an int): 1 alliance name, 2 alliance tag,
/// 3 a trial city's name.
/// </summary>
public static class Check_Name_Type
{
    public const int Trial_City = 3;
}
