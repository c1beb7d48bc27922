/// <summary>
/// Speed-up item kinds for build, train and march, numbered 0 to 2.
/// </summary>
public enum ItemType
{
    SpeedUp_build,
    SpeedUp_Train,
    SpeedUp_march
}
