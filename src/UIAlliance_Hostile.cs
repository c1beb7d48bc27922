/*
 * Shows the alliance's hostile-league screen with two lists: current enemy leagues and finished
 * wars. Each row is made by filling one hidden template row (m_item) with a record's values and
 * then cloning it into a grid, so a row's labels must be set before the clone is made. The current
 * list comes from the open data and is rebuilt when the enemy-list response event arrives. The
 * history list is requested from the server on the first detail click and filled when its event
 * arrives. m_State tracks which list is shown, and a popup driven by cur_Enemy_Info sends or
 * answers peace proposals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟 积分　敌对联盟
/// </summary>
public class UIAlliance_Hostile : UIBase
{
    /// <summary>
    /// 字数限制
    /// </summary>
    const int WordNumLimit = 50;
    /// <summary>
    /// 页面状态 0进行中 1已结束
    /// </summary>
    int m_State = 0;
    /// <summary>
    /// 标题
    /// </summary>
    UILabel m_Title;

    /// <summary>
    /// 中间面板【进行中的】
    /// </summary>
    GameObject m_Mid0;

    /// <summary>
    /// 联盟列表【进行中的】
    /// </summary>
    UIGrid m_Grid;

    /// <summary>
    /// 滑动面板【拖拽的】
    /// </summary>
    UIPanel m_Panel;

    /// <summary>
    /// 空间组件【拖拽的】
    /// </summary>
    UIWidget m_Drag;


    /// <summary>
    /// 中间面板【历史的】
    /// </summary>
    GameObject m_Mid1;

    /// <summary>
    /// 联盟列表【历史的】
    /// </summary>
    UIGrid m_Grid1;

    /// <summary>
    /// 滑动面板【拖拽的】
    /// </summary>
    UIPanel m_Panel1;

    /// <summary>
    /// 空间组件【拖拽的】
    /// </summary>
    UIWidget m_Drag1;

    /// <summary>
    /// 克隆的单例
    /// </summary>
    Transform m_item;
    /// <summary>
    /// 旗帜
    /// </summary>
    LeagueFlag_Item m_flag_icon;
    /// <summary>
    /// 联盟名
    /// </summary>
    UILabel m_league_Name;
    /// <summary>
    /// 联盟等级
    /// </summary>
    UILabel m_league_Level;
    /// <summary>
    /// 国旗
    /// </summary>
    UISprite m_Country_Flag;
    /// <summary>
    /// 联盟语言
    /// </summary>
    UILabel m_Language_name;

    /// <summary>
    /// 联盟势力值
    /// </summary>
    UILabel m_League_Power;

    /// <summary>
    /// 状态显示
    /// </summary>
    Transform m_State0;

    /// <summary>
    /// 前往查看
    /// </summary>
    UILabel m_lbl_See;

    /// <summary>
    /// 提议和平
    /// </summary>
    GameObject m_Propose_bg;

    /// <summary>
    /// 提议和平标题
    /// </summary>
    UILabel m_lbl_Propose;

    /// <summary>
    /// 对方致歉提议和平
    /// </summary>
    UILabel m_lbl_OtherParty;

    /// <summary>
    /// state1
    /// </summary>
    Transform m_State1;

    /// <summary>
    /// 间隔了时间
    /// </summary>
    UILabel m_lbl_Time;

    /// <summary>
    /// 胜利
    /// </summary>
    GameObject m_Propose_Victory;

    /// <summary>
    /// 失败
    /// </summary>

    GameObject m_Propose_Defeat;
    /// <summary>
    /// 和平
    /// </summary>
    GameObject m_Propose_Peace;

    /// <summary>
    /// 底部背景【查看历史】
    /// </summary>
    GameObject m_Bottom_Bg;

    /// <summary>
    /// 查看历史按钮
    /// </summary>
    UIButton m_Btn_Detail;


    /// <summary>
    /// Records of the current list and the rows cloned from them, kept so a new enemy-list response
    /// can destroy the old rows before rebuilding.
    /// </summary>
    List<Enemy_LeagueInfo> list_Enemy_infos = new List<Enemy_LeagueInfo>();
    List<GameObject> list_Enemy_items = new List<GameObject>();

    /// <summary>
    /// League id of the row whose button was pressed; Open_PopUp looks it up in list_Enemy_infos
    /// and the popup buttons send it to the server.
    /// </summary>
    UInt32 Cur_League_id;
    GameObject m_PopPanel;

    UILabel m_lbl_Des;
    UIInput m_Input;
    BoxCollider m_Box_Input;//文本框碰撞体
    UILabel m_lbl_limit;

    UILabel m_lbl_Cancle;
    UILabel m_lbl_Search;


    /// <summary>
    /// True when the next detail click must clear and refetch the history list; set false after
    /// that request and true again whenever the current list is rebuilt.
    /// </summary>
    bool Init_Page = true;
    readonly string UIAssetName = "Alliance_HostileUI";

    /// <summary>
    /// 当前数据
    /// </summary>
    Enemy_LeagueInfo cur_Enemy_Info = null;

    /// <summary>
    /// Last input text that fit within WordNumLimit bytes; InputChangeEvent restores it when a new
    /// value is too long.
    /// </summary>
    string m_String_pre; // 文本框当前内容
    string m_String_now; // 文本框输入后的内容



    List<History_WarInfo> list_History_infos = new List<History_WarInfo>();
    List<GameObject> list_History_items = new List<GameObject>();

    /// <summary>
    /// Byte count of the input text as last measured, capped at WordNumLimit.
    /// </summary>
    int m_conten_count = 0;//字符统计

    public UIAlliance_Hostile() { }
    /// <summary>
    /// Opens the base page, then loads this page's asset from the ui.ab bundle; the loaded objects
    /// come back through onLoadRes.
    /// </summary>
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
        // The history list, the enemy-list refresh request and the enemy-list response all arrive
        // as events; removeEventListener detaches the same three handlers.
        EventMgr.Instance.AddEventListener<List<History_WarInfo>>(ECoreEventType.EID_Alliance_Hostile_Init_Mid1_Panel, Init_Mid1_Panel);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Alliance_Hostile_Update_State0_Request, Update_State0_Request);
        EventMgr.Instance.AddEventListener<List<Enemy_LeagueInfo>>(ECoreEventType.EID_Alliance_Hostile_Update_State0_ResPonse, Update_State0_ResPonse);
        
    }

    protected override void fillContent()
    {
        // The open data is expected to be the current enemy list; the as cast gives null for any
        // other type.
        list_Enemy_infos = m_Data as List<Enemy_LeagueInfo>;
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<History_WarInfo>>(ECoreEventType.EID_Alliance_Hostile_Init_Mid1_Panel, Init_Mid1_Panel);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Alliance_Hostile_Update_State0_Request, Update_State0_Request);
        EventMgr.Instance.RemoveEventListener<List<Enemy_LeagueInfo>>(ECoreEventType.EID_Alliance_Hostile_Update_State0_ResPonse, Update_State0_ResPonse);

    }

    protected override void afterFillContent()
    {
    }

    /// <summary>
    /// Drops the cached element references and lists, then lets the base class finish disposal.
    /// </summary>
    public override void Dispose()
    {
        m_Title = null;
        m_Grid = null;
        m_Panel = null;
        m_Drag = null;
        m_item = null;
        m_flag_icon = null;
        m_league_Name = null;
        m_league_Level = null;
        m_Country_Flag = null;
        m_Language_name = null;
        m_League_Power = null;
        m_State0 = null;
        m_lbl_See = null;
        m_Propose_bg = null;
        m_lbl_Propose = null;
        m_lbl_OtherParty = null;
        m_State1 = null;
        m_lbl_Time = null;
        m_Propose_Victory = null;
        m_Propose_Defeat = null;
        m_Propose_Peace = null;
        m_Bottom_Bg = null;
        m_Btn_Detail = null;
        list_Enemy_infos = null;
        list_Enemy_items = null;
        m_Mid1 = null;
        m_Grid1 = null;
        m_Panel1 = null;
        m_Drag1 = null;
        m_PopPanel = null;
        m_lbl_Des = null;
        m_Input = null;
        m_lbl_Search = null;
        cur_Enemy_Info = null;
        m_Box_Input = null;
        m_lbl_limit = null;
        m_lbl_Cancle = null;
        base.Dispose();
    }

    /// <summary>
    /// Looks up each element once and sets the fixed localized text. The row fields (flag, name,
    /// level, language, power, state groups) all point into the template m_item, which Init_item
    /// and Init_item1 overwrite for each record before cloning it.
    /// </summary>
    void InitFields()
    {
        //Top
        m_Title = getElement<UILabel>("Top/TopBg/Label");
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        //Mid0
        m_Mid0 = getChild("Mid").gameObject;
        m_Panel = getElement<UIPanel>("Mid/DragPanel/Panel");
        m_Grid = getElement<UIGrid>(m_Panel.transform, "Grid");
        m_Drag = getElement<UIWidget>("Mid/DragPanel/Drag");
        getElement<UILabel>("Mid/TIPS/Label").text = I18N.T("union_battle_2");
        //Mid1
        m_Mid1 = getChild("Mid1").gameObject;
        m_Panel1 = getElement<UIPanel>("Mid1/DragPanel/Panel");
        m_Grid1 = getElement<UIGrid>(m_Panel1.transform, "Grid");
        m_Drag1 = getElement<UIWidget>("Mid1/DragPanel/Drag");
        getElement<UILabel>("Mid1/TIPS1/Label").text = I18N.T("union_battle_9");

        //Item
        m_item = getChild("Item");

        // The flag component is added to the template at runtime, so each clone gets its own copy
        // showing the flag last drawn on the template.
        m_flag_icon = m_item.FindChild("Flag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>();
        m_flag_icon.Init();
        m_league_Name = getElement<UILabel>(m_item, "bg/lbl_Name");
        m_league_Level = getElement<UILabel>(m_item, "lbl_Level");
        m_Country_Flag = getElement<UISprite>(m_item, "Langue");
        m_Language_name = getElement<UILabel>(m_item, "Langue/lbl_Language");
        m_League_Power = getElement<UILabel>(m_item, "Power/lbl_power");

        //state0
        m_State0 = getChild("Item/State0");
        m_lbl_See = getElement<UILabel>(m_State0, "Btn_See/Label");
        getElement<UILabel>(m_State0, "Btn_Peace/Label").text = I18N.T("union_battle_4");
        m_Propose_bg = m_State0.transform.FindChild("Propose_bg").gameObject;
        m_lbl_Propose = getElement<UILabel>(m_Propose_bg.transform, "Label_Propose");
        m_lbl_Propose.text = I18N.T("union_battle_5");
        m_lbl_OtherParty = getElement<UILabel>(m_Propose_bg.transform, "Label_OtherParty");
        m_lbl_OtherParty.text = I18N.T("union_battle_6");
        //state1
        m_State1 = getChild("Item/State1");
        getElement<UILabel>(m_State1, "Lable/Label_End").text = I18N.T("union_battle_10");
        m_lbl_Time = getElement<UILabel>(m_State1, "Lable/Label_Time");
        m_Propose_Victory = m_State1.FindChild("Propose_Victory").gameObject;
        m_Propose_Defeat = m_State1.FindChild("Propose_Defeat").gameObject;
        m_Propose_Peace = m_State1.FindChild("Propose_Peace").gameObject;
        //历史终结
        m_Bottom_Bg = getChild("Mid/Bottom_Bg").gameObject;
        m_Btn_Detail = getElement<UIButton>(m_Bottom_Bg.transform, "Btn_Detail");
        setButtonClickEvent(m_Btn_Detail, this, "Btn_Open_Detail");
        getElement<UILabel>(m_Btn_Detail.transform, "Label").text = I18N.T("union_battle_8");

        Init_Mid();
        Init_Pop();
    }



    /// <summary>
    /// Shows the current-enemy list: hides the history panel, sets the title, adds one row per
    /// record in list_Enemy_infos, then asks the grid to lay out the new rows.
    /// </summary>
    void Init_Mid()
    {
        m_Mid1.SetActive(false);
        m_Title.text = I18N.T("union_battle_1");
        for (int i = 0; i < list_Enemy_infos.Count; i++)
        {
            Init_item(list_Enemy_infos[i]);
        }
        m_Grid.repositionNow = true;

    }

    /// <summary>
    /// Builds one current-enemy row. The shared template is filled first and then cloned, so the
    /// clone keeps these values while the template is reused for the next record.
    /// </summary>
    void Init_item(Enemy_LeagueInfo info)
    {
        m_league_Name.text = string.Format("({0}){1}", info.league_tag, info.league_name);
        m_league_Level.text = string.Format(I18N.T("alliance_12"), info.league_lv);
        m_Country_Flag.spriteName = ConfigMgr.Instance.getValue(info.league_language, "icon_2", "language");
        m_Language_name.text = I18N.T(ConfigMgr.Instance.getValue(info.league_language, "key_name", "language"));
        // N0 groups thousands, e.g. 1234567 shows as 1,234,567 under a culture that uses commas.
        m_League_Power.text = string.Format(I18N.T("alliance_2_3"), info.league_power.ToString("N0"));

        m_State0.gameObject.SetActive(true);
        m_State1.gameObject.SetActive(false);
        m_flag_icon.Update_Flag_All(info.league_flag);
        // protocol_state picks the template layout: 0 hides the proposal box; 1 shows it at y -35
        // with the union_battle_5 label; 2 shows it at y 35 with the union_battle_6 label and
        // gives the see button the union_battle_7 text.
        switch (info.protocol_state)
        {
            case 0:
                m_lbl_See.text = I18N.T("union_battle_3");
                m_Propose_bg.SetActive(false);
                break;
            case 1:
                m_lbl_See.text = I18N.T("union_battle_3");
                m_Propose_bg.SetActive(true);
                m_Propose_bg.transform.localPosition = new Vector3(m_Propose_bg.transform.localPosition.x, -35, 0);
                m_lbl_Propose.gameObject.SetActive(true);
                m_lbl_OtherParty.gameObject.SetActive(false);
                break;
            case 2:
                m_lbl_See.text = I18N.T("union_battle_7");
                m_Propose_bg.SetActive(true);
                m_Propose_bg.transform.localPosition = new Vector3(m_Propose_bg.transform.localPosition.x, 35, 0);
                m_lbl_Propose.gameObject.SetActive(false);
                m_lbl_OtherParty.gameObject.SetActive(true);
                break;
        }

        // Buttons are wired on the clone, not the template, so each row's handlers carry that
        // row's own league id and castle coordinates; the clone is named by its league id.
        GameObject go = Instantiate(m_item.gameObject) as GameObject;
        go.name = info.league_id.ToString();
        UIButton btn_See = getElement<UIButton>(go.transform, "State0/Btn_See");
        UIButton btn_Peace = getElement<UIButton>(go.transform, "State0/Btn_Peace");
        // State 0 keeps both buttons: see goes to the castle and peace opens the send popup.
        // States 1 and 2 hide the peace button, and in state 2 the see button moves down to y -38
        // and opens the popup to answer instead of going to the castle.
        switch (info.protocol_state)
        {
            case 0:
                btn_See.transform.localPosition = new Vector3(223, 37, 0);
                setButtonClickEvent(btn_See, this, "Btn_GoTo_Targert", info.kingdom_id, info.leaguecastle_x, info.leaguecastle_y);
                setButtonClickEvent(btn_Peace, this, "Btn_Peace", info.league_id);
                break;
            case 1:
                btn_See.transform.localPosition = new Vector3(223, 37, 0);
                setButtonClickEvent(btn_See, this, "Btn_GoTo_Targert", info.kingdom_id, info.leaguecastle_x, info.leaguecastle_y);
                btn_Peace.gameObject.SetActive(false);
                break;
            case 2:
                btn_See.transform.localPosition = new Vector3(223, -38, 0);
                setButtonClickEvent(btn_See, this, "Btn_CkeckPeace", info.league_id);
                btn_Peace.gameObject.SetActive(false);
                break;
        }
        
        
        // Rows are kept so Update_State0_ResPonse can destroy them before a rebuild.
        list_Enemy_items.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid.transform, true);
    }

    /// <summary>
    /// 刷新历史相关的
    /// </summary>
    void Init_Mid1_Panel(CoreEvent<List<History_WarInfo>> e)
    {
        // Handler for the history response: stores the records and builds the history panel.
        list_History_infos = e.Data;
        Init_Mid1();
    }

    /// <summary>
    /// Shows the history panel and adds one row per record; Btn_Open_Detail has already set m_State
    /// to 1, so the return button switches back to the current list.
    /// </summary>
    void Init_Mid1()
    {
        m_Mid0.SetActive(false);
        m_Mid1.SetActive(true);
        m_Title.text = I18N.T("union_battle_8");
        for (int i = 0; i < list_History_infos.Count; i++)
        {
            Init_item1(list_History_infos[i]);
        }
        m_Grid1.repositionNow = true;
    }

    /// <summary>
    /// Builds one history row the same way as Init_item: fill the template, switch it to the State1
    /// group, then clone it into the history grid.
    /// </summary>
    void Init_item1(History_WarInfo info)
    {
        m_league_Name.text = string.Format("({0}){1}", info.league_tag, info.league_name);
        m_league_Level.text = string.Format(I18N.T("alliance_12"), info.league_lv);
        m_Country_Flag.spriteName = ConfigMgr.Instance.getValue(info.league_language, "icon_2", "language");
        m_Language_name.text = I18N.T(ConfigMgr.Instance.getValue(info.league_language, "key_name", "language"));
        m_League_Power.text = string.Format(I18N.T("alliance_2_3"), info.league_power.ToString("N0"));
        m_State0.gameObject.SetActive(false);
        m_State1.gameObject.SetActive(true);
        m_flag_icon.Update_Flag_All(info.league_flag);
        // The elapsed time is taken as a TimeSpan. Thirty days or more is shown as the fixed 30 days.
        DateTime dt1 = DateTimeUtil.GetServerTime(info.end_time.ToString());
        DateTime dt2 = DateTimeUtil.GetCurrentServerUTCTime();
        TimeSpan span = dt2 - dt1;
        Int32 hours_Value = span.Hours;
        Int32 days_Value = span.Days;

        if (days_Value >= 30)
        {
            m_lbl_Time.text = string.Format("{0}{1}", 30, I18N.T("union_battle_11"));
        }
        else if (days_Value > 0)
        {
            m_lbl_Time.text = string.Format("{0}{1}", days_Value, I18N.T("union_battle_11"));
        }
        else
        {
            m_lbl_Time.text = string.Format("{0}{1}", hours_Value,I18N.T("union_battle_15"));
        }
        // result chooses which single outcome marker is shown: 0 the peace one, 1 victory, 2
        // defeat.
        switch (info.result)
        {
            case 0:
                m_Propose_Victory.SetActive(false);
                m_Propose_Defeat.SetActive(false);
                m_Propose_Peace.SetActive(true);
                break;
            case 1:
                m_Propose_Victory.SetActive(true);
                m_Propose_Defeat.SetActive(false);
                m_Propose_Peace.SetActive(false);
                break;
            case 2:
                m_Propose_Victory.SetActive(false);
                m_Propose_Defeat.SetActive(true);
                m_Propose_Peace.SetActive(false);
                break;
        }
        GameObject go = Instantiate(m_item.gameObject) as GameObject;
        
        list_History_items.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid1.transform, true);
    }

    /// <summary>
    /// Toggles between the two lists without fetching, flipping m_State and the title to match.
    /// </summary>
    void Change_Page_State()
    {
        if (m_State == 0)
        {
            m_State = 1;
            m_Title.text = I18N.T("union_battle_8");
            m_Mid0.SetActive(false);
            m_Mid1.SetActive(true);
        }
        else
        {
            m_State = 0;
            m_Title.text = I18N.T("union_battle_1");
            m_Mid0.SetActive(true);
            m_Mid1.SetActive(false);
        }


    }

    /// <summary>
    /// Hides the popup and asks the server for the enemy list again with argument 1; the reply
    /// arrives through Update_State0_ResPonse.
    /// </summary>
    void Update_State0_Request(CoreEvent<bool> e)
    {
        m_PopPanel.SetActive(false);
        
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Enemy_List_Request(1);
        
    }

    /// <summary>
    /// Destroys every existing row and rebuilds from the new list. Init_Page is reset so the next
    /// detail click refetches the history too.
    /// </summary>
    void Update_State0_ResPonse(CoreEvent<List<Enemy_LeagueInfo>> e)
    {
        list_Enemy_infos.Clear();
        for(int i=0;i<list_Enemy_items.Count;i++)
        {
            if(list_Enemy_items[i]!=null)
            {
                Destroy(list_Enemy_items[i]);
            }
        }
        list_Enemy_items.Clear();

        list_Enemy_infos = e.Data;
        Init_Mid();
        Init_Page = true;

    }

    /// <summary>
    /// Closes this page before moving to the target castle in kingdom k at x, y.
    /// </summary>
    void Btn_GoTo_Targert(Int32 k, Int32 x, Int32 y)
    {
        Close();
        UnityEngineExtends.Click_Btn_GotoTar((UInt32)k, x, y, true);
    }


    /// <summary>
    /// The peace and answer buttons share one path: remember the league id and let Open_PopUp pick
    /// the popup text from that league's protocol_state.
    /// </summary>
    void Btn_Peace(UInt32 targert_id)
    {
        Cur_League_id = targert_id;

        Open_PopUp();
    }

    void Btn_CkeckPeace(UInt32 targert_id)
    {
        Cur_League_id = targert_id;
        Open_PopUp();
    }


    /// <summary>
    /// The first click, or the first after a list rebuild, clears old history rows and requests
    /// history; the panel switches when Init_Mid1_Panel handles the reply. Later clicks only toggle
    /// to the history already built.
    /// </summary>
    void Btn_Open_Detail(GameObject go)
    {
        if (Init_Page)
        {
            Init_Page = false;
            //初始化
            list_History_infos.Clear();
            for (int i = 0; i < list_History_items.Count; i++)
            {
                if (list_History_items[i] != null)
                {
                    Destroy(list_History_items[i]);
                }
            }
            list_History_items.Clear();
            //请求数据
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_History_War_List_Request();
            //修改状态
            m_State = 1;
        }
        else
        {
            Change_Page_State();
        }
    }

    /// <summary>
    /// Return from the history list goes back to the current list; from the current list it closes
    /// the page.
    /// </summary>
    void Btn_ClosePanel(GameObject go)
    {

        if (m_State == 0)
        {
            Close();
        }
        else
        {
            Change_Page_State();
        }
    }

    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {

        }
        else
        {

        }
    }

    #region 空白of PopUp

    /// <summary>
    /// Finds the popup elements, hooks the input's change event to InputChangeEvent with the input
    /// and its label as arguments, wires the three buttons and starts hidden.
    /// </summary>
    void Init_Pop()
    {
        m_PopPanel = getChild("PopPanel").gameObject;

        getElement<UILabel>(m_PopPanel.transform, "temp_BG/PosName").text = I18N.T("union_battle_16");
        getElement<UILabel>(m_PopPanel.transform, "Label_tips1").text = I18N.T("union_battle_19");
        m_lbl_Des=getElement<UILabel>(m_PopPanel.transform, "Label_tips");
        m_Input = getElement<UIInput>(m_PopPanel.transform, "info_bg");
        m_Box_Input = getElement<BoxCollider>(m_PopPanel.transform, "info_bg");

        m_lbl_Cancle = getElement<UILabel>(m_PopPanel.transform, "btnCancel/Label");
        m_lbl_Search = getElement<UILabel>(m_PopPanel.transform, "btnSearch/Label");

        m_lbl_limit = getElement<UILabel>(m_PopPanel.transform, "info_bg/Lbl_Count");

        UILabel label = getElement<UILabel>(m_PopPanel.transform, "info_bg/Label");
        // EventDelegate binds the method by name; the two parameter slots are filled by position
        // to match InputChangeEvent(UIInput, UILabel).
        EventDelegate ed=new EventDelegate(this,"InputChangeEvent");
        ed.parameters[0] = new EventDelegate.Parameter(m_Input);
        ed.parameters[1] = new EventDelegate.Parameter(label);
        m_Input.onChange.Add(ed);

        setButtonClickEvent(getElement<UIButton>(m_PopPanel.transform, "btnSearch"), this, "Btn_SendPeace");
        setButtonClickEvent(getElement<UIButton>(m_PopPanel.transform, "btnCancel"), this, "Btn_Cancle");
        // Tapping the dark background closes the popup through Close_PopUp.
        setButtonClickEvent(getElement<UIButton>(m_PopPanel.transform, "BlackBg"), this, "Close_PopUp");
        m_PopPanel.SetActive(false);
    }

    /// <summary>
    /// Caps the text at WordNumLimit bytes under the system default encoding, so a character taking
    /// several bytes counts several times. Past the cap, the input goes back to the last accepted
    /// text and the counter label is left unchanged; e.g. 48 bytes plus a 3-byte character gives 51
    /// and is refused.
    /// </summary>
    void InputChangeEvent(UIInput _input, UILabel _lbl)
    {
        m_String_now = _input.value;
        m_conten_count = System.Text.Encoding.Default.GetByteCount(m_String_now);
        if (m_conten_count > WordNumLimit)
        {
            _input.value = m_String_pre;
            m_conten_count = WordNumLimit;
            return;
        }
        m_String_pre = m_String_now;
        m_lbl_limit.text = string.Format("{0}/{1}",m_conten_count, WordNumLimit);
    }


        /// <summary>
        /// Finds the record for Cur_League_id, with a later match replacing an earlier one, and
        /// fills the popup from it. State 0 gives an editable box prefilled with default text and
        /// cancel and send buttons. State 2 shows the other league's message read-only and relabels
        /// the two buttons for the answer.
        /// </summary>
        void Open_PopUp()
    {
        for (int i = 0; i < list_Enemy_infos.Count; i++)
        {
            if (list_Enemy_infos[i].league_id == Cur_League_id)
            {
                cur_Enemy_Info = list_Enemy_infos[i];
            }
        }

        if (cur_Enemy_Info.protocol_state == 0)
        {
            //发送和平 提议显示
            m_lbl_Des.text = string.Format(I18N.T("union_battle_17"), cur_Enemy_Info.league_name);
            m_Box_Input.enabled = true;
            m_Input.value = I18N.T("union_battle_31");
            m_lbl_Cancle.text = I18N.T("research_btn_2");
            m_lbl_Search.text = I18N.T("mail_send");
        }
        else if (cur_Enemy_Info.protocol_state == 2)
        {
            //显示
            m_lbl_Des.text = string.Format(I18N.T("union_battle_18"), cur_Enemy_Info.league_name);
            m_Box_Input.enabled = false;
            m_Input.value = cur_Enemy_Info.protocol_content;
            m_lbl_Cancle.text = I18N.T("alliance_6");
            m_lbl_Search.text = I18N.T("alliance_5");
        }

        m_PopPanel.SetActive(true);
    }

    /// <summary>
    /// The right popup button sends the proposal text in state 0, or answer 1 in state 2.
    /// </summary>
    void Btn_SendPeace(GameObject go)
    {
        if (cur_Enemy_Info.protocol_state == 0)
        {
            NetMgr.Instance.NetMsgAllianceCastle.League_Make_Peace_Request((Int32)Cur_League_id, m_Input.value);
        }
        else if (cur_Enemy_Info.protocol_state == 2)
        {
            NetMgr.Instance.NetMsgAllianceCastle.League_Peace_Answer_Request((Int32)Cur_League_id, 1);
        }
    }

    /// <summary>
    /// In state 0 cancel clears the record and hides the popup; in state 2 it sends answer 2 and
    /// does not hide the popup itself.
    /// </summary>
    void Btn_Cancle(GameObject go)
    {
        if (cur_Enemy_Info.protocol_state == 0)
        {
            cur_Enemy_Info = null;
            m_PopPanel.SetActive(false);
        }
        else if (cur_Enemy_Info.protocol_state == 2)
        {
            //强硬的和平
            NetMgr.Instance.NetMsgAllianceCastle.League_Peace_Answer_Request((Int32)Cur_League_id, 2);
        }
    }

    /// <summary>
    /// Clears the chosen record so the next Open_PopUp looks it up again.
    /// </summary>
    void Close_PopUp(GameObject go)
    {
        cur_Enemy_Info = null;
        m_PopPanel.SetActive(false);
    }

    #endregion
}
