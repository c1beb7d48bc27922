/// <summary>
/// LeagueCastle_State of the alliance castle: 0 not built yet, 1 standing, 2 after a lost fight
/// (protected), 3 under attack.
/// </summary>
public enum LeagueCastleState
{
    Build = 0,
    Idle = 1,
    FightAfterProtection = 2,
    BeingAttacked = 3,
}
