/*
 * Sends alliance requests to the game server and applies the replies to the client. Most public
 * methods build a protobuf request, serialize it with Serialize.GetProtocolBuffer and pass it to
 * NetMgr with a message id and a private callback. The callback deserializes the reply, writes the
 * result into DataMgr's league data or into this object's public lists, and then dispatches
 * EventMgr or EventSysteam events or shows notices and error dialogs. A method that opens the
 * UI_Popup wait page before sending also has a callback that closes it first. Several private
 * fields carry a value from a request to its callback: the applied league id, the kicked user id,
 * the member-list op type, the helped bar and the artware buy flag. A second request of the same
 * kind sent before the first reply arrives overwrites that value, and the first callback then
 * reads the new one.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIMsgAlliance
{ 
	public AllianceHelpRewards HelpRewards = new AllianceHelpRewards();//联盟帮助奖励缓存对象
	/// <summary>
	/// Set by Send_Join_League_Request and read by its callback when the reply is a pending
	/// application. The reply's own fields are not used to find which league to mark as applied.
	/// </summary>
	private uint m_Apply_league_id;
	/// <summary>
	/// Progress bar that last asked for alliance help. RequestLeagueHelpCallBack changes that bar's
	/// button, and it checks both the bar and its BarObj for null first.
	/// </summary>
	private BarInfo leagueHelpedBar;
	/// <summary>
	/// Op type from the last Get_LeagueMember_List_Request. It is sent back as the payload of
	/// EID_LeagueMemListPop when that member list arrives.
	/// </summary>
	private int m_Type = 0;
    /// <summary>
    /// Language id that c2s_set_league_language_request sends. That method takes no argument, so
    /// callers set this field before calling it. It starts at 1.
    /// </summary>
    public int UserCurSelectLanguageID = 1;
	/// <summary>
	/// Copied from League_Artware_List_Request's CanBuy argument and read back when the purchase
	/// list reply is turned into an Acc_Purchase_Info.
	/// </summary>
	private bool m_CanBuy_ArtWare = false;
	/// <summary>
	/// Written only by LeagueHelpCont_Response. It becomes 1 when no help count is left. Otherwise
	/// it takes the server's has_time_help, or 2 when that value is zero or negative.
	/// </summary>
	public int has_help_time = 0;
	/// <summary>
	/// True only when UpHelpState received a value below 1. LeagueHelpCont_Response reads it to
	/// decide whether to skip the help-count event.
	/// </summary>
	public bool ShowHelpStat = false;
    /// <summary>
    /// Set by GetAccInfo. The impeachment info request itself carries no user id, so this field is
    /// the only place that id is kept.
    /// </summary>
    internal ulong accUserId;
    /// <summary>
    /// User id from the last kick request. The kick callback removes every cached member entry with
    /// this id.
    /// </summary>
    private ulong m_userid;
    /// <summary>
    /// Filled only by a search reply of type 1. Each such reply clears it and adds the reply's
    /// player list.
    /// </summary>
    public List<proto.new_message.SearchPlayerInfo> SearchPlayerInfoGroup = new List<proto.new_message.SearchPlayerInfo>();
    /// <summary>
    /// Filled only by a search reply of type 2. Each such reply clears it and adds the reply's
    /// league list.
    /// </summary>
    public List<proto.new_message.SearchLeagueInfo> SearchLeagueInfoGroup = new List<proto.new_message.SearchLeagueInfo>();
    /// <summary>
    /// Set to true by every block or unblock reply, just before the block list is requested again.
    /// </summary>
    public bool oneSendGetList = true;
    /// <summary>
    /// Blocked players from the latest block-list reply. It is cleared and refilled as a whole each
    /// time, never merged.
    /// </summary>
    public List<proto.new_message.SearchPlayerInfo> ShieldPlayerListGroup = new List<proto.new_message.SearchPlayerInfo>();
    public List<proto.new_message.SearchLeagueInfo> ShieldLeagueListGroup = new List<proto.new_message.SearchLeagueInfo>();
    
    #region 自己联盟信息
    /// <summary>
    /// Asks which league the current player belongs to. The reply sets the user's LeagueID and the
    /// cached self league.
    /// </summary>
    public void Get_SelfLeagueinfo()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_self_league_info_request_ex request = new c2s_self_league_info_request_ex();
        buffer = Serialize.GetProtocolBuffer<c2s_self_league_info_request_ex>(request);
        NetMgr.Instance.SendMessageToGameSvr(2531, buffer, League_self_Response);
    }
    private void League_self_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_self_league_info_response_ex data = Serialize.Gamelogic_Deserialize<s2c_self_league_info_response_ex>(msg);
        // 设置自己所在联盟ID
        DataMgr.Instance.UserData.LeagueID = data.league_id;
        // 已加入
        if (data.league_id != 0)
        {
            // Joined: convert the reply's league base into a UserLeague, store it as the self
            // league, and then request the castle data for that league id.
            UserLeague selfLeague = NetUsefulTool.SetLeagueMsgInfo(data.league_base);
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(selfLeague);
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(data.league_id);
        }
        else // 未加入,刷新联盟数据
        {
            // No league: an empty UserLeague replaces whatever self league was cached, so the
            // league id 0 stored above and the cached league agree.
            UserLeague selfLeague = new UserLeague();
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(selfLeague);

            // A player found to have no league while in the alliance scene is moved to the city
            // scene. In any other scene it stays where it is.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
        }
    }
    #endregion

    #region  创建联盟
    /// <summary>
    /// The arguments are sent as given. league_icon_id fills both the icon id and the flag field,
    /// and league_type is sent as the league language.
    /// </summary>
    public void Send_RequestCreateLeague(string league_name, string league_tag, int league_icon_id, int league_type)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_create_request requset = new c2s_league_create_request();
        // The leader is always the current user from UserData, whatever the caller passes.
        requset.creat_leader_userid = DataMgr.Instance.UserData.UserID;
        requset.creat_league_name = league_name;
        requset.creat_league_tag = league_tag;
        requset.creat_league_iconid = league_icon_id;
        requset.creat_league_language = league_type;
        requset.creat_league_flag = league_icon_id;
        buffer = Serialize.GetProtocolBuffer<c2s_league_create_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2400, buffer, RequestCreateLeagueCallBack);
    }
    private void RequestCreateLeagueCallBack(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_create_response createResponse = Serialize.Gamelogic_Deserialize<s2c_league_create_response>(msg);
        if (createResponse.error_code == 0)
        {
            // Records the joined state in PlayerPrefs through NetMgr's UINetAlliaceMsg before the
            // new league is stored.
            NetMgr.Instance.UINetAlliaceMsg.SetHasJoinAlliance();

            // The new league comes back in full in the create reply, so no separate info request
            // is needed before the self league is updated.
            UserLeague league = NetUsefulTool.SetLeagueMsgInfo(createResponse.league_info);
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(league);                       // 刷新自己所在联盟信息
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_28"));
            UIMgr.Instance.Close(EUIPage.UI_AllianceNew);
            // The new league's id from the reply is the argument for opening the alliance main
            // page.
            UIMgr.Instance.Open(EUIPage.UI_AllianceMain, createResponse.league_info.league_id);

            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_RefreshProBarHelp, 0)); //重新拉取联盟列表
            // The castle request uses the id from the converted league, the same value as
            // league_info.league_id above.
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(league.LeagueID);
        }
        else
            UIMgr.Instance.PopupDialog(null, createResponse.error_code);
    }
    #endregion

    #region 解散联盟
    /// <summary>
    /// Dissolves the given league for the given user. No local state changes until a reply with
    /// error code 0 arrives.
    /// </summary>
    public void Send_DestroyLeague_Request(ulong userID,uint leagueID)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_destroy_request requset = new c2s_league_destroy_request();
        requset.user_id = userID;
        requset.league_id = leagueID;
        buffer = Serialize.GetProtocolBuffer<c2s_league_destroy_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2402, buffer, RequestDestroyLeagueCallBack);
    }
    private void RequestDestroyLeagueCallBack(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        // The manager page is closed before the error code is checked, so it closes on failure as
        // well as on success.
        UIMgr.Instance.Close(EUIPage.UI_AllianceManger);
        s2c_league_destroy_response destroyResponse = Serialize.Gamelogic_Deserialize<s2c_league_destroy_response>(msg);
        if (destroyResponse.error_code == 0)
        {
            // A dissolve and a quit both end in SetBreakLeagueEvent, so the local league state is
            // cleared the same way for either. Only the notice text differs.
            DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_29"));
        }
        else
            UIMgr.Instance.PopupDialog(null, destroyResponse.error_code);
    }
    #endregion

    #region 离开联盟
    public void Send_RequestQuitLeague(ulong userID, uint leagueID)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_quit_request requset = new c2s_league_quit_request();
        requset.user_id = userID;
        requset.league_id = leagueID;
        buffer = Serialize.GetProtocolBuffer<c2s_league_quit_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2408, buffer, RequestQuitLeagueCallBack);
    }
    private void RequestQuitLeagueCallBack(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.Close(EUIPage.UI_AllianceManger);
        // The quit reply type comes from the google_proto.c2s_game_league_proto namespace, not the
        // proto.new_message types used elsewhere in this class.
        google_proto.c2s_game_league_proto.s2c_league_quit_response quitResponse = Serialize.Gamelogic_Deserialize<google_proto.c2s_game_league_proto.s2c_league_quit_response>(msg);
        if (quitResponse.error_code == 0)
        {
            DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_30"));
        }
        else
            UIMgr.Instance.PopupDialog(null, quitResponse.error_code);
    }
    #endregion

    #region 随机推荐联盟
    /// <summary>
    /// Asks for a server-chosen set of leagues to recommend to the given user. The reply replaces
    /// the other-league list through LeagueData.
    /// </summary>
    public void Send_RandLeagueList_Request(ulong userId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_random_leagueList_request requset  = new c2s_league_random_leagueList_request();
        requset.user_id = userId;
        buffer = Serialize.GetProtocolBuffer<c2s_league_random_leagueList_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2410, buffer, RandLeagueListCallBack);
    }
    private void RandLeagueListCallBack(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_random_leagueList_response recommResponse = Serialize.Gamelogic_Deserialize<s2c_league_random_leagueList_response>(msg);
        if (recommResponse.error_code == 0)
        {
            var recommData = recommResponse.league_data_list;
            List<SimLeagueInfo> recommendList = new List<SimLeagueInfo>();
            // Each proto entry is copied field by field into a SimLeagueInfo. An empty list gives
            // an empty recommendList.
            for (int i = 0; i < recommData.Count; i++)
            {
                SimLeagueInfo recommInfo = new SimLeagueInfo();
                recommInfo.LeagueID = recommData[i].league_id;
                recommInfo.LeagueName = recommData[i].league_name;
                recommInfo.LeagueTag = recommData[i].league_tag;
                recommInfo.LeagueManifesto = recommData[i].league_declar;
                recommInfo.LeaguePower = recommData[i].league_power;
                recommInfo.LeaderUserID = recommData[i].leader_userid;
                recommInfo.LeaderName = recommData[i].leader_name;
                recommInfo.LeaderPower = recommData[i].leader_power;
                recommInfo.LeaderIconID = recommData[i].leader_iconid;
                recommInfo.LeagueLanguage = recommData[i].league_language;
                recommInfo.LeagueMebCount = recommData[i].league_mbercount;
                // Only the value 1 counts as applied. 0 or any other number gives false.
                recommInfo.isApplyed = recommData[i].is_applyed != 1 ? false : true;
                // The emblem from the proto is wrapped in a LeagueFlagInfo, the same type that
                // Set_League_Flag_Response stores for the self league.
                recommInfo.LeagueFlag = new LeagueFlagInfo(recommData[i].league_emblem);
                recommendList.Add(recommInfo);
            }
            // The list is handed over even when it is empty, and EID_RefreshJoinLeague fires
            // either way, so the join page redraws after every successful reply.
            DataMgr.Instance.LeagueData.UpdateOtherLeagueList(recommendList);
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_RefreshJoinLeague, true));
        }  
        else
            UIMgr.Instance.PopupDialog(null, recommResponse.error_code);
    }
    #endregion

    #region 搜索联盟
    public void SearchLeagueInfo_Request(string str)
    {

    }
    private void SearchLeagueInfo_Response(byte[] msg)
    {

    }
    #endregion

    #region 申请加入联盟
    /// <summary>
    /// The league id is saved in m_Apply_league_id before sending, because the pending-application
    /// branch of the callback needs it.
    /// </summary>
    public void Send_Join_League_Request(uint leagueID, ulong userID)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        m_Apply_league_id = leagueID;
        byte[] buffer = null;
        c2s_league_apply_add_request requset = new c2s_league_apply_add_request();
        requset.apply_league_id = leagueID;
        requset.apply_user_id = userID;    
        buffer = Serialize.GetProtocolBuffer<c2s_league_apply_add_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2406, buffer, RequestLeagueApplyCallBack);
    }
    private void RequestLeagueApplyCallBack(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_apply_add_response applyResponse = Serialize.Gamelogic_Deserialize<s2c_league_apply_add_response>(msg);
        if (applyResponse.error_code == 0)
        {
            // 1.自动通过直接加入  2.手动申请等待审核
            if (applyResponse.apply_type == 1)
            {
                SetHasJoinAlliance();  // 设置主界面不要显示联盟未加入按钮
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 2));
                // For an automatic join the reply carries the joined league's data, which becomes
                // the self league straight away.
                UserLeague self_league = NetUsefulTool.SetLeagueMsgInfo(applyResponse.league_info);
                DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(self_league);
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_3"));                                       // 申请成功提示
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 2));
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_RefreshProBarHelp, 0));

            }       
            else if (applyResponse.apply_type == 2)
            {
                // Marks the recommended entry as applied using the id saved at send time. A reply
                // with error 0 and an apply_type other than 1 or 2 changes nothing and shows
                // nothing.
                DataMgr.Instance.LeagueData.SetSimLeagueApplyed(m_Apply_league_id);
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_RefreshMainOther, true));
            }
                
        }
     else
            UIMgr.Instance.PopupDialog(null, applyResponse.error_code);
    }
    #endregion

    #region 获取联盟信息
    public void Send_GetLeagueInfo_Request_EX(uint leagueId)
    {
        // While UINetCastleMsg.isLoginMsg is true, the wait popup is neither opened here nor
        // closed in the callback. The flag should stay the same between send and reply, or the
        // popup may be left open.
        if (!NetMgr.Instance.UINetCastleMsg.isLoginMsg)
        {
            UIMgr.Instance.Open(EUIPage.UI_Popup);
        }
            
        byte[] buffer = null;
        c2s_league_info_request_ex request = new c2s_league_info_request_ex();
        request.league_id = leagueId;
        buffer = Serialize.GetProtocolBuffer<c2s_league_info_request_ex>(request);
        NetMgr.Instance.SendMessageToGameSvr(2523, buffer, LeagueInfoRequestCallBack_EX);
    }
    private void LeagueInfoRequestCallBack_EX(byte[] msg)
    {
        if (!NetMgr.Instance.UINetCastleMsg.isLoginMsg)
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);
        }
            
        s2c_league_info_response_ex infoResponse = Serialize.Gamelogic_Deserialize<s2c_league_info_response_ex>(msg);
        // This reply reports failure in error_id, not error_code.
        if (infoResponse.error_id == 0)
        {
            UserLeague league_info = NetUsefulTool.SetLeagueMsgInfo(infoResponse.league_base);
            // declare_war is copied separately after the conversion from the same league_base.
            league_info.declare_war = infoResponse.league_base.declare_war;
            // The reply is compared with the cached self league id. A match updates the self
            // league, and anything else goes to the temporary league slot. The event's bool tells
            // listeners which of the two was updated.
            bool isSelfLeage = league_info.LeagueID == DataMgr.Instance.LeagueData.SelfLeagueID ? true : false;
            if (isSelfLeage)
                DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(league_info);
            else
                DataMgr.Instance.LeagueData.UpdateTempLeagueInfo(league_info);
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_RefreshLeagueInfo, isSelfLeage));
        }
        else
            UIMgr.Instance.PopupDialog(null, infoResponse.error_id);
    }
    #endregion

    // 设置主界面不要显示联盟未加入按钮
    public void SetHasJoinAlliance()
    {
        // The key is made per account on the device. For example, user id 1001 gives
        // "HasJoinAlliance1001", which is set to 1.
        string key = "HasJoinAlliance" + DataMgr.Instance.UserData.UserID;
        PlayerPrefs.SetInt(key, 1);
    }
    // 是否显示联盟未加入按钮
    public bool HadJoinAlliance()
    {
        // Decided from the cached SelfLeagueID alone, not from the PlayerPrefs flag that
        // SetHasJoinAlliance writes. Any non-zero id counts as joined.
        return DataMgr.Instance.LeagueData.SelfLeagueID == 0 ? false : true;
    }

    #region 获取成员列表
    public void Get_LeagueMember_List_Request(uint league_id, int Op_Type = 1)
    {
        // Saved so the callback can put it into EID_LeagueMemListPop. Callers that leave it out
        // get 1.
        m_Type = Op_Type;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_member_info_request requset = new c2s_league_member_info_request();
        requset.league_id = league_id;
        buffer = Serialize.GetProtocolBuffer<c2s_league_member_info_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2429, buffer, Get_LeagueMember_List_Response);
    }

    /// <summary>
    /// Loads the member list of the player's own league into the same shared Temp_LeagueMemberData
    /// list, but through a different callback that opens no member pop-up.
    /// </summary>
    public void GetMySelfLeagueMember()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_member_info_request requset = new c2s_league_member_info_request();
        requset.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
        buffer = Serialize.GetProtocolBuffer<c2s_league_member_info_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2429, buffer, GetMySelfLeagueMemberResponse);
    }

    private void Get_LeagueMember_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_member_info_response memberResponse = Serialize.Gamelogic_Deserialize<s2c_league_member_info_response>(msg);
        if (memberResponse.error_code == 0)
        {
            // The shared member list is cleared before refilling, so it holds only this reply's
            // members. An empty reply leaves it empty.
            DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();
            for (int i = 0; i < memberResponse.member_list.Count; i++ )
            {
                league_member_data data = new league_member_data();
                data.userId = memberResponse.member_list[i].user_id;
                data.leagueId = memberResponse.member_list[i].league_id;
                data.name = memberResponse.member_list[i].user_name;
                data.iconId = memberResponse.member_list[i].head_id;
                data.killNum = memberResponse.member_list[i].kill_num;
                data.leagueRank = memberResponse.member_list[i].rank_level;
                data.sign = memberResponse.member_list[i].sign_info;
                data.fighting = memberResponse.member_list[i].user_power;
                // The logout and login times are copied only in this path.
                // GetMySelfLeagueMemberResponse leaves them at their defaults.
                data.LeaveTime = memberResponse.member_list[i].last_logout_time;
                data.LoginTime = memberResponse.member_list[i].last_login_time;
                DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Add(data);
            }
            // The bool is true here and false in GetMySelfLeagueMemberResponse, so the member
            // panel can tell which request filled the list.
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Set_Member_Panel, true));
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_LeagueMemListPop, m_Type));
		}
        else
            UIMgr.Instance.PopupDialog(null, memberResponse.error_code);
    }

    private void GetMySelfLeagueMemberResponse(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_member_info_response memberResponse = Serialize.Gamelogic_Deserialize<s2c_league_member_info_response>(msg);
        if (memberResponse.error_code == 0)
        {
            // Writes to the same list as Get_LeagueMember_List_Response. Whichever reply arrives
            // last decides what the list holds.
            DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();
            for (int i = 0; i < memberResponse.member_list.Count; i++)
            {
                league_member_data data = new league_member_data();
                data.userId = memberResponse.member_list[i].user_id;
                data.leagueId = memberResponse.member_list[i].league_id;
                data.name = memberResponse.member_list[i].user_name;
                data.iconId = memberResponse.member_list[i].head_id;
                data.killNum = memberResponse.member_list[i].kill_num;
                data.leagueRank = memberResponse.member_list[i].rank_level;
                data.sign = memberResponse.member_list[i].sign_info;
                data.fighting = memberResponse.member_list[i].user_power;
                DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Add(data);
            }
            // Only the panel event is raised. No EID_LeagueMemListPop is sent for the player's own
            // member list.
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Set_Member_Panel, false));
        }
        else
            UIMgr.Instance.PopupDialog(null, memberResponse.error_code);
    }
    #endregion

    #region 踢出成员
    /// <summary>
    /// No wait popup is opened for a kick. m_userid is set before sending so the reply can find the
    /// entries to remove.
    /// </summary>
    public void Remove_Leaguer_Request(ulong userid)
    {
        c2s_kick_out_League_request request;
        byte[] buffer;
        request = new c2s_kick_out_League_request();
        request.role_id = userid;
        buffer = Serialize.GetProtocolBuffer<c2s_kick_out_League_request>(request);
        m_userid = userid;
        NetMgr.Instance.SendMessageToGameSvr(2529, buffer, Kick_Out_Leaguer_Respose);
    }

    //弹劾盟主
    public void GetAccInfo(ulong userid)
    {
        byte[] buffer;
        // The impeachment info request is sent with no fields set. The target user is kept only in
        // accUserId.
        c2s_league_impeach_info_request requset = new c2s_league_impeach_info_request();
        buffer = Serialize.GetProtocolBuffer<c2s_league_impeach_info_request>(requset);
        accUserId = userid;

        NetMgr.Instance.SendMessageToGameSvr(2535, buffer, RespAccInfo);
    }

    private void RespAccInfo(byte[] msg)
    {
        s2c_league_impeach_info_response response = Serialize.Gamelogic_Deserialize<s2c_league_impeach_info_response>(msg);

        Log.E("RespAccInfo impeach_cost:{0},last_logout_time:{1}", response.impeach_cost, response.last_logout_time);
        // The whole deserialized reply is passed to the impeachment popup as its open argument.
        UIMgr.Instance.Open(EUIPage.UI_Impeachment_pop, response);
    }



    private void Kick_Out_Leaguer_Respose(byte[] msg)
    {
        s2c_kick_out_League_response response = null;
        if (msg != null)
        {
            response = Serialize.Gamelogic_Deserialize<s2c_kick_out_League_response>(msg);
        }
        // Error code 0 takes this branch, and so does a null msg, because a null msg leaves
        // response null.
        if (response == null || response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_182"));

            // The loop walks backwards so that RemoveAt does not shift entries still to be
            // visited. Every entry with the kicked id is removed, not only the first.
            for (int i = DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Count - 1; i >= 0; i--)
            {
                if (DataMgr.Instance.LeagueData.Temp_LeagueMemberData[i].userId == m_userid)
                {
                    DataMgr.Instance.LeagueData.Temp_LeagueMemberData.RemoveAt(i);
                }
            }
            // Reuses the true value of the member-list reply, so the panel redraws from the
            // trimmed cached list without a new request.
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Set_Member_Panel, true));
        }
       else if(response.error_code  == 11)
        {
            // Only error code 11 gets a notice. Any other non-zero code leaves the list and the UI
            // as they are.
            UIMgr.Instance.AddMainUINotify(I18N.T("union_179"));
        }
    }
  
    #endregion

    #region 联盟成员职位更改
    /// <summary>
    /// Sends the league, target user, op type and new rank as given. On success the callback
    /// reloads the member list instead of editing the cache.
    /// </summary>
    public void Change_MemberRank_Request(uint leagueId, ulong userId, int opType, int rank)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_set_league_member_rank_request requset = new c2s_set_league_member_rank_request();
        requset.league_id = leagueId;
        requset.user_id = userId;
        requset.opt_type = opType;
        requset.rank_level = rank;
        buffer = Serialize.GetProtocolBuffer<c2s_set_league_member_rank_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2433, buffer, Change_MemberRank_Respose);
    }
    private void Change_MemberRank_Respose(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_set_league_member_rank_response response = Serialize.Gamelogic_Deserialize<s2c_set_league_member_rank_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_31"));
            // The reload always uses the self league id and the default op type 1, so
            // EID_LeagueMemListPop then fires with 1 whatever m_Type held before.
            Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    #endregion
    }

    #region 修改职称名称
    /// <summary>
    /// The rank level and its new name are wrapped in a league_rank_info, which is sent as the
    /// request's rank_info.
    /// </summary>
    public void Change_RankName_Request(uint leagueId, int rankLevel, string name)
    {
         UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_set_league_rank_name_request requset = new c2s_set_league_rank_name_request();
        requset.league_id = leagueId;
        league_rank_info info = new league_rank_info();
        info.rank_level = rankLevel;        
        info.rank_name = name;
        requset.rank_info = info;
        buffer = Serialize.GetProtocolBuffer<c2s_set_league_rank_name_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2431, buffer, Change_RankName_Response);
    }
    private void Change_RankName_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_set_league_rank_name_response response = Serialize.Gamelogic_Deserialize<s2c_set_league_rank_name_response>(msg);
        if (response.error_code == 0)
        {
            UserLeague league = DataMgr.Instance.LeagueData.UserLeagueInfo;
            // The cached self league is only changed when the reply's league id matches it. A
            // reply for another league is accepted silently with no update.
            if (response.league_id == league.LeagueID)
            {
                // rank_level is treated as 1-based. Level 1 writes LeagueRackName[0], and level 3
                // writes LeagueRackName[2].
                league.LeagueRackName[response.rank_info.rank_level - 1] = response.rank_info.rank_name;
				EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_RefreshRankNameEdit, true));
            }
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    }
    #endregion

    #region  邀请加入VIP
    public void RequestLeagueInvite(string inviter)
    {
    }
    private void RequestLeagueInviteCallBack(byte[] msg)
    {
    }
    #endregion

    #region 踢出联盟
    public void RequestLeagueKickOut(string league_flag, long memberID)
    {
    }
    private void RequestLeagueKickOutCallBack(byte[] msg)
    {
    }
    #endregion


    #region 联盟信息Notify
    public void ReceiveUserLeagueInfo_notify(byte[] msg)
    {
    }
    #endregion

    // 改变帮助状态
    public void UpHelpState(int state)
    {
        // A state of 0 or below shows the help state, and 1 or above hides it. For example,
        // UpHelpState(0) sets true and UpHelpState(2) sets false.
        if (state < 1)
            ShowHelpStat = true;
        else
            ShowHelpStat = false;
    }

    // 联盟帮助请求
    public void Send_LeagueHelp_Request(BarInfo bInfo)
    {
        // Kept so the reply can change this bar's button to the success state or back to the help
        // button.
        leagueHelpedBar = bInfo;
        byte[] buffer = null;

        c2s_league_help_apply_request requset = new c2s_league_help_apply_request();
        // Building bars send their land id as the position and their bar id, cast to int, as the
        // config id.
        if (bInfo.Type == TimeQueueType.Building)
        {
            requset.pos_index = bInfo.BuildInfo.LandID;
            requset.config_id = (int)bInfo.BarID;
        }
        else if (bInfo.Type == TimeQueueType.Develop)
        {
            // Research bars send the tech's position number and tech id instead.
            requset.pos_index = bInfo.TechInfo.PosNum;
            requset.config_id = bInfo.TechInfo.ID;
        }
        else
        {
            // Other queue types only log here. The request is still sent with pos_index and
            // config_id left unset.
            Log.E("需要构造对应帮助类型的结构！");
        }
        // The city, user and league come from global data, not from the bar.
        requset.city_id = DataMgr.CCastleGuid;
        requset.user_id = DataMgr.Instance.UserData.UserID;
        requset.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
        // The client's TimeQueueType is converted into the proto's operate type before sending.
        requset.operate_type = NetUsefulTool.ConvertTimeQueueType(bInfo.Type);
        buffer = Serialize.GetProtocolBuffer<c2s_league_help_apply_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2412, buffer, RequestLeagueHelpCallBack);
    }
    private void RequestLeagueHelpCallBack(byte[] msg)
    {
        s2c_league_help_afford_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_afford_response>(msg);
        if (response.error_code == 0)
        {
            Log.W("联盟帮助请求发送成功！");
            // Success switches the bar's button to its helped state. Failure puts the help button
            // back and then shows the error dialog.
            if (leagueHelpedBar != null && leagueHelpedBar.BarObj != null)
                leagueHelpedBar.BarObj.LeagueHelpScuess();
        }
        else
        {
            if (leagueHelpedBar != null && leagueHelpedBar.BarObj != null)
                leagueHelpedBar.BarObj.BtnChangeToLeagueHelp();

			UIMgr.Instance.PopupDialog(null, response.error_code);
        }
	}

    // 帮助降低时间通知
    public void LeagueHelp_TimeReduce_Notify(byte[] msg)
    {
        s2c_league_help_time_reduce_notify response = Serialize.Gamelogic_Deserialize<s2c_league_help_time_reduce_notify>(msg);

        string fromOperaType = string.Empty;
        // Only help for the current castle changes a bar and picks a label. For other cities
        // fromOperaType stays empty, but the item update and the notice below still run.
        if (response.city_id == DataMgr.CCastleGuid)
        {
            TimeQueueType operType = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
            BarInfo bar;

            switch (operType)
            {
                case TimeQueueType.Building:
                    bar = DataMgr.Instance.GetCityTimeBarInfo(response.city_id, TimeQueueType.Building, (ulong)response.config_id);
                    if (bar != null)
                    {
                        // The bar is given its Seconds minus the reply's time_left. For example,
                        // 600 and 120 give UpdateBarTime(480), and the bar's BarObj is then
                        // refreshed if it exists.
                        bar.UpdateBarTime(bar.Seconds - response.time_left);
                        if (bar.BarObj != null)
                            bar.BarObj.RefreshMove(false);
                    }
                    fromOperaType = I18N.T("union_help_3");
                    break;
                // Research, troop-recovery and trap-recovery help only choose a label. No bar time
                // is changed for them here.
                case TimeQueueType.Develop:
                    fromOperaType = I18N.T("union_help_4");
                    break;
                case TimeQueueType.Recover_Troop:
                    fromOperaType = I18N.T("union_help_5");
                    break;
                case TimeQueueType.Recover_Trap:
                    fromOperaType = I18N.T("union_help_6");
                    break;
            }
        }
		// Sent for every notice, whatever the city, with the help_id from the reply.
		EventMgr.Instance.DispatchEvent<ulong>(new CoreEvent<ulong>(ECoreEventType.EID_AllianHelpItemUpdate, response.help_id));

        // The notice text fills prompt_info_32 with the helper's name and the label chosen above.
        UIMgr.Instance.AddMainUINotify(NotifyPicture.Tips_Icon_Help_001,
            I18N.T("prompt_info_84"),
            string.Format(I18N.T("prompt_info_32"), response.help_user_name, fromOperaType));
    }

    #region 联盟帮助信息列表
    public void Send_GetLeagueHelplist_Resquest(ulong userId, uint leagueId, int type)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_help_list_request requset = new c2s_league_help_list_request();
        requset.user_id = userId;
        requset.league_id = leagueId;
        requset.type = type;            // 1.自己的其他人的协助信息  2.其他人的协助信息
        buffer = Serialize.GetProtocolBuffer<c2s_league_help_list_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2414, buffer, GetLeagHelpList_Request);
    }
    /// <summary>
    /// Builds a new AllianceHelpInfo list from the reply, changing each operate type back into a
    /// TimeQueueType, and passes the list on through an event.
    /// </summary>
    private void GetLeagHelpList_Request(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_help_list_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_list_response>(msg);
        if (response.error_code == 0)
        {
            List<AllianceHelpInfo> helpList = new List<AllianceHelpInfo>();
            for (int i = 0; i < response.help_list.Count; i++)
            {
                AllianceHelpInfo helpInfo = new AllianceHelpInfo();
                helpInfo.Help_ID = response.help_list[i].help_id;
                helpInfo.City_ID = response.help_list[i].city_id;
                helpInfo.BOperType = NetUsefulTool.ConvertProtoOperateType(response.help_list[i].operate_type);
                helpInfo.LandID = response.help_list[i].pox_index;
                helpInfo.ConfigID = response.help_list[i].config_id;
                helpInfo.Member_ID = response.help_list[i].applicant_id;
                helpInfo.Member_Name = response.help_list[i].applicant_name;
                helpInfo.Rank = response.help_list[i].rank_level;
                helpInfo.HelpContCur = response.help_list[i].cur_help_count;
                helpInfo.HelpContMax = response.help_list[i].max_help_count;
                helpList.Add(helpInfo);
            }
            // Dispatched under the plain number 213 rather than an ECoreEventType member, so
            // listeners must subscribe with that same number.
            EventMgr.Instance.DispatchEvent<List<AllianceHelpInfo>>(new CoreEvent<List<AllianceHelpInfo>>(213, helpList));
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    }
    #endregion

    #region 延长了XX，XX的时间（给予联盟帮助）
    /// <summary>
    /// Each help id is copied into the request's repeated help_id field. An empty list still sends
    /// a request with no ids.
    /// </summary>
    public void Send_GiveLeagueHelp_Request(uint leagueid, List<ulong> helpIDs)
    {
        byte[] buffer = null;
        c2s_league_help_afford_request requset = new c2s_league_help_afford_request();
        requset.league_id = leagueid;
        for (int i = 0; i < helpIDs.Count; i++)
            requset.help_id.Add(helpIDs[i]);
        buffer = Serialize.GetProtocolBuffer<c2s_league_help_afford_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2416, buffer, GiveLeagHelp_Response);
    }
    private void GiveLeagHelp_Response(byte[] msg)
    {
        s2c_league_help_afford_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_afford_response>(msg);
        // Code 2425 gets a notice instead of the dialog. Other non-zero codes get the error
        // dialog, and 0 reports the contribution and boom gained.
        if (response.error_code == 2425)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("help_tips_1"));
        }
        else if (response.error_code != 0)
            UIMgr.Instance.PopupDialog(null, response.error_code);
        else
        {
            // "N0" formats with group separators and no decimals, so 12345 shows as "12,345" in
            // cultures that group with commas.
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("union_help_16"), response.contribute.ToString("N0"), response.boom.ToString("N0"))); ;
        }
    }
    #endregion

    #region 获取联盟帮助次数（总次数，剩余次数）
    /// <summary>
    /// Asks for the help counts. No wait popup is used, and the reply sets ShowHelpStat and
    /// has_help_time before it raises the count event.
    /// </summary>
    public void Send_Get_LeagueHelpCount_request(ulong userId, uint leagueId)
    {
        byte[] buffer = null;
        c2s_league_help_num_request requset = new c2s_league_help_num_request();
        requset.user_id = userId;
        requset.league_id = leagueId;
        buffer = Serialize.GetProtocolBuffer<c2s_league_help_num_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2418, buffer, LeagueHelpCont_Response);
    }
    public void LeagueHelpCont_Response(byte[] msg)
    {
        s2c_league_help_num_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_num_response>(msg);
        // new_card_help goes through UpHelpState first, so ShowHelpStat is up to date before the
        // checks below.
        UpHelpState(response.new_card_help);
        // Starts at 1, so a reply with no help count left returns with has_help_time equal to 1.
        has_help_time = 1;
        if (response.help_count <= 0)
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, response.help_count));
            return;
        }
        // For example, has_time_help 0 or -1 gives 2, and has_time_help 5 gives 5.
        has_help_time = response.has_time_help <= 0 ? 2 : response.has_time_help;
		// The count event is skipped only when has_help_time is 2 and new_card_help was below 1.
		// For example, help_count 3, has_time_help 0 and new_card_help 0 raise no event.
		if (has_help_time == 2 && ShowHelpStat)
		{
			return;
		}
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, response.help_count));
    }
    #endregion

    #region 切换成员申请开关
    //联盟ID  1同意申请、0关闭同意
    public void Send_Switch_MemberAllpy_Request(uint leagueId, int operType)
    {
        byte[] buffer = null;
        c2s_league_recruit_member_request requset = new c2s_league_recruit_member_request();
        requset.league_id = leagueId;
        requset.opt_type = operType;
        buffer = Serialize.GetProtocolBuffer<c2s_league_recruit_member_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2439, buffer, Switch_MemberAllpy_Response);
    }
    private void Switch_MemberAllpy_Response(byte[] msg)
    {
        s2c_league_recruit_member_response response = Serialize.Gamelogic_Deserialize<s2c_league_recruit_member_response>(msg);
        if (response.error_code == 0)
        {
            Log.W("切换联盟开关成功！");
            // The value comes from the reply's opt_type, not from the request. Only 1 turns
            // auto-accept on, and any other value turns it off.
            DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept = (response.opt_type == 1) ? true : false;
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    }
    #endregion

    #region 获取邀请加入联盟玩家信息
    public void Send_Get_InvitPlayer_Info_Request()
    { }
    #endregion



    #region 获取申请玩家信息列表
    /// <summary>
    /// Loads the pending join applications for the given league into a fresh list that is passed on
    /// through an event. No cached data is changed.
    /// </summary>
    public void Send_Get_JionPlayer_Info_Request(uint leagueid)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_league_apply_list_request requset = new c2s_league_apply_list_request();
        requset.league_id = leagueid;
        buffer = Serialize.GetProtocolBuffer<c2s_league_apply_list_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2445, buffer, Get_JionPlayer_Info_Response);
    }
    private void Get_JionPlayer_Info_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_apply_list_response response = Serialize.Gamelogic_Deserialize<s2c_league_apply_list_response>(msg);
        if (response.error_code == 0)
        {
            List<league_member_data> data = new List<league_member_data>();

            for (int i = 0; i < response.apply_list.Count; i++)
            {
                league_member_data info = new league_member_data();
                // Applicants reuse league_member_data. Only id, name, icon, sign, power, kill
                // count and apply time are set.
                info.userId = response.apply_list[i].apply_id;
                info.name = response.apply_list[i].apply_name;
                info.iconId = response.apply_list[i].apply_icon;
                info.sign = response.apply_list[i].apply_sign;
                info.fighting = response.apply_list[i].apply_power;
                info.killNum = response.apply_list[i].apply_killnum;
                info.applyTime = response.apply_list[i].apply_time;
                data.Add(info);
            }
            // Dispatched under the plain number 300 rather than an ECoreEventType member.
            EventMgr.Instance.DispatchEvent<List<league_member_data>>(new CoreEvent<List<league_member_data>>(300, data));
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    }
    #endregion

    #region 批准玩家加入
    public void Permit_Jion_Request(ulong userid, uint leagueid, int opType)
    {
        byte[] buffer = null;
        c2s_approval_join_league_request requset = new c2s_approval_join_league_request();
        requset.league_id = leagueid;
        requset.reply_id = userid;
        requset.reply_type = opType;// 0.不同意 1.同意
        buffer = Serialize.GetProtocolBuffer<c2s_approval_join_league_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2441, buffer, Permit_Jion_Response);
    }
    private void Permit_Jion_Response(byte[] msg)
    {
        s2c_approval_join_league_response response = Serialize.Gamelogic_Deserialize<s2c_approval_join_league_response>(msg);
        if (response.error_code == 0)
        {
			// The same removal event fires for an accepted or a rejected applicant, using the
			// reply_id from the reply.
			EventMgr.Instance.DispatchEvent<ulong>(new CoreEvent<ulong>(ECoreEventType.EID_DeleteInvitorItem, response.reply_id));
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
    }
    #endregion

    #region 新增联盟编辑描述

    /// <summary>
    /// Sends the new description text. The cached league is updated only from the reply.
    /// </summary>
    public void Send_Edit_League_Describe_Request(uint leagueid, string strValue)
    {
        byte[] buffer = null;
        c2s_change_league_describe_request requset = new c2s_change_league_describe_request();
        requset.league_id = leagueid;
        requset.league_des = strValue;
        buffer = Serialize.GetProtocolBuffer<c2s_change_league_describe_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2443, buffer, Send_Edit_League_Describe_Response);
    }

    private void Send_Edit_League_Describe_Response(byte[] msg)
    {
        s2c_change_league_describe_response response = Serialize.Gamelogic_Deserialize<s2c_change_league_describe_response>(msg);
        if (response.error_code == 0)
        {
            // Stores the description echoed in the reply, not the string that was sent.
            DataMgr.Instance.LeagueData.UpdateUserLeagueDescribe(response.league_des);
			UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_33"));
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);
	}

    #endregion

    #region 修改联盟语言
    public void c2s_set_league_language_request()
    {
        byte[] buffer = null;
        c2s_set_league_language_request requset = new c2s_set_league_language_request();
        // Sends the current value of UserCurSelectLanguageID. The method has no parameter.
        requset.language = UserCurSelectLanguageID;
        buffer = Serialize.GetProtocolBuffer<c2s_set_league_language_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2486, buffer, s2c_set_league_language_response);
    }
    private void s2c_set_league_language_response(byte[] msg)
    {
        s2c_set_league_language_response response = Serialize.Gamelogic_Deserialize<s2c_set_league_language_response>(msg);
        if (response.error_code == 0)
        {
            // The cached league language is taken from the reply's language.
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage = response.language;
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_34"));
        }
        else
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_56"), "error_id：", response.error_code));
    }
    #endregion

    #region 搜索玩家or联盟	type://搜索类型：1.玩家  2.联盟  3.联盟tag 
    public void c2s_search_player_or_league_request(int search_type, string content)
    {
        byte[] buffer = null;
        c2s_search_player_or_league_request requset = new c2s_search_player_or_league_request();
        requset.search_type = search_type;
        requset.search_name = content;
        buffer = Serialize.GetProtocolBuffer<c2s_search_player_or_league_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2478, buffer, s2c_search_player_or_league_response);
    }
    private void s2c_search_player_or_league_response(byte[] msg)
    {
        s2c_search_player_or_league_response response = Serialize.Gamelogic_Deserialize<s2c_search_player_or_league_response>(msg);
        // Only types 1 and 2 fill a list. Any other type leaves both lists unchanged, but the
        // event below still fires with that type.
        if (response.search_type == 1)
        {
            SearchPlayerInfoGroup.Clear();
            SearchPlayerInfoGroup.AddRange(response.player_list);
        }
        else if (response.search_type == 2)
        {
            SearchLeagueInfoGroup.Clear();
            SearchLeagueInfoGroup.AddRange(response.league_list);
        }
        
        // Raised whatever the search type, so listeners check the type to know which list, if any,
        // changed.
        EventSysteam.Raises_AllicSearchInfoReturn(response.search_type);
    }
    #endregion

    #region 屏蔽玩家 或者联盟
    public void c2s_block_player_or_league_request(int opt_type, int block_type, ulong _id)
    {
        byte[] buffer = null;
        c2s_block_player_or_league_request requset = new c2s_block_player_or_league_request();
        requset.opt_type = opt_type;
        requset.block_type = block_type;
        requset.opt_id = _id;
        buffer = Serialize.GetProtocolBuffer<c2s_block_player_or_league_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2480, buffer, s2c_block_player_or_league_response);
    } 
    private void s2c_block_player_or_league_response(byte[] msg)
    {
        s2c_block_player_or_league_response response = Serialize.Gamelogic_Deserialize<s2c_block_player_or_league_response>(msg);
        // The block list is requested again before the error code is checked, so it is reloaded
        // after a failed block as well.
        oneSendGetList = true;
        c2s_get_block_player_and_league_request();
        if (response.error_code == 0)
        {
            // Only block type 1 with error 0 changes the chat shield list. Other block types are
            // reflected only in the reloaded block list.
            if (response.block_type == 1)
            {
                if (response.opt_type == 1)
                {//屏蔽
                    // opt_type 1 adds the id to the chat shield list, and any other opt_type
                    // removes it.
                    ChatSytemData.Instance.shieldUserList.Add(response.opt_id);
                }
                else{//取消
                    ChatSytemData.Instance.shieldUserList.Remove(response.opt_id);
                }
            }
        }
        else
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_57"), "error_id：", response.error_code));
    }
    #endregion

    #region  获取屏蔽列表 
    public void c2s_get_block_player_and_league_request()
    {
        byte[] buffer = null;
        c2s_get_block_player_and_league_request requset = new c2s_get_block_player_and_league_request();
        buffer = Serialize.GetProtocolBuffer<c2s_get_block_player_and_league_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2482, buffer, s2c_get_block_player_and_league_response);
    } 
    private void s2c_get_block_player_and_league_response(byte[] msg)
    {
        s2c_get_block_player_and_league_response response = Serialize.Gamelogic_Deserialize<s2c_get_block_player_and_league_response>(msg);
        // Both lists are cleared and refilled from the nested player_list.player_info and
        // league_list.league_info of this reply.
        ShieldPlayerListGroup.Clear();
        ShieldLeagueListGroup.Clear();
        ShieldPlayerListGroup.AddRange(response.player_list.player_info);
        ShieldLeagueListGroup.AddRange(response.league_list.league_info);
        EventSysteam.Raises_ShieldListReturn();
    }
    #endregion

    #region 改变联盟旗帜信息
    public void Set_League_Flag_Request(LeagueFlagInfo _info)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_set_league_flag_request requset = new c2s_set_league_flag_request();
        // convert_Flag_info is called on _info with _info itself as its argument to produce the
        // proto flag.
        requset.flag_info = _info.convert_Flag_info(_info);
        buffer = Serialize.GetProtocolBuffer<c2s_set_league_flag_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(2476, buffer, Set_League_Flag_Response);
    }
    private void Set_League_Flag_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_set_league_flag_response response = Serialize.Gamelogic_Deserialize<s2c_set_league_flag_response>(msg);
        if (response.error_code == 0)
        {
            // The stored flag is rebuilt from the reply's flag_info, not from the LeagueFlagInfo
            // the caller sent.
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag = new LeagueFlagInfo(response.flag_info);
            // Both the alliance main view and the alliance city view get a flag-update event, and
            // then the flag and manager pages close.
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_AllianceMain_Event_Update_Flag, true));
			EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_AllianceCity_Event_Update_Flag, true));
            UIMgr.Instance.AddMainUINotify(I18N.T("union_flag_6"));
            UIMgr.Instance.Close(EUIPage.UI_Alliance_FlagManagement);
            UIMgr.Instance.Close(EUIPage.UI_AllianceManger);
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_code);

    }
    #endregion

    #region  新联盟任务接口

    #region  查询任务ACC
    public void League_Indent_list_Request()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_indent_list_request requset = new c2s_indent_list_request();
        // The request is tied to the castle that is current when it is sent.
        requset.city_id = DataMgr.Instance.GetCurCastleInfo().GUID;
        buffer = Serialize.GetProtocolBuffer<c2s_indent_list_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(4501, buffer, League_Indent_list_Response);
    }
    private void League_Indent_list_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_indent_list_response response = Serialize.Gamelogic_Deserialize<s2c_indent_list_response>(msg);
		Alliance_Order_Info m_Info = new Alliance_Order_Info();
        // An indent_id of 0 means there is no current order. Only Update_Time is then set from
        // flushCD, and the order page still opens with that mostly empty info.
        if (response.indent_id != 0)
        {
            m_Info.indent_id = response.indent_id;
            m_Info.Reward_id = response.itemID;
            m_Info.list_Ainfo = new List<Artware_Info>();
            for (int i = 0; i < response.artware_list.Count; i++)
            {
                Artware_Info artware_info = new Artware_Info();
                artware_info.table_id = response.artware_list[i].table_id;                     // 配置文件ID
                artware_info.state = response.artware_list[i].state;                            // 任务进度状态：1－正在锻造 2–锻造完成
                // State 1 copies the time fields and state 2 copies the quality. Any other state
                // keeps only the table id and state.
                switch ((int)response.artware_list[i].state)
                {
                    case 1:
                        artware_info.left_time = response.artware_list[i].left_time;            // 剩余时长
                        artware_info.total_time = response.artware_list[i].total_time;          // 总时长
                        break;
                    case 2:
                        artware_info.quality = response.artware_list[i].quality;                // 品质
                        break;
                }
                m_Info.list_Ainfo.Add(artware_info);
            }
        }
        else
            m_Info.Update_Time = response.flushCD;
        // The ACC order page opens for every reply, with or without an order.
        UIMgr.Instance.Open(EUIPage.UI_Alliance_ACC_Order, m_Info);
    }
    #endregion

    #region  查询采购列表
    //CanBuy 是否可以购买
    public void League_Artware_List_Request(uint _id, bool CanBuy)
    {
        // Stored before sending so the reply handler can copy it into the purchase info.
        m_CanBuy_ArtWare = CanBuy;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_artware_list_request requset = new c2s_artware_list_request();
        requset.table_id = _id;
        buffer = Serialize.GetProtocolBuffer<c2s_artware_list_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(4503, buffer, League_Artware_List_Response);
    }
    private void League_Artware_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_artware_list_response response = Serialize.Gamelogic_Deserialize<s2c_artware_list_response>(msg);
        Acc_Purchase_Info m_Info = new Acc_Purchase_Info();
        // The buy flag comes from the request that is sent last, not from this reply.
        m_Info._Can_Buy = m_CanBuy_ArtWare;
        for (int i = 0; i < response.sell_list.Count; i++)
        {
            // Each sell entry's table id, quality, league flag, seller name and posK, posX, posY
            // values are passed to ArtwareSell_Info in that order.
            ArtwareSell_Info m_ArtS_Info = new ArtwareSell_Info(response.sell_list[i].table_id, response.sell_list[i].quality, response.sell_list[i].isLeague, response.sell_list[i].seller_name, response.sell_list[i].posK, response.sell_list[i].posX, response.sell_list[i].posY);
            m_Info.list_info.Add(m_ArtS_Info);
        }
    }
    #endregion

    #region  验证订单完成
    /// <summary>
    /// Asks the server to check that the given order is complete. On success the reward comes back
    /// and is passed on through an event.
    /// </summary>
    public void League_Indent_Finish_Request(uint _id)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] buffer = null;
        c2s_indent_finish_request requset = new c2s_indent_finish_request();
        requset.indent_id = _id;
        buffer = Serialize.GetProtocolBuffer<c2s_indent_finish_request>(requset);
        NetMgr.Instance.SendMessageToGameSvr(4505, buffer, League_Indent_Finish_Response);
    }
    private void League_Indent_Finish_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_indent_finish_response response = Serialize.Gamelogic_Deserialize<s2c_indent_finish_response>(msg);
        // This reply reports failure in error_id, not error_code.
        if (response.error_id == 0)
        {
            // The reward values are passed in this order: silver, league fund, manuscript, item id
            // and item count.
            Indent_Reward_Info m_Reward_Info = new Indent_Reward_Info(response.award_info.silver, response.award_info.leagueFund, response.award_info.manuscript, response.award_info.itemID, response.award_info.itemCount);
            EventMgr.Instance.DispatchEvent<Indent_Reward_Info>(new CoreEvent<Indent_Reward_Info>(ECoreEventType.EID_Alliance_ACC_Order_Open_Pop, m_Reward_Info));
        }
        else
            UIMgr.Instance.PopupDialog(null, response.error_id);
    }
    #endregion
    #endregion
}
