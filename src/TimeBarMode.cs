/// <summary>
/// Time bar modes: 1–6 in sequence, then Buff 10 and Magic 11.
/// </summary>
public enum TimeBarMode
{
    Speed = 1,
    Help = 2,
    Free = 3,
    Check = 4,
    Finish = 5,
    Levelup = 6,
    Buff = 10,
    Magic = 11,
}
