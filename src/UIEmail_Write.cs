/*
 * Compose screen for a new mail or a reply. fillContent binds widgets and input watchers. With no
 * page data it leaves the recipient field free; given an Email_User_info, it fixes the recipient
 * and possibly the title. A typed recipient becomes sendable only when the EID_GetReceiverid event
 * brings a non-zero id, and isCanSend_email carries that state to Send_Email, which picks the
 * personal or the alliance request by write type. Input watchers roll back text past the length or
 * height limits and mark the draft as edited, so the back button asks before closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIEmail_Write : UIBase
{
    private readonly string UIAssetName = "Email_WriteUI";

    private UIButton m_back_button;
    private UIButton m_SendEmail_button;
    private UILabel m_lbl_SendEmail;
    private UILabel m_lbl_title;

    private UIButton m_Friends_Bt;
    private UILabel m_Receive_User_name;
    private UIInput m_Receiver_name;
    
    private UILabel m_email_Title;
    private UILabel m_email_Content;

    /// <summary>
    /// Recipient id for personal sends, set from reply data or from the EID_GetReceiverid event.
    /// </summary>
    private ulong m_receiver_id;
    /// <summary>
    /// Gate for Send_Email: set true for replies, set by GetReceiverid from the lookup result, and
    /// cleared whenever the recipient name is edited.
    /// </summary>
    private bool isCanSend_email;
    /// <summary>
    /// Stays 0 for a fresh mail, which Send_Email treats like a personal mail.
    /// </summary>
    private int m_write_type;

    /// <summary>
    /// Each _pre field holds the last accepted value of its input, and the matching _now field
    /// holds the value being checked.
    /// </summary>
    private string m_String_pre;
    private string m_String_now;

    private string m_Now_Name;
    private string m_pre_Name;

    private string m_Now_title;
    private string m_pre_title;

    /// <summary>
    /// Set by any edit; OnClosePanel asks for confirmation only when it is true.
    /// </summary>
    private bool input_changed;
    public UIEmail_Write()
    {

    }
    #region Open 创建-----------------------------------------------------------------
    //-Open 在显示界面的时候调用的函数-
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    //-onLoadRes 加载资源后的回调函数
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    #endregion

    #region Event Handlers-----------------------------------------------------------------
    //-addEventListener 添加事件的函数-
    protected override void addEventListener()
    {
        // CheckRepeat_Name uses no return value; the recipient name and id come back through these
        // two events, which removeEventListener must detach with the same handlers.
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SendReceiveEmailUser, SendReceiveEmailUser);
        EventMgr.Instance.AddEventListener<ulong>(ECoreEventType.EID_GetReceiverid, GetReceiverid);
    }
    //-fillContent 用数据创建界面的函数-
    protected override void fillContent()
    {
        InitFields();
        if (m_Data != null)
        {
            // Any non-null page data is read as reply data; a different type makes the as cast
            // return null before InitReturn reads it.
            InitReturn(m_Data as Email_User_info);
        }
        else
        {
            InitWrite();
        }
    }
    protected override void afterFillContent()
    {
        
    }
    //-initText 初始化多语言-
    protected override void handleLanguage()
    {

    }
    //-removeEventListener 移除事件的函数-
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SendReceiveEmailUser, SendReceiveEmailUser);
        EventMgr.Instance.RemoveEventListener<ulong>(ECoreEventType.EID_GetReceiverid, GetReceiverid);
    }
    #endregion

    #region Dispose 销毁-----------------------------------------------------------------
    public override void Dispose()
    {
        // Alliance mails bring the alliance main page back on close; other types leave the pages
        // as they are.
        Show_Hide_Page();
        base.Dispose();
    }
    #endregion

    #region manager
    private void InitFields()
    {
        m_back_button = getChild("Title/btn_Back").GetComponent<UIButton>();
        m_SendEmail_button = getChild("Title/btn_SendEmail").GetComponent<UIButton>();
        m_lbl_title = getChild("Title/lbl_Title").GetComponent<UILabel>();
        m_lbl_SendEmail = m_SendEmail_button.transform.FindChild("Lable").GetComponent<UILabel>();

        m_Friends_Bt = getChild("NameItem/Friends_Bt").GetComponent<UIButton>();
        m_Receive_User_name = getChild("NameItem/TO_Input/Lbl_Name").GetComponent<UILabel>();
        m_Receive_User_name.text = I18N.T("mail_18");

        m_email_Title = getChild("TitleItem/Title_Input/Lbl_Title").GetComponent<UILabel>();
        m_email_Title.text = I18N.T("mail_18");

        m_email_Content = getChild("BodyItem/Cont_Input/Lbl_Content").GetComponent<UILabel>();

        m_lbl_title.text = I18N.T("mail_writing");
        m_lbl_SendEmail.text = I18N.T("mail_send");
   

        // 面板左上关闭按钮
        setButtonClickEvent(m_back_button, this, "OnClosePanel");
        setButtonClickEvent(m_SendEmail_button, this, "Send_Email");
        setButtonClickEvent(m_Friends_Bt, this, "Choice_Friend");
        Init_Input();
    }
    private void InitWrite()
    {
        m_Receiver_name = getElement<UIInput>("NameItem/TO_Input");
        // Submitting the recipient field starts the server name check. Editing it runs
        // OnNameChange, which revokes sending until a new id arrives.
        EventDelegate eventdelp = new EventDelegate(this, "CheckRepeat_Name");
        m_Receiver_name.onSubmit.Add(eventdelp);
        eventdelp = new EventDelegate(this, "OnNameChange");
        // EventDelegate passes the stored parameter values when it invokes the method named by the
        // string, so the input is bound once here.
        eventdelp.parameters[0] = new EventDelegate.Parameter(m_Receiver_name);   
        m_Receiver_name.onChange.Add(eventdelp);
        
    }
    //联盟
    /// <summary>
    /// write_type 0 个人回馈 / 1 联盟回馈 / 2 战报回馈
    /// </summary>
    private void InitReturn(Email_User_info info)
    {
        m_receiver_id = info.userId;
        m_write_type = info.write_type;
        isCanSend_email = true;
        // Fixed recipient and title labels take the input's active text colour so they look like
        // typed text.
        Color final_color = getChild("NameItem/TO_Input").GetComponent<UIInput>().activeTextColor;
        if (info.write_type == 0)
        {
            m_Receive_User_name.text = info.userName;
            m_email_Title.text = info.title;
            m_email_Title.color = final_color;
            // With its collider disabled, the title input cannot be clicked, so the given title
            // stays as set.
            getChild("TitleItem/Title_Input").GetComponent<BoxCollider>().enabled = false;
        }
        else if (info.write_type == 1)
        {
            m_Receive_User_name.text = I18N.T("mail_3");
            m_email_Title.text = I18N.T("mail_3");
            m_email_Title.color = final_color;
            getChild("TitleItem/Title_Input").GetComponent<BoxCollider>().enabled = false;

        }
        else if (info.write_type == 2)
        {
            // Type 2 fixes only the recipient; the title stays editable.
            m_Receive_User_name.text = info.userName;
        }
        // For every reply type, the friend button is hidden and the recipient input cannot be
        // clicked.
        m_Friends_Bt.gameObject.SetActive(false);
        m_Receive_User_name.color = final_color;
        getChild("NameItem/TO_Input").GetComponent<BoxCollider>().enabled = false;

    }
    private void Init_Input()
    {
        UIInput input = getElement<UIInput>("BodyItem/Cont_Input");
        UILabel lbl_content = getElement<UILabel>("BodyItem/Cont_Input/Lbl_Content");

        // The body watcher gets the label as well, because its limit is the label's rendered
        // height, not the text length.
        EventDelegate eventdelp = new EventDelegate(this, "OnInputChange");
        eventdelp.parameters[0] = new EventDelegate.Parameter(input);
        eventdelp.parameters[1] = new EventDelegate.Parameter(lbl_content);
        input.onChange.Add(eventdelp);

        input = getElement<UIInput>("TitleItem/Title_Input");
        eventdelp = new EventDelegate(this, "OnTitleChange");
        eventdelp.parameters[0] = new EventDelegate.Parameter(input);
        input.onChange.Add(eventdelp);
        

    }
    public void OnNameChange(UIInput _input)
    {
        input_changed = true;
        isCanSend_email = false;
        m_Now_Name = _input.value;
        // The limit counts UTF-8 bytes: 21 ASCII letters pass, but 8 three-byte characters (24
        // bytes) are rolled back to the last accepted name.
        if (Encoding.UTF8.GetBytes(m_Now_Name).Length > 21)
        {
            _input.value = m_pre_Name;
        }
        else
        {
            m_pre_Name = m_Now_Name;
        }
    }
    public void OnTitleChange(UIInput _input)
    {
        input_changed = true;
        m_Now_title = _input.value;
        if (Encoding.UTF8.GetBytes(m_Now_title).Length > 21)
        {
            _input.value = m_pre_title;
        }
        else
        {
            m_pre_title = m_Now_title;
        }
    }
    //实时监测内容区
    public void OnInputChange(UIInput _input, UILabel lbl_content)
    {
        input_changed = true;
        m_String_now = _input.value;
        // Above a height of 262, the text is reverted to the last value that fitted.
        if (lbl_content.height > 262)
        {
            _input.value = m_String_pre;
        }
        else
        {
            m_String_pre = m_String_now;
        }
    }
    private void Send_Email(GameObject go)
    {        
        if (isCanSend_email)
        {
            // Only the trimmed copy is checked; the untrimmed label text is what gets sent.
            string content = m_email_Content.text.Trim();   //去除内容前后的空格
            if (content == string.Empty)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mail_87"));
                return;
            }
            // Types 0 and 2 go to the recipient by id. Type 1 goes to the alliance with title and
            // body only. Any other type sends nothing and shows no message.
            if (m_write_type == 0 || m_write_type == 2)
            {
                NetMgr.Instance.UINetEmailMsgNew.Send_Email_Request(m_receiver_id, m_Receive_User_name.text,
                    m_email_Title.text, m_email_Content.text);
            }
            else if(m_write_type == 1)
            {
                NetMgr.Instance.UINetEmailMsgNew.Send_League_Email_Request(m_email_Title.text, m_email_Content.text);
            }
        }
        else
        {
            // Reached when no valid recipient id is known, for example a typed name that has not
            // been confirmed yet.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),
                I18N.T("research_16"), I18N.T("mail_17"));
 
        }
    }
    private void Choice_Friend(GameObject go)
    {
        Log.E("打开好友界面");
    }
    private void SendReceiveEmailUser(CoreEvent<string> info)
    {
        m_Receive_User_name.text = info.Data.ToString();
    }
    private void GetReceiverid(CoreEvent<ulong> _id)
    {
        m_receiver_id = _id.Data;
        // An id of 0 counts as a failed lookup and blocks sending.
        if (m_receiver_id != 0)
        {
            isCanSend_email = true;
        }
        else
        {
            isCanSend_email = false;
        }
    }
    private void CheckRepeat_Name()
    {
        NetMgr.Instance.UINetEmailMsgNew.Confirm_userName_Request(m_Receive_User_name.text);
    }
    private void OnClosePanel(GameObject go)
    {
        if (input_changed)
        {
            // OnCallback closes only on answer 1; any other answer keeps the draft open.
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("mail_leave"));
        }
        else
        {
            Close();
        }
		
    }
    private void OnCallback(int ret)
    {
        if (ret == 1)
        {
            Close();
        }
    }
    private void Show_Hide_Page()
    {
        switch(m_write_type)
        {
            case (int)EmailWrite_Type.Normal_Email:
                break;
            case (int)EmailWrite_Type.Ally_Email:
                UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
                break;
        }
    }
    #endregion


}
