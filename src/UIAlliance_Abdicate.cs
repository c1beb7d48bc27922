/*
 * Shows the alliance members of rank 4 in one list, opens an operations popup for a chosen member,
 * and for resource or army aid picks one of that member's cities. fillContent finds the widgets,
 * opens the member tab and sends a request; the rows themselves are built in OnSetMemberPanel from
 * DataMgr.Instance.LeagueData.Temp_LeagueMemberData. A row's operate button calls
 * BtnEventOperateMember, which stores curSelMemberInfo and binds and shows only the buttons that
 * the "union_operation" config allows. The aid and resource buttons send a castle-info request.
 * The city list then arrives through an event, fills TempUserCasetle, and either sends at once for
 * a single city or shows the city popup, whose move button reads the toggled slot.
 */
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// A UIBasic page; the event handlers registered in addEventListener are removed in
/// removeEventListener.
/// </summary>
public class UIAlliance_Abdicate : UIBasic
{
    private Transform btnClose;             //关闭按钮

    private Transform MemTabGrid;           //标签
    private GameObject MemberItem;          //成员项
    private UIScrollView m_Mem_ScrollView;  //成员滑动

    private GameObject MemOperPopup;        //成员操作
    private GameObject MemCityPopup;        //成员选城

    private UIButton MemBtn_Close;          //关闭
    private UIButton MemBtn_Res_Help;       //资源援助
    private UIButton MemBtn_Army_Help;      //部队援助
    private UIButton MemBtn_Send_Email;     //发送邮件
    private UIButton MemBtn_Look_Info;      //查看信息
    private UIButton MemBtn_Give_Gift;      //赠送礼物
    private UIButton MemBtn_Up_Rank;        //官职上升
    private UIButton MemBtn_Down_Rank;      //官职降低
    private UIButton MemBtn_Get_Out;        //踢出城市

    /// <summary>
    /// Holds the latest city list from either city event. Entry i belongs to popup slot
    /// Citys/City{i}, which is how GetSelectedCity maps a toggle back to a city.
    /// </summary>
    private List<UserCastleInfo> TempUserCasetle;   //城市信息暂存

    /// <summary>
    /// For a one-city list this is set directly. Otherwise the click handlers overwrite it with the
    /// toggled slot, so a value left over from an earlier list is not reused.
    /// </summary>
    private UserCastleInfo curSelCityInfo = null;   //当前选中的城市
    /// <summary>
    /// Set only in BtnEventOperateMember. Every operation handler below, and the trade request in
    /// BtnEventOpenTransPanel, reads it, so those only make sense after a member row was clicked.
    /// </summary>
    private league_member_data curSelMemberInfo = null; //当前选中的成员

    private void Awake()
    {
        UIAssetName = "Alliance_AbdicateUI";
    }
    
    //添加事件
    protected override void addEventListener()
    {
        // The two city-list events carry the same payload type and differ only in which popup
        // builder runs: army aid or resource transfer.
        EventMgr.Instance.AddEventListener<bool>((ushort)ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);                      //成员列表
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>((ushort)ECoreEventType.EID_AllianceMain_OnSetAidPopup2, OnSetAidPopup);        //设置捐兵城市弹窗
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>((ushort)ECoreEventType.EID_LeagueMemCityPop2, OnSetTransPopup);     //设置捐资源城市弹窗
        // A plain C# event, so the -= in removeEventListener must use the same method or the
        // handler stays attached.
        EventSysteam.OnCloseMemberPop += OnCloseMemberPop;
    }

    //界面打开后的自定义属性
    protected override void afterFillContent()
    {
        base.afterFillContent();
        // CloseWindow undoes these two calls by calling Offset without the false flag and showing
        // UI_AllianceManger again.
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu,false);
        UIMgr.Instance.Hide(EUIPage.UI_AllianceManger);
    }
    
    //填充界面
    protected override void fillContent()
    {
        // Both popups are looked up once here. The operation buttons below are children of
        // MemOperPopup's Grid, which BtnEventOperateMember repositions.
        MemOperPopup = getChild("Popup/MemberPop").gameObject;
        MemCityPopup = getChild("Popup/CityPop").gameObject;
        MemBtn_Close = getElement<UIButton>(MemOperPopup.transform, "BlackBg");
        MemBtn_Get_Out = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Out");
        MemBtn_Up_Rank = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Up");
        MemBtn_Give_Gift = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Gift");
        MemBtn_Look_Info = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Detail");
        MemBtn_Send_Email = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Mail");
        MemBtn_Army_Help = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Enforce");
        MemBtn_Res_Help = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Help");
        MemBtn_Down_Rank = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Down");
        
        btnClose = getChild("Top/BuildFin/Btn_Return");                     //关闭按钮
        MemberItem = getChild("AllMain/MemItem").gameObject;                //成员项模板
        MemTabGrid = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid");     //标签
        UIToggle infoToggle = getElement<UIToggle>(MemTabGrid,"Tab_4/Btn_Bg");          //成员标签

        // Opens the member tab as expanded: toggle on and the fold arrow turned -90 degrees.
        // UpadateMemberPanel repeats the same steps after the rows exist.
        infoToggle.value = true;
        infoToggle.transform.parent.Find("btn_fold").localRotation = Quaternion.Euler(0, 0, -90);
        UIGrid itemTable = getElement<UIGrid>(infoToggle.transform.parent, "infoPanel/itemGrid");
        // On first open the grid usually has no rows yet, so num is 0 and the resize is skipped.
        int num = itemTable.transform.childCount;
        if (num > 0)
        {
            // The tab is a 60-unit header plus 100 per row. For example, 3 rows give 60 + 300 =
            // 360, and the row background is 300.
            infoToggle.transform.parent.GetComponent<UIWidget>().height = 60 + 100 * num;//默认的成员组tab满开大小
            getElement<UIWidget>(infoToggle.transform.parent, "infoPanel/itembg").height = 100 * num;

            getChild(infoToggle.transform.parent, "infoPanel").gameObject.SetActive(true);

            itemTable.Reposition();
        }

        // This scroll view is handed to every member row's UIDragScrollView, so dragging a row
        // scrolls the list.
        m_Mem_ScrollView = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid/Tab_4/infoPanel").GetComponent<UIScrollView>();
        UIEventListener.Get(btnClose.gameObject).onClick = CloseWindow;                 //关闭按钮事件监听
        // Only sends the request. No rows are built here; they are built when EID_Set_Member_Panel
        // reaches OnSetMemberPanel.
        NetMgr.Instance.UINetAlliaceMsg.GetMySelfLeagueMember();
        // The popup's black background is its close button, bound by method name.
        setButtonClickEvent(MemBtn_Close, this, "closePopup");                          //关闭弹窗
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>((ushort)ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>((ushort)ECoreEventType.EID_AllianceMain_OnSetAidPopup2, OnSetAidPopup);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>((ushort)ECoreEventType.EID_LeagueMemCityPop2, OnSetTransPopup);
        EventSysteam.OnCloseMemberPop -= OnCloseMemberPop;
    }

// events

    #region
    /// <summary>
    /// 设置捐赠城市列表弹窗
    /// </summary>
    /// <param name="e"></param>
    private void OnSetTransPopup(CoreEvent<List<UserCastleInfo>> e)
    {
        // A null payload is ignored, leaving the previous list and popup unchanged.
        if (null != e.Data)
        {
            TempUserCasetle = e.Data as List<UserCastleInfo>;
            SetTransPopup();
        }
    }

    /// <summary>
    /// 关闭成员换届界面
    /// </summary>
    private void OnCloseMemberPop()
    {
        // Closes this page and the manager page, then returns to UI_AllianceMain.
        Close();
        UIMgr.Instance.Close(EUIPage.UI_AllianceManger);
        UIMgr.Instance.Show(EUIPage.UI_AllianceMain, null);
    }

    /// <summary>
    /// 设置捐赠城市弹窗
    /// </summary>
    private void SetTransPopup()
    {
        UserCastleInfo castleInfo = null;
        // With exactly one city there is no choice to make, so no popup is shown and the transfer
        // request is sent at once. Unlike the multi-city branch, the city's Dead state is not
        // checked on this path.
        if (TempUserCasetle.Count == 1)
        {
            curSelCityInfo = TempUserCasetle[0];        //设置当前选中城市
            BtnEventOpenTransPanel();                   //开启资源捐赠界面
        }
        else
        {
            // ResetCityPopup must run before the slots are filled, because it hides every slot and
            // undoes the greying left by an earlier list.
            MemCityPopup.SetActive(true);
            ResetCityPopup();
            // Count serves as "no live city found". For the states [Dead, Alive, Alive], i=0 is
            // skipped, i=1 sets the index to 1, and at i=2 the test 1 >= 2 fails, so slot 1 is
            // preselected. For an empty list, 0 equals Count and the button is disabled.
            int firstCityIndex = TempUserCasetle.Count;
            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                castleInfo = TempUserCasetle[i];
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", castleInfo.Level);
                getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i)).spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
                UISprite citySprite = getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i));
                citySprite.spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                if (castleInfo.State != CastleState.Dead && firstCityIndex >= i)
                {
                    firstCityIndex = i;
                }
                // A dead city's slot loses its collider and its picture turns black, so it cannot
                // be toggled.
                if (castleInfo.State == CastleState.Dead)
                {
                    citySprite.transform.parent.GetComponent<BoxCollider>().enabled = false;
                    citySprite.color = Color.black;
                }
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);
            }
            // Only when a live city exists is the move button bound and enabled. Its onClick was
            // cleared in ResetCityPopup, so only this handler is attached.
            if (firstCityIndex < TempUserCasetle.Count)
            {
                getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", firstCityIndex)).value = true; 
                setButtonClickEvent(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), this, "BtnEventOpenTransPanel");
                setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
            else
            {
                setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
        }

    }

    /// <summary>
    /// 捐资源按钮点击事件
    /// </summary>
    private void BtnEventOpenTransPanel()
    {
        // Nothing happens until a city has been chosen. In the multi-city case, curSelCityInfo is
        // taken from the toggled city slot.
        if (TempUserCasetle != null && TempUserCasetle.Count > 1)
            curSelCityInfo = GetSelectedCity();
        // For a multi-city list with no toggle on, GetSelectedCity returns null and the click does
        // nothing.
        if (curSelCityInfo != null)
        {
            MemCityPopup.SetActive(false);
            // The popup is hidden before the request goes out. The member's id and name come from
            // curSelMemberInfo, and the city's GUID from the selection.
            NetMgr.Instance.UINetKingdomMap.Send_Trade_Res_Pre_request(curSelMemberInfo.userId,
                curSelCityInfo.GUID, curSelMemberInfo.name, 0, ResourceType.ResourceAlliance);
        }
    }

    /// <summary>
    /// Puts every slot back to its default state, hidden with an enabled collider and a white
    /// picture, undoing what either popup builder changed for the previous list.
    /// </summary>
    private void ResetCityPopup()
    {
        // The move button gets the handler of this popup only; an earlier popup's stays otherwise.
        getElement<UIButton>(MemCityPopup.transform, "Btn_move").onClick.Clear();
        Transform citys = getChild(MemCityPopup.transform, "Citys");
        // Walks every slot, not just TempUserCasetle.Count of them, so slots beyond a shorter new
        // list stay hidden.
        for (int i = 0; i < citys.childCount; i++)
        {
            Transform city = citys.GetChild(i);
            city.gameObject.SetActive(false);
            BoxCollider cityCollider = city.GetComponent<BoxCollider>();
            if (cityCollider != null)
                cityCollider.enabled = true;
            Transform cityPic = city.Find("spr_CityPic");
            if (cityPic != null && cityPic.GetComponent<UISprite>() != null)
                cityPic.GetComponent<UISprite>().color = Color.white;
        }
    }

    /// <summary>
    /// Returns the city of the first slot, among the first Count slots, whose toggle is on, or null
    /// if none is on.
    /// </summary>
    private UserCastleInfo GetSelectedCity()
    {
        for (int i = 0; i < TempUserCasetle.Count; i++)
        {
            if (getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i)).value)
                return TempUserCasetle[i];
        }
        return null;
    }

    /// <summary>
    /// 设置捐兵城市弹窗
    /// </summary>
    /// <param name="e"></param>
    private void OnSetAidPopup(CoreEvent<List<UserCastleInfo>> e)
    {
        // A null payload is ignored. Otherwise the list replaces whatever the resource popup
        // stored.
        if (null != e.Data)
        {
            TempUserCasetle = e.Data as List<UserCastleInfo>;
            SetAidPopup();
        }
    }
    /// <summary>
    /// 捐兵按钮点击事件
    /// </summary>
    private void BtnEventOpenAidPanel()
    {
        // Same selection rule as BtnEventOpenTransPanel: a single city is used as stored, and
        // several cities are read from the toggles.
        if (TempUserCasetle != null && TempUserCasetle.Count > 1)
            curSelCityInfo = GetSelectedCity();
        if (curSelCityInfo != null)
        {
            MemCityPopup.SetActive(false);
            // Only the city GUID is sent; the member is not part of this request.
            NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(curSelCityInfo.GUID);
        }
    }

    /// <summary>
    /// 设置捐兵城市
    /// </summary>
    private void SetAidPopup()
    {
        UserCastleInfo castleInfo = null;
        // A single city goes straight to the request, without the embassy_State and Dead checks
        // that the multi-city branch applies.
        if (TempUserCasetle.Count == 1 )
        {
            curSelCityInfo = TempUserCasetle[0];
            BtnEventOpenAidPanel();
        }
        else
        {
            MemCityPopup.SetActive(true);
            ResetCityPopup();
            // Once set, later valid cities stay selectable but are not toggled on.
            bool hasSelect = false;     //已经选择了一个城市，防止多个城市未被援助
            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                castleInfo = TempUserCasetle[i];
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", castleInfo.Level);
                UISprite citySprite = getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i));
                citySprite.spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);
                // Before the first valid city is found, invalid cities are greyed out and their
                // colliders are disabled. When it is found, the move-button handler is bound.
                // After it is found, the same greying applies.
                if (!hasSelect)
                {
                    // A city is valid only when embassy_State is 1 and it is not Dead. For the
                    // list [state 0, state 1 alive, state 1 alive], slot 0 is greyed, slot 1 is
                    // preselected and binds the button, and slot 2 stays selectable. If no city is
                    // valid, the move button keeps the disabled state set in OpenAidPopup and has
                    // no handler.
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        hasSelect = true;
                        getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i)).value = true; 
                        setButtonClickEvent(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), this, "BtnEventOpenAidPanel");
                        setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                    }
                    else        //如果城市被援助了，则不能再被援助呢
                    {
                        // The sprite's parent is the slot itself, the same object whose collider
                        // ResetCityPopup re-enables next time.
                        citySprite.parent.transform.GetComponent<BoxCollider>().enabled = false;
                        citySprite.color = Color.black;
                    }
                }
                else
                {
                    // The handler was already bound when the preselected city was found.
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                    }
                    else
                    {
                        citySprite.parent.transform.GetComponent<BoxCollider>().enabled = false;
                        citySprite.color = Color.black;
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    private void CloseWindow(GameObject go)
    {
        // Undoes afterFillContent: the main menu offset is restored and the manager page is shown
        // again before this page closes.
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        UIMgr.Instance.Show(EUIPage.UI_AllianceManger, null);
        Close();
    }
    /// <summary>
    /// 成员面板显示与隐藏
    /// </summary>
    /// <param name="e"></param>
    private void OnSetMemberPanel(CoreEvent<bool> e)
    {
        // The bool payload is ignored; the list is always cleared and rebuilt in full.
        ClearMemberPanel();
        UpadateMemberPanel();
    }

    /// <summary>
    /// 清除成员面板
    /// </summary>
    private void ClearMemberPanel()
    {
        // Before fillContent runs, MemTabGrid is not set, so there is nothing to clear.
        if (!MemTabGrid)
            return;

        Transform MemItemGrid = getChild(MemTabGrid, "Tab_4/infoPanel/itemGrid");
        // Hides infoPanel, which is the parent of itemGrid. UpadateMemberPanel shows it again only
        // if at least one row is added.
        MemItemGrid.transform.parent.gameObject.SetActive(false);
        MemItemGrid.RemoveAllChildImmediate();
    }

    /// <summary>
    /// 成员面板数据刷新
    /// </summary>
    private void UpadateMemberPanel()
    {
        // Indexed by leagueRank - 1, so ranks 1 to 5 fit. Only rank 4 rows pass the filter below,
        // so only memberNums[3] is ever incremented.
        int[] memberNums = new int[5];  //各职位成员数量
        List<league_member_data> MemberInfo = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        league_member_data memInfo = null;
        for (int i = 0; i < MemberInfo.Count; i++)
        {
            memInfo = MemberInfo[i];
            // Only rank 4 members get a row; every other rank is skipped.
            if (memInfo.leagueRank != 4)
            {
                continue;
            }

            GameObject memItem = Instantiate(MemberItem) as GameObject;
            if (null != memItem)
            {
                // Each row is named after the member's userId.
                memItem.name = memInfo.userId.ToString();
                getElement<UISprite>(memItem.transform, "spr_Head").spriteName = "Spr_Zhanbao_Wanjia02";          //玩家头像
                getElement<UILabel>(memItem.transform, "lbl_Name").text = memInfo.name;
                getElement<UILabel>(memItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memInfo.fighting);
                UIButton opBtn = getElement<UIButton>(memItem.transform, "Btn_Oper");
                string tipStr = I18N.T("alliance_administration_3_1");
                // The config row is the viewer's own LeagueRank, and the column is "lv" plus the
                // member's rank (here always "lv4"). A value of "0" disables the button. The same
                // cell, split on '|', is what BtnEventOperateMember enables.
                string canOper = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, string.Format("lv{0}", memInfo.leagueRank), "union_operation");
                // The viewer's own row is disabled as well, whatever the config says.
                if (memInfo.userId == DataMgr.Instance.UserData.UserID || canOper == "0")
                {
                    setButtonDisable(opBtn, tipStr);
                }
                else
                {
                    // Binds by method name with this member's data as parameter 0, so each row's
                    // click passes its own member.
                    EventDelegate tlt = new EventDelegate(this, "BtnEventOperateMember");
                    tlt.parameters[0] = new EventDelegate.Parameter(memInfo);
                    opBtn.onClick.Add(tlt);
                    setButtonEnable(opBtn, tipStr);
                }

                memItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;              //拖拽事件
                // The target grid path is built from leagueRank, which the filter above fixes at
                // 4, so every row lands in Tab_4's grid.
                UIUsefulTool.SetGridChild(memItem, getChild(MemTabGrid, string.Format("Tab_{0}/infoPanel/itemGrid", memInfo.leagueRank)), true);    //显示成员
                memberNums[memInfo.leagueRank - 1]++;
            }
        }
        // Index 3 holds the name of rank 4, the only rank listed here.
        string[] memTypeNames = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;      //职位名字
        Transform MemTab = getChild(MemTabGrid,"Tab_4/Btn_Bg");
        getElement<UILabel>(MemTab.parent, "lbl_rank").text = memTypeNames[3];
        getElement<UILabel>(MemTab.parent, "lbl_num").text = string.Format("{0}{1}", I18N.T("union_72"), memberNums[3]);

        // The tab toggle is switched off here and switched on again just below.
        MemTab.GetComponent<UIToggle>().value = false;

        UIToggle infoToggle = getElement<UIToggle>(MemTabGrid, "Tab_4/Btn_Bg");      //成员标签
        infoToggle.value = true;
        infoToggle.transform.parent.Find("btn_fold").localRotation = Quaternion.Euler(0, 0, -90);
        UIGrid itemTable = getElement<UIGrid>(infoToggle.transform.parent, "infoPanel/itemGrid");

        // Same sizing as in fillContent, now counted with the rows just added. For example, 5 rows
        // give 560 and 500.
        int num = itemTable.transform.childCount;
        if (num > 0)
        {
            infoToggle.transform.parent.GetComponent<UIWidget>().height = 60 + 100*num;//默认的成员组tab满开大小
            getElement<UIWidget>(infoToggle.transform.parent, "infoPanel/itembg").height = 100 * num;

            getChild(infoToggle.transform.parent, "infoPanel").gameObject.SetActive(true);

            itemTable.Reposition();
        }

        // Resets the scroll position after the content height changes.
        m_Mem_ScrollView.ResetPosition();
    }

    /// <summary>
    /// All eight buttons are disabled, stripped of their handlers and hidden, so nothing from the
    /// previously opened member carries over. BtnEventOperateMember then turns on only what the
    /// config lists.
    /// </summary>
    private void ResetPopup()
    {
        setButtonDisable(MemBtn_Get_Out);
        setButtonDisable(MemBtn_Up_Rank);
        setButtonDisable(MemBtn_Give_Gift);
        setButtonDisable(MemBtn_Look_Info);
        setButtonDisable(MemBtn_Send_Email);
        setButtonDisable(MemBtn_Army_Help);
        setButtonDisable(MemBtn_Res_Help);
        setButtonDisable(MemBtn_Down_Rank);

        MemBtn_Get_Out.onClick.Clear();
        MemBtn_Up_Rank.onClick.Clear();
        MemBtn_Give_Gift.onClick.Clear();
        MemBtn_Look_Info.onClick.Clear();
        MemBtn_Send_Email.onClick.Clear();
        MemBtn_Army_Help.onClick.Clear();
        MemBtn_Res_Help.onClick.Clear();
        MemBtn_Down_Rank.onClick.Clear();

        MemBtn_Get_Out.gameObject.SetActive(false);
        MemBtn_Up_Rank.gameObject.SetActive(false);
        MemBtn_Give_Gift.gameObject.SetActive(false);
        MemBtn_Look_Info.gameObject.SetActive(false);
        MemBtn_Send_Email.gameObject.SetActive(false);
        MemBtn_Army_Help.gameObject.SetActive(false);
        MemBtn_Res_Help.gameObject.SetActive(false);
        MemBtn_Down_Rank.gameObject.SetActive(false);
    }

    /// <summary>
    /// 按钮操作
    /// </summary>
    /// <param name="memInfo"></param>
    private void BtnEventOperateMember(league_member_data memInfo)
    {
        ResetPopup();
        curSelMemberInfo = memInfo;
        // The title is "R", then the rank, then the name; rank 4 with name X gives "R4X".
        getElement<UILabel>(MemOperPopup.transform, "temp_BG/PosName").text = string.Format("R{0}{1}",memInfo.leagueRank,memInfo.name);
        int ranks = DataMgr.Instance.UserData.LeagueRank;
        // Two config cells are used. "lv{rank}" lists the operation codes that get a handler and
        // are enabled, and "lv{rank}_show" lists the codes that are made visible, in display
        // order. For example, "1|3|4" binds resource help, mail and info.
        string[] hasOperations = ConfigMgr.Instance.getValue(ranks, string.Format("lv{0}", memInfo.leagueRank),"union_operation").Split('|');
        string[] showOperations = ConfigMgr.Instance.getValue(ranks, string.Format("lv{0}_show", memInfo.leagueRank),"union_operation").Split('|');
        // Codes 8 and 9 share MemBtn_Get_Out, and codes 6 and 10 share MemBtn_Up_Rank, each with a
        // different handler name.
        for (int i = 0; i < hasOperations.Length; i++)
        {
            string num = @hasOperations[i];
            switch (num)
            {
                case "1"://资源援助
                    setButtonClickEvent(MemBtn_Res_Help, this, "Resource_Help");
                    setButtonEnable(MemBtn_Res_Help);
                    break;
                case "2"://部队援助
                    setButtonClickEvent(MemBtn_Army_Help, this, "Force_Help");
                    setButtonEnable(MemBtn_Army_Help);
                    break;
                case "3"://发送邮件
                    setButtonClickEvent(MemBtn_Send_Email, this, "Send_email");
                    setButtonEnable(MemBtn_Send_Email);
                    break;
                case "4":		//查看信息
                    setButtonClickEvent(MemBtn_Look_Info, this, "Look_info");
                    setButtonEnable(MemBtn_Look_Info);
                    break;
                case "6":
                    setButtonClickEvent(MemBtn_Up_Rank, this, "Rank_up");	//职位上升
                    setButtonEnable(MemBtn_Up_Rank);
                    break;
                case "7":
                    setButtonClickEvent(MemBtn_Down_Rank, this, "Rank_Down");	//职位下降
                    setButtonEnable(MemBtn_Down_Rank);
                    break;
                case "8":
                    setButtonClickEvent(MemBtn_Get_Out, this, "Get_Out");	//将玩家踢出联盟
                    setButtonEnable(MemBtn_Get_Out);
                    break;
                case "9":
                    setButtonClickEvent(MemBtn_Get_Out, this, "AccUse");
                    setButtonEnable(MemBtn_Get_Out);
                    break;
                case "10":
                    setButtonClickEvent(MemBtn_Up_Rank, this, "Transfer");	//转交盟主
                    setButtonEnable(MemBtn_Up_Rank);
                    break;
                default:
                    break;
            }
        }

        GameObject optObj = null;   //操作按钮对象
        string optText = string.Empty;
        string btnDesc = string.Empty;
        for (int i = 0, imax = showOperations.Length; i < imax; ++i)
        {
            string num = @showOperations[i];
            switch (num)
            {
                case "1":
                    optObj = MemBtn_Res_Help.gameObject;
                    optText = "union_139";//资源援助
                    break;
                case "2":
                    optObj = MemBtn_Army_Help.gameObject;//部队援助
                    optText = "union_140";
                    break;
                case "3":
                    optObj = MemBtn_Send_Email.gameObject;//发送邮件
                    optText = "player_info_21";
                    break;
                case "4":
                    optObj = MemBtn_Look_Info.gameObject;//查看信息
                    optText = "union_operation_1";
                    break;
                case "5":
                    optObj = MemBtn_Give_Gift.gameObject;//赠送礼物
                    optText = "union_140";
                    break;
                case "6":
                    optObj = MemBtn_Up_Rank.gameObject;//职位上升
                    optText = "union_operation_2";
                    break;
                case "7":
                    optObj = MemBtn_Down_Rank.gameObject;//职位下降
                    optText = "union_operation_3";
                    break;
                case "8":
                    optObj = MemBtn_Get_Out.gameObject;//将玩家踢出联盟
                    optText = "union_operation_4";
                    break;
                case "9":
                    optObj = MemBtn_Get_Out.gameObject;
                    optText = "alliance_19";
                    break;
                case "10":
                    optObj = MemBtn_Up_Rank.gameObject;
                    optText = "alliance_administration_10_2";
                    break;
                default:
                    break;
            }

            // The implicit Unity object check is false while optObj is still null.
            if (optObj)
            {
                getElement<UILabel>(optObj.transform, "Label").text = I18N.T(optText);
                optObj.SetActive(true);
                // The sibling index follows the position in the show list, so the grid's
                // Reposition below orders the buttons as the config lists them.
                optObj.transform.SetSiblingIndex(i);
            }
        }
        // The popup is activated before Reposition, so the grid lays out the buttons just made
        // visible.
        MemOperPopup.gameObject.SetActive(true);
        getElement<UIGrid>(MemOperPopup.transform, "Grid").Reposition();
    }

    //踢出玩家
    private void Get_Out()
    {
        // Sends a request to remove the selected member by userId.
        NetMgr.Instance.UINetAlliaceMsg.Remove_Leaguer_Request(curSelMemberInfo.userId);
    }

    private void AccUse()
    {
        // Requests the selected member's account info by userId; what comes back is handled
        // elsewhere.
        NetMgr.Instance.UINetAlliaceMsg.GetAccInfo(curSelMemberInfo.userId);
    }

    //转交盟主
    private void Transfer()
    {
        // Opens the transfer popup with the selected member's data as its argument.
        UIMgr.Instance.Open(EUIPage.UI_Alliance_TransferPOP, curSelMemberInfo);
    }
    //提升职位
    private void Rank_up()
    {
        if (curSelMemberInfo != null)
        {
            // Sends the league id, the member id, the up operation type and the member's current
            // rank. The member popup is closed right after the request is sent.
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.leagueId,
                curSelMemberInfo.userId, (int)MemberRank_OP_TYPE.UpToLAL, curSelMemberInfo.leagueRank);
            closePopup();
        }
    }
    //降低职位
    private void Rank_Down()
    {
        if (curSelMemberInfo != null)
        {
            // Same request as Rank_up with DownToLAL, and the popup closes the same way.
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.leagueId,
                curSelMemberInfo.userId, (int)MemberRank_OP_TYPE.DownToLAL, curSelMemberInfo.leagueRank);
            closePopup();
        }
    }
    //赠送礼物
    private void Give_gift()
    {

    }
    //查看信息
    private void Look_info()
    {
        if (curSelMemberInfo != null)
        {
            // Opens the player info page keyed by userId.
            UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, curSelMemberInfo.userId);
        }
    }
    //发送邮件
    private void Send_email()
    {
        // The recipient is prefilled with the member's id and name.
        Email_User_info emailUserInfo = new Email_User_info(curSelMemberInfo.userId,curSelMemberInfo.name,string.Empty,2);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, emailUserInfo);
    }
    //部队援助
    private void Force_Help()
    {
        // Only starts the request; the city choice continues in OnSetAidPopup once the city list
        // event arrives.
        OpenAidPopup(curSelMemberInfo);
    }
    //资源援助
    private void Resource_Help()
    {
        OpenTransPopup(curSelMemberInfo);
    }
    //关闭弹窗
    private void closePopup()
    {
        MemOperPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开捐兵弹窗
    /// </summary>
    /// <param name="mInfo"></param>
    private void OpenAidPopup(league_member_data mInfo)
    {
        // The title, the text and a disabled move button are set before the request is sent, so
        // the popup stays inert until the city list is filled in.
        getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = string.Format("{0}{1}", I18N.T("union_126"), mInfo.name);
    	getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_127");
        setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_7"));
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleInfo_Request(mInfo.userId, (int)event_type.TYPE_ARMY);
    }

    /// <summary>
    /// 打开捐资源城市弹窗
    /// </summary>
    /// <param name="mInfo"></param>
    private void OpenTransPopup(league_member_data mInfo)
    {
        // Same preparation as OpenAidPopup, with the resource texts and TYPE_GOLD in place of the
        // army ones.
        getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = string.Format("{0}{1}", I18N.T("union_124"), mInfo.name);
        getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_125");
        setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_8"));
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleInfo_Request(mInfo.userId, (int)event_type.TYPE_GOLD);
    }

    /// <summary>
    /// 转交联盟信息回复
    /// </summary>
    /// <param name="msg"></param>
    private void RespTransfer(byte[] msg)
    {
        // An error_code of 0 shows a notification and closes the page; any other code is passed to
        // PopupDialog.
        s2c_league_transfer_response response = Serialize.Gamelogic_Deserialize<s2c_league_transfer_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("alliance_administration_14"));
            Close();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
}
