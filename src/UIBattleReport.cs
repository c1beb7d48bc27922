/*
 * Shows one battle report mail. After the UI asset loads, fillContent takes the Email_Battle_Info
 * passed in as data, finds the widgets in InitFields and runs a fixed chain: Init, UpdatePage,
 * Judge_Show_Detial, InitResour, Init_Prop, Init_Relic, Init_Hero and InitArmy, each calling the
 * next. Sections in the scrolling grid are stacked through the shared Top_Anchor_Tagert array,
 * which lets each visible section attach under the nearest visible one above it. Rows are made by
 * writing text into a hidden template row and cloning it into a grid. My_is_Attack is decided once
 * from the viewer's id or the shared-mail user id, and it chooses which army panel gets which
 * side's data and where the address buttons jump to.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBattleReport : Email_Base
{
    /// <summary>
    /// Prefab name requested from the "ui.ab" bundle in Open; the loaded objects come back through
    /// onLoadRes.
    /// </summary>
    private readonly string UIAssetName = "Email_BattleReportUI";

    private const int m_email_type = 3;

    /// <summary>
    /// Pixel sizes for the resource, prop and relic sections. A section's height is this base plus
    /// Res_Item_Height for each row. Three resource rows, for example, give 54 + 3 * 60 = 234.
    /// </summary>
    public const int item_top_bg_heght = 54;
    public const int Res_Item_Height = 60;
    /// <summary>
    /// Extra height per buff row. It applies once a hero buff list passes 4 rows, or a fight or
    /// magic list passes 5. Eight fight buffs, for example, add (8 - 5) * 26 = 78.
    /// </summary>
    public const int Army_Item_Height = 26;
    /// <summary>
    /// Vertical offset from a section's top to the section it is anchored under.
    /// </summary>
    public const int top_anchor_value = 14;

    /// <summary>
    /// Anchor targets for the sections below. Index 0 is read by Prop, 1 by Relic, 2 by HeroExp and
    /// 3 by both army panels. Each visible section writes its own transform into every later index,
    /// so a hidden section simply leaves the previous target in place and no gap appears.
    /// </summary>
    public Transform[] Top_Anchor_Tagert = new Transform[4];

    #region UI

    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Linkaddress;
    private UISprite m_spr_Collect;

    private GameObject m_Grid;
    private Transform m_ReportDes;

    /// <summary>
    /// Hidden template row for resources; m_Res_Name, m_Res_Count and m_Res_Icon point into it and
    /// are rewritten before each clone.
    /// </summary>
    private GameObject m_Resoureitem;
    private UILabel m_Res_Name;
    private UILabel m_Res_Count;
    private UISprite m_Res_Icon;
    private UISprite m_Res_Icon_Box;
    /// <summary>
    /// Resource section root and the grid the cloned resource rows are parented to.
    /// </summary>
    private GameObject m_Resoure;
    private Transform m_ResGrid;

    /// <summary>
    /// Prop and Relic sections are looked up in Init_Prop and Init_Relic, not in InitFields.
    /// </summary>
    private Transform m_Prop;
    private Transform m_Prop_Grid;
    private GameObject m_Prop_item;

    private Transform m_Relic;
    private Transform m_Relic_Grid;
    private GameObject m_Relic_item;

    private Transform m_Hero_Exp;


    /// <summary>
    /// Army panel and its address button; in practice this panel always shows the viewer's own side
    /// (see InitArmy).
    /// </summary>
    private Transform m_MyArmyReport;
    private UIButton m_Btn_MyAddress;
    /// <summary>
    /// Left and right army row templates with their name and count labels. InitArmy pairs each one
    /// with an army panel according to which side the viewer fought on.
    /// </summary>
    private GameObject m_lbl_ArmyReport_item_L;
    private UILabel m_lbl_item_Name_L;
    private UILabel m_lbl_item_Count_L;
    private GameObject m_lbl_ArmyReport_item_R;
    private UILabel m_lbl_item_Name_R;
    private UILabel m_lbl_item_Count_R;

    /// <summary>
    /// Army panel for the other side; its address button jumps to the opponent's coordinates.
    /// </summary>
    private Transform m_EnemyArmyReport;
    private UIButton m_Btn_EnemyAddress;


    private UIButton m_Btn_detial;
    private UIButton m_Btn_delete;
    private UIButton m_Btn_Share;
    #endregion

    /// <summary>
    /// The battle data every fill method reads. fillContent sets it before InitFields runs.
    /// </summary>
    private Email_Battle_Info m_cur_email_info;

    /// <summary>
    /// Starts false and only Init sets it, to true when Judge_Attack finds the viewer among the
    /// attackers.
    /// </summary>
    private bool My_is_Attack;

    /// <summary>
    /// Mail index taken from the title; the delete and collect helpers identify the mail by it.
    /// </summary>
    private int m_cur_num;
    #region MonoBehaviour functions

    public UIBattleReport() : base()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        // Base open runs before the asset request, so base state is ready when onLoadRes is called
        // back.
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
        // `as` yields null for any other data type, and the next line would then throw a
        // NullReferenceException, so the page must be opened with an Email_Battle_Info.
        m_cur_email_info = m_Data as Email_Battle_Info;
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
        // Hides the read-enter page while this report is up; Dispose shows it again, so the two
        // calls pair up.
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);

        // Drops the widget references before base.Dispose runs last.
        m_Btn_Collect = null;
        m_Btn_Linkaddress = null;
        m_spr_Collect = null;

        m_Grid = null;
        m_ReportDes = null;

        m_Resoureitem = null;
        m_Res_Name = null;
        m_Res_Count = null;
        m_Res_Icon = null;

        m_Resoure = null;
        m_ResGrid = null;

        m_Prop = null;
        m_Prop_Grid = null;
        m_Prop_item = null;

        m_Hero_Exp = null;

        m_MyArmyReport = null;
        m_Btn_MyAddress = null;
        m_lbl_ArmyReport_item_L = null;
        m_lbl_item_Name_L = null;
        m_lbl_item_Count_L = null;

        m_EnemyArmyReport = null;
        m_Btn_EnemyAddress = null;

        m_Btn_detial = null;
        m_Btn_delete = null;
        m_Btn_Share = null;

        m_cur_email_info = null;

        // Clearing the anchor array means no chain method may run after Dispose.
        Top_Anchor_Tagert = null;
        base.Dispose();
    }

    #endregion

    private void InitFields()
    {
        // Widget lookup uses fixed child paths in the prefab. Renaming a node in the prefab breaks
        // the matching lookup here.
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("ui_report_1");

        m_Btn_Collect = getChild("TitleReport/Btn_collect").GetComponent<UIButton>();
        // Star sprite inside the collect button; UpdatePage and the two collect callbacks swap its
        // sprite name.
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        m_Btn_Linkaddress = getChild("TitleReport/Btn_address").GetComponent<UIButton>();

        // Every report section is a child of this grid under the drag panel.
        m_Grid = getChild("DragPanel/Panel/Grid").gameObject;

        m_ReportDes = m_Grid.transform.FindChild("BattleReport");

        m_Resoure = m_Grid.transform.FindChild("Resoure").gameObject;
        m_Resoureitem = m_Resoure.transform.FindChild("Resoureitem").gameObject;
        m_Res_Name = getElement<UILabel>(m_Resoureitem.transform, "lbl_name");
        m_Res_Count = getElement<UILabel>(m_Resoureitem.transform, "lbl_count");
        m_Res_Icon = getElement<UISprite>(m_Resoureitem.transform, "spr_icon");
        // The template is deactivated so only its clones in ResGrid are visible; clones are taken
        // from this inactive object.
        m_Resoureitem.SetActive(false);
        m_ResGrid = m_Resoure.transform.FindChild("ResGrid");

        // The left and right row templates are looked up from the page root, not from under the
        // grid.
        m_lbl_ArmyReport_item_L = getChild("lbl_army_item_L").gameObject;
        m_lbl_item_Name_L = getElement<UILabel>(m_lbl_ArmyReport_item_L.transform, "lbl_name");
        m_lbl_item_Count_L = getElement<UILabel>(m_lbl_ArmyReport_item_L.transform, "lbl_Count");

        m_lbl_ArmyReport_item_R = getChild("lbl_army_item_R").gameObject;
        m_lbl_item_Name_R = getElement<UILabel>(m_lbl_ArmyReport_item_R.transform, "lbl_name");
        m_lbl_item_Count_R = getElement<UILabel>(m_lbl_ArmyReport_item_R.transform, "lbl_Count");

        m_MyArmyReport = m_Grid.transform.FindChild("MyArmyReport");
        // Each army panel has its own address button under des1.
        m_Btn_MyAddress = m_MyArmyReport.transform.FindChild("des1/Btn_address").GetComponent<UIButton>();

        m_EnemyArmyReport = m_Grid.transform.FindChild("OtherArmyReport");
        m_Btn_EnemyAddress = m_EnemyArmyReport.transform.FindChild("des1/Btn_address").GetComponent<UIButton>();

        m_Btn_detial = m_Grid.transform.FindChild("Btn_detial").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_detial.transform, "lal_bg").text = I18N.T("ui_report_14");

        m_Btn_delete = m_Grid.transform.FindChild("Btn_delete").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_delete.transform, "lal_bg").text = I18N.T("ui_report_13");

        m_Btn_Share = m_Grid.transform.FindChild("Btn_share").GetComponent<UIButton>();
        getElement<UILabel>(m_Btn_Share.transform, "lal_bg").text = I18N.T("record_info_2");

        // These handlers are named by strings that must match the private methods below. Renaming
        // one of those methods without changing its string breaks that button.
        setButtonClickEvent(getChild("BlackBg/Btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");
        setButtonClickEvent(m_Btn_detial, this, "OpenUIDetialReport");
        setButtonClickEvent(m_Btn_delete, this, "Delete_email_Btn");
        setButtonClickEvent(m_Btn_Collect, this, "Collect_email_Btn");
        setButtonClickEvent(m_Btn_Share, this, "Share_email");

        // The address buttons take direct UIEventListener delegates instead, each receiving the
        // clicked GameObject.
        UIEventListener.Get(m_Btn_Linkaddress.gameObject).onClick = GoToWildLand_Targert;
        UIEventListener.Get(m_Btn_MyAddress.gameObject).onClick = GoToWildLand_My;
        UIEventListener.Get(m_Btn_EnemyAddress.gameObject).onClick = GoToWildLand_Eny;

        // When the email module's read flag is set, delete and share are hidden; Share_email
        // checks the same flag again.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            m_Btn_delete.gameObject.SetActive(false);
            m_Btn_Share.gameObject.SetActive(false);
        }
        // All content is filled before the collect-mode check. In collect mode 2 the delete button
        // is still shown, but disabled.
        Init();
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            m_Btn_delete.isEnabled = false;
        }
    }

    /// <summary>
    /// Extra heights for the attacker (A_) and defender (D_) hero, fight and magic sub-sections.
    /// They start at 0 and are set only when a list is long enough. InitArmy raises each A_ value
    /// to the larger of its pair and then sizes both panels from it, so the two columns match.
    /// </summary>
    public int A_hero_Grid_Height;
    public int A_fight_Grid_Height;
    public int A_magic_Grid_Height;

    public int D_hero_Grid_Height;
    public int D_fight_Grid_Height;
    public int D_magic_Grid_Height;
    private void Init()
    {
        // My_is_Attack must be settled before UpdatePage, because every later step in the chain
        // reads it.
        if (Judge_Attack())
        {
            My_is_Attack = true;
        }
        UpdatePage();
    }

    private void UpdatePage()
    {
        // top title
        string _Lable_title = string.Format("[0A28B6]K:{0} X:{1} Y:{2}[-]", m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
        // The NGUI [u] tag underlines the colored "K:… X:… Y:…" text, which is then inserted into
        // the ui_report_2 format.
        string _tips = string.Format("[u]{0}[/u]", _Lable_title);
        getChild("TitleReport/Btn_address").GetComponent<UILabel>().text = string.Format(I18N.T("ui_report_2"), _tips);

        // The button is renamed to "x_y", for example "120_45". string.Format has no placeholders
        // here, so it returns the joined string unchanged.
        m_Btn_Linkaddress.name = string.Format(m_cur_email_info.target_pox_x.ToString() + "_" + m_cur_email_info.target_pox_y.ToString());
        // The server time stamp is shown as month/day/year with a 24-hour clock.
        getChild("TitleReport/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info._title.time_stamp.ToString()).ToString("MM/dd/yyyy HH:mm:ss");

        // battle Report
        m_Grid.transform.FindChild("BattleReport/lbl_des").GetComponent<UILabel>().text = m_cur_email_info._title.email_title;
        // The army sprite and description come straight from the mail title data.
        m_Grid.transform.FindChild("BattleReport/spr_army").GetComponent<UISprite>().spriteName = m_cur_email_info._title.email_Pic;
        // The star sprite reflects the collected flag; the collect callbacks switch between the
        // same two names.
        if (m_cur_email_info._title.isCollceted)
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        }
        else
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        }
        // All four targets are reset to the description block. With no resource, prop, relic or
        // hero section, the army panels therefore attach directly under it.
        Top_Anchor_Tagert[0] = m_ReportDes;
        Top_Anchor_Tagert[1] = m_ReportDes;
        Top_Anchor_Tagert[2] = m_ReportDes;
        Top_Anchor_Tagert[3] = m_ReportDes;

        Judge_Show_Detial();
    }

    private void Judge_Show_Detial()
    {
        // Sub type 27 gets the tips layout only. None of the section methods run, so InitArmy
        // never fills the army panels.
        if (m_cur_email_info._title.Email_Sub_Type == 27)
        {
            Show_Tips();
        }
        else
        {
            InitResour();
        }
    }

    private void Show_Tips()
    {
        // Replaces the description UpdatePage just wrote with the mail_29 text.
        m_Grid.transform.FindChild("BattleReport/lbl_des").GetComponent<UILabel>().text = I18N.T("mail_29");

        m_Grid.transform.FindChild("Tips").gameObject.SetActive(true);
        getElement<UILabel>(m_Grid.transform, "Tips/lbl_des").text = I18N.T("mail_28");

        // Delete takes the detail button's position before that button is destroyed. Its anchors
        // are then fixed below m_ReportDes, at -724 bottom and -660 top, which makes it 64 pixels
        // tall.
        m_Btn_delete.transform.localPosition = m_Btn_detial.transform.localPosition;
        Object.Destroy(m_Btn_detial.gameObject);
        Object.Destroy(m_Btn_Share.gameObject);

        m_Btn_delete.GetComponent<UIWidget>().bottomAnchor.Set(m_ReportDes, 0, -724);
        m_Btn_delete.GetComponent<UIWidget>().topAnchor.Set(m_ReportDes, 0, -660);

        // Object.Destroy removes these objects at the end of the frame, so the fields still hold
        // references until then.
        Object.Destroy(m_Resoure);
        Object.Destroy(m_Grid.transform.FindChild("Prop").gameObject);
        Object.Destroy(m_Grid.transform.FindChild("Relic").gameObject);
        Object.Destroy(m_Grid.transform.FindChild("HeroExp").gameObject);
        Object.Destroy(m_MyArmyReport.gameObject);
        Object.Destroy(m_EnemyArmyReport.gameObject);
    }

    private void InitResour()
    {
        // With no resources the section is only deactivated, and the anchor array keeps pointing
        // at m_ReportDes.
        int count = m_cur_email_info.get_resource.Count;
        if (count > 0)
        {
            getElement<UILabel>(m_Resoure.transform, "lbl_des").text = I18N.T("mail_5_resources");
            // The same rows are drawn for both sides; only the sign and color differ, "+" for the
            // attacker and "-" for the defender.
            if (My_is_Attack)
            {
                for (int i = 0; i < count; i++)
                {
                    Init_Resitem(i, "003d11", "+");
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    Init_Resitem(i, "FF2200", "-");
                }
            }

            UIWidget _resoure = m_Resoure.transform.GetComponent<UIWidget>();
            // For example, 2 resource rows give a height of 54 + 2 * 60 = 174. Only the anchor
            // offsets are set here; the anchor targets stay as set in the prefab.
            _resoure.height = item_top_bg_heght + (Res_Item_Height * count);
            _resoure.topAnchor.absolute = top_anchor_value;
            _resoure.leftAnchor.absolute = 0;
            _resoure.rightAnchor.absolute = 0;
            // repositionNow asks UIGrid to lay out the new children on its next update, not
            // immediately.
            m_ResGrid.GetComponent<UIGrid>().repositionNow = true;

            // Every later section now stacks under the resource section.
            Top_Anchor_Tagert[0] = m_Resoure.transform;
            Top_Anchor_Tagert[1] = m_Resoure.transform;
            Top_Anchor_Tagert[2] = m_Resoure.transform;
            Top_Anchor_Tagert[3] = m_Resoure.transform;
        }
        else
        {
            m_Resoure.SetActive(false);
        }
        Init_Prop();
    }

    private void Init_Prop()
    {
        m_Prop = m_Grid.transform.FindChild("Prop");
        // The prop grid is also named ResGrid, and its template row is Propitem.
        m_Prop_Grid = m_Prop.FindChild("ResGrid");
        m_Prop_item = m_Prop.FindChild("Propitem").gameObject;
        m_Prop_item.SetActive(false);
        // The material list drives both the row count and the section height; an empty list hides
        // the section.
        if (m_cur_email_info.get_material.Count > 0)
        {
            getElement<UILabel>(m_Prop, "lbl_des").text = I18N.T("item_info_1");
            int count = m_cur_email_info.get_material.Count;
            for (int i = 0; i < m_cur_email_info.get_material.Count; i++)
            {
                var _material_item = UnityEngine.Object.Instantiate(m_Prop_item) as GameObject;
                // Each material row is cloned first and then filled by Init_Material_Item, unlike
                // resource rows, which fill the template before cloning.
                Init_Material_Item(_material_item.transform, m_cur_email_info.get_material[i], "381600", "003d11", "+");
                UIUsefulTool.SetGridChild(_material_item, m_Prop_Grid);
            }

            UIWidget _Prop = m_Prop.GetComponent<UIWidget>();
            _Prop.height = item_top_bg_heght + (Res_Item_Height * count);
            // Attaches under index 0, which is either the description block or the resource
            // section. Indexes 1 to 3 then move to Prop.
            _Prop.topAnchor.Set(Top_Anchor_Tagert[0], 0, top_anchor_value);
            m_Prop_Grid.GetComponent<UIGrid>().repositionNow = true;
            Top_Anchor_Tagert[1] = m_Prop;
            Top_Anchor_Tagert[2] = m_Prop;
            Top_Anchor_Tagert[3] = m_Prop;
        }
        else
        {
            m_Prop.gameObject.SetActive(false);
        }
        Init_Relic();
    }
    private void Init_Relic()
    {
        m_Relic = m_Grid.transform.FindChild("Relic");
        m_Relic_Grid = m_Relic.FindChild("ResGrid");
        // Relic rows reuse a Propitem template under the Relic node.
        m_Relic_item = m_Relic.FindChild("Propitem").gameObject;
        m_Relic_item.SetActive(false);
        if (m_cur_email_info.get_Relics.Count > 0)
        {
            // The heading key depends on the side: relic_9 for the attacker, relic_10 for the
            // defender.
            if (My_is_Attack)
            {
                getElement<UILabel>(m_Relic, "lbl_des").text = I18N.T("relic_9");
            }
            else
            {
                getElement<UILabel>(m_Relic, "lbl_des").text = I18N.T("relic_10");
            }
            int count = m_cur_email_info.get_Relics.Count;
            // Relic rows read the relic_attribute table keyed by Matial_id as a string. The icon,
            // level and name columns fill each row, and Utils.GetQ turns the level into the
            // background sprite.
            var tb_relic = ConfigMgr.Instance.getTable("relic_attribute");
            for (int i = 0; i < m_cur_email_info.get_Relics.Count; i++)
            {
                var _relic_item = UnityEngine.Object.Instantiate(m_Relic_item) as GameObject;
                getElement<UISprite>(_relic_item.transform, "spr_icon").spriteName = tb_relic[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["icon"];
                getElement<UISprite>(_relic_item.transform, "spr_icon/Bg").spriteName = Utils.GetQ(tb_relic[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["level"]);
                // Level and translated name are joined with no separator, for example "Lv3"
                // followed by the name.
                getElement<UILabel>(_relic_item.transform, "lbl_name").text = string.Format("Lv{0}{1}", tb_relic[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["level"], I18N.T(tb_relic[m_cur_email_info.get_Relics[i].Matial_id.ToString()]["name"]));
                // The relic_4 text is followed by the end-of-use server time, in the same date
                // format as the title.
                getElement<UILabel>(_relic_item.transform, "lbl_Time").text = string.Format("{0} {1}", I18N.T("relic_4"), DateTimeUtil.GetServerTime(m_cur_email_info.get_Relics[i].End_use_Time).ToString("MM/dd/yyyy HH:mm:ss"));
                UIUsefulTool.SetGridChild(_relic_item, m_Relic_Grid);

            }
            UIWidget _Relic = m_Relic.GetComponent<UIWidget>();
            _Relic.height = item_top_bg_heght + (Res_Item_Height * count);
            // Attaches under index 1; indexes 2 and 3 then move to Relic.
            _Relic.topAnchor.Set(Top_Anchor_Tagert[1], 0, top_anchor_value);
            m_Relic_Grid.GetComponent<UIGrid>().repositionNow = true;
            Top_Anchor_Tagert[2] = m_Relic;
            Top_Anchor_Tagert[3] = m_Relic;
        }
        else
        {
            m_Relic.gameObject.SetActive(false);
        }
        Init_Hero();
    }

    private void Init_Hero()
    {
        // Shows experience only for the viewer's own side's hero. The section is hidden when that
        // hero's name is null or empty.
        m_Hero_Exp = m_Grid.transform.FindChild("HeroExp");
        if (My_is_Attack)
        {
            if (m_cur_email_info.A_Hero_Name == null || m_cur_email_info.A_Hero_Name == string.Empty)
            {
                m_Hero_Exp.gameObject.SetActive(false);
            }
            else
            {
                getElement<UILabel>(m_Hero_Exp, "lbl_des").text = I18N.T("btn_city_17");
                // The attacker row puts the hero name in parentheses after ui_report_28, while the
                // defender row shows the name alone.
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_name").text = string.Format("{0}({1})", I18N.T("ui_report_28"), m_cur_email_info.A_Hero_Name);
                // N0 adds group separators and drops decimals, for example 12500 shows as
                // "+12,500".
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_count").text = string.Format("+{0:N0}", m_cur_email_info.hero_exp_Attack);

                // Attaches under index 2 with a fixed bottom offset of -114. Index 3 then becomes
                // HeroExp, so the army panels sit below it.
                m_Hero_Exp.GetComponent<UIWidget>().topAnchor.Set(Top_Anchor_Tagert[2], 0, top_anchor_value);
                m_Hero_Exp.GetComponent<UIWidget>().bottomAnchor.absolute = -114;
                Top_Anchor_Tagert[3] = m_Hero_Exp;
            }
        }
        else
        {
            if (m_cur_email_info.D_Hero_Name == null || m_cur_email_info.D_Hero_Name == string.Empty)
            {
                m_Hero_Exp.gameObject.SetActive(false);
            }
            else
            {
                getElement<UILabel>(m_Hero_Exp, "lbl_des").text = I18N.T("btn_city_17");
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_name").text = m_cur_email_info.D_Hero_Name;
                getElement<UILabel>(m_Hero_Exp, "Exp/lbl_count").text = string.Format("+{0:N0}", m_cur_email_info.hero_exp_defense);

                m_Hero_Exp.GetComponent<UIWidget>().topAnchor.Set(Top_Anchor_Tagert[2], 0, top_anchor_value);
                m_Hero_Exp.GetComponent<UIWidget>().bottomAnchor.absolute = -114;
                Top_Anchor_Tagert[3] = m_Hero_Exp;
            }
        }
        InitArmy();
    }

    private void InitArmy()
    {
        // These locals route data to panels and templates. As attacker, attack data goes to
        // MyArmyReport with the L template. As defender, attack data goes to OtherArmyReport with
        // the R template and defense data to MyArmyReport. Either way, MyArmyReport holds the
        // viewer's own side.
        Transform _My_Army = null;
        GameObject _My_Buff_item = null;
        UILabel _My_item_Name = null;
        UILabel _My_item_Count = null;

        Transform _Enemy_Army = null;
        GameObject _Enemy_Buff_item = null;
        UILabel _Enemy_item_Name = null;
        UILabel _Enemy_item_Count = null;

        if (My_is_Attack)
        {
            // The title names the opponent, using the player name when it is non-empty and the
            // user name otherwise.
            if (m_cur_email_info.defense_player_name != string.Empty)
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_19"), m_cur_email_info.defense_player_name);
            }
            else
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_19"), m_cur_email_info.defense_user_name);
            }
            _My_Army = m_MyArmyReport;
            _My_Buff_item = m_lbl_ArmyReport_item_L;
            _My_item_Name = m_lbl_item_Name_L;
            _My_item_Count = m_lbl_item_Count_L;

            _Enemy_Army = m_EnemyArmyReport;
            _Enemy_Buff_item = m_lbl_ArmyReport_item_R;
            _Enemy_item_Name = m_lbl_item_Name_R;
            _Enemy_item_Count = m_lbl_item_Count_R;
        }
        else
        {
            if (m_cur_email_info.attack_player_name != string.Empty)
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_20"), m_cur_email_info.attack_player_name);
            }
            else
            {
                getElement<UILabel>("TitleReport/lbl_des").text = string.Format(I18N.T("ui_report_20"), m_cur_email_info.attack_user_name);
            }
            _My_Army = m_EnemyArmyReport;
            _My_Buff_item = m_lbl_ArmyReport_item_R;
            _My_item_Name = m_lbl_item_Name_R;
            _My_item_Count = m_lbl_item_Count_R;

            _Enemy_Army = m_MyArmyReport;
            _Enemy_Buff_item = m_lbl_ArmyReport_item_L;
            _Enemy_item_Name = m_lbl_item_Name_L;
            _Enemy_item_Count = m_lbl_item_Count_L;
        }
        // Both panels attach with zero offset under the last visible section. UpdateAnchors
        // applies the new anchor right away instead of waiting for NGUI's update.
        m_MyArmyReport.GetComponent<UIWidget>().topAnchor.Set(Top_Anchor_Tagert[3], 0, 0);
        m_MyArmyReport.GetComponent<UIWidget>().UpdateAnchors();
        m_EnemyArmyReport.GetComponent<UIWidget>().topAnchor.Set(Top_Anchor_Tagert[3], 0, 0);
        m_EnemyArmyReport.GetComponent<UIWidget>().UpdateAnchors();
        // attacker side
        getElement<UILabel>(_My_Army, "des1/lbl_Title").text = m_cur_email_info.attack_user_name;

        // Coordinates are prefixed with DataMgr.CKingID, whereas the top title uses target_kindid.
        string _Lable_title = string.Format("[061FB6]{0}[-]", "K:" + DataMgr.CKingID + "X:" + m_cur_email_info.attack_from_x.ToString() + " Y:" + m_cur_email_info.attack_from_y.ToString());
        getElement<UILabel>(_My_Army, "des1/Btn_address").text = string.Format("[u]{0}[/u]", _Lable_title);

        // The attacker's avatar sprite is read from the avatar table by attack_icon_id.
        getElement<UISprite>(_My_Army, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.attack_icon_id, "icon");

        // A power of 0 shows the ui_report_22 text instead of a number.
        if (m_cur_email_info.power_attack == 0)
        {
            getElement<UILabel>(_My_Army, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3}[-]", "381600", I18N.T("ui_report_6"), "FF2200", I18N.T("ui_report_22"));
        }
        else
        {
            getElement<UILabel>(_My_Army, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3:N0}[-]", "381600", I18N.T("ui_report_6"), "FF2200", m_cur_email_info.power_attack);
        }

        getElement<UILabel>(_My_Army, "des2/lbl_Title").text = I18N.T("ui_report_7");
        // Shown losses are dead + wounded + trap losses minus tribe losses. For example, 100 + 50
        // + 10 - 20 = 140.
        getElement<UILabel>(_My_Army, "des2/lbl_count").text = ((m_cur_email_info.dead_attack + m_cur_email_info.wounded_attack + m_cur_email_info.A_Trap_lose) - m_cur_email_info.TribeLost_attack).ToString("N0");

        // The tribe-loss line appears only for a positive TribeLost value and uses the mail_40
        // format.
        if (m_cur_email_info.TribeLost_attack <= 0)
        {
            _My_Army.FindChild("des2/lbl_Trib_count").gameObject.SetActive(false);
        }
        else
        {
            getElement<UILabel>(_My_Army, "des2/lbl_Trib_count").text = string.Format(I18N.T("mail_40"), m_cur_email_info.TribeLost_attack);
        }

        // The defender side below uses the opposite pair of keys, so each heading follows the
        // panel's side.
        if (My_is_Attack)
        {
            getElement<UILabel>(_My_Army, "des3/lbl_Title").text = I18N.T("ui_report_8");
        }
        else
        {
            getElement<UILabel>(_My_Army, "des3/lbl_Title").text = I18N.T("ui_report_8_1");
        }

        UIGrid _grid_1 = getElement<UIGrid>(_My_Army, "des3/Grid");
        // Each call adds one row labelled "ui_report_" + number with the value next to it. The
        // rows appear in call order: 9, 10, 11, 12, 29, 23.
        Init_Common_label(9, m_cur_email_info.Total_Army_attack, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        Init_Common_label(10, m_cur_email_info.wounded_attack, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        Init_Common_label(11, m_cur_email_info.dead_attack, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        Init_Common_label(12, m_cur_email_info.left_attack, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        Init_Common_label(29, m_cur_email_info.A_Trap_lose, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        Init_Common_label(23, m_cur_email_info.A_people_lose, _grid_1.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
        _grid_1.repositionNow = true;

        getElement<UILabel>(_My_Army, "des4/lbl_Title").text = I18N.T("ui_report_24");
        // An empty or null hero name hides the buff grid and shows the ui_report_25 text in its
        // place.
        if (m_cur_email_info.A_Hero_Name == null || m_cur_email_info.A_Hero_Name == string.Empty)
        {
            _My_Army.FindChild("des4/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_My_Army, "des4/lbl_None").text = I18N.T("ui_report_25");
        }
        else
        {
            var _grid_2 = getElement<UIGrid>(_My_Army, "des4/Grid");
            getElement<UILabel>(_My_Army, "des4/lbl_None").gameObject.SetActive(false);
            getElement<UILabel>(_grid_2.transform, "lbl_Hero_Name").text = m_cur_email_info.A_Hero_Name;

            for (int i = 0; i < m_cur_email_info.A_hero_buff_list.Count; i++)
            {
                // The template labels are rewritten and then cloned, so each clone keeps the text
                // set just before it. The name key is "b_" + _Name, and the value is _Count / 100
                // with two decimals, for example 1250 shows as "+12.50%".
                _My_item_Name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T("b_" + m_cur_email_info.A_hero_buff_list[i]._Name));
                _My_item_Count.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.A_hero_buff_list[i]._Count / 100f);
                var _buff_item_2 = UnityEngine.Object.Instantiate(_My_Buff_item) as GameObject;
                UIUsefulTool.SetGridChild(_buff_item_2, _grid_2.transform);
            }
            _grid_2.repositionNow = true;
            // Up to 4 hero buff rows fit in the base height; only the rows beyond that add height.
            if (m_cur_email_info.A_hero_buff_list.Count > 4)
            {
                A_hero_Grid_Height = (m_cur_email_info.A_hero_buff_list.Count - 4) * Army_Item_Height;
            }
        }

        getElement<UILabel>(_My_Army, "des5/lbl_Title").text = I18N.T("ui_report_26");
        // Fight buff rows follow the same fill-and-clone pattern; up to 5 rows fit before extra
        // height is added.
        if (m_cur_email_info.A_fight_buff_list.Count > 0)
        {
            var _grid_3 = getElement<UIGrid>(_My_Army, "des5/Grid");
            getElement<UILabel>(_My_Army, "des5/lbl_None").gameObject.SetActive(false);
            for (int i = 0; i < m_cur_email_info.A_fight_buff_list.Count; i++)
            {
                _My_item_Name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T("b_" + m_cur_email_info.A_fight_buff_list[i]._Name));
                _My_item_Count.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.A_fight_buff_list[i]._Count / 100f);
                var _buff_item_3 = UnityEngine.Object.Instantiate(_My_Buff_item) as GameObject;
                UIUsefulTool.SetGridChild(_buff_item_3, _grid_3.transform);
            }
            _grid_3.repositionNow = true;
            if (m_cur_email_info.A_fight_buff_list.Count > 5)
            {
                A_fight_Grid_Height = (m_cur_email_info.A_fight_buff_list.Count - 5) * Army_Item_Height;
            }
        }
        else
        {
            _My_Army.FindChild("des5/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_My_Army, "des5/lbl_None").text = I18N.T("ui_report_27");
        }

        getElement<UILabel>(_My_Army, "des6/lbl_Title").text = I18N.T("mail_23");
        // Magic rows are built by Init_Magic_label with the same side's template and labels.
        if (m_cur_email_info.A_Magic_list.Count > 0)
        {
            var _grid_4 = getElement<UIGrid>(_My_Army, "des6/Grid");
            getElement<UILabel>(_My_Army, "des6/lbl_None").gameObject.SetActive(false);
            Init_Magic_label(m_cur_email_info.A_Magic_list, _grid_4.transform, _My_Buff_item, _My_item_Name, _My_item_Count);
            _grid_4.repositionNow = true;
            if (m_cur_email_info.A_Magic_list.Count > 5)
            {
                A_magic_Grid_Height = (m_cur_email_info.A_Magic_list.Count - 5) * Army_Item_Height;
            }
        }
        else
        {
            _My_Army.FindChild("des6/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_My_Army, "des6/lbl_None").text = I18N.T("mail_24");
        }

        // defender side

        int _battle_type = m_cur_email_info.battletype;
        // For battle types 1 and 2, the avatar table supplies the icon, falling back to avatar id
        // 1 when the icon id is 0 or negative. Types 4 and 5 use fixed sprites. Any other value
        // leaves the defender's title and icon as in the prefab.
        switch (_battle_type)
        {
            case 1:
            case 2:
                getElement<UILabel>(_Enemy_Army, "des1/lbl_Title").text = m_cur_email_info.defense_user_name;
                if (m_cur_email_info.defense_icon_id <= 0)
                {
                    getElement<UISprite>(_Enemy_Army, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(1, "icon");
                }
                else
                {
                    getElement<UISprite>(_Enemy_Army, "des1/spr_icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_cur_email_info.defense_icon_id, "icon");
                }
                break;
            case 4:
                getElement<UILabel>(_Enemy_Army, "des1/lbl_Title").text = m_cur_email_info.defense_user_name;
                getElement<UISprite>(_Enemy_Army, "des1/spr_icon").spriteName = "Email_Tribes";
                break;
            case 5:
                getElement<UILabel>(_Enemy_Army, "des1/lbl_Title").text = m_cur_email_info.defense_user_name;
                getElement<UISprite>(_Enemy_Army, "des1/spr_icon").spriteName = "Email_Union";
                break;
        }

        // Reuses _Lable_title for the defender's coordinates, again prefixed with DataMgr.CKingID.
        _Lable_title = string.Format("[061FB6]{0}[-]", "K:" + DataMgr.CKingID + "X:" + m_cur_email_info.defense_from_x.ToString() + " Y:" + m_cur_email_info.defense_from_y.ToString());
        getElement<UILabel>(_Enemy_Army, "des1/Btn_address").text = string.Format("[u]{0}[/u]", _Lable_title);

        if (m_cur_email_info.power_defense == 0)
        {
            getElement<UILabel>(_Enemy_Army, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3}[-]", "381600", I18N.T("ui_report_6"), "FF2200", I18N.T("ui_report_22"));
        }
        else
        {
            getElement<UILabel>(_Enemy_Army, "des1/lbl_strength").text = string.Format("[{0}]{1}:[-] [{2}]{3:N0}[-]", "381600", I18N.T("ui_report_6"), "FF2200", m_cur_email_info.power_defense);
        }

        getElement<UILabel>(_Enemy_Army, "des2/lbl_Title").text = I18N.T("ui_report_7");
        // Same loss formula as the attacker side, using the defense fields.
        getElement<UILabel>(_Enemy_Army, "des2/lbl_count").text = ((m_cur_email_info.dead_defense + m_cur_email_info.wounded_defense + m_cur_email_info.D_Trap_lose) - m_cur_email_info.TribeLost_defense).ToString("N0");

        if (m_cur_email_info.TribeLost_defense <= 0)
        {
            _Enemy_Army.FindChild("des2/lbl_Trib_count").gameObject.SetActive(false);
        }
        else
        {
            getElement<UILabel>(_Enemy_Army, "des2/lbl_Trib_count").text = string.Format(I18N.T("mail_40"), m_cur_email_info.TribeLost_defense);
        }

        // Headings are swapped relative to the attacker side, so ui_report_8 always marks the
        // viewer's column.
        if (My_is_Attack)
        {
            getElement<UILabel>(_Enemy_Army, "des3/lbl_Title").text = I18N.T("ui_report_8_1");
        }
        else
        {
            getElement<UILabel>(_Enemy_Army, "des3/lbl_Title").text = I18N.T("ui_report_8");
        }

        UIGrid _grid_5 = getElement<UIGrid>(_Enemy_Army, "des3/Grid");
        Init_Common_label(9, m_cur_email_info.Total_Army_defense, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        Init_Common_label(10, m_cur_email_info.wounded_defense, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        Init_Common_label(11, m_cur_email_info.dead_defense, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        Init_Common_label(12, m_cur_email_info.left_defense, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        Init_Common_label(29, m_cur_email_info.D_Trap_lose, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);

        // Battle type 5 replaces the people-lost row (23) with row 30 holding people_defense.
        if (m_cur_email_info.battletype == 5)
        {
            Init_Common_label(30, m_cur_email_info.people_defense, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        }
        else
        {
            Init_Common_label(23, m_cur_email_info.D_people_lose, _grid_5.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
        }

        _grid_5.repositionNow = true;

        getElement<UILabel>(_Enemy_Army, "des4/lbl_Title").text = I18N.T("ui_report_24");
        if (m_cur_email_info.D_Hero_Name == null || m_cur_email_info.D_Hero_Name == string.Empty)
        {
            _Enemy_Army.FindChild("des4/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_Enemy_Army, "des4/lbl_None").text = I18N.T("ui_report_25");
        }
        else
        {
            var _grid_6 = getElement<UIGrid>(_Enemy_Army, "des4/Grid");
            getElement<UILabel>(_Enemy_Army, "des4/lbl_None").gameObject.SetActive(false);
            getElement<UILabel>(_grid_6.transform, "lbl_Hero_Name").text = m_cur_email_info.D_Hero_Name;

            for (int i = 0; i < m_cur_email_info.D_hero_buff_list.Count; i++)
            {
                _Enemy_item_Name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T("b_" + m_cur_email_info.D_hero_buff_list[i]._Name));
                _Enemy_item_Count.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.D_hero_buff_list[i]._Count / 100f);
                var _buff_item_6 = UnityEngine.Object.Instantiate(_Enemy_Buff_item) as GameObject;
                UIUsefulTool.SetGridChild(_buff_item_6, _grid_6.transform);
            }
            _grid_6.repositionNow = true;
            if (m_cur_email_info.D_hero_buff_list.Count > 4)
            {
                D_hero_Grid_Height = (m_cur_email_info.D_hero_buff_list.Count - 4) * Army_Item_Height;
            }
            // The larger of the two extra heights is kept in A_hero_Grid_Height, and both des4
            // blocks are sized from it.
            if (D_hero_Grid_Height > A_hero_Grid_Height)
            {
                A_hero_Grid_Height = D_hero_Grid_Height;
            }
        }

        // For example, with 0 attacker and 6 defender hero buffs, the extra is (6 - 4) * 26 = 52.
        // Both des4 blocks become 252 tall and their backgrounds 212.
        UIWidget _D_W_4 = _Enemy_Army.FindChild("des4").GetComponent<UIWidget>();
        _D_W_4.height = 200 + A_hero_Grid_Height;
        _Enemy_Army.FindChild("des4/bg").GetComponent<UISprite>().height = 160 + A_hero_Grid_Height;

        UIWidget _M_W_4 = _My_Army.FindChild("des4").GetComponent<UIWidget>();
        _M_W_4.height = 200 + A_hero_Grid_Height;
        _My_Army.FindChild("des4/bg").GetComponent<UISprite>().height = 160 + A_hero_Grid_Height;

        getElement<UILabel>(_Enemy_Army, "des5/lbl_Title").text = I18N.T("ui_report_26");
        if (m_cur_email_info.D_fight_buff_list.Count > 0)
        {
            var _grid_7 = getElement<UIGrid>(_Enemy_Army, "des5/Grid");
            getElement<UILabel>(_Enemy_Army, "des5/lbl_None").gameObject.SetActive(false);
            for (int i = 0; i < m_cur_email_info.D_fight_buff_list.Count; i++)
            {
                _Enemy_item_Name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T("b_" + m_cur_email_info.D_fight_buff_list[i]._Name));
                _Enemy_item_Count.text = string.Format("[{0}]+{1:N2}%[-]", "003d11", m_cur_email_info.D_fight_buff_list[i]._Count / 100f);
                var _buff_item_7 = UnityEngine.Object.Instantiate(_Enemy_Buff_item) as GameObject;
                UIUsefulTool.SetGridChild(_buff_item_7, _grid_7.transform);
            }
            _grid_7.repositionNow = true;
            if (m_cur_email_info.D_fight_buff_list.Count > 5)
            {
                D_fight_Grid_Height = (m_cur_email_info.D_fight_buff_list.Count - 5) * Army_Item_Height;
            }
            // Same max rule for fight buffs, so both des5 blocks share one height.
            if (D_fight_Grid_Height > A_fight_Grid_Height)
            {
                A_fight_Grid_Height = D_fight_Grid_Height;
            }
        }
        else
        {
            _Enemy_Army.FindChild("des5/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_Enemy_Army, "des5/lbl_None").text = I18N.T("ui_report_27");
        }


        // Fight blocks get 200 plus the shared extra, with the background 40 less. Anchor offsets
        // are set to 2 at the top and 0 at the bottom.
        UIWidget _M_W_5 = _My_Army.FindChild("des5").GetComponent<UIWidget>();
        _M_W_5.height = 200 + A_fight_Grid_Height;
        _My_Army.FindChild("des5/bg").GetComponent<UISprite>().height = 160 + A_fight_Grid_Height;
        _M_W_5.topAnchor.absolute = 2;
        _M_W_5.bottomAnchor.absolute = 0;

        UIWidget _D_W_5 = _Enemy_Army.FindChild("des5").GetComponent<UIWidget>();
        _D_W_5.height = 200 + A_fight_Grid_Height;
        _Enemy_Army.FindChild("des5/bg").GetComponent<UISprite>().height = 160 + A_fight_Grid_Height;
        _D_W_5.topAnchor.absolute = 2;
        _D_W_5.bottomAnchor.absolute = 0;

        getElement<UILabel>(_Enemy_Army, "des6/lbl_Title").text = I18N.T("mail_23");
        if (m_cur_email_info.D_Magic_list.Count > 0)
        {
            var _grid_8 = getElement<UIGrid>(_Enemy_Army, "des6/Grid");
            getElement<UILabel>(_Enemy_Army, "des6/lbl_None").gameObject.SetActive(false);
            Init_Magic_label(m_cur_email_info.D_Magic_list, _grid_8.transform, _Enemy_Buff_item, _Enemy_item_Name, _Enemy_item_Count);
            _grid_8.repositionNow = true;
            if (m_cur_email_info.D_Magic_list.Count > 5)
            {
                D_magic_Grid_Height = (m_cur_email_info.D_Magic_list.Count - 5) * Army_Item_Height;
            }
            if (D_magic_Grid_Height > A_magic_Grid_Height)
            {
                A_magic_Grid_Height = D_magic_Grid_Height;
            }
        }
        else
        {
            _Enemy_Army.FindChild("des6/Grid").gameObject.SetActive(false);
            getElement<UILabel>(_Enemy_Army, "des6/lbl_None").text = I18N.T("mail_24");
        }

        // Magic blocks are sized the same way from the shared A_magic_Grid_Height.
        UIWidget _M_W_6 = _My_Army.FindChild("des6").GetComponent<UIWidget>();
        _M_W_6.height = 200 + A_magic_Grid_Height;
        _My_Army.FindChild("des6/bg").GetComponent<UISprite>().height = 160 + A_magic_Grid_Height;
        _M_W_6.topAnchor.absolute = 2;
        _M_W_6.bottomAnchor.absolute = 0;

        UIWidget _D_W_6 = _Enemy_Army.FindChild("des6").GetComponent<UIWidget>();
        _D_W_6.height = 200 + A_magic_Grid_Height;
        _Enemy_Army.FindChild("des6/bg").GetComponent<UISprite>().height = 160 + A_magic_Grid_Height;
        _D_W_6.topAnchor.absolute = 2;
        _D_W_6.bottomAnchor.absolute = 0;
    }

    /// <summary>
    /// Writes the localized "ui_report_" + type label and the count, with separators, into the
    /// template's labels. It then clones the template under parent, so the clone carries that text.
    /// </summary>
    private void Init_Common_label(int type, int cont_num, Transform parent, GameObject _item, UILabel _name, UILabel _count)
    {
        _name.text = string.Format("[{0}]{1:N0}[-]", "381600", I18N.T("ui_report_" + type));
        _count.text = string.Format("[{0}]{1:N0}[-]", "381600", cont_num);
        var _buff_item = UnityEngine.Object.Instantiate(_item) as GameObject;
        UIUsefulTool.SetGridChild(_buff_item, parent);
    }

    /// <summary>
    /// Looks up each id in the magic_exp table to get its skill id (the "tpye" column) and level.
    /// The skill's type in magic_skill then picks the color of the name for types 1 to 3 and of the
    /// level for types 1 and 2. int.Parse throws FormatException when a cell is not numeric.
    /// </summary>
    private void Init_Magic_label(List<uint> _bufflist, Transform parent, GameObject _item, UILabel _name, UILabel _count)
    {
        var tb_magic_exp = ConfigMgr.Instance.getTable("magic_exp");
        var tb_magic_skill = ConfigMgr.Instance.getTable("magic_skill");

        string _buffid = string.Empty;
        int _lvl = 0;
        int _type = 0;
        for (int i = 0; i < _bufflist.Count; i++)
        {
            _buffid = tb_magic_exp[_bufflist[i].ToString()]["tpye"];
            _lvl = int.Parse(tb_magic_exp[_bufflist[i].ToString()]["lv"]);
            _type = int.Parse(tb_magic_skill[_buffid]["type"]);

            switch (_type)
            {
                case 1:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "4485ff", I18N.T(tb_magic_skill[_buffid]["key_name"]));
                    break;
                case 2:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "AE00CD", I18N.T(tb_magic_skill[_buffid]["key_name"]));
                    break;
                case 3:
                    _name.text = string.Format("[{0}]{1:N0}[-]", "FFF300", I18N.T(tb_magic_skill[_buffid]["key_name"]));
                    break;
            }

            int _Buff_Type = int.Parse(FGetTableValue.Get_Buff_Effect_Str(uint.Parse(_buffid), "type"));
            string _vstr = string.Empty;
            // Single-digit levels get two spaces, for example "LV  7", while 12 gives "LV12".
            if (_lvl <= 9)
            {
                _vstr = string.Format("LV  {0}", _lvl);
            }
            else
            {
                _vstr = string.Format("LV{0}", _lvl);
            }

            switch (_type)
            {
                case 1:
                    _count.text = string.Format("[{0}]{1:N0}[-]", "00F600", _vstr);
                    break;
                case 2:
                    _count.text = string.Format("[{0}]{1:N0}[-]", "FF2200", _vstr);
                    break;
            }

            // Clones only after both labels are written, matching the other row builders.
            var _buff_item = UnityEngine.Object.Instantiate(_item) as GameObject;
            UIUsefulTool.SetGridChild(_buff_item, parent);
        }
    }
    /// <summary>
    /// Fills the resource template from the item_bag table (icon_s and key_name) and clones it into
    /// ResGrid. An entry whose Matial_id is 0 or less is logged and skipped without a row.
    /// </summary>
    private void Init_Resitem(int num, string _color, string _tag)
    {
        if (m_cur_email_info.get_resource[num].Matial_id <= 0)
        {
            Log.E("资源的id为0");
            return;
        }

        m_Res_Icon.spriteName = FGetTableValue.Get_item_bag_Str((uint)m_cur_email_info.get_resource[num].Matial_id, "icon_s");
        m_Res_Name.text = I18N.T(FGetTableValue.Get_item_bag_Str((uint)m_cur_email_info.get_resource[num].Matial_id, "key_name"));
        // For example, a count of 1500 with "+" shows as "+1,500" inside the color tag.
        m_Res_Count.text = string.Format("[{0}]{1}{2:N0}[-]", _color, _tag, m_cur_email_info.get_resource[num].count);

        var _red = UnityEngine.Object.Instantiate(m_Resoureitem) as GameObject;
        UIUsefulTool.SetGridChild(_red, m_ResGrid);
    }
    #region event
    /// <summary>
    /// Hides this page rather than closing it, and passes the same battle info to the detail page.
    /// </summary>
    private void OpenUIDetialReport()
    {
        UIMgr.Instance.Hide(EUIPage.UI_BattleReport);
        UIMgr.Instance.Open(EUIPage.UI_DetialReport, m_cur_email_info);
    }

    /// <summary>
    /// Jumps to the battle target. All three jump handlers pass target_kindid as the kingdom id.
    /// </summary>
    private void GoToWildLand_Targert(GameObject go)
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y);
    }

    /// <summary>
    /// "My" coordinates follow My_is_Attack, matching the panel InitArmy filled with the viewer's
    /// data.
    /// </summary>
    private void GoToWildLand_My(GameObject go)
    {
        if (My_is_Attack)
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.attack_from_x, m_cur_email_info.attack_from_y);
        }
        else
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.defense_from_x, m_cur_email_info.defense_from_y);
        }
    }

    /// <summary>
    /// The opponent's coordinates are the opposite pair from GoToWildLand_My.
    /// </summary>
    private void GoToWildLand_Eny(GameObject go)
    {
        if (My_is_Attack)
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.defense_from_x, m_cur_email_info.defense_from_y);
        }
        else
        {
            Goto_Linkaddress_Base(m_cur_email_info.target_kindid, m_cur_email_info.attack_from_x, m_cur_email_info.attack_from_y);
        }
    }

    private void Delete_email_Btn(GameObject go)
    {
        // Deletes by the mail index read in fillContent.
        Delete_email_Base(m_cur_num);
    }

    private void Collect_email_Btn(GameObject go)
    {
        // Passes the current collected flag to the base helper; the resulting state arrives
        // through the two callbacks below.
        Collect_email_Base(m_cur_email_info._title.email_id, m_cur_email_info._title.isCollceted, m_cur_num);
    }

    protected override void Set_Collected_callback(List<string> un_op_emial)
    {
        // The flag and sprite are updated before the base callback, so the page matches the new
        // state before base handling runs.
        m_cur_email_info._title.isCollceted = true;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        base.Set_Collected_callback(un_op_emial);
    }
    protected override void Set_UnCollected_callback(List<string> un_op_emial)
    {
        m_cur_email_info._title.isCollceted = false;
        m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        base.Set_UnCollected_callback(un_op_emial);
    }

    /// <summary>
    /// Shares the report to chat. It does nothing when the read flag is set, the same case in which
    /// InitFields hides the share button.
    /// </summary>
    private void Share_email()
    {
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            return;
        }
        var _chat_flag = default(ChatSytemData.ChatFlag);
        _chat_flag.flagType = ChatFlagType.WarCommunique;
        _chat_flag.warWoldId = m_cur_email_info._title.email_id;
        // The flag content is the mail title, a caret, then "attacker VS defender", built from the
        // user names.
        _chat_flag.flagContent = string.Format("{0}^{1} VS {2}",
            m_cur_email_info._title.email_title,
            m_cur_email_info.attack_user_name,
            m_cur_email_info.defense_user_name);
        UIMgr.Instance.Open(EUIPage.UI_ChatShare, _chat_flag);
        // After the share page opens, the read flag and shared user id are cleared. This page and
        // the two email pages are then closed.
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
        Close();
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);


    }

    private void OnClosePanel(GameObject go)
    {
        // Back goes through the base page-closing helper.
        ClosePage_Base();
    }

    #endregion
    /// <summary>
    /// Returns true on the first match of either the viewer's user id or the shared-mail user id.
    /// It checks attack_user_id first and then each entry of A_member_list. An empty member list
    /// with no direct match gives false.
    /// </summary>
    private bool Judge_Attack()
    {
        if (m_cur_email_info.attack_user_id == DataMgr.Instance.UserData.UserID
            || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == m_cur_email_info.attack_user_id)
        {
            return true;
        }
        else
        {
            Email_Member_Info _email_member;
            for (int i = 0; i < m_cur_email_info.A_member_list.Count; i++)
            {
                _email_member = m_cur_email_info.A_member_list[i];
                if (DataMgr.Instance.UserData.UserID == _email_member._id
                    || NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID == _email_member._id)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
