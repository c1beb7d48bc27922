/*
 * Keeps the client's empire task lists in step with the game server and shows task rewards. Each
 * request goes out through NetMgr with a response callback. A full snapshot in
 * Empire_Task_Response rebuilds TaskMgr's finished and doing collections, while Task_Change_notify
 * applies incremental changes to them. The IsReConnecting flag decides whether a snapshot ends a
 * reconnect or reports that loading is done. Target-point lookups store their request type and
 * value in fields, because the response callback receives only raw bytes.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
public class UIMsgTask
{
    /// <summary>
    /// Set only by ReConnect_TaskEvent and cleared by the next Empire_Task_Response. False means
    /// the snapshot belongs to initial loading.
    /// </summary>
    bool IsReConnecting = false;
    public void Empire_Task_request()
    {
        byte[] ret = null;
        c2s_task_request msg = new c2s_task_request();
        ret = Serialize.GetProtocolBuffer<c2s_task_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_task_request, ret, Empire_Task_Response);
    }
    //帝国求情任务数据
    void Empire_Task_Response(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_task_response>(msg);
        // Each collection is cleared before refilling, so the snapshot replaces local state
        // instead of merging with it. Only taskData[0] is read, so every finished and doing entry
        // must carry at least one taskData element.
        DataMgr.Instance.TaskMgr.Finish_Task_E.Clear();
        for (int i = 0; i < result.finish.Count; i++)
        {
            DataMgr.Instance.TaskMgr.Add_Task_To_Finished(result.finish[i].taskid, result.finish[i].taskData[0]);
        }
        //进行任务     
        DataMgr.Instance.TaskMgr.Doing_Task_E.Clear();
        DataMgr.Instance.TaskMgr.Task_Dic_E.Clear();
        for (int i = 0; i < result.doing.Count; i++)
        {
            DataMgr.Instance.TaskMgr.Add_Task_To_Doing(result.doing[i].taskid, result.doing[i].taskData[0]);
        }

        // On reconnect, this closes the popup opened by ReConnect_TaskEvent and tells task views
        // to refresh. On first load it tells the loader that data loading is done.
        if (IsReConnecting)
        {
            IsReConnecting = false;
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            if (UIMgr.Instance.GetPage(EUIPage.UI_TaskEmpire) != null)
            {
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Page, true));
            }
            EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_Update_Task_Id, 0));
        }
        else
        {
            UIMgr.Instance.SetLodingPlayStart(lodingState.DataLoadDone);
        }
    }
    //请求领取任务奖励
    public void Get_Task_Reward_request(uint _id)
    {
        // The popup blocks input until Get_Task_Reward_Response closes it, which happens whatever
        // error_id comes back.
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] ret = null;
        c2s_task_reward_request msg = new c2s_task_reward_request();
        msg.taskid = _id;
        ret = Serialize.GetProtocolBuffer<c2s_task_reward_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_task_reward_request, ret, Get_Task_Reward_Response);
    }

    //回应领取任务奖励
    void Get_Task_Reward_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        var result = Serialize.Gamelogic_Deserialize<s2c_task_reward_response>(msg);
        // Only a zero error_id changes state. The task leaves the finished list, a notice and the
        // reward page are shown, and waiters are signalled as Resp and then as Trigger with the
        // task id. A nonzero error only closes the popup.
        if (result.error_id == 0)
        {
            DataMgr.Instance.TaskMgr.Remove_Task_From_Finished(result.taskid);
            UIMgr.Instance.AddMainUINotify(I18N.T("message_1"), NotifyPicture.Tips_Icon_Task_001);
            Show_Reward_UI(result.taskid);
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)message_id.MSG_ID_task_reward_response, (int)result.taskid);
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, (int)message_id.MSG_ID_task_reward_response, (int)result.taskid);
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, 5));
        }
    }
    //领取任务指定兵种
    public void Get_Targert_Point_Request(PointType _pType, int _level)
    {
        // Saved for Get_Targert_By_Taskid_Response, which has no other way to know what was asked.
        // A second request sent before the first reply overwrites them.
        _request_Type = _pType;
        _Request_Task_id = (uint)_level;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] ret = null;
        var msg = new c2s_Get_TarPoint_Request();
        msg.castle_id = DataMgr.CCastleGuid;
        msg.type = (int)_pType;
        if (_pType == PointType.type_resourcepoint)
        {
            msg.res_id = _level;
        }
        else
        {
            msg.level = _level;
        }
        // The kingdom camera drag position is used only in the kingdom scene with a type other
        // than type_none. Otherwise the current castle's PosX and PosY are sent.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom && _pType != PointType.type_none)
        {
            msg.camera_x = KindomSceneMgr.Instance.m_CameraDrag.lx;
            msg.camera_y = KindomSceneMgr.Instance.m_CameraDrag.ly;
        }
        else
        {
            msg.camera_x = DataMgr.Instance.GetCurCastleInfo().PosX;
            msg.camera_y = DataMgr.Instance.GetCurCastleInfo().PosY;
        }

        ret = Serialize.GetProtocolBuffer<c2s_Get_TarPoint_Request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_TarPoint_Request, ret, Get_Targert_By_Taskid_Response);
    }

    PointType _request_Type;

    uint _Request_Task_id;

    void Get_Targert_By_Taskid_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        var result = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
        if (result.error_id == 0)
        {
            // For type_none with a nonzero task id, the task's makething column is parsed as an
            // integer, and TryParse gives 0 for non-numeric text. A nonzero result locks the guide
            // at the returned position and returns early, skipping the goto. A value of 0 falls
            // through to the normal path.
            if (_request_Type == PointType.type_none)
            {
                if (_Request_Task_id != 0)
                {
                    var t = FGetTableValue.Get_Empire_Taskstring(_Request_Task_id, "makething");
                    int mid = 0;
                    int.TryParse(t, out mid);
                    if (mid != 0)
                    {
                        UIMgr.Instance.LockGuide(new Vector2(result.pos_x, result.pos_y), (int)_Request_Task_id);
                        return;
                    }
                }
            }
            // The target is stored for the guide, then the client moves there. The monster guide
            // starts only if a guide was waiting and the kingdom scene is current.
            TaskGuideMgr.Instance.kingdom_Targert_Pos = new Vctor2(result.pos_x, result.pos_y);
            UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, result.pos_x, result.pos_y, false);
            if (TaskGuideMgr.Instance.Task_Guid_Waited && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                TaskGuideMgr.Instance.Task_Guide_Monster();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, result.error_id);
        }
    }

    /// <summary>
    /// 任务数据改变通知
    /// </summary>
    /// <param name="msg"></param>
    public void Task_Change_notify(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_task_change_ntf>(msg);
        //条件任务完成
        for (int i = 0; i < result.finish.Count; i++)
        {
            // The red-dot event fires once per finished entry, and the task then moves from doing
            // to finished.
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_IsRed_Task, true));
            DataMgr.Instance.TaskMgr.Add_Task_To_Finished(result.finish[i].taskid, result.finish[i].taskData[0]);
            DataMgr.Instance.TaskMgr.Remove_Task_From_Doing(result.finish[i].taskid);
        }

        //更新后续任务
        for (int i = 0; i < result.doing.Count; i++)
        {
            // Changed tasks go through Add_Task_To_Data rather than Add_Task_To_Doing.
            DataMgr.Instance.TaskMgr.Add_Task_To_Data(result.doing[i].taskid, result.doing[i].taskData[0]);
        }
        //新建任务
        for (int i = 0; i < result.newData.Count; i++)
        {
            // A new task with taskState 0 starts in doing. Any other state, for example 1, files
            // it as finished and lights the red dot.
            if (result.newData[i].taskState == 0)
            {
                DataMgr.Instance.TaskMgr.Add_Task_To_Doing(result.newData[i].taskid, result.newData[i].taskData[0]);
            }
            else
            {
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_IsRed_Task, true));
                DataMgr.Instance.TaskMgr.Add_Task_To_Finished(result.newData[i].taskid, result.newData[i].taskData[0]);
            }
        }
        if (UIMgr.Instance.GetPage(EUIPage.UI_TaskEmpire) != null)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Page, true));
        }
        // Dispatched whether or not the task page is open, with 0 as its payload.
        EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_Update_Task_Id, 0));
    }

    public void Show_Reward_notify(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_send_reward_info_ntf>(msg);
        // A null item_list is skipped, and the common reward page opens only if at least one item
        // was converted.
        if (result.item_list != null)
        {
            var ll = new List<Materialitem>();
            Add_Res(result.item_list, ll);
            if (ll.Count > 0)
            {
                UIUsefulTool.Open_Common_ReWard(ll);
            }
        }
    }


    void Show_Reward_UI(uint _id)
    {
        // An already open reward page is told to reload with the new id instead of being opened a
        // second time.
        if (UIMgr.Instance.GetPage(EUIPage.UI_TaskReWard) != null)
        {
            EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_TaskShowReward_Reopen, _id));
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_TaskReWard, _id);
        }
    }

    public void ReConnect_TaskEvent()
    {
        // The flag must be set before the request goes out, so the response takes the reconnect
        // branch and closes this popup.
        IsReConnecting = true;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        Empire_Task_request();
    }

    void Add_Res(List<Reward_Item_Data> _info, List<Materialitem> _list)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            var t = new Materialitem();
            t.count = (int)_info[i].item_num;
            t.Matial_id = (int)_info[i].item_id;
            // Equip, gem and material each get their own table and sprite. Res, item and any
            // unknown string all use item_bag with spr_item, and an unknown type is also logged.
            // Example: "gem" gives MaterialType.gem, item_gem and spr_gem.
            switch (_info[i].item_type)
            {
                case "res":
                    t.Matial_type = MaterialType.res;
                    t.table_name = "item_bag";
                    t.sprite_name = "spr_item";
                    break;
                case "item":
                    t.Matial_type = MaterialType.item;
                    t.table_name = "item_bag";
                    t.sprite_name = "spr_item";
                    break;
                case "equip":
                    t.Matial_type = MaterialType.equip;
                    t.table_name = "item_equipment";
                    t.sprite_name = "spr_equip";
                    break;
                case "gem":
                    t.Matial_type = MaterialType.gem;
                    t.table_name = "item_gem";
                    t.sprite_name = "spr_gem";
                    break;
                case "material":
                    t.Matial_type = MaterialType.material;
                    t.table_name = "item_material";
                    t.sprite_name = "spr_material";
                    break;
                default:
                    Log.E("目标类型{0}不存在", _info[i].item_type);
                    t.Matial_type = MaterialType.item;
                    t.table_name = "item_bag";
                    t.sprite_name = "spr_item";
                    break;
            }
            _list.Add(t);
        }
    }
}
