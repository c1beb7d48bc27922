/// <summary>
/// Alliance mail subtype with a single member, league_private at 0.
/// </summary>
public enum SubMailTypeLe
{
    league_private = 0
}
