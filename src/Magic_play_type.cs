/// <summary>
/// Spell outcome codes; normal 0 is the default, the problem cases 1–5.
/// </summary>
public enum Magic_play_type
{
    normal = 0,
    error_Targert = 1,
    noEnough_Magic = 2,
    magic_Weak = 3,
    no_Effect = 4,
    outside_targert = 5,
}
