/*
 * Shows one resource-transport mail opened from the inbox. fillContent takes the Email_Trans_Info
 * passed as page data, InitFields binds widgets and click handlers, and Init fills the title, time
 * and favourite star, then draws either the success or the failure layout. The success layout
 * compares the sender with the local user to pick which party's name, avatar, rank and position to
 * show, and clones one row per carried resource from a hidden template. The mail-reading page is
 * hidden while this page is open and shown again in Dispose.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEmail_TransRes : Email_Base
{
    private readonly string UIAssetName = "Email_TransResUI";

    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Delete;
    private UILabel m_S_Title;
    private UISprite m_spr_Collect;
    private UILabel m_lbl_time;
    private UISprite m_lbl_Rank_icon;
    private UILabel m_lbl_name;
    private UILabel m_lbl_des;
    private Transform m_Resource;
    private GameObject m_Resoureitem;
    private Transform m_grid;

    private Email_Trans_Info m_cur_email_info;
    /// <summary>
    /// Index from the title data (cur_email_num); delete and collect pass it to the base helpers to
    /// identify this mail.
    /// </summary>
    private int m_cur_num;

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
        // Open must be given an Email_Trans_Info: the as cast yields null for any other type, and
        // the next line dereferences the result.
        m_cur_email_info = m_Data as Email_Trans_Info;
        m_cur_num = m_cur_email_info._title.cur_email_num;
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
        // Hides the mail-reading page once this one is filled; Dispose shows it again, so the two
        // calls stay paired.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }
    #endregion

    #region Dispose 销毁-----------------------------------------------------------------
    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        m_cur_email_info = null;
        base.Dispose();
    }
    #endregion

    #region manager
    /// <summary>
    /// Widgets are found by path in the loaded prefab, and click handlers are bound by method name
    /// as strings. Renaming a prefab child or a handler method means changing the matching string.
    /// Init runs last because it writes to the fields set here.
    /// </summary>
    private void InitFields()
    {
        getChild("Top/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_11");
        m_Btn_Back = getChild("Top/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Title/Btn_collect").GetComponent<UIButton>();
        m_Btn_Delete = getChild("Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_Delete.transform, "lal_bg").text = I18N.T("ui_report_13");
        m_Btn_Linkaddress = getChild("type_private/Btn_address").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        m_S_Title = getChild("Title/lbl_title").GetComponent<UILabel>();
        m_lbl_time = getChild("Title/lbl_time").GetComponent<UILabel>();
        m_lbl_Rank_icon = getChild("type_private/spr_Rank_icon").GetComponent<UISprite>();
        m_lbl_name = getChild("type_private/lbl_name").GetComponent<UILabel>();
        m_lbl_des = getChild("type_private/lbl_des").GetComponent<UILabel>();
        m_Resource = getChild("Resoure");
        getElement<UILabel>(m_Resource, "lbl_name").text = I18N.T("mail_5_resources");
        m_Resoureitem = m_Resource.FindChild("Resoureitem").gameObject;
        m_Resoureitem.SetActive(false);
        m_grid = m_Resource.FindChild("ResGrid");

        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        setButtonClickEvent(m_Btn_Linkaddress, this, "Goto_Linkaddress");
        Init();
        // Collect mode 2 disables the delete button and draws it black; other modes leave it as
        // the prefab set it.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor = Color.black;
        }
    }
    private void Init()
    {
        if (m_cur_email_info != null)
        {
            Init_Title_From(m_S_Title, m_cur_email_info._title.email_title, null,
                string.Empty, (int)m_cur_email_info._title.m_type, m_cur_email_info._title.Email_Sub_Type);
            // The stamp is passed as a string to the server-time conversion and shown as
            // month/day/year with a 24-hour clock.
            m_lbl_time.text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");

            // The sprite ending in 02 marks a collected mail and the one ending in 01 an
            // uncollected one; the collect callbacks switch between the same two names.
            if (m_cur_email_info._title.isCollceted)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }
            // Sub-type 3 takes the failure layout, which hides the resource list and the
            // description; every other sub-type takes the success path.
            if (m_cur_email_info._title.Email_Sub_Type == 3)
            {
                Init_Fail();
            }
            else
            {
                Init_Success();
            }
        }
    }
    private void Init_Success()
    {
        if (m_cur_email_info != null)
        {
            string link = string.Empty;
            // When the local user sent the mail, the party shown is the receiver; otherwise it is
            // the sender.
            if (m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserID)
            {
                m_lbl_des.text = string.Format(I18N.T("mail_11_2"), m_cur_email_info.Receiver_name);
                // For kingdom 5 at 120,340, the inner text is K:5X:120 Y:340. It is wrapped here
                // in an NGUI colour tag and later in an underline tag.
                link = string.Format("[0A28B6]{0}[-]", "K:" + m_cur_email_info.Sender_K_Id.ToString() + "X:" + m_cur_email_info.Receiver_x.ToString() + " Y:" + m_cur_email_info.Receiver_y.ToString());
                getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.Receiver_head_id, "icon");
                m_lbl_Rank_icon.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.Receiver_Rank);
                m_lbl_name.text = m_cur_email_info.Receiver_name;
            }
            else
            {
                m_lbl_des.text = string.Format(I18N.T("mail_11_1"), m_cur_email_info.Sender_name);
                link = string.Format("[0A28B6]{0}[-]", "K:" + m_cur_email_info.Sender_K_Id.ToString() + "X:" + m_cur_email_info.Sender_pox_x.ToString() + " Y:" + m_cur_email_info.Sender_pox_y.ToString());
                getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.Sender_head_id, "icon");
                m_lbl_Rank_icon.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.email_sender_Rank);
                m_lbl_name.text = m_cur_email_info.Sender_name;
            }
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]",link);
            // Resource rows are built only on the success path; Init_Fail hides the whole block
            // instead.
            InitResour();

        }
    }
    private void Init_Fail()
    {
        m_Resource.gameObject.SetActive(false);
        m_lbl_des.gameObject.SetActive(false);
    }
    private void InitResour()
    {
        int resource_count = m_cur_email_info.get_resource.Count;
        if (resource_count > 0)
        {
            for (int i = 0; i < resource_count; i++)
            {
                GameObject _resoureitem = Instantiate(m_Resoureitem) as GameObject;
                // The icon and name key come from the item_res config by material id, and the key
                // is then localised through I18N.
                _resoureitem.transform.FindChild("spr_icon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id,"icon","item_res");
                _resoureitem.transform.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T(ConfigMgr.Instance.getValue(m_cur_email_info.get_resource[i].Matial_id, "key_name", "item_res"));
                // N0 adds group separators, so a count of 12500 shows as +12,500 under a
                // comma-grouping culture, inside the colour tag.
                _resoureitem.transform.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{0}]+{1:N0}[-]", "003d11", m_cur_email_info.get_resource[i].count);
                // The offset drops by 60 per index, so the third row (i = 2) gets (0, -120, 0).
                UIUsefulTool.SetGridChild(_resoureitem, m_grid, 1f, new Vector3(0, -60 *i), true);
            }
        }
    }
    private void Collect_email_Btn(GameObject go)
    {
        // The mail id, the current flag and the index go to the base helper; the page state
        // changes only in the two callbacks below.
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }
    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        // The cached flag is updated so the next click sends the new state. The star is then
        // swapped before the base callback runs.
        m_cur_email_info._title.isCollceted = true;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02"; ;
        base.Set_Collected_callback(un_op_emial);
    }
    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01"; ;
        base.Set_UnCollected_callback(un_op_emial);
    }
    private void Delete_email(GameObject go)
    {
        Delete_email_Base(m_cur_num);
    }
    private void Goto_Linkaddress(GameObject go)
    {
        // This jumps to the position shown on the label: the receiver's when the player sent the
        // mail, otherwise the sender's.
        if (m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserID)
        {
            Goto_Linkaddress_Base(m_cur_email_info.Sender_K_Id, m_cur_email_info.Receiver_x, m_cur_email_info.Receiver_y);
        }
        else
        {
            Goto_Linkaddress_Base(m_cur_email_info.Sender_K_Id, m_cur_email_info.Sender_pox_x, m_cur_email_info.Sender_pox_y);
        }
    }
    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }
    private void OnClosePanel(GameObject go)
    {
        Close();
    }
    #endregion
}
