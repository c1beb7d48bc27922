/// <summary>
/// League attribute ids, each with an explicit, non-contiguous value. One group runs from 1 to 24,
/// with some numbers skipped, such as 2, 6 and 9. A statistics-like group runs from 50 through 61
/// without gaps. Zero is not a member, so a default-initialized field holds an unnamed value. An
/// integer cast to this type that matches no listed number is also an unnamed value that no switch
/// case will catch.
/// </summary>
public enum LEAGUE_ATTR_TYPE
{
    LEAGUE_ATTR_TYPE_Capital = 1,
    LEAGUE_ATTR_TYPE_Power = 3,
    LEAGUE_ATTR_TYPE_Cur_Level = 4,
    LEAGUE_ATTR_TYPE_Max_Level = 5,
    LEAGUE_ATTR_TYPE_Indenture = 7,
    LEAGUE_ATTR_TYPE_Manuscript = 8,
    LEAGUE_ATTR_TYPE_LCastle_State = 10,
    LEAGUE_ATTR_TYPE_Fight_count = 11,
    LEAGUE_ATTR_TYPE_LCastle_Local = 12,
    LEAGUE_ATTR_TYPE_Boom_Data = 13,
    LEAGUE_ATTR_TYPE_Last_Exile_time = 14,
    LEAGUE_ATTR_TYPE_COMMENT = 15,
    LEAGUE_ATTR_TYPE_REFESH_PRICE = 16,
    LEAGUE_ATTR_TYPE_GROUP_BUY = 17,
    LEAGUE_ATTR_TYPE_City_Power = 18,
    LEAGUE_ATTR_TYPE_Army_Power = 19,
    LEAGUE_ATTR_TYPE_Army_Count = 20,
    LEAGUE_ATTR_TYPE_LOSE_INFO = 21,
    LEAGUE_ATTR_TYPE_ENEMY_LIST = 22,
    LEAGUE_ATTR_TYPE_GIFT_LEVEL = 23,
    LEAGUE_ATTR_TYPE_GIFT_POINT = 24,
    LEAGUE_ATTR_TYPE_Help_Num = 50,
    LEAGUE_ATTR_TYPE_Kill_Monster = 51,
    LEAGUE_ATTR_TYPE_Fight_Win = 52,
    LEAGUE_ATTR_TYPE_Fight_Fail = 53,
    LEAGUE_ATTR_TYPE_War_Win = 54,
    LEAGUE_ATTR_TYPE_War_Fail = 55,
    LEAGUE_ATTR_TYPE_Destroy_Castle = 56,
    LEAGUE_ATTR_TYPE_Exile_Castle = 57,
    LEAGUE_ATTR_TYPE_Destroy_League_Castle = 58,
    LEAGUE_ATTR_TYPE_Exile_League_Castle = 59,
    LEAGUE_ATTR_TYPE_Kill_Army = 60,
    LEAGUE_ATTR_TYPE_Lost_Army = 61,
}
