/*
 * Shared helpers for mail pages that fill the title and sender labels, fill a reward row, and send
 * collect, un-collect, delete and go-to actions. Collect sends an op request with code 4 or 3 and
 * first subscribes a callback on UIMsgEmailNew.op_emial_by_state. That callback raises a core
 * event carrying m_cur_num and then unsubscribes itself. While the mail net handler's read flag is
 * set, collect and delete do nothing. ClosePage_Base clears that flag and shareEmailUserID after
 * closing.
 */
using UnityEngine;
using System.Collections.Generic;


public class Email_Base : UIBase
{
    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    //标题、Form 初始化
    protected void Init_Title_From(UILabel _Title, string _content0, UILabel _From, string _content1, int _Type, int _SubType)
    {
        // Type and subtype are packed into one row key, e.g. type 2 with subtype 15 gives 20015.
        // Pairs stay distinct only while the subtype is below 10000.
        int key = _Type * 10000 + _SubType;
        Dictionary<string, string> _csv_data = ConfigMgr.Instance.getLine(key, "mail_type");
        if (_Title != null)
        {
            // "NA" in the config means the row has no localized key, so the caller's own text is
            // shown instead.
            if (_csv_data["mail_header_key"] != "NA")
            {
                _Title.text = I18N.T(_csv_data["mail_header_key"]);
            }
            else
            {
                _Title.text = _content0;
            }
        }
        if (_From != null)
        {
            if (_csv_data["mail_npc_key"] != "NA")
            {
                _From.text = I18N.T(_csv_data["mail_npc_key"]);
            }
            else
            {
                _From.text = _content1;
            }
        }
    }

    //邮件物资初始化
    protected void Init_Material_Item(Transform item, Materialitem _info, string name_color, string count_color, string _add_before_count)
    {
        // The child named by sprite_name is the icon variant to show for this reward.
        Transform Icon_ = item.FindChild(_info.sprite_name);
        Icon_.gameObject.SetActive(true);
        var _csv_data = ConfigMgr.Instance.getLine(_info.Matial_id, _info.table_name);
        item.gameObject.AddComponent<UIMaterialIcon>().Init_Icon(_info);
        // Names of item_material rows are format patterns that take the row's lv column as {0};
        // other tables use the translated name as it is.
        if (_info.table_name == "item_material")
        {
            string _name = string.Format(I18N.T(_csv_data["key_name"]), _csv_data["lv"]);
            item.FindChild("lbl_name").GetComponent<UILabel>().text = string.Format("[{0}]{1}[-]", name_color, _name);
        }
        else
        {
            item.FindChild("lbl_name").GetComponent<UILabel>().text = string.Format("[{0}]{1}[-]", name_color, I18N.T(_csv_data["key_name"]));
        }
        // The optional prefix goes in front of the count. "N0" adds group separators, e.g. 12345
        // shows as "12,345" in a culture that uses commas.
        if (_add_before_count != null)
        {
            // The text is wrapped in NGUI color tags, [color]text[-].
            item.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{0}]{1}{2}[-]", count_color, _add_before_count, _info.count.ToString("N0"));
        }
        else
        {
            item.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{0}]{1}[-]", count_color, _info.count.ToString("N0"));
        }
    }

    /// <summary>
    /// Index of the mail that the pending collect request refers to. The callbacks read it, so a
    /// second request sent before the reply overwrites it.
    /// </summary>
    int m_cur_num = 0;

    //点击物资收集、未收集
    protected void Collect_email_Base(string _id, bool _isColleced, int _cur_num)
    {

        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            return;
        }
		m_cur_num = _cur_num;
		List<string> un_op_emial = new List<string>();
        un_op_emial.Add(_id);

        // _isColleced true means the mail is already collected, so code 4 un-collects it;
        // otherwise code 3 collects it.
        if (_isColleced)
        {
            // The callback is attached before the request is sent so the reply is not missed.
            UIMsgEmailNew.op_emial_by_state += Set_UnCollected_callback;
			NetMgr.Instance.UINetEmailMsgNew.Op_mail_EX_request(un_op_emial, 4);
        }
        else
        {
            UIMsgEmailNew.op_emial_by_state += Set_Collected_callback;
			NetMgr.Instance.UINetEmailMsgNew.Op_mail_EX_request(un_op_emial, 3);
        }
    }

    //回调，操作邮件状态(收集)
    virtual protected void Set_Collected_callback(List<string> un_op_emial)
    {
		// The callback unsubscribes right after dispatching, so each request produces one event.
		EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Collect_email_byid, m_cur_num));
        UIMsgEmailNew.op_emial_by_state -= Set_Collected_callback;
    }

    //回调，操作邮件状态(未收集)
    virtual protected void Set_UnCollected_callback(List<string> un_op_emial)
    {
		EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_DeCollect_email_byid, m_cur_num));
        UIMsgEmailNew.op_emial_by_state -= Set_UnCollected_callback;
        // When UIMsgEmailNew.isCollect_Model is 2, un-collecting also closes this page.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            ClosePage_Base() ;
        }
    }

    protected void Delete_email_Base(int _Email_num)
    {
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            return;
        }
        // The delete event carries the list index, and the page closes right after the dispatch.
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Delete_email_byid, _Email_num));
		ClosePage_Base();
    }

    //切换语言
    protected void Change_Langue_Base()
    {
        Log.E("切换语言");
    }

    //前往目标点
    protected void Goto_Linkaddress_Base(uint _Kid, int _X, int _Y)
    {

        // Closes this page plus the read-entry and total mail pages before jumping to _Kid at (_X,
        // _Y).
        ClosePage_Base();
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);
        UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(_Kid, _X, _Y, true);
    }

    //关闭邮件页面
    protected void ClosePage_Base()
    {
        // A page opened with the read flag set also closes the chat page. The flag and share id
        // are then reset so later mail pages act normally.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
            
        }
        Close();
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
    }

}
