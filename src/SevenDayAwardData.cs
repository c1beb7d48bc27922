/// <summary>
/// Seven-day award entry holding a goal and an unsigned state.
/// </summary>
public struct SevenDayAwardData
{
    public int goal;
    
    public uint state;
}
