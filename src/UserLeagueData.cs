/*
 * Holds the client's alliance state: the player's own league, a temporary league, a list of other
 * leagues and two member lists. Each of these is created on first read, so its getter never
 * returns null. Update_Info applies a server attribute list to the own league when the league ID
 * matches, and turns the changes into CoreEvent dispatches through EventMgr. Leaving or disbanding
 * runs SetBreakLeagueEvent, which drops the own league and notifies the UI. UserLeagueMember and
 * UserTroopInfo are plain data holders with zeroed defaults.
 */
using LitJson;
using proto.new_message;
using System.Collections.Generic;
#region UserLeagueData

public class UserLeagueData
{
    /// <summary>
    /// Any of these backing fields may be null. The matching property creates an empty object when
    /// read, and assigning null only delays that until the next read.
    /// </summary>
    private UserLeague mUserLeagueInfo;
    private UserLeague mTempUserLeague;
    private List<SimLeagueInfo> mOtherLeague;
    private List<UserLeagueMember> mMyUserLeagueMember;
    private List<UserLeagueMember> mRecruitUserLeagueMember;
    public List<league_member_data> Temp_LeagueMemberData = new List<league_member_data>();

    public UserLeagueData() { }

    /// <summary>
    /// 本联盟的ID
    /// </summary>
    public uint SelfLeagueID
    {
        get
        {
            // Reads through UserLeagueInfo, so after ClearUserLeagueInfo this builds a new
            // UserLeague instead of failing on null.
            return this.UserLeagueInfo.LeagueID;
        }
    }

    /// <summary>
    /// 本联盟信息
    /// </summary>
    public UserLeague UserLeagueInfo
    {
        get
        {
            if (this.mUserLeagueInfo == null)
            {
                this.mUserLeagueInfo = new UserLeague();
            }
            return this.mUserLeagueInfo;
        }
        set
        {
            this.mUserLeagueInfo = value;
        }
    }

    /// <summary>
    /// 临时的联盟信息
    /// </summary>
    public UserLeague TempUserLeague
    {
        get
        {
            if (this.mTempUserLeague == null)
            {
                this.mTempUserLeague = new UserLeague();
            }
            return this.mTempUserLeague;
        }
        set
        {
            this.mTempUserLeague = value;
        }
    }

    /// <summary>
    /// 其他联盟列表信息
    /// </summary>
    public List<SimLeagueInfo> OtherLeague
    {
        get
        {
            if (this.mOtherLeague == null)
            {
                this.mOtherLeague = new List<SimLeagueInfo>();
            }
            return this.mOtherLeague;
        }
        set
        {
            this.mOtherLeague = value;
        }
    }

    /// <summary>
    /// 我的联盟成员信息列表
    /// </summary>
    public List<UserLeagueMember> MyUserLeagueMember
    {
        get
        {
            if (this.mMyUserLeagueMember == null)
            {
                this.mMyUserLeagueMember = new List<UserLeagueMember>();
            }
            return this.mMyUserLeagueMember;
        }
        set
        {
            this.mMyUserLeagueMember = value;
        }
    }

    /// <summary>
    /// 招募联盟玩家Members
    /// </summary>
    public List<UserLeagueMember> RecruitUserLeagueMember
    {
        get
        {
            if (this.mRecruitUserLeagueMember == null)
            {
                this.mRecruitUserLeagueMember = new List<UserLeagueMember>();
            }
            return this.mRecruitUserLeagueMember;
        }
        set
        {
            this.mRecruitUserLeagueMember = value;
        }
    }

    /// <summary>
    /// 更新联盟ID
    /// </summary>
    /// <param name="leagueID"></param>
    public void UpdateUserLeagueID(uint leagueID)
    {
        // The ID is stored before the event fires, so a listener that reads SelfLeagueID already
        // sees the new value.
        this.UserLeagueInfo.LeagueID = leagueID;

        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>
           (
           ECoreEventType.EID_RefreshRedPotAlliace, true
           ));
    }

    /// <summary>
    /// 更新联盟宣言
    /// </summary>
    /// <param name="describe"></param>
    public void UpdateUserLeagueDescribe(string describe)
    {
        this.UserLeagueInfo.LeagueManifesto = describe;
    }

    /// <summary>
    /// 更新联盟信息
    /// </summary>
    /// <param name="_League"></param>
    /// <param name="attr"></param>
    public void Update_Info(uint _League, List<attr_info> attr)
    {
        int itmeType;
        // Gathers attributes for the EID_Up_Alliance_Attribute dispatch. It is keyed by field
        // type, so a later attribute of the same type replaces an earlier one.
        Dictionary<int, attr_info> committeInfo = new Dictionary<int, attr_info>();
        bool IsUpAviaInfo = false;
        for (int i = 0; i < attr.Count; i++)
        {
            // Reset for each attribute. It stays 0 for fields that need no city-view refresh;
            // gold, contract, power, population, level and castle state set it to 2, 3, 4, 5, 6
            // and 7.
            itmeType = 0;
            // && binds tighter than ||, so this test reads (50 ≤ type ≤ 61) or alliance power. It
            // runs for any league ID, not only the player's own.
            if (attr[i].fieldType >= 50
                                        && attr[i].fieldType <= 61
                                        ||
                                        (
                                        attr[i].fieldType == (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_POWER))
            {
                committeInfo[attr[i].fieldType] = attr[i];
            }
            // The switch changes only the own league. Attributes for another league reach
            // listeners only through committeInfo.
            if (_League == this.SelfLeagueID)
            {
                switch (attr[i].fieldType)
                {
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_GOLD:
                        this.UserLeagueInfo.LeagueGold = attr[i].int64value;
                        itmeType = 2;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_POWER:
                        // A zero power that arrives while a non-zero value is stored is logged and
                        // ignored. itmeType is still set to 4, so the city view is still told to
                        // refresh.
                        if (this.UserLeagueInfo.LeaguePower != 0 && attr[i].int64value == 0)
                        {
                            Log.E("发送过来的属性值是错误的");
                        }
                        else
                        {
                            this.UserLeagueInfo.LeaguePower = attr[i].int64value;
                        }
                        itmeType = 4;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_LEVEL:
                        this.UserLeagueInfo.LeagueLevel = attr[i].int32value;
                        itmeType = 6;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_MAX_LEVEL:
                        this.UserLeagueInfo.LeagueMaxLevel = attr[i].int32value;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CONTRACT:
                        this.UserLeagueInfo.leagueContract = attr[i].int64value;
                        itmeType = 3;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_DRAFT:
                        this.UserLeagueInfo.leagueDraft = attr[i].int64value;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CASTLE_STATE:
                        this.UserLeagueInfo.LeagueCastle_State = attr[i].int32value;
                        itmeType = 7;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_COUNT_GRID_ID:
                        this.UserLeagueInfo.LeagueWar_Count = attr[i].int32value;
                        // Each of the four timer cases dispatches Set_Main_Btn_Num at once with
                        // its own int (4, 1, 5 or 6), and sets IsUpAviaInfo for one shared
                        // dispatch after the loop.
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                            (
                            ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num,
                            4
                            ));
                        IsUpAviaInfo = true;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_COMMENT_TIME:
                        this.UserLeagueInfo.Last_COMMENT_Time = attr[i].int32value;
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                            (
                            ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num,
                            1
                            ));
                        IsUpAviaInfo = true;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_REFESH_PRICE_TIME:
                        this.UserLeagueInfo.Last_REFESH_PRICE_Time = attr[i].int32value;
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                            (
                            ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num,
                            5
                            ));
                        IsUpAviaInfo = true;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_GROUP_BUY_TIME:
                        this.UserLeagueInfo.Last_GROUP_BUY_Time = attr[i].int32value;
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                            (
                            ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num,
                            6
                            ));
                        IsUpAviaInfo = true;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_CASTLE_GRID_POS:
                        // The string value is JSON holding kingdom, gridX and gridY. A bad value
                        // makes Parse throw, which ends the loop and skips the remaining
                        // attributes and the final dispatches.
                        JsonData aJsonData1 = JsonMapper.ToObject(attr[i].stringvalue);
                        this.UserLeagueInfo.Castle_KindID = uint.Parse(aJsonData1["kingdom"].ToString());
                        this.UserLeagueInfo.Castle_PosX = int.Parse(aJsonData1["gridX"].ToString());
                        this.UserLeagueInfo.Castle_PosY = int.Parse(aJsonData1["gridY"].ToString());
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_ALLIANCE_POPULATION:
                        JsonData aJsonData2 = JsonMapper.ToObject(attr[i].stringvalue);
                        this.UserLeagueInfo.Max_leaguePeople = long.Parse(aJsonData2["max_population"].ToString());
                        this.UserLeagueInfo.leaguePeople = long.Parse(aJsonData2["cur_population"].ToString());
                        // hour_output is an hourly amount, and dividing by 3600 gives a per-second
                        // rate, so 7200 becomes 2. The Unity time at which the values arrived is
                        // stored alongside it.
                        this.UserLeagueInfo.People_Recove_H_TO_S = float.Parse(aJsonData2["hour_output"].ToString()) / 3600f;
                        this.UserLeagueInfo.gameRunTime = UnityEngine.Time.time;
                        itmeType = 5;
                        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>
                          (
                          ECoreEventType.EID_Update_Alliance_strengthPOP,
                          true
                          ));
                        break;

                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CASTLE_EXILE_TIME:
                        this.UserLeagueInfo.Castle_Exile_Time = attr[i].int32value;
                        break;

                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CITY_DEFEND_FORCE:
                        this.UserLeagueInfo.League_City_Power = attr[i].int64value;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_FORCE:
                        this.UserLeagueInfo.League_Army_Power = attr[i].int64value;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CITY_DEFEND_TROOP_COUNT:
                        this.UserLeagueInfo.League_Army_Count = attr[i].int64value;
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CASTLE_ENEMY_RECORD:
                        this.UserLeagueInfo.LoseInfo.UpLoseInfo(attr[i].stringvalue);
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_CURRENT_LEAGUE_ENEMY:
                        DataMgr.Instance.AlliaCasDataMgr.Update_Enemy_List(attr[i].stringvalue);
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_LEVEL:
                        // These two cases write through DataMgr.Instance.LeagueData rather than
                        // this instance, then ask the gift UI to refresh.
                        DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel = attr[i].int32value;
                        EventSysteam.RaiseUpdateAllianceGiftUI();
                        break;
                    case (int)ALLIANCE_ATTRIB.ALLIANCE_ATTRIB_LEAGUE_LEVEL_GIFT_EXP:
                        DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp = attr[i].int64value;
                        EventSysteam.RaiseUpdateAllianceGiftUI();
                        break;
                }
                // Runs once per attribute. A list with gold and level sends two city-info events,
                // carrying 2 and 6, while a list with only max level sends none.
                if (DataMgr.Instance.AlliaCasDataMgr.Alliance_City_Opened && itmeType >= 2)
                {
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                        (
                        ECoreEventType.EID_Update_Allince_City_Info,
                        itmeType
                        ));
                }
            }
        }
        // Sent at most once per call, after every attribute has been applied.
        if (committeInfo.Count > 0)
        {
            EventMgr.Instance.DispatchEvent<Dictionary<int, attr_info>>(new CoreEvent<Dictionary<int, attr_info>>
                (
                ECoreEventType.EID_Up_Alliance_Attribute, committeInfo
                ));
        }
        // A single state dispatch with value 2 follows, however many timer attributes arrived.
        if (IsUpAviaInfo)
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
                (
                ECoreEventType.EID_Set_Main_Btn_Num_State,
                2
                ));
        }
    }

    /// <summary>
    /// 更新联盟信息
    /// </summary>
    /// <param name="lInfo"></param>
    public void UpdateSelfLeagueInfo(UserLeague lInfo)
    {
        // Merges into the existing UserLeague through its UpdateUserLeague method, so anyone
        // already holding that object sees the update.
        this.UserLeagueInfo.UpdateUserLeague(lInfo);
    }

    /// <summary>
    /// 更新临时联盟信息
    /// </summary>
    /// <param name="lInfo"></param>
    public void UpdateTempLeagueInfo(UserLeague lInfo)
    {
        this.TempUserLeague.UpdateUserLeague(lInfo);
    }

    /// <summary>
    /// 更新其他联盟列表
    /// </summary>
    /// <param name="llist"></param>
    public void UpdateOtherLeagueList(List<SimLeagueInfo> llist)
    {
        // The old list is emptied in place before the reference is replaced, so any other holder
        // of it now sees it empty. llist itself is stored, not copied, and if it is null the
        // getter creates a new empty list on the next read.
        if (this.OtherLeague.Count > 0)
        {
            this.OtherLeague.Clear();
        }
        this.OtherLeague = llist;
    }

    /// <summary>
    /// 更新我的联盟成员列表
    /// </summary>
    /// <param name="member"></param>
    public void AddMyUserLeagueMemberList(UserLeagueMember member)
    {
        this.MyUserLeagueMember.Add(member);
    }


    /// <summary>
    /// 获取其他联盟的详细信息
    /// </summary>
    public UserLeague GetOtherLeagueInfo(uint leagueID)
    {
        // Returns the first entry with a matching ID, typed as UserLeague, or null when there is
        // no match or the list is empty.
        UserLeague LeagueInfo = null;
        if (this.OtherLeague.Count > 0)
        {
            for (int i = 0; i < this.OtherLeague.Count; i++)
            {
                if (this.OtherLeague[i].LeagueID == leagueID)
                {
                    LeagueInfo = this.OtherLeague[i];
                    break;
                }
            }
        }
        return LeagueInfo;
    }

    /// <summary>
    /// 是否已经申请加入过目标联盟
    /// </summary>
    public bool isAppliedthisLeague(uint leagueId)
    {
        // Scans every entry, so if an ID appears twice the last match decides. An ID that is not
        // in the list gives false.
        bool isOrNot = false;
        foreach (var d in OtherLeague)
        {
            if (d.LeagueID == leagueId)
            {
                isOrNot = d.isApplyed;
            }
        }

        return isOrNot;
    }
    /// <summary>
    /// 清空联盟数据
    /// </summary>
    public void ClearUserLeagueInfo()
    {
        // Drops only the own league; the temporary league, the other-league list and the member
        // lists are kept.
        this.mUserLeagueInfo = null;
    }

    /// <summary>
    /// 设置已申请过该联盟
    /// </summary>
    /// <param name="leagueId">联盟id</param>
    public void SetSimLeagueApplyed(uint leagueId)
    {
        // Marks every entry with this ID, not just the first.
        if (this.OtherLeague.Count > 0)
        {
            foreach (var d in OtherLeague)
            {
                if (d.LeagueID == leagueId)
                {
                    d.isApplyed = true;
                }
            }
        }
    }

    /// <summary>
    /// 退出或被踢后设置事件处理
    /// </summary>
    public void SetBreakLeagueEvent()
    {
        // The own league is cleared before the player info refresh and the UI events, so listeners
        // that read it get a newly created UserLeague.
        ClearUserLeagueInfo();
        DataMgr.Instance.SendUpdatePlayerInfoMsg();
        UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
            (
            ECoreEventType.EID_MoveDownBottomBtn,
            2
            ));

        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
            (
            ECoreEventType.EID_RefreshProBarHelp,
            1
            ));

        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
            (
           ECoreEventType.EID_BtnAlliHelpCount,
            0
            ));
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
            (
            ECoreEventType.EID_Set_Main_Btn_Num_State,
            2
            ));
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>
            (
            ECoreEventType.EID_Set_Main_Btn_Num_State,
            5
            ));
    }

    /// <summary>
    /// 联盟被解散
    /// </summary>
    public void LeagueDestoryed()
    {
        // Shows a dialog with three localized strings and sends the player's answer to
        // LeagueDestoryClose.
        UIMgr.Instance.PopupDialog(
               new UIMgr.PopupReturnCallback(LeagueDestoryClose),
              new string[]
               {
                    I18N.T("alliance_administration_11_1"),
                    I18N.T("research_16"),
                    I18N.T("prompt_info_46"),
               });
    }

    private void LeagueDestoryClose(int ret)
    {
        // Only a return of 0 closes the alliance views and runs the leave sequence. Any other
        // result leaves the state unchanged.
        if (ret == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceHelp);
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            this.SetBreakLeagueEvent();
        }
    }

    /// <summary>
    /// 生成联盟旗帜
    /// </summary>
    /// <param name="flagObj"></param>
    /// <param name="finfo"></param>
    public void CreatLeagueFlag(UnityEngine.Transform flagObj, LeagueFlagInfo finfo)
    {
        mLeagueFlag leagueFlag = flagObj.GetComponent<mLeagueFlag>();

        if (leagueFlag != null)
        {
        }
    }
}
#endregion

#region UserLeagueMember
public class UserLeagueMember
{
    /// <summary>
    /// LeagueRank is not set here, so it starts at the int default of 0, like the other numeric
    /// fields.
    /// </summary>
    public UserLeagueMember()
    {
        this.UserID = 0;
        this.UserName = string.Empty;
        this.UserFighting = 0;
        this.UserIsOnline = 0;
        this.UserJoinTime = 0;
    }

    public ulong UserID { get; set; }

    public string UserName { get; set; }

    public int UserFighting { get; set; }

    public int UserIsOnline { get; set; }

    public int LeagueRank { get; set; }

    public long UserJoinTime { get; set; }
}
#endregion

#region UserTroopInfo
public class UserTroopInfo
{
    public UserTroopInfo()
    {
        // The three counts are set independently; nothing in this class keeps AllNum equal to
        // NormNum plus HurtNum.
        this.ID = 0;
        this.AllNum = 0;
        this.NormNum = 0;
        this.HurtNum = 0;
    }

    public int ID { get; set; }

    /// <summary>
    /// 总数量
    /// </summary>
    public int AllNum { get; set; }

    /// <summary>
    /// 正常数量
    /// </summary>
    public int NormNum { get; set; }

    /// <summary>
    /// 受伤数量
    /// </summary>
    public int HurtNum { get; set; }
}
#endregion
