/*
 * Shows a mail report of a hero attacking a monster: hero portrait and gained experience, monster
 * icon, name and remaining health, a damage summary, and any resources dropped. fillContent takes
 * the Email_Attack_Monster_info from m_Data and its mail index, then InitFields binds widgets and
 * buttons and runs Init and UpdatePage to fill them. afterFillContent hides the mail read-entry
 * page, and Dispose shows it again. Collect, delete and jump-to-map buttons pass this mail's data
 * to Email_Base helpers. The collect callbacks keep the mail's isCollceted flag and the star
 * sprite in agreement.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEmail_Battle_Hero : Email_Base
{

    private UILabel m_UI_name;
    private UILabel m_S_Title;
    private UILabel m_lbl_time;
    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Delete;
    private UISprite m_spr_Collect;
    private UISprite m_Hero_Icon;
    private UILabel m_Hero_Name;
    private UILabel m_Hero_Exp;
    private UILabel m_Monster_name;
    private UISprite m_Monster_icon;
    private UISlider m_Blood_Slider;
    private UILabel m_lbl_Blood;
    private UILabel m_lbl_des;
    private Transform m_Res_Panel;
    private Transform m_grid;
    private UISprite m_Resour_bg;


    private Email_Attack_Monster_info m_cur_email_info;
    /// <summary>
    /// This mail's index in the list, passed to the base collect and delete helpers.
    /// </summary>
    private int m_cur_num = 0;

    readonly string UIAssetName = "Email_Battle_HeroUI";

    public UIEmail_Battle_Hero() { }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        // An `as` cast with no null check: other data types make the next line throw.
        m_cur_email_info = m_Data as Email_Attack_Monster_info;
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
        // Paired with Dispose, which shows the read-entry page again when this one goes away.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }
    public override void Dispose()
    {

        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        base.Dispose();
    }

    void InitFields()
    {
        m_UI_name = getChild("TitleReport/lbl_name").GetComponent<UILabel>();

        m_S_Title = getChild("TitleReport/lbl_title").GetComponent<UILabel>();

        m_lbl_time = getChild("TitleReport/lbl_time").GetComponent<UILabel>();


        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        m_Btn_Delete = getChild("Btn_panel/Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_Delete.transform, "lal_bg").text = I18N.T("ui_report_13");
        m_grid = getChild("Detial_Grid/DetialPanel/Grid");
        m_Hero_Icon = getElement<UISprite>(m_grid, "Hero_Beast/icon_Hero");
        m_Hero_Name = getElement<UILabel>(m_Hero_Icon.transform, "lbl_name");
        m_Hero_Exp = getElement<UILabel>(m_Hero_Icon.transform, "lbl_Exp");

        m_Monster_icon = getElement<UISprite>(m_grid, "Hero_Beast/icon_Beast");
        m_Monster_name = getElement<UILabel>(m_Monster_icon.transform, "Sprite/Label");
        m_Btn_Linkaddress = getElement<UIButton>(m_Monster_icon.transform, "Btn_address");
        m_Blood_Slider = getElement<UISlider>(m_Monster_icon.transform, "ProgressBarItem");
        m_lbl_Blood = getElement<UILabel>(m_Blood_Slider.transform, "lbl_count");
        m_lbl_des = m_grid.FindChild("lbl_des").GetComponent<UILabel>();

        m_Res_Panel = m_grid.FindChild("Resoure");
        // Kept hidden until Init_Res finds at least one reward.
        m_Res_Panel.gameObject.SetActive(false);
        getElement<UILabel>(m_Res_Panel, "lbl_des").text = I18N.T("mail_5_resources");
        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");

        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Delete, this, "Delete_email");
        setButtonClickEvent(m_Btn_Linkaddress, this, "Goto_Linkaddress");

        // When isCollect_Model is 2, the Delete button is disabled and tinted black.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_Delete.enabled = false;
            m_Btn_Delete.defaultColor = Color.black;
        }

        Init();
    }
    void Init()
    {
        m_UI_name.text = I18N.T("mail_4_1");
        UpdatePage();
        // Runs after UpdatePage, so the title is filled last.
        Init_Title_From(m_S_Title, m_cur_email_info._title.email_title, null, string.Empty, (int)m_cur_email_info._title.m_type, m_cur_email_info._title.Email_Sub_Type);
    }
    void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            m_Res_Panel.gameObject.SetActive(false);
            // The timestamp goes to DateTimeUtil as a string and is shown month-first, such as
            // 03/15/2024 08:05:09.
            m_lbl_time.text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");



            // Star sprite 02 marks a collected mail and 01 an uncollected one. The collect
            // callbacks use the same pair.
            if (m_cur_email_info._title.isCollceted == true)
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }

            Init_Hero_Monster();

            string s_info = string.Empty;
            // Zero remaining health selects the kill text. Otherwise two colored percentages are
            // shown. Damage 2500 of 10000 gives 25.00% in red, and remaining 7500 gives 75.00% in
            // green.
            if (m_cur_email_info.Left_Blood == 0)
            {
                s_info = I18N.T("mail_4_4_2");
            }
            else
            {
                s_info = string.Format(I18N.T("mail_4_4_1"),
                                                    string.Format("[{0}]{1:N2}%[-]", "FF2200", ((float)(m_cur_email_info.hero_Attack_Boold * 100) / (float)m_cur_email_info.Total_Blood)),
                                                    string.Format("[{0}]{1:N2}%[-]", "003d11", ((float)(m_cur_email_info.Left_Blood * 100) / (float)m_cur_email_info.Total_Blood)));
            }

            // The [RRGGBB]...[-] tags are NGUI color markup. Here the whole sentence is wrapped in
            // a near-black color.
            m_lbl_des.text = string.Format("[{0}]{1}[-]", "010101", s_info);



            Init_Res();
        }
    }

    void Init_Hero_Monster()
    {
        m_Hero_Icon.spriteName = FGetTableValue.Get_Hero_Avatar_Info(m_cur_email_info.hero_id, "icon");
        m_Hero_Name.text = m_cur_email_info.hero_name;
        m_Hero_Exp.text = string.Format("EXP+{0:N0}", m_cur_email_info.hero_Add_Exp);
        // The coordinate text is shown underlined on the link button's own label. Goto_Linkaddress
        // sends the same three values to the map.
        string s_pos = string.Format("K:{0} X:{1} Y:{2}", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        m_Monster_icon.spriteName = FGetTableValue.Get_Boss_Icon(m_cur_email_info.Monster_id);
        m_Monster_name.text = FGetTableValue.Get_Boss_Name(m_cur_email_info.Monster_id);
        m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", s_pos);
        // The slider fill is remaining over total, so 7500 / 10000 gives 0.75.
        m_Blood_Slider.value = (float)m_cur_email_info.Left_Blood / (float)m_cur_email_info.Total_Blood;
        m_lbl_Blood.text = m_cur_email_info.Left_Blood.ToString("N0");
    }
    void Init_Res()
    {
        // With no rewards, the resource panel stays hidden from UpdatePage.
        int _col = m_cur_email_info.get_resource.Count;
        if (_col > 0)
        {
            m_Res_Panel.gameObject.SetActive(true);
            GameObject _item = m_Res_Panel.FindChild("Resoureitem").gameObject;
            // The template row is hidden. Rows are clones of it.
            _item.SetActive(false);

            Transform _grid = m_Res_Panel.FindChild("ResGrid");
            for (int i = 0; i < _col; i++)
            {
                // Entries with a material id of 0 are logged and skipped. Their index still counts
                // toward the -60 * i offset, so a skipped entry leaves a 60-unit gap.
                if (m_cur_email_info.get_resource[i].Matial_id == 0)
                {
                    Log.E("战报{0}有掉落id为0的物品", m_cur_email_info._title.email_id);
                    continue;
                }
                GameObject _the_item = Instantiate(_item) as GameObject;
                // Each row sits 60 units below the previous index. The null prefix argument
                // differs from the "+" used in the gathering report.
                Init_Material_Item(_the_item.transform, m_cur_email_info.get_resource[i], "381600", "003d11", null); UIUsefulTool.SetGridChild(_the_item, _grid, 1f, new Vector3(0f, -60 * i, 0f), true);

            }


        }

    }







    /// <summary>
    /// Sends the mail id, its current collected flag and its index. The star and flag are changed
    /// only in the callbacks below.
    /// </summary>
    private void Collect_email_Btn(GameObject go)
    {
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);

    }
    /// <summary>
    /// Updates the local flag and star before the base handling runs.
    /// </summary>
    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = true;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        base.Set_Collected_callback(un_op_emial);
    }
    /// <summary>
    /// Clears the flag and restores the empty star, the mirror of the collected callback.
    /// </summary>
    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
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


    private void OnClosePanel(GameObject go)
    {
        Close();
    }


}
