/// <summary>
/// Total and remaining time for joining a mass, as integers.
/// </summary>
public struct JoinBattleMassTimer
{
    public int totalTimer;
    public int leftTimer;
}
