/// <summary>State of a seven-day reward: 1 can be taken, 2 taken (0 not reached yet).</summary>
public enum SevenType
{
    CanTake = 1,
    HasTake = 2,
}
