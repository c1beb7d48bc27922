/*
 * Builds castle-related protocol requests, sends each to the game server through NetMgr with a
 * message id and a response callback, and applies each reply to DataMgr, the city scene, the UI
 * and the event bus. While isLoginMsg is true, the replies chain into one another so that player
 * info, castle info, resources, tiles and buildings, and time queues load in that order. The last
 * step sends the login request and clears the flag. Several handlers read state saved by their
 * matching send method, such as the castle-info type, the buff page, pending map-detail targets,
 * treat totals and in-flight guard flags. Server error codes are generally shown through
 * UIMgr.PopupDialog.
 */
using LitJson;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no connection of its own; each Send_ method is paired with a handler that the network
/// layer calls with the raw reply bytes, and most handlers deserialize first and branch on the
/// reply's error code.
/// </summary>
public class UIMsgCastle
{
    public bool isAlliHelpSpeed;
    /// <summary>
    /// True until Get_TimeQueue_Response finishes the startup chain; while set, each castle reply
    /// sends the next startup request instead of only refreshing the view.
    /// </summary>
    public bool isLoginMsg = true;
    private uint tempCityID = 0u;
    private ulong tempMarchID = 0uL;
    /// <summary>
    /// Pending map-point detail lookups keyed by target grid position.
    /// Send_Resource_DetailInfo_Request stores the city and march id here, and
    /// Resource_DetailInfo_Response removes the entry, so a later request for the same grid
    /// replaces an earlier pending one.
    /// </summary>
    private Dictionary<Vctor2, Msg_Temp_Vc2> Dic_Temp_Data = new Dictionary<Vctor2, Msg_Temp_Vc2>();
    /// <summary>
    /// Saved by Send_Switch_City_Request and passed to SwitchCityView when the switch reply
    /// arrives.
    /// </summary>
    private bool changeInCity;
    /// <summary>
    /// Buff page chosen by the last Send_Get_BuffInfo_Request: 0 rebuilds the city buff data, 2 and
    /// 3 only scan the list.
    /// </summary>
    private int _pageid = 0;
    /// <summary>
    /// Per-city resource bonus breakdowns, created on first use by
    /// Single_Attribute_Addition_Response, with at most one Res_Data per resource type in each
    /// list.
    /// </summary>
    public Dictionary<uint, List<Res_Data>> ResDatas;
    /// <summary>
    /// Castle-info request type from the last Send_GetCastleInfo_Request; it picks the event that
    /// receives another player's castles.
    /// </summary>
    private int m_Type;
    /// <summary>
    /// Set while a train or trap request is waiting so that repeated sends are dropped;
    /// Creat_TrainTrap_Response clears it.
    /// </summary>
    public bool isSend_TrainOrTrap_Request = false;
    /// <summary>
    /// Shared guard for unlock-land and immediate-finish requests: while either one is waiting,
    /// both send methods return without sending.
    /// </summary>
    public bool isUnlock = false;
    /// <summary>
    /// Reconnect flag saved for the pending switch-city reply.
    /// </summary>
    private bool m_isReconnect = false;
    /// <summary>
    /// Total unit count per hospital position from the last treat request, read back as the bar
    /// count when the treat reply arrives.
    /// </summary>
    private Dictionary<int, int> TreatSum = new Dictionary<int, int>();
    /// <summary>
    /// Scratch record built by RechangeArmyData and then stored into the per-city army map of
    /// reserveServiceMgr.
    /// </summary>
    private AllCity_army_Info m_Info;
    /// <summary>
    /// Cleared when the technology list arrives.
    /// </summary>
    public bool showPop = true;

    public UIMsgCastle()
    {
    }

    /// <summary>
    /// userId 0 asks for the current player; GetPlayerInfo_Response treats a zero user_id in the
    /// reply as the player's own data.
    /// </summary>
    public void Send_GetPlayerInfo_Request(ulong userId = 0)
    {
        byte[] b = null;
        c2s_playerinfo_request msg = new c2s_playerinfo_request();
        msg.user_id = userId;
        b = Serialize.GetProtocolBuffer<c2s_playerinfo_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2601, b, new NetCall(GetPlayerInfo_Response));
    }

    /// <summary>
    /// Converts the role info once and hands the same UserGameData to the player panel whether it
    /// belongs to the current player or another. Only the player's own data updates DataMgr and
    /// refreshes the main menu.
    /// </summary>
    private void GetPlayerInfo_Response(byte[] msg)
    {
        s2c_playerinfo_response response = Serialize.Gamelogic_Deserialize<s2c_playerinfo_response>(msg);
        if (response.error_id == 0)
        {
            UserGameData m_User = NetUsefulTool.SetUserDataMsg(response.role_info);
            if (response.user_id == 0uL)
            {
                Log.W("GetPlayerInfo_Response RoleId:" + m_User.UserID, new object[0]);
                DataMgr.Instance.UpdateUserInfo(m_User);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
            }
            EventMgr.Instance.DispatchEvent<UserGameData>(new CoreEvent<UserGameData>(ECoreEventType.EID_SetPlayerPanUserData, m_User));
            // First link of the startup chain: castle info for the current player is requested
            // next, using the user id that DataMgr holds at this point.
            if (this.isLoginMsg)
            {
                this.Send_GetCastleInfo_Request(DataMgr.Instance.UserData.UserID, 0);
            }
            ItemMgr.Instance.PalyerName = m_User.UserName;
            // Runs on every successful reply, not only during startup.
            ChatSytemData.Instance.Send_Chat_History_Request(0);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id, new string[0]);
        }
    }

    /// <summary>
    /// _type is stored before sending so the reply knows where to route another player's castles; a
    /// second call before the reply arrives overwrites it.
    /// </summary>
    public void Send_GetCastleInfo_Request(ulong userId, int _type = 0)
    {
        this.m_Type = _type;
        byte[] b = null;
        c2s_castleinfo_request msg = new c2s_castleinfo_request();
        msg.user_id = userId;
        b = Serialize.GetProtocolBuffer<c2s_castleinfo_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2603, b, new NetCall(GetCastleInfo_Response));
    }

    /// <summary>
    /// Every castle in the reply is converted first; the list then either updates DataMgr for the
    /// player's own castles or is sent out as an event chosen by m_Type.
    /// </summary>
    private void GetCastleInfo_Response(byte[] msg)
    {
        s2c_castleinfo_response response = Serialize.Gamelogic_Deserialize<s2c_castleinfo_response>(msg);
        if (response.error_id == 0)
        {
            List<UserCastleInfo> list = new List<UserCastleInfo>();
            for (int j = 0; j < response.castle_info.Count; j++)
            {
                list.Add(NetUsefulTool.SetCastleInfoMsg(response.castle_info[j]));
            }
            // Compared with the current user id, not with the id that was requested, so the
            // current player's castles always go to DataMgr and m_Type is not read.
            if (response.user_id == DataMgr.Instance.UserData.UserID)
            {
                for (int k = 0; k < list.Count; k++)
                {
                    DataMgr.Instance.UpdateCastleInfo(list[k]);
                }
            }
            else
            {
                // Types 1 to 5 each map to one event code; 0 or any other value dispatches
                // nothing, and the converted list is dropped.
                switch (this.m_Type)
                {
                    case 1:
                        EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(new CoreEvent<List<UserCastleInfo>>(0xf3, list));
                        break;

                    case 2:
                        EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(new CoreEvent<List<UserCastleInfo>>(250, list));
                        break;

                    case 3:
                        EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(new CoreEvent<List<UserCastleInfo>>(0x184, list));
                        break;

                    case 4:
                        EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(new CoreEvent<List<UserCastleInfo>>(0xfc, list));
                        break;

                    case 5:
                        EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(new CoreEvent<List<UserCastleInfo>>(0x18e, list));
                        break;
                }
            }
            // Startup step: the server's city_id becomes the current castle, and army and trap
            // data, resources and the magic tower are requested for it. The resource reply is the
            // one that continues the chain.
            if (this.isLoginMsg)
            {
                Log.W("CCastleGuid:{0}", new object[]
				{
					response.city_id
				});
                // Must be set before the calls below, which all pass or read DataMgr.CCastleGuid.
                DataMgr.CCastleGuid = response.city_id;
                reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
                this.Send_GetCastleRes_Request(DataMgr.CCastleGuid);
                NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, false);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id, new string[0]);
        }
    }

    /// <summary>
    /// Requests resource data for one city; the reply continues the startup chain while isLoginMsg
    /// is set.
    /// </summary>
    public void Send_GetCastleRes_Request(uint cityId)
    {
        byte[] b = null;
        c2s_castle_resoure_request msg = new c2s_castle_resoure_request();
        msg.city_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_castle_resoure_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2605, b, new NetCall(GetCastleResInfo_Response));
    }

    /// <summary>
    /// Resources are written into the cached castle only if DataMgr knows the city; an unknown city
    /// still reaches the view setup below.
    /// </summary>
    private void GetCastleResInfo_Response(byte[] msg)
    {
        s2c_castle_resourece_response response = Serialize.Gamelogic_Deserialize<s2c_castle_resourece_response>(msg);
        UserCastleInfo mCityInfo = DataMgr.Instance.GetCastleInfoByGuid(response.city_id);
        if (mCityInfo != null)
        {
            NetUsefulTool.SetCityResourseMsg(response, ref mCityInfo);
        }
        // Resource ticking starts only for the current castle.
        if (mCityInfo != null && mCityInfo.GUID == DataMgr.CCastleGuid)
        {
            TimeMgr.Instance.StartCalCurCastleRes();
        }
        // During startup the data managers are initialised before the view is built for the
        // current castle, and tile and building data are requested next. Outside startup only the
        // view for the replied city is rebuilt.
        if (this.isLoginMsg)
        {
            DataMgr.Instance.InitNetDataInfo();
            DataMgr.Instance.InitAillInfo();
            CitySceneMgr.Instance.InitCityView(DataMgr.CCastleGuid);
            this.Send_TileBuild_Request(DataMgr.CCastleGuid);
        }
        else
        {
            CitySceneMgr.Instance.InitCityView(response.city_id);
        }
    }

    /// <summary>
    /// Requests the tile and building lists for one city; the reply continues the startup chain.
    /// </summary>
    public void Send_TileBuild_Request(uint cityId)
    {
        byte[] b = null;
        c2s_tile_build_request msg = new c2s_tile_build_request();
        msg.city_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_tile_build_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2607, b, new NetCall(this.GetTileBuild_Response));
    }

    /// <summary>
    /// Tile and building lists are applied only when the city is cached. Scene updates happen only
    /// for the current castle, and the building view is shown here only after startup; during
    /// startup the time-queue request follows instead.
    /// </summary>
    public void GetTileBuild_Response(byte[] msg)
    {
        s2c_tile_build_response response = Serialize.Gamelogic_Deserialize<s2c_tile_build_response>(msg);
        UserCastleInfo tempCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(response.city_id);
        if (tempCastleInfo != null)
        {
            NetUsefulTool.SetCityLandMsgList(response.city_id, response.tile_info);
            NetUsefulTool.SetCityBuildMsgList(response.city_id, response.build_info);
        }
        if (response.city_id == DataMgr.CCastleGuid)
        {
            CitySceneMgr.Instance.SetCityLockLandView(response.city_id);
            if (!this.isLoginMsg)
            {
                CitySceneMgr.Instance.ShowCityBuildView(response.city_id);
            }
        }
        if (this.isLoginMsg)
        {
            this.Send_GetTimeQueue_Request(DataMgr.CCastleGuid);
        }
        // Runs for every reply, whether or not the city is cached or current.
        CityInner_Fire.Instance.InstInfo();
    }

    /// <summary>
    /// Requests every running timer of one city; during startup this is the last data load before
    /// login.
    /// </summary>
    public void Send_GetTimeQueue_Request(uint cityId)
    {
        byte[] b = null;
        c2s_time_queue_request msg = new c2s_time_queue_request();
        msg.city_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_time_queue_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2631, b, new NetCall(Get_TimeQueue_Response));
    }

    /// <summary>
    /// Rebuilds the city's running timers. Each progress entry becomes a BarInfo whose kind depends
    /// on the operate type, is given its total and elapsed seconds, and is added to DataMgr.
    /// Entries whose type matches none of the branches produce no bar.
    /// </summary>
    private void Get_TimeQueue_Response(byte[] msg)
    {
        s2c_time_queue_response response = Serialize.Gamelogic_Deserialize<s2c_time_queue_response>(msg);
        UserCastleInfo mCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(response.city_id);
        if (mCastleInfo != null)
        {
            for (int j = 0; j < response.time_data_list.Count; j++)
            {
                progress_info mTimeData = response.time_data_list[j];
                BarInfo mBarInfo = null;
                CityBuildInfo temp_data = null;
                // Converted from the protocol value once so every branch compares TimeQueueType
                // values.
                TimeQueueType t = NetUsefulTool.ConvertProtoOperateType(mTimeData.operate_type);
                if (t == TimeQueueType.Building)
                {
                    // Building and demolition bars carry the building found at pos_index, which is
                    // null if that building is not cached.
                    temp_data = DataMgr.Instance.GetCityBuildInfo(response.city_id, mTimeData.pos_index);
                    mBarInfo = new BarInfo(TimeQueueType.Building, (ulong)((long)mTimeData.config_id), response.city_id, temp_data);
                }
                else if (t == TimeQueueType.Delete_Build)
                {
                    temp_data = DataMgr.Instance.GetCityBuildInfo(response.city_id, mTimeData.pos_index);
                    mBarInfo = new BarInfo(TimeQueueType.Delete_Build, (ulong)((long)mTimeData.config_id), response.city_id, temp_data);
                }
                else if (t == TimeQueueType.Troop || t == TimeQueueType.Trap || t == TimeQueueType.Equip)
                {
                    mBarInfo = new BarInfo(t, (ulong)((long)mTimeData.config_id), response.city_id);
                }
                else if (t == TimeQueueType.UnlockLand)
                {
                    CityLandInfo land = DataMgr.Instance.GetCityLandInfo(response.city_id, mTimeData.pos_index);
                    // Unlock-land bars are keyed by pos_index rather than config_id, matching
                    // ReceiveInternal_timeout_notify, which also uses pos_index for this type.
                    mBarInfo = new BarInfo((ulong)((long)mTimeData.pos_index), response.city_id, land);
                }
                else if (t == TimeQueueType.Develop)
                {
                    // Builds a CityTechInfo from the config id alone so the research bar is keyed
                    // by its tech ID and research city.
                    CityTechInfo tmech = new CityTechInfo(mTimeData.config_id, response.city_id, 0);
                    mBarInfo = new BarInfo((uint)tmech.ID, tmech.ReseCity, tmech);
                }
                else if (t == TimeQueueType.Change_Race)
                {
                    mBarInfo = new BarInfo(t, (ulong)((long)mTimeData.config_id), response.city_id);
                }
                else if (t == TimeQueueType.Recruit_Army)
                {
                    // Recruit-army bars use a fixed id instead of a value from the message.
                    mBarInfo = new BarInfo(t, 43212uL, response.city_id);
                }
                else if (t == TimeQueueType.Daily_Task_Speed_Up)
                {
                    // Task speed-up bars wrap an OperationTaskData; the three task branches differ
                    // only in the task type.
                    OperationTaskData task = new OperationTaskData
                    {
                        taskType = DailyTaskType.DailyTask,
                        taskId = (uint)mTimeData.config_id,
                        leftTime = mTimeData.left_time
                    };
                    mBarInfo = new BarInfo(response.city_id, mTimeData.total_time, task);
                }
                else if (t == TimeQueueType.League_Task_Speed_Up)
                {
                    OperationTaskData task = new OperationTaskData
                    {
                        taskType = DailyTaskType.AllianceTask,
                        taskId = (uint)mTimeData.config_id,
                        leftTime = mTimeData.left_time
                    };
                    mBarInfo = new BarInfo(response.city_id, mTimeData.total_time, task);
                }
                else if (t == TimeQueueType.Vip_Task_Speed_Up)
                {
                    OperationTaskData task = new OperationTaskData
                    {
                        taskType = DailyTaskType.VipTask,
                        taskId = (uint)mTimeData.config_id,
                        leftTime = mTimeData.left_time
                    };
                    mBarInfo = new BarInfo(response.city_id, mTimeData.total_time, task);
                }
                else if (t == TimeQueueType.Recover_Troop || t == TimeQueueType.Recover_Trap)
                {
                    // Recovery bars use id 0, the same id Treat_Army_Response gives them.
                    mBarInfo = new BarInfo(t, 0uL, response.city_id);
                }
                if (mBarInfo != null)
                {
                    // Seconds is the full duration and PassSeds the time already spent; for
                    // example total 600 and left 150 give PassSeds 450.
                    mBarInfo.Seconds = mTimeData.total_time;
                    mBarInfo.PassSeds = mTimeData.total_time - mTimeData.left_time;
                    // Any non-zero ishelped value counts as help already applied.
                    mBarInfo.isHelpApplyed = (mTimeData.ishelped != 0);
                    // When reserve holds JSON, its config_num field becomes the bar count; for
                    // example a reserve of {"config_num":20} gives BarCount 20.
                    if (!string.IsNullOrEmpty(mTimeData.reserve))
                    {
                        mBarInfo.BarCount = long.Parse(JsonMapper.ToObject(mTimeData.reserve)["config_num"].ToString());
                    }
                    DataMgr.Instance.AddCityTimeQueue(mBarInfo);
                }
            }
            // March info is fetched for the replied city first and then for every other cached
            // castle, each with its own request.
            this.Send_GetCityMarchInfo_Request(response.city_id, 0);
            for (int k = 0; k < DataMgr.Instance.CastlesInfo.Count; k++)
            {
                if (DataMgr.Instance.CastlesInfo[k].GUID != response.city_id)
                {
                    this.Send_GetCityMarchInfo_Request(DataMgr.Instance.CastlesInfo[k].GUID, 0);
                }
            }
        }
        // Last startup step: sends the login request, clears isLoginMsg so later replies only
        // refresh state, and initialises user data. It runs even when the city was not cached.
        if (this.isLoginMsg)
        {
            NetMgr.Instance.UINetMsgLogin.Login_Request();
            this.isLoginMsg = false;
            DataMgr.Instance.InitUserDataInfo();
            Log.W("Get_TimeQueue_Response！！！！！lodingState.DataLoadDone！！！isLoginMsg = false", new object[0]);
        }
    }

    /// <summary>
    /// Also called for every castle at the end of the time-queue load; the reply's type field
    /// decides whether marches become timers or self-related march records.
    /// </summary>
    public void Send_GetCityMarchInfo_Request(uint cityId, int type)
    {
        byte[] b = null;
        c2s_March_Info_Request msg = new c2s_March_Info_Request();
        msg.castle_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_March_Info_Request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2717, b, new NetCall(Receive_marchInfo_notify));
    }

    /// <summary>
    /// Type 0 adds one march bar per entry to the castle's time queue. Type 1 replaces DataMgr's
    /// self-related march list as a whole, so the list is cleared even when the reply is empty.
    /// Other types are ignored.
    /// </summary>
    public void Receive_marchInfo_notify(byte[] msg)
    {
        s2c_March_Info_Response response = Serialize.Gamelogic_Deserialize<s2c_March_Info_Response>(msg);
        if (response.type == 0u)
        {
            for (int i = 0; i < response.marching_info.Count; i++)
            {
                MarchInfo marinfo_temp = response.marching_info[i];
                marchinfo march_bi = new marchinfo(marinfo_temp);
                BarInfo bi = new BarInfo(marinfo_temp.march_id, response.castle_id, march_bi);
                DataMgr.Instance.AddCityTimeQueue(bi);
            }
        }
        else if (response.type == 1u)
        {
            DataMgr.Instance.SelfRelatedMarchInfo.Clear();
            for (int j = 0; j < response.marching_info.Count; j++)
            {
                MarchInfo marinfo_temp = response.marching_info[j];
                marchinfo march_bi = new marchinfo(marinfo_temp);
                DataMgr.Instance.SetSelfRelatedMInfo(march_bi);
            }
        }
    }

    /// <summary>
    /// Looks up the march bar to get its target grid; without the bar nothing is sent. The city and
    /// march ids are parked in Dic_Temp_Data under that grid so the reply, which carries only
    /// coordinates, can be matched back to the march.
    /// </summary>
    public void Send_Resource_DetailInfo_Request(uint cityId, ulong marchId)
    {
        byte[] b = null;
        c2s_mappoint_detail_request msg = new c2s_mappoint_detail_request();
        BarInfo bi = DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.March, marchId);
        if (bi != null)
        {
            msg.target_grid_x = bi.MarchBarInfo.TargetX;
            msg.target_grid_y = bi.MarchBarInfo.TargetY;
            Vctor2 mVec = new Vctor2(msg.target_grid_x, msg.target_grid_y);
            Msg_Temp_Vc2 temp_data = new Msg_Temp_Vc2(cityId, marchId);
            // A second march to the same grid overwrites the first pending lookup, so only the
            // later march receives the detail.
            if (this.Dic_Temp_Data.ContainsKey(mVec))
            {
                this.Dic_Temp_Data[mVec] = temp_data;
            }
            else
            {
                this.Dic_Temp_Data.Add(mVec, temp_data);
            }
            b = Serialize.GetProtocolBuffer<c2s_mappoint_detail_request>(msg);
            NetMgr.Instance.SendMessageToGameSvr(2721, b, new NetCall(this.Resource_DetailInfo_Response));
        }
    }

    /// <summary>
    /// Matches the reply to its march by target grid and removes the pending entry before checking
    /// the bar, so a reply whose march bar is gone is consumed and dropped.
    /// </summary>
    public void Resource_DetailInfo_Response(byte[] msg)
    {
        s2c_mappoint_detail_response response = Serialize.Gamelogic_Deserialize<s2c_mappoint_detail_response>(msg);
        Vctor2 mVec = new Vctor2(response.target_grid_x, response.target_grid_y);
        if (this.Dic_Temp_Data.ContainsKey(mVec))
        {
            BarInfo bi = DataMgr.Instance.GetCityTimeBarInfo(this.Dic_Temp_Data[mVec].tempCityID, TimeQueueType.March, this.Dic_Temp_Data[mVec].tempMarchID);
            this.Dic_Temp_Data.Remove(mVec);
            if (bi != null && bi.MarchBarInfo != null && response.resDetail != null)
            {
                // ptype 6 fills resource totals, remaining amount and type; ptype 9 fills relic
                // id, level and carry; any other ptype leaves the march unchanged.
                if (response.ptype != 6)
                {
                    if (response.ptype == 9)
                    {
                        bi.MarchBarInfo.relic_type = response.resDetail.relicDetail.base_info.relic_id;
                        bi.MarchBarInfo.relic_level = response.resDetail.relicDetail.base_info.relic_level;
                        bi.MarchBarInfo.pre_guy_carry = (int)response.resDetail.relicDetail.base_info.cur_carry;
                    }
                }
                else
                {
                    bi.MarchBarInfo.Res_TotalNum = (int)response.resDetail.resDetail.totoal;
                    bi.MarchBarInfo.Res_LeftNum = (int)response.resDetail.resDetail.baesInfo.rescount;
                    bi.MarchBarInfo.Res_Type = (Res_Type)response.resDetail.resDetail.baesInfo.Rtype;
                    // A resource type of 0 is replaced by food and logged as an error.
                    if (response.resDetail.resDetail.baesInfo.Rtype == 0)
                    {
                        bi.MarchBarInfo.Res_Type = Res_Type.food;
                        Log.E("获取到的采集资源的类型为0", new object[0]);
                    }
                }
            }
        }
        else
        {
            // Reached when no pending lookup matches the coordinates, for example when a second
            // reply arrives for a grid already handled.
            Log.E("服务器返回的目标地点X：{0} Y：{1} 不存在", new object[]
			{
				response.target_grid_x,
				response.target_grid_y
			});
        }
    }

    /// <summary>
    /// Opens UI_Popup while waiting; the callback closes it before reading the error code, so it
    /// closes on failure too.
    /// </summary>
    public void Building_Create_Levelup_Request(uint cityId, int buildId, int landId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_create_levelup_building_request msg = new c2s_create_levelup_building_request();
        msg.city_id = cityId;
        msg.building_id = buildId;
        msg.pos_index = (uint)landId;
        b = Serialize.GetProtocolBuffer<c2s_create_levelup_building_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2609, b, new NetCall(Building_CreateLevelup_Callback));
    }

    private void Building_CreateLevelup_Callback(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_create_levelup_building_response response = Serialize.Gamelogic_Deserialize<s2c_create_levelup_building_response>(msg);
        if (response.error_code == 0)
        {
            city_build_info mBuildMsg = response.build_info;
            // Reuses the cached building at the tile when present and otherwise creates and
            // registers one, so building a new structure and levelling one up share this path.
            CityBuildInfo mInfo = DataMgr.Instance.GetCityBuildInfo(response.city_id, (int)((uint)mBuildMsg.tile_id));
            if (mInfo == null)
            {
                mInfo = new CityBuildInfo((int)mBuildMsg.build_id, (int)((uint)mBuildMsg.tile_id), (buildState)mBuildMsg.build_state);
                DataMgr.Instance.SetCityBuilding(response.city_id, mInfo);
            }
            else
            {
                mInfo.UpdateInfo((int)mBuildMsg.build_id, (buildState)mBuildMsg.build_state);
            }
            CitySceneMgr.Instance.AddBuildCreatingEffect((int)mBuildMsg.tile_id);
            // Starts the build timer from the reply; for example total_time 300 and left_time 300
            // give PassSeds 0.
            BarInfo mBar = new BarInfo(TimeQueueType.Building, (ulong)mBuildMsg.build_id, response.city_id, mInfo);
            mBar.Seconds = (int)mBuildMsg.total_time;
            mBar.PassSeds = (int)(mBuildMsg.total_time - mBuildMsg.left_time);
            DataMgr.Instance.AddCityTimeQueue(mBar);
            // The SDK event is sent only when the SDK instance exists.
            if (FenvebexSDK.Instance)
            {
                FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityBuildingUpgrade, new string[]
				{
					response.build_info.build_id.ToString(),
					response.build_info.tile_id.ToString()
				}, string.Empty);
            }
            // The Resp and Trigger completion events carry the same pair of 2610 and the building
            // id, so listeners waiting on either kind see this build.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
			{
				2610,
				(int)response.build_info.build_id
			});
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, new int[]
			{
				2610,
				(int)response.build_info.build_id
			});
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Opens UI_Popup while waiting; Build_Destroy_Callback closes it.
    /// </summary>
    public void Building_Destroy_Request(uint cityId, int landId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_destroy_building_request msg = new c2s_destroy_building_request();
        msg.city_id = cityId;
        msg.pos_index = landId;
        b = Serialize.GetProtocolBuffer<c2s_destroy_building_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2611, b, new NetCall(Build_Destroy_Callback));
    }

    private void Build_Destroy_Callback(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_destroy_building_response response = Serialize.Gamelogic_Deserialize<s2c_destroy_building_response>(msg);
        if (response.error_code == 0)
        {
            city_build_info mBuildMsg = response.build_info;
            CityBuildInfo mInfo = DataMgr.Instance.GetCityBuildInfo(response.city_id, (int)((uint)mBuildMsg.tile_id));
            // The demolition timer starts only if the building is cached; the SDK event below is
            // sent either way.
            if (mInfo != null)
            {
                mInfo.State = (buildState)mBuildMsg.build_state;
                CitySceneMgr.Instance.AddBuildCreatingEffect(mInfo.LandID);
                BarInfo mBar = new BarInfo(TimeQueueType.Delete_Build, (ulong)mInfo.BuildID, response.city_id, mInfo);
                mBar.Seconds = (int)mBuildMsg.total_time;
                mBar.PassSeds = (int)(mBuildMsg.total_time - mBuildMsg.left_time);
                DataMgr.Instance.AddCityTimeQueue(mBar);
            }
            if (FenvebexSDK.Instance)
            {
                FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityBuildingDestroy, new string[]
				{
					mBuildMsg.tile_id.ToString()
				}, string.Empty);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Finishes the timer the server reports as expired. The bar is identified by
    /// building_config_id, except for unlock-land, where bars are keyed by tile position.
    /// </summary>
    public void ReceiveInternal_timeout_notify(byte[] msg)
    {
        s2c_internal_operate_timeout_notify response = Serialize.Gamelogic_Deserialize<s2c_internal_operate_timeout_notify>(msg);
        TimeQueueType tType = NetUsefulTool.ConvertProtoOperateType(response.building_operate_type);
        ulong objId = (ulong)response.building_config_id;
        if (tType == TimeQueueType.UnlockLand)
        {
            objId = (ulong)response.pos_index;
        }
        DataMgr.Instance.FinishCityTimeQueue(response.city_id, tType, objId, response.pos_index);
    }

    /// <summary>
    /// Returns without sending if an unlock or immediate-finish request is already waiting;
    /// isUnlock is reset in either reply.
    /// </summary>
    public void Send_UnlockLand_Request(uint cityId, int landId)
    {
        if (this.isUnlock)
        {
            return;
        }
        this.isUnlock = true;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        c2s_unlock_tile_request msg = new c2s_unlock_tile_request();
        msg.city_id = cityId;
        msg.pos_index = landId;
        byte[] b = null;
        b = Serialize.GetProtocolBuffer<c2s_unlock_tile_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2613, b, new NetCall(this.UnlockLand_Response));
    }

    /// <summary>
    /// Closes both the popup and the unlock dialog first, updates the land state and starts its
    /// timer on success, and clears isUnlock at the end in every case, including on error.
    /// </summary>
    private void UnlockLand_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.Close(EUIPage.UI_UnlockLand);
        s2c_unlock_tile_response response = Serialize.Gamelogic_Deserialize<s2c_unlock_tile_response>(msg);
        if (response.error_code == 0)
        {
            CityLandInfo mInfo = DataMgr.Instance.GetCityLandInfo(response.city_id, (int)response.tile_info.tile_id);
            if (mInfo != null)
            {
                mInfo.LandID = (int)response.tile_info.tile_id;
                mInfo.State = (landState)response.tile_info.tile_state;
                UIMgr.Instance.SetLocklandTag(mInfo);
                // Bar keyed by land id, the same key RemoveTimeQueue uses in
                // UnlockReward_Response.
                BarInfo mBar = new BarInfo((ulong)((long)mInfo.LandID), response.city_id, mInfo);
                mBar.Seconds = (int)response.tile_info.total_time;
                mBar.PassSeds = (int)(response.tile_info.total_time - response.tile_info.left_time);
                DataMgr.Instance.AddCityTimeQueue(mBar);
                if (FenvebexSDK.Instance)
                {
                    FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityTileClar, new string[]
					{
						mInfo.LandID.ToString()
					}, string.Empty);
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
        this.isUnlock = false;
    }

    /// <summary>
    /// Claims the reward for an unlocked tile; the reply marks the land normal.
    /// </summary>
    public void Send_UnlockReward_Request(uint cityId, int landId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        c2s_unlock_reward_request msg = new c2s_unlock_reward_request();
        msg.city_id = cityId;
        msg.pos_index = landId;
        byte[] b = null;
        b = Serialize.GetProtocolBuffer<c2s_unlock_reward_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2617, b, new NetCall(UnlockReward_Response));
    }

    /// <summary>
    /// Marks the land normal for any city, but UI updates, timer removal, the completion event and
    /// reward effects happen only for the current castle.
    /// </summary>
    private void UnlockReward_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_unlock_reward_response response = Serialize.Gamelogic_Deserialize<s2c_unlock_reward_response>(msg);
        if (response.error_code == 0)
        {
            CityLandInfo land = DataMgr.Instance.GetCityLandInfo(response.city_id, response.pos_index);
            land.State = landState.normal;
            if (response.city_id == DataMgr.CCastleGuid)
            {
                UIMgr.Instance.SetLocklandTag(land);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
                DataMgr.Instance.RemoveTimeQueue(response.city_id, TimeQueueType.UnlockLand, (ulong)((long)land.LandID));
                Log.G("UnlockReward_Response EventSysteam.Raise_WaitEventComplete_Handle(land.LandID,BuildCompleteType.LandGet)", new object[0]);
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
				{
					2618,
					land.LandID
				});
                // If the land object is not in the scene, the method ends here without reward
                // effects; the state changes above stay applied.
                GameObject landObj = CitySceneMgr.Instance.GetCityLandObj(land.LandID);
                if (landObj == null)
                {
                    return;
                }
                // Two effects are placed on the land, kind 1 with peopleNum and kind 2 with
                // powerNum, and are dispatched together under one event code.
                List<UIFxInfo> fxlist = new List<UIFxInfo>();
                UIFxInfo fxInfo = new UIFxInfo(landObj, 1, (int)response.peopleNum);
                fxlist.Add(fxInfo);
                fxInfo = new UIFxInfo(landObj, 2, (int)response.powerNum);
                fxlist.Add(fxInfo);
                EventMgr.Instance.DispatchEvent<List<UIFxInfo>>(new CoreEvent<List<UIFxInfo>>(240, fxlist));
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Asks for the current gold and time cost to finish an operation; TimeQueueType is converted
    /// to the protocol's operate type.
    /// </summary>
    public void Send_GetactualNeed_Request(uint cityId, TimeQueueType type, int objId, int param2)
    {
        c2s_get_actualNeed_timegold_request msg = new c2s_get_actualNeed_timegold_request();
        msg.city_id = cityId;
        msg.op_type = NetUsefulTool.ConvertTimeQueueType(type);
        msg.op_id = objId;
        msg.param2 = param2;
        byte[] b = null;
        b = Serialize.GetProtocolBuffer<c2s_get_actualNeed_timegold_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2619, b, new NetCall(Get_ActualNeed_Response));
    }

    /// <summary>
    /// Only replies for the current castle are shown. Building and research costs go to the
    /// immediate-build event and unlock-land costs to the immediate-unlock event; other types are
    /// dropped.
    /// </summary>
    private void Get_ActualNeed_Response(byte[] msg)
    {
        s2c_get_actualNeed_timegold_response response = Serialize.Gamelogic_Deserialize<s2c_get_actualNeed_timegold_response>(msg);
        if (response.error_id == 0)
        {
            if (response.city_id == DataMgr.CCastleGuid)
            {
                TimeQueueType mType = NetUsefulTool.ConvertProtoOperateType(response.op_type);
                ImmediateData mData = new ImmediateData((int)response.actual_gold, (int)response.actual_time);
                if (mType == TimeQueueType.Building || mType == TimeQueueType.Develop)
                {
                    EventMgr.Instance.DispatchEvent<ImmediateData>(new CoreEvent<ImmediateData>(ECoreEventType.EID_ImmediateBuild, mData));
                }
                else if (mType == TimeQueueType.UnlockLand)
                {
                    EventMgr.Instance.DispatchEvent<ImmediateData>(new CoreEvent<ImmediateData>(ECoreEventType.EID_ImmediateUnlock, mData));
                }
            }
            else
            {
                Log.W("不在当前城池 CityID:{0}", new object[]
				{
					response.city_id
				});
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id, new string[0]);
        }
    }

    /// <summary>
    /// Shares isUnlock with Send_UnlockLand_Request, so this returns without sending while either
    /// request is waiting.
    /// </summary>
    public void Send_Immediately_Finish_Request(uint cityId, TimeQueueType type, int objId, int param2)
    {
        if (this.isUnlock)
        {
            return;
        }
        this.isUnlock = true;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        c2s_use_timegold_request msg = new c2s_use_timegold_request();
        msg.city_id = cityId;
        msg.op_type = NetUsefulTool.ConvertTimeQueueType(type);
        msg.op_id = objId;
        msg.param2 = param2;
        byte[] b = null;
        b = Serialize.GetProtocolBuffer<c2s_use_timegold_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2621, b, new NetCall(Immediately_Finish_Response));
    }

    /// <summary>
    /// Finishes the timer at once and shows a notice keyed by level. Only Building, Develop and
    /// UnlockLand have branches; other types still reset isUnlock but change nothing else.
    /// </summary>
    private void Immediately_Finish_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_use_timegold_response response = Serialize.Gamelogic_Deserialize<s2c_use_timegold_response>(msg);
        if (response.error_id == 0)
        {
            TimeQueueType mType = NetUsefulTool.ConvertProtoOperateType(response.op_type);
            // Default notice key. Buildings above level 1 switch to key 7, and research uses 56
            // above level 1 and 6 otherwise; for example a level 3 building formats key 7 with its
            // name and 3.
            string str = "1";
            TimeQueueType t = mType;
            switch (t)
            {
                case TimeQueueType.Building:
                {
                    UIMgr.Instance.Close(EUIPage.UI_BuildingPop);
                    UIMgr.Instance.Close(EUIPage.UI_BuildingList);
                    DataMgr.Instance.ImmediatelyFinishTimequeue_Building(response.city_id, response.op_id, response.param2);
                    int mBuildId = response.op_id;
                    // Name and level come from the city_building config row of op_id, so op_id
                    // must be a building config id here.
                    string mBuildName = I18N.T(ConfigMgr.Instance.getValue(mBuildId, "key_name", "city_building"));
                    int mLv = int.Parse(ConfigMgr.Instance.getValue(mBuildId, "level", "city_building"));
                    if (mLv > 1)
                    {
                        str = "7";
                    }
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T(str), mBuildName, mLv), NotifyPicture.Tips_Icon_Build_001);
                    // The Resp event carries 0 in place of a message id, while the Trigger event
                    // below carries 2622.
                    EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
					{
						0,
						response.op_id
					});
                    EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, new int[]
					{
						2622,
						mBuildId
					});
                    if (FenvebexSDK.Instance)
                    {
                        FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityBuildingUpgrade2, new string[]
						{
							response.op_id.ToString(),
							response.param2.ToString()
						}, string.Empty);
                    }
                    break;
                }
                case TimeQueueType.Develop:
                {
                    UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
                    UIMgr.Instance.Close(EUIPage.UI_Empty);
                    int techId = response.op_id;
                    string techName = I18N.T(ConfigMgr.Instance.getValue(techId, "key_1", "Research"));
                    int lv = int.Parse(ConfigMgr.Instance.getValue(techId, "level", "Research"));
                    if (lv > 1)
                    {
                        str = "56";
                    }
                    else
                    {
                        str = "6";
                    }
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T(str), techName, lv), NotifyPicture.Tips_Icon_Tech_001);
                    EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
					{
						0,
						response.op_id
					});
                    // Research is finished in DataMgr after the notice and completion event,
                    // whereas the building branch finishes first.
                    DataMgr.Instance.ImmediatelyFinishTimequeue_Develop(response.city_id, response.op_id);
                    break;
                }
                case TimeQueueType.UnlockLand:
                {
                    UIMgr.Instance.Close(EUIPage.UI_UnlockLand);
                    // param2 is the land position in this branch.
                    DataMgr.Instance.ImmediatelyFinishTimequeue_UnlockLand(response.city_id, response.param2);
                    if (FenvebexSDK.Instance)
                    {
                        FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.CityTileClar, new string[]
						{
							response.param2.ToString()
						}, string.Empty);
                    }
                    break;
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id, new string[0]);
        }
        this.isUnlock = false;
    }

    /// <summary>
    /// Opens UI_Popup while waiting; Castle_upgrage_Callback closes it.
    /// </summary>
    public void Send_Castle_upgrage_request(uint cityId, RaceType race)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_castle_upgrage_request msg = new c2s_castle_upgrage_request();
        msg.city_id = cityId;
        msg.race = (int)race;
        b = Serialize.GetProtocolBuffer<c2s_castle_upgrage_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2625, b, new NetCall(Castle_upgrage_Callback));
    }

    private void Castle_upgrage_Callback(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_castle_upgrage_response response = Serialize.Gamelogic_Deserialize<s2c_castle_upgrage_response>(msg);
        if (response.error_id == 0)
        {
            // The race update and its notice happen only when the city reaches level 5 and
            // GetCastleCount(0) returns 1; the level-up notice and reward view run for every
            // success.
            if (response.city_level == 5 && DataMgr.Instance.GetCastleCount(0) == 1)
            {
                DataMgr.Instance.UpdateCityRace(response.city_id, (RaceType)response.city_race);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 2));
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_19"), ((RaceType)response.city_race).ToString()), NotifyPicture.Null);
            }
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_35"), response.city_level), NotifyPicture.Null);
            UIMgr.Instance.RewardViewMgr.CityLevelUpView(response.city_level);
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
			{
				2626,
				response.city_level
			});
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id, new string[0]);
        }
    }

    /// <summary>
    /// tType selects troops, traps or recovery data; the reply's oper_type echoes it back.
    /// </summary>
    public void Send_ArmyInfo_Request(uint cityId, TimeQueueType tType)
    {
        byte[] b = null;
        c2s_get_army_trap_data_request msg = new c2s_get_army_trap_data_request();
        msg.city_id = cityId;
        msg.oper_type = (internal_operate_type)NetUsefulTool.ConvertTimeQueueType(tType);
        b = Serialize.GetProtocolBuffer<c2s_get_army_trap_data_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2627, b, new NetCall(ArmyInfo_Response));
    }

    /// <summary>
    /// Copies each army entry into UserTroopInfo while summing hurt counts for the building effect.
    /// DataMgr is updated before the events so listeners read the new troops.
    /// </summary>
    public void ArmyInfo_Response(byte[] msg)
    {
        s2c_get_army_trap_data_response response = Serialize.Gamelogic_Deserialize<s2c_get_army_trap_data_response>(msg);
        List<UserTroopInfo> mInfo = new List<UserTroopInfo>();
        // For example hurt counts 5 and 0 give sum 5, which turns the hospital or wall effect on;
        // a sum of 0 turns it off.
        int sum = 0;
        for (int j = 0; j < response.army_list.Count; j++)
        {
            UserTroopInfo temp = new UserTroopInfo();
            temp.ID = response.army_list[j].config_id;
            temp.AllNum = response.army_list[j].all_count;
            temp.NormNum = response.army_list[j].normal_count;
            temp.HurtNum = response.army_list[j].hurt_count;
            mInfo.Add(temp);
            sum += temp.HurtNum;
        }
        this.Show_Build_Effect(response.reserve, sum);
        TimeQueueType mType = NetUsefulTool.ConvertProtoOperateType((int)response.oper_type);
        DataMgr.Instance.UpdateCityTroop(response.city_id, mInfo, mType);
        AddSpeedData mData = new AddSpeedData(response.expend_speed, response.time_speed);
        // Train and trap replies feed the training panel and march preparation; recovery replies
        // feed the treat panel.
        if (mType == TimeQueueType.Troop || mType == TimeQueueType.Trap)
        {
            EventMgr.Instance.DispatchEvent<AddSpeedData>(new CoreEvent<AddSpeedData>(ECoreEventType.EID_GetTrainingData, mData));
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_GetmarchPrepareInfo, true));
        }
        else if (mType == TimeQueueType.Recover_Troop || mType == TimeQueueType.Recover_Trap)
        {
            EventMgr.Instance.DispatchEvent<AddSpeedData>(new CoreEvent<AddSpeedData>(ECoreEventType.EID_SetTreatArmyPan, mData));
        }
        // The reserve-service cache is updated after the panel events.
        this.RechangeArmyData((int)response.city_id, response.oper_type, response.army_list);
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
		{
			2628
		});
    }

    /// <summary>
    /// Replaces the city's cached record in reserveServiceMgr with a new one that takes the updated
    /// list for the operation's side and copies the other side from the old record, if there is
    /// one. Operations other than army or kit creation build no record and only log.
    /// </summary>
    private void RechangeArmyData(int cityID, internal_operate_type currentType, List<army_num_info> armyOrTrapGroup)
    {
        this.m_Info = null;
        if (reserveServiceMgr.Instance.AllCity_army_InfoByCityID.ContainsKey(cityID))
        {
            AllCity_army_Info mData = reserveServiceMgr.Instance.AllCity_army_InfoByCityID[cityID];
            if (currentType == internal_operate_type.internal_operate_type_create_army)
            {
                this.m_Info = new AllCity_army_Info();
                this.m_Info.city_id = cityID;
                this.m_Info.army_InfoGroup.AddRange(armyOrTrapGroup);
                this.m_Info.trap_InfoGroup.AddRange(mData.trap_InfoGroup);
                int num = 0;
                foreach (army_num_info current in armyOrTrapGroup)
                {
                    num += current.normal_count;
                }
                // The in-city total is reset to a single entry for this city; for example normal
                // counts 100 and 50 store 150.
                reserveServiceMgr.Instance.AllCity_army_InCity.Clear();
                reserveServiceMgr.Instance.AllCity_army_InCity.Add(cityID, num);
            }
            else if (currentType == internal_operate_type.internal_operate_type_create_kit)
            {
                this.m_Info = new AllCity_army_Info();
                this.m_Info.city_id = cityID;
                this.m_Info.trap_InfoGroup.AddRange(armyOrTrapGroup);
                this.m_Info.army_InfoGroup.AddRange(mData.army_InfoGroup);
            }
            else
            {
                Log.W("currentType=" + currentType, new object[0]);
            }
        }
        else if (currentType == internal_operate_type.internal_operate_type_create_army)
        {
            this.m_Info = new AllCity_army_Info();
            this.m_Info.city_id = cityID;
            this.m_Info.army_InfoGroup.AddRange(armyOrTrapGroup);
        }
        else if (currentType == internal_operate_type.internal_operate_type_create_kit)
        {
            this.m_Info = new AllCity_army_Info();
            this.m_Info.city_id = cityID;
            this.m_Info.trap_InfoGroup.AddRange(armyOrTrapGroup);
        }
        else
        {
            UnityEngine.Debug.LogError("currentType=" + currentType);
        }
        if (this.m_Info != null)
        {
            if (reserveServiceMgr.Instance.AllCity_army_InfoByCityID.ContainsKey(cityID))
            {
                reserveServiceMgr.Instance.AllCity_army_InfoByCityID[cityID] = this.m_Info;
            }
            else
            {
                reserveServiceMgr.Instance.AllCity_army_InfoByCityID.Add(cityID, this.m_Info);
            }
        }
        // p_DontUptateMatrix suppresses exactly one ArmyInfo_Response event and is cleared when
        // used.
        if (armygather.Instance.p_DontUptateMatrix)
        {
            armygather.Instance.p_DontUptateMatrix = false;
        }
        else
        {
            EventSysteam.RaiseArmyInfo_Response(currentType);
        }
    }

    /// <summary>
    /// army_type 0 toggles the hospital plus effect and any other army_type toggles the wall
    /// effect; _Num above 0 shows the effect and 0 or less hides it. A reserve without army_type
    /// does nothing, and an empty one logs an error.
    /// </summary>
    private void Show_Build_Effect(string _Jeson, int _Num)
    {
        if (_Jeson != string.Empty)
        {
            JsonData ReceiveJeson = JsonMapper.ToObject(_Jeson);
            if (ReceiveJeson.ContainsKey("army_type"))
            {
                if (ReceiveJeson["army_type"].ToString() == "0")
                {
                    if (_Num > 0)
                    {
                        CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_hospital, "mainCity_plus", true);
                    }
                    else
                    {
                        CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_hospital, "mainCity_plus", false);
                    }
                }
                else if (_Num > 0)
                {
                    UIMgr.Instance.Add_Build_FX(30, "Wall_Fx", TimeQueueType.None);
                }
                else
                {
                    UIMgr.Instance.Remove_Build_FX(30, "Wall_Fx");
                }
            }
        }
        else
        {
            Log.E("服务器发送过来的Jeson字段为空", new object[0]);
        }
    }

    /// <summary>
    /// Drops the call while a previous train or trap request is waiting; the flag is cleared in
    /// Creat_TrainTrap_Response.
    /// </summary>
    public void Send_TrainOrTrap_Request(uint cityId, int objId, int objCount, int posIndex, int opId)
    {
        if (!this.isSend_TrainOrTrap_Request)
        {
            this.isSend_TrainOrTrap_Request = true;
        }
        else
        {
            return;
        }
        Log.W("Send_TrainOrTrap_Request() MSG_ID_create_fire_army_trap_request", new object[0]);
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_create_fire_army_trap_request msg = new c2s_create_fire_army_trap_request();
        msg.city_id = cityId;
        msg.config_id = objId;
        msg.count = objCount;
        msg.pos_index = posIndex;
        // creat_time is always sent as 0.
        msg.creat_time = 0;
        msg.op_id = opId;
        b = Serialize.GetProtocolBuffer<c2s_create_fire_army_trap_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2629, b, new NetCall(Creat_TrainTrap_Response));
    }

    /// <summary>
    /// Clears the guard and closes the popup before parsing, so the UI unlocks even on an error
    /// reply. op_id 0 starts a training or trap bar; any other op_id is handed to the fire-army
    /// event.
    /// </summary>
    private void Creat_TrainTrap_Response(byte[] msg)
    {
        if (this.isSend_TrainOrTrap_Request)
        {
            this.isSend_TrainOrTrap_Request = false;
        }
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_UITrain_Fire, true));
        s2c_create_fire_army_trap_response response = Serialize.Gamelogic_Deserialize<s2c_create_fire_army_trap_response>(msg);
        if (response.error_code == 0)
        {
            if (response.op_id == 0)
            {
                string divMsg = ConfigMgr.Instance.getValue(response.config_id, "type", "fight_arms");
                // The first character of the fight_arms type decides the queue; for example a type
                // of 51 gives Trap and 21 gives Troop.
                TimeQueueType mType = (divMsg.Substring(0, 1) != "5") ? TimeQueueType.Troop : TimeQueueType.Trap;
                BarInfo mBar = new BarInfo(mType, (ulong)((long)response.config_id), response.city_id);
                mBar.Seconds = (int)response.cost_time;
                // Elapsed time starts at 0 because the bar is new; cost_time is the full duration.
                mBar.PassSeds = 0;
                mBar.BarCount = (long)response.count;
                DataMgr.Instance.AddCityTimeQueue(mBar);
                if (FenvebexSDK.Instance && mType == TimeQueueType.Troop)
                {
                    FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.TrainTroops, new string[]
					{
						response.config_id.ToString(),
						response.count.ToString()
					}, string.Empty);
                }
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
				{
					2630,
					response.config_id
				});
            }
            else
            {
                string mName = I18N.T(ConfigMgr.Instance.getValue(response.config_id, "key_name", "fight_arms"));
                EventSysteam.RaiseOnFireArmy(response);
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_36"), NotifyPicture.Null);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Sends the caller's attribute ids followed by five fixed ids; duplicates are not removed, so
    /// an id the caller already passed appears twice.
    /// </summary>
    public void Send_Update_Attribute_Request(uint cityId, ulong userId, List<int> att)
    {
        byte[] b = null;
        c2s_attr_request msg = new c2s_attr_request();
        msg.city_id = cityId;
        msg.user_id = userId;
        for (int j = 0; j < att.Count; j++)
        {
            msg.Attr.Add(att[j]);
        }
        msg.Attr.Add(140);
        msg.Attr.Add(141);
        msg.Attr.Add(143);
        msg.Attr.Add(145);
        msg.Attr.Add(22);
        b = Serialize.GetProtocolBuffer<c2s_attr_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2623, b, new NetCall(Update_Attribute_Response));
    }

    /// <summary>
    /// Applies the attribute values through NetUsefulTool and then signals a hero experience update
    /// for the hero in the reply.
    /// </summary>
    public void Update_Attribute_Response(byte[] msg)
    {
        s2c_attr_response_ntf response = Serialize.Gamelogic_Deserialize<s2c_attr_response_ntf>(msg);
        NetUsefulTool.HandleAttiMsg(response.user_id, response.city_id, response.hero_id, response.attr);
        EventSysteam.Raise_UpdateHeroEXP(response.hero_id);
    }

    /// <summary>
    /// Handles events for one of the player's marches. Except for events 4 and 8, which only change
    /// the remaining time, the existing bar is finished first if it has a bar object. Events 0, 1
    /// and 6 then add a fresh bar built from the reply, and event 3 removes the old bar unless it
    /// was already finished above.
    /// </summary>
    public void Self_Marching_TimeOut_Notify(byte[] msg)
    {
        s2c_marchinging_self_event_notify response = Serialize.Gamelogic_Deserialize<s2c_marchinging_self_event_notify>(msg);
        BarInfo bar_Data = DataMgr.Instance.GetCityTimeBarInfo(response.castle_id, TimeQueueType.March, response.marching_info.march_id);
        bool mFini = false;
        if (bar_Data != null)
        {
            if (response.march_event != 4 && response.march_event != 8 && bar_Data.BarObj != null)
            {
                bar_Data.BarObj.BarFinished();
                EventMgr.Instance.DispatchEvent<BarInfo>(new CoreEvent<BarInfo>(ECoreEventType.EID_SpeedUpBarFinished, bar_Data));
                mFini = true;
            }
        }
        BarInfo mBi = null;
        switch (response.march_event)
        {
            case 0:
                if (bar_Data != null)
                {
                    // The action notice for event 0 is shown only when a bar already existed.
                    UIMgr.Instance.AddMainUINotify(UIUsefulTool.Get_Army_ActionDis_By_Type((march_Type)response.marching_info.Mtype), NotifyPicture.Null);
                }
                mBi = new BarInfo(response.marching_info.march_id, response.castle_id, new marchinfo(response.marching_info));
                break;

            case 1:
            case 6:
                mBi = new BarInfo(response.marching_info.march_id, response.castle_id, new marchinfo(response.marching_info));
                break;

            case 3:
                if (!mFini && bar_Data != null)
                {
                    DataMgr.Instance.RemoveTimeQueue(bar_Data.CGuID, bar_Data.Type, bar_Data.BarID);
                }
                break;

            case 4:
            case 8:
                // Events 4 and 8 keep the bar and reset its remaining time to left_time.
                DataMgr.Instance.InternalChangeTimeEffect(response.castle_id, TimeQueueType.March, response.marching_info.march_id, (int)response.marching_info.left_time);
                break;
        }
        if (mBi != null)
        {
            DataMgr.Instance.AddCityTimeQueue(mBi);
        }
    }

    /// <summary>
    /// Updates recon data, stores the alarm for the castle and march, then refreshes the city alarm
    /// view, in that order.
    /// </summary>
    public void March_Alarm_Notify(byte[] msg)
    {
        s2c_March_Alarm_Notify response = Serialize.Gamelogic_Deserialize<s2c_March_Alarm_Notify>(msg);
        ReconMgr.Instance.Rechange_Pasiva_Info(response);
        DataMgr.Instance.Add_Alarm_Info(response.castle_id, response.march_id, response.march_info_list);
        CitySceneMgr.Instance.CityAlarmView();
    }

    /// <summary>
    /// type is cast straight to Repetition_Name_Type.
    /// </summary>
    public void Send_Check_RepeatName_Request(int type, string name)
    {
        byte[] b = null;
        c2s_repetition_name_request msg = new c2s_repetition_name_request();
        msg.name_type = (Repetition_Name_Type)type;
        msg.name = name;
        b = Serialize.GetProtocolBuffer<c2s_repetition_name_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2423, b, new NetCall(Check_RepeatName_Response));
    }

    /// <summary>
    /// Routes the repetition result to the league-name, league-tag or city-name check event; other
    /// name types are ignored.
    /// </summary>
    private void Check_RepeatName_Response(byte[] msg)
    {
        s2c_repetition_name_response response = Serialize.Gamelogic_Deserialize<s2c_repetition_name_response>(msg);
        switch (response.name_type)
        {
            case Repetition_Name_Type.Repetition_Name_League_Name:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CheckCreatLeaName, response.is_repetition));
                break;

            case Repetition_Name_Type.Repetition_Name_League_Tag:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CheckCreatLeaTag, response.is_repetition));
                break;

            case Repetition_Name_Type.Repetition_Name_City_Name:
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CheckCreatCityName, response.is_repetition));
                break;
        }
    }

    /// <summary>
    /// Builds the request type from google_proto.c2s_game_proto and opens UI_Popup until
    /// Creat_City_Response closes it.
    /// </summary>
    public void Send_Creat_City_Request(RaceType race, string name, int posX, int posY)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        google_proto.c2s_game_proto.c2s_create_castle_request msg = new google_proto.c2s_game_proto.c2s_create_castle_request();
        msg.race_config_id = (int)race;
        msg.castle_name = name;
        msg.target_grid_x = posX;
        msg.target_grid_y = posY;
        b = Serialize.GetProtocolBuffer<google_proto.c2s_game_proto.c2s_create_castle_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2635, b, new NetCall(Creat_City_Response));
    }

    /// <summary>
    /// On success the new castle is cached, the view switches to it without entering the city, and
    /// army and trap data for all cities is requested again.
    /// </summary>
    private void Creat_City_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_create_castle_response response = Serialize.Gamelogic_Deserialize<s2c_create_castle_response>(msg);
        if (response.error_code == 0)
        {
            UserCastleInfo castleInfo = NetUsefulTool.SetCastleInfoMsg(response.castle_info);
            DataMgr.Instance.UpdateCastleInfo(castleInfo);
            CitySceneMgr.Instance.SwitchCityView(castleInfo.GUID, false, 0f, false);
            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Saves isInCity and isReConnect for the reply, which passes them to SwitchCityView.
    /// </summary>
    public void Send_Switch_City_Request(uint cityId, bool isInCity = true, bool isReConnect = false)
    {
        this.m_isReconnect = isReConnect;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        this.changeInCity = isInCity;
        byte[] b = null;
        c2s_switch_castle_request msg = new c2s_switch_castle_request();
        msg.city_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_switch_castle_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2637, b, new NetCall(Switch_City_Response));
    }

    /// <summary>
    /// After caching the castle and switching the view, refreshes army listeners with operation
    /// type none, requests city attributes and resets the main menu offset.
    /// </summary>
    private void Switch_City_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_switch_castle_response response = Serialize.Gamelogic_Deserialize<s2c_switch_castle_response>(msg);
        if (response.error_code == 0)
        {
            UserCastleInfo castleInfo = NetUsefulTool.SetCastleInfoMsg(response.castle_info);
            DataMgr.Instance.UpdateCastleInfo(castleInfo);
            CitySceneMgr.Instance.SwitchCityView(castleInfo.GUID, this.changeInCity, 1f, this.m_isReconnect);
            EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_none);
            DataMgr.Instance.GetCityAttr();
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            // Shows only the army parent of the castle matching DataMgr.CCastleGuid as it stands
            // after SwitchCityView and hides every other; null entries are skipped.
            foreach (KeyValuePair<uint, Transform> current in armygather.Instance.AllCityParentGroup)
            {
                if (current.Value != null)
                {
                    if (current.Key == DataMgr.CCastleGuid)
                    {
                        current.Value.gameObject.SetActive(true);
                    }
                    else
                    {
                        current.Value.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Opens UI_Popup while waiting; Rebuild_City_Response closes it.
    /// </summary>
    public void Send_Rebuild_City_Request(uint cityId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_castle_rebuild_request msg = new c2s_castle_rebuild_request();
        msg.city_id = cityId;
        b = Serialize.GetProtocolBuffer<c2s_castle_rebuild_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2633, b, new NetCall(Rebuild_City_Response));
    }

    private void Rebuild_City_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_castle_rebuild_reponse response = Serialize.Gamelogic_Deserialize<s2c_castle_rebuild_reponse>(msg);
        if (response.error_code == 0)
        {
            UserCastleInfo castleInfo = NetUsefulTool.SetCastleInfoMsg(response.castle_info);
            DataMgr.Instance.UpdateCastleInfo(castleInfo);
            // Registers a show-effect marker at the castle's new grid before switching the view to
            // it.
            NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type.Add(new Vctor2(castleInfo.PosX, castleInfo.PosY), moveCastle_effect_Type.show_Effect);
            CitySceneMgr.Instance.SwitchCityView(castleInfo.GUID, false, 1f, false);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Opens UI_Popup while waiting; ChangeRace_Response closes it.
    /// </summary>
    public void Send_ChangeRace_Request(uint cityId, RaceType raceId)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_castle_change_race_request msg = new c2s_castle_change_race_request();
        msg.castle_id = cityId;
        msg.race_config_id = (int)raceId;
        b = Serialize.GetProtocolBuffer<c2s_castle_change_race_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2639, b, new NetCall(ChangeRace_Response));
    }

    /// <summary>
    /// The race change becomes a Change_Race bar keyed by the new race, with Seconds set to the
    /// remaining time and no elapsed time, then the castle is sent out again under event code
    /// 0x1be.
    /// </summary>
    private void ChangeRace_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_castle_change_race_response response = Serialize.Gamelogic_Deserialize<s2c_castle_change_race_response>(msg);
        if (response.error_code == 0)
        {
            BarInfo mBar = new BarInfo(TimeQueueType.Change_Race, (ulong)((long)response.race), response.castle_id);
            mBar.Seconds = (int)response.left_time;
            DataMgr.Instance.AddCityTimeQueue(mBar);
            EventMgr.Instance.DispatchEvent<UserCastleInfo>(new CoreEvent<UserCastleInfo>(0x1be, DataMgr.Instance.GetCastleInfoByGuid(response.castle_id)));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// _Page is stored for the reply: 0 rebuilds the buff data, 1 does nothing further, 2 checks
    /// for debuffs and 3 scans for buff 10100.
    /// </summary>
    public void Send_Get_BuffInfo_Request(uint cityId, int type = 0, int _Page = 0)
    {
        this._pageid = _Page;
        byte[] b = null;
        c2s_self_buff_info_request msg = new c2s_self_buff_info_request();
        msg.castle_id = cityId;
        msg.buff_type = type;
        b = Serialize.GetProtocolBuffer<c2s_self_buff_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2850, b, new NetCall(Get_BuffInfo_Response));
    }

    /// <summary>
    /// Reads the page saved by the last request, so overlapping requests with different pages are
    /// handled with the later page.
    /// </summary>
    public void Get_BuffInfo_Response(byte[] msg)
    {
        s2c_self_buff_info_response response = Serialize.Gamelogic_Deserialize<s2c_self_buff_info_response>(msg);
        if (response.error_code == 0)
        {
            if (this._pageid >= 1)
            {
                switch (this._pageid)
                {
                    case 1:
                        break;

                    case 2:
                        for (int k = 0; k < response.buff_info_list.Count; k++)
                        {
                            // Ids at or above 10000000 are looked up in the buff effect table
                            // under buff_id / 1000, for example 12345678 looks up 12345. A type of
                            // 2 there, or buff 10100, dispatches true and stops; if nothing
                            // matches, false is dispatched after the loop.
                            if (response.buff_info_list[k].buff_id >= 10000000u)
                            {
                                string mTypedel = FGetTableValue.Get_Buff_Effect_Str(response.buff_info_list[k].buff_id / 1000u, "type");
                                if (mTypedel == "2")
                                {
                                    EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OnSet_Magic_Debuff_Effect, true));
                                    return;
                                }
                            }
                            else if (response.buff_info_list[k].buff_id == 10100u)
                            {
                                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OnSet_Magic_Debuff_Effect, true));
                                return;
                            }
                        }
                        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OnSet_Magic_Debuff_Effect, false));
                        break;

                    case 3:
                        for (int l = 0; l < response.buff_info_list.Count; l++)
                        {
                            if (response.buff_info_list[l].buff_id == 10100u)
                            {
                                // Only logs; no event is sent on either outcome.
                                Log.E("当前有禁止迁城的法术！！！", new object[0]);
                                return;
                            }
                        }
                        break;
                }
            }
            else
            {
                // Page 0 clears both DataMgr's buff map and the castle's buff list before
                // refilling them, so buffs missing from the reply are dropped.
                DataMgr.Instance.Cur_City_Buffinfo.Clear();
                this.ClearCityBuffState(response.castle_id);
                List<buff_info> bufflist = response.buff_info_list;
                for (int i = 0; i < bufflist.Count; i++)
                {
                    Buffinfo buffinfo = new Buffinfo();
                    buffinfo.buff_id = bufflist[i].buff_id;
                    buffinfo.buff_from_id = bufflist[i].buff_from_id;
                    buffinfo.userName = bufflist[i].player_name;
                    buffinfo.left_time = bufflist[i].left_time;
                    buffinfo.total_time = bufflist[i].total_time;
                    buffinfo.Pos_K = bufflist[i].kingdom;
                    buffinfo.Pos_X = bufflist[i].buff_from_x;
                    buffinfo.Pos_Y = bufflist[i].buff_from_y;
                    // Time.time at receipt is stored with left_time.
                    buffinfo.gameRunTime = Time.time;
                    // When the magic_exp row has a tpye value, the buff is re-keyed to that id and
                    // its level read from lv; two server buffs that map to the same id overwrite
                    // each other in the map below.
                    string tstr = ConfigMgr.Instance.getValue(bufflist[i].buff_id, "tpye", "magic_exp");
                    if (!string.IsNullOrEmpty(tstr))
                    {
                        buffinfo.buff_level = int.Parse(ConfigMgr.Instance.getValue(bufflist[i].buff_id, "lv", "magic_exp"));
                        buffinfo.buff_id = uint.Parse(tstr);
                    }
                    buffinfo.buff_Type = int.Parse(ConfigMgr.Instance.getValue(buffinfo.buff_id, "type", "buff_effect"));
                    if (DataMgr.Instance.Cur_City_Buffinfo.ContainsKey(buffinfo.buff_id))
                    {
                        DataMgr.Instance.Cur_City_Buffinfo[buffinfo.buff_id] = buffinfo;
                    }
                    else
                    {
                        DataMgr.Instance.Cur_City_Buffinfo.Add(buffinfo.buff_id, buffinfo);
                    }
                    // The castle buff list receives the server's buff id, not the re-keyed one.
                    this.UpCityBuffState(response.castle_id, bufflist[i].buff_id);
                }
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_SetBuffList, response.buff_type));
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_SetPlayerPanItemBuff, response.buff_type));
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Only changes timers of the current castle; the bar is found by building_config_id.
    /// </summary>
    public void Internal_OperateTime_Change_Notify(byte[] msg)
    {
        s2c_internal_operate_time_change_notify response = Serialize.Gamelogic_Deserialize<s2c_internal_operate_time_change_notify>(msg);
        if (response.city_id == DataMgr.CCastleGuid)
        {
            TimeQueueType QueueType = NetUsefulTool.ConvertProtoOperateType(response.building_operate_type);
            Log.W("测试免CD无响应的问题==========TimeQueueType=(s2c_internal_operate_time_change_notify)" + QueueType, new object[0]);
            DataMgr.Instance.InternalChangeTimeEffect(response.city_id, QueueType, (ulong)((long)response.building_config_id), response.left_time);
        }
    }

    public void Send_Get_TechnologyInfo_Request(ulong UserId)
    {
        byte[] b = null;
        c2s_all_technologyinfo_request msg = new c2s_all_technologyinfo_request();
        msg.role_id = UserId;
        b = Serialize.GetProtocolBuffer<c2s_all_technologyinfo_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2900, b, new NetCall(Get_TechnologyInfo_Response));
    }

    /// <summary>
    /// Adds each technology to TechMgr and then tells the tech panel to refresh; errors show a
    /// dialog instead.
    /// </summary>
    private void Get_TechnologyInfo_Response(byte[] msg)
    {
        this.showPop = false;
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_all_technologyinfo_response response = Serialize.Gamelogic_Deserialize<s2c_all_technologyinfo_response>(msg);
        if (response.error_code == 0)
        {
            for (int j = 0; j < response.tech_list.Count; j++)
            {
                CityTechInfo mInfo = NetUsefulTool.SetTechMsgInfo(response.tech_list[j]);
                DataMgr.Instance.TechMgr.AddTechInfo(mInfo);
            }
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_SetTechPanel, 0));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    public void Send_Develop_Technology_Request(uint cityId, int techId, int posNum)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_develop_technology_request msg = new c2s_develop_technology_request();
        msg.city_id = cityId;
        msg.tech_position = (uint)posNum;
        msg.tech_id = (uint)techId;
        b = Serialize.GetProtocolBuffer<c2s_develop_technology_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2902, b, new NetCall(Develop_Technology_Response));
    }

    /// <summary>
    /// Closes the popup and the technology window before reading the error code, then registers the
    /// tech and starts its research bar.
    /// </summary>
    private void Develop_Technology_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.Close(EUIPage.UI_Technology);
        s2c_develop_technology_response response = Serialize.Gamelogic_Deserialize<s2c_develop_technology_response>(msg);
        if (response.error_code == 0)
        {
            CityTechInfo mInfo = NetUsefulTool.SetTechMsgInfo(response.tech_info);
            DataMgr.Instance.TechMgr.AddTechInfo(mInfo);
            BarInfo mBar = new BarInfo((uint)mInfo.ID, mInfo.ReseCity, mInfo);
            mBar.Seconds = response.tech_info.total_time;
            mBar.PassSeds = response.tech_info.total_time - response.tech_info.left_time;
            // The bar count is the level being researched; a tech at level 2 shows 3.
            mBar.BarCount = (long)(mInfo.Level + 1);
            DataMgr.Instance.AddCityTimeQueue(mBar);
            EventMgr.Instance.DispatchEvent<CityTechInfo>(new CoreEvent<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, mInfo));
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new int[]
			{
				2903,
				(int)response.tech_info.tech_id
			});
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Sends every troop's AllNum as the count to heal and remembers the total under posIndex.
    /// </summary>
    public void Send_Treat_Army_Resquest(uint cityId, int posIndex, List<UserTroopInfo> troops, TreatType treatType)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_treat_army_request msg = new c2s_treat_army_request();
        msg.city_id = cityId;
        msg.pos_index = posIndex;
        // Operate type 7 for trap treatment, 6 otherwise.
        msg.operate_type = ((treatType == TreatType.Trap) ? 7 : 6);
        int num = 0;
        for (int j = 0; j < troops.Count; j++)
        {
            HurtInfo mInfo = new HurtInfo();
            mInfo.army_id = troops[j].ID;
            mInfo.count = troops[j].AllNum;
            msg.hurt_list.Add(mInfo);
            num += mInfo.count;
        }
        // For example 30 and 20 units store 50; a later treat at the same position overwrites it.
        this.TreatSum[posIndex] = num;
        b = Serialize.GetProtocolBuffer<c2s_treat_army_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2642, b, new NetCall(Treat_Army_Response));
    }

    /// <summary>
    /// Reads TreatSum for the reply's pos_index, so the reply must carry the position used in the
    /// request.
    /// </summary>
    private void Treat_Army_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.Close(EUIPage.UI_TreatArmy);
        s2c_treat_army_response response = Serialize.Gamelogic_Deserialize<s2c_treat_army_response>(msg);
        if (response.error_code == 0)
        {
            TimeQueueType mType = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
            BarInfo mBar = new BarInfo(mType, 0uL, response.city_id);
            mBar.Seconds = (int)response.treat_time;
            mBar.PassSeds = 0;
            mBar.BarCount = (long)this.TreatSum[response.pos_index];
            DataMgr.Instance.AddCityTimeQueue(mBar);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Entries typed city go to attr_total and build to attr_single; any other type is left out.
    /// </summary>
    public void Send_City_Build_Attribute_Resquest(uint cityId, int buildId, List<DetailAttrMsg> alist)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_get_city_build_attribute_request msg = new c2s_get_city_build_attribute_request();
        msg.city_id = cityId;
        msg.build_id = (uint)buildId;
        for (int j = 0; j < alist.Count; j++)
        {
            if (alist[j].type == "city")
            {
                msg.attr_total.Add(alist[j].attNum);
            }
            else if (alist[j].type == "build")
            {
                msg.attr_single.Add(alist[j].attNum);
            }
        }
        b = Serialize.GetProtocolBuffer<c2s_get_city_build_attribute_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2650, b, new NetCall(City_Build_Attribute_Response));
    }

    /// <summary>
    /// Out-of-range single attributes are still added with no value, but out-of-range city
    /// attributes are skipped by continue. The list is dispatched only for the current castle.
    /// </summary>
    private void City_Build_Attribute_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_city_build_attribute_response response = Serialize.Gamelogic_Deserialize<s2c_get_city_build_attribute_response>(msg);
        if (response.error_code == 0)
        {
            List<DetailAttrMsg> mInfoList = new List<DetailAttrMsg>();
            for (int j = 0; j < response.attr_single.Count; j++)
            {
                DetailAttrMsg t = new DetailAttrMsg();
                t.type = "build";
                t.attNum = response.attr_single[j].fieldType;
                // fieldType 1 to 9 read the int32 value.
                if (response.attr_single[j].fieldType >= 1 && response.attr_single[j].fieldType <= 9)
                {
                    t.value = response.attr_single[j].int32value.ToString();
                }
                else
                {
                    Log.W("属性超出范围！  typeID:{0}", new object[]
					{
						response.attr_single[j].fieldType
					});
                }
                mInfoList.Add(t);
            }
            for (int k = 0; k < response.attr_total.Count; k++)
            {
                DetailAttrMsg mInfo = new DetailAttrMsg();
                mInfo.type = "city";
                mInfo.attNum = response.attr_total[k].fieldType;
                // 110 to 116 read the string value and 132 to 144 the int64 value.
                if (response.attr_total[k].fieldType >= 110 && response.attr_total[k].fieldType <= 116)
                {
                    mInfo.value = response.attr_total[k].stringvalue;
                }
                else if (response.attr_total[k].fieldType >= 132 && response.attr_total[k].fieldType <= 144)
                {
                    mInfo.value = response.attr_total[k].int64value.ToString();
                }
                else
                {
                    Log.E("属性超出范围！  typeID:{0}", new object[]
					{
						response.attr_total[k].fieldType
					});
                    continue;
                }
                mInfoList.Add(mInfo);
            }
            if (response.city_id == DataMgr.CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent<List<DetailAttrMsg>>(new CoreEvent<List<DetailAttrMsg>>(239, mInfoList));
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    public void Send_Change_Name_Request(Change_Name_Type optype, ulong userId, uint cityId, string name)
    {
        byte[] b = null;
        c2s_change_name_request msg = new c2s_change_name_request();
        msg.op_type = optype;
        msg.user_id = userId;
        msg.castle_id = cityId;
        msg.op_name = name;
        b = Serialize.GetProtocolBuffer<c2s_change_name_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2437, b, new NetCall(Change_Name_Response));
    }

    /// <summary>
    /// Success only logs; any follow-up to the new name is left to other code.
    /// </summary>
    private void Change_Name_Response(byte[] msg)
    {
        s2c_change_name_response response = Serialize.Gamelogic_Deserialize<s2c_change_name_response>(msg);
        if (response.error_code == 0)
        {
            Log.W("修改成功！", new object[0]);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// Reward id of the request that is waiting; -1 when none is.
    /// </summary>
    private int previousLandId = -1;

    /// <summary>
    /// A second request for the same rewardID is dropped until Get_RewardInfo_Response resets
    /// previousLandId, even if the earlier one was for another city.
    /// </summary>
    public void Send_Get_RewardInfo_Request(ulong userId, uint cityId, int rewardType, int rewardID)
    {
        if (previousLandId == rewardID)
        {
            return;
        }
        previousLandId = rewardID;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_get_reward_info_request msg = new c2s_get_reward_info_request();
        msg.user_id = userId;
        msg.city_id = cityId;
        msg.reward_ptr = rewardType;
        msg.config_id = rewardID;
        b = Serialize.GetProtocolBuffer<c2s_get_reward_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(3214, b, new NetCall(Get_RewardInfo_Response));
    }

    /// <summary>
    /// The guard is reset before parsing, so an error reply also allows a retry. Rewards are shown
    /// only for the current castle.
    /// </summary>
    public void Get_RewardInfo_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        previousLandId = -1;
        s2c_get_reward_info_response response = Serialize.Gamelogic_Deserialize<s2c_get_reward_info_response>(msg);
        if (response.error_code == 0)
        {
            if (response.city_id == DataMgr.CCastleGuid)
            {
                UIMgr.Instance.RewardViewMgr.HandleRewardMsg(response.reward_opr, response.config_id, response.reward_list.reward_list);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    public void Check_Aid_Army_Request(uint castle_is)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_check_aid_army_request msg = new c2s_check_aid_army_request();
        msg.castle_id = castle_is;
        b = Serialize.GetProtocolBuffer<c2s_check_aid_army_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2498, b, new NetCall(Check_Aid_Army_Response));
    }

    /// <summary>
    /// Builds aid march data from the remaining capacity and target location. If the current
    /// castle's march queue is full, a dialog is shown instead of the march screen; otherwise the
    /// march screen opens and buff info is requested with page 1.
    /// </summary>
    private void Check_Aid_Army_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_check_aid_army_response response = Serialize.Gamelogic_Deserialize<s2c_check_aid_army_response>(msg);
        if (response.error_id == 0)
        {
            march_pre_info mData = new march_pre_info();
            mData.m_type = march_Type.aid_army_go;
            mData.m_Count = response.left_cap;
            mData.KindomId = (uint)response.local.kingdom;
            mData.Pos_X = response.local.gird_x;
            mData.Pos_Y = response.local.gird_y;
            if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(null, new string[]
				{
					I18N.T("alliance_administration_11_1"),
					I18N.T("research_16"),
					I18N.T("prompt_info_60")
				});
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_marchPrepare, mData);
                NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid, 0, 1);
            }
        }
        else
        {
            // Errors are shown as a notice keyed error_ followed by the id, not as a dialog.
            UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", response.error_id)), NotifyPicture.Null);
        }
    }

    /// <summary>
    /// Always asks about the current castle.
    /// </summary>
    public void Send_Get_Aid_Info_Request()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_get_aid_army_request msg = new c2s_get_aid_army_request();
        msg.castle_id = DataMgr.Instance.GetCurCastleInfo().GUID;
        b = Serialize.GetProtocolBuffer<c2s_get_aid_army_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2488, b, new NetCall(Send_Get_Aid_Info_Response));
    }

    /// <summary>
    /// Groups aid by player and totals the counts; for example counts 100 and 40 give Total_Num
    /// 140. The embassy UI opens with the list even when it is empty, and no error code is checked.
    /// </summary>
    private void Send_Get_Aid_Info_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_aid_army_response response = Serialize.Gamelogic_Deserialize<s2c_get_aid_army_response>(msg);
        List<Player_AidArmy> mData = new List<Player_AidArmy>();
        for (int j = 0; j < response.player_aid_list.Count; j++)
        {
            Log.W("Send_Get_Aid_Info_Response response.player_aid_list[i] is null?{0},i={1}", new object[]
			{
				response.player_aid_list[j] == null,
				j
			});
            Player_AidArmy mInfo = new Player_AidArmy(response.player_aid_list[j].player_name, response.player_aid_list[j].arrived_time, response.player_aid_list[j].player_rank);
            mInfo.aid_list = new List<Army_Info>();
            for (int k = 0; k < response.player_aid_list[j].aid_list.Count; k++)
            {
                Army_Info temp = new Army_Info();
                temp.AID = (uint)response.player_aid_list[j].aid_list[k].aid_id;
                temp.ACount = response.player_aid_list[j].aid_list[k].aid_count;
                mInfo.Total_Num += temp.ACount;
                mInfo.aid_list.Add(temp);
            }
            mData.Add(mInfo);
        }
        UIMgr.Instance.Open(EUIPage.UI_Embassy, mData);
    }

    /// <summary>
    /// Always sends back aid stationed at the current castle.
    /// </summary>
    public void Aid_Army_All_Repatriate_Request()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] b = null;
        c2s_aid_army_all_repatriate_request msg = new c2s_aid_army_all_repatriate_request();
        msg.castle_id = DataMgr.Instance.GetCurCastleInfo().GUID;
        b = Serialize.GetProtocolBuffer<c2s_aid_army_all_repatriate_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2492, b, new NetCall(Aid_Army_All_Repatriate_Response));
    }

    /// <summary>
    /// Closes the embassy window on success.
    /// </summary>
    private void Aid_Army_All_Repatriate_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_aid_army_all_repatriate_response response = Serialize.Gamelogic_Deserialize<s2c_aid_army_all_repatriate_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Embassy);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code, new string[0]);
        }
    }

    /// <summary>
    /// March types 31 and 32 show the same notice; other types are ignored.
    /// </summary>
    public void Add_Arrive_Notify(byte[] msg)
    {
        s2c_march_arrive_ntf response = Serialize.Gamelogic_Deserialize<s2c_march_arrive_ntf>(msg);
        switch (response.march_type)
        {
            case 31:
                UIMgr.Instance.AddMainUINotify(I18N.T("union_battle_53"), NotifyPicture.Null);
                break;

            case 32:
                UIMgr.Instance.AddMainUINotify(I18N.T("union_battle_53"), NotifyPicture.Null);
                break;
        }
    }

    /// <summary>
    /// barId is narrowed to int for progress_id.
    /// </summary>
    public void Single_Time_Queue_Request(uint cguId, TimeQueueType type, ulong barId)
    {
        byte[] b = null;
        c2s_single_time_queue_request msg = new c2s_single_time_queue_request();
        msg.city_id = cguId;
        msg.progress_id = (int)barId;
        msg.operate_type = NetUsefulTool.ConvertTimeQueueType(type);
        b = Serialize.GetProtocolBuffer<c2s_single_time_queue_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2659, b, new NetCall(Single_Time_Queue_Response));
    }

    /// <summary>
    /// An operate type that converts to 0 is read as a march. If time is up the bar finishes; if
    /// time remains, a timer asks again after left_time seconds, so the bar is polled until the
    /// server reports it done. Replies without a cached bar object do nothing.
    /// </summary>
    private void Single_Time_Queue_Response(byte[] msg)
    {
        s2c_single_time_queue_response response = Serialize.Gamelogic_Deserialize<s2c_single_time_queue_response>(msg);
        TimeQueueType tType = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
        if ((int)tType == 0)
        {
            tType = TimeQueueType.March;
        }
        BarInfo mBar = DataMgr.Instance.GetCityTimeBarInfo(response.city_id, tType, (ulong)((long)response.progress_id));
        if (response.left_time <= 0 && mBar != null && mBar.BarObj)
        {
            mBar.BarObj.BarFinished();
        }
        if (response.left_time > 0 && mBar != null && mBar.BarObj)
        {
            TimerMgr.Instance.AddTimer(delegate
            {
                this.Single_Time_Queue_Request(mBar.CGuID, mBar.Type, mBar.BarID);
                return false;
            }, (float)response.left_time, 0f, 0f);
        }
    }

    /// <summary>
    /// The resource type is sent as its integer value and echoed back as attr_type.
    /// </summary>
    public void Single_Attribute_Addition_Request(uint cityId, Res_Type type)
    {
        byte[] b = null;
        c2s_attribute_addition_request msg = new c2s_attribute_addition_request();
        msg.city_id = cityId;
        msg.attr_type = (int)type;
        b = Serialize.GetProtocolBuffer<c2s_attribute_addition_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2661, b, new NetCall(Single_Attribute_Addition_Response));
    }

    /// <summary>
    /// Stores the bonus breakdown for one resource type of one city and raises an update for that
    /// type.
    /// </summary>
    private void Single_Attribute_Addition_Response(byte[] msg)
    {
        s2c_attribute_addition_response response = Serialize.Gamelogic_Deserialize<s2c_attribute_addition_response>(msg);
        if (this.ResDatas == null)
        {
            this.ResDatas = new Dictionary<uint, List<Res_Data>>();
        }
        List<Res_Data> tempData;
        if (!this.ResDatas.TryGetValue(response.city_id, out tempData))
        {
            tempData = new List<Res_Data>();
        }
        Res_Data data = new Res_Data
        {
            type = (Res_Type)response.attr_type,
            tech_add = response.tech_add,
            hero_add = response.hero_add,
            system_add = response.system_add,
            race_add = response.race_add,
            itemBuff_add = response.itembuff_add,
            vip_add = response.vip_add,
            all_add = response.tech_add + response.hero_add + response.race_add + response.itembuff_add + response.vip_add
        };
        // Replaces the existing entry for the same resource type, so each type appears once per
        // city.
        int index = tempData.FindIndex((Res_Data x) => x.type == data.type);
        if (index != -1)
        {
            tempData[index] = data;
        }
        else
        {
            tempData.Add(data);
        }
        // Written back so that a newly created list is stored.
        this.ResDatas[response.city_id] = tempData;
        EventSysteam.Raise_Up_Res_Add(data.type);
    }

    public void FinishEventRequest(ATTR_MSG_TYPE msgType)
    {
        c2s_finish_event_request msg = new c2s_finish_event_request();
        msg.eventAttrID = (int)msgType;
        byte[] b = Serialize.GetProtocolBuffer<c2s_finish_event_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(2666, b, new NetCall(FinishEventResponse));
    }

    /// <summary>
    /// Clears the matching indicator after the server confirms: card help resets help state and
    /// count, hero event resets hero state, and get card help hides the card. Errors only log.
    /// </summary>
    private void FinishEventResponse(byte[] msg)
    {
        s2c_finish_event_response response = Serialize.Gamelogic_Deserialize<s2c_finish_event_response>(msg);
        if (response.error_code != 0)
        {
            UnityEngine.Debug.LogError("s2c_finish_event_response error_code id is :" + response.error_code);
        }
        else
        {
            switch ((ATTR_MSG_TYPE)response.eventAttrID)
            {
                case ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_CARD_HELP:
                    NetMgr.Instance.UINetAlliaceMsg.UpHelpState(0);
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, 0));
                    break;

                case ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_HERO_EVENT:
                    DataMgr.Instance.UpdateUserHeroState(0);
                    break;

                case ATTR_MSG_TYPE.ATTR_TYPE_Get_NEW_CARD_HELP:
                    NetMgr.Instance.UINetMagicMsg.IsShowHelpCard = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Server push for a single castle buff: state 0 adds the id and state 1 removes it, while
    /// other states and unknown castles are ignored. Adding checks Contains first, so the list
    /// holds each id once.
    /// </summary>
    public void UpCityBuffState(byte[] msg)
    {
        s2c_Self_City_Buff_Response request = Serialize.Gamelogic_Deserialize<s2c_Self_City_Buff_Response>(msg);
        UserCastleInfo mCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(request.castle_id);
        if (mCastleInfo == null)
        {
            return;
        }
        uint _buffid = request.buff_id;
        int buff_state = request.buff_state;
        if (buff_state != 0)
        {
            if (buff_state == 1)
            {
                if (mCastleInfo.CityBuffList.Contains(_buffid))
                {
                    mCastleInfo.CityBuffList.Remove(_buffid);
                }
            }
        }
        else if (!mCastleInfo.CityBuffList.Contains(_buffid))
        {
            mCastleInfo.CityBuffList.Add(_buffid);
        }
    }

    /// <summary>
    /// Add-only overload used while rebuilding buffs in Get_BuffInfo_Response; an id already
    /// present is not added again.
    /// </summary>
    public void UpCityBuffState(uint cityId, uint buffId)
    {
        UserCastleInfo mCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (mCastleInfo == null)
        {
            return;
        }
        if (!mCastleInfo.CityBuffList.Contains(buffId))
        {
            mCastleInfo.CityBuffList.Add(buffId);
        }
    }

    /// <summary>
    /// Empties the castle's buff list before the page 0 rebuild; unknown castles are ignored.
    /// </summary>
    public void ClearCityBuffState(uint cityId)
    {
        UserCastleInfo mCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (mCastleInfo == null)
        {
            return;
        }
        mCastleInfo.CityBuffList.Clear();
    }
}
