/// <summary>
/// 联盟信息
/// </summary>
public class UserLeague
{

    /// <summary>
    /// LeagueFlag starts null, LeagueRackName starts as five null slots, and LoseInfo gets a fresh
    /// instance.
    /// </summary>
    public UserLeague()
    {
        LeagueID = 0;
        LeagueServerID = 0;
        LeagueName = string.Empty;
        LeagueTag = string.Empty;
        LeagueTitle = string.Empty;
        LeagueLevel = 0;
        LeagueManifesto = string.Empty;
        LeagueCreatTime = 0;
        IsAutoAccept = false;

        LeaguePower = 0;
        LeagueMebCount = 0;
        LeagueLanguage = 0;
        LeagueFlag = null;

        LeagueRackName = new string[5];
        LeagueColor = 0;

        LeaderUserID = 0;
        LeaderName = string.Empty;
        LeaderIconID = 0;
        LeaderPower = 0;

        GiftLevel = 0;
        GiftExp = 0;

        LeagueGold = 0;
        LeagueGoldLoss = 0;

        LoseInfo = new LeagueSLoseInfo();
    }

    #region 基本信息
    public uint LeagueID
    {
        get;
        set;
    }
    public uint LeagueServerID
    {
        get;
        set;
    }
    /// <summary>
    /// 联盟名称
    /// </summary>
    public string LeagueName
    {
        get;
        set;
    }
    /// <summary>
    /// 联盟简称
    /// </summary>
    public string LeagueTag
    {
        get;
        set;
    }
    /// <summary>
    /// 联盟口号
    /// </summary>
    public string LeagueTitle
    {
        get;
        set;
    }
    /// <summary>
    /// 联盟等级
    /// </summary>
    public int LeagueLevel { get; set; }
    public string LeagueManifesto
    {
        get;
        set;
    }

    public long LeagueCreatTime
    {
        get;
        set;
    }

    public bool IsAutoAccept
    {
        get;
        set;
    }

    public long LeaguePower
    {
        get;
        set;
    }

    public long League_City_Power
    {
        get;
        set;
    }

    public long League_Army_Power
    {
        get;
        set;
    }

    public long League_Army_Count
    {
        get;
        set;
    }

    public int LeagueMebCount
    {
        get;
        set;
    }
    public int LeagueLanguage
    {
        get;
        set;
    }
    public LeagueFlagInfo LeagueFlag
    {
        get;
        set;
    }
    public string[] LeagueRackName
    {
        get;
        set;
    }
    public int LeagueColor { get; set; }

    #endregion

    #region 联盟老大信息
    public ulong LeaderUserID
    {
        get;
        set;
    }
    public string LeaderName
    {
        get;
        set;
    }
    public int LeaderIconID
    {
        get;
        set;
    }
    public int LeaderPower
    {
        get;
        set;
    }
    #endregion

    #region 联盟大本基本信息
    public uint Castle_KindID
    {
        get;
        set;
    }
    public int Castle_PosX
    {
        get;
        set;
    }
    public int Castle_PosY
    {
        get;
        set;
    }
    #endregion

    #region 联盟科技
    public int GiftLevel
    {
        get;
        set;
    }
    /// <summary>
    /// True when the union_gift_level row for the current GiftLevel has "0" in both
    /// gift_point_target and need_gift_point. Any other value, including a missing one, gives
    /// false.
    /// </summary>
    public bool IsGiftLevelMax
    {
        get
        {
            string pointTar = ConfigMgr.Instance.getValue(GiftLevel, "gift_point_target", "union_gift_level");
            string need = ConfigMgr.Instance.getValue(GiftLevel, "need_gift_point", "union_gift_level");
            if (pointTar == "0" && need == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    public long GiftExp
    {
        get;
        set;
    }

    #endregion

    #region 联盟金库
    public long LeagueGold
    {
        get;
        set;
    }
    public long LeagueGoldLoss
    {
        get;
        set;
    }
    #endregion

    public long leagueContract
    {
        get;
        set;
    }

    public long leagueDraft
    {
        get;
        set;
    }

    public int LeagueMaxLevel { get; set; }

    public int LeagueCastle_State
    { get; set; }

    public int Castle_Exile_Time
    {
        get;
        set;
    }

    public int LeagueWar_Count
    {
        get;
        set;
    }

    /// <summary>
    /// These three times are compared against values saved in PlayerPrefs by Get_New_Count; 0 means
    /// nothing to report.
    /// </summary>
    public int Last_COMMENT_Time
    {
        get;
        set;
    }
    public int Last_REFESH_PRICE_Time
    {
        get;
        set;
    }

    public int Last_GROUP_BUY_Time
    {
        get;
        set;
    }
    public int declare_war
    {
        get;
        set;
    }

    public long leaguePeople
    {
        get;
        set;
    }

    public long Max_leaguePeople
    {
        get;
        set;
    }

    /// <summary>
    /// A rate per second of Time.time, used by Count_League_People. It is set to 0 once
    /// leaguePeople reaches Max_leaguePeople.
    /// </summary>
    public float People_Recove_H_TO_S
    {
        get;
        set;
    }

    /// <summary>
    /// The Time.time up to which leaguePeople has already been credited.
    /// </summary>
    public float gameRunTime
    {
        get;
        set;
    }
    public LeagueSLoseInfo LoseInfo { get; set; }

    /// <summary>
    /// LoseInfo is not copied. LeagueFlag is shared by reference with the source.
    /// </summary>
    public void UpdateUserLeague(UserLeague league)
    {
        LeagueID = league.LeagueID;
        LeagueServerID = league.LeagueServerID;
        LeagueName = league.LeagueName;
        LeagueFlag = league.LeagueFlag;
        LeagueTag = league.LeagueTag;
        LeagueTitle = league.LeagueTitle;
        LeagueLevel = league.LeagueLevel;
        LeagueManifesto = league.LeagueManifesto;
        LeagueCreatTime = league.LeagueCreatTime;
        IsAutoAccept = league.IsAutoAccept;
        LeaguePower = league.LeaguePower;
        League_City_Power = league.League_City_Power;
        League_Army_Power = league.League_Army_Power;
        League_Army_Count = league.League_Army_Count;
        LeagueMebCount = league.LeagueMebCount;
        LeagueLanguage = league.LeagueLanguage;
        LeagueColor = league.LeagueColor;
        LeaderUserID = league.LeaderUserID;
        LeaderName = league.LeaderName;
        LeaderIconID = league.LeaderIconID;
        LeaderPower = league.LeaderPower;
        GiftLevel = league.GiftLevel;
        GiftExp = league.GiftExp;
        LeagueGold = league.LeagueGold;
        LeagueGoldLoss = league.LeagueGoldLoss;
        declare_war = league.declare_war;
        LeagueMaxLevel = league.LeagueMaxLevel;
        leagueContract = league.leagueContract;
        leagueDraft = league.leagueDraft;
        LeagueCastle_State = league.LeagueCastle_State;
        Castle_Exile_Time = league.Castle_Exile_Time;
        LeagueWar_Count = league.LeagueWar_Count;
        Castle_KindID = league.Castle_KindID;
        Castle_PosX = league.Castle_PosX;
        Castle_PosY = league.Castle_PosY;
        Max_leaguePeople = league.Max_leaguePeople;
        leaguePeople = league.leaguePeople;
        People_Recove_H_TO_S = league.People_Recove_H_TO_S;
        gameRunTime = league.gameRunTime;
        Last_COMMENT_Time = league.Last_COMMENT_Time;
        Last_REFESH_PRICE_Time = league.Last_REFESH_PRICE_Time;
        Last_GROUP_BUY_Time = league.Last_GROUP_BUY_Time;
        // Rack names are copied slot by slot into this instance's own array, which must be at
        // least as long as the source's.
        for (int i = 0; i < league.LeagueRackName.Length; i++)
        {
            LeagueRackName[i] = league.LeagueRackName[i];
        }
    }

    /// <summary>
    /// Credits whole people for the time since gameRunTime and carries the fraction forward.
    /// Example: rate 0.5, gameRunTime 100, Time.time 107 gives gain 3. If still below the max,
    /// gameRunTime becomes 100 + 3 / 0.5 = 106, and the leftover second counts next time.
    /// </summary>
    public void Count_League_People()
    {
        float rate = People_Recove_H_TO_S;
        long gain = (long)((UnityEngine.Time.time - gameRunTime) * rate);
        leaguePeople += gain;
        if (leaguePeople >= Max_leaguePeople)
        {
            leaguePeople = Max_leaguePeople;
            // Reaching the cap clamps the value and zeroes the rate, so later calls gain nothing
            // until a new rate is set.
            People_Recove_H_TO_S = 0;
        }
        // With a zero rate or a full pool there is no fraction to keep, so the clock jumps to the
        // current time.
        gameRunTime = (rate > 0 && leaguePeople < Max_leaguePeople) ? gameRunTime + gain / rate : UnityEngine.Time.time;
    }

    /// <summary>
    /// Sums the war count, the three 0-or-1 new-item flags, and the user's help and gift counts.
    /// </summary>
    public int Get_Total_Event()
    {
        var userData = DataMgr.Instance.UserData;
        return LeagueWar_Count + Get_New_Comment_count() + Get_New_REFESH_PRICE_count() + Get_New_GROUP_BUY_count() + userData.Alliance_HELP_NUM + userData.Alliance_LEAGUE_GIFT;
    }


    public int Get_New_Comment_count()
    {
        return Get_New_Count("ACommentT", Last_COMMENT_Time);
    }

    public int Get_New_REFESH_PRICE_count()
    {
        return Get_New_Count("AREFESHPRICET", Last_REFESH_PRICE_Time);
    }

    public int Get_New_GROUP_BUY_count()
    {
        return Get_New_Count("AGROUPBUYT", Last_GROUP_BUY_Time);
    }

    /// <summary>
    /// Returns 1 when _compare is newer than or equal to the long stored under _key, or when no
    /// value is stored. Returns 0 when _compare is 0 or the stored value is larger. Example: stored
    /// 500 and compare 600 gives 1; stored 700 gives 0.
    /// </summary>
    int Get_New_Count(string _key, int _compare)
    {
        if (_compare == 0)
        {
            return 0;
        }
        if (UnityEngine.PlayerPrefs.HasKey(_key))
        {
            // long.Parse throws if the stored string is not a whole number.
            if (long.Parse(UnityEngine.PlayerPrefs.GetString(_key)) > _compare)
            {
                return 0;
            }
            return 1;
        }
        return 1;
    }
}
