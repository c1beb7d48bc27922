/// <summary>
/// Rank kinds: None 0 is the default, WorldBoss 1.
/// </summary>
public enum RankType
{
    None,
    WorldBoss,
}
