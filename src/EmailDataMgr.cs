using UnityEngine;
using System.Collections.Generic;
using LitJson;
using proto;
using proto.new_message;

public class EmailDataMgr
{
    public List<int> email_unread_num_list = new List<int>();
    public static int Unread_Email_num;

    public static int Email_Type_Count = 11;

    public List<Email_Title_Info> m_Enter_Email_list = new List<Email_Title_Info>();
    public int m_Enter_total_email;

    public EmailDataMgr()
    {

    }

    // generate email_title_info by type code from mail data
    public Email_Title_Info Add_Email_Title_Info(MailDataEx _Data)
    {
        Email_Title_Info email_temp = new Email_Title_Info();

        // Packs type and sub-type into one config key as type * 10000 + subType, e.g. type 3,
        // subType 7 gives 30007. A sub-type of 10000 or more would spill into the next type's
        // range.
        uint _code = _Data.type * 10000 + _Data.subType;
       
        email_temp.email_id = _Data.guid;
        email_temp.m_type = (EmailType)_Data.type;
        email_temp.Email_Sub_Type = (int)_Data.subType;
        if (email_temp.m_type == EmailType.gather_email)
        {
            // The gather digest is parsed as JSON and must hold "p1" as an integer string; a
            // missing key or non-numeric value throws here and no entry is built.
            JsonData json_info = JsonMapper.ToObject(_Data.digest);
            email_temp.res_Count = int.Parse(json_info["p1"].ToString());

            // For gather mail the sub-type doubles as the resource id, so res_Id only holds a
            // meaningful value for this type.
            email_temp.res_Id = _Data.subType;
        }
        else if (email_temp.m_type == EmailType.system_email)
        {
            JsonData json_info = JsonMapper.ToObject(_Data.digest);
            // Sub-types 7, 4 and 6 format their summary here from the digest fields; every other
            // system sub-type goes through the shared digest lookup like the other mail types.
            if (email_temp.Email_Sub_Type == 7)
            {
                string str = ConfigMgr.Instance.getValue(_code, "mail_abstract_key", "mail_type");
                str = I18N.T(str);
                // The config template for sub-type 7 takes two arguments: p1 inserted as it stands
                // and p2 translated first.
                email_temp.email_content = string.Format(str, json_info["p1"].ToString(), I18N.T(json_info["p2"].ToString()));
            }
            else if (email_temp.Email_Sub_Type == 4)
            {//Platform activity sub email -give user reward
                email_temp.email_content = I18N.T(json_info["p1"].ToString());
            }
            else if (email_temp.Email_Sub_Type == 6)
            {//Platform activity sub email -user finish relic task
                string str = ConfigMgr.Instance.getValue(_code, "mail_abstract_key", "mail_type");
                str = I18N.T(str);
                // p1 is a key into the task_daily_tarot table; its key_name is translated and
                // becomes the only argument of the template.
                string relicName = I18N.T(ConfigMgr.Instance.getValue(json_info["p1"].ToString(), "key_name", "task_daily_tarot"));
                email_temp.email_content = string.Format(str, relicName);
            }
            else
            {
                email_temp.email_content = EmailInfoMgr.Get_Digest_Info(_code, _Data.digest);
            }
        }
        else
        {
            email_temp.email_content = EmailInfoMgr.Get_Digest_Info(_code, _Data.digest);
        }
        // Title, icon and banner come from the same packed code for every type, so they are filled
        // in whatever branch built the summary.
        email_temp.email_title = EmailInfoMgr.Get_Title_Info(_code, _Data.digest);
        email_temp.email_Icon = EmailInfoMgr.Get_Icon_Info(_code, _Data.digest);
        email_temp.email_Pic = ConfigMgr.Instance.getValue(_code, "banner", "mail_type");
        // Copied as the server sends it; the field default of 2 only survives on entries not built
        // here.
        email_temp.get_reward = (int)_Data.get;
		email_temp.time_stamp = _Data.stamp;
        // State 1 is the only unread state. Any other value counts as read, and state 3 also marks
        // the reward as collected; isCollceted stays false for every other state.
        if (_Data.state == 1)
        {
            email_temp.isReaded = false;
        }
        else
        {
            email_temp.isReaded = true;
            if (_Data.state == 3)
            {
                email_temp.isCollceted = true;
            }
        }
        
        return email_temp;
    }

    /// <summary>
    /// Each Add_* method below follows the same order: wrap the inbox entry in a screen-specific
    /// info object, let EmailInfoMgr fill it from the content, then open the screen with it. The
    /// fill must come before Open so the screen receives complete data.
    /// </summary>
    public static void Add_system_email(Email_Title_Info _title, string content, string reward )
    {
        // create system email info
        Email_System_LNotify_info _info = new Email_System_LNotify_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_System_Info(_info, content, reward);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_System, _info);      
    }

    public static void Add_private_email(Email_Title_Info _title, string content)
    {
        // create private email info
        Email_Private_info _info = new Email_Private_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_Private_Info(_info, content);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_private, _info);
    }

    /// <summary>
    /// Alliance private mail reuses the private mail screen and info type; only the content parsing
    /// differs.
    /// </summary>
    public static void Add_League_private_email(Email_Title_Info _title, string content)
    {
        // create private email info
        Email_Private_info _info = new Email_Private_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_League_Private_Info(_info, content);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_private, _info);
    }

    public static void Add_league_Notify(Email_Title_Info _title, string content)
    {
        // create system email info
        Email_System_LNotify_info _info = new Email_System_LNotify_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_league_notice(_info, content);
        // Currently, there are two cases using same templete for multiple activities,eg:fightPhase,assemble condition  10~19
        if(_title.Email_Sub_Type>=10&&_title.Email_Sub_Type<=19)
        {
           // Sub-types 10 to 19 inclusive show on the system mail screen; all other alliance
           // notices use the alliance notice screen.
           UIMgr.Instance.Open(EUIPage.UI_Email_System, _info); 
        }
        else
        {
           UIMgr.Instance.Open(EUIPage.UI_Email_Lea_Notify, _info);          
        }
     
    }

    public static void Add_Monster_Email(Email_Title_Info _title, string content)
    {

        // create attack email info
        Email_Attack_Monster_info _info = new Email_Attack_Monster_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_Attack_Monster_Info(_info, content);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_Battle_Hero, _info);
    }

    public static void Add_gather_email(Email_Title_Info _title, string content)
    {
        // create gather email info
        Email_Gather_Info _info = new Email_Gather_Info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_Gather_Report_info(_info, content);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_Collect, _info);
    }

    /// <summary>
    /// Campaign mail builds an Email_System_LNotify_info rather than Email_Campaign_Info and shows
    /// on the system mail screen.
    /// </summary>
    public static void Add_Campaign_email(Email_Title_Info _title, string content, string reward)
    {
        // create system email info
        Email_System_LNotify_info _info = new Email_System_LNotify_info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_Campaign_Info(_info, content, reward);
        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_System, _info);
    }

    public static void Add_Trans_Notify(Email_Title_Info _title, string content)
    {

        // create transport email info
        Email_Trans_Info _info = new Email_Trans_Info();
        // add base info
        _info._title = _title;
        // add specific info
        EmailInfoMgr.Add_trans_notify(_info, content);

        //call email UI to open, parameter is _info
        UIMgr.Instance.Open(EUIPage.UI_Email_TransRes, _info);
    }
    
	/// <summary>
	/// Content is parsed once as JSON up front, so malformed content throws before any screen
	/// opens, including for sub-types that never read it. Scouting sub-types open the recon screen;
	/// every other sub-type falls through to the battle report.
	/// </summary>
	public static void Add_battle_email(Email_Title_Info _title, string content)
	{
		JsonData _Json = JsonMapper.ToObject(content);
		switch ((SubMailType_Fight)_title.Email_Sub_Type)
		{
			case SubMailType_Fight.spy_city:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				// add specific info
				EmailInfoMgr.Add_Recon_Type1(_info, _Json);
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			case SubMailType_Fight.spy_army:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				// add specific info
				EmailInfoMgr.Add_Recon_Type2(_info, _Json);
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			case SubMailType_Fight.spy_rank_out:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				// add specific info
				EmailInfoMgr.Add_Recon_Type3(_info, _Json);
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			case SubMailType_Fight.spy_null:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				// This sub-type reads only the castle position and needs castle_info with
				// kingdomID, posX and posY as integer strings; a missing field throws.
				_info.kingdomID = int.Parse( _Json["castle_info"]["kingdomID"].ToString());
				_info.posX = int.Parse( _Json["castle_info"]["posX"].ToString());
				_info.posY = int.Parse(_Json["castle_info"]["posY"].ToString());
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			// This sub-type opens the recon screen with only the title filled in and nothing read
			// from the JSON.
			case SubMailType_Fight.unspy_item:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			case SubMailType_Fight.be_spyed:
			{
				// create spy email info
				Email_Recon_Info _info = new Email_Recon_Info();
				// add base info
				_info._title = _title;
				// add specific info
				EmailInfoMgr.Add_Recon_Type6(_info, _Json);
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_Recon_Response_Email, _info);
				break;
			}
			// Any sub-type not listed above, including values outside the enum, is treated as a
			// battle report.
			default:
			{
				// create battle email info
				Email_Battle_Info _info = new Email_Battle_Info();
				// add base info
				_info._title = _title;
				// add specific info
				EmailInfoMgr.Add_Battle_type1(_info, _Json);
				//call email UI to open, parameter is _info
				UIMgr.Instance.Open(EUIPage.UI_BattleReport, _info);
				break;
			}
		}
	}
}
/// <summary>
/// One inbox row. Built by Add_Email_Title_Info and passed as _title to every screen-specific info
/// type.
/// </summary>
public class Email_Title_Info
{
    public int cur_email_num;									// the index of emai in emailMgr email list
    public string email_id;                                     // the email id , unique
    public string email_title;                                  // email's title
    public EmailType m_type;                                    // the email's type

    public int Email_Sub_Type;                                  // sub email type
    public string email_content;                                // email's content, used for display in email UI as 50, 100, or moe char content for different UI

    public bool isReaded;                                       // is this email is readed?
    public bool isCollceted;                                    // is this email is collted reward info?

    public uint time_stamp;                                     // recieve email time stamp

    public string email_Icon;
    public string email_Pic;
    /// <summary>
    /// Defaults to 2 until overwritten from the mail record.
    /// </summary>
    public int get_reward = 2;
    /// <summary>
    /// Filled only for gather mail, from digest field p1.
    /// </summary>
    public int res_Count;
    public uint res_Id;
}

/// <summary>
/// Shared by system mail, campaign mail and alliance notices, so many of its fields stay empty for
/// a given mail.
/// </summary>
public class Email_System_LNotify_info
{
    public Email_Title_Info _title;
    public string _dis_content;
    public uint target_kindid;                                  // the king id
    public int target_pox_x;                                    // the x pos for tile
    public int target_pox_y;
    public List<Materialitem> get_resource = new List<Materialitem>();
    public List<Materialitem> get_material = new List<Materialitem>();
    public List<Email_Buff_Info> Donate_Rank_info = new List<Email_Buff_Info>();
    public uint relic_itemId;
    public string relic_deadline;
}

public class Email_Private_info
{
    public Email_Title_Info _title;                              // the title info
    public uint target_kindid;                                  // the king id
    public int target_pox_x;                                    // the x pos for tile
    public int target_pox_y;
    public ulong Sender_id;                                     // Sender_id
    public string Sender_name;                                  // Sender_name
    public int email_sender_Rank;                               // Sender_rank
    public string dis_content;                                  // display content
}

public class Email_Attack_Monster_info
{
    public Email_Title_Info _title;                              // the title info
    public uint target_kindid;                                  // the king id
    public int target_pox_x;                                    // the x pos for tile
    public int target_pox_y;
    public uint hero_id;                                        // attack hero id
    public string hero_name;                                    // attack hero name
    public int hero_Add_Exp;                                    // attack hero add Exp
    public int hero_Attack_Boold;                               // hero attack boold
    public uint Monster_id;                                     // Monster id
    public int Left_Blood;                                      // left blood
    public int Total_Blood;                                     // Total blood
    public List<Materialitem> get_resource = new List<Materialitem>();
}

public class Email_Gather_Info
{
    public Email_Title_Info _title;                              // the title info
    public uint target_kindid;                                  // the king id
    public int target_pox_x;                                    // the x pos for tile
    public int target_pox_y;
    public int res_id;                                          // res id
    public List<Materialitem> get_resource = new List<Materialitem>();
    public List<Materialitem> get_material = new List<Materialitem>();
}

public class Email_Campaign_Info
{
    public Email_Title_Info _title;

    
}

public class Email_Trans_Info
{
    public Email_Title_Info _title;                              // the title info
    public ulong Sender_id;                                     // Sender_id
    public string Sender_name;                                  // Sender_name
    public int email_sender_Rank;                               // Sender_rank
    public uint Sender_K_Id;                                    // Sender kingdom id
    public int Sender_pox_x;                                    // Sender pos X
    public int Sender_pox_y;                                    // Sender pos Y
    public uint Sender_head_id;                                 // Sender head icon id
    public string Receiver_name;                                // Receiver_name
    public ulong Receiver_id;                                   // Receiver_id
    public uint Receiver_head_id;                               // receiver icon id
    public int Receiver_Rank;                                   // receiver rank
    public int Receiver_x;                                      // receiver x
    public int Receiver_y;                                      // receiver y
    public List<Materialitem> get_resource = new List<Materialitem>();
    public string dis_content;
}
public class Email_Battle_Info
{
    public Email_Title_Info _title;                              // the title info

    // common info
    public int battletype;                                      // battle type
    /// <summary>
    /// Holds 1 for the attacker and 2 for the defender, as the value comments state.
    /// </summary>
    public int winner_id;                                       // 1 - attack, 2 - defense
    public int win_type;                                        // 1 - win, 2 - lost , 3 - double badly 

    ////// battle report  
             
    public ulong attack_user_id;                                // attack user id , for open user info to view
    public string attack_user_name;                             // attack user name
    public uint attack_icon_id;                                 // attack icon id
    public string attack_player_name = string.Empty;            // attack player name
    public string A_Hero_Name;                                  // hero name
    public int attack_from_x;                                   // attack begin tile x
    public int attack_from_y;                                   // attack begin tile y
    /// <summary>
    /// Army lists before and after the battle are paired per side: before_attack with after_attack,
    /// before_defense with after_defense.
    /// </summary>
    public List<Army_Info> before_attack = new List<Army_Info>();               // before battle, all army info 
    public List<Army_Info> after_attack = new List<Army_Info>();                // after battle, left army info

    public List<Email_Buff_Info> A_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> A_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> A_member_list = new List<Email_Member_Info>();

    public int power_attack;
    public int Total_Army_attack;
    public int TribeLost_attack;
    public int wounded_attack;
    public int dead_attack;
    public int left_attack;
    public int A_Trap_lose;
    public int A_people_lose;
    public int hero_exp_Attack;
    public int people_Attack;
    public int culture_Attack;
    public List<uint> A_Magic_list = new List<uint>();

    public ulong defense_user_id;                            // defense user id , for open user info to view
    public string defense_league_tag ;                       // defense league tag 
    public string defense_user_name;                         // defense user name
    public uint defense_icon_id;                             // defense icon id
    public string defense_player_name = string.Empty;        // defense player name
    public string D_Hero_Name;                               // hero name
    public uint target_kindid;                               // the king id
    public int target_pox_x;                                 // the x pos for tile
    public int target_pox_y;

    public int defense_from_x;                              // defense begin tile x
    public int defense_from_y;                              // defense begin tile y
    public List<Army_Info> before_defense = new List<Army_Info>();  // all defense army group 
    public List<Army_Info> after_defense = new List<Army_Info>();   // left army group when battle over 

    public List<Email_Buff_Info> D_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> D_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> D_member_list = new List<Email_Member_Info>();

    public int power_defense;                               // total army power
    public int Total_Army_defense;                          // before battle, total army
    public int TribeLost_defense;                           // tribe lost for win
    public int wounded_defense;                             // wounded soldier
    public int dead_defense;                                // dead soldier
    public int left_defense;                                // left soldier
    public int D_Trap_lose;                                 // trap lost
    public int D_people_lose;                               // people lost      
    public int hero_exp_defense;
    public int people_defense;
    public int culture_defense;
    public List<uint> D_Magic_list = new List<uint>();


    public List<Materialitem> get_resource = new List<Materialitem>();
    public List<Materialitem> get_material = new List<Materialitem>();
    public List<RelicItemInfo> get_Relics = new List<RelicItemInfo>();
}
public class Email_Recon_Info
{
	public Email_Title_Info _title;											// the title info
	public string spy_tip;													//叛军要塞名称

    public string playerName;                                               //被侦查玩家或要塞的名字                             
    public string castleName;                                               //玩家或要塞名字

    public int iconID;                                                      //被侦查玩家或要塞的图标
    public string leagueFlag;                                               //被侦查玩家联盟简称

    //玩家或要塞的位置
    public int kingdomID;
    public int posX;
    public int posY;

    //侦查到的魔法塔能量信息
    public ulong magicPower;
    /// <summary>
    /// Set when the magic tower energy comes back as a blurred upper bound rather than an exact
    /// value; each resource below has a matching flag of the same kind.
    /// </summary>
    public ulong mp_isValueFuzzy;                                           //如果魔法塔能量返回的是上限模糊化的值

    //玩家或要塞的食物、木材、石料、铁矿、银币数量
    public ulong food_value;
    public ulong fv_isValueFuzzy;
    public ulong wood_value;
    public ulong wv_isValueFuzzy;
    public ulong stone_value;
    public ulong sv_isValueFuzzy;
    public ulong iron_value;
    public ulong iv_isValueFuzzy;
    public ulong sliver_value;
    public ulong sli_isValueFuzzy;

    //守城援兵
    public int supportTotal;                                                //支援总数量
    public string supportInfo;                                              //支援信息

    //陷阱
    public int trapTotal;                                                   //陷阱总数
    public int armyTotal;                                                   //兵力总数

    //这个作为中间数据存储
    public List<ReconMgr.ReconArmyStruct> trapGroup =new List<ReconMgr.ReconArmyStruct>();//陷阱部队群组
    public List<ReconMgr.ReconArmyStruct> armyGroup = new List<ReconMgr.ReconArmyStruct>();//守城部队群组
    public List<ReconMgr.BuffStruct> BuffGroup = new List<ReconMgr.BuffStruct>();//守城部队相关buff

}

/// <summary>
/// Unread and total counts for one mail category.
/// </summary>
public class Email_Num
{
    public int unread_num;
    public int total_email;
}
