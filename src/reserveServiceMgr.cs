/*
 * Holds the client copy of the reserve service state per city and exchanges it with the game
 * server. Opening the page starts a chain. SetCallupingState() resets every castle to false, then
 * message 3401 is sent. Its response fills the reserve list, per-city maxima and in-progress
 * call-ups, then sends message 2648, whose response rebuilds per-city army, trap and hurt totals
 * and raises an army-info event. A call-up goes out as message 3403. ResSerInst must run before
 * the ArmTable lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using proto;
using proto.new_message;

public class reserveServiceMgr : MonoBehaviour
{
    private static reserveServiceMgr Inst;
    /// <summary>
    /// Sum of all_count over ReserveService_list, recomputed by both response handlers that replace
    /// the list.
    /// </summary>
    public uint ReserveServiceAllNum;
    public Dictionary<string, Dictionary<string,string>> ArmTable;
    public uint total_time;
    public uint left_time;
    public List<army_num_info> ReserveService_list = new List<army_num_info>();
    /// <summary>
    /// These five maps are keyed by city_id and are cleared and rebuilt together on each 2648
    /// response that has data.
    /// </summary>
    public Dictionary<int, AllCity_army_Info> AllCity_army_InfoByCityID = new Dictionary<int, AllCity_army_Info>();
    public Dictionary<int, int> AllCity_army_InCity = new Dictionary<int, int>();
    public Dictionary<int, int> AllCity_army_CountByCityID = new Dictionary<int, int>();
    public Dictionary<int, int> AllCity_Trap_CountByCityID = new Dictionary<int, int>();
    public Dictionary<int, int> AllCity_hurt_count_CountByCityID = new Dictionary<int, int>();
    public Dictionary<int, List<army_num_info>> CallUpIngGroup = new Dictionary<int, List<army_num_info>>();
    /// <summary>
    /// Keyed by castle GUID. The two-argument SetCallupingState only updates keys added by the last
    /// reset.
    /// </summary>
    public Dictionary<uint, bool> IsCalluping_State_Group = new Dictionary<uint, bool>();
    public Dictionary<int, int> G_maxValueByCity = new Dictionary<int, int>();
    public bool IsTraingComeIn;

    public static reserveServiceMgr Instance
    {
        get { return Inst; }
    }

    void Awake()
    {
        Inst = this;
        // Subscribing here and unsubscribing in OnDestroy keeps the static event from calling a
        // destroyed instance.
        EventSysteam.UpdataRsUI += UpdataRsUIFunc;
    }

    public void OnDestroy()
    {
        EventSysteam.UpdataRsUI -= UpdataRsUIFunc;
    }
    /// <summary>
    /// Closes the page first, then reopens it with the same reset and request that flagPointTouch
    /// uses.
    /// </summary>
    private void UpdataRsUIFunc()
    {

        UIMgr.Instance.Close(EUIPage.UI_ReserveService);
        Log.E("通过方式2打开UI_ReserveService！！！！！！！！！！！！！");
        UIMgr.Instance.Open(EUIPage.UI_ReserveService, null);
        Instance.SetCallupingState();
        Instance.s2c_get_ReserveService_request();

    }


    /// <summary>
    /// An unknown CityID is only logged and not added, so a city missing from the last reset never
    /// gets a flag.
    /// </summary>
    public void SetCallupingState(uint CityID,bool IsCallUp)
    {
        if (IsCalluping_State_Group.ContainsKey(CityID) == true)
        {
            Debug.LogError("CityID=" + CityID +"             "+"IsCallUp=" + IsCallUp);
            IsCalluping_State_Group[CityID] = IsCallUp;
        }
        else
        {
            Debug.LogError("CityID NO FIND!" + CityID);
        }
    }

    

    public void SetCallupingState()
    {
        
        // Clearing first drops flags for castles no longer listed. Add throws if CastlesInfo
        // repeats a GUID.
        IsCalluping_State_Group.Clear();

        foreach (UserCastleInfo castle in DataMgr.Instance.CastlesInfo)
        {
            IsCalluping_State_Group.Add(castle.GUID, false);
        }
    }
    

    public void ResSerInst()
    {
        ArmTable = ConfigMgr.Instance.getTable("fight_arms");
    }

    /// <summary>
    /// Keys are the decimal id text, and a missing id gives an empty string. ArmTable must already
    /// be loaded by ResSerInst.
    /// </summary>
    public string GetArmyIconRes(int ArmyID)
    {
        string IconStr = string.Empty;
        if (ArmTable.ContainsKey(ArmyID.ToString()))
        {
            IconStr = ArmTable[ArmyID.ToString()]["icon"];
            return IconStr;
        }
        else
        {
            return IconStr;
        }
    }

    public string GetArmyTypeName(int ArmyID)
    {
        string NameStr = string.Empty;
        if (ArmTable.ContainsKey(ArmyID.ToString()))
        {
            NameStr = ArmTable[ArmyID.ToString()]["key_name"];
            return I18N.T(NameStr);
        }
        else
        {
            return NameStr;
        }
    }
    /// <summary>
    /// Returns "NO FIND" when the level has no row.
    /// </summary>
    public string GetCitySpriteResStr(int cityLv)
    {
        Debug.Log("===========================cityLv" + cityLv);
        string SpriteName = "NO FIND";
        if (ConfigMgr.Instance.getTable("city_level").ContainsKey(cityLv.ToString()))
        {
            SpriteName = ConfigMgr.Instance.getTable("city_level")[cityLv.ToString()]["icon"];
            return SpriteName;
        }
        else
        {
            return SpriteName;
        }
    }

    public void c2s_get_AllCity_army_trap_data_request()
    {
        byte[] msg = null;
        c2s_get_AllCity_army_trap_data_request pro = new c2s_get_AllCity_army_trap_data_request();
        pro.user_id = DataMgr.Instance.UserData.UserID;
        msg = Serialize.GetProtocolBuffer<c2s_get_AllCity_army_trap_data_request>(pro);
        NetMgr.Instance.SendMessageToGameSvr(2648, msg, s2c_get_AllCity_army_trap_data_response);
    }

    public void s2c_get_AllCity_army_trap_data_response(byte[] msg)
    {
        s2c_get_AllCity_army_trap_data_response pro = Serialize.Gamelogic_Deserialize<s2c_get_AllCity_army_trap_data_response>(msg);
        // An empty army_list keeps the previous totals and raises no event.
        if (pro.army_list.Count > 0)
        {

            AllCity_army_InfoByCityID.Clear();
            AllCity_army_InCity.Clear();
            AllCity_army_CountByCityID.Clear();
            AllCity_Trap_CountByCityID.Clear();
            AllCity_hurt_count_CountByCityID.Clear();
            foreach (AllCity_army_Info info in pro.army_list)
            {
                AllCity_army_InfoByCityID.Add(info.city_id, info);

                // For example, army entries with all 10 and 5, hurt 2 and 0, and normal 8 and 5,
                // plus one trap of 3, give army 15, hurt 2, in-city 13 and traps 3.
                int num = 0;
                int trapnum = 0;
                int innum = 0;
                int hurt_num = 0;
                foreach (army_num_info Aninfo in info.army_InfoGroup)
                {
                    num += Aninfo.all_count;
                    hurt_num += Aninfo.hurt_count;
                    innum += Aninfo.normal_count;
                }             
                foreach (army_num_info Traninfo in info.trap_InfoGroup)
                {
                    trapnum += Traninfo.all_count;
                }

                // These Adds throw if army_list repeats a city_id.
                AllCity_army_CountByCityID.Add(info.city_id,num);
                AllCity_Trap_CountByCityID.Add(info.city_id, trapnum);
                AllCity_hurt_count_CountByCityID.Add(info.city_id, hurt_num);
                AllCity_army_InCity.Add(info.city_id, innum);
            }


            // The event type depends on armygather's training-complete flag.
            if ( armygather.Instance.p_TrainIngIscomplete == true)
            {
                EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_create_army);
            }
            else
            {
                EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_none);
            }
        }
    }

    public void s2c_get_ReserveService_request()
    {
        byte[] msg = null;
        c2s_get_ReserveService_request pro = new c2s_get_ReserveService_request();
        pro.user_id = DataMgr.Instance.UserData.UserID;
        msg = Serialize.GetProtocolBuffer<c2s_get_ReserveService_request>(pro);
        NetMgr.Instance.SendMessageToGameSvr(3401, msg, c2s_get_ReserveService_response);
    }

    private void c2s_get_ReserveService_response(byte[] msg)
    {
        s2c_get_ReserveService_response pro = Serialize.Gamelogic_Deserialize<s2c_get_ReserveService_response>(msg);
        // The server list replaces the stored one. It is not merged.
        ReserveService_list.Clear();
        ReserveService_list.AddRange(pro.reserveservice_list);
        ReserveServiceAllNum = 0;
        foreach (army_num_info info in ReserveService_list)
        {
            ReserveServiceAllNum += (uint)info.all_count;
        }

        G_maxValueByCity.Clear();
        foreach (rsincity_callupmaxvalue info in pro.callupmaxvalue_group)
        {
            G_maxValueByCity.Add(info.city_id, (int)info.maxvalue);
        }

        CallUpIngGroup.Clear();
        foreach (AllCity_army_Info info in pro.calluping_group)
        {
            CallUpIngGroup.Add(info.city_id, info.army_InfoGroup);
            // This only sets flags for cities that SetCallupingState() added before the request.
            SetCallupingState((uint)(info.city_id),true);
        }
        // Chains the army and trap request, so those totals refresh after each reserve update.
        c2s_get_AllCity_army_trap_data_request();
    }

    /// <summary>
    /// The parameter hides the field of the same name, so the argument list is what gets sent.
    /// </summary>
    public void s2c_callup_request(int cityID, List<army_num_info> ReserveService_list)
    {
        byte[] msg = null;
        c2s_callup_request pro = new c2s_callup_request();

        pro.city_id = cityID;
        pro.reserveservice_list.AddRange(ReserveService_list);

        msg = Serialize.GetProtocolBuffer<c2s_callup_request>(pro);
        NetMgr.Instance.SendMessageToGameSvr(3403, msg, c2s_callup_response);
        Debug.LogError("请求征召！");
    }

    private void c2s_callup_response(byte[] msg)
    {
        s2c_callup_response pro = Serialize.Gamelogic_Deserialize<s2c_callup_response>(msg);
        if (pro.error_id == 0)
        {
            Debug.LogError("请求征召返回，error_id == 0！");

            total_time = pro.total_time;
            left_time = pro.left_time;
            BarInfo bar = new BarInfo(TimeQueueType.Recruit_Army, 43212, (uint)pro.city_id);
            // The bar runs for total_time, not left_time.
            bar.Seconds = (int)pro.total_time;
            DataMgr.Instance.AddCityTimeQueue(bar);

            // An existing list is refilled in place, so other holders of it see the new content. A
            // new city stores the response's list itself.
            if (CallUpIngGroup.ContainsKey(pro.city_id))
            {
                CallUpIngGroup[pro.city_id].Clear();
                CallUpIngGroup[pro.city_id].AddRange(pro.calluping_group);
            }
            else
            {
                CallUpIngGroup.Add(pro.city_id, pro.calluping_group);
            }
            foreach (army_num_info info in pro.calluping_group)
            {
                Debug.LogError("正在征召的数据" + info.config_id + "  num=" + info.all_count);
            }

            ReserveService_list.Clear();
            ReserveService_list.AddRange(pro.reserveservice_list);
            ReserveServiceAllNum = 0;
            foreach (army_num_info info in ReserveService_list)
            {
                ReserveServiceAllNum += (uint)info.all_count;
            }
            foreach (army_num_info info in pro.reserveservice_list)
            {
                Debug.LogError("当前预备役数据" + info.config_id + "  num=" + info.all_count);
            }
            SetCallupingState((uint)pro.city_id,true);
            EventSysteam.Raise_callup_response();
        }
        else
        {
            // A non-zero error only shows a dialog, and the stored state stays as it was.
            UIMgr.Instance.PopupDialog(null, pro.error_id);
        }
    }
}
