/*
 * Shows one league notification mail in detail. Opening the page loads its prefab from the ui
 * asset bundle; fillContent then takes the mail info passed as page data, binds labels and buttons
 * by child path, and fills in the time, body, title and collect star. The mail list page is hidden
 * while this page is shown, and Dispose shows it again. The collect, delete and language buttons
 * forward the mail id, its collected flag and its list position m_cur_num to the shared Email_Base
 * handlers. This class overrides the collect callbacks of those handlers to keep the star in step.
 */
using UnityEngine;

public class UIEmail_Lea_Notify : Email_Base
{
    private readonly string UIAssetName = "Email_Lea_NotifyUI";

    private UIButton m_Btn_Back;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Delete;
    private UIButton m_Change_Langue;
    private UISprite m_spr_Collect;

    /// <summary>
    /// Mail shown by this page, cast from the page data in fillContent. Every later step reads it,
    /// so it must be set before InitFields runs.
    /// </summary>
    private Email_System_LNotify_info m_cur_email_info;

    /// <summary>
    /// Position of this mail in the list page's loaded mail list. It is passed to the base collect
    /// and delete handlers so they can refer back to the row.
    /// </summary>
    private int m_cur_num;

    /// <summary>
    /// 邮件标题
    /// </summary>
    UILabel m_S_Title;
    /// <summary>
    /// 邮件发送人
    /// </summary>
    UILabel m_From;

    public UIEmail_Lea_Notify() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes runs once the prefab asset has loaded.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    #region 基类方法
    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        // The 'as' cast yields null for any other data type, and the next line would then throw.
        m_cur_email_info = m_Data as Email_System_LNotify_info;
        m_cur_num = m_cur_email_info._title.cur_email_num;

        InitFields();
    }


    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {
        // The mail list stays hidden while this page is open. Dispose shows it again, so these two
        // calls must stay paired.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        base.Dispose();
    }
    #endregion

    #region private
    private void InitFields()
    {
        getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_3");

        m_S_Title = getChild("TitleReport/lbl_title").GetComponent<UILabel>();
        m_From = getChild("type_private/lbl_name").GetComponent<UILabel>();

        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();
        m_Btn_Delete = getChild("Btn_panel/Btn_delete").GetComponent<UIButton>();
        m_Change_Langue = getChild("Btn_panel/Btn_Change_Languega").GetComponent<UIButton>();

        m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("mail_10");
        m_Btn_Delete.GetComponentInChildren<UILabel>().text = I18N.T("ui_report_13");

        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();

        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");

        // Handlers are bound by method name, so renaming any of these four methods breaks its
        // button without an error.
        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        setButtonClickEvent(m_Change_Langue, this, "Change_Langue");

        // Mode 2 is set by the list screen for the saved list; there the delete button is
        // disabled and greyed out.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor = Color.black;
        }

        Init();
    }

    private void Init()
    {
        UpdatePage();

        // The sender text is passed as empty. The title comes from the mail header, together with
        // the mail type and subtype.
        Init_Title_From(m_S_Title, m_cur_email_info._title.email_title, m_From, string.Empty, (int)m_cur_email_info._title.m_type, m_cur_email_info._title.Email_Sub_Type);
    }

    private void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // The server timestamp is shown month first with a 24-hour clock.
            getChild("TitleReport/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");
            // The 02 sprite marks a collected mail and 01 an uncollected one. The collect
            // callbacks below switch between the same two names.
            if (m_cur_email_info._title.isCollceted) { m_spr_Collect.spriteName ="Back_Zhanbao_WuJiaoXing02"; }
            else {m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";}

            getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text = m_cur_email_info._dis_content;
        }
    }
    #endregion

    #region 按钮事件
    private void Collect_email_Btn(GameObject go)
    {
        // Passing the current flag lets the base toggle the state. Its result comes back through
        // Set_Collected_callback or Set_UnCollected_callback.
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }

    protected override void Set_Collected_callback(System.Collections.Generic.List<string> un_op_emial)
    {
        // The cached flag is updated as well, so a second press sends the new state to
        // Collect_email_Base.
        m_cur_email_info._title.isCollceted = true;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";

        base.Set_Collected_callback(un_op_emial);
    }

    protected override void Set_UnCollected_callback(System.Collections.Generic.List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";

        base.Set_UnCollected_callback(un_op_emial);
    }

    private void Delete_email(GameObject go)
    {
        // Deletion is keyed by the list position alone.
        Delete_email_Base(m_cur_num);
    }

    private void Change_Langue(GameObject go)
    {
        Change_Langue_Base();
    }

    /// <summary>
    ///  关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClosePanel(GameObject go)
    {
        Close();
    }
    #endregion

}
