/*
 * Shows and drives the details page for one research item. Open loads the UI asset, and
 * fillContent looks up the widgets, takes the tItemInfo passed as page data and calls UpdateInfo.
 * UpdateInfo resets three prerequisite flags and has FillResourceGrid rebuild the requirement grid
 * from the "Research" config row. That rebuild covers a prerequisite building, up to four
 * prerequisite techs, five resources and a power gain, and it clears BPreBuild, BPreCity or
 * HaveEnoughRes for anything unmet. UpdateHead then reads those flags to choose which action
 * buttons are visible or disabled. Resource rows are remembered in _res, so that when the resource
 * list page sends its close event, Close_Resource_List can refresh their counts in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 科技详情界面
/// </summary>
public class UITechnologyDetails : UIBase
{
    #region 常量    

    #endregion

    #region 字段   
    private UILabel goldLabel;
    private UILabel lbl_Title = null;
    private UIButton Btn_Return = null;

    private UISprite BuildPic = null;

    /// <summary>
    /// 需要的资源列表
    /// </summary>
    private UIGrid RequireListGrid = null;
    private GameObject RequireListItem = null;
    private GameObject RequireTitle = null;
    private GameObject TechPicItem = null;

    /// <summary>
    /// 资源Items控件
    /// </summary>
    private UILabel ResListItem_Name = null;
    private UISprite ResListItem_Pic = null;
    private UISprite ResListItem_Pic_Build = null;
    private UILabel ResListItem_content = null;
    private GameObject ResListItem_right = null;
    private GameObject ResListItem_YorN = null;
    private UIButton ResListItem_btn = null;
    private UILabel ResListItem_lbl = null;

    private GameObject ResBottomBtns = null;
    private UIButton Btn_Destroy = null;
    private UIButton Btn_Detail = null;
    private UIButton Btn_Detail2 = null;
    private UILabel Btn_Destroy_Lable = null;
    private UILabel Btn_Detail_Lable = null;
    private UILabel Btn_Detail_Lable2 = null;
    private UIButton Btn_ImmBuild = null;
    private UIButton Btn_Build = null;
    private UIButton Btn_SpeedUp = null;

    /// <summary>
    /// 提示文字
    /// </summary>
    private UILabel Lbl_Waring;
    private mProgressBar TipSlider;
    private UILabel Lbl_Info;

    /// <summary>
    /// 研究时间控件
    /// </summary>
    private UILabel ResHead_OrigTime = null;
    /// <summary>
    /// 实际研究时间
    /// </summary>
    private UILabel ResHead_TrueTime = null;

    /// <summary>
    /// 拆除对话
    /// </summary>
    private GameObject DestoryPan;
    /// <summary>
    /// 背包拥有数量
    /// </summary>
    private UILabel DesItemNum = null;
    /// <summary>
    /// 移动至背包时间
    /// </summary>
    private UILabel MoveTime = null;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private UIButton Btn_DesClose = null;
    /// <summary>
    /// 移动至背包按钮
    /// </summary>
    private UIButton Btn_DesMove = null;
    /// <summary>
    /// 元宝出售按钮
    /// </summary>
    private UIButton Btn_DesBuy = null;

    /// <summary>
    /// 详细信息
    /// </summary>
    private tItemInfo PopItem = null;

    /// <summary>
    /// 选项排序号
    /// </summary>
    private int OptionID = 0;

    private UILabel ResHead_OrigTime_Label;
    private UILabel ResHead_TrueTime_Label;

    /// <summary>
    /// 资源名与对应Grid的字典
    /// </summary>
    private Dictionary<string, Transform> _res = new Dictionary<string, Transform>();
    /// <summary>
    /// 资源名
    /// </summary>
    private string[] ResItemNames;

    /// <summary>
    /// Prerequisite flags. UpdateInfo sets them to true, FillResList (and Close_Resource_List for
    /// HaveEnoughRes) sets them to false, and UpdateHead reads them to decide whether research can
    /// start.
    /// </summary>
    private bool BPreCity          = true;
    /// <summary>
    /// Becomes false when the required building level is not reached.
    /// </summary>
    private bool BPreBuild         = true;
    /// <summary>
    /// Becomes false when any required resource count is below its cost.
    /// </summary>
    private bool HaveEnoughRes     = true;

    /// <summary>
    /// Marker shown only when the item is at max level; InitFields hides it and UpdateHead toggles
    /// it.
    /// </summary>
    private Transform _full;

    private UILabel lblLeft;
    private UILabel lblLeftLabel;
    private UILabel lblRight;
    private UILabel lblRightLabel;
    /// <summary>
    /// The whole "Research" config table, keyed by row id and then by column name. FillResourceGrid
    /// reloads it before every rebuild.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> tableTech;

    /// <summary>
    /// Name of the resource whose guide button was last pressed. It is non-empty only between
    /// Btn_Guid_Res and the next Close_Resource_List, which ignores the close event when it is
    /// empty.
    /// </summary>
    private string _curRes;
    #endregion
    #region 属性

    #endregion

    #region 方法

    /// <summary>
    /// Asset name requested from the "ui.ab" bundle when the page opens.
    /// </summary>
    readonly string UIAssetName = "Technology_Research_MilitaryUI";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The page content is built once the bundle callback reaches onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

	protected override void onLoadRes(List<GameObject> gos)
	{ 
		// Only forwards to the base handler, which presumably drives the fillContent step.
		base.onLoadRes (gos);
	}


	protected override void addEventListener()
	{
		// The handler registered here is SetImmediateData. It writes the instant-finish gold cost
		// and the actual research time.
		EventMgr.Instance.AddEventListener<ImmediateData> (221, SetImmediateData);
        EventMgr.Instance.AddEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Close_Resource_List, Close_Resource_List);
        // ShowGold ignores its argument and always reads the current user gold.
        EventSysteam.UpdateUserGold +=ShowGold;
	}

    /// <summary>
    /// InitFields must run before UpdateInfo, because UpdateInfo and everything it calls use the
    /// widget fields looked up there.
    /// </summary>
    protected override void fillContent()
	{
        InitFields();
        // The cast with as yields null for any other data type, and UpdateInfo then does nothing.
        PopItem = m_Data as tItemInfo;
        UpdateInfo();
    }

    /// <summary>
    /// Refreshes resource rows after returning from the resource list page. Each row recorded in
    /// _res has its "have/need" text redrawn. A covered row also gets the tick sprite and loses its
    /// get button. HaveEnoughRes is recomputed, the header is redrawn without copying the item
    /// again, and this page is shown again.
    /// </summary>
    private void Close_Resource_List(CoreEvent<bool> e)
    {
        // Only acts after Btn_Guid_Res stored a resource name, so close events from other sources
        // are ignored.
        if (string.IsNullOrEmpty(_curRes)) { return; }


        foreach (var k in _res.Keys)
        {
            var c = _res[k];
            // _curRes walks through every recorded key rather than staying on the resource that
            // was clicked.
            _curRes = k;

            var user = DataMgr.Instance.GetCurCastleInfo();
            // With no castle data the page is re-shown without refreshing, and _curRes is left
            // set.
            if (user == null)
            {
                UIMgr.Instance.Show(EUIPage.UI_Technology_Details);
                return;
            }
            // Keys that are not columns of the current research row are skipped.
            if (!tableTech[OptionID.ToString()].ContainsKey(_curRes)) continue;
            UILabel lbl_Num = c.FindChild("lbl_Num").GetComponent<UILabel>();
            long self = user.GetResNum(_curRes);
            // Example: self 800 and need 1000 gives the shortage text from "build_item_4"; self
            // 1200 shows "1,200/1,000" in the normal colour.
            long need = long.Parse(tableTech[OptionID.ToString()][_curRes]);
            if (self < need)
            {
                lbl_Num.text = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(self), need.ToString("N0"));
                HaveEnoughRes = false;
            }
            else
            {
                lbl_Num.text = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(self), need.ToString("N0"));
                c.FindChild("rightside/spr_YorN").GetComponent<UISprite>().spriteName = "pro_gou";
                c.FindChild("rightside/btn_Get").gameObject.SetActive(false);
            }
            // The five resource columns, in the same order as indices 5 to 9 of ResItemNames.
            string[] strRes = new string[] { "food", "wood", "stone", "iron", "sliver" };
            // HaveEnoughRes is rebuilt from all five resources on every pass. So the value
            // UpdateHead sees is this recomputation, not the per-row result set above.
            HaveEnoughRes = true;
            foreach (string item in strRes)
            {
                long hasCountLong = user.GetResNum(item);
                string needStr = tableTech[OptionID.ToString()][item];
                // An empty cost cell means the resource is not required; long.Parse would throw on
                // it.
                if (string.IsNullOrEmpty(needStr)) continue;
                long needCountLong = long.Parse(needStr);
                if (hasCountLong < needCountLong)
                {
                    HaveEnoughRes = false;
                    break;
                }
            }
        }
        // Passing false skips UpdateItem and keeps the actual time already shown instead of
        // resetting it to zero.
        UpdateHead(false);
        // Cleared so the next close event without a guide click is ignored.
        _curRes = string.Empty;
        // Undoes the Hide done in Btn_Guid_Res.
        UIMgr.Instance.Show(EUIPage.UI_Technology_Details);
    }

    /// <summary>
    /// 根据详细信息item更新UI
    /// </summary>
    private void UpdateInfo()
    {
        // With no item nothing is rebuilt, and the previous content stays on screen.
        if (PopItem != null)
        {
            // The flags are reset here because FillResList only ever sets them to false.
            BPreCity = true;
            BPreBuild = true;
            HaveEnoughRes = true;
            Lbl_Info.text = I18N.T(ConfigMgr.Instance.getValue(PopItem.tID, "key_description", "Research"));

            // The order matters: FillResList treats index 0 as the prerequisite building, indices
            // 1-4 as prerequisite techs and indices 5-9 as resource costs.
            ResItemNames = new string[] { "buildneed", "preb1", "preb2", "preb3", "preb4", "food", "wood", "stone", "iron", "sliver" };
            FillResourceGrid(PopItem);
            // Sent after FillResourceGrid so the request carries the OptionID that was just
            // chosen, which may be tID + 1.
            NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, 0);
        }

    }

	protected override void handleLanguage()
	{
        // "prompt_info_35" holds a format placeholder that is filled with an empty string here.
        lblLeftLabel.text = string.Format(I18N.T("prompt_info_35"), string.Empty);
        lblRightLabel.text = I18N.T("research_23");
	}
	
	protected override void  removeEventListener()
	{
		// Detaches every handler added in addEventListener, including the gold delegate, so a
		// closed page is not updated.
		EventMgr.Instance.RemoveEventListener<ImmediateData>(ECoreEventType.EID_ImmediateBuild, SetImmediateData);
        EventMgr.Instance.RemoveEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Close_Resource_List, Close_Resource_List);
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    /// <summary>
    /// Reacts to a research state change. It finds the page item at the tech's grid position and
    /// takes its level from the config row of the tech's ID. That item becomes PopItem and the page
    /// is rebuilt. Nothing happens while the technology page has no items, or when the state is
    /// ResState_None.
    /// </summary>
    private void OnUpdateTechInfo(CoreEvent<CityTechInfo> e)
    {
        if (UITechnology.PageItems == null)
            return;
        CityTechInfo techInfo = e.Data as CityTechInfo;
        // The type index comes from the position number and selects which page dictionary holds
        // the item.
        int tp = Utils.GetTp(techInfo.PosNum.ToString());
        var item = UITechnology.PageItems[tp][techInfo.PosNum.ToString()];
        if (item != null && techInfo.ReseState != ResState.ResState_None)
        {
            item.curLv = int.Parse(ConfigMgr.Instance.getValue(techInfo.ID, "level", "Research"));
            PopItem = item;
            UpdateInfo();
        }
    }

    protected override void afterFillContent()
    {
    }
    
    /// <summary>
    /// Drops the widget references before the base teardown. Fields not listed here stay as they
    /// were.
    /// </summary>
    public override void Dispose()
    {
        lbl_Title = null;
        Btn_Return = null;
        BuildPic = null;
        RequireListGrid = null;
        RequireListItem = null;
        RequireTitle = null;
        ResListItem_Name = null;
        ResListItem_Pic = null;
        ResListItem_content = null;
        ResListItem_right = null;
        ResListItem_YorN = null;
        ResListItem_btn = null;
        ResBottomBtns = null;
        Btn_Destroy = null;
        Btn_Detail = null;
        Btn_Destroy_Lable = null;
        Btn_Detail_Lable = null;
        TechPicItem = null;
        Btn_ImmBuild = null;
        Btn_Build = null;
        Lbl_Waring = null;

        ResHead_OrigTime = null;
        ResHead_TrueTime = null;
        DestoryPan = null;
        DesItemNum = null;
        MoveTime = null;
        Btn_DesClose = null;
        Btn_DesMove = null;
        Btn_DesBuy = null;
        PopItem = null; 

        base.Dispose();
    }

    /// <summary>
    /// 设置滑动条
    /// </summary>
    /// <param name="show"></param>
    private void SetSliderInfo(bool show)
    {
        if (!show)
        {
            TipSlider.gameObject.SetActive(false);
            Btn_SpeedUp.gameObject.SetActive(false);
            Btn_Build.gameObject.SetActive(true);
            // The speed-up handler is bound even though the button is hidden here.
            setButtonClickEvent(Btn_SpeedUp, this, "Btn_Speed");
            return;
        }
        else
        {
            Dictionary<ulong, BarInfo> progressUpDic = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop).UIBars;
            if (progressUpDic.Count > 0)
            {
                // Only the first key of the bar dictionary is used, so one bar is shown at a time.
                List<ulong> keyList = new List<ulong>(progressUpDic.Keys);
                BarInfo bar = progressUpDic[keyList[0]];
                if (bar != null && bar.BarObj != null && bar.BarDone == false)
                {
                    TipSlider.gameObject.SetActive(true);
                    Btn_SpeedUp.gameObject.SetActive(true);
                    setButtonClickEvent(Btn_SpeedUp, this, "Btn_Speed");
                    this.Btn_Build.gameObject.SetActive(false);
                    getElement<UILabel>(TipSlider.transform, "lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(bar.TechInfo.ID, "key_1", "Research"));
                    // The bar is drawn 40 units narrower than the widget.
                    TipSlider.CreatFlowTimeBar(TipSlider.GetComponent<UIWidget>().width - 40, bar);
                }
                else
                {
                    TipSlider.gameObject.SetActive(false);
                    Btn_SpeedUp.gameObject.SetActive(false);
                    Btn_Build.gameObject.SetActive(true);
                  
                    // A finished bar means this level is done. Btn_Guid_Tech looks up the item
                    // whose tID is one higher and rebuilds the page around it through UpdateInfo.
                    Btn_Guid_Tech((PopItem.tID + 1).ToString());
                }
            }
            else
            {
                Log.W("SetSliderInfo 找不到进度条" );
            }
        }
    }
    #region BUTTON


    
	/// <summary>
	/// 初始化ui元素
	/// </summary>
    private void InitFields()
    {
        UIButton btnGold = getElement<UIButton>("Top/Btn_Charge");
        goldLabel = getElement<UILabel>(btnGold.transform, "Label");
        setButtonClickEvent(btnGold, this, "BtnGold_View");
        // The argument is ignored; the label shows the current gold.
        ShowGold(0);
        _full = getChild("Upper_bg/Full");
        _full.gameObject.SetActive(false);

        lblLeft = getElement<UILabel>("Mid/BG1/Lbl_Info2");
        lblLeftLabel = getElement<UILabel>("Mid/BG1/Lbl_Info1");
        lblRight = getElement<UILabel>("Mid/BG2/Lbl_Info4");
        lblRightLabel = getElement<UILabel>("Mid/BG2/Lbl_Info3");

        lbl_Title = getElement<UILabel>("Top/lbl_Title");
        Btn_Return = getElement<UIButton>("Top/btn_Return");

        BuildPic = getElement<UISprite>("Upper_bg/spr_BuildPic");

        RequireListGrid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        // RequireListItem and RequireTitle are templates. The ResListItem_* fields below point
        // into RequireListItem, so setting them changes what the next Instantiate copies.
        RequireListItem = getChild("Mid/Item_ResList").gameObject;
        RequireTitle = getChild("Mid/Item_TitleBg").gameObject;
        Transform ResItem = RequireListItem.transform;
        ResListItem_Name = getElement<UILabel>(ResItem, "lbl_Name");
        ResListItem_Pic = getElement<UISprite>(ResItem, "spr_Res");
        ResListItem_Pic_Build = getElement<UISprite>(ResItem, "spr_Build");
        // The building sprite is hidden on the template, so clones show only the resource sprite.
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_content = getElement<UILabel>(ResItem, "lbl_Num");
        ResListItem_right = getChild(ResItem, "rightside").gameObject;
        Transform right = ResListItem_right.transform;
        ResListItem_YorN = getChild(right, "spr_YorN").gameObject;
        ResListItem_btn = getElement<UIButton>(right, "btn_Get");
        ResListItem_lbl = getElement<UILabel>(ResListItem_btn.transform, "lbl_Name");

        ResBottomBtns = getChild("ButtonItem").gameObject;
        Btn_Destroy = getElement<UIButton>("ButtonItem/btn_Destroy");
        Btn_Detail = getElement<UIButton>("ButtonItem/Item_btn_detailed");
        Btn_Detail2 = getElement<UIButton>("ButtonItem/btn_Detail");
        Btn_Destroy_Lable = getElement<UILabel>("ButtonItem/btn_Destroy/Label");
        Btn_Detail_Lable = getElement<UILabel>("ButtonItem/Item_btn_detailed/lbl_Name");
        Btn_Detail_Lable2 = getElement<UILabel>("ButtonItem/btn_Detail/Label");
        Btn_Destroy_Lable.text = I18N.T("btn_build_5");
        Btn_Detail_Lable.text = I18N.T("btn_build_6");
        Btn_Detail_Lable2.text = I18N.T("btn_build_6");
        TechPicItem = getChild("Upper_bg/main_bg").gameObject;
        Btn_ImmBuild = getElement<UIButton>("Upper_bg/Btn_Item/btn_quickly");
        Btn_Build = getElement<UIButton>("Upper_bg/Btn_Item1/btn_develop");
        Btn_SpeedUp = getElement<UIButton>("Upper_bg/Btn_Item2/btn_speedup");
        Lbl_Info = getElement<UILabel>("Upper_bg/Bg_frame/Lbl_Info");
        Lbl_Waring = getElement<UILabel>("Upper_bg/Lbl_warning");
        TipSlider = getElement<mProgressBar>("Upper_bg/ProgressBar");
        ResHead_OrigTime = getElement<UILabel>("Upper_bg/Btn_Item/Lbl_Originally_Time");
        ResHead_TrueTime = getElement<UILabel>("Upper_bg/Btn_Item1/Lbl_Actual_Time");

        DestoryPan = getChild("DestoryPan").gameObject;
        DesItemNum = getElement<UILabel>("DestoryPan/lbl_HasNum");
        MoveTime = getElement<UILabel>("DestoryPan/btn_Move/lbl_Time");
        Btn_DesClose = getElement<UIButton>("DestoryPan/btn_Close");
        Btn_DesMove = getElement<UIButton>("DestoryPan/btn_Move");
        Btn_DesBuy = getElement<UIButton>("DestoryPan/btn_Buy");

        UILabel lbl_has = getElement<UILabel>(DestoryPan.transform, "lbl_Has");
        UILabel lbl_Hree = getElement<UILabel>(DestoryPan.transform, "lbl_Hree");
        lbl_has.text = I18N.T("union_50");
        lbl_Hree.text = I18N.T("27");
        // Must run after Btn_ImmBuild, Btn_Build and Btn_SpeedUp are assigned, because ShowKey
        // reads labels under them. It also caches the two time labels that HideTimeView uses.
        ShowKey();
        setButtonClickEvent(Btn_Return, this, "Btn_CloseUIPanel");
        setButtonClickEvent(Btn_DesClose, this, "CloseDesPanel");
        setButtonClickEvent(Btn_DesMove, this, "Btn_DestroyBuild");
        Btn_ItemDestoryBuild();
    }

    /// <summary>
    /// dasType is set before opening, so the detail list opens for PopItem with the technology
    /// type.
    /// </summary>
    private void BtnEvent_PopInfo()
    {
        DataMgr.Instance.dasType = Des_Type.Technology;
        UIMgr.Instance.Open(EUIPage.UI_DetailList, PopItem);
    }

    /// <summary>
    /// 显示文本
    /// </summary>
    private void ShowKey()
    {
        UILabel lbl = getElement<UILabel>(DestoryPan.transform, "temp_BG/PosName");
        lbl.text = I18N.T("build_dismantle_1");
        lbl = getElement<UILabel>(DestoryPan.transform, "lbl_Title1");
        lbl.text = I18N.T("build_dismantle_2");
        lbl = getElement<UILabel>(DestoryPan.transform, "lbl_Title2");
        lbl.text = I18N.T("build_dismantle_4");
        lbl = getElement<UILabel>(DestoryPan.transform, "lbl_Tips1");
        lbl.text = I18N.T("build_dismantle_3");
        lbl = getElement<UILabel>(DestoryPan.transform, "lbl_Tips2");
        lbl.text = I18N.T("build_dismantle_5");
        lbl = getElement<UILabel>(DestoryPan.transform, "btn_Move/lbl_Name");
        lbl.text = I18N.T("build_dismantle_2");
        lbl = getElement<UILabel>(DestoryPan.transform, "btn_Buy/lbl_Name");
        lbl.text = I18N.T("btn_buyandsue");
        // These two cached labels are toggled together with the time values in HideTimeView.
        ResHead_OrigTime_Label = lbl = getElement<UILabel>("Upper_bg/Btn_Item/Lbl_Originally");
        lbl.text = I18N.T("research_1");
        ResHead_TrueTime_Label = lbl = getElement<UILabel>("Upper_bg/Btn_Item1/Lbl_Actual");
        lbl.text = I18N.T("research_2");
        lbl = getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information");
        lbl.text = I18N.T("btn_build_2");
        lbl = getElement<UILabel>(Btn_Build.transform, "Lal_information");
        lbl.text = I18N.T("btn_build_1");
        lbl = getElement<UILabel>(Btn_SpeedUp.transform, "Lal_information");
        lbl.text = I18N.T("research_btn_1");
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        // Shows the technology page again if it is still open, then closes this page.
        tItemInfo.ShowLoading();
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology) != null)
        {
            UIMgr.Instance.Show(EUIPage.UI_Technology);
        }
        DataMgr.Instance.CloseSpacePage();
        this.Close();
    }

    /// <summary>
    /// 关闭当前界面及科技界面
    /// </summary>
    public void Btn_CloseAllUIPanel()
    {
        UIMgr.Instance.Close(EUIPage.UI_Technology);
        this.Close();
    }

    /// <summary>
    /// 设置一组ItemInfo
    /// </summary>
    /// <param name="pic"></param>
    /// <param name="title"></param>
    /// <param name="content"></param>
    /// <param name="rightside"></param>
    /// <param name="YorN"></param>
    /// <param name="btn"></param>
    private void SetResListItemInfo(string pic, string title, string content, bool rightside,
        bool YorN, bool btn, int _Type = 0)
    {
        SetResListItemInfo(pic, title, content, rightside, YorN, btn,
            string.Empty, string.Empty, string.Empty, _Type);
    }

    /// <summary>
    /// Builds one requirement row by writing the values into the template's widgets and then
    /// cloning the template into the grid. The order matters: the clone copies the template as it
    /// is at Instantiate time. A value that is not set here, such as the get-button label when
    /// _name is empty, keeps whatever the previous call left. The _Type argument is not read.
    /// </summary>
    private void SetResListItemInfo(string pic, string title, string content, bool rightside,
        bool YorN, bool btn, string _Method, string _param, string _name, int _Type = 0)
    {
        ResListItem_Pic.spriteName = pic;
        ResListItem_Pic.gameObject.SetActive(true);
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_Name.text = title;
        ResListItem_content.text = content;
        ResListItem_right.SetActive(rightside);
        // The tick/cross sprite is always active; YorN only chooses which icon it shows.
        ResListItem_YorN.SetActive(true);
        ResListItem_btn.gameObject.SetActive(btn);


        if (_name != string.Empty)
            ResListItem_lbl.text = I18N.T(_name);
        if (YorN)
        {
            // Icon names come from the "appkeyicon" config table rather than being fixed in code.
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        }
        else
        {
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
        }

        GameObject go = Instantiate(RequireListItem) as GameObject;
        // Only rows whose _param matches one of ResItemNames are recorded, and the first clone
        // recorded for a name is kept. FillResList passes the resource name for resource rows,
        // while building and tech rows pass a config id. So in practice the resource rows are what
        // Close_Resource_List refreshes.
        if (ResItemNames.Contains(_param))
        {
            if (!_res.ContainsKey(_param))
                _res.Add(_param, go.transform);
        }

        if (btn)
        {
            // The handler is bound on the clone's own button, with _param passed to the named
            // method, for example a resource name to Btn_Guid_Res.
            setButtonClickEvent(go.transform.FindChild("rightside/btn_Get").GetComponent<UIButton>(), this, _Method, _param);
        }
        UIUsefulTool.SetGridChild(go, RequireListGrid.transform);
    }

    private void Btn_ResLsitItem()
    {

    }

    /// <summary>
    /// Shows or hides both time values and their captions together. UpdateHead hides them first and
    /// shows them again only when research can start.
    /// </summary>
    private void HideTimeView(bool hide)
    {
        ResHead_OrigTime.gameObject.SetActive(!hide);
        ResHead_TrueTime.gameObject.SetActive(!hide);
        ResHead_OrigTime_Label.gameObject.SetActive(!hide);
        ResHead_TrueTime_Label.gameObject.SetActive(!hide);
    }

    private void UpdateItem()
    {
        // Copies the tItemInfo display onto the large icon area at the top of the page.
        Transform techItem = getChild("Upper_bg/main_bg");
        techItem.gameObject.SetActive(true);
        PopItem.CopyItem(techItem);
    }

    /// <summary>
    /// 开始研究
    /// </summary>
    private void Btn_Creat()
    {
        TimeQueueData queue = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop);
        if (queue.HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_11"), I18N.T("research_17"), I18N.T("research_16"),I18N.T("build_info_7"));
        }
        else 
        {
            NetMgr.Instance.UINetCastleMsg.Send_Develop_Technology_Request(DataMgr.CCastleGuid, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
            Btn_CloseUIPanel();
        }
    }

    /// <summary>
    /// 加速研究
    /// </summary>
    private void Btn_Speed()
    {
        BarInfo bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop).GetFirstBarInfo();
        UIMgr.Instance.Hide(EUIPage.UI_Technology_Details);
        UIMgr.Instance.Hide(EUIPage.UI_Technology);
        if (bar != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(bar));
        }
    }

    /// <summary>
    /// Acts only on answer 1. It closes the technology page, opens speed-up for the first bar of
    /// the Develop queue if there is one, and closes this page.
    /// </summary>
    private void OnCallback(int ret)
    {
        if (ret == 1)
        {
            BarInfo bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop).GetFirstBarInfo();
            UIMgr.Instance.Close(EUIPage.UI_Technology);
            if (bar != null)
            {
                UIMgr.Instance.Open(EUIPage.UI_SpeedUp,new SpeedOrItemRelation(bar));
            }
            Close();
        }
    }

    private void CloseDesPanel()
    {
        DestoryPan.SetActive(false);
    }

    /// <summary>
    /// 拆除建筑
    /// </summary>
    public void Btn_DestroyBuild()
    {
        if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Building).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"),I18N.T("prompt_info_70"));
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Building_Destroy_Request(DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID);
            Close();
        }
    }

    /// <summary>
    /// 将建筑物移至背包
    /// </summary>
    public void Btn_ItemDestoryBuild()
    {

    }

    /// <summary>
    /// Opens the detail list for the building on the current grid slot, with dasType set to
    /// BindType first. It does nothing when the slot has no building.
    /// </summary>
    private void ShowDetailPanel()
    {
        CityBuildInfo mBuild = DataMgr.Instance.CSGridInfo.Build;
        if (mBuild != null)
        {
            DataMgr.Instance.dasType = Des_Type.BindType;
            UIMgr.Instance.Open(EUIPage.UI_DetailList, mBuild);
        }
    }


    #endregion

    #region 消息
    private void SetImmediateData(CoreEvent<ImmediateData> e)
    {
        // The cost label is the "Gold/Label" child of the instant button, formatted with thousands
        // separators.
        this.getElement<UILabel>(Btn_ImmBuild.transform, "Gold/Label").text = e.Data.NeedGold.ToString("N0");
        // Handlers are cleared first so repeated events do not stack several click actions on the
        // button.
        Btn_ImmBuild.onClick.Clear();
        // Example: a cost of 500 with 300 gold turns the cost red and sends clicks to the charge
        // page. With 600 gold, clicks send the instant-finish request.
        if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold)
        {
            this.getElement<UILabel>(Btn_ImmBuild.transform, "Gold/Label").color = Color.red;
            setButtonClickEvent(Btn_ImmBuild, this, "ChargeButtonOnCallback");
        }
        else
        {
            setButtonClickEvent(Btn_ImmBuild, this, "BtnEventImmediateFinish");
        }
        if (ResHead_TrueTime != null)
        {
            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(e.Data.NeedTime);
        }
    }

    /// <summary>
    /// Asks the server to finish research of OptionID at once, for the current land slot.
    /// </summary>
    private void BtnEventImmediateFinish()
    {
        NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
    }

    /// <summary>
    /// The GameObject parameter is not used.
    /// </summary>
    private void ChargeButtonOnCallback(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_first_chargepacks_pop);
    }


    #endregion

    /// <summary>
    /// 销毁资源列表
    /// </summary>
    private void DestroyResList()
    {
        // The bottom buttons are taken back out of the grid so they are kept.
        ResBottomBtns.transform.parent = m_PageUI.transform;
        // Children are destroyed from the last index down. DestroyImmediate removes each child at
        // once, so counting upward would skip every other child.
        int count = RequireListGrid.transform.childCount;
        for (int i = count - 1; i >= 0; i--)
        {
            DestroyImmediate(RequireListGrid.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Redraws the header and action buttons from PopItem and the flags set by FillResList. The
    /// title and the two stat labels come first. Then exactly one of several paths applies: max
    /// level, researched by another city, in progress, missing prerequisites, missing resources, or
    /// ready to start. Only the ready path shows the research times and binds Btn_Creat.
    /// </summary>
    private void UpdateHead(bool updateitem = true)
    {
        tItemInfo mItemInfo = PopItem;
        lbl_Title.text = I18N.T(tableTech[OptionID.ToString()]["key_1"]);

        // The list holds one value per level, in level order, as built by GetTechDetails.
        List<string> details = GetTechDetails(mItemInfo);

        // Example: curLv 2 with 5 entries shows details[1] on the left (current level) and
        // details[2] on the right (next level). curLv 0 shows "--" on the left, and curLv 5 shows
        // "--" on the right.
        if (mItemInfo.curLv > 0)
            lblLeft.text = details[mItemInfo.curLv - 1];
        else
            lblLeft.text = "--";

        if (mItemInfo.curLv < details.Count)
            lblRight.text = details[mItemInfo.curLv];
        else
            lblRight.text = "--";

        if (updateitem)
            UpdateItem();

        // Times start hidden and are shown again only when research can actually start.
        HideTimeView(true);

        if (mItemInfo.IsMaxLv)
        {
            _full.gameObject.SetActive(true);
            Btn_ImmBuild.gameObject.SetActive(false);
            Btn_Build.gameObject.SetActive(false);
            Btn_SpeedUp.gameObject.SetActive(false);

            // The timer places the effect's render queue one above the marker sprite's draw call,
            // so the effect draws over it. It skips the change if the page is gone or inactive by
            // then.
            if (_full.FindChild("FX_full"))
            {
                TimerMgr.Instance.AddTimer(() =>
                {
                    if (transform == null || gameObject.activeSelf == false)
                        return false;

                    _full.FindChild("FX_full").SetMaterialRenderQueue(_full.GetComponent<UISprite>().drawCall.renderQueue + 1);
                    return false;
                }
                , 0.1f, 0, 0);
            }
            return;
        }

        // The tech belongs to another city and has no active state there. A warning is shown and
        // both action buttons are shown but disabled.
        if (mItemInfo.CityTech != null && mItemInfo.CityTech.ReseCity != DataMgr.CCastleGuid && mItemInfo.CityTech.ReseState == ResState.ResState_None)
        {
            Lbl_Waring.text = I18N.T("research_25");
            Lbl_Waring.gameObject.SetActive(true);
            Btn_Build.gameObject.SetActive(false);
            getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information").text = I18N.T("btn_research_2");
            Btn_ImmBuild.gameObject.SetActive(true);
            getElement<UILabel>(Btn_SpeedUp.transform, "Lal_information").text = I18N.T("research_btn_1");
            Btn_SpeedUp.gameObject.SetActive(true);
            setButtonDisable(Btn_ImmBuild);
            setButtonDisable(Btn_SpeedUp);
            return;
        }
        _full.gameObject.SetActive(false);
        getElement<UILabel>(Btn_ImmBuild.transform, "Lal_information").text = I18N.T("btn_research_2");
       getElement<UILabel>(Btn_Build.transform, "Lal_information").text = I18N.T("btn_research_1");
        // Research is in progress, so the instant button is disabled and the progress bar takes
        // over through SetSliderInfo.
        if (mItemInfo.IsLoading == true)
        {
            Btn_ImmBuild.gameObject.SetActive(true);
            setButtonDisable(Btn_ImmBuild);
            Btn_Build.gameObject.SetActive(false);
            Lbl_Waring.gameObject.SetActive(false);
            SetSliderInfo(true);
        }
        else
        {
            SetSliderInfo(false);
            Btn_ImmBuild.gameObject.SetActive(true);
            Btn_Build.gameObject.SetActive(true);
            setButtonEnable(Btn_ImmBuild);
            setButtonEnable(Btn_Build);
            Lbl_Waring.gameObject.SetActive(false);
            // A missing building or tech disables both start buttons. While guide 630 is running,
            // that guide is also stopped.
            if (!BPreCity || !BPreBuild)
            {
                Lbl_Waring.text = I18N.T("city_info_7");
                setButtonDisable(Btn_ImmBuild);
                if(GuideMgr.Instance.CurrentGuideID == 630 && GuideMgr.Instance.IsGuideing == true)
                    GuideMgr.Instance.StopGuilde(false);
                setButtonDisable(Btn_Build);
                Lbl_Waring.gameObject.SetActive(true);
                return;
            }
            // Short on resources disables only the normal start; the instant button stays enabled
            // from the lines above.
            if (HaveEnoughRes == false)
            {
                Lbl_Waring.gameObject.SetActive(true);
                Lbl_Waring.text = I18N.T("city_info_8");
                Lbl_Waring.gameObject.SetActive(true);
                if(GuideMgr.Instance.CurrentGuideID == 630 && GuideMgr.Instance.IsGuideing == true)
                    GuideMgr.Instance.StopGuilde(false);
                setButtonDisable(Btn_Build);
                return;
            }
            // The base research time is read from the config row of OptionID.
            int tmpTime = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "Research"));
            Lbl_Waring.gameObject.SetActive(false);
            HideTimeView(false);
            setButtonClickEvent(Btn_Build, this, "Btn_Creat");
            ResHead_OrigTime.text = UIUsefulTool.FormatTimeStr(tmpTime);
            // Reset only on a full rebuild. A refresh from Close_Resource_List keeps the actual
            // time already written by SetImmediateData.
            if (updateitem)
                ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(0);
            setButtonEnable(Btn_ImmBuild);
            setButtonEnable(Btn_Build);
        }
    }

    /// <summary>
    /// 填充所需资源UI列表项 
    /// </summary>
    private void FillResList()
    {
        tItemInfo mItemInfo = PopItem;

        if (mItemInfo.IsMaxLv)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "research_24", true, -250);
            return;
        }

        GameObject go_Title = Instantiate(RequireTitle) as GameObject;
        go_Title.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("research_5");
        UIUsefulTool.SetGridChild(go_Title, RequireListGrid.transform);
        UserCastleInfo mUser = DataMgr.Instance.GetCurCastleInfo();
        // Without castle data the grid holds only the first title, and no flags are changed.
        if (mUser == null)
        {
            return;
        }
        // Previous row references are dropped before the rows are recreated.
        _res.Clear();
        _curRes = string.Empty;

        string str = string.Empty;  string str2 = string.Empty; string str3=string.Empty; string str4 = string.Empty; string str5 = string.Empty; string str6 = string.Empty;
        int _col = 0; int _row = 0;
        long self, need;
        for (int i = 0; i < ResItemNames.Length; i++)
        {
            str = tableTech[OptionID.ToString()][ResItemNames[i]];
            // Empty and "0" cells mean the requirement is not used.
            if (str != string.Empty && str != "0")
            {
                // Example: the building id requires level 5 while the highest building of that
                // type is level 4. The row shows a cross plus a guide button to Btn_Guid_Building,
                // and BPreBuild becomes false.
                if (i == 0)
                {
                    //前置建筑
                    string id = tableTech[OptionID.ToString()][ResItemNames[i]];
                    str2 = ConfigMgr.Instance.getValue(id, "buildicon", "city_building");
                    str3 = string.Format("{0} {1}:", I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "city_building")), I18N.T("research_info_1"));
                    str4 = string.Format("[361C00]Lv.{0}[-]", ConfigMgr.Instance.getValue(id, "level", "city_building"));

                    int tmpLv = int.Parse(ConfigMgr.Instance.getValue(id, "level", "city_building"));
                    if (DataMgr.Instance.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(int.Parse(id))) >= tmpLv)
                    {
                        SetResListItemInfo(str2, str3, str4, true, true, false, 0);
                    }
                    else
                    {
                        SetResListItemInfo(str2, str3, str4, true, false, true, "Btn_Guid_Building", str, "btn_city_20", 0);
                        BPreBuild = false;
                    }
                }
                else if (i > 0 && i <= 4)
                {
                    //科技---配置ID--Research
                    str5 = tableTech[OptionID.ToString()][ResItemNames[i]];
                    // The prerequisite tech's "position" gives the grid column and row used for
                    // the comparison below.
                    str6 = tableTech[str5]["position"];
                    _col = Utils.GetCol(str6);
                    _row = Utils.GetRow(str6);
                    //此科技不需要显示
                    if (_col == mItemInfo.colNum && _row == mItemInfo.rowNum)
                    {
                        continue;
                    }
                    str2 = "Need_Research";
                    str3 = string.Format("{0} {1}:", I18N.T(tableTech[str5]["key_1"]), I18N.T("research_info_1"));
                    str4 = string.Format("[361C00]Lv.{0}[-]", tableTech[str5]["level"]);
                    // An unmet tech prerequisite gets a guide button that calls Btn_Guid_Tech with
                    // the tech id.
                    if (DataMgr.Instance.TechMgr.IsDevelopedTech((int.Parse(str5))))
                    {
                        
                        SetResListItemInfo(str2, str3, str4, true, true, false, 1);
                    }
                    else
                    {
                        SetResListItemInfo(str2, str3, str4, true, false, true, "Btn_Guid_Tech", str, "btn_city_20", 1);
                        BPreCity = false;
                    }

                }
                else if (i > 4)
                {
                    //资源
                    str2 = ConfigMgr.Instance.getValue(string.Format("res_{0}", i - 4), "name", "appkeyicon");
                    str3 = string.Format("{0}:", I18N.T((40 + i).ToString()));
                    self = mUser.GetResNum(ResItemNames[i]);
                    need = long.Parse(str);
                    if (self < need)
                    {
                        str4 = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(self), need.ToString("N0"));
                        // The resource name is passed as the row parameter, so this row is
                        // recorded in _res and later refreshed by Close_Resource_List.
                        SetResListItemInfo(str2, str3, str4, true, false, true, "Btn_Guid_Res", ResItemNames[i], "research_btn_7");
                        HaveEnoughRes = false;
                    }
                    else
                    {
                        str4 = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(self), need.ToString("N0"));
                        SetResListItemInfo(str2, str3, str4, true, true, false, string.Empty, ResItemNames[i], string.Empty);
                    }
                }
            }
        }

        GameObject go_TitleCost = Instantiate(RequireTitle) as GameObject;
        go_TitleCost.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("research_12");
        UIUsefulTool.SetGridChild(go_TitleCost, RequireListGrid.transform);

        // A power gain of zero adds no row after the cost title.
        int count = int.Parse(tableTech[OptionID.ToString()]["poweradd"]);
        if (count != 0)
        {
            str2 = tableTech[OptionID.ToString()]["power_icon"];
            // The count is formatted into the localized "key_power" text.
            str3 = string.Format(I18N.T(tableTech[OptionID.ToString()]["key_power"]), count);
            SetResListItemInfo(str2, str3, string.Empty, false, false, false, 0);
        }

        // These two buttons are destroyed on the first fill. Later fills find the fields null and
        // skip this.
        if (Btn_Destroy)
        {
            DestroyImmediate(Btn_Destroy.gameObject);
            Btn_Destroy = null;
        }
        if (Btn_Detail2)
        {
            DestroyImmediate(Btn_Detail2.gameObject);
            Btn_Detail2 = null;
        }
        setButtonClickEvent(Btn_Detail, this, "BtnEvent_PopInfo");
        // The bottom buttons become the last grid child; DestroyResList takes them out again
        // before the next clear.
        UIUsefulTool.SetGridChild(ResBottomBtns, RequireListGrid.transform);
        // Reposition lays out all the children added above.
        RequireListGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 根据科技item信息填充资源列表
    /// </summary>
    /// <param name="titem"></param>
    private void FillResourceGrid(tItemInfo titem)
    {
        // Without a grid widget, UpdateInfo's later steps still run but nothing is drawn here.
        if (!RequireListGrid)
        {
            return;
        }
        DestroyResList();
        tableTech = ConfigMgr.Instance.getTable("Research");

        this.OptionID = titem.tID;
        if (titem.IsLoading == false && titem.IsMaxLv == false)
        {
            OptionID = titem.curLv != 0 ? OptionID + 1 : OptionID;
        }
        FillResList();
        UpdateHead();
    }
    #endregion

    #region 引导
    /// <summary>
    /// 获取科技详情
    /// </summary>
    /// <returns></returns>
    private List<string> GetTechDetails(tItemInfo item)
    {
        List<string> details = new List<string>();

        // 获取当前科技中心的位置
        Dictionary<string, string> cityDetailData = new Dictionary<string, string>();
        Dictionary<string, Dictionary<string, string>> cityDetaillTable = ConfigMgr.Instance.getTable("city_building_info");
        List<string> cityDetailKeys = new List<string>(cityDetaillTable.Keys);
        string sPrefix = "research_";
        string sPos;
        int iPos = 0;
        if (item.CityTech != null)
        {
            iPos = item.CityTech.PosNum;
        }
        else
        {
            // Without a live tech record the position is rebuilt from the item. Example: type 2,
            // row 3 and column 5 give 20305.
            iPos = item.type * 10000 + item.rowNum * 100 + item.colNum;
        }
        int iLvCityDetail = 1;
        for (int i = 0; i < cityDetailKeys.Count; i++)
        {
            if (cityDetailKeys[i].Contains(sPrefix))
            {
                // Example: a key "research_20305_x" yields "20305". If no key matches,
                // cityDetailData stays empty and the "column" lookup below throws.
                sPos = cityDetailKeys[i].Remove(0, sPrefix.Length);
                sPos = sPos.Substring(0, sPos.IndexOf('_'));
                if (iPos == int.Parse(sPos))
                {
                    cityDetailData = cityDetaillTable[cityDetailKeys[i]];
                    break;
                }
            }
        }

        int cols = int.Parse(cityDetailData["column"]);
        if (cols > 0)
        {
            string info = string.Empty;
            string unit = string.Empty;
            
            Dictionary<int, Dictionary<string, string>> snapshotsInfo = new Dictionary<int, Dictionary<string, string>>();

            Dictionary<string, Dictionary<string, string>> techTable = ConfigMgr.Instance.getTable("Research");
            List<string> techKeys = new List<string>(techTable.Keys);
            Dictionary<string, string> snapshot = null;

            string sFunc = string.Empty;
            string sAttribute = string.Empty;

            int i = 0;
            for (i = 0; i < techKeys.Count; i++)
            {
                snapshot = techTable[techKeys[i]];
                if (int.Parse(snapshot["position"]) == iPos)
                {
                    // Rows are keyed by level; a repeated level makes Add throw.
                    snapshotsInfo.Add(int.Parse(snapshot["level"]), snapshot);
                }
            }

            int inside = 0;

            if (cityDetailData["title"].Contains("maxreward"))
            {
                // For "maxreward" entries only the last level's values are listed; earlier levels
                // get a "--" placeholder so callers can still index it by curLv.
                inside = snapshotsInfo.Count - 1;
                for (i = 0; i < inside; i++)
                    details.Add("--");
            }
            // Levels are read as snapshotsInfo[i + 1], so the rows must be numbered from 1 without
            // gaps.
            for (i = inside ; i < snapshotsInfo.Count; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    unit = string.Empty;
                    info = cityDetailData[string.Format("col_info_{0}", j + 1)];
                    // A column spec may carry a unit after '#'. For example "speed#%" gives the
                    // column "speed" and the unit "%".
                    if (info.Contains("#"))
                    {
                        unit = info.Substring(info.IndexOf('#') + 1);
                        info = info.Substring(0, info.IndexOf('#'));
                    }
                    if (info.Contains("func_"))
                    {
                        continue;
                    }
                    // Columns that exist directly in the level row are skipped; values come from
                    // the linked attribute instead.
                    if (snapshotsInfo[i + 1].ContainsKey(info))
                    {
                        continue;
                    }
                    // The value is the "value" of the attribute row linked by the level's
                    // function_id, followed by the unit.
                    sFunc = snapshotsInfo[i + 1]["function_id"];
                    sAttribute = ConfigMgr.Instance.getValue(sFunc, "value", "attribute_id");
                    if (string.IsNullOrEmpty(unit) && string.IsNullOrEmpty(sAttribute))
                    {
                        // With no unit and no attribute value, the entry is "1".
                        details.Add("1");
                    }
                    else
                    {
                        details.Add(sAttribute + unit);
                    }
                }
            }
        }

        return details;
    }

    /// <summary>
    /// 关闭引导页，同时关闭子页面
    /// </summary>
    /// <param name="_param"></param>
    private void Btn_Guid_Close(string _param)
    {
        Btn_CloseUIPanel();
    }

    /// <summary>
    /// 引导城建筑
    /// </summary>
    /// <param name="_id"></param>
    private void Btn_Guid_Building(string _id)
    {
        Btn_CloseAllUIPanel();
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_39"));
            return;
        }
        CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(_id), "Find_Task_Building");
    }
    /// <summary>
    /// 引导到科技
    /// </summary>
    /// <param name="_id"></param>
    private void Btn_Guid_Tech(string _id)
    {
        // The first page item whose tID matches the id becomes PopItem. If none matches, PopItem
        // is kept and the same item is rebuilt.
        foreach (var items in UITechnology.PageItems.Values)
        {
            var item = items.FirstOrDefault(pair => string.Concat(pair.Value.tID, string.Empty) == _id).Value;
            if (item != null)
            {
                PopItem = item;
                break;
            }
        }
        UpdateInfo();
    }
    /// <summary>
    /// 引导到道具
    /// </summary>
    /// <param name="_id"></param>
    private void Btn_Guid_Tools(string _id)
    {
        // Closes this page, then resets the shop data before the item page opens on its shop tab.
        Btn_CloseUIPanel();

        ItemMgr.Instance.RechangeShopTableData();
        ItemMgr.Instance.DisposeShopData();

        UIMgr.Instance.Open(EUIPage.UI_ItemMain, OpenItemType.Shop);
    }
    /// <summary>
    /// 引导到资源
    /// </summary>
    /// <param name="_Name"></param>
    private void Btn_Guid_Res(string _Name)
    {
        // The name stored here is what makes the next close event of the resource list refresh
        // this page.
        _curRes = _Name;
        // The page is hidden, not closed, so Close_Resource_List can show it again with its rows
        // intact.
        UIMgr.Instance.Hide(EUIPage.UI_Technology_Details);
        UIMgr.Instance.Open(EUIPage.UI_ResourseList, _Name);
    }
    #endregion

    private  void ShowGold(int gold)
    {
        // Reads gold from the user data, so the handler's argument is not needed.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }
    private void BtnGold_View()
    {
        // The gold button opens the charge gift list page with no data.
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
}
