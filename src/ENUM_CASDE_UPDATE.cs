/// <summary>
/// What changed, as sent with event 366 (EID_Update_Allince_City_Info). UserLeagueData sends 2 gold,
/// 3 contract, 4 power, 5 population, 6 level and 7 castle state; 0, 1 and 8 are the player's
/// contribution, merit and the castle's exile.
/// </summary>
public enum ENUM_CASDE_UPDATE
{
    Contribution = 0,
    Meritorious = 1,
    Gold = 2,
    Contract = 3,
    Power = 4,
    State_Empty = 7,
    Exile = 8,
}
