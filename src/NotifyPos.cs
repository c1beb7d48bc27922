/// <summary>
/// Screen positions for notifications: Top is 0, Bottom is 2.
/// </summary>
public enum NotifyPos
{
    Top,
    Middle,
    Bottom
}
