/// <summary>
/// Treatment kinds numbered 1 to 4, from Army to AllianceArmy.
/// </summary>
public enum TreatType
{
    Army = 1,
    Trap = 2,
    Barbarian = 3,
    AllianceArmy = 4
}
