//UITraining
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the training page for troops or traps. It lists the kept rows of the fight_arms table and
/// lets the player pick a count within resource, building and space limits. From there the player
/// can send a training or dismissal request, or step through neighbouring items while the extend
/// camera moves along a strip of model pictures.
/// </summary>
public class UITraining : UIBase
{
	#region Name defining
    /// <summary>
    /// Bar length handed to TrainingBar.CreatFlowTimeBar for the running queue entry.
    /// </summary>
    private const int MaxBarlenght = 459;
    /// <summary>
    /// Total width shared by the resource cost rows. SetTrainingPanel divides it by the number of
    /// rows shown, so three costs give cells of 565 / 3 = 188 in integer division.
    /// </summary>
    private const int ResGridMaxWidth = 565;
    /// <summary>
    /// Camera step per position in ArmyList. The extend camera is moved to CurAmryIndex * 640, so
    /// index 2 is 1280.
    /// </summary>
    private const int CamMoveDis = 640;
    /// <summary> 资源名称key 和 定表 cost_building 关键字同名 列名</summary>
	const string m_strCostFood = "food";
	const string m_strCostWood = "wood";
	const string m_strCostIron = "iron";
	const string m_strCostStone = "stone";
	const string m_strCostSliver = "sliver";

	/// <summary>
	/// Column holding the text key shown in Label_info and in the unlock panel description.
	/// </summary>
	const string m_strDescriptionKey = "description_key";
	const string m_strWeightKey = "weight";
    /// <summary>
    /// Fixed order in which cost columns are checked and cost rows are cloned: food, wood, stone,
    /// iron, sliver.
    /// </summary>
    private string[] ResString = new string[] { m_strCostFood, m_strCostWood, m_strCostStone, m_strCostIron, m_strCostSliver };
    #endregion Name defining

	#region Children components
	private UILabel InfoPanTitle;
	private GameObject InfoPanTrain;
	private UITable Table_Nor;//普通军种Table
	private UITable Table_Spe;//特殊军种Table
    private UIScrollView TroopScrollView;

    private GameObject InfoPanTrap;
	private UIScrollView TrapScrollView;
	private UITable Table_Trap;//陷阱种类Table

	private UILabel lbl_DetailBtn;
    private GameObject Btn_Detail;

    /// <summary>
    /// TroItem and its TItem_* children form a template. FillItemTable writes into these children
    /// and then clones TroItem, so each copy keeps the values set just before Instantiate.
    /// </summary>
    private GameObject TroItem;
    private UILabel TItem_ID;
    private UISprite TItem_Pic;
    private UILabel TItem_Name;
    private UILabel TItem_Num;
    private GameObject TItem_NoRes;
    private GameObject TItem_Unlock;
    private UISprite TItem_Rank;

	private UIToggle norToggle;
	private UIToggle speToggle;

	//TrainPanel CompomentInfo
	private GameObject IsTrainingPan;
	private mProgressBar TrainingBar;
	private UILabel Bar_ArmyName;
	private UIButton TraingBtnSpeed;

    private GameObject TrainingPanel;//操作界面
    private Transform resInfo;

    private UIButton Btn_TrainReturn;

    private UILabel TraPan_Name;
    private UILabel TraPan_CurNum;

    /// <summary>
    /// Template for one cost row. SetTrainingPanel fills its labels and clones it into ResGrid.
    /// </summary>
    private GameObject ResItem;
    private UISprite Res_Pic;
    private UILabel Res_CurNum;
    private UILabel Res_MaxNum;
    private UILabel Res_PerNum;
    private UIGrid ResGrid;
    private UISlider ResSlider;
    private UIButton Btn_Train;
    private UIButton Btn_GoDetail;
	private UIButton Btn_GoTraining;
    private UIInput Input_TrainNum;
    private UILabel BtnTrain_Time;

    private UIButton Btn_AViewLeft;
    private UIButton Btn_AViewRight;

    /// <summary>
    /// Picture templates. SetArmyModelView clones TrapModelPic for every entry, while
    /// Get_ArmyCopy_GO picks one of the first two by atlas.
    /// </summary>
    private GameObject AmryModelPic1;
    private GameObject AmryModelPic2;
    private Transform TrapModelPic;
    private UIGrid PicGrid;

    private UIAnchor An_MD_Left;
    private UIAnchor An_MD_Rigth;


    private GameObject ArmyDetailPanel;
    private UIButton Btn_DetailReturn;
    private Transform An_Data_Group;
    private UIGrid An_Data_Grid;
    private UIAnchor An_AD_Left;
    private UIAnchor An_AD_Right;
    private UILabel An_AD_Title;
    private UILabel An_AD_Life;
    private UILabel An_AD_NAtt;
    private UILabel An_AD_LAtt;
    private UILabel An_AD_NDef;
    private UILabel An_AD_LDef;
    private UILabel An_AD_Weig;
    private UILabel An_AD_Speed;
    private UILabel An_AD_Stri;
    private UILabel An_AD_Has;
    private UILabel An_AD_Main;
    private UISlider An_AD_Silder;
    private UIInput Input_FireNum;
    private UIButton Btn_Fire;

	private UILabel Label_info;

	private Transform UnLockResInfo;
	private UIScrollView UnlockScrollView;
	private UIGrid UnlockScrollViewGrid;

	/// <summary>
	/// Template for one unlock requirement row. ItemFillInfo fills it and then clones it.
	/// </summary>
	private Transform UnlockResListItem;
	private UISprite UnlockItemSprRes;
	private UILabel UnlockItemlblNum;
	private UILabel UnlockItemlblName;
	private UISprite UnlockItemsprYorN;
	private UIButton UnlockItembtnGet;

	#endregion

    #region Extral defining
    private Vector2 strPoint;
    private Vector2 endPoint;
    private bool isLeft = false;

    /// <summary>
    /// Queue entry shown in the running progress bar. It is assigned only when the queue holds
    /// exactly one entry.
    /// </summary>
    private BarInfo TrainbarInfo;
    /// <summary>
    /// Config ID of the item currently shown in the training or detail panel. Every panel refresh
    /// reads it.
    /// </summary>
    private int SelArmyID = 0;
    /// <summary>
    /// Upper limit for the train slider and input, computed in SetTrainingPanel. A slider value of
    /// 1 stands for this many units.
    /// </summary>
    private int finallyResult = 0;
    /// <summary>
    /// Owned count of the selected item. It is the dismissal limit on the detail panel.
    /// </summary>
    private int SelArmyMaxNum = 0;
    private Vector3 PushPos;
    private Vector3 ReleasePos;
    /// <summary>
    /// Position of SelArmyID in ArmyList and on the camera strip. MaxAmryIndex is the last valid
    /// position.
    /// </summary>
    private int CurAmryIndex = 0;
    private int MaxAmryIndex = 0;
    /// <summary>
    /// Per-unit build time from the bulidtime column, scaled in ResSliderOnChange.
    /// </summary>
    private float PreCreatSpeed = 0;
    /// <summary>
    /// Both values come from the training data event and are scaled against 10000 in
    /// ResSliderOnChange.
    /// </summary>
    private int CreatSpeed = 0;
    private int ExpendSpeed = 0;
    private bool IsTrapPanel = false;

    /// <summary>
    /// IDs of every listed row, locked or not, in the order FillItemTable added them. This list
    /// drives the picture strip and the left and right navigation.
    /// </summary>
    private List<int> ArmyList = new List<int>();

    /// <summary>
    /// Nonzero when the page is opened from a task. Show_Guide_item matches it against the item
    /// names in list_items.
    /// </summary>
    private int m_Task_id = 0;
    /// <summary>
    /// Clones made by FillItemTable, each named by its config ID.
    /// </summary>
    List<GameObject> list_items = new List<GameObject>();

    /// <summary>
    /// Sizes and offsets passed unchanged to Show_Large_Hand_UI for the guide hand.
    /// </summary>
    Vctor2 m_Circle_Size = new Vctor2(200, 200);
    Vector3 m_Hand_Scale = new Vector3(1, 1, 1);
    Vctor2 m_Hand_Size = new Vctor2(112, 78);
    Vector3 m_Hand_Pos0 = new Vector3(80, 60, 0);
    Vector3 m_Hand_Pos1 = new Vector3(50, 38, 0);
    #endregion Extral

    private readonly string UIAssetName = "TrainingUI";
    /// <summary>
    /// Static, so it holds the menu of the most recently filled page. fillContent sets it from the
    /// open data.
    /// </summary>
    public static bool isTroopMenu = true;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

         // The page prefab is loaded from ui.ab, and onLoadRes receives the loaded objects.
         AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }



    protected override void addEventListener()
    {
        // EID_GetTrainingData fills the owned counts, EID_TrainBarFinish hides the bar when the
        // shown entry ends, and EID_RefreshTrainBar restarts bar motion. The EID_UITrain_Fire
        // listeners are not added here; Btn_SendTrainMsg and Btn_SendFireMsg add them per request.
        EventMgr.Instance.AddEventListener<AddSpeedData>(ECoreEventType.EID_GetTrainingData, OnFillPage);
        EventMgr.Instance.AddEventListener<BarInfo>(ECoreEventType.EID_TrainBarFinish, TimeBarFinish);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RefreshTrainBar, OnRefreshProgressBar);
    }

    protected override void fillContent()
    {
        // Fields must be resolved first, because PrepareItemViewPanel and the anchor lines below
        // read them.
        InitFields();
        Vctor2 m_value = new Vctor2(0, 0);
        // The open data is cast straight to Vctor2. An x equal to 1 selects the trap menu and any
        // other value the troop menu, while y is stored as the task ID.
        m_value = (Vctor2)m_Data;
        isTroopMenu = m_value.x != 1;
        m_Task_id = m_value.y;

        PrepareItemViewPanel();

        //关闭城市兵转换
        armygather.Instance.p_DontUptateMatrix = true;
        // The reply comes back as EID_GetTrainingData and is handled by OnFillPage. OnFillPage
        // writes owned counts into the rows that PrepareItemViewPanel has just created.
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, isTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);

        // All four anchors follow the UI camera so the extend camera anchors line up with the
        // page.
        An_MD_Left.uiCamera = UIMgr.Instance.uiCamera;
        An_MD_Rigth.uiCamera = UIMgr.Instance.uiCamera;
        An_AD_Left.uiCamera = UIMgr.Instance.uiCamera;
        An_AD_Right.uiCamera = UIMgr.Instance.uiCamera;
    }
    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<AddSpeedData>(ECoreEventType.EID_GetTrainingData, OnFillPage);
        EventMgr.Instance.RemoveEventListener<BarInfo>(ECoreEventType.EID_TrainBarFinish, TimeBarFinish);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RefreshTrainBar, OnRefreshProgressBar);
        // Also drops the EID_UITrain_Fire listeners, which are only added when a request is sent.
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgFireNet);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgTrainNet);
    }

    protected override void afterFillContent()
    {
        //新手引导.点击任务，开启训练
        if (m_Task_id != 0)
        {
            Show_Guide_item();
        }
        // In the trap menu, the trap guide starts when no trap is being built and no task opened
        // the page. Otherwise the subGuide value of entry 1301 in player_guide is saved as a
        // triggered guide.
        if (!isTroopMenu)
        {
            if(DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.Trap).UIBars.Count == 0
                && m_Task_id == 0)
            {
                GuideConstants.Start("1301", 91301);
            }
            else
            {
                GuideMgr.Instance.SaveTriggerGuide(
                    uint.Parse(ConfigMgr.Instance.getValue(1301, "subGuide", "player_guide")));
            }
        }
    }

    public override void Dispose()
    {
        // Drops references to page objects. Turning the extend camera off and resetting it undoes
        // the camera moves made while browsing models.
        Btn_Detail = null;
        InfoPanTitle = null;
        InfoPanTrain = null;
        Table_Nor = null;
        Table_Spe = null;
        InfoPanTrap = null;
        Table_Trap = null;
        lbl_DetailBtn = null;
        TroItem = null;
        TItem_ID = null;
        TItem_Pic = null;
        TItem_Name = null;
        TItem_Num = null;
        TItem_NoRes = null;
        TItem_Unlock = null;
        TItem_Rank = null;

        IsTrainingPan = null;
        TrainingBar = null;
        TraingBtnSpeed = null;
        PicGrid = null;

        TrainingPanel = null;
        TraPan_Name = null;
        TraPan_CurNum = null;

        ResItem = null;
        Res_Pic = null;
        Res_CurNum = null;
        Res_MaxNum = null;
        Res_PerNum = null;
        ResGrid = null;
        ResSlider = null;
        Btn_Train = null;
        BtnTrain_Time = null;

        Btn_AViewLeft = null;
        Btn_AViewRight = null;

        AmryModelPic1 = null;
        AmryModelPic2 = null;
        TrapModelPic = null;

        An_MD_Left = null;
        An_MD_Rigth = null;

        ArmyDetailPanel = null;
        An_AD_Left = null;
        An_AD_Right = null;
        An_AD_Title = null;
        An_AD_Life = null;
        An_AD_NAtt = null;
        An_AD_LAtt = null;
        An_AD_NDef = null;
        An_AD_LDef = null;
        An_AD_Weig = null;
        An_AD_Speed = null;
        An_AD_Stri = null;
        An_AD_Has = null;
        An_AD_Main = null;
        An_AD_Silder = null;
        Input_FireNum = null;
        list_items = null;
        ArmyList = null;

        UIMgr.Instance.SetExtendCameraOn(false, false);
        UIMgr.Instance.ResetExtendCam();

        base.Dispose();
    }

    /// <summary>
    /// 初始化面板必要参数
    /// </summary>
    private void InitFields()
    {
        // Every path is relative to the loaded page root or to the given parent, so renaming a
        // child in the prefab breaks the lookup.
        InfoPanTitle = this.getElement<UILabel>("Top/lbl_Title");

        InfoPanTrain = getChild("Mid/InfoPan_Train").gameObject;
        Table_Nor = this.getElement<UITable>(InfoPanTrain.transform, "PanelBg/TypeView/Normal/table");
        Table_Spe = this.getElement<UITable>(InfoPanTrain.transform, "PanelBg/TypeView/Special/table");
        TroopScrollView = this.getElement<UIScrollView>(InfoPanTrain.transform, "PanelBg/TypeView");

        InfoPanTrap = getChild("Mid/InfoPan_Trap").gameObject;
        TrapScrollView = this.getElement<UIScrollView>(InfoPanTrap.transform, "PanelBg/TypeView");
        Table_Trap = this.getElement<UITable>(InfoPanTrap.transform, "PanelBg/TypeView/Normal/table");

        lbl_DetailBtn = this.getElement<UILabel>("Mid/Btn_Detail/Label");

        Label_info = this.getElement<UILabel>("Mid/Training/ResInfo/frame/Label_info");

        Btn_Detail = getChild("Mid/Btn_Detail").gameObject;
        UIEventListener.Get(Btn_Detail).onClick = Btn_DetailFunc;

        // Both toggles share the TrainNorToggle delegate wired below, so switching tabs only
        // resets the scroll view.
        norToggle = InfoPanTrain.transform.Find("Btn_Nor").GetComponent<UIToggle>();
        speToggle = InfoPanTrain.transform.Find("Btn_Spe").GetComponent<UIToggle>();

        TroItem = getChild("Mid/TroopItem").gameObject;
        TItem_ID = this.getElement<UILabel>("Mid/TroopItem/lbl_ID");
        TItem_Pic = this.getElement<UISprite>("Mid/TroopItem/Pic");
        TItem_Name = this.getElement<UILabel>("Mid/TroopItem/lbl_Name");
        TItem_Num = this.getElement<UILabel>("Mid/TroopItem/lbl_Num");
        TItem_NoRes = getChild("Mid/TroopItem/NoRes").gameObject;
        TItem_Unlock = getChild("Mid/TroopItem/Unlock").gameObject;
        TItem_Rank = this.getElement<UISprite>("Mid/TroopItem/grade");


		UnLockResInfo = getElement<Transform>("Mid/Training/UnlockResInfo");
		UnlockScrollView = getElement<UIScrollView>(UnLockResInfo.transform, "ScrollView");
		UnlockScrollViewGrid = getElement<UIGrid>(UnlockScrollView.transform, "Grid");
		UnlockResListItem = getElement<Transform>(UnLockResInfo.transform, "ResListItem");
		UnlockItemSprRes = getElement<UISprite>(UnlockResListItem.transform,"spr_Res");
		UnlockItemlblNum = getElement<UILabel>(UnlockResListItem.transform,"lbl_Num");
		UnlockItemlblName = getElement<UILabel>(UnlockResListItem.transform,"lbl_Name");
		UnlockItemsprYorN = getElement<UISprite>(UnlockResListItem.transform,"rightside/spr_YorN");
		UnlockItembtnGet = getElement<UIButton>(UnlockResListItem.transform,"rightside/btn_Get");
		getElement<UILabel>(UnlockItembtnGet.transform, "lbl_Name").text = I18N.T("btn_city_20");

        IsTrainingPan = getChild("Mid/IsTraining").gameObject;
        // The progress bar component is added at run time and then given its fill sprite and time
        // label.
        TrainingBar = getChild(IsTrainingPan.transform, "ProgressBar").gameObject.AddComponent<mProgressBar>();
        TrainingBar.Bar_Block = this.getElement<UISprite>("Mid/IsTraining/ProgressBar/spr_BarInner");
        TrainingBar.Bar_MainText = this.getElement<UILabel>("Mid/IsTraining/ProgressBar/lbl_Time");
        Bar_ArmyName = this.getElement<UILabel>(IsTrainingPan.transform, "ProgressBar/lbl_ArmyName");

        TraingBtnSpeed = this.getElement<UIButton>(IsTrainingPan.transform, "Btn_Speed");

        TrainingPanel = getChild("Mid/Training").gameObject;

        Btn_TrainReturn = this.getElement<UIButton>("Mid/Training/Btn_Return");

        TraPan_Name = this.getElement<UILabel>("Mid/Training/FrontPanel/lbl_Name");
        TraPan_CurNum = this.getElement<UILabel>("Mid/Training/FrontPanel/lbl_CurNum");
        resInfo = getChild("Mid/Training/ResInfo");

        ResItem = getChild("Mid/Training/ResInfo/ResItem").gameObject;
        Res_Pic = this.getElement<UISprite>(ResItem.transform, "spr_Pic");
        Res_CurNum = this.getElement<UILabel>(ResItem.transform, "lbl_CurNum");
        Res_MaxNum = this.getElement<UILabel>(ResItem.transform, "lbl_MaxNum");
        Res_PerNum = this.getElement<UILabel>(ResItem.transform, "lbl_PerNum");
        ResGrid = this.getElement<UIGrid>("Mid/Training/ResInfo/GirdRoot/ResGrid");
        ResSlider = this.getElement<UISlider>("Mid/Training/ResInfo/NumSlider");
        Btn_Train = this.getElement<UIButton>("Mid/Training/ResInfo/Btn_Train");

        Btn_GoDetail = this.getElement<UIButton>("Mid/Training/FrontPanel/Btn_Det");
        Btn_GoTraining = this.getElement<UIButton>("Mid/Training/FrontPanel/Btn_Data");
        Input_TrainNum = this.getElement<UIInput>("Mid/Training/ResInfo/NumSlider/spr_Input");
        BtnTrain_Time = this.getElement<UILabel>(Btn_Train.transform,"lbl_Time");

        Btn_AViewLeft = this.getElement<UIButton>(TrainingPanel.transform, "FrontPanel/Btn_Left");
        Btn_AViewRight = this.getElement<UIButton>(TrainingPanel.transform, "FrontPanel/Btn_Right");

        AmryModelPic1 = getChild("Mid/ArmyPicItem1").gameObject;
        AmryModelPic2 = getChild("Mid/ArmyPicItem2").gameObject;
        TrapModelPic = getChild("Mid/TrapPicItem");
        PicGrid = this.getElement<UIGrid>(TrainingPanel.transform, "picView/PicGrid");

        An_MD_Left = this.getElement<UIAnchor>("Mid/Training/Anchor_Left");
        An_MD_Rigth = this.getElement<UIAnchor>("Mid/Training/Anchor_Right");


        ArmyDetailPanel = getChild("Mid/Training/ResDataInfo").gameObject;
        Btn_DetailReturn = this.getElement<UIButton>("Mid/Detail/Btn_Return");
        An_Data_Group = this.getElement<Transform>(ArmyDetailPanel.transform, "Info_group");
        An_Data_Grid = this.getElement<UIGrid>(ArmyDetailPanel.transform, "GirdRoot/ResGrid");
        An_AD_Left = this.getElement<UIAnchor>("Mid/Detail/Anchor_Left");
        An_AD_Right = this.getElement<UIAnchor>("Mid/Detail/Anchor_Right");
        An_AD_Silder = this.getElement<UISlider>(ArmyDetailPanel.transform, "BG/NumSlider");
        Input_FireNum = this.getElement<UIInput>(ArmyDetailPanel.transform, "BG/NumSlider/spr_Input");
        Btn_Fire = this.getElement<UIButton>(ArmyDetailPanel.transform, "BG/Btn_Train");

        Transform closebtn = getChild("Top/btn_Return");
        setButtonClickEvent(closebtn, OnClosePanel);

        // NGUI EventDelegate binds by method name, so renaming Btn_ItemOnClick, InputNumChange or
        // any other named handler breaks the wiring without a compile error. The parameter passes
        // the item's gameObject to Btn_ItemOnClick.
        EventDelegate itemclickEvent = new EventDelegate(this, "Btn_ItemOnClick");
        itemclickEvent.parameters[0] = new EventDelegate.Parameter(TroItem, "gameObject");
        TroItem.GetComponent<UIButton>().onClick.Add(itemclickEvent);

        EventDelegate TrainNumEvent = new EventDelegate(this, "InputNumChange");
        Input_TrainNum.onChange.Add(TrainNumEvent);

        EventDelegate SelFireEvent = new EventDelegate(this, "SelFireNumChange");
        Input_FireNum.onChange.Add(SelFireEvent);

        EventDelegate norToggleEvent = new EventDelegate(this, "TrainNorToggle");
        norToggle.onChange.Add(norToggleEvent);
        speToggle.onChange.Add(norToggleEvent);

        // These string names point at private methods of this class and are looked up by name.
        setButtonClickEvent(Btn_TrainReturn, this, "CloseTraining");

        setButtonClickEvent(Btn_GoDetail, this, "ShowArmyDetail");
        setButtonClickEvent(Btn_GoTraining, this, "ShowArmyTraining");

        setButtonClickEvent(Btn_DetailReturn, this, "CloseDetail");

        setButtonClickEvent(Btn_Train, this, "Btn_SendTrainMsg");

        setButtonClickEvent(Btn_AViewLeft, this, "BtnEventSlideToLeft");
        setButtonClickEvent(Btn_AViewRight, this, "BtnEventSlideToRight");

        ShowKey();

        //当设置效果关闭时
        if (!CommonMgr.Instance.IsShowEff())
        {
            // Hides the highlight effect child of the detail button when effects are switched off.
            GameObject battlebtnef = Btn_GoDetail.gameObject.transform.FindChild("Btn_FX001").gameObject;
            battlebtnef.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 动态显示文字
    /// </summary>
    private void ShowKey()
    {
        UILabel lbl;

        // Each toggle has a normal label and a highlighted label, and both get the same text key.
        lbl = this.getElement<UILabel>(norToggle.transform, "Label");
        lbl.text = I18N.T("army_info_3");
        lbl = this.getElement<UILabel>(norToggle.transform, "Btn_Nor_HL/Label");
        lbl.text = I18N.T("army_info_3");

        lbl = this.getElement<UILabel>(speToggle.transform, "Label");
        lbl.text = I18N.T("army_info_4");
        lbl = this.getElement<UILabel>(speToggle.transform, "Btn_Spe_HL/Label");
        lbl.text = I18N.T("army_info_4");

        lbl = this.getElement<UILabel>(TrainingPanel.transform, "FrontPanel/lbl_CurNum");
        lbl.text = I18N.T("army_info_6");

        lbl = this.getElement<UILabel>(Btn_Train.transform, "Label");
        lbl.text = I18N.T("army_info_7");

        lbl = this.getElement<UILabel>(Btn_Fire.transform, "Label");
        lbl.text = I18N.T("army_info_8");

        lbl = this.getElement<UILabel>(IsTrainingPan.transform, "Btn_Speed/Label");
        lbl.text = I18N.T("research_btn_1");

        lbl = this.getElement<UILabel>(IsTrainingPan.transform, "Btn_Cancel/Label");
        lbl.text = I18N.T("research_btn_2");
    }


    private void Btn_DetailFunc(GameObject ob)
    {
        // Marks that the reserve service page is entered from training before opening it, then
        // sets its call-up state and requests its data.
        reserveServiceMgr.Instance.IsTraingComeIn = true;
        UIMgr.Instance.Open(EUIPage.UI_ReserveService, null);
        reserveServiceMgr.Instance.SetCallupingState();
        reserveServiceMgr.Instance.s2c_get_ReserveService_request();
    }

    private void OnFillPage(CoreEvent<AddSpeedData> e)
    {

        // Both rates are out of 10000. ExpendSpeed lowers resource cost and CreatSpeed shortens
        // build time.
        ExpendSpeed = e.Data.ResExpendSpeed;
        CreatSpeed = e.Data.TreatTimeSpeed;
        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        if (castle != null)
        {
            if (isTroopMenu)
            {
                // Rows are named by config ID in FillItemTable, so the row name is the key into
                // castle.Troops. An ID with no entry shows a formatted 0.
                foreach (Transform typetrans in Table_Nor.transform)
                {
                    string num = castle.Troops.ContainsKey(typetrans.name)?
                        UIUsefulTool.NumberFormat(castle.Troops[typetrans.name].NormNum) : 
                        UIUsefulTool.NumberFormat(0);
                    getElement<UILabel>(typetrans, "lbl_Num").text = num;
                }

                foreach (Transform typetrans in Table_Spe.transform)
                {
                    string num = castle.Troops.ContainsKey(typetrans.name) ? 
                        UIUsefulTool.NumberFormat(castle.Troops[typetrans.name].NormNum) : 
                        UIUsefulTool.NumberFormat(0);
                    getElement<UILabel>(typetrans, "lbl_Num").text = num;
                }
            }
            else
            {
                foreach (Transform typetrans in Table_Trap.transform)
                {
                    string num = castle.Troops.ContainsKey(typetrans.name) ? 
                        UIUsefulTool.NumberFormat(castle.Troops[typetrans.name].NormNum) : 
                        UIUsefulTool.NumberFormat(0);
                    getElement<UILabel>(typetrans, "lbl_Num").text = num;
                }
            }
        }
    }

    private void OnClosePanel(GameObject go)
    {
        UIMgr.Instance.Close(EUIPage.UI_Training);
    }


    /// <summary>
    /// 填充军种表，设置进行中的训练队列的名字和时间条，设置建造军种按钮状态
    /// </summary>
    private void PrepareItemViewPanel()
    {
        // Positions the list by whether a queue entry is running, binds the speed button, and then
        // builds the item rows.
        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
        if (castleInfo == null)
            return;
        if (isTroopMenu)
        {
            InfoPanTitle.text = I18N.T("66");
			lbl_DetailBtn.text = I18N.T("army_info_5");
            //部队建造队列进度条
            if (castleInfo.GetTimeQueue(TimeQueueType.Troop).UIBars.Count > 0)
            {                
                // With a bar running, the troop list sits at y 46.2 to leave room for it. With no
                // bar it sits at y 90.
                InfoPanTrain.transform.localPosition = new Vector3(0, 46.2f, 0);
                
                Dictionary<ulong, BarInfo> UIBars = castleInfo.GetTimeQueue(TimeQueueType.Troop).UIBars;
                if (UIBars.Count > 0)
                {
                    // TrainbarInfo is taken from the single entry. The speed button is bound to
                    // OnCallback with the argument 1, the value that makes OnCallback open the
                    // speed-up page.
                    if (UIBars.Count == 1)//同时只有一个在训练
                    {
                        foreach (BarInfo binfo in UIBars.Values)
                        {
                           TrainbarInfo = binfo;
                        }
                        EventDelegate traingetspeEvent = new EventDelegate(this, "OnCallback");
                        traingetspeEvent.parameters[0] = new EventDelegate.Parameter(1);
                        TraingBtnSpeed.onClick.Add(traingetspeEvent);
                    }
                    else
                    {
                        Log.E("======训练部队队列数量异常！ TrainQueueCount:{0}======", UIBars.Count);
                    }
                }
                // The troop bar copies its name from the queue bar's own subtext label. The trap
                // bar below reads key_name from fight_arms by BarID instead.
                if (TrainbarInfo != null)
                {
                    IsTrainingPan.SetActive(true);

                    TrainingBar.CreatFlowTimeBar(MaxBarlenght, TrainbarInfo, false);
                    Bar_ArmyName.text = TrainbarInfo.BarObj.Bar_SubText.text;
                }
            }
            else
            {
                InfoPanTrain.transform.localPosition = new Vector3(0, 90, 0);
                IsTrainingPan.SetActive(false);
            }
        }
        else
        {
            InfoPanTitle.text = I18N.T("army_info_9");
            lbl_DetailBtn.text = I18N.T("army_info_11");

            //陷阱制造队列进度条
            if (castleInfo.GetTimeQueue(TimeQueueType.Trap).UIBars.Count > 0)
            {
                // With a trap in progress the trap list sits at y -42; otherwise it sits at 0.
                InfoPanTrap.transform.localPosition = new Vector3(0, -42, 0);

                Dictionary<ulong, BarInfo> UIBars = castleInfo.GetTimeQueue(TimeQueueType.Trap).UIBars;
                if (UIBars.Count > 0)
                {
                    if (UIBars.Count == 1)//同时只有一个在训练
                    {
                        foreach (BarInfo binfo in UIBars.Values)
                        {
                            TrainbarInfo = binfo;
                        }
                        EventDelegate traingetspeEvent = new EventDelegate(this, "OnCallback");
                        traingetspeEvent.parameters[0] = new EventDelegate.Parameter(1);
                        TraingBtnSpeed.onClick.Add(traingetspeEvent);
                    }
                    else
                    {
                        Log.E("======制造陷阱队列数量异常！ TrainQueueCount:{0}======", UIBars.Count);
                    }
                }
                if (TrainbarInfo != null)
                {
                    TrainingBar.CreatFlowTimeBar(MaxBarlenght, TrainbarInfo, false);
                    Bar_ArmyName.text = I18N.T(ConfigMgr.Instance.getValue(TrainbarInfo.BarID.ToString(),
                        "key_name", "fight_arms"));
                    IsTrainingPan.SetActive(true);
                }
            }
            else
            {
                InfoPanTrap.transform.localPosition = Vector3.zero;
                IsTrainingPan.SetActive(false);
            }
        }
        // Rows are rebuilt after the bar setup whether or not a queue entry exists.
        FillItemTable();
		
    }

    //填充表格并进行建筑相关过滤
    private void FillItemTable()
    {
        // Scans every fight_arms row in key order and filters it by menu, race and building. Each
        // kept row is marked locked or short of resources and cloned into the matching table.
        UserCastleInfo castleInfo = DataMgr.Instance.GetCurCastleInfo();
        if (castleInfo == null)
            return;
        long resTotalNum = 0;
        // Level of the building on the current grid, compared with each row's barrackslv.
        int buidlvfornew = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.CSGridInfo.Build.BuildID,
            "level", "city_building"));
        Dictionary<string, Dictionary<string, string>> CostTabInfo = ConfigMgr.Instance.getTable("fight_arms");
        List<string> dickeys = new List<string>(CostTabInfo.Keys);
        Dictionary<string, string> lineInfo = null;
        int racevalue = 0;
        int barrackslvvalue = 0;
        for (int i = 0; i < CostTabInfo.Count; ++i)
        {
            lineInfo = CostTabInfo[dickeys[i]];
            // Template fields are written before the Instantiate further down, so the clone
            // carries them. The lv column completes the rank sprite name.
            TItem_ID.text = dickeys[i];
            TItem_Pic.spriteName = lineInfo["icon"];
            TItem_Name.text = I18N.T(lineInfo["key_name"]);
            TItem_Rank.spriteName = string.Format("Spr_LianMeng_{0}", CostTabInfo[dickeys[i]]["lv"]);
            TItem_Num.text = "0";
            // Rows with an empty barrackslv or race are never listed and never enter ArmyList.
            if (lineInfo["barrackslv"] != string.Empty && lineInfo["race"] != string.Empty)
            {
                racevalue = int.Parse(lineInfo["race"]);
                barrackslvvalue = int.Parse(lineInfo["barrackslv"]);
                // A type starting with 5 marks a trap row. Trap rows appear only in the trap menu,
                // and other rows only in the troop menu.
                if (lineInfo["type"].Substring(0, 1) != "5" && !isTroopMenu)
                    continue;
                if (lineInfo["type"].Substring(0, 1) == "5" && isTroopMenu)
                    continue;
                // Race 0 rows suit any castle. Other rows need the castle race to be nonzero and
                // equal to theirs, so a row with race 2 is skipped for a castle of race 1 or 0.
                if (racevalue != 0 && ((int)castleInfo.Race == 0 || racevalue != (int)castleInfo.Race))
                    continue;
                // Troop rows also need a building column of 1; trap rows skip this check.
                if (lineInfo["building"] != "1" && isTroopMenu)
                    continue;
                bool istechneed = false;
                if (!string.IsNullOrEmpty(lineInfo["technologyneeds"]))
                {
                    istechneed = !DataMgr.Instance.TechMgr.IsDevelopedTech(int.Parse(lineInfo["technologyneeds"]));
                }

                // A row is unlocked when the building level reaches barrackslv and any required
                // tech is developed. With building level 5 and barrackslv 7, the row is shown
                // locked.
                if (buidlvfornew >= barrackslvvalue && !istechneed)
                {
                    TItem_Unlock.SetActive(false);
                    for (int k = 0; k < ResString.Length; k++)
                    {
                        // A cost column that is empty or 0 means no cost. The first cost above the
                        // stock turns on NoRes and stops the check.
                        if (lineInfo[ResString[k]] != string.Empty && lineInfo[ResString[k]] != "0")
                        {
                            resTotalNum = castleInfo.GetResNum(ResString[k]);
                            if (resTotalNum < long.Parse(lineInfo[ResString[k]]))
                            {
                                TItem_NoRes.SetActive(true);
                                break;
                            }
                        }
                    }
                    // Locked and unlocked rows both enter ArmyList, so the model strip and the
                    // arrows cover every listed row.
                    ArmyList.Add(int.Parse(dickeys[i]));
                }
                else  //未解锁的显示
                {
                    ArmyList.Add(int.Parse(dickeys[i]));
                    TItem_Unlock.SetActive(true);
                }
                GameObject itemGo = Instantiate(TroItem) as GameObject;
                itemGo.name = dickeys[i];//关键字设置为实际表格中的ID值
                list_items.Add(itemGo);
                if (isTroopMenu)
                {
                    itemGo.GetComponent<UIDragScrollView>().scrollView = TroopScrollView;
                    // Race 0 rows go to the normal table and all other rows to the special table.
                    if (racevalue == 0)
                        UIUsefulTool.SetGridChild(itemGo, Table_Nor.transform, true);
                    else
                        UIUsefulTool.SetGridChild(itemGo, Table_Spe.transform, true);
                }
                else
                {
                    itemGo.GetComponent<UIDragScrollView>().scrollView = TrapScrollView;
                    UIUsefulTool.SetGridChild(itemGo, Table_Trap.transform, true);
                }
            }
            // Reset after each row so the next clone starts from clean template flags. The
            // continue branches above skip this reset, but they leave before either flag is
            // changed.
            TItem_Unlock.SetActive(false);
            TItem_NoRes.SetActive(false);
        }
        if (isTroopMenu)
        {
            Table_Nor.repositionNow = true;
            Table_Spe.repositionNow = true;
            InfoPanTrain.SetActive(true);
            TroopScrollView.ResetPosition();

            // Horizontal padding grows with Constants.Screen_Weight. At 1136 it is (1136 - 640) *
            // 0.168 + 8 = 91.328, and at 640 it is 8.
            Table_Nor.padding.x = (Constants.Screen_Weight - 640) * 0.168f + 8;
            Table_Spe.padding.x = (Constants.Screen_Weight - 640) * 0.168f + 8;

            Table_Nor.Reposition();

            // Records which menu was built. SetTrainingPanel reads it to decide whether the trap
            // space cap applies.
            IsTrapPanel = false;
        }
        else
        {
            Table_Trap.repositionNow = true;
            Table_Trap.Reposition();

            Table_Trap.padding.x = (Constants.Screen_Weight - 640) * 0.168f + 8;
            TrapScrollView.ResetPosition();
            InfoPanTrap.SetActive(true);
            IsTrapPanel = true;
        }
    }

    public void Btn_ItemOnClick(GameObject go)
    {
        // Tapping any item hides the task guide hand.
        if (TaskGuideMgr.Instance.is_UI_Showing)
        { TaskGuideMgr.Instance.Hide_Hand(); }

        // The clicked clone's lbl_ID holds its config ID, which was written into the template
        // before cloning.
        string value = go.transform.FindChild("lbl_ID").GetComponent<UILabel>().text;
        SelArmyID = int.Parse(value);
        // Per-unit build time, which ResSliderOnChange scales into the total time.
        PreCreatSpeed = float.Parse(ConfigMgr.Instance.getValue(SelArmyID, "bulidtime", "fight_arms"));

        ShowTrainingPanel();
    }

    public void ShowTrainingPanel()
    {
        // The model strip must exist before the panel is shown and ShowArmyTraining fills it.
        SetArmyModelView();

        TrainingPanel.SetActive(true);
        ShowArmyTraining();
    }

    public void CloseTraining()
    {
        // Resetting here makes the next open start at zero. The model clones are removed because
        // SetArmyModelView creates new ones each time.
        Input_TrainNum.value = "0";
        ResSlider.value = 0;

        TrainingPanel.SetActive(false);

        UnityEngineExtends.RemoveAllChild(PicGrid.transform);
    }
    /// <summary>
    /// 显示军队模型图片
    /// </summary>
    private void SetArmyModelView()
    {
        UISprite picSprite = null;
        GameObject Pos = null;
        for (int i = 0; i < ArmyList.Count; ++i)
        {
            // One picture per ArmyList entry, cloned from the trap template and named "index_id".
            // The slide handlers look pictures up by this name.
            Pos = Instantiate(TrapModelPic.gameObject) as GameObject;
            Pos.name = string.Format("{0}_{1}", i, ArmyList[i]);

            // The child named "pic" plus the atlas column is turned on and given the sprite from
            // the modelid column.
            picSprite = (Pos.transform.FindChild("pic" + ConfigMgr.Instance.getValue(ArmyList[i], "atlas", "fight_arms"))).GetComponent<UISprite>();
            if (picSprite != null)
            {
                picSprite.gameObject.SetActive(true);
     
                picSprite.spriteName = ConfigMgr.Instance.getValue(ArmyList[i], "modelid", "fight_arms");
                picSprite.MakePixelPerfect();
            }

            UIUsefulTool.SetGridChild(Pos, PicGrid.transform, true);
        }

        // With 4 entries MaxAmryIndex is 3. The loop then finds the position of the selected ID.
        MaxAmryIndex = ArmyList.Count - 1;
        for (int j = 0; j < ArmyList.Count; j++)
        {
            if (ArmyList[j] == SelArmyID)
            {
                CurAmryIndex = j;
                break;
            }
        }
        // Moving the selected picture to sibling index 0 before Reposition puts it first in grid
        // order.
        Transform selTran = PicGrid.transform.Find(string.Format("{0}_{1}", CurAmryIndex, SelArmyID));
        selTran.SetSiblingIndex(0);

        PicGrid.Reposition();
        // The camera moves to CurAmryIndex * 640, so selecting the fourth entry moves it to 1920.
        UIMgr.Instance.MoveExtendCamera(CurAmryIndex * CamMoveDis, false);
        InitSlideBtn();
    }
    /// <summary>
    /// 设置训练界面
    /// </summary>
    private void SetTrainingPanel()
    {
        // Resets the button, the slider delegates and the cost rows first. Clearing onChange keeps
        // repeated calls from stacking ResSliderOnChange.
        BtnTrain_Time.text = UIUsefulTool.FormatTimeStr(0L);
        setButtonDisable(Btn_Train);

        ResSlider.onChange.Clear();
        ResSlider.value = 0;

        // The grid parent stays hidden until GridVisible shows it, one fixed update after
        // repositionNow is set below.
        ResGrid.transform.parent.gameObject.SetActive(false);
        UnityEngineExtends.RemoveAllChild(ResGrid.transform);

        UserCastleInfo castleinfo = DataMgr.Instance.GetCurCastleInfo();
        if (castleinfo == null)
        {
            if (TaskGuideMgr.Instance.is_UI_Showing)
            { TaskGuideMgr.Instance.Hide_Hand(); }
            return;
        }

        Dictionary<string, string> lineinfo = ConfigMgr.Instance.getLine(SelArmyID, "fight_arms");
        Label_info.text = I18N.T(lineinfo[m_strDescriptionKey]);

        long maxNum = 0;
        long tmaxNum = -1;
        bool canTrain = true;
        long res = 0;
        float resNum = 0.0f;
     
        int resLength = 0;//显示资源数量
        //依据类型筛选 超重加成
        float typeBonus = 0;
        // The first digit of type separates traps (5) from troops. Together with lv it keys
        // CreatAmryLower.
        string type_1 = lineinfo["type"].Substring(0, 1);

        if (type_1 != "5")
        {
            // Cost factor after reductions. Troops subtract AmryLowe and the reduction for their
            // level and type; traps subtract TrapLowe. Reductions of 0.1 and 0.05 give a factor of
            // 0.85.
            typeBonus = (1.0f - castleinfo.BuffAttri.AmryLowe - castleinfo.BuffAttri.CreatAmryLower[lineinfo["lv"] + type_1]);
        }
        else
        {
            typeBonus = (1.0f - castleinfo.BuffAttri.TrapLowe);
        }

        for (int i = 0; i < ResString.Length; i++)
        {
            // For each cost column, the units the stock can pay for are stock / (cost * factor),
            // truncated. With a cost of 100, a factor of 0.85 and 1000 food, each unit costs 85
            // and 1000 / 85 gives 11.
            if (lineinfo[ResString[i]] != "0" && lineinfo[ResString[i]] != string.Empty)
            {
                res = castleinfo.GetResNum(ResString[i]);
                resNum = int.Parse(lineinfo[ResString[i]]) * typeBonus;
                maxNum = (long)(res / resNum);  //由资源数量计算可以训练最大值

                // tmaxNum keeps the smallest count over all costs and starts at -1 to mean none
                // yet. A count of zero sets it to 0 and canTrain to false, and no later count can
                // drop below 0.
                if (maxNum == 0)
                {
                    tmaxNum = maxNum;
                    canTrain = false;
                    // Colour and text go to the template before each clone, so every cost row
                    // keeps its own values.
                    UIUsefulTool.ChangeTextColor(Res_MaxNum, TextColor.red);
                }
                else
                { 
                    if (tmaxNum == -1)
                    {
                        tmaxNum = maxNum;
                    }
                    else if (maxNum < tmaxNum)
                    {
                        tmaxNum = maxNum;
                    }
                    UIUsefulTool.ChangeTextColor(Res_MaxNum, TextColor.white);
                }
                // The per-unit cost after the factor is stored as text and parsed back by
                // ResSliderOnChange.
                Res_PerNum.text = resNum.ToString();
                Res_Pic.spriteName = UIUsefulTool.SetResPic(ResString[i]);
                Res_MaxNum.text = UIUsefulTool.NumberFormat(res); 
                Res_CurNum.text = "0";
                GameObject go = Instantiate(ResItem) as GameObject;
                UIUsefulTool.SetGridChild(go, ResGrid.transform, true);
                ++resLength;
            }
        }
        // Cell width splits ResGridMaxWidth among the cost rows shown.
        ResGrid.cellWidth = ResGridMaxWidth / resLength;
        ResGrid.repositionNow = true;
        StartCoroutine(GridVisible());

        // maxNum is reused here for the building's limit on this item.
        maxNum = DataMgr.Instance.GetCanTrainNum(isTroopMenu ? BuildingType.Barracks : BuildingType.Trap_Forge, SelArmyID);
        finallyResult = 0;
        long offtianNum = 0;
        if (canTrain && maxNum != 0)
        {
            // Troops take the smaller of the resource limit and the building limit.
            if (IsTrapPanel)
            {

                // Traps are also capped by free trap space. A cap of 500 with 480 built leaves 20,
                // and GetMaxValue(20, 50, 100) gives 20.
                UserCastleInfo ucinfo = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
                long trapMaxNum = ucinfo.TrapMaxNum;
                int trapNum = reserveServiceMgr.Instance.AllCity_Trap_CountByCityID[(int)DataMgr.CCastleGuid];
                offtianNum = trapMaxNum - trapNum;
                finallyResult = (int)GetMaxValue(offtianNum, tmaxNum, maxNum);
            }
            else if(tmaxNum < maxNum)
            {
                finallyResult = (int)tmaxNum;
            }
            else
            {
                finallyResult = (int)maxNum;
            }

            // A limit of 0 or less disables the slider. Otherwise ResSliderOnChange is bound for
            // the new limit.
            if (finallyResult <= 0)
            {
                canTrain = false;
                ResSlider.enabled = false;
            }
            else
            {
                EventDelegate sliderEvent = new EventDelegate(this, "ResSliderOnChange");
                ResSlider.onChange.Add(sliderEvent);
                ResSlider.enabled = true;
            }

            //是否处于引导中，并且是任务
            if (m_Task_id != 0)
            {
                //这部分是针对补丁里手工设定的
                if (DataMgr.Instance.TaskMgr.Task_Data.ContainsKey(TaskGuideMgr.Instance.cur_Task_id))
                {
                    // The preset count is finallyResult capped at y - x. With x 3, y 10 and a
                    // limit of 20, the input gets 7.
                    Vctor2 v2 = DataMgr.Instance.TaskMgr.Task_Data[TaskGuideMgr.Instance.cur_Task_id];
                    int f_param = UIUsefulTool.ConvertFloatToInt(finallyResult);
                    if (f_param > (v2.y - v2.x))
                        f_param = (v2.y - v2.x);
                    Input_TrainNum.value = f_param.ToString();
                }//这部分是配置表的
                else
                {
                    // Otherwise the task's completion_condition loses its parentheses and its
                    // second colon-separated part is the count, capped at finallyResult. For
                    // example, "(a:50)" with a limit of 20 gives 20.
                    string param = FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.cur_Task_id, "completion_condition");
                    param = param.Replace("(", string.Empty);
                    param = param.Replace(")", string.Empty);
                    string[] split = param.Split(':');
                    int task_param = int.Parse(split[1]);
                    int f_param = UIUsefulTool.ConvertFloatToInt(finallyResult);
                    if (task_param > f_param)
                        task_param = f_param;
                    Input_TrainNum.value = task_param.ToString();
                }
                // The guide hand is placed on the train button at the button's depth.
                Transform tran = Btn_Train.transform;
                int depth = Btn_Train.GetComponent<UIWidget>().depth;
                TaskGuideMgr.Instance.Show_Large_Hand_UI(m_Circle_Size, m_Hand_Scale, m_Hand_Size, m_Hand_Pos0, m_Hand_Pos1, depth, tran);
                TaskGuideMgr.Instance.Targert_Btn_Clicked = true;
            }
            else
            {
                // Outside a task the slider starts at its maximum, which through ResSliderOnChange
                // fills the input with finallyResult.
                ResSlider.value = 1;
            }
            // During a guide the input is forced to 10, overriding any value set above.
            if (GuideMgr.Instance.IsGuideing)
                Input_TrainNum.value = "10";
        }
        else
        {
            // Without resources or building capacity the slider stays disabled, and the train
            // button stays disabled from the start of this method.
            ResSlider.enabled = false;
        }
    }

    /// <summary>
    /// 获取陷阱或士兵训练的最大数量
    /// </summary>
    /// <param name="value_a">操作界面中士兵站位数量</param>
    /// <param name="value_b">玩家资源能够支持的训练的最大数量</param>
    /// <param name="value_c">依据训练建筑最高等级计算的理论最大值</param>
    /// <returns></returns>
    private long GetMaxValue(long value_a,long value_b,long value_c)
    {         
        // Returns the smallest of the three values; for example, (20, 50, 100) returns 20.
        long maxValueRes = value_a;
        if (value_b < maxValueRes)
        {
            maxValueRes = value_b;
        }
        if (value_c < maxValueRes)
        {
            maxValueRes = value_c;
        }
        return maxValueRes;
    }

    IEnumerator GridVisible()
    {
        // Waits one fixed update before showing the cost grid's parent.
        yield return new WaitForFixedUpdate();
        ResGrid.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// 资源数量的改变
    /// </summary>
    private void ResSliderOnChange()
    {
        // The chosen count is the slider value times finallyResult, converted by
        // ConvertFloatToInt.
        int trainNum = UIUsefulTool.ConvertFloatToInt(ResSlider.value * finallyResult);
        UILabel label = null;
        float finference;
        foreach (Transform tran in ResGrid.transform)
        {
            label = tran.FindChild("lbl_PerNum").GetComponent<UILabel>();
            // Each row shows per-unit cost * count * (10000 - ExpendSpeed) / 10000, rounded away
            // from zero. With 85 per unit, 10 units and ExpendSpeed 1500, the result is 850 * 0.85
            // = 722.5, shown as 723.
            finference = float.Parse(label.text) * trainNum * (10000 - ExpendSpeed) / 10000f;
            label = tran.FindChild("lbl_CurNum").GetComponent<UILabel>();
            label.text = UIUsefulTool.NumberFormat(finference >= 0 ? Mathf.CeilToInt(finference) : Mathf.FloorToInt(finference));
        }

        // Total time is per-unit time * count * 10000 / (10000 + CreatSpeed). With 30 per unit, 10
        // units and CreatSpeed 2000, that is 300 / 1.2 = 250.
        finference = PreCreatSpeed * trainNum * 10000 / (10000 + CreatSpeed);
        BtnTrain_Time.text = UIUsefulTool.FormatTimeStr(finference >= 0 ? Mathf.CeilToInt(finference) : Mathf.FloorToInt(finference));
        // The train button is enabled only for a count above zero.
        if (trainNum > 0 && !Btn_Train.isEnabled)
        {
            setButtonEnable(Btn_Train);
        }
        else if (trainNum <= 0 && Btn_Train.isEnabled)
        {
            setButtonDisable(Btn_Train);
        }
        // The input is rewritten unless it is selected and empty, so a user who has cleared the
        // field to type is not overwritten.
        if (Input_TrainNum.value != string.Empty || (!Input_TrainNum.isSelected && Input_TrainNum.value == string.Empty))
        {
            Input_TrainNum.value = trainNum.ToString();
        }
    }

    /// <summary>
    /// 输入框中数字的的改变
    /// </summary>
    private void InputNumChange()
    {
        // Empty input, or input containing a minus sign, resets both controls to 0.
        if (Input_TrainNum.value == string.Empty || Input_TrainNum.value.Contains("-"))
        {
            ResSlider.value = 0;
            Input_TrainNum.value = "0";
            return;
        }
        // Values above finallyResult are clamped. An input of 30 with a limit of 20 becomes 20,
        // and the slider goes to 1.
        int num = int.Parse(Input_TrainNum.value);

        if (num > this.finallyResult)
        {
            Input_TrainNum.value = finallyResult.ToString();
            num = finallyResult;
        }
        ResSlider.value = (float)num / (float)finallyResult;
    }

    /// <summary>
    /// 召唤部队
    /// </summary>
    private void Btn_SendTrainMsg() 
    {
        int value = 0;
        // A value that fails to parse stays 0.
        int.TryParse(Input_TrainNum.value, out value);

        if (isTroopMenu)
        {
            // A full queue shows a dialog with OnCallback as its callback and sends nothing.
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid,TimeQueueType.Troop).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("prompt_info_71"));
                return;
            }

        }
        else
        {
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid,TimeQueueType.Trap).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("prompt_info_72"));
                return;
            }
        }
        Log.W("UITraining    Btn_SendTrainMsg() Send_TrainOrTrap_Request");
        // Registers the one-shot reply listener before sending. The final argument 0 marks
        // training, while Btn_SendFireMsg sends 1.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgTrainNet);
		NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(DataMgr.CCastleGuid, SelArmyID, value, DataMgr.Instance.CSGridInfo.CityLandID, 0);

        // Gives the current castle a model parent by arrival order. The first castle gets
        // modleParent_one, the second modleParent_se and the third modleParent_th; a castle
        // already present, or a fourth castle, is not added.
        if (armygather.Instance.AllCityParentGroup.Count == 0)
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_one);
        if (armygather.Instance.AllCityParentGroup.Count == 1 && !armygather.Instance.AllCityParentGroup.ContainsKey(DataMgr.CCastleGuid))
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_se);
        if (armygather.Instance.AllCityParentGroup.Count == 2 && !armygather.Instance.AllCityParentGroup.ContainsKey(DataMgr.CCastleGuid))
            armygather.Instance.AllCityParentGroup.Add(DataMgr.CCastleGuid, armygather.Instance.modleParent_th);
    }
    private void MsgTrainNet(CoreEvent<bool> e)
    {
        // Removes itself first so only one reply is handled, then closes the page.
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgTrainNet);
        UIMgr.Instance.Close(EUIPage.UI_Training);
    }

    private void OnCallback(int ret)
    {
        // Only 1 acts. The training panel closes, and the first entry of the menu's queue, if
        // there is one, opens in the speed-up page.
        if (ret == 1)
        {
            CloseTraining();
            UserCastleInfo castleinfo = DataMgr.Instance.GetCurCastleInfo();
            if (castleinfo == null)
                return;
            BarInfo barinfo = null;
            Dictionary<ulong, BarInfo> visbarDic = null;
            if (isTroopMenu)
            {
                visbarDic = castleinfo.GetTimeQueue(TimeQueueType.Troop).UIBars;
                foreach (BarInfo bv in visbarDic.Values)
                {
                    barinfo = bv;
                    break;
                }
            }
            else
            {
                visbarDic = castleinfo.GetTimeQueue(TimeQueueType.Trap).UIBars;
                foreach (BarInfo bv in visbarDic.Values)
                {
                    barinfo = bv;
                    break;
                }
            }
            if (barinfo != null)
            {
                UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(barinfo));
            }
        }
    }


    private void ShowArmyDetail()
    {
        // Detail data is filled before the panel is shown. Hiding the cost and unlock panels
        // leaves only the detail view visible.
        SetDetailInfo();
        Btn_GoDetail.gameObject.SetActive(false);
        Btn_GoTraining.gameObject.SetActive(true);
        resInfo.gameObject.SetActive(false);

		UnLockResInfo.gameObject.SetActive(false);

        ArmyDetailPanel.SetActive(true);
        // With effects on, the effect state is saved and the detail button's highlight is hidden.
        if (CommonMgr.Instance.IsShowEff())
        {
            CommonMgr.Instance.SaveUIEffState();
            GameObject battlebtnef = Btn_GoDetail.gameObject.transform.FindChild("Btn_FX001").gameObject;
            battlebtnef.gameObject.SetActive(false);
        }
     
    }
    private void ShowArmyTraining()
    {
        Btn_GoDetail.gameObject.SetActive(true);
        Btn_GoTraining.gameObject.SetActive(false);

        ArmyDetailPanel.SetActive(false);
        // ShowResInfo must run after the detail panel is hidden, because it checks that panel's
        // active state.
        ShowResInfo();
    }
    /// <summary>
    /// 显示当前军种资源信息
    /// </summary>
    private void ShowResInfo()
    {
        // While the detail panel is shown, only the owned count is refreshed; the slide handlers
        // call SetDetailInfo right after to use it.
        if (ArmyDetailPanel.gameObject.activeSelf)
        {
            SelArmyMaxNum = DataMgr.Instance.GetCurCastleInfo().GetTroopNormalNum(SelArmyID.ToString());
            return;
        }

        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        Dictionary<string, string> lineInfo = ConfigMgr.Instance.getLine(SelArmyID, "fight_arms");
        TraPan_Name.text = I18N.T(lineInfo["key_name"]);
            SelArmyMaxNum = castle.GetTroopNormalNum(SelArmyID.ToString());
        // Puts the label text before the count and formats the count with group separators, such
        // as 1,234.
        TraPan_CurNum.text = string.Format("{1}{0:N0}", SelArmyMaxNum,I18N.T("army_info_6"));
		//根据是否有解锁材料特殊处理
		Transform findPar = FindUnlock();
		Transform unlock = null;
		if (findPar) {
			unlock = findPar.transform.Find ("Unlock");
		}
		// The row's Unlock child picks the view. A missing row or an inactive marker shows the
		// training controls, while an active marker, or a row without an Unlock child, shows the
		// requirements.
		bool isfind = unlock != null ? !unlock.gameObject.activeInHierarchy: false;


		if (!findPar || isfind) {
			UnLockResInfo.gameObject.SetActive (false);
			resInfo.gameObject.SetActive (true);
			// Set before SetTrainingPanel, which resets the slider to 0 and then sets it again
			// itself.
			ResSlider.value = 1;
			SetTrainingPanel ();
		} else {
			resInfo.gameObject.SetActive (false);
			UnLockResInfo.gameObject.SetActive (true);
			SetResListItemInfo ();
		}
    }

	private Transform FindUnlock()
	{
		Transform findPar = null;
		if (isTroopMenu)
		{
			// Rows are found by config ID name, first in the normal table and then in the special
			// table. The trap menu searches only the trap table.
			findPar = Table_Nor.transform.Find(SelArmyID.ToString());
			if (!findPar)
			{
				findPar = Table_Spe.transform.Find(SelArmyID.ToString());
			}
		}
		else
		{
			findPar = Table_Trap.transform.Find(SelArmyID.ToString());
		}
		return findPar;
	}






	//新解锁icon列表
	private void SetResListItemInfo()
	{
		// Only these two columns are shown as requirements, and an empty column is skipped.
		string[] unLockItemList = new string[] { "barrackslv", "technologyneeds" };
		Dictionary<string, string> lineInfo = ConfigMgr.Instance.getLine(SelArmyID, "fight_arms");
		UILabel infomationDescription=getElement<UILabel>(UnLockResInfo,"frame/Label_info");
		UILabel infotitle =getElement<UILabel>(UnLockResInfo,"TipsInfoTitle/lable_title");
		infotitle.text=I18N.T("to_unlock");
		
		infomationDescription.text = I18N.T(lineInfo[m_strDescriptionKey]);
		// Old requirement rows are removed before new ones are added.
		UnityEngineExtends.RemoveAllChild(UnlockScrollViewGrid.transform);
		
		for (int i = 0; i < unLockItemList.Length; i++)
		{
			if ( lineInfo[unLockItemList[i]] == string.Empty)
				continue;
			if (unLockItemList[i] == "barrackslv")
			{
				//兵营筛选
				Dictionary<string, Dictionary<string, string>> citybuilding = ConfigMgr.Instance.getTable("city_building");
				// The requirement is met when the current building's level reaches barrackslv. Its
				// Go button leads to Btn_Guid_Building with the building ID.
				int buildlv= int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.CSGridInfo.Build.BuildID,
							               "level", "city_building"));
				int locklv = int.Parse(lineInfo["barrackslv"]);
				bool isGoTo = buildlv>= locklv;//兵营等级
             	string BuildIdstring=DataMgr.Instance.CSGridInfo.Build.BuildID.ToString();
             		string key_name;
             		if (isTroopMenu) {
             			key_name =I18N.T("66");
             		} else {
             			key_name = I18N.T("67");
             		}
				ItemFillInfo(key_name, "Icon_L_JunYing", locklv, isGoTo, 
					"Btn_Guid_Building", BuildIdstring);
			}
			else if (unLockItemList[i] == "technologyneeds")
			{
				//科技筛选
				string technologyneedsidstring=lineInfo["technologyneeds"];
				// Name and level come from the Research table. The requirement counts as met when
				// TechMgr returns any info for that tech, and the button passes the position
				// column to ShowTechPop.
				string researchname=ConfigMgr.Instance.getValue(technologyneedsidstring,"key_1","Research");
				int locklv = int.Parse(ConfigMgr.Instance.getValue(technologyneedsidstring,"level","Research"));
				CityTechInfo cityTechInfo = DataMgr.Instance.TechMgr.GetCityTechInfoById(
												int.Parse(technologyneedsidstring));
				bool isGoTo = cityTechInfo != null;
				string value = ConfigMgr.Instance.getValue(technologyneedsidstring,"position","Research");
				ItemFillInfo(researchname , "Icon_L_YanJiuSuo", locklv, isGoTo, 
					"ShowTechPop", value);
			}
		}
		UnlockScrollViewGrid.repositionNow = true;
		UnlockScrollViewGrid.Reposition();
	}
	
	
	void ItemFillInfo(string itemName,string sprStrIcoName,int lv,bool isGoTo,string method,string value)
	{
		// Template fields are set and then the template is cloned, so each row keeps its own icon,
		// texts and tick. The Go button shows only while the requirement is unmet.
		UnlockItemSprRes.spriteName=sprStrIcoName;
		UnlockItemlblName.text=I18N.T(itemName);
		UnlockItemlblNum.text="Lv."+lv;
		UnlockItembtnGet.gameObject.SetActive(!isGoTo);
		string str = isGoTo ? "YesIcon" : "NoIcon";
		UnlockItemsprYorN.GetComponent<UISprite>().spriteName =  ConfigMgr.Instance.getValue(str, "name", "appkeyicon");
		
		GameObject itemGo = Instantiate(UnlockResListItem.gameObject) as GameObject;
		// The button is wired on the clone by method name, with the value as its argument.
		UIButton btn_go=itemGo.transform.FindChild("rightside/btn_Get").GetComponent<UIButton>();
		UIUsefulTool.SetGridChild(itemGo, UnlockScrollViewGrid.transform, true);
		setButtonClickEvent(btn_go, this, method,value);
		
	}
	
	
	//建筑跳转
	private void Btn_Guid_Building(string _id)
	{
		UIMgr.Instance.Close(EUIPage.UI_Training);
		// Closes this page before the city scene guides to the building with the given ID.
		CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(_id), "Find_Task_Building");
	}
	//科技跳转
	private void ShowTechPop(string _id)
	{
		// Input is switched off while the tech page opens; BtnExcute switches it back on.
		NguiDisableInput(false);
		UIMgr.Instance.Open(EUIPage.UI_Technology, null);
		StartCoroutine(BtnExcute(_id));
	}
	
	/// <summary>
	/// Public and static. NguiDisableInput sets it to true while input is off for the jump into the
	/// tech page, and BtnExcute waits on it.
	/// </summary>
	public static bool trainToJump;
	UICamera currUiCamera;
	/// <summary>
	/// Caches the event handler's UICamera and toggles mouse and touch on it. Nothing happens when
	/// there is no event handler.
	/// </summary>
	void NguiDisableInput(bool use)
	{
		if (UICamera.eventHandler != null)
		{
			if (currUiCamera == null)
			{
				currUiCamera = UICamera.eventHandler.GetComponent<UICamera>();
			}
			currUiCamera.useMouse = use;
			currUiCamera.useTouch = use;
			trainToJump = (!use);
		}
	}
	
	IEnumerator BtnExcute(string _id)
	{
		// Waits frame by frame while the flag is true. Because the flag is public and static, code
		// outside this instance can clear it.
		while (trainToJump)
		{
			yield return null;
		}
		// Finds the tech page object named by the position value and turns input back on. It then
		// runs that object's main_bg button and closes this page.
		Transform idObj = GameObject.Find(_id).transform;
		UIButton btnGoTo = idObj.transform.Find("main_bg").GetComponent<UIButton>();
		if (btnGoTo)
		{
			NguiDisableInput(true);
			EventDelegate.Execute(btnGoTo.onClick);
			UIMgr.Instance.Close(EUIPage.UI_Training);
			
		}
	}
	
	
	


    private void SetDetailInfo()
    {
        // Clears the fire button and slider delegates first, so repeated calls while sliding do
        // not stack them.
        InfoPanTitle.text = I18N.T("army_details");
        Btn_Fire.onClick.Clear();
        setButtonDisable(Btn_Fire);
        An_AD_Silder.value = 0;
        An_AD_Silder.onChange.Clear();

        // Old stat rows are destroyed at once rather than at the end of the frame.
        UnityEngineExtends.RemoveAllChildImmediate(An_Data_Grid.transform);

        UserCastleInfo castle = DataMgr.Instance.GetCurCastleInfo();
        if (castle == null)
            return;
        Dictionary<string, string> lineInfo = ConfigMgr.Instance.getLine(SelArmyID, "fight_arms");
        GameObject go;
        UILabel titleLabel;
        UILabel infoLabel;
        UILabel title2Label;
        UILabel info2Label;
        // Five rows with two stats each. Row 1 shows atk only when atktype starts with 1, and row
        // 2 only when it starts with 2; otherwise the value is 0.
        for (int i = 0; i < 5; i++)
        {
            go = Instantiate(An_Data_Group.gameObject) as GameObject;
            go.transform.SetParent(An_Data_Grid.transform, false);
            titleLabel = getElement<UILabel>(go.transform, "Bg1/Label_Name");
            infoLabel = getElement<UILabel>(go.transform, "Bg1/Label_Number");
            title2Label = getElement<UILabel>(go.transform, "Bg2/Label_Name");
            info2Label = getElement<UILabel>(go.transform, "Bg2/Label_Number");
            switch (i)
            {
                case 0:
                    titleLabel.text = I18N.T("army_details_1"); //生命
                    infoLabel.text = lineInfo["hp"];
                    title2Label.text = I18N.T("army_details_6");
                    info2Label.text = lineInfo["weight"];
                    break;
                case 1:
                    titleLabel.text = I18N.T("army_details_2"); //近攻
                    infoLabel.text = lineInfo["atktype"].StartsWith("1") ?  lineInfo["atk"] : "0";
                    title2Label.text = I18N.T("army_details_7");
                    info2Label.text = lineInfo["speed"];
                    break;
                case 2:
                    titleLabel.text = I18N.T("army_details_3"); //远袭
                    infoLabel.text = lineInfo["atktype"].StartsWith("2") ? lineInfo["atk"] : "0";
                    title2Label.text = I18N.T("army_details_8");
                    info2Label.text = lineInfo["fightvalue"];
                    break;
                case 3:
                    titleLabel.text = I18N.T("army_details_4"); //近防
                    infoLabel.text = lineInfo["def1"];
                    title2Label.text = I18N.T("army_details_9");
                    // Owned count, formatted with group separators.
                    info2Label.text = SelArmyMaxNum.ToString("N0");
                    break;
                case 4:
                    titleLabel.text = I18N.T("army_details_5"); //远防
                    infoLabel.text = lineInfo["def2"];
                    title2Label.text = I18N.T("army_details_10");
                    info2Label.text = lineInfo["Maintenancecosts"];
                    break;
                default:
                    break;
            }
        }
        An_Data_Grid.Reposition();

        EventDelegate sliderEvent = new EventDelegate(this, "DetSilderOnchange");
        // SelArmyMaxNum is bound as a value when the delegate is made, so the limit stays fixed
        // until SetDetailInfo runs again.
        sliderEvent.parameters[0] = new EventDelegate.Parameter(SelArmyMaxNum);
        An_AD_Silder.onChange.Add(sliderEvent);

        EventDelegate btnEvent = new EventDelegate(this, "Btn_SendFireMsg");
        Btn_Fire.onClick.Add(btnEvent);
    }


    private void DetSilderOnchange(int num)
    {
        // Uses the same scheme as ResSliderOnChange: the slider value times the owned count, the
        // button enabled above zero, and the input rewritten unless it is selected and empty.
        int trainNum = UIUsefulTool.ConvertFloatToInt(An_AD_Silder.value * num);
        if (trainNum > 0 && !Btn_Fire.isEnabled)
        {
            setButtonEnable(Btn_Fire);
        }
        else if (trainNum <= 0 && Btn_Fire.isEnabled)
        {
            setButtonDisable(Btn_Fire);
        }
        if (Input_FireNum.value != string.Empty || (!Input_FireNum.isSelected && Input_FireNum.value == string.Empty))
        {
            Input_FireNum.value = trainNum.ToString();
        }
    }

    public void SelFireNumChange()
    {
        if (Input_FireNum.value == string.Empty)
        {
            An_AD_Silder.value = 0;
            return;
        }
        // Input above the owned count is clamped. An input of 120 with 100 owned becomes 100, and
        // the slider goes to 1.
        int num = int.Parse(Input_FireNum.value);
        if (num > SelArmyMaxNum)
        {
            Input_FireNum.value = SelArmyMaxNum.ToString();
            num = SelArmyMaxNum;
        }
        float value = (float)num / (float)SelArmyMaxNum;
        An_AD_Silder.value = value;
    }

    public void TrainNorToggle(bool toggle)
    {
        // Runs for either tab toggle, since both share this delegate.
        TroopScrollView.ResetPosition();

    }


    private void CloseDetail()
    {
        ArmyDetailPanel.SetActive(false);
        InfoPanTitle.text = I18N.T("66");
        // Points the extend camera anchors back at the training panel's anchors.
        UIMgr.Instance.SetExtendCameraAnchor(An_MD_Left.transform, An_MD_Rigth.transform);
    }
    /// <summary>
    /// 滑动界面切换到下一个军队
    /// </summary>
    private void BtnEventSlideToRight()
    {
        // Ignored while the camera is still moving, so each tap moves exactly one step.
        // InitSlideBtn hides this arrow at the last index.
        if (UIMgr.Instance.isExCamPlaying)
        {
            return;
        }
        UIMgr.Instance.MoveExtendCamera(CamMoveDis, true);

        CurAmryIndex++;
        SelArmyID = ArmyList[CurAmryIndex];
        // Pictures are named "index_id", so the new selection is found and moved to the front
        // before Reposition. ShowResInfo runs before SetDetailInfo so the detail view reads a
        // fresh owned count.
        Transform selTran = PicGrid.transform.Find(string.Format("{0}_{1}", CurAmryIndex, SelArmyID));
        selTran.SetSiblingIndex(0);
        InitSlideBtn();
        ShowResInfo();
        PicGrid.Reposition();

        SetDetailInfo();
    }
    /// <summary>
    /// 滑动界面切换到上一个军队
    /// </summary>
    private void BtnEventSlideToLeft()
    {
        if (UIMgr.Instance.isExCamPlaying)
        {
            return;
        }
        // Mirrors the right slide: the camera moves back by 640 and the index steps down.
        UIMgr.Instance.MoveExtendCamera(-CamMoveDis, true);

        CurAmryIndex--;
        SelArmyID = ArmyList[CurAmryIndex];
        Transform selTran = PicGrid.transform.Find(string.Format("{0}_{1}", CurAmryIndex, SelArmyID));
        selTran.SetSiblingIndex(0);
        InitSlideBtn();
        ShowResInfo();
        PicGrid.Reposition();

        SetDetailInfo();
    }


    private void InitSlideBtn()
    {
        // With 3 entries, index 0 shows only the right arrow and index 2 shows only the left one.
        Btn_AViewLeft.gameObject.SetActive(CurAmryIndex > 0);
        Btn_AViewRight.gameObject.SetActive(CurAmryIndex < MaxAmryIndex);
    }


    private void StrDragViewPanel(GameObject go)
    {
        // Pointer position on press, compared with the position at release.
        PushPos = Input.mousePosition;
    }

    private void EndDragViewPanel(GameObject go)
    {
        if (UIMgr.Instance.isExCamPlaying)
        {
            return ;
        }
        ReleasePos = Input.mousePosition;
        // Releasing left of the press moves to the next item, and releasing right of it moves to
        // the previous one, within index bounds. Only ShowResInfo runs here; picture order and
        // arrows are left unchanged.
        if (ReleasePos.x < PushPos.x && CurAmryIndex < MaxAmryIndex)
        {
            UIMgr.Instance.MoveExtendCamera(CamMoveDis, true);

            CurAmryIndex++;
            SelArmyID = ArmyList[CurAmryIndex];
            ShowResInfo();

        }
        else if (ReleasePos.x > PushPos.x && CurAmryIndex > 0)
        {
            UIMgr.Instance.MoveExtendCamera(-CamMoveDis, true);

            CurAmryIndex--;
            SelArmyID = ArmyList[CurAmryIndex];
            ShowResInfo();

        }
    }

    private void TimeBarFinish(CoreEvent<BarInfo> e)
    {
        // Reacts only to the bar this page shows. Both lists return to their no-bar positions from
        // PrepareItemViewPanel, and the counts are requested again.
        if (TrainingBar.Bar_Value == e.Data)
        {
            IsTrainingPan.SetActive(false);
            InfoPanTrain.transform.localPosition = new Vector3(0, 90, 0);
            InfoPanTrap.transform.localPosition = Vector3.zero;
            NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, isTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);
        }
    }
    private void Btn_SendFireMsg()
    {
        int value = 0;
        int.TryParse(Input_FireNum.value, out value);
        Log.W("UITraining    Btn_SendFireMsg() Send_TrainOrTrap_Request");
        // Sends the same request as training with a final argument of 1, and MsgFireNet handles
        // the reply.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgFireNet);
        NetMgr.Instance.UINetCastleMsg.Send_TrainOrTrap_Request(DataMgr.CCastleGuid, SelArmyID, value, DataMgr.Instance.CSGridInfo.CityLandID, 1);
    }

    private void MsgFireNet(CoreEvent<bool> e)
    {
        Debug.Log("DFDFD");
        // Removes itself, requests fresh counts and closes the training panel while keeping the
        // page open.
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UITrain_Fire, MsgFireNet);
            NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, isTroopMenu ? TimeQueueType.Troop : TimeQueueType.Trap);
            CloseTraining();
    }

    private void OnRefreshProgressBar(CoreEvent<int> e)
    {
        // The event payload is not used.
        TrainingBar.RefreshMove(true);
    }


    private GameObject Get_ArmyCopy_GO(int _id)
    {
        // An atlas column of 1 or 2 picks a model template; any other value returns null.
        string strAtlas = ConfigMgr.Instance.getValue(_id,"atlas","fight_arms");
        GameObject Pos = null;
        switch (strAtlas)
        {
            case "1":
                Pos = AmryModelPic1;
                break;

            case "2":
                Pos = AmryModelPic2;
                break;

            default:
                break;
        }

        if (Pos == null)
        {
            Log.E("没有查到正确的图集");
        }
        return Pos;
    }

    void Show_Guide_item()
    {
        int _depth = 0;
        int idx = 0;
        Transform hand_trans = null;

        // Items are named by config ID, so the one matching the task ID is found. Its Pic sprite
        // gives the hand's target and depth.
        for (int i = 0; i < list_items.Count; i++)
        {
            if (list_items[i].name == m_Task_id.ToString())
            {
                hand_trans = list_items[i].transform.FindChild("Pic");
                _depth = hand_trans.GetComponent<UISprite>().depth;
                idx = i;
                break;
            }
        }

        if (hand_trans != null)
        {
            // Scrolls the trap list to idx / count, so item 3 of 12 scrolls to 0.25, and then
            // shows the guide hand.
            TrapScrollView.SetDragAmount(0, (float)idx / (float)list_items.Count, false);
            TaskGuideMgr.Instance.Show_Large_Hand_UI(m_Circle_Size, m_Hand_Scale, m_Hand_Size, m_Hand_Pos0, m_Hand_Pos1, _depth, hand_trans);
        }
    }
}
