/*
 * Holds the player's profile: identity, VIP, currency, league membership, alliance counters and
 * guide progress. The constructor gives most properties a zero, false or empty value and creates
 * HeroPoint and GuideList. UpdateInfo overwrites a subset of those properties from another
 * instance and then tells SevenDayData the new Level. TimeMgr reads HeroPoint by this name through
 * DataMgr.Instance.UserData, and UserLeague.Get_Total_Event reads Alliance_HELP_NUM and
 * Alliance_LEAGUE_GIFT the same way.
 */
using System.Collections.Generic;
/// <summary>
/// 用户基本数据信息
/// </summary>
public class UserGameData
{
    /// <summary>
    /// Properties not set here keep the language defaults: PayStr stays null, and MaxPower,
    /// ContinueLoginTime, LoginDay and the donate and help counters stay 0.
    /// </summary>
    public UserGameData()
    {
        UserID = 0;

        HeadID = 0;
        KingID = 0;
        KingName = string.Empty;
        KingTitle = 0;
        Level = 0;

        UserName = string.Empty;
        VIPLv = 0;
        VIPPoint = 0;
        VIPTime = 0;

        Gold = 0;
        Power = 0;

        LeagueID = 0;
        IsLeader = false;
        LeagueRank = 0;

        // HeroPoint is the ResourceData ticked once per second, with its own counter, by
        // TimeMgr.ResOutput.
        HeroPoint = new ResourceData();
        KillNum = 0;

        Sign = string.Empty;
        InternalID = 0;
        MilitaryID = 0;

        LeagueTag = string.Empty;

        MagicDust = 0;

        LessonStep = 0;

        Alliance_Conri_TWeek = 0;
        Alliance_Conri = 0;
        Alliance_Explotit = 0;
        Privilege = 0;
        PrivilegeExp = 0;

        // Starts empty rather than null, so callers can add to it at once.
        GuideList = new List<uint>();
    }

    public ulong UserID
    {
        get;
        set;
    }
    public string UserName
    {
        get;
        set;
    }
    public uint KingID
    {
        get;
        set;
    }
    public string KingName
    {
        get;
        set;
    }
    public uint KingTitle
    {
        get;
        set;
    }
    public int HeadID
    {
        get;
        set;
    }
    public int Level
    {
        get;
        set;
    }
    public int VIPLv
    {
        get;
        set;
    }
    public long VIPPoint
    {
        get;
        set;
    }
    public long VIPTime
    { get; set; }
    public long ContinueLoginTime
    {
        get;
        set;
    }

    public long Gold
    {
        get;
        set;
    }
    public long Power
    {
        get;
        set;
    }
    public long MaxPower
    {
        get;
        set;
    }
    public uint LeagueID
    {
        get;
        set;
    }
    public bool IsLeader
    {
        get;
        set;
    }
    public int LeagueRank
    {
        get;
        set;
    }
    public ResourceData HeroPoint
    {
        get;
        set;
    }
    public int KillNum
    {
        get;
        set;
    }
    public string Sign
    {
        get;
        set;
    }
    public int InternalID
    {
        get;
        set;
    }
    public int MilitaryID
    {
        get;
        set;
    }
    public string LeagueTag
    {
        get;
        set;
    }
    public int MagicDust
    {
        get;
        set;
    }

    public string PayStr
    {
        get;
        set;
    }

    public int LessonStep
    {
        get;
        set;
    }
    public int Alliance_Conri_Day
    {
        get;
        set;
    }

    public int Alliance_Conri_TWeek
    {
        get;
        set;
    }
    public int Alliance_Conri_TWeek_Max
    {
        get;
        set;
    }
    public int Alliance_Conri
    {
        get;
        set;
    }
    public int Alliance_Explotit
    {
        get;
        set;
    }

    public bool HadJoinAlliance { get; set; }

    public List<uint> GuideList
    {
        get;
        set;
    }


    public int Alliance_Help_Donate
    {
        get;
        set;
    }

    public int Alliance_Task_Donate
    {
        get;
        set;
    }
    public int Alliance_Prop_Donate
    {
        get;
        set;
    }

    public int Alliance_Gold_Donate
    {
        get;
        set;
    }

    public int Alliance_Res_Donate
    {
        get;
        set;
    }


    /// <summary>
    /// This count and Alliance_LEAGUE_GIFT are added into UserLeague.Get_Total_Event.
    /// </summary>
    public int Alliance_HELP_NUM
    {
        get;
        set;
    }

    public int Alliance_TIME_HELP_NUM
    {
        get;
        set;
    }
    public int Alliance_CARD_HELP_NUM
    {
        get;
        set;
    }

    public int Alliance_LEAGUE_GIFT
    {
        get;
        set;
    }
    public int Privilege
    {
        get;
        set;
    }

    public long PrivilegeExp
    {
        get;
        set;
    }

    public int LoginDay
    {
        get;
        set;
    }

    /// <summary>
    /// 更新 数据
    /// </summary>
    /// <param name="userinfo"></param>
    public void UpdateInfo(UserGameData userinfo)
    {
        // Copies only this list of fields. HeroPoint, GuideList, PayStr, LessonStep, Privilege,
        // PrivilegeExp, LoginDay, HadJoinAlliance and all Alliance_* counters keep their current
        // values.
        UserID = userinfo.UserID;
        UserName = userinfo.UserName;
        KingID = userinfo.KingID;
        KingName = userinfo.KingName;
        KingTitle = userinfo.KingTitle;
        HeadID = userinfo.HeadID;
        Level = userinfo.Level;
        VIPLv = userinfo.VIPLv;
        VIPPoint = userinfo.VIPPoint;
        VIPTime = userinfo.VIPTime;
        Gold = userinfo.Gold;
        Power = userinfo.Power;
        LeagueID = userinfo.LeagueID;
        IsLeader = userinfo.IsLeader;
        LeagueRank = userinfo.LeagueRank;
        KillNum = userinfo.KillNum;
        Sign = userinfo.Sign;
        InternalID = userinfo.InternalID;
        MilitaryID = userinfo.MilitaryID;
        LeagueTag = userinfo.LeagueTag;
        MagicDust = userinfo.MagicDust;

        // Runs after Level is assigned, so SevenDayData sees the new level.
        SevenDayData.Instance.UpdataActivityState(Level);
    }
}
