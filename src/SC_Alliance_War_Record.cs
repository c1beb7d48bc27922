/// <summary>
/// war_type of an alliance war record: the first four are single-player fights, the rest
/// alliance (assembled) fights.
/// </summary>
public enum SC_Alliance_War_Record
{
    Hero_Battle = 1,
    EmperorTrial = 2,
    Personal_Match = 3,
    Crisis = 4,
    First_Occupy = 5,
    Second_Occupy = 6,
    Alliance_Castle_Attack1 = 7,
    Defense = 8,
}
