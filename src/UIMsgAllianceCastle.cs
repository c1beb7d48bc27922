/*
 * Sends alliance requests to the game server and handles the replies. They cover the alliance
 * castle, attributes, level, buildings, technology, resource donation, marches, resource rankings
 * and logs, and the war screens. Each request serializes a protobuf message and hands NetMgr a
 * message id and a response callback; most open UI_Popup first, and the matching response closes
 * it. Responses deserialize the reply and check error_code. On success they write to DataMgr, open
 * a UI page or dispatch an EventMgr event; a non-zero code goes to PopupDialog. Callbacks receive
 * only bytes, so context a response needs is kept in instance fields set by the request, and a
 * second request of the same kind sent before the first reply overwrites it.
 */
using UnityEngine;
using proto.new_message;
using System.Collections.Generic;

public class UIMsgAllianceCastle {
    /// <summary>
    /// League id of the last castle info request. Both the castle info and the castle creation
    /// responses store their result under it, and only Get_League_Castle_Request assigns it.
    /// </summary>
    uint m_LeagueId;
    /// <summary>
    /// Copy of GotoAsence from the last castle info request. The response reads it to close the
    /// popup and change scene, then resets it.
    /// </summary>
    bool m_bool;
    /// <summary>
    /// Resource type of the last donate info request. The response fills the tax, cap and price
    /// data only when this is 0.
    /// </summary>
    uint m_Type;
    /// <summary>
    /// Decides whether All_League_Technology_Response opens the technology calendar page. It is
    /// never assigned inside this class, so callers outside set it when the page is already
    /// showing.
    /// </summary>
    public bool IsOpenTech=false;
    /// <summary>
    /// Armies of the last march sent. The march response copies them into the new marchinfo because
    /// it reads the armies from here, not from the reply.
    /// </summary>
    List<Army_Info> alist = new List<Army_Info>();
    /// <summary>
    /// Resources carried by the last march sent, kept for the march response in the same way as the
    /// armies.
    /// </summary>
    List<Collect_Res> rlist = new List<Collect_Res>();
    /// <summary>
    /// March type of the last march request. The response casts it back to march_Type for the new
    /// marchinfo.
    /// </summary>
    int m_march_type;
    /// <summary>
    /// Target grid of the last march request. The response uses these as the march's TargetX and
    /// TargetY.
    /// </summary>
    int pos_x, pos_y;
    /// <summary>
    /// Page to open with a reply, shared by the technology base info, donate info and ranking
    /// requests. Whichever of them was sent last decides the page, and responses reset it to 0
    /// after opening it.
    /// </summary>
    int pageid;
    uint m_res_item_id = 0;
    /// <summary>
    /// Selector shared by the self rank, enemy list and fight list requests; each of their
    /// responses branches on it. A later request of any of these kinds overwrites the value for a
    /// reply still pending.
    /// </summary>
    int Eventid = 0;

    #region 联盟城市
    /// /// <summary>
    /// 请求查看联盟城市信息
    /// </summary>
    /// <param name="_LeagueId">联盟ID</param>
    public void Get_League_Castle_Request(uint _LeagueId,bool GotoAsence=false)//2460
    {
        // Both values are read by Get_League_Castle_Response_Nty, so they are stored before the
        // message is sent.
        m_LeagueId = _LeagueId;
        m_bool = GotoAsence;
        // The popup is shown only when GotoAsence is true. The response reads the same m_bool to
        // decide whether to close it and to enter the alliance scene.
        if (m_bool)
        {
            UIMgr.Instance.Open(EUIPage.UI_Popup);
        }
        byte[] msg = null;
        c2s_league_get_castle_request proto = new c2s_league_get_castle_request();
        proto.league_id=_LeagueId;
        msg = Serialize.GetProtocolBuffer(proto);
        // Message id 2460 is sent with the response callback attached. The reply is matched only
        // through that callback, so m_LeagueId must still hold this league's id when it arrives.
        NetMgr.Instance.SendMessageToGameSvr(2460, msg, Get_League_Castle_Response_Nty);
    }
    public void Get_League_Castle_Response_Nty(byte[] msg)
    {
        if (m_bool)
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);
        }
        s2c_league_get_castle_response proto = Serialize.Gamelogic_Deserialize<s2c_league_get_castle_response>(msg);
        if (proto.error_code == 0)
        {
            // The castle info is filed under the league id stored by the request, not under an id
            // taken from the reply.
            DataMgr.Instance.AlliaCasDataMgr.Add_Castle_Info(m_LeagueId, proto.info);
            // Asked by the alliance button (GotoAsence): with the buildings loaded, the alliance scene is entered.
            if (m_bool)
            {
                m_bool = false;
                // The scene change happens only after Add_Castle_Info, so the alliance scene
                // starts with the castle data in place. It happens only when the request asked for
                // it and the reply had no error.
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
            }
        }
        else
        {
           UIMgr.Instance.PopupDialog(null,(uint)proto.error_code);
        }
    }
    /// /// <summary>
    /// /// 联盟建造建筑
    /// /// </summary>
    public void Creat_League_Castle_Request(int _x,int _y)//2462
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        // Only the grid cell goes into the request; no league id is set on it.
        c2s_league_create_castle_request proto = new c2s_league_create_castle_request();
        proto.grid_x = _x;
        proto.grid_y = _y;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2462, msg, Creat_League_Castle_Response);
    }
    void Creat_League_Castle_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_create_castle_response proto = Serialize.Gamelogic_Deserialize<s2c_league_create_castle_response>(msg);
        if (proto.error_code == 0)
        {
            // The new castle is filed under m_LeagueId, which this request never sets, so it keys
            // by the league last passed to Get_League_Castle_Request.
            DataMgr.Instance.AlliaCasDataMgr.Add_Castle_Info(m_LeagueId, proto.info);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null,(uint)proto.error_code);
        }
    }
    /// <summary>
    /// 联盟城市重建
    /// </summary>
    public void League_Castle_Rebuild_Request()//2525
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        // The rebuild request carries no fields of its own.
        c2s_league_castle_rebuild_request proto = new c2s_league_castle_rebuild_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2525, msg, League_Castle_Rebuild_Response);
    }
    void League_Castle_Rebuild_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_castle_rebuild_reponse proto = Serialize.Gamelogic_Deserialize<s2c_league_castle_rebuild_reponse>(msg);
        if (proto.error_code == 0)
        {
            // On success the view moves to the kingdom and grid position given by the reply. The
            // final argument is passed as true.
            UnityEngineExtends.Click_Btn_GotoTar((uint)proto.kingdom_id, proto.pos_x, proto.pos_y,true);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null,(uint)proto.error_code);
        }
    }
    #endregion

    #region 联盟属性
    /// <summary>
    /// 联盟属性列表请求
    /// </summary>
    /// <param name="_leagueid">联盟ID</param>
    /// <param name="aType">联盟属性</param>
    public void SendLeagueAttributeMsg(uint _leagueid,params LEAGUE_ATTR_TYPE[] aType)
    {
        // Each enum value is converted to its int so callers can list attributes inline. With no
        // arguments, an empty attribute list is still sent.
        List<int> AttrList = new List<int>();
        for (int i = 0; i < aType.Length;++i )
        {
            AttrList.Add((int)aType[i]);
        }
        Send_League_Attribute_Request(_leagueid, AttrList);
    }
    public void Send_League_Attribute_Request(uint _leagueid,List<int> att)//联盟属性列表请求2464
    {
        byte[] msg = null;
        c2s_league_attr_request proto = new c2s_league_attr_request();
        proto.league_id = _leagueid;
        // The attribute ids are copied into the repeated field in the caller's order, duplicates
        // included.
        for (int i = 0; i < att.Count; i++)
        {
            proto.attr.Add(att[i]);
        }
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2464, msg, Get_League_Attribute_Response_Nty);
    }
    /// <summary>
    /// 联盟属性更新通知
    /// </summary>
    /// <param name="msg"></param>
    public void Get_League_Attribute_Response_Nty(byte[] msg)
    {
        // No popup is opened and error_code is not checked. The attributes in the reply are
        // applied directly to LeagueData under the league id that the reply itself names.
        s2c_league_attr_response_ntf proto = Serialize.Gamelogic_Deserialize<s2c_league_attr_response_ntf>(msg);
        DataMgr.Instance.LeagueData.Update_Info(proto.league_id, proto.attr);
    }
    #endregion

    #region 联盟升级
    /// <summary>
    /// 联盟升级
    /// </summary>
    public void League_Upgrade_Request()//2466
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        // The upgrade request carries no fields; the reply gives both the new level and the
        // maximum.
        c2s_league_upgrade_request proto = new c2s_league_upgrade_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2466, msg, League_Upgrade_Response);
    }
    void League_Upgrade_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_upgrade_response proto = Serialize.Gamelogic_Deserialize<s2c_league_upgrade_response>(msg);
        if (proto.error_code == 0)
        {
            // Current and maximum level both come from the reply. The true-valued event then tells
            // listeners to refresh.
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel = proto.cur_level;
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueMaxLevel = proto.max_level;
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, true));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    #region 联盟建筑
    /// <summary>
    /// 升级联盟建造建筑
    /// </summary>
    public void League_Building_Upgrade_Request(uint _Type)//2470
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_build_upgrade_request proto = new c2s_league_build_upgrade_request();
        proto.type = _Type;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2470, msg, League_Building_Upgrade_Response);
    }
    void League_Building_Upgrade_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_build_upgrade_response proto = Serialize.Gamelogic_Deserialize<s2c_league_build_upgrade_response>(msg);
        if (proto.error_code == 0)
        {
            //判断字典里是否有key
            if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic.ContainsKey(proto.league_build.type))
            {
                // Only building types already in Build_Dic get their level updated. An unknown
                // type is logged with its id and not added, and the update event below is
                // dispatched in both cases.
                DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[proto.league_build.type] = (int)proto.league_build.level;
            }
            else
            {
                Log.E("找不到id为{0}的联盟城市建筑",proto.league_build.type);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Update_AllianceBuildMgr, true));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    /// <summary>
    /// 联盟信息返回
    /// 主要是联盟城市信息，联盟建筑信息，联盟属性，联盟升级时间。
    /// </summary>
    public void ReceiveUserLeagueInfo_notifys(byte[] msg)
    {

    }

    #region 联盟科技
    /// <summary>
    /// 设置联盟目标科技请求
    /// </summary>
    public void Set_League_Target_Tech_Request(uint leagueid,uint id)//2501
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_set_league_target_tech_request proto = new c2s_set_league_target_tech_request();
        proto.league_id = leagueid;
        proto.tech_id = id;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2501, msg, Set_League_Target_Tech_Response);
    }
    void Set_League_Target_Tech_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_set_league_target_tech_response proto = Serialize.Gamelogic_Deserialize<s2c_set_league_target_tech_response>(msg);
        if (proto.error_code == 0)
        {
            // Success is reported only as EID_Update_Alliance_DonateTechnology with the value 1.
            // Nothing else from the reply is read here.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Update_Alliance_DonateTechnology, 1));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }

    /// <summary>
    /// 刷新联盟系统科技请求
    /// </summary>
    public void Refulsh_League_System_Tech_Request(uint leagueid)//2503
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_refulsh_league_system_tech_request proto = new c2s_refulsh_league_system_tech_request();
        proto.league_id = leagueid;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2503, msg, Refulsh_League_System_Tech_Response);
    }
    void Refulsh_League_System_Tech_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_refulsh_league_system_tech_response proto = Serialize.Gamelogic_Deserialize<s2c_refulsh_league_system_tech_response>(msg);
        if (proto.error_code == 0)
        {
            // This local list hides the field alist, so the march data stored there is untouched.
            // Each entry is marked tech_set_type 2, the mark also used for system technologies in
            // the base info response.
            List<Alliance_Reas_Item_Info> alist = new List<Alliance_Reas_Item_Info>();
            for (int i = 0; i < proto.sys_tech.Count; i++)
            {
                Alliance_Reas_Item_Info _Alliance_Sys_Tech = new Alliance_Reas_Item_Info(proto.sys_tech[i].tech_id,
                    proto.sys_tech[i].tech_type, proto.sys_tech[i].tech_level
                    , proto.sys_tech[i].tech_point, proto.sys_tech[i].tech_status,
                    proto.sys_tech[i].reward_item);
                _Alliance_Sys_Tech.tech_set_type = 2;
                alist.Add(_Alliance_Sys_Tech);
                // ID_System_Tech is written by position, so the i-th refreshed technology replaces
                // slot i. Slots past the reply's count are not cleared here; for example, two
                // returned technologies overwrite slots 0 and 1, and slot 2 keeps its earlier id.
                DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[i] = proto.sys_tech[i].tech_id;
            }
            // The refreshed system technologies reach listeners under event id 372.
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<Alliance_Reas_Item_Info>>(372, alist));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }

    /// <summary>
    /// 升级联盟科技请求
    /// </summary>
    public void Upgrade_League_Tech_Request(uint leagueid,uint id)//2505
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_upgrade_league_tech_request proto = new c2s_upgrade_league_tech_request();
        proto.league_id = leagueid;
        proto.tech_id = id;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2505, msg, Upgrade_League_Tech_Response);
    }
    void Upgrade_League_Tech_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_upgrade_league_tech_response proto = Serialize.Gamelogic_Deserialize<s2c_upgrade_league_tech_response>(msg);
        if (proto.error_code == 0)
        {
            // This entry is built with the parameterless constructor and given only id, type,
            // level, points and status. reward_item and tech_set_type stay at whatever that
            // constructor sets.
            Alliance_Reas_Item_Info _Ally_Tech = new Alliance_Reas_Item_Info();
            _Ally_Tech.id = proto.tech_info.tech_id;
            _Ally_Tech._type = proto.tech_info.tech_type;
            _Ally_Tech.level = proto.tech_info.tech_level;
            _Ally_Tech.cur_Point = proto.tech_info.tech_point;
            _Ally_Tech.tech_status = proto.tech_info.tech_status;
            // The single updated technology goes to listeners as EID_Update_AllianceResearch_All.
            EventMgr.Instance.DispatchEvent(new CoreEvent<Alliance_Reas_Item_Info>(ECoreEventType.EID_Update_AllianceResearch_All, _Ally_Tech));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    
    /// <summary>
    /// 联盟科技基础信息数据请求
    /// </summary>
    public void League_Technology_Base_Info_Request(EUIPage _Pageid)//2507
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        // pageid is shared with the donate info and ranking requests. If one of them is sent
        // before this reply arrives, the response opens that request's page instead.
        pageid = (int)_Pageid;
        byte[] msg = null;
        c2s_league_technology_base_info_request proto = new c2s_league_technology_base_info_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2507, msg, League_Technology_Base_Info_Response);
    }
    public void League_Technology_Base_Info_Response(byte[] msg)
    {
        // The popup opened by the request is closed first, in either mode. When the base info
        // request was sent with no page (pageid 0) and the technology screen is not open, the
        // response is then dropped unread.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        if (!DataMgr.Instance.AlliaCasDataMgr.UIAlliance_Technology_Opened && pageid == 0)
        {
            return;
        }
        // pageid doubles as the mode flag. Non-zero means open that page with the result; zero
        // means only notify listeners through event 373.
        s2c_league_technology_base_info_response proto = Serialize.Gamelogic_Deserialize<s2c_league_technology_base_info_response>(msg);
        if (proto.error_code == 0)
        {
            Alliance_Tech_Base_Info _BaseInfo = new Alliance_Tech_Base_Info();
            _BaseInfo._refresh_time = proto.refresh_time;
            // league_tech may be absent. Then no target technology is set on the base info and
            // ID_Alliance_Tech keeps its previous value.
            if (proto.league_tech != null)
            {
                Alliance_Reas_Item_Info _Ally_Tech = new Alliance_Reas_Item_Info(proto.league_tech.tech_id
                    , proto.league_tech.tech_type, proto.league_tech.tech_level, proto.league_tech.tech_point,
                    proto.league_tech.tech_status, proto.league_tech.reward_item);
                // tech_set_type 1 marks the alliance's target technology.
                // All_League_Technology_Response uses the stored ID_Alliance_Tech to give the
                // matching list entry the same mark.
                _Ally_Tech.tech_set_type =1;
                _BaseInfo._Targert_Tech = _Ally_Tech;
                DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech = proto.league_tech.tech_id;
            }
            // All three system slots are cleared before refilling. A reply with fewer system
            // technologies then leaves the rest at 0, not at old ids; for example, two returned
            // technologies give slots a, b, 0. All_League_Technology_Response compares list
            // entries against these slots.
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[0] = 0;
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[1] = 0;
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[2] = 0;
            _BaseInfo.lis_sys_tech = new List<Alliance_Reas_Item_Info>();
            for (int i = 0; i < proto.sys_tech.Count; i++)
            {
               Alliance_Reas_Item_Info _Alliance_Sys_Tech = new Alliance_Reas_Item_Info(proto.sys_tech[i].tech_id, 
                    proto.sys_tech[i].tech_type, proto.sys_tech[i].tech_level
                    , proto.sys_tech[i].tech_point, proto.sys_tech[i].tech_status, 
                    proto.sys_tech[i].reward_item);
               _Alliance_Sys_Tech.tech_set_type = 2;
               _BaseInfo.lis_sys_tech.Add(_Alliance_Sys_Tech);
               // Slot i takes the id of the i-th system technology in the order the reply lists
               // them.
               DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[i] = proto.sys_tech[i].tech_id;
                //如果目标科技等于系统科技中的id
                if (proto.league_tech != null && (proto.sys_tech[i].tech_id == proto.league_tech.tech_id))
                {
                   // When the target technology is also one of the system technologies, the target
                   // entry takes that system entry's reward_item, replacing the one copied from
                   // league_tech.
                   _BaseInfo._Targert_Tech.reward_item = proto.sys_tech[i].reward_item;
                }
            }
            if (pageid!=0)
            {
                UIMgr.Instance.Open((EUIPage)pageid,_BaseInfo);
                // pageid is reset after opening the page, so a later base info reply with no page
                // set goes to the event branch.
                pageid = 0;
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<Alliance_Tech_Base_Info>(ECoreEventType.EID_Update_Alliance_Technology, _BaseInfo)); 
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    /// <summary>
    /// 请求联盟所有科技列表
    /// </summary>
    public void All_League_Technology_Request()//2509
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        // The request carries no fields. The response marks entries using ids stored by earlier
        // base info or refresh replies, so no entry is marked until one of those has arrived.
        c2s_all_league_technology_request proto = new c2s_all_league_technology_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2509, msg, All_League_Technology_Response);
    }
    void All_League_Technology_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_all_league_technology_response proto = Serialize.Gamelogic_Deserialize<s2c_all_league_technology_response>(msg);
        if (proto.error_code == 0)
        {
            List<Alliance_Reas_Item_Info> ListTech = new List<Alliance_Reas_Item_Info>();
            for (int i = 0; i < proto.tech_list.Count; i++)
            {
                Alliance_Reas_Item_Info _Alliance_Tech = new Alliance_Reas_Item_Info(proto.tech_list[i].tech_id
                    , proto.tech_list[i].tech_type, proto.tech_list[i].tech_level, proto.tech_list[i].tech_point,
                    proto.tech_list[i].tech_status, proto.tech_list[i].reward_item);
                //明确这个科技的作用
                if (_Alliance_Tech.id == DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech)
                {
                    // The target check runs first, so an id that is both the target and a system
                    // technology is marked 1. Ids matching any of the three system slots get 2,
                    // and all others keep the constructor's value.
                    _Alliance_Tech.tech_set_type = 1;
                }
                else if (_Alliance_Tech.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[0] ||
                    _Alliance_Tech.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[1] ||
                    _Alliance_Tech.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[2])
                {
                    _Alliance_Tech.tech_set_type = 2;
                }
                ListTech.Add(_Alliance_Tech);
            }
            if (IsOpenTech == false)
            {
                // The calendar page is opened only while IsOpenTech is false. Event 371 is
                // dispatched in both cases, so listeners get the list whether or not the page was
                // opened here.
                UIMgr.Instance.Open(EUIPage.UI_Alliance_TechnologyCalendar, ListTech);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<Alliance_Reas_Item_Info>>(371, ListTech));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    #region 联盟捐赠资源
    /// <summary>
    /// 联盟捐赠资源请求
    /// </summary>
    /// <param name="_Type"></param>
    public void League_Donate_Info_Request(uint _Type, EUIPage _page)//2468
    {
        // Both values are read back by the response to choose the fields to fill and the page to
        // open.
        m_Type = _Type;
        pageid = (int) _page;

        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_donate_info_request proto = new c2s_league_donate_info_request();
        // The sender, the current city's GUID and the league id all come from DataMgr, so the
        // caller supplies only the resource type and the page.
        proto.role_id = DataMgr.Instance.UserData.UserID;
        proto.city_id = DataMgr.Instance.GetCurCastleInfo().GUID;
        proto.target_role_id = DataMgr.Instance.UserData.LeagueID;
        proto.resource_type = _Type;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2468, msg, League_Donate_Info_Response);
    }
    void League_Donate_Info_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_donate_info_response proto = Serialize.Gamelogic_Deserialize<s2c_league_donate_info_response>(msg);
        if (proto.error_code == 0)
        {
            Alliance_Donate_Res_Info _Info = new Alliance_Donate_Res_Info();
            // March time, target kingdom, grid and march type are copied for every resource type.
            _Info.march_time = proto.march_time;
            _Info.target_kingdom = proto.target_kingdom;
            _Info.target_grid_x = proto.target_grid_x;
            _Info.target_grid_y = proto.target_grid_y;
            _Info.march_type = proto.march_type;
            // Only resource type 0 fills tax, cap, price update time and prices; for other types
            // those fields stay at the object's defaults. gameRunTime records Time.time when the
            // reply arrives, next to the server's price_update_ltime.
            if (m_Type == 0)
            {
                _Info.res_Tax = proto.res_Tax;
                _Info.res_max = proto.res_max;
                _Info.price_update_ltime = proto.price_update_ltime;
                _Info.gameRunTime = Time.time;
                _Info.price_info = new List<Floats_TDB>();
                // Prices are added in a fixed order, each as the _cur and _fur pair: index 0 is
                // food, 1 wood, 2 stone and 3 iron.
                _Info.price_info.Add(new Floats_TDB(proto.price.food_cur, proto.price.food_fur));
                _Info.price_info.Add(new Floats_TDB(proto.price.wood_cur, proto.price.wood_fur));
                _Info.price_info.Add(new Floats_TDB(proto.price.stone_cur, proto.price.stone_fur));
                _Info.price_info.Add(new Floats_TDB(proto.price.iron_cur, proto.price.iron_fur));
            }
            // The page stored by the request is opened with the info, and pageid is reset to 0.
            UIMgr.Instance.Open((EUIPage)pageid, _Info);
            pageid = 0;
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    #region 行军
    //proto.new_message.c2s_map_march_request
    public void Send_Map_march_Request(marchinfo mInfo,int _Time,uint _targertid=0)
    {
        // The march time is checked before anything else. When Judge_March_Limit rejects it, a tip
        // is shown and nothing is sent, so the stored march fields keep the previous march's
        // values.
        if (!March_Time_Compute.Judge_March_Limit(_Time))
        {
            March_Time_Compute.Show_March_limit_Tips();        
            return;
        }
        m_march_type = (int)mInfo.MType;
        // The previous march's copies are cleared before this march's armies and resources are
        // recorded.
        alist.Clear();
        rlist.Clear();
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_map_march_request proto = new c2s_map_march_request();
        proto.target_id = _targertid;
        // A null Alist or Rlist sends an empty list for that part. Each army is converted to the
        // wire ArmyInfo and is also kept in the field alist for the response.
        if (mInfo.Alist!=null)
        {
            for (int i = 0; i < mInfo.Alist.Count; i++)
            {
                ArmyInfo armyInfo = new ArmyInfo();
                armyInfo.AID = mInfo.Alist[i].AID;
                armyInfo.ACount = mInfo.Alist[i].ACount;
                proto.army_list.Add(armyInfo);
                alist.Add(mInfo.Alist[i]);
            }
        }
        if (mInfo.Rlist != null)
        {
            for (int i = 0; i < mInfo.Rlist.Count; i++)
            {
                // Each resource's count and type are cast to int for the wire message. The
                // original entry is kept in the field rlist.
                proto.rlist.Add(new CollectRes()
                {
                    rcount = (int)mInfo.Rlist[i].RCount,
                    rtype = (int)mInfo.Rlist[i].Rtype
                }
                    );
                rlist.Add(mInfo.Rlist[i]);
            }
        }
        proto.march_type = (MarchType)mInfo.MType;
        // castle_id comes from DataMgr.CCastleGuid. The response takes the source position from
        // GetCurCastleInfo when the reply arrives.
        proto.castle_id = DataMgr.CCastleGuid;
        proto.target_grid_x = mInfo.TargetX;
        proto.target_grid_y = mInfo.TargetY;
        proto.hero_id = mInfo.HeroID;
        // The target is stored because the response sets TargetX and TargetY from these fields,
        // not from the reply.
        pos_x = mInfo.TargetX; pos_y = mInfo.TargetY;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2737, msg, Send_March_Response);
    }
    void Send_March_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_map_march_response proto = Serialize.Gamelogic_Deserialize<s2c_map_march_response>(msg);
        marchinfo minfo = new marchinfo();
        if (proto.error_code == 0)
        {
            // The owner fields come from the local user, since the march was sent by this client.
            minfo.UserID = DataMgr.Instance.UserData.UserID;
            minfo.user_icon = (uint)DataMgr.Instance.UserData.HeadID;
            minfo.UserName = DataMgr.Instance.UserData.UserName;
            minfo.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
            minfo.marchID = proto.marching_id;
            minfo.left_time = proto.marching_left_time;
            minfo.Speedlist = new List<march_speed_info>();
            //计算行军总时间
            for (int i = 0; i < proto.Speedlist.Count; i++)
            {
                march_speed_info _speedinfo = new march_speed_info(proto.Speedlist[i].march_speed,proto.Speedlist[i].march_time);
                minfo.Speedlist.Add(_speedinfo);
                // total_time adds up march_time over every speed segment in the reply. For
                // example, segments of 30 and 45 give a total of 75.
                minfo.total_time += _speedinfo.marh_time;
            }
            // March type and target come from fields saved by the request. The source is the
            // current castle's position when the reply arrives.
            minfo.MType = (march_Type)m_march_type;
            minfo.SourceX = DataMgr.Instance.GetCurCastleInfo().PosX;
            minfo.SourceY = DataMgr.Instance.GetCurCastleInfo().PosY;
            minfo.TargetX = pos_x;
            minfo.TargetY = pos_y;
            minfo.march_color = proto.marching_color;
            // The stored armies and resources are copied in one by one. The next march request
            // clears the fields, not these lists, so this march keeps its data.
            if (minfo.Alist == null)
            {
                minfo.Alist = new List<Army_Info>();
            }
            for (int i = 0; i < alist.Count; i++)
            {
                minfo.Alist.Add(alist[i]);
            }
            minfo.Rlist = new List<Collect_Res>();
            for (int i = 0; i < rlist.Count; i++)
            {
                minfo.Rlist.Add(rlist[i]);
            }
            // The march is added to the march dictionary and drawn on the map only in the kingdom
            // scene. In other scenes only the timer entry and the notice below are added.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                DataMgr.Instance.AddmarchInfoDictionary(minfo);
                KindomSceneMgr.Instance.CreatmarchMapView(minfo.marchID, false, null);
            }
            //将行军信息变成定时器信息
            marchinfo _Barmarchinfo = new marchinfo();
            // The map march is converted into a separate marchinfo for the timer bar. That copy is
            // queued under its march id and the castle id given in the reply.
            NetUsefulTool.Convert_BarMarchInfo(minfo, ref _Barmarchinfo);           
            BarInfo _Mbarinfo = new BarInfo(_Barmarchinfo.marchID, proto.castle_id, _Barmarchinfo);
            DataMgr.Instance.AddCityTimeQueue(_Mbarinfo);
            // A notice with the localized text for key union_102 is added to the main UI.
            UIMgr.Instance.AddMainUINotify(I18N.T("union_102"));
            //_Barmarchinfo对象重复利用
            NetUsefulTool.Follow_Army(_Barmarchinfo.marchID, _Barmarchinfo.MType);
        }
        else
        {
           UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    #region 联盟资源
    /// <summary>
    /// 外部资源数量查询请求
    /// </summary>
    public void Outside_Resource_Request()//2496
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_outside_resource_request proto = new c2s_outside_resource_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2496, msg, Outside_Resource_Response);
    }
    void Outside_Resource_Response(byte[] msg)
    {
        // No error_code is checked; the page opens with whatever amounts the reply holds.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_outside_resource_response proto = Serialize.Gamelogic_Deserialize<s2c_outside_resource_response>(msg);
        // The eight outside amounts are added in a fixed order, so index 0 is food, 4 silver and 7
        // spice.
        List<long> alist = new List<long>();
        alist.Add(proto.out_food);
        alist.Add(proto.out_wood);
        alist.Add(proto.out_stone);
        alist.Add(proto.out_iron);
        alist.Add(proto.out_silver);
        alist.Add(proto.out_indenture);
        alist.Add(proto.out_manuscript);
        alist.Add(proto.out_spice);
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Resourcessituation, alist);
    }
    /// <summary>
    /// 捐献收获排行榜查询请求
    /// </summary>
    /// <param name="_Type">捐献/收获</param>
    public void Order_List_Request(Oreder_Type _Type, EUIPage _Pageid)//4201
    {
        // The page is stored before the popup opens; the ranking response opens it and resets
        // pageid.
        pageid = (int)_Pageid;       
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_order_list_request proto = new c2s_order_list_request();
        // The client enum is cast to the wire enum OrederType. Self_Order_Rank_Request casts it
        // the same way.
        proto.order_type = (OrederType)_Type;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(4201, msg, Order_List_Response);
    }
    void Order_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_order_list_response proto = Serialize.Gamelogic_Deserialize<s2c_order_list_response>(msg);
        if (proto.error_code == 0)
        {
            List<Alliance_Donate_Randking_info> alist = new List<Alliance_Donate_Randking_info>();
            for (int i = 0; i < proto.order_list.Count; i++)
            {
                // Each ranking entry keeps only the name and score, in the order the server sent
                // them.
                Alliance_Donate_Randking_info _info = new Alliance_Donate_Randking_info(proto.order_list[i].name, proto.order_list[i].scores);
                alist.Add(_info);
            }
            // The page stored by the request is opened with the ranking, and pageid is reset to 0.
            UIMgr.Instance.Open((EUIPage)pageid, alist);
            pageid = 0;
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    /// <summary>
    /// 捐献、收获资源请求
    /// </summary>
    /// <param name="_Type"></param>
    public void Donate_Log_List_Request(Log_Type _Type)//4203
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_log_list_request proto = new c2s_log_list_request();
        // The log type is cast to the wire LogRecordType; no page or event id is stored for this
        // request.
        proto.log_type = (LogRecordType)_Type;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(4203, msg, Donate_Log_List_Response);
    } 
    void Donate_Log_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_log_list_response proto = Serialize.Gamelogic_Deserialize<s2c_log_list_response>(msg);
        // No error_code is checked. The entries, in the server's order, are always dispatched to
        // listeners as event 377.
        List<Alliance_Donate_Log_info> alist = new List<Alliance_Donate_Log_info>();
        for (int i = 0; i < proto.log_list.Count; i++)
        {
            Alliance_Donate_Log_info info = new Alliance_Donate_Log_info(proto.log_list[i].role_name,
                proto.log_list[i].config_num, proto.log_list[i].log_time);
            alist.Add(info);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<Alliance_Donate_Log_info>>(377, alist));
    }
    /// <summary>
    /// 自身总捐赠和收获排名、
    /// </summary>
    public void Self_Order_Rank_Request(Oreder_Type _Type, int _Event)//4207
    {
        // Eventid picks the event the reply fires. Unlike most requests here, this one does not
        // open UI_Popup, and its response does not close it.
        Eventid = _Event;
        byte[] msg = null;
        c2s_self_order_rank_request proto = new c2s_self_order_rank_request();
        proto.order_type = (OrederType)_Type;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(4207, msg, Self_Order_Rank_Response);
    }
    void Self_Order_Rank_Response(byte[] msg)
    {
        s2c_self_order_rank_response proto = Serialize.Gamelogic_Deserialize<s2c_self_order_rank_response>(msg);
        // Eventid 0, 1 and 2 select the ranking, technology and donate rank events; any other
        // value dispatches nothing. No error_code is checked, so order_rank is passed on as
        // received.
        switch (Eventid)
        {
            case 0:
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank, proto.order_rank));
                break;
            case 1:
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Alliance_Technology_Event_Init_My_Rank, proto.order_rank));
                break;
            case 2:
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Alliance_Donate_Event_Init_My_Rank, proto.order_rank));
                break;
        }

    }
    #endregion

    #region 联盟战争
    //请求联盟敌对列表
    public void Get_League_Enemy_List_Request(int _Eventid)//2511
    {
        // Eventid 0 makes the response open the hostile page. Any other value makes it dispatch
        // event 386.
        Eventid = _Eventid;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_get_league_enemy_list_request proto = new c2s_get_league_enemy_list_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2511, msg, Get_League_Enemy_List_Response);
    }
    void Get_League_Enemy_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_league_enemy_list_response proto = Serialize.Gamelogic_Deserialize<s2c_get_league_enemy_list_response>(msg);
        if (proto.error_code == 0)
        {
            List<Enemy_LeagueInfo> alist = new List<Enemy_LeagueInfo>();
            for (int i = 0; i < proto.enemy_list.Count; i++)
            {
                Enemy_LeagueInfo _info = new Enemy_LeagueInfo(
                    proto.enemy_list[i].league_id,
                    proto.enemy_list[i].league_name,
                    proto.enemy_list[i].league_tag,
                    proto.enemy_list[i].league_lv,
                    proto.enemy_list[i].leaguecastle_x,
                    proto.enemy_list[i].leaguecastle_y,
                    proto.enemy_list[i].kingdom_id,
                    proto.enemy_list[i].league_power,
                    proto.enemy_list[i].league_language,
                    proto.enemy_list[i].protocol_state,
                    proto.enemy_list[i].protocol_content);
                // The flag is not a constructor argument, so it is wrapped in LeagueFlagInfo and
                // assigned after construction.
                LeagueFlagInfo league_Flag = new LeagueFlagInfo(proto.enemy_list[i].league_flag);

                _info.league_flag = league_Flag;
                alist.Add(_info);
            }
            if (Eventid == 0)
            {
                // Eventid 0 opens the hostile page with the list. Any other value dispatches the
                // same list as event 386.
                UIMgr.Instance.Open(EUIPage.UI_Alliance_Hostile,alist);   
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<Enemy_LeagueInfo>>(386, alist));
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    //联盟求和
    public void League_Make_Peace_Request(int _leagueid,string _content)//2515
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_make_peace_request proto = new c2s_league_make_peace_request();
        // The league id is passed as an int here; the declare war request casts its uint argument
        // to int for the same field type.
        proto.league_id = _leagueid;
        proto.content = _content;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2515, msg, League_Make_Peace_Response);
    }
    void League_Make_Peace_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_make_peace_response proto = Serialize.Gamelogic_Deserialize<s2c_league_make_peace_response>(msg);
        if (proto.error_code == 0)
        {
            // Success only dispatches a true-valued event asking listeners to update the hostile
            // state. Nothing from the reply is read.
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Alliance_Hostile_Update_State0_Request, true));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    //同意或拒绝求和
    public void League_Peace_Answer_Request(int _leagueid ,int _content)//2517
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_peace_answer_request proto = new c2s_league_peace_answer_request();
        proto.league_id = _leagueid;
        // The answer is sent as the int the caller passes; this class does not define which values
        // mean agree or refuse.
        proto.answer = _content;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2517, msg, League_Peace_Answer_Response);
    }
    void League_Peace_Answer_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_peace_answer_response proto = Serialize.Gamelogic_Deserialize<s2c_league_peace_answer_response>(msg);
        if (proto.error_code == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Alliance_Hostile_Update_State0_Request, true));
        }
        else
        {
            // The update event is dispatched before the error popup as well as on success, so
            // listeners are told to update the hostile state either way.
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Alliance_Hostile_Update_State0_Request, true));
           UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #region 战争历史信息
    /// <summary>
    /// 发起联盟宣战请求
    /// </summary>
    public void League_Declare_War_Request(uint _leagueid)//2513
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_declare_war_request proto = new c2s_league_declare_war_request();
        // The uint id is cast to int for the request field.
        proto.league_id = (int)_leagueid;
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2513, msg, League_Declare_War_Response);
    }
    void League_Declare_War_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_declare_war_response proto = Serialize.Gamelogic_Deserialize<s2c_league_declare_war_response>(msg);
        if (proto.error_code == 0)
        {
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion
    /// <summary>
    /// 联盟历史信息界面请求
    /// </summary>
    public void Get_League_History_War_List_Request()//2519
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_get_league_history_war_list_request proto = new c2s_get_league_history_war_list_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2519, msg, Get_League_History_War_List_Response);
    }
    void Get_League_History_War_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_league_history_war_list_response proto = Serialize.Gamelogic_Deserialize<s2c_get_league_history_war_list_response>(msg);
        if (proto.error_code == 0)
        {
            List<History_WarInfo> alist = new List<History_WarInfo>();
            for (int i = 0; i < proto.war_list.Count; i++)
            {
                History_WarInfo _history_WarInfo = new History_WarInfo(
                    proto.war_list[i].league_name,
                    proto.war_list[i].league_tag,
                    proto.war_list[i].league_lv,
                    proto.war_list[i].league_power,
                    proto.war_list[i].league_language,
                    proto.war_list[i].result,
                    proto.war_list[i].end_time);
                // As with enemy leagues, the flag is wrapped in LeagueFlagInfo and attached after
                // construction.
                LeagueFlagInfo league_Flag = new LeagueFlagInfo(proto.war_list[i].league_flag);
                _history_WarInfo.league_flag = league_Flag;
                alist.Add(_history_WarInfo);
            }
            // The war history goes to listeners as event 378; no page is opened here.
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<History_WarInfo>>(378, alist));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }
    #endregion

    #region 战事一览
    /// <summary>
    /// 联盟战事列表请求
    /// </summary>
    public void Get_League_Fight_List_Request(int _Eventid)//2521
    {
        // Eventid 0 makes the response open the war page; any other value makes it dispatch event
        // 384.
        Eventid = _Eventid;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_get_league_fight_list_request proto = new c2s_get_league_fight_list_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(2521, msg, Get_League_Fight_List_Response);
    }
    void Get_League_Fight_List_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_league_fight_list_response proto = Serialize.Gamelogic_Deserialize<s2c_get_league_fight_list_response>(msg);
        if (proto.error_code == 0)
        {
            List<League_FightInfo> alist = new List<League_FightInfo>();
            // A null or empty fight_list gives an empty list, which is still opened or dispatched
            // below.
            if (proto.fight_list != null && proto.fight_list.Count > 0)
            {
                for (int i = 0; i < proto.fight_list.Count; i++)
                {
                    // Each side is optional. Only the attacker and defender parts present in the
                    // reply are filled, and absent ones stay at League_FightInfo's defaults. An
                    // entry may have a player or mass attacker and a player, alliance castle or
                    // tribe defender.
                    League_FightInfo _League_FightInfo = new League_FightInfo(proto.fight_list[i].fight_type, proto.fight_list[i].left_time,proto.fight_list[i].init_time);
                    if (proto.fight_list[i].player_attacker != null)
                    {
                        _League_FightInfo.player_attacker = new Player_FightInfo(proto.fight_list[i].player_attacker.player_name, 
                            proto.fight_list[i].player_attacker.icon_id,proto.fight_list[i].player_attacker.league_tag, 
                            proto.fight_list[i].player_attacker.kingdom_id,
                            proto.fight_list[i].player_attacker.posx,
                            proto.fight_list[i].player_attacker.posy);
                    }
                    if (proto.fight_list[i].mass_attacker!=null)
                    {
                        // The mass attacker's name, flag, kingdom and grid are read from its
                        // nested castle record. Its times and army counts come from the mass
                        // record itself.
                        _League_FightInfo.mass_attacker = new Mass_B_Info(proto.fight_list[i].mass_attacker.mass_id, proto.fight_list[i].mass_attacker.mass_state,
                            proto.fight_list[i].mass_attacker.castle.userName, proto.fight_list[i].mass_attacker.castle.league_flag, 
                            proto.fight_list[i].mass_attacker.castle.kingID, 
                            proto.fight_list[i].mass_attacker.castle.gridX,
                            proto.fight_list[i].mass_attacker.castle.gridY,
                            proto.fight_list[i].mass_attacker.total_time,
                            proto.fight_list[i].mass_attacker.left_time,
                            proto.fight_list[i].mass_attacker.allow_army,
                            proto.fight_list[i].mass_attacker.cur_army);
                    }
                    if (proto.fight_list[i].player_defender != null)
                    {
                        _League_FightInfo.player_defender = new Player_FightInfo(proto.fight_list[i].player_defender.player_name, proto.fight_list[i].player_defender.icon_id,
                            proto.fight_list[i].player_defender.league_tag, proto.fight_list[i].player_defender.kingdom_id, 
                            proto.fight_list[i].player_defender.posx, proto.fight_list[i].player_defender.posy);
                    }
                    if (proto.fight_list[i].lcastle_defender != null)
                    {
                        _League_FightInfo.lcastle_defender = new League_CastleFightInfo(proto.fight_list[i].lcastle_defender.league_tag,
                              proto.fight_list[i].lcastle_defender.kingdom_id, proto.fight_list[i].lcastle_defender.posx,
                              proto.fight_list[i].lcastle_defender.posy);
                    }
                    if (proto.fight_list[i].tribe_defender != null)
                    {
                        _League_FightInfo.tribe_defender = new Tribe_GroundInfo(proto.fight_list[i].tribe_defender.cfg_id,
                              proto.fight_list[i].tribe_defender.kingdom_id, proto.fight_list[i].tribe_defender.posx, proto.fight_list[i].tribe_defender.posy);
                    }
                    alist.Add(_League_FightInfo);
                }
            }
            if (Eventid == 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_Alliance_war, alist);   
            }
            else//更新事件
            {
                // Any non-zero Eventid sends the list as event 384, so an open war page can update
                // without reopening.
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<League_FightInfo>>(384, alist));
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (uint)proto.error_code);
        }
    }   
    /// <summary>
    /// 战争记录
    /// </summary>
    public void Get_League_War_Record_Request()//4205
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] msg = null;
        c2s_league_war_record_request proto = new c2s_league_war_record_request();
        msg = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(4205, msg, Get_League_War_Record_Response);

    }
    void Get_League_War_Record_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_league_war_record_response proto = Serialize.Gamelogic_Deserialize<s2c_league_war_record_response>(msg);
        // No error_code is checked. Each record's war_type is cast to int, and the list opens the
        // war record page every time.
        List<War_Record_Info> alist = new List<War_Record_Info>();
        for (int i = 0; i < proto.record_list.Count; i++)
        {
            War_Record_Info _info = new War_Record_Info((int)proto.record_list[i].war_type,
                proto.record_list[i].attacker, proto.record_list[i].attack_tag, proto.record_list[i].defender,
                proto.record_list[i].defend_tag, proto.record_list[i].war_result, proto.record_list[i].war_time,
                proto.record_list[i].kindom_id, proto.record_list[i].fight_x, proto.record_list[i].fight_y);
            alist.Add(_info);
        }
        UIMgr.Instance.Open(EUIPage.UI_Alliance_WarRecord, alist);
    }
    #endregion
}
