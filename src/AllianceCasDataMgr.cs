/*
 * Holds alliance-wide settings and the player's alliance castle state, along with plain data
 * classes used by the alliance screens. AllianceCasDataMgr parses the league config dictionary
 * into typed fields and rebuilds the list of enemy alliance ids from a JSON array. It also records
 * the castle's building levels by building type and copies the castle's kingdom and grid position
 * into DataMgr's league info. Two switch methods turn numeric ids into order and log enum values.
 * The other classes are filled through constructors or field assignment, and CompareTo on the
 * technology item is their only logic.
 */
using System;
using proto.new_message;
using LitJson;
using System.Collections.Generic;

#region  cityData
public class AllianceCasDataMgr
{
    /// <summary>
    /// Set_Config does not assign this, so it keeps 7200 unless a caller writes it.
    /// </summary>
    public int Caslte_Can_ReBuild_Time = 7200;

    public long Creat_Castle_Cost;
    public float Donate_Gold_Ctri;
    public float Donate_Gold_Mony;
    public float Donate_Silver_Ctri;
    public float Donate_Spice_UBoom;
    public float Donate_Spice_Ctri;

    public float Donate_Indenture_Ctri;
    public float Donate_Manuscript_Ctri;

    public int[] ID_System_Tech = new int[3];
    public int UNION_MAX_MENBER_NUM;
    public float SysLeagueTechAdd;

    public int RefreshUnionSysTechGold;
    public int Price_Refresh_Time;

    public Alliance_Reas_Item_Info chose_tech_info;

    public Alliance_Reas_Item_Info Alliance_Tech_info;
    public int ID_Alliance_Tech;

    public bool UIAlliance_Technology_Opened;
    public bool UIAlliance_TechnologyCalendar_Opened;
    public bool Alliance_City_Opened;
    public uint Donate_Show_Id;

    /// <summary>
    /// Replaced as a whole by Update_Enemy_List.
    /// </summary>
    public List<UInt32> m_Enemy_League_List = new List<uint>();
    public AllianceCasDataMgr()
    {
    }

    /// <summary>
    /// The settings above from the "league" config the server sends on its own (NetMgr), keyed by
    /// the fields' names.
    /// </summary>
    public void Set_Config(Dictionary<string, string> _config)
    {
        // A missing key or unreadable text throws at that line, leaving the earlier fields
        // assigned and the later ones unchanged. The Parse calls use the current culture's number
        // format.
        Creat_Castle_Cost = long.Parse(_config["Creat_Castle_Cost"]);
        Donate_Gold_Ctri = float.Parse(_config["Donate_Gold_Ctri"]);
        Donate_Gold_Mony = float.Parse(_config["Donate_Gold_Mony"]);
        Donate_Silver_Ctri = float.Parse(_config["Donate_Silver_Ctri"]);
        Donate_Spice_UBoom = float.Parse(_config["Donate_Spice_UBoom"]);
        Donate_Spice_Ctri = float.Parse(_config["Donate_Spice_Ctri"]);
        Donate_Indenture_Ctri = float.Parse(_config["Donate_Indenture_Ctri"]);
        Donate_Manuscript_Ctri = float.Parse(_config["Donate_Manuscript_Ctri"]);
        UNION_MAX_MENBER_NUM = int.Parse(_config["UNION_MAX_MENBER_NUM"]);
        SysLeagueTechAdd = float.Parse(_config["SysLeagueTechAdd"]);
        RefreshUnionSysTechGold = int.Parse(_config["RefreshUnionSysTechGold"]);
        Price_Refresh_Time = int.Parse(_config["Price_Refresh_Time"]);
    }

    public void Update_Enemy_List(string _list)
    {
        // The list is cleared before the null or empty check, so such input leaves no enemies.
        // Example: "[12,34]" yields 12 and 34; an element whose text is not an unsigned number
        // throws after the ids before it were added.
        m_Enemy_League_List.Clear();
        if (_list == null || _list == string.Empty)
            return;

        JsonData _jd = JsonMapper.ToObject(_list);
        for (int i = 0; i < _jd.Count; i++)
        {
            m_Enemy_League_List.Add(uint.Parse(_jd[i].ToString()));
        }
    }
    /// <summary>
    /// Null until Add_Castle_Info receives a castle with a nonzero state and at least one building;
    /// AllianceBarracksData reads Build_Dic from it.
    /// </summary>
    public League_Castle_Info m_My_League_Castle;
    public void Add_Castle_Info(UInt32 _leagueId, league_castle_info _info)
    {
        // An inactive castle, or one with no buildings, leaves any earlier castle data untouched.
        if (_info.state == 0 || _info.build.Count < 1)
            return;

        if (m_My_League_Castle == null)
            m_My_League_Castle = new League_Castle_Info();

        // A fresh dictionary on each call drops buildings from earlier calls; Dictionary.Add
        // throws if the message lists the same building type twice.
        m_My_League_Castle.Build_Dic = new Dictionary<UInt32, int>();

        for (int i = 0; i < _info.build.Count; i++)
        {
            // The key is the building type and the value is its level.
            m_My_League_Castle.Build_Dic.Add(_info.build[i].type, (int)_info.build[i].level);
        }

        // 将王国id保存起来
        DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID = (uint)_info.kingdom;
        // The grid position is stored next to the kingdom id in the user's league info.
        DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX = _info.grid_x;
        DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY = _info.grid_y;
    }
    /// <summary>
    /// Ids 101 to 109 map to the nine donation order types, e.g. 105 gives
    /// oreder_type_donate_silver; any other id gives none_Type.
    /// </summary>
    public Oreder_Type Get_Oreder_Type_By_Id(UInt32 id)
    {
        Oreder_Type _type = Oreder_Type.none_Type;
        switch (id)
        {
            case 101: _type = Oreder_Type.oreder_type_donate_food; break;
            case 102: _type = Oreder_Type.oreder_type_donate_wood; break;
            case 103: _type = Oreder_Type.oreder_type_donate_stone; break;
            case 104: _type = Oreder_Type.oreder_type_donate_iron; break;
            case 105: _type = Oreder_Type.oreder_type_donate_silver; break;
            case 106: _type = Oreder_Type.oreder_type_donate_gold; break;
            case 107: _type = Oreder_Type.oreder_type_donate_indenture; break;
            case 108: _type = Oreder_Type.oreder_type_donate_manuscript; break;
            case 109: _type = Oreder_Type.oreder_type_donate_spice; break;
        }
        return _type;
    }

    /// <summary>
    /// Ids 1 to 6 and 101 to 106 share a type, so 3 and 103 both give log_type_donate_stone; 107 to
    /// 109 exist only in the three-digit form, so 7 gives none_Type.
    /// </summary>
    public Log_Type Get_Log_Type_By_Id(UInt32 id)
    {
        Log_Type _type = Log_Type.none_Type;
        switch (id)
        {
            case 1:
            case 101: _type = Log_Type.log_type_donate_food; break;
            case 2:
            case 102: _type = Log_Type.log_type_donate_wood; break;
            case 3:
            case 103: _type = Log_Type.log_type_donate_stone; break;
            case 4:
            case 104: _type = Log_Type.log_type_donate_iron; break;
            case 5:
            case 105: _type = Log_Type.log_type_donate_silver; break;
            case 6:
            case 106: _type = Log_Type.log_type_donate_gold; break;
            case 107: _type = Log_Type.log_type_donate_indenture; break;
            case 108: _type = Log_Type.log_type_donate_manuscript; break;
            case 109: _type = Log_Type.log_type_donate_spice; break;
        }
        return _type;
    }
}

/// <summary>
/// Build_Dic stays null until Add_Castle_Info assigns it.
/// </summary>
public class League_Castle_Info
{
    public Dictionary<UInt32, int> Build_Dic;

}

public class League_Build_Info
{
    public int _Type;
    public int _Level;
    public int id;
}
#endregion

#region Base_Info

/// <summary>
/// Rank, name and amount are set once by the constructor.
/// </summary>
public class Alliance_Donate_Info
{
    public int _Rank;
    public string _Name;
    public Int64 _Num;
    public Alliance_Donate_Info(int _r, string _na, Int64 _num)
    {
        _Rank = _r;
        _Name = _na;
        _Num = _num;
    }
}

/// <summary>
/// No constructor is declared, so price_info stays null until assigned.
/// </summary>
public class Alliance_Donate_Res_Info
{
    public UInt32 _id;
    public Int64 _min_Donate;

    public int march_time;
    public UInt32 target_kingdom;
    public int target_grid_x;
    public int target_grid_y;
    public UInt32 march_type;
    public int res_Tax;
    public Int64 res_max;
    public int price_update_ltime;
    public float gameRunTime;

    public List<Floats_TDB> price_info;

}
#endregion

#region Tech_Info

/// <summary>
/// CompareTo orders items by ascending recommend_type and places this instance before a null one,
/// e.g. 2 against 5 returns -1.
/// </summary>
public class Alliance_Reas_Item_Info : System.IComparable<Alliance_Reas_Item_Info>
{
    public int id;
    public string _name;
    public string icon_Name;
    public int _type;
    public int level;
    /// <summary>
    /// Neither constructor sets this, so every item starts at 10.
    /// </summary>
    public int Max_level = 10;
    public int recommend;
    public int recommend_type;
    public Int64 cur_Point;
    public Int64 pointneeds;
    public int tech_status;
    public int reward_item;
    public string reward_icon;
    public string reward_name;
    public Int64 P_Reward_Need_Silver;

    public int tech_set_type;

    public Alliance_Reas_Item_Info()
    {
    }

    /// <summary>
    /// tech_point widens from int to the Int64 cur_Point; the name, icon, recommendation and reward
    /// display fields keep their defaults.
    /// </summary>
    public Alliance_Reas_Item_Info(int tech_id, int tech_type, int tech_level, int tech_point, int _status, int _item)
    {
        this.id = tech_id;
        this._type = tech_type;
        this.level = tech_level;
        this.cur_Point = tech_point;
        this.tech_status = _status;
        this.reward_item = _item;
    }

    public int CompareTo(Alliance_Reas_Item_Info other)
    {
        if (other == null)
            return -1;

        if (this.recommend_type < other.recommend_type)
            return -1;

        return 1;
    }
}
/// <summary>
/// lis_sys_tech and _Targert_Tech start null.
/// </summary>
public class Alliance_Tech_Base_Info
{
    public int _refresh_time;

    public Alliance_Reas_Item_Info _Targert_Tech;
    public List<Alliance_Reas_Item_Info> lis_sys_tech;
}

public class Alliance_Donate_Randking_info
{
    public string _Name;
    public UInt64 _Num;
    public Alliance_Donate_Randking_info(string _name, UInt64 _num)
    {
        _Name = _name;
        _Num = _num;
    }
}

public class Alliance_Donate_Log_info
{
    public string _Name;
    public Int64 _Num;
    public int _Time;
    public Alliance_Donate_Log_info(string _name, Int64 _num, int _time)
    {
        _Name = _name;
        _Num = _num;
        _Time = _time;
    }
}
#endregion

#region WarList_Info
/// <summary>
/// The constructor fills every field except league_flag, which stays null until assigned.
/// </summary>
public class Enemy_LeagueInfo
{
    public UInt32 league_id;
    public string league_name;
    public string league_tag;
    public int league_lv;
    public int leaguecastle_x;
    public int leaguecastle_y;
    public int kingdom_id;
    public int league_power;
    public int league_language;
    public int protocol_state;
    public string protocol_content;
    public LeagueFlagInfo league_flag;

    public Enemy_LeagueInfo(UInt32 _id, string _name, string _tag, int _lv, int _x, int _y, int _KID, int _power, int _language, int _state, string _content)
    {
        league_id = _id;
        league_name = _name;
        league_tag = _tag;
        league_lv = _lv;
        leaguecastle_x = _x;
        leaguecastle_y = _y;
        kingdom_id = _KID;
        league_power = _power;
        league_language = _language;
        protocol_state = _state;
        protocol_content = _content;
    }
}

/// <summary>
/// league_flag is not set by the constructor and stays null until assigned.
/// </summary>
public class History_WarInfo
{
    public string league_name;
    public string league_tag;
    public int league_lv;
    public int league_power;
    public int league_language;
    public int result;
    public int end_time;
    public LeagueFlagInfo league_flag;

    public History_WarInfo(string _name, string _tag, int _lv, int _power, int _language, int _result, int _endTime)
    {
        league_name = _name;
        league_tag = _tag;
        league_lv = _lv;
        league_power = _power;
        league_language = _language;
        result = _result;
        end_time = _endTime;
    }
}
#endregion

#region WarMem_Info
/// <summary>
/// The one constructor always overwrites the 6 and 7 initializers; the attacker and defender fields
/// start null and are assigned after construction.
/// </summary>
public class League_FightInfo
{
    public int fight_type;
    public Player_FightInfo player_attacker;
    public Mass_B_Info mass_attacker;
    public Player_FightInfo player_defender;
    public League_CastleFightInfo lcastle_defender;
    public Tribe_GroundInfo tribe_defender;
    public int left_time = 6;
    public int total_time = 7;

    public League_FightInfo(int _type, int ltime, int ttiem)
    {
        fight_type= _type;
        left_time = ltime;
        total_time = ttiem;
    }
}

public class Player_FightInfo
{
    public string player_name;
    public int icon_id;
    public string league_tag;
    public int Kingdomid;
    public int posx;
    public int posy;

    public Player_FightInfo(string _pName, int _icon, string _Ltag, int k, int x, int y)
    {
        player_name = _pName;
        icon_id = _icon;
        league_tag = _Ltag;
        Kingdomid = k;
        posx = x;
        posy = y;
    }
}

/// <summary>
/// The time and army initializers are always replaced by the one constructor's arguments.
/// </summary>
public class Mass_B_Info
{
    public UInt32 mass_id;
    public UInt32 mass_state;
    public string user_name;
    public string league_flag;
    public UInt32 KingID;
    public int PosX;
    public int PosY;
    public int total_time = 5;
    public int left_time = 6;
    public UInt32 allow_army = 7;
    public UInt32 cur_army = 8;

    public Mass_B_Info(UInt32 _id, UInt32 _state,string _name,string _flag, UInt32 k, int x,int y,int t_time,int ltime, UInt32 _army,UInt32 _carmy)
    {
        mass_id = _id;
        mass_state = _state;
        user_name = _name;
        league_flag = _flag;
        KingID = k;
        PosX = x;
        PosY = y;
        total_time = t_time;
        left_time = ltime;
        allow_army = _army;
        cur_army = _carmy;
    }
}

public class League_CastleFightInfo
{
    public string league_tag;
    public int KingID;
    public int PosX;
    public int PosY;

    public League_CastleFightInfo(string _Ltag, int k, int x, int y)
    {
        league_tag = _Ltag;
        KingID = k;
        PosX = x;
        PosY = y;
    }
}

public class Tribe_GroundInfo
{
    public int id;
    public int KingID;
    public int PosX;
    public int PosY;

    public Tribe_GroundInfo(int _id, int k, int x, int y)
    {
        id = _id;
        KingID = k;
        PosX = x;
        PosY = y;
    }
}

public class War_Record_Info
{
    public int war_type;
    public string attacker;
    public string attack_tag;
    public string defender;
    public string defend_tag;
    public int war_result;
    public int war_time;
    public int Kingid;
    public int Pos_X;
    public int Pos_Y;

    public War_Record_Info(int _type, string _aName, string _aTag, string _DName, string _Dtag, int _result, int _time, int KID, int _x, int _y)
    {
        war_type = _type;
        attacker = _aName;
        attack_tag = _aTag;
        defender = _DName;
        defend_tag = _Dtag;
        war_result = _result;
        war_time = _time;
        Kingid = KID;
        Pos_X = _x;
        Pos_Y = _y;
    }
}

/// <summary>
/// The constructor sets name, arrival time and rank only; aid_list starts null and Total_Num at 0.
/// </summary>
public class Player_AidArmy
{
    public string player_name;
    public int league_Rank;
    public int arrived_time;
    public List<Army_Info> aid_list;
    public int Total_Num;
    public Player_AidArmy(string _name,int _time,int _Rank)
    {
        player_name = _name;
        arrived_time = _time;
        league_Rank = _Rank;
    }
}

#endregion

#region Oreder_Info
/// <summary>
/// list_Ainfo starts null until assigned.
/// </summary>
public class Alliance_Order_Info
{
    public UInt32 indent_id;
    public UInt32 Update_Time;
    public List<Artware_Info> list_Ainfo;

    public UInt32 Reward_id;
}

/// <summary>
/// quality starts at 1 when not assigned.
/// </summary>
public class Artware_Info
{
    public UInt32 table_id;
    public UInt32 state;
    public ulong total_time;
    public ulong left_time;
    public UInt32 quality = 1;
}

/// <summary>
/// Each reward amount comes from the constructor argument in the same position.
/// </summary>
public class Indent_Reward_Info
{
    public UInt32 silver;
    public UInt32 leagueFund;
    public UInt32 manuscript;
    public UInt32 itemID;
    public UInt32 itemCount;
    public Indent_Reward_Info(UInt32 _sli,UInt32 _lef,UInt32 _man,UInt32 _iid, UInt32 _ico)
    {
        silver = _sli;
        leagueFund = _lef;
        manuscript = _man;
        itemID = _iid;
        itemCount = _ico;
    }
}
/// <summary>
/// Every field is set by the constructor.
/// </summary>
public class ArtwareSell_Info
{
    public UInt32 table_id;
    public UInt32 quality;
    public UInt32 isLeague;
    public string seller_name;
    public UInt32 posK;
    public UInt32 posX;
    public UInt32 posY;
    public ArtwareSell_Info(UInt32 _tid,UInt32 _qid,UInt32 isl,string  _name,UInt32 _k,UInt32 _x,UInt32 _y)
    {
        table_id = _tid;
        quality = _qid;
        isLeague = isl;
        seller_name = _name;
        posK = _k;
        posX = _x;
        posY = _y;
    }
}

/// <summary>
/// list_info starts as an empty list, so items can be added without a null check.
/// </summary>
public class Acc_Purchase_Info
{
    public bool _Can_Buy;
    public List<ArtwareSell_Info> list_info = new List<ArtwareSell_Info>();
}

#endregion
