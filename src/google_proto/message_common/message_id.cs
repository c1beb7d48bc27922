/*
 * Gives each network message kind a fixed integer that protobuf-net writes on the wire, so every
 * peer using this table reads a number the same way. Members fall into numeric bands by feature
 * area: session and login in the 1000s, account in the 1100s, map at 2000, player, castle,
 * building and marching in the 2100s and 2200s, tech at 2300, league at 2400, magic at 2500, then
 * email, chat, client data and one command entry at 2900 and above. Within a band, requests,
 * responses and notifications sit side by side, and each Response member equals its same-stem
 * Request plus one. Values are explicit, so reordering declarations changes nothing, while
 * changing a number changes what it means on the wire.
 */
using ProtoBuf;

namespace google_proto.message_common
{
/// <summary>
/// The contract name is the name protobuf-net uses for this enum in schemas it emits, apart from
/// the C# type name. The enum has no zero member, so default(message_id), and any field of this
/// type never assigned, holds 0. That matches no named ID and can be told apart from every real
/// message, including MSG_ID_Test. Every value below is distinct, so a switch over message_id or a
/// lookup keyed on it maps one-to-one to members.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"message_id")]
public enum message_id
{
    
    /// <summary>
    /// Each ProtoEnum attribute repeats the member's name and number for protobuf-net. Keep the
    /// attribute's Name and Value equal to the C# member so the serializer's mapping and the
    /// compiled constant never disagree. Test opens the session band at 1000, the lowest value in
    /// the enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Test", Value=1000)]
    MSG_ID_Test = 1000,
            
    /// <summary>
    /// Version is the first pair and shows the rule used throughout: the Response is the Request
    /// plus one, 1001 + 1 = 1002. Requests are odd and responses even in this band, but that parity
    /// flips elsewhere, so find a pair by adding one, not by parity.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Version_Request", Value=1001)]
    MSG_ID_Version_Request = 1001,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Version_Response", Value=1002)]
    MSG_ID_Version_Response = 1002,
            
    /// <summary>
    /// Keepalive follows the same rule, 1003 and 1004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Keepalive_Request", Value=1003)]
    MSG_ID_Keepalive_Request = 1003,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Keepalive_Response", Value=1004)]
    MSG_ID_Keepalive_Response = 1004,
            
    /// <summary>
    /// Login and logout continue the odd-request run: 1005/1006 and 1007/1008.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Request", Value=1005)]
    MSG_ID_Login_Request = 1005,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Response", Value=1006)]
    MSG_ID_Login_Response = 1006,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Logout_Request", Value=1007)]
    MSG_ID_Logout_Request = 1007,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Logout_Response", Value=1008)]
    MSG_ID_Logout_Response = 1008,
            
    /// <summary>
    /// UserInfo pairs its Request (1009) with a Notify at 1010 rather than a Response, so adding
    /// one to this request yields a notification kind.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UserInfo_Request", Value=1009)]
    MSG_ID_UserInfo_Request = 1009,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UserInfo_Notify", Value=1010)]
    MSG_ID_UserInfo_Notify = 1010,
            
    /// <summary>
    /// The Ex login pair (1011/1012) is separate from the plain login pair (1005/1006), so a
    /// handler keyed on message_id treats them as different messages.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_RequestEx", Value=1011)]
    MSG_ID_Login_RequestEx = 1011,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_ResponseEx", Value=1012)]
    MSG_ID_Login_ResponseEx = 1012,
            
    /// <summary>
    /// Login_Game (1013/1014) closes the 1000s band; no member uses 1015 to 1099.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Game_Request", Value=1013)]
    MSG_ID_Login_Game_Request = 1013,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Login_Game_Response", Value=1014)]
    MSG_ID_Login_Game_Response = 1014,
            
    /// <summary>
    /// The account band starts at 1100, and here the request is even and the response odd (1100 →
    /// 1101), the reverse of the 1000s band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Account_Register_Request", Value=1100)]
    MSG_ID_Account_Register_Request = 1100,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Account_Register_Response", Value=1101)]
    MSG_ID_Account_Register_Response = 1101,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Account_Payment_Request", Value=1102)]
    MSG_ID_Account_Payment_Request = 1102,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Account_Payment_Response", Value=1103)]
    MSG_ID_Account_Payment_Response = 1103,
            
    /// <summary>
    /// The map band starts at 2000 with a request/response pair.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MapInfo_Request", Value=2000)]
    MSG_ID_MapInfo_Request = 2000,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MapInfo_Response", Value=2001)]
    MSG_ID_MapInfo_Response = 2001,
            
    /// <summary>
    /// EnterMap (2002) and QuitMap (2004) have no Response member, and nothing uses 2003 or 2005.
    /// Casting 2003 to message_id still compiles and runs, but Enum.IsDefined reports false for it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_EnterMap_Request", Value=2002)]
    MSG_ID_EnterMap_Request = 2002,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_QuitMap_Request", Value=2004)]
    MSG_ID_QuitMap_Request = 2004,
            
    /// <summary>
    /// 2006 through 2009 are notifications with no Request member in this band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_NewMapObj_Notify", Value=2006)]
    MSG_ID_NewMapObj_Notify = 2006,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_DeleteMapObj_Notify", Value=2007)]
    MSG_ID_DeleteMapObj_Notify = 2007,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Event_Notify", Value=2008)]
    MSG_ID_marching_Event_Notify = 2008,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Battle_Event_Notify", Value=2009)]
    MSG_ID_Battle_Event_Notify = 2009,
            
    /// <summary>
    /// The game band starts at 2100 with a pair. 2102 through 2116 are a run of notifications, then
    /// 2117 to 2120 return to request/response pairs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_EnterGame_Request", Value=2100)]
    MSG_ID_EnterGame_Request = 2100,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_EnterGame_Response", Value=2101)]
    MSG_ID_EnterGame_Response = 2101,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerInfo_Notify", Value=2102)]
    MSG_ID_PlayerInfo_Notify = 2102,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CastleInfo_Notify", Value=2103)]
    MSG_ID_CastleInfo_Notify = 2103,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_BuildingInfo_Notify", Value=2104)]
    MSG_ID_PlayerCastle_BuildingInfo_Notify = 2104,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_TechInfo_Notify", Value=2105)]
    MSG_ID_TechInfo_Notify = 2105,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeroInfo_Notify", Value=2106)]
    MSG_ID_HeroInfo_Notify = 2106,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marchingInfo_Notify", Value=2107)]
    MSG_ID_marchingInfo_Notify = 2107,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_ItemInfo_Notify", Value=2108)]
    MSG_ID_ItemInfo_Notify = 2108,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_QuestInfo_Notify", Value=2109)]
    MSG_ID_QuestInfo_Notify = 2109,
            
    /// <summary>
    /// Update_ObjField (2110) carries no Request, Response or Notify suffix; it stands alone inside
    /// the notification run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Update_ObjField", Value=2110)]
    MSG_ID_Update_ObjField = 2110,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Internal_OperateTimeOut_Notify", Value=2111)]
    MSG_ID_Internal_OperateTimeOut_Notify = 2111,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_OperateTimeOut_Notify", Value=2112)]
    MSG_ID_marching_OperateTimeOut_Notify = 2112,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Time_Queue_Notify", Value=2113)]
    MSG_ID_Time_Queue_Notify = 2113,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_LockTileInfo_Notify", Value=2114)]
    MSG_ID_LockTileInfo_Notify = 2114,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Notify", Value=2115)]
    MSG_ID_Magic_Tower_Skill_Notify = 2115,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_Buff_List_Notify", Value=2116)]
    MSG_ID_PlayerCastle_Buff_List_Notify = 2116,
            
    /// <summary>
    /// GetPlayerInfo (2117/2118) and the castle buff query (2119/2120) start on odd requests
    /// because of the fifteen values before them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerInfo_Request", Value=2117)]
    MSG_ID_GetPlayerInfo_Request = 2117,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerInfo_Response", Value=2118)]
    MSG_ID_GetPlayerInfo_Response = 2118,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerCastle_BuffInfo_Request", Value=2119)]
    MSG_ID_GetPlayerCastle_BuffInfo_Request = 2119,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetPlayerCastle_BuffInfo_Response", Value=2120)]
    MSG_ID_GetPlayerCastle_BuffInfo_Response = 2120,
            
    /// <summary>
    /// Numbering jumps from 2120 to 2150. 2121 to 2149 stay free except 2143 and 2144, which are
    /// declared further down.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetArmyData_Request", Value=2150)]
    MSG_ID_GetArmyData_Request = 2150,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GetArmyData_Response", Value=2151)]
    MSG_ID_GetArmyData_Response = 2151,
            
    /// <summary>
    /// Fuzzy search for players and for leagues takes 2152 to 2155 as two consecutive plus-one
    /// pairs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Fuzzy_Search_Player_Request", Value=2152)]
    MSG_ID_Fuzzy_Search_Player_Request = 2152,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Fuzzy_Search_Player_Response", Value=2153)]
    MSG_ID_Fuzzy_Search_Player_Response = 2153,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Fuzzy_Search_League_Request", Value=2154)]
    MSG_ID_Fuzzy_Search_League_Request = 2154,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Fuzzy_Search_League_Response", Value=2155)]
    MSG_ID_Fuzzy_Search_League_Response = 2155,
            
    /// <summary>
    /// Castle operations start at 2180 on an even request. The notify at 2186 sits between pairs,
    /// so the race-change pair after it begins on an odd value, 2187/2188.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateCastle_Request", Value=2180)]
    MSG_ID_CreateCastle_Request = 2180,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateCastle_Response", Value=2181)]
    MSG_ID_CreateCastle_Response = 2181,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MoveCastle_Request", Value=2182)]
    MSG_ID_MoveCastle_Request = 2182,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MoveCastle_Response", Value=2183)]
    MSG_ID_MoveCastle_Response = 2183,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Upgrade_Select_Race_Request", Value=2184)]
    MSG_ID_Upgrade_Select_Race_Request = 2184,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Upgrade_Select_Race_Response", Value=2185)]
    MSG_ID_Upgrade_Select_Race_Response = 2185,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_MoveCastle_Notify", Value=2186)]
    MSG_ID_MoveCastle_Notify = 2186,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Change_Race_Consume_Gold_Request", Value=2187)]
    MSG_ID_Change_Race_Consume_Gold_Request = 2187,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Change_Race_Consume_Gold_Response", Value=2188)]
    MSG_ID_Change_Race_Consume_Gold_Response = 2188,
            
    /// <summary>
    /// Building, army, marching and related actions run from 2200 to 2242. Most are even-request,
    /// odd-response pairs; nothing uses 2208 or 2209.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateBuilding_Request", Value=2200)]
    MSG_ID_CreateBuilding_Request = 2200,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateBuilding_Response", Value=2201)]
    MSG_ID_CreateBuilding_Response = 2201,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_DestroyBuilding_Request", Value=2202)]
    MSG_ID_DestroyBuilding_Request = 2202,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_DestroyBuilding_Response", Value=2203)]
    MSG_ID_DestroyBuilding_Response = 2203,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_LevelUpBuilding_Request", Value=2204)]
    MSG_ID_LevelUpBuilding_Request = 2204,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_LevelUpBuilding_Response", Value=2205)]
    MSG_ID_LevelUpBuilding_Response = 2205,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateArmy_Request", Value=2206)]
    MSG_ID_CreateArmy_Request = 2206,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateArmy_Response", Value=2207)]
    MSG_ID_CreateArmy_Response = 2207,
            
    /// <summary>
    /// The marching actions take 2210 to 2217 in order as four plus-one pairs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Attack_Request", Value=2210)]
    MSG_ID_marching_Attack_Request = 2210,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Attack_Response", Value=2211)]
    MSG_ID_marching_Attack_Response = 2211,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Station_Request", Value=2212)]
    MSG_ID_marching_Station_Request = 2212,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Station_Response", Value=2213)]
    MSG_ID_marching_Station_Response = 2213,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Trade_Request", Value=2214)]
    MSG_ID_marching_Trade_Request = 2214,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Trade_Response", Value=2215)]
    MSG_ID_marching_Trade_Response = 2215,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Return_Request", Value=2216)]
    MSG_ID_marching_Return_Request = 2216,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Return_Response", Value=2217)]
    MSG_ID_marching_Return_Response = 2217,
            
    /// <summary>
    /// 2218 and 2219 are notifications inside the run of pairs, so the next pair, 2220/2221, still
    /// starts on an even request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Battle_Result_Notify", Value=2218)]
    MSG_ID_Battle_Result_Notify = 2218,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Return_Notify", Value=2219)]
    MSG_ID_marching_Return_Notify = 2219,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeroGoResource_Request", Value=2220)]
    MSG_ID_HeroGoResource_Request = 2220,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeroGoResource_Response", Value=2221)]
    MSG_ID_HeroGoResource_Response = 2221,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeroReturn_Request", Value=2222)]
    MSG_ID_HeroReturn_Request = 2222,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_HeroReturn_Response", Value=2223)]
    MSG_ID_HeroReturn_Response = 2223,
            
    /// <summary>
    /// Kit and cure operations take 2224 to 2229 as three consecutive pairs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateKit_Request", Value=2224)]
    MSG_ID_CreateKit_Request = 2224,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CreateKit_Response", Value=2225)]
    MSG_ID_CreateKit_Response = 2225,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CureArmy_Request", Value=2226)]
    MSG_ID_CureArmy_Request = 2226,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CureArmy_Response", Value=2227)]
    MSG_ID_CureArmy_Response = 2227,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CureKit_Request", Value=2228)]
    MSG_ID_CureKit_Request = 2228,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_CureKit_Response", Value=2229)]
    MSG_ID_CureKit_Response = 2229,
            
    /// <summary>
    /// Unlocking a tile and fetching its rewards are separate pairs, 2230/2231 and 2232/2233.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Unlock_Tile_Request", Value=2230)]
    MSG_ID_Unlock_Tile_Request = 2230,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Unlock_Tile_Response", Value=2231)]
    MSG_ID_Unlock_Tile_Response = 2231,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Unlock_Tile_Rewards_Request", Value=2232)]
    MSG_ID_Get_Unlock_Tile_Rewards_Request = 2232,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Get_Unlock_Tile_Rewards_Response", Value=2233)]
    MSG_ID_Get_Unlock_Tile_Rewards_Response = 2233,
            
    /// <summary>
    /// The speed-up pair 2234/2235 is the last even-request pair before the notify at 2236.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Time_Speed_Up_Request", Value=2234)]
    MSG_ID_Time_Speed_Up_Request = 2234,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Time_Speed_Up_Response", Value=2235)]
    MSG_ID_Time_Speed_Up_Response = 2235,
            
    /// <summary>
    /// The notify at 2236 shifts the next two pairs to odd starts: 2237/2238 and 2239/2240.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_marching_Collect_Notify", Value=2236)]
    MSG_ID_marching_Collect_Notify = 2236,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Resouse_Point_Info_Request", Value=2237)]
    MSG_ID_Resouse_Point_Info_Request = 2237,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Resouse_Point_Info_Response", Value=2238)]
    MSG_ID_Resouse_Point_Info_Response = 2238,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_Upgrage_Request", Value=2239)]
    MSG_ID_PlayerCastle_Upgrage_Request = 2239,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_Upgrage_Response", Value=2240)]
    MSG_ID_PlayerCastle_Upgrage_Response = 2240,
            
    /// <summary>
    /// 2241 and 2242 are notifications and the highest values in the 2200s band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_Level_Change_Notify", Value=2241)]
    MSG_ID_PlayerCastle_Level_Change_Notify = 2241,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_PlayerCastle_State_Change_Notify", Value=2242)]
    MSG_ID_PlayerCastle_State_Change_Notify = 2242,
    /// <summary>
    /// These are declared after 2242 but valued 2143 and 2144, so numerically they sit between 2120
    /// and 2150. Because every value is explicit, their place in the source affects neither the
    /// wire nor comparisons. Enum.GetValues returns members sorted by value, so there they appear
    /// before 2150, not after 2242.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UpmarchingMoveSpeed_Request", Value=2143)]
    MSG_ID_UpmarchingMoveSpeed_Request = 2143,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UpmarchingMoveSpeed_Response", Value=2144)]
    MSG_ID_UpmarchingMoveSpeed_Response = 2144,
    /// <summary>
    /// Tech upgrade is the only pair in the 2300 band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UpgradeTech_Request", Value=2300)]
    MSG_ID_UpgradeTech_Request = 2300,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_UpgradeTech_Response", Value=2301)]
    MSG_ID_UpgradeTech_Response = 2301,
            
    /// <summary>
    /// The league band uses 2400 to 2499. Nothing uses 2404, so the modify-recruit pair starts at
    /// 2405 on an odd value, and each pair after it up to 2428 is odd request, even response.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Create_Request", Value=2400)]
    MSG_ID_League_Create_Request = 2400,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Create_Response", Value=2401)]
    MSG_ID_League_Create_Response = 2401,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Destroy_Request", Value=2402)]
    MSG_ID_League_Destroy_Request = 2402,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Destroy_Response", Value=2403)]
    MSG_ID_League_Destroy_Response = 2403,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Modify_Recruit_Flag_Request", Value=2405)]
    MSG_ID_League_Modify_Recruit_Flag_Request = 2405,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Modify_Recruit_Flag_Response", Value=2406)]
    MSG_ID_League_Modify_Recruit_Flag_Response = 2406,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Apply_Add_Request", Value=2407)]
    MSG_ID_League_Apply_Add_Request = 2407,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Apply_Add_Response", Value=2408)]
    MSG_ID_League_Apply_Add_Response = 2408,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Apply_List_Request", Value=2409)]
    MSG_ID_League_Get_Apply_List_Request = 2409,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Apply_List_Response", Value=2410)]
    MSG_ID_League_Get_Apply_List_Response = 2410,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Mager_Get_Apply_List_Request", Value=2411)]
    MSG_ID_League_Mager_Get_Apply_List_Request = 2411,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Mager_Get_Apply_List_Response", Value=2412)]
    MSG_ID_League_Mager_Get_Apply_List_Response = 2412,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Rand_League_List_Request", Value=2413)]
    MSG_ID_League_Get_Rand_League_List_Request = 2413,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Rand_League_List_Response", Value=2414)]
    MSG_ID_League_Get_Rand_League_List_Response = 2414,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Invite_Add_Request", Value=2415)]
    MSG_ID_League_Invite_Add_Request = 2415,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Invite_Add_Response", Value=2416)]
    MSG_ID_League_Invite_Add_Response = 2416,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Invite_List_Request", Value=2417)]
    MSG_ID_League_Get_Invite_List_Request = 2417,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Get_Invite_List_Response", Value=2418)]
    MSG_ID_League_Get_Invite_List_Response = 2418,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Cancel_Invite_Request", Value=2419)]
    MSG_ID_League_Cancel_Invite_Request = 2419,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Cancel_Invite_Response", Value=2420)]
    MSG_ID_League_Cancel_Invite_Response = 2420,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Kick_Out_Request", Value=2421)]
    MSG_ID_League_Kick_Out_Request = 2421,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Kick_Out_Response", Value=2422)]
    MSG_ID_League_Kick_Out_Response = 2422,
            
    /// <summary>
    /// Kick out and quit each add a Notify one past the Response (2423 and 2426), so each takes
    /// three consecutive values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Kick_Out_Notify", Value=2423)]
    MSG_ID_League_Kick_Out_Notify = 2423,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Quit_Request", Value=2424)]
    MSG_ID_League_Quit_Request = 2424,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Quit_Response", Value=2425)]
    MSG_ID_League_Quit_Response = 2425,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Quit_Notify", Value=2426)]
    MSG_ID_League_Quit_Notify = 2426,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Send_Message_To_All_Request", Value=2427)]
    MSG_ID_League_Send_Message_To_All_Request = 2427,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Send_Message_To_All_Response", Value=2428)]
    MSG_ID_League_Send_Message_To_All_Response = 2428,
            
    /// <summary>
    /// Nothing uses 2429. The notify at 2430 makes the next two pairs start on odd values,
    /// 2431/2432 and 2433/2434.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Info_Notify", Value=2430)]
    MSG_ID_League_Info_Notify = 2430,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_MemberInfo_Request", Value=2431)]
    MSG_ID_League_MemberInfo_Request = 2431,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_MemberInfo_Response", Value=2432)]
    MSG_ID_League_MemberInfo_Response = 2432,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Member_Advancement_Request", Value=2433)]
    MSG_ID_League_Member_Advancement_Request = 2433,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Member_Advancement_Response", Value=2434)]
    MSG_ID_League_Member_Advancement_Response = 2434,
            
    /// <summary>
    /// Broadcast appears only here. Its value 2435 puts the next pair on an even start, 2436/2437.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Member_Advancement_Broadcast", Value=2435)]
    MSG_ID_League_Member_Advancement_Broadcast = 2435,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Invite_To_Player_Request", Value=2436)]
    MSG_ID_League_Invite_To_Player_Request = 2436,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Invite_To_Player_Response", Value=2437)]
    MSG_ID_League_Invite_To_Player_Response = 2437,
            
    /// <summary>
    /// 2438, 2439 and 2442 are Requests with no Response member. Adding one to 2438 gives 2439,
    /// which is another request, so the plus-one rule holds only where a same-stem Response exists.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Invite_To_Player_Handle_Request", Value=2438)]
    MSG_ID_League_Invite_To_Player_Handle_Request = 2438,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Help_Request_Request", Value=2439)]
    MSG_ID_League_Help_Request_Request = 2439,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Help_Get_List_Request", Value=2440)]
    MSG_ID_League_Help_Get_List_Request = 2440,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Help_Get_List_Response", Value=2441)]
    MSG_ID_League_Help_Get_List_Response = 2441,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Help_Give_Help_Request", Value=2442)]
    MSG_ID_League_Help_Give_Help_Request = 2442,
            
    /// <summary>
    /// League info has a request/response pair here (2443/2444) and a separate notify at 2430; they
    /// are distinct IDs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Info_Request", Value=2443)]
    MSG_ID_League_Info_Request = 2443,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Info_Response", Value=2444)]
    MSG_ID_League_Info_Response = 2444,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Need_Help_Num_Notify", Value=2445)]
    MSG_ID_League_Need_Help_Num_Notify = 2445,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Help_Data_Notify", Value=2446)]
    MSG_ID_League_Help_Data_Notify = 2446,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Self_Request", Value=2447)]
    MSG_ID_League_Self_Request = 2447,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_Self_Response", Value=2448)]
    MSG_ID_League_Self_Response = 2448,
            
    /// <summary>
    /// League_end (2499) is above every other League member, whose highest value is 2448, and one
    /// below the magic band at 2500. A check such as id &gt;= MSG_ID_League_Create_Request
    /// &amp;&amp; id &lt;= MSG_ID_League_end therefore covers each League ID and no other named
    /// member. It is a member itself, so iterating the enum includes it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_League_end", Value=2499)]
    MSG_ID_League_end = 2499,
            
    /// <summary>
    /// The magic band runs from 2500 to 2513. Unlock, upgrade and tower-skill prepare are
    /// even-request pairs from 2500 to 2505. Nothing uses 2506 to 2508, so devour starts on an odd
    /// value, 2509/2510.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Unlock_Request", Value=2500)]
    MSG_ID_Magic_Skill_Unlock_Request = 2500,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Unlock_Response", Value=2501)]
    MSG_ID_Magic_Skill_Unlock_Response = 2501,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Upgrade_Request", Value=2502)]
    MSG_ID_Magic_Skill_Upgrade_Request = 2502,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Skill_Upgrade_Response", Value=2503)]
    MSG_ID_Magic_Skill_Upgrade_Response = 2503,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Prepare_Request", Value=2504)]
    MSG_ID_Magic_Tower_Skill_Prepare_Request = 2504,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Prepare_Response", Value=2505)]
    MSG_ID_Magic_Tower_Skill_Prepare_Response = 2505,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Strength_Devour_Request", Value=2509)]
    MSG_ID_Magic_Strength_Devour_Request = 2509,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Strength_Devour_Response", Value=2510)]
    MSG_ID_Magic_Strength_Devour_Response = 2510,
            
    /// <summary>
    /// The tower-skill release pair (2511/2512) and the buff notify (2513) close the magic band.
    /// MSG_ID_Magic_Tower_Skill_Notify at 2115 is a different ID, in the game band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Release_Request", Value=2511)]
    MSG_ID_Magic_Tower_Skill_Release_Request = 2511,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Release_Response", Value=2512)]
    MSG_ID_Magic_Tower_Skill_Release_Response = 2512,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Magic_Tower_Skill_Buff_Notify", Value=2513)]
    MSG_ID_Magic_Tower_Skill_Buff_Notify = 2513,
            
    /// <summary>
    /// Email uses 2901 to 2903: the notify comes first, then the list pair 2902/2903.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Email_Notify", Value=2901)]
    MSG_ID_Email_Notify = 2901,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_EmailList_Request", Value=2902)]
    MSG_ID_EmailList_Request = 2902,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_EmailList_Response", Value=2903)]
    MSG_ID_EmailList_Response = 2903,
            
    /// <summary>
    /// Chat takes 3001 to 3003 as request, response and notify in sequence, the same three-value
    /// shape as league kick out.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Chat_Request", Value=3001)]
    MSG_ID_Chat_Request = 3001,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Chat_Response", Value=3002)]
    MSG_ID_Chat_Response = 3002,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Chat_Notify", Value=3003)]
    MSG_ID_Chat_Notify = 3003,
            
    /// <summary>
    /// Client data 3101/3102 is a pair. The update request at 3103 has no Response member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Client_Data_Request", Value=3101)]
    MSG_ID_Client_Data_Request = 3101,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Client_Data_Response", Value=3102)]
    MSG_ID_Client_Data_Response = 3102,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_Update_Client_Data_Request", Value=3103)]
    MSG_ID_Update_Client_Data_Request = 3103,
            
    /// <summary>
    /// 4001 is the highest value, the only member in its band and the last declaration. C# allows
    /// the trailing comma after it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MSG_ID_GMCommand_Request", Value=4001)]
    MSG_ID_GMCommand_Request = 4001,
}
}
