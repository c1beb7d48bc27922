/*
 * Gives names to the numbers the game shares: building kinds, buff properties, building, castle
 * and tile states, league ranks and permissions, march kinds, resource kinds and a few numeric
 * limits. Each member's ProtoEnum Value fixes the number that is encoded. The Name strings only
 * shape the generated schema. Renaming a member therefore leaves encoded bytes unchanged, but
 * renumbering one changes what values already encoded mean. Most enums here are plain ordinals,
 * while castle_state and league_rank_authority_type use powers of two so that several members fit
 * in one integer as bits.
 */
using ProtoBuf;

namespace google_proto.zgamedefine
{
    /// <summary>
    /// Building kinds run from 1 to 27 with no gaps and no member at 0. That makes
    /// default(all_building_type) equal 0, which matches no named building, and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    [ProtoContract(Name = @"all_building_type")]
    public enum all_building_type
    {
            
        [ProtoEnum(Name = @"building_type_townhall", Value = 1)]
        building_type_townhall = 1,
            
        [ProtoEnum(Name = @"building_type_institute", Value = 2)]
        building_type_institute = 2,
            
        [ProtoEnum(Name = @"building_type_school", Value = 3)]
        building_type_school = 3,
            
        [ProtoEnum(Name = @"building_type_storage", Value = 4)]
        building_type_storage = 4,
            
        [ProtoEnum(Name = @"building_type_barracks", Value = 5)]
        building_type_barracks = 5,
            
        [ProtoEnum(Name = @"building_type_armory", Value = 6)]
        building_type_armory = 6,
            
        [ProtoEnum(Name = @"building_type_hospital", Value = 7)]
        building_type_hospital = 7,
            
        [ProtoEnum(Name = @"building_type_mage_tower", Value = 8)]
        building_type_mage_tower = 8,
            
        [ProtoEnum(Name = @"building_type_collector", Value = 9)]
        building_type_collector = 9,
            
        [ProtoEnum(Name = @"building_type_cloister", Value = 10)]
        building_type_cloister = 10,
            
        [ProtoEnum(Name = @"building_type_tavern", Value = 11)]
        building_type_tavern = 11,
            
        [ProtoEnum(Name = @"building_type_wall", Value = 12)]
        building_type_wall = 12,
            
        [ProtoEnum(Name = @"building_type_embassy", Value = 13)]
        building_type_embassy = 13,
            
        [ProtoEnum(Name = @"building_type_hardware_store", Value = 14)]
        building_type_hardware_store = 14,
            
        [ProtoEnum(Name = @"building_type_watchtower", Value = 15)]
        building_type_watchtower = 15,
            
        [ProtoEnum(Name = @"building_type_prison", Value = 16)]
        building_type_prison = 16,
            
        [ProtoEnum(Name = @"building_type_altar", Value = 17)]
        building_type_altar = 17,
            
        [ProtoEnum(Name = @"building_type_treasury", Value = 18)]
        building_type_treasury = 18,
            
        [ProtoEnum(Name = @"building_type_gold_ore", Value = 19)]
        building_type_gold_ore = 19,
            
        [ProtoEnum(Name = @"building_type_nongtian", Value = 20)]
        building_type_nongtian = 20,
            
        [ProtoEnum(Name = @"building_type_mingju", Value = 21)]
        building_type_mingju = 21,
            
        [ProtoEnum(Name = @"building_type_caimuchang", Value = 22)]
        building_type_caimuchang = 22,
            
        [ProtoEnum(Name = @"building_type_caishichang", Value = 23)]
        building_type_caishichang = 23,
            
        [ProtoEnum(Name = @"building_type_caitiechang", Value = 24)]
        building_type_caitiechang = 24,
            
        /// <summary>
        /// The three special kinds take the last numbers, 25 to 27, so the range stays contiguous
        /// from 1.
        /// </summary>
        [ProtoEnum(Name = @"building_type_special1", Value = 25)]
        building_type_special1 = 25,
            
        [ProtoEnum(Name = @"building_type_special2", Value = 26)]
        building_type_special2 = 26,
            
        [ProtoEnum(Name = @"building_type_special3", Value = 27)]
        building_type_special3 = 27
    }
    
	/// <summary>
	/// Zero is buff_benefit_type_none, so a default-initialized value reads as none rather than
	/// good or bad.
	/// </summary>
	[ProtoContract(Name = @"buff_benefit_type")]
	public enum buff_benefit_type
	{
			
		[ProtoEnum(Name = @"buff_benefit_type_none", Value = 0)]
		buff_benefit_type_none = 0,
			
		[ProtoEnum(Name = @"buff_benefit_type_good", Value = 1)]
		buff_benefit_type_good = 1,
			
		[ProtoEnum(Name = @"buff_benefit_type_bad", Value = 2)]
		buff_benefit_type_bad = 2
	}
	
	/// <summary>
	/// Effect indices are not contiguous. One member sits at 1001, nineteen run from 10001 to
	/// 10019, and the last jumps to 10100. The value cannot serve as an array offset, and 10020
	/// through 10099 name nothing. No member is 0, so the default is unnamed.
	/// </summary>
	[ProtoContract(Name = @"buff_effect_index")]
	public enum buff_effect_index
	{
			
		[ProtoEnum(Name = @"buff_effect_index_collect_add", Value = 1001)]
		buff_effect_index_collect_add = 1001,
			
		[ProtoEnum(Name = @"buff_effect_index_attack_add", Value = 10001)]
		buff_effect_index_attack_add = 10001,
			
		[ProtoEnum(Name = @"buff_effect_index_dead_cut", Value = 10002)]
		buff_effect_index_dead_cut = 10002,
			
		[ProtoEnum(Name = @"buff_effect_index_move_speed_add", Value = 10003)]
		buff_effect_index_move_speed_add = 10003,
			
		[ProtoEnum(Name = @"buff_effect_index_recouse_without_loss", Value = 10004)]
		buff_effect_index_recouse_without_loss = 10004,
			
		[ProtoEnum(Name = @"buff_effect_index_marching_arrive_at_once", Value = 10005)]
		buff_effect_index_marching_arrive_at_once = 10005,
			
		[ProtoEnum(Name = @"buff_effect_index_cannot_sent_troops_reinforce", Value = 10006)]
		buff_effect_index_cannot_sent_troops_reinforce = 10006,
			
		[ProtoEnum(Name = @"buff_effect_index_capital_capacity_cut", Value = 10007)]
		buff_effect_index_capital_capacity_cut = 10007,
			
		[ProtoEnum(Name = @"buff_effect_index_restraint_effect_add", Value = 10008)]
		buff_effect_index_restraint_effect_add = 10008,
			
		[ProtoEnum(Name = @"buff_effect_index_hero_equip_ignore", Value = 10009)]
		buff_effect_index_hero_equip_ignore = 10009,
			
		[ProtoEnum(Name = @"buff_effect_index_cannot_get_new_reinforcerments", Value = 10010)]
		buff_effect_index_cannot_get_new_reinforcerments = 10010,
			
		[ProtoEnum(Name = @"buff_effect_index_defending_troops_cut", Value = 10011)]
		buff_effect_index_defending_troops_cut = 10011,
			
		[ProtoEnum(Name = @"buff_effect_index_loss_recouse_population_add", Value = 10012)]
		buff_effect_index_loss_recouse_population_add = 10012,
			
		[ProtoEnum(Name = @"buff_effect_index_cannot_use_transfer", Value = 10013)]
		buff_effect_index_cannot_use_transfer = 10013,
			
		[ProtoEnum(Name = @"buff_effect_index_scout_result_add", Value = 10014)]
		buff_effect_index_scout_result_add = 10014,
			
		[ProtoEnum(Name = @"buff_effect_index_resistance_debuff_times", Value = 10015)]
		buff_effect_index_resistance_debuff_times = 10015,
			
		[ProtoEnum(Name = @"buff_effect_index_reward_recouse_time", Value = 10016)]
		buff_effect_index_reward_recouse_time = 10016,
			
		[ProtoEnum(Name = @"buff_effect_index_random_transfer", Value = 10017)]
		buff_effect_index_random_transfer = 10017,
			
		[ProtoEnum(Name = @"buff_effect_index_fixed_point_transfer", Value = 10018)]
		buff_effect_index_fixed_point_transfer = 10018,
			
		[ProtoEnum(Name = @"buff_effect_index_can_cure_army_fighting", Value = 10019)]
		buff_effect_index_can_cure_army_fighting = 10019,
			
		/// <summary>
		/// This member lies outside the 10001 to 10019 run, so a range test such as 10001 &lt;= v
		/// &amp;&amp; v &lt;= 10019 excludes it.
		/// </summary>
		[ProtoEnum(Name = @"buff_effect_index_forbid_transfer", Value = 10100)]
		buff_effect_index_forbid_transfer = 10100
	}
	
	/// <summary>
	/// Zero is buff_recouse_type_none, so a default value selects it; the other two named members
	/// are 1 and 2.
	/// </summary>
	[ProtoContract(Name = @"buff_recouse_type")]
	public enum buff_recouse_type
	{
			
		[ProtoEnum(Name = @"buff_recouse_type_none", Value = 0)]
		buff_recouse_type_none = 0,
			
		[ProtoEnum(Name = @"buff_recouse_type_magic", Value = 1)]
		buff_recouse_type_magic = 1,
			
		[ProtoEnum(Name = @"buff_recouse_type_item", Value = 2)]
		buff_recouse_type_item = 2
	}
	
	/// <summary>
	/// Members are declared as self, enemy, friend but numbered 1, 3, 2. The wire and any numeric
	/// comparison follow Value, not declaration order, so buff_taget_type_friend (2) compares below
	/// buff_taget_type_enemy (3). Zero is unnamed.
	/// </summary>
	[ProtoContract(Name = @"buff_taget_type")]
	public enum buff_taget_type
	{
			
		[ProtoEnum(Name = @"buff_taget_type_self", Value = 1)]
		buff_taget_type_self = 1,
			
		[ProtoEnum(Name = @"buff_taget_type_enemy", Value = 3)]
		buff_taget_type_enemy = 3,
			
		[ProtoEnum(Name = @"buff_taget_type_friend", Value = 2)]
		buff_taget_type_friend = 2
	}
	
	/// <summary>
	/// Zero is building_state_normal, so a default value is normal. These are ordinals, not bits: 3
	/// (destory) equals 1 | 2, so creating and levelup cannot be combined into one value without
	/// reading as destory.
	/// </summary>
	[ProtoContract(Name = @"building_state")]
	public enum building_state
	{
			
		[ProtoEnum(Name = @"building_state_normal", Value = 0)]
		building_state_normal = 0,
			
		[ProtoEnum(Name = @"building_state_creating", Value = 1)]
		building_state_creating = 1,
			
		[ProtoEnum(Name = @"building_state_levelup", Value = 2)]
		building_state_levelup = 2,
			
		[ProtoEnum(Name = @"building_state_destory", Value = 3)]
		building_state_destory = 3
	}
	
	/// <summary>
	/// castle_race_none holds 0 and is the default; the three named races follow as 1 to 3.
	/// </summary>
	[ProtoContract(Name = @"castle_race")]
	public enum castle_race
	{
			
		[ProtoEnum(Name = @"castle_race_none", Value = 0)]
		castle_race_none = 0,
			
		[ProtoEnum(Name = @"castle_race_tukhante", Value = 1)]
		castle_race_tukhante = 1,
			
		[ProtoEnum(Name = @"castle_race_naromia", Value = 2)]
		castle_race_naromia = 2,
			
		[ProtoEnum(Name = @"castle_race_cealti", Value = 3)]
		castle_race_cealti = 3
	}
	
	/// <summary>
	/// Values are powers of two from 1 to 32, so each state owns one bit and one integer can hold
	/// several. For example, warning plus protected is 2 | 32 = 34, and (34 &amp; 32) != 0 finds
	/// protected in it. There is no 0 member, so an empty mask is unnamed. The enum also lacks
	/// [Flags], so ToString of 34 prints the number rather than the two names.
	/// </summary>
	[ProtoContract(Name = @"castle_state")]
	public enum castle_state
	{
			
		[ProtoEnum(Name = @"castle_state_nomal", Value = 1)]
		castle_state_nomal = 1,
			
		[ProtoEnum(Name = @"castle_state_warning", Value = 2)]
		castle_state_warning = 2,
			
		[ProtoEnum(Name = @"castle_state_exile", Value = 4)]
		castle_state_exile = 4,
			
		[ProtoEnum(Name = @"castle_state_rebuild", Value = 8)]
		castle_state_rebuild = 8,
			
		[ProtoEnum(Name = @"castle_state_hang_up", Value = 16)]
		castle_state_hang_up = 16,
			
		/// <summary>
		/// castle_state_protected is the highest bit used, 32; the six bits together give 63.
		/// </summary>
		[ProtoEnum(Name = @"castle_state_protected", Value = 32)]
		castle_state_protected = 32
	}
	
	/// <summary>
	/// Each of the 17 permissions is its own bit, from 2^0 (1) through 2^16 (65536), so a rank's
	/// rights fit in one int mask. For example, sendinvite | kick | rename = 1 + 4 + 512 = 517, and
	/// (517 &amp; 4) != 0 shows kick is set. A mask with every listed bit set is 131071 (2^17 - 1).
	/// A further permission needs the next power of two, 131072, because 131071 would overlap every
	/// existing bit.
	/// </summary>
	[ProtoContract(Name = @"league_rank_authority_type")]
	public enum league_rank_authority_type
	{
			
		[ProtoEnum(Name = @"league_rank_authority_type_sendinvite", Value = 1)]
		league_rank_authority_type_sendinvite = 1,
			
		[ProtoEnum(Name = @"league_rank_authority_type_manageinvite", Value = 2)]
		league_rank_authority_type_manageinvite = 2,
			
		[ProtoEnum(Name = @"league_rank_authority_type_kick", Value = 4)]
		league_rank_authority_type_kick = 4,
			
		[ProtoEnum(Name = @"league_rank_authority_type_upgrade", Value = 8)]
		league_rank_authority_type_upgrade = 8,
			
		[ProtoEnum(Name = @"league_rank_authority_type_degrade", Value = 16)]
		league_rank_authority_type_degrade = 16,
			
		[ProtoEnum(Name = @"league_rank_authority_type_transfer", Value = 32)]
		league_rank_authority_type_transfer = 32,
			
		[ProtoEnum(Name = @"league_rank_authority_type_dissolution", Value = 64)]
		league_rank_authority_type_dissolution = 64,
			
		[ProtoEnum(Name = @"league_rank_authority_type_language", Value = 128)]
		league_rank_authority_type_language = 128,
			
		[ProtoEnum(Name = @"league_rank_authority_type_autoaccept", Value = 256)]
		league_rank_authority_type_autoaccept = 256,
			
		[ProtoEnum(Name = @"league_rank_authority_type_rename", Value = 512)]
		league_rank_authority_type_rename = 512,
			
		[ProtoEnum(Name = @"league_rank_authority_type_cityrename", Value = 1024)]
		league_rank_authority_type_cityrename = 1024,
			
		[ProtoEnum(Name = @"league_rank_authority_type_editflag", Value = 2048)]
		league_rank_authority_type_editflag = 2048,
			
		[ProtoEnum(Name = @"league_rank_authority_type_upgradebuilding", Value = 4096)]
		league_rank_authority_type_upgradebuilding = 4096,
			
		[ProtoEnum(Name = @"league_rank_authority_type_description", Value = 8192)]
		league_rank_authority_type_description = 8192,
			
		[ProtoEnum(Name = @"league_rank_authority_type_blacklist", Value = 16384)]
		league_rank_authority_type_blacklist = 16384,
			
		[ProtoEnum(Name = @"league_rank_authority_type_edittitle", Value = 32768)]
		league_rank_authority_type_edittitle = 32768,
			
		/// <summary>
		/// acceptgift is bit 16, the highest used, so the mask needs 17 of the 32 bits an int-based
		/// enum offers.
		/// </summary>
		[ProtoEnum(Name = @"league_rank_authority_type_acceptgift", Value = 65536)]
		league_rank_authority_type_acceptgift = 65536
	}
	
	/// <summary>
	/// Ranks are plain ordinals 1 to 5, not bits; 0 is unnamed, so a default value matches no rank.
	/// </summary>
	[ProtoContract(Name = @"league_rank_type")]
	public enum league_rank_type
	{
			
		[ProtoEnum(Name = @"league_rank_type_1", Value = 1)]
		league_rank_type_1 = 1,
			
		[ProtoEnum(Name = @"league_rank_type_2", Value = 2)]
		league_rank_type_2 = 2,
			
		[ProtoEnum(Name = @"league_rank_type_3", Value = 3)]
		league_rank_type_3 = 3,
			
		[ProtoEnum(Name = @"league_rank_type_4", Value = 4)]
		league_rank_type_4 = 4,
			
		[ProtoEnum(Name = @"league_rank_type_5", Value = 5)]
		league_rank_type_5 = 5
	}
	
	/// <summary>
	/// March kinds are ordinals 1 to 10. Most come as a go and a back member for the same activity,
	/// numbered consecutively.
	/// </summary>
	[ProtoContract(Name = @"marching_type")]
	public enum marching_type
	{
			
		[ProtoEnum(Name = @"marching_type_resource_go", Value = 1)]
		marching_type_resource_go = 1,
			
		[ProtoEnum(Name = @"marching_type_resource_back", Value = 2)]
		marching_type_resource_back = 2,
			
		/// <summary>
		/// marching_type_resource_collect (3) and marching_type_station_stay (6) are the only
		/// members that are neither a go nor a back.
		/// </summary>
		[ProtoEnum(Name = @"marching_type_resource_collect", Value = 3)]
		marching_type_resource_collect = 3,
			
		[ProtoEnum(Name = @"marching_type_station_go", Value = 4)]
		marching_type_station_go = 4,
			
		[ProtoEnum(Name = @"marching_type_station_back", Value = 5)]
		marching_type_station_back = 5,
			
		[ProtoEnum(Name = @"marching_type_station_stay", Value = 6)]
		marching_type_station_stay = 6,
			
		[ProtoEnum(Name = @"marching_type_attack_go", Value = 7)]
		marching_type_attack_go = 7,
			
		[ProtoEnum(Name = @"marching_type_attack_back", Value = 8)]
		marching_type_attack_back = 8,
			
		[ProtoEnum(Name = @"marching_type_trade_go", Value = 9)]
		marching_type_trade_go = 9,
			
		[ProtoEnum(Name = @"marching_type_trade_back", Value = 10)]
		marching_type_trade_back = 10
	}
	
	/// <summary>
	/// The schema name of the enum is resorce_building_type while its members carry the
	/// resorce_type_ prefix. Numbers run 1 to 9 with no 0 member.
	/// </summary>
	[ProtoContract(Name = @"resorce_building_type")]
	public enum resorce_building_type
	{
			
		[ProtoEnum(Name = @"resorce_type_food", Value = 1)]
		resorce_type_food = 1,
			
		[ProtoEnum(Name = @"resorce_type_wood", Value = 2)]
		resorce_type_wood = 2,
			
		[ProtoEnum(Name = @"resorce_type_iron", Value = 3)]
		resorce_type_iron = 3,
			
		[ProtoEnum(Name = @"resorce_type_stone", Value = 4)]
		resorce_type_stone = 4,
			
		[ProtoEnum(Name = @"resorce_type_coin", Value = 5)]
		resorce_type_coin = 5,
			
		[ProtoEnum(Name = @"resorce_type_pupulation", Value = 6)]
		resorce_type_pupulation = 6,
			
		[ProtoEnum(Name = @"resorce_type_culture", Value = 7)]
		resorce_type_culture = 7,
			
		[ProtoEnum(Name = @"resorce_type_magic", Value = 8)]
		resorce_type_magic = 8,
			
		[ProtoEnum(Name = @"resorce_type_barbarian_camp", Value = 9)]
		resorce_type_barbarian_camp = 9
	}
	
	/// <summary>
	/// States are ordinals 1 to 4, not bits, and 0 is unnamed, so default(tiles_state) matches none
	/// of them.
	/// </summary>
	[ProtoContract(Name = @"tiles_state")]
	public enum tiles_state
	{
			
		[ProtoEnum(Name = @"tiles_state_lock", Value = 1)]
		tiles_state_lock = 1,
			
		[ProtoEnum(Name = @"tiles_state_unlocking", Value = 2)]
		tiles_state_unlocking = 2,
			
		[ProtoEnum(Name = @"tiles_state_wait_award", Value = 3)]
		tiles_state_wait_award = 3,
			
		[ProtoEnum(Name = @"tiles_state_unlock", Value = 4)]
		tiles_state_unlock = 4
	}
	
	/// <summary>
	/// These limits are stored as enum members, so they appear in the shared schema. Using one as a
	/// number needs a cast, for example (int)zgame_const.max_count_citybuidling gives 150. They are
	/// neither flags nor ordinals.
	/// </summary>
	[ProtoContract(Name = @"zgame_const")]
	public enum zgame_const
	{
			
		[ProtoEnum(Name = @"max_count_citybuidling", Value = 150)]
		max_count_citybuidling = 150,
			
		[ProtoEnum(Name = @"max_id_innerbuidling", Value = 50)]
		max_id_innerbuidling = 50,
			
		/// <summary>
		/// 3600000 is far larger than the other two members but well within the int range an enum
		/// uses by default.
		/// </summary>
		[ProtoEnum(Name = @"update_time_innerbuidling", Value = 3600000)]
		update_time_innerbuidling = 3600000
	}
}
