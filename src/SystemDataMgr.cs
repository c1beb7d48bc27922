/*
 * Keeps the client's copy of the player's policy (制度) state in a lazily created singleton and
 * exchanges it with the game server. Each request method serializes a protobuf message and hands
 * NetMgr a response callback. Those callbacks update the shared systemData, dispatch a core event,
 * open or close UI pages and adjust the castle's Follow_System time-queue bar.
 * System_Info_Response rebuilds systemData from scratch, so the other responses and the page
 * openers expect it to have run first. Reform countdowns live in systemData and are ticked down
 * once per timer firing by UpdateInterior.
 */
using DG.Tweening;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SystemDataMgr
{
    /// <summary>
    /// Created on first access to Instance; the private constructor keeps other code from building
    /// a second one.
    /// </summary>
    static SystemDataMgr inst;
    /// <summary>
    /// Null until the first System_Info_Response. That handler replaces the whole object, and any
    /// list the server omitted stays null inside it.
    /// </summary>
    public SystemInfoData systemData;    
    /// <summary>
    /// Set by the parameterless System_Info_Request from the target policy's config type column
    /// before the tree page opens.
    /// </summary>
    public SystemType systemType;
    /// <summary>
    /// Set to Research by OpenSystemCountry just before the country page opens.
    /// </summary>
    public OpenSystemType openSystemType;   
    /// <summary>
    /// Raised by the parameterless System_Info_Request and by OpenSystemCountryAndStudy, and
    /// lowered again after a successful develop response.
    /// </summary>
    public bool IsTarget=false;
    /// <summary>
    /// 政权改革剩余时间
    /// </summary>
    public int ReformSystemTime;
    /// <summary>
    /// Id of the countdown timer registered by UpdateInterior; -1 means none has been registered
    /// yet.
    /// </summary>
    int TimerId = -1;

    private SystemDataMgr() { }

    public static SystemDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new SystemDataMgr();
            }
            return inst;
        }
    }
    /// <summary>
    /// 设置目标制度请求
    /// </summary>
    public void Set_Target_System_Request(TargetSystemData targetData)
    {
        c2s_set_target_system_request request = new c2s_set_target_system_request();
        request.type = targetData.type;
        request.sys_id = targetData.selectSystem;
        byte[] b = Serialize.GetProtocolBuffer<c2s_set_target_system_request>(request);
        // The reply goes to Set_Target_System_Response, which treats a returned sys_id of 0 as
        // clearing the target.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_set_target_system_request, b, Set_Target_System_Response);
    }
    /// <summary>
    /// 设置目标制度回应
    /// </summary>
    public void Set_Target_System_Response(byte[] msg)
    {
        s2c_set_target_system_response response = Serialize.Gamelogic_Deserialize<s2c_set_target_system_response>(msg);
        // A nonzero error_id skips every state change and only shows the error dialog.
        if (response.error_id == 0)
        {
            TargetSystemData targetData = new TargetSystemData();
            targetData.systemId = response.sys_id;
            targetData.type = response.type;

            // systemData can still be null if no info response has arrived; the event and the bar
            // update still run in that case.
            if (systemData != null)
            {
                systemData.target_system = response.sys_id;
            }

            // Subscribers get the new id and type even when no local policy data exists.
            EventMgr.Instance.DispatchEvent<TargetSystemData>(new CoreEvent<TargetSystemData>(ECoreEventType.EID_Up_System_Target, targetData));

            // Only an existing Follow_System bar on the castle is repointed or removed. Unlike
            // System_Info_Response, this handler never creates one.
            mProgressBar b = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Follow_System);
            if (b)
            {
                //设置目标
                if (response.sys_id > 0)
                {
                    // A positive id repoints the bar and refreshes its main-UI display. An id of 0
                    // goes to the else branch, which drops the time-queue entry keyed by the bar's
                    // own guid, type and id.
                    b.Bar_Value.BarID = response.sys_id;
                    b.SetMainUI_FollowSystem();
                }
                else
                {
                    //取消目标
                    DataMgr.Instance.RemoveTimeQueue(b.Bar_Value.CGuID, b.Bar_Value.Type, b.Bar_Value.BarID);

                }
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// 政权改革请求
    /// </summary>
    public void Reform_System_Request(TargetSystemData reformData)
    {
        c2s_reform_system_request request = new c2s_reform_system_request();
        request.type = reformData.type;
        request.sys_id = reformData.selectSystem;
        byte[] b = Serialize.GetProtocolBuffer<c2s_reform_system_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_reform_system_request, b, Reform_System_Response);
    }
    /// <summary>
    /// 政权改革回应
    /// </summary>
    public void Reform_System_Response(byte[] msg)
    {
        s2c_reform_system_response response = Serialize.Gamelogic_Deserialize<s2c_reform_system_response>(msg);
        if (response.error_id == 0)
        {
            TargetSystemData targetData = new TargetSystemData();
            targetData.type = response.type;
            targetData.reformLeftTime = response.left_time;
            // Returns before any event, page close or notice when no info has been loaded, so a
            // successful reply then has no visible effect.
            if (systemData == null) return;

            int index = -1;
            // Only interior and military reforms touch the lists and countdowns. Any other type
            // still dispatches the event, closes the pages and restarts the countdown with the old
            // values.
            switch (response.type)
            {
                case SystemType.system_type_interior:
                    systemData.reformInterior = response.left_time;
                    for (int i = 0; i < response.system_list.Count; i++)
                    {
                        // Entries are matched by system id. An unmatched id is appended with the
                        // server's state and active values.
                        index = systemData.interiorDatas.FindIndex(x => x.system_id == response.system_list[i].sys_id);
                        if (index == -1)
                        {
                            SystemData systemdata = new SystemData();
                            systemdata.system_id = response.system_list[i].sys_id;
                            systemdata.system_state = response.system_list[i].sys_state;
                            systemdata.system_active = response.system_list[i].sys_active;
                            systemData.interiorDatas.Add(systemdata);
                        }
                        else
                        {
                            SystemData systemData1 = systemData.interiorDatas[index];
                            // A matched interior entry gets system_active set to 2 whatever the
                            // server's sys_active is, and takes its state from the reply.
                            systemData1.system_active = 2;
                            systemData1.system_state = response.system_list[i].sys_state;
                            // The changed copy is stored back at its index, so the list holds the
                            // new values and not only the local variable.
                            systemData.interiorDatas[index] = systemData1;
                        }
                    }
                    break;
                case SystemType.system_type_military:
                    systemData.reformMilitary = response.left_time;
                    for (int i = 0; i < response.system_list.Count; i++)
                    {
                        index = systemData.militaryDatas.FindIndex(x => x.system_id == response.system_list[i].sys_id);
                        if (index == -1)
                        {
                            SystemData systemdata = new SystemData();
                            systemdata.system_id = response.system_list[i].sys_id;
                            systemdata.system_state = response.system_list[i].sys_state;
                            systemdata.system_active = response.system_list[i].sys_active;
                            systemData.militaryDatas.Add(systemdata);
                        }
                        else
                        {
                            SystemData systemData1 = systemData.militaryDatas[index];
                            // A matched military entry takes only sys_active from the reply; its
                            // system_state is left as it was.
                            systemData1.system_active = response.system_list[i].sys_active;
                            systemData.militaryDatas[index] = systemData1;
                        }
                    }
                    break;
            }

            // The event carries the type and left_time, not the changed list entries.
            EventMgr.Instance.DispatchEvent<TargetSystemData>(new CoreEvent<TargetSystemData>(ECoreEventType.EID_Up_System_Reform, targetData));

            UIMgr.Instance.Close(EUIPage.UI_System_Reform);
            UIMgr.Instance.Close(EUIPage.UI_System_Country);

            UIMgr.Instance.AddMainUINotify(I18N.T("policies_tips_3"));

            // Restarts the countdown so the new left_time values tick from this moment.
            UpdateInterior();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// 发展制度请求
    /// </summary>
    public void Develop_System_Request(TargetSystemData developData)
    {
        c2s_develop_system_request request = new c2s_develop_system_request();
        request.type = developData.type;
        request.city_id = developData.cityId;
        request.sys_id = developData.selectSystem;
        byte[] b = Serialize.GetProtocolBuffer<c2s_develop_system_request>(request);
        // city_id travels with the request and comes back in the reply, where it is passed on in
        // the research event.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_develop_system_request, b, Develop_System_Response);
    }
    /// <summary>
    /// 发展制度回应
    /// </summary>
    void Develop_System_Response(byte[] msg)
    {
        s2c_develop_system_response response = Serialize.Gamelogic_Deserialize<s2c_develop_system_response>(msg);
        if (response.error_id == 0)
        {
            TargetSystemData targetData = new TargetSystemData();
            targetData.cityId = response.city_id;
            targetData.type = response.type;
            targetData.systemId = response.sys_id;
            targetData.selectSystem = response.sys_id;

            // The new id joins the list of unlocked ids. systemData is read without a null check
            // here, so an info response must have arrived first.
            systemData.systemDatas.Add(response.sys_id);

            // The policy's config row supplies the slot (type2) and the level; a newly developed
            // entry starts with state 1.
            Dictionary<string, string> data= ConfigMgr.Instance.getLine((int)response.sys_id, "policies");
            SystemData systemdata = new SystemData();
            systemdata.system_pos = uint.Parse(data["type2"]);
            systemdata.system_id = response.sys_id;
            systemdata.system_level = int.Parse(data["level"]);
            systemdata.system_state = 1;
            // Lists the info response left null are created on first use. A type not listed here
            // adds nothing to any list but still fires the event.
            switch (response.type)
            {
                case SystemType.system_type_freedom:
                    if (systemData.freedomDatas == null)
                    {
                        systemData.freedomDatas = new List<SystemData>();
                    }
                    systemData.freedomDatas.Add(systemdata);
                    break;
                case SystemType.system_type_reason:
                    if (systemData.ressonDatas == null)
                    {
                        systemData.ressonDatas = new List<SystemData>();
                    }
                    systemData.ressonDatas.Add(systemdata);
                    break;
                case SystemType.system_type_honour:
                    if (systemData.honourDatas == null)
                    {
                        systemData.honourDatas = new List<SystemData>();
                    }
                    systemData.honourDatas.Add(systemdata);
                    break;
                case SystemType.system_type_interior:
                    if (systemData.interiorDatas == null)
                    {
                        systemData.interiorDatas = new List<SystemData>();
                    }
                    systemData.interiorDatas.Add(systemdata);
                    break;
                case SystemType.system_type_military:
                    if (systemData.militaryDatas == null)
                    {
                        systemData.militaryDatas = new List<SystemData>();
                    }
                    systemData.militaryDatas.Add(systemdata);
                    break;
            }
            
            EventMgr.Instance.DispatchEvent<TargetSystemData>(new CoreEvent<TargetSystemData>(ECoreEventType.EID_Up_System_Research, targetData));
            UIMgr.Instance.Close(EUIPage.UI_System_Pop);
            // Clears the target flag that was raised when the tree or country page was opened
            // toward a target.
            IsTarget = false;
            // Formats the localized name from the policy's key_1 column into the policies_tips_2
            // text.
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("policies_tips_2"), I18N.T(ConfigMgr.Instance.getValue((int)response.sys_id, "key_1", "policies"))));
        }
        else
        {
            // Three known policy errors show a main-UI notice; every other error gets the dialog.
            switch ((proto.new_message.error_id)response.error_id)
            {
                case error_id.error_id_policies_pre_error:
                    UIMgr.Instance.AddMainUINotify( I18N.T("policies_tips_6"));
                    break;
                case error_id.error_id_policies_school_level_no_enough://起步学院等级不足
                    UIMgr.Instance.AddMainUINotify( I18N.T("policies_tips_5"));
                    break;
                case error_id.error_id_policies_culture_no_enough:
                    UIMgr.Instance.AddMainUINotify( I18N.T("policies_tips_4")); 
                    break;
                default:
                    UIMgr.Instance.PopupDialog(null, response.error_id);
                    break;
            }
        }
    }

    /// <summary>
    /// 研发制度(国家)
    /// </summary>
    /// <param name="type"></param>
    public void System_Info_Request(OpenSystemType type)
    {
        // Opens nothing until an info response has filled systemData and its interior list.
        if (systemData == null || systemData.interiorDatas == null)
        {
            return;
        }
        // Refreshes the town hall data before either page opens. Only System and Research open a
        // page; any other type only performs the refresh.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        switch (type)
        {
            case OpenSystemType.System:

                UIMgr.Instance.Open(EUIPage.UI_System_School, systemData);
                break;
            case OpenSystemType.Research:

                UIMgr.Instance.Open(EUIPage.UI_System_Research, systemData);
                break;
        }
       
    }
    /// <summary>
    /// 目标制度
    /// </summary>
    public void System_Info_Request()
    {
        if (systemData == null)
        {
            return;
        }
        // Maps the target policy's config type column to systemType. For example, a target whose
        // type is "2" gives system_type_reason, and any other value leaves systemType as it was.
        string type = ConfigMgr.Instance.getValue((int)systemData.target_system, "type", "policies");
        switch (type)
        {
            case "1":
                Instance.systemType = SystemType.system_type_freedom;
                break;
            case "2":
                Instance.systemType = SystemType.system_type_reason;
                break;
            case "3":
                Instance.systemType = SystemType.system_type_honour;
                break;
            default:
                break;
        }
        SystemDataMgr.Instance.IsTarget = true;
        UIMgr.Instance.Open(EUIPage.UI_System_Tree, systemData);
    }

    /// <summary>
    /// 研究学习制度(用于任务)
    /// </summary>
    public void OpenSystemCountryAndStudy()
    {
        // Same as OpenSystemCountry, but with IsTarget raised first.
        IsTarget = true;
        OpenSystemCountry();

    }

    /// <summary>
    /// 研究学习制度（用于任务）
    /// </summary>
    public void OpenSystemCountry()
    {
        // GetSystemData yields one entry per interior and military policy row in the config,
        // merged with the server's state; systemData must already be loaded.
        List<SystemData> interiorDatas = new List<SystemData>();
        interiorDatas.AddRange(GetSystemData(SystemType.system_type_interior));
        interiorDatas.AddRange(GetSystemData(SystemType.system_type_military));

        interiorDatas.Sort((a, b) => { if (a.system_state >= b.system_state) return 1; else return -1; });

        List<SystemData> cantFind = new List<SystemData>();
        // The result is split by state: state-0 entries come first, then state-1 entries, each
        // group in ascending system_id, and entries with any other state are left out. For
        // example, (state, id) pairs (0,5), (1,2), (0,3) give the ids 3, 5, 2.
        List<SystemData> canFind = interiorDatas.FindAll(x => x.system_state == 0);
        
        canFind.Sort((a, b) => { if (a.system_id >= b.system_id) return 1; else return -1; });
        cantFind = interiorDatas.FindAll(x => x.system_state == 1);

        cantFind.Sort((a, b) => { if (a.system_id >= b.system_id) return 1; else return -1; });

        interiorDatas.Clear();
        interiorDatas.AddRange(canFind);
        interiorDatas.AddRange(cantFind);

        openSystemType = OpenSystemType.Research;
        UIMgr.Instance.Open(EUIPage.UI_System_Country, interiorDatas);

    }


    /// <summary>
    /// 制度信息请求
    /// </summary>
    public void Snyc_System_Info_Request(OpenSystemType type)
    {
        c2s_system_info_request request = new c2s_system_info_request();

        // Asks the town hall for its attributes alongside the policy info.
        TownHallMgr.Instance.Send_GetAttr_Request();

        // open_type is echoed back in the reply, and System_Info_Response creates a missing
        // Follow_System bar only when it is 1.
        request.open_type = (int)type;
        byte[] b = Serialize.GetProtocolBuffer<c2s_system_info_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_system_info_request, b, System_Info_Response);
    }

    /// <summary>
    /// 制度信息回应
    /// </summary>
    public void System_Info_Response(byte[] msg)
    {
        // The reply is applied without an error_id check and replaces systemData entirely,
        // dropping all earlier local changes.
        s2c_system_info_response response = Serialize.Gamelogic_Deserialize<s2c_system_info_response>(msg);
        systemData = new SystemInfoData();
        systemData.target_system = response.target_system;
        systemData.reformInterior = response.interior_reform;
        systemData.reformMilitary = response.military_reform;

        // systemDatas is rebuilt from every listed policy. Through FindSystemType, each one adds
        // all config ids with the same type2 at its level or below.
        systemData.systemDatas = new List<uint>();
        //自由制度
        if (response.freedom_list != null)
        {
            // The three rule lists carry position, id and level. The interior and military lists
            // below carry state, id and active instead.
            systemData.freedomDatas = new List<SystemData>();
            for (int i = 0; i < response.freedom_list.Count; i++)
            {
                RuleSystem data = response.freedom_list[i];
                SystemData systemdata = new SystemData();
                systemdata.system_pos = data.sys_pos;
                systemdata.system_id = data.sys_id;
                systemdata.system_level = data.sys_level;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine((int)systemdata.system_id, "policies")));
                systemData.freedomDatas.Add(systemdata);
            }
        }
        //理性制度
        if (response.resson_list != null)
        {
            systemData.ressonDatas = new List<SystemData>();
            for (int i = 0; i < response.resson_list.Count; i++)
            {
                RuleSystem data = response.resson_list[i];
                SystemData systemdata = new SystemData();
                systemdata.system_pos = data.sys_pos;
                systemdata.system_id = data.sys_id;
                systemdata.system_level = data.sys_level;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine((int)systemdata.system_id, "policies")));
                systemData.ressonDatas.Add(systemdata);
            }
        }
        //荣誉制度
        if (response.honour_list != null)
        {
            systemData.honourDatas = new List<SystemData>();
            for (int i = 0; i < response.honour_list.Count; i++)
            {
                RuleSystem data = response.honour_list[i];
                SystemData systemdata = new SystemData();
                systemdata.system_pos = data.sys_pos;
                systemdata.system_id = data.sys_id;
                systemdata.system_level = data.sys_level;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine((int)systemdata.system_id, "policies")));
                systemData.honourDatas.Add(systemdata);
            }
        }
        //内政制度
        if (response.interior_list != null)
        {
            systemData.interiorDatas = new List<SystemData>();
            for (int i = 0; i < response.interior_list.Count; i++)
            {
                CountrySystem data = response.interior_list[i];
                SystemData systemdata = new SystemData();
                systemdata.system_state = data.sys_state;
                systemdata.system_id = data.sys_id;
                systemdata.system_active = data.sys_active;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine((int)systemdata.system_id, "policies")));
                systemData.interiorDatas.Add(systemdata);
            }
        }
        //军事制度
        if (response.military_list != null)
        {
            systemData.militaryDatas = new List<SystemData>();
            for (int i = 0; i < response.military_list.Count; i++)
            {
                CountrySystem data = response.military_list[i];
                SystemData systemdata = new SystemData();
                systemdata.system_state = data.sys_state;
                systemdata.system_id = data.sys_id;
                systemdata.system_active = data.sys_active;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine((int)systemdata.system_id, "policies")));
                systemData.militaryDatas.Add(systemdata);
            }
        }

        // Restarts the countdown with the reform times just received.
        UpdateInterior();
        //设置的目标制度是否有CD时间

        mProgressBar b = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Follow_System);
        // An existing bar is repointed to the target, or removed when the target is 0.
        if (b)
        {
            //设置目标
            if (response.target_system > 0)
            {
                b.Bar_Value.BarID = response.target_system;
                b.SetMainUI_FollowSystem();
            }
            else
            {
                //取消目标
                DataMgr.Instance.RemoveTimeQueue(b.Bar_Value.CGuID, b.Bar_Value.Type, b.Bar_Value.BarID);

            }
        }
        else
        {
            // With no bar yet, one is created only when open_type is 1, a target is set and the
            // castle has at least one school building.
            List<CityBuildInfo> schoolList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
            if (response.open_type == 1 && systemData.target_system > 0 && schoolList.Count > 0)
            {
                BarInfo info = new BarInfo(TimeQueueType.Follow_System, systemData.target_system, DataMgr.CCastleGuid);
                DataMgr.Instance.AddCityTimeQueue(info);
            }
        }


    }


    /// <summary>
    /// Replaces any earlier countdown timer. If either reform time is positive, it registers a new
    /// one whose callback decrements each positive time by one per firing and returns false once
    /// both are zero. Example: interior 3 and military 1 become 2 and 0 after one firing and both 0
    /// after three; the fourth firing returns false. systemData must be non-null.
    /// </summary>
    private void UpdateInterior()
    {
        if (TimerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(TimerId);
        }
        if (systemData.reformInterior > 0 || systemData.reformMilitary > 0)
        {
            TimerId = TimerMgr.Instance.AddTimer(() =>
            {
                if (systemData.reformInterior <= 0 && systemData.reformMilitary <= 0) return false;
                if (systemData.reformInterior > 0) systemData.reformInterior--;
                if (systemData.reformMilitary > 0) systemData.reformMilitary--;
                return true;
            }, 0, 1, 0);
        }
    }


    /// <summary>
    /// Scans every policies row and returns the ids whose type2 equals the given row's type2 and
    /// whose level is at or below its level. For a row with type2 "4" and level 3, every id with
    /// type2 "4" and level 3 or lower is returned, in get_All_key order.
    /// </summary>
    List<uint> FindSystemType(Dictionary<string,string>system)
    {
        List<uint> list = new List<uint>();
        List<int> systemInts = ConfigMgr.Instance.get_All_key("policies");
        for (int i = 0,pl=systemInts.Count; i < pl; i++)
        {
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (dic["type2"].Equals(system["type2"])&& int.Parse(dic["level"])<= int.Parse(system["level"]))
            {
                list.Add((uint)systemInts[i]);
            }
        }

        return list;
    }

    /// <summary>
    /// 获得系统列表数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<SystemData> GetSystemData(SystemType type)
    {
        // Only interior and military have stored lists. For any other type nothing is merged, and
        // every row gets default values.
        List<SystemData> interiorDatas = null;
        switch (type)
        {
            case SystemType.system_type_interior:
                interiorDatas = systemData.interiorDatas;
                break;
            case SystemType.system_type_military:
                interiorDatas = systemData.militaryDatas;
                break;
        }
        List<SystemData> list = new List<SystemData>();
        List<int> systemInts = ConfigMgr.Instance.get_All_key("policies");
        // Walks the policies table in get_All_key order, so the result has one entry per row whose
        // type column equals the enum's int value.
        for (int i = 0, pl = systemInts.Count; i < pl; i++)
        {
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (int.Parse(dic["type"]) == (int)type)
            {
                SystemData data = new SystemData();
                if (interiorDatas != null)
                {
                    // An id missing from the stored list yields an entry with system_id 0. The
                    // next check fills that entry with the row id and sets active and state to
                    // zero.
                    data = interiorDatas.Find(x => x.system_id == systemInts[i]);
                }
                if (data.system_id <= 0)
                {
                    data.system_id = (uint)systemInts[i];
                    data.system_active = 0;
                    data.system_state = 0;
                }
                list.Add(data);
            }
        }
        return list;
    }
}
/// <summary>
/// Client snapshot of the player's policies, built by System_Info_Response. Any of the five typed
/// lists the server omitted stays null, and the two reform times are counted down by
/// UpdateInterior's timer.
/// </summary>
public class SystemInfoData
{
    //目标制度id
    public uint target_system;
    //自由制度
    public List<SystemData> freedomDatas;
    //理性制度
    public List<SystemData> ressonDatas;
    //荣誉制度
    public List<SystemData> honourDatas;
    //内政制度
    public List<SystemData> interiorDatas;
    //军事制度
    public List<SystemData> militaryDatas;
    //可开放制度
    public List<uint> systemDatas;

    //内政改革剩余时间
    public int reformInterior;
    //军事改革剩余时间
    public int reformMilitary;
}
