/// <summary>
/// Ids passed as int arguments of guide Resp events from the main menu (so constants, not an enum):
/// a building's upgrade finished (followed by the bar id), and the cloud mask closed. The plain
/// numbers 1 and 3 that other callers pass are kept clear of these.
/// </summary>
public static class BuildingHandleType
{
    public const int UpdataComplete = 4;
    public const int CloseCloudMask = 5;
}
