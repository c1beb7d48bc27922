/*
 * Drives an alliance research window with three areas: the current target research at the top, up
 * to three system research goals with a refresh countdown in the middle, and the player's donation
 * stats and weekly rank at the bottom. fillContent takes the passed Alliance_Tech_Base_Info,
 * shares its target through AlliaCasDataMgr and then calls InitFields, which binds the widgets and
 * fills each area. That order matters because every panel method reads m_base_info. After that,
 * two events replace the target or the system list and redraw from the same data, and a rank event
 * fills the rank label. Any donate button stores the chosen research in
 * AlliaCasDataMgr.chose_tech_info before it sends the donate-info request. Dispose clears the
 * shared flag and the shared target again.
 */
using System.Collections.Generic;

public class UIAlliance_Technology : UIBase {
    /// <summary>
    /// Asset name that Open requests from the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "Alliance_TechnologyUI";
    /// <summary>
    /// Building level read in InitFields; Update_System_item uses it as the config row for
    /// donate_base.
    /// </summary>
    private int m_Technology_build_Level;

    private UnityEngine.Transform m_Targert_Tips;
    private UnityEngine.Transform m_TarGetinfo;

    /// <summary>
    /// Holds the target research and the system goal list; fillContent replaces this instance with
    /// the passed data, and both update events change it in place.
    /// </summary>
    private Alliance_Tech_Base_Info m_base_info = new Alliance_Tech_Base_Info();

    //  下面是 Targert_Tech的参数
    private long m_cur_Count;

    private long m_Need_Count;
    private UISprite m_Tartgert_icon;
    private UILabel m_Tartgert_Name;
    private UISlider m_Tartgert_slid;
    private UILabel m_Tartgert_Num;
    private UILabel m_Targert_Level;
    private UnityEngine.GameObject m_Tartgert_Btn;

    //  下面是 动态变化的下方系统研发
    private List<Alliance_Tech_Sys_Item> List_System_Item = new List<Alliance_Tech_Sys_Item>();

    private UILabel m_lbl_Time;
    /// <summary>
    /// Seconds left before the system goals refresh. It starts from _refresh_time and Update_Time
    /// lowers it by one each second.
    /// </summary>
    private int m_left_Time;

    private UILabel m_lbl_Today;
    private UILabel m_lbl_Week;

    /// <summary>
    /// Filled only by Event_Init_My_Rank, not during InitFields.
    /// </summary>
    private UILabel m_lbl_Rank;

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { UIAssetName });
    }

    protected override void onLoadRes(List<UnityEngine.GameObject> gos) {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each subscription here has a matching removal in removeEventListener with the same handler,
    /// so the two lists must be edited together.
    /// </summary>
    protected override void addEventListener() {
        EventMgr.Instance.AddEventListener<List<Alliance_Reas_Item_Info>>(ECoreEventType.EID_Upodate_Alliance_Technology_System,
            Upodate_Alliance_Technology_System);

        EventMgr.Instance.AddEventListener<Alliance_Tech_Base_Info>(ECoreEventType.EID_Update_Alliance_Technology,
            Update_Alliance_Technology);

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Alliance_Technology_Event_Init_My_Rank, Event_Init_My_Rank);
    }

    protected override void fillContent() {
        // Shared flag that marks the window as open; Dispose resets it to false.
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_Technology_Opened = true;
        if (m_Data == null) {
            Log.E("数据m_Data是空的-----------");
        }

        m_base_info = m_Data as Alliance_Tech_Base_Info;

        if (m_base_info == null) {
            Log.E("数据m_base_info是空的-----------");
        }

        if (m_base_info._Targert_Tech == null) {
            Log.E("数据m_base_info._Targert_Tech是空的-----------");
        }

        // Publishes the current target in the shared data manager so other code can read it while
        // the window is open; Dispose sets it back to null.
        DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info = m_base_info._Targert_Tech;


        m_left_Time = m_base_info._refresh_time;
        InitFields();
    }

    protected override void handleLanguage() {
    }

    protected override void removeEventListener() {
        EventMgr.Instance.RemoveEventListener<List<Alliance_Reas_Item_Info>>(ECoreEventType.EID_Upodate_Alliance_Technology_System,
            Upodate_Alliance_Technology_System);

        EventMgr.Instance.RemoveEventListener<Alliance_Tech_Base_Info>(ECoreEventType.EID_Update_Alliance_Technology,
            Update_Alliance_Technology);

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Alliance_Technology_Event_Init_My_Rank, Event_Init_My_Rank);
    }

    protected override void afterFillContent() {
        // Asks for the player's weekly contribution rank; m_lbl_Rank keeps its prefab text until
        // Event_Init_My_Rank runs.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(global::Oreder_Type.oreder_type_week_contribute, 1);
    }

    public override void Dispose() {
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_Technology_Opened = false;
        // Removes the shared target so it does not outlive the window.
        DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info = null;

        m_Targert_Tips = null;
        m_TarGetinfo = null;

        m_base_info = null;

        m_Tartgert_icon = null;
        m_Tartgert_Name = null;
        m_Tartgert_slid = null;
        m_Tartgert_Num = null;
        m_Targert_Level = null;
        m_Tartgert_Btn = null;

        List_System_Item = null;
        m_lbl_Time = null;

        m_lbl_Today = null;
        m_lbl_Week = null;
        m_lbl_Rank = null;
        base.Dispose();
    }

    /// <summary>
    ///     初始化UI
    /// </summary>
    private void InitFields() {
        // Reads entry 6 of the alliance castle's Build_Dic and keeps it as the level that picks
        // the donation config row.
        m_Technology_build_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[6];

        setButtonClickEvent(getChild("Top/Btn_Return").GetComponent<UIButton>(), this, "Close_Page");
        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_95");

        getElement<UILabel>("TopInfo/Sprite_bg/lbl_Title").text = I18N.T("union_96");

        m_Targert_Tips = getChild("TopInfo/Tips");
        m_TarGetinfo = getChild("TopInfo/InfoBg");
        getElement<UILabel>(m_TarGetinfo, "Info_top/Label").text = I18N.T("union_97");
        m_Tartgert_icon = getElement<UISprite>(m_TarGetinfo, "Icon");
        m_Tartgert_Name = getElement<UILabel>(m_TarGetinfo, "Lbl_Name");
        m_Tartgert_slid = getElement<UISlider>(m_TarGetinfo, "SliderInfo");
        m_Targert_Level = getElement<UILabel>(m_TarGetinfo, "Icon/Grade/Label");
        m_Tartgert_Num = getElement<UILabel>(m_TarGetinfo, "SliderInfo/Lbl_Num");
        m_Tartgert_Btn = m_TarGetinfo.FindChild("Btn_Donate0").gameObject;
        getElement<UILabel>(m_TarGetinfo, "Btn_Donate0/Lbl_Name").text = I18N.T("btn_world_19");
        // The target button uses the same click handler as the system buttons; its name
        // Btn_Donate0 tells Open_Donate_Item to pick the target research.
        UIEventListener.Get(m_Tartgert_Btn).onClick = Open_Donate_Item;

        // Must run after m_Targert_Tips and m_TarGetinfo are found, because it switches between
        // those two objects.
        Update_TargertPanel();

        UnityEngine.Transform MidPanel = getChild("MidInfo");
        getElement<UILabel>(MidPanel, "Sprite_bg/CityLabel").text = I18N.T("union_89");
        getElement<UILabel>(MidPanel, "Info_top/Lbl_Des").text = I18N.T("union_90");

        // Only members with LeagueRank 4 or above get a working refresh button. For rank 3 the
        // button is hidden.
        if (DataMgr.Instance.UserData.LeagueRank >= 4) {
            setButtonClickEvent(getElement<UIButton>(MidPanel, "Btn_Reflash"), this, "Send_Reflash_Request");
        }
        else {
            MidPanel.FindChild("Btn_Reflash").gameObject.SetActive(false);
        }


        m_lbl_Time = getElement<UILabel>(MidPanel, "Info_top/Lbl_Time");
        if (m_lbl_Time != null) {
            // Calls Update_Time at once and then every second. The first call already lowers the
            // counter, so a _refresh_time of 60 shows 59 straight away.
            InvokeRepeating("Update_Time", 0, 1);
        }
        else {
            Log.E("UIAlliance_Technology  m_lbl_Time为空!!!!!!!!!!!!!!!!!");
        }

        // Builds the three system slots that the later update events reuse.
        Init_SystemPanle();

        //  底部
        UnityEngine.Transform donate_Panel = getChild("Bottom");
        m_lbl_Today = getElement<UILabel>(donate_Panel, "Info_Label_1");
        m_lbl_Week = getElement<UILabel>(donate_Panel, "Info_Label_2");
        m_lbl_Rank = getElement<UILabel>(donate_Panel, "Info_Label_3");
        // Rank text is left for the rank event; only the today and week labels are set here.
        Update_Donate_Panel();

        UIButton btn = getElement<UIButton>(donate_Panel, "Btn_CheckAll");
        setButtonClickEvent(btn, this, "Btn_Check_ALL_Tech");
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_94");
    }

    /// <summary>
    ///     更新当前研发进度的面板
    /// </summary>
    private void Update_TargertPanel() {
        // A missing target or an id of 0 both mean no target, so the info block is hidden and the
        // tips text is shown in its place.
        if (m_base_info._Targert_Tech == null || m_base_info._Targert_Tech.id == 0) {
            m_TarGetinfo.gameObject.SetActive(false);
            m_Targert_Tips.FindChild("lbl_Dis").GetComponent<UILabel>().text = I18N.T("union_res_notarget_1");
            m_Targert_Tips.gameObject.SetActive(true);
            return;
        }
        m_Targert_Tips.gameObject.SetActive(false);
        m_TarGetinfo.gameObject.SetActive(true);

        // Name, icon and point requirement are looked up by id in the research table and written
        // back onto the shared target object.
        m_base_info._Targert_Tech.pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(m_base_info._Targert_Tech.id, "pointneeds"));
        m_base_info._Targert_Tech._name = I18N.T(FGetTableValue.Get_Union_Research_string(m_base_info._Targert_Tech.id, "key_name"));
        m_base_info._Targert_Tech.icon_Name = FGetTableValue.Get_Union_Research_string(m_base_info._Targert_Tech.id, "icon");

        m_Tartgert_icon.spriteName = m_base_info._Targert_Tech.icon_Name;
        m_Tartgert_Name.text = m_base_info._Targert_Tech._name;
        // Casting to float avoids integer division; for example 250 of 1000 points gives a slider
        // value of 0.25.
        m_Tartgert_slid.value = (float)m_base_info._Targert_Tech.cur_Point/m_base_info._Targert_Tech.pointneeds;
        // N0 adds group separators, so 1250 and 5000 show as "1,250/5,000" under an English
        // culture.
        m_Tartgert_Num.text = string.Format("{0:N0}/{1:N0}", m_base_info._Targert_Tech.cur_Point,
            m_base_info._Targert_Tech.pointneeds);
        // Shows the stored level minus one, so a level of 3 shows as 2.
        m_Targert_Level.text = (m_base_info._Targert_Tech.level - 1).ToString();
    }

    private void Init_SystemPanle() {
        UnityEngine.Transform panel = getChild("MidInfo/Grid");
        // The empty tips are shown, but the slots are still built so that a later list update can
        // fill them.
        if (m_base_info.lis_sys_tech == null || m_base_info.lis_sys_tech.Count == 0) {
            Show_System_Null(true);
        }

        // Always builds three slots, Item0 to Item2. Each button's number is one higher than its
        // slot, so Item0 holds Btn_Donate1, which Open_Donate_Item maps to lis_sys_tech[0].
        for (int i = 0; i < 3; i++) {
            UnityEngine.GameObject go = panel.FindChild("Item" + i).gameObject;
            UISprite BG = go.GetComponent<UISprite>();
            UISprite icon = getElement<UISprite>(panel, "Item" + i + "/Icon_technology");
            UILabel lbl_Name = getElement<UILabel>(panel, "Item" + i + "/Lbl_Name");
            UILabel lbl_propName = getElement<UILabel>(panel, "Item" + i + "/reward_Name");

            UnityEngine.GameObject Btn_Open = panel.FindChild("Item" + i + "/Btn_Donate" + (i + 1)).gameObject;
            UILabel silver_Num = getElement<UILabel>(panel, "Item" + i + "/Sliver_Num");
            UIEventListener.Get(Btn_Open).onClick = Open_Donate_Item;
            getElement<UILabel>(Btn_Open.transform, "Lbl_Des").text = I18N.T("btn_world_19");

            // Each slot stays hidden until Update_System_item fills it and turns it on.
            go.SetActive(false);

            UILabel lbl_lv = getElement<UILabel>(panel, "Item" + i + "/Grade/level");
            var item = new Alliance_Tech_Sys_Item(go, BG, icon, lbl_Name, lbl_propName, silver_Num, lbl_lv);
            List_System_Item.Add(item);
        }

        // 刷新
        //  前提 : 系统研发数据是有的
        if (m_base_info.lis_sys_tech != null && m_base_info.lis_sys_tech.Count > 0) {
            // List entry i goes into slot i, by position.
            for (int i = 0; i < m_base_info.lis_sys_tech.Count; i++) {
                Update_System_item(List_System_Item[i], m_base_info.lis_sys_tech[i]);
            }
        }
    }

    private void Update_System_item(Alliance_Tech_Sys_Item item, Alliance_Reas_Item_Info info) {
        // Base donation factor from the union_build_academy config, taken at the row of the
        // current building level.
        long build_dontae_cof = long.Parse(ConfigMgr.Instance.getValue(m_Technology_build_Level, "donate_base",
            "union_build_academy"));

        // Silver value of this goal's reward entry in the research goal table.
        long res_john = long.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "silver"));

        item._go.SetActive(true);

        info.pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(info.id, "pointneeds"));
        info._name = I18N.T(FGetTableValue.Get_Union_Research_string(info.id, "key_name"));
        info.icon_Name = FGetTableValue.Get_Union_Research_string(info.id, "icon");

        // The goal's reward points to a bag item, whose icon and name are then read from the item
        // table.
        uint item_id = uint.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "item"));
        int color = int.Parse(FGetTableValue.Get_Union_Research_Goal_string(info.reward_item, "color"));
        info.reward_icon = FGetTableValue.Get_item_bag_Str(item_id, "icon");
        info.reward_name = I18N.T(FGetTableValue.Get_item_bag_Str(item_id, "key_name"));

        // Silver cost is donate_base × silver / 100 in long arithmetic, truncated. For example 150
        // × 2000 / 100 = 3000. Multiplying first keeps the fraction from being lost before the
        // division.
        info.P_Reward_Need_Silver = build_dontae_cof*res_john/100;

        // When this goal is also the current target, the target gets the same silver cost, so both
        // donate paths use one value.
        if (m_base_info._Targert_Tech != null && m_base_info._Targert_Tech.id == info.id) {
            m_base_info._Targert_Tech.P_Reward_Need_Silver = info.P_Reward_Need_Silver;
        }

        item._icon.spriteName = info.icon_Name;
        item._name.text = info._name;
        item.lbl_prop.text = info.reward_name;
        item._silver_Num.text = info.P_Reward_Need_Silver.ToString("N0");
        item._lv.text = (info.level - 1).ToString();
        // The background sprite follows the goal's colour, so colour 2 gives
        // "research_goal_color_2".
        item._BG.spriteName = "research_goal_color_" + color;
    }


    private void Update_Donate_Panel() {
        m_lbl_Today.text = string.Format(I18N.T("union_91"), DataMgr.Instance.UserData.Alliance_Conri_Day);
        // The week label shows this week's contribution together with its maximum.
        m_lbl_Week.text = string.Format(I18N.T("union_92"), DataMgr.Instance.UserData.Alliance_Conri_TWeek,
            DataMgr.Instance.UserData.Alliance_Conri_TWeek_Max);
    }

    private void Event_Init_My_Rank(CoreEvent<int> e) {
        // A rank of 0 counts as unranked and shows the union_120 text in place of a number.
        if (e.Data != 0) {
            m_lbl_Rank.text = string.Format(I18N.T("union_93"), e.Data);
        }
        else {
            m_lbl_Rank.text = string.Format(I18N.T("union_93"), I18N.T("union_120"));
        }
    }

    private void Update_Time() {
        if (m_lbl_Time != null) {
            // Lowered before the check, so a value of 1 becomes 0 and shows "0". The label then
            // stays at "0" while the repeat keeps running.
            m_left_Time--;
            if (m_left_Time > 0) {
                UnityEngine.UnityEngineExtends.Convert_time(m_left_Time, m_lbl_Time);
            }
            else {
                m_lbl_Time.text = "0";
            }
        }
        else {
            // The repeating call stops only after Dispose has set the label to null.
            CancelInvoke("Update_Time");
        }
    }

    //  按下后直接开捐献的面板或是查看当前守卫的捐献信息
    private void Open_Donate_Item(UnityEngine.GameObject go) {
        string name = go.name;
        // Chooses the research by the clicked object's name. Any other name leaves chose_tech_info
        // as it was, but the request below is still sent.
        switch (name) {
            case "Btn_Donate0":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = m_base_info._Targert_Tech;
                break;
            case "Btn_Donate1":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = m_base_info.lis_sys_tech[0];
                break;
            case "Btn_Donate2":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = m_base_info.lis_sys_tech[1];
                break;
            case "Btn_Donate3":
                DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = m_base_info.lis_sys_tech[2];
                break;
        }

        // The donate page reads the chosen research from AlliaCasDataMgr.chose_tech_info, so it
        // must be set before this request.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, global::EUIPage.UI_Alliance_DonateTechnology);
    }

    private void Send_Reflash_Request() {
        // Shows a confirm dialog with the refresh cost from RefreshUnionSysTechGold; SendSetMsg
        // receives which button was pressed.
        UIMgr.Instance.PopupDialog(SendSetMsg, I18N.T("union_98"), I18N.T("research_btn_2"), I18N.T("magic_btn_4"),
            string.Format(I18N.T("union_99"), DataMgr.Instance.AlliaCasDataMgr.RefreshUnionSysTechGold));
    }

    private void SendSetMsg(int ret) {
        // Only a result of 1 sends the refresh request; any other value does nothing.
        if (ret == 1) {
            NetMgr.Instance.NetMsgAllianceCastle.Refulsh_League_System_Tech_Request(DataMgr.Instance.UserData.LeagueID);
        }
    }

    private void Btn_Check_ALL_Tech() {
        NetMgr.Instance.NetMsgAllianceCastle.All_League_Technology_Request();
    }

    private void Close_Page() {
        Close();
    }

    private void Show_System_Null(bool _show) {
        UnityEngine.Transform panel = getChild("MidInfo/Tips");
        if (_show) {
            panel.FindChild("lbl_Dis").GetComponent<UILabel>().text = I18N.T("union_res_notarget_1");
            panel.gameObject.SetActive(true);
        }
        else {
            panel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Carries a new system list only; the target and its panel stay as they are.
    /// </summary>
    private void Upodate_Alliance_Technology_System(CoreEvent<List<Alliance_Reas_Item_Info>> e) {
        Update_system_Panel(e.Data);
    }

    /// <summary>
    /// The target is swapped in before the system list is refreshed, so Update_System_item copies
    /// the silver cost to the new target when a system goal matches it.
    /// </summary>
    private void Update_Alliance_Technology(CoreEvent<Alliance_Tech_Base_Info> e) {
        m_base_info._Targert_Tech = e.Data._Targert_Tech;
        DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info = m_base_info._Targert_Tech;
        Update_system_Panel(e.Data.lis_sys_tech);
        // Runs last, so the silver cost copied onto the new target by Update_System_item is
        // already in place.
        Update_TargertPanel();
    }

    private void Update_system_Panel(List<Alliance_Reas_Item_Info> list_info) {
        m_base_info.lis_sys_tech = null;
        // Keeps the incoming list by reference, so Update_System_item later fills its name, icon
        // and cost fields on those same objects.
        m_base_info.lis_sys_tech = list_info;
        if (list_info == null || list_info.Count <= 0) {
            Show_System_Null(true);
        }
        else {
            Show_System_Null(false);
        }

        // Hides every slot first, so slots past the new list's length stay empty. A list of two
        // leaves Item2 hidden.
        for (int i = 0; i < List_System_Item.Count; i++) {
            List_System_Item[i]._go.SetActive(false);
        }
        if (m_base_info.lis_sys_tech != null && m_base_info.lis_sys_tech.Count > 0) {
            for (int i = 0; i < m_base_info.lis_sys_tech.Count; i++) {
                Update_System_item(List_System_Item[i], m_base_info.lis_sys_tech[i]);
            }
        }
    }
}

/// <summary>
/// Holds the widgets of one system-goal slot; the constructor sets them once and Update_System_item
/// writes into them.
/// </summary>
public class Alliance_Tech_Sys_Item {
    public UnityEngine.GameObject _go;
    public UISprite _BG;
    public UISprite _icon;
    public UILabel _name;
    public UILabel lbl_prop;
    public UILabel _silver_Num;
    public UILabel _lv;

    public Alliance_Tech_Sys_Item(UnityEngine.GameObject go, UISprite _bg, UISprite _ic, UILabel _n, UILabel lbl_pN,
        UILabel _SL_Num, UILabel lv) {
        _go = go;
        _BG = _bg;
        _icon = _ic;
        _name = _n;
        lbl_prop = lbl_pN;
        _silver_Num = _SL_Num;
        _lv = lv;
    }
}
