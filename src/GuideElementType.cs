/// <summary>
/// Where a guide element lives, implicitly numbered 0 to 3.
/// </summary>
public enum GuideElementType
{
    InMainMenu,
    InAlliane,
    InKingdom,
    InUi
}
