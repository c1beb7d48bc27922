/// <summary>
/// One ranking row: names, tag, icon id, a long score, and league flag info.
/// </summary>
public struct RankingData
{
    public string playerName;
    public string cityName;
    public string heroName;
    public string leagueName;
    public string legueTag;
    public int playerIcon;
    public long scores;
    public proto.new_message.league_flag_info leagueFlagInfo;
}
