/// <summary>
/// Kind of the link a chat message carries; travels as the int "flagType" in the message JSON
/// (missing means WarWorldShare). None is an ordinary message.
/// </summary>
public enum ChatFlagType
{
    None = 0,
    SharePosition = 1,
    WarCommunique = 2,
    WarWorldShare = 3,
    Copy = 4,
}
