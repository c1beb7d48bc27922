/*
 * Defines the result codes as a protobuf-net enum whose members are plain integers. Zero means no
 * error, and every other member sits in a numeric band shared by related names: 50s for castle
 * upgrade and race change, 2400s for league, 2700s for march, 4100s for magic, and so on. A
 * message field of this type carries only the integer set by each Value argument. Code that reads
 * such a field compares or switches on these members. Since C# lets any int be cast to the enum,
 * code that does so must also handle numbers that have no member.
 */
namespace proto.new_message {
	/// <summary>
	/// The contract name is used only when protobuf-net writes schema text for the type. Protobuf
	/// never puts type names in the encoded bytes, so renaming the C# enum leaves already encoded
	/// data readable. The underlying type is the default int, so every Value must fit in 32 bits.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"error_id")]
	public enum error_id {
		/// <summary>
		/// Zero is the value of default(error_id), so a field of this type that was never assigned
		/// reads as error_id_noerror. Code that tests for success can compare with this member, or
		/// with zero after a cast. Giving another member the value 0 would make an unset field read
		/// as that failure instead.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_noerror", Value = 0)]
		error_id_noerror = 0,
		/// <summary>
		/// The numbers 1, 3 and 4 have no member. Casting one of them to error_id still works in
		/// C#. Enum.IsDefined returns false for it, ToString yields the bare digits, and a switch
		/// over the named members sends it to the default branch.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_login_passworderror", Value = 2)]
		error_id_login_passworderror = 2,
		/// <summary>
		/// error_id_config_nonexistent (5) and error_id_config_error (2447, further down) are
		/// separate numbers. Code that checks for a configuration failure by value has to list
		/// both, plus any of the many more specific *_cfg_* codes it cares about.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_config_nonexistent", Value = 5)]
		error_id_config_nonexistent = 5,
		/// <summary>
		/// Each Value argument must equal the C# constant on the next line; in every pair here the
		/// two match. Changing either number alone would make the value protobuf-net writes differ
		/// from the one C# code compares against.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_server_busy", Value = 6)]
		error_id_server_busy = 6,
		/// <summary>
		/// Values 7 to 10 and 12 to 13 are not assigned in this lower band. A new low-numbered code
		/// could take one of them without moving any existing member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_wrong_version", Value = 11)]
		error_id_wrong_version = 11,
		/// <summary>
		/// Renaming a member identifier, or the Name string beside it, changes no encoded byte.
		/// Only the Value number travels, so peers built against the same numbers keep agreeing
		/// after a rename.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_account_ban", Value = 14)]
		error_id_account_ban = 14,
		/// <summary>
		/// This member closes the lowest band at 15. The next defined value is 50, so 16 to 49 are
		/// free numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_mobile_testing_error", Value = 15)]
		error_id_mobile_testing_error = 15,
		/// <summary>
		/// The 50 to 59 band holds members whose names start with error_id_playercastle_upgrade_
		/// (50 to 53) or error_id_playercastle_change_race_ (54 to 59). These lines are indented
		/// with spaces, unlike their attribute lines, which has no effect on the compiled values.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_upgrade_state_not_in_nomal", Value = 50)]
    error_id_playercastle_upgrade_state_not_in_nomal = 50,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_upgrade_population_not_enough", Value = 51)]
    error_id_playercastle_upgrade_population_not_enough = 51,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_upgrade_not_select_race_special_lv", Value = 52)]
    error_id_playercastle_upgrade_not_select_race_special_lv = 52,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_upgrade_select_race_none_or_lv", Value = 53)]
    error_id_playercastle_upgrade_select_race_none_or_lv = 53,
		/// <summary>
		/// Value 55 has no member, so the change_race codes run 54 and then 56 to 59. Code that
		/// iterates over a numeric range instead of Enum.GetValues would meet 55 as an unnamed
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_change_race_none_race", Value = 54)]
    error_id_playercastle_change_race_none_race = 54,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_change_race_exist_playercastle", Value = 56)]
    error_id_playercastle_change_race_exist_playercastle = 56,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_change_race_same_race", Value = 57)]
    error_id_playercastle_change_race_same_race = 57,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_change_race_is_zero", Value = 58)]
    error_id_playercastle_change_race_is_zero = 58,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_playercastle_change_race_is_changing", Value = 59)]
    error_id_playercastle_change_race_is_changing = 59,
		/// <summary>
		/// The 101 to 133 band mixes building, resource, item, naming and error_id_gm_error codes.
		/// Unassigned numbers 103 to 123 sit between the first two members and the rest.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_building_poserror", Value = 101)]
		error_id_building_poserror = 101,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_not_found_born_ground", Value = 102)]
		error_id_not_found_born_ground = 102,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_building_no_queue", Value = 124)]
		error_id_building_no_queue = 124,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_building_err", Value = 125)]
		error_id_building_err = 125,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_unlock_err", Value = 126)]
		error_id_unlock_err = 126,
		/// <summary>
		/// Protobuf writes enum values as varints. 0 to 127 take one byte, so this member (127)
		/// encodes as the single byte 0x7F. The next member (128) is the first that needs two.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_gold_time_err", Value = 127)]
		error_id_gold_time_err = 127,
		/// <summary>
		/// Worked number: 128 splits into low seven bits 0000000 with a continuation flag, giving
		/// 0x80, and then the remaining 1, giving 0x01. That yields the two-byte form 0x80 0x01.
		/// Every member from here to the end of the enum stays below 16384 and so needs at most two
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_gold_not_enough", Value = 128)]
		error_id_gold_not_enough = 128,
		/// <summary>
		/// error_id_res_not_enough (129) is one of several resource-shortfall codes. The
		/// per-resource variants sit at 203 to 207, 2610 to 2614, 2638 and 2704. A handler that
		/// reacts to any shortage by value must test each of them, since no bit or range check
		/// covers them all.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_res_not_enough", Value = 129)]
		error_id_res_not_enough = 129,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_item_not_enough", Value = 130)]
		error_id_item_not_enough = 130,
		/// <summary>
		/// Member names are compared case-sensitively by Enum.Parse unless it is told to ignore
		/// case. A string lookup must therefore use the exact spelling shown, such as
		/// error_id_new_name_to_long.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_new_name_to_long", Value = 131)]
		error_id_new_name_to_long = 131,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_name_exist", Value = 132)]
		error_id_name_exist = 132,
		/// <summary>
		/// This is the last value in the 100s band; nothing is defined again until 200.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_gm_error", Value = 133)]
		error_id_gm_error = 133,
		/// <summary>
		/// The 200 to 212 band is named for army creation. Members 203 to 207 each name one
		/// resource in the order food, wood, iron, coin, stone. error_id_create_army_err (200)
		/// opens the band as its broadest name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_err", Value = 200)]
		error_id_create_army_err = 200,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_battalion_level_lower", Value = 201)]
		error_id_create_army_battalion_level_lower = 201,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_out_of_range", Value = 202)]
		error_id_create_army_out_of_range = 202,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_food_not_enough", Value = 203)]
		error_id_create_army_food_not_enough = 203,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_wood_not_enough", Value = 204)]
		error_id_create_army_wood_not_enough = 204,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_iron_not_enough", Value = 205)]
		error_id_create_army_iron_not_enough = 205,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_coin_not_enough", Value = 206)]
		error_id_create_army_coin_not_enough = 206,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_stone_not_enough", Value = 207)]
		error_id_create_army_stone_not_enough = 207,
		/// <summary>
		/// error_id_time_speed_up_army_not_exist carries 208 and so falls inside the create_army
		/// run by number, although its name lacks that prefix. Range checks on 200 to 212 include
		/// it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_time_speed_up_army_not_exist", Value = 208)]
		error_id_time_speed_up_army_not_exist = 208,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_need_same_race", Value = 209)]
		error_id_create_army_need_same_race = 209,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_building_error", Value = 210)]
		error_id_create_army_building_error = 210,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_build_level_not_enough", Value = 211)]
		error_id_create_army_build_level_not_enough = 211,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_army_technology_error", Value = 212)]
		error_id_create_army_technology_error = 212,
		/// <summary>
		/// 300 stands alone; no other member lies between 213 and 999.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_enough_money", Value = 300)]
		error_id_no_enough_money = 300,
		/// <summary>
		/// This member and the two after it (1000 to 1002) are prefixed error_use_item without
		/// error_id_. Code that finds members by matching the error_id_ prefix on names will skip
		/// them, while code that works by value is unaffected.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_use_item", Value = 1000)]
		error_use_item = 1000,
		[global::ProtoBuf.ProtoEnum(Name = @"error_use_item_no_item", Value = 1001)]
		error_use_item_no_item = 1001,
		[global::ProtoBuf.ProtoEnum(Name = @"error_use_item_over_count", Value = 1002)]
		error_use_item_over_count = 1002,
		/// <summary>
		/// error_object_peace (2000) also lacks the error_id_ prefix and is the only member between
		/// 1003 and 2399.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_object_peace", Value = 2000)]
		error_object_peace = 2000,
		/// <summary>
		/// The league band runs from 2400 (error_id_league_error) to 2458 with one hole. Most
		/// members carry error_id_league_, but several later ones carry other prefixes while still
		/// numbered in this band.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_error", Value = 2400)]
		error_id_league_error = 2400,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_repeat_create", Value = 2401)]
		error_id_league_repeat_create = 2401,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_name_invalid", Value = 2402)]
		error_id_league_name_invalid = 2402,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_tag_invalid", Value = 2403)]
		error_id_league_tag_invalid = 2403,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_level_invalid", Value = 2404)]
		error_id_league_level_invalid = 2404,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_name_tag_exist", Value = 2405)]
		error_id_league_name_tag_exist = 2405,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_not_leader", Value = 2406)]
		error_id_league_not_leader = 2406,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_not_found", Value = 2407)]
		error_id_league_not_found = 2407,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_full", Value = 2408)]
		error_id_league_full = 2408,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_exit", Value = 2409)]
		error_id_league_exit = 2409,
		/// <summary>
		/// error_id_league_help_cd and error_id_league_repeat_help are distinct codes (2410, 2411).
		/// A caller needing one response for both must match both values.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_help_cd", Value = 2410)]
		error_id_league_help_cd = 2410,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_repeat_help", Value = 2411)]
		error_id_league_repeat_help = 2411,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_unkonwn_help", Value = 2412)]
		error_id_league_unkonwn_help = 2412,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_help_failed", Value = 2413)]
		error_id_league_help_failed = 2413,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_leader_quit_error", Value = 2414)]
		error_id_league_leader_quit_error = 2414,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_trade_no_building", Value = 2415)]
		error_id_league_trade_no_building = 2415,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_trade_no_member", Value = 2416)]
		error_id_league_trade_no_member = 2416,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_no_member", Value = 2417)]
		error_id_league_no_member = 2417,
		/// <summary>
		/// The bare name error_id_league_rank (2418) is separate from the later rank-limit codes at
		/// 2453 and 2454; they are not aliases.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_rank", Value = 2418)]
		error_id_league_rank = 2418,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_no_auto_accept", Value = 2419)]
		error_id_league_no_auto_accept = 2419,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_desc_too_long", Value = 2420)]
		error_id_league_desc_too_long = 2420,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_no_authority", Value = 2421)]
		error_id_league_no_authority = 2421,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_card_help_no_item", Value = 2422)]
		error_id_league_card_help_no_item = 2422,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_card_help_no_cfg", Value = 2423)]
		error_id_league_card_help_no_cfg = 2423,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_help_aready", Value = 2424)]
		error_id_league_help_aready = 2424,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_help_over_num", Value = 2425)]
		error_id_league_help_over_num = 2425,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_help_finish", Value = 2426)]
		error_id_league_help_finish = 2426,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_castle_pos_err", Value = 2427)]
		error_id_league_castle_pos_err = 2427,
		/// <summary>
		/// Value 2429 has no member; the numbering jumps from 2428 here to 2430 on the next member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_castle_state_err", Value = 2428)]
		error_id_league_castle_state_err = 2428,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_build_type_err", Value = 2430)]
		error_id_league_build_type_err = 2430,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_build_need_err", Value = 2431)]
		error_id_league_build_need_err = 2431,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_league_castle", Value = 2432)]
		error_id_no_league_castle = 2432,
		/// <summary>
		/// From here to 2437, names such as error_id_target_tech_can_not_donate and
		/// error_id_castle_relief_* drop the league prefix. By number they still sit inside the
		/// 2400 to 2458 band.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_target_tech_can_not_donate", Value = 2433)]
		error_id_target_tech_can_not_donate = 2433,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_castle_relief_march_full", Value = 2434)]
		error_id_castle_relief_march_full = 2434,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_castle_has_my_relief_march", Value = 2435)]
		error_id_castle_has_my_relief_march = 2435,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_castle_relief_cap_not_enough", Value = 2436)]
		error_id_castle_relief_cap_not_enough = 2436,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_ready_set_league_tech_today", Value = 2437)]
		error_id_ready_set_league_tech_today = 2437,
		/// <summary>
		/// error_id_ready_block (2438), error_id_unblock_not_exist (2439),
		/// error_id_can_not_block_self (2446) and error_id_over_max_block (2450) are spread through
		/// this band rather than contiguous.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_ready_block", Value = 2438)]
		error_id_ready_block = 2438,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_unblock_not_exist", Value = 2439)]
		error_id_unblock_not_exist = 2439,
		/// <summary>
		/// Values 2440 to 2444 cover the enemy and peace states, in the order already enemy, not
		/// enemy, already make peace, make peace time, no make peace.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_already_league_enemy", Value = 2440)]
		error_id_already_league_enemy = 2440,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_not_league_enemy", Value = 2441)]
		error_id_not_league_enemy = 2441,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_already_make_peace", Value = 2442)]
		error_id_already_make_peace = 2442,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_make_peace_time", Value = 2443)]
		error_id_make_peace_time = 2443,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_make_peace", Value = 2444)]
		error_id_no_make_peace = 2444,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_leaguecastle_no_exile", Value = 2445)]
		error_id_leaguecastle_no_exile = 2445,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_can_not_block_self", Value = 2446)]
		error_id_can_not_block_self = 2446,
		/// <summary>
		/// error_id_config_error (2447) is numbered inside the league band, although its name
		/// carries no league prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_config_error", Value = 2447)]
		error_id_config_error = 2447,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_league_city_money_not_enough", Value = 2448)]
		error_id_creat_league_city_money_not_enough = 2448,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_kick_out_over_three_rank", Value = 2449)]
		error_id_kick_out_over_three_rank = 2449,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_over_max_block", Value = 2450)]
		error_id_over_max_block = 2450,
		/// <summary>
		/// error_id_aready_have_league (2451) is spelled as shown. A string match on a differently
		/// spelled form would find nothing, while comparisons by value work regardless of spelling.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_aready_have_league", Value = 2451)]
		error_id_aready_have_league = 2451,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_impeach_time_not_enough", Value = 2452)]
		error_id_impeach_time_not_enough = 2452,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_rank_upgrade_max", Value = 2453)]
		error_id_league_rank_upgrade_max = 2453,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_rank_degrade_min", Value = 2454)]
		error_id_league_rank_degrade_min = 2454,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_gift_aready_get", Value = 2455)]
		error_id_league_gift_aready_get = 2455,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_gift_deadline", Value = 2456)]
		error_id_league_gift_deadline = 2456,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_gift_non_existent", Value = 2457)]
		error_id_league_gift_non_existent = 2457,
		/// <summary>
		/// 2458 is the last league-band value; numbers 2459 to 2599 are unassigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_castle_too_far", Value = 2458)]
		error_id_league_castle_too_far = 2458,
		/// <summary>
		/// The 2600 band opens with lookups that find no object (2600 to 2602). Building create,
		/// level-up and destroy codes follow, then resources, tiles, tech, army, city, hospital,
		/// tribe and march restrictions, up to 2658.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_leaguecastle", Value = 2600)]
		error_id_no_leaguecastle = 2600,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_player", Value = 2601)]
		error_id_no_player = 2601,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_castle", Value = 2602)]
		error_id_no_castle = 2602,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_building_already_has_building", Value = 2603)]
		error_id_create_building_already_has_building = 2603,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_levelup_building_no_building", Value = 2604)]
		error_id_levelup_building_no_building = 2604,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_levelup_building_level_error", Value = 2605)]
		error_id_levelup_building_level_error = 2605,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_levelup_building_tile_error", Value = 2606)]
		error_id_levelup_building_tile_error = 2606,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_building_over_max_count", Value = 2607)]
		error_id_create_building_over_max_count = 2607,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_building_race_error", Value = 2608)]
		error_id_create_building_race_error = 2608,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_create_building_no_pre_building", Value = 2609)]
		error_id_create_building_no_pre_building = 2609,
		/// <summary>
		/// Values 2610 to 2614 give one shortage code each for food, wood, stone, iron, and
		/// error_id_sliver_no_enough, in that order. They differ from the create-army shortage
		/// codes at 203 to 207 and must be handled separately.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_food_no_enough", Value = 2610)]
		error_id_food_no_enough = 2610,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_wood_no_enough", Value = 2611)]
		error_id_wood_no_enough = 2611,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_stone_no_enough", Value = 2612)]
		error_id_stone_no_enough = 2612,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_iron_no_enough", Value = 2613)]
		error_id_iron_no_enough = 2613,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sliver_no_enough", Value = 2614)]
		error_id_sliver_no_enough = 2614,
		/// <summary>
		/// error_id_item_num_no_enough (2615) is distinct from error_id_item_not_enough (130) and
		/// error_use_item_no_item (1001). Three values exist for similar-looking item failures.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_item_num_no_enough", Value = 2615)]
		error_id_item_num_no_enough = 2615,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_destroy_building_no_building", Value = 2616)]
		error_id_destroy_building_no_building = 2616,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_unlock_tile_no_land_config", Value = 2617)]
		error_id_unlock_tile_no_land_config = 2617,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_cost_unlock_tile_error", Value = 2618)]
		error_id_cost_unlock_tile_error = 2618,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_get_unlock_reward_title_not_unlock", Value = 2619)]
		error_id_get_unlock_reward_title_not_unlock = 2619,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_get_unlock_reward_title_state_error", Value = 2620)]
		error_id_get_unlock_reward_title_state_error = 2620,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_cost_unlock_cost_error", Value = 2621)]
		error_id_cost_unlock_cost_error = 2621,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_cost_building_cost_error", Value = 2622)]
		error_id_cost_building_cost_error = 2622,
		/// <summary>
		/// These developing-tech codes (2623 to 2626) are separate numbers from
		/// error_id_develop_technology_* at 2901 to 2902 and error_id_technology_developing_now at
		/// 2903.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_cost_developing_pre_tech_error", Value = 2623)]
		error_id_cost_developing_pre_tech_error = 2623,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_cost_developing_tech_config_error", Value = 2624)]
		error_id_cost_developing_tech_config_error = 2624,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_developing_tech_developing_now", Value = 2625)]
		error_id_developing_tech_developing_now = 2625,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_developing_tech_pre_building_error", Value = 2626)]
		error_id_developing_tech_pre_building_error = 2626,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_make_army_config_error", Value = 2627)]
		error_id_make_army_config_error = 2627,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_make_army_not_end", Value = 2628)]
		error_id_make_army_not_end = 2628,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_discard_army_config_error", Value = 2629)]
		error_id_discard_army_config_error = 2629,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_discard_army_error", Value = 2630)]
		error_id_discard_army_error = 2630,
		/// <summary>
		/// Values 2631 to 2635 cover rebuild and city creation. error_id_rebuild_no_time is placed
		/// far from them at 2734.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_rebuild_city_state_error", Value = 2631)]
		error_id_rebuild_city_state_error = 2631,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_rebuild_city_get_pos_error", Value = 2632)]
		error_id_rebuild_city_get_pos_error = 2632,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_city_full", Value = 2633)]
		error_id_creat_city_full = 2633,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_city_pos_valid_creat", Value = 2634)]
		error_id_creat_city_pos_valid_creat = 2634,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_city_error", Value = 2635)]
		error_id_creat_city_error = 2635,
		/// <summary>
		/// The treat-army codes are 2636 to 2638 and then 2651 (error_id_treat_army_treating_now),
		/// with hospital codes 2639 to 2640 in between.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_treat_army_build_type_error", Value = 2636)]
		error_id_treat_army_build_type_error = 2636,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_treat_army_hurt_army_error", Value = 2637)]
		error_id_treat_army_hurt_army_error = 2637,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_treat_army_res_no_enough", Value = 2638)]
		error_id_treat_army_res_no_enough = 2638,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_get_hospital_build_type_error", Value = 2639)]
		error_id_get_hospital_build_type_error = 2639,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_get_hospital_no_building", Value = 2640)]
		error_id_get_hospital_no_building = 2640,
		/// <summary>
		/// Hire-tribe codes occupy 2641 to 2643 here, while error_id_hire_tribe_cap_not_enough is
		/// numbered 2733 in the march band.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hire_tribe_not_enough", Value = 2641)]
		error_id_hire_tribe_not_enough = 2641,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hire_tribe_over_march_count", Value = 2642)]
		error_id_hire_tribe_over_march_count = 2642,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hire_tribe_is_hatred", Value = 2643)]
		error_id_hire_tribe_is_hatred = 2643,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_has_can_not_move_buff", Value = 2644)]
		error_id_has_can_not_move_buff = 2644,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_has_out_side_march", Value = 2645)]
		error_id_has_out_side_march = 2645,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_target_valid_create_city", Value = 2646)]
		error_id_target_valid_create_city = 2646,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_castle_is_exile", Value = 2647)]
		error_id_castle_is_exile = 2647,
		/// <summary>
		/// The second-city and third-city level checks have consecutive numbers, 2648 and 2649.
		/// Each is its own member, not a parameterized code.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_second_city_level_not_enough", Value = 2648)]
		error_id_creat_second_city_level_not_enough = 2648,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_creat_thrid_city_level_not_enough", Value = 2649)]
		error_id_creat_thrid_city_level_not_enough = 2649,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_embassy_building", Value = 2650)]
		error_id_no_embassy_building = 2650,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_treat_army_treating_now", Value = 2651)]
		error_id_treat_army_treating_now = 2651,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_have_aid_army_can_not_move", Value = 2652)]
		error_id_have_aid_army_can_not_move = 2652,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_advance_finish_type", Value = 2653)]
		error_id_advance_finish_type = 2653,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_advance_finish_task_finished", Value = 2654)]
		error_id_advance_finish_task_finished = 2654,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_over_advance_finish_time", Value = 2655)]
		error_id_over_advance_finish_time = 2655,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_tech_develop_level_err", Value = 2656)]
		error_id_tech_develop_level_err = 2656,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_system_develop_level_err", Value = 2657)]
		error_id_system_develop_level_err = 2657,
		/// <summary>
		/// 2658 ends the 2600 band; 2659 to 2700 are unassigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_item_peace_has_outside_march", Value = 2658)]
		error_id_item_peace_has_outside_march = 2658,
		/// <summary>
		/// The 2700 band begins at 2701, not 2700, and runs to 2743 without a hole. It holds march,
		/// saved-position, find, transport, spy, league shop and related codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_can_not_march", Value = 2701)]
		error_id_march_can_not_march = 2701,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_hero_error", Value = 2702)]
		error_id_march_hero_error = 2702,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_army_error", Value = 2703)]
		error_id_march_army_error = 2703,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_res_no_enough", Value = 2704)]
		error_id_march_res_no_enough = 2704,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_tribe_cast_error", Value = 2705)]
		error_id_march_tribe_cast_error = 2705,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_hero_energy_no_enough", Value = 2706)]
		error_id_march_hero_energy_no_enough = 2706,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_boss_cast_error", Value = 2707)]
		error_id_march_boss_cast_error = 2707,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_trade_no_build", Value = 2708)]
		error_id_march_trade_no_build = 2708,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_trade_not_friend", Value = 2709)]
		error_id_march_trade_not_friend = 2709,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_attack_friend", Value = 2710)]
		error_id_march_attack_friend = 2710,
		/// <summary>
		/// error_id_march_return_no_march_id and error_id_march_return_can_not_return (2711, 2712)
		/// are both return failures with distinct numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_return_no_march_id", Value = 2711)]
		error_id_march_return_no_march_id = 2711,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_return_can_not_return", Value = 2712)]
		error_id_march_return_can_not_return = 2712,
		/// <summary>
		/// The saved-position codes are 2713 and 2714, while the matching upper limit
		/// error_id_over_max_save_pos sits at 2742.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_save_pos_add_pos_error", Value = 2713)]
		error_id_save_pos_add_pos_error = 2713,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_save_pos_repeat_pos", Value = 2714)]
		error_id_save_pos_repeat_pos = 2714,
		/// <summary>
		/// The find codes come as pos/level pairs: boss at 2715 and 2716, tribe at 2717 and 2718,
		/// and res at 2739 and 2740, appended later in the band.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_boss_pos_error", Value = 2715)]
		error_id_find_boss_pos_error = 2715,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_boss_level_error", Value = 2716)]
		error_id_find_boss_level_error = 2716,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_tribe_pos_error", Value = 2717)]
		error_id_find_tribe_pos_error = 2717,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_tribe_level_error", Value = 2718)]
		error_id_find_tribe_level_error = 2718,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_transport_res_no_build", Value = 2719)]
		error_id_march_transport_res_no_build = 2719,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_transport_res_not_coc", Value = 2720)]
		error_id_march_transport_res_not_coc = 2720,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_transport_army_not_coc", Value = 2721)]
		error_id_march_transport_army_not_coc = 2721,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_transport_army_has_hero", Value = 2722)]
		error_id_march_transport_army_has_hero = 2722,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_spy_no_building", Value = 2723)]
		error_id_spy_no_building = 2723,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_spy_no_food", Value = 2724)]
		error_id_spy_no_food = 2724,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_trade_over_max_count", Value = 2725)]
		error_id_march_trade_over_max_count = 2725,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_not_allow_hero", Value = 2726)]
		error_id_march_not_allow_hero = 2726,
		/// <summary>
		/// Values 2727 to 2732 carry league names although numbered in the 2700 band. A range test
		/// on 2400 to 2458 for league failures would miss them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_not_league_friend", Value = 2727)]
		error_id_not_league_friend = 2727,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_shop_error", Value = 2728)]
		error_id_league_shop_error = 2728,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_shop_itemid_error", Value = 2729)]
		error_id_league_shop_itemid_error = 2729,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_shop_item_no_count", Value = 2730)]
		error_id_league_shop_item_no_count = 2730,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_shop_cfg_error", Value = 2731)]
		error_id_league_shop_cfg_error = 2731,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_league_no_contribute", Value = 2732)]
		error_id_league_no_contribute = 2732,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hire_tribe_cap_not_enough", Value = 2733)]
		error_id_hire_tribe_cap_not_enough = 2733,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_rebuild_no_time", Value = 2734)]
		error_id_rebuild_no_time = 2734,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_spy_have_unspy_item_buff", Value = 2735)]
		error_id_spy_have_unspy_item_buff = 2735,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_attack_boss_technology_error", Value = 2736)]
		error_id_attack_boss_technology_error = 2736,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_over_max_hire_league_cap", Value = 2737)]
		error_id_over_max_hire_league_cap = 2737,
		/// <summary>
		/// This identifier starts with a capital L in Leauge, unlike every other member, which
		/// affects reflection or string lookups only, never the encoded value 2738.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_Leauge_exploit_not_enough", Value = 2738)]
		error_id_Leauge_exploit_not_enough = 2738,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_res_pos_error", Value = 2739)]
		error_id_find_res_pos_error = 2739,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_find_res_level_error", Value = 2740)]
		error_id_find_res_level_error = 2740,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_can_not_speedup", Value = 2741)]
		error_id_march_can_not_speedup = 2741,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_over_max_save_pos", Value = 2742)]
		error_id_over_max_save_pos = 2742,
		/// <summary>
		/// 2743 is the last 2700-band value; the equipment band starts at 2800.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_march_obj_err", Value = 2743)]
		error_id_march_obj_err = 2743,
		/// <summary>
		/// Values 2800 to 2804 hold the equipment and material codes. Equipment put-on and take-off
		/// failures live in the hero band at 3301 to 3306 instead.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_cfg_equipment", Value = 2800)]
		error_id_no_cfg_equipment = 2800,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_material", Value = 2801)]
		error_id_no_material = 2801,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_equipment", Value = 2802)]
		error_id_no_equipment = 2802,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_upgrage_equipment", Value = 2803)]
		error_id_no_upgrage_equipment = 2803,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_quenching", Value = 2804)]
		error_id_no_quenching = 2804,
		/// <summary>
		/// The technology band starts at 2901, leaving 2900 and 2905 to 3000 free.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_develop_technology_no_cfg", Value = 2901)]
		error_id_develop_technology_no_cfg = 2901,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_develop_technology_pre_err", Value = 2902)]
		error_id_develop_technology_pre_err = 2902,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_technology_developing_now", Value = 2903)]
		error_id_technology_developing_now = 2903,
		/// <summary>
		/// The mail band runs from 3001 to 3007. error_id_op_balck_error is spelled as shown, so
		/// look it up by that exact name or by 3002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_op_mail_error", Value = 3001)]
		error_id_op_mail_error = 3001,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_op_balck_error", Value = 3002)]
		error_id_op_balck_error = 3002,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_mail_not_exist", Value = 3003)]
		error_id_mail_not_exist = 3003,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_mail_reward_err", Value = 3004)]
		error_id_mail_reward_err = 3004,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_send_mail_to_self", Value = 3005)]
		error_id_send_mail_to_self = 3005,
		/// <summary>
		/// error_id_size_too_long (3006) and error_id_mail_content_empty (3007) are the two content
		/// checks in this band. Length failures elsewhere use other codes, such as 131 and 2420.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_size_too_long", Value = 3006)]
		error_id_size_too_long = 3006,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_mail_content_empty", Value = 3007)]
		error_id_mail_content_empty = 3007,
		/// <summary>
		/// The hero band starts at 3300 with error_id_no_hero and runs to 3318. Put-on and take-off
		/// each have a no_hero, no_equip and wrong_pos triple, 3301 to 3303 and 3304 to 3306.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_hero", Value = 3300)]
		error_id_no_hero = 3300,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_put_on_equip_no_hero", Value = 3301)]
		error_id_put_on_equip_no_hero = 3301,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_put_on_equip_no_equip", Value = 3302)]
		error_id_put_on_equip_no_equip = 3302,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_put_on_equip_wrong_pos", Value = 3303)]
		error_id_put_on_equip_wrong_pos = 3303,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_take_off_equip_no_hero", Value = 3304)]
		error_id_take_off_equip_no_hero = 3304,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_take_off_equip_no_equip", Value = 3305)]
		error_id_take_off_equip_no_equip = 3305,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_take_off_equip_wrong_pos", Value = 3306)]
		error_id_take_off_equip_wrong_pos = 3306,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_set_job_no_hero", Value = 3307)]
		error_id_set_job_no_hero = 3307,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hero_skill_pos", Value = 3308)]
		error_id_hero_skill_pos = 3308,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hero_cfg_error", Value = 3309)]
		error_id_hero_cfg_error = 3309,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hero_no_skillpoint", Value = 3310)]
		error_id_hero_no_skillpoint = 3310,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hero_skillpoint_max", Value = 3311)]
		error_id_hero_skillpoint_max = 3311,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_job_lock", Value = 3312)]
		error_id_job_lock = 3312,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_job_id_error", Value = 3313)]
		error_id_job_id_error = 3313,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_job_hero_on", Value = 3314)]
		error_id_job_hero_on = 3314,
		/// <summary>
		/// error_id_hero_name_exist (3315) is separate from error_id_name_exist (132).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_hero_name_exist", Value = 3315)]
		error_id_hero_name_exist = 3315,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_equippos_unlock", Value = 3316)]
		error_id_equippos_unlock = 3316,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_equip_has_put", Value = 3317)]
		error_id_equip_has_put = 3317,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_job_city_error", Value = 3318)]
		error_id_job_city_error = 3318,
		/// <summary>
		/// The task band is 3501 to 3506; 3319 to 3500 are unassigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_task_no_finish", Value = 3501)]
		error_id_task_no_finish = 3501,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_task_no_task", Value = 3502)]
		error_id_task_no_task = 3502,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_task_no_config", Value = 3503)]
		error_id_task_no_config = 3503,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_start_task_no_task", Value = 3504)]
		error_id_start_task_no_task = 3504,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_start_task_state_error", Value = 3505)]
		error_id_start_task_state_error = 3505,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_memory_task", Value = 3506)]
		error_id_no_memory_task = 3506,
		/// <summary>
		/// The relic band is 3701 to 3707 and includes error_id_reward_type_error (3703) and
		/// error_id_libram_item_not_enough (3707), whose names lack the relic prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_relic_cfg_error", Value = 3701)]
		error_id_relic_cfg_error = 3701,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_relic_no_level", Value = 3702)]
		error_id_relic_no_level = 3702,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_reward_type_error", Value = 3703)]
		error_id_reward_type_error = 3703,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_not_hold_relic", Value = 3704)]
		error_id_not_hold_relic = 3704,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_relic_aready_worship", Value = 3705)]
		error_id_relic_aready_worship = 3705,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_no_relic", Value = 3706)]
		error_id_no_relic = 3706,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_libram_item_not_enough", Value = 3707)]
		error_id_libram_item_not_enough = 3707,
		/// <summary>
		/// Only two reserve codes exist, 4001 and 4002; 4003 to 4100 are free.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_reserve_cd", Value = 4001)]
		error_id_reserve_cd = 4001,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_reserve_over_max", Value = 4002)]
		error_id_reserve_over_max = 4002,
		/// <summary>
		/// The magic band runs from 4101 to 4133 with no hole, the longest unbroken run in the
		/// enum. error_id_magic_error opens it as the broadest name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_error", Value = 4101)]
		error_id_magic_error = 4101,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_cfg", Value = 4102)]
		error_id_magic_no_cfg = 4102,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_unlocked", Value = 4103)]
		error_id_magic_unlocked = 4103,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_card", Value = 4104)]
		error_id_magic_no_card = 4104,
		/// <summary>
		/// error_id_magic_no_mochen is used as it stands. Handle it by its value 4105 like the
		/// rest.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_mochen", Value = 4105)]
		error_id_magic_no_mochen = 4105,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_building", Value = 4106)]
		error_id_magic_no_building = 4106,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_level_over_max", Value = 4107)]
		error_id_magic_level_over_max = 4107,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_preparing", Value = 4108)]
		error_id_magic_preparing = 4108,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_prepared", Value = 4109)]
		error_id_magic_prepared = 4109,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_locked", Value = 4110)]
		error_id_magic_locked = 4110,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_prepare", Value = 4111)]
		error_id_magic_no_prepare = 4111,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_target_already", Value = 4112)]
		error_id_magic_target_already = 4112,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_enemy_peace", Value = 4113)]
		error_id_magic_enemy_peace = 4113,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_mana", Value = 4114)]
		error_id_magic_no_mana = 4114,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_target_type", Value = 4115)]
		error_id_magic_target_type = 4115,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_castle_no_move", Value = 4116)]
		error_id_magic_castle_no_move = 4116,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_power", Value = 4117)]
		error_id_magic_no_power = 4117,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_level_up", Value = 4118)]
		error_id_magic_no_level_up = 4118,
		/// <summary>
		/// error_id_has_magic_buf (4119) is named with has_ before magic, unlike its neighbours, so
		/// prefix searches on error_id_magic_ will not find it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_has_magic_buf", Value = 4119)]
		error_id_has_magic_buf = 4119,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_hero_march", Value = 4120)]
		error_id_magic_no_hero_march = 4120,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_march", Value = 4121)]
		error_id_magic_no_march = 4121,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_aid", Value = 4122)]
		error_id_magic_no_aid = 4122,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_can_not_mass", Value = 4123)]
		error_id_magic_can_not_mass = 4123,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_can_not_beattack_and_march", Value = 4124)]
		error_id_magic_can_not_beattack_and_march = 4124,
		/// <summary>
		/// error_id_mass_no_time (4125) has no magic in its name but is numbered between two magic
		/// members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_mass_no_time", Value = 4125)]
		error_id_mass_no_time = 4125,
		/// <summary>
		/// The magic box codes 4126 to 4129 cover full, empty, not_get and none as four separate
		/// values.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_box_full", Value = 4126)]
		error_id_magic_box_full = 4126,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_box_empty", Value = 4127)]
		error_id_magic_box_empty = 4127,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_box_not_get", Value = 4128)]
		error_id_magic_box_not_get = 4128,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_box_none", Value = 4129)]
		error_id_magic_box_none = 4129,
		/// <summary>
		/// Values 4130 to 4133 are the no-task checks for building, developing, training and the
		/// march queue.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_building_task", Value = 4130)]
		error_id_magic_no_building_task = 4130,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_developing_task", Value = 4131)]
		error_id_magic_no_developing_task = 4131,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_training_task", Value = 4132)]
		error_id_magic_no_training_task = 4132,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_magic_no_march_queue", Value = 4133)]
		error_id_magic_no_march_queue = 4133,
		/// <summary>
		/// Chat codes take 4150 to 4152, leaving 4134 to 4149 free after the magic run. The names
		/// are spelled unkonw and quik exactly as shown.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_chat_unkonw_type", Value = 4150)]
		error_id_chat_unkonw_type = 4150,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_chat_too_quik", Value = 4151)]
		error_id_chat_too_quik = 4151,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_chat_level_err", Value = 4152)]
		error_id_chat_level_err = 4152,
		/// <summary>
		/// The policies band is 4301 to 4307, with three reform-specific codes at the end (4305 to
		/// 4307).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_cfg_error", Value = 4301)]
		error_id_policies_cfg_error = 4301,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_pre_error", Value = 4302)]
		error_id_policies_pre_error = 4302,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_school_level_no_enough", Value = 4303)]
		error_id_policies_school_level_no_enough = 4303,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_culture_no_enough", Value = 4304)]
		error_id_policies_culture_no_enough = 4304,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_reform_cd_error", Value = 4305)]
		error_id_policies_reform_cd_error = 4305,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_reform_no_develop", Value = 4306)]
		error_id_policies_reform_no_develop = 4306,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_policies_reform_is_active", Value = 4307)]
		error_id_policies_reform_is_active = 4307,
		/// <summary>
		/// The sevenday band is 4401 to 4404, after which nothing is defined until 4701.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sevenday_day_err", Value = 4401)]
		error_id_sevenday_day_err = 4401,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sevenday_goal_err", Value = 4402)]
		error_id_sevenday_goal_err = 4402,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sevenday_get_timeout", Value = 4403)]
		error_id_sevenday_get_timeout = 4403,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sevenday_not_finish", Value = 4404)]
		error_id_sevenday_not_finish = 4404,
		/// <summary>
		/// The 4700 band holds sign codes at 4701 to 4705 and first-pay codes at 4706 to 4709. A
		/// range check on the whole band would treat both groups alike.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sign_info_error", Value = 4701)]
		error_id_sign_info_error = 4701,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sign_player_level_not_enough", Value = 4702)]
		error_id_sign_player_level_not_enough = 4702,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_sign_cfg_err", Value = 4703)]
		error_id_sign_cfg_err = 4703,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_aready_get_sign_reward", Value = 4704)]
		error_id_aready_get_sign_reward = 4704,
		/// <summary>
		/// error_id_csign_count_not_enough is used as spelled. It sits at 4705, between the sign
		/// reward and first-pay codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_csign_count_not_enough", Value = 4705)]
		error_id_csign_count_not_enough = 4705,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_first_pay_player_level_not_enough", Value = 4706)]
		error_id_first_pay_player_level_not_enough = 4706,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_not_finish_first_pay", Value = 4707)]
		error_id_not_finish_first_pay = 4707,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_aready_get_first_pay_reward", Value = 4708)]
		error_id_aready_get_first_pay_reward = 4708,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_first_pay_cfg_err", Value = 4709)]
		error_id_first_pay_cfg_err = 4709,
		/// <summary>
		/// The final band, 5001 to 5005, holds pay, permanent, time gift, gift item string and
		/// privilege codes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_payid_cfg_error", Value = 5001)]
		error_id_payid_cfg_error = 5001,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_permanent_cfg_error", Value = 5002)]
		error_id_permanent_cfg_error = 5002,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_time_gift_cfg_error", Value = 5003)]
		error_id_time_gift_cfg_error = 5003,
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_gift_item_str_error", Value = 5004)]
		error_id_gift_item_str_error = 5004,
		/// <summary>
		/// This is the last member and has no trailing comma, so appending a member requires adding
		/// one after it. At 5005 it is the largest value, and its varint still fits in two bytes,
		/// as 5005 is below 16384.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"error_id_privilege_error", Value = 5005)]
		error_id_privilege_error = 5005
	}
}
