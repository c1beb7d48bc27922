using System.Collections;
using System.Collections.Generic;
using LitJson;
using proto.new_message;

/// <summary> 邮件模块
/// Class UIMsgEmailNew.
/// </summary>
public class UIMsgEmailNew
{
    #region
    /// <summary>
    /// Subscribers receive the ids of mails whose state just changed; an empty list means the title
    /// list was refreshed.
    /// </summary>
    public delegate void Op_emailHandle(List<string> email_idlist);

    /// <summary> 標記 </summary>
    private bool istrue = false;

    /// <summary>
    /// Holds the ids of the latest operation request so the response can report them; a second
    /// request sent before the first answers overwrites it.
    /// </summary>
    private List<string> m_id_list = new List<string>();

    /// <summary> 标记_邮件类型 </summary>
    private EmailType m_type;

    /// <summary>
    /// Index into m_Enter_Email_list of the mail being opened; the data response reads it back, so
    /// it must be set before the request is sent.
    /// </summary>
    private int _Choice_Email_Num;

    /// <summary> 阅读信件的标记 </summary>
    public bool read = false;

    /// <summary> 发信者的id </summary>
    public ulong shareEmailUserID = 0;

    /// <summary>
    /// This field is not read by any code in this class.
    /// </summary>
    public static int isCollect_Model = 0;

    private static Op_emailHandle ue;

    #endregion


    /// <summary>
    /// Wraps the private static delegate so outside code can only subscribe or unsubscribe, never
    /// invoke or clear it.
    /// </summary>
    public static event Op_emailHandle op_emial_by_state
    {
        add { ue += value; }
        remove { ue -= value; }
    }

    #region
    /// <summary>
    /// Gets  the unread email_ ex_ request.
    /// </summary>
    public void Get_Unread_email_EX_Request()
    {
        byte[] pkt = null;
        c2s_get_new_mail_count_request _c2s_new_mail_request = new c2s_get_new_mail_count_request();
        _c2s_new_mail_request.reverse = "1";
        pkt = Serialize.GetProtocolBuffer(_c2s_new_mail_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_new_mail_count_request, pkt,
            Get_Unread_email_EX_Response);
    }

    /// <summary>
    /// Gets  the unread email_ ex_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Get_Unread_email_EX_Response(byte[] msg)
    {
        s2c_get_new_mail_count_response _s2c_new_mail_response =
            Serialize.Gamelogic_Deserialize<s2c_get_new_mail_count_response>(msg);
        EmailDataMgr.Unread_Email_num = (int) _s2c_new_mail_response.count;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, 4));
    }

    /// <summary>
    /// 发送消息获取某类邮件
    /// </summary>
    public void Get_type_mail_EX_request()
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_get_type_mail_request _c2s_email = new c2s_get_type_mail_request();
        _c2s_email.reverse = "1";
        pkt = Serialize.GetProtocolBuffer(_c2s_email);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_type_mail_request, pkt,
            Get_type_mail_Ex_Response);
    }

    /// <summary>
    /// Get_type_mails the response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Get_type_mail_Ex_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_type_mail_response _s3_msg = Serialize.Gamelogic_Deserialize<s2c_get_type_mail_response>(msg);
        // The per-type unread list is rebuilt from zero on every fetch, so types the server omits
        // read as zero rather than keeping stale counts.
        DataMgr.Instance.EmailDataMgr.email_unread_num_list.Clear();
        for (int i = 0; i < EmailDataMgr.Email_Type_Count; i++)
        {
            DataMgr.Instance.EmailDataMgr.email_unread_num_list.Add(0);
        }
        for (int i = 0; i < _s3_msg.mail.Count; i++)
        {
            // Server type codes start at 1, so code 1 maps to slot 0; code 100 is folded into the
            // last slot. Any other code outside 1..Email_Type_Count throws on the index below.
            int x = (int) _s3_msg.mail[i].type;
            if (x == 100)
            {
                x = EmailDataMgr.Email_Type_Count - 1;
            }
            else
            {
                // For example, type 3 lands in slot 2.
                x -= 1;
            }
            DataMgr.Instance.EmailDataMgr.email_unread_num_list[x] = _s3_msg.mail[i].total;
        }
        UIMgr.Instance.Open(EUIPage.UI_Email_Total);
    }


    /// <summary>
    /// 进入某邮件类型
    /// </summary>
    /// <param name="_Type">The _ type.</param>
    /// <param name="_page">The _page.</param>
    /// <param name="isOpenUI"></param>
    public void Get_mail_Title_request(int _Type, int _page, bool isOpenUI)
    {
        // Remembered until the response arrives, then reset there, so only the first response
        // after an opening request opens the page.
        istrue = isOpenUI;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] pkt = null;
        m_type = (EmailType) _Type;
        c2s_get_mail_ex_request _request = new c2s_get_mail_ex_request();
        _request.type = (uint) _Type;
        _request.page = _page;
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_ex_request, pkt, Get_mail_Title_Response);
    }

    /// <summary>
    /// Get_mail_s the title_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Get_mail_Title_Response(byte[] msg)
    {
        // Each page of titles is appended, never cleared here, so the caller must clear
        // m_Enter_Email_list before loading page one of another type.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_mail_ex_response _Response = Serialize.Gamelogic_Deserialize<s2c_get_mail_ex_response>(msg);
        DataMgr.Instance.EmailDataMgr.m_Enter_total_email = _Response.total;
        for (int i = 0; i < _Response.mail.Count; i++)
        {
            DataMgr.Instance.EmailDataMgr.m_Enter_Email_list.Add(
                DataMgr.Instance.EmailDataMgr.Add_Email_Title_Info(_Response.mail[i]));
        }
        if (this.istrue)
        {
            UIMgr.Instance.Open(EUIPage.UI_Email_ReadEnter, m_type);
            this.istrue = false;
        }
        else
        {
            // An empty id list tells listeners to redraw the list without removing any entry.
            List<string> _email_idlist = new List<string>();
            Op_email_event(_email_idlist);
        }
    }

    /// <summary>
    /// 查看某邮件内容消息
    /// </summary>
    /// <param name="_id">The _id.</param>
    /// <param name="_num">The _num.</param>
    public void Get_mail_Data_Ex_request(string _id, int _num)
    {
        // Stored before sending because the response carries no index of its own.
        _Choice_Email_Num = _num;
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] pkt = null;
        c2s_get_mail_data_ex_request _request = new c2s_get_mail_data_ex_request();
        _request.guid = _id;
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_data_ex_request, pkt, Get_mail_Data_Ex_Response);
       
        List<string> _email_idlist = new List<string>();
        _email_idlist.Add(_id);
        // The mail is also marked read on the server (op 1) in a separate request, independent of
        // the content response.
        Op_mail_EX_request(_email_idlist, 1);
    }

    /// <summary>
    /// Get_mail_s the data_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Get_mail_Data_Ex_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_mail_data_ex_response _request = Serialize.Gamelogic_Deserialize<s2c_get_mail_data_ex_response>(msg);
        // Indexes the loaded title list, so the list must not be cleared or reordered while this
        // request is in flight.
        Email_Title_Info _Email_Title = DataMgr.Instance.EmailDataMgr.m_Enter_Email_list[_Choice_Email_Num];
        _Email_Title.cur_email_num = _Choice_Email_Num;
        // The unread counters drop only once per mail, guarded by isReaded.
        if (!_Email_Title.isReaded)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Readed_email_byid, _Choice_Email_Num));
            EmailDataMgr.Unread_Email_num--;
            // Maps the type code to a slot as the other two places do, folding code 100 into the
            // last slot.
            DataMgr.Instance.EmailDataMgr.email_unread_num_list[(int) _Email_Title.m_type == 100
                ? EmailDataMgr.Email_Type_Count - 1 : (int) _Email_Title.m_type - 1] -= 1;
            _Email_Title.isReaded = true;
        }
        switch (_Email_Title.m_type)
        {
            case EmailType.system_email:
                EmailDataMgr.Add_system_email(_Email_Title, _request.content, _request.reward);
                break;
            case EmailType.private_email:
                EmailDataMgr.Add_private_email(_Email_Title, _request.content);
                break;
            case EmailType.self_Send_Email:
                EmailDataMgr.Add_private_email(_Email_Title, _request.content);
                break;
            case EmailType.battle_email:
                EmailDataMgr.Add_battle_email(_Email_Title, _request.content);
                break;
            case EmailType.league_email:
                EmailDataMgr.Add_League_private_email(_Email_Title, _request.content);
                break;
            case EmailType.league_notice:
                EmailDataMgr.Add_league_Notify(_Email_Title, _request.content);
                break;
            case EmailType.monster_report:
                EmailDataMgr.Add_Monster_Email(_Email_Title, _request.content);
                break;
            case EmailType.gather_email:
                EmailDataMgr.Add_gather_email(_Email_Title, _request.content);
                break;
            case EmailType.campaign_email:
                EmailDataMgr.Add_Campaign_email(_Email_Title, _request.content, _request.reward);
                break;
            case EmailType.trans_notify:
                EmailDataMgr.Add_Trans_Notify(_Email_Title, _request.content);
                break;
            // Other types get no content stored and nothing is shown.
            default:
                break;
        }
    }

    /// <summary>
    /// 某邮件操作(0,删除邮件 1,阅读邮件 2,保存邮件)
    /// </summary>
    /// <param name="_id">The _id.</param>
    /// <param name="_op"></param>
    public void Op_mail_EX_request(List<string> _id, uint _op)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        // Keeps the caller's list itself, so changes the caller makes to it later also change what
        // the response reports.
        m_id_list = _id;
        c2s_op_mail_request _request = new c2s_op_mail_request();

        for (int i = 0; i < _id.Count; i++)
        {
            _request.mail.Add(_id[i]);
        }
        _request.op = _op;
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_op_mail_request, pkt, Op_mail_Ex_Response);
    }

    /// <summary>
    /// Op_mail_s the ex_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Op_mail_Ex_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_op_mail_response _s3_msg = Serialize.Gamelogic_Deserialize<s2c_op_mail_response>(msg);
        // Listeners hear of the change only on success; a failure is silently dropped with no
        // dialog.
        if (_s3_msg.error_id == 0)
        {
            Op_email_event(m_id_list);
        }
    }

    /// <summary>
    /// 邮件领取对应的奖励
    /// </summary>
    /// <param name="_id">The _id.</param>
    public void Get_Mail_Reward_Request(string _id)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_get_mail_reward_request _request = new c2s_get_mail_reward_request();
        _request.guid = _id;
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_reward_request, pkt, Get_Mail_Reward_Response);
    }

    /// <summary>
    /// Gets  the mail_ reward_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Get_Mail_Reward_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_get_mail_reward_response _request = Serialize.Gamelogic_Deserialize<s2c_get_mail_reward_response>(msg);
        if (_request.error_id == 0)
        {
            // An empty reward string skips parsing, since JsonMapper cannot read an empty string.
            if (_request.reward.ToString() != string.Empty)
            {
                JsonData json = JsonMapper.ToObject(_request.reward);
                // A reward object with no entries shows no popup and does not tell the mail page.
                if (json.Count > 0)
                {
                    List<Materialitem> reward_list = new List<Materialitem>();
                    EmailInfoMgr.Add_Res(json, reward_list);
                    UIUsefulTool.Open_Common_ReWard(reward_list);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Email_Get_Reward_Success, true));
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, _request.error_id);
        }
    }
    #endregion

    /// <summary>
    /// Gets  the battle email.
    /// </summary>
    /// <param name="_title">The _title.</param>
    /// <param name="content">The content.</param>
    /// <param name="userID"></param>
    public void Get_Battle_email(MailDataEx _title, string content, ulong userID)
    {
        Email_Battle_Info _battle = new Email_Battle_Info();
        _battle._title = DataMgr.Instance.EmailDataMgr.Add_Email_Title_Info(_title);
        JsonData json = JsonMapper.ToObject(content);
        // These two public fields stay set after the report opens; nothing in this class clears
        // them.
        read = true;
        shareEmailUserID = userID;
        EmailInfoMgr.Add_Battle_type1(_battle, json);
        UIMgr.Instance.Open(EUIPage.UI_BattleReport, _battle);
    }


    /// <summary>
    /// 发送邮件
    /// </summary>
    public void Send_Email_Request(ulong _receiverId, string _receiverName, string _title, string _content)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_send_email_request _request = new c2s_send_email_request();
        _request.sender_id = DataMgr.Instance.UserData.UserID;
        _request.recieve_id = _receiverId;
        _request.receiver_name = _receiverName;
        _request.titel = _title;
        // The body is sent as a JSON object of sender details plus the typed text in dis_content,
        // so the reader side needs these exact key names.
        Hashtable EmailWriteTable = new Hashtable();
        EmailWriteTable.Add("Sender_kingid", DataMgr.Instance.GetCurCastleInfo().KingID);
        EmailWriteTable.Add("Sender_pox_x", DataMgr.Instance.GetCurCastleInfo().PosX);
        EmailWriteTable.Add("Sender_pox_y", DataMgr.Instance.GetCurCastleInfo().PosY);
        EmailWriteTable.Add("Sender_name", DataMgr.Instance.UserData.UserName);
        EmailWriteTable.Add("Sender_id", DataMgr.Instance.UserData.UserID);
        EmailWriteTable.Add("Sender_HeadID", DataMgr.Instance.UserData.HeadID);
        EmailWriteTable.Add("dis_content", _content);
        _request.content = JsonMapper.ToJson(EmailWriteTable);
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_send_email_request, pkt, Send_Email_Response);
    }

    /// <summary>
    /// Sends the email response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Send_Email_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_send_email_response _response = Serialize.Gamelogic_Deserialize<s2c_send_email_response>(msg);
        if (_response.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_22"));
            UIMgr.Instance.Close(EUIPage.UI_Email_Write);
        }
        else
            UIMgr.Instance.PopupDialog(null, _response.error_id);
    }

    /// <summary>
    /// 发送联盟邮件
    /// </summary>
    public void Send_League_Email_Request(string _title, string _content)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_send_League_email_request _request = new c2s_send_League_email_request();
        _request.sender_id = DataMgr.Instance.UserData.UserID;
        _request.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
        _request.titel = _title;
        // Same layout as a personal mail plus sender_rank; the recipient set comes from league_id,
        // not a receiver id.
        Hashtable LeagueEmailTable = new Hashtable();
        LeagueEmailTable.Add("Sender_kingid", DataMgr.Instance.GetCurCastleInfo().KingID);
        LeagueEmailTable.Add("Sender_pox_x", DataMgr.Instance.GetCurCastleInfo().PosX);
        LeagueEmailTable.Add("Sender_pox_y", DataMgr.Instance.GetCurCastleInfo().PosY);
        LeagueEmailTable.Add("Sender_name", DataMgr.Instance.UserData.UserName);
        LeagueEmailTable.Add("Sender_id", DataMgr.Instance.UserData.UserID);
        LeagueEmailTable.Add("Sender_HeadID", DataMgr.Instance.UserData.HeadID);
        LeagueEmailTable.Add("sender_rank", DataMgr.Instance.UserData.LeagueRank);
        LeagueEmailTable.Add("dis_content", _content);
        _request.content = JsonMapper.ToJson(LeagueEmailTable);
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_send_League_email_request, pkt, Send_League_Email_Response);
    }

    private void Send_League_Email_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_send_League_email_response _response =
            Serialize.Gamelogic_Deserialize<s2c_send_League_email_response>(msg);
        // This response names its status error_code, whereas the personal mail response uses
        // error_id.
        if (_response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("mail_22"));
            UIMgr.Instance.Close(EUIPage.UI_Email_Write);
        }
        else
            UIMgr.Instance.PopupDialog(null, _response.error_code);
    }

    /// <summary>
    /// 邮件 是否存在该用户名
    /// </summary>
    public void Confirm_userName_Request(string _name)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_confirm_userName_request _request = new c2s_confirm_userName_request();
        _request.user_name = _name;
        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_confirm_userName_request, pkt, Confirm_userName_Response);
    }

    /// <summary>
    /// Confirm_userNames the response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Confirm_userName_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_confirm_userName_response _response =
            Serialize.Gamelogic_Deserialize<s2c_confirm_userName_response>(msg);
        if (_response.confirm_id == 0)
        {
            // An unknown name is reported as player id 0, so listeners must treat 0 as not found.
            EventMgr.Instance.DispatchEvent(new CoreEvent<ulong>(ECoreEventType.EID_GetReceiverid, _response.recieve_id));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<ulong>(ECoreEventType.EID_GetReceiverid, 0));
        }
    }

    /// <summary>
    /// Sends the defriend_ request.
    /// </summary>
    ///<param name="_op">黑名单标识 0:永久拉入黑名单 1：永久移出黑名单  2：暂时拉入黑名单 3： 暂时移出黑名单 </param>
    public void Send_Defriend_Request(ulong userid, uint _op)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);

        byte[] pkt = null;
        c2s_op_person_request _request = new c2s_op_person_request();
        _request.op = _op;
        _request.roleid = userid;

        pkt = Serialize.GetProtocolBuffer(_request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_op_person_request, pkt, Send_Defriend_Response);
    }

    /// <summary>
    /// Sends the defriend_ response.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    private void Send_Defriend_Response(byte[] msg)
    {
        // The result is ignored; only the wait popup is closed.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
    }

    /// <summary>
    /// 收到新邮件通知
    /// </summary>
    /// <param name="msg">The MSG.</param>
    public void New_mail_notify(byte[] msg)
    {
        s2c_new_mail_notify _s2c_new_mail_notify = Serialize.Gamelogic_Deserialize<s2c_new_mail_notify>(msg);

        int x = 0;
        // The per-type counts are bumped only after the type list has been fetched once; before
        // that only the overall total changes.
        if (DataMgr.Instance.EmailDataMgr.email_unread_num_list.Count > 0)
        {
            x = (int) _s2c_new_mail_notify.type;
            if (x == 100)
            {
                x = EmailDataMgr.Email_Type_Count - 1;
            }
            else
            {
                x -= 1;
            }
            DataMgr.Instance.EmailDataMgr.email_unread_num_list[x] += 1;
        }
        // The overall unread total always rises by one, whether or not per-type counts exist yet.
        EmailDataMgr.Unread_Email_num++;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, 4));
        UIMgr.Instance.AddTipsUINotify(1);
    }


    /// <summary>
    /// Does nothing when nobody is subscribed or the list is null.
    /// </summary>
    public static void Op_email_event(List<string> email_idlist)
    {
        //通知某邮件事件改变
        if (ue != null)
        {
            if (email_idlist != null)
            {
                ue(email_idlist);
            }
        }
    }
}
