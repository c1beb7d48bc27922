/// <summary>
/// Layer values in hundreds: UI_Top 300 is highest, UI_Bottom 100 lowest.
/// </summary>
public enum EUILayer
{
    UI_Top = 300,
    UI_Mid = 200,
    UI_Bottom = 100,
}
