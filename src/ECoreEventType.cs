/// <summary>
/// Integer event IDs that code wraps in CoreEvent objects and passes to
/// EventMgr.Instance.DispatchEvent, as UserLeagueData does, so a sender and a listener meet on an
/// event only by using the same number. Every member is a public const int. The values fall in
/// loose blocks (0–24, 102–109, 200–253, 300–433, 500–511, 600–603, 700–704, 800–841), with gaps
/// inside and between them. In the list as shown no two constants share a value, so a new ID needs
/// a number not yet taken. Because these are constants, C# copies each value into the calling code
/// at compile time, so a renumbered ID takes effect only in code that is rebuilt.
/// </summary>
public sealed class ECoreEventType
{
    /***********************************************************************/

    public const int EID_GameMgrInit = 0;           //1.初始化GameMgr
    /// <summary>
    /// The values 0, 1 and 2 follow the numbered start-up steps in the trailing comments, but
    /// nothing in this class makes one event wait for another; the order comes only from whoever
    /// raises them.
    /// </summary>
    public const int EID_ConfigMgrInit = 1;           //2.初始化ConfigMgr
    public const int EID_UIMgrInit = 2;           // 3.初始化UIMgr   
    /// <summary>
    /// An ID carries no payload type of its own; the dispatcher picks T in CoreEvent&lt;T&gt;, so a
    /// listener must expect the same T that the sender uses for this number.
    /// </summary>
    public const int EID_ChangeLoadingState = 3;            //loading的流程

    /// <summary>
    /// Values 5 and 6 are left free between this ID and the notify block that starts at 7.
    /// </summary>
    public const int EID_MainMenuRefresh = 4;

    /***********************************************************************/
    //Notify   7-10
    public const int EID_AddNotify = 7;
    /// <summary>
    /// The update check and the copy finishing are separate IDs, 8 and 9, so a listener that waits
    /// for both must register for each.
    /// </summary>
    public const int EID_UpdateFileFinish = 8;  /*首次启动检测有没有拷贝资源完成*/
    public const int EID_CopyFileFinish = 9;
    /// <summary>
    /// ID 10 is the top of the 7–10 notify range named above, and 11 opens the animation range.
    /// </summary>
    public const int EID_UpdateRes = 10;
    //Animation  11-19
    public const int EID_AddAnimation = 11;
    /// <summary>
    /// The animation range uses only 11, 12 and 14; 13 and 15–19 are still free.
    /// </summary>
    public const int EID_EnterFenvebex = 12;              /*丽丽丝打字*/
    public const int EID_UpdateResCall = 14;           /*资源更新后的回调*/


    //Net  

    /*断线click重连此id为23*/
    public const int EID_NetDisConnected = 23;
    /*重连成功编号*/
    public const int EID_ReConnectSucceed = 24;

    /*农民进度条完成*/
    public const int EID_GetTrainingData = 102;
    /*UI界面弹出框回调*/
    public const int EID_PopupReturn = 103;
    /*刷新自己联盟信息*/
    public const int EID_RefreshLeagueInfo = 104;
    /*刷新加入他人联盟的信息*/
    public const int EID_RefreshJoinLeague = 105;
    /*道具获得*/
    public const int EID_ShowItemUseResponse = 106;

    /*检查创建的联盟名称*/
    public const int EID_CheckCreatLeaName = 107;
    /*检查创建的联盟标签*/
    public const int EID_CheckCreatLeaTag = 108;
    /*检查创建的联盟城池的名字*/
    public const int EID_CheckCreatCityName = 109;

    /*训练结束*/
    public const int EID_TrainBarFinish = 200;
    /*删除计时条*/
    public const int EID_DeleteTimeBar = 201;
    /*计时完成*/
    public const int EID_FinishedTimeBar = 202;
    /*增加计时条*/
    public const int EID_AddTimeBar = 203;
    /*获取出征前请求*/
    public const int EID_GetmarchPrepareInfo = 204;
    /// <summary>
    /// 206 follows 204, leaving 205 unused. The 200 block has other holes at 208–210, 214 and 218.
    /// </summary>
    public const int EID_UpdatePopuBar = 206;
    public const int EID_SetAlert = 207;

    public const int EID_RefreshOverview = 211;
    public const int EID_SpeedUpBarFinished = 212;
    public const int EID_SetAllianceHelp = 213;

    /// <summary>
    /// UserLeagueData.SetBreakLeagueEvent dispatches this as CoreEvent&lt;int&gt; with value 0,
    /// right after EID_RefreshProBarHelp.
    /// </summary>
    public const int EID_BtnAlliHelpCount = 215;
    /// <summary>
    /// SetBreakLeagueEvent dispatches this as CoreEvent&lt;int&gt; with value 1, straight after
    /// EID_MoveDownBottomBtn.
    /// </summary>
    public const int EID_RefreshProBarHelp = 216;
    public const int EID_InitMainTimeBar = 217;
    public const int EID_InitMagicView = 219;

    public const int EID_UnlockLandFinished = 220;
    /*立即建造*/
    public const int EID_ImmediateBuild = 221;
    /*立即解锁*/
    public const int EID_ImmediateUnlock = 222;

    public const int EID_AllianHelpItemUpdate = 223;

    public const int EID_MarchListDelete = 224;
    /// <summary>
    /// Deleting from and adding to the march list use adjacent but separate IDs, 224 and 225, so a
    /// list view has to register for both to follow every change.
    /// </summary>
    public const int EID_MarchListAdd = 225;

    public const int EID_UpdateTroopListBtn = 226;

    public const int EID_StopAllBar = 227;
    public const int EID_SetBuffList = 228;
    public const int EID_SetBuffNum = 229;
    public const int EID_SetBuffNumEnable = 230;
    public const int EID_UpdateMagicBuff = 231;

    public const int EID_SetTechPanel = 232;
    public const int EID_UpdateTechPanel = 233;
    public const int EID_RefreshSpeedUIBar = 234;
    public const int EID_RefreshTechBar = 235;
    public const int EID_RefreshTrainBar = 236;


    public const int EID_SetTreatArmyPan = 237;
    public const int EID_TreatArmyBarFin = 238;
    public const int EID_SetDetailPanInfo = 239;

    public const int EID_ShowMainUIFX = 240;

    /*刷新玩家姓名修改界面*/
    public const int EID_RefreshRankNameEdit = 241;

    public const int EID_SetPlayerPanUserData = 242;
    public const int EID_SetPlayerPanCityData = 243;
    public const int EID_SetPlayerPanItemBuff = 244;
    public const int EID_SetPlayerPanAttiInfo = 245;
    /*全局加载云动画*/
    public const int EID_OpenCloudMotion = 246;
    public const int EID_SetCityAddition = 247;
    public const int EID_PressMainBtmBtn = 248;

    public const int EID_LeagueMemListPop = 249;

    public const int EID_LeagueMemCityPop = 250;
    /// <summary>
    /// 250 and 252 are distinct IDs with near-identical names, and 251 sits between them. A
    /// listener for one never receives the other.
    /// </summary>
    public const int EID_LeagueMemCityPop2 = 252;

    public const int EID_RefreshKingdomDisMark = 251;

    /// <summary>
    /// UserLeagueData.UpdateUserLeagueID dispatches this as CoreEvent&lt;bool&gt; carrying true
    /// each time it stores a league ID, even when the ID is unchanged.
    /// </summary>
    public const int EID_RefreshRedPotAlliace = 253;
    /// <summary>
    /// The 300 block starts here. The 200 block stops at 253, so 254–299 are free.
    /// </summary>
    public const int EID_OnRefreshInvitorPanel = 300;
    public const int EID_OpenAddPanel = 301;
    public const int EID_DeleteInvitorItem = 302;
    public const int EID_Set_Member_Panel = 303;
    public const int EID_Delete_Member_Update = 304;

    public const int EID_AddSuccess = 305;
    public const int EID_RequestCollSuccess = 306;
    public const int EID_DeleteSuccess = 307;

    /// <summary>
    /// 308 is skipped here. Later in this run 311, 312, 319, 329, 330, 332, 340 and 364 are skipped
    /// as well.
    /// </summary>
    public const int EID_RefreshKingdomPanel = 309;
    public const int EID_AddChoiced_Item = 310;


    public const int EID_Readed_email_byid = 313;
    public const int EID_Update_Res_Num = 314;
    public const int EID_ShowDisMark = 315;
    public const int EID_UpGradeCard = 316;
    public const int EID_SelectCard = 317;
    public const int EID_SendReady_Success = 318;
    public const int EID_Strength_Devour_Success = 320;
    public const int EID_UpdateShow = 321;
    public const int EID_ReleaseSkill_Success = 322;
    public const int EID_ChangeMap_Link = 323;
    /// <summary>
    /// UserLeagueData dispatches this as CoreEvent&lt;int&gt;. The value is 2 after alliance timer
    /// attributes change or after leaving an alliance, and 5 also on leaving. Only the int payload
    /// tells these dispatches apart.
    /// </summary>
    public const int EID_Set_Main_Btn_Num_State = 324;
    public const int EID_Delete_email_byid = 325;
    public const int EID_OpenThumbnail_Event = 326;
    public const int EID_ReleaseSkill_fail = 327;
    public const int EID_InitMagic_LvUp = 328;

    public const int EID_ResetCardPosition = 331;
    public const int EID_ShowUpgradeEffect = 333;

    public const int EID_UpdateEmailItem = 334;
    public const int EID_SendReceiveEmailUser = 335;
    public const int EID_RefreshMainOther = 336;
    public const int EID_Collect_email_byid = 337;
    public const int EID_DeCollect_email_byid = 338;
    public const int EID_Show_Effect_Ready = 339;
    public const int EID_Reflash_MailPanel = 341;
    public const int EID_DeleteChoiced_Item = 342;
    public const int EID_GetReceiverid = 343;
    public const int EID_Send_Help_Success = 344;
    public const int EID_Update_Magic_Exp = 345;

    /*已触发的判断条件不再显示*/
    public const int EID_Delete_AlReady_Card = 346;
    public const int EID_Show_Card_info = 347;

    public const int EID_Refresh_Task = 348;
    public const int EID_Update_Page = 349;
    public const int EID_Update_Card_count = 350;
    public const int EID_Update_Card_count_E = 351;
    public const int EID_ChangButtomDepth = 352;
    public const int EID_Release_10029_Success = 353;
    public const int EID_OnAdd_Reward = 354;
    public const int EID_Open_Tech_item = 355;
    public const int EID_Enter_Game_Show = 356;
    public const int EID_Update_Task_Id = 357;
    public const int EID_Update_Popup_Position = 358;

    public const int EID_Update_InfoSpeedUIBar = 359;
    public const int EID_OpenCloudMask = 360;
    public const int EID_ChangMap_Event = 361;

    /********************************聊天***********************************/
    public const int EID_Chat_Messgaer = 362;
    /// <summary>
    /// This chat pair uses 362 and 363. A second group of chat IDs lives at 400–402 further down.
    /// </summary>
    public const int EID_Chat_Result = 363;

    public const int EID_Update_ADonate_Item_Page = 365;
    /*更新联盟城池显示信息*/
    public const int EID_Update_Allince_City_Info = 366;
    /*顶部显示改变*/
    public const int EID_Change_Top_State = 367;
    /*刷新联盟建筑界面*/
    public const int EID_Update_AllianceBuildMgr = 368;
    /*更新CP数值*/
    public const int EID_Update_Alliance_strengthPOP = 369;
    /*更新捐献面板*/
    public const int EID_Update_AllianceResearch_All = 370;
    /*web捐献回复*/
    public const int EID_Update_Alliance_DonateTechnology = 371;
    /*联盟科技系统改变*/
    public const int EID_Upodate_Alliance_Technology_System = 372;
    /*更新联盟科技页面*/
    public const int EID_Update_Alliance_Technology = 373;
    /*显示主界面引导*/
    public const int EID_Update_Task_Guide_MianMenu = 374;
    /*touchPanel 显示引导*/
    public const int EID_TouchPanel_Show_Guide = 375;
    /*获得每日任务奖励*/
    public const int EID_Show_Reward_Items = 376;
    /*更改联盟弹窗信息为捐出面板－我的排名*/
    public const int EID_Alliance_pop_Donate_Init_Tab2 = 377;
    /*更改敌对界面－－－正在敌对我的排名信息*/
    public const int EID_Alliance_Hostile_Init_Mid1_Panel = 378;
    /*更改排行榜页面的－－－我的排名*/
    public const int EID_Alliance_ranking_Event_Init_My_Rank = 379;
    /*更改科技页面的－－－我的排名*/
    public const int EID_Alliance_Technology_Event_Init_My_Rank = 380;
    /*删除大战页面－－－最先集结item*/
    public const int EID_Alliance_war_Delete_Mass_Item = 381;
    /*删除大战页面－－－其他玩家item－－－集结*/
    public const int EID_Alliance_war_Delete_Attack_Item = 382;
    /*删除大战页面－－－玩家防御item－－*/
    public const int EID_Alliance_war_Delete_Defence_Item = 383;
    /*更新瞭望塔的集结界面－－－－（界面刷新）*/
    public const int EID_Alliance_war_Update_Page = 384;
    /*发送和平宣言请求*/
    public const int EID_Alliance_Hostile_Update_State0_Request = 385;
    /*收到和平宣言应答*/
    public const int EID_Alliance_Hostile_Update_State0_ResPonse = 386;
    /*联盟界面按钮上的小红点*/
    public const int EID_AllianceMain_Set_Main_Btn_Num = 387;
    /// <summary>
    /// 388 and 398 are two distinct IDs for near-identically named aid-popup events. Dispatching
    /// one does not reach listeners of the other.
    /// </summary>
    public const int EID_AllianceMain_OnSetAidPopup = 388;
    public const int EID_AllianceMain_Event_Update_Flag = 389;
    public const int EID_AllianceCity_Event_Update_Flag = 390;
    public const int EID_MagicPaly_Close = 391;

    public const int EID_Alliance_Donate_Event_Init_My_Rank = 392;

    public const int EID_OnSet_Magic_Debuff_Effect = 393;

    public const int EID_Event_CorEvent_CloseMask = 394;
    public const int EID_Alliance_ACC_Order_Open_Pop = 395;

    /// <summary>
    /// SetBreakLeagueEvent dispatches this first among its events, as CoreEvent&lt;int&gt; with
    /// value 2.
    /// </summary>
    public const int EID_MoveDownBottomBtn = 396;
    public const int EID_AllianceHelp_Update_Num = 397;
    public const int EID_AllianceMain_OnSetAidPopup2 = 398;

    /// <summary>
    /// 399 is the last ID in the 300 block. The 400–433 IDs declared below the 500 block fill the
    /// range between 400 and 500.
    /// </summary>
    public const int EID_Magic_Treasure_Update_Box = 399;

    /********************************EID_500***********************************/
    public const int EID_Set_Player_Build_Pos_Event = 500;
    /// <summary>
    /// The 500 block runs 500–511 with no gaps.
    /// </summary>
    public const int EID_Moved_Set_Button_State = 501;
    public const int EID_Get_email_Gift_byid = 502;
    public const int EID_Email_Get_Reward_Success = 503;
    public const int EID_Common_Reward_Items = 504;
    public const int EID_Event_Clear_Cur_City_info = 505;
    public const int EID_City_Change_Check_Event = 506;
    public const int EID_Bar_Guide_MianMenu = 507;
    public const int EID_Tips_Notify = 508;
    public const int EID_Update_Sign_Item = 509;
    public const int EID_Set_btn_PayActiv_State = 510;
    public const int EID_Set_First_Charge_Btn = 511;

    /// <summary>
    /// These IDs come after the 500 block in the source but are numerically below it; where a
    /// constant is declared has no effect on its value.
    /// </summary>
    public const int EID_Chat_Switch = 400;
    public const int EID_Chat_MyMesg = 401;
    public const int EID_Chat_Remove_Mesg = 402;

    public const int EID_Alliance_Create_Arms = 403;
    public const int EID_Alliance_Create_Arms_Over = 404;
    public const int EID_Alliance_Update_Donate = 405;
    public const int EID_Battle_Join_Mass = 406;
    public const int EID_Battle_Mass_User_Item = 407;

    public const int EID_Update_Daily_Task = 408;
    public const int EID_Update_Type_Daily_Task = 409;
    public const int EID_Update_Task_Fulfill_Time = 410;
    public const int EID_Get_Daily_Task_Reward = 411;

    /// <summary>
    /// UserLeagueData.Update_Info dispatches this at most once per call, with a Dictionary&lt;int,
    /// attr_info&gt; of the attributes whose field type is 50–61 or alliance power, and only when
    /// that dictionary is not empty.
    /// </summary>
    public const int EID_Up_Alliance_Attribute = 412;
    public const int EID_Close_Resource_List = 413;
    public const int EID_Get_Daily_Task_Cipher = 414;

    /*升级联盟目标*/
    public const int EID_Up_System_Target = 415;
    /*升级联盟科研*/
    public const int EID_Up_System_Research = 416;
    /*升级联盟改革*/
    public const int EID_Up_System_Reform = 417;
    public const int EID_Update_Bind_UI = 418;
    public const int EID_Unlock_Job = 419;
    public const int EID_Set_Hero_Job = 420;
    /*切换TabUI*/
    public const int EID_Swich_UI = 421;
    /*文化建设进度条更新*/
    public const int EID_UpdateCultureBar = 422;
    /*设置装备操作后的信息*/
    public const int EID_Operation_Equip = 423;
    public const int EID_Intensify_Equip = 424;
    public const int EID_Up_Relics_Worship = 425;
    public const int EID_Up_Relics_LegendInfo = 426;

    /*更新奖励展示*/
    public const int EID_Up_Show_Award = 427;
    public const int EID_Up_Job_Attri = 428;
    public const int EID_Up_Equip_State = 429;
    public const int EID_Refresh_UI = 430;
    public const int EID_Up_Seven_Award_State = 431;
    public const int EID_Up_Limit_Activit_State = 432;
    public const int EID_Building_Icon_State = 433;
    /**************************EID_600***************************/
    /*刷新新手引导界面显示*/
    public const int EID_Guide_Drama_Refresh_Kind_Map_Info = 600;
    /// <summary>
    /// The 600 block uses 600–603 only.
    /// </summary>
    public const int EID_UITrain_Fire = 601;
    /*更新下方达成状态*/
    public const int EID_TASK_DOWN_STATE = 602;
    /*缩略图引导*/
    public const int EID_Thumbnail_Pos = 603;
    /**************************EID_700***************************/
    /*王城加载完毕*/
    public const int EID_KingdomLoadDone = 700;
    /*加载城内建筑完成了通知WorldMgr接收*/
    public const int EID_CityLoadDone = 701;
    /*创建角色绑定完成*/
    public const int EID_Create_City_Bind_Over = 702;
    /*断线重连成功了不再显示*/
    public const int EID_LoingNetWorkState = 703;
    /// <summary>
    /// The 700 block ends at 704, leaving 705–799 unused in this class.
    /// </summary>
    public const int EID_StopRefreshLoadingState = 704;

    /**************************EID_800***************************/
    /* Ids that only had a name of their own (EventConst, EventTypes, CEvent ...), with no
     * matching id above; the old name is in the comment. */
    public const int EID_System_switchTouch = 800;  // AppEvent.System_switchTouch
    /// <summary>
    /// The 800 block is numbered 800 through 841 without gaps, so the next free value after it is
    /// 842.
    /// </summary>
    public const int EID_FenvebexLoginSDK_Success = 801; // CEvent.FenvebexLoginSDK_Success
    public const int EID_GlobalAndAlliance_Bottom_is_Show = 802; // CEvent.GlobalAndAlliance_Bottom_is_Show
    public const int EID_Kingdom_WildUI_Show = 803; // CEvent.kingdom_btn_is_show, EventTypeEnum.UI_KingdomWildUI
    public const int EID_CHECK_NEW_GUILD_CASTLE = 804; // CoreEvent.CHECK_NEW_GUILD_CASTLE
    public const int EID_EADD_FO_SIDE_MISSIONLIST = 805; // CoreEvent.EADD_FO_SIDE_MISSIONLIST
    public const int EID_ENTER_KINGDOM_MAP = 806;   // CoreEvent.ENTER_KINGDOM_MAP
    public const int EID_Pop_State = 807;           // CoreEvent.Pop_State
    public const int EID_ON_GUIDE_POWER = 808;      // CoreEventType.ON_GUIDE_POWER
    public const int EID_CLOSE_GUIDE = 809;         // CoreEvent_Type.CLOSE_GUIDE
    public const int EID_OPEN_NOTICE = 810;         // CoreEvent_Type.OPEN_NOTICE
    public const int EID_CET_MAP_Miss_ShowEditor = 811; // CoreEvtType.CET_MAP_Miss_ShowEditor
    public const int EID_TaskShowReward_Reopen = 812; // EUIEvent.UI_TASK_REWARD_SHOW, EventDefineEnum.TaskShowReward_Reopen
    public const int EID_EVENT_ALLIANCE_STATE_CHANGE = 813; // E_EVENTID.EVENT_ALLIANCE_STATE_CHANGE
    public const int EID_EVENT_HERO_HEADPPHONE_CHANGE = 814; // E_EVENTID.EVENT_HERO_HEADPPHONE_CHANGE
    public const int EID_EVENT_MISSION_MESSAGE = 815; // E_EVENTID.EVENT_MISSION_MESSAGE
    public const int EID_Active_Magic_Debuff_Effect = 816; // EventConst.Active_Magic_Debuff_Effect
    public const int EID_OnLogoClose = 817;         // EventConst.OnLogoClose
    public const int EID_OnSetTechTag = 818;        // EventConst.OnSetTechTag
    public const int EID_UIAddBarClose = 819;       // EventConst.UIAddBarClose
    public const int EID_UIAddBarFinished = 820;    // EventConst.UIAddBarFinished
    public const int EID_UI_Hide_SkillCasting_DistanceText = 821; // EventConst.UI_Hide_SkillCasting_DistanceText
    public const int EID_Tech_SelObj = 822;         // EventDefine.Tech_SelObj
    public const int EID_IsRed_Task = 823;          // EventDefineEnum.IsRed_Task
    public const int EID_EVENT_ACT_CENTER = 824;    // EventEnum.EVENT_ACT_CENTER
    public const int EID_UPDATE_EMPLOYPAGE = 825;   // EventEnum.UPDATE_EMPLOYPAGE
    public const int EID_ADD_GIFT_BADGE = 826;      // EventID.ADD_GIFT_BADGE
    public const int EID_UpdateMaskStatus = 827;    // EventID.EID_UpdateMaskStatus
    public const int EID_UpdatePingNetwork = 828;   // EventID.EID_UpdatePingNetwork
    public const int EID_QUEST_UPDATE_WEIGH = 829;  // EventID.QUEST_UPDATE_WEIGH
    public const int EID_EventID_ShowResComponent = 830; // EventIDs.EventID_ShowResComponent
    public const int EID_Event_Go_MyCastle = 831;   // EventName.Event_Go_MyCastle
    public const int EID_Alliance_TimerEvent = 832; // EventType.Alliance_TimerEvent
    public const int EID_Unified_UI_5006 = 833;     // EventTypeEnum.Unified_UI_5006
    public const int EID_CAMERA_GESTURE_CTRL = 834; // EventTypes.CAMERA_GESTURE_CTRL
    public const int EID_COUNTRY_CTRY_EVENT = 835;  // EventTypes.COUNTRY_CTRY_EVENT
    public const int EID_SCENE_IS_Changed = 836;    // EventTypes.SCENE_IS_Changed
    public const int EID_SWITCH_MAP_EFFECT = 837;   // EventTypes.SWITCH_MAP_EFFECT
    public const int EID_PropertyUpdateEventID = 838; // GameEventID.PropertyUpdateEventID
    public const int EID_ENABLE_MAINBTN = 839;      // MyEventType.ENABLE_MAINBTN
    public const int EID_FREE_GUIDE_ENABLE = 840;   // MyEventType.FREE_GUIDE_ENABLE
    /// <summary>
    /// This is the last constant. The semicolon after the closing brace below is legal in C# and
    /// does nothing.
    /// </summary>
    public const int EID_Open_Effect_Middle = 841;  // PanelEvent.Open_Effect_Middle
};
