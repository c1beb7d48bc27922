/*
 * Builds an alliance war page from a list of League_FightInfo. DisPos_Info sorts the entries by
 * fight_type into three groups: assist or mass requests, attacks, and defences. For each entry,
 * Init_Mass, Init_Attack and Init_Defence fill a hidden template row, clone it into that group's
 * grid, and stack the three group widgets down a drag panel. They must run in that order, because
 * each group's position is computed from the heights of the groups above it. Events can remove a
 * single row, matched by GameObject name, or replace the whole list. The alliance main page is
 * hidden while this page is open and shown again on Dispose.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Page lifecycle hooks from UIBase: Open loads the asset, fillContent builds the rows,
/// afterFillContent hides the main page, and Dispose releases everything.
/// </summary>
public class UIAlliance_war : UIBase
{
    #region 成员变量
    /// <summary>
    /// 协助集结数量
    /// </summary>
    int m_mass_count = 0;
    /// <summary>
    /// 进攻数量
    /// </summary>
    int m_Attack_count = 0;
    /// <summary>
    /// 防守数量
    /// </summary>
    int m_Defence_count = 0;
    /// <summary>
    /// 拖动面板
    /// </summary>
    Transform m_DragPnale;
    //集结物体
    GameObject m_MassItem;
    /// <summary>
    /// These references point into the mass template, not into cloned rows. Each row's text and
    /// button state is written here first and then copied by Instantiate.
    /// </summary>
    UIButton m_Btn_Mass;
    GameObject m_Btn_Tag;
    UILabel m_lbl_Sponser;
    UILabel m_lbl_Targert;
    UILabel m_lbl_S_Pos;
    UILabel m_lbl_T_Pos;
    UILabel m_lbl_MassCount;
    //战报物体
    GameObject m_WarItem;
    /// <summary>
    /// These are template references shared by the attack and defence groups. Init_Attack and
    /// Init_Defence fill the two sides in opposite roles before cloning.
    /// </summary>
    UILabel m_lbl_MName;
    UILabel m_lbl_EName;
    UILabel m_lbl_M_Pos;
    UILabel m_lbl_E_Pos;
    UISprite m_Spr_MIcon;
    UISprite m_Spr_EIcon;
    UISprite m_Spr_MTag;
    UISprite m_Spr_ETag;
    /// <summary>
    /// Each group is a widget holding a grid of rows. The widget height is set from the row count
    /// and read by the later groups to place themselves.
    /// </summary>
    UIWidget m_Widget_Mass;
    UIWidget m_Widget_Attack;
    UIWidget m_Widget_Defence;
    UIGrid m_Grid_Mass;
    UIGrid m_Grid_Attack;
    UIGrid m_Grid_Defence;
    Transform m_Attack_Title;
    Transform m_Defence_Title;

    readonly string UIAssetName = "Alliance_warUI";
    /// <summary>
    /// m_info is the raw input. The other three lists are its partitions by fight_type, rebuilt by
    /// DisPos_Info.
    /// </summary>
    List<League_FightInfo> m_info = new List<League_FightInfo>();
    List<League_FightInfo> m_Mass_info = new List<League_FightInfo>();
    List<League_FightInfo> m_Attack_info = new List<League_FightInfo>();
    List<League_FightInfo> m_Defence_info = new List<League_FightInfo>();

    /// <summary>
    /// These hold the cloned rows per group, so the delete handlers can find a row by GameObject
    /// name and Clear_All_Info can destroy them all.
    /// </summary>
    List<GameObject> m_List_Mass_GO = new List<GameObject>();
    List<GameObject> m_List_Attack_GO = new List<GameObject>();
    List<GameObject> m_List_Defence_GO = new List<GameObject>();
    #endregion
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The loaded objects come back through the onLoadRes callback, which only forwards to the
        // base class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    #region Event
    protected override void addEventListener()
    {
        // 删除集结
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Mass_Item, Event_Delete_Mass_Item);
        //删除进攻
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Attack_Item, Event_Delete_Attack_Item);
        //删除防守
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Defence_Item, Event_Delete_Defence_Item);
        //刷新界面
        EventMgr.Instance.AddEventListener<List<League_FightInfo>>(ECoreEventType.EID_Alliance_war_Update_Page, Event_Update_Page);
    }

    protected override void fillContent()
    {
        // The open data is expected to be a List<League_FightInfo>. The `as` cast yields null for
        // any other type.
        m_info = m_Data as List<League_FightInfo>;
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        // Removes the same four handlers that addEventListener registered, with matching payload
        // types.
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Mass_Item, Event_Delete_Mass_Item);
        //删除进攻
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Attack_Item, Event_Delete_Attack_Item);
        //删除防守
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_Alliance_war_Delete_Defence_Item, Event_Delete_Defence_Item);
        EventMgr.Instance.RemoveEventListener<List<League_FightInfo>>(ECoreEventType.EID_Alliance_war_Update_Page, Event_Update_Page);
    }
    protected override void afterFillContent()
    {
        // Hides the alliance main page once content is built. Dispose calls Show_Hide_Page(true)
        // to bring it back.
        Show_Hide_Page(false);
    }
    #endregion

    public override void Dispose()
    {
        // The main page is shown before the references are cleared and base.Dispose runs.
        Show_Hide_Page(true);
        m_info = null;
        m_Mass_info = null;
        m_Attack_info = null;
        m_Defence_info = null;
        m_DragPnale = null;
        m_MassItem = null;
        m_Btn_Mass = null;
        m_Btn_Tag = null;
        m_lbl_Sponser = null;
        m_lbl_Targert = null;
        m_lbl_S_Pos = null;
        m_lbl_T_Pos = null;
        m_lbl_MassCount = null;
        m_WarItem = null;
        m_lbl_MName = null;
        m_lbl_EName = null;
        m_lbl_M_Pos = null;
        m_lbl_E_Pos = null;
        m_Spr_MIcon = null;
        m_Spr_EIcon = null;
        m_Spr_MTag = null;
        m_Spr_ETag = null;
        m_Widget_Mass = null;
        m_Widget_Attack = null;
        m_Widget_Defence = null;
        m_Grid_Mass = null;
        m_Grid_Attack = null;
        m_Grid_Defence = null;
        m_Attack_Title = null;
        m_Defence_Title = null;
        m_List_Mass_GO = null;
        m_List_Attack_GO = null;
        m_List_Defence_GO = null;
        base.Dispose();
    }
    #region 初始化数据
    /// <summary>
    /// 初始化相关界面
    /// </summary>
    void InitFields()
    {
        //Title
        getElement<UILabel>("Top_title/Bg/lbl_Title").text = I18N.T("union_battle_20");
        // The click handlers are passed by method name as strings. Renaming Btn_ClosePanel or
        // Open_War_Record_UI requires changing these strings too.
        setButtonClickEvent(getElement<UIButton>("Top_title/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Bottom_Btn/Btn_dissolution"), this, "Open_War_Record_UI");
        getElement<UILabel>("Bottom_Btn/Btn_dissolution/Lbl_War").text = I18N.T("mass_33");
        //拖动面板
        m_DragPnale = getChild("Drag_panel");
        //集结物体
        m_MassItem = getChild("MassItem").gameObject;
        // The template's own UIButton and its Btn child are toggled per row in Init_Mass before
        // cloning, so every clone inherits that row's enabled state.
        m_Btn_Mass = m_MassItem.transform.GetComponent<UIButton>();
        m_Btn_Tag = m_MassItem.transform.FindChild("Btn").gameObject;
        m_lbl_Sponser = getElement<UILabel>(m_MassItem.transform, "Lbl_Sponsor");
        m_lbl_Targert = getElement<UILabel>(m_MassItem.transform, "Lbl_Targert");
        m_lbl_S_Pos = getElement<UILabel>(m_MassItem.transform, "Lbl_S_Pos");
        m_lbl_T_Pos = getElement<UILabel>(m_MassItem.transform, "Lbl_T_Pos");
        // The troop count label, filled per row as current/allowed army.
        m_lbl_MassCount = getElement<UILabel>(m_MassItem.transform, "Bar_left/Lbl_num");
        getElement<UILabel>(m_MassItem.transform, "Bar_right/Lbl_des").text = I18N.T("union_battle_25");

        //战报物体
        m_WarItem = getChild("WarItem").gameObject;
        m_lbl_MName = getElement<UILabel>(m_WarItem.transform, "Lbl_M_name");
        m_lbl_EName = getElement<UILabel>(m_WarItem.transform, "Lbl_E_name");
        m_lbl_M_Pos = getElement<UILabel>(m_WarItem.transform, "Lbl_M_Pos");
        m_lbl_E_Pos = getElement<UILabel>(m_WarItem.transform, "Lbl_E_Pos");
        m_Spr_MIcon = getElement<UISprite>(m_WarItem.transform, "Icon_attack_Head");
        m_Spr_EIcon = getElement<UISprite>(m_WarItem.transform, "Icon_Defense_Head");
        m_Spr_MTag = getElement<UISprite>(m_WarItem.transform, "Icon_attack");
        m_Spr_ETag = getElement<UISprite>(m_WarItem.transform, "Icon_Defense");
        getElement<UILabel>(m_WarItem.transform, "Lbl_des").text = I18N.T("union_battle_28");
        
        // These three widgets sit under Drag_panel, and each has its own Grid child that receives
        // the cloned rows.
        m_Widget_Mass = getElement<UIWidget>("Drag_panel/Mass");
        m_Widget_Attack = getElement<UIWidget>("Drag_panel/Attack");
        m_Widget_Defence = getElement<UIWidget>("Drag_panel/Defence");
        m_Grid_Mass = getElement<UIGrid>(m_Widget_Mass.transform, "Grid");
        m_Grid_Attack = getElement<UIGrid>(m_Widget_Attack.transform, "Grid");
        m_Grid_Defence = getElement<UIGrid>(m_Widget_Defence.transform, "Grid");
        // The Title transforms are looked up but not used further in this class.
        m_Attack_Title = m_Widget_Attack.transform.FindChild("Title");
        m_Defence_Title = m_Widget_Defence.transform.FindChild("Title");

        ////界面文字
        getElement<UILabel>(m_Widget_Mass.transform, "Title/lbl_Title").text = I18N.T("union_battle_21");
        getElement<UILabel>(m_Widget_Attack.transform, "Title/lbl_Title").text = I18N.T("union_battle_26");
        getElement<UILabel>(m_Widget_Defence.transform, "Title/lbl_Title").text = I18N.T("union_battle_27");

        // Order matters. DisPos_Info sets the counters, Init_Mass sets the Mass height before
        // Init_Attack_POS reads it, and Init_Attack sets the Attack height before Init_Defence_POS
        // reads it.
        DisPos_Info();
        Init_Mass();
        Init_Attack();
        Init_Defence();
    }

    /// <summary>
    /// 按类型分配战斗信息
    /// </summary>
    void DisPos_Info()
    {
        // Any fight_type outside 0 to 8 matches no case and is dropped. After this loop each
        // counter equals its list's Count. They drift apart later, because the delete handlers
        // decrement the counters but leave the info lists untouched.
        for (int i = 0; i < m_info.Count; i++)
        {
            switch (m_info[i].fight_type)
            {
                case 0://玩家进攻玩家
                case 1://配合部落进攻玩家
                    {
                        m_Attack_count += 1;
                        m_Attack_info.Add(m_info[i]);
                    }
                    break;
                case 2://玩家防守玩家
                case 3://同盟防守盟城
                    {
                        m_Defence_count += 1;
                        m_Defence_info.Add(m_info[i]);
                    } break;
                case 4://玩家请求协助
                case 6://玩家请求协助攻城
                case 5://盟城需求协助
                case 7://盟城求助攻城
                case 8://附属城邦求助
                    {
                        m_mass_count += 1;
                        m_Mass_info.Add(m_info[i]);
                    } break;
            }
        }
    }
    /// <summary>
    /// 初始化协助集结
    /// </summary>
    void Init_Mass()
    {
        Init_Mass_POS();
        // With no entries the widget has already been hidden by Init_Mass_POS, and its height is
        // left as it was.
        if (m_Mass_info.Count == 0)
            return;
        // Each pass writes the template labels and button state, clones the template, and then
        // sets coordinates, timer and click handler on the clone itself.
        for (int i = 0; i < m_Mass_info.Count; i++)
        {
            //设置按钮等相关信息
            if (m_Mass_info[i].mass_attacker.mass_state == 0 && m_Mass_info[i].mass_attacker.league_flag == DataMgr.Instance.UserData.LeagueTag)
            {
                // The button and Btn child are active only when the mass is in state 0 and its
                // league flag equals the user's league tag. Otherwise the clone is
                // non-interactive.
                m_Btn_Mass.enabled = true;
                m_Btn_Tag.SetActive(true);
            }
            else {
                m_Btn_Mass.enabled = false;
                m_Btn_Tag.SetActive(false);
            }
            //发起者
            m_lbl_Sponser.text = string.Format("{0}({1}){2}", I18N.T("union_battle_22"), m_Mass_info[i].mass_attacker.league_flag,
                m_Mass_info[i].mass_attacker.user_name);

            //目标
            if (m_Mass_info[i].fight_type == 4 || m_Mass_info[i].fight_type == 6)//玩家
            {
                // A defender without a league tag drops the parentheses. A tag ABC and name Bob
                // gives prefix + "(ABC)Bob", while no tag gives prefix + "Bob".
                if (m_Mass_info[i].player_defender.league_tag != null)
                {
                    m_lbl_Targert.text = string.Format("{0}({1}){2}", I18N.T("union_battle_23"), m_Mass_info[i].player_defender.league_tag,
                       m_Mass_info[i].player_defender.player_name);
                }
                else
                {
                    m_lbl_Targert.text = string.Format("{0}{1}", I18N.T("union_battle_23"),
                        m_Mass_info[i].player_defender.player_name);
                }
            }
            else if (m_Mass_info[i].fight_type == 5 || m_Mass_info[i].fight_type == 7)//盟城
            {
                // Types 5 and 7 target the alliance castle. The label shows the castle's league
                // tag plus a fixed localized name instead of a player name.
                m_lbl_Targert.text = string.Format("{0}({1}){2}", I18N.T("union_battle_23"), m_Mass_info[i].lcastle_defender.league_tag,
                    I18N.T("union_battle_29"));
            }
            else
            {
                // Only type 8 reaches this branch, given the cases DisPos_Info routes here. The
                // target name comes from a table lookup on the tribe defender's id.
                string Target_name = FGetTableValue.Get_Barbarian_camp_Name(m_Mass_info[i].tribe_defender.id.ToString());

                m_lbl_Targert.text = string.Format("{0}{1}", I18N.T("union_battle_23"), Target_name);
            }
            //兵力数量
            m_lbl_MassCount.text = string.Format("{0}{1}/{2}", I18N.T("union_battle_24"),
                m_Mass_info[i].mass_attacker.cur_army.ToString("N0"), m_Mass_info[i].mass_attacker.allow_army.ToString("N0"));
            // The clone copies the template's current text and button state. Its name becomes the
            // mass_id, which Event_Delete_Mass_Item and Open_Mass_UI later parse back.
            GameObject temp_go = Instantiate(m_MassItem) as GameObject;
            temp_go.name = m_Mass_info[i].mass_attacker.mass_id.ToString();
            // The click handler is attached only for state-0 masses whose flag matches
            // LeagueData's tag. This check uses a different source for the user's tag than the
            // button check above.
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueTag == m_Mass_info[i].mass_attacker.league_flag &&
                m_Mass_info[i].mass_attacker.mass_state == 0)
            {
                UIEventListener.Get(temp_go).onClick = Open_Mass_UI;
            }

            //设置兵力来源
            Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_S_Pos"), (int)m_Mass_info[i].mass_attacker.KingID,
                m_Mass_info[i].mass_attacker.PosX, m_Mass_info[i].mass_attacker.PosY);
            //设置兵力目标
            if (m_Mass_info[i].fight_type == 4 || m_Mass_info[i].fight_type == 6)
            {
                // The target coordinates come from the same defender object that was chosen for
                // the target label, so each branch here mirrors the branch above.
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_T_Pos"), m_Mass_info[i].player_defender.Kingdomid,
                    m_Mass_info[i].player_defender.posx, m_Mass_info[i].player_defender.posy);
            }
            else if (m_Mass_info[i].fight_type == 5 || m_Mass_info[i].fight_type == 7)
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_T_Pos"), m_Mass_info[i].lcastle_defender.KingID,
                    m_Mass_info[i].lcastle_defender.PosX, m_Mass_info[i].lcastle_defender.PosY);
            }
            else
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_T_Pos"), m_Mass_info[i].tribe_defender.KingID,
                    m_Mass_info[i].tribe_defender.PosX, m_Mass_info[i].tribe_defender.PosY);
            }
            // A state-0 mass counts down on mass_attacker's own times, and any other state uses
            // the entry's times. Event_Delete_Mass_Item switches a row from the first form to the
            // second.
            if (m_Mass_info[i].mass_attacker.mass_state == 0)
                temp_go.AddComponent<AllianceWar_Item>().Init_Mass(temp_go, m_Mass_info[i].mass_attacker.total_time, m_Mass_info[i].mass_attacker.left_time);
            else
                temp_go.AddComponent<AllianceWar_Item>().Init_Mass(temp_go, m_Mass_info[i].total_time, m_Mass_info[i].left_time);
            // Parents the clone under the grid. The grid is repositioned once after the loop
            // rather than per row.
            UIUsefulTool.SetGridChild(temp_go, m_Grid_Mass.transform);
            m_List_Mass_GO.Add(temp_go);
        }
        m_Grid_Mass.repositionNow = true;
        // The height is 60 plus 150 per row, so 3 rows give 510. Deleting a row later subtracts
        // 150 to match.
        m_Widget_Mass.height = 60 + 150 * m_Mass_info.Count;
    }

    void Init_Mass_POS()
    {
        // The visibility of the Mass widget follows the counter, not the list, so deletions can
        // hide it once the counter reaches zero.
        if (m_mass_count <= 0)
            m_Widget_Mass.gameObject.SetActive(false);
        else
            m_Widget_Mass.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化进攻
    /// </summary>
    void Init_Attack()
    {
        // Init_Attack_POS runs before any attack row exists, so it only depends on the Mass height
        // already set by Init_Mass.
        Init_Attack_POS();
        if (m_Attack_info.Count == 0)
            return;
        for (int i = 0; i < m_Attack_info.Count; i++)
        {

            // The attacker label always includes parentheses, even when league_tag is null, unlike
            // the defender labels.
            m_lbl_MName.text = string.Format("({0}){1}", m_Attack_info[i].player_attacker.league_tag, m_Attack_info[i].player_attacker.player_name);
            m_Spr_MIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)m_Attack_info[i].player_attacker.icon_id, "icon");
            m_Spr_MTag.spriteName = "Spr_Ditu_ZhanLing";
            // Type 0 has a player defender. Type 1 is routed to the alliance castle defender with
            // a fixed icon and localized name.
            if (m_Attack_info[i].fight_type == 0)//玩家进攻玩家
            {
                if (m_Attack_info[i].player_defender.league_tag != null)
                {
                    m_lbl_EName.text = string.Format("({0}){1}", m_Attack_info[i].player_defender.league_tag, m_Attack_info[i].player_defender.player_name);
                }
                else
                    m_lbl_EName.text = string.Format("{0}", m_Attack_info[i].player_defender.player_name);

                m_Spr_EIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)m_Attack_info[i].player_defender.icon_id, "icon");
            }
            else
            {
                m_lbl_EName.text = string.Format("({0}){1}", m_Attack_info[i].lcastle_defender.league_tag, I18N.T("union_battle_29"));
                m_Spr_EIcon.spriteName = "Email_Union";
            }
            m_Spr_ETag.spriteName = "Btn_XianShiLianMeng";
           
            // The attacker coordinates always come from player_attacker. The defender coordinates
            // follow the same type split as the labels above.
            GameObject temp_go = Instantiate(m_WarItem) as GameObject;
            Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_M_Pos"), m_Attack_info[i].player_attacker.Kingdomid,
                m_Attack_info[i].player_attacker.posx, m_Attack_info[i].player_attacker.posy);
            if (m_Attack_info[i].fight_type == 0)
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_E_Pos"), m_Attack_info[i].player_defender.Kingdomid,
                    m_Attack_info[i].player_defender.posx, m_Attack_info[i].player_defender.posy);
            }
            else
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_E_Pos"), m_Attack_info[i].lcastle_defender.KingID,
                    m_Attack_info[i].lcastle_defender.PosX, m_Attack_info[i].lcastle_defender.PosY);
            }
            // The last argument is 0 here and 1 in Init_Defence. It is the only difference between
            // the two timer setups.
            temp_go.AddComponent<AllianceWar_Item>().Init_Attack_Defence(temp_go, m_Attack_info[i].total_time, m_Attack_info[i].left_time, 0);
            UIUsefulTool.SetGridChild(temp_go, m_Grid_Attack.transform);
            m_List_Attack_GO.Add(temp_go);
        }
        m_Grid_Attack.repositionNow = true;
        // Attack and defence rows are 132 tall, so 4 attack rows give a height of 60 + 528 = 588.
        m_Widget_Attack.height = 60 + 132 * m_Attack_info.Count;
    }

    void Init_Attack_POS()
    {
        if (m_Attack_count <= 0)
            m_Widget_Attack.gameObject.SetActive(false);
        else
        {
            m_Widget_Attack.gameObject.SetActive(true);
            // The group starts at y 477 when there is no mass group, and otherwise moves down by
            // the Mass height. A Mass height of 510 places it at y -33.
            if (m_mass_count == 0)
                m_Widget_Attack.transform.localPosition = new Vector3(0, 477, 0);
            else
                m_Widget_Attack.transform.localPosition = new Vector3(0, 477 - (m_Widget_Mass.height), 0);
        }
    }

    /// <summary>
    /// 初始化防守
    /// </summary>
    void Init_Defence()
    {
        Init_Defence_POS();
        if (m_Defence_info.Count <= 0)
            return;
        for (int i = 0; i < m_Defence_info.Count; i++)
        {
            // The roles are reversed from Init_Attack: the M-side labels show the defender and the
            // E-side labels show the attacker.
            m_Spr_MTag.spriteName = "Btn_XianShiLianMeng";
            // Type 2 has a player defender. Type 3 uses the alliance castle defender, with the
            // fixed icon and localized name.
            if (m_Defence_info[i].fight_type == 2)//玩家防守玩家
            {
                m_lbl_MName.text = string.Format("({0}){1}", m_Defence_info[i].player_defender.league_tag, m_Defence_info[i].player_defender.player_name);
                m_Spr_MIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)m_Defence_info[i].player_defender.icon_id, "icon");
            }
            else
            {
                m_lbl_MName.text = string.Format("({0}){1}", m_Defence_info[i].lcastle_defender.league_tag, I18N.T("union_battle_29"));
                m_Spr_MIcon.spriteName = "Email_Union";
            }

            // The attacker's league tag is optional here, so a null tag shows the player name
            // alone.
            if (m_Defence_info[i].player_attacker.league_tag != null)
            {
                m_lbl_EName.text = string.Format("({0}){1}", m_Defence_info[i].player_attacker.league_tag, m_Defence_info[i].player_attacker.player_name);
            }
            else
            {
                m_lbl_EName.text = string.Format("{0}", m_Defence_info[i].player_attacker.player_name);
            }

            m_Spr_ETag.spriteName = "Spr_Ditu_ZhanLing";
            m_Spr_EIcon.spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)m_Defence_info[i].player_attacker.icon_id, "icon");
            GameObject temp_go = Instantiate(m_WarItem) as GameObject;
            // The coordinates are set on the clone: Lbl_E_Pos gets the attacker and Lbl_M_Pos gets
            // the defender or castle, matching the reversed labels.
            Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_E_Pos"), m_Defence_info[i].player_attacker.Kingdomid,
                m_Defence_info[i].player_attacker.posx, m_Defence_info[i].player_attacker.posy);
            if (m_Defence_info[i].fight_type == 2)
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_M_Pos"), m_Defence_info[i].player_defender.Kingdomid,
                    m_Defence_info[i].player_defender.posx, m_Defence_info[i].player_defender.posy);
            }
            else
            {
                Init_Pos(getElement<UILabel>(temp_go.transform, "Lbl_M_Pos"), m_Defence_info[i].lcastle_defender.KingID,
                    m_Defence_info[i].lcastle_defender.PosX, m_Defence_info[i].lcastle_defender.PosY);
            }
            temp_go.AddComponent<AllianceWar_Item>().Init_Attack_Defence(temp_go, m_Defence_info[i].total_time, m_Defence_info[i].left_time, 1);
            UIUsefulTool.SetGridChild(temp_go, m_Grid_Defence.transform);
            m_List_Defence_GO.Add(temp_go);
        }
        m_Grid_Defence.repositionNow = true;
        // The same 60 + 132 per row formula as the attack group. Event_Delete_Defence_Item
        // subtracts 132 per removed row.
        m_Widget_Defence.height = 60 + 132 * m_Defence_info.Count;
    }

    void Init_Defence_POS()
    {
        if (m_Defence_count <= 0)
        {
            m_Widget_Defence.gameObject.SetActive(false);
        }
        else
        {
            m_Widget_Defence.gameObject.SetActive(true);
            // The y position is 477 minus the heights of whichever groups above are non-empty.
            // With a Mass of 210 and an Attack of 324, the defence group lands at 477 - 210 - 324
            // = -57.
            if (m_Attack_count == 0)
            {
                if (m_mass_count == 0)
                    m_Widget_Defence.transform.localPosition = new Vector3(0, 477, 0);
                else
                    m_Widget_Defence.transform.localPosition = new Vector3(0, 477 - (m_Widget_Mass.height), 0);
            }
            else
            {
                if (m_mass_count == 0)
                    m_Widget_Defence.transform.localPosition = new Vector3(0, 477 - (m_Widget_Attack.height), 0);
                else
                    m_Widget_Defence.transform.localPosition = new Vector3(0, 477 - (m_Widget_Mass.height) - (m_Widget_Attack.height), 0);
            }
        }
    }
    #endregion
    #region EventHandle
    /// <summary>
    /// Handling is two-phase. An open mass (state 0) is marked state 1, and its row is kept but
    /// disabled and switched to the entry's timers. Only a mass not in state 0, or a name with no
    /// matching mass, destroys the row. e.Data must parse as a uint or the parse throws.
    /// </summary>
    void Event_Delete_Mass_Item(CoreEvent<string> e)
    {
        for(int i = 0; i < m_Mass_info.Count;i++)
        {
            if (m_Mass_info[i].mass_attacker.mass_id == uint.Parse(e.Data))
            {
                if (m_Mass_info[i].mass_attacker.mass_state == 0)
                {
                    m_Mass_info[i].mass_attacker.mass_state = 1;
                    for (int j = 0; j < m_List_Mass_GO.Count; j++)
                    {
                        // Rows are matched by name, which Init_Mass set to the mass_id string, so
                        // e.Data must use the same decimal form.
                        if (m_List_Mass_GO[j] != null && m_List_Mass_GO[j].name == e.Data)
                        {
                            m_List_Mass_GO[j].GetComponent<UIButton>().enabled = false;
                            m_List_Mass_GO[j].transform.FindChild("Btn").gameObject.SetActive(false);
                            m_List_Mass_GO[j].GetComponent<AllianceWar_Item>().Init_Mass(m_List_Mass_GO[j], m_Mass_info[i].total_time,m_Mass_info[i].left_time);
                            break;
                        }
                    }
                    // Returning here skips the layout refresh, because the row count and heights
                    // are unchanged.
                    return;
                }
            }
        }
        //找到删除的物体
        for (int i = 0; i < m_List_Mass_GO.Count; i++)
        {
            if (m_List_Mass_GO[i] != null && m_List_Mass_GO[i].name == e.Data)
            {
                GameObject.Destroy(m_List_Mass_GO[i]);
                // RemoveAt inside the loop is followed immediately by break, so the shifted
                // indices are never visited.
                m_List_Mass_GO.RemoveAt(i);
                // Only the counter and the GameObject list shrink. m_Mass_info keeps the entry
                // until the next full rebuild.
                m_mass_count -= 1;
                //调整Widget大小
                m_Widget_Mass.height -= 150;
                break;
            }
        }
        //重新排列
        m_Grid_Mass.Reposition();
        m_Grid_Mass.repositionNow = true;
        // All three positions are recomputed, because the Attack and Defence placement both depend
        // on the Mass height just reduced.
        Init_Mass_POS();
        Init_Attack_POS();
        Init_Defence_POS();
    }
    /// <summary>
    /// Removing an attack row can only move the Defence group below it, so the Mass group is left
    /// alone.
    /// </summary>
    void Event_Delete_Attack_Item(CoreEvent<string> e)
    {
        for (int i = 0; i < m_List_Attack_GO.Count; i++)
        {
            if (m_List_Attack_GO[i] != null && m_List_Attack_GO[i].name == e.Data)
            {
                GameObject.Destroy(m_List_Attack_GO[i]);
                m_List_Attack_GO.RemoveAt(i);
                m_Attack_count -= 1;
                // Keeps the height in step with the 60 + 132 * n formula from Init_Attack.
                m_Widget_Attack.height -= 132;
                break;
            }
        }
        m_Grid_Attack.Reposition();
        m_Grid_Attack.repositionNow = true;
        Init_Attack_POS();
        Init_Defence_POS();
    }
    /// <summary>
    /// The Defence group is last in the stack, so only its own visibility and position are
    /// refreshed.
    /// </summary>
    void Event_Delete_Defence_Item(CoreEvent<string> e)
    {
        for (int i = 0; i < m_List_Defence_GO.Count; i++)
        {
            if (m_List_Defence_GO[i] != null && m_List_Defence_GO[i].name == e.Data)
            {
                GameObject.Destroy(m_List_Defence_GO[i]);
                m_List_Defence_GO.RemoveAt(i);
                m_Defence_count -= 1;
                m_Widget_Defence.height -= 132;
                break;
            }
        }
        m_Grid_Defence.Reposition();
        m_Grid_Defence.repositionNow = true;
        Init_Defence_POS();
    }
    /// <summary>
    /// Does a full rebuild: it clears all lists, counters and cloned rows, adopts the new list, and
    /// reruns the same sequence as InitFields without looking up elements again. The widget heights
    /// are reassigned by each Init_* that has rows, and a group with no rows is hidden.
    /// </summary>
    void Event_Update_Page(CoreEvent<List<League_FightInfo>> e)
    {
        // This empties the list object held until now before the new one is assigned.
        // Clear_All_Info clears it again.
        m_info.Clear();
        Clear_All_Info();
        m_info = e.Data;
        DisPos_Info();
        Init_Mass();
        Init_Attack();
        Init_Defence();
    }

    #endregion
    #region Click_Event

    /// <summary>
    /// 打开集结详情页点击刷新事件
    /// </summary>
    /// <param name="go"></param>
    public void Open_Mass_UI(GameObject go)
    {
        // The clicked row's name is the mass_id set in Init_Mass. A name that is not numeric makes
        // uint.Parse throw.
        uint m_Mass_ID = uint.Parse(go.name);
        BattleMassDataMgr.Instance.Get_Battle_Mass_Message(m_Mass_ID);
    }

    /// <summary>
    /// 坐标点击事件
    /// </summary>
    public void BtnEventGotoMap(uint kid,int _x, int _y)
    {
        // Jumps to the given map coordinates and then closes this page.
        UnityEngineExtends.Click_Btn_GotoTar(kid, _x, _y, true);
        Close();
    }

    /// <summary>
    /// 打开战争记录
    /// </summary>
    /// <param name="go"></param>
    public void Open_War_Record_UI(GameObject go)
    {
        // Only sends the war record request. Nothing here opens a page directly.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_War_Record_Request();
    }

    /// <summary>
    /// 关闭页面
    /// </summary>
    /// <param name="go"></param>
    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
    #endregion
    #region other

    /// <summary>
    /// True shows the alliance main page and false hides it. It is called with false after fill and
    /// with true on Dispose.
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
        else
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
    }

    void Init_Pos(UILabel _lbl_POs,int KID, int _X, int _Y)
    {
        // KID 12, X 300, Y 450 produce "[u]K:12 X:300 Y:450[/u]", where the NGUI markup underlines
        // the text so it reads as a link.
        string temp_str = string.Format("K:{0} X:{1} Y:{2}", KID, _X, _Y);
        _lbl_POs.text = string.Format("[u]{0}[/u]", temp_str);
        // Binds BtnEventGotoMap by name with the same coordinates, with the kingdom id cast from
        // int to uint. The label's GameObject must carry a UIButton.
        setButtonClickEvent(_lbl_POs.GetComponent<UIButton>(), this, "BtnEventGotoMap", (uint)KID, _X, _Y);
    }

    void Clear_All_Info()
    {
        // Resets every list and counter so that DisPos_Info can repopulate them from scratch.
        m_info.Clear();
        m_Mass_info.Clear();
        m_Attack_info.Clear();
        m_Defence_info.Clear();
        m_mass_count = 0;
        m_Attack_count = 0;
        m_Defence_count = 0;
        for (int i = 0; i < m_List_Mass_GO.Count; i++)
        {
            // The null check uses Unity's overloaded equality, so rows already destroyed by a
            // delete handler are skipped.
            if (m_List_Mass_GO[i] != null)
            {
                GameObject.Destroy(m_List_Mass_GO[i]);
            }
        }
        // GameObject.Destroy takes effect at the end of the frame, but the list is cleared now, so
        // the old rows are no longer tracked.
        m_List_Mass_GO.Clear();
        for (int i = 0; i < m_List_Defence_GO.Count; i++)
        {
            if (m_List_Defence_GO[i] != null)
            {
                GameObject.Destroy(m_List_Defence_GO[i]);
            }
        }
        m_List_Defence_GO.Clear();
        for (int i = 0; i < m_List_Attack_GO.Count; i++)
        {
            if (m_List_Attack_GO[i] != null)
            {
                GameObject.Destroy(m_List_Attack_GO[i]);
            }
        }
        m_List_Attack_GO.Clear();
    }
    #endregion
}
