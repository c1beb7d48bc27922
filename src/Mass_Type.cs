/// <summary>
/// Mass states with explicit values 1 to 4; zero is not a member.
/// </summary>
public enum Mass_Type
{
    Massing_Already = 1,
    Massing_Marching = 2,
    Massing_Reading = 3,
    Massing_Free = 4,
}
