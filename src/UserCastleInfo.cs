/*
 * Holds one castle's state and the lookups over it. The guid constructor fills defaults, creates
 * an empty ResourceData for each resource, and creates one time queue per TimeQueueType. It also
 * builds the land map from the land_info config table. The other methods read or patch that state:
 * base fields from another instance, buildings and land state by land id, queue limits and UI bars
 * by queue type, resource amounts by name, and troop counts by id.
 */
using System.Collections.Generic;
using System;
using proto.new_message;
/// <summary>
/// 用户城堡信息
/// </summary>
public class UserCastleInfo
{
    public CastleState State;
    public CityBuffAttribute BuffAttri;
    /// <summary>
    /// These are the ResourceData objects TimeMgr ticks every second while this castle is DataMgr's
    /// current castle.
    /// </summary>
    public ResourceData Res_food;
    public ResourceData Res_wood;
    public ResourceData Res_stone;
    public ResourceData Res_iron;
    public ResourceData Res_sliver;
    public ResourceData Res_popu;
    public ResourceData Res_magic;
    public ResourceData Res_culture;
    public ResourceData Res_OutputGold;
    public ResourceData Res_OutputPopulation;
    /// <summary>
    /// Holds one entry per TimeQueueType, found by a linear scan on Type.
    /// </summary>
    public List<TimeQueueData> TimeQueues;
    /// <summary>
    /// Keyed by LandID as read from the land_info table.
    /// </summary>
    public Dictionary<int, CityLandInfo> CityLands;
    public Dictionary<string, UserTroopInfo> Troops;
    public List<UserTroopInfo> Armys;
    public List<UserTroopInfo> Traps;
    public List<uint> CityBuffList;
    public List<CityRelicInfo> RelicInfos;

    /// <summary>
    /// Leaves every collection and ResourceData null. The lookup and update methods below expect
    /// the guid constructor's setup.
    /// </summary>
    public UserCastleInfo()
    {

    }

    public UserCastleInfo(uint guid)
    {
        GUID = guid;
        KingID = 0;
        Name = string.Empty;
        IconID = 0;
        Level = 0;
        PosX = 0;
        PosY = 0;
        Race = RaceType.none;
        State = CastleState.Normal;

        PreArmyNum = 0;
        MaxMarchCount = 0;

        TrapMaxNum = 0;
        TroopMaxNum = 0;

        HurtMaxNum = 0;
        HurtTrapMaxNum = 0;

        reserve = string.Empty;

        #region 资源基本量
        BuffAttri = new CityBuffAttribute();

        Res_food = new ResourceData();
        Res_wood = new ResourceData();
        Res_stone = new ResourceData();
        Res_iron = new ResourceData();
        Res_sliver = new ResourceData();
        Res_popu = new ResourceData();
        Res_magic = new ResourceData();
        Res_culture = new ResourceData();

        Res_OutputGold = new ResourceData();
        Res_OutputPopulation = new ResourceData();
        #endregion

        #region 城市序列初始化
        Troops = new Dictionary<string, UserTroopInfo>();
        Armys = new List<UserTroopInfo>();
        Traps = new List<UserTroopInfo>();

        CityBuffList = new List<uint>();
        RelicInfos = new List<CityRelicInfo>();

        TimeQueues = new List<TimeQueueData>();
        // Each queue type starts with a queue count of 1.
        foreach (var item in Enum.GetValues(typeof(TimeQueueType)))
        {
            TimeQueueType type = (TimeQueueType)item;
            //初始化时 队列数默认为1
            TimeQueueData timeQueue = new TimeQueueData(type, 1);
            TimeQueues.Add(timeQueue);
        }


        CityLands = new Dictionary<int, CityLandInfo>();
        // Maps each land id string to its columns, read here as isout, size and build.
        Dictionary<string, Dictionary<string, string>> pLandTable = ConfigMgr.Instance.getTable("land_info");
        CityLandInfo landInfo = null;
        foreach (string item in pLandTable.Keys)
        {
            landInfo = new CityLandInfo();
            // int.Parse throws a FormatException on a non-numeric key or column, which stops the
            // whole constructor.
            landInfo.LandID = int.Parse(item);
            // Only the exact text "0" means an inner land; any other value, empty included, counts
            // as out.
            landInfo.isOut = pLandTable[item]["isout"] == "0" ? false : true;
            landInfo.Size = int.Parse(pLandTable[item]["size"]);
            string pFixId = pLandTable[item]["build"];
            // The build column holds one building type id or several separated by '|', for example
            // "3|7", which adds 3 and 7 to FixBType.
            if (pFixId.Contains("|"))
            {
                string[] pFixPlace = pFixId.Split('|');
                for (int i = 0; i < pFixPlace.Length; i++)
                {
                    landInfo.FixBType.Add(int.Parse(pFixPlace[i]));
                }
            }
            else
            {
                landInfo.FixBType.Add(int.Parse(pFixId));
            }
            
            // Dictionary.Add throws if two keys parse to the same id, such as "1" and "01".
            CityLands.Add(landInfo.LandID, landInfo);
        }
        #endregion
    }

    #region 基本信息
    public uint GUID
    {
        get;
        set;
    }
    public uint KingID
    {
        get;
        set;
    }
    public string Name
    {
        get;
        set;
    }
    public int IconID
    {
        get;
        set;
    }
    public int Level
    {
        get;
        set;
    }
    public int PosX
    {
        get;
        set;
    }
    public int PosY
    {
        get;
        set;
    }
    public RaceType Race
    {
        get;
        set;
    }
    public long PreArmyNum
    {
        get;
        set;
    }
    public int MaxMarchCount
    {
        get;
        set;
    }
    public long TrapMaxNum
    {
        get;
        set;
    }
    public long TroopMaxNum
    {
        get;
        set;
    }
    public long HurtTrapMaxNum
    {
        get;
        set;
    }
    public long TroopSize
    {
        get;
        set;
    }
    public int TroopSpeed
    {
        get;
        set;
    }
    public long TrapSize
    {
        get;
        set;
    }
    public int March_Speed_Increase
    {
        get;
        set;
    }
    public int Monster_March_Speed_Increase
    {
        get;
        set;
    }
    public int Trade_March_Speed_Increase
    {
        get;
        set;
    }

    public long Max_Barbarian_Hire_Num
    {
        get;
        set;
    }

    public long Left_Barbarian_Hire_Num
    {
        get;
        set;
    }
    public long Max_League_Hire_Num
    {
        get;
        set;
    }

    public long Left_League_Hire_Num
    {
        get;
        set;
    }
    public long Weight_Add
    {
        get;
        set;
    }
    public long HurtMaxNum
    {
        get;
        set;
    }
    public long Cur_Aid
    {
        get;
        set;
    }
    public long MAX_AID_CAP
    {
        get;
        set;
    }
    public string reserve
    {
        get;
        set;
    }

    public int embassy_State
    {
        get;
        set;
    }

    public int LeagueRange
    {
        get;
        set;
    }
    #endregion

    /// <summary>
    /// Copies only the identity, position, race, level, march limits and state. GUID, Name and all
    /// resources, lands and troops stay as they are.
    /// </summary>
    public void UpdateBaseInfo(UserCastleInfo Info)
    {
        KingID = Info.KingID;
        IconID = Info.IconID;
        PosX = Info.PosX;
        PosY = Info.PosY;
        Race = Info.Race;
        Level = Info.Level;

        MaxMarchCount = Info.MaxMarchCount;
        // The source's march queue limit comes from GetQueueMaxNum, which gives 0 if the source
        // has no March queue.
        SetQueueMaxNum(TimeQueueType.March, Info.GetQueueMaxNum(TimeQueueType.March));

        State = Info.State;
    }

    #region 设施建筑


    /// <summary>
    /// Returns true when the land exists and is non-null. An empty land takes bInfo itself; an
    /// occupied one keeps its object and is updated from bInfo's BuildID and State. Unknown or null
    /// lands are logged and return false.
    /// </summary>
    public bool AddBuild(int landId, CityBuildInfo bInfo)
    {
        bool add = false;
        if (CityLands.ContainsKey(landId))
        {
            if (CityLands[landId] != null)
            {
                if (CityLands[landId].Build == null)
                {
                    CityLands[landId].Build = bInfo;
                }
                else
                {
                    CityLands[landId].Build.UpdateInfo(bInfo.BuildID, bInfo.State);
                }
                add = true;
            }
            else
            {
                Log.W("=====地块信息错误 id:{0}======", landId);
            }
        }
        else
        {
            Log.W("=====未知地块 id:{0}======", landId);
        }
        return add;
    }

    /// <summary>
    /// Copies only State from lInfo, with the same true/false and logging rules as AddBuild.
    /// </summary>
    public bool SetLand(int landId, CityLandInfo lInfo)
    {
        bool setlandsuccess = false;
        if (CityLands.ContainsKey(landId))
        {
            if (CityLands[landId] != null)
            {
                CityLands[landId].State = lInfo.State;
                setlandsuccess = true;
            }
            else
            {
                Log.W("=====地块信息错误 id:{0}======", landId);
            }
        }
        else
        {
            Log.W("=====未知地块 id:{0}======", landId);
        }

        return setlandsuccess;
    }
    #endregion

    #region 时间队列
    /// <summary>
    /// Changes the first queue of that type only; an unknown type is a no-op.
    /// </summary>
    public void SetQueueMaxNum(TimeQueueType type, int maxNum)
    {
        for (int i = 0; i < TimeQueues.Count; i++)
        {
            if (TimeQueues[i].Type == type)
            {
                TimeQueues[i].MaxNum = maxNum;
                break;
            }
        }
    }
    /// <summary>
    /// Returns 0 when no queue has that type.
    /// </summary>
    public int GetQueueMaxNum(TimeQueueType type)
    {
        int num = 0;
        for (int i = 0; i < TimeQueues.Count; i++)
        {
            if (TimeQueues[i].Type == type)
            {
                num = TimeQueues[i].MaxNum;
                break;
            }
        }
        return num;
    }
    /// <summary>
    /// Returns null when no queue has that type.
    /// </summary>
    public TimeQueueData GetTimeQueue(TimeQueueType type)
    {
        TimeQueueData queue = null;
        for (int i = 0; i < TimeQueues.Count; i++)
        {
            if (TimeQueues[i].Type == type)
            {
                queue = TimeQueues[i];
                break;
            }
        }
        return queue;
    }
    #endregion

    /// <summary>
    /// A null binfo is ignored. UIBars is created on first use, and a bar with an existing BarID
    /// replaces the old one.
    /// </summary>
    public void AddTimeQueueBar(BarInfo binfo)
    {
        if (binfo == null)
        {
            return;
        }
        TimeQueueData que = GetTimeQueue(binfo.Type);

        if (que.UIBars == null)
        {
            que.UIBars = new Dictionary<ulong, BarInfo>();
        }

        que.UIBars[binfo.BarID] = binfo;
    }

    /// <summary>
    /// Unlike AddTimeQueueBar, this does not create UIBars and keeps the first bar on a duplicate
    /// BarID, logging a warning instead.
    /// </summary>
    public void Add_MB_TimeQueueBar(BarInfo binfo)
    {
        TimeQueueData que = GetTimeQueue(binfo.Type);
        if (que.UIBars.ContainsKey(binfo.BarID))
        {
            Log.W("时间队列ID重复！ CityID:{0} ID:{1}", GUID, binfo.BarID);
            return;
        }

        que.UIBars.Add(binfo.BarID, binfo);
    }

    /// <summary>
    /// Matches only these seven names exactly; any other name, including "culture", returns 0.
    /// </summary>
    public long GetResNum(string resName)
    {
        if (resName == "food")
        {
            return Res_food.CurrentNum;
        }
        else if (resName == "sliver")
        {
            return Res_sliver.CurrentNum;
        }
        else if (resName == "wood")
        {
            return Res_wood.CurrentNum;
        }
        else if (resName == "iron")
        {
            return Res_iron.CurrentNum;
        }
        else if (resName == "stone")
        {
            return Res_stone.CurrentNum;
        }
        else if (resName == "population")
        {
            return Res_popu.CurrentNum;
        }
        else if (resName == "magic")
        {
            return Res_magic.CurrentNum;
        }

        return 0;
    }

    #region 军队

    public void SortTroops()
    {
        UIUsefulTool.DictonarySort(Troops);
    }

    /// <summary>
    /// Returns 0 for an unknown troop id.
    /// </summary>
    public int GetTroopNormalNum(string troopId)
    {
        int num = 0;
        if (Troops.ContainsKey(troopId))
        {
            UserTroopInfo troopInfo = Troops[troopId];
            num = troopInfo.NormNum;
        }
        return num;
    }

    #endregion

    /// <summary>
    /// 更新种族
    /// </summary>
    /// <param name="rType"></param>
    /// <returns>种族是否发生了变化</returns>
    public bool UpdateRace(RaceType rType)
    {
        // The race is always assigned; the result tells only whether it differed.
        bool change = false;
        if (Race != rType)
        {
            change = true;
        }
        Race = rType;

        return change;
    }
    /// <summary>
    /// 更新等级
    /// </summary>
    /// <param name="lv"></param>
    /// <returns>等级是否发生变化</returns>
    public bool UpdateLevel(int lv)
    {
        bool change = false;
        int i = Level;
        Level = lv;
        // Only a rise counts as a change. Level 5 set to 4 stores 4 and returns false.
        if (Level > i)
        {
            change = true;
        }
        return change;
    }

    /// <summary>
    /// Counts lands whose State is landState.normal.
    /// </summary>
    public int GetUnlockedLandNum()
    {
        int num = 0;
        foreach (var item in CityLands.Values)
        {
            if (item.State == landState.normal)
            {
                num++;
            }
        }
        return num;
    }
}
