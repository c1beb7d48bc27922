using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using proto.new_message;

/// <summary>
/// 客户端数据中心. The client's model: the current castle and kingdom selection, the player
/// (UserGameData), the league (UserLeagueData), the castles with their buildings, lands and time
/// queues, the kingdom map points and marches, magic and buffs, and the role and push settings.
/// The network handlers (NetUsefulTool, UIMsg*) push server data in through the Update*/Add*
/// methods, which raise the events the pages listen to; the pages read the data back from here.
/// </summary>
public class DataMgr
{
    private static DataMgr mInstance;

    public static DataMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DataMgr();
            }
            return mInstance;
        }
    }

    #region 当前选择
    /// <summary>
    /// Guid of the castle the player is in.
    /// </summary>
    public static uint CCastleGuid;
    /// <summary>
    /// Kingdom (server) id of the player, from the login response.
    /// </summary>
    public static uint CKingID;
    /// <summary>
    /// Castle picked in a castle list for the next request, -1 for none (CCastleGuid is used then).
    /// </summary>
    public static int CastleId = -1;
    public static string CKing_Name = string.Empty;
    #endregion

    #region 子数据
    public UserGameData UserData = new UserGameData();
    public UserLeagueData LeagueData = new UserLeagueData();
    public AllianceCasDataMgr AlliaCasDataMgr = new AllianceCasDataMgr();
    public TaskMgr TaskMgr = new TaskMgr();
    public EmailDataMgr EmailDataMgr = new EmailDataMgr();
    public TechnologyMgr TechMgr = new TechnologyMgr();
    public BtnTipsDataMgr TipsDataMgr = new BtnTipsDataMgr();
    #endregion

    #region 城堡
    public List<UserCastleInfo> CastlesInfo = new List<UserCastleInfo>();
    /// <summary>
    /// Land or building the player touched in the city.
    /// </summary>
    public GridInfo CSGridInfo = new GridInfo();
    public RaceType CSCreatCityRace = RaceType.none;
    public uint CDeadCityID;
    /// <summary>
    /// Race change price and other values the server sends as config (configbyServer["changeRace"]["need_gold"]).
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> configbyServer = new Dictionary<string, Dictionary<string, string>>();
    #endregion

    #region 时间队列
    /// <summary>
    /// Seconds left under which a queue can be finished for free (ATTR_TYPE_ADVANCE_TIME).
    /// </summary>
    public long AdvanceFinishTime;
    #endregion

    #region 王国地图 行军
    public PointInfo CSPointInfo;
    public marchinfo CSmarchInfo;
    public Dictionary<uint, marchinfo> marchingInfoDictionary = new Dictionary<uint, marchinfo>();
    public Dictionary<Vctor2, PointInfo> LandBuildingInfo = new Dictionary<Vctor2, PointInfo>();
    /// <summary>
    /// Grid points already asked for (KindomSceneMgr.Add_Vctor).
    /// </summary>
    public Dictionary<Vctor2, bool> Get_LandBuildingInfo = new Dictionary<Vctor2, bool>();
    public Dictionary<uint, CollInfo> CollListInfo = new Dictionary<uint, CollInfo>();
    public Dictionary<uint, Mass_info> m_mass_info = new Dictionary<uint, Mass_info>();
    /// <summary>
    /// Other players' marches that concern the player's own marches or castles.
    /// </summary>
    public List<marchinfo> SelfRelatedMarchInfo = new List<marchinfo>();
    /// <summary>
    /// Alarms on the player's marches (notify march_id != 0).
    /// </summary>
    public List<Alarm_info> Alarm_info_List = new List<Alarm_info>();
    /// <summary>
    /// Alarms on the player's castles (garrison notify, march_id == 0).
    /// </summary>
    public List<Alarm_info> Alarm_C_info_List = new List<Alarm_info>();
    private Dictionary<uint, List<Alarm_info>> mMarchAlarms = new Dictionary<uint, List<Alarm_info>>();
    private Dictionary<uint, List<Alarm_info>> mCastleAlarms = new Dictionary<uint, List<Alarm_info>>();
    /// <summary>
    /// Time.time of the last map block update.
    /// </summary>
    public float UpdateMapInfoTimeTag;
    /// <summary>
    /// Speed value of a hero marching alone (time per distance, like fight_arms.speed).
    /// </summary>
    public float InitHeroSpeed = 1f;
    /// <summary>
    /// Relics a castle needs to be shown as rich on the map.
    /// </summary>
    public int Relic_Rich_Count = 5;
    public Mter_MZu_DetialInfo SelectDetialInfo;
    #endregion

    #region 魔法 BUFF
    public Dictionary<uint, Magicinfo> Dic_City_MagicInfo = new Dictionary<uint, Magicinfo>();
    /// <summary>
    /// Magic skill id → level.
    /// </summary>
    public Dictionary<uint, int> Dic_MagicSkill_Info = new Dictionary<uint, int>();
    public Dictionary<uint, Buffinfo> Cur_City_Buffinfo = new Dictionary<uint, Buffinfo>();
    public Dictionary<uint, Buffinfo> Cur_PlayerCastle_Buffinfo = new Dictionary<uint, Buffinfo>();
    public Resinfo Receive_Help_Card_Info;
    /// <summary>
    /// Seconds of the magic help cool-down at Magic_GameRunTime.
    /// </summary>
    public int Magic_help_time;
    public float Magic_GameRunTime;
    #endregion

    #region 联盟 配置
    public JoinAlliancePopEntry AllianceEntry;
    /// <summary>
    /// One '0'/'1' per player_set row, indexed by RoleConfigType.
    /// </summary>
    public string RoleConfigStr = string.Empty;
    /// <summary>
    /// push_messages row key → "0" (on) or "1" (switched off).
    /// </summary>
    public JsonData PushConfigStr;
    /// <summary>
    /// Daily VIP points by login day, from the role's reserve ("vip_point"): VipJsonData[day]["value"].
    /// </summary>
    public JsonData VipJsonData = new JsonData();
    #endregion

    #region UI 临时状态
    public Des_Type dasType = Des_Type.BindType;
    /// <summary>
    /// Player level that unlocks the left equipment slots.
    /// </summary>
    public int EquipLeftLimit = 10;
    /// <summary>
    /// Town hall level that unlocks the right equipment slots.
    /// </summary>
    public int EquipRightLimit = 10;
    public string EmptyShowInfo = string.Empty;
    public bool isBlackLable = true;
    public float Y_Value;
    #endregion

    #region 初始化
    /// <summary>
    /// Login, after the first castle's resources: the data the city pages need besides the castle.
    /// </summary>
    public void InitNetDataInfo()
    {
        NetMgr.Instance.UINetCastleMsg.Send_Get_TechnologyInfo_Request(UserData.UserID);
        GetCityAttr();
    }

    /// <summary>
    /// Login: the player's league, when there is one.
    /// </summary>
    public void InitAillInfo()
    {
        if (UserData.LeagueID != 0)
        {
            LeagueData.UpdateUserLeagueID(UserData.LeagueID);
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(UserData.LeagueID);
        }
    }

    /// <summary>
    /// Login done (the time queues are in): the main menu refreshes the account, castle and bars.
    /// </summary>
    public void InitUserDataInfo()
    {
        for (int i = 0; i <= 4; i++)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, i));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdatePopuBar, 2));
    }

    /// <summary>
    /// Asks for the current city's attributes; the answer comes through NetUsefulTool.HandleAttiMsg.
    /// </summary>
    public void GetCityAttr()
    {
        List<int> att = new List<int>
        {
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TROOP_MAX_NUM,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TROOP_SIZE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRAP_MAX_NUM,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRAP_SIZE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_HURT_MAX_NUM,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_HURT_TRAP_MAX_NUM,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_MARCH_QUEUE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_MARCHING_NUM,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TOWN_WALKSPEED_RATE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MONSTER_WALKSPEED_RATE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRADE_WALKSPEED_RATE,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_TRAIN_TROOP_SPEED,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MAX_AID_CAP,
            (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEFT_AID_CAP,
        };
        NetMgr.Instance.UINetCastleMsg.Send_Update_Attribute_Request(CCastleGuid, UserData.UserID, att);
    }

    /// <summary>
    /// After a reconnect: the player record and the current city's attributes again.
    /// </summary>
    public void GetPlayerAttr()
    {
        SendUpdatePlayerInfoMsg();
        GetCityAttr();
    }

    /// <summary>
    /// Asks for the player's own record (user id 0); the answer goes to UpdateUserInfo.
    /// </summary>
    public void SendUpdatePlayerInfoMsg()
    {
        NetMgr.Instance.UINetCastleMsg.Send_GetPlayerInfo_Request(0);
    }

    public void ReloadCityResInfo(uint cityId)
    {
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleRes_Request(cityId);
    }

    public void ReloadCityBuilding(uint cityId)
    {
        NetMgr.Instance.UINetCastleMsg.Send_TileBuild_Request(cityId);
    }

    public void ReloadCityTimeQueue(uint cityId)
    {
        NetMgr.Instance.UINetCastleMsg.Send_GetTimeQueue_Request(cityId);
    }
    #endregion

    #region 玩家属性
    private void RefreshAccount()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
    }

    public void UpdateUserInfo(UserGameData info)
    {
        UserData.UpdateInfo(info);
        RefreshAccount();
    }

    public void UpdateUserName(string name)
    {
        UserData.UserName = name;
        ItemMgr.Instance.PalyerName = name;
        RefreshAccount();
    }

    public void UpdateUserGold(int gold)
    {
        UserData.Gold = gold;
        EventSysteam.RaiseUpdateUserGold(gold);
        RefreshAccount();
    }

    public void UpdateUserPower(long power)
    {
        UserData.Power = power;
        if (power > UserData.MaxPower)
        {
            UserData.MaxPower = power;
        }
        RefreshAccount();
    }

    public void UpdateUserMaxPower(long power)
    {
        UserData.MaxPower = power;
    }

    public void UpdateUserLevel(int level)
    {
        UserData.Level = level;
        SevenDayData.Instance.UpdataActivityState(level);
        RefreshAccount();
    }

    public void UpdateUserVip(int vip)
    {
        UserData.VIPLv = vip;
        EventSysteam.UpVipInfoMsg();
        RefreshAccount();
    }

    public void UpdateUserVipPoint(long point)
    {
        UserData.VIPPoint = point;
        EventSysteam.UpVipInfoMsg();
    }

    /// <summary>
    /// Seconds of VIP left; 0 or less shows the VIP badge dark.
    /// </summary>
    public void UpdateUserVipSurplusTime(long time)
    {
        UserData.VIPTime = time;
        EventSysteam.UpVipInfoMsg();
        RefreshAccount();
    }

    public void UpdateUserContinueLoginTime(long time)
    {
        UserData.ContinueLoginTime = time;
        EventSysteam.UpVipInfoMsg();
    }

    public void UpdateUserLessonStep(int step)
    {
        UserData.LessonStep = step;
    }

    public void UpdateUserMagicDust(int dust)
    {
        UserData.MagicDust = dust;
    }

    /// <summary>
    /// Lady (hero) state: the main menu shows or hides the buff count with it.
    /// </summary>
    public void UpdateUserHeroState(int state)
    {
        EventSysteam.UpHeroStateMsg(state);
    }

    public void UpdateHeroPoint(long curNum, int outNum, long storeNum, int protNum)
    {
        UserData.HeroPoint.UpdateResNum(curNum, outNum, storeNum, protNum, UserData.HeroPoint.ExpendNum);
    }

    public void UpdateUserAttribute_TDay(int value)
    {
        UserData.Alliance_Conri_Day = value;
    }

    public void UpdateUserAttribute_TWeek(int value)
    {
        UserData.Alliance_Conri_TWeek = value;
    }

    public void UpdateUserAttribute_TWeek_Max(int value)
    {
        UserData.Alliance_Conri_TWeek_Max = value;
    }

    public void UpdateUserAttribute_Num(int value)
    {
        UserData.Alliance_Conri = value;
    }

    public void UpdateUserExploit(int value)
    {
        UserData.Alliance_Explotit = value;
    }

    public void Update_PLAYER_HELP_CONTRIBUTE(int value)
    {
        UserData.Alliance_Help_Donate = value;
    }

    public void Update_PLAYER_TASK_CONTRIBUTE(int value)
    {
        UserData.Alliance_Task_Donate = value;
    }

    public void Update_DONATE_ITEM_CONTRIBUTE(int value)
    {
        UserData.Alliance_Prop_Donate = value;
    }

    public void Update_DONATE_GLOD_CONTRIBUTE(int value)
    {
        UserData.Alliance_Gold_Donate = value;
    }

    public void Update_DONATE_RES_CONTRIBUTE(int value)
    {
        UserData.Alliance_Res_Donate = value;
    }

    public void UpdateUser_LeagueId(int leagueId)
    {
        UserData.LeagueID = (uint)leagueId;
        UserData.HadJoinAlliance = leagueId != 0;
        if (leagueId == 0)
        {
            UserData.LeagueTag = string.Empty;
            UserData.IsLeader = false;
        }
    }

    public void UpdateUser_LeagueTag(string tag)
    {
        UserData.LeagueTag = tag;
    }

    /// <summary>
    /// Rank inside the league (proto E_RANK / LeaguePosition value).
    /// </summary>
    public void UpdateUserLeagueRank(int rank)
    {
        UserData.LeagueRank = rank;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_ALLIANCE_STATE_CHANGE, (int)E_AllianceStateChangeTyp.E_SELFINFO));
    }

    public void UpdateUser_LeagueHELP_NUM(int value)
    {
        UserData.Alliance_HELP_NUM = value;
    }

    public void UpdateUser_LeagueTIME_HELP_NUM(int value)
    {
        UserData.Alliance_TIME_HELP_NUM = value;
    }

    public void UpdateUser_LeagueCARD_HELP_NUM(int value)
    {
        UserData.Alliance_CARD_HELP_NUM = value;
    }

    public void UpdateUser_LeagueGIFT(int value)
    {
        UserData.Alliance_LEAGUE_GIFT = value;
    }
    #endregion

    #region 城堡 城市
    public UserCastleInfo GetCurCastleInfo()
    {
        return GetCastleInfoByGuid(CCastleGuid);
    }

    public UserCastleInfo GetCastleInfoByGuid(uint guid)
    {
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            if (CastlesInfo[i].GUID == guid)
            {
                return CastlesInfo[i];
            }
        }
        return null;
    }

    /// <summary>
    /// A known castle keeps its lands, queues and resources and takes the new basic fields; a new
    /// one is added with its lands built from land_info.
    /// </summary>
    public void UpdateCastleInfo(UserCastleInfo info)
    {
        if (info == null)
        {
            return;
        }
        UserCastleInfo castle = GetCastleInfoByGuid(info.GUID);
        if (castle == null)
        {
            castle = new UserCastleInfo(info.GUID);
            CastlesInfo.Add(castle);
            if (!Dic_City_MagicInfo.ContainsKey(info.GUID))
            {
                Dic_City_MagicInfo.Add(info.GUID, new Magicinfo { castle_id = info.GUID });
            }
        }
        castle.UpdateBaseInfo(info);
        castle.Name = info.Name;
        castle.TroopMaxNum = info.TroopMaxNum;
        castle.TrapMaxNum = info.TrapMaxNum;
        castle.reserve = info.reserve;
        castle.embassy_State = info.embassy_State;
        if (info.GUID == CCastleGuid)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 1));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 2));
        }
    }

    /// <summary>
    /// type 0: all castles; 1: the castles that are not dead; otherwise the castles in that
    /// CastleState.
    /// </summary>
    public int GetCastleCount(int type)
    {
        int count = 0;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            CastleState state = CastlesInfo[i].State;
            if (type == 0 || (type == 1 ? state != CastleState.Dead : (int)state == type))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// First castle that is not dead, 0 when there is none.
    /// </summary>
    public uint GetNormalCastleID()
    {
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            if (CastlesInfo[i].State != CastleState.Dead)
            {
                return CastlesInfo[i].GUID;
            }
        }
        return 0;
    }

    private void UpdateCity(uint cityId, Action<UserCastleInfo> set)
    {
        UserCastleInfo castle = GetCastleInfoByGuid(cityId);
        if (castle == null)
        {
            Log.W("=====未知城堡 id:{0}======", cityId);
            return;
        }
        set(castle);
    }

    public void UpdateCityName(uint cityId, string name)
    {
        UpdateCity(cityId, c => c.Name = name);
    }

    public void UpdateCityLevel(uint cityId, int level)
    {
        UpdateCity(cityId, c =>
        {
            c.UpdateLevel(level);
            if (cityId == CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 1));
                RefreshAllLandUpState();
            }
        });
    }

    public void UpdateCityRace(uint cityId, RaceType race)
    {
        UpdateCity(cityId, c =>
        {
            if (c.UpdateRace(race) && cityId == CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 2));
            }
        });
    }

    public void UpdateCityState(uint cityId, CastleState state)
    {
        UpdateCity(cityId, c => c.State = state);
    }

    public void UpdateCityMarchMaxCount(uint cityId, int count)
    {
        UpdateCity(cityId, c =>
        {
            c.MaxMarchCount = count;
            c.SetQueueMaxNum(TimeQueueType.March, count);
        });
    }

    /// <summary>
    /// Sets the size of a city's queue of that type (how many can run at once).
    /// </summary>
    public void UpdateCityTimeQueueCount(uint cityId, TimeQueueType type, int count)
    {
        UpdateCity(cityId, c => c.SetQueueMaxNum(type, count));
    }

    public void UpdateCityMarchSpeed(uint cityId, int value)
    {
        UpdateCity(cityId, c => c.March_Speed_Increase = value);
    }

    public void UpdateCityMonsterMarchSpeed(uint cityId, int value)
    {
        UpdateCity(cityId, c => c.Monster_March_Speed_Increase = value);
    }

    public void UpdateCityTradeMarchSpeed(uint cityId, int value)
    {
        UpdateCity(cityId, c => c.Trade_March_Speed_Increase = value);
    }

    public void UpdateCityTroopSpeed(uint cityId, int value)
    {
        UpdateCity(cityId, c => c.TroopSpeed = value);
    }

    public void UpdateCityTroopMaxNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.TroopMaxNum = num);
    }

    public void UpdateCityTroopSize(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.TroopSize = num);
    }

    public void UpdateCityTrapMaxNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.TrapMaxNum = num);
    }

    public void UpdateCityTrapSize(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.TrapSize = num);
    }

    public void UpdateCityHurtMaxNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.HurtMaxNum = num);
    }

    public void UpdateCityHurtTrapMaxNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.HurtTrapMaxNum = num);
    }

    public void UpdateCityCurHireNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Left_Barbarian_Hire_Num = num);
    }

    public void UpdateCityMaxHireNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Max_Barbarian_Hire_Num = num);
    }

    public void UpdateCityCurLHireNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Left_League_Hire_Num = num);
    }

    public void UpdateCityMaxLHireNum(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Max_League_Hire_Num = num);
    }

    public void UpdateCity_MAX_AID_CAP(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.MAX_AID_CAP = num);
    }

    public void UpdateCityCurAid(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Cur_Aid = num);
    }

    public void UpdateCityWeightAdd(uint cityId, long num)
    {
        UpdateCity(cityId, c => c.Weight_Add = num);
    }

    /// <summary>
    /// Population: the main menu redraws the population bar and (2) restarts the recovery bar
    /// while the population is below the capacity.
    /// </summary>
    public void UpdateCityPopu(uint cityId, long curNum, int outNum, long maxNum)
    {
        UpdateCity(cityId, c =>
        {
            c.Res_popu.UpdateResNum(curNum, outNum, maxNum, c.Res_popu.ProtectNum, c.Res_popu.ExpendNum);
            if (cityId == CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdatePopuBar, curNum < maxNum ? 2 : 1));
            }
        });
    }

    public void UpdateCityRes(uint cityId, Res_Type type, long curNum, int outNum, long storeNum, int protNum, int expendNum)
    {
        UpdateCity(cityId, c =>
        {
            ResourceData res = GetCityRes(c, type);
            if (res == null)
            {
                Log.W("=====未知资源类型 {0}======", type);
                return;
            }
            res.UpdateResNum(curNum, outNum, storeNum, protNum, expendNum);
            if (cityId == CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, type == Res_Type.food ? 4 : 3));
            }
        });
    }

    /// <summary>
    /// Culture: current value, hour output, the output added by the relic badges held and the
    /// output all badges added (kept as the protect and expend numbers of Res_culture).
    /// </summary>
    public void UpdateCityCulture(uint cityId, long curNum, int outNum, int outputAdd, int accumulated)
    {
        UpdateCity(cityId, c => c.Res_culture.UpdateResNum(curNum, outNum, c.Res_culture.StoreNum, outputAdd, accumulated));
    }

    public void UpdateCityRelicsOutput(uint cityId, Res_Type type, long curNum, int outNum)
    {
        UpdateCity(cityId, c =>
        {
            ResourceData res = type == Res_Type.OutputGold ? c.Res_OutputGold : c.Res_OutputPopulation;
            res.UpdateResNum(curNum, outNum, res.StoreNum, res.ProtectNum, res.ExpendNum);
        });
    }

    private static ResourceData GetCityRes(UserCastleInfo c, Res_Type type)
    {
        switch (type)
        {
            case Res_Type.food: return c.Res_food;
            case Res_Type.wood: return c.Res_wood;
            case Res_Type.stone: return c.Res_stone;
            case Res_Type.iron: return c.Res_iron;
            case Res_Type.sliver: return c.Res_sliver;
            case Res_Type.magic: return c.Res_magic;
            case Res_Type.OutputGold: return c.Res_OutputGold;
            case Res_Type.OutputPopulation: return c.Res_OutputPopulation;
        }
        return null;
    }

    /// <summary>
    /// Troops (Troop, Recover_Troop) or traps (Trap, Recover_Trap) of a city, as the server lists them.
    /// </summary>
    public void UpdateCityTroop(uint cityId, List<UserTroopInfo> troops, TimeQueueType type)
    {
        UpdateCity(cityId, c =>
        {
            bool isTrap = type == TimeQueueType.Trap || type == TimeQueueType.Recover_Trap;
            if (isTrap)
            {
                c.Traps = troops;
            }
            else
            {
                c.Armys = troops;
            }
            for (int i = 0; i < troops.Count; i++)
            {
                c.Troops[troops[i].ID.ToString()] = troops[i];
            }
            c.SortTroops();
        });
    }

    /// <summary>
    /// "11".."44": lady city bonuses (CityBuffAttribute.CreatAmryLower).
    /// </summary>
    public void UpdateCityBuffAttri(uint cityId, string key, int value)
    {
        UpdateCity(cityId, c => c.BuffAttri.UpdataArmyLower(key, value));
    }

    /// <summary>
    /// life_value attributes (CityBuffAttribute.UpdataValue).
    /// </summary>
    public void UpdateCityBuffAttri(uint cityId, int attId, int value, long valueAdd)
    {
        UpdateCity(cityId, c => c.BuffAttri.UpdataValue(attId, value, valueAdd));
    }

    /// <summary>
    /// Units the training building makes in one go: the city's troop size (barracks) or trap size (armory).
    /// </summary>
    public long GetCanTrainNum(BuildingType type, int armyId)
    {
        UserCastleInfo c = GetCurCastleInfo();
        if (c == null)
        {
            return 0;
        }
        return type == BuildingType.Trap_Forge ? c.TrapSize : c.TroopSize;
    }

    public RaceInfo GetUnlockRaceInfo(RaceType race)
    {
        RaceInfo info = new RaceInfo();
        info.rType = race;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            if (CastlesInfo[i].Race == race)
            {
                info.Unlocked = true;
                break;
            }
        }
        return info;
    }
    #endregion

    #region 建筑 地块
    public CityLandInfo GetCityLandInfo(uint cityId, int landId)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        CityLandInfo land = null;
        if (c != null)
        {
            c.CityLands.TryGetValue(landId, out land);
        }
        return land;
    }

    public CityBuildInfo GetCityBuildInfo(uint cityId, int landId)
    {
        CityLandInfo land = GetCityLandInfo(cityId, landId);
        return land != null ? land.Build : null;
    }

    public bool SetCityBuilding(uint cityId, CityBuildInfo info)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c == null || info == null)
        {
            return false;
        }
        bool ok = c.AddBuild(info.LandID, info);
        if (ok && cityId == CCastleGuid)
        {
            RefreshAllLandUpState();
        }
        return ok;
    }

    /// <summary>
    /// Building of the current city that stands on the land with this building id.
    /// </summary>
    public CityBuildInfo GetLandByBuilding(int buildId)
    {
        UserCastleInfo c = GetCurCastleInfo();
        if (c != null)
        {
            foreach (CityLandInfo land in c.CityLands.Values)
            {
                if (land.Build != null && land.Build.BuildID == buildId)
                {
                    return land.Build;
                }
            }
        }
        return null;
    }

    public List<CityBuildInfo> GetCityBuildListByType(uint cityId, BuildingType type)
    {
        List<CityBuildInfo> list = new List<CityBuildInfo>();
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c != null)
        {
            foreach (CityLandInfo land in c.CityLands.Values)
            {
                if (land.Build != null && land.Build.BuildType == type)
                {
                    list.Add(land.Build);
                }
            }
        }
        return list;
    }

    public int GetCityBuildCountByType(uint cityId, BuildingType type)
    {
        return GetCityBuildListByType(cityId, type).Count;
    }

    /// <summary>
    /// Number of buildings of each type in the city.
    /// </summary>
    public Dictionary<BuildingType, int> GetBuildTypeList(uint cityId)
    {
        Dictionary<BuildingType, int> types = new Dictionary<BuildingType, int>();
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c != null)
        {
            foreach (CityLandInfo land in c.CityLands.Values)
            {
                if (land.Build != null)
                {
                    int n;
                    types.TryGetValue(land.Build.BuildType, out n);
                    types[land.Build.BuildType] = n + 1;
                }
            }
        }
        return types;
    }

    /// <summary>
    /// Highest-level building of that type in the current city, null when there is none.
    /// </summary>
    public CityBuildInfo GetHighestLvBuild(BuildingType type)
    {
        CityBuildInfo best = null;
        List<CityBuildInfo> list = GetCityBuildListByType(CCastleGuid, type);
        for (int i = 0; i < list.Count; i++)
        {
            if (best == null || list[i].BuildLv > best.BuildLv)
            {
                best = list[i];
            }
        }
        return best;
    }

    /// <summary>
    /// Level of the highest building of that type in the current city, 0 when there is none.
    /// </summary>
    public int GetHighestLvByBuildType(BuildingType type)
    {
        CityBuildInfo build = GetHighestLvBuild(type);
        return build != null ? build.BuildLv : 0;
    }

    public int GetHighestLvByBuildType(int type)
    {
        return GetHighestLvByBuildType((BuildingType)type);
    }

    /// <summary>
    /// Land being unlocked in the city, 0 when none is.
    /// </summary>
    public int GetCityUnlockingLandID(uint cityId)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c != null)
        {
            foreach (CityLandInfo land in c.CityLands.Values)
            {
                if (land.State == landState.unlocking)
                {
                    return land.LandID;
                }
            }
            BarInfo bar = c.GetTimeQueue(TimeQueueType.UnlockLand).GetFirstBarInfo();
            if (bar != null)
            {
                return (int)bar.BarID;
            }
        }
        return 0;
    }

    /// <summary>
    /// Re-checks the upgrade mark of every building of the current city.
    /// </summary>
    public void RefreshAllLandUpState()
    {
        UserCastleInfo c = GetCurCastleInfo();
        if (c == null)
        {
            return;
        }
        foreach (CityLandInfo land in c.CityLands.Values)
        {
            if (land.Build != null)
            {
                land.Build.RefreshUpSpriteState();
            }
        }
    }
    #endregion

    #region 时间队列
    public TimeQueueData GetCityTimeQueue(uint cityId, TimeQueueType type)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        return c != null ? c.GetTimeQueue(type) : null;
    }

    /// <summary>
    /// Stores the bar in its city's queue of its type. A bar of the current city is shown by the
    /// main menu (ECoreEventType.EID_AddTimeBar); a bar that is already there takes the new times
    /// instead, and a march's bar the march's new phase (a recalled march coming home).
    /// A march (new or with new times) goes to the march list (ECoreEventType.EID_MarchListAdd); a new
    /// one changes the kingdom's march count (ECoreEventType.EID_UpdateTroopListBtn).
    /// </summary>
    public void AddCityTimeQueue(BarInfo bar)
    {
        if (bar == null)
        {
            return;
        }
        TimeQueueData queue = GetCityTimeQueue(bar.CGuID, bar.Type);
        if (queue == null)
        {
            Log.W("时间队列不存在！ CityID:{0} Type:{1}", bar.CGuID, bar.Type);
            return;
        }
        BarInfo old;
        if (queue.UIBars.TryGetValue(bar.BarID, out old) && old != bar)
        {
            old.Seconds = bar.Seconds;
            old.PassSeds = bar.PassSeds;
            old.CreatTime = bar.CreatTime;
            old.isHelpApplyed = bar.isHelpApplyed;
            old.BarCount = bar.BarCount;
            if (bar.MarchBarInfo != null)
            {
                old.MarchBarInfo = bar.MarchBarInfo;
                marchingInfoDictionary[bar.MarchBarInfo.marchID] = bar.MarchBarInfo;
            }
            if (old.BarObj != null)
            {
                old.BarObj.RefreshMove(true);
            }
            if (old.MarchBarInfo != null)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_MarchListAdd, old));
            }
            return;
        }
        queue.UIBars[bar.BarID] = bar;
        if (bar.Type == TimeQueueType.March && bar.MarchBarInfo != null)
        {
            marchingInfoDictionary[bar.MarchBarInfo.marchID] = bar.MarchBarInfo;
            EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_MarchListAdd, bar));
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateTroopListBtn, true));
        }
        if (bar.CGuID == CCastleGuid)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_AddTimeBar, bar));
        }
    }

    public BarInfo GetCityTimeBarInfo(uint cityId, TimeQueueType type, ulong barId)
    {
        TimeQueueData queue = GetCityTimeQueue(cityId, type);
        BarInfo bar = null;
        if (queue != null)
        {
            queue.UIBars.TryGetValue(barId, out bar);
        }
        return bar;
    }

    public BarInfo GetCityTimeBarInfo(uint cityId, TimeQueueType type, int barId)
    {
        return GetCityTimeBarInfo(cityId, type, (ulong)barId);
    }

    /// <summary>
    /// March bar of the city whose march carries that hero.
    /// </summary>
    public BarInfo GetCitymarchBarInfoByID(uint cityId, uint heroId)
    {
        TimeQueueData queue = GetCityTimeQueue(cityId, TimeQueueType.March);
        if (queue != null)
        {
            foreach (BarInfo bar in queue.UIBars.Values)
            {
                if (bar.MarchBarInfo != null && bar.MarchBarInfo.HeroID == heroId)
                {
                    return bar;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Widget of the first shown bar of that queue, null when none is shown.
    /// </summary>
    public mProgressBar GetCityProgressBar(uint cityId, TimeQueueType type)
    {
        TimeQueueData queue = GetCityTimeQueue(cityId, type);
        if (queue != null)
        {
            foreach (BarInfo bar in queue.UIBars.Values)
            {
                if (bar.BarObj != null)
                {
                    return bar.BarObj;
                }
            }
        }
        return null;
    }

    public mProgressBar GetCityProgressBar(uint cityId, TimeQueueType type, uint barId)
    {
        BarInfo bar = GetCityTimeBarInfo(cityId, type, barId);
        return bar != null ? bar.BarObj : null;
    }

    /// <summary>
    /// Shown bars of the city, the one that ends first first.
    /// </summary>
    public List<mProgressBar> SortCityTimebar(uint cityId)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c == null)
        {
            return null;
        }
        List<mProgressBar> bars = new List<mProgressBar>();
        for (int i = 0; i < c.TimeQueues.Count; i++)
        {
            foreach (BarInfo bar in c.TimeQueues[i].UIBars.Values)
            {
                if (bar.BarObj != null)
                {
                    bars.Add(bar.BarObj);
                }
            }
        }
        bars.Sort((a, b) => LeftSeconds(a.Bar_Value).CompareTo(LeftSeconds(b.Bar_Value)));
        return bars;
    }

    private static float LeftSeconds(BarInfo bar)
    {
        // Bars without a duration (population) go last.
        return bar.Seconds <= 0 ? float.MaxValue : bar.Seconds - bar.PassSeds;
    }

    /// <summary>
    /// Takes the bar out of its queue; a shown bar is closed by the main menu (ECoreEventType.EID_UIAddBarClose),
    /// a march leaves the march list (ECoreEventType.EID_MarchListDelete) and the kingdom's march count
    /// (ECoreEventType.EID_UpdateTroopListBtn).
    /// </summary>
    public void RemoveTimeQueue(uint cityId, TimeQueueType type, ulong barId)
    {
        TimeQueueData queue = GetCityTimeQueue(cityId, type);
        BarInfo bar;
        if (queue == null || !queue.UIBars.TryGetValue(barId, out bar))
        {
            return;
        }
        queue.UIBars.Remove(barId);
        if (bar.MarchBarInfo != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_MarchListDelete, bar.MarchBarInfo.marchID));
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UpdateTroopListBtn, true));
        }
        if (bar.BarObj != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<mProgressBar>(ECoreEventType.EID_UIAddBarClose, bar.BarObj));
        }
    }

    /// <summary>
    /// Forgets the city's bars, e.g. before its queues are loaded again.
    /// </summary>
    public void ClearCityTimeQueue(uint cityId)
    {
        UserCastleInfo c = GetCastleInfoByGuid(cityId);
        if (c == null)
        {
            return;
        }
        for (int i = 0; i < c.TimeQueues.Count; i++)
        {
            c.TimeQueues[i].UIBars.Clear();
        }
    }

    /// <summary>
    /// New time left for a running bar (speed-up items, help, march speed-up).
    /// </summary>
    public void InternalChangeTimeEffect(uint cityId, TimeQueueType type, ulong barId, int leftTime)
    {
        BarInfo bar = GetCityTimeBarInfo(cityId, type, barId);
        if (bar == null)
        {
            return;
        }
        bar.PassSeds = Mathf.Max(0, bar.Seconds - leftTime);
        bar.CreatTime = Time.time;
        if (bar.MarchBarInfo != null)
        {
            bar.MarchBarInfo.left_time = leftTime;
            EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_MarchListAdd, bar));
        }
        if (bar.BarObj != null)
        {
            bar.BarObj.RefreshMove(true);
        }
        // The pages' own bars of the queue: speed-up and forge (by type), research, training, and
        // the daily task page's running task (the time left).
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_RefreshSpeedUIBar, (int)type));
        if (type == TimeQueueType.Develop)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_RefreshTechBar, (int)type));
        }
        else if (type == TimeQueueType.Troop || type == TimeQueueType.Trap)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_RefreshTrainBar, (int)type));
        }
        else if (type == TimeQueueType.Daily_Task_Speed_Up || type == TimeQueueType.League_Task_Speed_Up || type == TimeQueueType.Vip_Task_Speed_Up)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Update_Task_Fulfill_Time, leftTime));
        }
    }

    /// <summary>
    /// The server says the queue item ran out: a shown bar finishes through the main menu, a bar of
    /// another city is applied here.
    /// </summary>
    public void FinishCityTimeQueue(uint cityId, TimeQueueType type, ulong barId, int landId)
    {
        if (type == TimeQueueType.Change_Race)
        {
            // A race change that ended: its id (the bar's too) is the castle's new race.
            UpdateCityRace(cityId, (RaceType)barId);
        }
        BarInfo bar = GetCityTimeBarInfo(cityId, type, barId);
        if (bar == null)
        {
            return;
        }
        if (bar.BarObj != null)
        {
            // A shown bar that ran out by itself has raised its finish already (PassSeds is full).
            if (bar.PassSeds < bar.Seconds)
            {
                bar.PassSeds = bar.Seconds;
                EventMgr.Instance.DispatchEvent(new CoreEvent<mProgressBar>(ECoreEventType.EID_UIAddBarFinished, bar.BarObj));
            }
            return;
        }
        if (bar.BuildInfo != null)
        {
            if (bar.BuildInfo.State == buildState.destroy)
            {
                CityLandInfo land = GetCityLandInfo(cityId, bar.BuildInfo.LandID);
                if (land != null)
                {
                    land.Build = null;
                }
            }
            else
            {
                bar.BuildInfo.State = buildState.normal;
                SetCityBuilding(cityId, bar.BuildInfo);
            }
        }
        else if (bar.LandInfo != null)
        {
            bar.LandInfo.State = landState.wait;
        }
        else if (bar.TechInfo != null)
        {
            bar.TechInfo.Level += 1;
            bar.TechInfo.ReseState = 1;
            TechMgr.AddTechInfo(bar.TechInfo);
        }
        RemoveTimeQueue(cityId, type, barId);
    }

    /// <summary>
    /// Building finished with gold: opId is the building config id of the bar, landId its land.
    /// </summary>
    public void ImmediatelyFinishTimequeue_Building(uint cityId, int opId, int landId)
    {
        if (GetCityTimeBarInfo(cityId, TimeQueueType.Delete_Build, opId) != null)
        {
            FinishCityTimeQueue(cityId, TimeQueueType.Delete_Build, (ulong)opId, landId);
        }
        else
        {
            FinishCityTimeQueue(cityId, TimeQueueType.Building, (ulong)opId, landId);
        }
    }

    public void ImmediatelyFinishTimequeue_Develop(uint cityId, int techId)
    {
        FinishCityTimeQueue(cityId, TimeQueueType.Develop, (ulong)techId, 0);
    }

    public void ImmediatelyFinishTimequeue_UnlockLand(uint cityId, int landId)
    {
        FinishCityTimeQueue(cityId, TimeQueueType.UnlockLand, (ulong)landId, landId);
    }

    /// <summary>
    /// Free finish of the current city's bar of that type (left time within AdvanceFinishTime):
    /// the gold finish request, which the server does not charge inside the free window.
    /// </summary>
    public void c2s_AdvanceFinish_request(TimeQueueType type)
    {
        mProgressBar bar = GetCityProgressBar(CCastleGuid, type);
        if (bar == null || bar.Bar_Value == null)
        {
            return;
        }
        BarInfo info = bar.Bar_Value;
        int landId = info.BuildInfo != null ? info.BuildInfo.LandID : (info.LandInfo != null ? info.LandInfo.LandID : 0);
        NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(CCastleGuid, type, (int)info.BarID, landId);
    }
    #endregion

    #region 行军
    /// <summary>
    /// True for the march types that come back to the castle.
    /// </summary>
    public bool Judge_March_Back(march_Type type)
    {
        switch (type)
        {
            case march_Type.resource_back:
            case march_Type.station_back:
            case march_Type.attack_back:
            case march_Type.trade_back:
            case march_Type.mass_back:
            case march_Type.hero_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.hire_tribe_back:
            case march_Type.spy_back:
            case march_Type.league_donation_back:
            case march_Type.aid_army_back:
            case march_Type.attack_league_back:
            case march_Type.excavate_relic_back:
                return true;
        }
        return false;
    }

    public void AddmarchInfoDictionary(marchinfo info)
    {
        if (info != null)
        {
            marchingInfoDictionary[info.marchID] = info;
        }
    }

    /// <summary>
    /// The player's march staying at that point with that type, null when there is none.
    /// </summary>
    public marchinfo GetmarchInfoByTargetPos(Vctor2 pos, march_Type type)
    {
        foreach (marchinfo info in marchingInfoDictionary.Values)
        {
            if (info.MType == type && info.TargetX == pos.x && info.TargetY == pos.y && info.UserID == UserData.UserID)
            {
                return info;
            }
        }
        return null;
    }

    public void SetSelfRelatedMInfo(marchinfo info)
    {
        SelfRelatedMarchInfo.RemoveAll(m => m.marchID == info.marchID);
        SelfRelatedMarchInfo.Add(info);
    }

    /// <summary>
    /// March sped up: new speed segments and times; the march bar follows.
    /// </summary>
    public void Army_speed_up(marchinfo info)
    {
        marchinfo old;
        if (marchingInfoDictionary.TryGetValue(info.marchID, out old) && old != info)
        {
            old.Speedlist = info.Speedlist;
            old.total_time = info.total_time;
            old.left_time = info.left_time;
        }
        else
        {
            marchingInfoDictionary[info.marchID] = info;
        }
        UpdateMarchBars(info);
    }

    /// <summary>
    /// March time changed; the march bar follows.
    /// </summary>
    public void Army_Time_Change(marchinfo info)
    {
        marchinfo old;
        if (marchingInfoDictionary.TryGetValue(info.marchID, out old) && old != info)
        {
            old.total_time = info.total_time;
            old.left_time = info.left_time;
        }
        UpdateMarchBars(info);
    }

    private void UpdateMarchBars(marchinfo info)
    {
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            BarInfo bar = GetCityTimeBarInfo(CastlesInfo[i].GUID, TimeQueueType.March, info.marchID);
            if (bar != null)
            {
                bar.Seconds = info.total_time;
                InternalChangeTimeEffect(CastlesInfo[i].GUID, TimeQueueType.March, info.marchID, info.left_time);
            }
        }
    }

    /// <summary>
    /// Alarm notify: march_id 0 lists the marches at (or coming to) the castle, another id those
    /// concerning that march of the player. An empty list ends the alarm.
    /// </summary>
    public void Add_Alarm_Info(uint castleId, uint marchId, List<OtherMarchInfo> list)
    {
        Dictionary<uint, List<Alarm_info>> dic = marchId == 0 ? mCastleAlarms : mMarchAlarms;
        uint key = marchId == 0 ? castleId : marchId;
        List<Alarm_info> alarms = new List<Alarm_info>();
        for (int i = 0; list != null && i < list.Count; i++)
        {
            alarms.Add(new Alarm_info(list[i].march_id, list[i].relation_type));
        }
        if (alarms.Count > 0)
        {
            dic[key] = alarms;
        }
        else
        {
            dic.Remove(key);
        }
        List<Alarm_info> all = marchId == 0 ? Alarm_C_info_List : Alarm_info_List;
        all.Clear();
        foreach (List<Alarm_info> l in dic.Values)
        {
            all.AddRange(l);
        }
    }
    #endregion

    #region 魔法
    /// <summary>
    /// The card is unlocked in that city's mage tower.
    /// </summary>
    public bool Judge_Card_Unlocked(uint cityId, uint cardId)
    {
        Magicinfo info;
        return Dic_City_MagicInfo.TryGetValue(cityId, out info) && info.Dic_UnLock_cards.ContainsKey(cardId);
    }

    /// <summary>
    /// The unlocked card is in that card_State.
    /// </summary>
    public bool Judge_Card_State(uint cityId, uint cardId, int state)
    {
        Magicinfo info;
        MagicCard card;
        return Dic_City_MagicInfo.TryGetValue(cityId, out info) && info.Dic_UnLock_cards.TryGetValue(cardId, out card) && card.card_State == state;
    }

    /// <summary>
    /// Cards needed to raise the magic card one level (magic_exp row id*1000+level, column item).
    /// </summary>
    public int Get_Need_Count_to_Update_By_Id(uint cardId)
    {
        int level;
        Dic_MagicSkill_Info.TryGetValue(cardId, out level);
        int need;
        int.TryParse(ConfigMgr.Instance.getValue((int)cardId * 1000 + level, "item", "magic_exp"), out need);
        return need;
    }
    #endregion

    #region 联盟 配置
    public bool Leagueid_Is_My(uint leagueId)
    {
        return leagueId != 0 && leagueId == UserData.LeagueID;
    }

    public bool GetConfig(RoleConfigType type)
    {
        int i = (int)type;
        return RoleConfigStr != null && i < RoleConfigStr.Length && RoleConfigStr[i] == '1';
    }

    public bool GetPushConfig(PushMessageType type)
    {
        string key = ((int)type).ToString();
        if (PushConfigStr == null || !PushConfigStr.IsObject || !PushConfigStr.Keys.Contains(key))
        {
            return true;
        }
        return PushConfigStr[key].ToString() != "1";
    }
    #endregion

    #region 空页面
    /// <summary>
    /// With no entries (count 0) the empty page shows the text of key; otherwise it is closed.
    /// </summary>
    public void whetherOpenSpacePage(int count, string key, bool isBlack = true, float y = 0f)
    {
        if (count > 0)
        {
            CloseSpacePage();
            return;
        }
        EmptyShowInfo = I18N.T(key);
        isBlackLable = isBlack;
        Y_Value = y;
        UIMgr.Instance.Open(EUIPage.UI_Empty, null);
    }

    public void CloseSpacePage()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
    }
    #endregion
}
