/// <summary>
/// Two-state tag for entering the game: No 0, Yes 1.
/// </summary>
public enum FenvebexHelpTag
{
    EnterGameNo = 0,
    EnterGameYes = 1,
}
