/*
 * Defines the numbered enumerations that protobuf-net maps between C# members and integer wire
 * values. They cover mail sub-kinds for each mail category, order kinds, duplicate-name kinds, the
 * protocol version, war records, relations, map points, resources, systems, buildings and castles.
 * Each member's ProtoEnum Value equals its C# constant, so the number sent on the wire is the same
 * as a plain integer cast. Nothing here runs or holds state, but any peer that decodes these
 * numbers must use the same table, so changing or reusing a number changes what existing messages
 * mean.
 */
using ProtoBuf;
using System;

namespace proto.new_message
{
	/// <summary>
	/// Numbered 1 to 5 with no 0 member, so default(SubMailTypeAct) is 0, which names none of these
	/// and makes Enum.IsDefined return false. The same holds for every enum here whose numbering
	/// starts above 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeAct")]
	public enum SubMailTypeAct
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"activity_result", Value=1)]
			activity_result = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"timelimit_act_result", Value=2)]
			timelimit_act_result = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"worldboss_100", Value=3)]
			worldboss_100 = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"worldboss_encourage", Value=4)]
			worldboss_encourage = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"worldboss_stage", Value=5)]
			worldboss_stage = 5
	}
	
	/// <summary>
	/// The numbers 1 to 5 line up with ResType. For example, ResType.iron is 4, and
	/// (SubMailTypeCol)(int)ResType.iron gives res_iron. res_gold (6) has no ResType counterpart,
	/// so casting 6 the other way gives an unnamed ResType value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeCol")]
	public enum SubMailTypeCol
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"res_food", Value=1)]
			res_food = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"res_wood", Value=2)]
			res_wood = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"res_stone", Value=3)]
			res_stone = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"res_iron", Value=4)]
			res_iron = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"res_sliver", Value=5)]
			res_sliver = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"res_gold", Value=6)]
			res_gold = 6
	}
	
	/// <summary>
	/// Members 1 to 6 are spy outcomes and 7 to 28 are fight outcomes. Because the wire carries
	/// only the number, a new member must take a number above 28 and leave the existing ones
	/// unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeFight")]
	public enum SubMailTypeFight
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"spy_city", Value=1)]
			spy_city = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"spy_army", Value=2)]
			spy_army = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"spy_rank_out", Value=3)]
			spy_rank_out = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"spy_null", Value=4)]
			spy_null = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"unspy_item", Value=5)]
			unspy_item = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"be_spyed", Value=6)]
			be_spyed = 6,
            
			/// <summary>
			/// From 7 to 26 the members come in win/lose pairs, with win on the odd number and lose
			/// on the next even one. For example, 13 is attack_league_win and 14 is
			/// attack_league_lose. Inserting a member inside this run would shift that pattern for
			/// every later pair.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"attack_army_win", Value=7)]
			attack_army_win = 7,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_army_lose", Value=8)]
			attack_army_lose = 8,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_tribe_win", Value=9)]
			attack_tribe_win = 9,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_tribe_lose", Value=10)]
			attack_tribe_lose = 10,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_castle_win", Value=11)]
			attack_castle_win = 11,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_castle_lose", Value=12)]
			attack_castle_lose = 12,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_league_win", Value=13)]
			attack_league_win = 13,
            
			[global::ProtoBuf.ProtoEnum(Name=@"attack_league_lose", Value=14)]
			attack_league_lose = 14,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_castle_win", Value=15)]
			defend_castle_win = 15,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_castle_lose", Value=16)]
			defend_castle_lose = 16,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_troops_win", Value=17)]
			defend_troops_win = 17,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_troops_lose", Value=18)]
			defend_troops_lose = 18,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_league_win", Value=19)]
			defend_league_win = 19,
            
			[global::ProtoBuf.ProtoEnum(Name=@"defend_league_lose", Value=20)]
			defend_league_lose = 20,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_tribe_win", Value=21)]
			mass_tribe_win = 21,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_tribe_lose", Value=22)]
			mass_tribe_lose = 22,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_castle_win", Value=23)]
			mass_castle_win = 23,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_castle_lose", Value=24)]
			mass_castle_lose = 24,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_league_win", Value=25)]
			mass_league_win = 25,
            
			[global::ProtoBuf.ProtoEnum(Name=@"mass_league_lose", Value=26)]
			mass_league_lose = 26,
            
			/// <summary>
			/// The last two members, 27 and 28, fall outside the win/lose pairing above.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"fight_allDie", Value=27)]
			fight_allDie = 27,
            
			[global::ProtoBuf.ProtoEnum(Name=@"fight_result", Value=28)]
			fight_result = 28
	}
	
	/// <summary>
	/// Numbers 1 to 9 are membership and war events, 10 to 19 are donation kinds, and 20 is the
	/// donation failure. There is no 0 member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeLeague")]
	public enum SubMailTypeLeague
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"league_join", Value=1)]
			league_join = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_quit", Value=2)]
			league_quit = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_dissolve", Value=3)]
			league_dissolve = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_declare_war", Value=4)]
			league_declare_war = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_declaring", Value=5)]
			league_declaring = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_defeat", Value=6)]
			league_defeat = 6,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_make_peace", Value=7)]
			league_make_peace = 7,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_kick_out", Value=8)]
			league_kick_out = 8,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_kicked", Value=9)]
			league_kicked = 9,
            
			/// <summary>
			/// Each donation number for food through sliver is the matching ResType number plus 9.
			/// For example, ResType.food (1) pairs with 10, ResType.iron (4) with 13 and
			/// ResType.sliver (5) with 14. Gold (15) and spice through troops (16 to 19) have no
			/// ResType counterpart.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_food", Value=10)]
			league_donate_food = 10,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_wood", Value=11)]
			league_donate_wood = 11,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_stone", Value=12)]
			league_donate_stone = 12,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_iron", Value=13)]
			league_donate_iron = 13,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_sliver", Value=14)]
			league_donate_sliver = 14,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_gold", Value=15)]
			league_donate_gold = 15,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_spice", Value=16)]
			league_donate_spice = 16,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_book", Value=17)]
			league_donate_book = 17,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_scroll", Value=18)]
			league_donate_scroll = 18,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_troops", Value=19)]
			league_donate_troops = 19,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_donate_fail", Value=20)]
			league_donate_fail = 20
	}
	
	/// <summary>
	/// Only two members, 1 and 2. Any other number cast to this type is unnamed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeMon")]
	public enum SubMailTypeMon
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"attack_monster", Value=1)]
			attack_monster = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"kill_monster", Value=2)]
			kill_monster = 2
	}
	
	/// <summary>
	/// Numbered 1 to 9 without gaps. order_reward (5) and oreder_notice (8) are separate numbers,
	/// so each decodes to its own member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeSys")]
	public enum SubMailTypeSys
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"sys_notice", Value=1)]
			sys_notice = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"player_notice", Value=2)]
			player_notice = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"league_refuse", Value=3)]
			league_refuse = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"tip_first", Value=4)]
			tip_first = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"order_reward", Value=5)]
			order_reward = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"tarot_report", Value=6)]
			tarot_report = 6,
            
			[global::ProtoBuf.ProtoEnum(Name=@"treasure_map", Value=7)]
			treasure_map = 7,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_notice", Value=8)]
			oreder_notice = 8,
            
			[global::ProtoBuf.ProtoEnum(Name=@"carry_relic", Value=9)]
			carry_relic = 9
	}
	
	/// <summary>
	/// Three outcomes numbered 1 to 3. default(SubMailTypeTransport) is 0 and matches none of them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SubMailTypeTransport")]
	public enum SubMailTypeTransport
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"transport_success", Value=1)]
			transport_success = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"accept_success", Value=2)]
			accept_success = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"transport_fail", Value=3)]
			transport_fail = 3
	}
	
	/// <summary>
	/// The numbers form separate ranges: 1 to 11, 101 to 104, 150, 160, and 170 to 175. A new
	/// member needs a number unused in all of these, and moving an existing member into another
	/// range changes what peers decode for it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrederType")]
	public enum OrederType
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_week_contribute", Value=1)]
			oreder_type_week_contribute = 1,
            
			/// <summary>
			/// For food through sliver, each donation number is the ResType number plus 1. For
			/// example, ResType.food (1) pairs with 2 and ResType.sliver (5) pairs with 6, which
			/// this enum names oreder_type_donate_silver. Gold (7), indenture (8), manuscript (9)
			/// and spice (10) have no ResType counterpart.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_food", Value=2)]
			oreder_type_donate_food = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_wood", Value=3)]
			oreder_type_donate_wood = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_stone", Value=4)]
			oreder_type_donate_stone = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_iron", Value=5)]
			oreder_type_donate_iron = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_silver", Value=6)]
			oreder_type_donate_silver = 6,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_gold", Value=7)]
			oreder_type_donate_gold = 7,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_indenture", Value=8)]
			oreder_type_donate_indenture = 8,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_manuscript", Value=9)]
			oreder_type_donate_manuscript = 9,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_donate_spice", Value=10)]
			oreder_type_donate_spice = 10,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_end", Value=11)]
			oreder_type_league_end = 11,
            
			/// <summary>
			/// After 11 the numbering jumps to 101. Values 12 to 100 are unnamed, so casting any of
			/// them gives an undefined OrederType.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_power", Value=101)]
			oreder_type_league_power = 101,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_level", Value=102)]
			oreder_type_league_level = 102,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_kill_enemy", Value=103)]
			oreder_type_league_kill_enemy = 103,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_global_league_end", Value=104)]
			oreder_type_global_league_end = 104,
            
			/// <summary>
			/// Single numbers 150 and 160, then a contiguous run from 170 to 175. The gaps in
			/// between are unnamed.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_castle_level", Value=150)]
			oreder_type_castle_level = 150,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_hero_level", Value=160)]
			oreder_type_hero_level = 160,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_player_power", Value=170)]
			oreder_type_player_power = 170,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_kill_enemy", Value=171)]
			oreder_type_kill_enemy = 171,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_kill_monster", Value=172)]
			oreder_type_kill_monster = 172,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_destroy_tribe", Value=173)]
			oreder_type_destroy_tribe = 173,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_destroy_castle", Value=174)]
			oreder_type_destroy_castle = 174,
            
			[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_fight_win", Value=175)]
			oreder_type_fight_win = 175
	}
	
	/// <summary>
	/// Three kinds numbered 1 to 3 with no 0 member. The ProtoEnum names repeat the C# names
	/// exactly.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Repetition_Name_Type")]
	public enum Repetition_Name_Type
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_League_Name", Value=1)]
			Repetition_Name_League_Name = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_League_Tag", Value=2)]
			Repetition_Name_League_Tag = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_City_Name", Value=3)]
			Repetition_Name_City_Name = 3
	}
	
	/// <summary>
	/// The only member of this enum. 1000 is its wire number and also its integer cast, so changing
	/// it changes what both ends exchange for this value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProtoVersion")]
	public enum ProtoVersion
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"CUR_PROTO_VERIOSN", Value=1000)]
			CUR_PROTO_VERIOSN = 1000
	}
	
	/// <summary>
	/// This enum has a 0 member, so default(WarRecordType) is War_Type_Attack_Player_To_PCastle.
	/// The numbers also decompose: adding 1 selects LCastle over PCastle, adding 2 selects Defend
	/// over Attack, and adding 4 selects Mass over Player. For example, 4 + 2 + 0 = 6 gives
	/// War_Type_Defend_PCastle_By_Mass, and 4 + 2 + 1 = 7 gives War_Type_Defend_LCastle_By_Mass.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarRecordType")]
	public enum WarRecordType
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Attack_Player_To_PCastle", Value=0)]
			War_Type_Attack_Player_To_PCastle = 0,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Attack_Player_To_LCastle", Value=1)]
			War_Type_Attack_Player_To_LCastle = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Defend_PCastle_By_Player", Value=2)]
			War_Type_Defend_PCastle_By_Player = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Defend_LCastle_By_Player", Value=3)]
			War_Type_Defend_LCastle_By_Player = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Attack_Mass_To_PCastle", Value=4)]
			War_Type_Attack_Mass_To_PCastle = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Attack_Mass_To_LCastle", Value=5)]
			War_Type_Attack_Mass_To_LCastle = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Defend_PCastle_By_Mass", Value=6)]
			War_Type_Defend_PCastle_By_Mass = 6,
            
			[global::ProtoBuf.ProtoEnum(Name=@"War_Type_Defend_LCastle_By_Mass", Value=7)]
			War_Type_Defend_LCastle_By_Mass = 7
	}
	
	/// <summary>
	/// Numbered 0 to 5, so default(RelationType) is EMAT_PEACE. An unset value of this type
	/// therefore reads as that member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationType")]
	public enum RelationType
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_PEACE", Value=0)]
			EMAT_PEACE = 0,
            
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_ENEMY", Value=1)]
			EMAT_ENEMY = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_ALLY", Value=2)]
			EMAT_ALLY = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_TRADE", Value=3)]
			EMAT_TRADE = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_MASS", Value=4)]
			EMAT_MASS = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"EMAT_AID", Value=5)]
			EMAT_AID = 5
	}
	
	/// <summary>
	/// default(PointType) is type_terrain (0), not type_none, because type_none is numbered 1.
	/// Values 0 to 9 are each named once before the aliases below.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PointType")]
	public enum PointType
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"type_terrain", Value=0)]
			type_terrain = 0,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_none", Value=1)]
			type_none = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_playercastle", Value=2)]
			type_playercastle = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_guildcastle", Value=3)]
			type_guildcastle = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_tribecastle", Value=4)]
			type_tribecastle = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_monster", Value=5)]
			type_monster = 5,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_resourcepoint", Value=6)]
			type_resourcepoint = 6,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_march", Value=7)]
			type_march = 7,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_empty", Value=8)]
			type_empty = 8,
            
			[global::ProtoBuf.ProtoEnum(Name=@"type_relic", Value=9)]
			type_relic = 9,

			// Other names for 3, 6 and 7 used by the kingdom map handlers (ProtoKingdomMgr): their cases
			// fill guild-castle, resource-point and march data.
			[global::ProtoBuf.ProtoEnum(Name=@"type_leaguecastle", Value=3)]
			type_leaguecastle = 3,

			/// <summary>
			/// Because each alias equals its original, type_resource == type_resourcepoint is true.
			/// A switch cannot hold case labels for both names, since C# rejects duplicate case
			/// values. ToString on 6 may return either name.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"type_resource", Value=6)]
			type_resource = 6,

			/// <summary>
			/// Equal to type_march. A member added after this one needs a number above 9, or it
			/// also becomes an alias of an existing member.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"type_marchingU4", Value=7)]
			type_marchingU4 = 7
	}

	
	/// <summary>
	/// Numbered 1 to 5 with no gold member. SubMailTypeCol shares these first five numbers and adds
	/// 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResType")]
	public enum ResType
	{      
    
			[global::ProtoBuf.ProtoEnum(Name=@"food", Value=1)]
			food = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"wood", Value=2)]
			wood = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"stone", Value=3)]
			stone = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"iron", Value=4)]
			iron = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"sliver", Value=5)]
			sliver = 5
	}
	
	/// <summary>
	/// Five kinds numbered 1 to 5 with no 0 member, so default(SystemType) names none of them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SystemType")]
	public enum SystemType
	{
			[global::ProtoBuf.ProtoEnum(Name=@"system_type_freedom", Value=1)]
			system_type_freedom = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"system_type_reason", Value=2)]
			system_type_reason = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"system_type_honour", Value=3)]
			system_type_honour = 3,
            
			[global::ProtoBuf.ProtoEnum(Name=@"system_type_interior", Value=4)]
			system_type_interior = 4,
            
			[global::ProtoBuf.ProtoEnum(Name=@"system_type_military", Value=5)]
			system_type_military = 5
	}
	
    /// <summary>
    /// Numbered 0 to 3, so default(building_state) is building_state_normal.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"building_state")]  
    public enum building_state 
    {	      
        [global::ProtoBuf.ProtoEnum(Name=@"building_state_normal", Value=0)]
        building_state_normal = 0,	
        [global::ProtoBuf.ProtoEnum(Name=@"building_state_creating", Value=1)]
        building_state_creating = 1,	
        [global::ProtoBuf.ProtoEnum(Name=@"building_state_levelup", Value=2)]
        building_state_levelup = 2,	
        [global::ProtoBuf.ProtoEnum(Name=@"building_state_destory", Value=3)]
        building_state_destory = 3
    }
    
    /// <summary>
    /// Numbering starts at 5 and skips from 7 to 20. Values 0 to 4 and 8 to 19 are unnamed, and a
    /// C# cast to this type does not check for them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"building_type")]
    public enum building_type
    {
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_army", Value=5)]
        building_type_army = 5,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_trap", Value=6)]
        building_type_trap = 6,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_hospital", Value=7)]
        building_type_hospital = 7,  
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_food", Value=20)]
        building_type_food = 20,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_silver", Value=21)]
        building_type_silver = 21,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_wood", Value=22)]
        building_type_wood = 22,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_stone", Value=23)]
        building_type_stone = 23,
        [global::ProtoBuf.ProtoEnum(Name=@"building_type_iron", Value=24)]
        building_type_iron = 24 
    }
        
    /// <summary>
    /// default(castle_race) is castle_race_none (0). The other three members are 1 to 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"castle_race")]
    public enum castle_race 
    {	      
        [global::ProtoBuf.ProtoEnum(Name=@"castle_race_none", Value=0)]
        castle_race_none = 0,
        [global::ProtoBuf.ProtoEnum(Name=@"castle_race_tukhante", Value=1)]
        castle_race_tukhante = 1,	
        [global::ProtoBuf.ProtoEnum(Name=@"castle_race_naromia", Value=2)]
        castle_race_naromia = 2,		
        [global::ProtoBuf.ProtoEnum(Name=@"castle_race_cealti", Value=3)]
        castle_race_cealti = 3
    }

    /// <summary>
    /// Numbered 0 to 2, so default(castle_state) is castle_state_nomal.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"castle_state")]
    public enum castle_state
    {
        [global::ProtoBuf.ProtoEnum(Name=@"castle_state_nomal", Value=0)]
        castle_state_nomal = 0,	
        [global::ProtoBuf.ProtoEnum(Name=@"castle_state_exile", Value=1)]
        castle_state_exile = 1,		
        [global::ProtoBuf.ProtoEnum(Name=@"castle_state_hang_up", Value=2)]
        castle_state_hang_up = 2
    }
}
