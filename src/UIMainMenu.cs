/*
 * Runs the main in-game HUD. Open loads the MainMenuUI asset from the ui.ab bundle; once it
 * arrives, fillContent caches widgets by path in InitFields, sets up the cloud mask and fills the
 * account view. addEventListener and removeEventListener subscribe and unsubscribe the same game
 * events and C# events. The five bottom buttons share the pressed flags, CurShowBtn and
 * btn_Record, and BtnMoveDown raises or lowers each one by BottomBtnMove, so every raise needs a
 * matching lower. Time bars are cloned into a grid, counted per queue type in Dic_Progress to
 * toggle building effects, and finished by a coroutine, while Update counts down the world boss
 * timer and a four-label chat ticker scrolls new lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using LitJson;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 用于显示主面板
/// </summary>
public class UIMainMenu : UIBase
{
    /// <summary>
    /// Name of the prefab that Open requests from the ui.ab bundle; the loaded objects come back
    /// through onLoadRes.
    /// </summary>
    private readonly string UIAssetName = "MainMenuUI";
    public const float notifyViewTime = 2f;
    /// <summary>
    /// Passed as the length argument to CreatMainUITimeBar for every bar that AddTimeBar builds, so
    /// all bars in the grid share one length.
    /// </summary>
    private const int BarMaxLength = 240; // 时间条宽度
    /// <summary>
    /// Handed to TimebarPanel.InitFields as the height limit of the drop-down bar panel.
    /// </summary>
    private const int BarMaxHeight = 46; // 时间条最大高度
    /// <summary>
    /// Distance BtnMoveDown shifts a bottom button: a press adds 5 to its local y and a release
    /// subtracts 5, so each raise must be paired with exactly one lower or the button ends up
    /// offset from its layout spot. Example: y -40 pressed becomes -35, released returns to -40.
    /// </summary>
    private const int BottomBtnMove = 5;
    private GameObject Top;
    private GameObject Bottom;
    private UIPanel Bottom_Panel;
    private GameObject HidePartail;
    private UISprite UITopBg;
    private UISprite m_Alarm_Spr;
    private GameObject m_Alarm_Go;

    private GameObject m_btn_WorldBoss;
    private UILabel lblWorldBoss;
    private GameObject m_Alarm_Bg;
    private UIButton Btn_LeagueHelp;
    private UIButton Btn_OnLine;
    internal UIButton Btn_OnLine2;
    private UIButton LimitActiveBtn;
    private UIButton new_getHero;
    private Transform BtnAddAlliance;
    private UILabel LblAddAlliance;
    private UILabel onLine_Time;
    private UILabel onLine_Time2;

    private UIButton Btn_ToMapUI;
    private UIButton Btn_Alliance;
    private UIButton Btn_Mail;
    private UIButton Btn_More;
    private UIButton btn_Record;
    internal UIButton Btn_Mission;

    private UILabel Btn_Map_Lable;
    private UILabel Btn_Alliance_Lable;
    private UILabel Btn_More_Lable;
    private UILabel Btn_Mail_Lable;
    private UILabel Btn_Mission_Lable;

    private GameObject Go_Mission_Count;
    private UILabel lbl_Mission_Count;

    private GameObject Go_Task_Count;
    private UILabel lbl_Task_Count;

    private Transform RedPot;
    private Transform FX_UIAlliance;

    private GameObject HeadBase_User;
    private GameObject HeadBase_City;

    private UISprite Race_Pic;

    private UILabel Res_Wood;
    private UILabel Res_Stone;
    private UILabel Res_Iron;
    private UILabel Res_Food;
    private UILabel Res_Sliver;

    private GameObject BuffView;

    private GameObject m_Task_Go;
    private GameObject m_Task_Cont_Go;
    private UIButton m_Task_Btn;
    private UILabel m_Task_Cont;
    private GameObject m_Task_Guide_Hand;
    /// <summary>
    /// Mirrors whether m_Task_Guide_Hand is active, so Show_Task_Guide only calls SetActive when
    /// the wanted state differs from the current one.
    /// </summary>
    private bool Guide_Hand_Show = false;
    /// <summary>
    /// Set by Update_Task_Panel: true when the task strip shows a finished task, which makes a tap
    /// in Btn_Onclik_Task_Tips request the reward instead of starting the task guide.
    /// </summary>
    private bool m_Reward_Type = false;
    private GameObject m_Task_Icon1;
    private GameObject m_Task_Icon2;
    
    private GameObject m_Guid_Hand;

    private ChatLabel ChartCont01;
    private ChatLabel ChartCont02;
    private ChatLabel ChartCont03;
    private ChatLabel ChartCont04;
    private Transform face;

    /// <summary>
    /// Maps the kingdom and alliance channel flag transforms to their original local positions,
    /// recorded once in OnInintChat; SwitchChatType swaps or restores the flags by reading these
    /// saved positions.
    /// </summary>
    private Dictionary<Transform, Vector3> chartType;

    private GameObject ProgressBarItem;
    private UIGrid ProgressGrid;
    private GameObject ProgressPanel;
    private UIButton ProgressBtn;
    private mDropDownPanel TimebarPanel;
    /// <summary>
    /// Per time-queue type, 1 after a bar of that type was added and 0 after one closed or
    /// finished; only Develop, Troop, Trap and UnlockLand are stored. Check_ProgressBar and
    /// Check_Unlock_Land read it to decide which building effects to show, and Clear_Cur_City_info
    /// empties it.
    /// </summary>
    private Dictionary<TimeQueueType, int> Dic_Progress = new Dictionary<TimeQueueType, int>();
    /// <summary>
    /// Land id that currently carries the "Land_Fx" marker; 0 means no marker has been placed, so
    /// the remove calls are skipped.
    /// </summary>
    private int m_Guid_UnlockLand_id = 0;
    private Queue<NotifyInfo> NotifyList = new Queue<NotifyInfo>();

    private Transform UIFX_Power;
    private Transform UIFX_Popu;
    private TweenScale UIFX_PowerText;

    private GameObject m_email_spr;
    private UILabel m_email_lbl_Num;

    private GameObject m_Alliance_Btn_State;
    private GameObject m_Alliance_WC_spr;
    private UILabel m_Alliance_WC_Num;

    private Transform m_Magicbar_spr;
    private Transform m_Magicbra_Top;

    private Transform npcTalk;
    /// <summary>
    /// Magic fill ratio from the last visible UpdateMagicView; comparing the old value against 1
    /// lets that method raise the magic-full tip only when the ratio moves from below full to full.
    /// </summary>
    private float propotion;
    private bool Notifying;

    /// <summary>
    /// Which bottom panel is open: 0 none, 1 alliance, 2 more, 3 mail, 4 shop. ResetBottomBtns
    /// reads it to close the open panel before another one opens.
    /// </summary>
    private int CurShowBtn;
    /// <summary>
    /// True while the map button has switched to the kingdom scene; ChangeScence picks its branch
    /// from this flag and then flips it.
    /// </summary>
    private bool BtnMapPressed;
    private bool BtnMorePressed;
    private bool BtnAlliPressed;
    private bool BtnMailPressed;
    private bool BtnMisoPressed;
    /// <summary>
    /// Target coordinates handed to Change_Scene when switching to the kingdom map; set from the
    /// current castle position in Btn_ChangeMap or from a link event in OnChangeMap_Link.
    /// </summary>
    public Vctor2 vec_tiaozhuan;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so other code sees null once the menu object is gone.
    /// </summary>
    public static UIMainMenu Instance;

    protected void Awake()
    {
        Instance = this;
    }

    protected void OnDestroy()
    {
        // Stops the repeating heroic-point timer started in RefreshAccountView, whose delegate
        // reads HeadBase_User and would otherwise keep running against a destroyed object;
        // DOTween.Pause then pauses tweens whose target or id is this component.
        TimerUtil.ClearTimer(timeidHp);
        DOTween.Pause(this);
        Instance = null;
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset arrives asynchronously; onLoadRes receives the loaded objects and continues
        // the setup.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        // A fresh dictionary on each load means the four Add calls in OnInintChat's delayed timer
        // start from an empty map, so Dictionary.Add never meets a duplicate key.
        chartDict = new Dictionary<UILabel, Vector3>();
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Every subscription here has a twin in removeEventListener with the same event id, payload
    /// type and handler; adding one without the other leaves a handler that keeps firing after the
    /// menu closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshRedPotAlliace, OnRefresh_RedPot);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_MainMenu);
        EventMgr.Instance.AddEventListener<mProgressBar>(ECoreEventType.EID_UIAddBarClose, OnCloseTimeBar);
        EventMgr.Instance.AddEventListener<mProgressBar>(ECoreEventType.EID_UIAddBarFinished, OnTimeBarFinished);
        EventMgr.Instance.AddEventListener<BarInfo>(ECoreEventType.EID_AddTimeBar, OnAddTimeBar);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Enter_Game_Show, Enter_Game_Show);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UpdatePopuBar, OnUpdatePopuBar);

        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_SetAlert, OnSetAlert);
        EventMgr.Instance.AddEventListener<Vctor2>(ECoreEventType.EID_ChangeMap_Link, OnChangeMap_Link);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Set_Main_Btn_Num_State);

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_BtnAlliHelpCount, OnUpdateAllianceCount);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RefreshProBarHelp, OnRefreProBarForLeague);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Reflash_MailPanel, OnReflash_MailPanel);

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_InitMainTimeBar, OnInitMainUIBar);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_InitMagicView, OnUpdateMagicView);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_StopAllBar, OnStopAllBar);

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_SetBuffNum, OnSetBuffViewNum);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_SetBuffNumEnable, OnEnableBuffVewNum);

        EventMgr.Instance.AddEventListener<List<UIFxInfo>>(ECoreEventType.EID_ShowMainUIFX, OnShowMainUIFX);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_OpenCloudMotion, OnOpenCloudMask);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_PressMainBtmBtn, OnPressBottomBtn);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_ChangButtomDepth, ChangButtomDepth);

        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_Update_Task_Id, Update_Task_Id);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_OpenCloudMask, OpenCloudMask);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_ChangMap_Event, ChangMap_Event);

        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer,
        OnUpChatInfo);
        EventMgr.Instance.AddEventListener<ChatMessageType>(ECoreEventType.EID_Chat_Switch, SwitchChatType);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Change_Top_State,Change_Top_State);
        EventMgr.Instance.AddEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_MyMesg,
                                                                                   OnUpChatInfo);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, Update_Task_Guide_MianMenu);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_OnSet_Magic_Debuff_Effect, OnSet_Magic_Debuff_Effect);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Event_CorEvent_CloseMask, CorEvent_CloseMask);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MoveDownBottomBtn, MoveDownBottomBtn);
        EventMgr.Instance.AddEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetPlayerPanAttiInfo,SetBottomPartInfo);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Event_Clear_Cur_City_info, Clear_Cur_City_info);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_City_Change_Check_Event, City_Change_Check_Event);
        EventMgr.Instance.AddEventListener<TimeQueueType>(ECoreEventType.EID_Bar_Guide_MianMenu, Bar_Guide_MianMenu);
        // This event is registered through the uint-cast overload, and removeEventListener uses
        // the same form, so both calls refer to the same entry.
        EventMgr.Instance.AddEventListener<int>((uint)ECoreEventType.EID_ReConnectSucceed, ReConnect_TaskEvent);

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_CityLoadDone, OnCityLoadDone);
		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Set_btn_PayActiv_State,Set_btn_PayActiv_State);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);

        // These are plain C# events on TickMgr and EventSysteam rather than EventMgr entries; the
        // matching -= lines in removeEventListener release the delegates that point back at this
        // menu.
        TickMgr.Instance.OnLineTick += OnlineTick;
        TickMgr.Instance.OnLineOver += OnLineOver;
        EventSysteam.upHeroState += EnableBuffVewNum;
        EventSysteam.OnEnableMainBtn += UpdateMainBtn;
        EventSysteam.OnServerResp += OnServerResp;
        
    }


    /// <summary>
    /// Turns the city buff and magic buff buttons on or off together when
    /// EventSysteam.OnEnableMainBtn fires.
    /// </summary>
    void UpdateMainBtn(Boolean arg)
    {
        try
        {
            getElement<UIButton>(BuffView.transform, "btn_CityBuff").enabled = arg;
            getElement<UIButton>(BuffView.transform, "btn_MagicBuff").enabled = arg;
        }
            
        catch
        {

        }
    }

    /// <summary>
    /// Only packets with protocol ID 4731 are handled here. The payload is deserialized into
    /// TickMgr's shared WorldBossStateResponse: state 0 clears the label, state 1 shows the
    /// remaining time, and any other state shows the localized text cached in world12.
    /// </summary>
    void OnServerResp(MessagePacket mp)
    {
        if (mp == null)
            return;

        if (mp.protocolID == 4731)
        {
            // Stored on TickMgr rather than locally so Update can keep counting the same response
            // down every frame.
            TickMgr.Instance.WorldBossStateResponse = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_State_response>(mp.buffer);
            if (TickMgr.Instance.WorldBossStateResponse.state == 0)
            {
                lblWorldBoss.text = string.Empty;

            }
            else if (TickMgr.Instance.WorldBossStateResponse.state == 1)
            {
                lblWorldBoss.text = UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
            }
            else
            {
                lblWorldBoss.text = world12;
            }
        }
    }

    /// <summary>
    /// Frame time gathered toward the next one-second step of the world boss countdown; it resets
    /// to 0 on each step and drops any excess, so two 0.6 s frames make one step and the extra 0.2
    /// s is lost.
    /// </summary>
    private float _durBoss = 0;
    /// <summary>
    /// Filled with the localized "world_boss_12" text at the start of fillContent, before any
    /// server response can read it.
    /// </summary>
    string world12 = "";
    /// <summary>
    /// For boss states 1 and 2, shows the boss button only in the kingdom scene and ticks left_time
    /// down once per accumulated second, recoloring the label on each tick; state 0 hides the
    /// button. With no response yet, nothing changes.
    /// </summary>
    void Update()
    {
        if (TickMgr.Instance.WorldBossStateResponse != null
            && (TickMgr.Instance.WorldBossStateResponse.state == 1
            || TickMgr.Instance.WorldBossStateResponse.state == 2))
        {
            // Unity's null check on the GameObject; the field stays null until InitFields has run.
            if (m_btn_WorldBoss)
            {
                m_btn_WorldBoss.gameObject.SetActive(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom);
            }

            if (TickMgr.Instance.WorldBossStateResponse.left_time > 0)
            {
                _durBoss += Time.deltaTime;
                if (_durBoss > 1)
                {
                    _durBoss = 0;
                    // Decrements the shared response itself, so OnServerResp and any other reader
                    // see the same countdown; the surrounding guard stops it at 0.
                    TickMgr.Instance.WorldBossStateResponse.left_time -= 1;

                    // NGUI color tags wrap the time: green while state is 1, red for other
                    // counting states, with "[-]" closing the color.
                    if (TickMgr.Instance.WorldBossStateResponse.state == 1)
                    {
                        //世界BOSS报名时间 时间是绿色
                        lblWorldBoss.text = "[00F600]" + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time) + "[-]";
                    }
                    else
                    {
                        //世界BOSS进行时间 时间是红色
                        lblWorldBoss.text = "[FF2200]" + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time) + "[-]";
                    }


                }
            }
        }
        else
        {
            if (TickMgr.Instance.WorldBossStateResponse != null && TickMgr.Instance.WorldBossStateResponse.state == 0)
            {
                if (m_btn_WorldBoss)
                {
                    m_btn_WorldBoss.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Runs when TickMgr reports the online gift timer is over: once left_time is 0, Btn_OnLine2 is
    /// shown with the localized "dragon_gift_7" text and Btn_OnLine is hidden. It also removes the
    /// join-alliance prompt once the player is in an alliance.
    /// </summary>
    private void OnLineOver()
    {
        if (DataMgr.Instance.UserData.HadJoinAlliance && BtnAddAlliance)
        {
            // Destroys the prompt's parent, which holds both the JinBi button and its lbl_Time
            // label, and nulls the field so Unity's null check skips this block on later ticks.
            DestroyImmediate(BtnAddAlliance.transform.parent.gameObject);
            BtnAddAlliance = null;
        }

        // With no online box data, the button visibility is left as it is.
        if (TickMgr.Instance.onLineBox != null)
        {
            if (TickMgr.Instance.onLineBox.left_time == 0)
            {
                if (Btn_OnLine.gameObject.activeSelf)
                    Btn_OnLine.gameObject.SetActive(false);
                if (!Btn_OnLine2.gameObject.activeSelf)
                    Btn_OnLine2.gameObject.SetActive(true);

                onLine_Time2.text = I18N.T("dragon_gift_7");
                onLine_Time.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Id of the repeating timer made in RefreshAccountView; -1 until the first one exists. It is
    /// cleared before each new timer and in OnDestroy, so only one timer runs at a time.
    /// </summary>
    int timeidHp = -1;
    /// <summary>
    /// Each tick while the gift countdown is positive shows the formatted time on Btn_OnLine
    /// ("Top/Treasure_Line2") and hides Btn_OnLine2 ("Top/Treasure_Line"); SetActive runs only when
    /// the state differs. The alliance prompt removal here matches OnLineOver.
    /// </summary>
    private void OnlineTick()
    {
        if (DataMgr.Instance.UserData.HadJoinAlliance && BtnAddAlliance)
        {
            DestroyImmediate(BtnAddAlliance.transform.parent.gameObject);
            BtnAddAlliance = null;
        }
        if (TickMgr.Instance.onLineBox != null)
        {
            if (TickMgr.Instance.onLineBox.left_time > 0)
            {
                if (!Btn_OnLine.gameObject.activeSelf)
                    Btn_OnLine.gameObject.SetActive(true);
                if (Btn_OnLine2.gameObject.activeSelf)
                    Btn_OnLine2.gameObject.SetActive(false);

                onLine_Time.text = UIUsefulTool.FormatTimeStr(TickMgr.Instance.onLineBox.left_time);
                onLine_Time2.text = string.Empty;
            }
        }
        else
        {
            Log.W("UIMainMenu OnlineTick 为空");
        }
    }

    /// <summary>
    /// The order matters: world12 is cached before anything reads it, InitFields fills the widget
    /// fields that RefreshAccountView uses, and then the online buttons start in the right state —
    /// countdown when left_time &gt; 0, otherwise the over state, including when no box data exists
    /// yet.
    /// </summary>
    protected override void fillContent()
    {
        world12 = I18N.T("world_boss_12");
        InitFields();
        InitCloudMask();
        RefreshAccountView();
        if (TickMgr.Instance.onLineBox != null)
        {
            if (TickMgr.Instance.onLineBox.left_time > 0)
            {
                OnlineTick();
            }
            else
            {
                OnLineOver();
            }
        }
        else
        {
            OnLineOver();
        }
    }

    /// <summary>
    /// Left empty; the localized texts are set in InitFields and Init_Language instead.
    /// </summary>
    protected override void handleLanguage()
    {
    }

    /// <summary>
    /// Mirrors addEventListener entry for entry, including the uint-cast ReConnectSucceed removal
    /// and the five C# event unsubscriptions.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshRedPotAlliace, OnRefresh_RedPot);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_MainMenu);
        EventMgr.Instance.RemoveEventListener<mProgressBar>(ECoreEventType.EID_UIAddBarClose, OnCloseTimeBar);
        EventMgr.Instance.RemoveEventListener<mProgressBar>(ECoreEventType.EID_UIAddBarFinished, OnTimeBarFinished);
        EventMgr.Instance.RemoveEventListener<BarInfo>(ECoreEventType.EID_AddTimeBar, OnAddTimeBar);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Enter_Game_Show, Enter_Game_Show);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UpdatePopuBar, OnUpdatePopuBar);

        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_SetAlert, OnSetAlert);

        EventMgr.Instance.RemoveEventListener<Vctor2>(ECoreEventType.EID_ChangeMap_Link, OnChangeMap_Link);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, Set_Main_Btn_Num_State);

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_BtnAlliHelpCount, OnUpdateAllianceCount);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RefreshProBarHelp, OnRefreProBarForLeague);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Reflash_MailPanel, OnReflash_MailPanel);

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_InitMainTimeBar, OnInitMainUIBar);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_InitMagicView, OnUpdateMagicView);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_StopAllBar, OnStopAllBar);

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_SetBuffNum, OnSetBuffViewNum);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_SetBuffNumEnable, OnEnableBuffVewNum);

        EventMgr.Instance.RemoveEventListener<List<UIFxInfo>>(ECoreEventType.EID_ShowMainUIFX, OnShowMainUIFX);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_OpenCloudMotion, OnOpenCloudMask);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_PressMainBtmBtn, OnPressBottomBtn);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_ChangButtomDepth, ChangButtomDepth);
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_Update_Task_Id, Update_Task_Id);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_OpenCloudMask, OpenCloudMask);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_ChangMap_Event, ChangMap_Event);

        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer,
         OnUpChatInfo);
        EventMgr.Instance.RemoveEventListener<ChatMessageType>(ECoreEventType.EID_Chat_Switch, SwitchChatType);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Change_Top_State,Change_Top_State);
        EventMgr.Instance.RemoveEventListener<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_MyMesg,
                                                                                      OnUpChatInfo);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Task_Guide_MianMenu, Update_Task_Guide_MianMenu);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_OnSet_Magic_Debuff_Effect, OnSet_Magic_Debuff_Effect);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Event_CorEvent_CloseMask, CorEvent_CloseMask);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MoveDownBottomBtn, MoveDownBottomBtn);
        EventMgr.Instance.RemoveEventListener<Dictionary<int, attr_info>>(ECoreEventType.EID_SetPlayerPanAttiInfo,SetBottomPartInfo);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Event_Clear_Cur_City_info, Clear_Cur_City_info);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_City_Change_Check_Event, City_Change_Check_Event);
        EventMgr.Instance.RemoveEventListener<TimeQueueType>(ECoreEventType.EID_Bar_Guide_MianMenu, Bar_Guide_MianMenu);
        EventMgr.Instance.RemoveEventListener<int>((uint)ECoreEventType.EID_ReConnectSucceed, ReConnect_TaskEvent);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_CityLoadDone, OnCityLoadDone);

		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Set_btn_PayActiv_State,Set_btn_PayActiv_State);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);
        TickMgr.Instance.OnLineTick -= OnlineTick;
        TickMgr.Instance.OnLineOver -= OnLineOver;
        EventSysteam.upHeroState -= EnableBuffVewNum;
        EventSysteam.OnEnableMainBtn -= UpdateMainBtn;
        EventSysteam.OnServerResp -= OnServerResp;
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

    
    
    /// <summary>
    /// Reads only key 2 (named power) from the attribute map, stores its int64 value through
    /// DataMgr.UpdateUserPower and shows the stored power with the "N0" format, so 1234567 shows
    /// with group separators such as "1,234,567". Other keys and a null map are ignored.
    /// </summary>
    void SetBottomPartInfo(CoreEvent<Dictionary<int,attr_info>> e)
    {
        var data = e.Data;
        if (data !=null)
        {
            const int power = 2;
            if (data.ContainsKey(power))
            {            
                attr_info info = data[power];
                DataMgr.Instance.UpdateUserPower(info.int64value);
                 this.getElement<UILabel>(HidePartail.transform, "Strength/lbl_Num").text =
            DataMgr.Instance.UserData.Power.ToString("N0");
            }
        }

    }

    /// <summary>
    /// Caches every widget by its hierarchy path and wires click handlers. Calls that end in
    /// FindChild(...).gameObject or GetComponent throw if a path is missing from the prefab, so
    /// renaming nodes in the prefab means updating these strings.
    /// </summary>
    private void InitFields()
    {
        Top = getChild("Top").gameObject;
        Bottom = getChild("Bottom").gameObject;
        Bottom_Panel = Bottom.GetComponent<UIPanel>();
        HidePartail = getChild("Top/HidePartail").gameObject;
        UITopBg = getElement<UISprite>("Top/TopBg");

        Btn_ToMapUI = getElement<UIButton>("Bottom/Btns/btn_Map");
        Btn_Alliance = getElement<UIButton>("Bottom/Btns/btn_Alliance");
        Btn_More = getElement<UIButton>("Bottom/Btns/btn_More");
        Btn_Mail = getElement<UIButton>("Bottom/Btns/btn_Email");
        Btn_Mission = getElement<UIButton>("Bottom/Btns/btn_Task");

        Btn_OnLine = getElement<UIButton>("Top/Treasure_Line2");
        Btn_OnLine2 = getElement<UIButton>("Top/Treasure_Line");

        LimitActiveBtn = getElement<UIButton>("Top/HidePartail/btn_limitActivit");


        // Only z is changed, to 500, on both online gift buttons; x and y keep the prefab layout.
        var pos = Btn_OnLine.transform.localPosition;
        Btn_OnLine.transform.localPosition = new Vector3(pos.x, pos.y, 500);

        pos = Btn_OnLine2.transform.localPosition;
        Btn_OnLine2.transform.localPosition = new Vector3(pos.x, pos.y, 500);

        UILabel labActZ = getElement<UILabel>(LimitActiveBtn.transform, "Label");
        labActZ.text = I18N.T("time_limited_event_12");
        // Starts hidden; UpActivitScoreState shows it again for codes 2 and 3.
        LimitActiveBtn.gameObject.SetActive(false);

        this.LimitActiveBtn.onClick.Add(new EventDelegate(delegate()
        {
            UIMgr.Instance.Open(EUIPage.UI_Open_Limit_Activites);
        }));


        //删除掉领取上线礼包的旧动画组件
        TweenPosition component = this.Btn_OnLine2.GetComponent<TweenPosition>();
        // Unity's Destroy removes the component at the end of the frame, so the old tweens no
        // longer play on this button.
        if (component)
        {
            Destroy(component);
        }
        TweenScale component2 = this.Btn_OnLine2.GetComponent<TweenScale>();
        if (component2)
        {
            Destroy(component2);
        }

        BtnAddAlliance = getChild("Top/JinBi/JinBi");
        LblAddAlliance = getElement<UILabel>("Top/JinBi/lbl_Time");
        LblAddAlliance.text = (I18N.T("27"));
        // Attaches UIAddAlliance at runtime to the join-alliance button; the whole JinBi group is
        // destroyed later once the player has joined an alliance.
        BtnAddAlliance.gameObject.AddComponent<UIAddAlliance>();

        this.onLine_Time = getElement<UILabel>(this.Btn_OnLine.transform, "lbl_Time");
        this.onLine_Time2 = getElement<UILabel>(this.Btn_OnLine2.transform, "lbl_Time");
        this.Btn_LeagueHelp = getElement<UIButton>("Top/btn_AlliHelp");
        this.new_getHero = getElement<UIButton>("Top/HidePartail/Btn_Hero");
        npcTalk = getElement<Transform>("Top/npcTalk");
        var lv9 = getElement<UILabel>(npcTalk, "NpcGroup/Label");
        lv9.text = I18N.T("hero_tips_5");
        npcTalk.gameObject.SetActive(false);
        // Tapping the NPC bubble opens the newest hero through BtnEventGetHero and then hides the
        // bubble again.
        UIEventListener.Get(getElement<Transform>(npcTalk, "NpcGroup/bg").gameObject).onClick = (GameObject go) =>
        {
            BtnEventGetHero(go);
            npcTalk.gameObject.SetActive(false);
        };

        Btn_Map_Lable = getElement<UILabel>("Bottom/Btns/btn_Map/Label");
        Btn_Alliance_Lable = getElement<UILabel>("Bottom/Btns/btn_Alliance/Label");
        Btn_More_Lable = getElement<UILabel>("Bottom/Btns/btn_More/Label");
        Btn_Mail_Lable = getElement<UILabel>("Bottom/Btns/btn_Email/Label");
        Btn_Mission_Lable = getElement<UILabel>("Bottom/Btns/btn_Task/Label");
    

        Btn_Map_Lable.text = (I18N.T("btn_city_22"));
        Btn_Alliance_Lable.text = (I18N.T("union_144"));
        Btn_More_Lable.text = (I18N.T("interior_1"));
        Btn_Mail_Lable.text = (I18N.T("mail"));
        Btn_Mission_Lable.text = (I18N.T("item_info_1"));

        // The "State" badge on the More button; Upadte_Task_Count writes the overall pending total
        // into its label.
        this.Go_Mission_Count = Btn_More.transform.FindChild("State").gameObject;
        this.lbl_Mission_Count = Go_Mission_Count.transform.FindChild("sprNum/lbl_Num").GetComponent<UILabel>();

        this.Go_Task_Count = this.getElement<Transform>(HidePartail.transform, "Task/Icon1/sprNum").gameObject;
        this.lbl_Task_Count = getElement<UILabel>(Go_Task_Count.transform, "lbl_Num");

        m_Alarm_Go = getChild("Top/btn_Alert").gameObject;
        m_btn_WorldBoss = getChild("Top/btn_WorldBoss").gameObject;
        lblWorldBoss = getElement<UILabel>(m_btn_WorldBoss.transform, "lbl_Name");
        getChild(m_btn_WorldBoss.transform, "HelpNum").gameObject.SetActive(false);
        // Hidden until Update sees boss state 1 or 2 while the kingdom scene is active.
        m_btn_WorldBoss.SetActive(false);


        UIEventListener.Get(m_Alarm_Go.gameObject).onClick = Btn_m_Alarm_Btn;
        UIEventListener.Get(m_btn_WorldBoss).onClick = ClickBtnWorldBoss;
        m_Alarm_Spr = m_Alarm_Go.GetComponent<UISprite>();
        m_Alarm_Bg = m_Alarm_Go.transform.FindChild("RedBroder").gameObject;

        HeadBase_User = getChild("Top/LeftTopFunction/HeadBase").gameObject;
        HeadBase_City = getChild("Top/LeftTopFunction/WildHead").gameObject;

        Race_Pic = getElement<UISprite>("Top/HidePartail/RaceFlag");


        Res_Stone = getElement<UILabel>("Top/Resource/btn_Stone/lbl_Count");
        Res_Wood = getElement<UILabel>("Top/Resource/btn_Wood/lbl_Count");
        Res_Iron = getElement<UILabel>("Top/Resource/btn_Iron/lbl_Count");
        Res_Food = getElement<UILabel>("Top/Resource/btn_Food/lbl_Count");
        Res_Sliver = getElement<UILabel>("Top/Resource/btn_Sliver/lbl_Count");

        BuffView = getChild("Top/buff_View").gameObject;
        m_Task_Go = getChild("Top/HidePartail/Task").gameObject;
        m_Task_Icon1 = m_Task_Go.transform.FindChild("Icon1").gameObject;
        m_Task_Icon2 = m_Task_Go.transform.FindChild("Icon2").gameObject;
        m_Task_Cont_Go = m_Task_Go.transform.FindChild("InfoPan").gameObject;

        m_Task_Btn = m_Task_Cont_Go.GetComponent<UIButton>();
        m_Task_Cont = m_Task_Cont_Go.transform.FindChild("lbl_Cont").GetComponent<UILabel>();
        m_Task_Guide_Hand = m_Task_Go.transform.FindChild("eff_Hand").gameObject;
        m_Task_Guide_Hand.SetActive(false);
        m_Task_Cont_Go.SetActive(false);

        UIFX_Power = getChild("MainUIFX/FX_Power");
        UIFX_Popu = getChild("MainUIFX/FX_Popu");
        UIFX_PowerText = getElement<TweenScale>(HidePartail.transform,"Strength");

        ProgressBarItem = getChild("BarItem").gameObject;
        ProgressPanel = getChild("Top/BarPanel").gameObject;
        ProgressGrid = getElement<UIGrid>(ProgressPanel.transform,"ScrollView/BarGrid");
        ProgressBtn = getElement<UIButton>(ProgressPanel.transform,"btn_More");
        // The drop-down panel is added at runtime and given the panel widget, the expand button,
        // the grid, the bar count label and BarMaxHeight; RefreshBarPanel later feeds it the
        // sorted bars.
        TimebarPanel = ProgressPanel.AddComponent<mDropDownPanel>();
        TimebarPanel.InitFields(ProgressPanel.GetComponent<UIWidget>(), ProgressBtn, ProgressGrid,
        ProgressBtn.transform.FindChild("lbl_barNum").GetComponent<UILabel>(), BarMaxHeight);
        m_Alliance_Btn_State = Btn_Alliance.transform.FindChild("State").gameObject;
        m_Alliance_WC_spr = m_Alliance_Btn_State.transform.FindChild("sprNum").gameObject;
        m_Alliance_WC_Num = m_Alliance_WC_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();
        // The alliance war count badge, red dot and war effect all start hidden until
        // Upadte_War_Count or OnRefresh_RedPot turn them on.
        m_Alliance_WC_spr.SetActive(false);
        RedPot = m_Alliance_Btn_State.transform.FindChild("Red").transform;
        RedPot.gameObject.SetActive(false);

        FX_UIAlliance = m_Alliance_Btn_State.transform.FindChild("FX_UIAlliance_New");
        FX_UIAlliance.gameObject.SetActive(false);

        m_email_spr = Btn_Mail.transform.FindChild("sprNum").gameObject;
        m_email_lbl_Num = m_email_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();
        m_email_spr.SetActive(false);

        m_Magicbar_spr = getChild("Top/MagicBar/spr_Inner");
        m_Magicbra_Top = m_Magicbar_spr.FindChild("TopWidget");

        // The pay activity button starts hidden; Set_btn_PayActiv_State shows it for states 1 and
        // 2.
        m_Spr_btn_PayActiv = getElement<UISprite>("Top/HidePartail/btn_PayActiv");
        m_btn_PayActiv_FX= m_Spr_btn_PayActiv.transform.FindChild("FXRoot").gameObject;
        m_Lbl_PayActiv = getElement<UILabel>("Top/HidePartail/btn_PayActiv/lbl_LeftTime");
        // The handler is named by a string that matches a method of this class, so renaming that
        // method means editing the string as well.
        setButtonClickEvent(m_Spr_btn_PayActiv.gameObject.GetComponent<UIButton>(),this,"Btn_btn_PayActiv");
        m_Spr_btn_PayActiv.gameObject.SetActive(false);
        UIEventListener.Get(m_Task_Go).onClick = Btn_Onclik_OpenTask;
        UIEventListener.Get(m_Task_Cont_Go).onClick = Btn_Onclik_Task_Tips;

        Transform vipLevTrans = getElement<Transform>(HidePartail.transform, "VIP");
        UIEventListener.Get(vipLevTrans.gameObject).onClick = (GameObject go) =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Vip_Interface);
        };


        // Same string binding for the bottom row; note that the Btn_Mission button is bound to
        // Btn_ShopPanel and opens the item/shop page.
        setButtonClickEvent(Btn_ToMapUI, this, "Btn_ChangeMap");
        setButtonClickEvent(Btn_Alliance, this, "Btn_AlliPanel");
        setButtonClickEvent(Btn_More, this, "Btn_MorePanel");
        setButtonClickEvent(Btn_Mail, this, "Btn_MailPanel");
        setButtonClickEvent(Btn_Mission, this, "Btn_ShopPanel");

        // Each resource button passes its Res_Type name as the argument, which Btn_ShowResPanel
        // forwards to UI_ResourseList to pick the resource.
        setButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Stone"), this, "Btn_ShowResPanel", Res_Type.stone.ToString());
        setButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Wood"), this, "Btn_ShowResPanel", Res_Type.wood.ToString());
        setButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Food"), this, "Btn_ShowResPanel", Res_Type.food.ToString());
        setButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Iron"), this, "Btn_ShowResPanel", Res_Type.iron.ToString());
        setButtonClickEvent(getElement<UIButton>("Top/Resource/btn_Sliver"), this, "Btn_ShowResPanel", Res_Type.sliver.ToString());

        setButtonClickEvent(getElement<UIButton>(HeadBase_City.transform, "spr_Head"), this, "BtnEventCityView");
        setButtonClickEvent(getElement<UIButton>(HeadBase_User.transform, "spr_Head"), this, "BtnEventHeroView");
        setButtonClickEvent(new_getHero, this, "BtnEventHero");
        setButtonClickEvent(Btn_LeagueHelp, this, "BtnEventOpenLeagueHelp");
        setButtonClickEvent(Btn_OnLine, this, "BtnEventOpenSystemOnLine");
        setButtonClickEvent(Btn_OnLine2, this, "BtnEventOpenSystemOnLine");
        setButtonClickEvent(getElement<UIButton>(BuffView.transform, "btn_CityBuff"), this, "BtnBuffNum_City");
        setButtonClickEvent(getElement<UIButton>(BuffView.transform, "btn_MagicBuff"), this, "BtnBuffNum_Magic");
        setButtonClickEvent(getElement<UIButton>(HidePartail.transform, "Strength"), this, "BtnStrangth_View");
        setButtonClickEvent(getElement<UIButton>(HidePartail.transform, "Gold"), this, "BtnGold_View");

        // Chat setup comes last because it reads labels under "Chat" and starts the delayed timer
        // that fills chartDict.
        OnInintChat();
    }


    private void Btn_m_Alarm_Btn(GameObject ob)
    {
        UIMgr.Instance.Open(EUIPage.UI_Recon_Pasiva_Info);
        

    }
    private void ClickBtnWorldBoss(GameObject ob)
    {
        UIMgr.Instance.Open(EUIPage.UI_World_Boss);
    }

    /// <summary>
    /// Called from Enter_Game_Show rather than InitFields, so the task title label is localized
    /// when the game view is entered.
    /// </summary>
    private void Init_Language()
    {
        m_Task_Go.transform.FindChild("Icon1/Lbl_Title").GetComponent<UILabel>().text =I18N.T("task_17");
    }

    /// <summary>
    /// The cloud mask lives under UIMgr's UIROOT, not under this menu, so it can cover the whole
    /// screen; bg1 and bg2 are the two cloud halves.
    /// </summary>
    private Transform MaskTransform;
    private Transform m_Cloud1;
    private Transform m_Cloud2;
    /// <summary>
    /// Set when the clouds start closing in and cleared only when the opening-out tween completes,
    /// so a second open request is ignored while a mask is up or still leaving.
    /// </summary>
    private bool isMasking = false;
    private void InitCloudMask()
    {
        MaskTransform = UIMgr.Instance.UIROOT.transform.FindChild("Mask");
        m_Cloud1 = MaskTransform.FindChild("bg1");
        m_Cloud2 = MaskTransform.FindChild("bg2");
    }

    private void OpenCloudMask(CoreEvent<bool> e)
    {
        On_Open_CloudMask(e.Data);
    }

    /// <summary>
    /// Activates the mask, slides the clouds to x = 100 and x = -100 over one second and blocks
    /// screen touches. With isAutoOpen it schedules On_Close_CloudMask after one second, when the
    /// closing-in tweens end.
    /// </summary>
    private void On_Open_CloudMask(bool isAutoOpen)
    {
        if (isMasking)
            return;

        MaskTransform.gameObject.SetActive(true);
        DOTween.To(()=>m_Cloud1.localPosition,x=>m_Cloud1.localPosition = x,new Vector3(100, 0, 0),1).SetEase(Ease.Linear);
        DOTween.To(()=>m_Cloud2.localPosition,x=>m_Cloud2.localPosition = x,new Vector3(-100, 0, 0),1).SetEase(Ease.Linear);

        // Paired with FreeScreenTouch in OnCloudMaskFinished; if the close path never runs,
        // touches stay blocked.
        UIMgr.Instance.BlockingScreenTouch(0);
        isMasking = true;
        if (isAutoOpen)
            Invoke("On_Close_CloudMask", 1);
    }


    private void CorEvent_CloseMask(CoreEvent<bool> e)
    { 
      On_Close_CloudMask();
    }


    /// <summary>
    /// Slides the clouds apart to x = 1000 and x = -1000 over one second. Only the first tween
    /// carries OnComplete, so OnCloudMaskFinished runs once, and isMasking stays true until then.
    /// </summary>
    private void On_Close_CloudMask()
    {
        if (!isMasking)
            return;
          
        DOTween.To(()=>m_Cloud1.localPosition,x=>m_Cloud1.localPosition = x,new Vector3(1000, 0, 0),1).SetEase(Ease.Linear).OnComplete(
            OnCloudMaskFinished);
        DOTween.To(()=>m_Cloud2.localPosition,x=>m_Cloud2.localPosition = x,new Vector3(-1000, 0, 0),1).SetEase(Ease.Linear);
 
       
    }

    private void OnCloudMaskFinished()
    {
        isMasking = false;
        MaskTransform.SetSafeActive(false);
        // Tells waiting logic that the CloseCloudMask step has finished, after the mask is hidden
        // but before touches are freed.
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, BuildingHandleType.CloseCloudMask);
        UIMgr.Instance.FreeScreenTouch();
    }


    /// <summary>
    /// Invoked by name 1.5 s after OnOpenCloudMask lifts the mask in the city; it passes 14, 6 and
    /// true to MainCameraZoom, while CamZoom_Out passes the same two values swapped with false.
    /// </summary>
    private void CamZoom()
    {
        CitySceneMgr.Instance.MainCameraZoom(14, 6, true);
    }

    private void CamZoom_Out()
    {
        CitySceneMgr.Instance.MainCameraZoom(6, 14, false);
    }

    private void Set_KingDom_Cam_Smooth()
    {
        KindomSceneMgr.Instance.m_CameraDrag.Set_distance_Smooth();
    }

    #region -----------------------------事件 回调----------------------
    // 刷新红点显示
    private void OnRefresh_RedPot(CoreEvent<bool> e)
    {
        // The red dot shows while the player has no alliance; Upadte_War_Count runs after it
        // because that method reads RedPot's state to hide the war badges.
        if (RedPot)
        {
            RedPot.gameObject.SetActive(!NetMgr.Instance.UINetAlliaceMsg.HadJoinAlliance());
            Upadte_War_Count();
        }
    }
    /// <summary>
    /// Codes 0–4 refresh the account header, castle level, race flag, resource counts and the
    /// floating food loss; any other code is ignored.
    /// </summary>
    private void OnRefresh_MainMenu(CoreEvent<int> e)
    {
        switch (e.Data)
        {
            case 0:
                RefreshAccountView();
                break;

            case 1:
                RefreshCastleLv();
                break;

            case 2:
                RefreshCastleRaceFlag();
                break;

            case 3:
                RefreshCastleResInfo();
                break;
            case 4:
                RefreshOutFood();
                break;
        }
    }
    #endregion

    #region -----------------------------刷新 内容----------------------

    /// <summary>
    /// Returns early until InitFields has set HidePartail. It fills VIP, power, gold, head icon and
    /// level, then tints the VIP sprite black when no VIP time remains.
    /// </summary>
    private void RefreshAccountView()
    {
        if (HidePartail == null)
            return;

        this.getElement<UILabel>(HidePartail.transform, "VIP/lbl_Num").text =DataMgr.Instance.UserData.VIPLv.ToString();
        this.getElement<UILabel>(HidePartail.transform, "Strength/lbl_Num").text =DataMgr.Instance.UserData.Power.ToString("N0");
        this.getElement<UILabel>(HidePartail.transform, "Gold/lbl_Num").text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);

        var l_headSpr = this.getElement<UISprite>(HeadBase_User.transform, "spr_Head");

        l_headSpr.spriteName = FGetTableValue.Get_Player_Avatar_Info((uint)DataMgr.Instance.UserData.HeadID,
        "icon");
        this.getElement<UILabel>(HeadBase_User.transform, "PlayerLv/lbl_LvNum").text =DataMgr.Instance.UserData.Level.ToString();

        this.getElement<UISprite>(HidePartail.transform, "VIP").color = Color.white;

        // Color is first reset to white, so a renewed VIP drops the black tint on the next
        // refresh.
        if (DataMgr.Instance.UserData.VIPTime <= 0)
        {
            this.getElement<UISprite>(HidePartail.transform, "VIP").color = Color.black;
        }

        if (DataMgr.Instance.UserData.HadJoinAlliance && BtnAddAlliance)
        {
            DestroyImmediate(BtnAddAlliance.transform.parent.gameObject);
            BtnAddAlliance = null;

        }

        // Clears the previous timer before starting a new one, so repeated refreshes keep exactly
        // one timer. The timer repeats every second and shows FX_full once heroic points reach
        // capacity, for example 10 of 10.
        TimerUtil.ClearTimer(timeidHp);
        timeidHp = TimerUtil.SetCountdownRepeat(-1,1f,delegate
        {
             bool isFull = DataMgr.Instance.UserData.HeroPoint.StoreNum<=DataMgr.Instance.UserData.HeroPoint.CurrentNum;
             getElement<Transform>(HeadBase_User.transform,"FX_full").gameObject.SetActive(isFull);
        });
    }
    private void RefreshCastleLv()
    {
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        if (cInfo != null)
        {
            // Both the sprite and the button's normalSprite get the level icon, because a UIButton
            // restores its normalSprite when its state changes and would otherwise bring back the
            // old icon.
            getElement<UISprite>(HeadBase_City.transform, "spr_Head").spriteName =
            ConfigMgr.Instance.getValue((int) cInfo.Level, "icon", "city_level");
            getElement<UIButton>(HeadBase_City.transform, "spr_Head").normalSprite =
            ConfigMgr.Instance.getValue((int) cInfo.Level, "icon", "city_level");
            getElement<UILabel>(HeadBase_City.transform, "CityLv/lbl_LvNum").text = cInfo.Level.ToString();
        }
    }

    private void RefreshCastleRaceFlag()
    {
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        if (cInfo != null)
        {
            // A castle with no race hides the flag; other races look up the flag sprite in the
            // city_race table.
            if (cInfo.Race == RaceType.none)
                Race_Pic.gameObject.SetActive(false);
            else
            {
                Race_Pic.spriteName = ConfigMgr.Instance.getValue((int) cInfo.Race, "flagTitle",
                "city_race");
                Race_Pic.gameObject.SetActive(true);
            }
        }
    }
    private void RefreshCastleResInfo()
    {
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        if (cInfo != null)
        {
            Res_Stone.text = UIUsefulTool.NumberFormat(cInfo.Res_stone.CurrentNum);
            Res_Wood.text = UIUsefulTool.NumberFormat(cInfo.Res_wood.CurrentNum);
            Res_Iron.text = UIUsefulTool.NumberFormat(cInfo.Res_iron.CurrentNum);
            Res_Food.text = UIUsefulTool.NumberFormat(cInfo.Res_food.CurrentNum);
            // The food count turns red when food output is zero or negative and white otherwise.
            Res_Food.color = (cInfo.Res_food.OutputNum <= 0) ? Color.red : Color.white;

            Res_Sliver.text = UIUsefulTool.NumberFormat(cInfo.Res_sliver.CurrentNum);
            UpdateMagicView(cInfo);
        }
    }

    /// <summary>
    /// Only when food output is negative, spawns one floating loss number over the first resource
    /// that is above its protected amount, checked in the order food, wood, stone, iron, silver.
    /// Example: food 500 with protect 1000 and wood 2000 with protect 1000 puts the number over
    /// wood and checks nothing further.
    /// </summary>
    private void RefreshOutFood()
    {
        UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
        if (cInfo == null)
            return;

        if (cInfo.Res_food.OutputNum < 0)
        {
            if (cInfo.Res_food.CurrentNum > cInfo.Res_food.ProtectNum)
                RefreshOutFood(Res_Food.transform.parent.gameObject, cInfo);
            if (cInfo.Res_food.CurrentNum <= cInfo.Res_food.ProtectNum)
            {
                if (cInfo.Res_wood.CurrentNum > cInfo.Res_wood.ProtectNum)
                    RefreshOutFood(Res_Wood.transform.parent.gameObject, cInfo);
                if (cInfo.Res_wood.CurrentNum <= cInfo.Res_wood.ProtectNum)
                {
                    if (cInfo.Res_stone.CurrentNum > cInfo.Res_stone.ProtectNum)
                        RefreshOutFood(Res_Stone.transform.parent.gameObject, cInfo);
                    if (cInfo.Res_stone.CurrentNum <= cInfo.Res_stone.ProtectNum)
                    {
                        if (cInfo.Res_iron.CurrentNum > cInfo.Res_iron.ProtectNum)
                            RefreshOutFood(Res_Iron.transform.parent.gameObject, cInfo);
                        if (cInfo.Res_iron.CurrentNum <= cInfo.Res_iron.ProtectNum &&
                            cInfo.Res_sliver.CurrentNum > cInfo.Res_sliver.ProtectNum)
                            RefreshOutFood(Res_Sliver.transform.parent.gameObject, cInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clones the resource button next to the original and removes its UIAnchor, collider and
    /// UIButton so it neither snaps back nor takes taps. The text is the food output divided by 60,
    /// so -600 shows as -10.
    /// </summary>
    private void RefreshOutFood(GameObject parent, UserCastleInfo cInfo)
    {
        var outFood = Instantiate(parent) as GameObject;
        if (outFood != null)
        {
            outFood.transform.SetParent(parent.transform.parent, false);
            // DestroyImmediate removes the anchor before it can reposition the clone this frame.
            DestroyImmediate(outFood.GetComponent<UIAnchor>());
            outFood.GetComponentInChildren<UILabel>().text = UIUsefulTool.NumFormat(cInfo.Res_food.OutputNum / 60);
            // Moves to local y = -100, an absolute target rather than an offset, over 1.5 s, then
            // destroys the clone.
            outFood.transform.DOLocalMoveY(-100, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                DestroyImmediate(outFood);
            });
            UIWidget widget = outFood.GetComponent<UIWidget>();
            outFood.collider.enabled = false;
            DestroyImmediate(outFood.GetComponent<UIButton>());

            // The fade starts after 0.8 s and lasts 0.7 s, so it ends at 1.5 s, together with the
            // move.
            DOTween.To(() => widget.alpha, (x) => widget.alpha = x, 0, 0.7f).SetDelay(0.8f).SetEase(Ease.Linear);
            outFood.GetComponentInChildren<UILabel>().color = Color.red;
        }
    }
    #endregion

    #region -----------------ResPanelSys------------------
    /// <summary>
    /// Decodes one int into type and count: hundreds give the type and the remainder the count. 105
    /// means city buffs with count 5, so the label shows 5 and a buff info request goes out; 200
    /// means magic buffs with count 0, which hides the label and the debuff effect. Types other
    /// than 1 and 2 are ignored.
    /// </summary>
    private void SetBuffViewNum(int num)
    {
        var type = num / 100;
        var Num = num % 100;
        UILabel lbl_Num = null;
        if (type == 1)
        {
            lbl_Num = getElement<UILabel>(BuffView.transform, "btn_CityBuff/lbl_num");
            if (Num > 0)
            {
                lbl_Num.gameObject.SetActive(true);
                lbl_Num.text = Num.ToString();
                NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid,0,0);
            }
            else
            {
                lbl_Num.gameObject.SetActive(false);
                NetMgr.Instance.UINetCastleMsg.ClearCityBuffState(DataMgr.CCastleGuid);
            }
        }
        else if (type == 2)
        {
            lbl_Num = getElement<UILabel>(BuffView.transform, "btn_MagicBuff/lbl_num");
            if (Num > 0)
            {
                lbl_Num.gameObject.SetActive(true);
                lbl_Num.text = Num.ToString();
                NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid, 1,2);
            }
            else
            {
                lbl_Num.gameObject.SetActive(false);
                // Keeps isShow_MagicDebuff in step with the hidden effect, so a later
                // OnSet_Magic_Debuff_Effect(true) is not skipped by its change check.
                isShow_MagicDebuff = false;
                getChild("Top/buff_View/btn_MagicBuff/DebuffEffect").gameObject.SetActive(false);
            }
        }
           
    }

    /// <summary>
    /// This overload shows or hides the whole buff view; the int overload below serves
    /// EventSysteam.upHeroState.
    /// </summary>
    private void EnableBuffVewNum(bool enable)
    {
        BuffView.gameObject.SetActive(enable);
    }

    /// <summary>
    /// Shows the new-hero button only when the reported count is 1 or more; it does nothing before
    /// InitFields has set the button.
    /// </summary>
    private void EnableBuffVewNum(int newHero)
    {
        if (!new_getHero)
            return;  

        new_getHero.gameObject.SetActive(newHero >= 1);
    }
    #endregion

    #region ------------------Task Btn-------------------
    /// <summary>
    /// Code 2 shows the limited-activity button with its red tip, code 3 shows it without the tip,
    /// code 4 hides it, and other codes leave it unchanged.
    /// </summary>
    private void UpActivitScoreState(CoreEvent<int> e)
    {
        var tips = LimitActiveBtn.transform.Find("redTips");

        switch (e.Data)
        {
            case 2:
                tips.gameObject.SetActive(true);
                LimitActiveBtn.gameObject.SetActive(true);
                break;

            case 3:
                tips.gameObject.SetActive(false);
                LimitActiveBtn.gameObject.SetActive(true);
                break;

            case 4:
                LimitActiveBtn.gameObject.SetActive(false);
                break;
        }
    }

    private void Btn_Onclik_OpenTask(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_TaskEnter);
    }
    /// <summary>
    /// Ignored while guide 2102 is running. Otherwise the button is disabled and the task id is
    /// read from the strip's object name, which Update_Task_Panel sets. A name that does not parse
    /// gives 0, which shows the empty-task notice and opens UI_TaskEmpire.
    /// </summary>
    private void Btn_Onclik_Task_Tips(GameObject go)
    {
        if (GuideMgr.Instance.CurrentGuideID == 2102)
            return;
        m_Task_Btn.isEnabled = false;
        // Cancels any re-enable still pending, so only the delay chosen by this tap decides when
        // the button comes back: 0.5 s for the empty and reward cases, 1.5 s for the guide case.
        CancelInvoke("Enabel_Task_Guid_Btn");
        uint Task_id;
        // TryParse leaves Task_id at 0 on failure, which the next check sends down the empty-task
        // path.
        uint.TryParse(go.name, out Task_id);
        if (Task_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("task_18"));
            UIMgr.Instance.Open(EUIPage.UI_TaskEmpire);
            Invoke("Enabel_Task_Guid_Btn", 0.5f);
            return;
        }
        if (m_Reward_Type)
        {
            NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(Task_id);
            Invoke("Enabel_Task_Guid_Btn", 0.5f);
        }
        else
        {
            DataMgr.Instance.TaskMgr.Task_Guid_ByID(Task_id);
            Invoke("Enabel_Task_Guid_Btn", 1.5f);
        }
    }

    private void Enabel_Task_Guid_Btn()
    {
        m_Task_Btn.isEnabled = true;
    }

    private void Btn_ShowResPanel(string btnName)
    {
        UIMgr.Instance.Open(EUIPage.UI_ResourseList, btnName);
    }
 
    /// <summary>
    /// Switches scenes only when the current castle is known; the castle position becomes the
    /// kingdom target. During a guide drama it also asks for the UI to be restored.
    /// </summary>
    private void Btn_ChangeMap()
    {
        var info = DataMgr.Instance.GetCurCastleInfo();
        if (info != null)
        {
            vec_tiaozhuan = new Vctor2(info.PosX, info.PosY);
            ChangeScence();
        }

        if (GuideDramaMgr.IsGuideDramaing)
        {
            EventSysteam.RaiseRecoverUI();
        }
    }
    /// <summary>
    /// Toggles between kingdom and city. It first closes any open panel through ResetBottomBtns and
    /// returns the alliance button to its normal label. btn_Record is set to the map button while
    /// in the kingdom, so panel closes and OnPressRestore know which button marks the current
    /// scene.
    /// </summary>
    public void ChangeScence()
    {
        ResetBottomBtns();
        BtnMoveDown(false, Btn_Alliance.gameObject, BottomBtnMove, I18N.T("player_info_4"), "Btn_LianMeng");
        m_Alliance_Btn_State.SetActive(true);
        BtnAlliPressed = false;

        if (BtnMapPressed == false)
        {
            BtnMoveDown(true, Btn_ToMapUI.gameObject, BottomBtnMove, I18N.T("btn_city_23"), "Btn_ChengChi");
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_KingDom, vec_tiaozhuan);
            btn_Record = Btn_ToMapUI;
        }
        else
        {
            BtnMoveDown(false, Btn_ToMapUI.gameObject, BottomBtnMove, I18N.T("btn_city_22"), "Btn_Ditu");
            SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
            btn_Record = null;
        }
        // Flipped after the branch, so the next call takes the other direction.
        BtnMapPressed = !BtnMapPressed;
    }

    /// <summary>
    /// Delays OnChangeMap by one second through Invoke by name, so the method must keep this exact
    /// name.
    /// </summary>
    private void ChangMap_Event(CoreEvent<bool> e)
    {
        Invoke("OnChangeMap", 1.0f);
    }
    private void OnChangeMap()
    {
        UIMgr.Instance.ClearUIPanel();
        ToMapUIHideItem();
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_OnLogoClose, true));
    }
    /// <summary>
    /// Switches the top bar layout for the active scene: city shows the player head and hides
    /// UI_Kingdom; kingdom shows the city head and opens UI_Kingdom unless a guide drama is
    /// running; any other scene shows the city head only.
    /// </summary>
    private void ToMapUIHideItem()
    {
        var pos = ProgressPanel.transform.localPosition;
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            HidePartail.SetActive(true);
            HeadBase_User.SetActive(true);
            HeadBase_City.SetActive(false);

            UITopBg.spriteName = "Spr_Main_DingBu_Box1";
            UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
        }
        else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            HidePartail.SetActive(false);
            HeadBase_User.SetActive(false);
            HeadBase_City.SetActive(true);
            UITopBg.spriteName = "Spr_Main_DingBu_Box2";
            if (GuideDramaMgr.IsGuideDramaing == false)
            {
                UIMgr.Instance.Open(EUIPage.UI_Kingdom);
            }
        }
        else
        {
            HidePartail.SetActive(false);
            HeadBase_User.SetActive(false);
            HeadBase_City.SetActive(true);
        }


        // Height is the atlas sprite height plus top and bottom padding, times pixelSize, rounded
        // to an int.
        var adjustTextureHeight = Mathf.RoundToInt(this.UITopBg.pixelSize*
                                                   (this.UITopBg.GetAtlasSprite().height+UITopBg.GetAtlasSprite().paddingTop+UITopBg.GetAtlasSprite().paddingBottom));
        // An odd height is bumped to the next even one, for example 85 becomes 86, so half of the
        // height is a whole number.
        if ((adjustTextureHeight&1)==1)
        {
            adjustTextureHeight++;
        }
        UITopBg.height = adjustTextureHeight;
        ProgressGrid.repositionNow = true;
    }

    /// <summary>
    /// The first press raises the alliance button. With no league (id 0) it opens UI_AllianceNew.
    /// Otherwise it enters the alliance scene, but when the league castle state is nonzero and
    /// castle data is missing it only sends the castle request. The second press either returns
    /// from the alliance scene to the city or closes the alliance panels.
    /// </summary>
    private void Btn_AlliPanel()
    {
        if (CurShowBtn != 1)
        {
            ResetBottomBtns();
        }
        if (BtnAlliPressed == false)
        {
            m_Alliance_Btn_State.SetActive(false);
            BtnMoveDown(true, Btn_Alliance.gameObject, BottomBtnMove);
            BtnAlliPressed = true;
            CurShowBtn = 1;
            uint _Loc_League_id = DataMgr.Instance.LeagueData.SelfLeagueID;
            // A league id of 0 means the player belongs to no league.
            if (_Loc_League_id == 0)
            {
                Log.W("Btn_AlliPanel open UI_AllianceNew:314 UICamera.mainCamera.gameObject.name:{0}", UICamera.mainCamera.gameObject.name);
                UIMgr.Instance.Open(EUIPage.UI_AllianceNew);
            }
            else
            {
                // A nonzero castle state needs castle building data loaded; without it, this press
                // only sends the request and does not change scene.
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 0)
                {
                    if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle == null || DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic == null)
                    {
                        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(_Loc_League_id, true);
                    }
                    else
                    {
                        SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
                    }
                }
                else
                {
                    SceneMgr.Instance.Change_Scene(Scene_Type.Scene_Alliance);
                }
                // Inside the alliance scene the map button reverts to its city label and the
                // alliance button shows the "back to city" label, and btn_Record points to the
                // alliance button.
                BtnMoveDown(false, Btn_ToMapUI.gameObject, BottomBtnMove, I18N.T("btn_city_22"), "Btn_Ditu");
                BtnMapPressed = false;
                BtnMoveDown(true, Btn_Alliance.gameObject, BottomBtnMove, I18N.T("btn_city_23"), "Btn_ChengChi");
                btn_Record = Btn_Alliance;
            }
        }
        else
        {
            m_Alliance_Btn_State.SetActive(true);
            BtnMoveDown(false, Btn_Alliance.gameObject, BottomBtnMove);
            // When the alliance scene is active, the second press returns to the city and restores
            // both button labels; otherwise only the alliance panels are closed.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
            {
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
                BtnMoveDown(false, Btn_ToMapUI.gameObject, BottomBtnMove, I18N.T("btn_city_22"), "Btn_Ditu");
                BtnMapPressed = false;
                BtnMoveDown(false, Btn_Alliance.gameObject, BottomBtnMove, I18N.T("player_info_4"), "Btn_LianMeng");
                btn_Record = null;
            }
            else
            {
                UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
                UIMgr.Instance.Close(EUIPage.UI_AllianceNew);
            }
            BtnAlliPressed = false;
            CurShowBtn = 0;
        }
    }
    /// <summary>
    /// Toggles the More menu. On close it raises btn_Record again, because the ResetBottomBtns call
    /// on open lowered it through OnPressRestore. Example in the kingdom: open lowers the map
    /// button by 5 and raises More by 5; close lowers More and raises the map button.
    /// </summary>
    private void Btn_MorePanel()
    {
        if (CurShowBtn != 2)
        {
            ResetBottomBtns();
        }
        if (BtnMorePressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            BtnMoveDown(true, Btn_More.gameObject, BottomBtnMove);
            UIMgr.Instance.Open(EUIPage.UI_MoreMenu);
            BtnMorePressed = true;
            CurShowBtn = 2;
        }
        else
        {
            BtnMoveDown(false, Btn_More.gameObject, BottomBtnMove);
            UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
            BtnMorePressed = false;
            CurShowBtn = 0;
            // Restores the scene button that OnPressRestore lowered when this panel opened.
            if (btn_Record != null)
                BtnMoveDown(true, btn_Record.gameObject, BottomBtnMove);
        }
    }

    /// <summary>
    /// Toggles mail like the More panel, but opening only sends the mail list request and does not
    /// open a page here; closing closes UI_Email_Total.
    /// </summary>
    private void Btn_MailPanel()
    {
        if (CurShowBtn != 3)
        {
            ResetBottomBtns();
        }
        if (BtnMailPressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            BtnMoveDown(true, Btn_Mail.gameObject, BottomBtnMove);
            BtnMailPressed = true;
            CurShowBtn = 3;
            // The mail page opening is left to whatever handles the server's reply.
            NetMgr.Instance.UINetEmailMsgNew.Get_type_mail_EX_request();
        }
        else
        {
            BtnMoveDown(false, Btn_Mail.gameObject, BottomBtnMove);
            BtnMailPressed = false;
            CurShowBtn = 0;
            UIMgr.Instance.Close(EUIPage.UI_Email_Total);
            if (btn_Record != null)
                BtnMoveDown(true, btn_Record.gameObject, BottomBtnMove);
        }
    }

        //从订单返回商城界面
        private void Btn_OC_ShopPanel()
        {
            // When the item page is already open this runs the shop toggle; otherwise it reloads
            // shop data and opens the backpack without moving any bottom button.
            if (UIMgr.Instance.GetPage(EUIPage.UI_ItemMain) != null)
            {
                Btn_ShopPanel();
            }
            else
            {
                ItemMgr.Instance.RechangeShopTableData();
                ItemMgr.Instance.DisposeShopData();
                UIMgr.Instance.Open(EUIPage.UI_ItemMain, OpenItemType.Backpack);             
            }
        }

    /// <summary>
    /// Toggles the item/shop page behind the Btn_Mission button; shop data is reloaded and disposed
    /// before each open.
    /// </summary>
    private void Btn_ShopPanel()
    {
        if (CurShowBtn != 4)
        {
            ResetBottomBtns();
        }
        if (BtnMisoPressed == false)
        {
            UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
            ItemMgr.Instance.RechangeShopTableData();
            ItemMgr.Instance.DisposeShopData();
            UIMgr.Instance.Open(EUIPage.UI_ItemMain,OpenItemType.Backpack);
            BtnMoveDown(true, Btn_Mission.gameObject, BottomBtnMove);
            BtnMisoPressed = true;
            CurShowBtn = 4;
        }
        else
        {
            BtnMoveDown(false, Btn_Mission.gameObject, BottomBtnMove);
            BtnMisoPressed = false;
            CurShowBtn = 0;
            UIMgr.Instance.Close(EUIPage.UI_ItemMain);
            // Closing also calls DataMgr.CloseSpacePage after the item page is closed.
            DataMgr.Instance.CloseSpacePage();
            if (btn_Record != null)
                BtnMoveDown(true, btn_Record.gameObject, BottomBtnMove);
        }
    }

    #endregion

    #region --------------botton方法-------------------
    /// <summary>
    /// OnPressRestore lowers the scene's pressed button (btn_Record) by 5. Toggling the open panel
    /// again then lowers its button and raises btn_Record through its closing branch. CurShowBtn is
    /// reset to 0 at the end in every case.
    /// </summary>
    private void ResetBottomBtns()
    {   
        OnPressRestore();
        if (CurShowBtn != 0)
        {
            // Each toggle called here sees CurShowBtn equal to its own number, so it skips its own
            // ResetBottomBtns call and goes straight to its closing branch, with no recursion.
            switch (CurShowBtn)
            {
                case 2:
                    Btn_MorePanel();
                    break;
                case 3:
                    Btn_MailPanel();
                    break;
                case 4:
                    Btn_ShopPanel();
                    break;
            }
            // The alliance panel is toggled closed only outside the alliance scene, so inside that
            // scene its raised button stays as the scene marker.
            if (BtnAlliPressed && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_Alliance)
                Btn_AlliPanel();
        }
        CurShowBtn = 0;
    }

    /// <summary>
    /// isDown true adds dis to local y and shows spr_HighLight; false subtracts dis and hides it.
    /// Non-null tag and pic replace the Label text and the button's normalSprite.
    /// </summary>
    private void BtnMoveDown(bool isDown, GameObject btn, int dis, string tag = null, string pic = null)
    {
        Vector3 pos = btn.transform.localPosition;
        // Relative move: calling with the same isDown twice shifts the button twice.
        pos.y = !isDown ? pos.y - dis : pos.y + dis;
        btn.transform.localPosition = pos;

        Transform highLight = btn.transform.FindChild("spr_HighLight");
        if (highLight != null)
        {
            highLight.gameObject.SetActive(isDown);
        }
   
        if (tag != null)
        {
            btn.transform.FindChild("Label").GetComponent<UILabel>().text = tag;
        }

        if (pic != null)
        {
            btn.GetComponent<UIButton>().normalSprite = pic;
        }
    }
 
		#endregion




		#region ----------TimeBarSys---------
		/// <summary>
		/// Clones the BarItem template, attaches mProgressBar and fills its widget fields before
		/// CreatMainUITimeBar runs, then links BarInfo and bar both ways and parents the clone
		/// under the grid.
		/// </summary>
		private void AddTimeBar( BarInfo bInfo )
		{
				GameObject NewBar = Instantiate(ProgressBarItem) as GameObject;
				mProgressBar Script = NewBar.AddComponent<mProgressBar>();
				Script.Bar_TypePic = getElement<UISprite>(NewBar.transform,"spr_Type");
				Script._effect = getChild(NewBar.transform,"btn_Function/Btn_FX001");
				if (Script._effect)
				{
				    Script._effect.gameObject.SetActive(false);
				}
				Script.Bar_Block = getElement<UISprite>(NewBar.transform,"spr_Inner");
				Script.Bar_Btn = getElement<UIButton>(NewBar.transform, "btn_Function");
				Script.Bar_SubText = getElement<UILabel>(NewBar.transform, "Scroll/lbl_Content");
				Script.Bar_MainText = getElement<UILabel>(NewBar.transform, "Scroll/lbl_Time");
				// Setting BarObj here is what lets ShowReceivedBarInfo skip bars that already
				// exist.
				bInfo.BarObj = Script;
				Script.CreatMainUITimeBar( BarMaxLength, bInfo );
				getChild(NewBar.transform,"Scroll").gameObject.SetActive(true);
				
				NewBar.transform.SetParent(ProgressGrid.transform, false);
				RefreshBarPanel();
				// An UnlockLand bar counts as running only when it has a duration and time left:
				// Seconds 300 with PassSeds 120 counts, Seconds 300 with PassSeds 300 does not.
				if(bInfo.Type == TimeQueueType.UnlockLand)
				{
					if(bInfo.Seconds >0 && bInfo.PassSeds < bInfo.Seconds)
					{
						Add_ProgressBar(bInfo.Type, 1);
					}	
				}
				else
				{
				Add_ProgressBar(bInfo.Type, 1);
				}
		}
		
		//添加效果
		private void Add_ProgressBar(TimeQueueType _Type, int _AddCount)
		{
			if ((_Type == TimeQueueType.Develop)||(_Type == TimeQueueType.Troop)||(_Type == TimeQueueType.Trap)||(_Type == TimeQueueType.UnlockLand))
			{
				// Starts as show and turns false when the stored count is 1, so a running queue
				// hides the effect.
				bool _needshow = true;
				Dic_Progress[_Type] = _AddCount;
				if (Dic_Progress[_Type] == 1)
				{
					_needshow = false;
				}

                switch (_Type)
                {
                    //开启 建筑升级 特效
                    case TimeQueueType.Develop:
                        CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_institute, "mainCity_z", _needshow);
                        break;
                    case TimeQueueType.Troop:
                        CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_barracks, "mainCity_z", _needshow);
                        break;
                    case TimeQueueType.Trap:
                        CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_armory, "mainCity_z", _needshow);
                        break;
                    case TimeQueueType.UnlockLand:
                        if (_needshow)
                        {
                            int land_id_ = CitySceneMgr.Instance.Get_Guid_Unlock_id();
                            // Moves the marker to the current guide land: old id 7 and new id 9
                            // removes 7 and adds 9; with an old id of 0 nothing is removed.
                            if (m_Guid_UnlockLand_id != land_id_ && m_Guid_UnlockLand_id != 0)
                                UIMgr.Instance.Remove_Build_FX(m_Guid_UnlockLand_id, "Land_Fx");
                            m_Guid_UnlockLand_id = land_id_;
                            if (m_Guid_UnlockLand_id != 0)
                                UIMgr.Instance.Add_Build_FX(m_Guid_UnlockLand_id, "Land_Fx", TimeQueueType.None);
                        }
                        else
                        {
                            if (m_Guid_UnlockLand_id != 0)
                                UIMgr.Instance.Remove_Build_FX(m_Guid_UnlockLand_id, "Land_Fx");
                        }
                        // 解锁
                        break;

                }
			}
		}
		
		// 加载新城内容后 触发
		private void City_Change_Check_Event(CoreEvent<bool> e)
		{
			City_Change_Check();
		}
		
		// 加载新城内容后 触发
		private void OnCityLoadDone(CoreEvent<int> e)
		{
			City_Change_Check();
		}
		
		// 启动建筑进度条检查
		private void City_Change_Check()
		{
			Check_ProgressBar();
			Check_Unlock_Land();		
			NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, TimeQueueType.Recover_Troop);
			NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, TimeQueueType.Recover_Trap);
            NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request(1);
		}
		
		// 启动建筑进度条检查
		private void Check_ProgressBar()
		{
            // A count above 0 hides the institute effect; a missing key, as after
            // Clear_Cur_City_info, shows it. The barracks and armory checks below follow the same
            // rule.
            if (Dic_Progress.ContainsKey(TimeQueueType.Develop) && Dic_Progress[TimeQueueType.Develop] > 0)
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_institute, "mainCity_z", false);
            }
            else
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_institute, "mainCity_z", true);
            }

            if (Dic_Progress.ContainsKey(TimeQueueType.Troop) && Dic_Progress[TimeQueueType.Troop] > 0)
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_barracks, "mainCity_z", false); 
            }
            else
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_barracks, "mainCity_z", true); 
            }

            if (Dic_Progress.ContainsKey(TimeQueueType.Trap) && Dic_Progress[TimeQueueType.Trap] > 0)
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_armory, "mainCity_z", false); 
            }
            else
            {
                CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_armory, "mainCity_z", true); 
            }
		}
		
		private void Check_Unlock_Land()
		{
			// While an unlock is running the marker is removed; otherwise it moves to the land id
			// given by Get_Guid_Unlock_id, with 0 meaning none.
			if (Dic_Progress.ContainsKey(TimeQueueType.UnlockLand) && Dic_Progress[TimeQueueType.UnlockLand] > 0)
			{
				if (m_Guid_UnlockLand_id != 0)
					UIMgr.Instance.Remove_Build_FX(m_Guid_UnlockLand_id, "Land_Fx");
			}
			else
			{
				m_Guid_UnlockLand_id = CitySceneMgr.Instance.Get_Guid_Unlock_id();
				if (m_Guid_UnlockLand_id != 0)
					UIMgr.Instance.Add_Build_FX(m_Guid_UnlockLand_id, "Land_Fx", TimeQueueType.None);
			}
		}
		
		// Click Another Logo
		private void Clear_Cur_City_info(CoreEvent<bool> e)
		{
			// Emptying the counts makes the next check show every building effect and the land
			// marker.
			Dic_Progress.Clear();
		}
		
		//重新排序
		private void RefreshBarPanel()
		{
			// DataMgr returns the current city's bars sorted; each one is handed to TimebarPanel
			// in that order before the panel refreshes. A null list leaves the panel as it is.
			List<mProgressBar> bars = DataMgr.Instance.SortCityTimebar(DataMgr.CCastleGuid);
			if (bars != null)
			{
				for (int i = 0; i < bars.Count; i++)
				{
					TimebarPanel.SetItem(bars[i].gameObject);
				}
				TimebarPanel.RefreshPanel();
			}
		}
		
		// 完成进度条内容
		private IEnumerator TimeBarFinished(mProgressBar bar)
		{
			// Setting PassSeds equal to Seconds marks the whole duration as passed.
			bar.Bar_Value.PassSeds = bar.Bar_Value.Seconds;
			bar.FinishMoveImmediately();
	
			// Yields one frame at a time, so the per-type handling runs only after the bar reports
			// done.
			while (!bar.Bar_Value.BarDone)
			{
				Log.D("wait");
				yield return null;
			}
			switch (bar.Bar_Value.Type)
			{
				case TimeQueueType.Delete_Build:
				case TimeQueueType.Building:
					EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp,BuildingHandleType.UpdataComplete,(int)bar.Bar_Value.BarID);
					BarFinish_Building(bar);
					UIMgr.Instance.Remove_Build_FX(bar.Bar_Value.BuildInfo.LandID, "FXFree");
					UIMgr.Instance.Remove_Build_FX(bar.Bar_Value.BuildInfo.LandID, "FXFreeAlliance");
					break;
				case TimeQueueType.Troop:
					EventSysteam.Raise_TrainingComplete((int) bar.Bar_Value.BarID);
					BarFinish_Troop_Trap(bar);
					break;
				case TimeQueueType.Trap:
					BarFinish_Troop_Trap(bar);
					break;
				case TimeQueueType.Equip:
					break;
				case TimeQueueType.Develop:
					EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp,BuildingHandleType.UpdataComplete,(int)bar.Bar_Value.BarID);
					BarFinish_Develop(bar);
					// Develop effects are removed from the land of the highest-level institute.
					int Kid = DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_institute).LandID;
					UIMgr.Instance.Remove_Build_FX(Kid, "FXFree");
					UIMgr.Instance.Remove_Build_FX(Kid, "FXFreeAlliance");
					break;
				case TimeQueueType.UnlockLand:
					BarFinish_Unlockland(bar);
					EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp,BuildingHandleType.UpdataComplete,(int)bar.Bar_Value.BarID);
					break;
				case TimeQueueType.Mission_Daily:
					break;
				case TimeQueueType.Recover_Trap:
					BarFinish_Troop_Trap(bar);
					break;
				case TimeQueueType.Recruit_Army:
					EventSysteam.Raise_callup_complete();
					break;
				case TimeQueueType.Recover_Troop:
				    // Free-help effects are removed from every hospital in the current city.
				    var buildInfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_hospital);
				    for (int i = 0; i < buildInfos.Count; i++)
				    {
				        UIMgr.Instance.Remove_Build_FX(buildInfos[i].LandID, "FXFreeAlliance");
				    }
					BarFinish_Troop_Trap(bar);
					break;
			}
		
			// Each dispatch is skipped when Bar_Value is null at that point.
			if (bar.Bar_Value != null)
				EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_FinishedTimeBar, bar.Bar_Value));
			if (bar.Bar_Value != null)
				EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_DeleteTimeBar, bar.Bar_Value));
			bar.BarFinished();
		}

		#region -------时间条完成------

		/// <summary>
		/// A destroyed building is cleared from the scene; a created or upgraded one is set back to
		/// normal and, if SetCityBuilding accepts it, its view and level-up effect refresh and
		/// City_Change_Check reruns. Each case has its own notify title.
		/// </summary>
		private void BarFinish_Building(mProgressBar mbar)
		{
			NotifyInfo n = null;
			BarInfo info = mbar.Bar_Value;
			CityBuildInfo newInfo = info.BuildInfo;
            if (newInfo.State == buildState.destroy)
            {
                CitySceneMgr.Instance.ClearCityBuild(info.CGuID, newInfo.LandID, true);
                n = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("31"), mbar.Bar_SubText.text, true, NotifyPos.Middle);
            }
            else
            {
                if (newInfo.State == buildState.creating)
                {
                    n = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("30"), mbar.Bar_SubText.text, true, NotifyPos.Middle);
                }
                else if (newInfo.State == buildState.updating)
                {
                    n = new NotifyInfo(NotifyPicture.Tips_Icon_Build_001, I18N.T("36"), mbar.Bar_SubText.text, true, NotifyPos.Middle);
                }
            
                // State is reset before SetCityBuilding, so the stored copy no longer reports work
                // in progress.
                newInfo.State = buildState.normal;
                if (DataMgr.Instance.SetCityBuilding(info.CGuID, newInfo))
                {
                    CitySceneMgr.Instance.SetBuildingView(info.CGuID, newInfo.LandID);
                    CitySceneMgr.Instance.SetBuildLvUpEffect(newInfo.BuildID, newInfo.LandID);
                    City_Change_Check();
                }
            }

			UIMgr.Instance.AddMainUINotify(n);
		}

		private void BarFinish_Troop_Trap(mProgressBar bar)
		{
			// Troop and trap get their own titles; both recovery types share "37".
			string _end_Title = string.Empty;
			switch(bar.Bar_Value.Type)
			{
			case TimeQueueType.Troop:
				_end_Title = I18N.T("32");
				break;
			case TimeQueueType.Trap:
				_end_Title = I18N.T("33");
				break;
				case TimeQueueType.Recover_Troop:
					_end_Title = I18N.T("37");
					break;
				case TimeQueueType.Recover_Trap:
					_end_Title = I18N.T("37");
					break;
			}
			NotifyInfo n = new NotifyInfo(NotifyPicture.Null, _end_Title, bar.Bar_SubText.text, true, null);
			UIMgr.Instance.AddMainUINotify(n);
			// Both the training and treating events go out for every type this method handles.
			EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_TrainBarFinish, bar.Bar_Value));
			EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_TreatArmyBarFin, bar.Bar_Value));
		}

		private void BarFinish_Unlockland(mProgressBar bar)
		{
			NotifyInfo n =new NotifyInfo(NotifyPicture.Null, I18N.T("38"), bar.Bar_SubText.text, true, null);
			UIMgr.Instance.AddMainUINotify(n);
			// The land becomes "wait" before SetLocklandTag and the unlock-finished event;
			// Add_ProgressBar with 0 then restores the land marker.
			CityLandInfo info = DataMgr.Instance.GetCityLandInfo(bar.Bar_Value.CGuID, bar.Bar_Value.LandInfo.LandID);
			if (info != null)
			{
				info.State = landState.wait;
			}
			UIMgr.Instance.SetLocklandTag(info);
			EventMgr.Instance.DispatchEvent(new CoreEvent<BarInfo>(ECoreEventType.EID_UnlockLandFinished, bar.Bar_Value));
			Add_ProgressBar(TimeQueueType.UnlockLand, 0);
		}

		private void BarFinish_Develop(mProgressBar bar)
		{
			NotifyInfo n =new NotifyInfo(NotifyPicture.Null, I18N.T("35"), bar.Bar_SubText.text, true, null);
			UIMgr.Instance.AddMainUINotify(n);
			CityTechInfo t = bar.Bar_Value.TechInfo;
			// The tech level is raised on the bar's own TechInfo object before it is stored
			// through TechMgr and tagged.
			t.Level += 1;
			t.ReseState = 1;
			DataMgr.Instance.TechMgr.AddTechInfo(t);
			EventMgr.Instance.DispatchEvent(new CoreEvent<CityTechInfo>(ECoreEventType.EID_OnSetTechTag, t));
			
		}
		#endregion


		/// <summary>
		/// Resets the type's count, which shows its building effect again, disposes the bar and
		/// re-sorts the panel.
		/// </summary>
		private void CloseTimeBar( mProgressBar bar )
		{
				Add_ProgressBar(bar.Bar_Value.Type, 0);
				bar.Dispose();
				RefreshBarPanel();
		}
		
		private void AddPopulationBar(uint cityId)
		{
			UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
			// A population bar is queued only when the city_level "reqpeople" value for the castle
			// level is neither empty nor "0".
			string val = ConfigMgr.Instance.getValue((int) cInfo.Level, "reqpeople", "city_level");
			if (val != string.Empty && val != "0")
			{
				var BInfo = new BarInfo(TimeQueueType.Population, cityId, cityId);
				DataMgr.Instance.AddCityTimeQueue(BInfo);
			}
		}
		
		//清空当前城市的timebar信息
		private void ClearBarPanel()
		{
			mProgressBar script = null;
			for (int i = 0, imax = ProgressGrid.transform.childCount; i < imax; i++)
			{
				script = ProgressGrid.transform.GetChild(0).GetComponent<mProgressBar>();
				if (script != null)
				{
					script.Dispose();
				}
			}
			RefreshBarPanel();
		}
		
		//检查时间条里，是否有对应建筑的控件
		public Transform GetBuildBarPanel( int buildId )
		{
			// Linear scan of the grid; returns the first bar whose BuildInfo.BuildID matches, or
			// null when none does or when bars have no build info.
			Transform child = null;
			mProgressBar script = null;
			for (int i = 0, imax = ProgressGrid.transform.childCount; i < imax; i++)
			{
				child = ProgressGrid.transform.GetChild(i);
				script = child.GetComponent<mProgressBar>();
				if (script != null && script.Bar_Value != null)
				{
					if (script.Bar_Value.BuildInfo != null && script.Bar_Value.BuildInfo.BuildID == buildId)
					{
						return child;
					}
				}
			}
			return null;
		}
		
		//重新获取并生成缺少的时间条
		private void ShowReceivedBarInfo(uint cityId)
		{
			// Creates a bar for every queued BarInfo of the city that has no BarObj yet; since
			// AddTimeBar sets BarObj, a second call adds no duplicates.
			UserCastleInfo cInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
			if (cInfo != null)
			{
				Dictionary<ulong, BarInfo> Data = null;
				for (int j = 0; j < cInfo.TimeQueues.Count; j++)
				{
					if (cInfo.TimeQueues[j].UIBars != null && cInfo.TimeQueues[j].UIBars.Count > 0)
					{
						Data = cInfo.TimeQueues[j].UIBars;
						foreach (BarInfo binfo in Data.Values)
						{
							if (binfo.BarObj == null)
								AddTimeBar(binfo);
						}
					}
				}
			}
		}
		
		//停止所有的时间条
		private void StopAllBar()
		{
			// Stops timing and movement on every bar in the grid; the bars stay in place.
			mProgressBar script = null;
			Transform child = ProgressGrid.transform;
			for (int i = 0; i < child.childCount; i++)
			{
				script = child.GetChild(i).GetComponent<mProgressBar>();
				if (script != null)
				{
					script.StopCalculateTime();
					script.StopMoveBar();
				}
			}
		}
		#endregion

		#region -------------顶部 木块提示--------------

		 /// <summary>
		 /// A finished task takes priority and switches the icons to reward mode; otherwise the
		 /// recommended task is shown. A task id of 0 leaves the text unchanged.
		 /// </summary>
		 void Update_Task_Panel()
		{
			uint Tid = 0;

			if (DataMgr.Instance.TaskMgr.Finish_Task_E != null && DataMgr.Instance.TaskMgr.Finish_Task_E.Count > 0)
			{
				m_Reward_Type = true;
				m_Task_Icon1.SetActive(false);
				m_Task_Icon2.SetActive(true);
				Tid = DataMgr.Instance.TaskMgr.Finish_Task_E[0];
			}
			else
			{
				m_Reward_Type = false;
				m_Task_Icon1.SetActive(true);
				m_Task_Icon2.SetActive(false);
				Tid = DataMgr.Instance.TaskMgr.Get_Rec_Task();
			}

			if (DataMgr.Instance.TaskMgr.Finish_Task_E != null && DataMgr.Instance.TaskMgr.Finish_Task_E.Count > 0)
			{
				m_Reward_Type = true;
				Tid = DataMgr.Instance.TaskMgr.Finish_Task_E[0];
			}
			else
			{
				m_Reward_Type = false;
				Tid = DataMgr.Instance.TaskMgr.Get_Rec_Task();

			}
			// With no task, neither the object name nor the text changes, so a tap still uses the
			// previous name.
			if (Tid == 0)
				return;
			// The id is stored in the object's name, which Btn_Onclik_Task_Tips parses on tap.
			m_Task_Cont_Go.name = Tid.ToString();
			string patten = FGetTableValue.Get_Empire_Taskstring(Tid, "key_name");
			m_Task_Cont.text=( string.Format("{0}", I18N.T(patten)).getStr(36,"..."));

		}
 

		/// <summary>
		/// iTween scales the task strip back to full size over 0.5 s; Tween_GameObject_S1 flattens
		/// its y to 0 over the same time.
		/// </summary>
		void Tween_GameObject_S0()
		{
			iTween.ScaleTo(m_Task_Cont_Go,new Vector3(1,1,1),0.5f);
		}


		 void Tween_GameObject_S1()
		{
			iTween.ScaleTo(m_Task_Cont_Go, new Vector3(1, 0, 1), 0.5f);
		}

		 void On_Task_Tween_Finished()
		{
			// Leaves the strip collapsed at (0.1, 0, 1) and inactive.
			m_Task_Cont_Go.transform.localScale = new Vector3(0.1f,0,1f);
			m_Task_Cont_Go.SetActive(false);
		}

		private void Update_Task_Id(CoreEvent<uint> e)
		{
			uint Tid = DataMgr.Instance.TaskMgr.Get_Rec_Task();
			if (m_Task_Go.name != Tid.ToString())
			{
				Update_Task_Panel();
			}
		}

		#endregion

		#region -------------地图引导手指---------------

		void Update_Task_Guide_MianMenu(CoreEvent<bool> e)
		{
			Show_Task_Guide(e.Data);
		}

		//建筑升级 建筑开锁 等引导
		void Bar_Guide_MianMenu(CoreEvent<TimeQueueType> e)
		{
			// TimeQueueType.None hides the guide hand; any other type looks for a grid child whose
			// name equals the enum name.
			if (e.Data == TimeQueueType.None)
			{
				if (m_Guid_Hand != null)
				{
					m_Guid_Hand.SetActive(false);
				}
				return;
			}

			Transform anchorGuid = null;

				// Without such a child, the hand is neither moved nor shown.
				anchorGuid = ProgressGrid.transform.FindChild(e.Data.ToString());
				
				if (anchorGuid != null)
				{
					if(m_Guid_Hand == null)
					{
						m_Guid_Hand = getChild("GuidePanel/eff_Hand").gameObject;
					}
					m_Guid_Hand.transform.position = anchorGuid.position;
					// After snapping to the bar's world position, the hand moves 175 local units
					// to the right and z is set to 0.
					m_Guid_Hand.transform.localPosition = new Vector3(m_Guid_Hand.transform.localPosition.x + 175,m_Guid_Hand.transform.localPosition.y,0);
					m_Guid_Hand.SetActive(true);
				}
		}

		void Show_Task_Guide(bool _Show)
		{
			// Showing is skipped during any guide or guide drama and happens only up to the task
			// manager's High_Level; hiding happens only if the hand is shown.
			if (_Show)
			{
				if (GuideMgr.Instance.IsGuideing || GuideDramaMgr.IsGuideDramaing)
				{
					return;
				}
				if (!Guide_Hand_Show)
				{
					if (DataMgr.Instance.UserData.Level <= DataMgr.Instance.TaskMgr.High_Level)
					{
						Guide_Hand_Show = true;
						m_Task_Guide_Hand.SetActive(true);
					}
				}
			}
			else
			{
				if (Guide_Hand_Show)
				{
					Guide_Hand_Show = false;
					m_Task_Guide_Hand.SetActive(false);
				}
			}
		}
		#endregion
		
		
		
		private void ReConnect_TaskEvent(CoreEvent<int> e)
		{
			// After a reconnect, task, magic tower and own league info are requested again.
			NetMgr.Instance.UINetMsgTask.ReConnect_TaskEvent();
			NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, true);
			NetMgr.Instance.UINetAlliaceMsg.Get_SelfLeagueinfo();
		}
		
		#region ---------------------emai----------------
		private void OnReflash_MailPanel(CoreEvent<bool> e)
		{
                // Lowers the mail button and clears its flags without closing UI_Email_Total.
                BtnMoveDown(false, Btn_Mail.gameObject, BottomBtnMove);
                BtnMailPressed = false;
                CurShowBtn = 0;
		}
		#endregion

		#region-----------主城镜头拉近拉远 相关----------------
		private void OnOpenCloudMask(CoreEvent<bool> e)
		{
            // Opens the mask, auto-closing when Data is true, and also schedules a close after one
            // second.
            On_Open_CloudMask(e.Data);
		    Invoke("On_Close_CloudMask", 1f);

		    // True resets the city camera, clears panels of level 1 and zooms 1.5 s later; false
		    // moves the kingdom camera to the current city over one second.
		    if (e.Data)
		    {
                //掀开遮罩
		        CitySceneMgr.Instance.ResetMainCamera();
                UIMgr.Instance.ClearUIPanel(1);
                Invoke("CamZoom", 1.5f);
		    }
		    else
                KindomSceneMgr.Instance.ChangeCityPosView(DataMgr.CCastleGuid, 1f);
		    }
		#endregion

		#region ---------------------主UI传播更新-------------------------
		//初始化
		private void OnInitMainUIBar(CoreEvent<int> e)
		{
			// Clears the grid and the city's queues, then queues the population and
			// population-recovery bars again as needed.
			ClearBarPanel();
			UserCastleInfo cInfo = null;
			DataMgr.Instance.ClearCityTimeQueue(DataMgr.CCastleGuid);
			cInfo = DataMgr.Instance.GetCurCastleInfo();
			// A castle below level 21 gets a population bar.
			if ( cInfo.Level < 21)
			{
				var BInfo = new BarInfo(TimeQueueType.Population, cInfo.GUID, cInfo.GUID);
				DataMgr.Instance.AddCityTimeQueue(BInfo);
			}
			// Recovery is queued only while population is below capacity on a normal castle, for
			// example 80 of 100.
			if (cInfo.Res_popu.CurrentNum < cInfo.Res_popu.StoreNum && cInfo.State == CastleState.Normal)
			{
				var BInfo = new BarInfo(TimeQueueType.Recover_Popu, cInfo.GUID, cInfo.GUID);
				DataMgr.Instance.AddCityTimeQueue(BInfo);
			}
		}

		private void OnChangeMap_Link(CoreEvent<Vctor2> e)
		{
			// Goes through ChangeScence, which toggles, so a link event received on the kingdom
			// map returns to the city.
			vec_tiaozhuan = e.Data;
			ChangeScence();
		}

		//添加条
		private void OnAddTimeBar(CoreEvent<BarInfo> e)
		{
			AddTimeBar(e.Data);
		}

		//添加人口
		private void OnUpdatePopuBar(CoreEvent<int> e)
		{
            UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
            if (cInfo == null)
                return;

            mProgressBar popu = DataMgr.Instance.GetCityProgressBar(cInfo.GUID, TimeQueueType.Population, cInfo.GUID);
            if (popu != null)
            {
                popu.UpdataPopuBar();
            }

            // A value above 1 restarts recovery by removing the old recovery bar and queuing a new
            // one, as long as population is below capacity on a normal castle.
            if (e.Data > 1)
            {
                if (cInfo.State == CastleState.Normal && cInfo.Res_popu.CurrentNum < cInfo.Res_popu.StoreNum)
                {
                    DataMgr.Instance.RemoveTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Recover_Popu, DataMgr.CCastleGuid);
                    var popuInfo = new BarInfo(TimeQueueType.Recover_Popu, cInfo.GUID, cInfo.GUID);
                    DataMgr.Instance.AddCityTimeQueue(popuInfo);
				}
			}
		}

		//关闭时间条
		private void OnCloseTimeBar(CoreEvent<mProgressBar> e)
		{
			if (e.Data != null)
			{
				CloseTimeBar(e.Data);
			}
		}
		
		//时间条时间结束之后返回
		private void OnTimeBarFinished(CoreEvent<mProgressBar> e)
		{
			if (e.Data != null)
			{
				// Finishing runs as a coroutine because TimeBarFinished waits frames for the bar
				// to report done.
				StartCoroutine(TimeBarFinished(e.Data));
			}
		}
		
		//设置警报
		private void OnSetAlert(CoreEvent<uint> e)
		{
			// 0 hides the alarm; 1 and 4 show the alarm sprite with the red border; 2 shows it
			// without the border; 3 and 5 show the "Btn_Huodong" sprite without the border. Other
			// codes change nothing.
			switch (e.Data)
			{
				case 0:
					m_Alarm_Go.SetActive(false);
					break;
				case 1:
				case 4:
					m_Alarm_Spr.spriteName = "Btn_laixijingbao";
			        m_Alarm_Go.SetActive(true);
				    m_Alarm_Bg.SetActive(true);		
			    	break;
			    case 2:
					m_Alarm_Spr.spriteName = "Btn_laixijingbao";
			        m_Alarm_Go.SetActive(true);
				    m_Alarm_Bg.SetActive(false);		
			    	break;
				case 3:
				case 5:
					m_Alarm_Spr.spriteName = "Btn_Huodong";
			        m_Alarm_Go.SetActive(true);
				    m_Alarm_Bg.SetActive(false);		
            		break;
			}
		}

		//更新当前主城下面 四个按钮的红点显示内容
		private void Set_Main_Btn_Num_State(CoreEvent<int> e)
		{
			// Only codes 2, 4 and 5 refresh a badge (war, mail, tasks); 1 and 3 do nothing.
			switch (e.Data)
			{
				case 1:
					break;
				case 2:
					Upadte_War_Count();
					break;
				case 3:
					break;
				case 4:
					Upadte_Email_Count();
					break;
				case 5:
					Upadte_Task_Count();
					break;
			}
		}

		// 更新联盟战争提示数目
		private void Upadte_War_Count()
		{
			// While the red dot is active, the war count badge and war effect stay hidden whatever
			// the counts.
			int _War_count = DataMgr.Instance.LeagueData.UserLeagueInfo.Get_Total_Event();
			if (_War_count > 0 && RedPot.active == false)
			{
				m_Alliance_WC_spr.SetActive(true);
				m_Alliance_WC_Num.text = _War_count.Format_Num(99);
			}
			else
			{
				m_Alliance_WC_spr.SetActive(false);
			}
			
			if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueWar_Count > 0 && RedPot.active == false)
			{
				FX_UIAlliance.gameObject.SetActive(true);
			}
			else
			{
				FX_UIAlliance.gameObject.SetActive(false);
			}
		}

		private void Upadte_Email_Count()
		{
			if (EmailDataMgr.Unread_Email_num > 0)
			{
				m_email_spr.SetActive(true);
				m_email_lbl_Num.text = EmailDataMgr.Unread_Email_num.Format_Num(99);
			}
			else
			{
				m_email_spr.SetActive(false);
			}
		}

		private void Upadte_Task_Count()
		{
			if (Go_Mission_Count == null) 
				return;

			// Finished empire tasks add at most 1, however many there are.
			var a_task = DataMgr.Instance.TaskMgr.Finish_Task_E.Count == 0 ? 0 : 1;

			var daily_task = UIMoreMenu.GetTaskCount(DailyTaskType.DailyTask);
			var alliance_task = DataMgr.Instance.LeagueData.SelfLeagueID > 0 ? UIMoreMenu.GetTaskCount(DailyTaskType.AllianceTask) : 0;
			// Alliance tasks count only inside a league, and VIP tasks only while VIP time
			// remains.
			var vip_task = DataMgr.Instance.UserData.VIPTime > 0 ? UIMoreMenu.GetTaskCount(DailyTaskType.VipTask) : 0;
            
			var total_task = a_task + daily_task + alliance_task + vip_task +
                DataMgr.Instance.TipsDataMgr._magic_power_tips_num + DataMgr.Instance.TipsDataMgr._magic_ready_tips_num;
			if (total_task > 0)
			{
				Go_Mission_Count.SetActive(true);
				Go_Task_Count.SetActive(true);
				lbl_Mission_Count.text = total_task.Format_Num(99);

				// Example: 3 finished, daily 2, alliance 1, VIP 0, magic tips 1 and 0 gives 5 on
				// the More badge and 4 on the task icon; with daily, alliance and VIP all 0, the
				// task icon badge hides.
				if (daily_task + alliance_task + vip_task > 0)
					lbl_Task_Count.text = (a_task + daily_task + alliance_task + vip_task).Format_Num(99);
                else
                    Go_Task_Count.SetActive(false);
			}
			else
			{
				Go_Mission_Count.SetActive(false);
				Go_Task_Count.SetActive(false);
			}
		}

		// 通知数量
		private void OnUpdateAllianceCount(CoreEvent<int> e)
		{
			// Time help and card help counts are summed; the help button shows only when the sum
			// is positive.
			int count = DataMgr.Instance.UserData.Alliance_TIME_HELP_NUM + DataMgr.Instance.UserData.Alliance_CARD_HELP_NUM;
			if (count > 0)
			{
				Btn_LeagueHelp.transform.FindChild("lbl_Num").GetComponent<UILabel>().text = count.ToString();
				Btn_LeagueHelp.gameObject.SetActive(true);
			}
			else
			{
				Btn_LeagueHelp.gameObject.SetActive(false);
			}
		}

		//接受改变进度条按钮的事件 成功或者失败
		private void OnRefreProBarForLeague(CoreEvent<int> e)
		{
			//更换建设、开地 和 派遣的 帮助按钮
			OnRefreProBarLeague(TimeQueueType.Building, e.Data);
			// The same success or failure state is applied to Building, Develop and Recover_Troop
			// bars.
			OnRefreProBarLeague(TimeQueueType.Develop, e.Data);
			OnRefreProBarLeague(TimeQueueType.Recover_Troop, e.Data);
		}

		//成功 0 失败 1
		private void OnRefreProBarLeague(TimeQueueType queueType, int state)
		{
			// 0 switches each bar's button to league help and 1 to speed-up; other values, and
			// bars without an object, are skipped.
			TimeQueueData queue = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, queueType);
			if (queue != null)
			{
				Dictionary<ulong, BarInfo> Data = queue.UIBars;
				if (Data != null)
				{
					foreach (BarInfo binfo in Data.Values)
					{
						if (binfo != null && binfo.BarObj != null)
						{
							if (state == 0)
							{
								binfo.BarObj.BtnChangeToLeagueHelp();
							}
							else if (state == 1)
							{
								binfo.BarObj.BtnChangeToSpeedup();
							}

						}
					}
				}
			}
		}

		//停止所有时间条
		private void OnStopAllBar(CoreEvent<bool> e)
		{
			StopAllBar();
		}
		#endregion

		#region -------------------棋盘UI 魔法次数相关------------------


		private void OnSetBuffViewNum(CoreEvent<int> e)
		{
			SetBuffViewNum(e.Data);
		}


        bool isShow_MagicDebuff = false;
		private void OnSet_Magic_Debuff_Effect(CoreEvent<bool> e)
		{
            // The effect is toggled only on change, so isShow_MagicDebuff must stay in step with
            // the effect's active state.
            if (isShow_MagicDebuff != e.Data)
            {
                isShow_MagicDebuff = e.Data;
                Transform Fx_magicDebuff = getChild("Top/buff_View/btn_MagicBuff/DebuffEffect");
                Fx_magicDebuff.gameObject.SetActive(e.Data);
            }
		}

		private void OnEnableBuffVewNum(CoreEvent<bool> e)
		{
			EnableBuffVewNum(e.Data);
		}
		#endregion


		#region ------------UI按钮--------------------------------------

		private void OnPressBottomBtn(CoreEvent<int> e)
		{
			// Codes 1–5 run the same toggles as tapping map, alliance, more, mail and shop.
			switch (e.Data)
			{
				case 1:
					Btn_ChangeMap();
					break;
				case 2:
					Btn_AlliPanel();
					break;
				case 3:
					Btn_MorePanel();
					break;
				case 4:
					Btn_MailPanel();
					break;
				case 5:
					Btn_ShopPanel();
					break;
			}
		}

		private void OnPressRestore()
		{
			if (btn_Record != null)
				BtnMoveDown(false, btn_Record.gameObject, BottomBtnMove);
		}

		private void MoveDownBottomBtn(CoreEvent<int> e)
		{
			// Closes a panel only if its button is pressed; code 1 (map) is not handled.
			switch (e.Data)
			{
				case 2:
					if (BtnAlliPressed)
						Btn_AlliPanel();
					break;
				case 3:
					if (BtnMorePressed)
						Btn_MorePanel();
					break;
				case 4:
					if (BtnMailPressed)
						Btn_MailPanel();
					break;
				case 5:
					if (BtnMisoPressed)
						Btn_ShopPanel();
					break;
			}
		}

		private void ChangButtomDepth(CoreEvent<bool> e)
		{
			// Moves the bottom bar to UIMgr's current panel depth.
			Bottom_Panel.depth = UIMgr.Instance.CurPanelDepth;
		}
		#endregion

		#region ---------------------UI面板事件-------------

		//联盟帮助按钮 联盟信息 打开界面
		private void BtnEventOpenLeagueHelp()
		{
			// When has_help_time is 2, the new-card-help event is marked finished first; the value
			// is also passed to the help panel.
			if (NetMgr.Instance.UINetAlliaceMsg.has_help_time == 2)
			{
				NetMgr.Instance.UINetCastleMsg.FinishEventRequest(ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_CARD_HELP);
			}
			
			UIMgr.Instance.Open(EUIPage.UI_AllianceHelp, NetMgr.Instance.UINetAlliaceMsg.has_help_time);
		}
		
		//在线礼包
		private void BtnEventOpenSystemOnLine()
		{
		    // Without online box data only a warning is logged and no window opens.
		    if (TickMgr.Instance != null && TickMgr.Instance.onLineBox != null)
			{
				UIMgr.Instance.Open(EUIPage.UI_System_OnLine);
			}
			else
			{
				Log.W("BtnEventOpenSystemOnLine 宝箱数据为空 防错机制 不显示窗口");
			}
		}
		
		//城市面板
		private void BtnEventCityView()
		{
			UIMgr.Instance.Open(EUIPage.UI_CityView);
		}
		
		//英雄界面
		private void BtnEventHeroView()
		{
			UIMgr.Instance.Open(EUIPage.UI_HeroList);
		}
		
		//获得英雄
		private void BtnEventHero()
		{
			npcTalk.gameObject.SetActive(true);
			// Shows the NPC bubble and adds UIMgr's current depth to the bubble panel's depth.
			npcTalk.GetComponent<UIPanel>().depth += UIMgr.Instance.CurPanelDepth;
		}


		private void BtnEventGetHero(GameObject go)
		{
			uint CurHeroID = 0;
			// Picks the highest heroID, with later entries winning ties: ids 3, 12, 7 select 12.
			foreach (var _H_Info in HeroMgr.Instance.heroGroup)
			{
				if (_H_Info.heroID >= CurHeroID)
				{
					HeroMgr.Instance.CurrentHeroInfo = _H_Info;
					CurHeroID = _H_Info.heroID;
				}
			}

			HeroMgr.Instance.CurrentHeroID = CurHeroID;
			// Uses the hero info chosen in the loop, then opens details, closes hero list and
			// More, and requests equipment and properties.
			HeroMgr.Instance.CurrentHeroName = HeroMgr.Instance.CurrentHeroInfo.heroName;

			UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
			UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
			UIMgr.Instance.Close(EUIPage.UI_HeroList);
			UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
            //直接调用当前英雄速查信息
            HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID);
            HeroMgr.Instance.c2s_hero_property_request(CurHeroID);
			NetMgr.Instance.UINetCastleMsg.FinishEventRequest(ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_HERO_EVENT);
		}
		private void BtnBuffNum_City()
		{
			UIMgr.Instance.Open(EUIPage.UI_BuffList,0);
		}

		private void BtnBuffNum_Magic()
		{
			UIMgr.Instance.Open(EUIPage.UI_BuffList,1);
		}

		private void BtnStrangth_View()
		{
			UIMgr.Instance.Open(EUIPage.UI_PlayerInfo, DataMgr.Instance.UserData.UserID);
		}

		private void BtnGold_View()
		{
			UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List);
		}


		//收到魔法升级反馈
		private void OnUpdateMagicView(CoreEvent<int> e)
		{
			UserCastleInfo cInfo = DataMgr.Instance.GetCurCastleInfo();
			if (cInfo != null)
			{
				this.UpdateMagicView(cInfo);
			}
		}

		private void UpdateMagicView(UserCastleInfo cInfo)
		{
			// A zero cap or zero magic hides the bar, which also avoids dividing by zero;
			// propotion keeps its old value in that case.
			if (cInfo.Res_magic.StoreNum == 0 || cInfo.Res_magic.CurrentNum == 0)
			{
				m_Magicbar_spr.gameObject.SetActive(false);
			}
			else
			{
				// The tip fires only when the previous ratio was below 1 and magic is now full, so
				// it fires once per climb to full.
				if (propotion < 1f)
				{
					if (cInfo.Res_magic.CurrentNum >= cInfo.Res_magic.StoreNum && cInfo.Res_magic.CurrentNum > 0)
					{
						DataMgr.Instance.TipsDataMgr.Set_magic_Power(1);
					}
				}
				// Example: 30 of 40 gives 0.75.
				propotion = (float)cInfo.Res_magic.CurrentNum / (float)cInfo.Res_magic.StoreNum;
				m_Magicbar_spr.GetComponent<UISprite>().fillAmount = propotion;
				m_Magicbar_spr.gameObject.SetActive(true);
				// The top widget width follows the fill: a 200-wide sprite at 0.75 gives 150,
				// truncated to an int.
				int width = (int)(m_Magicbar_spr.GetComponent<UISprite>().localSize.x * propotion);
				m_Magicbra_Top.GetComponent<UIWidget>().width = width;
			}

			// If the magic cards page is open, it is told to refresh its experience display.
			if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
			{
				EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Update_Magic_Exp, true));
			}
		}
		#endregion

		#region-------------------主UI的特效--------------
		private void OnShowMainUIFX(CoreEvent<List<UIFxInfo>> e)
		{
			if (e.Data!=null)
			{
				ShowMainUIFX(e.Data);
			}
		}


		//从主城原点 飘初始值
		private void ShowMainUIFX(List<UIFxInfo> fxList)
		{
			// Effects play only in the city scene, one per list entry.
			if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
			{
				for (int i = 0; i < fxList.Count; i++)
				{
					ShowMainUIFX_AddPowerPopu(fxList[i]);
				}
			}
		}

		//播Power 飘人口 FX
		private void ShowMainUIFX_AddPowerPopu(UIFxInfo ufInfo)
		{
			// Entries without posObj are skipped; the rest add HUD text and, for type 1
			// (population) or type 2 (power), fly an effect from the object's screen position.
			if (ufInfo.posObj!=null)
			{
				UIMgr.Instance.AddHUDText(ufInfo);
				Vector3 switchPos = UIUsefulTool.GetScreenPos(CitySceneMgr.Instance.MainCamera, ufInfo.posObj.transform.position);
				// Types other than 1 and 2 get HUD text only.
				switch(ufInfo.fxType)
				{
					case 1:
					{
						UIFX_Popu.transform.localPosition = switchPos;
						UIFX_Popu.gameObject.SetActive(true);
						UIFXPlay_Popu();
						break;
					}
					case 2:
					{
						UIFX_Power.transform.localPosition = switchPos;
						UIFX_Power.gameObject.SetActive(true);
						UIFXPlay_Power();
						break;
					}
				}
			}
		}

		//播放 主界面特效
		private void UIFXPlay_Power()
		{
			// Sets a fixed render queue, then flies the power effect to (13, 510, 0) over 0.4 s.
			UIFX_Power.SetMaterialRenderQueue(3015);
			DOTween.To(()=>UIFX_Power.transform.localPosition,x=>UIFX_Power.transform.localPosition = x,new Vector3(13,510,0),0.4f).OnComplete(UIFXFinish_Power);
		}

		//播放 主界面特效
		private void UIFXPlay_Popu()
		{
			BarInfo Bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population, DataMgr.CCastleGuid);
			if (Bar != null && Bar.BarObj != null)
			{
				// The population effect draws 2 above the bar panel's first draw call so it stays
				// in front of the bars.
				int _render = ProgressGrid.transform.parent.GetComponent<UIPanel>().drawCalls[0].renderQueue;
				UIFX_Popu.SetMaterialRenderQueue(_render + 2);
				Vector3 Popwei = UIUsefulTool.GetScreenPos(UIMgr.Instance.uiCamera, Bar.BarObj.transform.position);
				DOTween.To(()=>UIFX_Popu.transform.localPosition,x=>UIFX_Popu.transform.localPosition = x,Popwei,0.4f).OnComplete(UIFXFinish_Popu);	
			}
		}

		//添加 主界面特效 播放完成回调
		private void UIFXFinish_Power()
		{
			// On arrival the power label's scale tween replays from the start, and the effect
			// hides 0.3 s later.
			UIFX_PowerText.ResetToBeginning();
			UIFX_PowerText.PlayForward();
			Invoke("CloseUIFX_Power", 0.3f);
		}
		
		//添加 主界面特效 播放完成回调
		private void UIFXFinish_Popu()
		{
			Invoke("CloseUIFX_Popu", 0.3f);
		}

		private void CloseUIFX_Power()
		{
			UIFX_Power.gameObject.SetActive(false);
		}

		private void CloseUIFX_Popu()
		{
			UIFX_Popu.gameObject.SetActive(false);
		}
		#endregion
		#region --------------发送点事件-----------------------
		
		private void SendCanLoadMap(uint flag)
		{
			// Builds the guide flag request, serializes it and sends it to the game server.
			c2s_currentguide_flag_request data = new c2s_currentguide_flag_request();
			data.flag = flag;
			byte[] protaddr = Serialize.GetProtocolBuffer<c2s_currentguide_flag_request>(data);
			NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_currentguide_flag_request, protaddr);
		}
		
		#endregion
		private void Enter_Game_Show(CoreEvent<bool> e)
		{
            // During guide amend mode the map is switched right away.
            if (GuideDramaAmendMgr.Is_GuideDAing)
            {
                Btn_ChangeMap();
            }
			Init_Language();
            Constants.Screen_Weight = this.Bottom.transform.FindChild("BtnBg").GetComponent<UISprite>().width;
            Constants.Screen_Height = this.Bottom.transform.FindChild("BtnBg").GetComponent<UISprite>().height;
			Constants.Screen_Weight = getElement<UISprite>("bg").width;
            Constants.Screen_Height = getElement<UISprite>("bg").height;
			// Screen_Scale is the "bg" width over 640: 720 gives 1.125.
			Constants.Screen_Scale = Constants.Screen_Weight/640F;
			
			// The task strip and guide appear 1.5 s later, through Invoke by name.
			Invoke("Enter_Show_Fun",1.5f);

            // 进入主界面再触发加载旗子资源
            ResourceMgr.Instance.LoadFlagAssets();
		}
		
		//刷新显示任务
		private void Enter_Show_Fun()
		{
			// Fills the task strip and shows it; low-level players also get the task guide and
			// camera timing.
			Update_Task_Panel();
			m_Task_Cont_Go.SetActive(true);
			if (DataMgr.Instance.UserData.Level <= DataMgr.Instance.TaskMgr.High_Level)
			{
				Show_Task_Guide(true);
				CitySceneMgr.Instance.m_CameraPath.need_count_time = true;
			}

                // First-recharge info is requested once the player level reaches the required
                // level.
                if (DataMgr.Instance.UserData.Level >= NetMgr.Instance.UIMsgActivity.FirstChargeLevelNeed)
                    NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request(0);
		}
		
		//为实现防沉迷提示
		private void Change_Top_State(CoreEvent<bool> e)
		{
			if (e.Data)
			{
				// True moves Top to y = -2000 off screen instead of deactivating it; false puts it
				// back at the origin.
				this.Top.transform.localPosition = new Vector3(0, -2000, 0); 
			}
			else
			{
				this.Top.transform.localPosition = Vector3.zero;
			}
		}

		/// <summary>
		/// Maps the four chat labels to their home positions. ChatInfoAnimator counts entries in
		/// enumeration order as labels 01–04, the order they are added.
		/// </summary>
		private Dictionary<UILabel, Vector3> chartDict;
		private void OnInintChat()
		{
			ChartCont01 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content01");
			ChartCont02 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content02");
			ChartCont03 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content03");
			ChartCont04 = getElement<ChatLabel>("Chat/BlockArea/lbl_Content04");
			face = getElement<Transform>("Chat/BlockArea/face");
			chartType = new Dictionary<Transform, Vector3>();
			kingDonFalg = getElement<Transform>("Chat/spr_ChanWorld");
			allianFalg = getElement<Transform>("Chat/spr_ChanAllian");
			chartType.Add(kingDonFalg, kingDonFalg.localPosition);
			chartType.Add(allianFalg, allianFalg.localPosition);

			// Positions are recorded 0.1 s after setup rather than right away; chat lines that
			// were already waiting are then replayed through ResetPosition.
			TimerMgr.Instance.AddTimer(delegate
				{
					chartDict.Add(ChartCont01, ChartCont01.transform.localPosition);
					chartDict.Add(ChartCont02, ChartCont02.transform.localPosition);
					chartDict.Add(ChartCont03, ChartCont03.transform.localPosition);
					chartDict.Add(ChartCont04, ChartCont04.transform.localPosition);
					// Lines that came before the menu listened (the login's chat history) wait in chatList.
					if (ChatSytemData.Instance.chatList != null)
						ResetPosition();
					// Returning false is the delegate's reply to TimerMgr after adding the four
					// labels.
					return false;
				}, 0.1f, 0);

			UIEventListener.Get(getElement<Transform>("Chat").gameObject).onClick = (GameObject go) =>
				{
					UIMgr.Instance.Open(EUIPage.UI_ChatSystem);
				};

			// Dragging across the chat strip switches channel; a tap opens the full chat window.
			UIEventListener.Get(getElement<Transform>("Chat").gameObject).onDrag = SwitchChatType;
		}

		private Transform kingDonFalg;
		private Transform allianFalg;

        void SwitchChatType(GameObject go, Vector2 delta)
		{
			// A drag delta above 10 units to the right switches Alliance to Kingdom, and below -10
			// to the left switches Kingdom to Alliance; the event overload is called directly, not
			// dispatched.
			if (delta.x > 10 )
            {
				if(ChatSytemData.Instance.chatType == ChatMessageType.Alliance)
				{
				 ChatSytemData.Instance.chatType = ChatMessageType.Kingdom;
				SwitchChatType(new CoreDialogEvent<ChatMessageType>(ECoreEventType.EID_Chat_Switch, ChatMessageType.Kingdom));
				        
				}
				            
			}
			if (delta.x < -10)
			{
				if (ChatSytemData.Instance.chatType == ChatMessageType.Kingdom) 
				{
					ChatSytemData.Instance.chatType = ChatMessageType.Alliance;
				SwitchChatType(new CoreDialogEvent<ChatMessageType>(ECoreEventType.EID_Chat_Switch, ChatMessageType.Alliance));
				            
				}
			}
		}

        private void SwitchChatType(CoreEvent<ChatMessageType> chatMessageType)
		{
			switch(chatMessageType.Data)
			{
			case ChatMessageType.Alliance:
                {
                    // Alliance swaps the two flags' saved positions; Kingdom puts both back where
                    // they started.
                    kingDonFalg.localPosition = chartType[allianFalg];
                    allianFalg.localPosition = chartType[kingDonFalg];
					break;
			}
			case ChatMessageType.Kingdom:
                {
                    allianFalg.localPosition = chartType[allianFalg];
                    kingDonFalg.localPosition = chartType[kingDonFalg];
				        break;
				   }
			}
			List<ChatSytemData.ChatMessageDetails> detailses = null;
                // FindAll returns a new list, so trimming it leaves the source alone; 5 channel
                // messages keep the last 2.
                detailses = ChatSytemData.Instance.ChatMessageList.FindAll(x => x.chatType == chatMessageType.Data);
				if (detailses.Count > 2)
					detailses.RemoveRange(0, detailses.Count - 2);
			ResetPosition(detailses);
		}
		
		private void OnUpChatInfo(CoreEvent<List<ChatSytemData.ChatMessageDetails>> e)
		{
			// Ignored when empty or null, while an animation is running (upDateChat false), or
			// when the first message's channel is not the active one.
			if (e.Data == null||!ChatSytemData.Instance.upDateChat||e.Data.Count<=0) return;
			if (e.Data[0].chatType != ChatSytemData.Instance.chatType) return;

			// Blocks further updates until ResetPosition sets upDateChat back to true after the
			// animation.
			ChatSytemData.Instance.upDateChat = false;
			ChartCont03.CleanFace();
			ChartCont04.CleanFace();

			bool addColorTow = false;
			bool addColorOne = false;
			switch (e.Data.Count)
			{
				case 1:
					var chatInfoOne  = UpChatInfo(e.Data[0],ref addColorOne);
					ChartCont03.ShowEmotionLabel(chatInfoOne,face.gameObject);
					ShowString(ChartCont03,addColorOne);
					ChatInfoAnimator(3, ChartCont02.text, chatInfoOne, ChartCont02.text.StartsWith("[4485ff]"), addColorOne);
					break;
				case 2:
					var chatInfoTwo  = UpChatInfo(e.Data[0],ref addColorTow);
					ChartCont04.ShowEmotionLabel(chatInfoTwo,face.gameObject);
					ShowString(ChartCont04,addColorTow);
					var chatInfoOneNew = UpChatInfo(e.Data[1],ref addColorOne);
					ChartCont03.ShowEmotionLabel(chatInfoOneNew,face.gameObject);
					ShowString(ChartCont03,addColorOne);
					ChatInfoAnimator(4, chatInfoOneNew, chatInfoTwo, addColorTow, addColorOne);
					break;
			}

			// chatList is the list passed in during replays, so clearing it here marks those lines
			// as shown.
			if (ChatSytemData.Instance.chatList != null)
				ChatSytemData.Instance.chatList.Clear();
		}
		
		private void ChatInfoAnimator(int count, string chatInfoOne, string chatInfoTwo, bool addColorOne, bool addColorTwo)
		{
			// Moves the first count labels up by (height + 10) × (count - 2), each delayed 0.2 s ×
			// its number. With count 3 and height 30, labels 01–03 rise 40 with delays 0.2, 0.4
			// and 0.6 s.
			var enumerator = chartDict.GetEnumerator();
			int number = 1;
			while (enumerator.MoveNext())
			{
				if(number <= count)
				{
					var dic = enumerator.Current;
					dic.Key.transform.DOLocalMoveY(enumerator.Current.Key.transform.localPosition.y + (enumerator.Current.Key.localSize.y + 10) * (count - 2), 1.2f).SetDelay(number * 0.2f).SetEase(Ease.Linear);  
					if (number == count)
					{
                        // The last label gets a second tween to the same spot, used only to carry
                        // the OnComplete that swaps texts.
                        var chatInfoTwoOld = enumerator.Current;
						chatInfoTwoOld.Key.transform.DOLocalMoveY(enumerator.Current.Key.transform.localPosition.y + (enumerator.Current.Key.localSize.y + 10) * (count - 2), 1.2f).SetDelay(number * 0.2f).SetEase(Ease.Linear).OnComplete(
							() =>
							{
								ChartCont01.CleanFace();
								ChartCont02.CleanFace();
								ShowTwoChat(chatInfoOne,chatInfoTwo,addColorOne,addColorTwo);
							});
					}
				}
				number++;
			}
		}
		
		private void ShowTwoChat(string chatInfoOne,string chatInfoTwo,bool addColorOne,bool addColorTwo)
		{
			// Writes the new lines into the home labels 01 and 02, then resets positions.
			ChartCont02.text = string.Empty;
			ChartCont01.text = string.Empty;
			ChartCont01.ShowEmotionLabel(chatInfoOne,face.gameObject);
			ChartCont02.ShowEmotionLabel(chatInfoTwo,face.gameObject);
			ShowString(ChartCont01,addColorOne);
			ShowString(ChartCont02,addColorTwo);
			ResetPosition();
		}
		
		private void ResetPosition()
		{
			// Restores every label's home position, clears 03 and 04 and reopens updates; chatList
			// must not be null here.
			var enumerator = chartDict.GetEnumerator();

			while (enumerator.MoveNext())
			{
				enumerator.Current.Key.transform.localPosition = enumerator.Current.Value;

			}
			ChartCont03.text = string.Empty;
			ChartCont04.text = string.Empty;
			ChatSytemData.Instance.upDateChat = true;
			// Keeps only the last two waiting lines and replays them, which can start another
			// animation.
			if (ChatSytemData.Instance.chatList.Count > 2)
				ChatSytemData.Instance.chatList.RemoveRange(0,ChatSytemData.Instance.chatList.Count-2);
			if(ChatSytemData.Instance.chatList.Count>0)
			OnUpChatInfo(new CoreEvent<List<ChatSytemData.ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer, ChatSytemData.Instance.chatList));
		}

		private void ResetPosition(List<ChatSytemData.ChatMessageDetails> detailses)
		{
			// Clears all four labels, puts the last message in 02 and, when there are at least
			// two, the first one in 01.
			var enumerator = chartDict.GetEnumerator();
			
			while (enumerator.MoveNext())
			{
				enumerator.Current.Key.transform.localPosition = enumerator.Current.Value;
				enumerator.Current.Key.text = string.Empty;
			}
			if (detailses == null||detailses.Count<=0)return;

			var detailse = detailses[detailses.Count - 1];
			bool addColor = false;
			var info = UpChatInfo(detailse,ref addColor);
			ChartCont02.ShowEmotionLabel(info,face.gameObject);
			ShowString(ChartCont02,addColor);

			if (detailses.Count > 1)
			{
				detailse = detailses[0];
				info = UpChatInfo(detailse,ref addColor);
				ChartCont01.ShowEmotionLabel(info,face.gameObject);;
				ShowString(ChartCont01,addColor);
			}
		}

		private string UpChatInfo(ChatSytemData.ChatMessageDetails details,ref bool addColor)
		{
			// Newlines are removed so each message stays on one line.
			string chatInfo = details.chatInfo;
			chatInfo = chatInfo.Replace("\n", string.Empty);
			JsonData jsonData = null;
			// The prefix is "(VIP n)" in yellow when VIP is active, then "(flag)" when there is a
			// league flag, then the role name and a colon.
			string playInfo = string.Format("{0}{1}{2}:", details.vip_level > 0 && details.isActiveVip ? string.Format("[FFE91B]({0})[-]", string.Format(I18N.T("vip_name"), details.vip_level)) : string.Empty, !string.IsNullOrEmpty(details.league_flag) ? string.Format("({0})", details.league_flag) : string.Empty, details.role_name);
			string tit = string.Empty;
          
				addColor = false;
				// Content starting with "{" is parsed as JSON; text that starts with "{" but is
				// not valid JSON makes JsonMapper.ToObject throw.
				jsonData = chatInfo.StartsWith("{") ? JsonMapper.ToObject(chatInfo) : null;
				if (jsonData != null)
				{
					if (jsonData.IsObject)
					{
						ChatSytemData.ChatFlag chatFlag = ChatSytemData.Instance.GetChatFalg(jsonData);
						tit = chatFlag.flagContent.Replace("^",string.Empty);
						if (chatFlag.flagType != ChatFlagType.None)
						{
							// A flagged message becomes an underlined blue title followed by its
							// custom content, and addColor is set to true.
							chatInfo = string.Format("[4485ff][u]{0}[-][/u]{1}",tit,chatFlag.customContent);
							addColor = true;
						}
					}
				}
			chatInfo = string.Format("{0}{1}", playInfo, chatInfo);
			return chatInfo;
		}
		
		private void ShowString(UILabel parat,bool addColor)
		{
			UIUsefulTool.DisposeLabelClamp(parat);
		}

		private string AddString(string info, string flag)
		{
			if (string.IsNullOrEmpty(info))
				return string.Empty;

			float num1 = 0;
			foreach (char c in flag.ToCharArray())
			{
				num1 += HasChinese(c.ToString());
			}
			int num = 0;
			// The width budget is the label width divided by 11.25: a width of 225 allows 20
			// units, where Chinese characters cost 1.8 and others 1, starting from the flag's
			// cost.
			float number = ChartCont01.localSize.x / 11.25f;
			foreach (char c in info)
			{
				num1 += HasChinese(c.ToString());
				if (num1 > number)
				{
					// Inserts the dots at the first character that goes over the budget, and stops
					// there.
					info = info.Insert(num, "...........................");
					break;

				}
				num++;
			}
			return info;
		}
		
		public float HasChinese(string str)
		{
			// Returns the string length, multiplied by 1.8 when it contains any character in
			// U+4E00–U+9FA5: "ab" gives 2 and "a中" gives 3.6.
			float num = str.Length;
			if (System.Text.RegularExpressions.Regex.IsMatch(str, "[\\u4e00-\\u9fa5]"))
			{
				num *= 1.8f;
			}
			return num;
		}


        #region 限时礼包 逻辑
        public int Btn_PayActiv_State = 0;          //1是活动状态 //2是进行中 //3是活动过期
        private UISprite m_Spr_btn_PayActiv;
        private GameObject m_btn_PayActiv_FX;
        private UILabel m_Lbl_PayActiv;

        void Set_btn_PayActiv_State(CoreEvent<int> _state)
        {
            // Stores the state before the switch, so Btn_btn_PayActiv acts on it even for codes
            // that change no visuals.
            Btn_PayActiv_State = _state.Data;
            switch (Btn_PayActiv_State)
            {
                case 0:
                    m_Spr_btn_PayActiv.gameObject.SetActive(false);
                    m_btn_PayActiv_FX.SetActive(false);
                    break;
                case 1:
                    m_Spr_btn_PayActiv.gameObject.SetActive(true);
                    m_btn_PayActiv_FX.SetActive(true);
                    m_Lbl_PayActiv.gameObject.SetActive(false);
                    m_Spr_btn_PayActiv.spriteName = "First_charge_01";
                    break;
                case 2:
                    m_Spr_btn_PayActiv.gameObject.SetActive(true);
                    m_btn_PayActiv_FX.SetActive(true);
                    m_Lbl_PayActiv.gameObject.SetActive(false);
                    m_Spr_btn_PayActiv.spriteName = "First_charge_01";
                    break;
                case 3:
                    m_Spr_btn_PayActiv.gameObject.SetActive(false);
                    m_btn_PayActiv_FX.SetActive(false);
                    break;
            }
        }


        void Btn_btn_PayActiv()
        {
            // Only states 1 and 2 send the first-recharge request; other states ignore the tap.
            switch (Btn_PayActiv_State)
            {
                case 1:
                    NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request(1);
                    break;
                case 2:
                    NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request(1);
                    break;
            }
        }
        #endregion
}
