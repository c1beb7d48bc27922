/*
 * Runs the scripted story tutorial on the kingdom map as a numbered step machine. Each raise of
 * the GuideDramaStep event calls ExecuteStepProgress with a step number. The matching case shows
 * talk or pop-up UI, spawns demo armies and effects, or sends server messages. The static
 * GuideDramaStep counter is then advanced, so the next raise continues from the new value, whether
 * it comes from a coroutine, a timer, the map-refresh callback or the UI-recovery handler. Spawned
 * armies and effects stay in this component's lists and dictionaries until ClearModle destroys
 * them, and the last step clears the drama flag, reports it to the server and hands over to the
 * regular guide after a delay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;

public class GuideDramaMgr : MonoBehaviour 
{
    public const string GuideDramaState="GuideDramaState";
    /// <summary>
    /// Drama-active flag shared through the static members; it is written only through
    /// ChangeIsGuideDramaing and read through IsGuideDramaing.
    /// </summary>
    private static bool _isGuideDramaing;
    public static bool IsGuideDramaing
    {
        get 
        {
            return _isGuideDramaing;
        }
    }
    /// <summary>
    /// Applies the drama state the server reports after a reconnect. When GuideMgr.ISOpenGuide is
    /// false the reported value is forced to false, so a server true is ignored. The final value
    /// goes both to GuideDramaAmendMgr.Is_GuideDAing and to the local flag, which keeps the two in
    /// step.
    /// </summary>
    public static void NetMsgChangeGuideDramaing(bool isGuideDramaing)
    {
        Log.W("storydev 重新连接了 服务器记录的状态为：" + isGuideDramaing);
        if (!GuideMgr.ISOpenGuide) 
        {
            Log.W("storydev 手动设置了 剧情引导和新手引导状态" + GuideMgr.ISOpenGuide);
            isGuideDramaing = false;
        }
        Log.W("storydev 重新连接了 剧情引导状态为：" + isGuideDramaing);
        GuideDramaAmendMgr.Is_GuideDAing = isGuideDramaing;
        ChangeIsGuideDramaing(isGuideDramaing);
    }
	/// <summary>
	/// Sets only the local flag. Step19 calls it with false before SendSeverGuiDramaState, so that
	/// method reports state 2.
	/// </summary>
	public static void ChangeIsGuideDramaing(bool isGuideDramaing)
	{
		_isGuideDramaing = isGuideDramaing;
	}
    /// <summary>
    /// Tile coordinates of the player's city. SetPos derives ATarget from them and Step14 derives
    /// its flanking spawn tiles from them, so they must be set before either runs.
    /// </summary>
    public int CityX;
    public int CityY;

    //起点
    public int ArmyBirthPoint_x;
    public int ArmyBirthPoint_y; 

    /// <summary>
    /// Road roots for the three demo armies, which the army builders move to a spawn point. Awake
    /// overwrites any inspector values with the objects found under RoadRoot_GuideDrama.
    /// </summary>
    public Transform Left;
    public Transform right;
    public Transform button;

    /// <summary>
    /// Children of the road roots that carry the army models. Each needs a DramaArmyMove component,
    /// which CreatArmy and CreatBag_Army switch on.
    /// </summary>
    public Transform Left_moveRoot;
    public Transform right_moveRoot;
    public Transform Button_moveRoot;

    /// <summary>
    /// Spawned objects owned by this component; ClearModle destroys and empties ArmyGroup,
    /// FoolrEffGroup and FireEffGroup together.
    /// </summary>
    public List<GameObject> ArmyGroup = new List<GameObject>();              //军队队列
    /// <summary>
    /// Floor effects are grouped per world position. SaveFoolEff appends to the list for an exactly
    /// equal Vector3 key or starts a new list.
    /// </summary>
    public Dictionary<Vector3,List<GameObject>> FoolrEffGroup = new Dictionary<Vector3, List<GameObject>>();     //地面特效队列
    public Dictionary<Vector3,GameObject> FireEffGroup = new Dictionary<Vector3,GameObject>();

    /// <summary>
    /// Resources paths are built as ResPath plus one of the two names below, e.g.
    /// march/ModelGroupIsGo.
    /// </summary>
    String ResPath = "march/";                                   //读取路径  
    String ModelGroupIsGo = "ModelGroupIsGo";                    //军队模型
    String TemplargeModelGroup = "TemplargeModelGroup";                    //军队模型

    /// <summary>
    /// March info shared by every spawned army group and sent with the march-start-attack event in
    /// DelayRemoveArmy.
    /// </summary>
    public marchinfo minfo = new marchinfo();
    /// <summary>
    /// Army entries rebuilt by CreatInfo and CreatMUInfo before each spawn. Both clear the list
    /// first, so entries never pile up between steps.
    /// </summary>
    public List<Army_Info> marchMgrAlist = new List<Army_Info>();
    private List<GameObject>  RoadGroup =  new List<GameObject>();

    /// <summary>
    /// Current drama step. It is static, so it is shared and outlives this component; Awake resets
    /// it to 4, where the drama starts.
    /// </summary>
    private static int _guideDramaStep = 4;
    public static GuideDramaMgr Instance;

    /// <summary>
    /// World positions of the army start tile and the city, filled by SetPos.
    /// </summary>
    public Vector3 AStart;
    public Vector3 ATarget;
    /// <summary>
    /// Id of the last card raised through the RaiseCard event. Step7 and ShowNpcTalkInfo read card
    /// data only when it is non-zero.
    /// </summary>
    public uint CurrentRaiseCardID;
    /// <summary>
    /// btn_Map and its original parent, saved while ShowHand_Button has moved the button under
    /// GuideRoot; HideHandUI uses both to put it back.
    /// </summary>
    private Transform Temp_CurrentUIwidget;
    private Transform widgetOldParent;
    /// <summary>
    /// True between ShowHand_Button and HideHandUI. It stops a second hide from shrinking the
    /// collider again and reparenting a second time.
    /// </summary>
    public bool IsShowHandUI;

    /// <summary>
    /// Registers the step, card and UI-recovery handlers, plus a map-refresh listener that starts
    /// the drama while the counter is still 4. Each GameObject.Find call throws if its
    /// RoadRoot_GuideDrama child is missing, because .transform is read from the result.
    /// </summary>
    private void Awake()
    {
        Instance = this; 
        EventSysteam.GuideDramaStep += ExecuteStepProgress;
        EventSysteam.RaiseCard += RaiseCardFunc;
        EventSysteam.RecoverUI += RecoverUIFunc;
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
        Left = GameObject.Find("RoadRoot_GuideDrama/left").transform;
        right = GameObject.Find("RoadRoot_GuideDrama/right").transform;
        button = GameObject.Find("RoadRoot_GuideDrama/button").transform;
        Left_moveRoot = GameObject.Find("RoadRoot_GuideDrama/left/Left_moveRoot").transform;
        right_moveRoot = GameObject.Find("RoadRoot_GuideDrama/right/right_moveRoot").transform;
        Button_moveRoot = GameObject.Find("RoadRoot_GuideDrama/button/Button_moveRoot").transform;

        _guideDramaStep = 4;//剧情引导是从 4 开始
    }
    /// <summary>
    /// Unsubscribes the EventSysteam handlers so that later step events do not reach a destroyed
    /// instance; the static step counter and drama flag keep their values.
    /// </summary>
    public void OnDestroy()
    {
        Instance = null;
        EventSysteam.GuideDramaStep -= ExecuteStepProgress;
        EventSysteam.RaiseCard -= RaiseCardFunc;
        EventSysteam.RecoverUI -= RecoverUIFunc;
    }
    /// <summary>
    /// Drives one demo attack. After delayTime seconds it raises the march-start-attack event with
    /// minfo, then waits another 6 seconds, destroys all spawned objects and raises the next step.
    /// GuideDramaStep is read at that final raise, by which time ExecuteStepProgress has already
    /// advanced it, so the raise moves the sequence forward.
    /// </summary>
    IEnumerator DelayRemoveArmy(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        EventSysteam.RaiseMarchStartAttack(Instance.minfo);
        DesRoad();
        yield return new WaitForSeconds(6);
        ClearModle();
        EventSysteam.Raise_GuideDramaStep(GuideDramaStep);             //  剧情引导步骤
    }
    /// <summary>
    /// Destroys every tracked object and empties the collections, so a second call has nothing left
    /// to destroy. GuideDramaAmendMgr's fire effects are removed only when its DADesEFF is set.
    /// </summary>
    private void ClearModle()
    {
        if (GuideDramaAmendMgr.Instance.DADesEFF)
        {
            foreach (var item in GuideDramaAmendMgr.Instance.FireEffGroup)
            {
                Destroy(item.Value);
            }
            GuideDramaAmendMgr.Instance.FireEffGroup.Clear();
        }
        foreach (var item in FireEffGroup)
        {
            Destroy(item.Value);
        }
        FireEffGroup.Clear();
        foreach (var item in FoolrEffGroup)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                Destroy(item.Value[i]);
            }
        }
        FoolrEffGroup.Clear();

        for (int i = 0; i < ArmyGroup.Count; i++)
        {
            Destroy(ArmyGroup[i]);
        }
        ArmyGroup.Clear();
    }
    /// <summary>
    /// Appends eff to the list for pos and creates the list on first use, so several effects at one
    /// position are destroyed together by ClearModle.
    /// </summary>
    public void SaveFoolEff(Vector3 pos, GameObject eff)
    {
        if (FoolrEffGroup.ContainsKey(pos))
        {
            FoolrEffGroup[pos].Add(eff);
        }
        else
        {
            var newlist = new List<GameObject>();
            newlist.Add(eff);
            FoolrEffGroup.Add(pos, newlist);
        }
    }
    /// <summary>
    /// Stores the army birth tile and converts it and the city tile to world positions. CityX and
    /// CityY must already be set, or ATarget points at the wrong tile.
    /// </summary>
    public void SetPos(int m_x, int m_y)
    {
        ArmyBirthPoint_x = m_x;
        ArmyBirthPoint_y = m_y;
        AStart = KindomSceneMgr.Instance.GetLandPositionByXY(ArmyBirthPoint_x, ArmyBirthPoint_y);
        ATarget = KindomSceneMgr.Instance.GetLandPositionByXY(CityX, CityY);
    }
    /// <summary>
    /// Handles one step event. step_Complate selects the case, while the static GuideDramaStep
    /// counter decides the number passed to pop-ups and later raises, and it is advanced after the
    /// switch. Each step is also sent to FenvebexSDK when an instance exists.
    /// </summary>
    public void ExecuteStepProgress(int step_Complate)
    {
        if (FenvebexSDK.Instance)
        {
            FenvebexSDK.Instance.SendEvent(FenvebexEventType.StoryStep, new string[] { step_Complate.ToString() }, string.Empty);
        }
        Log.W(string.Format("storydev 剧情引导开始第 == {0} 步", step_Complate));
        switch ((eDramaStep)step_Complate)
        {
            // Step1, Step5 and Step13 follow one pattern: only one side's button takes clicks, its
            // highlight box is shown, and a pop-up points at it keyed to the value the counter
            // will hold after this call.
            case eDramaStep.Step1:
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = false;
                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = true;
                GuideMgr.Instance.right_HighBox.SetActive(false);
                GuideMgr.Instance.left_HighBox.SetActive(true);
                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_attack_left);
                break;
            case eDramaStep.Step2:
                // StartCoroutine runs only up to the first wait, so the army below is created in
                // this frame and the attack fires two seconds later.
                StartCoroutine(DelayRemoveArmy(2));
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                CreatInfo();
                CreatArmy(AStart, ATarget, button, Button_moveRoot, 3);
                CreatPath(AStart);
                break;
            case eDramaStep.Step3:
                // Step3, Step4, Step16 and Step17 each open an NPC talk keyed to the next counter
                // value.
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);
                break;
            case eDramaStep.Step4:
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);
                break;
            case eDramaStep.Step5:
                GuideMgr.Instance.Left_lbl_Name.text = I18N.T("barbarian_6");
                GuideMgr.Instance.Right_lbl_Name.text = I18N.T("city_interior_16");
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = true;
                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = false;
                GuideMgr.Instance.left_HighBox.SetActive(false);
                GuideMgr.Instance.right_HighBox.SetActive(true);
                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_magic_right);
                break;
            case eDramaStep.Step6:
                // Shows the magic-card UI; Step12 closes it again through CloseMagicUI.
                OpeMagicCard();
            	break;
            case eDramaStep.Step7:
                // Cast time comes from the raised card's time column. With no card it stays 0, so
                // the timer fires at once and touch is blocked for only 0.2 seconds.
                float CastTime = 0;
                if (CurrentRaiseCardID > 0)
                {
                    CastTime = float.Parse(ConfigMgr.Instance.getValue(CurrentRaiseCardID, "time", "player_guide_plot"));
                }
                CreatCityEFF(CityX, CityY, CurrentRaiseCardID);

                UIMgr.Instance.BlockingScreenTouch(CastTime + 0.2f);

                // The timer raises a step after CastTime, reading GuideDramaStep at that moment.
                // By then the += 4 below and the final ++ have both run, so it raises the value
                // five past the one on entry.
                Func<bool> PlayMagicGuide = () =>
                    {
                        //施法开始  
                        EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
                        return false;
                    };
                TimerMgr.Instance.AddTimer(PlayMagicGuide, CastTime, 0f, 0f);

                //MagicOver
                GuideDramaStep += 4;
                break;
            case eDramaStep.Step12:
                CloseMagicUI();
                // Skips ahead by three, then raises the new step at once; the nested handler
                // advances the counter, so the trailing increment is skipped here.
                GuideDramaStep += 3;
                EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
            	return;
            case eDramaStep.Step13:
                //左侧方士  出现
                GuideMgr.Instance.Btn_Item_magic_right.transform.collider.enabled = false;
                GuideMgr.Instance.Btn_Item_attack_left.transform.collider.enabled = true;
                GuideMgr.Instance.left_HighBox.SetActive(true);
                GuideMgr.Instance.right_HighBox.SetActive(false);
                //Open 教学UI
                GuideMgr.Instance.OpenGuideDramaPOP(GuideDramaStep + 1, GuideMgr.Instance.Btn_Item_attack_left);
                break;
            case eDramaStep.Step14:         //  蛮族 真兵攻击玩家
                Log.W("storydev 创建攻击军团");
                StartCoroutine(DelayRemoveArmy(2));
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                // Two armies start four tiles to either side of the city and four rows up, and a
                // third starts at the birth point. Example: city (100, 50) gives spawn tiles (96,
                // 54) and (104, 54), with directions 1, 2 and 3 on the left, right and bottom
                // roads.
                int offsetx = CityX - 4;
                int offsety = CityY + 4;

                int offsetx2 = CityX + 4;
                int offsety2 = CityY + 4;

                Vector3 BirthPOS1 = KindomSceneMgr.Instance.GetLandPositionByXY(offsetx, offsety);
                Vector3 BirthPOS2 = KindomSceneMgr.Instance.GetLandPositionByXY(offsetx2, offsety2);
                CreatMUInfo();
                CreatBag_Army(BirthPOS1, ATarget, Left, Left_moveRoot, 1, new Vector3(0, 0, -7));
                CreatBag_Army(BirthPOS2, ATarget, right, right_moveRoot, 2, new Vector3(0, 0, -7));
                CreatBag_Army(AStart, ATarget, button, Button_moveRoot, 3, new Vector3(-0, 0, -7));

                CreatPath(BirthPOS1);
                CreatPath(BirthPOS2);
                CreatPath(AStart);
                break;
            case eDramaStep.Step15:       //  玩家  防守阶段  
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                // Sends flag 1 and opens the cloud mask, and one second later UpdataMapValue
                // requests map info. The listener re-added below removes itself on its first call,
                // so it handles one refresh.
                SendCanLoadMap(1u);
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMask, true));
                Invoke("UpdataMapValue", 1);
                EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
                break;
            case eDramaStep.Step16:    //  攻击军团 退出
                Log.W("storydev 攻击军团攻击结束");
                // Clears only when the left road still holds a child model.
                if (GameObject.Find("RoadRoot_GuideDrama/left/Left_moveRoot").transform.GetChildCount() != 0) 
                {
                    ClearModle();
                }
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);
                break;
            case eDramaStep.Step17:
                GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaStep + 1);
                break;
            case eDramaStep.Step18:
                // Opens the kingdom UI and points the hand at btn_Map; the flow continues when the
                // RecoverUI event reaches RecoverUIFunc.
                UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
                UIMgr.Instance.Open(EUIPage.UI_Kingdom);
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                ShowHand_Button();
                break;
            case eDramaStep.Step19:
                // If the hand is still showing here, RecoverUIFunc did not hide it, so ChangeMap
                // switches to the main scene and restores btn_Map.
                if (IsShowHandUI)
                {
                    Log.W("storydev HideHandUI 异常出现 切换主场景并隐藏掉btn_map按钮" + IsShowHandUI);
                    ChangeMap();
                }
                // The flag is cleared before SendSeverGuiDramaState, so that call reports state 2.
                ChangeIsGuideDramaing(false);
                Log.W("storydev 剧情引导结束 向服务器发送切换剧情引导状态的消息");
                SendSeverGuiDramaState();
                GuideMgr.Instance.GuideBlock.gameObject.SetActive(true);
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                GuideMgr.Instance.IsGuideing = true;//  开启 硬引导
                // GuideBlock stays active and IsGuideing stays true until StartLesson runs 2.8
                // seconds later.
                if (!CitySceneMgr.Instance.AssetsIsReady)
                {
                    CitySceneMgr.Instance.LoadAssets();//  开启 预加载
                }
                Invoke("StartLesson", 2.8f);
                break;
        }
        // Every case except Step12 falls through to this increment, so a case that sets GuideDramaStep itself
        // lands one past that value: Step7 from 10 adds 4 to reach 14, then 15.
        GuideDramaStep++;
    }
    /// <summary>
    /// Runs on the map-refresh event and unregisters itself first, so each registration handles one
    /// refresh. Outside the drama it does nothing. At step 4 or below it seeds wild enemies and
    /// starts the drama; at 16 or above it loads normal map info and continues; steps 5 to 15 are
    /// ignored.
    /// </summary>
    void RefreshKindMapDoneBack(CoreEvent<bool> e)
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info, RefreshKindMapDoneBack);
        if (!IsGuideDramaing) //  非剧情引导 打开直接返回
        {
            return;
        }
        if (GuideDramaStep <= 4)
        {
            KindomSceneMgr.Instance.InitWildMapEnemy();
            EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
        }
        else if (GuideDramaStep >= 16)
        {
            KindomSceneMgr.Instance.InitWildMapInfo();
            EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
        }
    }
    /// <summary>
    /// Sends the main menu to the player's castle tile when castle info exists. The hand UI is
    /// hidden in either case.
    /// </summary>
    public void ChangeMap()//引导结束也跳转到主场景
    {
        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
        if (castleInfo != null)
        {
            UIMainMenu.Instance.vec_tiaozhuan = new Vctor2(castleInfo.PosX, castleInfo.PosY);
            UIMainMenu.Instance.ChangeScence();
        }
        HideHandUI();
    }
    /// <summary>
    /// Finishes the hand-over: it unblocks input, restores the main UI camera, starts the regular
    /// guide, destroys the GuideDrama object and unloads unused assets.
    /// </summary>
    void StartLesson() 
    {
        GuideMgr.Instance.GuideBlock.gameObject.SetActive(false);
        GuideMgr.Instance.IsGuideing = false;
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        EventSysteam.Raise_StartGuide();//开启硬引导
        Destroy(GameObject.Find("GuideDrama"));
        UnityEngineExtends.ResourcesUnloadUnusedAssets();
    }
    /// <summary>
    /// Called by name through Invoke one second after Step15, so renaming it breaks that call.
    /// </summary>
    void UpdataMapValue()
    {
        NetMgr.Instance.UINetKingdomMap.EnterMapInfoRequest(CityX, CityY, DataMgr.CKingID, DataMgr.Instance.UserData.UserID);
    }
    /// <summary>
    /// Builds a one-entry march list for the Step2 demo army.
    /// </summary>
    void CreatInfo()
    {
        marchMgrAlist.Clear();
        Army_Info Army1 = new Army_Info();
        Army1.AID = 1031;
        Army1.ACount = 1;
        marchMgrAlist.Add(Army1);
    }
    /// <summary>
    /// Builds a two-entry march list before the Step14 attack.
    /// </summary>
    void CreatMUInfo()
    {
        marchMgrAlist.Clear();
        Army_Info Army1 = new Army_Info();
        Army1.AID = 1031;
        Army1.ACount = 1;
        Army_Info Army2 = new Army_Info();
        Army2.AID = 1041;
        Army2.ACount = 1;
        marchMgrAlist.Add(Army1);
        marchMgrAlist.Add(Army2);
    }
    /// <summary>
    /// Spawns the ModelGroupIsGo prefab on one road. POS is moved to the start tile at height 151,
    /// and m_Parent is reset to its local origin before the model is attached at offset (0, 0, -7).
    /// The group receives ATarget, minfo and the march list, the parent's DramaArmyMove is started
    /// with the given direction, and the object is tracked in ArmyGroup for ClearModle.
    /// </summary>
    void CreatArmy(Vector3 startPos, Vector3 endPos, Transform POS, Transform m_Parent, int direction)
    {
        GameObject result = null;
        result = Instantiate(Resources.Load(ResPath + ModelGroupIsGo)) as GameObject;
        POS.localPosition = new Vector3(startPos.x, 151, startPos.z);
        m_Parent.localPosition = Vector3.zero;
        result.transform.parent = m_Parent;
        result.transform.localPosition = new Vector3(0,0,-7);
        result.transform.localScale = Vector3.one;
        result.transform.localRotation = new Quaternion();
        result.GetComponent<TemplargeModelGroup>().AttackTarget = ATarget;
        result.GetComponent<TemplargeModelGroup>().my_minfo = minfo;
        result.GetComponent<TemplargeModelGroup>().SerMarchInfo(marchMgrAlist);
        m_Parent.GetComponent<DramaArmyMove>().direction = direction;
        m_Parent.GetComponent<DramaArmyMove>().IsMove = true;
        ArmyGroup.Add(result);
    }
    /// <summary>
    /// Does the same as CreatArmy, but with the TemplargeModelGroup prefab, an offset chosen by the
    /// caller and no march list passed to the model group.
    /// </summary>
    void CreatBag_Army(Vector3 startPos, Vector3 endPos, Transform POS, Transform m_Parent, int direction,Vector3 offset)
    {
        GameObject result = null;
        result = Instantiate(Resources.Load(ResPath + TemplargeModelGroup)) as GameObject;
        POS.localPosition = new Vector3(startPos.x, 151, startPos.z);
        m_Parent.localPosition = Vector3.zero;
        result.transform.parent = m_Parent;
        result.transform.localPosition = Vector3.zero + offset;
        result.transform.localScale = Vector3.one;
        result.transform.localRotation = new Quaternion();
        result.GetComponent<TemplargeModelGroup>().AttackTarget = ATarget;
        result.GetComponent<TemplargeModelGroup>().my_minfo = minfo;
        m_Parent.GetComponent<DramaArmyMove>().direction = direction;
        m_Parent.GetComponent<DramaArmyMove>().IsMove = true;
        ArmyGroup.Add(result);
    }
    /// <summary>
    /// Turns on the casting-range effect and the magic UI, then starts the UI; CloseMagicUI
    /// reverses the first two.
    /// </summary>
    void OpeMagicCard()
    {
        KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
        openMagicUI();
        GuideMgr.Instance.GuideUseMagicUI.GetComponent<GuideUseMagicUI>().StartInst();
    }
    void openMagicUI()
    {
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuideUseMagicUI.SetActive(true);
    }
    void CloseMagicUI()
    {
        KindomSceneMgr.Instance.Remove_SkillCasting_distance_effect();
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
        GuideMgr.Instance.GuideUseMagicUI.SetActive(false);
    }
    /// <summary>
    /// Stores the card id that Step7 uses for cast time and effect and that ShowNpcTalkInfo uses
    /// for talk text.
    /// </summary>
    private void RaiseCardFunc(uint cardId)
    {
        CurrentRaiseCardID = cardId;
    }
    /// <summary>
    /// Sets the NPC portrait for a talk step. The magic card and portrait header are hidden first,
    /// so only step 5 shows them again, and any step not listed keeps the current sprite.
    /// </summary>
    public void NpcPicChange(int step)
    {
        GuideMgr.Instance.GuideMagicCard.SetActive(false);
        UISprite NpcPic = GuideMgr.Instance.NpcPic.GetComponent<UISprite>();
        GameObject NpcPic_Header = NpcPic.transform.GetChild(0).gameObject;
        NpcPic_Header.SetActive(false);
        if (step == 1 || step == 4)
        {
            NpcPic.spriteName = "newplayer_npc_01";
        }
        if (step == 5)
        {
            NpcPic.spriteName = "newplayer_npc_02";
            NpcPic_Header.SetActive(true);
            NpcPic_Header.transform.SetMaterialRenderQueue(4500);
            ShowMagicCard();
        }
        if (step == 8 || step == 10 || step == 12)
        {
            NpcPic.spriteName = "newplayer_npc_03";
        }
        if (step == 13 || step == 16 || step == 17 || step == 18)
        {
            NpcPic.spriteName = "newplayer_npc_01";
        }
    }
    /// <summary>
    /// Fills the tutorial magic cards from config. The ball effect is first put at its tween start,
    /// then both its tween start and its position are set to the anchor, so the tween begins at the
    /// anchor.
    /// </summary>
    void ShowMagicCard()
    {
        Transform CardA = GuideMgr.Instance.GuideMagicCard.transform.Find("FX_UIMagicBall2");
        CardA.localPosition = CardA.GetComponent<TweenPosition>().from;
        GuideMgr.Instance.GuideMagicCard.SetActive(true);
        CardA.GetComponent<TweenPosition>().from = GuideMgr.Instance.GuideAnchorCard.transform.Find("anchor").localPosition;
        CardA.localPosition = GuideMgr.Instance.GuideAnchorCard.transform.Find("anchor").localPosition;

        Dictionary<string, UILabel> DesAry = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> NameAry = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> ManaAry = new Dictionary<string, UILabel>();
        Dictionary<string, UILabel> TypeAry = new Dictionary<string, UILabel>();
        // Each card is found through a child sprite named "1". That sprite's name is the card's
        // icon and keys the four sibling labels, so of two cards with the same icon only the last
        // keeps its labels.
        UISprite[] MagiCards =GuideMgr.Instance.GuideMagicCard.GetComponentsInChildren<UISprite>(true);

        for (int i = 0; i < MagiCards.Length; i++)
        {
            if (MagiCards[i].name == "1")
            {
                DesAry[MagiCards[i].spriteName] = MagiCards[i].transform.parent.Find("des").GetComponent<UILabel>();
                NameAry[MagiCards[i].spriteName] = MagiCards[i].transform.parent.Find("name").GetComponent<UILabel>();
                ManaAry[MagiCards[i].spriteName] = MagiCards[i].transform.parent.Find("Label").GetComponent<UILabel>();
                TypeAry[MagiCards[i].spriteName] = MagiCards[i].transform.parent.Find("type").GetComponent<UILabel>();
            }
        }
        // Every player_guide_plot row is tried, and rows whose magic_skill icon matches no card
        // are skipped.
        List<int> KeyProperty=ConfigMgr.Instance.get_All_key("player_guide_plot");
        string iocnName=string.Empty;
        for (int i = 0; i < KeyProperty.Count; i++)
        {
            iocnName=FGetTableValue.Get_magic_skill_Str((uint)KeyProperty[i], "icon");
            string Magic_Name=ConfigMgr.Instance.getTable("magic_skill")[KeyProperty[i].ToString()]["key_name"];
            Magic_Name = I18N.T(Magic_Name);
                if (DesAry.ContainsKey(iocnName))
                {
                    string Magic_Des=ConfigMgr.Instance.getTable("player_guide_plot")[KeyProperty[i].ToString()]["key_description"];
                    Magic_Des = I18N.T(Magic_Des);
                    DesAry[iocnName].text = string.Format("[000000]{0}[-]", Magic_Des);
                    NameAry[iocnName].text = Magic_Name;
                    List<int> ColorTop=FGetTableValue.Get_magic_skill_Color((uint)KeyProperty[i], "colour_top");
                    List<int> ColorBottom=FGetTableValue.Get_magic_skill_Color((uint)KeyProperty[i], "colour_bottom");

                    // Config colours are integers from 0 to 255 scaled to 0–1, e.g. 255, 128, 0
                    // becomes (1, 0.502, 0).
                    NameAry[iocnName].gradientTop = new Color((float)ColorTop[0] / 255, (float)ColorTop[1] / 255, (float)ColorTop[2] / 255);
                    NameAry[iocnName].gradientBottom = new Color((float)ColorBottom[0] / 255, (float)ColorBottom[1] / 255, (float)ColorBottom[2] / 255);
                    string Mana=ConfigMgr.Instance.getTable("player_guide_plot")[KeyProperty[i].ToString()]["mana"];
                    ManaAry[iocnName].text = Mana;
                    // The type key is 7 plus the buff_effect target, e.g. target 1 gives
                    // magic_name_guide_8.
                    TypeAry[iocnName].text = I18N.T("magic_name_guide_" + (7 + int.Parse(ConfigMgr.Instance.getTable("buff_effect")[KeyProperty[i].ToString()]["target"])));
               }
        }
        // Touch is blocked for 5.5 seconds while the cards are shown.
        UIMgr.Instance.BlockingScreenTouch(5.5f);
        GuideMgr.Instance.GuideMagicCard.transform.SetMaterialRenderQueue(4500);
    }
    /// <summary>
    /// Sets the NPC talk text for a step. Steps 8, 10 and 12 take their text key from the raised
    /// card's player_guide_plot row, and any step not listed leaves the label as it is.
    /// </summary>
    public void ShowNpcTalkInfo(int step)
    {
        UILabel TalkLable = GuideMgr.Instance.GuideDramaTalkLable.GetComponent<UILabel>();
        string Temp = string.Empty;
        if (step == 1)
        {
            TalkLable.text = I18N.T("newplayer_guide_1");
        }
        if (step == 4)
        {
            TalkLable.text = I18N.T("newplayer_guide_4");
        }
        if (step == 5)
        {
            TalkLable.text = I18N.T("newplayer_guide_5");
        }
        if (step == 8)
        {
            if (CurrentRaiseCardID != 0)
            {
                Temp = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            TalkLable.text = I18N.T(Temp);
        }
        if (step == 10)
        {
            if (CurrentRaiseCardID != 0)
            {
                Temp = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            TalkLable.text = I18N.T(Temp);
        }
        if (step == 12)
        {
            if (CurrentRaiseCardID != 0)
            {
                Temp = ConfigMgr.Instance.getTable("player_guide_plot")[CurrentRaiseCardID.ToString()]["key"];
            }
            TalkLable.text = I18N.T(Temp);
        }
        if (step == 13)
        {
            TalkLable.text = I18N.T("newplayer_guide_10");
        }
        if (step == 16)
        {
            TalkLable.text = I18N.T("newplayer_guide_14");
        }
        if (step == 17)
        {
            TalkLable.text = I18N.T("newplayer_guide_15");
        }
        if (step == 18)
        {
            TalkLable.text = I18N.T("newplayer_guide_16");
        }
    }
    /// <summary>
    /// Moves btn_Map out of the main menu under GuideRoot, puts the hand on it and sets it to layer
    /// 9, saving the old parent for HideHandUI. The collider's x and y are multiplied by 100 and z
    /// is set to 0, e.g. (2, 1, 0) becomes (200, 100, 0).
    /// </summary>
    void ShowHand_Button()
    {
        GameObject Mask = GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
        Mask.SetActive(true);
        Temp_CurrentUIwidget = GuideMgr.Instance.Root.Find("UIMainMenu/Bottom/Btns/btn_Map");
        widgetOldParent = Temp_CurrentUIwidget.parent;
        Temp_CurrentUIwidget.SetParent(GuideMgr.Instance.GuideRoot);
        GuideMgr.Instance.GuideDramaHand.transform.SetParent(Temp_CurrentUIwidget.transform);
        GuideMgr.Instance.GuideDramaHand.transform.localPosition = Vector3.zero;
        Temp_CurrentUIwidget.gameObject.SetLayer(9);
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        GuideMgr.Instance.GuideBlock.SetActive(false);
        GuideMgr.Instance.GuideDramaHand.SetActive(true);
        IsShowHandUI = true;
        Log.W("storydev ShowHand_Button 显示btn_map按钮 IsShowHandUI = " + IsShowHandUI);
        BoxCollider boxCollider = Temp_CurrentUIwidget.GetComponent<BoxCollider>();
        if (boxCollider)
        {
            Vector3 newSize;
            Vector3 size = boxCollider.size;
            newSize = new Vector3(size.x * 100, boxCollider.size.y * 100, 0);
            boxCollider.size = newSize;
        }
    }
    /// <summary>
    /// Handles the RecoverUI event: if the hand is showing, it is hidden and the current step is
    /// raised, continuing after Step18.
    /// </summary>
    private void RecoverUIFunc()
    {
        Log.W("storydev RecoverUIFunc 正常流程 隐藏btn_map按钮 IsShowHandUI = " + IsShowHandUI);
        if (IsShowHandUI) 
        {
            HideHandUI();
            EventSysteam.Raise_GuideDramaStep(GuideDramaStep);
        }
    }
    /// <summary>
    /// Undoes ShowHand_Button only while the hand is shown. The hand returns under GuideRoot,
    /// btn_Map returns to its old parent on layer 5, and its collider x and y are divided by 100,
    /// e.g. (200, 100, 0) back to (2, 1, 0).
    /// </summary>
    void HideHandUI()
    {
        Log.W("storydev HideHandUI IsShowHandUI = " + IsShowHandUI);
        if (IsShowHandUI) 
        {
            IsShowHandUI = false;
            GameObject Mask = GuideMgr.Instance.GuideRoot.FindChild("Sprite_mask").gameObject;
            Mask.SetActive(false);
            GuideMgr.Instance.GuideDramaHand.transform.parent = GuideMgr.Instance.GuideRoot;
            GuideMgr.Instance.GuideDramaHand.SetActive(false);
            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
            GuideMgr.Instance.GuideBlock.SetActive(true);
            Temp_CurrentUIwidget.parent = widgetOldParent;
            Temp_CurrentUIwidget.gameObject.SetLayer(5);
            BoxCollider boxCollider = Temp_CurrentUIwidget.GetComponent<BoxCollider>();
            if (boxCollider)
            {
                Vector3 newSize;
                Vector3 size = boxCollider.size;
                newSize = new Vector3(size.x / 100, boxCollider.size.y / 100, 0);
                boxCollider.size = newSize;
            }
        }
    }
    private void CreatPath(Vector3 m_StartPOS)
    {
    }
    private void DesRoad()
    {
    }
    /// <summary>
    /// Plays the magic effect for card id on the city tile.
    /// </summary>
    void CreatCityEFF(int x, int y, uint id)
    {
        KindomSceneMgr.Instance.ShowMagicEffect(x, y, id, true);
    }
    /// <summary>
    /// Sends the guide flag as message 4005 with no reply handler; Step15 sends 1.
    /// </summary>
    public static void SendCanLoadMap(uint flag)
    {
        c2s_currentguide_flag_request request = new c2s_currentguide_flag_request();
        request.flag = flag;

        byte[] msg = Serialize.GetProtocolBuffer<c2s_currentguide_flag_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4005, msg, null);

    }

    /// <summary>
    /// Reports the drama state as message 4003: 1 while IsGuideDramaing is true, otherwise 2.
    /// Inside this method the local uint hides the string constant of the same name. A non-zero
    /// error_id in the reply is only logged.
    /// </summary>
    public void SendSeverGuiDramaState()
    {
        uint GuideDramaState;
        if (IsGuideDramaing)
        {
            GuideDramaState = 1;
        }
        else
        {
            GuideDramaState = 2;
        }
        Log.W("storydev SetGuideDramaState SetGuideDramaState = "+ GuideDramaState);
        byte[] msg = null;
        c2s_save_story_request request = new c2s_save_story_request();
        request.story_id = GuideDramaState;
        msg = Serialize.GetProtocolBuffer<c2s_save_story_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4003, msg,
 delegate(byte[] msgReceive)
 {
     s2c_save_story_response res = Serialize.Gamelogic_Deserialize<s2c_save_story_response>(msgReceive);
     if (res.error_id != 0)
     {
         Debug.LogError("error_id:" + res.error_id);
     }
 });
    }

    /// <summary>
    /// Static step counter read and written by ExecuteStepProgress, the delayed raises and
    /// RefreshKindMapDoneBack. The setter accepts any value without a range check.
    /// </summary>
    public static int GuideDramaStep
    {
        get { return _guideDramaStep; }
        set { _guideDramaStep =value;}
    }

}
