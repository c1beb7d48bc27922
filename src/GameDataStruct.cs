/*
 * Holds the game's client-side data shapes: timer bars for the queues (building, land unlocks,
 * marches, research and the speed-up tasks), league defeat and flag state, magic cards and buffs,
 * map points, marches, mail reports, alliance help, rallies and bundles of UI widgets. Most types
 * are plain field bags that other code fills. The few with logic parse LitJson text
 * (LeagueSLoseInfo, MagicBoxinfo), convert between network messages and local shapes
 * (LeagueFlagInfo, marchinfo) or order collections (TimeQueueData sorting its bars, MagicCard
 * comparing cards). TimeQueueData keeps BarInfo entries keyed by bar id and changes their order by
 * re-inserting them, and GetFirstBarInfo reads that order back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
/// <summary>
/// 游戏数据结构
/// </summary>

#region 计时器队列

public class TimeQueueData
{
  /// <summary>
  /// Kind of queue this object holds; set once by the constructor and not changed by any method
  /// here.
  /// </summary>
  public TimeQueueType Type;
  /// <summary>
  /// Capacity checked by HasOverMaxNum; nothing here stops UIBars from growing past it, so callers
  /// must check before adding.
  /// </summary>
  public int MaxNum;
  /// <summary>
  /// Bars keyed by BarID; SortTimeQueue rewrites this dictionary in place, so references held
  /// elsewhere see the new order.
  /// </summary>
  public Dictionary<ulong, BarInfo> UIBars;
  

  /// <summary>
  /// Starts with an empty bar dictionary so HasOverMaxNum, GetFirstBarInfo and SortTimeQueue can
  /// run straight away without null checks.
  /// </summary>
  public TimeQueueData(TimeQueueType type, int maxNum)
  {
    this.Type = type;
    this.MaxNum = maxNum;
    this.UIBars = new Dictionary<ulong, BarInfo>();
  }

  /// <summary>
  /// Returns true once the count reaches MaxNum, not only when it exceeds it: with MaxNum 2, two
  /// bars already give true, and MaxNum 0 makes it true even for an empty queue.
  /// </summary>
  public bool HasOverMaxNum()
  {
    bool bresult = false;
    if (this.UIBars.Count >= this.MaxNum)
      bresult = true;
    return bresult;
  }

  /// <summary>
  /// Returns null on an empty queue; otherwise the bar whose key the dictionary enumerates first,
  /// which after SortTimeQueue is the bar with the smallest PassSeds.
  /// </summary>
  public BarInfo GetFirstBarInfo()
  {
    BarInfo binfo = null;
    if (this.UIBars.Count > 0)
    {
      // Dictionary keys can't be indexed, so they are copied to a list to take the first one.
      List<ulong> timerid = new List<ulong>(this.UIBars.Keys);
      binfo = this.UIBars[timerid[0]];
    }
    return binfo;
  }

  /// <summary>
  /// Reorders UIBars in ascending PassSeds with a bubble sort over the keys, then rebuilds the
  /// dictionary in that order; no bar is added or lost, only the enumeration order changes.
  /// </summary>
  public void SortTimeQueue()
  {
    // Zero or one bar is already in order, which also keeps the rebuild below from running for
    // nothing.
    if (this.UIBars.Count <= 1)
      return;
    Dictionary<ulong, BarInfo> sortDic = new Dictionary<ulong, BarInfo>();
    List<ulong> timerid = new List<ulong>(this.UIBars.Keys);
    for (int i = 0; i < timerid.Count; i++)
    {
      // Each outer pass settles the largest remaining value at the end, so the inner loop stops i
      // places earlier. Example, PassSeds 30,10,20: pass i=0 swaps to 10,30,20 and then 10,20,30;
      // pass i=1 compares only the first pair and changes nothing.
      for (int j = 0; i + j < timerid.Count - 1; j++)
      {
        // The strict comparison leaves bars with equal PassSeds in their earlier relative order.
        if (this.UIBars[timerid[j]].PassSeds > this.UIBars[timerid[j + 1]].PassSeds)
        {
          ulong id = timerid[j];
          timerid[j] = timerid[j + 1];
          timerid[j + 1] = id;
        }
      }
    }
    // The values are copied out first because UIBars is cleared before being refilled.
    for (int i = 0; i < timerid.Count; i++)
    {
      sortDic.Add(timerid[i], this.UIBars[timerid[i]]);
    }
    // Clearing and adding back key by key is what moves the bars into sorted order; changing a key
    // list alone would not affect the dictionary.
    this.UIBars.Clear();
    for (int i = 0; i < timerid.Count; i++)
    {
      this.UIBars.Add(timerid[i], sortDic[timerid[i]]);
    }
  }

}

/// <summary>
/// One timer bar for a queue. Each constructor fills the shared identity and timing fields plus the
/// one payload field matching its queue type, and stamps CreatTime.
/// </summary>
public class BarInfo
{
  /// <summary>
  /// Leaves every field at its default (zero, false or null), so the caller has to set Type, BarID
  /// and timing.
  /// </summary>
  public BarInfo() { }

  public BarInfo(TimeQueueType barType, ulong barId, uint cityId)
  {
    this.Type = barType;
    this.BarID = barId;
    this.CGuID = cityId;
    // Time.time is seconds since the game started, so CreatTime is a local clock stamp, not a
    // server time.
    this.CreatTime = Time.time;
  }

  public BarInfo(TimeQueueType barType, ulong barId, uint cityId,CityBuildInfo binfo)
  {
    this.Type = barType;
    this.BarID = barId;
    this.CGuID = cityId;
    this.BuildInfo = binfo;
    this.CreatTime = Time.time;
  }

  /// <summary>
  /// Always a land-unlock bar; Seconds and PassSeds stay 0 until set elsewhere.
  /// </summary>
  public BarInfo(ulong barId, uint cityId, CityLandInfo linfo)
  {
    this.Type = TimeQueueType.UnlockLand;
    this.BarID = barId;
    this.CGuID = cityId;
    this.LandInfo = linfo;
    this.CreatTime = Time.time;
  }

  /// <summary>
  /// The bar id comes in as a uint here and is widened into the ulong BarID.
  /// </summary>
  public BarInfo(uint barId, uint cityId,marchinfo minfo)
  {
    this.Type = TimeQueueType.March;
    this.BarID = barId;
    this.CGuID = cityId;
    this.MarchBarInfo = minfo;
    this.Seconds = minfo.total_time;
    // Elapsed time is derived from the march's totals: total_time 600 with left_time 150 gives
    // PassSeds 450.
    this.PassSeds = minfo.total_time - minfo.left_time;
    this.CreatTime = Time.time;
  }
  /// <summary>
  /// Always a research bar; timing stays 0 until set, as with the land bar.
  /// </summary>
  public BarInfo(uint barId, uint cityId, CityTechInfo tinfo)
  {
    this.Type = TimeQueueType.Develop;
    this.BarID = barId;
    this.CGuID = cityId;
    this.TechInfo = tinfo;
    this.CreatTime = Time.time;
  }
  /// <summary>
  /// Builds a bar for an operation task; total_time is passed in separately and the task's own
  /// leftTime gives the elapsed part, e.g. 300 and 120 give PassSeds 180.
  /// </summary>
  public BarInfo(uint cityId, int total_time, OperationTaskData operationTask)
  {
    // A taskType matching none of the three cases leaves Type at the enum's default value.
    switch (operationTask.taskType)
    {
        case DailyTaskType.DailyTask:
            this.Type = TimeQueueType.Daily_Task_Speed_Up;
            break;
        case DailyTaskType.AllianceTask:
            this.Type = TimeQueueType.League_Task_Speed_Up;
            break;
        case DailyTaskType.VipTask:
            this.Type = TimeQueueType.Vip_Task_Speed_Up;
            break;
    }

    // The task id becomes the bar key, so it shares one key space with the other bar ids in the
    // same queue.
    this.BarID = operationTask.taskId;
    this.CGuID = cityId;
    this.Seconds = total_time;
    this.PassSeds = total_time - operationTask.leftTime;
    this.CreatTime = Time.time;
  }
  public TimeQueueType Type;
  public ulong BarID;
  public uint equip;
  public uint CGuID;
  /// <summary>
  /// Filled from Time.time by every constructor except the parameterless one.
  /// </summary>
  public float CreatTime;
  /// <summary>
  /// Seconds is the full duration and PassSeds the elapsed part; SortTimeQueue orders bars by
  /// PassSeds.
  /// </summary>
  public int Seconds;
  public int PassSeds;
  public bool isHelpApplyed;
  public mProgressBar BarObj;
  public bool BarDone;
  public long BarCount;
  /// <summary>
  /// Overwrites PassSeds with an absolute elapsed value; it does not add to the old one.
  /// </summary>
  public void UpdateBarTime(int passTime)
  {
      this.PassSeds = passTime;
  }
  #region SetValue

  /// <summary>
  /// Payloads per queue type; each constructor fills at most one of them and the rest stay null, so
  /// readers should pick the field by Type.
  /// </summary>
  public CityBuildInfo BuildInfo;
  public CityLandInfo LandInfo;
  public marchinfo MarchBarInfo;
  public Buffinfo BuffInfo;
  public CityTechInfo TechInfo;
  public OperationTaskData DailyTaskInfo;
  #endregion
}

#endregion

#region RaceData

/// <summary>
/// Race type plus its unlock state; it only holds values.
/// </summary>
public class RaceInfo
{
  public RaceType rType { get; set; }
  public int UnlockedTime { get; set; }
  public bool Unlocked;
  public RaceInfo()
  {
  }

}

#endregion

#region League

/// <summary>
/// League defeat state: whether the league is losing, until when, and the winner's tag.
/// </summary>
public class LeagueSLoseInfo
{
    public bool isLosing;
    public long endTime;
    public string winTag;
    public LeagueSLoseInfo()
    {

    }
    /// <summary>
    /// Parses the text as a JSON object and reads the keys isLosing, endTime and tag; each value
    /// goes through ToString and then parsing, so a non-numeric value makes int.Parse or long.Parse
    /// throw.
    /// </summary>
    public void UpLoseInfo(string sLoseInfo)
    {
        JsonData json = JsonMapper.ToObject(sLoseInfo);
        int nisLose = int.Parse(json["isLosing"].ToString());
        // Any value of 1 or more counts as losing; 0 and negatives mean not losing.
        isLosing = nisLose >= 1;
        endTime = long.Parse(json["endTime"].ToString());
        winTag = json["tag"].ToString();
    }
    /// <summary>
    /// Same reading as the string overload, for callers that already hold a parsed JsonData object.
    /// </summary>
    public void UpLoseInfo(JsonData loseData)
    {
        int nisLose = int.Parse(loseData["isLosing"].ToString());
        isLosing = nisLose >= 1;
        endTime = long.Parse(loseData["endTime"].ToString());
        winTag = loseData["tag"].ToString();
    }
    /// <summary>
    /// Sets the state without an end time: endTime is reset to 0 and the tag is taken as given.
    /// </summary>
    public void UpLoseInfo(int isLose, string fighter_tag)
    {
        isLosing = isLose >= 1;
        endTime = 0;
        winTag = fighter_tag;
    }
}

public class LeagueFlagInfo
{
    //对应旗帜配置 d_league_flag_form
    public int[] flag_value_id = new int[7]{101,201,1,1,301,1,401};
    /// <summary>
    /// Three-value colour arrays filled by the message constructor as r, g, b in that order.
    /// </summary>
    public int[] bg_color1 = new int[3];
    public int[] bg_color2 = new int[3];
    public int[] Logo_color = new int[3];
    public LeagueFlagInfo()
    {
        
    }

    /// <summary>
    /// Unpacks a flag message into flag_value_id as 0 form, 1 pattern, 2 first background colour
    /// type, 3 second background colour type, 4 icon, 5 icon colour type, 6 effect, and copies the
    /// r, g, b values of the three colours into the matching arrays.
    /// </summary>
    public LeagueFlagInfo(proto.new_message.league_flag_info _lfi)
    {
        flag_value_id[0] = _lfi.flag_form;
        flag_value_id[1] = _lfi.flag_pattern;
        flag_value_id[2] = _lfi.flag_bf_color1.color_type;
        flag_value_id[3] = _lfi.flag_bf_color2.color_type;
        flag_value_id[4] = _lfi.flag_icon;
        flag_value_id[5] = _lfi.flag_icon_color.color_type;
        flag_value_id[6] = _lfi.flag_effect;

        bg_color1[0] = _lfi.flag_bf_color1.color_r;
        bg_color1[1] = _lfi.flag_bf_color1.color_g;
        bg_color1[2] = _lfi.flag_bf_color1.color_b;

        bg_color2[0] = _lfi.flag_bf_color2.color_r;
        bg_color2[1] = _lfi.flag_bf_color2.color_g;
        bg_color2[2] = _lfi.flag_bf_color2.color_b;

        Logo_color[0] = _lfi.flag_icon_color.color_r;
        Logo_color[1] = _lfi.flag_icon_color.color_g;
        Logo_color[2] = _lfi.flag_icon_color.color_b;
    }

    /// <summary>
    /// Packs this instance's arrays back into a new flag message with the same index layout as the
    /// constructor, building a fresh ColorInfo for each of the three colours; the fields it sets
    /// come only from this instance's own arrays.
    /// </summary>
    public proto.new_message.league_flag_info convert_Flag_info(LeagueFlagInfo _info)
    {
        proto.new_message.league_flag_info _lfi = new proto.new_message.league_flag_info();
        _lfi.flag_form = flag_value_id[0];
        _lfi.flag_pattern = flag_value_id[1];
        proto.new_message.ColorInfo _info1 = new proto.new_message.ColorInfo();
        _info1.color_type = flag_value_id[2];
        _info1.color_r = bg_color1[0];
        _info1.color_g = bg_color1[1];
        _info1.color_b = bg_color1[2];
        _lfi.flag_bf_color1 = _info1;

        proto.new_message.ColorInfo _info2 = new proto.new_message.ColorInfo();
        _info2.color_type = flag_value_id[3];
        _info2.color_r = bg_color2[0];
        _info2.color_g = bg_color2[1];
        _info2.color_b = bg_color2[2];
        _lfi.flag_bf_color2 = _info2;

        _lfi.flag_icon = flag_value_id[4];

        proto.new_message.ColorInfo _info3 = new proto.new_message.ColorInfo();
        _info3.color_type = flag_value_id[5];
        _info3.color_r = Logo_color[0];
        _info3.color_g = Logo_color[1];
        _info3.color_b = Logo_color[2];
        _lfi.flag_icon_color = _info3;

        _lfi.flag_effect = flag_value_id[6];

        return _lfi;
    }
}
/// <summary>
/// Extends UserLeague with one flag holding whether an application has been made.
/// </summary>
public class SimLeagueInfo : UserLeague
{
    public bool isApplyed;
    public SimLeagueInfo()
    {
      
    }
}

#endregion

#region Magic

/// <summary>
/// A magic card and its display state; CompareTo sets the order used when a list of cards is
/// sorted.
/// </summary>
public class MagicCard : IComparable<MagicCard>
{
    public uint id;
    public int level;
    public int consumption;
    public int rarity;
    public int tower_level;
    public int item;
    public int Stars;
    public int wait_time;
    public int keep_time;//一般技能的持续时间都是用在移除BUFF或者buff持续时间
    public float Arrtibute;
    public int rarity_consumption;
    public int Level_itemCount;
    public int exp;
    /// <summary>
    /// CompareTo treats 0 differently from any positive value; values above 0 are not told apart
    /// there.
    /// </summary>
    public int card_State = 1;//是否排列在最后0正常 1已放置 2未解锁
    public bool isTowerLevel_R;
    public bool isCanPlay;
    public Magic_play_type magicplay_Type;
    public GameObject go;
    /// <summary>
    /// Orders by card_State group, then by a descending count and cost, then by ascending id. The
    /// result is never 0: an equal id returns 1, and a null other returns -1, which places this
    /// card first.
    /// </summary>
    public int CompareTo(MagicCard other)
    {
        if (other == null)
            return -1;
        // When both states are 0, the higher Level_itemCount comes first, then the higher
        // rarity_consumption, then the lower id. Example: counts 3 and 5 put the card with 5
        // ahead.
        if (this.card_State == 0 && other.card_State == 0)
        {
            if (this.Level_itemCount > other.Level_itemCount)
            {
                return -1;
            }
            else if (this.Level_itemCount < other.Level_itemCount)
            {
                return 1;
            }
            if (this.rarity_consumption > other.rarity_consumption)
            {
                return -1;
            }
            else if (this.rarity_consumption < other.rarity_consumption)
            {
                return 1;
            }
            if (this.id < other.id)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        else if (this.card_State > 0 && other.card_State == 0)
        {
            // A card with a positive state sorts ahead of one with state 0.
            return -1;
        }
        else if (this.card_State == 0 && other.card_State > 0)
        {
            return 1;
        }
        // When both states are positive, only rarity_consumption (higher first) and id (lower
        // first) decide the order; Level_itemCount is not used.
        if (this.rarity_consumption > other.rarity_consumption)
        {
            return -1;
        }
        else if (this.rarity_consumption < other.rarity_consumption)
        {
            return 1;
        }
        if (this.id < other.id)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

}
/// <summary>
/// Magic state for one castle; the list and dictionary start empty so callers can add to them at
/// once.
/// </summary>
public class Magicinfo
{
    public uint castle_id;
    public int magic_level;
    public int prepare_left_time;
    public int prepare_total_time;
    public float gameRunTime;
    /// <summary>
    /// Card ids in display order, kept apart from the unlocked-card dictionary keyed by the same
    /// ids.
    /// </summary>
    public List<uint> m_Card_sortLsit = new List<uint>();
    public Dictionary<uint, MagicCard> Dic_UnLock_cards = new Dictionary<uint, MagicCard>();
}
/// <summary>
/// One buff with its source, timing and map position; gameRunTime is held next to left_time.
/// </summary>
public class Buffinfo
{
    public uint buff_id;
    public int buff_level;
    public uint buff_from_id;
    public int left_time;
    public int total_time;
    public string userName;
    public uint Pos_K;
    public int Pos_X;
    public int Pos_Y;
    public float gameRunTime;
    public int buff_Type;
}

/// <summary>
/// Source and target grid coordinates of a lasting magic effect and the buff it applies.
/// </summary>
public class MagicKeepinfo
{
    public int magic_from_x;
    public int magic_from_y;
    public int magic_targert_x;
    public int magic_targert_y;
    public uint Buff_id;
}

/// <summary>
/// Reward contents of a magic box, parsed from a JSON array of item entries.
/// </summary>
public class MagicBoxinfo
{
    public uint box;
    public List<Resinfo> magic_cards_id = new List<Resinfo>();
    public Resinfo magic_stars_id;

    /// <summary>
    /// Each array element must carry ItemType, Item and Count; Item is parsed as uint and Count as
    /// int, so bad numbers throw during construction.
    /// </summary>
    public MagicBoxinfo(uint id, string str)
    {
        box = id;
        JsonData jsonItemList = JsonMapper.ToObject(str);
        for (int i = 0; i < jsonItemList.Count; i++)
        {
            // Only the types glyph and res are read; every other type is skipped without error.
            switch (jsonItemList[i]["ItemType"].ToString())
            {
                case "glyph":
                    {
                        Resinfo resinfo;
                        resinfo = new Resinfo(uint.Parse(jsonItemList[i]["Item"].ToString()), int.Parse(jsonItemList[i]["Count"].ToString()));
                        magic_cards_id.Add(resinfo);
                    }
                    break;

                case "res":
                    {
                        // Only one res entry is kept: a later res entry replaces an earlier one,
                        // and the field stays null when there is none.
                        magic_stars_id = new Resinfo(uint.Parse(jsonItemList[i]["Item"].ToString()), int.Parse(jsonItemList[i]["Count"].ToString()));
                    }
                    break;
            }

        }
    }
}

public class SkillBuffinfo
{
    public uint buff_id;
    public int xPosition;
    public int yPosition;
    public uint Castledid;
}

/// <summary>
/// An id and count pair used for resources and cards.
/// </summary>
public class Resinfo
{
    public Resinfo(uint _id, int _count)
    {
        Res_id = _id;
        Res_count = _count;
    }
    public uint Res_id;
    public int Res_count;
}

/// <summary>
/// Magic summary for one castle: strength, owner, league, active buffs, lasting effects and skills.
/// </summary>
public class Castle_Magic_info
{
    public Castle_Magic_info()
    {
     
    }
    public uint Castle_id;
    public int magic_strength;
    public string user_name;
    public uint league_id;
    /// <summary>
    /// Starts as an empty string, unlike user_name, which starts null.
    /// </summary>
    public string league_name = string.Empty;
    public List<Buffinfo> bufflist = new List<Buffinfo>();
    public List<MagicKeepinfo> mKeepinfolist = new List<MagicKeepinfo>();
    public Dictionary<uint, int> skill_list =  new Dictionary<uint, int>();//魔法技能列表
}

#endregion

#region AllianceHelpInfo

/// <summary>
/// One alliance help request: the target city, land or config and the current and maximum help
/// counts.
/// </summary>
public class AllianceHelpInfo
{
    public ulong Help_ID;
    public uint City_ID;
    public int Rank;
    public int LandID;
    public int ConfigID;
    public TimeQueueType BOperType;
    public ulong Member_ID;
    public string Member_Name;
    public int HelpContCur;
    public int HelpContMax;

    public AllianceHelpInfo()
    {
        
    }
}

#endregion

#region CityInfo

/// <summary>
/// An integer x/y pair; as a struct it is copied on each assignment.
/// </summary>
public struct Vctor2
{
  public int x;
  public int y;

  public Vctor2(int xpos, int ypos)
  {
    this.x = xpos;
    this.y = ypos;
  }
}
#endregion

#region UI Fx Queue
/// <summary>
/// A request for a UI effect at a given object's position, with an effect type and a number.
/// </summary>
public class UIFxInfo
{
    public GameObject posObj;
    public int fxType;
    public int value;

    public UIFxInfo(GameObject obj, int type,int value)
    {
        this.posObj = obj;
        this.fxType = type;
        this.value = value;
    }
}
#endregion


#region 收集材料  藻尘
/// <summary>
/// A collected material or resource entry, with the table and sprite names used to show it.
/// </summary>
public class Materialitem
{
    public MaterialType Matial_type;
    public int Matial_id;
    public int count;
    public string table_name;
    public string sprite_name;
}
#endregion

#region 遗迹道具
/// <summary>
/// A relic item with its end-of-use time as text and a remaining time in seconds.
/// </summary>
public class RelicItemInfo
{
    public uint Matial_id;
    public string End_use_Time;
    public int left_time;
}


#endregion

/// <summary>
/// One speed segment of a march; as a struct it is stored by value, so editing a list element needs
/// the element written back.
/// </summary>
public struct march_speed_info
{
    public float march_speed;
    public int marh_time;
    public march_speed_info(float _speed, int _time)
    {
        march_speed = _speed;
        marh_time = _time;
    }
}

/// <summary>
/// Troop entry: unit id and count, plus wounded and dead counts, which the marchinfo constructor
/// leaves at 0.
/// </summary>
public class Army_Info
{
    public ulong userid;
    public uint AID;    //士兵ID
    public int ACount;  //士兵数量
    public int hurtCont;
    public int DeadCont;
}
/// <summary>
/// A resource type and amount, as carried by a march.
/// </summary>
public class Collect_Res
{
    public Res_Type Rtype;
    public long RCount;   //资源数量
}

/// <summary>
/// Preview values for a planned march: type, time, count and target coordinates.
/// </summary>
public class march_pre_info
{
    public march_Type m_type;
    public int m_time;
    public int m_Count;
    public uint KindomId;
    public int Pos_X;
    public int Pos_Y;
}

/// <summary>
/// An alarm id with its state, both set once by the constructor.
/// </summary>
public class Alarm_info
{
    public Alarm_info(uint _id,uint _state)
    {
        m_id = _id;
        m_state = _state;
    }
    public uint m_id;
    public uint m_state;
}

/// <summary>
/// A map point with owner, league, buff flags, resource-field, life and relic data layered on the
/// grid fields from GridInfo.
/// </summary>
public class PointInfo : GridInfo
{
    public string userName = string.Empty;
    public string League_name = string.Empty;
    public string league_tag = string.Empty;
    public PointType Ptype;
    public ulong userID;
    public uint castle_Army_ID;//攻打城池记录士兵信息
    public uint league_id;
    public moveCastle_effect_Type MoveCastle_type;
    public bool gainBuff;
    public bool debuff;
    public bool protected_buff;
    public long time_last_defence;//资源田最后一次抵抗时间
    public int last_defence_result;
    public Res_Type Rtype;//野蛮人资源种类
    public int res_army_count;
    public float res_speed;
    public float res_lefttime;
    public int m_cur_life;
    public int m_total_life;
    public int m_state;
    public marchinfo marchInfo;
    public int left_hire;//还可雇佣个数
    public int hire_count;
    public uint power;
    public LeagueSLoseInfo LoseInfo = new LeagueSLoseInfo();
    public uint m_Relic_id;//遗迹id
    public int m_Relic_Level;//遗迹等级

    public int have_six_level_relic;    //高阶遗迹数量
    public int relic_total_num;    //遗迹数量

    /// <summary>
    /// Copies every field declared in PointInfo and GridInfo from the given point, so a field added
    /// to either class has to be added here as well.
    /// </summary>
    public void Copy_Info(PointInfo _info)
    {
        // Reference fields such as obj, Build, marchInfo and LoseInfo are assigned, not cloned, so
        // both points share the same objects afterwards.
        this.obj = _info.obj;
        this.scale = _info.scale;
        this.Build = _info.Build;
        this.CityLandID = _info.CityLandID;
        this.kingid = _info.kingid;
        this.GridX = _info.GridX;
        this.GridY = _info.GridY;
        this.grid_name = _info.grid_name;
        this.grid_level = _info.grid_level;
        this.ArmyOnRes_id= _info.ArmyOnRes_id;
        this.gameRunTime= _info.gameRunTime;
        this.Ptype = _info.Ptype;
        this.userID = _info.userID;
        this.userName = _info.userName;
        this.castle_Army_ID = _info.castle_Army_ID;
        this.League_name= _info.League_name;
        this.league_tag = _info.league_tag;
        this.league_id = _info.league_id;
        this.MoveCastle_type = _info.MoveCastle_type;
        this.gainBuff= _info.gainBuff;
        this.debuff = _info.debuff;
        this.protected_buff= _info.protected_buff;
        this.time_last_defence = _info.time_last_defence;
        this.last_defence_result = _info.last_defence_result;
        this.Rtype = _info.Rtype;
        this.res_army_count = _info.res_army_count;
        this.res_speed = _info.res_speed;
        this.res_lefttime= _info.res_lefttime;
        this.m_cur_life= _info.m_cur_life;
        this.m_total_life = _info.m_total_life;
        this.m_state = _info.m_state;
        this.marchInfo = _info.marchInfo;
        this.left_hire = _info.left_hire;
        this.hire_count = _info.hire_count;
        this.power = _info.power;
        this.LoseInfo = _info.LoseInfo;
        this.m_Relic_id = _info.m_Relic_id;
        this.m_Relic_Level = _info.m_Relic_Level;
        this.have_six_level_relic = _info.have_six_level_relic;
        this.relic_total_num = _info.relic_total_num;
    }
}

/// <summary>
/// The grid cell fields that PointInfo inherits.
/// </summary>
public class GridInfo
{
    public GameObject obj; //城池GameObject
    public CityBuildInfo Build;//城池建筑信息
    public int CityLandID; //城池地块ID
    public uint kingid;//王国ID
    public int GridX;//区块X坐标
    public int GridY;//区块Y坐标
    public string grid_name;//区块名字
    public int grid_level; //区块等级
    public uint ArmyOnRes_id;
    public float gameRunTime;
    /// <summary>
    /// Starts at 1 so an unset scale is a no-op scale.
    /// </summary>
    public float scale = 1.0f;
}

/// <summary>
/// One march: endpoints, owner and target, timing, troops, cargo, speed segments and rally data,
/// plus fields for drawing its route.
/// </summary>
public class marchinfo
{
    public marchinfo() { }
    /// <summary>
    /// Builds from a network march message. Army, resource and speed lists are created only when
    /// the message has entries, so each stays null for an empty message.
    /// </summary>
    public marchinfo(proto.new_message.MarchInfo info)
    {
        // For march types that DataMgr reports as returning, source and target are swapped and the
        // speed segments are read in reverse, so the stored route runs from the message's target
        // back to its source.
        if (DataMgr.Instance.Judge_March_Back((march_Type)info.Mtype))
        {
            this.SourceX = info.TargetX;
            this.SourceY = info.TargetY;
            this.TargetX = info.sourceX;
            this.TargetY = info.sourceY;

            if (info.Speedlist.Count > 0)
            {
                if (this.Speedlist == null)
                {
                    this.Speedlist = new List<march_speed_info>();
                }
                // Walks the message's segments backwards: segments s1, s2, s3 are stored as s3,
                // s2, s1.
                for (var i = (info.Speedlist.Count - 1); i >= 0; i--)
                {
                    march_speed_info speedinfo = new march_speed_info(info.Speedlist[i].march_speed, info.Speedlist[i].march_time);
                    this.Speedlist.Add(speedinfo);
                }
            }
        }
        else
        {
            this.SourceX = info.sourceX;
            this.SourceY = info.sourceY;
            this.TargetX = info.TargetX;
            this.TargetY = info.TargetY;
            if (info.Speedlist.Count > 0)
            {
                if (this.Speedlist == null)
                {
                    this.Speedlist = new List<march_speed_info>();
                }
                for (var i = 0; i < info.Speedlist.Count; i++)
                {
                    march_speed_info speedinfo = new march_speed_info(info.Speedlist[i].march_speed, info.Speedlist[i].march_time);
                    this.Speedlist.Add(speedinfo);
                }
            }
        }
        this.UserID = info.userID;
        this.user_icon = info.icon_id;
        this.UserName = info.userName;
        this.league_id = info.league_id;
        this.marchID = info.march_id;
        // The rally id is cast from the message type to int, and kingdom below to uint.
        this.massId = (int)info.mass_id;
        this.launchMassUserId = info.launch_mass_userId;
        this.MType = (march_Type)info.Mtype;
        this.target_userid = info.targert_userID;
        this.target_league_id = info.targert_league_id;
        this.total_time = info.total_time;
        this.left_time = info.left_time;
        this.Weight = info.army_weight;
        this.Res_Speed = info.res_get_speed;
        this.march_color = info.marching_color;
        this.HeroID = info.hero_id;
        this.Face_id = info.face_id;
        this.Kingdom_id = (uint)info.kingdom;
        // Each troop entry copies only the unit id and count; wounded and dead counts stay 0.
        if (info.Alist.Count > 0)
        {
            for (var i = 0; i < info.Alist.Count; i++)
            {
                Army_Info army_Info = new Army_Info();
                army_Info.AID = info.Alist[i].AID;
                army_Info.ACount = info.Alist[i].ACount;
                if (this.Alist == null)
                {
                    this.Alist = new List<Army_Info>();
                }
                this.Alist.Add(army_Info);
            }
        }
        if (info.Rlist.Count > 0)
        {
            for (var i = 0; i < info.Rlist.Count; i++)
            {
                Collect_Res res_info = new Collect_Res();
                res_info.Rtype = (Res_Type)info.Rlist[i].rtype;
                res_info.RCount = info.Rlist[i].rcount;
                if (this.Rlist == null)
                {
                    this.Rlist = new List<Collect_Res>();
                }
                this.Rlist.Add(res_info);
            }
        }
    }
    public uint marchID;
    public uint Kingdom_id;
    public march_Type MType;
    public int SourceX;
    public int SourceY;
    public int TargetX;
    public int TargetY;
    public ulong UserID;
    public string UserName;
    public ulong target_userid;
    public uint league_id;
    public uint target_league_id;
    public int total_time;
    public int left_time;
    /// <summary>
    /// These three lists have no initializer; they stay null unless the message constructor or a
    /// caller fills them.
    /// </summary>
    public List<Army_Info> Alist;
    public List<Collect_Res> Rlist;
    public List<march_speed_info> Speedlist;
    public int march_color;
    public int Weight;
    public int Res_TotalNum;
    public int Res_LeftNum;
    public Res_Type Res_Type;
    public float Res_Speed;

    public uint relic_type;
    public int relic_level;
    public int pre_guy_carry;
    public uint Get_relic_type;
    public int Get_relic_level;
    public int cur_Speedlist_count;
    public List<Vector2> Positionlist;
    public bool IsDrawedRoadWay;
    public bool IsRoadWayBack;

    public uint HeroID;
    public uint Face_id;
    public int massId;//集结ID
    public ulong launchMassUserId;
    public uint user_icon;
    public March_EventType march_event = March_EventType.no_value;

    /// <summary>
    /// Adds up ACount over Alist, and returns 0 when the list is null or empty. Example: counts 100
    /// and 250 give 350.
    /// </summary>
    public int GetArmyNum()
    {
        int tempCount = 0;
        if (this.Alist != null && this.Alist.Count > 0)
        {
            for (int i = 0; i < this.Alist.Count; i++)
            {
                tempCount = tempCount + this.Alist[i].ACount;
            }
        }
        return tempCount;
    }
}
#region 邮件数据结构
/// <summary>
/// Mailbox totals and the loaded mails.
/// </summary>
public class Email_total_info
{
    public int unread_num;
    public int total_email;
    public List<Email_Info> m_email_info = new List<Email_Info>();
}

/// <summary>
/// One mail, covering battle, scout and reward reports. Attacker fields and defender fields mirror
/// each other, each side with its own buff, member and magic lists.
/// </summary>
public class Email_Info
{
    public int notify_type;
    public int battletype;//0攻打，1资源战，3突袭
    public int winner_id;
    public string email_id;
    public int win_type;
    public ulong attack_user_id;
    public string attack_user_name;
    /// <summary>
    /// The player-name fields start empty rather than null, unlike the other text fields.
    /// </summary>
    public string attack_player_name = string.Empty;
    public uint attack_icon_id;
    public string A_Hero_Name;
    public int attack_from_x;
    public int attack_from_y;
    public int power_attack;//攻击方战力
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
    public List<Email_Buff_Info> A_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> A_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> A_member_list = new List<Email_Member_Info>();
    public List<uint> A_Magic_list = new List<uint>();

    public ulong defense_user_id;
    public string defense_league_tag;
    public string defense_user_name;
    public string defense_player_name = string.Empty;
    public uint defense_icon_id;
    public string D_Hero_Name;
    public uint target_kindid;
    public int target_pox_x;
    public int target_pox_y;
    public int defense_from_x;
    public int defense_from_y;
    public int power_defense;//防御方战力
    public int Total_Army_defense;
    public int TribeLost_defense;
    public int wounded_defense;
    public int dead_defense;
    public int left_defense;
    public int D_Trap_lose;
    public int D_people_lose;
    public int hero_exp_defense;
    public int people_defense;
    public int culture_defense;
    public List<Email_Buff_Info> D_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> D_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> D_member_list = new List<Email_Member_Info>();
    public List<uint> D_Magic_list = new List<uint>();

    public List<Army_Info> before_attack = new List<Army_Info>();
    public List<Army_Info> after_attack = new List<Army_Info>();
    public List<Army_Info> before_defense = new List<Army_Info>();
    public List<Army_Info> after_defense = new List<Army_Info>();

    public int res_id;
    public int Resource_level;
    public uint hero_id;
    public string hero_name;
    public int hero_Add_Exp;
    public int hero_Attack_Boold;
    public int Left_Blood;
    public int Total_Blood;
    public string email_title;
    public string email_Icon;
    public string email_Pic;//战报图片
    public string email_content;
    public uint time_stamp;
    public ulong Sender_id;
    public string Sender_name;
    public uint email_sender_iconid;
    public int email_sender_Rank;
    public EmailType m_type;
    public int des_type;//邮件标记类型  1重要邮件 2胜利邮件
    public bool isCollceted;
    public bool isReaded;

    /// <summary>
    /// Reward state as in the comment above, starting as already claimed; the two lists below hold
    /// the rewards.
    /// </summary>
    public int get_reward = 2;//-1不可领取、1可领取（未领取）、2已领取
    public List<Materialitem> get_material = new List<Materialitem>();
    public List<Materialitem> get_resource = new List<Materialitem>();


    public string league_name;
    //侦查
    public string spy_tip;//意识攻击Tip
    public string playerName;
    public string castleName;
    public int iconID;
    public string leagueFlag;

    public int kingdomID;
    public int posX;
    public int posY;

    /// <summary>
    /// Scout report groups use ReconMgr's nested structs; these lists start empty, so readers need
    /// not check for null.
    /// </summary>
    public List<ReconMgr.ReconArmyStruct> trapGroup = new List<ReconMgr.ReconArmyStruct>();
    public List<ReconMgr.ReconArmyStruct> armyGroup = new List<ReconMgr.ReconArmyStruct>();
    public List<ReconMgr.BuffStruct> BuffGroup = new List<ReconMgr.BuffStruct>();
    public ulong magicPower;
    public ulong mp_isValueFuzzy;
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
    public int supportTotal;
    public string supportInfo;

    public int trapTotal;
    public int armyTotal;
    public string pic_name;
    public string icon_name;
    public int unread_email_num;
}


/// <summary>
/// The addressee of a mail being written: id, name, title and write type, set only through the
/// constructor.
/// </summary>
public class Email_User_info
{
    public Email_User_info(ulong _id, string _name, string _title,int _type)
    {
        this.userId = _id;
        this.userName = _name;
        this.title = _title;
        this.write_type = _type;
    }
    /// <summary>
    /// The private setters mean these values can't change after construction.
    /// </summary>
    public ulong userId { get; private set; }
    public string userName { get; private set; }
    public string title { get; private set; }
    public int write_type { get; private set; }
}
#endregion

#region 联盟数据结构
/// <summary>
/// One league member: id, name, power, rank, sign, kill count and activity times.
/// </summary>
public class league_member_data
{
    public ulong userId;
    public string name;
    public uint leagueId;
    public int fighting;
    public int iconId;
    public string sign;
    public long  killNum;
    public int leagueRank;
    public int applyTime;
    public int LeaveTime;
    public int LoginTime;
}

/// <summary>
/// A league coordinate entry of some type at posx and posy.
/// </summary>
public class league_coord_data
{
    public int league_type;
    public int posx;
    public int posy;
}

#endregion

/// <summary>
/// Grid address kept as three text parts K, X and Y.
/// </summary>
public class Grid_Address
{
    public string K;
    public string X;
    public string Y;
}

/// <summary>
/// Detail panel values for a map target: troops, resources, monster life and relic data.
/// </summary>
public class Mter_MZu_DetialInfo
{
    public uint id;
    public int level;
    public int Total_Army;
    public int Mercenary_Count;
    public Army_Info Ainfo;
    public int Total_Res;
    public Resinfo Rinfo;
    public float m_leftTime;
    public int cur_Monster_blood;
    public int total_Monster_blood;
    public float gameruntime;
    public uint m_Relic_id;
    public int m_Relic_Level;
}

/// <summary>
/// A name and count pair shown in a mail's buff lists.
/// </summary>
public class Email_Buff_Info
{
    public string _Name;
    public int _Count;
}

/// <summary>
/// A member id and name shown in a mail's member lists.
/// </summary>
public class Email_Member_Info
{
    public ulong _id;
    public string _Name;
}

#region mass and gather
/// <summary>
/// One army joining a rally; ArmyInfo_list has no initializer and starts null.
/// </summary>
public class Mass_Army_info
{
    public Mass_Type MassingType;
    public uint Army_id;
    public string User_name;
    public List<Army_Info> ArmyInfo_list;
    public int ArmtCount;
    public int Massing_total_time;
    public int Massing_left_time;
}
/// <summary>
/// One rally: leader and castle, target, timing and joined armies; the army list starts empty.
/// </summary>
public class Mass_info
{
    public uint mass_id;
    public ulong user_id;
    public string user_name;
    public uint castle_id;
    public int castle_id_grid_x;
    public int castle_id_grid_y;
    public uint Castle_kingdom_id;
    public uint league_id;
    public string massing_target_username;
    public string massing_target_castlename;
    public uint massing_target_kingdomID;
    public int massing_target_X;
    public int massing_target_Y;
    public int massing_total_time;
    public int massing_left_time;
    public int max_massing_count;
    public int massing_count;
    public float gameRunTime;
    public List<Mass_Army_info> massing_Armyinfos = new List<Mass_Army_info>();
}

#endregion

#region 任务
/// <summary>
/// A task id and its state.
/// </summary>
public class Task_info
{
    public uint _id;
    public uint _state;
}

#endregion


#region 队列相关
/// <summary>
/// Training-cost attribute keys as two-digit strings: the first digit is the level and the second
/// the troop kind (1 infantry, 2 archer, 3 knight, 4 equipment), so "32" is the key for level 3
/// archers.
/// </summary>
public class ArmyLowerType
{
  #region 训练费用
  /// <summary>
  /// 1级步兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv1_infantryman_Train_Cost = "11";
  /// <summary>
  /// 1级弓兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv1_archer_Train_Cost = "12";
  /// <summary>
  /// 1级骑兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv1_knight_Train_Cost = "13";
  /// <summary>
  /// 1级器械训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv1_equipment_Train_Cost = "14";

  /// <summary>
  /// 2级步兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv2_infantryman_Train_Cost = "21";
  /// <summary>
  /// 2级弓兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv2_archer_Train_Cost = "22";
  /// <summary>
  /// 2级骑兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv2_knight_Train_Cost = "23";
  /// <summary>
  /// 2级器械训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv2_equipment_Train_Cost = "24";

  /// <summary>
  /// 3级步兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv3_infantryman_Train_Cost = "31";
  /// <summary>
  /// 3级弓兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv3_archer_Train_Cost = "32";
  /// <summary>
  /// 3级骑兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv3_knight_Train_Cost = "33";
  /// <summary>
  /// 3级器械训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv3_equipment_Train_Cost = "34";

  /// <summary>
  /// 4级步兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv4_infantryman_Train_Cost = "41";
  /// <summary>
  /// 4级弓兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv4_archer_Train_Cost = "42";
  /// <summary>
  /// 4级骑兵训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv4_knight_Train_Cost = "43";
  /// <summary>
  /// 4级器械训练消耗
  /// </summary>
  public const string ATTR_TYPE_Lv4_equipment_Train_Cost = "44";

  #endregion
}

#endregion


#region  AreaData
/// <summary>
/// References to the UI widgets that show one castle on the map: level, icon, name, background,
/// defeat marker and relic icon.
/// </summary>
public class Castle_UI_Go
{
    public GameObject go;
    public UILabel _Lv;
    public UISprite _Icon;
    public UILabel _Name;
    public UISprite _Bg;
    public Transform _islose;
    public UILabel _islose_Name;

    public UISprite _relicIcon;
    public UISprite _relicIcon_Bg;
}
/// <summary>
/// A smaller widget set for a castle: only level, name and the defeat-name label.
/// </summary>
public class ACastle_UI_Go
{
    public GameObject go;
    public UILabel _Lv;
    public UILabel _Name;
    public UILabel _islose_Name;
}
/// <summary>
/// Widgets for a tribe castle, with a separate relic object and relic icons.
/// </summary>
public class Tribe_Castle_UI_Go
{
    public GameObject go;
    public UILabel _Lv;
    public UISprite _Icon;
    public UILabel _Name;

    public GameObject _relicGo;
    public UISprite _relicIcon;
    public UISprite _relicIcon_Bg;
}
#endregion
