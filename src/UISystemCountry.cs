/*
 * Shows a scrollable grid of policy rows built from a list of SystemData passed as the page data.
 * Each row is cloned from an "item" template, and its title and button wording depend on
 * SystemDataMgr's openSystemType. fillContent runs OnInit, which finds the widgets, wires the
 * return button, fills the grid and, when SystemDataMgr flags a target, opens the popup page for
 * it. The systemItem map links each system id to its row, so the two event handlers can relabel or
 * rebind rows in place instead of rebuilding them. OpenResearch swaps the return button's handler
 * so that it first restores the system list and only later closes the page.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UISystemCountry : UIBase
{
    private readonly string UIAssetName = "System_Research_CountryUI";
    /// <summary>
    /// List currently on screen. The restore handler in OpenResearch replaces it, and UpTargetPop
    /// reads each row's state from it.
    /// </summary>
    private List<SystemData> dataList;
    private UIGrid mid;
    private UIButton close;
    /// <summary>
    /// Keyed by system_id and cleared on every ShowSystemInfo, so it only holds rows of the current
    /// build. If two entries share an id, only the last row stays mapped.
    /// </summary>
    private Dictionary<uint, Transform> systemItem;
    private UIScrollView view;


    public UISystemCountry()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] {UIAssetName});
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Both handlers work on rows recorded in systemItem. UpTargetPop returns early while that
        // map is still null.
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnInit()
    {
        // The page data must be a List<SystemData>, or this cast throws.
        dataList = (List<SystemData>) m_Data;
        mid = getElement<UIGrid>("View/view/Mid");
        view = getElement<UIScrollView>("View/view");
        close = getElement<UIButton>("Top/Btn_Return");
        // Initial return handler; OpenResearch clears it and installs its own.
        close.onClick.Add(new EventDelegate(Close));
        // Must exist before ShowSystemInfo, which clears and refills it.
        systemItem = new Dictionary<uint, Transform>();
        ShowSystemInfo(dataList);
        // Runs after the grid is filled, so the target popup opens over a complete list.
        OpenSystemTraget();
    }

    private void ShowKey()
    {
        var title = getElement<UILabel>("Top/Titile/lbl_Titile");
        // In system mode the title depends on whether systemType is interior. A mode not listed
        // here leaves the label text as it was.
        switch (SystemDataMgr.Instance.openSystemType)
        {
            case OpenSystemType.System:
                title.text = SystemDataMgr.Instance.systemType == SystemType.system_type_interior
                    ? I18N.T("system_5")
                    : I18N.T("system_6");
                break;
            case OpenSystemType.Research:
                title.text = I18N.T("system_23");
                break;
        }
    }

    private void ShowSystemInfo(List<SystemData> data)
    {
        ShowKey();
        // Old rows are destroyed at once, so a rebuild never stacks new rows on old ones.
        mid.transform.RemoveAllChildImmediate();
        systemItem.Clear();
        var item = getElement<Transform>("item");
        for (int i = 0, imax = data.Count; i < imax; i++)
        {
            // Row of the "policies" table for this id; it supplies the icon, title, description
            // and type columns.
            var value = ConfigMgr.Instance.getLine((int) data[i].system_id, "policies");
            var trans = (Object.Instantiate(item.gameObject) as GameObject).transform;
            var iconSprite = getElement<UISprite>(trans, "IconBox/Icon_picture/Icon");
            iconSprite.spriteName = value["icon"];
            var cur_level = data[i].system_state;
            var isSystem = data[i].system_active == 1;
            var focusFx = getElement<Transform>(trans, "IconBox/Icon_picture/FX_UI021");
            // The focus effect shows only on the row whose id equals the current target_system.
            focusFx.gameObject.SetActive(data[i].system_id == SystemDataMgr.Instance.systemData.target_system);
            var topLabel = getElement<UILabel>(trans, "Label_Title");
            topLabel.text = I18N.T(value["key_1"]);
            topLabel = getElement<UILabel>(trans, "Label_Des");
            topLabel.text = I18N.T(value["key_description"]);
            var buttonLabel = getElement<UIButton>(trans, "Btn_Research");
            var btnLabel = getElement<UILabel>(trans, "Btn_Research/Lbl_NEW");
            systemItem[data[i].system_id] = trans;
            var system_id = (int) (data[i].system_id);
            // A non-numeric "type" value makes int.Parse throw.
            var type = (SystemType)int.Parse(value["type"]);
            // Each row gets its own TargetSystemData, captured by its click delegate. systemId
            // holds the current target and selectSystem holds this row.
            var sargetData = new TargetSystemData();
            sargetData.systemId = SystemDataMgr.Instance.systemData.target_system;
            sargetData.selectSystem = (uint)system_id;
            sargetData.cityId = DataMgr.CCastleGuid;
            sargetData.type = type;
            switch (SystemDataMgr.Instance.openSystemType)
            {
                // System mode: an active system gets a disabled button and a replaced label. State
                // 1 gets the red sprite and, through BindEvent, opens the reform page. Any other
                // state gets green and opens the popup.
                case OpenSystemType.System:
                    BindEvent(buttonLabel, sargetData, cur_level);
                    buttonLabel.isEnabled = !isSystem;
                    buttonLabel.normalSprite = cur_level == 1 ? "Btn_red_2" : "Btn_Green_2";
                    btnLabel.text = cur_level == 1 ? I18N.T("system_btn_1") : I18N.T("system_17");
                    if (isSystem)
                        btnLabel.text = I18N.T("system_7");
                    break;
                // Research mode: rows in state 1 are disabled, and every other state stays
                // clickable and opens the popup.
                case OpenSystemType.Research:
                    BindEvent(buttonLabel, sargetData, cur_level);
                    buttonLabel.isEnabled = cur_level != 1;
                    buttonLabel.normalSprite = "Btn_Green_2";
                    btnLabel.text = cur_level == 1 ? I18N.T("system_22") : I18N.T("system_17");
                    break;
            }

            // Passing false keeps the template's local layout under the grid.
            trans.SetParent(mid.transform, false);
        }

        // Reposition lays out the new rows before ResetPosition, so the scroll view measures the
        // new content.
        mid.Reposition();
        view.ResetPosition();
        var box = getElement<Collider>("View/drag");
        // The drag collider is off in system mode, so the list can only be dragged in research
        // mode.
        box.enabled = SystemDataMgr.Instance.openSystemType != OpenSystemType.System;
    }

    private void OpenResearch()
    {
        // Combined interior and military list, ordered by GetSystemData.
        var sargetData = GetSystemData();
        SystemDataMgr.Instance.openSystemType = OpenSystemType.Research;
        close.onClick.Clear();
        // The replacement handler returns to system mode and reloads the list for the current
        // systemType. Any other systemType keeps the previous dataList. It then rebuilds the grid
        // and empties its own click list.
        close.onClick.Add(new EventDelegate(() =>
        {
            SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
            switch (SystemDataMgr.Instance.systemType)
            {
                case SystemType.system_type_interior:
                    dataList = SystemDataMgr.Instance.GetSystemData(SystemType.system_type_interior);
                    break;
                case SystemType.system_type_military:
                    dataList = SystemDataMgr.Instance.GetSystemData(SystemType.system_type_military);
                    break;
            }

            ShowSystemInfo(dataList);
            close.onClick.Clear();
            // Close is attached again only after a 0.1 second timer, so the return button does
            // nothing until then.
            TimerMgr.Instance.AddTimer(() =>
            {
                close.onClick.Add(new EventDelegate(Close));
                return false;
            }, 0.1f, 0f);
        }));
        ShowSystemInfo(sargetData);
    }

    /// <summary>
    /// Appends a delegate rather than replacing one. ShowSystemInfo binds to freshly cloned
    /// buttons, and UpTargetPop clears the list before calling this.
    /// </summary>
    private void BindEvent(UIButton onClick, TargetSystemData sargetData, int curreLv)
    {
        switch (SystemDataMgr.Instance.openSystemType)
        {
            case OpenSystemType.System:
                if (curreLv == 1)
                    onClick.onClick.Add(new EventDelegate(() =>
                    {
                        UIMgr.Instance.Open(EUIPage.UI_System_Reform, sargetData);
                    }));
                else
                    onClick.onClick.Add(new EventDelegate(() =>
                    {
                        UIMgr.Instance.Open(EUIPage.UI_System_Pop, sargetData);
                    }));
                break;
            case OpenSystemType.Research:
                onClick.onClick.Add(new EventDelegate(() =>
                {
                    UIMgr.Instance.Open(EUIPage.UI_System_Pop, sargetData);
                }));
                break;
        }
    }

    /// <summary>
    /// In research mode the whole list is rebuilt. Otherwise only the row for e.Data.systemId is
    /// relabelled and rebound to the reform page with the event's data.
    /// </summary>
    private void UpResearchStstem(CoreEvent<TargetSystemData> e)
    {
        if (SystemDataMgr.Instance.openSystemType == OpenSystemType.Research)
        {
            var data = GetSystemData();
            ShowSystemInfo(data);
            return;
        }

        Transform trans;
        // If no row exists for that id, the handler changes nothing.
        if (systemItem.TryGetValue(e.Data.systemId, out trans))
        {
            var btnLabel = getElement<UILabel>(trans, "Btn_Research/Lbl_NEW");
            btnLabel.text = I18N.T("system_btn_1");
            var onClick = getElement<UIButton>(trans, "Btn_Research");
            onClick.onClick.Clear();
            onClick.onClick.Add(new EventDelegate(() =>
            {
                UIMgr.Instance.Open(EUIPage.UI_System_Reform, e.Data);
            }));
        }
    }

    private void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        var selectSys = e.Data;
        // A systemId of zero or less, or no rows built yet, leaves every row untouched.
        if (selectSys.systemId <= 0 || null == systemItem)
            return;
        // For each row, the focus effect follows the new target. The click list is cleared and
        // rebound with the new target id and the row's state from dataList.
        var it = systemItem.GetEnumerator();
        while (it.MoveNext())
        {
            var value = it.Current;
            var trans = value.Value;
            if (trans)
            {
                var focusFx = getElement<Transform>(trans, "IconBox/Icon_picture/FX_UI021");
                focusFx.gameObject.SetActive(e.Data.systemId == it.Current.Key);
                var onClick = getElement<UIButton>(trans, "Btn_Research");
                onClick.onClick.Clear();
                var type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(it.Current.Key, "type", "policies"));
                var sargetData = new TargetSystemData();
                sargetData.systemId = e.Data.systemId;
                sargetData.selectSystem = it.Current.Key;
                sargetData.cityId = DataMgr.CCastleGuid;
                sargetData.type = type;
                BindEvent(onClick, sargetData, dataList.Find(x => x.system_id == it.Current.Key).system_state);
            }
        }
    }

    /// <summary>
    /// Merges the interior and military lists and returns state 0 entries, then state 1 entries,
    /// each by ascending system_id. Other states are dropped. Example: (id 5, state 1), (2, 0), (9,
    /// 0), (3, 1) gives 2, 9, 3, 5.
    /// </summary>
    private List<SystemData> GetSystemData()
    {
        var sargetData = new List<SystemData>();
        sargetData.AddRange(SystemDataMgr.Instance.GetSystemData(SystemType.system_type_interior));
        sargetData.AddRange(SystemDataMgr.Instance.GetSystemData(SystemType.system_type_military));
        // Equal states get an arbitrary order; the list is only used as the source for the two
        // filters below, so that order does not matter.
        sargetData.Sort((a, b) => a.system_state.CompareTo(b.system_state));
        var researchDatas = new List<SystemData>();
        var unresearchDatas = sargetData.FindAll(x => x.system_state == 0);
        unresearchDatas.Sort((a, b) => a.system_id.CompareTo(b.system_id));
        var resnearchDatas = sargetData.FindAll(x => x.system_state == 1);
        resnearchDatas.Sort((a, b) => a.system_id.CompareTo(b.system_id));
        researchDatas.AddRange(unresearchDatas);
        researchDatas.AddRange(resnearchDatas);
        return researchDatas;
    }

    private void OpenSystemTraget()
    {
        // Does nothing unless IsTarget is set; the popup's mask click clears that flag.
        if (!SystemDataMgr.Instance.IsTarget)
            return;
        var sargetData = new TargetSystemData();
        sargetData.systemId = SystemDataMgr.Instance.systemData.target_system;
        // The level passed is the configured "level" minus one; for example, level 3 gives
        // systemLv 2.
        sargetData.systemLv = int.Parse(ConfigMgr.Instance.getValue(SystemDataMgr.Instance.systemData.target_system, "level", "policies")) -
                              1;
        sargetData.selectSystem = SystemDataMgr.Instance.systemData.target_system;
        sargetData.cityId = DataMgr.CCastleGuid;
        sargetData.type = (SystemType)int.Parse(ConfigMgr.Instance.getValue(
            SystemDataMgr.Instance.systemData.target_system, "type", "policies"));
        UIMgr.Instance.Open(EUIPage.UI_System_Pop, sargetData);
    }
}
