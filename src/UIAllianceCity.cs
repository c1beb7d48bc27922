/*
 * Drives the alliance city screen: once its asset bundle loads it reads league and user data from
 * DataMgr, fills the top resource labels and, based on the cached castle state, either shows a
 * middle panel with a live progress slider and countdowns or a button into the alliance main
 * screen with an event badge. Timers run through Unity's Invoke and InvokeRepeating by method
 * name, so renaming Init_Flag, Update_Slider0, Update_Slider1, Update_Btn_Time or Close_Page
 * silently breaks them. Three EventMgr listeners are added and removed in matching pairs, and data
 * events redraw single labels or rebuild the middle panel. Dispose cancels every pending invoke
 * before clearing the cached UI references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceCity : UIBase
{

    /// <summary>
    /// 城堡状态
    /// </summary>
    int m_Castle_State;
    /// <summary>
    /// League id taken from the open data in fillContent and passed on when the alliance main
    /// screen is opened.
    /// </summary>
    uint m_League_Id;
    readonly string UIAssetName = "Alliance_CityUI";
    public UIAllianceCity()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        // The base class runs first, then the bundle load is requested with onLoadRes as its
        // callback.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

        // Once the loaded objects are handed to the base class, a depth-change event with true is
        // broadcast.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ChangButtomDepth, true));
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_AllianceCity_Event_Update_Flag, Event_Update_Flag_State);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Update_War_Count_Event);
    }

    protected override void fillContent()
    {
        // Marks the screen as open in the shared castle data; Dispose sets it back to false.
        DataMgr.Instance.AlliaCasDataMgr.Alliance_City_Opened = true;
        // m_Data is an object, so this is an unboxing cast: the boxed value must be exactly a
        // uint, and any other type, even an int, throws InvalidCastException.
        m_League_Id = (uint)m_Data;
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_AllianceCity_Event_Update_Flag, Event_Update_Flag_State);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Update_War_Count_Event);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        // Cancelling all invokes first stops the flag, slider, button-timer and close callbacks
        // from running after the fields below are nulled.
        CancelInvoke();
        DataMgr.Instance.AlliaCasDataMgr.Alliance_City_Opened = false;
        m_icon_flag = null;
        m_flag_icon = null;
        m_lbl_Contri = null;
        m_lbl_exploit = null;
        m_lbl_Contract = null;
        m_lbl_Gold = null;
        m_lbl_Power = null;
        m_lbl_People = null;
        m_sld_People = null;
        m_lbl_Des = null;
        m_lbl_Time = null;
        m_Tips = null;
        m_Mid = null;
        m_Mid_Tips = null;
        m_Bnt_Build = null;
        m_Bnt_UI = null;
        base.Dispose();
    }

    /// <summary>
    /// 自动转镜头
    /// </summary>
    void LookAllianceScene()
    {
        // Looked up by name on each call; if no object is found the camera is left as it is.
        GameObject m_AllianceCamera_Obj = GameObject.Find("AllianceCamera");
        if (m_AllianceCamera_Obj)
        {
            AllianceSceneMgr AllianceCamera = m_AllianceCamera_Obj.GetComponent<AllianceSceneMgr>();
            AllianceCamera.m_Drag_Alliance.enabled = false;
            // Disables dragging, zooms to the minimum field of view and tilts the camera to a
            // fixed 50 degrees on X.
            AllianceCamera.m_AllianCamera.fieldOfView = AllianceCamera.minFoeldOfView;
            AllianceCamera.transform.localRotation = Quaternion.Euler(50f, 0f, 0f);
        }
    }
    #region 顶部面板信息

    #region 顶部变量

    /// <summary>
    /// 联盟旗帜
    /// </summary>
    UnityEngine.Transform m_icon_flag;
    /// <summary>
    /// Component added to the flag object in InitFields and filled later by Init_Flag and
    /// Event_Update_Flag_State.
    /// </summary>
    LeagueFlag_Item m_flag_icon;
    /// <summary>
    /// 联盟贡献
    /// </summary>
    UILabel m_lbl_Contri;
    /// <summary>
    /// 联盟功勋
    /// </summary>
    UILabel m_lbl_exploit;
    /// <summary>
    /// 联盟契约
    /// </summary>
    UILabel m_lbl_Contract;
    /// <summary>
    /// 联盟物资
    /// </summary>
    UILabel m_lbl_Gold;
    /// <summary>
    /// 联盟实力
    /// </summary>
    UILabel m_lbl_Power;
    Transform m_Tips;
    Transform m_Mid;
    UIButton m_Btn_Alliance;

    #endregion


    /// <summary>
    /// 初始化本界面变量
    /// </summary>
    private void InitFields()
    {
        // The state must be cached before Init_Mid, which switches on it.
        m_Castle_State = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State;
        Log.W("联盟状态为*************************{0}", m_Castle_State);

        m_icon_flag = getChild("Top/AllianceFlag/Icon_Flag");
        m_flag_icon = m_icon_flag.FindChild("FlagItem").gameObject.AddComponent<LeagueFlag_Item>();

        m_Btn_Alliance = getElement<UIButton>("Btn_Alliance");
        setButtonClickEvent(m_Btn_Alliance, this, "Enter_MainUI");
        // The badge objects are looked up here, before Init_Mid, because states 1 and 3 call
        // Upadte_War_Count, which uses them at once.
        m_Alliance_WC_spr = m_Btn_Alliance.transform.FindChild("State/sprNum").gameObject;
        m_Alliance_WC_Num = m_Alliance_WC_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();
        m_Alliance_WC_spr.SetActive(false);
        m_Btn_Alliance.gameObject.SetActive(false);


        m_Tips = getChild("Tips");
        m_Tips.gameObject.SetActive(false);
        m_Mid = getChild("Mid");

        Init_Top();

        Init_Mid();
        // The flag is filled 0.4 seconds later by name; if the screen closes sooner, Dispose's
        // CancelInvoke drops the call.
        Invoke("Init_Flag", 0.4f);
    }


    private void Init_Flag()
    {
        // The flag gets a render queue three above the logo sprite's draw call, e.g. 3000 gives
        // 3003, so it draws after the logo.
        int sortorder = m_icon_flag.FindChild("FlagItem/logo").GetComponent<UISprite>().drawCall.renderQueue + 3;
        m_flag_icon.InitFields(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag, sortorder);
    }

    void ClickAllianceRes(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Resource_List_Pop, go.name);
    }
    private void Init_Top()
    {
        //旗帜
        setButtonClickEvent(getChild("Top/AllianceFlag/Icon_Flag").GetComponent<UIButton>(), this, "Enter_MainUI");
        //角色实力
        setButtonClickEvent(getChild("Top/Power/Strength").GetComponent<UIButton>(), this, "Enter_StrengthPOP");

        //联盟图标
        Transform btn_Resoure = getChild("Top/Resource_Grid");
        // Every child of the grid gets the same handler, which sends the clicked child's name to
        // the resource popup, so child names act as the popup's key.
        for (int i = 0, max = btn_Resoure.childCount; i < max; i++)
        {
            UIEventListener.Get(btn_Resoure.GetChild(i).gameObject).onClick = ClickAllianceRes;
        }
        //具体物资
        m_lbl_Contri = btn_Resoure.FindChild("btn_Contribution/lbl_Count").GetComponent<UILabel>();
        m_lbl_exploit = btn_Resoure.FindChild("btn_MeritoriousService/lbl_Count").GetComponent<UILabel>();
        m_lbl_Gold = btn_Resoure.FindChild("btn_Stone/lbl_Count").GetComponent<UILabel>();
        m_lbl_Contract = btn_Resoure.FindChild("btn_Contract/lbl_Count").GetComponent<UILabel>();
        m_lbl_Power = getChild("Top/Power/Strength/lbl_Num").GetComponent<UILabel>();
        // Personal values come from UserData, league-wide values from UserLeagueInfo;
        // Update_Allince_City_Info later refreshes each label alone.
        m_lbl_Contri.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.Alliance_Conri);
        m_lbl_exploit.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.Alliance_Explotit);
        m_lbl_Contract.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);
        m_lbl_Gold.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Power.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeaguePower);
    }

    #endregion

    #region 中间界面

    /// <summary>
    /// Runs at start and again whenever gold or castle state changes, so each call re-finds the
    /// middle children and re-binds their buttons.
    /// </summary>
    private void Init_Mid()
    {
        // Default title; state 0 replaces it a few lines below.
        m_Mid.FindChild("Label_Name").GetComponent<UILabel>().text = I18N.T("union_59");//联盟战地
        switch (m_Castle_State)
        {
            // States 0 and 2 show the middle panel and turn the camera; states 1 and 3 hide it and
            // show the alliance button with its event badge. Any other value leaves visibility
            // untouched.
            case 0:
                LookAllianceScene();
                m_Mid.gameObject.SetActive(true);
                m_Btn_Alliance.gameObject.SetActive(false);
                Init_Min_Panel();
                Init_State0();
                m_Mid.FindChild("Label_Name").GetComponent<UILabel>().text = I18N.T("union_101");
                break;
            case 1:
                m_Mid.gameObject.SetActive(false);
                m_Btn_Alliance.gameObject.SetActive(true);
                Upadte_War_Count();
                break;
            case 2:
                LookAllianceScene();
                m_Mid.gameObject.SetActive(true);
                m_Btn_Alliance.gameObject.SetActive(false);
                Init_Min_Panel();
                Init_State1();
                break;
            case 3:
                m_Mid.gameObject.SetActive(false);
                m_Btn_Alliance.gameObject.SetActive(true);
                Upadte_War_Count();
                break;
        }
    }
    #region 中间面板信息变量

    #region 中间变量


    /// <summary>
    /// 中间提示框
    /// </summary>
    Transform m_Mid_Tips;
    UIButton m_Bnt_Build;
    UIButton m_Bnt_UI;
    /// <summary>
    /// 联盟人口
    /// </summary>
    UILabel m_lbl_People;
    /// <summary>
    /// 中间文字描述框 还需X时间等待,时间变化
    /// </summary>
    UILabel m_lbl_Des;
    /// <summary>
    /// 人口滑动条
    /// </summary>
    UISlider m_sld_People;
    /// <summary>
    /// 等待需要时间
    /// </summary>
    UILabel m_lbl_Time;
    /// <summary>
    /// 联盟人口上限
    /// </summary>
    long m_LevelUp_Need_People;
    /// <summary>
    /// 当前人口
    /// </summary>
    long m_cur_People;
    /// <summary>
    /// 当前人口增长率
    /// </summary>
    float m_people_recover;
    /// <summary>
    /// Estimated amount gained so far: the rate times the seconds counted in m_Add_Time.
    /// </summary>
    float m_Add_Num;
    /// <summary>
    /// Seconds ticked since the last Update_People_Info, which resets it to zero.
    /// </summary>
    int m_Add_Time;
    /// <summary>
    /// Seconds left until the recovery countdown ends; the one-second timer counts it down.
    /// </summary>
    int m_Recover_Need_Time;
    /// <summary>
    /// 最大人口恢复值
    /// </summary>
    long m_Recover_Max;
    /// <summary>
    /// Cached alliance level used to pick the row of the level table.
    /// </summary>
    int m_League_Level;

    #endregion

    /// <summary>
    /// 初始化面板信息
    /// </summary>
    void Init_Min_Panel()
    {
        m_Mid_Tips = m_Mid.FindChild("Tips_bg");
        m_lbl_People = m_Mid.FindChild("Slider/lbl_Info").GetComponent<UILabel>();
        m_lbl_Des = m_Mid.FindChild("Label_Des").GetComponent<UILabel>();
        m_sld_People = m_Mid.FindChild("Slider").GetComponent<UISlider>();
        m_lbl_Time = m_Mid.FindChild("Label_Time").GetComponent<UILabel>();
        m_Bnt_Build = m_Mid.FindChild("BtnCreat").GetComponent<UIButton>();
        m_Bnt_UI = m_Mid.FindChild("BtnSearch").GetComponent<UIButton>();
        m_Bnt_UI.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_64");//进入战场
        // Same handler as the flag and the alliance button, so all three open the alliance main
        // screen.
        setButtonClickEvent(m_Bnt_UI, this, "Enter_MainUI");


        // Must follow the lookups above, because Update_People_Info writes to these labels and the
        // slider.
        Update_People_Info();
    }
    /// <summary>
    /// 更新人口数据
    /// </summary>
    void Update_People_Info()
    {
        m_League_Level = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
        // Called before reading People_Recove_H_TO_S, which this method treats as an amount added
        // each second.
        DataMgr.Instance.LeagueData.UserLeagueInfo.Count_League_People();
        m_people_recover = DataMgr.Instance.LeagueData.UserLeagueInfo.People_Recove_H_TO_S;
        // Below level 21 the target is the next level's boom value, e.g. level 5 reads row 6; at
        // 21 or above it reads the current row. long.Parse throws if the table cell is not a plain
        // integer.
        if (m_League_Level < 21)
        {
            //这里是与下一级的人口上限比较
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(m_League_Level + 1, "boom"));
        }
        else
        {
            //设置已满级
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(m_League_Level, "boom"));
        }
        m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.leaguePeople;
        // Resetting both counters makes the per-second estimate start again from the freshly read
        // population.
        m_Add_Time = 0;
        m_Add_Num = 0;
        if (m_Castle_State != 2)
        {
            m_lbl_Des.gameObject.SetActive(false);
            m_lbl_Time.gameObject.SetActive(false);

            // State 0 reuses the population fields to show league gold against the castle cost,
            // drawn once with no timer.
            if (m_Castle_State == 0)
            {
                m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
                m_LevelUp_Need_People = DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost;
                Update_Slider();
                return;
            }

            InvokeRepeating("Update_Slider0", 0, 1);
        }
        else
        {
            m_Recover_Max = DataMgr.Instance.LeagueData.UserLeagueInfo.Max_leaguePeople;
            if (m_people_recover > 0)
            {
                // Time to refill is the gap divided by the rate, truncated: max 1000, current 799,
                // rate 2 gives 100.5, stored as 100 seconds. A rate of zero or less gives 0.
                m_Recover_Need_Time = (int)((m_Recover_Max - m_cur_People) / m_people_recover);
            }
            else
            {
                m_Recover_Need_Time = 0;
            }
            m_lbl_Des.text = I18N.T("union_60");//活力恢复中,还需要
            m_lbl_Time.gameObject.SetActive(true);
            // A zero delay makes the first tick run at once, so the label starts at one second
            // elapsed.
            InvokeRepeating("Update_Slider1", 0, 1);
        }
    }


    /// <summary>
    /// Adds the estimated gain to the cached population: current 800, rate 2.5, fourth tick gives
    /// 810; against a target of 1000 the slider reads 0.81, and it is held at 1 once the target is
    /// reached.
    /// </summary>
    void Update_Slider0()
    {
        m_Add_Time++;
        m_Add_Num = m_people_recover * m_Add_Time;
        m_lbl_People.text = string.Format("{0:N0}/{1:N0}", m_cur_People + (long)m_Add_Num, m_LevelUp_Need_People);
        if (m_cur_People + (long)m_Add_Num >= m_LevelUp_Need_People)
        {
            m_Recover_Need_Time = 0;
            m_sld_People.value = 1;

        }
        else
        {
            m_sld_People.value = ((float)(m_cur_People + (long)m_Add_Num)) / ((float)m_LevelUp_Need_People);
        }
    }

    /// <summary>
    /// Re-reads gold and cost on each call; m_Add_Num is zero here because Update_People_Info reset
    /// it just before, e.g. gold 500 and cost 2000 give 0.25.
    /// </summary>
    void Update_Slider()
    {
        m_cur_People = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold;
        m_LevelUp_Need_People = DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost;
        m_lbl_People.text = string.Format("{0:N0}/{1:N0}", m_cur_People, m_LevelUp_Need_People);
        m_sld_People.value = (float)(m_cur_People + (long)m_Add_Num) / m_LevelUp_Need_People;
    }
    /// <summary>
    /// Counts the refill time down by one second and advances the population estimate together.
    /// </summary>
    void Update_Slider1()
    {
        m_Recover_Need_Time--;
        Update_Slider0();
        if (m_Recover_Need_Time > 0)
        {
            m_lbl_Time.text = UIUsefulTool.FormatTimeStr(m_Recover_Need_Time);
        }
        else
        {
            // Once the count reaches zero this timer cancels itself and hides the text, so the
            // population label stops at its last estimate until the panel is rebuilt.
            CancelInvoke("Update_Slider1");
            m_lbl_Des.gameObject.SetActive(false);
            m_lbl_Time.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 初始化状态0
    /// </summary>
    void Init_State0()
    {
        Log.E("刷新没创建状态，联盟物资为{0}", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_Mid_Tips.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_193");
        // Button label and handler are chosen once per build: enough gold against the castle cost
        // enables building, otherwise the button requests alliance tasks.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold >= DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost)
        {
            m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_61");
            setButton_OneClickEvent(m_Bnt_Build, this, "Btn_Build_Castle");
        }
        else
        {
            m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_62");//联盟任务
            setButton_OneClickEvent(m_Bnt_Build, this, "Btn_Get_Gold");
        }
    }
    /// <summary>
    /// 初始化状态1
    /// </summary>
    void Init_State1()
    {
        Log.W("刷新流亡状态，联盟繁荣度为{0}", DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_Mid_Tips.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_58");//战场内容

        m_Bnt_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("union_63");
        setButtonClickEvent(m_Bnt_Build, this, "Btn_ReBuild_Castle");
        // An exile time of zero skips the countdown and leaves the rebuild button enabled.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Exile_Time != 0)
        {
            DateTime final = DateTimeUtil.GetServerTime(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Exile_Time.ToString());
            DateTime now = DateTimeUtil.GetCurrentServerUTCTime();
            // Remaining lock is the rebuild wait minus seconds since exile: a wait of 3600 and 600
            // seconds elapsed leave 3000.
            m_Creat_Lock_Time = DataMgr.Instance.AlliaCasDataMgr.Caslte_Can_ReBuild_Time - (int)(now - final).TotalSeconds;
            if (m_Creat_Lock_Time > 0)
            {
                m_Bnt_Build.isEnabled = false;
                m_Btn_des = getElement<UILabel>(m_Bnt_Build.transform, "Label_Des");
                m_Btn_des.text = I18N.T("union_174");//恢复时间
                m_Btn_des.gameObject.SetActive(true);
                m_Btn_Time = getElement<UILabel>(m_Bnt_Build.transform, "Label_Time");
                InvokeRepeating("Update_Btn_Time", 0, 1);
                m_Btn_Time.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Seconds left before the rebuild button is enabled again; set in Init_State1 and counted down
    /// by Update_Btn_Time.
    /// </summary>
    int m_Creat_Lock_Time;
    UILabel m_Btn_des;
    UILabel m_Btn_Time;
    /// <summary>
    /// Ticks each second after a zero first delay; at zero it stops itself, re-enables the button
    /// and hides the countdown labels.
    /// </summary>
    void Update_Btn_Time()
    {
        m_Creat_Lock_Time--;
        if (m_Creat_Lock_Time > 0)
        {
            m_Btn_Time.text = UIUsefulTool.FormatTimeStr(m_Creat_Lock_Time);
        }
        else
        {
            CancelInvoke("Update_Btn_Time");
            m_Bnt_Build.isEnabled = true;
            m_Btn_des.gameObject.SetActive(false);
            m_Btn_Time.gameObject.SetActive(false);
            m_Bnt_Build.transform.FindChild("Label_Des").gameObject.SetActive(true);
        }
    }
    #endregion

    #region 其他方法

    private void Event_Update_Flag_State(CoreEvent<bool> e)
    {
        // Redraws the flag from current league data; the event's bool value is not read.
        m_flag_icon.Update_Flag_All(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
    }

    private void Update_Allince_City_Info(CoreEvent<int> e)
    {
        // Most cases only refresh one label; the gold case rebuilds the middle panel, since gold
        // drives the state 0 slider and the build button choice.
        switch (e.Data)
        {
            case (int)ENUM_CASDE_UPDATE.Contribution:
                m_lbl_Contri.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.Alliance_Conri);
                break;
            case (int)ENUM_CASDE_UPDATE.Meritorious:
                m_lbl_exploit.text = UIUsefulTool.NumberFormat(DataMgr.Instance.UserData.Alliance_Explotit);
                break;
            case (int)ENUM_CASDE_UPDATE.Gold:
                m_lbl_Gold.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
                Log.W("更新联盟物资，当前的联盟城堡状态为{0}", m_Castle_State);
                // Init_Mid starts new repeating timers, so old ones are cancelled first; otherwise
                // two timers would each decrement the same countdown every second.
                CancelInvoke();
                Init_Mid();
                break;
            case (int)ENUM_CASDE_UPDATE.Contract:
                m_lbl_Contract.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract);
                break;
            case (int)ENUM_CASDE_UPDATE.Power:
                m_lbl_Power.text = UIUsefulTool.NumberFormat(DataMgr.Instance.LeagueData.UserLeagueInfo.LeaguePower);
                break;
            case (int)ENUM_CASDE_UPDATE.State_Empty:
                // The cached m_Castle_State is refreshed here, so Init_Mid redraws using
                // the current state.
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 0 ||
                    DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
                {
                    m_Castle_State = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State;
                    CancelInvoke();
                    Init_Mid();
                }
                break;
            case (int)ENUM_CASDE_UPDATE.Exile:
                // Only caches state 2 and shows a dialog; the middle panel is not rebuilt by this
                // case.
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
                {
                    UIMgr.Instance.PopupDialog(Goto_Castle_Pos,I18N.T("union_122"),I18N.T("research_16"), I18N.T("union_123"));
                    m_Castle_State = 2;
                }
                break;

        }

    }

    /// <summary>
    /// The dialog's result value is ignored: the popup is closed and the map moves to the stored
    /// castle kind and position.
    /// </summary>
    void Goto_Castle_Pos(int ret)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID,
            DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX,
            DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY, true);
    }
    /// <summary>
    /// 建造城堡
    /// </summary>
    private void Btn_Build_Castle()
    {
        // Broadcasts the current castle's position as a map link event, then closes this screen
        // half a second later through Close_Page.
        UserCastleInfo info = DataMgr.Instance.GetCurCastleInfo();
        Vctor2 POS = new Vctor2(info.PosX, info.PosY);
        EventMgr.Instance.DispatchEvent<Vctor2>(new CoreEvent<Vctor2>(ECoreEventType.EID_ChangeMap_Link, POS));

        Invoke("Close_Page", 0.5f);
    }
    private void Btn_ReBuild_Castle()
    {
        NetMgr.Instance.NetMsgAllianceCastle.League_Castle_Rebuild_Request();
    }

    private void Close_Page()
    {
        Close();
    }
    /// <summary>
    /// 获取物资btn的回调
    /// </summary>
    private void Btn_Get_Gold()
    {
        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.AllianceTask);
    }

    /// <summary>
    /// 进入联盟
    /// </summary>
    private void Enter_MainUI()
    {
        // The guide flag is set before the main screen opens with the league id cached in
        // fillContent.
        GuideMgr.Instance.isAllianceGuide = true;
        UIMgr.Instance.Open(EUIPage.UI_AllianceMain, m_League_Id);
    }
    private void Enter_StrengthPOP()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_strengthPOP, null);
    }
    #endregion



    #endregion

    #region 战争信息
    GameObject m_Alliance_WC_spr;
    UILabel m_Alliance_WC_Num;
    private void Update_War_Count_Event(CoreEvent<int> e)
    {
        Upadte_War_Count();
    }
    private void Upadte_War_Count()
    {
        // A total of zero or less hides the badge; any positive count shows it with the number
        // formatted by Format_Num.
        int Total_Count = DataMgr.Instance.LeagueData.UserLeagueInfo.Get_Total_Event();
        if (Total_Count > 0)
        {
            m_Alliance_WC_spr.SetActive(true);
            m_Alliance_WC_Num.text = Total_Count.Format_Num(99, "...");
        }
        else
        {
            m_Alliance_WC_spr.SetActive(false);
        }
    }
    #endregion
}
