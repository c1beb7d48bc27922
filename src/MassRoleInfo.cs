/// <summary>
/// Member of a mass: names, flag, user, kingdom, grid and city.
/// </summary>
public struct MassRoleInfo
{
    public string name;
    public string cityName;
    public string leagueFlag;
    public ulong userId;
    public int kingdom;
    public int gridX;
    public int gridY;
    public uint cityId;
}
