/// <summary>
/// Text color choices numbered 0 to 6; yellow is the default.
/// </summary>
public enum TextColor
{
    yellow = 0,
    gold,
    gray,
    red,
    white,
    black,
    green

}
