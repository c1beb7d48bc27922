/// <summary>
/// Mass march states: waiting 0, the default, and marching 1.
/// </summary>
public enum MassMarchType
{
    Warting = 0,
    GoMarch = 1,
}
