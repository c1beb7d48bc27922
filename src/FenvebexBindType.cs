/// <summary>
/// Fenvebex is 0, the default value.
/// </summary>
public enum FenvebexBindType
{
    Fenvebex = 0,
    FaceBook = 1,
    GameCenterOrGooglePlay = 2,
    TapJoy = 4,
}
