/// <summary>Alliance rank (UserGameData.LeagueRank): 0 none, 1 to 5 upwards, 4 and 5 manage.</summary>
public enum AllianceRank
{
    None = 0,
    R1 = 1,
    R2 = 2,
    R3 = 3,
    R4 = 4,
    R5 = 5,
}
