/*
 * Shows the popup for building, upgrading or researching one item in a city. It lists the item's
 * requirements and what it grants, and controls the build, instant-build and demolish buttons.
 * fillContent resolves the UI nodes through InitFields. For a building it fills the requirement
 * grid in FillResourceGrid, which sets the BPre flags that SetResGridHead then reads to enable or
 * disable buttons. For both buildings and research it asks the server for the real cost. The reply
 * comes back through the EID_ImmediateBuild event into SetImmediateData, which sets the
 * instant-build gold price, its click handler and the real build time.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBuildingPop : UIBase
{
    /// <summary>
    /// Label inside the gold button in the title bar; ShowGold rewrites it from the user's gold on
    /// InitFields and on every UpdateUserGold event.
    /// </summary>
    private UILabel        goldLabel;//UI金币显示
    
    UILabel lbl_Title;       //面板标题
    UIButton Btn_Return;    //关闭面板
    UISprite BuildPic;      //建造物图片
    UIGrid RequireListGrid; //需求列表
    /// <summary>
    /// Template row that SetResListItemInfo fills in and then clones into the grid; the
    /// ResListItem_* fields below point into this template, not into the clones.
    /// </summary>
    GameObject RequireListItem; //需求列表要显示的
    GameObject RequireTitle ;   //分类名
    UILabel ResListItem_Name;   //列表项名：资源、道具、建筑
    UISprite ResListItem_Pic;   //列表项图片
    UISprite ResListItem_Pic_Build;
    UILabel ResListItem_content;//列表项内容
    GameObject ResListItem_right;//列表项是否显示右侧
    GameObject ResListItem_YorN;//列表项是否显示对号叉号
    UIButton ResListItem_btn;   //列表项是否显示按钮
    UILabel ResListItem_lbl;    //列表项按钮文字
    GameObject ResBottomBtns;    //面板底部按钮合集父节点
    UIButton Btn_Destroy;       //拆除按钮
    UIButton Btn_Detail;        //详细按钮
    UILabel Btn_Destroy_Lable;  //文字
    UILabel Btn_Detail_Lable;   //文字
    GameObject CanBuild;         //建造区域父节点
    UIButton Btn_ImmBuild;      //立即建造按钮
    UIButton Btn_Build;         //建造按钮
    UILabel Lbl_Waring;         //不能建造警告栏
    GameObject TimeView;         //时间提示头
    UILabel ResHead_OrigTime;   //需要时间值
    UILabel ResHead_TrueTime;   //真实时间值
    GameObject IsBuilding;       //正在建造区域父节点
    UILabel InfoTime;           //建造剩余时间
    GameObject TimeBar;          //时间进度条
    UIButton Btn_ShowSpeed;     //显示道具面板,用来加速
    GameObject DestoryPan;       //显示拆除面板的父节点
    UILabel DesItemNum;         //道具数量
    UILabel DesPrice;           //价格
    UILabel MoveTime;         //移除时间
    UIButton Btn_DesClose;      //关闭按钮
    UIButton Btn_DesMove;       //拆除按钮
    UIButton Btn_DesBuy;        //购买并且拆除按钮
    BuildPopData PopData;       //当前窗口的数据
    /// <summary>
    /// Config row the popup works on: ObjID for a new building, ObjID+1 for an upgrade, and the
    /// tech id or id+1 for research; it is also sent with the cost request and the build, research
    /// and instant-finish requests.
    /// </summary>
    int OptionID;       //当前建造物ID
    UILabel ResHead_OrigTime_Label; //底部栏标题
    UILabel ResHead_TrueTime_Label; //底部栏标题
    UILabel BuildLevle;         //建筑等级显示

    /// <summary>
    /// Column names of city_building read by index in FillResourceGrid: 0 is city level, 1 and 2
    /// are prerequisite buildings, 3 and 4 are an item and its count, and 5 to 9 are resources.
    /// </summary>
    private string [] ResItemNames; //每次窗口显示的条件控件名数组
    readonly string UIAssetName = "BuildingPopUI";//界面的预制体名称
    int MaxLength = 340;//区域按钮的总长
    /// <summary>
    /// These pass flags start true; FillResourceGrid sets them as each requirement row is checked,
    /// and SetResGridHead reads them to choose the warning and which buttons to disable.
    /// </summary>
    bool BPreCity = true;       //城内等级
    bool BPreBuild = true;      //城内建筑
    bool BResPre = true;
    bool BItemPre = true;
    /// <summary>
    /// Loads the BuildingPopUI prefab from the ui.ab bundle, and the loaded objects come back
    /// through onLoadRes.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    
    protected override void addEventListener()
    {
        // Paired with removeEventListener, which detaches the same two handlers, so the cost reply
        // and gold updates only reach this panel while it is listening.
        EventMgr.Instance.AddEventListener<ImmediateData>(ECoreEventType.EID_ImmediateBuild, SetImmediateData);
        EventSysteam.UpdateUserGold += ShowGold;
    }

    /// <summary>
    /// InitFields must run first, because FillResourceGrid, SetResGridHead and SetImmediateData all
    /// use the nodes it looks up.
    /// </summary>
    protected override void fillContent()
    {
        InitFields();
        // If the data is not a BuildPopData, nothing is filled and no cost request is sent.
        PopData = m_Data as BuildPopData;
        if(PopData != null)
        {
            if(PopData.OpenType == TimeQueueType.Building)
            {  
                //建造馆信息 选项
                ResItemNames = new string[]{"citylevel","preb1","preb2","item","itemnum","food","wood","stone","iron","sliver"};
                // IsCreat is passed as isbuild: true means a new building on empty land, false
                // means upgrading the building already there.
                FillResourceGrid(PopData.IsCreat);
            }
            else if (PopData.OpenType == TimeQueueType.Develop)
            {
                // As on the research details page: a started, idle tech below its top level is
                // researched at its next level's row.
                tItemInfo tech = PopData.TechData;
                // Example: tID 2003 at curLv 3, not loading and not at max, gives OptionID 2004;
                // at curLv 0 it stays 2003.
                OptionID = tech.curLv != 0 && !tech.IsLoading && !tech.IsMaxLv ? tech.tID + 1 : tech.tID;
            }
            // OptionID is set inside FillResourceGrid for a building and above for a research. The
            // reply arrives as UpdateLackResTime and fills the instant-build cost in SetImmediateData.
            NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request(DataMgr.CCastleGuid,PopData.OpenType,OptionID,0);
        }
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ImmediateData>(ECoreEventType.EID_ImmediateBuild, SetImmediateData);
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        lbl_Title = null;       //面板标题
        Btn_Return = null;    //关闭面板
        BuildPic = null;      //建造物图片
        RequireListGrid = null; //需求列表
        RequireListItem = null; //需求列表要显示的
        RequireTitle  = null;   //分类名
        ResListItem_Name = null;   //列表项名：资源、道具、建筑
        ResListItem_Pic = null;   //列表项图片
        ResListItem_content = null;//列表项内容
        ResListItem_right = null;//列表项是否显示右侧
        ResListItem_YorN = null;//列表项是否显示对号叉号
        ResListItem_btn = null;   //列表项是否显示按钮
        ResBottomBtns = null;    //面板底部按钮合集父节点
        Btn_Destroy = null;       //拆除按钮
        Btn_Detail = null;        //详细按钮
        Btn_Destroy_Lable = null;  //文字
        Btn_Detail_Lable = null;   //文字
        CanBuild = null;         //建造区域父节点
        Btn_ImmBuild = null;      //立即建造按钮
        Btn_Build = null;         //建造按钮
        Lbl_Waring = null;         //不能建造警告栏
        TimeView = null;         //时间提示头
        ResHead_OrigTime = null;   //需要时间值
        ResHead_TrueTime = null;   //真实时间值
        IsBuilding = null;       //正在建造区域父节点
        InfoTime = null;           //建造剩余时间
        TimeBar = null;          //时间进度条
        Btn_ShowSpeed = null;     //显示道具面板,用来加速
        DestoryPan = null;       //显示拆除面板的父节点
        DesItemNum = null;         //道具数量
        DesPrice = null;           //价格
        MoveTime = null;         //移除时间
        Btn_DesClose = null;      //关闭按钮
        Btn_DesMove = null;       //拆除按钮
        Btn_DesBuy = null;        //购买并且拆除按钮
        PopData = null;       //当前窗口的数据
        base.Dispose();

    }

    #region 初始化功能

    //初始化
    void InitFields()
    {
        //用户金币
        UIButton btn_Gold_View = getElement<UIButton>("Build/Title/Btn_Charge");
        // The gold label is looked up under the charge button; clicking that button opens the
        // charge gift list through BtnGold_View.
        goldLabel = getElement<UILabel>(btn_Gold_View.transform, "Label");
        setButtonClickEvent(btn_Gold_View, this, "BtnGold_View");
        // The argument is ignored; ShowGold always reads the current gold from DataMgr.
        ShowGold(0);

        // Clicking the dark backdrop of the demolish sub-panel hides only that sub-panel, not the
        // whole popup.
        UIEventListener.Get(getChild("DestoryPan/Black_bg").gameObject).onClick = (go)=>{
            CloseDesPanel();
        };//点击阴影关闭
        lbl_Title = getElement<UILabel>("Build/Title/lbl_Title");  
        Btn_Return = getElement<UIButton>("Build/Title/btn_Close");//直接退出
        BuildPic = getElement<UISprite>("Build/spr_BuildPic");
        RequireListGrid = getElement<UIGrid>("Build/ScrollView/Grid");
        RequireListItem = getChild("Build/ResListItem").gameObject;
        RequireTitle = getChild("Build/TitleItem").gameObject;

        Transform resListTrans = RequireListItem.transform;
        ResListItem_Name = getElement<UILabel>(resListTrans, "lbl_Name");//单项资源名
        ResListItem_Pic = getElement<UISprite>(resListTrans, "spr_Res");
        ResListItem_Pic_Build = getElement<UISprite>(resListTrans, "spr_Build");
        // Starts hidden; SetResListItemInfo shows either this sprite or ResListItem_Pic for each
        // row before it clones the template.
        ResListItem_Pic_Build.gameObject.SetActive(false);
        ResListItem_content = getElement<UILabel>(resListTrans, "lbl_Num");
        ResListItem_right = getChild(resListTrans, "rightside").gameObject;

        Transform resListRightSideTrans = ResListItem_right.transform;
        ResListItem_YorN = getChild(resListRightSideTrans, "spr_YorN").gameObject;
        ResListItem_btn = getElement<UIButton>(resListRightSideTrans, "btn_Get");
        ResListItem_lbl = getElement<UILabel>(ResListItem_btn.transform, "lbl_Name");

        resListTrans = getChild("Build/ButtonItem");
        ResBottomBtns = resListTrans.gameObject;
        Btn_Destroy = getElement<UIButton>(resListTrans, "btn_Destroy");
        Btn_Detail = getElement<UIButton>(resListTrans, "btn_Detail");
        Btn_Destroy_Lable = getElement<UILabel>(resListTrans, "btn_Destroy/Label");
        Btn_Detail_Lable = getElement<UILabel>(resListTrans, "btn_Detail/Label");
        Btn_Destroy_Lable.text = I18N.T("btn_build_5");
        Btn_Detail_Lable.text = I18N.T("btn_build_6");
        CanBuild = getChild("Build/CanBuild").gameObject;
        Btn_ImmBuild = getElement<UIButton>(CanBuild.transform, "btn_ImmBuild");
        Btn_Build = getElement<UIButton>(CanBuild.transform, "btn_Build");
        // Warning label under CanBuild; SetResGridHead shows it when a requirement fails and hides
        // it otherwise.
        Lbl_Waring = getElement<UILabel>("Build/CanBuild/lbl_Warning");
        TimeView = getChild("Build/CanBuild/TimeView").gameObject;
        ResHead_OrigTime = getElement<UILabel>("Build/CanBuild/TimeView/lbl_OrgTNum");
        ResHead_TrueTime = getElement<UILabel>("Build/CanBuild/TimeView/lbl_RealTNum");
        IsBuilding = getChild("Build/IsBuilding").gameObject;
        InfoTime = getElement<UILabel>("Build/IsBuilding/TimeBar/lbl_TimeNum");
        TimeBar = getChild("Build/IsBuilding/TimeBar").gameObject;
        Btn_ShowSpeed = getElement<UIButton>("Build/IsBuilding/btn_Speed");
        //拆除子界面
        DestoryPan = getChild("DestoryPan").gameObject;
        DesItemNum = getElement<UILabel>("DestoryPan/lbl_HasNum");

        MoveTime = getElement<UILabel>("DestoryPan/btn_Move/lbl_Time");
        Btn_DesClose = getElement<UIButton>("DestoryPan/btn_Close");
        Btn_DesMove = getElement<UIButton>("DestoryPan/btn_Move");
        Btn_DesBuy = getElement<UIButton>("DestoryPan/btn_Buy");

        BuildLevle = getElement<UILabel>("Build/Lab_BuildLV");

		getElement<UILabel>(DestoryPan.transform, "lbl_Has").text = I18N.T("union_50");
		getElement<UILabel>(DestoryPan.transform, "lbl_Hree").text = I18N.T("27");

        //按钮文字归类
        ShowKey();

        //设置按钮事件
        setButtonClickEvent(Btn_Return, this, "Btn_CloseUIPanel");
        setButtonClickEvent(Btn_DesClose, this, "CloseDesPanel");
        setButtonClickEvent(Btn_DesMove, this, "Btn_DestroyBuild");
        // The demolish-by-item button is set up once here, based on how many of item 14102 are in
        // the bag at this moment.
        Btn_ItemDestoryBuild();//拆除
    }


    //点击详细信息
    void BtnEvent_PopInfo()
    {
        // dasType is set before the detail list opens, so that page knows it is getting tech data.
        DataMgr.Instance.dasType = Des_Type.Technology;
        UIMgr.Instance.Open(EUIPage.UI_DetailList,PopData.TechData);
    }

    //显示按钮显示名
    void ShowKey()
    {
        // Fills the fixed localized texts of the demolish sub-panel, the time header and the build
        // buttons; SetResGridHead later relabels the build buttons for research or upgrade.
        UILabel lbl_Name = null;
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "temp_BG/PosName");
        lbl_Name.text = I18N.T("build_dismantle_1");
        
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "lbl_Title1");
        lbl_Name.text = I18N.T("build_dismantle_2");
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "lbl_Title2");
        lbl_Name.text = I18N.T("build_dismantle_4");
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "lbl_Tips1");
        lbl_Name.text = I18N.T("build_dismantle_3");
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "lbl_Tips2");
        lbl_Name.text = I18N.T("build_dismantle_5");

        lbl_Name = getElement<UILabel>(DestoryPan.transform, "btn_Move/lbl_Name");
        lbl_Name.text = I18N.T("build_dismantle_2");
        lbl_Name = getElement<UILabel>(DestoryPan.transform, "btn_Buy/lbl_Name");
        lbl_Name.text = I18N.T("btn_buyandsue");

        lbl_Name = getElement<UILabel>("Build/CanBuild/TimeView/lbl_OrgTime");
        lbl_Name.text = I18N.T("research_1");
        // Kept in a field so the label can be renamed later; the same is done for the real-time
        // label below.
        ResHead_OrigTime_Label = lbl_Name;//用作技术界面切换名字
        lbl_Name = getElement<UILabel>("Build/CanBuild/TimeView/lbl_RealTime");
        lbl_Name.text = I18N.T("research_2");
        ResHead_TrueTime_Label = lbl_Name;//用作技术界面切换名字

        lbl_Name = getElement<UILabel>(Btn_ImmBuild.transform, "Label");
        lbl_Name.text = I18N.T("btn_build_2");
        lbl_Name = getElement<UILabel>(Btn_Build.transform, "Label");
        lbl_Name.text = I18N.T("btn_build_1");
    }

    #endregion


    #region 右上角按钮
    //右上角开始直接退出
    public void Btn_CloseUIPanel()
    {
        // A research popup calls tItemInfo.ShowLoading before closing; a building popup just
        // closes.
        if (PopData.OpenType== TimeQueueType.Develop)
        {
            tItemInfo.ShowLoading();
        }

        Close();
    }
    //关闭当前界面并且关闭其父界面
    public void Btn_CloseAllUIPanel()
    {
        //先关闭父界面
        if (PopData.OpenType == TimeQueueType.Develop)
        {
            // Closes the parent page first: the technology page for research, otherwise the
            // building list if it is open.
            UIMgr.Instance.Close(EUIPage.UI_Technology);
        }
        else if (UIMgr.Instance.GetPage(EUIPage.UI_BuildingList) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_BuildingList);
        }
        //关闭当前界面
        Close();
    }


    /// <summary>
    /// //建筑最大等级
    /// </summary>
    int GetBuildMaxLv(int buildID)
    {

        // Reads the buildingtype column of the building's row, parses it to BuildingType, and asks
        // ConfigMgr for the top level of that type; int.Parse throws if the column is not a
        // number.
        Dictionary<string, string> rowcity = ConfigMgr.Instance.getLine(buildID, "city_building");
        string buildtype = rowcity["buildingtype"];
        int buildmaxlv = ConfigMgr.Instance.GetBuildMaxLv((BuildingType)int.Parse(buildtype));
        return buildmaxlv;
    }
    //检查是否拥有最大等级
    bool CheckMaxlv(Dictionary<string, Dictionary<string, string>> tableBuild)
    {
        bool flag = false;
        // Checks the building on the selected grid tile, not OptionID, against its type's top
        // level.
        int buildmaxlv = GetBuildMaxLv(DataMgr.Instance.CSGridInfo.Build.BuildID);
        
        // Example: a Lv 20 building whose type tops out at 20 takes this branch, hides both build
        // buttons and shows the maxLv node.
        if (DataMgr.Instance.CSGridInfo.Build.BuildLv >= buildmaxlv)
        {
            flag = true;
            Btn_Build.gameObject.SetActive(false);
            Btn_ImmBuild.gameObject.SetActive(false);
            Transform trans = getElement<Transform>("Build/maxLv");
            trans.gameObject.SetActive(true);
            Transform tranFull = getElement<Transform>(trans, "Full");
            tranFull.gameObject.SetActive(true);
            if(tranFull.FindChild("FX_full"))
            {
                // Runs after 0.1 seconds and puts the FX_full effect one render queue above the
                // Full sprite's draw call; it does nothing if this panel's transform is gone or
                // its object is inactive.
                TimerMgr.Instance.AddTimer(
                    ()=>{
                        if(transform == null || gameObject.activeSelf == false){
                            return false;
                        }

                        tranFull.FindChild("FX_full").SetMaterialRenderQueue ( tranFull.GetComponent<UISprite>().drawCall.renderQueue+1);
                        return false;
                    },
                    0.1f
                );
            }
            setButtonClickEvent(Btn_Destroy, this, "ShowDestroyPopup");
            setButtonClickEvent(Btn_Detail, this, "ShowDetailPanel");
            // The bottom buttons go to a fixed position here, because in this path they are not
            // added to the grid.
            ResBottomBtns.transform.localPosition = new Vector3(0, -456);

            // Demolition is looked up on the ObjID row; a value of "0" greys out the destroy
            // button.
            if (tableBuild[PopData.ObjID.ToString()]["demolition"] == "0")
            {
                setButtonDisable(Btn_Destroy, null);
            }
            //建筑达到最大等级的操作
        }
        return flag;
    }

    #endregion

    #region 所需条件区域

    //显示 isbuild：是在建还是已经建好的
    void FillResourceGrid(bool isbuild)
    {
        // optionID (ObjID) gives the title and icon, while OptionID gives the requirements.
        // Example: upgrading ObjID 1005 shows the 1005 name and icon and lists the costs of row
        // 1006.
        int optionID = PopData.ObjID;   //古老的建筑或科技ID
        OptionID = isbuild ?optionID:optionID+1; //修改动态建筑物ID
        Dictionary<string,Dictionary<string,string>> tableBuild = ConfigMgr.Instance.getTable("city_building");
        lbl_Title.text = I18N.T(tableBuild[optionID.ToString()]["key_name"]);
        BuildPic.gameObject.SetActive(true);
        BuildPic.spriteName = tableBuild[optionID.ToString()]["icon"];

        #region 建筑最大等级
        //升级建筑/研究科技
        if (!isbuild)
        {
            int buildmaxlv = GetBuildMaxLv(DataMgr.Instance.CSGridInfo.Build.BuildID);
            // Shows current level over top level, for example "7/20".
            BuildLevle.text =  string.Format("{0}/{1}" ,DataMgr.Instance.CSGridInfo.Build.BuildLv,buildmaxlv);
            // At the top level this returns early, so no requirement rows are added and neither
            // Reposition nor SetResGridHead runs.
            if (CheckMaxlv(tableBuild)==true)
            {
                return;
            }
        }
        #endregion

            
        // Each header is a clone of the RequireTitle template; its text tells a new build from an
        // upgrade.
        GameObject headTitle = GameObject.Instantiate(RequireTitle) as GameObject;

        if(isbuild){
            headTitle.GetComponent<UILabel>().text = I18N.T("build_info_1");
        }
        else{
            headTitle.GetComponent<UILabel>().text = I18N.T("build_info_3");
        }
        
        UIUsefulTool.SetGridChild(headTitle,RequireListGrid.transform);

        UserCastleInfo userCastleInfo = DataMgr.Instance.GetCurCastleInfo();
        // If there is no current castle info, only the header row is added, and the grid is not
        // repositioned.
        if(userCastleInfo == null)
            return;

        //位置需求
        string temp      = string.Empty;
        string picname   = string.Empty;
        string content   = string.Empty;
        string name      = string.Empty;
     
        for(int i = 0; i < ResItemNames.Length; i++) 
        {
            //城内等级
            temp = tableBuild[OptionID.ToString()][ResItemNames[i]];
            // Empty or "0" cells are skipped. When the item cell at index 3 is skipped, i++ does
            // not run, so index 4 is then read by itself and matches none of the branches below.
            if(temp == string.Empty || temp == "0")
                continue;
            #region
            if (i == 0)
            {
                picname = tableBuild[OptionID.ToString()]["citylevelicon"];
                name = I18N.T("build_info_5");
                content = string.Format("[361C00]Lv.{0}[-]",temp);

                // The castle level must be at least the required level; if it fails, the row's
                // button calls Btn_Guid_Close with that level.
                if (userCastleInfo.Level >= int.Parse(temp))
                {
                    SetResListItemInfo(picname, name, content, true, true, false);
                    BPreCity = true;
                }
                else
                {
                    SetResListItemInfo(picname, name, content, true, false, true,"Btn_Guid_Close" ,temp,"btn_city_20");
                    BPreCity = false;
                }
            }
            //前置建筑条件
            else if(i == 1 || i == 2) {
                // temp holds the prerequisite building's id, which is used as a row key in the
                // same city_building table.
                picname = tableBuild[temp]["buildicon"];
                name = string.Format("{0} {1}:", I18N.T(tableBuild[temp]["key_name"]), I18N.T("research_info_1"));

                int type = int.Parse(tableBuild[temp]["buildingtype"]);
                int lv = int.Parse(tableBuild[temp]["level"]);
                CityBuildInfo cb = DataMgr.Instance.GetHighestLvBuild((BuildingType)type);
                content = string.Format("[361C00]Lv.{0}[-]",tableBuild[temp]["level"]);
                // The highest building of the required type passes if it is at or above the level
                // and idle or being demolished, or strictly above the level in any state. Example:
                // it needs Lv 5; Lv 5 while upgrading fails, Lv 6 while upgrading passes.
                if (cb != null && ((cb.BuildLv >= lv && (cb.State == buildState.normal || cb.State == buildState.destroy)) || cb.BuildLv > lv))
                {
                    SetResListItemInfo(picname, name, content, true, true, false);
                    // If the first prerequisite failed, a passing second one must not set the flag
                    // back to true.
                    if (i == 2 && !BPreBuild)
                    {
                        BPreBuild = false;
                    }
                    else
                    {
                        BPreBuild = true;
                    }
                }
                else
                {
                    // The failing row's button calls Btn_Guid_Building with the prerequisite
                    // building id.
                    SetResListItemInfo(picname, name, content, true, false, true,"Btn_Guid_Building" ,temp,"btn_city_20");
                    BPreBuild = false;
                }
            }
            //物品
            else if (i == 3)
            {

                temp = tableBuild[OptionID.ToString()][ResItemNames[i]]; //读取资源
                if (temp != "0")
                {
                    picname = ConfigMgr.Instance.getValue ( temp ,"icon_s" ,"item_bag" );
                    name = I18N.T ( ConfigMgr.Instance.getValue ( temp ,"key_name" ,"item_bag" ) );
                        
                    // The required count comes from the next column (itemnum); the count held is
                    // read from the bag with the same item id.
                    long num =  long.Parse (tableBuild[OptionID.ToString()][ResItemNames[i + 1]]);
                    long has = ItemMgr.Instance.GetHaveCountByItemID_Bag ( uint.Parse(temp) );
                    //物品数量没有
                    if (has < num)
                    {
                        content = string.Format(I18N.T("build_item_4"), UIUsefulTool.NumberFormat(has), num);
                        // The failing row's button calls Btn_Guid_Tools with an empty parameter.
                        SetResListItemInfo(picname, name, content, true, false, true,"Btn_Guid_Tools" ,string.Empty ,"btn_city_21");
                        BItemPre = false;
                    }
                    else
                    {
                        content = string.Format("[361C00]{0}/{1}[-]", UIUsefulTool.NumberFormat(has), num);
                        SetResListItemInfo(picname, name, content, true, true, false);
                        BItemPre = true;
                    }   
                }
                // Steps past index 4, because the item count was already used above.
                i++;
            }
            //资源
            else if (i > 4)
            {
                // Resource keys come from the index: i = 5 to 9 gives icons res_1 to res_5 and
                // names from the language keys "45" to "49".
                picname = ConfigMgr.Instance.getValue(string.Format("res_{0}",(i-4)),"name","appkeyicon");
                name = string.Format("{0}:",I18N.T((40 + i).ToString()));

                long has = userCastleInfo.GetResNum(ResItemNames[i]);
                long num = long.Parse(temp);
                if (has < num)
                {
                    content = string.Format(I18N.T("build_item_4"), has.ToString("N0"), num.ToString("N0"));
                    // The failing row's button calls Btn_Guid_Res with the resource column name,
                    // for example "wood".
                    SetResListItemInfo(picname, name, content, true, false, true,"Btn_Guid_Res" ,ResItemNames[i], "research_btn_7");
                    BResPre = false;
                }
                else
                {
                    content = string.Format("[361C00]{0}/{1}[-]", has.ToString("N0"), num.ToString("N0"));
                    // A passing resource does not set BResPre back to true, so one shortage among
                    // the five keeps the flag false.
                    SetResListItemInfo(picname, name, content, true, true, false);
                }
            }
            #endregion

        }



        // A second header starts the section listing what the building grants.
        GameObject tempTitle = GameObject.Instantiate(RequireTitle) as GameObject;


        if (isbuild)
        {
            tempTitle.GetComponent<UILabel>().text = I18N.T("build_info_2");
        }
        else
        {
            tempTitle.GetComponent<UILabel>().text = I18N.T("build_info_4");
        }
        
        UIUsefulTool.SetGridChild(tempTitle,RequireListGrid.transform);

        //属性需求
        int num2 = int.Parse(tableBuild[OptionID.ToString()]["poweradd"]);//国家实力
        #region

        if (num2 != 0)
        {
            picname = tableBuild[OptionID.ToString()]["power_icon"];
            // The localized key_power text is used as a format string, with the value passed
            // through StringExtend.ToPermil.
            content = string.Format(I18N.T(tableBuild[OptionID.ToString()]["key_power"]), StringExtend.ToPermil(num2));
            SetResListItemInfo(picname, content, string.Empty, false, false, false);
        }
        num2 = int.Parse(tableBuild[OptionID.ToString()]["peopleadd"]);//国家民望
        if (num2 != 0)
        {
            picname = tableBuild[OptionID.ToString()]["people_icon"];
            content = string.Format(I18N.T(tableBuild[OptionID.ToString()]["key_people"]), StringExtend.ToPermil(num2));
            SetResListItemInfo(picname, content, string.Empty, false, false, false);
        }
        #endregion
        //建筑带来的属性
        for (int i = 1; i <= 3; i++)
        {
            // Up to three function rows: each non-empty key_fun_i names a column of the
            // city_building_func_c row given by function_id.
            temp = tableBuild[OptionID.ToString()]["function_id"];
            content = tableBuild[OptionID.ToString()][string.Format("key_fun_{0}", i)];
            if (content != string.Empty)
            {
                float value = 0;
                // If the cell cannot be parsed, value stays 0 instead of throwing.
                float.TryParse(ConfigMgr.Instance.getValue(temp, content, "city_building_func_c"), out value);
                string type = ConfigMgr.Instance.getValue(temp, "type", "city_building_func_c");
                Debug.Log("type"+type);
                // When the function row's type is 8, the value is divided by 100 before
                // formatting; for example 250 becomes 2.5.
                float type_f = float.Parse(ConfigMgr.Instance.getValue(temp, "type", "city_building_func_c"));
                if (type_f == 8)
                {
                    value = value / 100;
                }
                
                picname = tableBuild[OptionID.ToString()][string.Format("upgrade_des{0}_icon", i)];
                content = string.Format(I18N.T(tableBuild[OptionID.ToString()][string.Format("key_upgrade_des{0}", i)]), StringExtend.ToPermil(value)); 
                
                // Grant rows pass rightside false, so they have no check mark and no button.
                SetResListItemInfo(picname, content, string.Empty, false, false, false);
            }
        }

        // On an upgrade, the destroy and detail buttons are moved into the grid, so they sit after
        // the last row.
        if (!isbuild)
        {
            setButtonClickEvent(Btn_Destroy, this, "ShowDestroyPopup");
            setButtonClickEvent(Btn_Detail, this, "ShowDetailPanel");
            //制作建筑底部按钮归类
            UIUsefulTool.SetGridChild(ResBottomBtns,RequireListGrid.transform);
            // As in CheckMaxlv, demolition is checked on the current building's row, not the next
            // level's row.
            if (tableBuild[optionID.ToString()]["demolition"] == "0")
            {
                setButtonDisable(Btn_Destroy, null);
            }
          
        }
        // Repositions only after every child is added, so the rows are laid out in the order they
        // were added.
        RequireListGrid.GetComponent<UIGrid>().Reposition();
        // Runs after the loop, because it depends on the flags the loop has set.
        SetResGridHead();
    }

    //统一图片大小
    void MakePixelPerfect()
    {
        // Sets the sprite to its natural size and pins both anchors to the same target. Example:
        // width 40 gives a left offset of 57 and a right offset of 97, so every icon keeps its own
        // width.
        ResListItem_Pic.MakePixelPerfect();
        ResListItem_Pic.leftAnchor.absolute = 57;
        ResListItem_Pic.rightAnchor.target = ResListItem_Pic.leftAnchor.target;
        ResListItem_Pic.rightAnchor.absolute =  ResListItem_Pic.width + 57;
    }

    //制作资源图片、描述、右侧对号叉号项
    void SetResListItemInfo(string pic , string title, string content, bool rightside, bool YorN, bool btn,int _Type = 0)
    {
        // This overload binds no button handler and leaves the button label unchanged.
        SetResListItemInfo(pic,title,content,rightside,YorN,btn,string.Empty,string.Empty,string.Empty,_Type);
    }
    
    void SetResListItemInfo(string pic, string title, string content, bool rightside, bool YorN, bool btn,string _Method,string _param,string _name,int _Type = 0)
    {
        if (_Type == 1)
        {
            ResListItem_Pic_Build.spriteName = pic;
            ResListItem_Pic.gameObject.SetActive(false);
            ResListItem_Pic_Build.gameObject.SetActive(true);
        }
        else
        {
            ResListItem_Pic.spriteName = pic;
            ResListItem_Pic.gameObject.SetActive(true);
            ResListItem_Pic_Build.gameObject.SetActive(false);
        }

        MakePixelPerfect ();
        ResListItem_Name.text = title;
        ResListItem_content.text = content;
        ResListItem_right.SetActive ( rightside );
        // The check mark is always switched on; whether it shows depends on its parent, the
        // rightside node, set just above.
        ResListItem_YorN.SetActive(true);
        ResListItem_btn.gameObject.SetActive(btn);
        // With an empty name the button label keeps whatever text the template had from the
        // previous row.
        if (_name != string.Empty)
        {
            ResListItem_lbl.text = I18N.T(_name);
        }
        //判断条件是否通过
        if (YorN == true)
        {
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        }
        else
        {
            ResListItem_YorN.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
        }

        // The clone is taken after the template is configured, so each row copies the template as
        // it is at this moment.
        GameObject tempItem = GameObject.Instantiate(RequireListItem) as GameObject;
        if (btn)
        {
            // The handler is bound by method name and string parameter on the clone's own button,
            // not on the template's.
            setButtonClickEvent(tempItem.transform.FindChild("rightside/btn_Get").GetComponent<UIButton>(), this, _Method, _param);
        }
        UIUsefulTool.SetGridChild(tempItem,RequireListGrid.transform);
    }

    //点击获取资源列表项中的按钮
    void Btn_ResLsitItem()
    {}


    //前提不满足的情况下的处理
    void SetResGridHead()
    {
        // Order matters: a failed city-level or building prerequisite disables both build buttons,
        // while a shortage of resources or items disables only the normal build.
        TimeView.SetActive(false);
        if (!BPreCity || !BPreBuild)
        {
            if (PopData.OpenType == TimeQueueType.Building)
            {
                Lbl_Waring.text = I18N.T("city_info_6");
            }
            else if (PopData.OpenType == TimeQueueType.Develop)
            {
                Lbl_Waring.text = I18N.T("city_info_7");
            }
            // Instant build is disabled too, because gold cannot replace a missing prerequisite.
            setButtonDisable(Btn_ImmBuild, null);
            setButtonDisable(Btn_Build, null);
            Lbl_Waring.gameObject.SetActive(true);
        }
        else if (!BResPre || !BItemPre)
        {
            Lbl_Waring.gameObject.SetActive(true);
            if (PopData.OpenType == TimeQueueType.Develop)
            {
                Lbl_Waring.text = I18N.T("city_info_8");
            }
            else if (PopData.OpenType == TimeQueueType.Building)
            {
                Lbl_Waring.text = I18N.T("city_info_9");
            }
            Lbl_Waring.gameObject.SetActive(true);
            // Instant build is left on, with the handler that SetImmediateData sets from the gold
            // check.
            setButtonDisable(Btn_Build, null);
        }
        else
        {//显示时间条

            int time = 0 ;
            if (PopData.OpenType == TimeQueueType.Develop)
            {
                Btn_ImmBuild.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("btn_research_2");
                Btn_Build.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("btn_research_1");
                // Research reads its base time from the Research table, and buildings from
                // city_building, both at OptionID.
                time = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "Research")); 
            }
            else
            {
                Btn_ImmBuild.transform.FindChild("Label").GetComponent<UILabel>().text = PopData.IsCreat ? I18N.T("btn_build_2") : I18N.T("btn_build_4");
                Btn_Build.transform.FindChild("Label").GetComponent<UILabel>().text = PopData.IsCreat ? I18N.T("btn_build_1") : I18N.T("btn_build_3");
                time = int.Parse(ConfigMgr.Instance.getValue(OptionID, "time", "city_building"));
            }
            Lbl_Waring.gameObject.SetActive(false);
            TimeView.SetActive(true);

            // Btn_Build only gets a click handler when all requirements pass.
            setButtonClickEvent(Btn_Build, this, "Btn_Creat");


            ResHead_OrigTime.text = UIUsefulTool.FormatTimeStr((long)time);
            // The real time shows 0 until the cost reply reaches SetImmediateData and overwrites
            // it.
            ResHead_TrueTime.text = UIUsefulTool.FormatTimeStr(0) ;
        }
    }
    //点击建造按钮
    void Btn_Creat()
    {
        if (PopData.OpenType == TimeQueueType.Building)
        {
            // A building is refused if either the build queue or the demolish queue is full; the
            // dialog then offers to speed up the running job.
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Building).HasOverMaxNum()
                     || DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Delete_Build).HasOverMaxNum()
                )
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_10"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_6"));
            }
            else
            {
                 // Sends the build or upgrade for OptionID on the selected tile, then closes the
                 // building list and this popup.
                 NetMgr.Instance.UINetCastleMsg.Building_Create_Levelup_Request(DataMgr.CCastleGuid,OptionID,DataMgr.Instance.CSGridInfo.CityLandID);
                 UIMgr.Instance.Close(EUIPage.UI_BuildingList);//跳转到正在升级建筑界面关闭其父界面
                 Btn_CloseUIPanel();//关闭自己
            }
        }
        else if (PopData.OpenType == TimeQueueType.Develop)
        {
            //达到研究队列上限 拆除队列也算研究队列
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid , TimeQueueType.Develop).HasOverMaxNum())
            {
                // Research only checks the research queue.
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_11"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_7"));
            }
            else
            {
                NetMgr.Instance.UINetCastleMsg.Send_Develop_Technology_Request ( DataMgr.CCastleGuid, OptionID ,DataMgr.Instance.CSGridInfo.CityLandID );
                Btn_CloseUIPanel();
            }
        }

    }

    void OnCallback( int ret )
    {
        // Only a return value of 1 is handled; any other value leaves the popup open.
        if ( ret == 1 )
        {
            BarInfo bar = null;
            if (PopData.OpenType == TimeQueueType.Building)
            {
                // The building queue's first job is tried first, and the demolish queue's first
                // job is used if there is none.
                bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Building).GetFirstBarInfo();
                if(bar == null)
                {
                    bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Delete_Build).GetFirstBarInfo();
                }
            }
            else if (PopData.OpenType == TimeQueueType.Develop)
            {
                bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop).GetFirstBarInfo();
                UIMgr.Instance.Close(EUIPage.UI_Technology); 
            }
            // Without a running job, the popup just closes and no speed-up page opens.
            if(bar != null)
                UIMgr.Instance.Open ( EUIPage.UI_SpeedUp,new SpeedOrItemRelation(bar));

            Close();//关闭自己
        }
    }

    #endregion

    #region 拆除功能   
    
    //显示拆除窗口
    void ShowDestroyPopup()
    {
        // The demolish time shown is the time column of the ObjID row, the building's current
        // level.
        int time = int.Parse( ConfigMgr.Instance.getValue(PopData.ObjID,"time","city_building"));
        MoveTime.text =  UIUsefulTool.FormatTimeStr(time);
        DestoryPan.SetActive(true);
    }

    //关闭拆除窗口
    void CloseDesPanel()
    {
        DestoryPan.SetActive(false);
    }

    //修改拆除方法
    public void Btn_DestroyBuild()
    {
        // Demolishing checks only the building queue before it sends the request for the selected
        // tile and closes.
        if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Building).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("prompt_info_70"));
        }
        else
        {
            NetMgr.Instance.UINetCastleMsg.Building_Destroy_Request(DataMgr.CCastleGuid,DataMgr.Instance.CSGridInfo.CityLandID);
            Close();//拆除成功，关闭自己
        }
    }
    //拆除符方法
    public void Btn_ItemDestoryBuild()
    {
        Transform tran = Btn_DesBuy.transform.Find("buy");

        UILabel lbl_Name = getElement<UILabel>(Btn_DesBuy.transform, "lbl_Name");
        UILabel lbl_Price = getElement<UILabel>(tran, "lbl_GoldNum");
        // The price label shows the pricegold of row 14102 in item_shop.
        lbl_Price.text = ConfigMgr.Instance.getValue(14102,"pricegold","item_shop");

        // Builds the item parameter as JSON, for example land id 37 gives {"tile_id":37}.
        string param = string.Format("{{\"tile_id\":{0}}}",DataMgr.Instance.CSGridInfo.CityLandID);
        uint has = ItemMgr.Instance.GetHaveCountByItemID_Bag(14102);

        // If the item is owned, the price is hidden, the label is centred, and a click uses one
        // item; otherwise a click buys one and uses it.
        if (has > 0)
        {
            DesItemNum.text = has.ToString("N0");
            tran.gameObject.SetActive(false);
            lbl_Name.text = I18N.T("build_dismantle_2");
            lbl_Name.transform.localPosition = Vector3.zero;

            Btn_DesBuy.onClick.Add(new EventDelegate(() =>
            {
                ItemMgr.Instance.UseItem_Request(14102, 1, param);
                Close();
            }));
        }
        else
        {
            Btn_DesBuy.onClick.Add(new EventDelegate(() =>
            {
                ItemMgr.Instance.buyitem_use_Request(1, 14102, 1, param);
                Close();
            }));
        }
    }

    #endregion

    #region 建造在进行时功能

    //界面进行时显示详细信息

    void ShowDetailPanel()
    {
        // Does nothing if the selected tile has no building.
        CityBuildInfo tempCityBuildInfo = DataMgr.Instance.CSGridInfo.Build;
        if (tempCityBuildInfo != null)
        {
            DataMgr.Instance.dasType = Des_Type.BindType;
            UIMgr.Instance.Open(EUIPage.UI_DetailList, tempCityBuildInfo);
        }
    }

    //设置立即建造所需玉石
    void SetImmediateData(CoreEvent<ImmediateData> e)
    {
        // The cost reply sets the gold price, and onClick is cleared first so only one handler
        // stays on the button.
        Btn_ImmBuild.transform.FindChild("lbl_GoldNum").GetComponent<UILabel>().text = e.Data.NeedGold.ToString("N0");
        Btn_ImmBuild.onClick.Clear();
        // If the user lacks the gold, the price turns red and a click opens the charge pack page;
        // otherwise a click sends the instant finish.
        if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold)
        {
            Btn_ImmBuild.transform.FindChild("lbl_GoldNum").GetComponent<UILabel>().color = Color.red;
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
    
    void BtnEventImmediateFinish()
    {
        // Sends an instant finish for OptionID on the selected tile, using the queue type that
        // matches the popup.
        if (PopData.OpenType == TimeQueueType.Building)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Building, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
        }
        else if (PopData.OpenType == TimeQueueType.Develop)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.Develop, OptionID, DataMgr.Instance.CSGridInfo.CityLandID);
        }
    }

    //玉石不足到充值
    void ChargeButtonOnCallback(GameObject go)
    {
        UIMgr.Instance.Open ( EUIPage.UI_first_chargepacks_pop,null);
    }

    #endregion
    #region 资源不足条件跳转功能

    //跳转到升级城堡界面
    void Btn_Guid_Close(string _param)
    {
        // Closes this popup, guides the city view to the castle-level target, and sends CloseMask
        // with true.
        Btn_CloseUIPanel();
        CitySceneMgr.Instance.Fun_Page_Guid(0,"Fun_CityLv_Guid");
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Event_CorEvent_CloseMask,true));

    }
    /// <summary>
    /// 跳转到要求的建筑物
    /// </summary>
    /// <param name="_id">建筑ID</param>
    void Btn_Guid_Building(string _id)
    {
        // Closes this popup and its parent, then guides the city view to building _id.
        Btn_CloseAllUIPanel();
        CitySceneMgr.Instance.Fun_Page_Guid(int.Parse(_id),"Find_Task_Building");
    }
    //跳转到要求的科技
    void Btn_Guid_Tech(string _id)
    {
        Btn_CloseUIPanel();
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology) != null)
        {
           // If the technology page is open, it is told to select _id; otherwise the page opens
           // with _id.
           EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_Tech_SelObj, _id));
        }
        else
        {
            UIMgr.Instance.Open ( EUIPage.UI_Technology,int.Parse(_id));
        }
    }

    //跳转到满足条件的道具 _id为道具表中的道具ID
    void Btn_Guid_Tools(string _id)
    {
        Btn_CloseUIPanel();
        // Resets the shop data before the item page opens on the shop tab; the _id parameter is
        // not used.
        ItemMgr.Instance.RechangeShopTableData();
        ItemMgr.Instance.DisposeShopData();
        UIMgr.Instance.Open(EUIPage.UI_ItemMain,OpenItemType.Shop);
    }

    //跳转到资源获取界面 _Name资源对应名
    void Btn_Guid_Res(string _Name)
    {
        // Closes this popup and opens the resource list for the named resource column.
        Close();
        UIMgr.Instance.Open(EUIPage.UI_ResourseList,_Name);
    }
    #endregion

    #region 资源显示
    //刷新金币数据
    void ShowGold(int gold)
    {
        // The argument is ignored; the label always shows the user's current gold with thousands
        // separators.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }


    //点击显示资源 类似充值界面
    void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
    #endregion

}
