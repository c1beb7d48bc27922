/// <summary>
/// March events; no_value is -1, and the value 2 is unassigned.
/// </summary>
public enum March_EventType
{
    no_value = -1,
    Do_nothing = 0,
    attack = 1,
    disappear = 3,
    speedup = 4,
    allDie = 5,
    Monster_die = 6,
}
