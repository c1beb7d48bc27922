/// <summary>Which list the reserve-service page draws: 0 troops, 1 heroes, 2 traps.</summary>
public enum CarListType
{
    arms = 0,
    heros = 1,
    fortresses = 2,
}
