/// <summary>
/// "battletype" of a battle mail: 1 player vs player, 2 against a castle without a player, 3
/// monster attacking a player, 4 player against a monster camp, 5 a levy attack (the defender's
/// population is reported).
/// </summary>
public enum BattleType
{
    PTP = 1,
    DtP = 2,
    MtP = 3,
    PtM = 4,
    attacklevytype = 5,
}
