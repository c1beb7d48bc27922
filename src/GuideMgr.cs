/*
 * Runs a step-based tutorial whose steps are rows of the "player_guide" config table, keyed by
 * step id. InstLableData must run first: it builds GuideComplete_typeGroup (a finished step to the
 * step that follows it) and EventGroup (an event-id string to the step it starts). StartGuide
 * resumes from the server-recorded LessonStep, and OpenRechange picks the next step, which
 * RealOpenRechange and OpenGuide show through a BaseGuider created for the row's click_type.
 * CurrentEventUIFunc completes the current step, reports it to the game server, then opens the
 * next step at once, after a delay, or once a matching event arrives through
 * WaitEventCompleteFunc. Each frame, Update enforces a per-step time limit and shows a skip button
 * once a step has run longer than MaxCurrentGuideTime seconds; StopGuilde ends the guide and
 * restores the main UI camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideMgr : MonoBehaviour
{
    /// <summary>
    /// Values match the numeric condition_type column. StartGuide casts the raw table value to this
    /// enum, so a value other than 3 or 4 matches neither branch in OpenRechange and opens nothing.
    /// </summary>
    public enum condition_type
    {
        GuideComplete=3,
        WaitEventComplete=4,
    }

    public enum GuideLayer
    {
        UI = 5,
        UIMostFront = 9,
    }  

    /// <summary>
    /// Set in Awake. Instance returns null until some GuideMgr has woken.
    /// </summary>
    private static GuideMgr m_Instance;
    public bool maskItem;
    internal bool IsCastleGuide;
    private UISprite maskSprite;
	
    /// <summary>
    /// Maps the id parsed from a "taskclick_&lt;id&gt;" event to the name passed to UIMgr.GotoTask.
    /// Only these two ids are keys, so a lookup with any other taskclick id throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<int, string> BtnMap = new Dictionary<int, string>()
    {
        {1360101,"occupation"},
        {1311,"attack"}
    };

    public static GuideMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }
    public bool IsMaskCenter = true;
    /// <summary>
    /// True while a step is shown, or while the next step is pending a delay or an event. Most
    /// handlers check it before acting.
    /// </summary>
    public bool IsGuideing = false;
    internal int CurrentGuideID = 0;
    /// <summary>
    /// The step that is queued or waiting. CurrentEventUIFunc sets it to the follow-up step while
    /// waiting for that step's event.
    /// </summary>
    internal int ReadyGuideID = 0;
    /// <summary>
    /// All three are in whole seconds. curTime is the rounded Time.time at which a trigger or
    /// taskclick step started, timeLimit comes from the step's "timeLimit" column, and useTime is
    /// the elapsed time Update compares against it. Zero in curTime or timeLimit turns the check
    /// off.
    /// </summary>
    private int curTime = 0, timeLimit = 0, useTime = 0;
    /// <summary>
    /// Seconds a step may stay open before JudgeShowSkip shows a skip button.
    /// </summary>
    public long MaxCurrentGuideTime = 8;
    /// <summary>
    /// DateTime ticks of the last step opening or click. Zero disables the skip-button timer.
    /// </summary>
    internal long CurrentGuideTime = 0;

    /// <summary>
    /// For rows with condition_type 3: condition_id (the step that must finish) mapped to the row's
    /// own step id.
    /// </summary>
    public Dictionary<int, int> GuideComplete_typeGroup = new Dictionary<int, int>();
    public Dictionary<int, int> BuildComplete_typeGroup = new Dictionary<int, int>();
    /// <summary>
    /// Every "|"-separated event id from the event_id column, mapped to the step it opens.
    /// </summary>
    public Dictionary<string, int> EventGroup = new Dictionary<string, int>();
    public Dictionary<int, int> EmpireMission_typeGroup = new Dictionary<int, int>();
    public bool isAllianceGuide = false;

    /// <summary>
    /// Holds the arguments for DelayOpenRechange, because Invoke calls a method by name and cannot
    /// pass arguments.
    /// </summary>
    private int sometypeComplet_ID_temp = 0;
    private condition_type CompletedType_temp = condition_type.GuideComplete;

    private BaseGuider guider = null;
    internal Transform Temp_CurrentUIwidget = null;
    internal Transform CurrentUIwidgetParent = null;
    internal Transform CurrentUIwidget = null;
    public Transform GuideRoot;
    public Transform Root;
    public GameObject GuideBlock;
    internal GameObject HighBox;
    internal GameObject HighBoxCopy;
    private GameObject Arrowmark;
    public GameObject GuiideMask;
    public bool IsCanToGet = false;
    internal GameObject GuideCityMask;
    private GameObject btnUiSkip;
    private int clickType;

    /// <summary>
    /// UICamera components of the main UI camera and the most-front camera, looked up lazily in
    /// JudgeStopGuide.
    /// </summary>
    private UICamera cam1, cam2;
    /// <summary>
    /// Whole seconds since CurrentGuideTime. Computed in JudgeShowSkip.
    /// </summary>
    private long dtime;
    /// <summary>
    /// When true, Update switches uiExtendCamera off every frame. When false, Update switches it on
    /// once the forced guide is over or guiding is off.
    /// </summary>
    internal bool HideExtendCamera = false;  
        
    /// <summary>
    /// The last step id reported through the SDK event in Send_SaveGuideStep_Request. Saving the
    /// same step twice in a row therefore sends only one event. Starts at -1 so the first save
    /// always reports.
    /// </summary>
    private int _stepID = -1;

    private GameObject GuideDramaPOP;
    public GameObject GuideUseMagicUI;
    public GameObject Btn_Item_attack_left;
    public GameObject Btn_Item_magic_right;
    public UILabel Left_lbl_Name;
    public UILabel Right_lbl_Name;
    public GameObject left_HighBox;
    public GameObject right_HighBox;
    public GameObject GuideDramaTalk;
    public GameObject GuideMagicCard;
    public GameObject GuideAnchorCard;
    public GameObject GuideDramaTalkLable;
    public GameObject NpcPic;
    public GameObject GuideDramaHand;

    /// <summary>
    /// OnDestroy removes these handlers with newly built delegates. This works because delegate
    /// removal compares the target and the method, not the delegate instance.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;
        maskItem = false;
        // ISOpenGuide is static, so every Awake switches guiding back on for all code.
        ISOpenGuide = true;
        //UI事件系统注册
        EventSysteam.StartGuide += new EventSysteam.StartGuide_Handle(StartGuideFunc);
        EventSysteam.WaitEventComplete += new EventSysteam.BuildCompleteTypeHandler(WaitEventCompleteFunc);
        EventSysteam.OnStopGuide += new EventSysteam.TypeHandler<int>(OnStopGuide);
    }

    public void OnDestroy()
    {
        EventSysteam.StartGuide -= new EventSysteam.StartGuide_Handle(StartGuideFunc);
        EventSysteam.WaitEventComplete -= new EventSysteam.BuildCompleteTypeHandler(WaitEventCompleteFunc);
        EventSysteam.OnStopGuide -= new EventSysteam.TypeHandler<int>(OnStopGuide);

        BaseGuider.DestroyAllGuider();
    }

    /// <summary>
    /// Reads the table again on each access. The outer key is the step id as a string, and the
    /// inner keys are column names.
    /// </summary>
    internal Dictionary<string, Dictionary<string, string>> PlayerGuideTable
    {
        get
        {
            return ConfigMgr.Instance.getTable("player_guide");
        }
    }

    /// <summary>
    /// /////////////////////////////////////////////////////开始引导///////////////////////////////////////////////////////
    /// </summary>
    private void OnStopGuide(int guide)
    {
        // Treats the given id as a finished step. OpenRechange then opens the step that follows
        // it, or ends the guide if none follows.
        OpenRechange(guide, condition_type.GuideComplete);
    }

    /// <summary>
    /// Master switch shared by all instances. Every entry point below returns early while it is
    /// false.
    /// </summary>
    public static bool ISOpenGuide = true;

    /// <summary>
    /// Resumes the tutorial from the server-recorded step. Step 0 opens whatever step follows step
    /// 1. An unknown step, or a step at or past lastStep, starts nothing. Otherwise a positive
    /// restart_id replaces the recorded step; for example, a recorded step 205 with restart_id 201
    /// resumes at 201. How it resumes depends on condition_type: with 3 the step that follows 201
    /// opens, and with 4 step 201 itself reopens.
    /// </summary>
    public  void StartGuide()
    {
        if (!ISOpenGuide)
        {
            return;
        }

        CurrentGuideID = DataMgr.Instance.UserData.LessonStep;
        ReadyGuideID = CurrentGuideID;
        Log.W("开始引导 StartGuide CurrentGuideID=============================" + CurrentGuideID);
        if (DataMgr.Instance.UserData.LessonStep == 0)
        {
            Log.G("StartGuide 开始新手强制引导");
            OpenRechange(1, condition_type.GuideComplete);
        }
        else
        {
            int UnCompleteID = DataMgr.Instance.UserData.LessonStep;
            if (!PlayerGuideTable.ContainsKey(UnCompleteID.ToString()))
            {
                Log.G("StartGuide 新手引导表中不包含服务器记录的引导步骤{0}，直接忽略,不引导", UnCompleteID);
                Log.W("StartGuide 新手引导表中不包含服务器记录的引导步骤{0}，直接忽略,不引导", UnCompleteID);
                return;
            }

            CurrentGuideID = UnCompleteID;
            // InForceGuild reads CurrentGuideID, so the step has to be assigned on the line
            // before.
            if (!InForceGuild())
            {
                Log.G("StartGuide 当前的引导步骤{0}，不属于强制引导,不引导", UnCompleteID);
                Log.W("StartGuide 当前的引导步骤{0}，不属于强制引导,不引导", UnCompleteID);
                return;
            }

            Log.G("StartGuide 继续新手引导,上次完成的步骤是:{0}", UnCompleteID);
            // int.Parse throws if restart_id is empty or not a number.
            int RestartID = int.Parse(ConfigMgr.Instance.getTable("player_guide")[UnCompleteID.ToString()]["restart_id"]);
            if (RestartID > 0)
            {
                Log.G("StartGuide 上次记录的步骤是:{0},RestartID:{1}", UnCompleteID, RestartID);
                UnCompleteID = RestartID;
                CurrentGuideID = UnCompleteID;
                ReadyGuideID = UnCompleteID;
            }
            int ConditionType_Value = 0;
            //玩家等级1的时候认为延时3秒就等于建筑事件结束,对于所有战斗步骤都有影响
            if (UnCompleteID == 1)
            {
                ConditionType_Value = 3;//1级后的首次引导特殊处理
            }
            else
            {
                ConditionType_Value = int.Parse(ConfigMgr.Instance.getTable("player_guide")[UnCompleteID.ToString()]["condition_type"]);
            }
            Log.G("StartGuide 开始引导：{0}", UnCompleteID);
            OpenRechange(UnCompleteID, (condition_type)ConditionType_Value);
        }
    }

    private void StartGuideFunc()
    {
        if (ISOpenGuide)
        {
            StartGuide();
        }
    }

#region 保存触发进度

    /// <summary>
    /// Adds the id to the local GuideList (at most once) before the request is sent.
    /// WaitEventCompleteFunc therefore treats the trigger as already played even before the server
    /// replies. The request is sent on every call, including when the id was already listed.
    /// </summary>
    internal void SaveTriggerGuide(uint id)
    {
        if (!DataMgr.Instance.UserData.GuideList.Contains(id))
        {
            DataMgr.Instance.UserData.GuideList.Add(id);
        }

        proto.new_message.c2s_save_trigger_request Req;
        Req = new proto.new_message.c2s_save_trigger_request();
        Req.id = id;

        byte[] m_byte;
        m_byte = Serialize.GetProtocolBuffer(Req);
        Log.G("SaveTriggerGuide 开始保存触发进度，ID：{0}", id);
        NetMgr.Instance.SendMessageToGameSvr((ushort)proto.new_message.message_id.MSG_ID_save_trigger_request, m_byte, SaveTriggerGuideResp);
    }

    /// <summary>
    /// Only logs the result. A failure does not remove the id added to GuideList.
    /// </summary>
    private void SaveTriggerGuideResp(byte[] msg)
    {
        proto.new_message.s2c_save_trigger_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_save_trigger_response>(msg);

        if (resp.error_id == 0)
        {
            Log.G("SaveTriggerGuideResp 保存触发引导进度成功");
        }
        else
        {
            Log.G("SaveTriggerGuideResp 保存触发引导进度失败,错误码:{0}", resp.error_id);
        }
    }
#endregion
    
    /// <summary>
    /// Grows the widget's BoxCollider a hundredfold and raises its depth by one, so clicks over a
    /// wide area reach it. Auto-resize is turned off first so the sprite does not reset the
    /// collider. SmallerCollider reverses both changes, so calls must be paired; two LargerCollider
    /// calls in a row give 10000 times the size. The transform must carry a BoxCollider and a
    /// UIWidget.
    /// </summary>
    internal void LargerCollider(Transform trans)
    {
        if (trans)
        {
            UISprite sprite=trans.GetComponent<UISprite>();
            if (sprite)
            {
                sprite.autoResizeBoxCollider = false;
            }
            trans.GetComponent<BoxCollider>().size *= 100;
            trans.GetComponent<UIWidget>().depth = trans.GetComponent<UIWidget>().depth+1;
        }
    }

    internal void SmallerCollider(Transform trans)
    {
        if (trans)
        {
            UISprite sprite = trans.GetComponent<UISprite>();
            if (sprite)
            {
                sprite.autoResizeBoxCollider = true;
            }
            trans.GetComponent<BoxCollider>().size /= 100;
            trans.GetComponent<UIWidget>().depth = trans.GetComponent<UIWidget>().depth - 1;
        }
    }

    //根据引导步骤ID做特殊处理 ,返回是否需要继续引导处理
    private bool ProcGuideID(int openid)
    {
        if (GuideConstants.FreeGuideList.Contains(openid))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_FREE_GUIDE_ENABLE, true));
        }
        return true;
    }

    //根据触发条件 做判断处理 ,返回是否需要继续触发
    private bool ProcTrigger(string triggerId)
    {
        Log.G("开始判断触发引导条件:{0}", triggerId);
        switch (triggerId)
        {
            // Counts equipped items across every hero. Any equipped item skips this trigger.
            case "trigger_3504_1011": 
                int num = 0;
                foreach (var value in HeroMgr.Instance.EquipmentGroupInHeroBody.Values)
                {
                    num += value.Count;
                }

                if (num > 0)
                {
                    Log.G("玩家已经穿戴了装备，不需要引导玩家去穿装备了");
                    Log.W("玩家已经穿戴了装备，不需要引导玩家去穿装备了");
                    return false;
                }
                return true; 
            case "trigger_2610_10002":
                // Finds the current castle by CCastleGuid. If it is missing, the trigger is
                // skipped.
                int index = DataMgr.Instance.CastlesInfo.FindIndex(item => 
                {
                    return item.GUID == DataMgr.CCastleGuid;
                });
                if (index == -1)
                {
                    return false;
                }
                long tME = DataMgr.Instance.CastlesInfo[index].Res_magic.CurrentNum;
                // Skips the trigger unless the castle's magic resource covers the configured
                // magic_exp cost for 10055000. The card-state check below stops at the first city
                // entry that holds card 10055 and uses only that entry.
                int conM = int.Parse(ConfigMgr.Instance.getValue(10055000, "consumption", "magic_exp"));
                if (tME < conM)
                {
                    return false;
                }

                bool havaUnLock = false;
                foreach (var item in DataMgr.Instance.Dic_City_MagicInfo.Values)
                {
                    if (item.Dic_UnLock_cards.ContainsKey(10055))
                    {
                        havaUnLock = item.Dic_UnLock_cards[10055].card_State == (int)MagicCardState.Get_TASK_AwardButNotUsed;
                        break;
                    }
                }
                return havaUnLock;
            case "trigger_2610_12001":

                // Same checks as the case above, for card 10056 and cost row 10056000.
                int index1 = DataMgr.Instance.CastlesInfo.FindIndex(item =>
                {
                    return item.GUID == DataMgr.CCastleGuid;
                });
                if (index1 == -1)
                {
                    return false;
                }
                long tME1 = DataMgr.Instance.CastlesInfo[index1].Res_magic.CurrentNum;
                int conM1 = int.Parse(ConfigMgr.Instance.getValue(10056000, "consumption", "magic_exp"));
                if (tME1 < conM1)
                {
                    return false;
                }
                bool havaUnLock1 = false;
                foreach (var item in DataMgr.Instance.Dic_City_MagicInfo.Values)
                {
                    if (item.Dic_UnLock_cards.ContainsKey(10056))
                    {
                        havaUnLock1 = item.Dic_UnLock_cards[10056].card_State == (int)MagicCardState.Get_TASK_AwardButNotUsed;
                        break;
                    }
                }
                return havaUnLock1;
            case "trigger_91601":
                // Each early exit in this case also saves row 1501's subGuide id as played, in
                // addition to the id the caller saves.
                if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
                {
                    SaveTriggerGuide(uint.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                    Log.W("当前没有联盟城市或者联盟城市已经流亡");
                    return false;
                }
                UserCastleInfo tCCInfo = DataMgr.Instance. GetCurCastleInfo();
                if (tCCInfo == null)
                {
                    SaveTriggerGuide(uint.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                    Log.W("当前城市为空");
                    return false;
                }
                // Skips the trigger when the current castle is within m_Mass_Need_Target of the
                // league castle.
                int two_point_dis = UnityEngineExtends.Two_Point_Target(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY, tCCInfo.PosX, tCCInfo.PosY);
                if (two_point_dis <= KindomSceneMgr.Instance.m_Mass_Need_Target)
                {
                    SaveTriggerGuide(uint.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                    Log.W("当前城市与联盟城市的距离小于{0}", KindomSceneMgr.Instance.m_Mass_Need_Target);
                    return false;
                }
                return true;
        }

        return true;
    }

    //根据请求回包事件Id 做判断处理 ,返回是否需要继续请求回包
    private bool ProcResp(string eventId)
    {
        return true;
    }

    /// <summary>
    /// Applies only to "taskclick_&lt;id&gt;" events; any other event passes. For ids 1360101 and
    /// 1311, an active march on the current castle sends the player straight to the task through
    /// GotoTask and suppresses the step. For 1311 the same happens when hero points are below 150.
    /// </summary>
    private bool ProcTaskClick(string eventid)
    {
        if (!eventid.StartsWith(BuildCompleteType.TaskClick.ToString().ToLower()))
        {
            return true;
        }

        // For "taskclick_1311", splitting on '_' gives {"taskclick", "1311"}, so index is 1311.
        int index = int.Parse(eventid.Split('_')[1]);
        switch (index)
        {
            //判断如果当前行军线有正在上飞行的线路，则不要判断了
            case 1360101:
            case 1311:
                if (DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid,TimeQueueType.March)!=null)
                {
                    Log.G("WaitEventCompleteFunc 已经有行军线,不引导");
                    UIMgr.Instance.GotoTask(BtnMap[index]);
                    return false;
                }
                else if(index==1311)
                {
                    if(DataMgr.Instance.UserData.HeroPoint.CurrentNum<150)
                    {
                        Log.G("1级蛮锤部族 需要英雄150能量值,当前的能量值为:{0},能量值不足,不引导玩家",DataMgr.Instance.UserData.HeroPoint.CurrentNum);
                        UIMgr.Instance.GotoTask(BtnMap[index]);
                        return false;
                    }
                }
                break;
        }
        return true;
    }


    //触发相应引导事件的统一方法，这是一个统一的入口方法
    private bool WaitEventCompleteFunc(BuildCompleteType type, params int[] idlist)
    {
        if (!ISOpenGuide)
        {
            return false;
        }

        string eventid = string.Empty;
        switch (type)
        {
            case BuildCompleteType.Trigger:
            case BuildCompleteType.Resp:
                List<String> eventargs = new List<String>();

                // For Trigger and Resp, idlist needs at least one element; idlist[0] throws on an
                // empty array.
                if (idlist[0] != 3506 && type != 0)
                {
                    eventargs.Add(CurrentGuideID.ToString());
                }
                for (var i = 0; i < idlist.Length; i++)
                {
                    eventargs.Add(idlist[i].ToString());
                }

                eventid = type.ToString().ToLower() + "_" + string.Join("_", eventargs.ToArray());
                break;
            case BuildCompleteType.TaskClick:
                List<String> eventargs2 = new List<String>();
                for (var i = 0; i < idlist.Length; i++)
                {
                    eventargs2.Add(idlist[i].ToString());
                }
                eventid = type.ToString().ToLower() + "_" + string.Join("_", eventargs2.ToArray());
                break;
            default:
                break;
        }

        Log.G("WaitEventCompleteFunc:eventid={0}",eventid);

        if (EventGroup.ContainsKey(eventid))
        {
            // The id recorded as played is the subGuide column of the step the event maps to.
            uint id = uint.Parse(ConfigMgr.Instance.getValue(EventGroup[eventid], "subGuide", "player_guide"));
            // A trigger already played is ignored unless a guide is currently running. For a
            // taskclick, the player is sent straight to the task instead.
            if (DataMgr.Instance.UserData.GuideList.Contains(id) && !IsGuideing)
            {
                if (eventid.StartsWith("taskclick"))
                {
                    int handle = int.Parse(eventid.Split('_')[1]);
                    UIMgr.Instance.hasPos = false;
                    UIMgr.Instance.GotoTask(BtnMap[handle]);
                }
                Log.G("WaitEventCompleteFunc 触发引导之前玩过，eventid={0},id={1}", eventid, id);
                return false;
            }
            // Any failed precondition still saves the trigger, so the same event is not offered
            // again.
            if (!ProcTaskClick(eventid))
            {
                UIMgr.Instance.hasPos = false;
                SaveTriggerGuide(id);
                return false;
            }
            if (!ProcTrigger(eventid))
            {
                SaveTriggerGuide(id);
                return false;
            }
            if (eventid.StartsWith(BuildCompleteType.TaskClick.ToString().ToLower()) || eventid.StartsWith(BuildCompleteType.Trigger.ToString().ToLower()))
            {
                //滞后开始计算剩余时间，防止还没有开始就等就跳了
                curTime = Mathf.RoundToInt(Time.time);

                SaveTriggerGuide(id);
            }
            // Events other than triggers first complete the step that was waiting, which also
            // saves it to the server. Triggers open their step without completing the current one.
            if(!eventid.StartsWith("trigger_"))
            {
                CompleteRechange(CurrentGuideID);
            }
            OpenRechange(EventGroup[eventid], condition_type.WaitEventComplete);
            return true;
        }
        return false;
    }

    public string[] SplitStr(string Str, char m_char)
    {
        string[] targetClass = Str.Split(m_char);
        return targetClass;
    }

    /// <summary>
    /// /////////////////////////////////////////////////////初始化///////////////////////////////////////////////////////
    /// </summary>
    public void InstGuide()
    {
        GuideRoot = UIMgr.Instance.GuideRoot;
        Root = UIMgr.Instance.Root;

        GuideBlock = GuideRoot.FindChild("GuideBlock").gameObject;
        HighBox = GuideRoot.FindChild("HighBox").gameObject;
        GuideAnchorCard = GuideRoot.FindChild("GuideUseAnchorUI").gameObject;
        GuideCityMask = UIMgr.Instance.UIROOT.transform.FindChild("GuideCityMask").gameObject;
        btnUiSkip = GuideCityMask.transform.FindChild("SkipPanel/BtnSkip").gameObject;
    }

    /// <summary>
    /// Asks AssetsMgr for "GuideDrama" from "ui.ab". In the callback it puts the first returned
    /// object under UIROOT at unit scale and at the origin, caches its parts, then calls complete.
    /// The drama fields stay null until the callback runs, so CloseGuideUI and the drama methods
    /// require it to have finished.
    /// </summary>
    public void GuideDramaInstantiate(Complete complete)
    {
        AssetsMgr.Instance.GetAsset(delegate(List<GameObject> objs)
        {
            Transform GuideDramaHandTrans = objs[0].transform;
            GuideDramaHandTrans.parent = UIMgr.Instance.UIROOT.transform;
            GuideDramaHandTrans.localScale = Vector3.one;
            GuideDramaHandTrans.localPosition = Vector3.zero;

            GuiideMask = GuideDramaHandTrans.FindChild("GuideDramaMask").gameObject;
            GuideDramaTalk = GuideDramaHandTrans.FindChild("GuideDramaTalk").gameObject;
            GuideMagicCard = GuideDramaTalk.transform.Find("GuideMagicCard").gameObject;
            GuideDramaTalkLable = GuideDramaTalk.transform.FindChild("NpcGroup/Label").gameObject;
            NpcPic = GuideDramaTalk.transform.FindChild("NpcGroup/npc").gameObject;

            GuideDramaPOP = GuideDramaHandTrans.FindChild("GuideDramaPOP").gameObject;

            Btn_Item_attack_left = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left").gameObject;
            Btn_Item_magic_right = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right").gameObject;

            Left_lbl_Name = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left/lbl_Name").GetComponent<UILabel>(); 
            Right_lbl_Name = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right/lbl_Name").GetComponent<UILabel>(); 

            left_HighBox = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left/HighBox").gameObject;
            right_HighBox = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right/HighBox").gameObject;

            GuideUseMagicUI = GuideDramaHandTrans.FindChild("GuideUseMagicUI").gameObject;

            GuideDramaHand = GuideDramaHandTrans.FindChild("GuideDramaHand").gameObject;

            complete();
        }, "ui.ab", "GuideDrama");
       
    }

    /// <summary>
    /// Hides the drama parts. Every field used here is set in GuideDramaInstantiate's callback.
    /// </summary>
    public void CloseGuideUI()
    {
        GuideUseMagicUI.SetActive(false);
        GuideDramaPOP.SetActive(false);
        GuideDramaHand.SetActive(false);
        GuideDramaTalk.SetActive(false);
        GuiideMask.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the lookup maps from the table. Run it before StartGuide and after the table
    /// changes, since each map is cleared first.
    /// </summary>
    public void InstLableData()
    {
        GuideComplete_typeGroup.Clear();
        BuildComplete_typeGroup.Clear();
        EventGroup.Clear();
        // Overwritten on the first iteration; only the per-row value matters.
        string eventid = "0";
        foreach (KeyValuePair<string, Dictionary<string, string>> pair in ConfigMgr.Instance.getTable("player_guide"))
        {
            eventid = pair.Value["event_id"];
            //数据表里的所有事件ID
            if (eventid != "0" && !string.IsNullOrEmpty(eventid))
            {
                string[] splits = eventid.Split('|');
                for (int i = 0; i < splits.Length; i++)
                {
                    // Each "|"-separated event id maps to its step; a repeated id across rows
                    // makes Add throw.
                    EventGroup.Add(splits[i], int.Parse(pair.Key));
                }
            }
            // Example: if row "102" has condition_type 3 and condition_id 101, then
            // GuideComplete_typeGroup[101] = 102, so finishing step 101 opens 102. Two rows with
            // the same condition_id and type make Add throw.
            if (int.Parse(pair.Value["condition_type"]) == 3)
            {
                GuideComplete_typeGroup.Add(int.Parse(pair.Value["condition_id"]), int.Parse(pair.Key));
            }
            if (int.Parse(pair.Value["condition_type"]) == 2)
            {
                BuildComplete_typeGroup.Add(int.Parse(pair.Value["condition_id"]), int.Parse(pair.Key));
            }
        }
    }
    /// <summary>
    /// /////////////////////////////////////////////////////一轮引导完成后开启下一轮引导///////////////////////////////////////////////////////
    /// </summary>
    private void DelayOpenRechange()
    {
        if (!ISOpenGuide)
        {
            return;
        }
        if (!IsGuideing)
        {
            return;
        }
        Log.W("DelayOpenRechange() CurrentGuideID=============================" + CurrentGuideID);
        OpenRechange(sometypeComplet_ID_temp, CompletedType_temp);
    }

    /// <summary>
    /// Routes UI input to the most-front camera and shows GuideRoot before the guider starts, so
    /// the step's overlay receives clicks. Both step ids are set to step.
    /// </summary>
    public void RealOpenRechange(int step)
    {
        IsGuideing = true;
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        GuideRoot.gameObject.SetActive(true);
        CurrentGuideID = step;
        ReadyGuideID = step;
        OpenGuide(CurrentGuideID);
    }

    /// <summary>
    /// 下一针开启事件监听,只有开发引导面板目前
    /// </summary>
    public  void OpenRechange(int sometypeComplet_ID, condition_type CompletedType)
    {
        if (!ISOpenGuide)
        {
            return;
        }

        if (CompletedType == condition_type.GuideComplete)
        {
            if (GuideComplete_typeGroup.ContainsKey(sometypeComplet_ID))
            {
                Log.G("OpenRechange.GuideComplete,步骤:{0}", GuideComplete_typeGroup[sometypeComplet_ID]);
                Log.W("OpenRechange.GuideComplete,步骤:{0}", GuideComplete_typeGroup[sometypeComplet_ID]);
                RealOpenRechange(GuideComplete_typeGroup[sometypeComplet_ID]);
            }
            else
            {
                Log.G("OpenRechange.GuideComplete不存在");
                IsGuideing = false;
                GuideRoot.gameObject.SetActive(false);
                //关闭引导时时关闭最前面相机，打开主UI相机
                UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
                Log.W("OpenRechange EventCamera.MainUICamera true");
                Log.W("OpenRechange CompletedID 不在配置表中" + sometypeComplet_ID);
                //主界面引导结束
                if (sometypeComplet_ID == 310)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ENABLE_MAINBTN, true));
                }
                curTime = 0;
                timeLimit = 0;
                useTime = 0;
            }
        }
        else if (CompletedType == condition_type.WaitEventComplete)
        {
            Log.G("OpenRechange.WaitEventComplete,步骤:{0}", sometypeComplet_ID);
            Log.W("OpenRechange.WaitEventComplete,步骤:{0}", sometypeComplet_ID);
            RealOpenRechange(sometypeComplet_ID);
        }
        // Checked after either branch, so main buttons are disabled whenever a step has just
        // opened.
        if (IsGuideing)
        {
            //引导中隐藏重新加载层
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ENABLE_MAINBTN, false));
        }
    }

    /// <summary>
    /// The forced guide lasts while CurrentGuideID is below the lastStep value of row "1". For
    /// example, with lastStep 500, step 499 gives true and step 500 gives false. Throws if row "1"
    /// is missing.
    /// </summary>
    public bool InForceGuild()
    {
        int lastStep = int.Parse(ConfigMgr.Instance.getTable("player_guide")["1"]["lastStep"]);
        if (CurrentGuideID >= lastStep)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// /////////////////////////////////////////////////////完成这一步的引导///////////////////////////////////////////////////////
    /// </summary>
    public void CompleteRechange(int CompleteID)
    {   
        //主界面上左上角引导结束
        EventSysteam.RaiseEnableMainBtn(true);

        if (!ISOpenGuide)
        {
            return;
        }
        Log.W("CompleteRechange:" + CompleteID);
        if (ConfigMgr.Instance.getTable("player_guide").ContainsKey(CompleteID.ToString()))
        {
            // The column name is spelled "complete_condition_tpye" in the table lookup and must
            // match it.
            int Complete_type = int.Parse(ConfigMgr.Instance.getTable("player_guide")[CompleteID.ToString()]["complete_condition_tpye"]);
            int Clic_Type = int.Parse(ConfigMgr.Instance.getTable("player_guide")[CompleteID.ToString()]["click_type"]);
            // Only completion type 1 lets a freshly created guider for the step's click_type tear
            // down its UI. Other types leave the screen as it is.
            if (Complete_type == 1)
            {
                guider = BaseGuider.Create(Clic_Type);
                guider.CompleteGuide();
                
                GuideRoot.gameObject.SetActive(false);
            }
            else
            {
                Log.G("CompleteRecharge 引导步骤{0}的完成类型不为1", CompleteID);
            }

            // Sent for every step found in the table, whatever its completion type.
            Send_SaveGuideStep_Request(CompleteID);
        }
        else
        {
            Log.G("CompleteRecharge 不包含引导步骤:{0}", CompleteID);
            // Completing an unknown step clears the time limit.
            curTime = 0;
            timeLimit = 0;
            useTime = 0;
        }
    }
    /// <summary>
    /// /////////////////////////////////////////////////////开启引导///////////////////////////////////////////////////////
    /// </summary>
    private void OpenGuide(int OpenID)
    {
        if (!ISOpenGuide)
        {
            return;
        }

        ProcGuideID(OpenID);

        CurrentGuideTime = System.DateTime.Now.Ticks;
        Log.G("OpenGuide CurrentGuideTime={0}", CurrentGuideTime);
        Log.W("GuideMgr OpenGuide ID={0},Commend TaskID={1}", OpenID, DataMgr.Instance.TaskMgr.Get_Rec_Task());
        //关闭第二卡牌置换界面
        if (CurrentGuideID == 2125)
        {
            UIMgr.Instance.Close(EUIPage.UI_CardsUpGrade);
        }
        // In the city scene, step 1402 becomes 1403. Because this recurses, 1403 goes through all
        // the same checks.
        if (CurrentGuideID == 1402)
        {
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                Log.W("现在在城内跳过回城引导");
                Log.G("现在在城内跳过回城引导");
                CurrentGuideID = 1403;
                OpenGuide(CurrentGuideID);
                return;
            }
            else
            {
                Log.W("现在在王国,按正常流程走");
                Log.G("现在在王国,按正常流程走");
            }
        }
        // Steps 305 to 333 need a building in progress on the current castle. Without one, the
        // guide stops.
        if (CurrentGuideID >= 305 && CurrentGuideID <= 333)
        {

            UserCastleInfo tCCInfo = DataMgr.Instance.GetCurCastleInfo();

            mProgressBar bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Building);
            if (!bar)
            {
                Log.W("当前没有正在建造的建筑，强制引导结束");
                StopGuilde();return;
            }
           
        }


        Log.G("OpenGuide 开始引导:{0}", ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["camera_lens"]);
        int GuideType = int.Parse(ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["click_type"]);
        timeLimit = int.Parse(ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["timeLimit"]);

        guider = BaseGuider.Create(GuideType);

        // Every click type except 1 unlocks the land guider.
        if (GuideType != 1)
        {
            LandGuider.Instance.UnLock();
        }

        //引导过程中划地图
        EventSysteam.RaiseEnableMainBtn(GuideType != 7);
        if (guider != null)
        {
            guider.StartGuide();
        }
    }

    /// <summary>
    /// /////////////////////////////////////////////////////当前引导UI的响应方法///////////////////////////////////////////////////////
    /// </summary>
    internal void CurrentEventUIFunc(GameObject ob)
    {
        if (!ISOpenGuide)
        {
            return;
        }
        CurrentGuideTime = System.DateTime.Now.Ticks;
        Log.G("CurrentEventUIFunc 引导UI响应事件：{0}", CurrentGuideTime);
        CompleteRechange(CurrentGuideID);
        int InverTime = 0;

        //用户自行建造过建筑的状态不应该触发引导
        if (!IsGuideing)
        {
            return;
        }

        // Stashed for DelayOpenRechange. It passes the finished step, which GuideComplete then
        // maps to its follow-up.
        sometypeComplet_ID_temp = CurrentGuideID;
        CompletedType_temp = condition_type.GuideComplete;
        Log.W("CurrentEventUIFunc() CurrentGuideID=============================" + CurrentGuideID);

        if (GuideComplete_typeGroup.ContainsKey(CurrentGuideID))
        {
            int nextGuideID = GuideComplete_typeGroup[CurrentGuideID];

            string eventid = ConfigMgr.Instance.getTable("player_guide")[nextGuideID.ToString()]["event_id"];
            if (eventid != "0" && !string.IsNullOrEmpty(eventid))
            {
                Log.G("CurrentEventUIFunc 下一步是触发式的，等待建筑完成消息");
                IsGuideing = true;
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                GuideRoot.gameObject.SetActive(true);
                // The map stays locked until the event arrives through WaitEventCompleteFunc.
                LandGuider.Instance.Lock();
                ReadyGuideID = nextGuideID;
                return;
            }

            InverTime = int.Parse(ConfigMgr.Instance.getTable("player_guide")[nextGuideID.ToString()]["delay"]);
        }

        if (InverTime > 0)
        {
            IsGuideing = true;
            Log.G("CurrentEventUIFunc 设置摄像机:MostFrontUICamera,延时{0}秒，开启下一步引导", InverTime);
            UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
            GuideCityMask.SetActive(true);
            // Invoke finds the method by its name string, so renaming DelayOpenRechange breaks the
            // delayed step without a compile error.
            Invoke("DelayOpenRechange", InverTime);

        }
        else
        {
            //这里处理了当前引导结束，以及连接下一步引导.这里传的是上一步引导完成ID
            Log.G("CurrentEventUIFunc 开启下一步引导");
            OpenRechange(CurrentGuideID, condition_type.GuideComplete);
        }
    }

    /// <summary>
    /////////////////////////////////////////////////////改变摄像机///////////////////////////////////////////////////////
    /// </summary>

    private void SetUICamera()
    {
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }
    /// <summary>
    /// /////////////////////////////////////////////////////强制结束引导///////////////////////////////////////////////////////
    /// </summary>
    private  bool JudgeStopGuide(bool uiCamera)
    {
        if (uiCamera)
        {
            if (this.cam1 == null)
            {
                this.cam1 = UIMgr.Instance.uiCamera.GetComponent<UICamera>();
            }

            if (btnUiSkip != null && btnUiSkip.gameObject.activeSelf)
            {
                if (this.cam1 == null || !this.cam1.enabled)
                {
                    if (UIMgr.Instance.GetPage(EUIPage.UI_skip_POP)==null&&Instance.IsGuideing)
                    {
                        Log.W("无条件强制结束新手引导,当前需要的是ui摄像机");
                        StopGuilde(true);
                        return true;
                    }
                }
            }

        }
        else
        {
            if (this.cam2 == null)
            {
                this.cam2 = UIMgr.Instance.uiMostFrontCamera.GetComponent<UICamera>();
            }

            if (UIMgr.Instance.BtnMostCameraSkip != null && UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf)
            {
                if (this.cam2 == null || !this.cam2.enabled)
                {
                    if (UIMgr.Instance.GetPage(EUIPage.UI_skip_POP)==null && Instance.IsGuideing)
                    {
                        Log.W("无条件强制结束新手引导,当前需要的是uiMost摄像机");
                        StopGuilde(true);
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Dividing ticks by 10^7 gives whole seconds, truncated. With the default limit of 8, a step
    /// open for 8.9 s gives 8, which does not exceed the limit, so the button first shows at 9 s.
    /// The button that matches the step's camera is shown with SureSkip as its handler, and the
    /// other button is hidden and its handler cleared. Before the limit, both buttons are hidden.
    /// </summary>
    private  void JudgeShowSkip(bool uiCamera)
    {
        dtime = (System.DateTime.Now.Ticks - CurrentGuideTime) / 10000000;
        if (dtime > MaxCurrentGuideTime && CurrentGuideTime > 0)
        {
            if (!uiCamera)
            {
                if (UIMgr.Instance.BtnMostCameraSkip != null && !UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf)
                {
                    UIMgr.Instance.BtnMostCameraSkip.parent.gameObject.SetActive(true);
                    UIMgr.Instance.BtnMostCameraSkip.gameObject.SetActive(true);
                    UIMgr.Instance.BtnMostCameraSkip.FindChild("Text").GetComponent<UILabel>().text = I18N.T("player_guide_tips_3") + ">>";
                }
                UIEventListener.Get(UIMgr.Instance.BtnMostCameraSkip.gameObject).onClick = SureSkip;

                if (btnUiSkip != null && btnUiSkip.activeSelf)
                {
                    btnUiSkip.SetActive(false);
                }
                UIEventListener.Get(btnUiSkip).onClick = null;
            }
            else
            {

                if (UIMgr.Instance.BtnMostCameraSkip != null && UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf)
                {
                    UIMgr.Instance.BtnMostCameraSkip.gameObject.SetActive(false);
                }
                UIEventListener.Get(UIMgr.Instance.BtnMostCameraSkip.gameObject).onClick = null;




                if (btnUiSkip != null && !btnUiSkip.activeSelf)
                {
                    btnUiSkip.SetActive(true);
                    btnUiSkip.transform.FindChild("Text").GetComponent<UILabel>().text = I18N.T("player_guide_tips_3") + ">>";
                }
                UIEventListener.Get(btnUiSkip).onClick = SureSkip;
            }

            if (!UIMgr.Instance.uiExtendCamera.gameObject.activeSelf)
            {
                UIMgr.Instance.uiExtendCamera.gameObject.SetActive(true);
            }
            return;
        }

        if (UIMgr.Instance.BtnMostCameraSkip != null && UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf)
        {

            UIMgr.Instance.BtnMostCameraSkip.gameObject.SetActive(false);
        }

        if (btnUiSkip != null && btnUiSkip.activeSelf)
        {
            btnUiSkip.SetActive(false);
        }
    }

    /// <summary>
    /// Every frame while logged in, this does three things: it stops the guide once a step exceeds
    /// its time limit, keeps uiExtendCamera matched to the guide state, and updates the skip
    /// buttons for the current step.
    /// </summary>
    private void Update()
    {
        //未登陆
        if (DataMgr.Instance.UserData.UserID <= 0)
        {
            return;
        }

        //滞后开始计算剩余时间，防止还没有开始就等就跳了
        if (curTime > 0 && timeLimit > 0)
        {
            // Example: curTime 100 and timeLimit 30; at Time.time 131, useTime is 31, which
            // exceeds 30, so the guide stops.
            useTime = Mathf.RoundToInt(Time.time - curTime);
            if (useTime > timeLimit)
            {
                StopGuilde();
                curTime = 0;
                timeLimit = 0;
                useTime = 0;
                return;
            }
        }

        if (!HideExtendCamera)
        {
            if ((DataMgr.Instance.UserData.UserID > 0 && !InForceGuild()) || !ISOpenGuide)
            {
                if (!UIMgr.Instance.uiExtendCamera.gameObject.activeSelf)
                {
                    UIMgr.Instance.uiExtendCamera.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (UIMgr.Instance.uiExtendCamera.gameObject.activeSelf)
            {
                UIMgr.Instance.uiExtendCamera.gameObject.SetActive(false);
            }
        }

        if (ConfigMgr.Instance.getTable("player_guide").ContainsKey(CurrentGuideID.ToString()))
        {
            clickType = int.Parse(ConfigMgr.Instance.getTable("player_guide")[CurrentGuideID.ToString()]["click_type"]);
            // Steps with click_type 1, or those listed in GuideConstants.Skips, use the main UI
            // camera's skip button. All other steps use the most-front camera's button.
            bool uiCamera = clickType == 1 || GuideConstants.Skips.Contains(CurrentGuideID);
            
            JudgeShowSkip(uiCamera);
            if (JudgeStopGuide(uiCamera))
            {
                return;
            }
        }
    }
    /// <summary>
    /// Opens the skip confirmation popup. While it is open, JudgeStopGuide does not force-stop the
    /// guide.
    /// </summary>
    private void SureSkip(GameObject go)
    {

        UIMgr.Instance.Open(EUIPage.UI_skip_POP,null);
    }
    /// <summary>
    /// /////////////////////////////////////////////////////结束引导///////////////////////////////////////////////////////
    /// </summary>
    public void ClickSkip()
    {
        Log.W("Update() Current Guide Time OverTime !!! ");
        CurrentGuideTime = 0;
        StopGuilde(true);
    }

    /// <summary>
    /// Main buttons are re-enabled even when no guide is running. Otherwise the current step is
    /// completed and saved, the popup and masks are closed, and input returns to the main UI
    /// camera.
    /// </summary>
    public void StopGuilde(bool isSkip=false)
    {
        EventSysteam.RaiseEnableMainBtn(true);

        if (!IsGuideing)
        {
            return;
        }

        CompleteRechange(CurrentGuideID);

        if (UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_skip_POP);
        }

        Log.W("StopGuilde（）EventCamera.MainUICamera true");
        IsGuideing = false;
        IsMaskCenter = true;
        UIMgr.Instance.hasPos = false;
        GuideCityMask.SetActive(false);
        GuideRoot.gameObject.SetActive(false);
        //关闭引导时时关闭最前面相机，打开主UI相机
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        // A skip during the forced guide saves row 1's lastStep as the completed step; that is the
        // value at which InForceGuild turns false. The check uses CurrentGuideID before it is
        // reassigned.
        if (isSkip && InForceGuild())
        {
            CurrentGuideID = 410;
            Send_SaveGuideStep_Request(int.Parse(ConfigMgr.Instance.getTable("player_guide")["1"]["lastStep"]));
        }
    }

    /// <summary>
    /// The save message goes to the game server on every call. The SDK event is sent only when
    /// StepID differs from the previous call.
    /// </summary>
    public void Send_SaveGuideStep_Request(int StepID)
    {
        byte[] m_byte = null;
        proto.new_message.c2s_save_currentguide_request Req;
        Req = new proto.new_message.c2s_save_currentguide_request();
        Req.currentcompleteid = (uint)StepID;
        m_byte = Serialize.GetProtocolBuffer(Req);

        if (_stepID != StepID)
        {   
            FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.NewBieGuideStep, new string[] { StepID.ToString() }, string.Empty);
            _stepID = StepID;
        }
        NetMgr.Instance.SendMessageToGameSvr((ushort)proto.new_message.message_id.MSG_ID_save_currentguide_request, m_byte, Send_SaveGuideStep_Response);
        Log.W("发消息 Save StepID=============================" + StepID);
        Log.G("发消息 Save StepID=============================" + StepID);
    }

    private void Send_SaveGuideStep_Response(byte[] msg)
    {
        // The response is parsed, and neither outcome changes any state.
        proto.new_message.s2c_save_currentguide_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_save_currentguide_response>(msg);

        if (resp.error_id == 0)
        {
        }
    }
    #region 剧情
    /// <summary>
    /// Shows the NPC talk panel on the most-front camera and hooks the panel's "collider" child.
    /// GuideDramaMgr then fills in the picture and text for openID. The handler removes itself on
    /// click, so each open should be followed by a click before the next open, or the handler
    /// stacks.
    /// </summary>
    public void StartGuideDrama_NPCTalk(int openID)
    {   
        GuideRoot.gameObject.SetActive(true);
        GuideDramaTalk.SetActive(true);
        SetUICamera();
        GuideTalkCollider = GuideDramaTalk.transform.Find("collider").gameObject;

        if (GuideTalkCollider != null)
        {
            AddGuideDramaTalkEvent(GuideTalkCollider);
        }                   
        GuideDramaMgr.Instance.NpcPicChange(openID);
        GuideDramaMgr.Instance.ShowNpcTalkInfo(openID);        
    }

    private void AddGuideDramaTalkEvent(GameObject CurrentClic) 
    {
        UIEventListener.Get(CurrentClic).onClick += GuideDramaNPCTalkFunc;
    }

    /// <summary>
    /// Unhooks itself, returns input to the main UI camera, hides the talk, and reports
    /// GuideDramaMgr's current drama step.
    /// </summary>
    private void GuideDramaNPCTalkFunc(GameObject ob)
    {        
        UIEventListener.Get(ob).onClick -= GuideDramaNPCTalkFunc;        
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        Log.W("GuideDramaNPCTalkFunc() EventCamera.MainUICamera true");
        GuideRoot.gameObject.SetActive(false);
        GuideDramaTalk.SetActive(false);
        EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
	}

    private GameObject GuideTalkCollider;

    #endregion

    #region 动态剧情玩家弹框

    /// <summary>
    /// Shows the attack/magic popup on the most-front camera and hooks someItem. GuideDramaFunc
    /// undoes both changes when someItem is clicked.
    /// </summary>
    public void OpenGuideDramaPOP(int openID, GameObject someItem)
    {

        Log.W("guidedev OpenGuideDramaPOP openID 正式弹出攻击法术面版");
        GuideRoot.gameObject.SetActive(true);
        GuideDramaPOP.SetActive(true);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);

        if (someItem != null)
        {
            AddGuideDramaPOPEvent(someItem);
        }
        else
        {
            Log.W("guidedev OpenGuideDramaPOP GameObject null"+openID);
        }
        
    }

    /// <summary>
    /// Enlarges the collider by 100 in x and y and sets z to 0. For example, (2, 1, 1) becomes
    /// (200, 100, 0).
    /// </summary>
    private void AddGuideDramaPOPEvent(GameObject CurrentClic) 
    {
        BoxCollider item = CurrentClic.GetComponent<BoxCollider>();

        if (item)
        {       
            Vector3 oldvector = item.size;//扩大战术施法和法术施法部分的面积
            Vector3 newVector = new Vector3(oldvector.x*100,item.size.y*100,0);

            item.size =newVector;
            Log.W("guidedev 弹出框BoxClick" + item.size);
        }

        Log.W("guidedev AddGuideDramaPOPEvent()为弹出框增加按钮监听onClick");

        UIEventListener.Get(CurrentClic).onClick += GuideDramaFunc;
    }

    /// <summary>
    /// Divides x and y by 100 to undo AddGuideDramaPOPEvent. z stays 0, so (200, 100, 0) returns to
    /// (2, 1, 0). Then it unhooks itself, returns input to the main UI camera, hides the popup, and
    /// reports the drama step.
    /// </summary>
    private void GuideDramaFunc(GameObject ob)
    {                
        BoxCollider item = ob.GetComponent<BoxCollider>();

        if (item)
        {
            Vector3 oldvector = item.size;//还原战术施法和法术施法部分的面积
            Vector3 newVector = new Vector3(oldvector.x / 100, item.size.y / 100, 0);

            item.size = newVector;
        }

        UIEventListener.Get(ob).onClick -= GuideDramaFunc;
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        Log.W("GuideDramaFunc() EventCamera.MainUICamera true");
        GuideRoot.gameObject.SetActive(false);
        GuideDramaPOP.SetActive(false);
        Log.W("guidedev 关闭法术和攻击弹出框" + ob.name);
        EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
	}
    #endregion
}
