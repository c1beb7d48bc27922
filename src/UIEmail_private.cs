/*
 * Reader page for a private or alliance mail. fillContent takes the Email_Private_info from the
 * page data and sets m_type from the title's mail type. InitFields then binds the buttons and
 * applies the collect-mode limits, before UpdatePage writes the title, time, position link, star,
 * sender and body. Reply opens the compose page with the sender filled in and closes this one.
 * Blocking asks for confirmation first. Collect, delete, language and jump go through the
 * Email_Base helpers. The mail-reading page is hidden while this page is filled and shown again in
 * Dispose.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEmail_private : Email_Base
{
    private readonly string UIAssetName = "Email_privateUI";
    private const int m_email_type = (int)EmailType.private_email;

    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Delete;
    private UIButton m_Btn_Defriend;
    private UIButton m_Btn_Reply;
    private UIButton m_Change_Langue;

    private Email_Private_info m_cur_email_info;
    private int m_re_co_unre;
    private int m_cur_num;
    /// <summary>
    /// m_type selects the alliance layout (title and rank icon) when it is 1: an alliance mail.
    /// </summary>
    private int m_type;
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

    }
    //-fillContent 用数据创建界面的函数-
    protected override void fillContent()
    {
        // Open must be given an Email_Private_info: the as cast yields null for any other type,
        // and the next line dereferences the result.
        m_cur_email_info = m_Data as Email_Private_info;
        m_cur_num = m_cur_email_info._title.cur_email_num;
        // Only league_email maps to 1; every other mail type uses the private layout.
        m_type = m_cur_email_info._title.m_type == EmailType.league_email ? 1 : 0;
        InitFields();

    }
    //-initText 初始化多语言-
    protected override void handleLanguage()
    {

    }
    //-removeEventListener 移除事件的函数-
    protected override void removeEventListener()
    {

    }
    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }
    #endregion

    #region Dispose 销毁-----------------------------------------------------------------
    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        base.Dispose();
    }
    #endregion

    #region manager
    private void InitFields()
    {
        if (m_type == 1)
        {
            getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_3");
        }
        else
        {
            getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_2");
        }
        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();
        m_Btn_Delete = getChild("Btn_panel/btn_Delete").GetComponent<UIButton>();
        m_Btn_Defriend = getChild("Btn_panel/btn_Defriend").GetComponent<UIButton>();
        m_Btn_Reply = getChild("Btn_panel/btn_Reply").GetComponent<UIButton>();
        m_Btn_Linkaddress = getChild("type_private/Btn_address").GetComponent<UIButton>();
        m_Change_Langue = getChild("Btn_panel/Btn_Change_Languega").GetComponent<UIButton>();
        m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("mail_2");
        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");

        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        setButtonClickEvent(m_Btn_Defriend, this, "Send_Defriend");
        setButtonClickEvent(m_Btn_Reply, this, "Reply_email");
        setButtonClickEvent(m_Change_Langue, this, "Change_Langue");
        setButtonClickEvent(m_Btn_Linkaddress, this, "Goto_Linkaddress");
        // Mode 2 disables and darkens the delete button; mode 1 disables collect and reply; other
        // modes leave every button active.
        if(UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor = Color.black;
        }
        else if (UIMsgEmailNew.isCollect_Model == 1)
        {
            m_Btn_Collect.isEnabled = false;
            m_Btn_Reply.isEnabled = false;
        }
        Init();
    }
    private void Init()
    {
        UpdatePage();
    }
    private void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // The heading shows email_content, while email_title is used only for the reply
            // subject.
            getChild("TitleReport/lbl_title").GetComponent<UILabel>().text = m_cur_email_info._title.email_content;
            getChild("TitleReport/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");
            // For kingdom 3 at 50,60, the text reads K:3X:50 Y:60 inside the colour and underline
            // tags.
            string link = string.Format("[0A28B6]{0}[-]", "K:" + m_cur_email_info.target_kindid + 
                "X:" + m_cur_email_info.target_pox_x.ToString() + " Y:" + m_cur_email_info.target_pox_y.ToString());
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]",link);
            if (m_cur_email_info._title.isCollceted)
            {
                // The star here is the collect button's normalSprite; the collect callbacks swap
                // between the same two names.
                m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing01";
            }
            getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName = m_cur_email_info._title.email_Icon;
            getChild("type_private/lbl_name").GetComponent<UILabel>().text = m_cur_email_info.Sender_name;
            getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text = m_cur_email_info.dis_content;
            // The rank icon is switched on only for alliance mails; for private mails it keeps its
            // prefab state.
            if (m_type == 1)
            {
                UISprite rank_icon = getChild("type_private/spr_Rank_icon").GetComponent<UISprite>();
                rank_icon.gameObject.SetActive(true);
                rank_icon.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.email_sender_Rank);
            }
        }

    }
    private void Collect_email_Btn(GameObject go)
    {
        // The mail id, the current flag and the index go to the base helper; only the callbacks
        // below change the page.
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }
    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = true;
        m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing02";
        base.Set_Collected_callback(un_op_emial);
    }
    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing01";
        base.Set_UnCollected_callback(un_op_emial);
    }
    private void Delete_email(GameObject go)
    {
        Delete_email_Base(m_cur_num); 
    }
    private void Goto_Linkaddress(GameObject go)
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
    }
    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }
    private void Send_Defriend(GameObject go)
    {
        // For a mail the local user sent, only a notice is shown; otherwise a confirm dialog leads
        // to Defriend_OnCallback.
        if(m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserID)
        {            
            UIMgr.Instance.PopupDialog(null, I18N.T("mail_9"),
                I18N.T("research_16"), I18N.T("mail_9_1"));
        }
        else
        {
            UIMgr.Instance.PopupDialog(Defriend_OnCallback, I18N.T("world_info_9"), 
                I18N.T("research_17"), I18N.T("research_16"), I18N.T("mail_ignore_1"));
        }        
    }
    private void Defriend_OnCallback(int ret)
    {
        // Only answer 1 sends the block request for the sender id.
        if(ret == 1)
        {
            NetMgr.Instance.UINetEmailMsgNew.Send_Defriend_Request(m_cur_email_info.Sender_id, 1u);        
        }
    }
    private void Reply_email(GameObject go)
    {
        // Write type 0 makes the compose page fix both the recipient and the title, here Re:
        // followed by the original title. This page closes right after, and its Dispose shows the
        // mail-reading page again.
        Email_User_info info = new Email_User_info(m_cur_email_info.Sender_id, m_cur_email_info.Sender_name,
            "Re:" + m_cur_email_info._title.email_title, 0);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, info);        
        Close();
    }
    private void OnClosePanel(GameObject go)
    {
        Close();
    }
    #endregion
}
