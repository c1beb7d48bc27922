/*
 * Declares the enumerations that protobuf-net maps to numbers for the message_common schema: mail
 * categories, result codes, operation notification kinds and login methods. Each member's
 * ProtoEnum attribute gives the Value written to the wire and the Name used for that member in
 * schema terms. The ProtoContract attribute names the enum itself. Protobuf decodes enums by
 * number, so the numbers, not the C# member names or their order, must stay in step with whatever
 * peer reads or writes these messages. The types hold no state and need no call order.
 */
namespace google_proto.message_common
{
  /// <summary>
  /// Value 0 is also default(email_msg_type) in C#, so a variable or field of this type that is
  /// never assigned holds email_msg_type_battle_result rather than any empty marker.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "email_msg_type")]
  public enum email_msg_type
  {
    [global::ProtoBuf.ProtoEnum(Name = "email_msg_type_battle_result", Value = 0)]
    email_msg_type_battle_result = 0,
    [global::ProtoBuf.ProtoEnum(Name = "email_msg_type_detection_result", Value = 1)]
    email_msg_type_detection_result = 1,
    [global::ProtoBuf.ProtoEnum(Name = "email_msg_type_system_email", Value = 2)]
    email_msg_type_system_email = 2,
    [global::ProtoBuf.ProtoEnum(Name = "email_msg_type_player_email", Value = 3)]
    email_msg_type_player_email = 3
  }
  
  /// <summary>
  /// Numbers are grouped into bands with gaps between them: 0–11 general and login, 50–58 player
  /// castle, 90–93 world entry, 100–123 building, 200–269 army and kit work, 300–316 league,
  /// 400–443 magic, 500–501 marching. A new code can take an unused number in its band without
  /// shifting the others. Reusing a number a peer already knows would make that peer read the old
  /// meaning. In protobuf varint encoding, codes 0–127 take one byte and 128 upward take two, so
  /// 101 costs one byte and 500 costs two.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "error_id")]
  public enum error_id
  {
    /// <summary>
    /// Zero is both default(error_id) and the success value, so an error_id variable or field left
    /// unassigned reads as success rather than as a failure.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_noerror", Value = 0)]
    error_id_noerror = 0,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_login_noaccount", Value = 1)]
    error_id_login_noaccount = 1,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_login_passworderror", Value = 2)]
    error_id_login_passworderror = 2,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_register_accountnamerepeat", Value = 3)]
    error_id_register_accountnamerepeat = 3,
    /// <summary>
    /// Separate from error_id_enterworld_result_unknownerror at 93, so a check for one of the two
    /// numbers does not match the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unkownerror", Value = 4)]
    error_id_unkownerror = 4,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_config_nonexistent", Value = 5)]
    error_id_config_nonexistent = 5,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_player", Value = 6)]
    error_id_no_player = 6,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_player_castle", Value = 7)]
    error_id_no_player_castle = 7,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_map", Value = 8)]
    error_id_no_map = 8,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_resouce_point", Value = 9)]
    error_id_no_resouce_point = 9,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wrong_grid", Value = 10)]
    error_id_wrong_grid = 10,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wrong_version", Value = 11)]
    error_id_wrong_version = 11,
    /// <summary>
    /// Band 50–58 holds the castle checks: upgrade codes take 50–53 and race-change codes take
    /// 54–58.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_state_not_in_nomal", Value = 50)]
    error_id_playercastle_upgrade_state_not_in_nomal = 50,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_population_not_enough", Value = 51)]
    error_id_playercastle_upgrade_population_not_enough = 51,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_not_select_race_special_lv", Value = 52)]
    error_id_playercastle_upgrade_not_select_race_special_lv = 52,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_select_race_none_or_lv", Value = 53)]
    error_id_playercastle_upgrade_select_race_none_or_lv = 53,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_none_race", Value = 54)]
    error_id_playercastle_change_race_none_race = 54,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_not_enough", Value = 55)]
    error_id_playercastle_change_race_not_enough = 55,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_exist_playercastle", Value = 56)]
    error_id_playercastle_change_race_exist_playercastle = 56,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_same_race", Value = 57)]
    error_id_playercastle_change_race_same_race = 57,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_is_zero", Value = 58)]
    error_id_playercastle_change_race_is_zero = 58,
    /// <summary>
    /// World-entry results occupy 90–93 and carry their own unknown-error value at the end of the
    /// band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_enterworld_result_noplayer", Value = 90)]
    error_id_enterworld_result_noplayer = 90,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_enterworld_result_waitforplayerout", Value = 91)]
    error_id_enterworld_result_waitforplayerout = 91,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_enterworld_result_mapnotexist", Value = 92)]
    error_id_enterworld_result_mapnotexist = 92,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_enterworld_result_unknownerror", Value = 93)]
    error_id_enterworld_result_unknownerror = 93,
    /// <summary>
    /// The band running 100–123 is not one subject. Besides building codes it holds a marching code
    /// (103), tile-unlock codes (116–120) and speed-up codes (121–122), so a range test over
    /// 100–123 catches all of them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_resource_notenough", Value = 100)]
    error_id_building_resource_notenough = 100,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_poserror", Value = 101)]
    error_id_building_poserror = 101,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_require_otherbuilding", Value = 102)]
    error_id_building_require_otherbuilding = 102,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_marching_army_notenough", Value = 103)]
    error_id_marching_army_notenough = 103,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_exist_task", Value = 104)]
    error_id_building_exist_task = 104,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_can_not_upgrade", Value = 105)]
    error_id_building_can_not_upgrade = 105,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_can_not_destroy", Value = 106)]
    error_id_building_can_not_destroy = 106,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_pre_city_level", Value = 107)]
    error_id_building_pre_city_level = 107,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_pre_building", Value = 108)]
    error_id_building_pre_building = 108,
    /// <summary>
    /// Resource shortages in this band run food, coin, stone, iron, wood (109–113). The army, kit
    /// and cure bands use the order food, wood, iron, coin, stone instead. Any mapping from a
    /// resource to a code therefore has to be per band: coin is 110 here but 206 for army creation
    /// (200 + 6).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_food", Value = 109)]
    error_id_building_need_food = 109,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_coin", Value = 110)]
    error_id_building_need_coin = 110,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_stone", Value = 111)]
    error_id_building_need_stone = 111,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_iron", Value = 112)]
    error_id_building_need_iron = 112,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_wood", Value = 113)]
    error_id_building_need_wood = 113,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_outofrange_maxnum", Value = 114)]
    error_id_building_outofrange_maxnum = 114,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_item", Value = 115)]
    error_id_building_need_item = 115,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_exist_task", Value = 116)]
    error_id_unlock_tile_exist_task = 116,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_not_lock", Value = 117)]
    error_id_unlock_tile_not_lock = 117,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_all", Value = 118)]
    error_id_unlock_tile_all = 118,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_reward_state", Value = 119)]
    error_id_unlock_tile_reward_state = 119,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_reward_not_exist", Value = 120)]
    error_id_unlock_tile_reward_not_exist = 120,
    /// <summary>
    /// Speed-up failures are not kept in one band. 121 and 122 sit here, while the army, kit,
    /// cure-army and cure-kit cases are 208, 228, 249 and 269, each inside its own subject's band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_unlock_tile_not_exist", Value = 121)]
    error_id_time_speed_up_unlock_tile_not_exist = 121,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_building_not_exist", Value = 122)]
    error_id_time_speed_up_building_not_exist = 122,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_need_same_race", Value = 123)]
    error_id_building_need_same_race = 123,
    /// <summary>
    /// Army creation (200–209) and kit creation (220–228) use the same offsets from their base. The
    /// offsets are +0 existing task, +1 battalion level, +2 out of range, +3 to +7 food, wood,
    /// iron, coin, stone, and +8 speed-up target missing. For example, the kit iron shortage is 220
    /// + 5 = 225, matching army's 205. Only the army band has +9, need same race.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_exist_task", Value = 200)]
    error_id_create_army_exist_task = 200,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_battalion_level_lower", Value = 201)]
    error_id_create_army_battalion_level_lower = 201,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_out_of_range", Value = 202)]
    error_id_create_army_out_of_range = 202,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_food_not_enough", Value = 203)]
    error_id_create_army_food_not_enough = 203,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_wood_not_enough", Value = 204)]
    error_id_create_army_wood_not_enough = 204,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_iron_not_enough", Value = 205)]
    error_id_create_army_iron_not_enough = 205,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_coin_not_enough", Value = 206)]
    error_id_create_army_coin_not_enough = 206,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_stone_not_enough", Value = 207)]
    error_id_create_army_stone_not_enough = 207,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_army_not_exist", Value = 208)]
    error_id_time_speed_up_army_not_exist = 208,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_need_same_race", Value = 209)]
    error_id_create_army_need_same_race = 209,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_exist_task", Value = 220)]
    error_id_create_kit_exist_task = 220,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_battalion_level_lower", Value = 221)]
    error_id_create_kit_battalion_level_lower = 221,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_out_of_range", Value = 222)]
    error_id_create_kit_out_of_range = 222,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_food_not_enough", Value = 223)]
    error_id_create_kit_food_not_enough = 223,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_wood_not_enough", Value = 224)]
    error_id_create_kit_wood_not_enough = 224,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_iron_not_enough", Value = 225)]
    error_id_create_kit_iron_not_enough = 225,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_coin_not_enough", Value = 226)]
    error_id_create_kit_coin_not_enough = 226,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_kit_stone_not_enough", Value = 227)]
    error_id_create_kit_stone_not_enough = 227,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_kit_not_exist", Value = 228)]
    error_id_time_speed_up_kit_not_exist = 228,
    /// <summary>
    /// Cure army (240–249) and cure kit (260–269) also share offsets. They are +0 existing task, +1
    /// too many, +2 not existing, +3 to +7 the five resources in army-creation order, +8 count and
    /// +9 speed-up target missing. So cure-kit coin is 260 + 6 = 266, against 246 for cure army.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_exist_task", Value = 240)]
    error_id_cure_army_exist_task = 240,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_too_more", Value = 241)]
    error_id_cure_army_too_more = 241,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_not_exist", Value = 242)]
    error_id_cure_army_not_exist = 242,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_food_not_enough", Value = 243)]
    error_id_cure_army_food_not_enough = 243,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_wood_not_enough", Value = 244)]
    error_id_cure_army_wood_not_enough = 244,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_iron_not_enough", Value = 245)]
    error_id_cure_army_iron_not_enough = 245,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_coin_not_enough", Value = 246)]
    error_id_cure_army_coin_not_enough = 246,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_stone_not_enough", Value = 247)]
    error_id_cure_army_stone_not_enough = 247,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_army_count", Value = 248)]
    error_id_cure_army_count = 248,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_cure_army_not_exist", Value = 249)]
    error_id_time_speed_up_cure_army_not_exist = 249,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_exist_task", Value = 260)]
    error_id_cure_kit_exist_task = 260,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_too_more", Value = 261)]
    error_id_cure_kit_too_more = 261,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_not_exist", Value = 262)]
    error_id_cure_kit_not_exist = 262,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_food_not_enough", Value = 263)]
    error_id_cure_kit_food_not_enough = 263,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_wood_not_enough", Value = 264)]
    error_id_cure_kit_wood_not_enough = 264,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_iron_not_enough", Value = 265)]
    error_id_cure_kit_iron_not_enough = 265,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_coin_not_enough", Value = 266)]
    error_id_cure_kit_coin_not_enough = 266,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_stone_not_enough", Value = 267)]
    error_id_cure_kit_stone_not_enough = 267,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cure_kit_count", Value = 268)]
    error_id_cure_kit_count = 268,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_cure_kit_not_exist", Value = 269)]
    error_id_time_speed_up_cure_kit_not_exist = 269,
    /// <summary>
    /// League codes start at 300. Creation checks use 300–305 and membership and permission checks
    /// use 310–316, leaving 306–309 unassigned.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_create_level", Value = 300)]
    error_id_league_create_level = 300,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_create_flag_length", Value = 301)]
    error_id_league_create_flag_length = 301,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_create_name_length", Value = 302)]
    error_id_league_create_name_length = 302,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_create_flag_exist", Value = 303)]
    error_id_league_create_flag_exist = 303,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_create_name_exist", Value = 304)]
    error_id_league_create_name_exist = 304,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_exist_league", Value = 305)]
    error_id_league_exist_league = 305,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_flag", Value = 310)]
    error_id_league_flag = 310,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_authority", Value = 311)]
    error_id_league_authority = 311,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_not_member", Value = 312)]
    error_id_league_not_member = 312,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_member_full", Value = 313)]
    error_id_league_member_full = 313,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_leader_quit", Value = 314)]
    error_id_league_leader_quit = 314,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_member_rank_1", Value = 315)]
    error_id_league_member_rank_1 = 315,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_serverid_list", Value = 316)]
    error_id_league_serverid_list = 316,
    /// <summary>
    /// Magic codes are split by operation: 400–404 unlocking and strengthening, 410–411 upgrade,
    /// 420–421 preparation, and 430–443 release and targeting.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_unlock_exist", Value = 400)]
    error_id_magic_unlock_exist = 400,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_unlock_limit_level", Value = 401)]
    error_id_magic_unlock_limit_level = 401,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_unlock_tile_not_enough", Value = 402)]
    error_id_magic_unlock_tile_not_enough = 402,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_strength_devour_card_none", Value = 403)]
    error_id_magic_strength_devour_card_none = 403,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_strength_lv_up_limit", Value = 404)]
    error_id_magic_strength_lv_up_limit = 404,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_upgrade_not_exist", Value = 410)]
    error_id_magic_upgrade_not_exist = 410,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_upgrade_tile_not_enough", Value = 411)]
    error_id_magic_upgrade_tile_not_enough = 411,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_prepare_exist_task", Value = 420)]
    error_id_magic_prepare_exist_task = 420,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_prepare_skill_too_mush", Value = 421)]
    error_id_magic_prepare_skill_too_mush = 421,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_prepare", Value = 430)]
    error_id_magic_release_skill_prepare = 430,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_not_exist", Value = 431)]
    error_id_magic_release_skill_not_exist = 431,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_not_prepare", Value = 432)]
    error_id_magic_release_skill_not_prepare = 432,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_not_exist", Value = 433)]
    error_id_magic_release_skill_target_not_exist = 433,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_not_self", Value = 434)]
    error_id_magic_release_skill_target_not_self = 434,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_not_enemy", Value = 435)]
    error_id_magic_release_skill_target_not_enemy = 435,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_not_friend", Value = 436)]
    error_id_magic_release_skill_target_not_friend = 436,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_exist_buff", Value = 437)]
    error_id_magic_release_skill_target_exist_buff = 437,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_target_have_not_enough_mp", Value = 438)]
    error_id_magic_release_skill_target_have_not_enough_mp = 438,
    /// <summary>
    /// The buff-list lookups at 439–440 sit among the release codes rather than in a band of their
    /// own, so a range test over 430–443 includes them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_target_buff_list_target_not_exist", Value = 439)]
    error_id_get_target_buff_list_target_not_exist = 439,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_target_buff_list_target_is_self", Value = 440)]
    error_id_get_target_buff_list_target_is_self = 440,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_release_skill_out_of_range", Value = 441)]
    error_id_magic_release_skill_out_of_range = 441,
    /// <summary>
    /// 442–443 cover transfer restrictions and are the highest numbers in the magic band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_use_magic_transfer_self_forbid_transfer", Value = 442)]
    error_id_use_magic_transfer_self_forbid_transfer = 442,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_use_magic_fixed_transfer_tagetpoint_not_transfer", Value = 443)]
    error_id_use_magic_fixed_transfer_tagetpoint_not_transfer = 443,
    /// <summary>
    /// Marching codes begin at 500 and are the largest values in this enum.
    /// error_id_marching_army_notenough at 103 is a separate marching entry placed in the building
    /// band.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_marching_not_exist", Value = 500)]
    error_id_marching_not_exist = 500,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_marching_castle_not_exist", Value = 501)]
    error_id_marching_castle_not_exist = 501
  }
  
  /// <summary>
  /// Operation kinds are numbered 0–10 and 101–103, with the delimiter value 100 between the two
  /// groups.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "internal_building_operate_notify_type")]
  public enum internal_building_operate_notify_type
  {
    /// <summary>
    /// none at 0 is default(internal_building_operate_notify_type), so an unassigned value means no
    /// operation rather than create.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_none", Value = 0)]
    internal_building_operate_notify_type_none = 0,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_create", Value = 1)]
    internal_building_operate_notify_type_create = 1,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_destroy", Value = 2)]
    internal_building_operate_notify_type_destroy = 2,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_create_army", Value = 3)]
    internal_building_operate_notify_type_create_army = 3,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_create_kit", Value = 4)]
    internal_building_operate_notify_type_create_kit = 4,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_forge", Value = 5)]
    internal_building_operate_notify_type_forge = 5,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_technology", Value = 6)]
    internal_building_operate_notify_type_technology = 6,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_upgrade", Value = 7)]
    internal_building_operate_notify_type_upgrade = 7,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_cure_army", Value = 8)]
    internal_building_operate_notify_type_cure_army = 8,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_cure_kit", Value = 9)]
    internal_building_operate_notify_type_cure_kit = 9,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_unlock", Value = 10)]
    internal_building_operate_notify_type_unlock = 10,
    /// <summary>
    /// 100 separates 0–10 from 101–103. If code tests a value against this member with less-than or
    /// greater-than, a new member's number decides which group it joins: 11 would fall below and
    /// 104 above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_delimiter", Value = 100)]
    internal_building_operate_notify_type_delimiter = 100,
    /// <summary>
    /// This name starts with internal_marching rather than internal_building, yet it shares this
    /// enum and the range above the delimiter with the magic-preparation and race-change entries.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "internal_marching_operate_notify_type_gostation", Value = 101)]
    internal_marching_operate_notify_type_gostation = 101,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_magic_prepare_skill", Value = 102)]
    internal_building_operate_notify_type_magic_prepare_skill = 102,
    [global::ProtoBuf.ProtoEnum(Name = "internal_building_operate_notify_type_change_race", Value = 103)]
    internal_building_operate_notify_type_change_race = 103
  }
  
  /// <summary>
  /// Numbering starts at 1 with no zero member. default(login_type) is therefore 0, a value the C#
  /// enum can hold but has no name for, and Enum.IsDefined returns false for it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "login_type")]
  public enum login_type
  {
    [global::ProtoBuf.ProtoEnum(Name = "Login_Type_Test", Value = 1)]
    Login_Type_Test = 1,
    [global::ProtoBuf.ProtoEnum(Name = "Login_Type_PhoneID", Value = 2)]
    Login_Type_PhoneID = 2,
    /// <summary>
    /// 3 is the highest login method here. A larger number read from a peer has no named member in
    /// this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "Login_Type_AccountName", Value = 3)]
    Login_Type_AccountName = 3
  }
}
