/// <summary>
/// Reward box kinds sent as the int type of the box info and open-box requests; ALL (also written
/// All) asks for every box at once.
/// </summary>
public enum BoxType
{
    ALL = 0,
    All = ALL,
    OnLine = 1,
    DragonGold = 2,
    DragonMagic = 3,
}
