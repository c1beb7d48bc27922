/*
 * Runs the alliance main screen for the player's own alliance or for another one, chosen by
 * comparing the league id passed to Open with the player's league id. Open loads the UI asset, and
 * fillContent then hides the UI_AllianceNew page, binds the panels and requests league info; the
 * replies arrive as events that fill the info panel. The member tab and the transport/reinforce
 * list popup are both rebuilt from Temp_LeagueMemberData into five rank tabs. Picking a member
 * stores curSelMemberInfo, castle lists then land in TempUserCasetle, curSelCityInfo is picked,
 * and a trade or aid request is sent. Dispose shows the hidden page again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 联盟主界面
/// </summary>
public class UIAllianceMain : UIBase
{
    /// <summary>
    /// Assigned only by Init_UsualPanel_info_Main, so it stays null when another alliance is being
    /// viewed; several handlers rely on that null to tell the two modes apart.
    /// </summary>
    private GameObject MainInfoPanel;
    /// <summary>
    /// The badge objects and their count labels below are also set only on the own-alliance path,
    /// so the Upadte_*_Count methods do nothing while they are null.
    /// </summary>
    private GameObject m_Alliance_WC_spr;
    private UILabel m_Alliance_WC_Num;
    private GameObject m_Alliance_Help_spr;
    private UILabel m_Alliance_Help_Num;
    private GameObject m_Alliance_Gift_spr;
    private UILabel m_Alliance_Gift_Num;
    private GameObject m_Alliance_Comment_spr;
    private GameObject m_Alliance_Donate_spr;
    private GameObject m_Alliance_Shop_spr;
    /// <summary>
    /// A single flag object that Update_League_flag moves under whichever panel's "flag" node is
    /// being filled.
    /// </summary>
    private GameObject m_Flag_item;
    /// <summary>
    /// False until the first Update_League_flag call adds the LeagueFlag_Item component; later
    /// calls reuse that component instead of adding a second one.
    /// </summary>
    private bool Flag_Have_Add_Mgr = false;

    /// <summary>
    /// Assigned only by Init_UsualPanel_info_other, so it is null on the player's own alliance
    /// page.
    /// </summary>
    private GameObject OtherInfoPanel;

    private GameObject TalkItem_Mine;
    private GameObject TalkItem_Other;

    private Transform MemTabGrid;
    private UIScrollView m_Mem_ScrollView;
    private GameObject MemberItem;

    /// <summary>
    /// Per-member operation popup; its buttons are reset and then re-enabled from the
    /// union_operation config each time a member is picked.
    /// </summary>
    private GameObject MemOperPopup;
    private UIButton MemBtn_Close;
    private UIButton MemBtn_Res_Help;
    private UIButton MemBtn_Army_Help;
    private UIButton MemBtn_Send_Email;
    private UIButton MemBtn_Look_Info;
    private UIButton MemBtn_Give_Gift;
    private UIButton MemBtn_Up_Rank;
    private UIButton MemBtn_Down_Rank;
    private UIButton MemBtn_Get_Out;

    /// <summary>
    /// Member list popup used for resource transport and reinforcement; whether it is active
    /// decides which of OnSetMemberPanel and OnSetMemeberPopup responds to member list data.
    /// </summary>
    private GameObject MemListOpePopup;
    private Transform MemListPopupGrid;
    private UIScrollView m_MemList_ScrollView;

    /// <summary>
    /// City picker shared by the transport and aid flows; it has three slots, City0 to City2.
    /// </summary>
    private GameObject MemCityPopup;

    private UILabel languageLable;
    private UISprite languageFlg;

    private readonly string UIAssetName = "AllianceMainUI";

    /// <summary>
    /// Parsed from the open data in fillContent; every own-versus-other decision on this screen
    /// compares it with LeagueData.SelfLeagueID.
    /// </summary>
    private UInt32 m_Choiced_Leagueid;

    /// <summary>
    /// Member the current operation applies to; set by BtnEventOperateMember, BtnEventLeagueTrans
    /// and BtnEventLeagueReinforce, and read by the operation handlers, Delete_Member_Update and
    /// BtnEventOpenTransPanel.
    /// </summary>
    private league_member_data curSelMemberInfo;

    /// <summary>
    /// Castle list from the last castle event; list index i matches the City{i} slot and toggle in
    /// MemCityPopup.
    /// </summary>
    private List<UserCastleInfo> TempUserCasetle;
    /// <summary>
    /// Castle the transport or aid request targets, set either directly when a member owns a single
    /// castle or through CityToggleChangeEvent.
    /// </summary>
    private UserCastleInfo curSelCityInfo;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is the callback for the loaded assets, so nothing below it runs until the
        // bundle asset is available.
        AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        
        // Fires the alliance timer event with true once the UI is loaded; Dispose fires the same
        // event with the same value.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Alliance_TimerEvent,true));
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    protected override void addEventListener()
    {
        // Each listener added here has a matching removal in removeEventListener with the same
        // event type, payload type and handler; a mismatch would leave this screen reacting after
        // it closes.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshLeagueInfo, OnRefreshMainLeaguePanel);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshMainOther, OnRefreshMainOtherPanel);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Delete_Member_Update, Delete_Member_Update);

        // Member list popup data carries the operation type (1 transport, 2 reinforce), while city
        // data for the two flows comes through separate events and handlers.
        EventMgr.Instance.AddEventListener<Int32>(ECoreEventType.EID_LeagueMemListPop, OnSetMemeberPopup);
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(ECoreEventType.EID_LeagueMemCityPop, OnSetTransPopup);

        EventMgr.Instance.AddEventListener<Int32>(ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num, Set_Main_Btn_Num_State);
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(ECoreEventType.EID_AllianceMain_OnSetAidPopup, OnSetAidPopup);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_AllianceMain_Event_Update_Flag, Event_Update_Flag);
        // 语言
        EventSysteam.AllicLangueSet += AllicLangueSetFunc;
        // 关闭成员弹窗
        EventSysteam.OnCloseMemberPop += OnCloseMemberPop;
        // 盟礼界面
        EventSysteam.OnUpdateAllianceGiftUI += OnUpdateAllianceGiftUI;

    }

    protected override void fillContent()
    {
        // The UI_AllianceNew page is hidden while this screen is open and shown again by Dispose.
        Show_Hide_Page(false);

        // The open data must be the league id in a form whose ToString parses as UInt32; null or
        // non-numeric data throws here before any panel is bound.
        m_Choiced_Leagueid = UInt32.Parse(m_Data.ToString());
        // InitPage and Init_Member_Panel run first because the return button and the member
        // handlers need the popup references they set.
        InitPage();
        Init_Member_Panel();
        // Only one of the two info panels is ever bound, so later code can test MainInfoPanel or
        // OtherInfoPanel for null to know which mode is active.
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            Init_UsualPanel_info_Main();
        }
        else
        {
            Init_UsualPanel_info_other();
        }
        ShowKey();
        // The league info request goes out only after the panels are bound, so the refresh events
        // it leads to find their targets.
        NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(m_Choiced_Leagueid);

        // The comment tab button is drawn black and its collider is turned off, so it cannot be
        // clicked even though InitPage hooks its toggle.
        UISprite commentBtnUp = getElement<UISprite>("AllMain/Mid/Btn_Comment");
        commentBtnUp.color = Color.black;
        commentBtnUp.transform.GetComponent<BoxCollider>().enabled=false;

        //联盟统计刷新数据
        UIToggle Alliance_Mian_Btn_Count = getElement<UIToggle>("AllMain/Mid/Btn_Count");
        // The first object that the Count toggle activates holds the statistics component, which
        // is given the chosen league id here so it can load data for the same alliance.
        UIAllianceAttributeStat stat = Alliance_Mian_Btn_Count.GetComponent<UIToggledObjects>().activate[0].GetComponent<UIAllianceAttributeStat>();
        stat.m_Choiced_Leagueid = this.m_Choiced_Leagueid;
    }

    protected override void handleLanguage()
    {

    }

    /// <summary>
    /// 移除事件
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshLeagueInfo, OnRefreshMainLeaguePanel);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshMainOther, OnRefreshMainOtherPanel);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Set_Member_Panel, OnSetMemberPanel);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Delete_Member_Update, Delete_Member_Update);

        EventMgr.Instance.RemoveEventListener<Int32>(ECoreEventType.EID_LeagueMemListPop, OnSetMemeberPopup);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(ECoreEventType.EID_LeagueMemCityPop, OnSetTransPopup);

        EventMgr.Instance.RemoveEventListener<Int32>(ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num, Set_Main_Btn_Num_State);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(ECoreEventType.EID_AllianceMain_OnSetAidPopup, OnSetAidPopup);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_AllianceMain_Event_Update_Flag, Event_Update_Flag);

        EventSysteam.AllicLangueSet -= AllicLangueSetFunc;
        EventSysteam.OnCloseMemberPop -= OnCloseMemberPop;
        EventSysteam.OnUpdateAllianceGiftUI -= OnUpdateAllianceGiftUI;
    }

    protected override void afterFillContent()
    {
        UserGameData userData = DataMgr.Instance.UserData;
        // The guide runs only when the player is in an alliance and the alliance-guide flag was
        // raised; guide 14 is offered first, and guide 15 only once 14 is in the player's guide
        // list.
        if (userData.LeagueID > 0 && GuideMgr.Instance.isAllianceGuide)
        {
            if (!userData.GuideList.Contains(14u))
            {
                GuideConstants.Start("1501", 91501);
            }
            else if (!userData.GuideList.Contains(15u))
            {
                GuideConstants.Start("1601", 91601);
            }
        }

        // The flag is cleared on every call, so the guide is offered at most once per time the
        // flag is raised.
        GuideMgr.Instance.isAllianceGuide = false;
    }

    public override void Dispose()
    {
        // Shows UI_AllianceNew again before the references are dropped, undoing the hide done in
        // fillContent.
        Show_Hide_Page(true);
        
        MainInfoPanel = null;
        OtherInfoPanel = null;

        TalkItem_Mine = null;
        TalkItem_Other = null;

        MemTabGrid = null;
        MemberItem = null;
        MemOperPopup = null;
        MemBtn_Close = null;
        MemBtn_Res_Help = null;
        MemBtn_Army_Help = null;
        MemBtn_Send_Email = null;
        MemBtn_Look_Info = null;
        MemBtn_Give_Gift = null;
        MemBtn_Up_Rank = null;
        MemBtn_Down_Rank = null;
        MemBtn_Get_Out = null;

        MemListOpePopup = null;
        MemListPopupGrid = null;

        MemCityPopup = null;

        curSelMemberInfo = null;
        // The list is the object delivered with the castle event, so Clear empties that same list
        // object and not a copy.
        if (TempUserCasetle != null)
            TempUserCasetle.Clear();
        TempUserCasetle = null;
        curSelCityInfo = null;

        // 语言
        languageLable = null;
        languageFlg = null;

        m_Alliance_Help_spr = null;
        m_Alliance_Help_Num = null;

        m_Alliance_Gift_spr = null;
        m_Alliance_Gift_Num = null;

        m_Alliance_Comment_spr = null;
        m_Alliance_Donate_spr = null;
        m_Alliance_Shop_spr = null;

        // Fires the same timer event as onLoadRes, with the same value, before base.Dispose runs.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Alliance_TimerEvent, true));

        base.Dispose();

    }
    #region 基本信息

    private void InitPage()
    {
        // The chat item templates and the shared flag object are looked up once here and reused
        // later.
        TalkItem_Mine = getChild("AllMain/TalkItem_Mine").gameObject;
        TalkItem_Other = getChild("AllMain/TalkItem_Other").gameObject;
        m_Flag_item = getChild("AllMain/Mid/Panels/UsualPanel/FlagItem").gameObject;

        // The return button goes through OnReturn, which can close a popup instead of the whole
        // screen.
        setButtonClickEvent(getChild("Top/BuildFin/Btn_Return").gameObject, OnReturn);

        UIToggle Alliance_Comment_Toggle = getElement<UIToggle>("AllMain/Mid/Btn_Comment");
        // Toggle handlers are bound by method name with the toggle's GameObject as argument, so
        // renaming CommentTogChangeEvent or MemberTogChangeEvent breaks these bindings silently.
        setToggleValueChangeEvent(Alliance_Comment_Toggle, this, "CommentTogChangeEvent", Alliance_Comment_Toggle.gameObject);
        UIToggle Alliance_Member_Toggle = getElement<UIToggle>("AllMain/Mid/Btn_member");
        setToggleValueChangeEvent(Alliance_Member_Toggle, this, "MemberTogChangeEvent", Alliance_Member_Toggle.gameObject);
    }

    private void OnReturn(GameObject go)
    {
        // The cached member list is cleared on every press, whether the press closes the popup or
        // the screen.
        DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();
        // While the member list popup is open, the return button only closes that popup and the
        // screen stays open.
        if (MemListOpePopup.activeSelf)
        {
            CloseMemberPopup();
            return;
        }

        Close();
    }

    private void Init_UsualPanel_info_Main()
    {
        MainInfoPanel = getChild("AllMain/Mid/Panels/UsualPanel/Main").gameObject;

        // conTr is the grid holding the feature buttons; the badge lookups below use full paths
        // from MainInfoPanel to the same grid.
        Transform conTr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid");
        m_Alliance_WC_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_War/sprNum").gameObject;
        m_Alliance_WC_Num = m_Alliance_WC_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();
        m_Alliance_Help_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Help/sprNum").gameObject;
        m_Alliance_Help_Num = m_Alliance_Help_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();

        m_Alliance_Gift_spr = MainInfoPanel.transform.FindChild("Btn_pres/spr_Num").gameObject;
        m_Alliance_Gift_Num = m_Alliance_Gift_spr.transform.FindChild("Label").GetComponent<UILabel>();


        // The comment badge sits on the tab button outside MainInfoPanel, so it is looked up from
        // the screen root.
        m_Alliance_Comment_spr = getChild("AllMain/Mid/Btn_Comment/sprNum").gameObject;
        m_Alliance_Donate_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Donate/sprNum").gameObject;
        m_Alliance_Shop_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Shop/sprNum").gameObject;

        // Labels start with empty or zero values until the league info reply calls
        // SetUsualPanelInfo_Main.
        getElement<UILabel>(MainInfoPanel.transform, "UserName/lbl_UName").text = string.Format(I18N.T("alliance_11"), string.Empty);
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllLv").text = string.Format(I18N.T("alliance_12"), 0);
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), 0, 0);
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), 0);
        getElement<UILabel>(MainInfoPanel.transform, "AllStrNum/lbl_lv").text = string.Format(I18N.T("alliance_2_3"), 0);

        MainInfoPanel.SetActive(true);

        // Badges are evaluated from the data already held locally, before any server reply.
        Upadte_All_Event_Count();
        // 邮件
        setButtonClickEvent(getElement<UIButton>(MainInfoPanel.transform, "Btn_mail"), this, "BtnEvent_AllianceEmail");
        setButtonClickEvent(getElement<UIButton>(MainInfoPanel.transform, "Btn_pres"), this, "BtnEvent_AllianceGift");
        getElement<UILabel>(MainInfoPanel.transform, "Btn_mail/Label").text = I18N.T("mail");
        getElement<UILabel>(MainInfoPanel.transform, "Btn_pres/Label").text = I18N.T("union_141");
        // 升级强制
        setButtonClickEvent(getElement<UIButton>(MainInfoPanel.transform, "Btn_Upgrade"), this, "BtnEvent_StrengthPOP");

        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Help"), this, "ConBtnEventHelpPanel");
        getElement<UILabel>(conTr, "Con_Help/lbl_Name").text = I18N.T("union_help_7");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_War"), this, "ConBtnEventWarPanel");
        getElement<UILabel>(conTr, "Con_War/lbl_Name").text = I18N.T("mass_13");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Donate"), this, "ConBtnEventDonatePanel");
        getElement<UILabel>(conTr, "Con_Donate/lbl_Name").text = I18N.T("city_interior_18");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Trans"), this, "ConBtnEventTransPanel");
        getElement<UILabel>(conTr, "Con_Trans/lbl_Name").text = I18N.T("union_139");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Troop"), this, "ConBtnEventReinForcePanel");
        getElement<UILabel>(conTr, "Con_Troop/lbl_Name").text = I18N.T("union_140");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Mission"), this, "ConBtnEventMissionPanel");
        getElement<UILabel>(conTr, "Con_Mission/lbl_Name").text = I18N.T("task_4");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Shop"), this, "ConBtnEventLeagueShop");
        getElement<UILabel>(conTr, "Con_Shop/lbl_Name").text = I18N.T("union_building_5");
        setButtonClickEvent(getElement<UIButton>(conTr, "Con_Manage"), this, "ConBtnEventManagerPanel");
        getElement<UILabel>(conTr, "Con_Manage/lbl_Name").text = I18N.T("alliance_administration");
        // With LeagueCastle_State 0 the shop and donate buttons are disabled and their icons drawn
        // black; ConBtnEventLeagueShop also checks the state and shows a dialog unless it is 1.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 0)
        {
            ColseConBtn(getElement<UIButton>(MainInfoPanel.transform, "ScrollView/ContralGrid/Con_Shop"));
            ColseConBtn(getElement<UIButton>(MainInfoPanel.transform, "ScrollView/ContralGrid/Con_Donate"));
        }
    }

    private void ShowKey()
    {
        // Each tab button has a normal label and a child label for its enabled look, and both get
        // the same text so switching looks does not change the wording.
        UILabel lbl = getElement<UILabel>("Top/BuildFin/lbl_Title");
        lbl.text = I18N.T("union_144");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Usual/Label");
        lbl.text = I18N.T("alliance_7");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Usual/Btn_Usual_enable/Label");
        lbl.text = I18N.T("alliance_7");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Comment/Label");
        lbl.text = I18N.T("alliance_8");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Comment/Btn_Cmment_enable/Label");
        lbl.text = I18N.T("alliance_8");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_member/Label");
        lbl.text = I18N.T("alliance_9");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_member/Btn_member_enable/Label");
        lbl.text = I18N.T("alliance_9");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Count/Label");
        lbl.text = I18N.T("alliance_10");
        lbl = getElement<UILabel>("AllMain/Mid/Btn_Count/Btn_Count_enable/Label");
        lbl.text = I18N.T("alliance_10");
    }

    private void Upadte_All_Event_Count()
    {
        // Runs all six badge updates; Set_Main_Btn_Num_State runs them one at a time.
        Upadte_Comment_Count();
        Upadte_Gift_Count();
        Upadte_Help_Count();
        Upadte_War_Count();
        Upadte_Donate_Count();
        Upadte_Shop_Count();
    }

    /// <summary>
    /// Maps the event payload to a single badge: 1 comment, 2 gift, 3 help, 4 war, 5 donate, 6
    /// shop; any other value is ignored.
    /// </summary>
    private void Set_Main_Btn_Num_State(CoreEvent<Int32> e)
    {
        switch (e.Data)
        {
            case 1:
                Upadte_Comment_Count();
                break;
            case 2:
                Upadte_Gift_Count();
                break;
            case 3:
                Upadte_Help_Count();
                break;
            case 4:
                Upadte_War_Count();
                break;
            case 5:
                Upadte_Donate_Count();
                break;
            case 6:
                Upadte_Shop_Count();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 联盟评论
    /// </summary>
    private void Upadte_Comment_Count()
    {
        // Only shows or hides the badge; no number is written for comments.
        if (m_Alliance_Comment_spr != null)
        {
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.Get_New_Comment_count() > 0)
            {
                m_Alliance_Comment_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Comment_spr.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 联盟礼物
    /// </summary>
    private void Upadte_Gift_Count()
    {
        if (m_Alliance_Gift_spr != null)
        {
            // Unlike the comment badge, the gift badge also shows the count, formatted through
            // Format_Num with 99 and "...".
            if (DataMgr.Instance.UserData.Alliance_LEAGUE_GIFT > 0)
            {
                m_Alliance_Gift_spr.SetActive(true);
                m_Alliance_Gift_Num.text = DataMgr.Instance.UserData.Alliance_LEAGUE_GIFT.Format_Num(99, "...");
            }
            else
            {
                m_Alliance_Gift_spr.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 联盟帮助
    /// </summary>
    private void Upadte_Help_Count()
    {
        if (m_Alliance_Help_spr != null)
        {
            if (DataMgr.Instance.UserData.Alliance_HELP_NUM > 0)
            {
                m_Alliance_Help_spr.SetActive(true);
                m_Alliance_Help_Num.text = DataMgr.Instance.UserData.Alliance_HELP_NUM.Format_Num(99, "...");
            }
            else
            {
                m_Alliance_Help_spr.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 联盟战争
    /// </summary>
    private void Upadte_War_Count()
    {
        // War count comes from the alliance data, while help and gift counts come from the user
        // data.
        if (m_Alliance_WC_spr != null)
        {
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueWar_Count > 0)
            {
                m_Alliance_WC_spr.SetActive(true);
                m_Alliance_WC_Num.text = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueWar_Count.Format_Num(99, "...");
            }
            else
            {
                m_Alliance_WC_spr.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 联盟捐献
    /// </summary>
    private void Upadte_Donate_Count()
    {
        if (m_Alliance_Donate_spr != null)
        {
            // Depends on Get_New_REFESH_PRICE_count; ConBtnEventDonatePanel writes a timestamp
            // under "AREFESHPRICET" and then calls this method again.
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.Get_New_REFESH_PRICE_count() > 0)
            {
                m_Alliance_Donate_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Donate_spr.SetActive(false);
            }

        }

    }
    /// <summary>
    /// 联盟商店
    /// </summary>
    private void Upadte_Shop_Count()
    {
        if (m_Alliance_Shop_spr != null)
        {
            // Depends on Get_New_GROUP_BUY_count; ConBtnEventLeagueShop writes a timestamp under
            // "AGROUPBUYT" when the shop is opened.
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.Get_New_GROUP_BUY_count() > 0)
            {
                m_Alliance_Shop_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Shop_spr.SetActive(false);
            }

        }

    }

    /// <summary>
    /// 创建旗帜
    /// </summary>
    /// <param name="_parent"></param>
    /// <param name="_info"></param>
    private void Update_League_flag(Transform _parent, LeagueFlagInfo _info)
    {
        // The first call attaches and initializes the flag component with
        // GameConst.PANEL3020_RENDERQUEUE; later calls only refresh the existing component and
        // reparent it.
        if (!Flag_Have_Add_Mgr)
        {
            Flag_Have_Add_Mgr = true;
            m_Flag_item.SetActive(true);
            m_Flag_item.AddComponent<LeagueFlag_Item>().InitFields(_info,GameConst.PANEL3020_RENDERQUEUE);
            // Reparents the single flag object under the given parent, so it shows under whichever
            // panel was filled last.
            UIUsefulTool.SetGridChild(m_Flag_item, _parent, true);
            // The render queue fix runs 0.3 s later because the reference sprite may not have a
            // draw call yet.
            Invoke("Set_Flag_FAX_RendQ", 0.3f);
        }
        else
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Update_Flag_All(_info);
            UIUsefulTool.SetGridChild(m_Flag_item, _parent, true);
        }

    }
    /// <summary>
    /// 设置旗帜渲染顺序
    /// </summary>
    private void Set_Flag_FAX_RendQ()
    {
        UISprite tempP = null;
        // The reference sprite is "Language" on the own-alliance panel or "AllyName" on the
        // other-alliance panel, whichever panel exists and is active.
        if (MainInfoPanel != null && MainInfoPanel.activeSelf)
        {
            tempP = getElement<UISprite>(MainInfoPanel.transform, "Language");
        }
        else if (OtherInfoPanel != null && OtherInfoPanel.activeSelf)
        {
            tempP = getElement<UISprite>(OtherInfoPanel.transform, "AllyName");
        }

        // With a draw call, the flag is drawn one queue above the reference, for example 3000
        // gives 3001; without one, the method reschedules itself in 0.3 s and keeps retrying until
        // a draw call exists.
        if (tempP != null && tempP.drawCall != null)
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Set_Fax_RendQ(tempP.drawCall.renderQueue + 1);
        }
        else
        {
            Invoke("Set_Flag_FAX_RendQ", 0.3f);
        }
    }
    /// <summary>
    /// 刷新旗帜
    /// </summary>
    /// <param name="e"></param>
    private void Event_Update_Flag(CoreEvent<bool> e)
    {
        // MainInfoPanel exists only when viewing the player's own alliance; on another alliance's
        // page it is null and the flag is left as is.
        if (MainInfoPanel != null && MainInfoPanel.activeSelf)
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Update_Flag_All(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
        }
    }


    /// <summary>
    /// 关闭用途按键
    /// </summary>
    /// <param name="btn"></param>
    private void ColseConBtn(UIButton btn)
    {
        // Passing null keeps the button's current label; only its state changes, and its "spr_Pic"
        // icon is tinted black.
        setButtonDisable(btn, null);
        Transform tempTransform = btn.transform;
        UISprite tempSprite = getElement<UISprite>(tempTransform, "spr_Pic");
        tempSprite.color = Color.black;
    }
    /// <summary>
    /// 通知战盟联盟设置刷新
    /// </summary>
    /// <param name="id"></param>
    private void AllicLangueSetFunc(int id)
    {
        // Reads from MainInfoPanel, so this handler expects the own-alliance layout to be bound.
        this.languageLable = this.getElement<UILabel>(this.MainInfoPanel.transform, "Language/lbl_LanType");
        this.languageFlg = this.getElement<UISprite>(this.MainInfoPanel.transform, "Language/spr_Country");
        // The "language" config table is keyed by the id as a string; "key_name" is turned into
        // text through I18N and "icon_2" is the flag sprite name.
        string langueString = ConfigMgr.Instance.getTable("language")[id.ToString()]["key_name"];
        this.languageLable.text = I18N.T(langueString);
        this.languageFlg.spriteName = ConfigMgr.Instance.getTable("language")[id.ToString()]["icon_2"];
    }
    /// <summary>
    /// 外界事件关闭成员弹窗
    /// </summary>
    private void OnCloseMemberPop()
    {
        // Closes only the per-member operation popup, not the member list popup.
        this.closePopup();
    }
    /// <summary>
    /// 更新盟礼按钮
    /// </summary>
    private void OnUpdateAllianceGiftUI()
    {
        //玩家不是本联盟的上级时是MainInfoPanel为空
        if (MainInfoPanel)
        {
            // Both branches show the own alliance's GiftLevel from LeagueData.UserLeagueInfo.
            this.getElement<UILabel>(this.MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel);
        }
        //玩家是本联盟上级时OtherInfoPanel为空
        if (OtherInfoPanel)
        {
            this.getElement<UILabel>(this.OtherInfoPanel.transform, "AllPresent/lbl_lv").text = string.Format(I18N.T("alliance_14"), DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel);
        }
    }

    /// <summary>
    /// 设置 本联盟主页内容
    /// </summary>
    /// <param name="league"></param>
    private void SetUsualPanelInfo_Main(UserLeague league)
    {

        // A null league or missing main panel is logged and skipped, leaving the placeholder
        // labels from Init_UsualPanel_info_Main.
        if (league == null || MainInfoPanel == null)
        {
            Log.E( "league或者MainInfoPanel是空的！！！");
            return;
        }
        Transform flag_parent = MainInfoPanel.transform.FindChild("flag");
        Update_League_flag(flag_parent, league.LeagueFlag);
        // The name is shown as "[tag]name", for example tag ABC and name Foo give "[ABC]Foo".
        getElement<UILabel>(MainInfoPanel.transform, "AllName/lbl_AName").text = string.Format("[{0}]{1}", league.LeagueTag, league.LeagueName);
        getElement<UILabel>(MainInfoPanel.transform, "UserName/lbl_UName").text = string.Format(I18N.T("alliance_11"), league.LeaderName);
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllLv").text = string.Format(I18N.T("alliance_12"), league.LeagueLevel);
        // Member count is shown against UNION_MAX_MENBER_NUM from AlliaCasDataMgr, the same limit
        // used on the other-alliance panel.
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), league.LeagueMebCount, DataMgr.Instance.AlliaCasDataMgr.UNION_MAX_MENBER_NUM);
        getElement<UILabel>(MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), league.GiftLevel);
        getElement<UILabel>(MainInfoPanel.transform, "AllStrNum/lbl_lv").text = string.Format(I18N.T("alliance_2_3"), league.LeaguePower);
        // The language id is taken from LeagueData.UserLeagueInfo, which is the same object
        // OnRefreshMainLeaguePanel passes in as league.
        int LanID = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage;
        this.languageLable = this.getElement<UILabel>(this.MainInfoPanel.transform, "Language/lbl_LanType");
        this.languageFlg = this.getElement<UISprite>(this.MainInfoPanel.transform, "Language/spr_Country");
        string langueString = ConfigMgr.Instance.getTable("language")[LanID.ToString()]["key_name"];
        this.languageLable.text = I18N.T(langueString);
        this.languageFlg.spriteName = ConfigMgr.Instance.getTable("language")[LanID.ToString()]["icon_2"];
    }

    private void Init_UsualPanel_info_other()
    {
        // Only activated here; its labels are filled when SetUsualPanelInfo_Other receives
        // TempUserLeague.
        OtherInfoPanel = getChild("AllMain/Mid/Panels/UsualPanel/Other").gameObject;
        OtherInfoPanel.SetActive(true);
    }

    private void SetUsualPanelInfo_Other(UserLeague league)
    {
        // A null league leaves the panel as it is, with no logging.
        if (league == null)
            return;

        getElement<UILabel>(OtherInfoPanel.transform, "AllyName/lbl_AName").text = string.Format("[{0}]{1}", league.LeagueTag, league.LeagueName);
        getElement<UILabel>(OtherInfoPanel.transform, "UserName/lbl_Name").text = string.Format(I18N.T("alliance_11"), league.LeaderName);
        // "N0" formats the power with group separators of the current culture and no decimals, for
        // example 1234567 becomes "1,234,567" under an en-US culture.
        getElement<UILabel>(OtherInfoPanel.transform, "FightNum/lbl_cont").text = string.Format(I18N.T("alliance_2_3"), league.LeaguePower.ToString("N0"));
        getElement<UILabel>(OtherInfoPanel.transform, "lbl_PopNum").text = string.Format(I18N.T("alliance_13"), league.LeagueMebCount, DataMgr.Instance.AlliaCasDataMgr.UNION_MAX_MENBER_NUM);
        getElement<UILabel>(OtherInfoPanel.transform, "ScrollView/Label").text = league.LeagueManifesto;
        getElement<UILabel>(OtherInfoPanel.transform, "AllPresent/lbl_lv").text = string.Format(I18N.T("alliance_14"), league.GiftLevel);
        getElement<UILabel>(OtherInfoPanel.transform, "lbl_lv").text = string.Format(I18N.T("alliance_12"), league.LeagueLevel);
        int LanID = league.LeagueLanguage;
        this.languageLable = this.getElement<UILabel>(this.OtherInfoPanel.transform, "Language/lbl_LanType");
        this.languageFlg = this.getElement<UISprite>(this.OtherInfoPanel.transform, "Language/spr_Country");
        string langueString = ConfigMgr.Instance.getTable("language")[LanID.ToString()]["key_name"];
        this.languageLable.text = I18N.T(langueString);
        this.languageFlg.spriteName = ConfigMgr.Instance.getTable("language")[LanID.ToString()]["icon_2"];

        // Shares the single flag object with the own-alliance panel through Update_League_flag.
        Transform flag_parent = OtherInfoPanel.transform.FindChild("flag");
        Update_League_flag(flag_parent, league.LeagueFlag);

        UIButton buttonBottom = getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join");

        // With no alliance, the bottom button is a join button, disabled with the "alliance_17"
        // text when an application to this alliance is already recorded.
        if (DataMgr.Instance.LeagueData.SelfLeagueID == 0) //玩家未加入任何联盟
        {
            if (DataMgr.Instance.LeagueData.isAppliedthisLeague(league.LeagueID))
            {
                setButtonDisable(buttonBottom, I18N.T("alliance_17"));
                // Clearing onClick makes the disabled button do nothing even if it is re-enabled
                // elsewhere.
                buttonBottom.onClick.Clear();
            }
            else
            {
                setButtonEnable(buttonBottom, I18N.T("alliance_16"));
                setButtonClickEvent(buttonBottom, this, "OnJoinLeague");
            }
        }
        else
        {
            // With an alliance, the bottom button becomes a war declaration button, enabled only
            // if declare_war is not 1, the viewed alliance is not the player's own, and the
            // player's LeagueRank is 4 or more; otherwise it is disabled with the same label.
            if (league.declare_war!=1&&
                (league.LeagueID != DataMgr.Instance.LeagueData.SelfLeagueID && DataMgr.Instance.UserData.LeagueRank >= 4))//玩家已经加入联盟且有权限
            {
                setButtonEnable(buttonBottom, I18N.T("union_battle_32"));
                // The league id is passed as the handler argument, so Btn_Declare_War receives the
                // alliance that was displayed when the button was bound.
                setButtonClickEvent(buttonBottom, this, "Btn_Declare_War", league.LeagueID);
            }
            else
            {

                setButtonDisable(buttonBottom, I18N.T("union_battle_32"));
                buttonBottom.onClick.Clear();
            }
        }


    }
    /// <summary>
    /// 写邮件
    /// </summary>
    private void BtnEvent_AllianceEmail()
    {
        // The screen is hidden before the mail writer opens; the last Email_User_info argument is
        // 1 here and 2 in the member Send_email.
        Hide();
        Email_User_info email_User_info = new Email_User_info(0, string.Empty, string.Empty, 1);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, email_User_info);
    }
    /// <summary>
    /// 联盟礼物
    /// </summary>
    private void BtnEvent_AllianceGift()
    {
        Hide();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Gift, null);
    }

    /// <summary>
    /// 联盟等级强制
    /// </summary>
    private void BtnEvent_StrengthPOP()
    {
        // Opens as a separate page without hiding this screen, unlike the mail and gift buttons.
        UIMgr.Instance.Open(EUIPage.UI_Alliance_strengthPOP, null);
    }
    /// <summary>
    /// 联盟帮助
    /// </summary>
    private void ConBtnEventHelpPanel()
    {
        // The help page opens with 1 as its data.
        UIMgr.Instance.Open(EUIPage.UI_AllianceHelp,1);
    }

    /// <summary>
    /// 战争记录
    /// </summary>
    private void ConBtnEventWarPanel()
    {
        // Only sends a request; no page is opened here.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(0);
    }

    /// <summary>
    /// 捐献
    /// </summary>
    private void ConBtnEventDonatePanel()
    {
        // Passes the donate page id with the request, then saves the current time under
        // "AREFESHPRICET" and recalculates the donate badge straight away.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
        PlayerPrefs.SetString("AREFESHPRICET", DateTimeUtil.NowtoUTP().ToString());
        Upadte_Donate_Count();
        // Dispatches EID_Set_Main_Btn_Num_State with 2, a different event type from the
        // EID_AllianceMain_Set_Main_Btn_Num event this screen listens to.
        EventMgr.Instance.DispatchEvent<Int32>(new CoreEvent<Int32>(ECoreEventType.EID_Set_Main_Btn_Num_State, 2));
    }

    /// <summary>
    /// 资源调配
    /// </summary>
    private void ConBtnEventTransPanel()
    {
        // The popup is made active before the request so OnSetMemeberPopup, which acts only while
        // it is active, fills it when the list arrives; the trailing 1 marks transport.
        MemListOpePopup.SetActive(true);
        NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 1);
    }

    /// <summary>
    /// 联盟增援
    /// </summary>
    private void ConBtnEventReinForcePanel()
    {
        // Same flow as transport, with 2 as the operation type, which SetMemberPopup maps to the
        // reinforce label and callback.
        MemListOpePopup.SetActive(true);
        NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 2);
    }

    /// <summary>
    /// 联盟任务
    /// </summary>
    private void ConBtnEventMissionPanel()
    {
        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.AllianceTask);
    }
    /// <summary>
    /// 联盟商店
    /// </summary>
    private void ConBtnEventLeagueShop()
    {
        // Any castle state other than 1 shows an info dialog instead of the shop.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_shop_info"));
        }
        else
        {
            // Opens the shop and requests its list before hiding this screen, then saves the visit
            // time under "AGROUPBUYT" for the shop badge.
            UIMgr.Instance.Open(EUIPage.UI_AllianceShop, null);
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
            Hide();
            PlayerPrefs.SetString("AGROUPBUYT", DateTimeUtil.NowtoUTP().ToString());
            EventMgr.Instance.DispatchEvent<Int32>(new CoreEvent<Int32>(ECoreEventType.EID_Set_Main_Btn_Num_State, 2));
        }
    }
    /// <summary>
    /// 联盟管理
    /// </summary>
    private void ConBtnEventManagerPanel()
    {
        UIMgr.Instance.Open(EUIPage.UI_AllianceManger, null);
    }
    /// <summary>
    /// 联盟宣战请求
    /// </summary>
    /// <param name="_leagueid"></param>
    void Btn_Declare_War(UInt32 _leagueid)
    {
        // The button is disabled before the request is sent, so it cannot be pressed again while
        // the declaration is pending.
        setButtonDisable(getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join"), I18N.T("union_battle_32"));
        NetMgr.Instance.NetMsgAllianceCastle.League_Declare_War_Request(_leagueid);
    }

    /// <summary>
    /// 请求加入玩家联盟
    /// </summary>
    private void OnJoinLeague()
    {
        // A request is sent only when the displayed alliance is not the player's own.
        if (m_Choiced_Leagueid != DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_Join_League_Request(m_Choiced_Leagueid, DataMgr.Instance.UserData.UserID);
        }
    }

    private void OnRefreshMainLeaguePanel(CoreEvent<bool> e)
    {
        // True refreshes the own-alliance panel from UserLeagueInfo; false refreshes the
        // other-alliance panel from TempUserLeague.
        if (e.Data)
        {
            SetUsualPanelInfo_Main(DataMgr.Instance.LeagueData.UserLeagueInfo);
        }
        else
        {
            SetUsualPanelInfo_Other(DataMgr.Instance.LeagueData.TempUserLeague);
        }
    }

    private void OnRefreshMainOtherPanel(CoreEvent<bool> e)
    {
        // Disables the join button with the same "alliance_17" text used when an application is
        // already recorded, whatever the event payload.
        setButtonDisable(getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join"), I18N.T("alliance_17"));
    }

    #endregion

    #region 成员

    private void Init_Member_Panel()
    {
        // The member tab has five rank tabs, Tab_1 to Tab_5, each with an infoPanel/itemGrid that
        // holds the member items.
        m_Mem_ScrollView = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView").GetComponent<UIScrollView>();
        MemTabGrid = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid");
        MemberItem = getChild("AllMain/MemItem").gameObject;
        UIToggle grid_toggle = null;
        // Every rank tab toggle calls ToggleEventFoldTab with its own GameObject and rank number 1
        // to 5, passed as the two delegate parameters.
        for (int i = 1; i < 6; i++)
        {
            grid_toggle = getElement<UIToggle>(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            EventDelegate de = new EventDelegate(this, "ToggleEventFoldTab");
            de.parameters[0] = new EventDelegate.Parameter(grid_toggle.gameObject);
            de.parameters[1] = new EventDelegate.Parameter(i);
            grid_toggle.onChange.Add(de);
        }

        MemOperPopup = getChild("Popup/MemberPop").gameObject;
        MemBtn_Close = getElement<UIButton>(MemOperPopup.transform, "BlackBg");
        MemBtn_Get_Out = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Out");
        MemBtn_Up_Rank = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Up");
        MemBtn_Give_Gift = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Gift");
        MemBtn_Look_Info = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Detail");
        MemBtn_Send_Email = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Mail");
        MemBtn_Army_Help = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Enforce");
        MemBtn_Res_Help = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Help");
        MemBtn_Down_Rank = getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Down");

        // The popup's dark backdrop acts as its close button.
        setButtonClickEvent(MemBtn_Close, this, "closePopup");
        
        m_MemList_ScrollView = getChild("Popup/MumberPanel/ScrollView").GetComponent<UIScrollView>();
        MemListOpePopup = getChild("Popup/MumberPanel").gameObject;
        MemListPopupGrid = getChild(MemListOpePopup.transform, "ScrollView/TabGrid");
        // The member list popup uses the same Tab_1 to Tab_5 layout and the same fold handler as
        // the member tab.
        for (int i = 1; i < 6; i++)
        {
            grid_toggle = getElement<UIToggle>(MemListPopupGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            EventDelegate de = new EventDelegate(this, "ToggleEventFoldTab");
            de.parameters[0] = new EventDelegate.Parameter(grid_toggle.gameObject);
            de.parameters[1] = new EventDelegate.Parameter(i);
            grid_toggle.onChange.Add(de);
        }

        MemCityPopup = getChild("Popup/CityPop").gameObject;
        setButtonClickEvent(getElement<UIButton>(MemCityPopup.transform, "BlackBg"), this, "CloseTarnsPopup");

        // City toggles must stay named City0 to City2, because CityToggleChangeEvent reads the
        // index from the name after its first four characters.
        for (int i = 0; i < 3; i++)
        {
            grid_toggle = getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i));
            setToggleValueChangeEvent(grid_toggle, this, "CityToggleChangeEvent", grid_toggle.gameObject);
        }
    }

    private void CommentTogChangeEvent(GameObject go)
    {
        UIToggle t = go.GetComponent<UIToggle>();
        if (t.value)
        {
            // Turning the comment tab on saves the current time under "ACommentT".
            PlayerPrefs.SetString("ACommentT", DateTimeUtil.NowtoUTP().ToString());
            EventMgr.Instance.DispatchEvent<Int32>(new CoreEvent<Int32>(ECoreEventType.EID_Set_Main_Btn_Num_State, 2));
        }
    }

    private void MemberTogChangeEvent(GameObject go)
    {

        UIToggle t = go.GetComponent<UIToggle>();
        if (t.value)
        {
            // Turning the member tab on requests the list with type 1; the items are built when
            // EID_Set_Member_Panel arrives.
            NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(m_Choiced_Leagueid, 1);
        }
        else
        {
            // Turning it off removes all member items and folds every rank tab.
            if (MemTabGrid)
            {
                ClearMemberPanel(MemTabGrid);
                for (int i = 1; i < 6; i++)
                {
                    getChild(MemTabGrid, string.Format("Tab_{0}/infoPanel", i)).gameObject.SetActive(false);
                }
            }
        }
    }

    private void OnSetMemberPanel(CoreEvent<bool> e)
    {
        // While the transport/reinforce list popup is open, member data belongs to that popup and
        // this tab is left alone.
        if (MemListOpePopup.activeSelf)
            return;

        if (e.Data)
        {
            ClearMemberPanel(MemTabGrid);
            // Clip offset and local position are reset together so the rebuilt list starts at the
            // top.
            m_Mem_ScrollView.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            m_Mem_ScrollView.transform.localPosition = Vector3.zero;
            UpadateMemberPanel();
        }
    }

    private void ClearMemberPanel(Transform tabPanel)
    {
        Transform tabGrid = null;
        for (int i = 1; i < 6; i++)
        {
            tabGrid = getChild(tabPanel, string.Format("Tab_{0}/infoPanel/itemGrid", i));
            // RemoveAllChildImmediate is called for every one of the five item grids, so the
            // caller does not need to know which ranks had items.
            tabGrid.RemoveAllChildImmediate();
        }
    }

    private void UpadateMemberPanel()
    {
        // On the player's own alliance with LeagueRank 0 nothing is built and the tabs are left as
        // cleared.
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID && DataMgr.Instance.UserData.LeagueRank == 0)
            return;

        int[] memCount = new int[5];
        List<league_member_data> listMem = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        league_member_data memberInfo = null;
        GameObject memberItem = null;
        UIButton operBtn = null;
        string opeBtnName;
        string posOperCan;
        for (int i = 0; i < listMem.Count; i++)
        {
            memberInfo = listMem[i];
            // Each member gets a clone of the MemItem template, named by userId so
            // Delete_Member_Update can find it later by path.
            memberItem = Instantiate(MemberItem) as GameObject;
            if (memberItem != null)
            {
                memberItem.name = memberInfo.userId.ToString();
                getElement<UISprite>(memberItem.transform, "spr_Head").spriteName = "Spr_Zhanbao_Wanjia02";
                getElement<UILabel>(memberItem.transform, "lbl_Name").text = memberInfo.name;
                getElement<UILabel>(memberItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memberInfo.fighting);
                Show_Player_Leave_Time(getElement<UILabel>(memberItem.transform, "lbl_Time"), memberInfo.LeaveTime, memberInfo.LoginTime);
                operBtn = getElement<UIButton>(memberItem.transform, "Btn_Oper");

                if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    opeBtnName = I18N.T("alliance_administration_3_1");
                    // Permission comes from the union_operation config: the row is the viewer's
                    // rank and the column is "lv" plus the member's rank; "0" or the viewer's own
                    // entry disables the button.
                    posOperCan = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, "lv" + memberInfo.leagueRank, "union_operation");
                    if (memberInfo.userId == DataMgr.Instance.UserData.UserID || posOperCan == "0")
                    {
                        setButtonDisable(operBtn, opeBtnName);
                    }
                    else
                    {
                        EventDelegate opeHandle = new EventDelegate(this, "BtnEventOperateMember");
                        // The member record itself is the click argument, so BtnEventOperateMember
                        // receives the full data for that member.
                        opeHandle.parameters[0] = new EventDelegate.Parameter(memberInfo);	// userID and LeagueID
                        operBtn.onClick.Add(opeHandle);
                        setButtonEnable(operBtn, opeBtnName);
                    }
                }
                else
                {
                    // For another alliance the operate button is hidden.
                    operBtn.gameObject.SetActive(false);
                }

                memberItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;
                // leagueRank must be 1 to 5, because it picks both the Tab_{rank} grid and the
                // memCount slot; for example ranks 5, 1, 1 give counts {2, 0, 0, 0, 1}.
                UIUsefulTool.SetGridChild(memberItem, getChild(MemTabGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", memberInfo.leagueRank)), true);
                memCount[memberInfo.leagueRank - 1]++;
            }
        }

        string[] rankTitle = null;
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            // Rank titles come from the league being viewed, and the array needs at least five
            // entries for the five tabs.
            rankTitle = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        }
        else
        {
            rankTitle = DataMgr.Instance.LeagueData.TempUserLeague.LeagueRackName;
        }
        Transform tabGrid = null;
        for (int i = 1; i < 6; i++)
        {
            tabGrid = getChild(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            getElement<UILabel>(tabGrid.parent, "lbl_rank").text = rankTitle[i - 1];
            getElement<UILabel>(tabGrid.parent, "lbl_num").text = I18N.T("union_72") + memCount[i - 1];
            // Every tab is set to off, so the list shows folded after each rebuild.
            tabGrid.GetComponent<UIToggle>().value = false;
        }
    }

    private void BtnEventOperateMember(league_member_data memInfo)
    {
        // ResetPopup first, so buttons left over from a previously picked member do not stay
        // visible or keep their handlers.
        ResetPopup();
        curSelMemberInfo = memInfo;

        const string _k1 = "1", _k2 = "2", _k3 = "3", _k4 = "4", _k5 = "5", _k6 = "6", _k7 = "7", _k8 = "8", _k9 = "9", _k10 = "10";
        Dictionary<string, Int32> dicOper = new Dictionary<string, Int32>(10) { { _k1, 0 }, { _k2, 1 }, { _k3, 2 }, { _k4, 3 }, { _k5, 4 }, { _k6, 5 }, { _k7, 6 }, { _k8, 7 }, { _k9, 8 }, { _k10, 9 } };
        Int32 result;
        // The title is "R" plus the member's rank and name, for example rank 3 and name Bob give
        // "R3Bob".
        this.getElement<UILabel>(MemOperPopup.transform, "temp_BG/PosName").text = string.Format("R{0}{1}", memInfo.leagueRank, memInfo.name);
        Int32 mypos = DataMgr.Instance.UserData.LeagueRank;
        // Two config cells drive the popup: "lv{rank}" lists the operations that get a handler and
        // are enabled, and "lv{rank}_show" lists the buttons shown, their labels and their order;
        // both are '|'-separated keys "1" to "10".
        string[] showBtns = ConfigMgr.Instance.getValue(mypos, "lv" + memInfo.leagueRank, "union_operation").Split('|');
        string[] actBtns = ConfigMgr.Instance.getValue(mypos, "lv" + memInfo.leagueRank + "_show", "union_operation").Split('|');
        for (int i = 0; i < showBtns.Length; i++)
        {
            string it = showBtns[i];
            if (it == null) continue;
            // Keys map to cases 0 to 9; for example "lv2" = "1|3|4" enables resource help, mail
            // and view info. Key "5" binds no handler in this switch.
            if (dicOper.TryGetValue(it, out result))
                switch (result)
                {
                    case 0:
                        setButtonClickEvent(MemBtn_Res_Help, this, "Resource_Help");
                        setButtonEnable(MemBtn_Res_Help);
                        break;
                    case 1:
                        setButtonClickEvent(MemBtn_Army_Help, this, "Force_Help");
                        setButtonEnable(MemBtn_Army_Help);
                        break;
                    case 2:
                        setButtonClickEvent(MemBtn_Send_Email, this, "Send_email");
                        setButtonEnable(MemBtn_Send_Email);
                        break;
                    case 3:
                        setButtonClickEvent(MemBtn_Look_Info, this, "Look_info");
                        setButtonEnable(MemBtn_Look_Info);
                        break;
                    case 4:
                        break;
                    case 5:
                        setButtonClickEvent(MemBtn_Up_Rank, this, "Rank_up");
                        setButtonEnable(MemBtn_Up_Rank);
                        break;
                    case 6:
                        setButtonClickEvent(MemBtn_Down_Rank, this, "Rank_Down");
                        setButtonEnable(MemBtn_Down_Rank);
                        break;
                    case 7:
                        setButtonClickEvent(MemBtn_Get_Out, this, "Get_Out");
                        setButtonEnable(MemBtn_Get_Out);
                        break;
                    // Keys "8" and "9" both use the Get_Out button with different handlers, and
                    // key "10" reuses the Up_Rank button for Transfer.
                    case 8:
                        setButtonClickEvent(MemBtn_Get_Out, this, "AccUse");
                        setButtonEnable(MemBtn_Get_Out);
                        break;
                    case 9:
                        setButtonClickEvent(MemBtn_Up_Rank, this, "Transfer");
                        setButtonEnable(MemBtn_Up_Rank);
                        break;
                }
        }

        const string _i1 = "1", _i2 = "2", _i3 = "3", _i4 = "4", _i5 = "5", _i6 = "6", _i7 = "7", _i8 = "8", _i9 = "9", _i10 = "10";
        Dictionary<string, Int32> dicOp = new Dictionary<string, Int32>(10) { { _i1, 0 }, { _i2, 1 }, { _i3, 2 }, { _i4, 3 }, { _i5, 4 }, { _i6, 5 }, { _i7, 6 }, { _i8, 7 }, { _i9, 8 }, { _i10, 9 } };
        UIButton _btnAvailable = null;
        string _btnAvailableLab = string.Empty, key;
        for (int i = 0, _total = actBtns.Length; i < _total; i++)
        {
            key = actBtns[i];
            if (key == null) continue;
            // The same key-to-button mapping as the first loop, this time choosing the button to
            // show and its label key.
            if (dicOp.TryGetValue(key, out result))
            {
                switch (result)
                {
                    case 0:
                        _btnAvailable = MemBtn_Res_Help;
                        _btnAvailableLab = "union_139";
                        break;
                    case 1:
                        _btnAvailable = MemBtn_Army_Help;
                        _btnAvailableLab = "union_140";
                        break;
                    case 2:
                        _btnAvailable = MemBtn_Send_Email;
                        _btnAvailableLab = "player_info_21";
                        break;
                    case 3:
                        _btnAvailable = MemBtn_Look_Info;
                        _btnAvailableLab = "union_operation_1";
                        break;
                    case 4:
                        _btnAvailable = MemBtn_Give_Gift;
                        _btnAvailableLab = "union_140";
                        break;
                    case 5:
                        _btnAvailable = MemBtn_Up_Rank;
                        _btnAvailableLab = "union_operation_2";
                        break;
                    case 6:
                        _btnAvailable = MemBtn_Down_Rank;
                        _btnAvailableLab = "union_operation_3";
                        break;
                    case 7:
                        _btnAvailable = MemBtn_Get_Out;
                        _btnAvailableLab = "union_operation_4";
                        break;
                    case 8:
                        _btnAvailable = MemBtn_Get_Out;
                        _btnAvailableLab = "alliance_19";
                        break;
                    case 9:
                        _btnAvailable = MemBtn_Up_Rank;
                        _btnAvailableLab = "alliance_administration_10_2";
                        break;
                }
            }
            // The Unity object bool check passes only for a chosen, non-destroyed button; the
            // button is labeled, shown and moved to position i among its siblings, so the config
            // order decides the layout.
            if (_btnAvailable)
            {
                getElement<UILabel>(_btnAvailable.transform, "Label").text = I18N.T(_btnAvailableLab);
                _btnAvailable.gameObject.SetActive(true);
                _btnAvailable.transform.SetSiblingIndex(i);
            }
        }
        MemOperPopup.gameObject.SetActive(true);
        // Reposition lays the grid out again after buttons were shown, hidden and reordered.
        getElement<UIGrid>(MemOperPopup.transform, "Grid").Reposition();
    }

    private void ToggleEventFoldTab(GameObject go, Int32 rank)
    {
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle.value)
        {
            // Opening a tab turns the fold arrow by -90 degrees; the panel opens only if the tab
            // has items.
            go.transform.parent.Find("btn_fold").localRotation = Quaternion.Euler(0, 0, -90);
            UIGrid infoPanelGrid = getElement<UIGrid>(go.transform.parent, "infoPanel/itemGrid");
            int itemCount = infoPanelGrid.transform.childCount;
            if (itemCount > 0)
            {
                // Height is a 60-unit header plus 100 per item, for example 3 items give 360 with
                // a 300-unit background.
                go.transform.parent.GetComponent<UIWidget>().height = 60 + 100 * itemCount;
                getElement<UIWidget>(go.transform.parent, "infoPanel/itembg").height = 100 * itemCount;
                getChild(go.transform.parent, "infoPanel").gameObject.SetActive(true);
                infoPanelGrid.Reposition();
            }
        }
        else
        {
            // Folding restores the 60-unit header height and resets the arrow, and the popup
            // list's scroll view position is reset.
            go.transform.parent.GetComponent<UIWidget>().height = 60;
            go.transform.parent.FindChild("btn_fold").localRotation = Quaternion.Euler(0, 0, 0);
            getChild(go.transform.parent, "infoPanel").gameObject.SetActive(false);
            m_MemList_ScrollView.ResetPosition();
        }
    }

    private void ResetPopup()
    {
        // Each of the eight operation buttons is disabled, stripped of click handlers and hidden,
        // so only what BtnEventOperateMember enables afterwards appears.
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

    private void Delete_Member_Update(CoreEvent<bool> e)
    {
        // The item is found under its rank tab by userId, which matches the name given in
        // UpadateMemberPanel, so curSelMemberInfo must still hold the member that was acted on.
        string itemName = string.Format("Tab_{0}/infoPanel/itemGrid/{1}", curSelMemberInfo.leagueRank, curSelMemberInfo.userId);
        DestroyImmediate(getChild(MemTabGrid, itemName).gameObject);

        // The fold widget hook runs only when something has registered it.
        if (AFoldWidget.De_UpdataItem != null)
        {
            AFoldWidget.De_UpdataItem();
        }
    }
#region setting on Member Operation
   
    private void Get_Out()
    {
        // Only sends the removal request; the item is removed when EID_Delete_Member_Update
        // arrives.
        NetMgr.Instance.UINetAlliaceMsg.Remove_Leaguer_Request(curSelMemberInfo.userId);
    }


    /// <summary>
    /// 账号异常
    /// </summary>
    private void AccUse()
    {
        NetMgr.Instance.UINetAlliaceMsg.GetAccInfo(curSelMemberInfo.userId);

    }

    private void Transfer()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_TransferPOP, curSelMemberInfo);
    }

    private void Rank_up()
    {
        if (curSelMemberInfo != null)
        {
            // Sends the promote operation with the member's current rank and closes the popup
            // right away without waiting for a reply.
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.leagueId, curSelMemberInfo.userId, (int)MemberRank_OP_TYPE.UpToLAL, curSelMemberInfo.leagueRank);
            closePopup();
        }
    }

    private void Rank_Down()
    {
        if (curSelMemberInfo != null)
        {
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.leagueId, curSelMemberInfo.userId, (int)MemberRank_OP_TYPE.DownToLAL,curSelMemberInfo.leagueRank);
            closePopup();
        }
    }

    private void Give_gift()
    {

    }

    private void Look_info()
    {
        // Does nothing when no member is selected; unlike the rank handlers, this one leaves the
        // popup open.
        if (curSelMemberInfo != null)
            UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, curSelMemberInfo.userId);
    }

    private void Send_email()
    {
        Email_User_info email_User_info = new Email_User_info(curSelMemberInfo.userId, curSelMemberInfo.name, string.Empty, 2);
        UIMgr.Instance.Open(EUIPage.UI_Email_Write, email_User_info);
    }
   /// <summary>
   /// 增援
   /// </summary>
    private void Force_Help()
    {
        // Force_Help and Resource_Help go straight to the city popup for the selected member,
        // without the member list popup.
        OpenAidPopup(curSelMemberInfo);
    }
    /// <summary>
    /// 资源调配
    /// </summary>
    private void Resource_Help()
    {
        OpenTransPopup(curSelMemberInfo);
    }

    private void closePopup()
    {
        MemOperPopup.gameObject.SetActive(false);
    }
#endregion

    #endregion

    #region 统计

    private void Init_Statistics()
    {
        // Looks up the viewed alliance in OtherLeague by id, or uses a blank league in test mode,
        // and then fills the count panel.
        Log.W( "SetLeagueNewbieStatistics.{0}", m_Choiced_Leagueid);

        UserLeague league = null;
        if (GameMgr.Instance.TestMode)
        {
            league = new UserLeague();
        }
        else
        {
            List<SimLeagueInfo> listOtherLeauge = DataMgr.Instance.LeagueData.OtherLeague;
            // A missing or empty list returns without touching the panel.
            if (listOtherLeauge == null || listOtherLeauge.Count <= 0)
                return;

            for (int i = 0; i < listOtherLeauge.Count; i++)
            {
                if (listOtherLeauge[i].LeagueID == m_Choiced_Leagueid)
                {
                    league = listOtherLeauge[i];
                    break;
                }
            }
        }

        set_value(league);
    }

    private void UpdataLeagueMainStatistics(UserLeague myleague)
    {
        UserLeague league = null;
        if (GameMgr.Instance.TestMode)
        {
            league = new UserLeague();
        }
        else
        {
            // Outside test mode a null league leaves the panel unchanged.
            league = myleague;
            if (league == null)
                return;
        }

        set_value(league);
        
    }

    private void set_value(UserLeague league)
    {
        Transform statistics_panel = getChild("AllMain/Mid/Panels/CountPanel");

        // Filled from the league object; entries with no data source here show "-".
        getElement<UILabel>(statistics_panel, "Info_Leader/lbl_Num").text = league.LeaderName;
        getElement<UILabel>(statistics_panel, "Info_AlliaLv/lbl_Num").text = league.LeagueLevel.ToString();
        getElement<UILabel>(statistics_panel, "Info_Member/lbl_Num").text = league.LeagueMebCount.ToString();
        getElement<UILabel>(statistics_panel, "Info_Langu/lbl_Num").text = league.LeaderIconID.ToString();
        getElement<UILabel>(statistics_panel, "Info_StrNum/lbl_Num").text = league.LeaguePower.ToString();
        getElement<UILabel>(statistics_panel, "Info_GiftLv/lbl_Num").text = league.LeagueLevel.ToString();

        getElement<UILabel>(statistics_panel, "Info_HolyTime/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_BattSuc/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_BattFail/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_BattPre/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "InfoWarSuc/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_WarFail/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_WarPre/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_HelpNum/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_HelpPre/lbl_Num").text = "-";
        getElement<UILabel>(statistics_panel, "Info_GiftNum/lbl_Num").text = "-";
    }
    #endregion

    #region Set Member Or Aid popup

    private void CloseMemberPopup()
    {
        // Hiding the popup, removing its items and folding its tabs leaves it empty for the next
        // transport or reinforce request.
        MemListOpePopup.SetActive(false);
        ClearMemberPanel(MemListPopupGrid);
        for (int i = 1; i < 6; i++)
        {
            getChild(MemListPopupGrid, string.Format("Tab_{0}/infoPanel", i)).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置成员弹窗
    /// </summary>
    /// <param name="e"></param>
    private void OnSetMemeberPopup(CoreEvent<Int32> e)
    {
        // Member list data is used here only while the popup is open; otherwise it belongs to the
        // member tab.
        if (MemListOpePopup.activeSelf)
        {
            SetMemberPopup(e.Data);
        }
    }

    /// <summary>
    /// 设置成员弹窗
    /// </summary>
    /// <param name="operType"></param>
    private void SetMemberPopup(Int32 operType)
    {
        // Builds the popup list like UpadateMemberPanel, but every member except the viewer gets
        // an enabled button whose label and callback depend on operType.
        int[] memCount = new int[5];
        List<league_member_data> listMem = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        league_member_data memberInfo = null;
        GameObject memberItem = null;
        UIButton operBtn = null;
        string opeBtnName = string.Empty;
        string opeCallBk = string.Empty;
        EventDelegate opeHandle = null;
        for (int i = 0; i < listMem.Count; i++)
        {
            memberInfo = listMem[i];
            memberItem = Instantiate(MemberItem) as GameObject;
            if (memberItem != null)
            {
                memberItem.name = memberInfo.userId.ToString();
                getElement<UISprite>(memberItem.transform, "spr_Head").spriteName = "Spr_Zhanbao_Wanjia02";
                getElement<UILabel>(memberItem.transform, "lbl_Name").text = memberInfo.name;
                getElement<UILabel>(memberItem.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), memberInfo.fighting);
                Show_Player_Leave_Time(getElement<UILabel>(memberItem.transform, "lbl_Time"), memberInfo.LeaveTime, memberInfo.LoginTime);
                operBtn = getElement<UIButton>(memberItem.transform, "Btn_Oper");
                // Type 1 binds BtnEventLeagueTrans with the "btn_world_8" label; type 2 binds
                // BtnEventLeagueReinforce with the "btn_world_7" label.
                switch (operType)
                {
                    case 1:
                        opeBtnName = I18N.T("btn_world_8");
                        opeCallBk = "BtnEventLeagueTrans";
                        break;
                    case 2:
                        opeBtnName = I18N.T("btn_world_7");
                        opeCallBk = "BtnEventLeagueReinforce";
                        break;
                }

                if (memberInfo.userId == DataMgr.Instance.UserData.UserID)
                {
                    setButtonDisable(operBtn, opeBtnName);
                }
                else
                {
                    opeHandle = new EventDelegate(this, opeCallBk);
                    opeHandle.parameters[0] = new EventDelegate.Parameter(memberInfo); // userID and LeagueID
                    operBtn.onClick.Add(opeHandle);
                    setButtonEnable(operBtn, opeBtnName);
                }

                memberItem.GetComponent<UIDragScrollView>().scrollView = m_MemList_ScrollView;
                // Items are grouped by leagueRank under Tab_1 to Tab_5, the same 1 to 5 range
                // UpadateMemberPanel needs.
                UIUsefulTool.SetGridChild(memberItem, getChild(MemListPopupGrid.transform, string.Format("Tab_{0}/infoPanel/itemGrid", memberInfo.leagueRank)), true);
                memCount[memberInfo.leagueRank - 1]++;
            }
        }

        string[] rankTitle = null;
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            rankTitle = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        }
        else
        {
            rankTitle = DataMgr.Instance.LeagueData.TempUserLeague.LeagueRackName;
        }
        Transform tabGrid = null;
        for (int i = 1; i < 6; i++)
        {
            tabGrid = getChild(MemListPopupGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            getElement<UILabel>(tabGrid.parent, "lbl_rank").text = rankTitle[i - 1];
            getElement<UILabel>(tabGrid.parent, "lbl_num").text = I18N.T("union_72") + memCount[i - 1];
            tabGrid.GetComponent<UIToggle>().value = false;
        }
    }

    private void BtnEventLeagueTrans(league_member_data mInfo)
    {
        // The member is stored first, because BtnEventOpenTransPanel later reads its id and name
        // when the request is sent.
        curSelMemberInfo = mInfo;
        OpenTransPopup(mInfo);
    }

    private void BtnEventLeagueReinforce(league_member_data mInfo)
    {
        curSelMemberInfo = mInfo;
        OpenAidPopup(mInfo);
    }

    private void OpenTransPopup(league_member_data mInfo)
    {
        getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = I18N.T("union_124") + mInfo.name;
        getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_125");
        // The move button stays disabled until castle data comes back; this method does not show
        // MemCityPopup, only SetTransPopup and SetAidPopup do.
        setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_8"));
        // Requests the member's castles with 2 here and 3 in OpenAidPopup.
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleInfo_Request(mInfo.userId, 2);
    }

    private void OpenAidPopup(league_member_data mInfo)
    {
        getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = I18N.T("union_126") + mInfo.name;
        getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_127");
        // Same setup as OpenTransPopup, with the aid texts and the "btn_world_7" label.
        setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_7"));
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleInfo_Request(mInfo.userId, 3);
    }

    private void OnSetTransPopup(CoreEvent<List<UserCastleInfo>> e)
    {
        // A null list is ignored, leaving any earlier TempUserCasetle in place.
        if (e.Data != null)
        {
            TempUserCasetle = e.Data;
            SetTransPopup();
        }
    }

    private void SetTransPopup()
    {
        UserCastleInfo castleInfo = null;
        // A member with one castle skips the picker, and the transport request is sent at once for
        // that castle.
        if (TempUserCasetle.Count == 1)
        {
            curSelCityInfo = TempUserCasetle[0];
            BtnEventOpenTransPanel();
        }
        else
        {
            MemCityPopup.SetActive(true);
            // idx starts at Count, meaning none usable, and ends as the first non-dead castle
            // index; for example states [Dead, Alive, Alive] give 1. At most three castles fit the
            // City0 to City2 slots.
            int idx = TempUserCasetle.Count;
            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                castleInfo = TempUserCasetle[i];
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", castleInfo.Level);
                getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i)).spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
                UISprite flag = getElement<UISprite>(MemCityPopup.transform,string.Format("Citys/City{0}/spr_CityPic",i));
                flag.spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                if (castleInfo.State != CastleState.Dead && idx >= i)
                {
                    idx = i;
                }
                
                // Dead castles get their collider turned off and a black sprite so they cannot be
                // picked; live ones are set back to clickable and white, since the slots are
                // shared with the aid flow.
                if (castleInfo.State == CastleState.Dead)
                {
                    flag.transform.parent.GetComponent<BoxCollider>().enabled = false;
                    flag.color = Color.black;
                }
                else
                {
                    flag.transform.parent.GetComponent<BoxCollider>().enabled = true;
                    flag.color = Color.white;
                }
                
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);
            }
            // Turning the first usable city on runs CityToggleChangeEvent through the toggle's
            // change handler, which sets curSelCityInfo; if all are dead, idx is still Count and
            // the move button is disabled.
            if (idx < TempUserCasetle.Count)
            {
                getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", idx)).value = true;
                getElement<UIButton>(MemCityPopup.transform, "Btn_move").onClick.Clear();
                setButtonClickEvent(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), this, "BtnEventOpenTransPanel");
                setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
            else
            {
                setButtonDisable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
        }
    }

    private void OnSetAidPopup(CoreEvent<List<UserCastleInfo>> e)
    {
        if (e.Data != null)
        {
            TempUserCasetle = e.Data;
            SetAidPopup();
        }
    }

    private void SetAidPopup()
    {
        UserCastleInfo castleInfo = null;

        // As with transport, a single castle skips the picker and goes straight to the aid check.
        if (TempUserCasetle.Count == 1)
        {
            curSelCityInfo = TempUserCasetle[0];
            BtnEventOpenAidPanel();
        }
        else
        {
            MemCityPopup.SetActive(true);
            bool firstAvailable = false;

            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                castleInfo = TempUserCasetle[i];
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", castleInfo.Level);
                UISprite flag = getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i));
                flag.spriteName = ConfigMgr.Instance.getValue(castleInfo.Level, "icon", "city_level");
                getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
             
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);
                // Each slot is first set to clickable and white, then turned off and blacked
                // unless embassy_State is 1 and the castle is not dead.
                flag.transform.parent.GetComponent<BoxCollider>().enabled = true;
                flag.color = Color.white;
                // The first usable castle is selected and binds the move button to
                // BtnEventOpenAidPanel; for example [embassy 0, embassy 1, embassy 1] selects
                // City1 and blacks City0. If none is usable the button stays disabled from
                // OpenAidPopup.
                if (!firstAvailable)
                {
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        firstAvailable = true;
                        getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i)).value = true;
                        getElement<UIButton>(MemCityPopup.transform, "Btn_move").onClick.Clear();
                        setButtonClickEvent(getElement<UIButton>(MemCityPopup.transform, "Btn_move"), this, "BtnEventOpenAidPanel");
                        setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                    }
                    else
                    {
                        flag.parent.transform.GetComponent<BoxCollider>().enabled = false;
                        flag.color = Color.black;

                    }
                }
                else
                {
                    // The click handler was bound when the first usable city was found.
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        setButtonEnable(getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                    }
                    else
                    {
                        flag.parent.transform.GetComponent<BoxCollider>().enabled = false;
                        flag.color = Color.black;
                    }
                }
            }
        }
    }

    private void CloseTarnsPopup()
    {
        Transform cityT = null;
        // All three slots are hidden because the fill methods only activate as many slots as there
        // are castles, so a shorter list would otherwise show old ones.
        for (int i = 0; i < 3; i++)
        {
            cityT = getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i));
            cityT.gameObject.SetActive(false);
        }
        MemCityPopup.SetActive(false);
    }

    private void CityToggleChangeEvent(GameObject obj)
    {
        UIToggle tog = obj.GetComponent<UIToggle>();
        if (tog.value && TempUserCasetle != null)
        {
            // The index comes from the toggle name after its first four characters, for example
            // "City2" gives 2, and is checked against the current list.
            Int32 idx = Int32.Parse(obj.name.Substring(4));
            if (idx <= TempUserCasetle.Count - 1)
            {
                curSelCityInfo = TempUserCasetle[idx];

                getElement<UILabel>(MemCityPopup.transform, "Info/lbl_Pos").text = I18N.T("move_3") + UIUsefulTool.FormatKXYPos(curSelCityInfo.KingID, curSelCityInfo.PosX, curSelCityInfo.PosY);

                // Distance is measured from the player's current castle to the chosen castle using
                // their land positions in the kingdom scene.
                UserCastleInfo mainCity = DataMgr.Instance.GetCurCastleInfo();
                Vector3 v1 = KindomSceneMgr.Instance.GetLandPositionByXY(mainCity.PosX, mainCity.PosY);
                Vector3 v2 = KindomSceneMgr.Instance.GetLandPositionByXY(curSelCityInfo.PosX, curSelCityInfo.PosY);
                getElement<UILabel>(MemCityPopup.transform, "Info/lbl_Gain").text = string.Format(I18N.T("world_info_11"), UIUsefulTool.GetKilometreBetweenPos(v1, v2));
            }
            else
            {
                Log.E("城池序号有误！ Index:{0}", idx);
            }
        }
    }

    private void BtnEventOpenTransPanel()
    {
        // Without a chosen city nothing happens and the picker stays open; with one, the picker
        // closes and the trade request uses the selected member's id and name.
        if (curSelCityInfo != null)
        {
            MemCityPopup.SetActive(false);
            NetMgr.Instance.UINetKingdomMap.Send_Trade_Res_Pre_request(curSelMemberInfo.userId, curSelCityInfo.GUID, curSelMemberInfo.name, 0u, ResourceType.ResourceAlliance);
        }
    }

    private void BtnEventOpenAidPanel()
    {
        if (curSelCityInfo != null)
        {
            // The aid check needs only the chosen castle's GUID, not the member.
            MemCityPopup.SetActive(false);
            NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(curSelCityInfo.GUID);
        }
    }
    #endregion
    #region 显示/隐藏 all-league file
    /// <summary>
    /// 显示/隐藏 all-league file
    /// </summary>
    /// <param name="_isShow"></param>
    private void Show_Hide_Page(Boolean _isShow)
    {
        // Used with false when the screen fills and with true when it is disposed.
        if (_isShow)
        {
           UIMgr.Instance.Show(EUIPage.UI_AllianceNew, null);
        }
        else
        {
           UIMgr.Instance.Hide(EUIPage.UI_AllianceNew);
        }
    }
    #endregion
    #region 显示玩家离线时间
    /// <summary>
    /// 显示玩家离线时间
    /// </summary>
    /// <param name="_label"></param>
    /// <param name="_Time"></param>
    private void Show_Player_Leave_Time(UILabel _label, Int32 _Time,Int32 LoginTime)
    {
        // Offline times are shown only for members of the player's own alliance; for any other
        // alliance the label is emptied.
        if (DataMgr.Instance.UserData.LeagueID != m_Choiced_Leagueid)
        {
            _label.text = string.Empty;
            return;
        }
        // A zero leave time, or a login time later than the leave time, counts as online.
        if (_Time == 0 || LoginTime  - _Time > 0)
        {
            _label.text = string.Format("[{0}]({1})[-]", "008F01", I18N.T("union_operation_8"));
            return;
        }
        DateTime _leaveTime = DateTimeUtil.GetServerTime(_Time.ToString());
        DateTime _CurrentTime = DateTimeUtil.GetCurrentServerUTCTime();
        // The offline duration is taken as one time span and split into days, hours and minutes;
        // 30 or more days count as a month.
        TimeSpan _Span = _CurrentTime - _leaveTime;
        // Minutes and Hours are the parts left after whole days and hours, while Days counts whole
        // days; for example 2 days 3 hours shows the day text with 2.
        Int32 _Minute = _Span.Minutes;
        Int32 _Hour = _Span.Hours;
        Int32 _Day = _Span.Days;
        Int32 _Month = _Day / 30;
        Int32 _Year = _Month / 12;
        String _result = string.Empty;
        // Any span of 30 days or more prints the day text with a fixed 30, so 45 days also shows
        // 30.
        if (_Year > 0 || _Month > 0)
        {
            _result = string.Format(I18N.T("union_operation_7"), 30);
            _label.text = string.Format("[{0}]({1})[-]", "5b5955", _result);
        }
        else if (_Day > 0)
        {
            _result = string.Format(I18N.T("union_operation_7"), _Day);
            _label.text = string.Format("[{0}]({1})[-]", "5b5955", _result);
        }
        else if (_Hour > 0)
        {
            _result = string.Format(I18N.T("union_operation_6"), _Hour);
            _label.text = string.Format("[{0}]({1})[-]", "5b5955", _result);
        }
        else if (_Minute > 1)
        {
            _result = string.Format(I18N.T("union_operation_5"), _Minute);
            _label.text = string.Format("[{0}]({1})[-]", "5b5955", _result);
        }
        else
        {
            _label.text = string.Format("[{0}]({1})[-]", "008F01", I18N.T("union_operation_8"));
        }
    }
    #endregion
}
