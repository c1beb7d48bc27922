/// <summary>
/// Tip arrow directions; the first four are diagonal corner-to-corner moves.
/// </summary>
public enum TipDirection
{
    Rt2Lb,
    Lt2Rb,
    Rb2Lt,
    Lb2Rt,
    Bottom2Top,
    Top2Bottom,
    Left2Right,
    Right2Left,
}
