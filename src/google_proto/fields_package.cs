/*
 * Declares the protobuf-net enums whose numbers are exchanged as wire values. object_field gives
 * slot indices for the fields of object records, object_type gives one bit per kind of object, and
 * statistics_field numbers four counters. The slot indices in object_field are not one running
 * sequence. Entries 0–3 form a common header, and each family of names (player, mapobj, resource,
 * castle, marching) starts its own numbering above a lower block. As a result, the same number
 * stands for different fields depending on the object's kind. Several names also share a number,
 * and each *_end entry is one past the highest index of its family.
 */
namespace google_proto
{
	namespace fields
	{
		/// <summary>
		/// Numbers are not unique across this enum: 9 is resource_field_level,
		/// castle_field_inner_id and marching_field_soruce_id at once. Casting an int to
		/// object_field and calling ToString therefore yields only one of those names, and a switch
		/// over object_field cannot carry two case labels with the same value. Code that turns a
		/// raw index into a meaning has to choose the family from the object's kind before looking
		/// the index up.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"object_field")]
		public enum object_field
		{
			
			/// <summary>
			/// Entries 0 to 3 are the header that sits beneath every family's numbering, with guid
			/// and guid_01 in the two lowest slots.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"object_field_guid", Value=0)]
			object_field_guid = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"object_field_guid_01", Value=1)]
			object_field_guid_01 = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"object_field_type", Value=2)]
			object_field_type = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"object_field_subtype", Value=3)]
			object_field_subtype = 3,
			
			/// <summary>
			/// object_end is one past the last header entry, so its value 4 equals the number of
			/// header slots.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"object_end", Value=4)]
			object_end = 4,
			
			/// <summary>
			/// Player entries start at 5, one above object_end, and run to 30 with gaps. No name
			/// here covers 11, 15–19 or 24–29, so a value in those ranges cast to object_field
			/// prints as a bare number.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_level", Value=5)]
			player_field_level = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_headicon", Value=6)]
			player_field_headicon = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_leagueid", Value=7)]
			player_field_leagueid = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_kingdomid", Value=8)]
			player_field_kingdomid = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_citycount", Value=9)]
			player_field_citycount = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_powerpoint", Value=10)]
			player_field_powerpoint = 10,
			
			/// <summary>
			/// The three title entries follow index = 11 + n, so title 2 is 13 and title 3 is 14.
			/// Index 11 itself has no name.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_title_1", Value=12)]
			player_field_title_1 = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_title_2", Value=13)]
			player_field_title_2 = 13,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_title_3", Value=14)]
			player_field_title_3 = 14,
			
			/// <summary>
			/// player_field_private and player_field_gold both have the value 20, so they are one
			/// and the same object_field value. Equality tests cannot tell them apart, and ToString
			/// returns only one of the two names.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_private", Value=20)]
			player_field_private = 20,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_gold", Value=20)]
			player_field_gold = 20,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_viplevel", Value=21)]
			player_field_viplevel = 21,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_vippoint", Value=22)]
			player_field_vippoint = 22,
			
			/// <summary>
			/// player_field_viptime has the same value, 22, as player_field_vippoint just above, so
			/// both names refer to the same index.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_viptime", Value=22)]
			player_field_viptime = 22,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_clutruepoint", Value=23)]
			player_field_clutruepoint = 23,
			
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_leaguepoint", Value=30)]
			player_field_leaguepoint = 30,
			
			/// <summary>
			/// At 31, player_field_end is one past player_field_leaguepoint. Used as a length, it
			/// covers indices 0 to 30. A player entry added above 30 needs this value raised as
			/// well, so that it stays one past the last entry.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"player_field_end", Value=31)]
			player_field_end = 31,
			
			/// <summary>
			/// Map-object entries begin at 6 rather than at object_end (4). Numerically, 6–8
			/// coincide with player_field_headicon, player_field_leagueid and
			/// player_field_kingdomid.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"mapobj_field_grid_x", Value=6)]
			mapobj_field_grid_x = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"mapobj_field_grid_y", Value=7)]
			mapobj_field_grid_y = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"mapobj_field_move_speed", Value=8)]
			mapobj_field_move_speed = 8,
			
			/// <summary>
			/// Resource entries continue from 9, directly after mapobj_field_move_speed (8), so
			/// their numbers do not collide with the map-object entries 6–8.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_level", Value=9)]
			resource_field_level = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_count", Value=10)]
			resource_field_count = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_start_time", Value=11)]
			resource_field_start_time = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_left_time", Value=12)]
			resource_field_left_time = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_total_time", Value=13)]
			resource_field_total_time = 13,
			
			/// <summary>
			/// resource_field_end (14) is one past resource_field_total_time, giving a resource
			/// record indices 0 to 13.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"resource_field_end", Value=14)]
			resource_field_end = 14,
			
			/// <summary>
			/// Castle entries also start at 9, so 9 to 13 mean resource fields or castle fields
			/// depending on the object's kind. Like the resource entries, they sit above the
			/// map-object entries 6–8.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_inner_id", Value=9)]
			castle_field_inner_id = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_state", Value=10)]
			castle_field_state = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_race", Value=11)]
			castle_field_race = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_level", Value=12)]
            castle_field_level = 12, 


            /// <summary>
            /// After castle_field_before_level (13), the indices 14 and 15 are unnamed. The
            /// before_* population and power entries resume at 16.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"castle_field_before_level", Value = 13)]
            castle_field_before_level = 13, 

            #region castle_power

            /// <summary>
            /// Each quantity in this region gets two adjacent entries, _low at the smaller index
            /// and _high at the next: population uses 16/17 and powerpoint uses 18/19.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"castle_field_before_population_low", Value = 16)]
            castle_field_before_population_low = 16, 

            [global::ProtoBuf.ProtoEnum(Name = @"castle_field_before_population_high", Value = 17)]
            castle_field_before_population_high = 17, 

            [global::ProtoBuf.ProtoEnum(Name = @"castle_field_before_powerpoint_low", Value = 18)]
            castle_field_before_powerpoint_low = 18, 

            [global::ProtoBuf.ProtoEnum(Name = @"castle_field_before_powerpoint_high", Value = 19)]
            castle_field_before_powerpoint_high = 19, 
            #endregion
			/// <summary>
			/// castle_field_leagueid and castle_field_private share 20. So do player_field_private,
			/// player_field_gold and marching_field_army_type_2_count, which gives the number 20
			/// five names in this enum.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_leagueid", Value=20)]
			castle_field_leagueid = 20,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_private", Value=20)]
			castle_field_private = 20,
			
			/// <summary>
			/// The help and marching max counts take 21 and 22. No castle name covers 23 or 24, and
			/// the current-stock block starts at 25.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_help_maxcount", Value=21)]
			castle_field_help_maxcount = 21,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_marching_maxcount", Value=22)]
			castle_field_marching_maxcount = 22,
			
			/// <summary>
			/// Current stocks take two slots each, in the fixed resource order food, coin, wood,
			/// stone, iron, population, magic. For resource r, counted from 0 in that order, the
			/// low slot is 25 + 2r and the high slot is 26 + 2r. Iron (r = 4) is therefore 33 and
			/// 34, and magic (r = 6) ends the block at 38.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_food_low", Value=25)]
			castle_field_cur_food_low = 25,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_food_high", Value=26)]
			castle_field_cur_food_high = 26,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_coin_low", Value=27)]
			castle_field_cur_coin_low = 27,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_coin_high", Value=28)]
			castle_field_cur_coin_high = 28,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_wood_low", Value=29)]
			castle_field_cur_wood_low = 29,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_wood_high", Value=30)]
			castle_field_cur_wood_high = 30,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_stone_low", Value=31)]
			castle_field_cur_stone_low = 31,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_stone_high", Value=32)]
			castle_field_cur_stone_high = 32,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_iron_low", Value=33)]
			castle_field_cur_iron_low = 33,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_iron_high", Value=34)]
			castle_field_cur_iron_high = 34,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_population_low", Value=35)]
			castle_field_cur_population_low = 35,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_population_high", Value=36)]
			castle_field_cur_population_high = 36,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_magic_low", Value=37)]
			castle_field_cur_magic_low = 37,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_cur_magic_high", Value=38)]
			castle_field_cur_magic_high = 38,
			
			/// <summary>
			/// Output entries use one slot each in the same resource order, at 39 + r: food is 39,
			/// population (r = 5) is 44 and magic (r = 6) is 45.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_food_output", Value=39)]
			castle_field_food_output = 39,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_coin_output", Value=40)]
			castle_field_coin_output = 40,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_wood_output", Value=41)]
			castle_field_wood_output = 41,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_stone_output", Value=42)]
			castle_field_stone_output = 42,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_iron_output", Value=43)]
			castle_field_iron_output = 43,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_population_output", Value=44)]
			castle_field_population_output = 44,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_magic_output", Value=45)]
			castle_field_magic_output = 45,
			
			/// <summary>
			/// Each limit sits exactly seven above its matching output, at 46 + r: food goes from
			/// 39 to 46, and magic from 45 to 52.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_food_output_limit", Value=46)]
			castle_field_food_output_limit = 46,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_coin_output_limit", Value=47)]
			castle_field_coin_output_limit = 47,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_wood_output_limit", Value=48)]
			castle_field_wood_output_limit = 48,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_stone_output_limit", Value=49)]
			castle_field_stone_output_limit = 49,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_iron_output_limit", Value=50)]
			castle_field_iron_output_limit = 50,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_population_output_limit", Value=51)]
			castle_field_population_output_limit = 51,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_magic_output_limit", Value=52)]
			castle_field_magic_output_limit = 52,
			
			/// <summary>
			/// Protect entries cover only the first five resources, at 53 + r for food through
			/// iron. Population and magic have no protect entry, so the base block starts right
			/// after iron, at 58.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_food_protect", Value=53)]
			castle_field_food_protect = 53,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_coin_protect", Value=54)]
			castle_field_coin_protect = 54,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_wood_protect", Value=55)]
			castle_field_wood_protect = 55,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_stone_protect", Value=56)]
			castle_field_stone_protect = 56,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_iron_protect", Value=57)]
			castle_field_iron_protect = 57,
			
			/// <summary>
			/// Each base output sits nineteen above its matching output, at 58 + r: food goes from
			/// 39 to 58, population from 44 to 63, and magic from 45 to 64.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_food_output_base", Value=58)]
			castle_field_food_output_base = 58,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_coin_output_base", Value=59)]
			castle_field_coin_output_base = 59,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_wood_output_base", Value=60)]
			castle_field_wood_output_base = 60,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_stone_output_base", Value=61)]
			castle_field_stone_output_base = 61,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_iron_output_base", Value=62)]
			castle_field_iron_output_base = 62,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_population_output_base", Value=63)]
			castle_field_population_output_base = 63,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_magic_output_base", Value=64)]
			castle_field_magic_output_base = 64,
			
			/// <summary>
			/// Forge item n is 64 + n for n from 1 to 5, so item 3 is 67. The three forge timers
			/// follow at 70 to 72.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_item_1", Value=65)]
			castle_field_forge_item_1 = 65,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_item_2", Value=66)]
			castle_field_forge_item_2 = 66,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_item_3", Value=67)]
			castle_field_forge_item_3 = 67,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_item_4", Value=68)]
			castle_field_forge_item_4 = 68,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_item_5", Value=69)]
			castle_field_forge_item_5 = 69,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_left_time", Value=70)]
			castle_field_forge_left_time = 70,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_help_left_time", Value=71)]
			castle_field_forge_help_left_time = 71,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_forge_help_max_time", Value=72)]
			castle_field_forge_help_max_time = 72,
			
			/// <summary>
			/// The research block 73 to 76 holds an id and then three timers that line up with the
			/// forge timers at an offset of four: forge_left_time 70 pairs with research_left_time
			/// 74, and likewise 71 with 75 and 72 with 76.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_research_id", Value=73)]
			castle_field_research_id = 73,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_research_left_time", Value=74)]
			castle_field_research_left_time = 74,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_research_help_left_time", Value=75)]
			castle_field_research_help_left_time = 75,
			
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_research_help_max_time", Value=76)]
			castle_field_research_help_max_time = 76,
			
			/// <summary>
			/// castle_field_end (77) is one past castle_field_research_help_max_time. The same
			/// number is also marching_field_army_type_31, so it acts as an end marker only for
			/// castle records.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"castle_field_end", Value=77)]
			castle_field_end = 77,
			
			/// <summary>
			/// Marching entries also start at 9, above the map-object entries 6–8. The source id
			/// and its two coordinates take 9 to 11, and the target id and its coordinates take 12
			/// to 14.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_soruce_id", Value=9)]
			marching_field_soruce_id = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_soruce_gird_x", Value=10)]
			marching_field_soruce_gird_x = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_soruce_gird_y", Value=11)]
			marching_field_soruce_gird_y = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_target_id", Value=12)]
			marching_field_target_id = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_target_gird_x", Value=13)]
			marching_field_target_gird_x = 13,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_target_gird_y", Value=14)]
			marching_field_target_gird_y = 14,
			
			/// <summary>
			/// The start and left time sit at 15 and 16, but marching_field_total_time is at 111,
			/// after the army and resource blocks.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_start_time", Value=15)]
			marching_field_start_time = 15,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_left_time", Value=16)]
			marching_field_left_time = 16,
			
			/// <summary>
			/// Army slots alternate between type and count. Army n, for n from 1 to 40, has its
			/// type at 15 + 2n and its count at 16 + 2n. So army 1 is 17/18, army 12 is 39/40, and
			/// army 40 ends the block at 95/96.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_1", Value=17)]
			marching_field_army_type_1 = 17,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_1_count", Value=18)]
			marching_field_army_type_1_count = 18,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_2", Value=19)]
			marching_field_army_type_2 = 19,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_2_count", Value=20)]
			marching_field_army_type_2_count = 20,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_3", Value=21)]
			marching_field_army_type_3 = 21,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_3_count", Value=22)]
			marching_field_army_type_3_count = 22,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_4", Value=23)]
			marching_field_army_type_4 = 23,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_4_count", Value=24)]
			marching_field_army_type_4_count = 24,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_5", Value=25)]
			marching_field_army_type_5 = 25,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_5_count", Value=26)]
			marching_field_army_type_5_count = 26,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_6", Value=27)]
			marching_field_army_type_6 = 27,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_6_count", Value=28)]
			marching_field_army_type_6_count = 28,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_7", Value=29)]
			marching_field_army_type_7 = 29,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_7_count", Value=30)]
			marching_field_army_type_7_count = 30,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_8", Value=31)]
			marching_field_army_type_8 = 31,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_8_count", Value=32)]
			marching_field_army_type_8_count = 32,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_9", Value=33)]
			marching_field_army_type_9 = 33,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_9_count", Value=34)]
			marching_field_army_type_9_count = 34,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_10", Value=35)]
			marching_field_army_type_10 = 35,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_10_count", Value=36)]
			marching_field_army_type_10_count = 36,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_11", Value=37)]
			marching_field_army_type_11 = 37,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_11_count", Value=38)]
			marching_field_army_type_11_count = 38,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_12", Value=39)]
			marching_field_army_type_12 = 39,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_12_count", Value=40)]
			marching_field_army_type_12_count = 40,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_13", Value=41)]
			marching_field_army_type_13 = 41,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_13_count", Value=42)]
			marching_field_army_type_13_count = 42,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_14", Value=43)]
			marching_field_army_type_14 = 43,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_14_count", Value=44)]
			marching_field_army_type_14_count = 44,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_15", Value=45)]
			marching_field_army_type_15 = 45,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_15_count", Value=46)]
			marching_field_army_type_15_count = 46,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_16", Value=47)]
			marching_field_army_type_16 = 47,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_16_count", Value=48)]
			marching_field_army_type_16_count = 48,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_17", Value=49)]
			marching_field_army_type_17 = 49,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_17_count", Value=50)]
			marching_field_army_type_17_count = 50,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_18", Value=51)]
			marching_field_army_type_18 = 51,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_18_count", Value=52)]
			marching_field_army_type_18_count = 52,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_19", Value=53)]
			marching_field_army_type_19 = 53,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_19_count", Value=54)]
			marching_field_army_type_19_count = 54,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_20", Value=55)]
			marching_field_army_type_20 = 55,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_20_count", Value=56)]
			marching_field_army_type_20_count = 56,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_21", Value=57)]
			marching_field_army_type_21 = 57,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_21_count", Value=58)]
			marching_field_army_type_21_count = 58,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_22", Value=59)]
			marching_field_army_type_22 = 59,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_22_count", Value=60)]
			marching_field_army_type_22_count = 60,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_23", Value=61)]
			marching_field_army_type_23 = 61,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_23_count", Value=62)]
			marching_field_army_type_23_count = 62,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_24", Value=63)]
			marching_field_army_type_24 = 63,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_24_count", Value=64)]
			marching_field_army_type_24_count = 64,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_25", Value=65)]
			marching_field_army_type_25 = 65,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_25_count", Value=66)]
			marching_field_army_type_25_count = 66,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_26", Value=67)]
			marching_field_army_type_26 = 67,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_26_count", Value=68)]
			marching_field_army_type_26_count = 68,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_27", Value=69)]
			marching_field_army_type_27 = 69,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_27_count", Value=70)]
			marching_field_army_type_27_count = 70,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_28", Value=71)]
			marching_field_army_type_28 = 71,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_28_count", Value=72)]
			marching_field_army_type_28_count = 72,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_29", Value=73)]
			marching_field_army_type_29 = 73,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_29_count", Value=74)]
			marching_field_army_type_29_count = 74,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_30", Value=75)]
			marching_field_army_type_30 = 75,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_30_count", Value=76)]
			marching_field_army_type_30_count = 76,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_31", Value=77)]
			marching_field_army_type_31 = 77,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_31_count", Value=78)]
			marching_field_army_type_31_count = 78,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_32", Value=79)]
			marching_field_army_type_32 = 79,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_32_count", Value=80)]
			marching_field_army_type_32_count = 80,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_33", Value=81)]
			marching_field_army_type_33 = 81,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_33_count", Value=82)]
			marching_field_army_type_33_count = 82,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_34", Value=83)]
			marching_field_army_type_34 = 83,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_34_count", Value=84)]
			marching_field_army_type_34_count = 84,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_35", Value=85)]
			marching_field_army_type_35 = 85,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_35_count", Value=86)]
			marching_field_army_type_35_count = 86,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_36", Value=87)]
			marching_field_army_type_36 = 87,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_36_count", Value=88)]
			marching_field_army_type_36_count = 88,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_37", Value=89)]
			marching_field_army_type_37 = 89,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_37_count", Value=90)]
			marching_field_army_type_37_count = 90,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_38", Value=91)]
			marching_field_army_type_38 = 91,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_38_count", Value=92)]
			marching_field_army_type_38_count = 92,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_39", Value=93)]
			marching_field_army_type_39 = 93,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_39_count", Value=94)]
			marching_field_army_type_39_count = 94,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_40", Value=95)]
			marching_field_army_type_40 = 95,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_army_type_40_count", Value=96)]
			marching_field_army_type_40_count = 96,
			
			/// <summary>
			/// marching_field_marching_type (97) follows directly after army 40's count (96), and
			/// the hero id comes next at 98.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_marching_type", Value=97)]
			marching_field_marching_type = 97,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_hero_id", Value=98)]
			marching_field_hero_id = 98,
			
			/// <summary>
			/// Carried resources alternate type and count in the same way as the army slots. Pair
			/// k, for k from 1 to 6, has its type at 97 + 2k and its count at 98 + 2k, so pair 1 is
			/// 99/100 and pair 6 is 109/110.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_1", Value=99)]
			marching_field_resource_type_1 = 99,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_1", Value=100)]
			marching_field_resource_count_1 = 100,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_2", Value=101)]
			marching_field_resource_type_2 = 101,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_2", Value=102)]
			marching_field_resource_count_2 = 102,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_3", Value=103)]
			marching_field_resource_type_3 = 103,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_3", Value=104)]
			marching_field_resource_count_3 = 104,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_4", Value=105)]
			marching_field_resource_type_4 = 105,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_4", Value=106)]
			marching_field_resource_count_4 = 106,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_5", Value=107)]
			marching_field_resource_type_5 = 107,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_5", Value=108)]
			marching_field_resource_count_5 = 108,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_type_6", Value=109)]
			marching_field_resource_type_6 = 109,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_resource_count_6", Value=110)]
			marching_field_resource_count_6 = 110,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_total_time", Value=111)]
			marching_field_total_time = 111,
			
			/// <summary>
			/// The league id (112) and the weight (113) come after the total time and close the
			/// marching entries.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_league_id", Value=112)]
			marching_field_league_id = 112,
			
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_weight", Value=113)]
			marching_field_weight = 113,
			
			/// <summary>
			/// marching_field_end (114) is the highest value in object_field and one past
			/// marching_field_weight. Used as a length, it covers every marching index from 0 to
			/// 113, including the header 0–3 and the map-object entries 6–8.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"marching_field_end", Value=114)]
			marching_field_end = 114
		}
	
		/// <summary>
		/// Every member after type_none is a distinct power of two from 1 to 4096, one bit each
		/// across bits 0 to 12. Kinds can therefore be OR-ed together and tested with a bitwise AND
		/// without collisions: 36 is type_playercastle (32) plus type_mapobject (4). The enum has
		/// no [Flags] attribute, so ToString on such a combination returns the number rather than
		/// the names.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"object_type")]
		public enum object_type
		{
			
			/// <summary>
			/// type_none is 0, which is also the default of the enum. Since ANDing any mask with 0
			/// gives 0, type_none cannot be tested as a bit.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"type_none", Value=0)]
			type_none = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_object", Value=1)]
			type_object = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_player", Value=2)]
			type_player = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_mapobject", Value=4)]
			type_mapobject = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_marching", Value=8)]
			type_marching = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_building", Value=16)]
			type_building = 16,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_playercastle", Value=32)]
			type_playercastle = 32,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_guildcastle", Value=64)]
			type_guildcastle = 64,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_monstercastle", Value=128)]
			type_monstercastle = 128,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_resourcepoint", Value=256)]
			type_resourcepoint = 256,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_destroycastle", Value=512)]
			type_destroycastle = 512,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_flagcastle", Value=1024)]
			type_flagcastle = 1024,
			
			[global::ProtoBuf.ProtoEnum(Name=@"type_centercastle", Value=2048)]
			type_centercastle = 2048,
			
			/// <summary>
			/// type_observeclient is the highest bit, bit 12. All thirteen bits set together sum to
			/// 8191.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"type_observeclient", Value=4096)]
			type_observeclient = 4096
		}
	
		/// <summary>
		/// Unlike object_field, these values are dense from 0 to 3 and unique, so each number maps
		/// back to exactly one name.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"statistics_field")]
		public enum statistics_field
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"statistics_field_battle_win", Value=0)]
			statistics_field_battle_win = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"statistics_field_battle_fail", Value=1)]
			statistics_field_battle_fail = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"statistics_field_attack_win", Value=2)]
			statistics_field_attack_win = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"statistics_field_attack_fail", Value=3)]
			statistics_field_attack_fail = 3
		}
	}
	
}
