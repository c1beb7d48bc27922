/// <summary>
/// Mass item effects: march speed 0, advancing the attack 1.
/// </summary>
public enum MassItemType
{
    AddMarchSpeed = 0,
    AdvanceAttack = 1,
}
