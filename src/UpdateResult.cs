/// <summary>
/// Update outcomes; Nomar is -1, so Success is 0 and TimeOut 5.
/// </summary>
public enum UpdateResult
{
    Nomar = -1,
    Success,
    Failed,
    NewRes,
    NoNewRes,
    NotAvalibaleSpace,
    TimeOut
}
