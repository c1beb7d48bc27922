/*
 * Names the numbers used in messages for contact categories, name-change kinds, equipment slots,
 * hero and job roles, log entries, mail operations, states and categories, and march kinds. Only
 * the ProtoEnum Value numbers are encoded; the Name strings shape the schema. HeroJob is the one
 * bit-valued enum here, and the others are ordinals, some with a gap or a lone outlying value.
 * MarchType's first ten members repeat the names and numbers of marching_type in the zgamedefine
 * namespace, so casting through int maps 1 to 10 onto the same-named member.
 */
using ProtoBuf;

namespace proto.new_message
{
    /// <summary>
    /// Zero is C_Type_Favourite, so a default C_Type means favourite rather than no category.
    /// </summary>
    [ProtoContract(Name = @"C_Type")]
    public enum C_Type
    {
            
        [ProtoEnum(Name = @"C_Type_Favourite", Value = 0)]
        C_Type_Favourite = 0,
            
        [ProtoEnum(Name = @"C_Type_Friend", Value = 1)]
        C_Type_Friend = 1,
            
        [ProtoEnum(Name = @"C_Type_Enemy", Value = 2)]
        C_Type_Enemy = 2
    }
    
	/// <summary>
	/// The only member sits at 1; 0 is unnamed, so a default Change_Name_Type matches nothing.
	/// </summary>
	[ProtoContract(Name = @"Change_Name_Type")]
	public enum Change_Name_Type
	{
			
		[ProtoEnum(Name = @"Change_Name_Player_Sign", Value = 1)]
		Change_Name_Player_Sign = 1
	}
	
	/// <summary>
	/// Slots are numbered 1 to 10. The accessory2 slot (9) and the finger2 slot (10) come after 7
	/// and 8, so two slots of one kind are not adjacent numbers.
	/// </summary>
	[ProtoContract(Name = @"EquipPos")]
	public enum EquipPos
	{
			
		[ProtoEnum(Name = @"EquipPos_Weapon", Value = 1)]
		EquipPos_Weapon = 1,
			
		[ProtoEnum(Name = @"EquipPos_plastron", Value = 2)]
		EquipPos_plastron = 2,
			
		[ProtoEnum(Name = @"EquipPos_header", Value = 3)]
		EquipPos_header = 3,
			
		[ProtoEnum(Name = @"EquipPos_foot", Value = 4)]
		EquipPos_foot = 4,
			
		[ProtoEnum(Name = @"EquipPos_leg", Value = 5)]
		EquipPos_leg = 5,
			
		[ProtoEnum(Name = @"EquipPos_hand", Value = 6)]
		EquipPos_hand = 6,
			
		/// <summary>
		/// Value 7 keeps the name quipPos_accessory in both the code and the schema string.
		/// </summary>
		[ProtoEnum(Name = @"quipPos_accessory", Value = 7)]
		quipPos_accessory = 7,
			
		[ProtoEnum(Name = @"EquipPos_finger", Value = 8)]
		EquipPos_finger = 8,
			
		[ProtoEnum(Name = @"EquipPos_accessory2", Value = 9)]
		EquipPos_accessory2 = 9,
			
		[ProtoEnum(Name = @"EquipPos_finger2", Value = 10)]
		EquipPos_finger2 = 10
	}
	
	/// <summary>
	/// Jobs are powers of two (1, 2, 4, 8), so one int can hold several: HERO_Officer |
	/// HERO_Scientist = 5, and all four together give 15. The enum lacks [Flags], so ToString of 5
	/// prints the number.
	/// </summary>
	[ProtoContract(Name = @"HeroJob")]
	public enum HeroJob
	{
			
		[ProtoEnum(Name = @"HERO_Officer", Value = 1)]
		HERO_Officer = 1,
			
		[ProtoEnum(Name = @"Hero_Enginer", Value = 2)]
		Hero_Enginer = 2,
			
		[ProtoEnum(Name = @"HERO_Scientist", Value = 4)]
		HERO_Scientist = 4,
			
		[ProtoEnum(Name = @"HERO_ArmyTeacher", Value = 8)]
		HERO_ArmyTeacher = 8
	}
	
	/// <summary>
	/// Job kinds are ordinals 1 to 10, unlike HeroJob's bits, so they cannot be OR-ed: chengzhu1 |
	/// chengzhu2 = 3, which reads as chengzhu3.
	/// </summary>
	[ProtoContract(Name = @"JobType")]
	public enum JobType
	{
			
		[ProtoEnum(Name = @"chengzhu1", Value = 1)]
		chengzhu1 = 1,
			
		[ProtoEnum(Name = @"chengzhu2", Value = 2)]
		chengzhu2 = 2,
			
		[ProtoEnum(Name = @"chengzhu3", Value = 3)]
		chengzhu3 = 3,
			
		[ProtoEnum(Name = @"neizhengguan", Value = 4)]
		neizhengguan = 4,
			
		[ProtoEnum(Name = @"gongchengshi", Value = 5)]
		gongchengshi = 5,
			
		[ProtoEnum(Name = @"kexuejia", Value = 6)]
		kexuejia = 6,
			
		[ProtoEnum(Name = @"junshijiaoguan", Value = 7)]
		junshijiaoguan = 7,
			
		[ProtoEnum(Name = @"xueyuanyuanzhang", Value = 8)]
		xueyuanyuanzhang = 8,
			
		[ProtoEnum(Name = @"shuishouguan", Value = 9)]
		shuishouguan = 9,
			
		[ProtoEnum(Name = @"gongjiangshi", Value = 10)]
		gongjiangshi = 10
	}
	
	/// <summary>
	/// Entries 1 to 9 are consecutive, then the numbering skips 10 and log_type_League_end is 11.
	/// (LogRecordType)10 and 0 are both unnamed.
	/// </summary>
	[ProtoContract(Name = @"LogRecordType")]
	public enum LogRecordType
	{
			
		[ProtoEnum(Name = @"log_type_donate_food", Value = 1)]
		log_type_donate_food = 1,
			
		[ProtoEnum(Name = @"log_type_donate_wood", Value = 2)]
		log_type_donate_wood = 2,
			
		[ProtoEnum(Name = @"log_type_donate_stone", Value = 3)]
		log_type_donate_stone = 3,
			
		[ProtoEnum(Name = @"log_type_donate_iron", Value = 4)]
		log_type_donate_iron = 4,
			
		[ProtoEnum(Name = @"log_type_donate_silver", Value = 5)]
		log_type_donate_silver = 5,
			
		[ProtoEnum(Name = @"log_type_donate_gold", Value = 6)]
		log_type_donate_gold = 6,
			
		[ProtoEnum(Name = @"log_type_donate_indenture", Value = 7)]
		log_type_donate_indenture = 7,
			
		[ProtoEnum(Name = @"log_type_donate_manuscript", Value = 8)]
		log_type_donate_manuscript = 8,
			
		[ProtoEnum(Name = @"log_type_donate_spice", Value = 9)]
		log_type_donate_spice = 9,
			
		[ProtoEnum(Name = @"log_type_League_end", Value = 11)]
		log_type_League_end = 11
	}
	
	/// <summary>
	/// Operations are ordinals 1 to 5; 0 is unnamed.
	/// </summary>
	[ProtoContract(Name = @"MailOp")]
	public enum MailOp
	{
			
		[ProtoEnum(Name = @"read_mail", Value = 1)]
		read_mail = 1,
			
		[ProtoEnum(Name = @"del_mail", Value = 2)]
		del_mail = 2,
			
		[ProtoEnum(Name = @"save_mail", Value = 3)]
		save_mail = 3,
			
		[ProtoEnum(Name = @"unsave_mail", Value = 4)]
		unsave_mail = 4,
			
		[ProtoEnum(Name = @"del_save", Value = 5)]
		del_save = 5
	}
	
	/// <summary>
	/// States are ordinals 1 to 4 with no 0 member, so a default MailState matches none of them.
	/// </summary>
	[ProtoContract(Name = @"MailState")]
	public enum MailState
	{
			
		[ProtoEnum(Name = @"init_state", Value = 1)]
		init_state = 1,
			
		[ProtoEnum(Name = @"read_state", Value = 2)]
		read_state = 2,
			
		[ProtoEnum(Name = @"save_state", Value = 3)]
		save_state = 3,
			
		[ProtoEnum(Name = @"delete_state", Value = 4)]
		delete_state = 4
	}
	
	/// <summary>
	/// all_mail at 0 is the default. Named categories run from 1 to 10, then save_type jumps to
	/// 100, leaving 11 to 99 unnamed. A loop over 0 to 10 therefore never reaches save_type.
	/// </summary>
	[ProtoContract(Name = @"MailType")]
	public enum MailType
	{
			
		[ProtoEnum(Name = @"all_mail", Value = 0)]
		all_mail = 0,
			
		[ProtoEnum(Name = @"system_mail", Value = 1)]
		system_mail = 1,
			
		[ProtoEnum(Name = @"person_mail", Value = 2)]
		person_mail = 2,
			
		[ProtoEnum(Name = @"fight_report", Value = 3)]
		fight_report = 3,
			
		[ProtoEnum(Name = @"league_mail", Value = 4)]
		league_mail = 4,
			
		[ProtoEnum(Name = @"league_notify", Value = 5)]
		league_notify = 5,
			
		[ProtoEnum(Name = @"monster_report", Value = 6)]
		monster_report = 6,
			
		[ProtoEnum(Name = @"collect_report", Value = 7)]
		collect_report = 7,
			
		[ProtoEnum(Name = @"active_report", Value = 8)]
		active_report = 8,
			
		[ProtoEnum(Name = @"trans_notify", Value = 9)]
		trans_notify = 9,
			
		[ProtoEnum(Name = @"send_mail", Value = 10)]
		send_mail = 10,
			
		[ProtoEnum(Name = @"save_type", Value = 100)]
		save_type = 100
	}
	
	/// <summary>
	/// March kinds run 1 to 38 with no gaps. Members from 11 upward have no counterpart in
	/// zgamedefine.marching_type, so casting one of them to that type gives an unnamed value.
	/// </summary>
	[ProtoContract(Name = @"MarchType")]
	public enum MarchType
	{
			
		[ProtoEnum(Name = @"resource_go", Value = 1)]
		resource_go = 1,
			
		[ProtoEnum(Name = @"resource_back", Value = 2)]
		resource_back = 2,
			
		[ProtoEnum(Name = @"resource_collect", Value = 3)]
		resource_collect = 3,
			
		[ProtoEnum(Name = @"station_go", Value = 4)]
		station_go = 4,
			
		[ProtoEnum(Name = @"station_back", Value = 5)]
		station_back = 5,
			
		[ProtoEnum(Name = @"station_stay", Value = 6)]
		station_stay = 6,
			
		[ProtoEnum(Name = @"attack_go", Value = 7)]
		attack_go = 7,
			
		[ProtoEnum(Name = @"attack_back", Value = 8)]
		attack_back = 8,
			
		[ProtoEnum(Name = @"trade_go", Value = 9)]
		trade_go = 9,
			
		[ProtoEnum(Name = @"trade_back", Value = 10)]
		trade_back = 10,
			
		[ProtoEnum(Name = @"mass_join", Value = 11)]
		mass_join = 11,
			
		[ProtoEnum(Name = @"mass_go", Value = 12)]
		mass_go = 12,
			
		[ProtoEnum(Name = @"mass_back", Value = 13)]
		mass_back = 13,
			
		/// <summary>
		/// march_massing_go and march_massing_stay carry a march_ prefix that the surrounding
		/// members lack; their numbers, 14 and 15, still continue the run.
		/// </summary>
		[ProtoEnum(Name = @"march_massing_go", Value = 14)]
		march_massing_go = 14,
			
		[ProtoEnum(Name = @"march_massing_stay", Value = 15)]
		march_massing_stay = 15,
			
		[ProtoEnum(Name = @"hero_go", Value = 16)]
		hero_go = 16,
			
		[ProtoEnum(Name = @"hero_back", Value = 17)]
		hero_back = 17,
			
		[ProtoEnum(Name = @"tribecastle_go", Value = 18)]
		tribecastle_go = 18,
			
		[ProtoEnum(Name = @"tribecastle_back", Value = 19)]
		tribecastle_back = 19,
			
		[ProtoEnum(Name = @"transport_res_go", Value = 20)]
		transport_res_go = 20,
			
		[ProtoEnum(Name = @"transport_res_back", Value = 21)]
		transport_res_back = 21,
			
		[ProtoEnum(Name = @"transport_army_go", Value = 22)]
		transport_army_go = 22,
			
		[ProtoEnum(Name = @"transport_army_back", Value = 23)]
		transport_army_back = 23,
			
		[ProtoEnum(Name = @"hire_tribe_back", Value = 24)]
		hire_tribe_back = 24,
			
		[ProtoEnum(Name = @"spy_go", Value = 25)]
		spy_go = 25,
			
		[ProtoEnum(Name = @"spy_back", Value = 26)]
		spy_back = 26,
			
		[ProtoEnum(Name = @"league_army_go", Value = 27)]
		league_army_go = 27,
			
		[ProtoEnum(Name = @"league_army_hire", Value = 28)]
		league_army_hire = 28,
			
		[ProtoEnum(Name = @"league_donation_go", Value = 29)]
		league_donation_go = 29,
			
		[ProtoEnum(Name = @"league_donation_back", Value = 30)]
		league_donation_back = 30,
			
		[ProtoEnum(Name = @"aid_army_go", Value = 31)]
		aid_army_go = 31,
			
		[ProtoEnum(Name = @"aid_army_stay", Value = 32)]
		aid_army_stay = 32,
			
		[ProtoEnum(Name = @"aid_army_back", Value = 33)]
		aid_army_back = 33,
			
		[ProtoEnum(Name = @"attack_league_go", Value = 34)]
		attack_league_go = 34,
			
		[ProtoEnum(Name = @"attack_league_back", Value = 35)]
		attack_league_back = 35,
			
		[ProtoEnum(Name = @"collect_relic_go", Value = 36)]
		collect_relic_go = 36,
			
		[ProtoEnum(Name = @"collect_relic_stay", Value = 37)]
		collect_relic_stay = 37,
			
		[ProtoEnum(Name = @"collect_relic_back", Value = 38)]
		collect_relic_back = 38
	}
}
