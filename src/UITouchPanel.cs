/*
 * Shows the popup that appears over whatever was tapped in the city, kingdom or alliance scene.
 * The popup has a bottom info strip and up to five action buttons, and each button set is chosen
 * from config rows. fillContent finds the child nodes and fixes the screen bounds, then picks the
 * scene camera and one builder. The builder fills BtnList through AddBtn and hands off to
 * ShowPopup, which places the window at the target's screen point. If that point lies outside the
 * bounds, ShowPopup pans the scene camera, then fans the buttons out in an arc with tweens. The
 * click handlers read the shared selection in DataMgr.Instance (CSPointInfo, CSmarchInfo,
 * CSGridInfo), and most of them close the panel. Event listeners keep the popup following camera
 * drags, refresh a resource point's count, and point a guide hand at a named button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// UIMgr.Instance.isTouchPanelOpen mirrors this panel: it takes ShowPopup's result when a builder
/// finishes and is reset to false in Dispose.
/// </summary>
public class UITouchPanel : UIBase {

    /// <summary>
    /// Name of the prefab fetched from the "ui.ab" bundle in Open; onLoadRes receives the loaded
    /// objects.
    /// </summary>
    private readonly string UIAssetName = "TouchPanelUI";

    //预制体
    private GameObject TouchPanel;

    /// <summary>
    /// The popup body. ShowPopup sets its scale and its local position at the target's screen
    /// point, and UI_PosX_is_Legal and Update_Popup_Position test that position against the m_X/m_Y
    /// bounds.
    /// </summary>
    private GameObject PopupWindow;
	/// <summary>
	/// Parent that FinishToShowBtns moves each cloned button under; its local offset is subtracted
	/// from the arc targets so the tweens end at popup-relative points.
	/// </summary>
	private GameObject BtnRoot;
	/// <summary>
	/// Template button. AddBtn changes this template's sprite and BtnItemInfo label before cloning
	/// it, so each clone carries the values set just before its own Instantiate call.
	/// </summary>
	private GameObject BtnItem;
	private UILabel BtnItemInfo;

    //界面预控位置
    private Transform m_Pos_Min;
    /// <summary>
    /// Marker transforms placed at the bottom-left and top-right bound corners in InitFields;
    /// camera_move_pos_X projects their world positions to find how far the scene camera must
    /// slide.
    /// </summary>
    private Transform m_Pos_Max;

    //建筑底部信息
    private GameObject Bottom_Build;
    private UILabel bm_Build_Name;
    private UILabel bm_Build_Lv;

    //空地底部信息
    private GameObject Bottom_Empt;
    private UILabel bmEmp_Name;
    private UILabel bmEmp_Pos;

    //城堡底部信息
    private GameObject Bottom_City;
    private UILabel bmCity_UserName;
    private UILabel bmCity_CityName;
    private UIGrid bmCity_AGrid;
    private GameObject bmCity_AItem;
    private UISprite bmCity_Spr_Magic;

    //资源点底部信息
    private GameObject Bottom_Res;
    private GameObject bmRes_PInfo;
    private UILabel bmRes_PName;
    private UILabel bmRes_ResName;
    private UILabel bmRes_ResNum;
    private UISprite bmRes_Pic;
    private UILabel bmRes_Pos;

    //怪物底部信息
    private GameObject Bottom_Boss;
    private UILabel bmBoss_Name;
    private UILabel bmBoss_Pos;

    private GameObject Bottom_Goth;
    private UILabel bmGo_Lv;
    private GameObject bmGo_Avoid;
    private UILabel bmGo_AvTime;

    /// <summary>
    /// Popup bounds in the popup's local UI units, computed once by the
    /// Get_X_Min/Get_X_Max/Get_Y_Min/Get_Y_Max helpers from the size and margin fields below.
    /// </summary>
    private float m_X_Min_Pos;
    private float m_X_Max_Pos;
    private float m_Y_Min_Pos;
    private float m_Y_Max_Pos;

    [SerializeField]private int radius = 150;
    [SerializeField]private int totalRad = 155;
    [SerializeField]private float scale = 1.2f;

    /// <summary>
    /// These sizes and margins feed the bound helpers. With integer halving, 362 / 2 = 181, so the
    /// left bound is 80 + 181 = 261 in from the left edge and the right bound is 60 + 181 = 241 in
    /// from the right edge. The bottom bound is 282 + 71 = 353 up from the bottom, and the top
    /// bound is 210 + 238 = 448 down from the top.
    /// </summary>
    private int m_UI_Weight = 362;       //UI宽度
    private int m_UI_Max_Height = 238;   //UI最大高度
    private int m_UI_Min_Height = 71;    //UI最小高度
    private int m_Off_Pos_R = 60;        //UI右偏移
    private int m_Off_Pos_L = 80;        //UI左偏移
    private int m_Off_Pos_U = 210;       //UI上偏移
    private int m_Off_Pos_D = 282;       //UI下副偏移

    //点击根据故不一样，需要显示的button也不一样
    private List<GameObject> BtnList = new List<GameObject>();

    /// <summary>
    /// Scene camera picked in fillContent; GetScreenPos and camera_move_pos_X convert between its
    /// world space and the UI.
    /// </summary>
    private Camera m_camera; //屏幕摄像机
    /// <summary>
    /// World height of the ground plane used when working out the view distance in
    /// camera_move_pos_X: 0 unless the kingdom scene sets it to 150.5.
    /// </summary>
    private float m_camera_posY = 0;//相机初始高度
    /// <summary>
    /// World point the popup is pinned to. ShowPopup sets it, and Update_Popup_Position re-projects
    /// it on every drag event.
    /// </summary>
    private Vector3 m_Target_GO;//目标模型

    /// <summary>
    /// Set when the tapped object carries the "MarchArmy" tag. Update_Popup_Position then stops
    /// moving the popup, and the "view" button is filtered by march type.
    /// </summary>
    private bool Targert_is_MarchArmy = false;

    /// <summary>
    /// Stays false until Set_UI_Opend_State runs 0.5 s after ShowPopup, so drag updates move the
    /// popup but cannot close it during the opening animation.
    /// </summary>
    private bool is_UI_Opend = false;
    //箭头的位置
    private Vctor2 m_Circle_Size = new Vctor2(84, 87);
    /// <summary>
    /// Together with m_Circle_Size, these are handed unchanged to TaskGuideMgr.Show_Large_Hand_UI
    /// by Show_Guide_On_Btn to size and place the guide hand.
    /// </summary>
    private Vector3 m_Hand_Scale = new Vector3(-1, 1, 1);
    private Vctor2 m_Hand_Size = new Vctor2(90, 46);
    private Vector3 m_Hand_Pos0 = new Vector3(-50, 25, 0);
    private Vector3 m_Hand_Pos1 = new Vector3(-40, 20, 0);

    //点击地块相关
    private march_Type csmarch_Type;
	/// <summary>
	/// Base bookkeeping runs first, then the prefab is requested asynchronously with onLoadRes as
	/// the callback.
	/// </summary>
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", UIAssetName);
	}
	
	/// <summary>
	/// No extra work on load; the base class handles the loaded objects.
	/// </summary>
	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}
	
	/// <summary>
	/// Each AddEventListener here has a matching RemoveEventListener in removeEventListener with
	/// the same type argument and handler, and the two lists must be kept in step.
	/// </summary>
	protected override void addEventListener()
	{
        EventMgr.Instance.AddEventListener<PointInfo>(ECoreEventType.EID_Update_Res_Num, OnUpdate_Res_Num);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Popup_Position, Update_Popup_Position);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_TouchPanel_Show_Guide, Show_Guide_On_Btn);
    }
	
	/// <summary>
	/// InitFields must run before any builder, because the builders and ShowPopup use PopupWindow,
	/// BtnRoot, BtnItem and the bounds. m_Data is cast with "as", so data of the wrong type arrives
	/// as null. The city builder then returns without building, while the kingdom and alliance
	/// builders close the panel.
	/// </summary>
	protected override void fillContent()
	{
        InitFields();
        // A scene other than these three builds nothing and leaves m_camera unset.
        switch (SceneMgr.Instance.Cur_Scene)
        { 
            case Scene_Type.Scene_City:
                m_camera = CitySceneMgr.Instance.MainCamera;
                ShowCityPopup(m_Data as GridInfo);
                break;
            case Scene_Type.Scene_KingDom:
                m_camera = KindomSceneMgr.Instance.KingdomCamera;
                // The kingdom ground sits at this height, so camera_move_pos_X measures the view
                // distance from here instead of from 0.
                m_camera_posY = 150.5f;
                ShowWildPopup(m_Data as PointInfo);
                break;
            case Scene_Type.Scene_Alliance:
                m_camera = AllianceSceneMgr.Instance.m_AllianCamera;
                ShowAlliancePopup(m_Data as GridInfo);
                break;
        }
	}
	
	protected override void handleLanguage()
	{
	}
	
	/// <summary>
	/// Mirrors addEventListener handler for handler, so no listener keeps calling into a closed
	/// panel.
	/// </summary>
	protected override void removeEventListener()
	{
        EventMgr.Instance.RemoveEventListener<PointInfo>(ECoreEventType.EID_Update_Res_Num, OnUpdate_Res_Num);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Popup_Position, Update_Popup_Position);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_TouchPanel_Show_Guide, Show_Guide_On_Btn);
	}

    protected override void afterFillContent() 
    {
    }

	/// <summary>
	/// Clears the global open flag after base cleanup so other code sees the panel as gone.
	/// </summary>
	public override void  Dispose()
	{
        base.Dispose();
        UIMgr.Instance.isTouchPanelOpen = false;
	}

    /// <summary>
    /// 初始化脚本字段
    /// </summary>
    private void InitFields() {
        // The template button "Btn_Item" is looked up outside "Popup", and its name label is
        // cached as BtnItemInfo for AddBtn to overwrite before each clone.
        TouchPanel = (getChild("Block")).gameObject;
        PopupWindow = (getChild("Popup")).gameObject;
        m_Pos_Min = getChild("Pos_Min");
        m_Pos_Max = getChild("Pos_Max");
        BtnRoot = getChild("Popup/BtnRoot").gameObject;
        BtnItem = getChild("Btn_Item").gameObject;
        BtnItemInfo = getElement<UILabel>("Btn_Item/lbl_Name");

        //获取UI控制边界
        m_X_Min_Pos = Get_X_Min();
        m_X_Max_Pos = Get_X_Max();
        m_Y_Min_Pos = Get_Y_Min();
        m_Y_Max_Pos = Get_Y_Max();

        //设置界面边界
        m_Pos_Min.localPosition = new Vector3(m_X_Min_Pos, m_Y_Min_Pos, 0);
        m_Pos_Max.localPosition = new Vector3(m_X_Max_Pos, m_Y_Max_Pos, 0);
    }

    /// <summary>
    /// 点击主城 弹出界面调用
    /// </summary>
    /// <param name="ginfo">点击的格子信息</param>
    private void ShowCityPopup(GridInfo ginfo)
	{
        // A null grid returns without building any buttons or calling ShowPopup.
        if (ginfo == null) 
            return;
        //初始化主界面建筑部分
        InitBuildPopField();
        //设置信息
        SetBuildPopInfo(ginfo.Build);
        //设置位置
        UIMgr.Instance.isTouchPanelOpen = ShowPopup(ginfo.obj, ginfo.scale);
	}

    /// <summary>
    /// 弹出野地界面
    /// </summary>
    /// <param name="pinfo"></param>
    private void ShowWildPopup(PointInfo pinfo) {
        // With no point or no scene object, there is nothing to anchor the popup to, so the panel
        // closes at once.
        if (pinfo == null || pinfo.obj == null) {
            Close();
            return;
        }
        // Marks moving armies so the popup stays where it opened and SetMaplandBtns can restrict
        // the "view" button.
        if (pinfo.obj.tag == "MarchArmy") {
            Targert_is_MarchArmy = true;
        }
        // Clears any march left from an earlier tap before the land handlers decide whether this
        // point has one. CSPointInfo is set before SetLandInfo because the handlers write
        // grid_name into it and SetMaplandBtns reads it.
        DataMgr.Instance.CSmarchInfo = null;
        DataMgr.Instance.CSPointInfo = pinfo;
        SetLandInfo(pinfo);
        // Terrain passes isshan = true, so its popup shows even with no buttons. The pinfo
        // argument lets ShowPopup shift the anchor for march points.
        UIMgr.Instance.isTouchPanelOpen = ShowPopup(pinfo.obj, pinfo.scale, pinfo.Ptype == PointType.type_terrain, true, pinfo);
	}

    /// <summary>
    /// 点击联盟界面弹出
    /// </summary>
    /// <param name="ginfo">点击的格子信息</param>
    private void ShowAlliancePopup(GridInfo ginfo)
    {
        // With no grid there is nothing to show, so the panel closes instead of staying empty.
        if (ginfo == null) 
        { 
            Close();
            return;
        }
        //初始化联盟建筑部分
        InitBuildPopField();
        //设置数据
        SetAlliancePopInfo(ginfo.Build);
        //设置位置
        UIMgr.Instance.isTouchPanelOpen = ShowPopup(ginfo.obj, ginfo.scale);
    }

    /// <summary>
    /// Caches the build info strip. This must run before SetBuildPopInfo or SetAlliancePopInfo,
    /// which write bm_Build_Name and activate Bottom_Build.
    /// </summary>
    private void InitBuildPopField() {
        Bottom_Build = getChild("Popup/bm_Build").gameObject;
        bm_Build_Name = getElement<UILabel>("Popup/bm_Build/lbl_Name");
        bm_Build_Lv = getElement<UILabel>("Popup/bm_Build/lbl_Lv");
    }

    //主城建筑初始化
    private void SetBuildPopInfo(CityBuildInfo bInfo) {
        // Reads the building's "city_building" row for its type and display level. It then reads
        // the "city_building_button" row for that type and walks up to five button slots, and each
        // slot is offered only inside its level window.
        if (bInfo != null) 
        {
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(bInfo.BuildID, "city_building");
            EventDelegate btnEvent = null;
            // This branch is taken for every state other than creating; a building being created
            // falls to the else branch and gets only a speed-up button.
            if (bInfo.State == buildState.normal || bInfo.State != buildState.creating)
            {
                string itemType = dic["buildingtype"];
                Dictionary<string, string> dic_Btn = ConfigMgr.Instance.getLine(itemType, "city_building_button");
                if (dic_Btn != null) 
                {
                    // Slot keys run min_level1..5, max_level1..5, button1..5 and so on. For
                    // example, with min_level2 = 5, max_level2 = 30 and BuildLv = 3, slot 2 is
                    // skipped. If a cell fails TryParse, its bound stays 0; a max of 0 then skips
                    // the slot for any building above level 0.
                    for (int i = 0; i < 5; i++)
                    {
                        int MinLv = 0;
                        int MaxLv = 0;
                        int.TryParse(dic_Btn[string.Format("min_level{0}", i + 1)], out MinLv);
                        int.TryParse(dic_Btn[string.Format("max_level{0}", i + 1)], out MaxLv);
                        if (MinLv > bInfo.BuildLv || MaxLv < bInfo.BuildLv)
                            continue;

                        // button names the action, key_button is the I18N key for its label, and
                        // icon is the sprite name.
                        string btnCfg = dic_Btn[string.Format("button{0}", i + 1)];
                        string btnName = dic_Btn[string.Format("key_button{0}", i + 1)];
                        string btnIcon = dic_Btn[string.Format("icon{0}", i + 1)];

                        //建筑升级
                        switch (btnCfg)
                        {
                            case "upgrade":
                                // A normal building gets the build/upgrade button when its level
                                // is at most the configured maximum for its type; itemType is
                                // parsed as the integer value of BuildingType.
                                if (bInfo.State == buildState.normal && bInfo.BuildLv <= ConfigMgr.Instance.GetBuildMaxLv((BuildingType)int.Parse(itemType))) {
                                    btnEvent = new EventDelegate(this, "BtnItemShowBuildPan");
                                    AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                }
                                // A building in any other state gets a speed-up in place of
                                // upgrading: a destroy state speeds up demolition, and any other
                                // non-normal state speeds up construction. Both use btnCfg as the
                                // sprite, I18N key "25" as the label, and "speedUp" as the node
                                // name that guide lookups match.
                                if (bInfo.State == buildState.destroy)
                                {
                                    btnEvent = new EventDelegate(this, "BtnItemSpeedUp_Delete_Build");
                                    AddBtn(btnCfg, I18N.T("25"), btnEvent, "speedUp");
                                }
                                else if (bInfo.State != buildState.normal)
                                {
                                    btnEvent = new EventDelegate(this, "BtnItemSpeedUp_City");
                                    AddBtn(btnCfg, I18N.T("25"), btnEvent, "speedUp");
                                }
                                break;
                            //城市信息
                            case "city_info":
                                // EventDelegate(this, "name") binds a handler by its method-name
                                // string, so renaming any handler in this file breaks its button
                                // without a compile error.
                                btnEvent = new EventDelegate(this, "city_infoFunc");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //查看产出
                            case "view_output":
                                btnEvent = new EventDelegate(this, "BtnItemShowCheckPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //科技研究
                            case "research":
                                btnEvent = new EventDelegate(this, "BtnItemShowTechPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //策略研究
                            case "policy":
                                // The lambda handlers below run their request directly and do not
                                // close the panel themselves.
                                btnEvent = new EventDelegate(() =>
                                {
                                    SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //改制
                            case "reform":
                                btnEvent = new EventDelegate(() =>
                                {
                                    SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //圣物祭坛
                            case "holy":
                                btnEvent = new EventDelegate(() =>
                                {
                                    RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //传说圣物
                            case "hearsay":
                                btnEvent = new EventDelegate(() =>
                                {
                                    RelicsDataMgr.Instance.GetRelicLegendInfo();
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //徵兵
                            case "train":
                                btnEvent = new EventDelegate(this, "BtnItemShowTrainPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //察哨部队
                            case "trap":
                                btnEvent = new EventDelegate(this, "BtnItemShowTrapPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //治疗部队
                            case "heal":
                                btnEvent = new EventDelegate(this, "BtnItemShowTreatPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //魔法卡牌
                            case "view_spell":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIMagicCards");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //魔法经验
                            case "magic_power":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIMagicExp");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //查看防御
                            case "view_def":
                                btnEvent = new EventDelegate(this, "BtnItemShowCheckPan");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //修复陷阱
                            case "xiufuxianjing":
                                btnEvent = new EventDelegate(() =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_TreatArmy, TreatType.Trap);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //将领
                            case "hero":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIHero");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //将领官府
                            case "hero_job":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIHeroJob");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //探险
                            case "explore":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIExplor");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //外交
                            case "embassy":
                                btnEvent = new EventDelegate(this, "BtnItemShowUIEmbassy");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //魔法宝库
                            case "magic_box":
                                btnEvent = new EventDelegate(this, "Btn_Open_MagicCards_Treasure");
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //仓库
                            case "ForgeWarehouse":
                                btnEvent = new EventDelegate(() =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Forge_Warehouse, null);
                                }); 
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //锻造
                            case "ForgeEquip":
                                btnEvent = new EventDelegate(() =>
                                {
                                    UIMgr.Instance.Open(EUIPage.UI_Equip_Forge, null);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //订单: the trade order of the business building's city (its reply opens UI_Alliance_ACC_Order)
                            case "order":
                                // Closes first, then sends the request; the page opens when the
                                // reply arrives.
                                btnEvent = new EventDelegate(() =>
                                {
                                    Close();
                                    NetMgr.Instance.UINetAlliaceMsg.League_Indent_list_Request();
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //幸运签名
                            case "sign_in":
                                btnEvent = new EventDelegate(() =>
                                {
                                    NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request(2);
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                            //七日奖励
                            case "target":
                                if (!SevenDayData.Instance.IsOpenActivity)
                                    return;
                                btnEvent = new EventDelegate(() =>
                                {
                                    SevenDayData.Instance.OpenSevenDayAward();
                                });
                                AddBtn(btnIcon, I18N.T(btnName), btnEvent, btnCfg);
                                break;
                        }
                    }
                }
            }
            //正在升级，消除建设按钮，并升级按钮变为加速
            else
            {
                // While a building is being created, its slot table is ignored and one speed-up
                // button for the building queue is offered.
                btnEvent = new EventDelegate(this, "BtnItemSpeedUp_City");
                AddBtn("upgrade", I18N.T("25"), btnEvent, "speedUp");
            }
            // The shown level is the config row's level, lowered by one while updating or
            // creating. For example, a row with level 6 on a building that is still upgrading
            // shows "Lv.5".
            int bLv = int.Parse(dic["level"]);
            if (bInfo.State == buildState.updating || bInfo.State == buildState.creating)
                bLv -= 1;
            // The label reads as "<localized name> Lv.<n>", and the build strip is shown only
            // after it is filled.
            bm_Build_Name.text = string.Format("{0} Lv.{1}", I18N.T(dic["key_name"]), bLv.ToString());
            Bottom_Build.SetActive(true);
        }
    }

    //联盟建筑初始化
    private void SetAlliancePopInfo(CityBuildInfo bInfo) {
        // Alliance buildings read "union_building_button" by BuildID and walk four slots with no
        // level filter; unknown button names add nothing.
        if (bInfo != null) {
            EventDelegate btnEvent = null;
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(bInfo.BuildID, "union_building_button");
            if (dic != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    string btnCfg = dic[string.Format("button{0}", i + 1)];
                    string btnInfo = dic[string.Format("key_button{0}", i + 1)];
                    string btnPic = dic[string.Format("icon{0}", i + 1)];
                    switch (btnCfg)
                    {
                        case "union_details":
                           btnEvent = new EventDelegate(this, "Btn_union_details");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_build_manage":
                            btnEvent = new EventDelegate(this, "Btn_union_build_manage");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_signin":
                           // Several alliance slots bind to GoNeng_Tishi, which shows the notice
                           // dialog and closes the panel instead of opening a feature.
                           btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_gift":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_adventure":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_quest":
                            btnEvent = new EventDelegate(this, "Bnt_Union_Task");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_donate_troops":
                            btnEvent = new EventDelegate(() =>
                            {
                                UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate, null);
                            });
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_hire_troops":
                            btnEvent = new EventDelegate(() =>
                            {
                                AllianceBarracksData.Instance.Send_Barracks_Request();
                            });
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_log":
                            btnEvent = new EventDelegate(this, "Bnt_Union_Donate_Statistics");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_shop":
                            btnEvent = new EventDelegate(this, "OpenAllShop");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_tuangou":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_research":
                            btnEvent = new EventDelegate(this, "Btn_Union_Technology");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_war_event":
                            btnEvent = new EventDelegate(this, "Bnt_Alliance_War");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_relation":
                            btnEvent = new EventDelegate(this, "Bnt_Enemy_Alliance");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_meterial":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_resource":
                            btnEvent = new EventDelegate(this, "Bnt_Union_Res_Situation");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_donate_res":
                            btnEvent = new EventDelegate(this, "Bnt_Union_Donate_Res");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_donate_treasure":
                            btnEvent = new EventDelegate(this, "Bnt_Union_Donate_Item");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_comment":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                        case "union_message":
                            btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            break;
                    }
                }
            }
            // The name is left empty when dic was null above. The label shows bInfo.BuildLv
            // directly, unlike the city path.
            bm_Build_Name.text = string.Format("{0} Lv.{1}", dic != null ? I18N.T(dic["key_name"]) : string.Empty, bInfo.BuildLv);
            Bottom_Build.SetActive(true);
        }
    }

    /// <summary>
    /// 创建button
    /// </summary>
    private void AddBtn(string pic, string title, EventDelegate btnEvent, string btnID)
    {
        // The template's sprite and label are set first, and the template is then cloned, so the
        // clone keeps these values. The clone is named btnID so Show_Guide_On_Btn can find it by
        // name, and it is not parented until FinishToShowBtns moves it under BtnRoot.
        UISprite sp = BtnItem.GetComponent<UISprite>();
        if (sp != null)
        {
            // MakePixelPerfect resizes the sprite to the native size of the newly chosen image.
            sp.spriteName = pic;
            sp.MakePixelPerfect();
        }
        BtnItemInfo.text = title;
        GameObject btnIns = Instantiate(BtnItem) as GameObject;
        btnIns.name = btnID;
        btnIns.GetComponent<UIButton>().onClick.Add(btnEvent);
		BtnList.Add(btnIns);
	}

    /// <summary>
    /// 显示界面 包含类型野地界面 联盟界面  主城界面
    /// </summary>
    /// <param name="obj">摄像机焦点位置GameObject</param>
    /// <param name="scale">调整界面比例</param>
    /// <param name="isshan">没有按钮时也显示界面</param>
    /// <param name="isKingDom">是否野外场景</param>
    private bool ShowPopup(GameObject obj, float scale, bool isshan = false, bool isKingDom = false,PointInfo pinfo = null)
	{
        // With no buttons, the popup is shown only when isshan asks for it; otherwise the user
        // gets a notice and the panel closes. The false result also clears UIMgr's open flag in
        // the caller.
        if (BtnList.Count == 0 && isshan == false)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("city_interior_error"));
            Close();
            return false;
        }
        // An object named "land30" is anchored 2 units right of its x at a fixed height of -18.
        // Any other object is anchored at its own world position.
        if (obj.name == "land30")
        {
            m_Target_GO = new Vector3(obj.transform.position.x + 2 , -18, obj.transform.position.z);
       }
        else if (!isKingDom)
        {
            m_Target_GO = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
        }
        else 
            m_Target_GO = new Vector3(obj.transform.position.x, obj.transform.position.y, obj.transform.position.z);
        //调整行军小兵的位置
        if (pinfo != null && pinfo.Ptype == PointType.type_march)
        {
            // March points are anchored 8 units behind the army on z, overriding the position
            // chosen above.
            m_Target_GO = new Vector3(pinfo.obj.transform.position.x, pinfo.obj.transform.position.y, pinfo.obj.transform.position.z - 8);
		}
        //主界面比例设置
        PopupWindow.transform.localScale = new Vector3(scale, scale, 1);

        //设置UI模型位置
        PopupWindow.transform.localPosition = UIUsefulTool.GetScreenPos(m_camera, m_Target_GO);
        
        // Must run after the position and scale are set, because its bound test reads
        // PopupWindow's local position and its button layout reads the scale.
        FinishToShowBtns();
        //移动主界面到设定位置
        PopupWindow.SetActive(true);
        // After half a second, Update_Popup_Position may close the panel when a drag carries the
        // popup out of bounds.
        Invoke("Set_UI_Opend_State", 0.5f);
        return true;
    }

    /// <summary>
    /// Counts the button tweens that have finished since the last reset.
    /// </summary>
    private int counter;
    //弹出界面碰撞盒生效
    private void EnableButtonCollider(GameObject btn)
	{
        // Each finished tween adds one, and the colliders switch on together with the last one.
        // With 3 buttons, the first two calls return early and the third enables all three and
        // resets the count to 0.
        counter++;
		if(counter < BtnList.Count) return;
		for(int i = 0; i < BtnList.Count; ++i)
		{
			BtnList[i].GetComponent<BoxCollider>().enabled = true;
		}
        counter = 0;
        if (TouchPanel.activeInHierarchy)
        {
            // The blocking layer is hidden once the buttons can be clicked, so taps pass through
            // to them.
            TouchPanel.SetSafeActive(false);
        }
        // Tells the guide system that the popup's buttons are now ready to be targeted.
        GuideMgr.Instance.IsCanToGet = true;
	}

    private void FinishToShowBtns()
    {
        // A non-zero component means the popup sits outside the safe area on that axis, so the
        // scene camera is panned first. The city camera uses MainCamMovePos, while the kingdom and
        // alliance drags use Set_Pos_Smooth with 4.
        Vctor2 vctor2 = UI_PosX_is_Legal();
        if (vctor2.x != 0 || vctor2.y !=0)
        {
            Floats_TDB targert = camera_move_pos_X(vctor2);
            //城内
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                CitySceneMgr.Instance.MainCamMovePos(targert._One, targert._Two);
            }
            //野外
            else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                 KindomSceneMgr.Instance.m_CameraDrag.Set_Pos_Smooth(targert._One, targert._Two, 4);
            }
            else
            {
                 //联盟
                 AllianceSceneMgr.Instance.m_Drag_Alliance.Set_Pos_Smooth(targert._One, targert._Two, 4);
            }
        }

        // The popup's scale is handed to SetGridChild so each button is parented at a matching
        // scale.
        float s = PopupWindow.transform.localScale.x;
        int num = 0;

        TweenPosition btnpos = null;
        if (BtnList.Count > 0)
        {
            List<Vector3> targets = new List<Vector3>();
            // Each layout is an arc above the target, lifted by center. For example, three buttons
            // end at (-117,145), (0,185) and (117,145).
            float center = 115f;

            if (BtnList.Count == 1)
            { 
                targets.Add(new Vector3(0, 70 + center, 0));
            }
            else if (BtnList.Count == 2)
            { 
                targets.Add(new Vector3(-74, 57 + center, 0));
                targets.Add(new Vector3(74, 57 + center, 0));
            }
            else if (BtnList.Count == 3)
            {
                targets.Add(new Vector3(-117, 30 + center, 0));
                targets.Add(new Vector3(0, 70 + center, 0));
                targets.Add(new Vector3(117, 30 + center, 0));
            }
            else if (BtnList.Count == 4)
            {
                targets.Add(new Vector3(-152, -7 + center, 0));
                targets.Add(new Vector3(-62, 65 + center, 0));
                targets.Add(new Vector3(62, 65 + center, 0));
                targets.Add(new Vector3(152, -7 + center, 0));
            }
            else
            {
                targets.Add(new Vector3(-152, -18 + center, 0));
                targets.Add(new Vector3(-90, 47 + center, 0));
                targets.Add(new Vector3(0, 70 + center, 0));
                targets.Add(new Vector3(90, 47 + center, 0));
                targets.Add(new Vector3(152, -18 + center, 0));
            }

            // The loop is bounded by the layout size as well as the list, so at most five buttons
            // are placed and tweened.
            for (int i = 0; i < BtnList.Count && i < targets.Count; ++i)
            {
                btnpos = BtnList[i].GetComponent<TweenPosition>();
                if (btnpos != null)
                    btnpos.to = targets[i] - BtnRoot.transform.localPosition;
                UIUsefulTool.SetGridChild(BtnList[i], BtnRoot.transform, s);

                UIPlayTween pt = BtnList[i].GetComponent<UIPlayTween>();
                if (pt != null)
                {
                    // The finish callback is bound by name, and its first parameter is set to this
                    // button's GameObject so EnableButtonCollider receives it. Play(true) then
                    // starts the tween forward.
                    var e = new EventDelegate(this, "EnableButtonCollider");
                    e.parameters[0] = new EventDelegate.Parameter(BtnList[i], "gameObject");
                    pt.onFinished.Add(e);
                    pt.Play(true);
                }
            }
        }
        else
        {
            // With no buttons, no tween will ever call EnableButtonCollider, so the blocking layer
            // is hidden here.
            TouchPanel.SetSafeActive(false);
        }
    }

    /// <summary>
    /// 根据界面位置和类型计算摄像机位置
    /// </summary>
    /// <param name="_state"></param>
    /// <returns></returns>
    private Floats_TDB camera_move_pos_X(Vctor2 _state) {
        // Converts an out-of-bounds flag into camera movement on the ground plane; screen y
        // becomes world z. An axis whose flag is 0 contributes 0.
        float move_x = 0;
        float move_y = 0; 
        Vector3 cor = m_camera.transform.position;
        // Slant distance from the camera to the ground along its view axis: height above the
        // ground divided by the cosine of the angle from vertical. For example, a height of 50
        // with a pitch of 60° gives 50 / cos 30° ≈ 57.7.
        float d = (cor.y - m_camera_posY) / Mathf.Cos(Mathf.Deg2Rad * (90 - m_camera.transform.rotation.eulerAngles.x));
        // The bound markers are read through the UI camera's viewport and re-cast into the scene
        // at that distance, so v1 and v2 are the world points under the bottom-left and top-right
        // bounds.
        Vector3 v1 = UIMgr.Instance.uiCamera.WorldToViewportPoint(m_Pos_Min.transform.position);
        Vector3 v2 = UIMgr.Instance.uiCamera.WorldToViewportPoint(m_Pos_Max.transform.position);
        v1 = m_camera.ViewportToWorldPoint(new Vector3(v1.x, v1.y, d));
        v2 = m_camera.ViewportToWorldPoint(new Vector3(v2.x, v2.y, d));
        // v3 is the world point under the screen centre.
        Vector3 v3 = m_camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, d));
        // The city result adds v3, while the alliance and kingdom results are the bare difference
        // between the target and the crossed bound. Each scene adds its own fixed margin on z.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City) 
        {
            
            //需要向左滑动
            if (_state.x < 0)
            {
                //左侧超出范围
                move_x = v3.x + m_Target_GO.x - v1.x;
            }//需要向右滑动
            else if (_state.x > 0)
            {
                //UI右侧超出范围
                move_x = v3.x + m_Target_GO.x - v2.x;
            }
            //需要向下滑动
            if (_state.y < 0)
            {
                // Moving by target minus bound brings the target onto the crossed bound; 25 is the
                // city's extra margin at the bottom.
                move_y = v3.z + m_Target_GO.z - v1.z + 25;
            }//需要向上滑动
            else if (_state.y > 0) 
            {
                move_y = v3.z + m_Target_GO.z - v2.z + 5;
            }
        }
        else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
        {
            //需要向左滑动
            if (_state.x < 0)
            {
                //左侧超出范围
                move_x = m_Target_GO.x - v1.x;
            }//需要向右滑动
            else if (_state.x > 0)
            {
                //UI右侧超出范围
                move_x = m_Target_GO.x - v2.x ;
            }
            //需要向下滑动
            if (_state.y < 0)
            {
                // The alliance scene uses +20 at the bottom and -2 at the top.
                move_y = m_Target_GO.z - v1.z + 20;
            }//需要向上滑动
            else if (_state.y > 0)
            {
                move_y = m_Target_GO.z - v2.z - 2;
            }

        }
        else
        {
            //需要向左滑动
            if (_state.x < 0)
            {
                //左侧超出范围
                move_x = m_Target_GO.x - v1.x;
            }//需要向右滑动
            else if (_state.x > 0)
            {
                //UI右侧超出范围
                move_x = m_Target_GO.x - v2.x ;
            }
            //需要向下滑动
            if (_state.y < 0)
            {
                // The kingdom scene uses +5 at the bottom and -5 at the top.
                move_y = m_Target_GO.z - v1.z + 5;
            }//需要向上滑动
            else if (_state.y > 0)
            {
                move_y = m_Target_GO.z - v2.z - 5;
            }
        }
        // _One carries the x movement and _Two the z movement, in the order FinishToShowBtns
        // passes them on.
        Floats_TDB targert = new Floats_TDB(move_x, move_y);
        return targert;
    }

    /// <summary>
    /// 拖拽过程中更新详细界面位置
    /// </summary>
    /// <param name="e"></param>
    private void Update_Popup_Position(CoreEvent<bool> e) {
        // Moving armies are skipped, so their popup stays where it opened. Otherwise the popup
        // follows the target while the camera moves and, once opened, closes when the target
        // drifts past the bounds.
        if (!Targert_is_MarchArmy) 
        {
            PopupWindow.transform.localPosition = UIUsefulTool.GetScreenPos(m_camera, m_Target_GO);
            if (is_UI_Opend == true)
            {
                switch (SceneMgr.Instance.Cur_Scene)
                {
                    case Scene_Type.Scene_KingDom:
                    case Scene_Type.Scene_Alliance:
                        // The kingdom and alliance scenes allow 20 units of slack on each side.
                        // For example, with m_X_Min_Pos = -W/2 + 261, the panel closes once x
                        // drops below -W/2 + 241.
                        if (PopupWindow.transform.localPosition.x < m_X_Min_Pos - 20
                           || PopupWindow.transform.localPosition.x > m_X_Max_Pos + 20
                           || PopupWindow.transform.localPosition.y < m_Y_Min_Pos - 20
                           || PopupWindow.transform.localPosition.y > m_Y_Max_Pos + 20)
                        {
                            UIMgr.Instance.CloseUITouchPanel();
                        }
                        break;
                    case Scene_Type.Scene_City:
                        // The city allows 40 units of vertical slack in place of 20.
                        if (PopupWindow.transform.localPosition.x < m_X_Min_Pos - 20
                        || PopupWindow.transform.localPosition.x > m_X_Max_Pos + 20
                        || PopupWindow.transform.localPosition.y < m_Y_Min_Pos - 40
                        || PopupWindow.transform.localPosition.y > m_Y_Max_Pos + 40)
                        {
                            UIMgr.Instance.CloseUITouchPanel();
                        }
                        break;
        
                }
            }
        }
    }

    /// <summary>
    /// 野地主界面设置
    /// </summary>
    /// <param name="Pinfo"></param>
    private void SetLandInfo(PointInfo Pinfo)
    {
        // Pinfo is the same object stored in CSPointInfo by ShowWildPopup, so this assignment
        // keeps that object unchanged.
        DataMgr.Instance.CSPointInfo.userName = Pinfo.userName;
        Vctor2 Pos = new Vctor2(Pinfo.GridX, Pinfo.GridY);
        // A type without a case builds no strip and no buttons, so ShowPopup closes the panel with
        // a notice.
        switch (Pinfo.Ptype)
        {
            case PointType.type_terrain:
                PointType_Terrain(Pinfo);
                break;
            case PointType.type_none:
                PointType_KongDi(Pos, Pinfo);
                break;
            //玩家城破类型
            case PointType.type_playercastle:
                PointType_ChengBao(Pos, Pinfo);
                break;
            case PointType.type_guildcastle:
                PointType_Guildcastle(Pos, Pinfo);
                break;
            //农田类型
            case PointType.type_resourcepoint:
                ResoureType_nongtian(Pos, Pinfo);
                break;
            //土著城破类型
            case PointType.type_tribecastle:
                MonsterType_Manzu(Pos, Pinfo);
                break;
            //野怪类型
            case PointType.type_monster:
                MonsterType_YeGuai(Pos, Pinfo);
                break;
            //行军类型
            case PointType.type_march:
                PointType_March(Pinfo);
                break;
            //圣物类型
            case PointType.type_Relic:
                PointType_Relic(Pos, Pinfo);
                break;
        }
    }

    /*
    *
    *有时候有些野生的土地也是需要然界面弹出的（但主要的是地形风景不需要）
    * 
    */
    private void PointType_Terrain(PointInfo pinfo)
    {
        // Terrain shows its userName as the title and position, and reads button row 0 (the
        // literal 000).
        Bottom_Empt = getChild("Popup/bm_Empt").gameObject;
        bmEmp_Name = getElement<UILabel>(Bottom_Empt.transform, "lbl_Name");
        bmEmp_Pos = getElement<UILabel>(Bottom_Empt.transform, "lbl_Pos");
        bmEmp_Name.text = pinfo.userName;
        DataMgr.Instance.CSPointInfo.grid_name = pinfo.userName;
        bmEmp_Pos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridX, pinfo.GridY);
        Bottom_Empt.SetActive(true);
        SetMaplandBtns(000, pinfo);
    }

    //空地处理做个介绍
    private void PointType_KongDi(Vctor2 vec, PointInfo pinfo)
    {
        // An empty tile shows the land-type name and its coordinates. Tapping the name background
        // calls OpenAddPanel.
        Bottom_Empt = getChild("Popup/bm_Empt").gameObject;
        bmEmp_Name = getElement<UILabel>(Bottom_Empt.transform, "lbl_Name");
        bmEmp_Pos = getElement<UILabel>(Bottom_Empt.transform, "lbl_Pos");
        bmEmp_Pos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridX, pinfo.GridY);
        setButtonClickEvent(Bottom_Empt.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_Empt.SetActive(true);
        // Tells BtnItemShowZhanling that an order from this tile marches out to station.
        csmarch_Type = march_Type.station_go;
        string Cur_grid = vec.x.ToString() + "_" + vec.y.ToString();
        // A garrison is looked up only when the tile has a scene entry with a UI object and its
        // march id is in the marching list.
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec) && KindomSceneMgr.Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            marchinfo info = null;
            //先确认驻军是否在列表中
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid))
            {
                info = DataMgr.Instance.marchingInfoDictionary[KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid];
            }
            //是行军驻军 ：是我自己的  是同盟中别人的   不是同盟的别人的  
            if (info != null)
            {
                DataMgr.Instance.CSmarchInfo = info;
                bmEmp_Name.text = info.UserName;
                //就3个情况
                if (info.UserID == DataMgr.Instance.UserData.UserID)
                {
                    // Button rows by owner: 16 for the user's own garrison, 17 for one of the same
                    // league, and 18 for anyone else.
                    SetMaplandBtns(16, pinfo);
                }
                else if (DataMgr.Instance.Leagueid_Is_My(info.league_id))
                {
                    SetMaplandBtns(17, pinfo);
                }
                else
                {
                    SetMaplandBtns(18, pinfo);
                }
            }
            else
            {
                // With no garrison, the tile shows as plain land and uses row 1.
                bmEmp_Name.text = I18N.T(string.Format("MapLandType_{0}", 0));
                SetMaplandBtns(1, pinfo);
            }
        }
        else
        {
            bmEmp_Name.text = I18N.T(string.Format("MapLandType_{0}", 0));
            SetMaplandBtns(1, pinfo);
        }
        // The stored name is the land-type text even when the title shows a garrison owner.
        DataMgr.Instance.CSPointInfo.grid_name = I18N.T(string.Format("MapLandType_{0}", 0));
    }

    //圣物处理
    private void PointType_Relic(Vctor2 vec, PointInfo pinfo)
    {
        // A relic tile shows the relic's name for its id and level, and stores that name for
        // OpenAddPanel.
        Bottom_Empt = getChild("Popup/bm_Empt").gameObject;
        bmEmp_Name = getElement<UILabel>(Bottom_Empt.transform, "lbl_Name");
        bmEmp_Pos = getElement<UILabel>(Bottom_Empt.transform, "lbl_Pos");
        bmEmp_Pos.text = UIUsefulTool.FormatKXYPos(pinfo.kingid, pinfo.GridX, pinfo.GridY);
        setButtonClickEvent(Bottom_Empt.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_Empt.SetActive(true);
        csmarch_Type = march_Type.station_go;
        string name = FGetTableValue.Get_Relic_Name(pinfo.m_Relic_id, pinfo.m_Relic_Level);
        bmEmp_Name.text = name;
        DataMgr.Instance.CSPointInfo.grid_name = name;
        string Cur_grid = vec.x.ToString() + "_" + vec.y.ToString();
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec) && KindomSceneMgr.Instance.m_Kland_Dic[vec].m_UI_GO != null)
        {
            marchinfo info = null;
            //先确认驻军是否在列表中
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid))
            {
                info = DataMgr.Instance.marchingInfoDictionary[KindomSceneMgr.Instance.m_Kland_Dic[vec].m_marchid];
            }
            //是行军驻军 ：是我自己的  是同盟中别人的   不是同盟的别人的  
            if (info != null && info.MType == march_Type.excavate_relic_stay)
            {
                // Only a march staying to dig counts as the relic's occupier: rows 44, 45 and 46
                // by owner, and row 43 when the relic is free.
                DataMgr.Instance.CSmarchInfo = info;
                //就3个情况
                if (info.UserID == DataMgr.Instance.UserData.UserID)
                {
                    SetMaplandBtns(44, pinfo);
                }
                else if (DataMgr.Instance.Leagueid_Is_My(info.league_id))
                {
                    SetMaplandBtns(45, pinfo);
                }
                else
                {
                    SetMaplandBtns(46, pinfo);
                }
            }
            else
            {
                SetMaplandBtns(43, pinfo);
            }
        }
        else
        {
            SetMaplandBtns(43, pinfo);
        }
    }

    //玩家城堡处理
    private void PointType_ChengBao(Vctor2 vec, PointInfo info)
    {   
        // The city strip is shared by player and league castles; its position label is cached in
        // bmRes_Pos, the same field the resource strip uses.
        Bottom_City = getChild("Popup/bm_City").gameObject;
        bmCity_UserName = getElement<UILabel>("Popup/bm_City/lbl_PlayerName");
        bmCity_CityName = getElement<UILabel>("Popup/bm_City/lbl_CityName");
        bmCity_AGrid = getElement<UIGrid>("Popup/bm_City/GainGrid");
        bmCity_AItem = getChild("Popup/bm_City/spr_Gain").gameObject;
        bmCity_Spr_Magic = getElement<UISprite>("Popup/bm_City/spr_Magic");
        bmRes_Pos = getElement<UILabel>("Popup/bm_City/lbl_Pos");
        bmCity_UserName.text = info.userName;
        bmCity_CityName.text = info.grid_name;
        bmRes_Pos.text = UIUsefulTool.FormatKXYPos(info.kingid, info.GridX, info.GridY);
        setButtonClickEvent(Bottom_City.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_City.SetActive(true);
        //点击自己建造的主城
        if (info.userID == DataMgr.Instance.UserData.UserID)
        {
           // Rows 2, 3 and 4 serve the user's own castle, a league member's castle and any other
           // castle.
           SetMaplandBtns(2, info);
        }
        //点击联盟其他成员的主城
        else if (DataMgr.Instance.Leagueid_Is_My(info.league_id))
        {
            SetMaplandBtns(3, info);
        }
        else //点击非联盟成员的主城
        {
            SetMaplandBtns(4, info);
        }
    }

    //联盟城堡的处理
    private void PointType_Guildcastle(Vctor2 vec, PointInfo info)
    {
        Bottom_City = getChild("Popup/bm_City").gameObject;
        bmCity_UserName = getElement<UILabel>("Popup/bm_City/lbl_PlayerName");
        bmCity_CityName = getElement<UILabel>("Popup/bm_City/lbl_CityName");
        bmCity_AGrid = getElement<UIGrid>("Popup/bm_City/GainGrid");
        bmCity_AItem = getChild("Popup/bm_City/spr_Gain").gameObject;
        bmCity_Spr_Magic = getElement<UISprite>("Popup/bm_City/spr_Magic");
        bmRes_Pos = getElement<UILabel>("Popup/bm_City/lbl_Pos");
        // Both labels combine tag and name in different brackets: tag "ABC" and name "Foo" give
        // "[ABC]Foo" and "(ABC)Foo".
        bmCity_UserName.text = string.Format("[{0}]{1}", info.league_tag, info.League_name);
        bmCity_CityName.text = string.Format("({0}){1}", info.league_tag, info.League_name);
        bmRes_Pos.text = UIUsefulTool.FormatKXYPos(info.kingid, info.GridX, info.GridY);
        setButtonClickEvent(Bottom_City.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_City.SetActive(true);
        // This compares the castle's league id directly with the user's LeagueID and picks row 14
        // for the user's own league or row 15 otherwise.
        if (info.league_id == DataMgr.Instance.UserData.LeagueID)
        {
            SetMaplandBtns(14, info);
        }
        else
        {
            SetMaplandBtns(15, info);
        }
    }

    //土著城堡的处理
    private void MonsterType_Manzu(Vctor2 vec, PointInfo info)
    {
        Bottom_Boss = getChild("Popup/bm_Boss").gameObject;
        bmBoss_Name = getElement<UILabel>("Popup/bm_Boss/lbl_Name");
        bmBoss_Pos = getElement<UILabel>("Popup/bm_Boss/lbl_Pos");
        // The camp name comes from its army id and level and is stored for OpenAddPanel; the camp
        // uses row 10.
        bmBoss_Name.text = FGetTableValue.Get_Barbarian_camp_Name(info.castle_Army_ID, info.grid_level);
        DataMgr.Instance.CSPointInfo.grid_name = bmBoss_Name.text;
        bmBoss_Pos.text = UIUsefulTool.FormatKXYPos(info.kingid, info.GridX, info.GridY);
        setButtonClickEvent(Bottom_Boss.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_Boss.SetActive(true);
        // After the buttons are set, EmployBarianMgr is told which camp was tapped.
        SetMaplandBtns(10, info);
        //任务列表
        EmployBarianMgr.Instance.OnChangeGetBarianInfo(info.GridX, info.GridY);
    }


    //野怪城堡的处理
    private void MonsterType_YeGuai(Vctor2 vec, PointInfo info) 
    {
        Bottom_Boss = getChild("Popup/bm_Boss").gameObject;
        bmBoss_Name = getElement<UILabel>("Popup/bm_Boss/lbl_Name");
        bmBoss_Pos = getElement<UILabel>("Popup/bm_Boss/lbl_Pos");
        // Monsters use row 9; their name depends on the army id alone.
        bmBoss_Name.text = FGetTableValue.Get_Boss_Name(info.castle_Army_ID);
        DataMgr.Instance.CSPointInfo.grid_name = bmBoss_Name.text;
        bmBoss_Pos.text = UIUsefulTool.FormatKXYPos(info.kingid, info.GridX, info.GridY);
        setButtonClickEvent(Bottom_Boss.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_Boss.SetActive(true);
        SetMaplandBtns(9, info);
    }

    //军队类型处理
    private void PointType_March(PointInfo pinfo)
    {
        // The march strip is found under PopupWindow. Its labels show the owner and "To:
        // K:<kingdom> X:<x> Y:<y>" from the march target, and log lines mark each step.
        Log.W("UITouchPahel PointType_March ------0");
        marchinfo info = pinfo.marchInfo;
        Log.W("UITouchPahel PointType_March ------1");
        DataMgr.Instance.CSmarchInfo = pinfo.marchInfo;
        Log.W("UITouchPahel PointType_March ------2");
        Transform bmPanel = getChild(PopupWindow.transform, "bm_March");
        Log.W("UITouchPahel PointType_March ------3");
        if (bmPanel == null)
        {
            Log.W("UITouchPahel PointType_March error!!!------ bmPanel == null!!!!");
        }
        string nameStr = info.UserName;
        Log.W("UITouchPahel PointType_March ------4");
        getElement<UILabel>(bmPanel, "PlayerInfo/lbl_Name").text = nameStr;
        Log.W("UITouchPahel PointType_March ------5");
        getElement<UILabel>(bmPanel, "PosBg/lbl_Pos").text = string.Format("To: K:{0} X:{1} Y:{2}",info.Kingdom_id, info.TargetX, info.TargetY);
        Log.W("UITouchPahel PointType_March ------6");
        bmPanel.gameObject.SetActive(true);
        Log.W("UITouchPahel PointType_March ------7");
        //我自己的部队
        if (info.UserID == DataMgr.Instance.UserData.UserID)
        {
            Log.W("UITouchPahel PointType_March ------8");
            // Outbound march types use row 40, and types that Judge_March_Back accepts use row 41.
            // Any other type of the user's own logs an error and gets no buttons.
            if (info.MType == march_Type.attack_go || info.MType == march_Type.hero_go
                || info.MType == march_Type.march_massing_go || info.MType == march_Type.mass_go || info.MType == march_Type.resource_go
                || info.MType == march_Type.station_go || info.MType == march_Type.trade_go || info.MType == march_Type.tribeCastle_go
                || info.MType == march_Type.transport_res_go || info.MType == march_Type.transport_army_go || info.MType == march_Type.spy_go
                || info.MType == march_Type.league_army_go || info.MType == march_Type.league_army_hire || info.MType == march_Type.league_donation_go
                || info.MType == march_Type.attack_league_go || info.MType == march_Type.aid_army_go || info.MType == march_Type.excavate_relic_go)
            {
                SetMaplandBtns(40, pinfo);
            }
            else if (DataMgr.Instance.Judge_March_Back(info.MType))
            {
                SetMaplandBtns(41, pinfo);
            }
            else
                Log.E("错误行军类型！  MarchType:{0}", info.MType.ToString());
        }
        else
        {
            // Other players' marches use row 42.
            SetMaplandBtns(42, pinfo);
        }
    }

    //农田处理
    private void ResoureType_nongtian(Vctor2 vec, PointInfo info)
    {
        Bottom_Res = getChild("Popup/bm_Res").gameObject;
        bmRes_PInfo = getChild("Popup/bm_Res/PlayerInfo").gameObject;
        bmRes_PName = getElement<UILabel>("Popup/bm_Res/PlayerInfo/lbl_Name");
        bmRes_ResName = getElement<UILabel>("Popup/bm_Res/lbl_ResName");
        bmRes_ResNum = getElement<UILabel>("Popup/bm_Res/lbl_ResNum");
        bmRes_Pic = getElement<UISprite>("Popup/bm_Res/spr_ResPic");
        bmRes_Pos = getElement<UILabel>("Popup/bm_Res/lbl_Pos");
        // The icon key is "res_" plus the integer value of Rtype; a value of 2 gives "res_2".
        string cfgkey = "res_" + (int)info.Rtype;
        bmRes_Pic.spriteName = ConfigMgr.Instance.getValue(cfgkey, "name", "appkeyicon");
        bmRes_ResName.text = FGetTableValue.Get_Gather_point_Name(info.castle_Army_ID, info.grid_level);
        DataMgr.Instance.CSPointInfo.grid_name = bmRes_ResName.text;
        // N0 groups the count with separators, so 12345 shows as "12,345".
        bmRes_ResNum.text = string.Format("{0:N0}", info.res_army_count);
        bmRes_Pos.text = UIUsefulTool.FormatKXYPos(info.kingid, info.GridX, info.GridY);
        setButtonClickEvent(Bottom_Res.transform.FindChild("NameBg").GetComponent<UIButton>(), this, "OpenAddPanel");
        Bottom_Res.SetActive(true);
        // Any occupy order sent from here marches out to gather.
        csmarch_Type = march_Type.resource_go;
        // This assumes LandBuildingInfo holds an entry for vec. The point counts as occupied when
        // the army id on it is in the marching list with a resource_stay march.
        if(DataMgr.Instance.marchingInfoDictionary.ContainsKey(DataMgr.Instance.LandBuildingInfo[vec].ArmyOnRes_id) && DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].ArmyOnRes_id] != null && DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].ArmyOnRes_id].MType == march_Type.resource_stay)
        {
            marchinfo ms = DataMgr.Instance.marchingInfoDictionary[DataMgr.Instance.LandBuildingInfo[vec].ArmyOnRes_id];
            DataMgr.Instance.CSmarchInfo = ms;
            bmRes_PInfo.SetActive(true);
            if (ms.UserID == DataMgr.Instance.UserData.UserID)
            {
                // Rows 6, 7 and 8 serve the user's own gatherers, league members' gatherers and
                // others'. Row 5 serves an unoccupied point.
                SetMaplandBtns(6, info);

            }
            else if (DataMgr.Instance.Leagueid_Is_My(ms.league_id))
            {
                SetMaplandBtns(7, info);
            }
            else
            {
                SetMaplandBtns(8, info);
            }
            // The occupier's id and name are copied into the point so later handlers such as trade
            // and player info act on the gatherer.
            info.userID = ms.UserID;
            info.userName = ms.UserName;
            // Asks the server for the point's details with flag 0; "hire" sends the same request
            // with 1.
            NetMgr.Instance.UINetKingdomMap.Resource_detail_info_request(vec.x, vec.y, 0);
        }
        else
        {
            bmRes_PInfo.SetActive(false);
            SetMaplandBtns(5, info);
        }
    }

    /// <summary>
    /// 单独更新农田资源
    /// </summary>
    /// <param name="info"></param>
    private void OnUpdate_Res_Num(CoreEvent<PointInfo> info) { 
        // Event wrapper that unpacks the point for Update_Res_Num.
        Update_Res_Num(info.Data);
    }

    /// <summary>
    /// Copies the count, speed and time left into CSPointInfo and shows the count. When both speed
    /// and time are positive, it restarts the one-second countdown in Udate_resNum, cancelling any
    /// earlier one first.
    /// </summary>
    public void Update_Res_Num(PointInfo info)
    {
       
        DataMgr.Instance.CSPointInfo.res_army_count = info.res_army_count;
        DataMgr.Instance.CSPointInfo.res_speed = info.res_speed;
        DataMgr.Instance.CSPointInfo.res_lefttime = info.res_lefttime;
        ResCollectSpeed = info.res_speed;
        bmRes_PName.text = info.userName;
        //资源数量每秒钟跳动
        bmRes_ResNum.text = info.res_army_count.ToString();
        if (ResCollectSpeed > 0 && info.res_lefttime > 0 )
        {
            CancelInvoke("Udate_resNum");
            InvokeRepeating("Udate_resNum",1,1);
        }
    }


    private float ResCollectSpeed;
    /// <summary>
    /// Shows the stored count, then lowers it by the speed truncated to int and lowers the time
    /// left by one. For example, a count of 1000 at speed 3 shows 1000 and then stores 997, which
    /// the next tick shows. The countdown stops once the time left reaches 0.
    /// </summary>
    private void Udate_resNum()
    {
        bmRes_ResNum.text = DataMgr.Instance.CSPointInfo.res_army_count.ToString();
        DataMgr.Instance.CSPointInfo.res_army_count -= (int)ResCollectSpeed;
        DataMgr.Instance.CSPointInfo.res_lefttime--;
        if (DataMgr.Instance.CSPointInfo.res_lefttime <= 0)
        {
            DataMgr.Instance.CSPointInfo.res_lefttime = 0;
            CancelInvoke("Udate_resNum");
        }
    }

    /// <summary>
    /// Reads row statId of "map_stat_button", empties BtnList, and walks slots 1..5. Empty slots
    /// and unknown button names add nothing.
    /// </summary>
    private void SetMaplandBtns(int statId, PointInfo pInfo)
    {
        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(statId.ToString(), "map_stat_button");
        string btnCfg = string.Empty;
        string btnInfo = string.Empty;
        string btnPic = string.Empty;
        EventDelegate btnEvent = null;
        BtnList.Clear();
        for (int i = 1; i <= 5; i++)
        {
            btnCfg = dic[string.Format("button{0}", i)];
            btnInfo = dic[string.Format("key_button{0}", i)];
            btnPic = dic[string.Format("icon{0}",i)];
            if (btnCfg != string.Empty)
            {
                switch (btnCfg)
                {
                    case "jiancheng":
                        // Founding a city is offered only in the user's own kingdom, at level 15
                        // or more with fewer than 2 castles, or at level 21 or more with fewer
                        // than 3. For example, level 18 with 1 castle shows the button, level 18
                        // with 2 does not, and level 22 with 2 does.
                        if (DataMgr.Instance.CSPointInfo != null && DataMgr.Instance.CSPointInfo.kingid == DataMgr.Instance.UserData.KingID)
                        {
                            if (DataMgr.Instance.UserData.Level >= 15 && DataMgr.Instance.GetCastleCount(0) < 2
                                || DataMgr.Instance.UserData.Level >= 21 && DataMgr.Instance.GetCastleCount(0) < 3)
                            {
                                btnEvent = new EventDelegate(this, "BtnItemCreatCity");
                                AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            }
                        }
                        break;
                    //迁城
                    case "teleport":
                        btnEvent = new EventDelegate(this, "move_castle");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "occupation":
                        btnEvent = new EventDelegate(this, "BtnItemShowZhanling");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "lm_jiancheng":
                        // Founding a league castle needs a league, loaded league info, a castle
                        // state other than 1, and a "create_city" permission other than "0" for
                        // the user's rank. Moving one at 1289 needs state 1 and "move_city".
                        if (DataMgr.Instance.UserData.LeagueID != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo != null &&
                            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1 && FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "create_city") != "0")
                        {
                            btnEvent = new EventDelegate(this, "BtnCreat_AllianceCastle");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        }
                        break;
                    case "teleport_union":
                        if (DataMgr.Instance.UserData.LeagueID != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo != null &&
                            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1 && FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "move_city") != "0")
                        {
                            btnEvent = new EventDelegate(this, "BtnMove_AllianceCastle");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        }
                        break;
                    //点击玩家信息按钮判断
                    case "data":
                        btnEvent = new EventDelegate(this, "BtnItemOpenPlayerInfo");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "data_union":
                        btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "enter_city":
                        btnEvent = new EventDelegate(this, "BtnItemGetIntoCity");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "view_buff":
                        btnEvent = new EventDelegate(this, "OpenCityBuff");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "reinforce":
                        btnEvent = new EventDelegate(this, "Btn_Player_Aid_Info");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "transport":
                        btnEvent = new EventDelegate(this, "BtnItemShowTrade");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "scout":
                        btnEvent = new EventDelegate(this, "Btn_Recon_Request");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "attack":
                        btnEvent = new EventDelegate(this, "BtnItemAttack");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "buildup":
                        // Massing is offered on grid level 15 or more, or on a point owned by a
                        // league. The click itself then refuses with a notice when the user has no
                        // league.
                        if (DataMgr.Instance.CSPointInfo.grid_level >= 15 || DataMgr.Instance.CSPointInfo.league_id > 0)
                        {
                            btnEvent = new EventDelegate(() =>
                            {
                                if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
                                {
                                    UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"));
                                    return;
                                }
                                UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer, null);
                            });
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        }
                        break;
                    case "magic":
                        if(DataMgr.Instance.GetCityBuildCountByType(DataMgr.CCastleGuid, BuildingType.btype_mage_tower) == 0)
                            return;
                        btnEvent = new EventDelegate(this, "BtnItemOpenMagicUI");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "view":
                        // On a moving army, "view" is hidden for hero marches out and back and
                        // needs a known march; elsewhere it is always added.
                        if (Targert_is_MarchArmy)
                        {
                            if (DataMgr.Instance.CSmarchInfo != null && DataMgr.Instance.CSmarchInfo.MType != march_Type.hero_go
                                && DataMgr.Instance.CSmarchInfo.MType != march_Type.hero_back)
                            { 
                                btnEvent = new EventDelegate(this, "Open_Detial_Info");
                                AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            }
                        }
                        else
                        {
                            btnEvent = new EventDelegate(this, "Open_Detial_Info");
                            AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        }
                        break;
                    case "retreat":
                        //确保不是行军过来的
                        if (DataMgr.Instance.CSPointInfo == null || DataMgr.Instance.CSPointInfo.marchInfo == null ||
                            !DataMgr.Instance.Judge_March_Back(DataMgr.Instance.CSPointInfo.marchInfo.MType))
                        {
                            // Massing marches and hired armies get no retreat button.
                            if (DataMgr.Instance.CSmarchInfo.MType != march_Type.march_massing_go && DataMgr.Instance.CSmarchInfo.MType != march_Type.league_army_hire)
                            {
                                btnEvent = new EventDelegate(this, "BtnItemArmyGoBack");
                                AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                            }
                        }
                        break;
                    case "hire":
                        btnEvent = new EventDelegate(this,"hireButtonFunc");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "buy_off":
                        btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "title":
                        btnEvent = new EventDelegate(this, "GoNeng_Tishi");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "donation":
                        btnEvent = new EventDelegate(this,"Btn_Alliance_Donation");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "enter_union":
                        btnEvent = new EventDelegate(this,"Btn_Enter_Alliance");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "union_buff":
                        btnEvent = new EventDelegate(() =>
                        {
                            UIMgr.Instance.Open(EUIPage.UI_Open_Alliance_Buff, null);
                        });
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "attack2":
                        btnEvent = new EventDelegate(this, "BtnItemShowZhanling");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    //加速集结倒计时
                    case "speedup":
                        if (DataMgr.Instance.CSmarchInfo != null && DataMgr.Instance.CSmarchInfo.MType == march_Type.march_massing_go)
                            return;
                        btnEvent = new EventDelegate(this, "BtnItemSpeedUp_March");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "Relic_excavate":
                        btnEvent = new EventDelegate(this, "Excavate_Relic_Detial");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "Relic_Detial":
                        btnEvent = new EventDelegate(this, "Check_Relic_Detial");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                    case "attack3":
                        btnEvent = new EventDelegate(this, "BtnItemAttack");
                        AddBtn(btnPic, I18N.T(btnInfo), btnEvent, btnCfg);
                        break;
                }
            }
        }
    }

    private void hireButtonFunc()
    {
        // Same details request as the resource tap, with flag 1.
        NetMgr.Instance.UINetKingdomMap.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY,1);
    }

    private void OpenCityBuff() {
        UIMgr.Instance.Open(EUIPage.UI_BuffList, 0);
    }

    //功能暂未开放，敬请期待
    private void GoNeng_Tishi()
    {
        // Shows the notice dialog and closes the panel.
        UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("world_info_10"));
        Close();
    }

    private void BtnItemArmyGoBack() {
        // Armies that are staying on resources, garrisons or relics are recalled with a return
        // request. Armies still moving go through Get_March_Back. With no march, the panel just
        // closes.
        if (DataMgr.Instance.CSmarchInfo != null)
        {
            if (DataMgr.Instance.CSmarchInfo.MType == march_Type.resource_stay || DataMgr.Instance.CSmarchInfo.MType == march_Type.station_stay || DataMgr.Instance.CSmarchInfo.MType == march_Type.excavate_relic_stay)
            {
                NetMgr.Instance.UINetKingdomMap.Sendmarch_ReturnRequest(DataMgr.Instance.CSmarchInfo.marchID);
            }
            else
            {
                KindomSceneMgr.Instance.Get_March_Back(DataMgr.Instance.CSmarchInfo.marchID);
            }
        }
        Close();
    }

    //一级主界面————建设按钮弹出建设面板
    private void BtnItemShowBuildPan() {
        //指引消失
        if (TaskGuideMgr.Instance.is_Showing)
            TaskGuideMgr.Instance.Hide_Hand();
        
        // Opens the build page for the grid selected in the city, read from CSGridInfo.
        BuildPopData data = new BuildPopData(TimeQueueType.Building, DataMgr.Instance.CSGridInfo.Build.BuildID);
        UIMgr.Instance.Open(EUIPage.UI_BuildingPop, data);
        Close();
    }

    //一级主界面————查看按钮弹出查看界面
    private void BtnItemShowCheckPan()
    {
        // For a mage tower, this first requests tower info for each other castle not yet loaded.
        // It then opens the property page if the current castle's info is present; otherwise it
        // sets page id 330 and requests that info.
        if (DataMgr.Instance.CSGridInfo.Build.BuildType == BuildingType.btype_mage_tower) {
            //当前没有读到咒术塔的信息,就全部读取
            for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
            {
                if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.Instance.CastlesInfo[i].GUID) && DataMgr.Instance.CastlesInfo[i].GUID != DataMgr.CCastleGuid)
                {
                    NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.Instance.CastlesInfo[i].GUID, false);
                }
            }
            if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
            {
                UIMgr.Instance.Open(EUIPage.UI_MagicProperty, null);
            }
            else
            {
                NetMgr.Instance.UINetMagicMsg.m_page_id = 330;
                NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, false);
            }
        } else {
            UIMgr.Instance.Open(EUIPage.UI_BuildCheck, null);
        }
        Close();
    }

    //市政大厅
    private void city_infoFunc() {
        // Refreshes the town hall's data and each per-resource figure before opening the page.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_ArmyInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_FoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_WoodInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_stoneInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_ironInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_silverInfo();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        TownHallMgr.Instance.Send_GetAttr_Request();
        UIMgr.Instance.Open(EUIPage.UI_TownHall, null);
        Close();
    }
	//研究科技
    private void BtnItemShowTechPan()
	{
        // An open technology page is closed first so it reopens with the current argument.
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Technology);
        }
        //直接指引科技界面里面的研究按钮
        if (TaskGuideMgr.Instance.is_Showing)
        {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.Targert_Btn_Clicked = true;
            if (TaskGuideMgr.Instance.cur_Task_id != 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_Technology, TaskGuideMgr.Instance.cur_Task_id);
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_Technology);
            }
        }
        else
            UIMgr.Instance.Open(EUIPage.UI_Technology);
        Close();
	}

    //训练
    private void BtnItemShowTrainPan()
	{
        // Under a guide task, the task's "condition2" value picks the unit in the training page.
        // "3" opens Vctor2(0,3); a non-number clears Targert_Btn_Clicked and opens Vctor2(0,0).
        if (TaskGuideMgr.Instance.is_Showing)
        {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.Targert_Btn_Clicked = true;
            if (TaskGuideMgr.Instance.cur_Task_id != 0)
            {
                string str = FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.cur_Task_id, "condition2");
                int num = 0;  
                if (int.TryParse(str, out num))
                {
                    UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, num));
                }
                else
                {
                    TaskGuideMgr.Instance.Targert_Btn_Clicked = false;
                    UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, 0));
                }
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, 0));
            }
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, 0));
        }
        Close();
    }

    //训练陷阱
    private void BtnItemShowTrapPan() {
        // Same flow as training, with x = 1 in the Vctor2.
        if (TaskGuideMgr.Instance.is_Showing) {
            TaskGuideMgr.Instance.Hide_Hand();
            TaskGuideMgr.Instance.Targert_Btn_Clicked = true;
            if (TaskGuideMgr.Instance.cur_Task_id != 0)
            {
                string str = FGetTableValue.Get_Empire_Taskstring(TaskGuideMgr.Instance.cur_Task_id, "condition2");
                int num = 0;
                if (int.TryParse(str, out num))
                {
                    UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(1, num));
                }
                else
                {
                    TaskGuideMgr.Instance.Targert_Btn_Clicked = false;
                    UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(1, 0));
                }
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(1, 0));
            }
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(1, 0));
        }
        Close();
    }

    //治疗
    private void BtnItemShowTreatPan()
	{
        UIMgr.Instance.Open(EUIPage.UI_TreatArmy, TreatType.Army);
        Close();
	}

    //魔法卡牌
    public void BtnItemShowUIMagicCards()
    {
        // Sends the card request with 302 and closes; nothing opens here directly.
        NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
        Close();
    }

    //魔法经验
    public void BtnItemShowUIMagicExp()
    {
        // Opens the magic exp page when the current castle's tower info is loaded; otherwise it
        // sets page id 303 and requests that info.
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            UIMgr.Instance.Open(EUIPage.UI_MagicExp, false);
        }
        else
        {
            NetMgr.Instance.UINetMagicMsg.m_page_id = 303;
            NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid, false);
        }
        Close();
    }

    //将领
    public void BtnItemShowUIHero()
    {
        UIMgr.Instance.Open(EUIPage.UI_HeroList, null);
        Close();
    }

    //将领官府
    public void BtnItemShowUIHeroJob()
    {
        UIMgr.Instance.Open(EUIPage.UI_UIHeroPostSet, null);
        Close();
    }

    //探险
    public void BtnItemShowUIExplor()
    {
        Close();
    }

    //外交
    public void BtnItemShowUIEmbassy()
    {
        // Closes before sending, so the reply's page appears with this panel gone.
        Close();
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_Request();
    }

    //开启魔法宝藏
    public void Btn_Open_MagicCards_Treasure()
    {
        Close();
        // Closes first, then requests box info with 0 and true.
        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0,true);
    }



    public string btnkey 
    {
        get;
        set;
    }

    //查看详情
    public void BtnItemOpenPlayerInfo() {
        // When the selected march targets this tile, the request goes for map info at the march's
        // source point. Otherwise the kingdom info popup opens with 1.
        if(DataMgr.Instance.CSmarchInfo != null && DataMgr.Instance.CSmarchInfo.TargetX == DataMgr.Instance.CSPointInfo.GridX && DataMgr.Instance.CSmarchInfo.TargetY == DataMgr.Instance.CSPointInfo.GridY){
            NetMgr.Instance.UINetKingdomMap.Get_Targert_Mapinfo_Request(DataMgr.Instance.CSmarchInfo.SourceX, DataMgr.Instance.CSmarchInfo.SourceY, DataMgr.Instance.CSmarchInfo.Kingdom_id);
        }else{
            UIMgr.Instance.Open(EUIPage.UI_KingdomPop, 1);
        }
        Close();
    }

    //驻扎
    private void BtnItemShowZhanling()
    {
        // The march type comes from csmarch_Type, set by whichever land handler built this popup.
        // The panel closes before a full march queue turns the order into a dialog.
        march_pre_info pre_Info = new march_pre_info();
        pre_Info.m_type = csmarch_Type;
        pre_Info.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        pre_Info.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
        pre_Info.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;
        Close();
        if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),
                I18N.T("research_16"),I18N.T("prompt_info_60"));
        }
        else {
            UIMgr.Instance.Open(EUIPage.UI_marchPrepare, pre_Info);
        }
    }

    //交易
    private void BtnItemShowTrade() {
        // Requests a trade with the point's owner, using its id, castle id and name.
        NetMgr.Instance.UINetKingdomMap.Send_Trade_Res_Pre_request(DataMgr.Instance.CSPointInfo.userID, DataMgr.Instance.CSPointInfo.castle_Army_ID, DataMgr.Instance.CSPointInfo.userName, 0, ResourceType.ResourceAlliance);
        Close();
    }

    //援军
    private void Btn_Player_Aid_Info() {
        NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(DataMgr.Instance.CSPointInfo.castle_Army_ID);
        Close();
    }

    //查看部队详细
    private void Open_Detial_Info()
    {
        // Picks the detail page from the point type; a monster whose "map_boss" type is "0" opens
        // mode 0, and any other value opens mode 3. A stationed march also opens the march detail
        // page after any page chosen above.
        if (DataMgr.Instance.CSPointInfo == null)
            return;

        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            string isBoss = ConfigMgr.Instance.getValue(DataMgr.Instance.CSPointInfo.castle_Army_ID, "type", "map_boss");
            if (isBoss == "0")
                UIMgr.Instance.Open(EUIPage.UI_monster_thatPOP, 0);
            else
                UIMgr.Instance.Open(EUIPage.UI_monster_thatPOP, 3);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_tribecastle)
        {
            UIMgr.Instance.Open(EUIPage.UI_monster_thatPOP, 1);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_resourcepoint)
        {
            UIMgr.Instance.Open(EUIPage.UI_FarmPOP, null);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_march)
        {
            UIMgr.Instance.Open(EUIPage.UI_March_Army_Detail, DataMgr.Instance.CSmarchInfo);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_Relic)
        {
            UIMgr.Instance.Open(EUIPage.UI_monster_thatPOP, 2);
        }

        if (DataMgr.Instance.CSmarchInfo != null && DataMgr.Instance.CSmarchInfo.MType == march_Type.station_stay)
        {
            UIMgr.Instance.Open(EUIPage.UI_March_Army_Detail, DataMgr.Instance.CSmarchInfo);
        }
    }
    /// <summary>
    /// Dialog callback that opens the alliance page; the dialog's result is ignored.
    /// </summary>
    void GotoAlliance(int arg) { 
        UIMgr.Instance.Open(EUIPage.UI_AllianceNew, null);
    }
    /// <summary>
    /// Routes the attack by point type. Tribe castles and monsters request point details, and guild
    /// castles and relics check the march queue first. Any other type goes straight to the peace
    /// check.
    /// </summary>
    private void BtnItemAttack()
    {
        if (TaskGuideMgr.Instance.is_Showing)
            TaskGuideMgr.Instance.Hide_Hand();

        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_tribecastle)
        {
            //先判断 可以出征不能
            if (DataMgr.Instance.CSPointInfo.m_state == 0)
                NetMgr.Instance.UINetKingdomMap.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY, 0);
            else
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_1info_2"));
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            //先判断 可以出征不能
            string isBoss = ConfigMgr.Instance.getValue(DataMgr.Instance.CSPointInfo.castle_Army_ID, "type", "map_boss");
            // A non-"0" boss type needs a league: a user without one gets a dialog that can open
            // the alliance page, and the return leaves this panel open.
            if (isBoss != "0" && DataMgr.Instance.UserData.LeagueID <= 0)
            {
                UIMgr.Instance.PopupDialog(GotoAlliance, I18N.T("world_info_9"),
                  I18N.T("research_16"), I18N.T("world_boss_21"));
                return;
            }
            else
                NetMgr.Instance.UINetKingdomMap.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY, 0);
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_guildcastle)
        {
            //先判断 可以出征不能
            march_pre_info marchInfo = new march_pre_info();
            marchInfo.KindomId = DataMgr.Instance.CSPointInfo.kingid;
            marchInfo.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
            marchInfo.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;
            marchInfo.m_type = march_Type.attack_league_go;
            // A full march queue shows a dialog. If Judge_Peace_Buff() returns -1 the march page
            // opens directly; any other value asks first and opens only when the dialog returns 1.
            if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),
                    I18N.T("research_16"), I18N.T("prompt_info_60"));
            }
            else if (UIUsefulTool.Judge_Peace_Buff() == -1)
            {
                UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
            }
            else
            {
                UIMgr.Instance.PopupDialog((select) =>{
                    if (select == 1)
                        UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        else if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_Relic)
        {
            //先判断 可以出征不能
            march_pre_info marchInfo = new march_pre_info();
            marchInfo.KindomId = DataMgr.Instance.CSPointInfo.kingid;
            marchInfo.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
            marchInfo.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;
            marchInfo.m_type = march_Type.excavate_relic_go;
            if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),
                    I18N.T("research_16"), I18N.T("prompt_info_60"));
            }
            else if (UIUsefulTool.Judge_Peace_Buff() == -1)
            {
                UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
            }
            else
            {
                UIMgr.Instance.PopupDialog((select) =>
                {
                    if (select == 1)
                        UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        else
        {
            //先判断 可以出征不能
            march_pre_info marchInfo = new march_pre_info();
            marchInfo.KindomId = DataMgr.Instance.CSPointInfo.kingid;
            marchInfo.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
            marchInfo.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;
            marchInfo.m_type = march_Type.attack_go;
            // The default attack has no queue check, only the peace confirmation.
            if (UIUsefulTool.Judge_Peace_Buff() == -1)
            {
                UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
            }
            else
            {
                UIMgr.Instance.PopupDialog((select) =>
                {
                    if (select == 1)
                        UIMgr.Instance.Open(EUIPage.UI_marchPrepare, marchInfo);
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        // Reached by every branch except the boss return above.
        Close();
    }

    //进城
    private void BtnItemGetIntoCity() {
        PointInfo info = DataMgr.Instance.CSPointInfo;
        if (info != null)
        {
            // Entering our current castle presses the main menu's map button (1). Any other castle
            // asks the server to switch city.
            if (info.castle_Army_ID == DataMgr.CCastleGuid)
            {
                EventMgr.Instance.DispatchEvent(ECoreEventType.EID_PressMainBtmBtn, 1);
            }
            else
            {
                NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(info.castle_Army_ID);
            }
        }
        Close();
	}

    //加速删除建筑
    private void BtnItemSpeedUp_Delete_Build()
    {
        //指引消失
        if (TaskGuideMgr.Instance.is_Showing)
            TaskGuideMgr.Instance.Hide_Hand();

        // Finds the demolition timer for the selected building in the current castle. The speed-up
        // page opens only when a timer exists, and the panel closes either way.
        BarInfo upBuild = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Delete_Build, DataMgr.Instance.CSGridInfo.Build.BuildID);
        if (upBuild != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(upBuild));
        }
        Close();
    }

    //加速升级建筑
    private void BtnItemSpeedUp_City() {
        //指引消失
        if (TaskGuideMgr.Instance.is_Showing)
            TaskGuideMgr.Instance.Hide_Hand();

        // Same as the demolition speed-up, but reads the building queue.
        BarInfo upBuild = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building, DataMgr.Instance.CSGridInfo.Build.BuildID);
        if (upBuild != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(upBuild));
        }
        Close();
    }

    //加速集结进度
    private void BtnItemSpeedUp_March()
    {
        // Looks up the march timer by the selected march id; CSmarchInfo must be set.
        BarInfo upBuild = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.March, DataMgr.Instance.CSmarchInfo.marchID);
        if (upBuild != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(upBuild));
        }
        Close();
    }

    private void BtnItemOpenMagicUI()
	{
        // Closes first and rechecks the mage tower, because the popup may outlive the state it was
        // built from. The target castle id comes from the tapped tile's land entry.
        Close();
        if (DataMgr.Instance.GetCityBuildCountByType(DataMgr.CCastleGuid, BuildingType.btype_mage_tower) == 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"),
                    I18N.T("research_16"), I18N.T("prompt_1info_3"));
            return;
        }
        Vctor2 pos = new Vctor2(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
        uint thisCastleId = DataMgr.Instance.LandBuildingInfo[pos].castle_Army_ID;
        NetMgr.Instance.UINetMagicMsg.magic_targert_castleID = thisCastleId;
        //如果本地没有就需要从服务器读取了
        if (DataMgr.Instance.CastlesInfo.Find(x => x.GUID == thisCastleId) == null)
        {
            UserCastleInfo curUserCandleInfo = DataMgr.Instance.GetCurCastleInfo();
            List<uint> m_lst = curUserCandleInfo.CityBuffList;
            // If the current castle's buff list holds any of the four listed ids, a confirmation
            // dialog comes before the magic info request.
            int index = m_lst.FindIndex(x => x == 20101 || x == 20102 || x == 20103 || x == 20104);
            if (index == -1)
            {
                NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(pos);
            }
            else
            {
                UIMgr.Instance.PopupDialog((select) =>
                {
                    if (select == 1)
                        NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(pos);
    
                }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            }
        }
        else
            //有数据就显示吧
            NetMgr.Instance.UINetMagicMsg.Get_castle_Magicinfo_Request(pos);
    }

	//打开集结面板
	private void BtnItemOpenMassUI()
	{
		
	}

    /// <summary>
    /// Dialog callback: on 1, it checks the march queue and opens the mass timing page only when
    /// the queue has room.
    /// </summary>
    void Kick_OnCallback(int ret)
    {
        if (ret == 1)
        {
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.March).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"),
                    I18N.T("research_16"), I18N.T("prompt_1info_4"));
                return;
            }
            UIMgr.Instance.Open(EUIPage.UI_Mass_ChoiceTime);
        }
    }

    /// <summary>
    /// 迁城
    /// </summary>
    private void move_castle() {
        // Move_Castle_Model tells KindomSceneMgr which placement mode follows. This handler uses
        // 2, city founding uses 5, a league castle 4, and moving one 1. Each moves the view to the
        // tapped grid.
        KindomSceneMgr.Instance.Move_Castle_Model = 2;
        // Asks whether either of the two card ids can be used before the move.
        NetMgr.Instance.UINetMagicMsg.If_Cards_Can_Used_Request(10029, 10059);
        DataMgr.CKingID.Click_Btn_GotoTar(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
        Close();
    }

    /// <summary>
    /// 创建
    /// </summary>
    private void BtnItemCreatCity() {
        DataMgr.CKingID.Click_Btn_GotoTar(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
        KindomSceneMgr.Instance.Move_Castle_Model = 5;
        // Opens the placement UI with the same mode number set above.
        UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, 5);
        Close();
    }

    private void BtnCreat_AllianceCastle() {
         //先判断联盟资源足够不
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold >= DataMgr.Instance.AlliaCasDataMgr.Creat_Castle_Cost)
        {
            KindomSceneMgr.Instance.Move_Castle_Model = 4;
            DataMgr.CKingID.Click_Btn_GotoTar(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
            UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, 4);
            Close();
        }
        //联盟资源不足 要具体提示
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_4"));
        }

    }

    /// <summary>
    /// Closes before opening the placement UI with mode 1.
    /// </summary>
    private void BtnMove_AllianceCastle() {
        KindomSceneMgr.Instance.Move_Castle_Model = 1;
        DataMgr.CKingID.Click_Btn_GotoTar(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
        Close();
        UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, 1);
    }

    /// <summary>
    /// 联盟捐赠
    /// </summary>
    private void Btn_Alliance_Donation() {
        Close();
        // Requests donation info with 0 for the resource page; Bnt_Union_Donate_Item uses 1 for
        // the item page.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
    }

    /// <summary>
    /// 联盟查看
    /// </summary>
    private void Btn_Alliance_Check() {
        Log.E("联盟城市查看");
    }

    /// <summary>
    /// 侦查
    /// </summary>
    private void Btn_Recon_Request()
    {
        //先检查下保护时间
        if (UIUsefulTool.Judge_Peace_Buff() == -1)
        {
            // With no peace buff, it opens the scout page, closes, and sends the scout cost
            // request. Otherwise the dialog repeats the same steps when it returns 1.
            UIMgr.Instance.Open(EUIPage.UI_Recon_Request, DataMgr.Instance.CSPointInfo);
            Close();
            //发送侦查消耗消息
            ReconMgr.Instance.send_scout_consume_request();
        }
        else
        {
            UIMgr.Instance.PopupDialog((select) =>
            {
               if (select == 1)
               {
                   UIMgr.Instance.Open(EUIPage.UI_Recon_Request, DataMgr.Instance.CSPointInfo);
                   Close();
                   ReconMgr.Instance.send_scout_consume_request();
               }
            }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4"));
            
        }
    }

    /// <summary>
    /// 进入联盟
    /// </summary>
    private void Btn_Enter_Alliance()
    {
        // Closes, then dispatches main-menu button 2.
        Close();
        EventMgr.Instance.DispatchEvent(ECoreEventType.EID_PressMainBtmBtn, 2);
    }

    private void OpenAddPanel()
    {
        // A point already in CollListInfo with the same kingdom, x and y gets a notice and is not
        // added again. Otherwise a new entry with the point's name and coordinates goes out with
        // EID_OpenAddPanel.
        foreach (CollInfo info in DataMgr.Instance.CollListInfo.Values)
        {
            if (info.kingid == DataMgr.Instance.CSPointInfo.kingid && info.xID == DataMgr.Instance.CSPointInfo.GridX && DataMgr.Instance.CSPointInfo.GridY == info.yID)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_1info_5"));
                return;
            }
        }
        CollInfo info1 = new CollInfo();
        info1.cName = DataMgr.Instance.CSPointInfo.grid_name;
        info1.kingid = DataMgr.Instance.CSPointInfo.kingid;
        info1.xID = DataMgr.Instance.CSPointInfo.GridX;
        info1.yID = DataMgr.Instance.CSPointInfo.GridY;

        EventMgr.Instance.DispatchEvent(ECoreEventType.EID_OpenAddPanel, info1);
    }

    #region UI屏幕边界设置方法区域
    /// <summary>
    /// 获取弹出UI的最小X值
    /// </summary>
    /// <returns></returns>
    private float Get_X_Min() { 
        // Left bound: -Screen_Weight/2 + 261.
        return -Constants.Screen_Weight / 2f + (m_Off_Pos_L + m_UI_Weight / 2);
    }

    /// <summary>
    /// 获取弹出UI的最大X值
    /// </summary>
    /// <returns></returns>
    private float Get_X_Max() {
        // Right bound: Screen_Weight/2 - 241.
        return  Constants.Screen_Weight / 2f - (m_Off_Pos_R + m_UI_Weight / 2);
    }

    /// <summary>
    /// 获取弹出UI的最小Y值
    /// </summary>
    /// <returns></returns>
    private float Get_Y_Min()
    {
        // Bottom bound: -Screen_Height/2 + 353.
        return  -Constants.Screen_Height / 2f + (m_Off_Pos_D + m_UI_Min_Height);
           
    }

    /// <summary>
    /// 获取弹出UI的做大Y值
    /// </summary>
    /// <returns></returns>
    private float Get_Y_Max() {
        // Top bound: Screen_Height/2 - 448.
        return  Constants.Screen_Height / 2f - (m_Off_Pos_U + m_UI_Max_Height);
    }
    #endregion

    #region 截屏相关
    /// <summary>
    /// 设置UI准备好状态
    /// </summary>
    private void Set_UI_Opend_State() {
        // Lets Update_Popup_Position close the panel on out-of-bounds drags from now on.
        is_UI_Opend = true;
    }
    #endregion

    /// <summary>
    /// 判断弹出UI位置是否在安全区之内
    /// </summary>
    /// <returns></returns>
    private Vctor2 UI_PosX_is_Legal() {
        // Returns -1, 0 or 1 per axis for below, inside or above the bounds. For example, x under
        // m_X_Min_Pos and y inside gives (-1, 0).
        int X_IsLegal = 0;
        int Y_IsLegal = 0;
        if (PopupWindow.transform.localPosition.x < m_X_Min_Pos ){
            X_IsLegal = -1;
        }
        else if(PopupWindow.transform.localPosition.x > m_X_Max_Pos){
            X_IsLegal = 1;
        }
        if (PopupWindow.transform.localPosition.y < m_Y_Min_Pos)
        {
            Y_IsLegal = -1;
        }
        else if (PopupWindow.transform.localPosition.y > m_Y_Max_Pos)
        {
            Y_IsLegal = 1;
        }
        return new Vctor2(X_IsLegal, Y_IsLegal);
    }

    //判断是否可以建城 : 以自身为中心 周围九宫格 横纵向都是挨着五个格子都没占领
    private bool Judge_Creat_ACastle() {
        // Grids on row or column 0 or 1023 are refused at once; otherwise nearby cells are tested
        // against LandBuildingInfo.
        int i = DataMgr.Instance.CSPointInfo.GridX;
        int j = DataMgr.Instance.CSPointInfo.GridY;
        //边界
        switch (i)
        {
            case 0:
                return false;
            case 1023:
                return false;
            default:
                if (j == 0 || j == 1023)
                {
                    return false;
                }
                break;
        }
            //左右
            for (int x = i - 2; x < i + 3; x++) {
                // Columns i-2 and i+2 test rows j-1..j+1, and column i tests j-2..j+2.
                if (x - i == 2 || x - i == -2 ) {
                    for (int y = j - 1; y < j + 2; y++) {
                        Vctor2 tempGird = new Vctor2(x,y);
                        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(tempGird) || KindomSceneMgr.Instance.Judge_Grid_Type(i, j) < 0)
                        {
                            return false;
                        }
                    }
                }
                //中心
                else if (x == i) {
                    for (int y = j -2; y < j + 3; y++) {
                        Vctor2 tempGird = new Vctor2(x,y);
                        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(tempGird) || KindomSceneMgr.Instance.Judge_Grid_Type(i, j) < 0)
                        {
                            return false;
                        }
                    }
                }
                else {
                    // Columns i-1 and i+1 test four rows shifted by the parity of i. For i = 10
                    // and j = 20 they test 18..21, and for i = 11 they test 19..22.
                    for (int y = j -2 + i % 2; y < j + 2 + i % 2; y++) {
                        Vctor2 tempGird = new Vctor2(x,y);
                        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(tempGird) || KindomSceneMgr.Instance.Judge_Grid_Type(i, j) < 0)
                        {
                            return false;
                        }
                    }
                }
            }
        return true;
    }

    //打开联盟界面
    private void Btn_union_details()
    {
        // Closes and opens the alliance main page for the user's own league.
        Close();
        UIMgr.Instance.Open(EUIPage.UI_AllianceMain, DataMgr.Instance.LeagueData.SelfLeagueID);
    }

    /// <summary>
    /// 联盟中心建筑//功能点击事件
    /// </summary>
    private void Btn_union_build_manage() {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_AllianceBuildMgr, null);
    }

    /// <summary>
    /// 战争相关
    /// </summary>
    private void Bnt_Alliance_War()
    {
        Close();
        // The war list is requested with 0 after closing; the enemy list below follows the same
        // pattern.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(0);
    }

    /// <summary>
    /// 敌对联盟
    /// </summary>
    private void Bnt_Enemy_Alliance()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Enemy_List_Request(0);
    }

    /// <summary>
    /// 联盟城市资源情况
    /// </summary>
    private void Bnt_Union_Res_Situation()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.Outside_Resource_Request();
    }

    /// <summary>
    /// 联盟捐赠资源
    /// </summary>
    private void Bnt_Union_Donate_Res() {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
    }

    //打开联盟超级捐赠界面
    private void Bnt_Union_Donate_Item()
    {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(1, EUIPage.UI_Alliance_Donate_Item);
    }

    private void Bnt_Union_Task()
    {
        Close();
        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.AllianceTask);
    }

    /// <summary>
    /// 联盟捐赠统计
    /// </summary>
    private void Bnt_Union_Donate_Statistics() {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate_Statistic, null);
    }

    /// <summary>
    /// 打开联盟科技界面
    /// </summary>
    private void Btn_Union_Technology() {
        Close();
        NetMgr.Instance.NetMsgAllianceCastle.League_Technology_Base_Info_Request(EUIPage.UI_Alliance_Technology);
    }

    private void OpenAllShop()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_AllianceShop, null);
        // Opens the shop page first, then requests its item list.
        AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
    }

    /// <summary>
    /// 查看圣物信息
    /// </summary>
    private void Check_Relic_Detial()
    { 
        // Requests the relic point's details with flag 0 and leaves the panel open.
        NetMgr.Instance.UINetKingdomMap.Resource_detail_info_request(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY, 0);
    }

    private void Excavate_Relic_Detial()
    { 
        //打开圣物处理界面
        Hand_Holy_Info info = new Hand_Holy_Info();
        // Fills the relic dialog with mode 0 and the point's relic id, level and current and total
        // uses.
        info.m_Type = 0;
        info.Relic_Type_id = DataMgr.Instance.CSPointInfo.m_Relic_id;
        //等级
        info.Relic_level = DataMgr.Instance.CSPointInfo.m_Relic_Level;
        //次数
        info.cur_num = DataMgr.Instance.CSPointInfo.m_cur_life;
        info.total_num = DataMgr.Instance.CSPointInfo.m_total_life;
        UIMgr.Instance.Open(EUIPage.UI_Holy_handlingPOP, info);
    }

    //高速显示箭头指引
    private void Show_Guide_On_Btn(CoreEvent<string> e)
    {
        // The first lookup uses the full name to find the button for the hand graphic. The second
        // repeats the lookup with the same name for the button that RaiseTransformHandler
        // receives.
        Transform child = BtnRoot.transform.FindChild(e.Data);
        // e.Data must match a btnID given in AddBtn, such as a config button name or "speedUp".
        // The button's sprite depth is passed so the hand draws relative to it.
        if (child != null)
        {
            //获取Btn深度
            int depth = child.GetComponent<UISprite>().depth;
            TaskGuideMgr.Instance.Show_Large_Hand_UI(m_Circle_Size, m_Hand_Scale, m_Hand_Size, m_Hand_Pos0, m_Hand_Pos1, depth, child);
        }
        //在屏幕上找这个按钮 打通点击操控
        child = BtnRoot.transform.FindChild(e.Data);
        // child can be null here if no button matches the name.
        EventSysteam.RaiseTransformHandler(child);
    }
}
