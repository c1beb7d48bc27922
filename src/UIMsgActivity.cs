/*
 * Handles two request-and-reply exchanges with the game server, daily sign-in and first recharge,
 * by handing each request to NetMgr with the method that handles its reply. Each request saves a
 * mode flag or reward list in a field, and the reply handler reads it back, so a second request of
 * the same kind sent before the reply arrives overwrites what the first reply will use. Sign-in
 * replies are copied into a UI_sign_info, which either updates CurInfo and the building effects or
 * opens the sign-in page. Successful claims show the saved rewards and dispatch events.
 * Set_SignBuild_State picks which effect shows on building 31.
 */
using System.Collections.Generic;
using proto.new_message;

public class UIMsgActivity
{
    public int SignLevelNeed;
    public int FirstChargeLevelNeed;
    /// <summary>
    /// Latest sign-in state; it stays null until a mode 0 or 1 info reply or a successful claim
    /// sets it.
    /// </summary>
    public UI_sign_info CurInfo = null;
    /// <summary>
    /// Mode of the pending sign-in info request: 1 or less refreshes the building state, 2 opens
    /// the page behind a mask, and any other value only gets reset to 0.
    /// </summary>
    private int m_State;
    /// <summary>
    /// Rewards to show after a sign claim succeeds; it is kept after use and is only replaced by
    /// the next claim request.
    /// </summary>
    private List<Materialitem> Get_Reward_list;
    /// <summary>
    /// First-recharge mode: 1 opens the popup behind a mask and 0 dispatches the button-state
    /// event. It is never reset, so other values make the reply do nothing.
    /// </summary>
    private int _First_Type;
    private List<Materialitem> Get_First_Reward_list;
    /******************************************签到 start***********************************************************************/
    public void Activity_Sign_Info_request(int _State)   //签到信息请求
    {
        m_State = _State;
        // The mask opens only in page mode, and the reply closes it only under the same check, so
        // the two stay paired while m_State is unchanged.
        if (m_State == 2)
        {
            UIMgr.Instance.Open(EUIPage.UI_Popup, null);    //UI遮罩
        }
        byte[] msg = null;
        c2s_sign_info_request vMsgData = new c2s_sign_info_request();
        msg = Serialize.GetProtocolBuffer(vMsgData);
        //发送签到请求
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_sign_info_request, msg, Activity_Sign_Info_Response);
    }
    public void Activity_Sign_Info_Response(byte[] msg)  //签到信息返回
    {
        if (m_State == 2)
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);         //UI遮罩
        }
        s2c_sign_info_response vMsgData = Serialize.Gamelogic_Deserialize<s2c_sign_info_response>(msg);
        UI_sign_info _info = new UI_sign_info();
        _info.sign_index = vMsgData.sign_index;
        _info.sign_today = vMsgData.sign_today;
        _info.csign_index = vMsgData.csign_index;
        _info.csign_count = vMsgData.csign_count;
        _info.next_sign_time = vMsgData.next_sign_time;
        // For example, a request made with mode 1 updates the building effects and CurInfo without
        // opening the page; mode 2 does the reverse.
        if (m_State <= 1)   //建筑状态判断
        {
            Set_SignBuild_State(_info);
            CurInfo = _info;
        }else if (m_State == 2)//界面
        {
            UIMgr.Instance.Open(EUIPage.UI_Activity_Sign, _info);
        }
        // Reset here so that a reply arriving without a fresh request follows the building-refresh
        // path.
        m_State = 0;
    }
    public void Get_Sign_Info_Reward_request(int _id, int _type, List<Materialitem> _list)   //签到奖励请求
    {
        // Saved before sending, because the reply handler receives only the server bytes and must
        // get the list from this field.
        Get_Reward_list = _list;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);    //UI遮罩
        byte[] msg = null;
        c2s_get_sign_reward_request vMsgData = new c2s_get_sign_reward_request();
        vMsgData.index = _id;
        vMsgData.sign_opt = _type;
        msg = Serialize.GetProtocolBuffer(vMsgData);
        //发送签到请求
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_get_sign_reward_request, msg, Get_Sign_Info_Reward_Response);
    }
    private void Get_Sign_Info_Reward_Response(byte[] msg)  //签到奖励返回
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);         //UI遮罩
        s2c_get_sign_reward_response vMsgData = Serialize.Gamelogic_Deserialize<s2c_get_sign_reward_response>(msg);
        // On a nonzero error_code, CurInfo, the building effects and the saved list all stay as
        // they were.
        if(vMsgData.error_code == 0)                //签到成功
        {
            UI_sign_info _info = new UI_sign_info();
            _info.sign_index = vMsgData.sign_index;
            _info.sign_today = vMsgData.sign_today;
            _info.csign_index = vMsgData.csign_index;
            _info.csign_count = vMsgData.csign_count;
            _info.sign_opt = vMsgData.sign_opt;
            _info.next_sign_time = vMsgData.next_sign_time;
            //弹出界面
            if (Get_Reward_list != null)
            {
                UIUsefulTool.Open_Common_ReWard(Get_Reward_list);
            }
            else
            {
                Log.E("签到奖励显示错误");
            }
            //UI刷新与建筑状态刷新
            EventMgr.Instance.DispatchEvent(new CoreEvent<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, _info));
            // The event is dispatched before the building state and CurInfo are updated.
            Set_SignBuild_State(_info);
            CurInfo = _info;
        }
        else   //错误提示
        {
            UIMgr.Instance.PopupDialog(null, vMsgData.error_code);
            return;
        }
    }
    /******************************************签到 end***********************************************************************/

    /******************************************首充 start***********************************************************************/
    public void First_Recharge_Info_request(int _type)   //首充信息请求
    {
        _First_Type = _type;
        if(_First_Type == 1)
        {
            UIMgr.Instance.Open(EUIPage.UI_Popup, null);    //UI遮罩
        }
        byte[] msg = null;
        c2s_first_recharge_info_request vMsgData = new c2s_first_recharge_info_request();
        msg = Serialize.GetProtocolBuffer(vMsgData);
        //发送首充请求
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_first_recharge_info_request, msg, First_Recharge_Info_Response);
    }
    public void First_Recharge_Info_Response(byte[] msg)  //首充信息返回
    {
        s2c_first_recharge_info_response vMsgData = Serialize.Gamelogic_Deserialize<s2c_first_recharge_info_response>(msg);
        // The mask is closed only in this branch, because only mode 1 opened it.
        if (_First_Type == 1)   //打开主界面
        {
            UIMgr.Instance.Close(EUIPage.UI_Popup);         //UI遮罩
            UIMgr.Instance.Open(EUIPage.UI_FirstRechargePOP, vMsgData.first_pay_state);
        }
        else if (_First_Type == 0)   //Icon与建筑存在状态
        {
            // The state is shifted by one before dispatch, so a state of 0 reaches the main UI as
            // 1; the claim reply below sends the state unshifted, to the popup.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_btn_PayActiv_State, (int)vMsgData.first_pay_state + 1));
        }
    }
    public void First_Recharge_Reward_request(int _id, List<Materialitem> _list)   //首充奖励请求
    {
        // Kept so that First_Recharge_Reward_Response can show it, since that handler receives
        // only the server bytes.
        Get_First_Reward_list = _list;
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);    //UI遮罩
        byte[] msg = null;
        c2s_first_recharge_reward_request vMsgData = new c2s_first_recharge_reward_request();
        vMsgData.first_pay_index = _id;
        msg = Serialize.GetProtocolBuffer(vMsgData);
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_first_recharge_reward_request, msg, First_Recharge_Reward_Response);
    }
    private void First_Recharge_Reward_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);         //UI遮罩
        s2c_first_recharge_reward_response vMsgData = Serialize.Gamelogic_Deserialize<s2c_first_recharge_reward_response>(msg);
        if (vMsgData.error_code == 0)                //领取成功
        {
            if (Get_First_Reward_list != null)
            {
                UIUsefulTool.Open_Common_ReWard(Get_First_Reward_list);
            }
            else
            {
                Log.E("首充奖励显示错误");
            }
            // Unlike the info reply, this dispatches first_pay_state unshifted and to a different
            // event.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_First_Charge_Btn, (int)vMsgData.first_pay_state));
        }
        else                                        //错误提示
        {
            UIMgr.Instance.PopupDialog(null, vMsgData.error_code);
            return;
        }
    }
    /******************************************首充 end***********************************************************************/
    public void Set_SignBuild_State(UI_sign_info _info)
    {
        // If csign_count is 0 and IsCanGetAward is false, the config lookup is skipped. If
        // IsCanGetAward is true, need_times is still parsed, and int.Parse throws if the value is
        // not numeric.
        if(_info.csign_count > 0 || SevenDayData.Instance.IsCanGetAward)//累签达到一次
        {
            int _need = int.Parse(ConfigMgr.Instance.getValue(_info.csign_index, "need_times", "signin_fund"));
            // Example: a count of 3 with need_times 5 and no seven-day award falls through to the
            // daily check below.
            if (_info.csign_count >= _need || SevenDayData.Instance.IsCanGetAward)//累签达到奖励
            {
                UIMgr.Instance.Add_Build_FX(31, "FX_IconRotation", TimeQueueType.None);
                UIMgr.Instance.Remove_Build_FX(31, "FX_IconRotation_Sign");
                return;
            }
        }
        // Shows the sign effect when today is unsigned and the cumulative reward is not ready,
        // removing the other effect so only one shows.
        if(_info.sign_today == 0)//每日签到
        {
            UIMgr.Instance.Remove_Build_FX(31, "FX_IconRotation");
            UIMgr.Instance.Add_Build_FX(31, "FX_IconRotation_Sign", TimeQueueType.None);
            return;
        }
        // Signed today with no cumulative reward ready, so neither effect is shown.
        UIMgr.Instance.Remove_Build_FX(31, "FX_IconRotation");
        UIMgr.Instance.Remove_Build_FX(31, "FX_IconRotation_Sign");
    }
}
