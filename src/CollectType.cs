/// <summary>
/// Collection categories numbered from zero, so Favourite is the default.
/// </summary>
public enum CollectType
{
    Favourite = 0,
    Friend = 1,
    Enemy = 2,
}
