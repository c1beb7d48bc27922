/// <summary>
/// UI container ids; UI_Front sits apart at 1000, UI_Root 0.
/// </summary>
public enum EUIContainer
{
    UI_Root = 0,
    UI_Front = 1000,
}
