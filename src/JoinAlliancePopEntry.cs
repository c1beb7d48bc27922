/// <summary>
/// Entry points for the join-alliance popup; None is 0, the default.
/// </summary>
public enum JoinAlliancePopEntry
{
    None,
    Alliance,
    ChatSystem,
    MainMenu
}
