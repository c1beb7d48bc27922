/*
 * Runs the kingdom map's page: it loads the KingdomUI asset, caches its widgets by hierarchy path,
 * and shows the wild-map panel only while the kingdom scene is current. Most work is driven by
 * events arriving through EventMgr, which refresh the march-count button, open the add/edit popup
 * for a collect entry, rebuild the collect grids after the server answers, and start or stop the
 * marker pointing toward the current castle. A collect change runs in order: popup, request
 * through UINetKingdomMap, success event, then ShowCollectPanel clearing and refilling four grids.
 * The marker is a per-frame coroutine gated by OpenDisMark that places an arrow on the edge of
 * MarkRange.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIKingdom : UIBase
{
    /// <summary>
    /// Asset name passed to AssetsMgr in Open, looked up inside the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "KingdomUI";
    GameObject wildPanel;

    #region Change KingdomUI
    /// <summary>
    /// Vertical distance the Wild/Coord label is shifted when the compact view is toggled; the down
    /// and up moves use the same amount, so the label returns to where it started.
    /// </summary>
    const int CoordMove = 160;

    /// <summary>
    /// Shows the camera-drag coordinate string, refreshed every frame by ShowMarkAndTag while the
    /// marker is on.
    /// </summary>
    UILabel mCoord;
    #endregion

    #region Vriables
    /// <summary>
    /// The entry currently in the add/edit popup; OpenAddPanel sets it, and Btn_AddToCollect and
    /// Btn_ShareCollect read it.
    /// </summary>
    CollInfo tempCollinfo;

    //主界面
    UIButton m_BtnTroops;
    UIButton m_BtnScale;

    //添加面板
    GameObject m_Btn_AddPanel;
    UILabel m_lbl_cName;
    UILabel m_lbl_Pos;

    /// <summary>
    /// Three toggles choosing the entry type; CloseACollPanel resets them to Favourite on and the
    /// other two off.
    /// </summary>
    UIToggle m_AddPane_Fav;
    UIToggle m_AddPane_Fri;
    UIToggle m_AddPane_Eme;

    UIButton m_btn_Share;
    UIButton m_btn_Add;
    UIButton m_btn_Close;

    //收藏面板
    GameObject m_CollectPanel;
    UIButton m_CPan_Close;

    /// <summary>
    /// One grid holds every entry, and the other three hold only entries of one type, so each entry
    /// gets two item instances.
    /// </summary>
    UIGrid m_CPanGrid_All;
    UIGrid m_CPanGrid_Fav;
    UIGrid m_CPanGrid_Fri;
    UIGrid m_CPanGrid_Emy;

    /// <summary>
    /// Template item; AddCollectItem writes CID, CName and CPos on it and then clones it, so the
    /// clones inherit that text.
    /// </summary>
    GameObject m_CPan_CollItem;

    UILabel CID;
    UILabel CName;
    UISprite CPic;
    UILabel CPos;
    UIButton CBtn_Edit;
    UIButton CBtn_Dele;

    //删除面板
    GameObject m_DCollPanel;
    UILabel m_DCollP_Name;
    UILabel m_DCollP_Pos;
    UILabel m_DCollP_ID;

    #region Diatance Mark
    /// <summary>
    /// Arrow marker on the screen edge; clicking it runs CameraBackToCity.
    /// </summary>
    GameObject DisMark;
    /// <summary>
    /// Widget whose height sets the vertical half-range mRangeY for placing the marker.
    /// </summary>
    UIWidget MarkRange;

    UILabel DMNum_Right;
    UILabel DMNum_Left;

    GameObject DisMark_Right;
    GameObject DisMark_Left;

    /// <summary>
    /// Picks which of the two text blocks is shown, so the label sits on the readable side of the
    /// rotated arrow.
    /// </summary>
    bool isRightText;


    /// <summary>
    /// Loop flag for ShowMarkAndTag; setting it false ends the coroutine on its next frame and
    /// hides DisMark.
    /// </summary>
    public bool OpenDisMark;

    Vector3 MarkMove;
    Quaternion MarkRote;

    //KDLand Distance Mark
    Vector3 sPos;
    Vector3 tPos;
    /// <summary>
    /// Screen centre, with z holding a depth along the camera view for ScreenToWorldPoint.
    /// </summary>
    Vector3 SCenter;

    /// <summary>
    /// Half-extents of the rectangle the marker slides along, set in ShowDisMarkAndCoordTag.
    /// </summary>
    float mRangeX;
    float mRangeY;

    /// <summary>
    /// Angle in degrees from the centre to the rectangle's corner; it separates the side edges from
    /// the top and bottom edges.
    /// </summary>
    float maxAngle;
    #endregion

    /// <summary>
    /// True while the compact view is active (Wild/Btns hidden, coord label lowered).
    /// </summary>
    bool isScaledView;

    CollectType m_CollectType;

    /// <summary>
    /// Coordinate label's click area; it opens the search page.
    /// </summary>
    GameObject Click;
    #endregion
    public UIKingdom()
    {
    }

    /// <summary>
    /// The base Open runs first; the asset then loads asynchronously, and the widgets exist only
    /// after onLoadRes.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",UIAssetName );
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Every listener added here has a matching removal in removeEventListener with the same type
    /// and handler; changing one side without the other leaves a handler registered.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Kingdom_WildUI_Show,OnRefreshUIView);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_UpdateTroopListBtn,OnRefreshTrooplistBtn);

        EventMgr.Instance.AddEventListener<CollInfo>(ECoreEventType.EID_OpenAddPanel, OnOpenAddPanel);

        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_AddSuccess, AddSuccess);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RequestCollSuccess, RequestCollSuccess);
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_DeleteSuccess, DeleteSuccess);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_ShowDisMark, OnShowDisMarkAndCoordTag);

        EventMgr.Instance.AddEventListener<List<league_coord_data>>(ECoreEventType.EID_OpenThumbnail_Event, OpenThumbnail_Event);

        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_RefreshKingdomDisMark, OnRefreshDisMark);

        // Both events go to the same handler, so either one can leave the compact view.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_PressMainBtmBtn, OnPressBottomBtn);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Unified_UI_5006, OnPressBottomBtn);
    }

    /// <summary>
    /// InitPage must run first because OpenKindomWildUIView and the check below read wildPanel,
    /// which it assigns.
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        OpenKindomWildUIView();
        // Opened after the kingdom's entry sent its show-mark (EID_ShowDisMark), the page starts it itself.
        if (wildPanel.activeSelf && !OpenDisMark) ShowDisMarkAndCoordTag(true);
    }

    /// <summary>
    /// Localised labels are set once in ShowKey during InitPage, so nothing is done here.
    /// </summary>
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Kingdom_WildUI_Show,OnRefreshUIView);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UpdateTroopListBtn, OnRefreshTrooplistBtn);

        EventMgr.Instance.RemoveEventListener<CollInfo>(ECoreEventType.EID_OpenAddPanel, OnOpenAddPanel);

        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_AddSuccess, AddSuccess);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RequestCollSuccess, RequestCollSuccess);
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_DeleteSuccess, DeleteSuccess);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_ShowDisMark, OnShowDisMarkAndCoordTag);

        EventMgr.Instance.RemoveEventListener<List<league_coord_data>>(ECoreEventType.EID_OpenThumbnail_Event, OpenThumbnail_Event);

        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_RefreshKingdomDisMark, OnRefreshDisMark);

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_PressMainBtmBtn, OnPressBottomBtn);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Unified_UI_5006, OnPressBottomBtn);
    }

    /// <summary>
    /// For event data 1 or 2, restores the normal view if the compact view is on; other values and
    /// the normal view are ignored.
    /// </summary>
    void OnPressBottomBtn(CoreEvent<int> e)
    {
        if ((e.Data == 1) || (e.Data == 2))
        {
            if (isScaledView)
            {
                BtnEventScaleKingdomUI();
            }
        }
    }

    protected override void afterFillContent() { 
    
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #region INIT
    /// <summary>
    /// Caches widgets by hierarchy path; renaming a node in the KingdomUI prefab makes the matching
    /// lookup fail here. Everything else in the page depends on these fields, so this must run
    /// before the other methods.
    /// </summary>
    private void InitPage()
    {
        wildPanel = getChild("Wild").gameObject;

        m_Btn_AddPanel = getChild("AddPop").gameObject;
        m_lbl_cName = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/InputName/lbl_cName");
        m_lbl_Pos = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/lbl_Pos");

        m_AddPane_Fav = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Favorit");
        m_AddPane_Fri = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Friend");
        m_AddPane_Eme = this.getElement<UIToggle>(m_Btn_AddPanel.transform, "Info/btn_Eneny");

        m_btn_Share = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Info/btn_Share");
        m_btn_Add = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Info/btn_Add");
        m_btn_Close = this.getElement<UIButton>(m_Btn_AddPanel.transform, "Black_Bg");

        m_BtnTroops = this.getElement<UIButton>("Wild/Btns/Btn_Troop");
        m_BtnScale = this.getElement<UIButton>("Wild/Btn_Hide");

        m_DCollPanel = getChild("DelPop").gameObject;
        m_DCollP_Name = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/InputName/Label");
        m_DCollP_Pos = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/lbl_Pos");
        m_DCollP_ID = this.getElement<UILabel>(m_DCollPanel.transform, "Bg/Info/lbl_ID");

        m_CollectPanel = getChild("CollectPop").gameObject;
        m_CPan_Close = this.getElement<UIButton>(m_CollectPanel.transform, "Title/btn_Close");

        m_CPanGrid_All = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_All");
        m_CPanGrid_Fav = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Fav");
        m_CPanGrid_Fri = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Fri");
        m_CPanGrid_Emy = this.getElement<UIGrid>(m_CollectPanel.transform, "InfoView/ScrollView/Grid_Emy");

        // SearchItem is the template cloned for each collect entry, and its child widgets are
        // cached below as CID, CName, CPos and so on.
        m_CPan_CollItem = m_CollectPanel.transform.FindChild("SearchItem").gameObject;
        CID = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_ID");
        CName = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_Name");
        CPos = this.getElement<UILabel>(m_CPan_CollItem.transform, "lbl_Pos");
        CPic = this.getElement<UISprite>(m_CPan_CollItem.transform, "spr_Pic");
        CBtn_Edit = this.getElement<UIButton>(m_CPan_CollItem.transform, "btn_Edit");
        CBtn_Dele = this.getElement<UIButton>(m_CPan_CollItem.transform, "btn_Delt");

        //distance tag
        DisMark = getChild("Wild/DisMark").gameObject;
        // MarkRange is read for its height only, when the marker starts.
        MarkRange = this.getElement<UIWidget>("Wild/MarkRange");

        DisMark_Right = getChild(DisMark.transform,"rightText").gameObject;
        this.getElement<UILabel>(DisMark_Right.transform, "lbl_Name").text = I18N.T("world_info_13");
        
        DisMark_Left = getChild(DisMark.transform,"leftText").gameObject;
        this.getElement<UILabel>(DisMark_Left.transform, "lbl_Name").text = I18N.T("world_info_13");

        DMNum_Right = this.getElement<UILabel>(DisMark_Right.transform, "lbl_Num");
        DMNum_Left = this.getElement<UILabel>(DisMark_Left.transform, "lbl_Num");

        //change UI
        mCoord = this.getElement<UILabel>("Wild/Coord");

        #region Button Events
        // Button handlers are bound by method name, so renaming a handler method breaks the click
        // without a compile error.
        setButtonClickEvent(DisMark.GetComponent<UIButton>(), this, "CameraBackToCity");

        setButtonClickEvent(m_btn_Share, this, "Btn_ShareCollect");
        setButtonClickEvent(m_btn_Add, this, "Btn_AddToCollect");
        setButtonClickEvent(m_btn_Close, this, "CloseACollPanel");
        setButtonClickEvent(m_CPan_Close, this, "CloseCollectPanel");

        setButtonClickEvent(m_BtnTroops, this, "BtnEventShowTroopList");
        setButtonClickEvent(m_BtnScale, this, "BtnEventScaleKingdomUI");

        Click = getChild("Wild/Coord/Click").gameObject;
        // Bound through UIEventListener instead of setButtonClickEvent, so the handler receives
        // the clicked GameObject.
        UIEventListener.Get(Click).onClick = Btn_OpenSearchPanel;

        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_CityChange"), this, "Btn_CityChange");
        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_WorldMap"), this, "Btn_WroldMap");
        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_AllianCity"), this, "Btn_AllianCity");
        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_Search"), this, "Btn_MagicRange");
        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_Favorites"), this, "ShowCollectPanel");
        setButtonClickEvent(this.getElement<UIButton>("Wild/Btns/Btn_KingdomMap"), this, "Btn_OpenThumbnail");
        #endregion

        // ShowKey must follow the lookups above, since it reads m_Btn_AddPanel, m_CollectPanel,
        // CBtn_Edit and CBtn_Dele.
        ShowKey();

        //collect panel pages tongbu
        UIToggle[] AllToggles = m_CollectPanel.GetComponentsInChildren<UIToggle>(true);

        // Each tab toggle in the collect panel, inactive ones included because of the true
        // argument, gets a handler that shows the empty-list page when its tab turns on with no
        // items.
        for (int i = 0; i < AllToggles.Length; i++)
        {
            // Copied into a local inside the loop so each closure captures its own toggle rather
            // than a shared loop variable.
            UIToggle toggles = AllToggles[i];
            EventDelegate temp = new EventDelegate(delegate()
            {
                if (toggles.value == true)
                {
                    // Closes any empty-list page from the previous tab before deciding whether the
                    // new tab needs one.
                    UIMgr.Instance.Close(EUIPage.UI_Empty);

                    // Counts children of the first object the toggle activates; for a tab with
                    // zero items this is 0 and the empty page opens.
                    int transformChildCountNum = toggles.GetComponent<UIToggledObjects>().activate[0].transform.childCount;
                    if (transformChildCountNum <= 0)
                    {
                        DataMgr.Instance.whetherOpenSpacePage(0,"record_info", true, -150);
                    }
                }
            });
            toggles.onChange.Add(temp);
        }
    }

    /// <summary>
    /// Writes localised text into the static labels of the add popup, delete popup, collect panel
    /// and item template. Because the template is localised here, every clone made later inherits
    /// these button labels.
    /// </summary>
    void ShowKey()
    {
        UILabel mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "temp_BG/PosName");
        mLab.text = I18N.T("record_info_3");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/Label");
        mLab.text = I18N.T("record_info_4");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Friend/Label");
        mLab.text = I18N.T("record_info_5");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Eneny/Label");
        mLab.text = I18N.T("record_info_6");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Favorit/Label");
        mLab.text = I18N.T("record_info_3");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Share/Label");
        mLab.text = I18N.T("record_info_7");
        mLab = this.getElement<UILabel>(m_Btn_AddPanel.transform, "Info/btn_Add/Label");
        mLab.text = I18N.T("record_info_8");

        // The delete popup's labels are found from the page root, not through m_DCollPanel.
        mLab = this.getElement<UILabel>("DelPop/Bg/Info/Label");
        mLab.text = I18N.T("record_info_14");
        mLab = this.getElement<UILabel>("DelPop/Bg/temp_BG/PosName");
        mLab.text = I18N.T("record_info_13");
        mLab = this.getElement<UILabel>("DelPop/Bg/Info/btn_Can/Label");
        mLab.text = I18N.T("record_info_11");
        mLab = this.getElement<UILabel>("DelPop/Bg/Info/btn_Del/Label");
        mLab.text = I18N.T("research_btn_2");

        this.getElement<UILabel>(m_CollectPanel.transform, "Title/lbl_Title").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_All/Label").text = I18N.T("record_info_9");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_All/Btn_All_enable/Label").text = I18N.T("record_info_9");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fav/Label").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fav/Btn_Pos_enable/Label").text = I18N.T("record_info_3");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fri/Label").text = I18N.T("record_info_5");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Fri/Btn_Friend_enable/Label").text = I18N.T("record_info_5");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Emy/Label").text = I18N.T("record_info_6");
        this.getElement<UILabel>(m_CollectPanel.transform, "Btn_Emy/Btn_Enemy_enable/Label").text = I18N.T("record_info_6");

        this.getElement<UILabel>(CBtn_Edit.transform, "Label").text = I18N.T("record_info_10");
        this.getElement<UILabel>(CBtn_Dele.transform, "Label").text = I18N.T("record_info_11");
    }
    #endregion

    #region Kingdom UI View
    /// <summary>
    /// 打开主城界面
    /// </summary>
    private void OpenKindomWildUIView()
    {
        // The wild panel is only shown in the kingdom scene; in any other scene it is hidden and
        // the troop button is not refreshed.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            if (wildPanel.activeSelf == false) wildPanel.SetActive(true);
            RefreshTrooplistBtn();
        }
        else
            wildPanel.SetActive(false);
    }

    /// <summary>
    /// Besides refreshing the panel, syncs ChangedCityIndex to the current castle's position in
    /// CastlesInfo, so the next city-change press moves to the castle after it. If no GUID matches,
    /// the index stays unchanged.
    /// </summary>
    void OnRefreshUIView(CoreEvent<bool> e)
    {
        OpenKindomWildUIView();

        List<UserCastleInfo> data1 = DataMgr.Instance.CastlesInfo;
        for (int i = 0; i < data1.Count; i++)
        {
            if(data1[i].GUID == DataMgr.CCastleGuid)
            {
                ChangedCityIndex = i;
                break;
            }
        }
    }
    #endregion

    #region Trooplist Button
    /// <summary>
    /// 刷新行军队列Btn
    /// </summary>
    void RefreshTrooplistBtn()
    {
        // Skipped while the wild panel is hidden. Sums the march queue bars of all castles: for
        // example 2 bars in one castle and 1 in another show "3", and a sum of 0 hides the button.
        if (wildPanel.activeSelf)
        {
            int sum = 0;
            for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
            {
                sum += DataMgr.Instance.CastlesInfo[i].GetTimeQueue(TimeQueueType.March).UIBars.Count;
            }

            if (sum > 0)
            {
                m_BtnTroops.gameObject.SetActive(true);
                this.getElement<UILabel>(m_BtnTroops.transform, "lbl_Num").text = sum.ToString();
            }
            else
            {
                m_BtnTroops.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 出兵是否刷新角标
    /// </summary>
    /// <param name="e"></param>
    void OnRefreshTrooplistBtn(CoreEvent<bool> e)
    {
        // The bool payload is ignored; the count is recomputed from DataMgr.
        RefreshTrooplistBtn();
    }

    //行军队列Btn事件
    private void BtnEventShowTroopList()
    {
        UIMgr.Instance.Open(EUIPage.UI_marchList);
    }
    #endregion

    #region Collect Events
    //如果是打开地点详细界面传来的地图数据打开添加界面，否则是再次编辑
    void OnOpenAddPanel(CoreEvent<CollInfo> e)
    {
        OpenAddPanel(e.Data, false);
    }

    /// <summary>
    /// 打开收藏添加界面
    /// </summary>
    /// <param name="cInfo">需要添加的门牌</param>
    /// <param name="_changeT">是否是如果在收藏夹中操作的对应收藏分页额标示</param>
    void OpenAddPanel(CollInfo cInfo, bool _changeT)
    {
        // Builds the coordinate text shown in the popup; for example kingid 3, x 120, y 45 gives
        // "K:3 X:120 Y:45".
        tempCollinfo = cInfo;
        tempCollinfo.cPos = string.Format("K:{0} X:{1} Y:{2}", cInfo.kingid, cInfo.xID, cInfo.yID);

        m_lbl_cName.text = tempCollinfo.cName;
        m_lbl_Pos.text = tempCollinfo.cPos;

        // Only when editing from the collect panel: the toggle is preset to match the entry's
        // type.
        if (_changeT)
        {
            if(cInfo.cType == CollectType.Friend)
            {
                m_AddPane_Fav.Set(false);
                m_AddPane_Fri.Set(true);
                m_AddPane_Eme.Set(false);
            }
            else if (cInfo.cType == CollectType.Enemy)
            {
                m_AddPane_Fav.Set(false);
                m_AddPane_Fri.Set(false);
                m_AddPane_Eme.Set(true);
            }
        }

        // Input goes to the front-most UI camera while the popup is open; CloseACollPanel switches
        // it back to the main UI camera.
        UIUsefulTool.WindowJump(m_Btn_AddPanel);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }

    /// <summary>
    /// 关闭添加/编辑收藏信息界面
    /// </summary>
    void CloseACollPanel()
    {
        // Restores the default Favourite choice so the next popup starts from it.
        m_AddPane_Fav.Set(true);
        m_AddPane_Fri.Set(false);
        m_AddPane_Eme.Set(false);

        m_Btn_AddPanel.SetActive(false);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
    }

    /// <summary>
    /// 添加或修改收藏的确定按钮 
    /// </summary>
    void Btn_AddToCollect()
    {
        // Toggles are checked in order Favourite, Friend, Enemy; if none is on, the entry keeps
        // its previous type.
        if (m_AddPane_Fav.value)
        {
            tempCollinfo.cType = CollectType.Favourite;
        }
        else if (m_AddPane_Fri.value)
        {
            tempCollinfo.cType = CollectType.Friend;
        }
        else if(m_AddPane_Eme.value)
        {
            tempCollinfo.cType = CollectType.Enemy;
        }
        tempCollinfo.cName = m_lbl_cName.text;

        // An open collect panel means the popup was reached through Edit, so the entry is sent
        // with its ID and code 3. Otherwise it is a new entry: the ID is zeroed and code 1 is
        // sent.
        if (m_CollectPanel.gameObject.activeSelf == true)
        {
            NetMgr.Instance.UINetKingdomMap.SendMapCollectRequest(tempCollinfo, 3);
        }
        else
        {
            tempCollinfo.ID = 0;
            NetMgr.Instance.UINetKingdomMap.SendMapCollectRequest(tempCollinfo, 1);
        }

        CloseACollPanel();
    }

    //响应添加或编辑门牌成功
    void AddSuccess(CoreEvent<uint> num)
    {
        // After a successful add or edit, shows a notice and reopens the collect panel, which
        // clears and re-requests the list.
        UIMgr.Instance.AddMainUINotify(I18N.T("record_info_12"));
        ShowCollectPanel();
    }

    //上下按钮操作
    void BtnEventDeleteColl(uint cItemID)
    {
        // Item buttons carry only the entry ID, so the entry is looked up again in CollListInfo; a
        // missing ID logs an error and opens nothing.
        if(DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            ShowDeltPanel(DataMgr.Instance.CollListInfo[cItemID]);
            return;
        }
        Log.E("===========未找到原始收藏信息，删除失败！===========");
    }
    void BtnEventEditColl(uint cItemID)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            OpenAddPanel(DataMgr.Instance.CollListInfo[cItemID],true);
            return;
        }
        Log.E("===========未找到原始收藏信息，编辑失败！===========");
    }
    void BtnGoToColl(uint cItemID)
    {
        if (DataMgr.Instance.CollListInfo.ContainsKey(cItemID))
        {
            // Moves to the stored kingdom and coordinates, then closes the panel so the map is
            // visible.
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.CollListInfo[cItemID].kingid, DataMgr.Instance.CollListInfo[cItemID].xID, DataMgr.Instance.CollListInfo[cItemID].yID, true);
            CloseCollectPanel();
            return;
        }
        Log.E("===========未找到原始收藏信息，编辑失败！===========");
    }

    /// <summary>
    /// 打开删除界面
    /// </summary>
    /// <param name="cinfo"></param>
    void ShowDeltPanel(CollInfo cinfo)
    {
        // Fills the popup from the entry, then rebinds both buttons. onClick is cleared first so
        // earlier entries' handlers do not stack.
        m_DCollP_Name.text = cinfo.cName;
        m_DCollP_Pos.text = cinfo.cPos;
        m_DCollP_ID.text = cinfo.ID.ToString();

        EventDelegate temp = null;
        UIButton btn = m_DCollPanel.transform.FindChild("Bg/Info/btn_Can").GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Clear();
            // btn_Can is bound to DeleteCollItem with this entry's ID, and btn_Del is bound to
            // CloseDeltPanel.
            temp = new EventDelegate(this, "DeleteCollItem");
            temp.parameters[0] = new EventDelegate.Parameter(cinfo.ID);
            btn.onClick.Add(temp);
        }
        btn = m_DCollPanel.transform.FindChild("Bg/Info/btn_Del").GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Clear();
            temp = new EventDelegate(this, "CloseDeltPanel");
            btn.onClick.Add(temp);
        }
        m_DCollPanel.SetActive(true);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }

    /// <summary>
    /// 专门关闭删除面板的方法
    /// </summary>
    void CloseDeltPanel()
    {
        m_DCollPanel.SetActive(false);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
    }

    //点确定删除收藏
    void DeleteCollItem(uint id)
    {
        // Closes the popup before sending code 2 for the entry. The entry is indexed directly, so
        // it must still be present in CollListInfo.
        CloseDeltPanel();
        NetMgr.Instance.UINetKingdomMap.SendMapCollectRequest(DataMgr.Instance.CollListInfo[id], 2);
    }
    //相应删除收藏成功
    void DeleteSuccess(CoreEvent<uint> num)
    {
        // Removes the entry locally only after the server reports success, then rebuilds the panel
        // from the remaining data.
        if (DataMgr.Instance.CollListInfo.ContainsKey(num.Data))
        {
            DataMgr.Instance.CollListInfo.Remove(num.Data);
        }
        ShowCollectPanel();
    }

    /// <summary>
    /// 填充收藏列表
    /// </summary>
    void FillCollectGrid()
    {
        // Opens the empty-list page first and closes it again for each entry, so it stays open
        // only when CollListInfo is empty.
        DataMgr.Instance.whetherOpenSpacePage(0, "record_info", true, -150);
        foreach (var item in DataMgr.Instance.CollListInfo)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            AddCollectItem(item.Value);
        }
        // Flags all four grids to lay out their new children.
        m_CPanGrid_All.repositionNow = true;
        m_CPanGrid_Fav.repositionNow = true;
        m_CPanGrid_Fri.repositionNow = true;
        m_CPanGrid_Emy.repositionNow = true;
    }
    /// <summary>
    /// 禀程单个收藏的对应Item并加入一列Grid收藏表中
    /// </summary>
    /// <param name="cInfo">该item的属性数据</param>
    void AddCollectItem(CollInfo cInfo)
    {
        //装填收藏item的信息，根据类型分别添加到其对应的Grid中去
        CID.text = cInfo.ID.ToString();
        // The name colour follows the type: red for Enemy, green for Friend, and a fixed RGB
        // colour for Favourite.
        CName.text = cInfo.cName;
        switch (cInfo.cType)
        {
            case CollectType.Enemy:
                CName.color = Color.red;
                break;
            case CollectType.Friend:
                CName.color = Color.green;
                break;
            case CollectType.Favourite:
                CName.color = new Color(54f/255,28f/255,0f);
                break;
        }
        // The coordinate text is wrapped in NGUI colour and underline markup.
        string picAddres = string.Format("[{0}]{1}[-]", "4485ff", cInfo.cPos);
        CPos.text = string.Format("[u]{0}[/u]", picAddres);

        // The first clone goes to the All grid and is stored on the entry as collObj. It inherits
        // the ID, name and position text just written to the template.
        GameObject gb = GameObject.Instantiate(m_CPan_CollItem) as GameObject;
        cInfo.collObj = gb;
        
        UIButton btn = gb.transform.FindChild("btn_Delt").GetComponent<UIButton>();
        // Each button's delegate carries the entry ID as a parameter, so every handler finds the
        // entry in CollListInfo when clicked.
        EventDelegate temp = new EventDelegate(this, "BtnEventDeleteColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);
        this.getElement<UILabel>(btn.transform, "Label").text = I18N.T("record_info_11");

        btn = gb.transform.FindChild("btn_Edit").GetComponent<UIButton>();
        temp = new EventDelegate(this, "BtnEventEditColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);
        this.getElement<UILabel>(btn.transform, "Label").text = I18N.T("record_info_10");

        // The item's root button runs BtnGoToColl, jumping the map to the entry.
        btn = gb.transform.GetComponent<UIButton>();
        temp = new EventDelegate(this, "BtnGoToColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);

        UIUsefulTool.SetGridChild(gb, m_CPanGrid_All.transform, true);

        // A second clone for the grid matching the type; it gets the same three bindings, and its
        // button labels come from the template localised by ShowKey.
        GameObject gg = GameObject.Instantiate(m_CPan_CollItem) as GameObject;

        btn = gg.transform.FindChild("btn_Delt").GetComponent<UIButton>();
        temp = new EventDelegate(this, "BtnEventDeleteColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);

        btn = gg.transform.FindChild("btn_Edit").GetComponent<UIButton>();
        temp = new EventDelegate(this, "BtnEventEditColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);

        btn = gg.transform.GetComponent<UIButton>();
        temp = new EventDelegate(this, "BtnGoToColl");
        temp.parameters[0] = new EventDelegate.Parameter(cInfo.ID);
        btn.onClick.Add(temp);

        // Sets the type icon on both clones and places the second clone in its type grid.
        switch (cInfo.cType)
        {
            case CollectType.Favourite:
                this.getElement<UISprite>(gb.transform, "spr_Pic").spriteName = "Spr_ShouCang_ShouCang";
                this.getElement<UISprite>(gg.transform, "spr_Pic").spriteName = "Spr_ShouCang_ShouCang";
                UIUsefulTool.SetGridChild(gg, m_CPanGrid_Fav.transform, true);
                break;
            case CollectType.Friend:
                this.getElement<UISprite>(gb.transform, "spr_Pic").spriteName = "Spr_ShouCang_HaoYou";
                this.getElement<UISprite>(gg.transform, "spr_Pic").spriteName = "Spr_ShouCang_HaoYou";
                UIUsefulTool.SetGridChild(gg, m_CPanGrid_Fri.transform, true);
                break;
            case CollectType.Enemy:
                this.getElement<UISprite>(gb.transform, "spr_Pic").spriteName = "Spr_ShouCang_DiRen";
                this.getElement<UISprite>(gg.transform, "spr_Pic").spriteName = "Spr_ShouCang_DiRen";
                UIUsefulTool.SetGridChild(gg, m_CPanGrid_Emy.transform, true);
                break;
        }
    }
    /// <summary>
    /// 分享世界聊天
    /// </summary>
    void Btn_ShareCollect()
    {
        // Shares the popup's entry as a position flag: the chat text is the name followed by "K:..
        // X:.. Y:.." in colour and underline markup, and the position fields carry the same
        // coordinates.
        ChatSytemData.ChatFlag ddChatInfo = new ChatSytemData.ChatFlag();
        ddChatInfo.flagType = ChatFlagType.SharePosition;

        ChatSytemData.SharePosition pInfo = new ChatSytemData.SharePosition();
        pInfo.king = tempCollinfo.kingid;
        pInfo.x = tempCollinfo.xID;
        pInfo.y = tempCollinfo.yID;

        ddChatInfo.position = pInfo;

        ddChatInfo.flagContent = string.Format("{0}[0a28b6][u]^{1}[-][-]", tempCollinfo.cName, string.Format("K:{0} X:{1} Y:{2}", tempCollinfo.kingid, tempCollinfo.xID, tempCollinfo.yID));

        UIMgr.Instance.Open(EUIPage.UI_ChatShare, ddChatInfo);
        CloseACollPanel();
    }
    /// <summary>
    /// 打开按地点\名字搜索的方法
    /// </summary>
    /// <param name="ob"></param>
    void Btn_OpenSearchPanel(GameObject ob)
    {
        UIMgr.Instance.Open(EUIPage.UI_KingdomSearchPop);
    }

    void Btn_OpenThumbnail()
    {
        // With a league ID other than 0, the league coordinates are requested first; the reply
        // event reaches OpenThumbnail_Event. Without a league, the thumbnail opens at once.
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
        {
            NetMgr.Instance.UINetKingdomMap.league_coord_request(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
        else
        {
            OpenThumbnail();
        }
    }


    void OpenThumbnail()
    {
        // Turns off the kingdom camera, offsets the main menu and hides this page before
        // activating the thumbnail camera and manager.
        KindomSceneMgr.Instance.KingdomCamera.enabled = false;
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        UIMgr.Instance.Hide(EUIPage.UI_Kingdom);

        KindomSceneMgr.Instance.mThumbnailCamera.SetActive(true);
        ThumbnailMgr.Instance.gameObject.SetActive(true);
        ThumbnailMgr.Instance.InitTag();
        UIMgr.Instance.Open(EUIPage.UI_Thumbnail);
    }

    void OpenThumbnail_Event(CoreEvent<List<league_coord_data>> e)
    {
        // InitLeagueTag runs after OpenThumbnail, so the tags are added to a manager that InitTag
        // has already set up.
        OpenThumbnail();
        ThumbnailMgr.Instance.InitLeagueTag(e.Data);
    }

    #region REQUEST FAVORITES
    /// <summary>
    /// 请求返回服务器收藏信息
    /// </summary>
    /// <param name="num"></param>
    void RequestCollSuccess(CoreEvent<int> num)
    {
        // Reply to the list request sent by ShowCollectPanel; the grids are filled only at this
        // point.
        FillCollectGrid();
    }

    /// <summary>
    /// 打开收藏夹界面方法
    /// </summary>
    void ShowCollectPanel()
    {
        // Clears the grids before showing the panel, so a rebuild after add or delete never
        // duplicates items. The list is then requested from the server.
        ResetCollectPanel();
        m_CollectPanel.SetActive(true);
        NetMgr.Instance.UINetKingdomMap.SendGetMapCollectInfo(true);
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
    }

    /// <summary>
    /// 关闭收藏夹界面方法
    /// </summary>
    void CloseCollectPanel()
    {
        // Also closes any empty-list page and undoes the main-menu offset set when the panel
        // opened.
        m_CollectPanel.SetActive(false);
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        ResetCollectPanel();
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
    }

    /// <summary>
    /// 收藏夹界面重置方法
    /// </summary>
    void ResetCollectPanel()
    {
        m_CPanGrid_All.transform.RemoveAllChild();
        m_CPanGrid_Fav.transform.RemoveAllChild();
        m_CPanGrid_Fri.transform.RemoveAllChild();
        m_CPanGrid_Emy.transform.RemoveAllChild();
    } 
    #endregion
    #endregion

    #region MapUIFix

    /// <summary>
    /// 缩小/放大 野地场景UI
    /// </summary>
    void BtnEventScaleKingdomUI()
    {
        // Flips between the normal and compact views. For example, a coord label at y 300 moves to
        // 140 when hiding and back to 300 when showing. The sprite, menu offset and Wild/Btns
        // visibility change together.
        Transform coordTransform = getChild("Wild/Coord");

        if (!isScaledView)
        {
            m_BtnScale.normalSprite = "Btn_Map_XianShi";
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            getChild("Wild/Btns").gameObject.SetActive(false);

            coordTransform.localPosition = new Vector3(coordTransform.localPosition.x, coordTransform.localPosition.y - CoordMove, coordTransform.localPosition.z);
            isScaledView = true;
        }
        else
        {
            m_BtnScale.normalSprite = "Btn_Map_YinCang";
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            getChild("Wild/Btns").gameObject.SetActive(true);

            coordTransform.localPosition = new Vector3(coordTransform.localPosition.x, coordTransform.localPosition.y + CoordMove, coordTransform.localPosition.z);
            isScaledView = false;
        }
    }

    void OnRefreshDisMark(CoreEvent<bool> e)
    {
        // While the marker runs, re-reads the current castle's land position so the marker follows
        // a castle that moved.
        if (OpenDisMark)
        {
            tPos = KindomSceneMgr.Instance.GetLandPositionByXY(DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY);
        }
    }

    void OnShowDisMarkAndCoordTag(CoreEvent<bool> e)
    {
        ShowDisMarkAndCoordTag(e.Data);
    }

    /// <summary>
    /// 开关 显示城市方向 方法
    /// </summary>
    /// <param name="isshow"></param>
    void ShowDisMarkAndCoordTag(bool isshow)
    {
        // The flag is set before the early return, so passing false stops a running coroutine on
        // its next frame.
        OpenDisMark = isshow;

        if (!isshow) return;

        // Example: with Screen_Weight 1280 and a MarkRange height of 400, mRangeX = (1280 - 144) *
        // 0.5 = 568, mRangeY = 200, and maxAngle = atan2(200, 568) ≈ 19.4 degrees.
        mRangeX = (Constants.Screen_Weight - 144f) * 0.5f;
        mRangeY = MarkRange.height / 2f;

        maxAngle = Mathf.Atan2(mRangeY, mRangeX) * Mathf.Rad2Deg;//3个象限最大倾角

        tPos = KindomSceneMgr.Instance.GetLandPositionByXY(DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY);

        var _camera = KindomSceneMgr.Instance.KingdomCamera.transform;
        // The depth is the camera height above 150 divided by the sine of its pitch; for a camera
        // at y 650 pitched 30 degrees, (650 - 150) / 0.5 = 1000.
        SCenter.Set(Screen.width * 0.5f, Screen.height * 0.5f, (_camera.position.y - 150) / Mathf.Sin(_camera.eulerAngles.x * Mathf.Deg2Rad));

        StartCoroutine(ShowMarkAndTag());
    }

    IEnumerator ShowMarkAndTag()
    {
        // Each frame it updates the coord text, places the marker and updates its distance until
        // OpenDisMark turns false.
        while (OpenDisMark)
        {
            mCoord.text = KindomSceneMgr.Instance.m_CameraDrag.coord;
            SetDisMark();
            SetMarkNum();
            yield return null;
        }

        DisMark.SetActive(false);
    }

    /// <summary>
    /// 设置Mark的方法
    /// </summary>
    void SetDisMark()
    {
        // sPos is recomputed every frame because the camera moves while dragging.
        sPos = KindomSceneMgr.Instance.KingdomCamera.ScreenToWorldPoint(SCenter);

        // When the castle is on screen the marker is hidden and the rest is skipped.
        if (UIUsefulTool.IsInScreenRange(KindomSceneMgr.Instance.KingdomCamera, tPos))
        {
            DisMark.SetActive(false);
            return;
        }

        // The angle comes from UIUsefulTool, measured from Vector3.zero to the castle's screen
        // position, and decides which rectangle edge the marker sits on.
        float angle = UIUsefulTool.CalauteAngle(Vector3.zero, UIUsefulTool.GetScreenPos(KindomSceneMgr.Instance.KingdomCamera, tPos));

        // Within plus or minus maxAngle the marker sits on the right or left edge, chosen by
        // comparing world x with the screen-centre point.
        if ((angle >= -maxAngle) && (angle <= maxAngle))
        {
            if (tPos.x >= sPos.x)
            {
                isRightText = true;
                MarkRote = Quaternion.Euler(0, 0, angle);

                // On the right edge y grows in proportion to the angle: with the example values,
                // an angle of 10 gives y = 200 * 10 / 19.4 ≈ 103, at x = 568.
                if (angle >= 0)
                    MarkMove.Set(mRangeX, mRangeY * (angle / maxAngle), 0);
                else
                    MarkMove.Set(mRangeX, -mRangeY * (angle / -maxAngle), 0);
            }
            else
            {
                isRightText = false;
                // The left side turns the arrow by 180 degrees; an angle of 10 there gives y = 200
                // * (10 / -19.4) ≈ -103.
                MarkRote = Quaternion.Euler(0, 0, angle - 180);

                if (angle >= 0)
                    MarkMove.Set(-mRangeX, mRangeY * (angle / -maxAngle), 0);
                else
                    MarkMove.Set(-mRangeX, -mRangeY * (angle / maxAngle), 0);
            }
        }
        else
        {
            // Outside the side band the marker sits on the top edge when the castle's world z is
            // at or beyond the centre point's, and on the bottom edge otherwise.
            if (tPos.z >= sPos.z)
            {
                if (angle >= maxAngle)
                {
                    isRightText = true;
                    MarkRote = Quaternion.Euler(0, 0, angle);

                    // On the top edge x shrinks toward the centre as the angle nears 90: an angle
                    // of 60 gives x = 568 * 30 / 70.6 ≈ 241, at y = 200.
                    MarkMove.Set(mRangeX * (90f - angle) / (90f - maxAngle), mRangeY, 0);
                }
                else
                {
                    isRightText = false;
                    MarkRote = Quaternion.Euler(0, 0, angle - 180);

                    MarkMove.Set(-mRangeX * (90f + angle) / (90f - maxAngle), mRangeY, 0);
                }
            }
            else
            {
                // On the bottom edge the text side is swapped compared with the top edge for the
                // same angle range.
                if (angle >= maxAngle)
                {
                    isRightText = false;
                    MarkRote = Quaternion.Euler(0, 0, angle - 180);

                    MarkMove.Set(-mRangeX * (90f - angle) / (90f - maxAngle), -mRangeY, 0);
                }
                else
                {
                    isRightText = true;
                    MarkRote = Quaternion.Euler(0, 0, angle);

                    MarkMove.Set(mRangeX * (90f + angle) / (90f - maxAngle), -mRangeY, 0);
                }
            }
        }

        // The computed rotation and edge position are applied, and the marker is activated only if
        // it is not already active.
        DisMark.transform.localRotation = MarkRote;
        DisMark.transform.localPosition = MarkMove;

        if (!DisMark.activeInHierarchy) DisMark.SetActive(true);

        DisMark_Right.SetActive(isRightText);
        DisMark_Left.SetActive(!isRightText);
    }

    void SetMarkNum()
    {
        // Both labels get the same distance because only the one on the active side is visible.
        int k = UIUsefulTool.GetKilometreBetweenPos(tPos, sPos);

        DMNum_Right.text = k.ToString();
        DMNum_Left.text = k.ToString();
    }

    //距离Mark回城按钮
    void CameraBackToCity()
    {
        // Closes the touch panel, then moves the camera to the current castle in the player's own
        // kingdom.
        UIMgr.Instance.CloseUITouchPanel();
        KindomSceneMgr.Instance.GotoTargetPosition(DataMgr.CKingID, DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY, false);
    }
    #endregion

    #region New UI Buttons

    //切换自己城市
    int ChangedCityIndex;
    /// <summary>
    /// Any open touch panel and land highlight are cleared before the camera moves to another
    /// castle.
    /// </summary>
    void Btn_CityChange()
    {
        if (UIMgr.Instance.isTouchPanelOpen)
        {
            UIMgr.Instance.CloseUITouchPanel();
            KindomSceneMgr.Instance.OffLandTwinkle();
        }

        List<UserCastleInfo> data = DataMgr.Instance.CastlesInfo;

        // Moves to the next castle with wrap-around: with 3 castles, index 2 goes to 0. The loop
        // below keeps stepping past castles whose state is not Normal, at most once per castle.
        if (ChangedCityIndex + 1 > data.Count - 1)
        {
            ChangedCityIndex = 0;
        }
        else
        {
            ChangedCityIndex++;
        }
        //处于迁城\返回状态的城市循环，直到找到正常状态城市
        for (int i = 0; data[ChangedCityIndex].State != CastleState.Normal && i < data.Count; i++)
        {
            if (ChangedCityIndex + 1 > data.Count - 1)
            {
                ChangedCityIndex = 0;
            }
            else
            {
                ChangedCityIndex++;
            }
        }

        // Views whatever index the steps end on.
        KindomSceneMgr.Instance.ChangeCityPosView(data[ChangedCityIndex].GUID, 0);
    }

    void Btn_WroldMap()
    {
        // The world-map button only shows a notice.
        UIMgr.Instance.AddMainUINotify(I18N.T("map_8"));
    }

    //切换自己国家城市
    void Btn_AllianCity()
    {
        // LeagueCastle_State 1 jumps to the league castle's coordinates; 2 and any other value
        // only show different notices.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1)
        {
            UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY, true);
        }
        else if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("world_info_12"));
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("world_info_1"));
        }
    }

    //技能施法距离显示
    void Btn_MagicRange()
    {
        // The toggling itself is done by KindomSceneMgr; this page only forwards the press.
        KindomSceneMgr.Instance.Set_SkillCasting_distance_State();
    }
    #endregion

}
