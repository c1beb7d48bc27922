// desc:科技研究界面
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A research-tree screen that loads its UI asset, builds a per-page model of research cards from
/// the "Research" config table, and lays out each page as a grid of three cards per row. PageItems,
/// curType and curScroll are static, so the model, the last page and the last scroll offset carry
/// over between openings until Dispose clears PageItems. fillContent wires the controls and reads
/// an optional task. afterFillContent then picks the starting page, and SwitchTags rebuilds the
/// model, creates the card objects and links prerequisites through InitDeps. That order matters
/// because InitDeps reads the card objects that SwitchTags has just assigned. Events from outside
/// then refresh card states, the research progress bar and the whole page.
/// </summary>
public class UITechnology : UIBase
{
    private const int itemWidth = 160;
    private const int itemHeight = 210;
    /// <summary>
    /// Name of the prefab requested from the "ui.ab" bundle in Open; the page content is built only
    /// after onLoadRes receives it.
    /// </summary>
    private readonly string UIAssetName = "Technology_ResearchUI";

    private UITable tTable;
    private UIWidget tableDrag;
    private UIButton btn_Close;
    private UIGrid gGrid;

    /// <summary>
    /// m_ScrollView is the vertical grid of research cards, and m_Btn_ScrollView is the horizontal
    /// strip of page tabs above it.
    /// </summary>
    private UIScrollView m_ScrollView, m_Btn_ScrollView;

    private GameObject tItem;
    private UIViewport zoomCamera;

    private GameObject IsResearch;
    private mProgressBar IsReseBar;
    private Transform top_Panel;

    private UIScrollView scrollView;
    Transform effect_b;
    Transform effect_g;
    Transform effect_y;

    GameObject panelSlider;
    UISprite _bg;
    /// <summary>
    /// Vertical offset of the card panel, saved on every momentum move and clamped to zero or more.
    /// SwitchTags moves the view back to this offset after a forced rebuild, so the position
    /// survives page reloads and reopening.
    /// </summary>
    private static float curScroll = 0f;

    Transform anchor;
    /// <summary>
    /// Tab toggles in the child order of the tab grid, so toggles[n] is tab position n+1.
    /// </summary>
    List<UIToggle> toggles = new List<UIToggle>();

    //一个用于滚动的UI
    GameObject drag;
    GameObject tableArea;
    UISprite tItemViewArea;

    GameObject tItemPop;
    tItemInfo PopItemInfo;
    UIButton btn_tPopInfo;
    UIButton btn_tPopDeve;


    /// <summary>
    /// Page type, then card position string, mapped to card data. Each card keeps the tID of the
    /// first config row for its position, and maxLv is the number of consecutive rows sharing that
    /// position.
    /// </summary>
    public static Dictionary<int, Dictionary<string, tItemInfo>> PageItems;
    tItemInfo CurSelTech;

    // 是否使用平滑视图变化 
    public bool useSmooth = true;
    public float smoothZoomSpeed = 3f;

    /// <summary>
    /// The setter clamps to 0.7..2, so assigning 3 stores 2 and assigning 0.5 stores 0.7.
    /// </summary>
    private float idealFOV = 1.95f;
    public float IdealFOV
    {
        get { return idealFOV; }
        set { idealFOV = Mathf.Clamp(value, 0.7f, 2f); }
    }
    /// <summary>
    /// Page and card position taken from the current task's conditions. Show_Guide_item points at
    /// this card, and a page id of 0 means there is no task jump.
    /// </summary>
    int m_Task_Page_id;
    string m_Task_Tech_id = string.Empty;

    /// <summary>
    /// Page type mapped to its 1-based tab position, e.g. type 3 is the first tab. indexMap is the
    /// exact inverse (tab 1 is type 3), so tab and swipe logic works in tab order and converts back
    /// to a type.
    /// </summary>
    Dictionary<int, int> typeMap = new Dictionary<int, int>()
    {
        {3,1},{1,2},{2,3},{4,4},{5,5},{6,6},
    };
    Dictionary<int, int> indexMap = new Dictionary<int, int>()
    {
        {1,3},{2,1},{3,2},{4,4},{5,5},{6,6},
    };

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset is loaded asynchronously, and onLoadRes is the callback that continues the
        // opening.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_SetTechPanel, OnSetAllItemView);
        EventMgr.Instance.AddEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RefreshTechBar, OnRefreshProgressBar);
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
    }

    protected override void fillContent()
    {
        // m_Data is a task id here. For a non-zero id, condition3 is parsed as a research id and
        // converted to its card position, and condition2 gives the page. A failed TryParse leaves
        // 0, so neither jump happens.
        if (m_Data != null && (uint)m_Data != 0u)
        {
            string _string = FGetTableValue.Get_Empire_Taskstring((uint)m_Data, "condition3");

            int tech = 0;
            int.TryParse(_string, out tech);

            if (tech != 0)
            {
                m_Task_Tech_id = ConfigMgr.Instance.getValue(tech, "position", "Research");
            }

            string _string2 = FGetTableValue.Get_Empire_Taskstring((uint)m_Data, "condition2");
            int.TryParse(_string2, out m_Task_Page_id);
        }

        InitFields();
        SetTopInfo();

        // A left-side anchor is added at runtime against the parent. Disabling and then enabling
        // it forces an immediate layout. runOnlyOnce stays false until wait() sets it true after
        // 0.05 s, so the anchor keeps adjusting through the first frames and then stops.
        UIAnchor anchor2 = anchor.gameObject.AddComponent<UIAnchor>();
        anchor2.container = anchor2.transform.parent.gameObject;
        anchor2.side = UIAnchor.Side.Left;
        anchor2.runOnlyOnce = false;
        anchor2.enabled = false;
        anchor2.enabled = true;

        StartCoroutine(wait());
    }

    IEnumerator<WaitForSeconds> wait()
    {
        yield return new WaitForSeconds(0.05f);
        anchor.GetComponent<UIAnchor>().runOnlyOnce = true;
    }

    protected override void handleLanguage()
    {
        UILabel _label = getElement<UILabel>("Top/lbl_Title");
        _label.text = I18N.T("research_19");
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_SetTechPanel, OnSetAllItemView);
        EventMgr.Instance.RemoveEventListener<CityTechInfo>(ECoreEventType.EID_UpdateTechPanel, OnUpdateTechInfo);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RefreshTechBar, OnRefreshProgressBar);
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
    }

    protected override void afterFillContent()
    {
        InitFillTable();

        // Starting page in priority order: the task page (with the guide hand after 1 s, once the
        // grid exists), then a jump from training (type 1 from the troop menu, else type 2, with
        // the flag cleared so it applies once), then type 4 during the guide, and otherwise the
        // remembered curType. Each call is forced so the grid is built even when the type is
        // unchanged.
        if (m_Task_Page_id != 0)
        {
            SwitchTags(m_Task_Page_id, true);
            Invoke("Show_Guide_item", 1f);
        }
        else if (UITraining.trainToJump)
        {
            if (UITraining.isTroopMenu)
            {
                SwitchTags(1, true);
            }
            else
            {
                SwitchTags(2, true);
            }
            UITraining.trainToJump = false;
        }
        else if (GuideMgr.Instance.IsGuideing)
        {
            SwitchTags(4, true);
        }
        else
        {
            SwitchTags(curType, true);
        }
    }

    public override void Dispose()
    {
        // The progress bar is stopped before its reference is dropped. Setting PageItems to null
        // makes OnSetAllItemView return early if its event still arrives.
        IsReseBar.StopMoveBar();
        tItem = null;
        gGrid = null;
        btn_Close = null;
        IsResearch = null;
        IsReseBar = null;
        if (PageItems != null)
            PageItems.Clear();
        PageItems = null;
        base.Dispose();
    }

    void OnMomentumMove()
    {
        if (PageItems.Count > 0)
        {
            // Stores the panel's y offset for SwitchTags to restore; values below zero become 0.
            curScroll = m_ScrollView.panel.transform.localPosition.y;
            if (curScroll < 0f) curScroll = 0f;
        }
    }

    // 初始化所有UI控件
    void InitFields()
    {
        // 初始化关闭按钮
        btn_Close = getElement<UIButton>("Top/btn_Return");

        m_Btn_ScrollView = getElement<UIScrollView>("Upper/DragPanel_Button/Panel");
        m_ScrollView = getElement<UIScrollView>("Mid/DragPanel/Panel");
        m_ScrollView.onMomentumMove = OnMomentumMove;
        gGrid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        // 初始化技术卡片
        tItem = getChild("Item").gameObject;

        // 初始化研发标记
        IsResearch = getChild("Upper/BarUpper_BG").gameObject;
        IsReseBar = getElement<mProgressBar>(IsResearch.transform, "ProgressBar");
        panelSlider = getChild("Upper/Panel_Slide").gameObject;
        _bg = getElement<UISprite>(panelSlider.transform, "Slide_Trigger_R");
        top_Panel = getChild("Upper/DragPanel_Button");

        scrollView = getElement<UIScrollView>(top_Panel, "Panel");
        anchor = getChild("Upper/DragPanel_Button/Panel/Left");
        toggles = new List<UIToggle>();

        drag = getChild("Mid/DragPanel/Drag").gameObject;

        // Each tab button is renamed to its 1-based index so the click handler can parse the name
        // back. Its label shows the title of page indexMap[i+1], e.g. the first tab shows
        // research_title_3.
        Transform grid = anchor.transform.FindChild("Grid");

        int count = grid.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform Btn_Dark = grid.GetChild(i).FindChild("Btn_dark");
            Btn_Dark.gameObject.name = (i + 1).ToString();
            UILabel bright_lable = getElement<UILabel>(Btn_Dark, "Btn_bright/Label");
            string tCityName = I18N.T("research_title_" + indexMap[i + 1]);
            UILabel tL = getElement<UILabel>(Btn_Dark, "Label");
            tL.text = tCityName;
            bright_lable.text = tCityName;
            toggles.Add(Btn_Dark.GetComponent<UIToggle>());
            setButtonClickEvent(Btn_Dark, delegate(GameObject go)
                {
                    int id = int.Parse(go.transform.name);
                    SwitchTags(indexMap[id]);
                });
        }
        // The first tab starts selected, which matches the default curType of 3.
        toggles[0].value = true;

        effect_b = getChild("Technology_Effect_B");
        effect_g = getChild("Technology_Effect_G");
        effect_y = getChild("Technology_Effect_Y");

        setButtonClickEvent(btn_Close, this, "BtnEventClose");
        // The invisible drag area above the grid detects horizontal swipes to change page;
        // vertical movement is left to the scroll view.
        UIEventListener.Get(drag).onPress += OnScrollPress;
        UIEventListener.Get(drag).onDrag += OnScrollDrag;
        panelSlider.SetActive(true);
        // Slows mouse-wheel scrolling of the tab strip.
        scrollView.scrollWheelFactor = 0.2f;
    }
    float dragDistance;
    Vector3 dragOffset;
    /// <summary>
    /// Allows at most one page change per press. A press clears it and a completed swipe sets it,
    /// so a long drag cannot skip several pages. It starts true, so dragging without a recorded
    /// press does nothing.
    /// </summary>
    bool hasInvoke = true;
    private void OnScrollPress(GameObject go, bool pressed)
    {
        if (pressed)
        {
            hasInvoke = false;
            // The press-time pointer position is the origin that OnScrollDrag measures against;
            // release resets it.
            dragOffset = Input.mousePosition;
        }
        else
        {
            dragOffset = Vector3.zero;
        }
    }

    private void OnScrollDrag(GameObject go, Vector2 delta)
    {
        // A swipe counts once the pointer is at least 1 pixel from the press point and more
        // horizontal than vertical. Leftward moves to the next tab position and rightward to the
        // previous, within positions 1..6. Example: curType 3 is tab 1, a left swipe gives tab 2,
        // and indexMap[2] opens type 1; a right swipe from tab 1 does nothing.
        Vector3 curPos = Input.mousePosition;
        dragDistance = Vector3.Distance(curPos, dragOffset);
        if (dragDistance >= 1)
        {
            Vector3 dir = curPos - dragOffset;
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y) && !hasInvoke)
            {
                int tType = typeMap[curType];
                if (dir.x < 0)
                {
                    //left
                    if (tType < 6)
                    {
                        // The tab strip is scrolled one step along with the page so the selected
                        // tab stays in view.
                        scrollView.Scroll(1);
                        SwitchTags(indexMap[tType + 1]);
                    }
                }
                else
                {
                    if (tType > 1)
                    {
                        scrollView.Scroll(-1);
                        scrollView.UpdatePosition();
                        SwitchTags(indexMap[tType - 1]);
                    }
                }
                hasInvoke = true;
            }
        }
    }

    // 拖动结束后平滑移动到中间
    void onStoppedMoving2()
    {
        SpringPanel sp = gGrid.transform.parent.GetComponent<SpringPanel>();
        if (sp.target.y < 0f)
        {
            sp.target = new Vector3(0f, 0f, 0);
            sp.enabled = true;
        }
    }

    void InitDeps(int type)
    {
        Dictionary<string, Dictionary<string, string>> dict = ConfigMgr.Instance.getTable("Research");
        // Requires the cards of this page to have objects assigned by SwitchTags, because
        // positions are compared with tObj.name. Cards without an object or with tID 0 are skipped
        // in the first pass.
        Dictionary<string, tItemInfo> currDict = PageItems[type];

        // 第一次处理设置每个子科技的直接前置条件是哪个ID 保存在Item的parentItem的List中
        tItemInfo item;
        foreach (var itemKeyValue in currDict)
        {
            item = itemKeyValue.Value;
            if (item.tID == 0 || !item.tObj)
                continue;

            item.parentItem = new List<string>();
            string parentItemPosition = string.Empty;
            // The preb1..preb4 columns of the card's config row hold prerequisite research ids.
            // Each non-zero id is turned into its card position, skipping the card's own position
            // and duplicates; an id missing from the table is logged and ignored.
            for (int i = 1; i <= 4; i++)
            {
                string pid = dict[item.tID.ToString()]["preb" + i];
                if (pid != "0")
                {
                    if (dict.ContainsKey(pid))
                    {
                        parentItemPosition = dict[pid]["position"];
                        if (parentItemPosition != item.tObj.name && !item.parentItem.Contains(parentItemPosition))
                        {
                            item.parentItem.Add(parentItemPosition);
                        }
                    }
                    else
                    {
                        Log.E("没有找到:" + pid);
                    }
                }
            }
        }

        // 第二次处理设置每个父科技有哪些子科技依赖与自己 保存在Item的childItem的List中
        // 如 301 有【401，402，403，404，411，412，421，422】这些“子”科技
        foreach (var itemKeyValue in currDict)
        {
            item = itemKeyValue.Value;
            if (item.tID == 0)
                continue;

            item.childItem = new List<string>();
            // The reverse link: every other card that lists this position among its parents is
            // recorded once as a child. This compares every pair of cards on the page.
            foreach (var pack in currDict.Values)
            {
                if (pack.tID == 0)
                    continue;
                if (pack.tID == item.tID)
                    continue;
                if (pack.parentItem != null)
                {
                    if (pack.parentItem.Contains(item.tObj.name))
                    {
                        if (!item.childItem.Contains(pack.tObj.name))
                        {
                            item.childItem.Add(pack.tObj.name);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Static, so the last viewed page is reopened next time; 3 is the type shown on the first tab.
    /// </summary>
    private static int curType = 3;

    // 页面切换
    void SwitchTags(int type, bool forceUpdate = false)
    {
        // Re-selecting the current page is ignored unless forceUpdate is set. Types 4 and up
        // scroll the tab strip to its right end and lower types to its left end, so the selected
        // tab is visible.
        if (curType == type && !forceUpdate) return;
        if (type >= 4)
        {
            m_Btn_ScrollView.SetDragAmount(1f, 0f, false);
        }
        else
        {
            m_Btn_ScrollView.SetDragAmount(0f, 0f, false);
        }
        
        // The model is rebuilt from config, so earlier card objects and level data are discarded
        // and the card objects are reassigned below.
        InitFillTable();

        toggles[typeMap[type] - 1].value = true;

        // 记录当前type
        curType = type;

        Dictionary<string, tItemInfo> currDict = PageItems[type];

        // 计算当前最大行号 目前刚开始80级  就以3行为准
        int maxRow = 0;
        int currRow = 0;
        foreach (var key in currDict.Keys)
        {
            currRow = Utils.GetRow(key);
            if (currRow > maxRow)
                maxRow = currRow;
        }

        int num = gGrid.transform.childCount;
        for (int i = num - 1; i >= 0; i--) // 销毁已创建的 注意是从后往前销毁 否则 null引用异常
        {
            Object.DestroyImmediate(gGrid.GetChild(i).gameObject);
        }
        // list_items is refilled below in row-major order; Show_Guide_item depends on that order
        // to compute a cell index.
        list_items.Clear();
        gGrid.Reposition();

        // 动态创建
        for (int hIdx = 1; hIdx < maxRow + 1; hIdx++)
        {
            for (int lIdx = 1; lIdx < 4; lIdx++)
            {
                // Every row gets three cells. Cells with no config entry keep their object but
                // have the card body hidden and the connecting line removed, so they act as empty
                // spacers that keep the three-column layout.
                GameObject objJson = Object.Instantiate(tItem) as GameObject;
                if (!objJson)
                    continue;
                objJson.name = Utils.GetPos(type, hIdx, lIdx);
                if (currDict.ContainsKey(objJson.name))
                {
                    currDict[objJson.name].Init(objJson, currDict[objJson.name].tID);
                    UIButton _btn = objJson.transform.FindChild("main_bg").GetComponent<UIButton>();
                    if (_btn != null)
                    {
                        // The card data is passed to the click handler. The press handler finds
                        // the card again by the button parent's position name.
                        setButtonClickEvent(_btn, this, "ItemButtonClick", currDict[objJson.name]);
                        setButtonPressEvent(_btn.gameObject, ItemButtonPressed);
                    }
                }
                else
                {
                    objJson.transform.FindChild("main_bg").gameObject.SetActive(false);

                    Object.DestroyImmediate(objJson.transform.FindChild("line").gameObject);
                }
                list_items.Add(objJson);
                UIUsefulTool.SetGridChild(objJson, gGrid.transform, true);
            }
        }

        // After repositioning, the panel offset and clip offset are reset to the top, and a forced
        // switch later restores curScroll.
        gGrid.Reposition();
        UIPanel tPanel = gGrid.transform.parent.GetComponent<UIPanel>();
        tPanel.transform.localPosition = Vector3.zero;
        tPanel.clipOffset = Vector2.zero;

        // Dependencies are linked only after this point because InitDeps needs the card objects
        // created above.
        InitDeps(type);

        TimerMgr.Instance.AddTimer(delegate()
        {
            // Half a second after the switch, a pending castle popup is opened if its flag is set.
            if (NetMgr.Instance.UINetCastleMsg.showPop)
            {
                UIMgr.Instance.Open(EUIPage.UI_Popup);
            }
            return false;
        }, 0.5f, 0f, 0f);

        DataMgr.Instance.TechMgr.RefreshCurTechInfo();
        
        if (forceUpdate)
        {
            TimerMgr.Instance.AddTimer(delegate()
            {
                m_ScrollView.MoveRelative(new Vector3(0, curScroll));
                return false;
            }, 0.05f, 0f, 0f);
        }
    }

    void ShowKey()
    {
        // 页面标题
        UILabel pLbl = getElement<UILabel>("Top/lbl_Title");
        pLbl.text = I18N.T("research_19");

        // 弹出框
        pLbl = getElement<UILabel>(tItemPop.transform, "move/Icon_cur/lbl_cur");
        pLbl.text = I18N.T("research_20");

        // 按钮文字
        pLbl = getElement<UILabel>(tItemPop.transform, "move/btn_info/Lal_information");
        pLbl.text = I18N.T("research_21");

        // 按钮文字
        pLbl = getElement<UILabel>(tItemPop.transform, "move/btn_deve/Lbl_research");
        pLbl.text = I18N.T("research_22");
    }

    void SetTopInfo()
    {
        // Only the first bar in the research queue is shown. A running bar shows its name and
        // moves the mid anchor to y 388; otherwise the bar is hidden and the anchor moves to y
        // 476, 88 units higher. The tab strip also moves up by 40 when there is no bar.
        Dictionary<ulong, BarInfo> barInfo = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop).UIBars;
        if (barInfo.Count > 0)
        {
            List<ulong> keyList = new List<ulong>(barInfo.Keys);
            BarInfo _item = barInfo[keyList[0]]; //有多个的时候,目前只显示一个,多显示时再屏蔽掉if判定
            if (_item != null && _item.BarObj != null && !_item.BarDone)
            {
                IsResearch.SetActive(true);
                getElement<UILabel>(IsResearch.transform, "ProgressBar/lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(_item.TechInfo.ID, "key_1", "Research"));
                getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300f, 388f, 0f);
                // The timer bar is drawn 40 units narrower than its widget.
                IsReseBar.CreatFlowTimeBar((IsReseBar.GetComponent<UIWidget>().width - 40), _item, false);
            }
            else
            {
                getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300f, 476f, 0f);
                IsResearch.SetActive(false);
            }
        }
        else
        {
            getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300f, 476f, 0f);
            IsResearch.SetActive(false);
        }
        if (IsResearch.activeSelf)
        {
            top_Panel.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            top_Panel.localPosition = new Vector3(0f, 40f, 0f);
        }
    }

    void BtnEventClose()
    {
        Close();
    }

    void InitFillTable()
    {
        // Config rows are read in the key order of the table. Consecutive rows with the same
        // position are levels of one card: a card is created at the first row of a run with that
        // row's id, and level counts the run. Example: ids 1001, 1002 and 1003 at one position
        // followed by another position give tID 1001 and maxLv 3. If a position appears again
        // after a different one, the existing card is kept and maxLv becomes the length of the
        // later run.
        Dictionary<string, Dictionary<string, string>> dict = ConfigMgr.Instance.getTable("Research");
        List<string> idList = new List<string>(dict.Keys);
        Dictionary<string, string> tDict = null;

        string position = string.Empty;
        int level = 0;
        string prePosition = string.Empty;
        UIScrollView sView = null;
        int type = 0;
        PageItems = new Dictionary<int, Dictionary<string, tItemInfo>>();
        for (int i = 0; i < idList.Count; i++)
        {
            tDict = dict[idList[i]];
            position = tDict["position"];

            // The page type is derived from the position string by Utils.GetTp.
            type = Utils.GetTp(position);
            if (!PageItems.ContainsKey(type))
            {
                PageItems.Add(type, new Dictionary<string, tItemInfo>());
            }
            
            if (prePosition != position)
            {
                tItemInfo tItem = new tItemInfo();
                tItem.tID = int.Parse(idList[i]);

                if (!PageItems[type].ContainsKey(position))
                {
                    PageItems[type].Add(position, tItem);
                }
                level = 0;
                prePosition = position;
            }

            if (prePosition == position)
            {
                level++;
                if (PageItems[type].ContainsKey(position))
                {
                    PageItems[type][position].maxLv = level;
                }
            }
        }
    }

    void SetItemAreaAndCamera(int width)
    {
        float tHeightRatio = (float)UIMgr.Instance.UIROOT.activeHeight / (float)Screen.height;
        tableArea.transform.localPosition = new Vector3(1190f, 0f, 0f);
        UIMgr.Instance.uiExtendCamera.orthographic = true;
        UIMgr.Instance.uiExtendCamera.transform.localPosition = new Vector3(1177f, 1606f, UIMgr.Instance.uiExtendCamera.transform.localPosition.z);
        zoomCamera = UIMgr.Instance.uiExtendCamera.GetComponent<UIViewport>();
    }

    void OnSetAllItemView(CoreEvent<int> e)
    {
        // Ignored after Dispose, when there is no model.
        if (PageItems == null)
        {
            return;
        }
        //把已经解锁的科技赋给对应的tItem
        foreach (var item in PageItems[curType].Values)
        {
            if (item.tID != 0 && item.tObj != null)
            {
                int tTechID = int.Parse(item.tObj.name);
                if (DataMgr.Instance.TechMgr.CityTechnology.ContainsKey(tTechID))
                {
                    //已经存在（以解锁）
                    SetItemTechInfoView(item, DataMgr.Instance.TechMgr.CityTechnology[tTechID]);
                }
                else
                {
                    //改科技还未存在（没有解锁）
                    SetItemLockView(item);
                }
            }
        }

        // Lines are drawn in a second pass, after every card's state has been set.
        foreach (var item in PageItems[curType].Values)
        {
            if (item.tID != 0 && item.tObj != null)
            {
                item.ShowLines();
            }
        }
    }

    /// <summary>
    /// Unlocks a card when every non-zero prerequisite in preb1..preb3 is developed and the highest
    /// level of the required building type is at least the level in that building's config row. A
    /// buildneed of 0 leaves the card locked.
    /// </summary>
    void SetItemLockView(tItemInfo item)
    {
        int tPrebID = 0;
        string tID;
        bool tLc = true;
        for (int i = 1; i <= 3; i++)
        {
            tID = "preb" + i;
            tPrebID = int.Parse(ConfigMgr.Instance.getValue(item.tID, tID, "Research"));
            if (tPrebID != 0)
            {
                if (!DataMgr.Instance.TechMgr.IsDevelopedTech(tPrebID))
                {
                    tLc = false; break;
                }
            }
        }

        if (tLc)
        {
            int bgID = int.Parse(ConfigMgr.Instance.getValue(item.tID, "buildneed", "Research"));
            int bLevel = int.Parse(ConfigMgr.Instance.getValue(bgID, "level", "city_building"));
            if (bgID != 0)
            {
                if (DataMgr.Instance.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(bgID)) >= bLevel)
                    item.UpdateInfos(false);
            }
        }
    }

    /// <summary>
    /// 根据已有的信息设置科技信息
    /// </summary>
    void SetItemTechInfoView(tItemInfo item, CityTechInfo tInfo)
    {
        item.tID = tInfo.ID;
        item.curLv = tInfo.Level;
        item.SetLevel();
        item.UpdateInfos(false);

        // A ReseState of 0 adds the progress effect, green when the research runs in a city other
        // than the current castle and blue otherwise, with _bg passed along.
        if (tInfo.ReseState == 0)
        {
            item.SetLoding(tInfo.ReseCity != DataMgr.CCastleGuid ? effect_g.gameObject : effect_b.gameObject, _bg);
        }
    }

    void ItemButtonClick(tItemInfo item)
    {
        // A long press only shows the selection highlight, so the details page opens only on a
        // short click.
        if (!item.tObj.transform.Find("main_bg").GetComponent<UIToggle>().LongPressed)
        {
            ShowTechPop(item);
        }
    }

    void ItemButtonPressed(GameObject go, bool pressed)
    {
        // The button is the main_bg child of a card object named by its position, so the parent
        // name is the card key. The yellow selection effect shows while the button is held and is
        // removed on release.
        tItemInfo tItem = PageItems[curType][go.transform.parent.name];
        tItem.SetSelected(effect_y.gameObject, !pressed);
    }

    void ShowTechPop(tItemInfo item)
    {
        CloseTechPop();

        tItemInfo.HideLoading();

        // Any open details page is closed first so it opens again with the newly clicked card.
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
            UIMgr.Instance.Close(EUIPage.UI_Technology_Details);

        UIMgr.Instance.Open(EUIPage.UI_Technology_Details, item);
    }

    string getFunStr(int tID, bool isCur)
    {
        string _value = string.Empty;
        _value = ConfigMgr.Instance.getValue(tID, "function_id", "Research");
        _value = ConfigMgr.Instance.getValue(_value, "value", "attribute_id");
        if (isCur)
        {
            _value = I18N.T("research_4") + _value + "%";
        }
        else
        {
            _value = I18N.T("research_3") + _value + "%";
        }
        return _value;
    }

    void CloseTechPop()
    {
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
    }

    void BtnEvent_PopInfo()
    {
        if (CurSelTech != null)
        {
            CloseTechPop();
            DataMgr.Instance.dasType = Des_Type.Technology;
            UIMgr.Instance.Open(EUIPage.UI_DetailList, CurSelTech);
        }
    }

    void BtnEvent_PopEvelp()
    {
        if (CurSelTech != null)
        {
            CloseTechPop();
            BuildPopData data = new BuildPopData(TimeQueueType.Develop, CurSelTech, false);
            UIMgr.Instance.Open(EUIPage.UI_BuildingPop, data);
        }
    }

    void OnUpdateTechInfo(CoreEvent<CityTechInfo> e)
    {
        CityTechInfo tInfo = e.Data;
        // The card is located from the position number of the update, by page and then by
        // position.
        int type = Utils.GetTp(tInfo.PosNum.ToString());

        tItemInfo item = PageItems[type][tInfo.PosNum.ToString()];
        item.tID = e.Data.ID;
        if (item != null)
        {
            // A ReseState of 0 shows the research in progress on the card.
            if (tInfo.ReseState == 0)
            {
                item.UpdateInfos(false);
                item.SetLoding(tInfo.ReseCity != DataMgr.CCastleGuid ? effect_g.gameObject : effect_b.gameObject, _bg);
            }
            else
            {
                // Otherwise the research has finished: the level is read from the config row of
                // the new id, the progress effect is closed, and each child card is unlocked once
                // all of its non-zero preb1..preb3 prerequisites are developed.
                item.curLv = int.Parse(ConfigMgr.Instance.getValue(tInfo.ID, "level", "Research"));
                item.UpdateInfos(false);
                item.SetLevel();          //设置科技等级显示

                tItemInfo.CloseLoding();
                //解锁子科技
                bool tUnLock = true;
                tItemInfo childItem = null;
                for (int i = 0; i < item.childItem.Count; i++)
                {
                    childItem = PageItems[type][item.childItem[i]];
                    tUnLock = true;
                    for (int k = 1; k <= 3; k++)
                    {
                        int id = int.Parse(ConfigMgr.Instance.getValue(childItem.tID, "preb" + k, "Research"));
                        if (id != 0 && DataMgr.Instance.TechMgr.IsDevelopedTech(id) == false)
                        {
                            tUnLock = false; break;
                        }
                    }
                    if (tUnLock)
                    {
                        childItem.Unlock();
                    }
                }

                // The card is stored back under the position built from its own type, row and
                // column.
                PageItems[type][Utils.GetPos(item.type, item.rowNum, item.colNum)] = item;
            }

            // The top bar is refreshed because the research queue may have changed.
            SetTopInfo();
        }
    }

    void BtnEvent_OpenSpeedUp()
    {
        TimeQueueData timeData = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Develop);
        BarInfo firstItem = timeData.GetFirstBarInfo();
        if (firstItem != null)
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(firstItem));
        }
    }

    void OnRefreshProgressBar(CoreEvent<int> e)
    {
        // The bar is only restarted while this page is visible.
        if (m_PageUI.activeSelf)
        {
            IsReseBar.RefreshMove(true);
        }
    }

    void UpdateRes(CoreEvent<proto.new_message.s2c_buyitem_use_response> arg)
    {
        // A resource purchase forces a full rebuild of the current page so costs and states are
        // recomputed.
        SwitchTags(curType, true);
    }

    void Show_Guide_item()
    {
        Transform guide_item = null;
        int change_depth = 0;

        int whit_id = 0;
        int row = Utils.GetRow(m_Task_Tech_id + "");
        int col = Utils.GetCol(m_Task_Tech_id + "");

        // The cell index follows the row-major, three-per-row order of list_items. For example,
        // row 4 column 2 gives 3 × 3 + 1 = 10.
        whit_id = (row - 1) * 3 + (col - 1);

        for (int i = 0; i < list_items.Count; i++)
        {
            if (list_items[i].name == m_Task_Tech_id)
            {
                guide_item = list_items[i].transform.FindChild("main_bg/techIcon");
                // The guide hand is drawn one depth above the card's icon.
                change_depth = guide_item.GetComponent<UISprite>().depth + 1;
                break;
            }
        }

        if (guide_item != null)
        {
            // Cards in the first three rows (index 8 or less) are shown with the grid at the top.
            // For later rows, the vertical drag amount is the card's y offset from cell 6 (row 3,
            // column 1) divided by the last cell's offset from the same cell, which scrolls
            // proportionally toward the card.
            if (whit_id > 8)
            {
                Vector3 Grid_local_position = list_items[6].transform.localPosition;

                float ty = Grid_local_position.y;

                Vector3 item_local_position = list_items[whit_id].transform.localPosition;

                float item_y = item_local_position.y - ty;

                float last_item_y = list_items[list_items.Count - 1].transform.localPosition.y - ty;

                m_ScrollView.SetDragAmount(0f, item_y / last_item_y, false);
            }
            else
            {
                m_ScrollView.SetDragAmount(0f, 0f, false);
            }

            // The hand is shown on the card icon with the sizes and positions below, offset 40
            // units down.
            TaskGuideMgr.Instance.Show_Large_Hand_UI(m_Circle_Size,m_Hand_Scale,m_Hand_Size,m_Hand_Pos0,m_Hand_Pos1, change_depth,guide_item,new Vector3(0f,-40f,0f));
        }
    }

    /// <summary>
    /// All grid cells of the current page in row-major order, including empty spacer cells.
    /// </summary>
    List<GameObject> list_items = new List<GameObject>();

    Vctor2 m_Circle_Size = new Vctor2(240,220);				    //第一个圆圈的标准大小（界面标准尺寸）
    Vector3 m_Hand_Scale = new Vector3(1f,1f,1f);				//手的标准缩放（UI为1*1*1）
    Vctor2 m_Hand_Size = new Vctor2(112,78);					//第一只手的标准大小（界面标准尺寸）
    Vector3 m_Hand_Pos0 = new Vector3(80,60,0);				    //第一只手的位置（基于按钮）
    Vector3 m_Hand_Pos1 = new Vector3(50,38,0);				    //第二只手的位置（基于按钮）
}
