using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器: opens and closes the EUIPage pages, shows dialogs and notices, owns the UI roots and
/// cameras, the screen-touch block, the world overlays (tags, FX, labels) and the loading stages.
/// GameMgr adds it once the UIStartUp content is under UIRoot.
/// </summary>
public class UIMgr : MonoBehaviour
{
    public delegate void PopupReturnCallback(int ret);

    #region page registry

    /// <summary>
    /// Page class, prefab in ui.ab (the page loads it itself) and container of one EUIPage.
    /// </summary>
    class PageInfo
    {
        public Type PageType;
        public string Prefab;
        public EUIContainer Container;
    }

    static readonly Dictionary<EUIPage, PageInfo> m_Registry = new Dictionary<EUIPage, PageInfo>();

    static void Reg(EUIPage page, Type type, string prefab, EUIContainer container = EUIContainer.UI_Root)
    {
        m_Registry[page] = new PageInfo { PageType = type, Prefab = prefab, Container = container };
    }

    // Ids with no page class in src (UI_Login, UI_Loading, UI_NetLoading, UI_Nulls, UI_Email_League,
    // UI_Email_BattleResearch, UI_MainButton, UI_AllianceEnter, UI_Word_Pop,
    // UI_Population_Pop, UI_Updata_City_Race) stay out:
    // opening them only logs.
    static UIMgr()
    {
        Reg(EUIPage.UI_MainMenu, typeof(UIMainMenu), "MainMenuUI");
        Reg(EUIPage.UI_SceneTag, typeof(SceneTagItem), "SceneTagItem");
        Reg(EUIPage.UI_SpeedUp, typeof(UISpeedUp), "SpeedUpUI");
        Reg(EUIPage.UI_ResourseList, typeof(UIResourceList), "ResourceListUI");
        Reg(EUIPage.UI_BuildingList, typeof(UIBuildingList), "BuildingListUI");
        Reg(EUIPage.UI_Popup, typeof(UIPopUp), "PopupUI", EUIContainer.UI_Front);
        Reg(EUIPage.UI_AllianceMain, typeof(UIAllianceMain), "AllianceMainUI");
        Reg(EUIPage.UI_Training, typeof(UITraining), "TrainingUI");
        Reg(EUIPage.UI_marchList, typeof(UImarchList), "marchListUI");
        // UI_ItemMain is the bag and shop UIItemBackpackAndShop: its callers pass an OpenItemType, which it reads
        // (UIItemMain, which loads ItemMainUI, unboxes a bool). UIItemMain, the same page under another name with less,
        // stays without an id.
        Reg(EUIPage.UI_ItemMain, typeof(UIItemBackpackAndShop), "ItemUI");
        Reg(EUIPage.UI_HeroList, typeof(UIHeroList), "HeroListUI");
        Reg(EUIPage.UI_HeroParticularInfo, typeof(UIHeroParticularInfo), "HeroParticularInfoUI");
        Reg(EUIPage.UI_HeroImageSelect, typeof(UIHeroImageSelect), "HeroImageSelectUI");
        // UI_UIHeroPostSet is the posts page UIHeroJob: the touch panel's hero_job opens it (BtnItemShowUIHeroJob), and it
        // hears the post events JobDataMgr and HeroMgr send (419, 420, 428). UIHeroPostSet, the same page under another
        // name with less, stays without an id.
        Reg(EUIPage.UI_UIHeroPostSet, typeof(UIHeroJob), "Hero_PositionSettingUI");
        Reg(EUIPage.UI_HeroChangeCommon, typeof(UIHeroChangeCommon), "Select_heroPOP");
        Reg(EUIPage.UI_ReserveService, typeof(UIReserveService), "ReserveServiceUI");
        Reg(EUIPage.UI_AllianceColorSelect, typeof(UIAllianceColorSelect), "AllianceColorSelect");
        Reg(EUIPage.UI_MarchTouchPanel, typeof(UIMarchTouchPanel), "MarchTouchPanelUI");
        Reg(EUIPage.UI_HeroProperty, typeof(UIHeroProperty), "HeroPropertyUI");
        Reg(EUIPage.UI_TownHall, typeof(UITownHall), "TownHallUI");
        Reg(EUIPage.UI_Empty, typeof(UIEmpty), "Empty");
        Reg(EUIPage.UI_Recon_Response_Email, typeof(UIRecon_Response_Email), "Email_ReconUI");
        Reg(EUIPage.UI_Employbarbarian, typeof(UIEmploybarbarian), "EmploybarbarianUI");
        Reg(EUIPage.UI_HeroExpItem, typeof(UIHeroExpItem), "HeroExpItemUI");
        Reg(EUIPage.UI_HeroSkill, typeof(UIHeroSkill), "HeroSkill");
        Reg(EUIPage.UI_Alliance_Language, typeof(UIAlliance_Language), "Alliance_Language");
        Reg(EUIPage.UI_Alliance_ShieldUI, typeof(UIAlliance_ShieldUI), "Alliance_ShieldUI");
        Reg(EUIPage.UI_AllianceShop, typeof(UIAllianceShop), "Alliance_ShopUI");
        Reg(EUIPage.UI_Search, typeof(UISearch), "SearchUI");
        Reg(EUIPage.UI_SysteamSet, typeof(UISysteamSet), "Personal_settingsUI");
        Reg(EUIPage.UI_Push_Message, typeof(UIPushMessage), "Push_MessageUI");
        Reg(EUIPage.UI_BuildingPop, typeof(UIBuildingPop), "BuildingPopUI");
        Reg(EUIPage.UI_TouchPanel, typeof(UITouchPanel), "TouchPanelUI");
        Reg(EUIPage.UI_CityView, typeof(UICityOverview), "CityOverviewUI");
        Reg(EUIPage.UI_RaceSelect, typeof(UIRaceSelect), "RaceSelectUI");
        Reg(EUIPage.UI_KingdomPop, typeof(UIKingdomPop), "KingdomPopUI");
        Reg(EUIPage.UI_AllianceHelp, typeof(UIAllianceHelp), "AllianceHelpUI");
        Reg(EUIPage.UI_DetailList, typeof(UIDetialList), "DetailListUI");
        Reg(EUIPage.UI_UnlockLand, typeof(UIUnlockLand), "UnlockLandUI");
        Reg(EUIPage.UI_Technology, typeof(UITechnology), "Technology_ResearchUI");
        Reg(EUIPage.UI_BuffList, typeof(UIBuffList), "BuffListUI");
        Reg(EUIPage.UI_TreatArmy, typeof(UITreatArmy), "TreatArmyUI");
        Reg(EUIPage.UI_BuildCheck, typeof(UIBuildingCheck), "BuildingCheckUI");
        Reg(EUIPage.UI_AllianceEditName, typeof(UIAllianceEditName), "AllianceEditNameUI");
        Reg(EUIPage.UI_PlayerInfo, typeof(UIPlayerInfo), "PlayerInfoUI");
        Reg(EUIPage.UI_CityAddition, typeof(UICityAddition), "CityAdditionUI");
        Reg(EUIPage.UI_MoreMenu, typeof(UIMoreMenu), "MorePanelUI");
        Reg(EUIPage.UI_AllianceRequMgr, typeof(UIAllianceRequeMgr), "AllianceRequMgrUI");
        Reg(EUIPage.UI_AllianceEditDisc, typeof(UIAllianceEidtDisc), "AllianceEditDescUI");
        Reg(EUIPage.UI_Reward, typeof(UIReward), "RewardUI");
        Reg(EUIPage.UI_KingdomSearchPop, typeof(UIKingdomSearchPop), "KingdomSerchPop");
        Reg(EUIPage.UI_Kingdom, typeof(UIKingdom), "KingdomUI");
        Reg(EUIPage.UI_CardsUpGrade, typeof(UICardsUpGrade), "CardsUpGradeUI");
        Reg(EUIPage.UI_MagicCards, typeof(UIMagicCards), "MagicCardsUI");
        Reg(EUIPage.UI_MagicExp, typeof(UIMagicExp), "MagicExpUI");
        Reg(EUIPage.UI_MagicPlay, typeof(UIMagicPlay), "MagicPlayUI");
        Reg(EUIPage.UI_DetialReport, typeof(UIDetialReport), "DetialReportUI");
        Reg(EUIPage.UI_BattleReport, typeof(UIBattleReport), "Email_BattleReportUI");
        Reg(EUIPage.UI_Email_Total, typeof(UIEmail_Total), "Email_TotalUI");
        Reg(EUIPage.UI_Email_Write, typeof(UIEmail_Write), "Email_WriteUI");
        Reg(EUIPage.UI_Email_ReadEnter, typeof(UIEmail_ReadEnter), "Email_ReadEnterUI");
        Reg(EUIPage.UI_AllianceManger, typeof(UIAllianceManger), "AllianceMangerUI");
        Reg(EUIPage.UI_AllianceInvitMgr, typeof(UIAllianceInvitMgr), "AllianceInvitMgrUI");
        Reg(EUIPage.UI_AllianceNew, typeof(UIAllianceNew), "AllianceNewUI");
        Reg(EUIPage.UI_Thumbnail, typeof(UIThumbnail), "ThumbnailUI");
        Reg(EUIPage.UI_Email_private, typeof(UIEmail_private), "Email_privateUI");
        Reg(EUIPage.UI_Email_Collect, typeof(UIEmail_Collect), "Email_CollectUI");
        Reg(EUIPage.UI_Email_Lea_Notify, typeof(UIEmail_Lea_Notify), "Email_Lea_NotifyUI");
        Reg(EUIPage.UI_Mass_ChoiceTime, typeof(UISelectBattleMassTimer), "Aggregation_timePOP");
        Reg(EUIPage.UI_TransportRes, typeof(UITransportRes), "TransportResUI");
        Reg(EUIPage.UI_March_Attack_Monster, typeof(UIMarch_Attack_Monster), "March_Attack_MonsterUI");
        Reg(EUIPage.UI_Email_System, typeof(UIEmail_System), "Email_SystemUI");
        Reg(EUIPage.UI_Email_TransRes, typeof(UIEmail_TransRes), "Email_TransResUI");
        Reg(EUIPage.UI_Email_Battle_Hero, typeof(UIEmail_Battle_Hero), "Email_Battle_HeroUI");
        Reg(EUIPage.UI_MoveCastel, typeof(UIMoveCastel), "MoveCastelUI");
        Reg(EUIPage.UI_MagicProperty, typeof(UIMagicProperty), "MagicPropertyUI");
        Reg(EUIPage.UI_MagicBox, typeof(UIMagicBox), "MagicBoxUI");
        Reg(EUIPage.UI_MagicRemove, typeof(UIMagicRemove), "MagicRemoveUI");
        Reg(EUIPage.UI_MagicHelpCount, typeof(UIMagicHelpCount), "MagicHelpCountUI");
        Reg(EUIPage.UI_TaskEnter, typeof(UITaskEnter), "TaskEnterUI");
        Reg(EUIPage.UI_TaskEmpire, typeof(UITaskEmpire), "TaskEmpireUI");
        Reg(EUIPage.UI_TaskDetial, typeof(UITaskDetial), "TaskDetialUI");
        Reg(EUIPage.UI_Notify, typeof(UINotify), "Tips_CaseDiagram", EUIContainer.UI_Front);
        Reg(EUIPage.UI_Alliance_Donate_Res, typeof(UIAlliance_Donate_Res), "Alliance_Donate_ResUI");
        Reg(EUIPage.UI_Alliance_Donate_ResPop, typeof(UIAlliance_Donate_ResPop), "Alliance_Donatepopup");
        Reg(EUIPage.UI_Alliance_Donate_Statistic, typeof(UIAlliance_Donate_Statistic), "Alliance_Donate_Statistic");
        Reg(EUIPage.UI_Alliance_pop_Donate, typeof(UIAlliance_pop_Donate), "Alliance_pop_Donate");
        Reg(EUIPage.UI_Alliance_Donate_Item, typeof(UIAlliance_Donate_Item), "Alliance_Donate_ItemUI");
        Reg(EUIPage.UI_Alliance_Donate_ItemPop, typeof(UIAlliance_Donate_ItemPop), "Alliance_Donatepopup");
        Reg(EUIPage.UI_AllianceCity, typeof(UIAllianceCity), "Alliance_CityUI");
        Reg(EUIPage.UI_AllianceBuildMgr, typeof(UIAllianceBuildMgr), "AllianceBuildMgrUI");
        Reg(EUIPage.UI_Alliance_strengthPOP, typeof(UIAlliance_strengthPOP), "Alliance_strengthPOP");
        Reg(EUIPage.UI_Alliance_TechnologyCalendar, typeof(UIAlliance_TechnologyCalendar), "Alliance_TechnologyCalendarUI");
        Reg(EUIPage.UI_Alliance_DonateTechnology, typeof(UIAlliance_DonateTechnology), "Alliance_DonateTechnologyUI");
        Reg(EUIPage.UI_Alliance_Technology, typeof(UIAlliance_Technology), "Alliance_TechnologyUI");
        Reg(EUIPage.UI_UIAlliance_TechnologyUpgrade, typeof(UIAlliance_TechnologyUpgrade), "Alliance_TechnologyUpgradePOP");
        Reg(EUIPage.UI_Alliance_Resourcessituation, typeof(UIAlliance_Resourcessituation), "Alliance_ResourcessituationUI");
        Reg(EUIPage.UI_Alliance_ranking, typeof(UIAlliance_ranking), "Alliance_rankingUI");
        Reg(EUIPage.UI_Alliance_Hostile, typeof(UIAlliance_Hostile), "Alliance_HostileUI");
        Reg(EUIPage.UI_Alliance_war, typeof(UIAlliance_war), "Alliance_warUI");
        Reg(EUIPage.UI_Alliance_WarRecord, typeof(UIAlliance_WarRecord), "Alliance_WarRecordUI");
        Reg(EUIPage.UI_AllianceWarInfo, typeof(UIAllianceWarInfo), "AllianceWarInfoUI");
        Reg(EUIPage.UI_Embassy, typeof(UIEmbassy), "EmbassyUI");
        Reg(EUIPage.UI_Alliance_FlagManagement, typeof(UIAlliance_FlagManagement), "Alliance_FlagManagement");
        Reg(EUIPage.UI_monster_thatPOP, typeof(UImonster_thatPOP), "monster_thatPOP");
        Reg(EUIPage.UI_FarmPOP, typeof(UIFarmPOP), "FarmPOP");
        Reg(EUIPage.UI_Alliance_ACC_Order, typeof(UIAlliance_ACC_Order), "Alliance_ACC_OrderUI");
        Reg(EUIPage.UI_MagicCards_Treasure, typeof(UIMagicCards_Treasure), "MagicCards_TreasureUI");
        Reg(EUIPage.UI_TaskReWard, typeof(UITaskReWard), "TaskReWardUI");
        Reg(EUIPage.UI_TouchPanel_Moved, typeof(UITouchPanel_Moved), "TouchPanel_MovedUI");
        Reg(EUIPage.UI_CommonReWard, typeof(UICommonReWard), "CommonReWardUI");
        Reg(EUIPage.UI_Holy_handlingPOP, typeof(UIHoly_handlingPOP), "Holy_handlingPOP");
        Reg(EUIPage.UI_See_holyPOP, typeof(UISee_holyPOP), "See_holyPOP");
        Reg(EUIPage.UI_Activity_Sign, typeof(UIActivitySign), "ActivitySignUI");
        Reg(EUIPage.UI_FirstRechargePOP, typeof(UIFirstRechargePOP), "FirstRechargePOP");
        Reg(EUIPage.UI_ChatSystem, typeof(UIChatSystem), "chatUI");
        Reg(EUIPage.UI_ChatShare, typeof(UIChatShare), "Chat_coordinatePOP");
        Reg(EUIPage.UI_Alliance_Barracks, typeof(UIAllianceBarracks), "Alliance_Hiresoldiers");
        Reg(EUIPage.UI_Alliance_Barracks_Details, typeof(UIAllianceBarrackDetails), "Alliance_guarddetailsUI");
        Reg(EUIPage.UI_Alliance_Donate, typeof(UIAllianceDonates), "Alliance_DonatesoldiersUI");
        Reg(EUIPage.UI_Alliance_Hire, typeof(UIAllianceHirePop), "Employing_unitsPOP");
        Reg(EUIPage.UI_Battle_Mass_Select_Timer, typeof(UISelectBattleMassTimer), "Aggregation_timePOP");
        Reg(EUIPage.UI_Battle_Mass_User_Item, typeof(UIUserBattleMassItem), "Select_acceleratorPOP");
        Reg(EUIPage.UI_Battle_Mass_Message, typeof(UIBattleMass), "Alliance_expeditionUI");
        Reg(EUIPage.UI_Daily_Task, typeof(UIDailyTask), "TaskEverydayUI");
        Reg(EUIPage.UI_Ranking_Main, typeof(UIRankingMain), "Ranking_ListUI");
        Reg(EUIPage.UI_Ranking_Details, typeof(UIRankingDetails), "Rankingsub_interface");
        Reg(EUIPage.UI_System_School, typeof(UISystemSchool), "SchoolUI");
        Reg(EUIPage.UI_System_Pop, typeof(UISystemPop), "System_researchPOP");
        Reg(EUIPage.UI_System_Research, typeof(UISystemResearch), "System_researchUI");
        Reg(EUIPage.UI_System_Tree, typeof(UISystemTree), "system_treeUI");
        Reg(EUIPage.UI_System_Country, typeof(UISystemCountry), "System_Research_CountryUI");
        Reg(EUIPage.UI_System_Reform, typeof(UIReformSystemPop), "Study_immediatelyPOP");
        Reg(EUIPage.UI_Explain_Tips, typeof(UIExplainTips), "PaoPao_POP", EUIContainer.UI_Front);
        Reg(EUIPage.UI_Technology_Details, typeof(UITechnologyDetails), "Technology_Research_MilitaryUI");
        Reg(EUIPage.UI_Account_Bind, typeof(UIAccountBind), "Account_BindUI");
        Reg(EUIPage.UI_March_Army_Detail, typeof(UIMarchArmyDetail), "ArmyDetail");
        Reg(EUIPage.UI_Resource_List_Pop, typeof(UIResourceListPop), "resource_listPOP");
        Reg(EUIPage.UI_Change_Hero_Model, typeof(UIChangeHeroModel), "Change_imageUI");
        Reg(EUIPage.UI_Change_Hero_Model_Pop, typeof(UIChangeHeroModelPop), "Change_imagePOP");
        Reg(EUIPage.UI_Dragon_Gift, typeof(UIDragonGift), "Dragon_gifttUI");
        Reg(EUIPage.UI_System_Margin, typeof(UISystemMargin), "System_Margin");
        Reg(EUIPage.UI_Magic_Guide_Pop, typeof(UIMagicGuidePop), "Magic_Guide_ExplainPOP");
        Reg(EUIPage.UI_Vip_Interface, typeof(UIVipInterface), "VipUI");
        Reg(EUIPage.UI_Dragon_Gift_Pop, typeof(UIDragonGiftPop), "DragonGiftPop");
        Reg(EUIPage.UI_Join_Alliance_Pop, typeof(UIJoinAlliancePop), "Join_AlliancePOP");
        Reg(EUIPage.UI_System_OnLine, typeof(UISystemOnLine), "Online_treasurePOP");
        Reg(EUIPage.UI_Use_Item_Response, typeof(UIUseItemResponse), "ItemUseResponse");
        Reg(EUIPage.UI_Use_Item_ReName, typeof(UIUseItemReName), "PalyerReNameUI2");
        Reg(EUIPage.UI_Use_Item_Pop, typeof(UIUseItemPop), "Pop_props");
        Reg(EUIPage.UI_Charge_Gift_List, typeof(UIChargeGiftList), "Buy_giftUI");
        Reg(EUIPage.UI_Privilege_Details, typeof(UIPrivilegeDetails), "Privilege_DetailsUI");
        Reg(EUIPage.UI_Buy_Gift_Reward, typeof(UIBuyGiftReward), "TaskReWardUI");
        Reg(EUIPage.UI_Buy_Item_Pop, typeof(UIShopItemPop), "Prop_namePOP");
        Reg(EUIPage.UI_first_chargepacks_pop, typeof(UIfirstchargepacks_pop), "firstchargepacks_pop");
        Reg(EUIPage.UI_skip_POP, typeof(UIskip_POP), "skip_POP");
        Reg(EUIPage.UI_Office_Guide_Explain, typeof(UIOfficeGuideExplain), "Office_Guide_ExplainUI");
        Reg(EUIPage.UI_Alert_message, typeof(UIAlert_message), "Alert_message");
        Reg(EUIPage.UI_System_Explain, typeof(UISystemExplain), "System_Guide_ExplainUI");
        Reg(EUIPage.UI_Show_Guide_Reward, typeof(UIShowGuideReward), "ShowGuideRewardUI");
        Reg(EUIPage.UI_Spell_record, typeof(UISpell_record), "Spell_recordUI");
        Reg(EUIPage.UI_Impeachment_pop, typeof(UIImpeachment_pop), "Impeachment_pop");
        Reg(EUIPage.UI_Alliance_Abdicate, typeof(UIAlliance_Abdicate), "Alliance_AbdicateUI");
        Reg(EUIPage.UI_Equip_Forge, typeof(UIEquipForge), "Forging_EquippedUI");
        Reg(EUIPage.UI_Forge_Warehouse, typeof(UIForgeWarehouse), "WarehouseUI");
        Reg(EUIPage.UI_Rule_Pop, typeof(UIRulePop), "RulePopUI");
        Reg(EUIPage.UI_Alliance_Gift, typeof(UIAllianceGift), "Alliance_GiftUI");
        Reg(EUIPage.UI_Alliance_TransferPOP, typeof(UIAlliance_TransferPOP), "Alliance_TransferPOP");
        Reg(EUIPage.UI_Equip_Make, typeof(UIEquipForgeMake), "Forging_Equipped_MakeUI");
        Reg(EUIPage.UI_Equip_Make_Condition, typeof(UIEquipMakeCondition), "Forging_Equipped_ConditionUI");
        Reg(EUIPage.UI_Equip_Details, typeof(UIEquipDetails), "Forging_Equipped_DetailsUI");
        Reg(EUIPage.UI_Equip_Upgrade, typeof(UIEquipUpgrade), "Forging_Equipped_UpgradeUI");
        Reg(EUIPage.UI_Item_Synthesis, typeof(UISynthesisMapPop), "Synthesis_mapPOP");
        Reg(EUIPage.UI_Use_Treasure_Map, typeof(UIHolyPop), "Holy_intelligencePOP");
        Reg(EUIPage.UI_Change_Relics, typeof(UIChangeRelics), "Holy_SwitchUI");
        Reg(EUIPage.UI_Relics_Details, typeof(UIRelicsDetails), "Holy_detailsUI");
        Reg(EUIPage.UI_Relics_Rumor, typeof(UIRelicsRumor), "Holy_HearsayUI");
        Reg(EUIPage.UI_Relics_Worship, typeof(UIRelicsWorship), "Holy_ShrineUI");
        Reg(EUIPage.UI_Change_Relics_Preview, typeof(UIChangeRelicsPreview), "Holy_switch_previewUI");
        Reg(EUIPage.UI_Change_Relics_Use_Item, typeof(UIUseChangeRelicsItem), "Change_imagePOP");
        Reg(EUIPage.UI_Show_Obtain_Award, typeof(UIRewardShow), "RewardPanel");
        Reg(EUIPage.UI_Open_SevenDay, typeof(UISevenDay), "SevenDayUI");
        Reg(EUIPage.UI_Open_Limit_Activites, typeof(UILimitActivites), "LimitActivitiesUI");
        Reg(EUIPage.UI_Firing_Troops_POP, typeof(UIFiringTroopsPOP), "FiringTroopsPOP");
        Reg(EUIPage.UI_World_Boss, typeof(UIWorldBoss), "World_Boss_UI");
        Reg(EUIPage.UI_Guider_Mask, typeof(UIGuiderMask), "GuideMask", EUIContainer.UI_Front);
        Reg(EUIPage.UI_Open_Alliance_Buff, typeof(UIAllianceBuff), "Alliance_buffUI");
        Reg(EUIPage.UI_marchPrepare, typeof(UIMarchPrepare), "marchPrepareUI");
        Reg(EUIPage.UI_Recon_Request, typeof(UIReconRequest), "Recon_RequestUI");
        Reg(EUIPage.UI_Recon_Pasiva_Info, typeof(UIReconPasivaInfo), "Recon_Pasiva_InfoUI");
        Reg(EUIPage.UI_Recon_Pasiva_ArmyInfo, typeof(UIReconPasivaArmyInfo), "Recon_Pasiva_ArmyInfoUI");
    }

    #endregion

    #region fields

    private static UIMgr m_Instance;
    public static UIMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Open pages by id; UIOpened and UIFrontOpened keep them in opening order per container.
    /// </summary>
    private readonly Dictionary<EUIPage, UIData> m_Pages = new Dictionary<EUIPage, UIData>();
    public List<UIData> UIOpened = new List<UIData>();
    public List<UIData> UIFrontOpened = new List<UIData>();
    private int m_SeqId = 0;

    /// <summary>
    /// Panel depth handed to the last page loaded under Root; pages stack 5 apart above it.
    /// </summary>
    private const int BasePanelDepth = 10;
    private int m_PanelDepth = BasePanelDepth;
    public int CurPanelDepth
    {
        get
        {
            return m_PanelDepth;
        }
    }

    public Transform Root;
    public Transform FrontRoot;
    public Transform GuideRoot;
    public UIRoot UIROOT;
    public GameObject ScreenBlock;
    public Transform BtnMostCameraSkip;
    public Transform KindomMapLabel_Root;
    public Transform AllianceLabel_Root;
    public Transform SceneTagRoot;

    public Camera uiCamera;
    public Camera uiExtendCamera;
    public Camera uiMostFrontCamera;

    public RewardMgr RewardViewMgr;

    public bool isTouchPanelOpen = false;
    public bool hasPos = false;
    public Vector2 KindgomGuidePos = Vector2.zero;
    public int pType = 0;
    /// <summary>
    /// Pointer travel, in pixels, above which a press counts as a drag rather than a tap.
    /// </summary>
    public float TouchOffset = 10f;
    public bool UICamera_is_changing = false;
    public bool isExCamPlaying = false;

    private bool m_isBlocking = false;
    public bool isBlocking
    {
        get
        {
            return m_isBlocking;
        }
    }

    private EventCamera m_EventCamera = EventCamera.MainUICamera;
    private readonly Dictionary<int, PopupReturnCallback> m_PopupCallbacks = new Dictionary<int, PopupReturnCallback>();
    private readonly List<NotifyInfo> m_PendingNotify = new List<NotifyInfo>();

    private static readonly lodingState[] NeedStages =
    {
        lodingState.ConnectServier, lodingState.UILoadDone, lodingState.UI_SceneTagLoadDone, lodingState.SDKLoadDone,
        lodingState.ConfigLoadDone, lodingState.CityLoadDone, lodingState.KingdomLoadDone, lodingState.DataLoadDone
    };
    private readonly HashSet<lodingState> m_LoadStages = new HashSet<lodingState>();
    private bool m_EnteringGame = false;

    #endregion

    #region init

    void Awake()
    {
        m_Instance = this;
        RewardViewMgr = new RewardMgr();

        Transform uiRoot = GameMgr.Instance.UIRoot.transform;
        UIROOT = uiRoot.GetComponent<UIRoot>();
        Root = FindOrMake(uiRoot, "Root");
        FrontRoot = FindOrMake(uiRoot, "FrontRoot");
        GuideRoot = FindOrMake(uiRoot, "GuideRoot");
        ScreenBlock = FindOrMake(uiRoot, "ScreenBlock").gameObject;
        KindomMapLabel_Root = FindOrMake(uiRoot, "KindomMapLabel_Root");
        AllianceLabel_Root = FindOrMake(uiRoot, "AllianceLabel_Root");
        SceneTagRoot = FindOrMake(uiRoot, "SceneTagRoot");
        FindOrMake(SceneTagRoot, "lvInfotags");   // the minimap (UIThumbnail) looks its level tags up there
        Transform mask = FindOrMake(uiRoot, "Mask");
        FindOrMake(mask, "bg1");
        FindOrMake(mask, "bg2");

        uiCamera = GameObject.Find("MainUICamera").GetComponent<Camera>();
        uiMostFrontCamera = GameObject.Find("MainUICamera/MostFrontUICamera").GetComponent<Camera>();
        uiExtendCamera = uiCamera.transform.Find("UIRoot/ExtendCamera").GetComponent<Camera>();
        m_ExCamPos = uiExtendCamera.transform.localPosition;
        m_ExCamOrtho = uiExtendCamera.orthographic;
        m_ExCamRect = uiExtendCamera.rect;

        BtnMostCameraSkip = FindDeep(uiMostFrontCamera.transform, "BtnMostCameraSkip") ?? FindDeep(uiRoot, "BtnMostCameraSkip");
        if (BtnMostCameraSkip == null)
        {
            // The skip button of the front camera is made hidden, with the Text label GuideMgr fills.
            Transform panel = FindOrMake(uiMostFrontCamera.transform, "SkipPanel");
            BtnMostCameraSkip = FindOrMake(panel, "BtnMostCameraSkip");
            FindOrMake(BtnMostCameraSkip, "Text").gameObject.AddComponent<UILabel>();
            BtnMostCameraSkip.gameObject.SetActive(false);
        }

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_PopupReturn, OnPopupReturn);
        EventMgr.Instance.AddEventListener<lodingState>(ECoreEventType.EID_ChangeLoadingState, OnLoadingStage);
        // The guide's parts under the roots made above (GameMgr adds GuideMgr before UIMgr).
        GuideMgr.Instance.InstGuide();
    }

    void Start()
    {
        SetUIEventSystem(EventCamera.MainUICamera);
        SetLodingPlayStart(lodingState.UILoadDone);
        // The scene tags load now (their load reports UI_SceneTagLoadDone) and show on entering.
        Open(EUIPage.UI_SceneTag);
    }

    void OnDestroy()
    {
        // The pages go with the scene (a restart): closing them takes their listeners off the events.
        foreach (EUIPage page in new List<EUIPage>(m_Pages.Keys))
        {
            Close(page);
        }
        if (EventMgr.Instance != null)
        {
            EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_PopupReturn, OnPopupReturn);
            EventMgr.Instance.RemoveEventListener<lodingState>(ECoreEventType.EID_ChangeLoadingState, OnLoadingStage);
            EventMgr.Instance.RemoveEventListener<lodingState>(ECoreEventType.EID_ChangeLoadingState, OnLoadingStage);
        }
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

    static Transform FindDeep(Transform parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform c = parent.GetChild(i);
            if (c.name == name)
            {
                return c;
            }
            Transform r = FindDeep(c, name);
            if (r != null)
            {
                return r;
            }
        }
        return null;
    }

    /// <summary>
    /// The root named so in the UIStartUp content, or a new empty one when the content lacks it.
    /// </summary>
    static Transform FindOrMake(Transform parent, string name)
    {
        Transform t = FindDeep(parent, name);
        if (t == null)
        {
            Log.W("UIMgr: no {0} under {1}, made an empty one", name, parent.name);
            GameObject go = new GameObject(name);
            go.layer = parent.gameObject.layer;
            UIUsefulTool.SetGridChild(go, parent, true);
            t = go.transform;
        }
        return t;
    }

    #endregion

    #region pages

    public void Open(EUIPage page, object data = null)
    {
        OpenPage(page, data);
    }

    private UIData OpenPage(EUIPage page, object data)
    {
        PageInfo info;
        if (!m_Registry.TryGetValue(page, out info))
        {
            Log.W("UIMgr.Open: no page class for {0}", page);
            return null;
        }

        UIData uidata;
        if (m_Pages.TryGetValue(page, out uidata) && uidata.UI != null)
        {
            // An open page is reused: new data refills it and it comes back into view.
            uidata.UI.Show(data);
            return uidata;
        }

        EUILayer layer = info.Container == EUIContainer.UI_Front ? EUILayer.UI_Top : EUILayer.UI_Mid;
        uidata = new UIData(info.PageType.Name, info.Container, layer);
        uidata.PageID = page;
        uidata.ID = ++m_SeqId;
        UIBase ui = (UIBase)gameObject.AddComponent(info.PageType);
        ui.PageId = (int)page;
        uidata.UI = ui;
        m_Pages[page] = uidata;
        (info.Container == EUIContainer.UI_Front ? UIFrontOpened : UIOpened).Add(uidata);

        ui.Open(uidata, data);
        return uidata;
    }

    public void Close(EUIPage page)
    {
        UIData uidata;
        if (!m_Pages.TryGetValue(page, out uidata))
        {
            return;
        }
        Forget(uidata);
        uidata.IsClose = true;
        // A page whose prefab is still loading is disposed when it comes (OnLoadSuccess), after
        // its Init: disposed now, the late Init would fill a disposed page and keep its listeners.
        if (uidata.UI != null && uidata.IsInit)
        {
            uidata.UI.Dispose();
        }
        if (page == EUIPage.UI_TouchPanel)
        {
            isTouchPanelOpen = false;
        }
    }

    void Forget(UIData uidata)
    {
        m_Pages.Remove(uidata.PageID);
        UIOpened.Remove(uidata);
        UIFrontOpened.Remove(uidata);
        if (m_PopupCallbacks.Count > 0 && uidata.PageID == EUIPage.UI_Popup)
        {
            m_PopupCallbacks.Remove(uidata.ID);
        }
        if (UIOpened.Count == 0 || (UIOpened.Count == 1 && IsBasePage(UIOpened[0].PageID)))
        {
            m_PanelDepth = BasePanelDepth;
        }
    }

    /// <summary>
    /// Shows an open page again (refilled with data when given), as Hide hides one; a page not open
    /// stays closed (its callers show the page they came from).
    /// </summary>
    public void Show(EUIPage page, object data = null)
    {
        UIData uidata = GetPage(page);
        if (uidata == null || uidata.UI == null)
        {
            return;
        }
        uidata.UI.Show(data);
    }

    public void Hide(EUIPage page)
    {
        UIData uidata = GetPage(page);
        if (uidata != null && uidata.UI != null)
        {
            uidata.UI.Hide();
        }
    }

    public void Offset(EUIPage page)
    {
        UIData uidata = GetPage(page);
        if (uidata != null && uidata.UI != null)
        {
            uidata.UI.Offset();
        }
    }

    public void Offset(EUIPage page, bool _out)
    {
        UIData uidata = GetPage(page);
        if (uidata != null && uidata.UI != null)
        {
            uidata.UI.Offset(_out);
        }
    }

    public UIData GetPage(EUIPage page)
    {
        UIData uidata;
        return m_Pages.TryGetValue(page, out uidata) ? uidata : null;
    }

    /// <summary>
    /// The pages that ClearUIPanel leaves open: the scenes' base pages, and the system banner, which
    /// MarginMgr shows once and does not queue again.
    /// </summary>
    static bool IsBasePage(EUIPage page)
    {
        return page == EUIPage.UI_MainMenu || page == EUIPage.UI_SceneTag || page == EUIPage.UI_Kingdom
            || page == EUIPage.UI_AllianceCity || page == EUIPage.UI_Thumbnail
            || page == EUIPage.UI_System_Margin;
    }

    /// <summary>
    /// Closes every page over the scene: mode 0 keeps the base pages and the front pages, any other
    /// mode closes the front pages too (the notices stay).
    /// </summary>
    public void ClearUIPanel(int mode = 0)
    {
        List<EUIPage> toClose = new List<EUIPage>();
        for (int i = 0; i < UIOpened.Count; i++)
        {
            if (!IsBasePage(UIOpened[i].PageID))
            {
                toClose.Add(UIOpened[i].PageID);
            }
        }
        if (mode != 0)
        {
            for (int i = 0; i < UIFrontOpened.Count; i++)
            {
                if (UIFrontOpened[i].PageID != EUIPage.UI_Notify)
                {
                    toClose.Add(UIFrontOpened[i].PageID);
                }
            }
        }
        // Newest first: a page that shows its opener again on closing finds it still open.
        for (int i = toClose.Count - 1; i >= 0; i--)
        {
            Close(toClose[i]);
        }
        isTouchPanelOpen = false;
    }

    public void OnUILoadFail(UIData uidata)
    {
        Log.E("UIMgr: page {0} ({1}) failed to load", uidata.PageID, uidata.UIName);
        if (GetPage(uidata.PageID) == uidata)
        {
            Forget(uidata);
        }
        if (uidata.UI != null)
        {
            uidata.UI.Dispose();
        }
        if (uidata.PageID == EUIPage.UI_MainMenu && m_EnteringGame)
        {
            EnteredGame();
        }
    }

    public void OnLoadSuccess(UIData uidata)
    {
        // A page closed while its prefab was loading is dropped now that the prefab has come.
        if (uidata.IsClose)
        {
            uidata.UI.Dispose();
            return;
        }
        if (uidata.Container == EUIContainer.UI_Root && !IsBasePage(uidata.PageID) && uidata.UIGo != null)
        {
            UIPanel panel = uidata.UIGo.GetComponent<UIPanel>();
            if (panel != null)
            {
                m_PanelDepth += 5;
                panel.depth = m_PanelDepth;
            }
        }
        switch (uidata.PageID)
        {
            case EUIPage.UI_Notify:
                for (int i = 0; i < m_PendingNotify.Count; i++)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<NotifyInfo>(ECoreEventType.EID_AddNotify, m_PendingNotify[i]));
                }
                m_PendingNotify.Clear();
                break;
            case EUIPage.UI_SceneTag:
                if (!m_EnteringGame)
                {
                    uidata.UI.Hide();
                }
                break;
            case EUIPage.UI_MainMenu:
                if (m_EnteringGame)
                {
                    EnteredGame();
                }
                else
                {
                    uidata.UI.Hide();
                }
                break;
        }
    }

    #endregion

    #region loading

    void OnLoadingStage(CoreEvent<lodingState> e)
    {
        SetLodingPlayStart(e.Data);
    }

    /// <summary>
    /// Records a finished loading stage; once all have come the game is entered.
    /// </summary>
    public void SetLodingPlayStart(lodingState state)
    {
        if (m_EnteringGame || !m_LoadStages.Add(state))
        {
            return;
        }
        Log.W("UIMgr loading stage {0} ({1}/{2})", state, m_LoadStages.Count, NeedStages.Length);
        if (state == lodingState.ConfigLoadDone)
        {
            // The main menu opens hidden before the login, so it hears the city's first view (CitySceneMgr.InitCityView).
            Open(EUIPage.UI_MainMenu);
        }
        for (int i = 0; i < NeedStages.Length; i++)
        {
            if (!m_LoadStages.Contains(NeedStages[i]))
            {
                return;
            }
        }
        m_LoadStages.Add(lodingState.AllDone);
        EnterGame();
    }

    /// <summary>
    /// All stages done: the loading screen goes, the city shows with the main menu and the scene
    /// tags; the game counts as entered once the main menu is up.
    /// </summary>
    void EnterGame()
    {
        m_EnteringGame = true;
        Close(EUIPage.UI_Loading);
        Transform opening = GameMgr.Instance.UIRoot.transform.Find("OpeningView");
        if (opening != null)
        {
            opening.gameObject.SetActive(false);
        }
        Show(EUIPage.UI_SceneTag);
        if (CitySceneMgr.Instance != null)
        {
            CitySceneMgr.Instance.Goto_City();
            // The login's camera play: the city zooms in, then the tutorial goes on from the player's course step.
            CitySceneMgr.Instance.LoginCameraPlay();
        }
        // The main menu, hidden since the config's load, shows; one still loading enters the game when it comes.
        if (OpenPage(EUIPage.UI_MainMenu, null).IsInit)
        {
            EnteredGame();
        }
    }

    void EnteredGame()
    {
        if (GameMgr.Instance.m_isEnterGame)
        {
            return;
        }
        GameMgr.Instance.m_isEnterGame = true;
        Log.W("UIMgr: entered the game");
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Enter_Game_Show, true));
        // The city's art loads once the main menu is up, as the guide drama starts it at its end
        // (GuideDramaMgr): its end (EID_CityLoadDone) runs the main menu's city check
        // (UIMainMenu.City_Change_Check: idle buildings, troops to recover, the sign-in state).
        if (!GuideDramaMgr.IsGuideDramaing && CitySceneMgr.Instance != null && !CitySceneMgr.Instance.AssetsIsReady)
        {
            CitySceneMgr.Instance.LoadAssets();
        }
    }

    #endregion

    #region dialogs and notices

    public void PopupDialog(PopupReturnCallback callback, string[] param)
    {
        UIData uidata = OpenPage(EUIPage.UI_Popup, param);
        if (uidata == null)
        {
            return;
        }
        // Each dialog gets its own id; UIPopUp answers with it, and the answer goes to callback.
        m_PopupCallbacks.Remove(uidata.ID);
        uidata.ID = ++m_SeqId;
        if (callback != null)
        {
            m_PopupCallbacks[uidata.ID] = callback;
        }
    }

    /// <summary>
    /// One-button dialog with the common title and button.
    /// </summary>
    public void PopupDialog(PopupReturnCallback callback, string content)
    {
        PopupDialog(callback, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_16"), content });
    }

    public void PopupDialog(PopupReturnCallback callback, string title, string btn, string content)
    {
        PopupDialog(callback, new string[] { title, btn, content });
    }

    public void PopupDialog(PopupReturnCallback callback, string title, string cancel, string ok, string content)
    {
        PopupDialog(callback, new string[] { title, cancel, ok, content });
    }

    /// <summary>
    /// Server error dialog: the text is app keyword error_{code}, formatted with args when given.
    /// </summary>
    public void PopupDialog(PopupReturnCallback callback, long errorCode, params string[] args)
    {
        string text = I18N.T("error_" + errorCode);
        if (args != null && args.Length > 0)
        {
            try
            {
                text = string.Format(text, args);
            }
            catch (FormatException)
            {
            }
        }
        PopupDialog(callback, text);
    }

    void OnPopupReturn(CoreEvent<int> e)
    {
        CoreDialogEvent<int> de = e as CoreDialogEvent<int>;
        PopupReturnCallback cb;
        if (de == null || !m_PopupCallbacks.TryGetValue(de.TargetSeqId, out cb))
        {
            return;
        }
        m_PopupCallbacks.Remove(de.TargetSeqId);
        cb(e.Data);
    }

    public void AddMainUINotify(NotifyInfo info)
    {
        if (info == null)
        {
            return;
        }
        UIData uidata = GetPage(EUIPage.UI_Notify);
        if (uidata == null)
        {
            Open(EUIPage.UI_Notify, info);
        }
        else if (!uidata.IsInit)
        {
            m_PendingNotify.Add(info);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<NotifyInfo>(ECoreEventType.EID_AddNotify, info));
        }
    }

    /// <summary>
    /// Text-only notice at the top.
    /// </summary>
    public void AddMainUINotify(string content)
    {
        AddMainUINotify(new NotifyInfo(default(NotifyPicture), string.Empty, content, true, NotifyPos.Top));
    }

    /// <summary>
    /// Notice with an icon in the middle.
    /// </summary>
    public void AddMainUINotify(string content, NotifyPicture pic)
    {
        AddMainUINotify(new NotifyInfo(pic, string.Empty, content, true, NotifyPos.Middle));
    }

    /// <summary>
    /// Titled notice with an icon at the bottom.
    /// </summary>
    public void AddMainUINotify(NotifyPicture pic, string title, string content)
    {
        AddMainUINotify(new NotifyInfo(pic, title, content, true, NotifyPos.Bottom));
    }

    /// <summary>
    /// New-mail alert: opens UIAlert_message (its opening is the first alert); an open one hears each
    /// further mail on ECoreEventType.EID_Tips_Notify (508).
    /// </summary>
    public void AddTipsUINotify(int count)
    {
        if (GetPage(EUIPage.UI_Alert_message) == null)
        {
            Open(EUIPage.UI_Alert_message, count);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Tips_Notify, count));
        }
    }

    /// <summary>
    /// Tip bubble: shown while state is true, closed when state is false or close is set.
    /// </summary>
    public void ExplainTips(string tips, bool state, Vector2 pos, TipDirection dir = TipDirection.Rt2Lb, bool isLocal = true, Vector2 offset = default(Vector2), bool close = false)
    {
        if (!state || close || string.IsNullOrEmpty(tips))
        {
            Close(EUIPage.UI_Explain_Tips);
            return;
        }
        ExplainTipsData data = new ExplainTipsData();
        data.tips = tips;
        data.position = pos;
        data.TipDirection = dir;
        data.IsLocal = isLocal;
        data.Offset = offset;
        Close(EUIPage.UI_Explain_Tips);
        Open(EUIPage.UI_Explain_Tips, data);
    }

    public void ExplainTips(string tips, bool state, Vector2 pos, bool isLocal)
    {
        ExplainTips(tips, state, pos, TipDirection.Rt2Lb, isLocal);
    }

    /// <summary>
    /// Shows received items in UIRewardShow; an open one takes the list as a further batch
    /// (ECoreEventType.EID_Up_Show_Award).
    /// </summary>
    public void ShowAward(List<ItemMgr.ItemStrByItemUse> list)
    {
        if (list != null && list.Count > 0)
        {
            if (GetPage(EUIPage.UI_Show_Obtain_Award) != null)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<ItemMgr.ItemStrByItemUse>>(ECoreEventType.EID_Up_Show_Award, list));
            }
            else
            {
                Open(EUIPage.UI_Show_Obtain_Award, list);
            }
        }
    }

    public void BroadcastGoldToUI()
    {
        EventSysteam.RaiseUpdateUserGold((int)DataMgr.Instance.UserData.Gold);
    }

    /// <summary>
    /// Floating "+value" over a city object, drifting up for 1.5 s.
    /// </summary>
    public void AddHUDText(UIFxInfo info)
    {
        if (info == null || info.posObj == null || CitySceneMgr.Instance == null)
        {
            return;
        }
        GameObject go = new GameObject("HUDText");
        UIUsefulTool.SetGridChild(go, FrontRoot, true);
        UILabel lbl = go.AddComponent<UILabel>();
        lbl.text = string.Format("+{0}", info.value);
        Follow(go.transform, info.posObj.transform, Vector3.zero, CitySceneMgr.Instance.MainCamera);
        StartCoroutine(FloatAway(go.transform, 1.5f));
    }

    IEnumerator FloatAway(Transform t, float time)
    {
        float start = Time.time;
        while (t != null && Time.time - start < time)
        {
            yield return null;
        }
        Unfollow(t);
        if (t != null)
        {
            Destroy(t.gameObject);
        }
    }

    #endregion

    #region touch and event cameras

    /// <summary>
    /// Chooses the camera that takes UI input: the front camera (guides) or the main UI camera,
    /// with the extend camera taking input along with the main one.
    /// </summary>
    public void SetUIEventSystem(EventCamera cam)
    {
        m_EventCamera = cam;
        ApplyEventCameras();
    }

    void ApplyEventCameras()
    {
        SetUICameraOn(uiCamera, !m_isBlocking && m_EventCamera == EventCamera.MainUICamera);
        SetUICameraOn(uiMostFrontCamera, !m_isBlocking && m_EventCamera == EventCamera.MostFrontUICamera);
        SetUICameraOn(uiExtendCamera, !m_isBlocking && m_EventCamera != EventCamera.MostFrontUICamera);
    }

    static void SetUICameraOn(Camera cam, bool on)
    {
        UICamera uc = cam != null ? cam.GetComponent<UICamera>() : null;
        if (uc != null)
        {
            uc.enabled = on;
        }
    }

    /// <summary>
    /// Stops all UI input: for time seconds, or until FreeScreenTouch when time is 0.
    /// </summary>
    public void BlockingScreenTouch(float time)
    {
        m_isBlocking = true;
        ApplyEventCameras();
        CancelInvoke("FreeScreenTouch");
        if (time > 0)
        {
            Invoke("FreeScreenTouch", time);
        }
    }

    public void FreeScreenTouch()
    {
        CancelInvoke("FreeScreenTouch");
        m_isBlocking = false;
        ApplyEventCameras();
    }

    public void CloseUITouchPanel()
    {
        Close(EUIPage.UI_TouchPanel);
        isTouchPanelOpen = false;
    }

    /// <summary>
    /// Points the guide at a kingdom tile for a task whose target comes from the server.
    /// </summary>
    public void LockGuide(Vector2 pos, int taskId)
    {
        KindgomGuidePos = pos;
        hasPos = true;
        TaskGuideMgr.Instance.cur_Task_id = (uint)taskId;
        TaskGuideMgr.Instance.kingdom_Targert_Pos = new Vctor2((int)pos.x, (int)pos.y);
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, (int)pos.x, (int)pos.y, false);
        if (!string.IsNullOrEmpty(TaskGuideMgr.Instance.Task_BtnName))
        {
            TaskGuideMgr.Instance.Task_Guide_Monster();
        }
    }

    /// <summary>
    /// Sends the player to the current task's target, with btnName as the button to point at.
    /// </summary>
    public void GotoTask(string btnName)
    {
        TaskGuideMgr.Instance.Fun_Task_Guide_Monster(btnName, TaskGuideMgr.Instance.cur_Task_id);
    }

    #endregion

    #region extend camera

    private Vector3 m_ExCamPos;
    private bool m_ExCamOrtho;
    private Rect m_ExCamRect;
    private Transform m_ExAnchorLeft;
    private Transform m_ExAnchorRight;
    private Coroutine m_MoveExCamCo;

    /// <summary>
    /// Sets the two UI anchors whose span the extend camera's viewport covers.
    /// </summary>
    public void SetExtendCameraAnchor(Transform left, Transform right)
    {
        m_ExAnchorLeft = left;
        m_ExAnchorRight = right;
        if (uiExtendCamera.gameObject.activeSelf && uiExtendCamera.enabled)
        {
            FitExtendCamera();
        }
    }

    /// <summary>
    /// Turns the extend camera (3D models over a page) on or off; fit sets its viewport to the
    /// anchors.
    /// </summary>
    public void SetExtendCameraOn(bool on, bool fit)
    {
        uiExtendCamera.enabled = on;
        if (on && fit)
        {
            FitExtendCamera();
        }
    }

    void FitExtendCamera()
    {
        if (m_ExAnchorLeft == null || m_ExAnchorRight == null)
        {
            return;
        }
        Vector3 a = uiCamera.WorldToViewportPoint(m_ExAnchorLeft.position);
        Vector3 b = uiCamera.WorldToViewportPoint(m_ExAnchorRight.position);
        float x = Mathf.Clamp01(Mathf.Min(a.x, b.x));
        float y = Mathf.Clamp01(Mathf.Min(a.y, b.y));
        float w = Mathf.Clamp01(Mathf.Max(a.x, b.x)) - x;
        float h = Mathf.Clamp01(Mathf.Max(a.y, b.y)) - y;
        if (w > 0 && h > 0)
        {
            uiExtendCamera.rect = new Rect(x, y, w, h);
        }
    }

    public void ResetExtendCam()
    {
        if (m_MoveExCamCo != null)
        {
            StopCoroutine(m_MoveExCamCo);
        }
        isExCamPlaying = false;
        uiExtendCamera.transform.localPosition = m_ExCamPos;
        uiExtendCamera.orthographic = m_ExCamOrtho;
        uiExtendCamera.rect = m_ExCamRect;
    }

    /// <summary>
    /// Moves the extend camera dis units along x from its rest position when tween is false, or
    /// from where it is over 0.3 s when tween is true.
    /// </summary>
    public void MoveExtendCamera(int dis, bool tween)
    {
        Transform t = uiExtendCamera.transform;
        if (!tween)
        {
            t.localPosition = m_ExCamPos + new Vector3(dis, 0, 0);
            return;
        }
        m_MoveExCamCo = StartCoroutine(MoveExCam(t.localPosition + new Vector3(dis, 0, 0), 0.3f));
    }

    IEnumerator MoveExCam(Vector3 to, float time)
    {
        isExCamPlaying = true;
        Transform t = uiExtendCamera.transform;
        Vector3 from = t.localPosition;
        float start = Time.time;
        while (Time.time - start < time)
        {
            t.localPosition = Vector3.Lerp(from, to, (Time.time - start) / time);
            yield return null;
        }
        t.localPosition = to;
        isExCamPlaying = false;
    }

    #endregion

    #region world overlays

    /// <summary>
    /// A UI object kept over a world object (or point) as seen by a scene camera.
    /// </summary>
    class Follower
    {
        public Transform ui;
        public Transform target;
        public Vector3 point;
        public Camera cam;
    }

    private readonly List<Follower> m_Followers = new List<Follower>();
    private readonly Dictionary<string, GameObject> m_BuildFx = new Dictionary<string, GameObject>();
    private readonly Dictionary<int, GameObject> m_LockTags = new Dictionary<int, GameObject>();
    private readonly Dictionary<int, GameObject> m_LvTags = new Dictionary<int, GameObject>();
    private readonly List<GameObject> m_ThumbTags = new List<GameObject>();

    void Follow(Transform ui, Transform target, Vector3 point, Camera cam)
    {
        Follower f = new Follower();
        f.ui = ui;
        f.target = target;
        f.point = point;
        f.cam = cam;
        m_Followers.Add(f);
        Place(f);
    }

    void Unfollow(Transform ui)
    {
        m_Followers.RemoveAll(f => f.ui == ui);
    }

    void Place(Follower f)
    {
        Vector3 world = f.target != null ? f.target.position : f.point;
        Vector3 screen = f.cam.WorldToScreenPoint(world);
        screen.z = 0;
        Vector3 pos = uiCamera.ScreenToWorldPoint(screen);
        pos.z = f.ui.position.z;
        f.ui.position = pos;
    }

    void LateUpdate()
    {
        for (int i = m_Followers.Count - 1; i >= 0; i--)
        {
            Follower f = m_Followers[i];
            if (f.ui == null || f.cam == null)
            {
                m_Followers.RemoveAt(i);
                continue;
            }
            if (f.ui.gameObject.activeInHierarchy)
            {
                Place(f);
            }
        }
    }

    /// <summary>
    /// A copy of the scene-tag prefab's child named template (SceneTagItem page), or an empty
    /// object of that name when the prefab has none.
    /// </summary>
    GameObject NewTag(string template, Transform parent)
    {
        UIData tags = GetPage(EUIPage.UI_SceneTag);
        Transform src = tags != null && tags.UIGo != null ? FindDeep(tags.UIGo.transform, template) : null;
        GameObject go = src != null ? (GameObject)Instantiate(src.gameObject) : new GameObject(template);
        go.name = template;
        go.layer = parent.gameObject.layer;
        UIUsefulTool.SetGridChild(go, parent, true);
        return go;
    }

    static void SetText(GameObject go, string child, string text)
    {
        Transform t = go.transform.Find(child);
        UILabel lbl = t != null ? t.GetComponent<UILabel>() : go.GetComponentInChildren<UILabel>();
        if (lbl != null)
        {
            lbl.text = text;
        }
    }

    static void SetSprite(GameObject go, string child, string sprite)
    {
        Transform t = go.transform.Find(child);
        UISprite spr = t != null ? t.GetComponent<UISprite>() : null;
        if (spr != null)
        {
            spr.enabled = !string.IsNullOrEmpty(sprite);
            spr.spriteName = sprite;
        }
    }

    Camera CityCamera
    {
        get
        {
            return CitySceneMgr.Instance != null ? CitySceneMgr.Instance.MainCamera : null;
        }
    }

    /// <summary>
    /// Adds the FX named fxName over a city land (one per land and name).
    /// </summary>
    public void Add_Build_FX(int landId, string fxName, TimeQueueType type)
    {
        string key = landId + "_" + fxName;
        if (m_BuildFx.ContainsKey(key) || CitySceneMgr.Instance == null)
        {
            return;
        }
        GameObject land = CitySceneMgr.Instance.GetCityLandObj(landId);
        if (land == null)
        {
            return;
        }
        GameObject fx = NewTag(fxName, SceneTagRoot);
        fx.name = key;
        m_BuildFx[key] = fx;
        Follow(fx.transform, land.transform, Vector3.zero, CityCamera);
    }

    public void Remove_Build_FX(int landId, string fxName)
    {
        string key = landId + "_" + fxName;
        GameObject fx;
        if (m_BuildFx.TryGetValue(key, out fx))
        {
            m_BuildFx.Remove(key);
            Unfollow(fx.transform);
            Destroy(fx);
        }
    }

    /// <summary>
    /// Lock tag over a city land while it is locked or unlocking; gone once the land is open.
    /// </summary>
    public void SetLocklandTag(CityLandInfo land)
    {
        GameObject tag;
        m_LockTags.TryGetValue(land.LandID, out tag);
        bool show = land.State == landState.locked || land.State == landState.unlocking;
        if (!show)
        {
            if (tag != null)
            {
                m_LockTags.Remove(land.LandID);
                Destroy(tag);
            }
            return;
        }
        GameObject landObj = CitySceneMgr.Instance.GetCityLandObj(land.LandID);
        if (tag == null && landObj != null)
        {
            tag = NewTag("LockLandTag", FindOrMake(SceneTagRoot, "locktags"));
            tag.name = land.LandID.ToString();
            m_LockTags[land.LandID] = tag;
            Follow(tag.transform, landObj.transform, Vector3.zero, CityCamera);
        }
        if (tag != null)
        {
            SetSprite(tag, "sprite_tag", land.State == landState.unlocking ? "unlocking" : "lock");
        }
    }

    /// <summary>
    /// Level tag over the building on a city land (under SceneTagRoot/lvInfotags).
    /// </summary>
    public void SetBuildLvTag(CityLandInfo land)
    {
        GameObject tag;
        m_LvTags.TryGetValue(land.LandID, out tag);
        if (land.Build == null)
        {
            if (tag != null)
            {
                m_LvTags.Remove(land.LandID);
                Destroy(tag);
            }
            return;
        }
        GameObject landObj = CitySceneMgr.Instance.GetCityLandObj(land.LandID);
        if (tag == null && landObj != null)
        {
            tag = NewTag("BuildLvTag", FindOrMake(SceneTagRoot, "lvInfotags"));
            tag.name = land.LandID.ToString();
            m_LvTags[land.LandID] = tag;
            Follow(tag.transform, landObj.transform, Vector3.zero, CityCamera);
        }
        if (tag != null)
        {
            SetText(tag, "Label", land.Build.BuildLv.ToString());
        }
    }

    /// <summary>
    /// Name and level tag of a kingdom tile, placed on the tile under KindomMapLabel_Root and kept
    /// as the tile's m_UI_GO.
    /// </summary>
    public void Set_build_sprite(UIKingdomSpriteMgr sp)
    {
        if (sp == null || sp.go == null)
        {
            return;
        }
        GameObject tag = NewTag("KingdomTag", KindomMapLabel_Root);
        tag.name = sp.m_March_on_Resid.ToString();
        tag.transform.position = sp.go.transform.position;
        SetText(tag, "lbl_name", string.IsNullOrEmpty(sp.League_flag) ? sp.gridName : string.Format("[{0}]{1}", sp.League_flag, sp.gridName));
        SetText(tag, "lbl_lv", sp.lv.ToString());
        SetSprite(tag, "sprite", sp.spriteName);
        SetSprite(tag, "sprite_tag", sp.tagspriteName);
        if (sp.m_t_life > 0)
        {
            Update_blood(tag, (float)sp.m_c_life / sp.m_t_life);
        }
        KLandMgr land = sp.go.GetComponent<KLandMgr>();
        if (land != null)
        {
            land.m_UI_GO = tag;
        }
    }

    /// <summary>
    /// Sets the health bar of a kingdom tile tag to ratio (0..1).
    /// </summary>
    public void Update_blood(GameObject uiGo, float ratio)
    {
        if (uiGo == null)
        {
            return;
        }
        UIProgressBar bar = uiGo.GetComponentInChildren<UIProgressBar>();
        if (bar != null)
        {
            bar.value = Mathf.Clamp01(ratio);
        }
    }

    /// <summary>
    /// Relic icon of the given type and level for the kingdom map; the caller parents it.
    /// </summary>
    public GameObject Get_Relic_Icon(uint relicType, int level)
    {
        GameObject icon = NewTag("RelicIcon", KindomMapLabel_Root);
        icon.name = string.Format("relic_{0}_{1}", relicType, level);
        SetSprite(icon, "icon", string.Format("relic_{0}", relicType));
        SetText(icon, "Label", level.ToString());
        return icon;
    }

    /// <summary>
    /// A tag on the thumbnail (mini) map at a world position, named by its tile "x_y".
    /// </summary>
    public void SetThumbnailTag(EThumbnailTag kind, string name, Vector3 pos, int size)
    {
        GameObject tag = NewTag(kind.ToString(), FindOrMake(SceneTagRoot, "thumbtags"));
        tag.name = name;
        tag.transform.position = pos;
        UIWidget w = tag.GetComponentInChildren<UIWidget>();
        if (w != null)
        {
            w.width = size;
            w.height = size;
        }
        m_ThumbTags.Add(tag);
    }

    public void ClearThumbTag()
    {
        for (int i = 0; i < m_ThumbTags.Count; i++)
        {
            if (m_ThumbTags[i] != null)
            {
                Destroy(m_ThumbTags[i]);
            }
        }
        m_ThumbTags.Clear();
    }

    /// <summary>
    /// Labels of the alliance buildings (house i at house[i], its level-up mark at levelUp[i]).
    /// </summary>
    public void SetAllianceLabel(List<Vector3> house, List<Vector3> levelUp)
    {
        ClearAllianceLabel();
        for (int i = 0; i < house.Count; i++)
        {
            GameObject tag = NewTag("AllianceLabel", AllianceLabel_Root);
            tag.name = (i + 1).ToString();
            tag.transform.position = house[i];
        }
        for (int i = 0; i < levelUp.Count; i++)
        {
            GameObject tag = NewTag("AllianceLevelUp", AllianceLabel_Root);
            tag.name = "LevelUp" + (i + 1);
            tag.transform.position = levelUp[i];
        }
    }

    public void ClearAllianceLabel()
    {
        for (int i = AllianceLabel_Root.childCount - 1; i >= 0; i--)
        {
            Destroy(AllianceLabel_Root.GetChild(i).gameObject);
        }
    }

    #endregion
}
