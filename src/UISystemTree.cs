/*
 * Builds the policy research tree screen, showing one of three policy types at a time on a fixed
 * grid of slots. OnInit makes 39 hidden slots named by position, wires the three tab toggles and
 * switches on the tab for the current system type. Each tab handler hides every slot and destroys
 * old connecting lines, then activates the slots whose config rows match its type, draws lines to
 * their listed front positions and overlays the player's progress. The lookup dictionaries mapping
 * position and type2 to slots are rebuilt on each redraw. Two events refresh the target highlight
 * and a finished research.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISystemTree : UIBase
{
    Transform systemItem;

    UIToggle freedom;

    UIToggle honor;

    UIToggle reason;

    UIGrid itemTable;

    Transform itemParent;

    Transform selectItem;

    UIScrollView view;

    /// <summary>
    /// Slot for each config position, filled by CreateItem; SetItemInfo looks tiles up here, so it
    /// must run after the tree is built.
    /// </summary>
    Dictionary<string, Transform> itemPosition;

    /// <summary>
    /// Slot for each type2 value, used by the event handlers to find a tile from a policy id;
    /// cleared with itemPosition on every redraw.
    /// </summary>
    Dictionary<string, Transform> itemDictionary;

    readonly string UIAssetName = "system_treeUI";

    SystemInfoData systemData;

    List<int> systemInts;

    /// <summary>
    /// Scratch holder for a policy config row, overwritten by several methods including
    /// GetSystemByPostion, which CreateItem calls; code that needs a row across calls receives it
    /// as a parameter instead.
    /// </summary>
    Dictionary<string, string> line;

    /// <summary>
    /// Cloned connecting lines keyed "fromPosition|toPosition", kept so ClearLine can destroy them
    /// before a redraw.
    /// </summary>
    Dictionary<string, Transform> wiredList;

    public UISystemTree()
        : base()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Paired one for one with the removals in removeEventListener, using the same method
        // groups.
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
        EventMgr.Instance.AddEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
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
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Target, UpTargetPop);
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(ECoreEventType.EID_Up_System_Research, UpResearchStstem);
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

    void OnInit()
    {
        ShowKey();
        systemInts = ConfigMgr.Instance.get_All_key("policies");
        itemPosition = new Dictionary<string, Transform>();
        itemDictionary = new Dictionary<string, Transform>();
        wiredList = new Dictionary<string, Transform>();
        systemItem = getElement<Transform>("Item");
        // Cast without a check, so m_Data must hold a SystemInfoData.
        systemData = (SystemInfoData)m_Data;
        freedom = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
        // Toggles map by button number to config type: Btn_1 builds type 1, Btn_2 (field reason,
        // handler ShowHonorTree) type 2, Btn_3 (field honor, handler ShowReasonTree) type 3,
        // matching the labels set in ShowKey.
        freedom.onChange.Add(new EventDelegate(ShowFreedomTree));
        honor = getElement<UIToggle>("Top_Group/Btn_all/Btn_3");
        honor.onChange.Add(new EventDelegate(ShowReasonTree));
        reason = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");
        reason.onChange.Add(new EventDelegate(ShowHonorTree));
        itemTable = getElement<UIGrid>("Tab_System/Darg_panel/Panel/table");
        itemParent = itemTable.transform;
        view = getElement<UIScrollView>("Tab_System/Darg_panel/Panel");
        UIButton returnBtn = getElement<UIButton>("Top/Btn_Return");
        // Scaled before CreateItem calls Reposition, so the grid lays out slots with the scaled
        // height.
        itemTable.cellHeight *= Constants.Screen_Scale;

        returnBtn.onClick.Add(new EventDelegate(Close));
        // Slots must exist before a toggle is switched on below, because the tab handlers find
        // them by name.
        CreateItem();
        // Setting a toggle on runs its onChange handler, which draws the first tree.
        switch (SystemDataMgr.Instance.systemType)
        {
            case proto.new_message.SystemType.system_type_freedom:
                freedom.value = true;
                break;
            case proto.new_message.SystemType.system_type_reason:
                reason.value = true;
                break;
            case proto.new_message.SystemType.system_type_honour:
                honor.value = true;
                break;
        }
        OpenSystemTraget();
    }

    void ShowKey()
    {
        UILabel label = getElement<UILabel>("Top/TopBg/Title");
        label.text = I18N.T("system_12");
        label = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
        label.text = I18N.T("policies_name_city_1");
        label = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
        label.text = I18N.T("policies_name_city_1");

        label = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
        label.text = I18N.T("policies_name_city_2");
        label = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
        label.text = I18N.T("policies_name_city_2");

        label = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Lbl_3");
        label.text = I18N.T("policies_name_city_3");
        label = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Sprite/Lbl_3");
        label.text = I18N.T("policies_name_city_3");
    }

    void ShowFreedomTree()
    {
        // Returns unless this tab is on, so a change that switches it off does not rebuild.
        if (!freedom.value)
            return;
        AcitveItem();
        itemDictionary.Clear();
        itemPosition.Clear();
        int value = systemInts.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            // Type is matched by prefix, so every row whose type begins with 1 joins this tree;
            // rows sharing a position yield one slot, built from the first in systemInts order.
            if (line["type"].StartsWith("1"))
                CreateItem(systemInts[i], line);
        }
        // Progress is applied after all slots exist, since SetItemInfo reads itemPosition.
        SetItemInfo(systemData.freedomDatas);
        view.ResetPosition();
    }

    /// <summary>
    /// Same steps as ShowFreedomTree for type 2, gated by the reason toggle and filled from
    /// ressonDatas.
    /// </summary>
    void ShowHonorTree()
    {
        if (!reason.value)
            return;
        AcitveItem();
        itemDictionary.Clear();
        itemPosition.Clear();
        int value = systemInts.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["type"].StartsWith("2"))
                CreateItem(systemInts[i], line);
        }
        SetItemInfo(systemData.ressonDatas);
        view.ResetPosition();
    }

    /// <summary>
    /// Same steps for type 3, gated by the honor toggle and filled from honourDatas.
    /// </summary>
    void ShowReasonTree()
    {
        if (!honor.value)
            return;

        AcitveItem();
        itemDictionary.Clear();
        itemPosition.Clear();
        int value = systemInts.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["type"].StartsWith("3"))
                CreateItem(systemInts[i], line);
        }
        SetItemInfo(systemData.honourDatas);
        view.ResetPosition();
    }

    void CreateItem(int systemId, Dictionary<string, string> lineData)
    {
        // Levels of one policy share a position, so only the first row reaching a position
        // configures its slot.
        if (itemPosition.ContainsKey(lineData["position"]))
            return;
        // Slots are found by name among the grid's direct children, so a position outside the 39
        // generated names yields no tile.
        Transform tran = itemParent.Find(lineData["position"]);
        if (!tran)
            return;
        itemDictionary[lineData["type2"]] = tran;
        itemPosition[lineData["position"]] = tran;
        tran.gameObject.SetActive(true);
        string front = "front";
        Transform line = tran.Find("Icon_box/line");
        // Up to three links come from columns front1 to front3; each clones the template line, is
        // named after the target position and is rotated and stretched toward it.
        for (int i = 1; i < 4; i++)
        {
            if (!string.IsNullOrEmpty(lineData[front + i]))
            {
                Transform instanceTran = ((GameObject)GameObject.Instantiate(line.gameObject)).transform;
                instanceTran.SetParent(line.parent, false);
                instanceTran.name = lineData[front + i];
                Transform to = itemParent.Find(lineData[front + i]);
                instanceTran.gameObject.SetActive(true);
                float range = Vector2.Distance(tran.localPosition, to.localPosition);
                float angle = VectorAngle(tran.localPosition, to.localPosition);
                wiredList[string.Format("{0}|{1}", lineData["position"], lineData[front + i])] = instanceTran;
                Transform light = instanceTran.Find("light");
                light.gameObject.SetActive(false);
                // The link lights only when this row's id and the level-1 policy at the target
                // position are both among the player's systems.
                if (systemData.systemDatas.Contains((uint)systemId) && systemData.systemDatas.Contains(GetSystemByPostion(lineData[front + i])))
                    light.gameObject.SetActive(true);
                UIWidget[] ws = instanceTran.GetComponentsInChildren<UIWidget>(true);
                for (int j = 0, value = ws.Length; j < value; j++)
                {
                    ws[j].transform.localRotation = Quaternion.Euler(0, 0, angle);
                    // Width shrinks as screen scale grows: range × (2 − Screen_Scale), so 200
                    // units at scale 1.1 gives 180.
                    ws[j].width = (int)(range - range * (Constants.Screen_Scale - 1f));
                }
            }
        }
        // The lock starts visible and is hidden below when CreateCondition reports no unmet
        // requirement.
        Transform lockTran = tran.Find("Icon_box/lock");
        lockTran.gameObject.SetActive(true);
        UIButton icon = tran.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
        icon.normalSprite = lineData["icon"];
        UILabel label = getElement<UILabel>(tran, "Icon_box/Lbl-name");
        label.text = I18N.T(lineData["key_1"]);
        // An unowned slot starts with the icon disabled and the research button active;
        // SetItemInfo swaps these for slots the player owns.
        icon.isEnabled = false;
        UIButton researchBtn = tran.Find("Icon_box/research").GetComponent<UIButton>();
        researchBtn.onClick.Clear();
        // The lambda captures this row's id and type, so the popup opens on the policy that built
        // the slot.
        researchBtn.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_System_Pop, new TargetSystemData()
            {
                systemId = systemData.target_system,
                selectSystem = (uint)systemId,
                cityId = DataMgr.CCastleGuid,
                type = (proto.new_message.SystemType)(int.Parse(lineData["type"]))
            });
        }));
        researchBtn.isEnabled = true;
        if (string.IsNullOrEmpty(CreateCondition((uint)systemId)))
        {
            lockTran.gameObject.SetActive(false);
        }

        // The slot whose type2 equals the current research target shows the effect, becomes
        // selectItem, and fills Spr_2 with the target's level over this row's maxlv; level 3 of
        // maxlv 10 fills 0.3.
        string id = ConfigMgr.Instance.getValue(systemData.target_system, "type2", "policies");
        Transform up = tran.Find("Icon_box/Icon_picture/FX_UI021");
        UISprite beforSp = getElement<UISprite>(tran, "Icon_box/Spr_1");
        beforSp.fillAmount = 0;
        UISprite afterSp = getElement<UISprite>(tran, "Icon_box/Spr_2");
        afterSp.fillAmount = 0;
        up.gameObject.SetActive(false);
        if (id.Equals(lineData["type2"]))
        {
            up.gameObject.SetActive(true);
            selectItem = tran;
            int lv = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "level", "policies"));
            afterSp.fillAmount = lv * 1f / (int.Parse(lineData["maxlv"]));
        }
        UILabel lvLabel = getElement<UILabel>(tran, "Icon_box/Lbl_num");
        // Default level text; SetItemInfo overwrites it for policies in the progress data.
        lvLabel.text = string.Format("{0}/{1}",0, lineData["maxlv"]);
    }

    /// <summary>
    /// Returns a fixed angle from horizontal direction alone, not the true direction: 50° when the
    /// target lies right, 130° left, 90° at equal x, each pulled toward 90° by 30° per unit of
    /// scale above 1, so scale 1.2 gives 56° and 124°.
    /// </summary>
    float VectorAngle(Vector2 from, Vector2 to)
    {
        float angle = 0;
        if (to.x > from.x)
            angle = 50f + 30f * (Constants.Screen_Scale - 1f);
        else if (to.x < from.x)
            angle = 130f - 30f * (Constants.Screen_Scale - 1f);
        else
            angle = 90f;
        return angle;
    }
    /// <summary>
    /// Makes 13 × 3 hidden slots named row, then "0", then column: i = 0, k = 2 gives "103"; i =
    /// 12, k = 0 gives "1301". Config position values must use these names.
    /// </summary>
    void CreateItem()
    {
        for (int i = 0; i < 13; i++)
        {
            for (int k = 0; k < 3; k++)
            {
                GameObject obj = (GameObject)GameObject.Instantiate(systemItem.gameObject);
                if (!obj)
                    return;
                obj.transform.SetParent(itemTable.transform, false);
                obj.SetActive(false);
                obj.name = string.Format("{0}0{1}", i + 1, k + 1);
                obj.transform.localScale = new Vector3(Constants.Screen_Scale, Constants.Screen_Scale, Constants.Screen_Scale);
            }
        }
        itemTable.Reposition();
    }

    /// <summary>
    /// Hides every slot and destroys all links, so a tab starts from a blank grid before CreateItem
    /// reactivates its own slots.
    /// </summary>
    void AcitveItem()
    {
        int value = itemParent.childCount;
        for (int i = 0; i < value; i++)
            itemParent.GetChild(i).gameObject.SetActive(false);
        ClearLine();
    }

    void ClearLine()
    {
        // Keys are copied to a list for indexing; DestroyImmediate removes the clones at once,
        // before new links are cloned in the same frame.
        List<string> keys = new List<string>(wiredList.Keys);
        for (int i = 0, value = wiredList.Count; i < value; i++)
            GameObject.DestroyImmediate(wiredList[keys[i]].gameObject);
        wiredList.Clear();
    }

    /// <summary>
    /// Returns the text of unmet requirements, or an empty string when all are met, which
    /// CreateItem uses to hide the lock. A laboratory level counts as met if any school in the
    /// castle reaches it; each of preb1 to preb3 naming a policy the player lacks appends system_19
    /// and that policy's name, with no separator between entries.
    /// </summary>
    string CreateCondition(uint systemId)
    {
        string psStr = string.Empty;
        string school = ConfigMgr.Instance.getValue(systemId, "research_laboratory_level", "policies");
        if (!string.IsNullOrEmpty(school))
        {
            int lv = int.Parse(school);
            {
                psStr = string.Format(I18N.T("system_20"), lv);
                List<CityBuildInfo> ctList = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
                for (int i = 0; i < ctList.Count; i++)
                {
                    if (ctList[i].BuildLv >= lv)
                    {
                        psStr = string.Empty;
                        break;
                    }
                }
            }
        }
        string preStr = ConfigMgr.Instance.getValue(systemId, "preb1", "policies");
        if (!string.IsNullOrEmpty(preStr) && !systemData.systemDatas.Contains(uint.Parse(preStr)))
        {
            psStr += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(preStr, "key_1", "policies")));
        }
        preStr = ConfigMgr.Instance.getValue(systemId, "preb2", "policies");
        if (!string.IsNullOrEmpty(preStr) && !systemData.systemDatas.Contains(uint.Parse(preStr)))
        {
            psStr += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(preStr, "key_1", "policies")));
        }
        preStr = ConfigMgr.Instance.getValue(systemId, "preb3", "policies");
        if (!string.IsNullOrEmpty(preStr) && !systemData.systemDatas.Contains(uint.Parse(preStr)))
        {
            psStr += string.Format("{0} {1}", I18N.T("system_19"), I18N.T(ConfigMgr.Instance.getValue(preStr, "key_1", "policies")));
        }
        return psStr;
    }

    /// <summary>
    /// Returns the first policy id in systemInts at this position whose level is at most 1, or 0
    /// when none matches; overwrites the shared line field.
    /// </summary>
    uint GetSystemByPostion(string postion)
    {
        uint sys = 0;
        int value = systemInts.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["position"].Equals(postion) && int.Parse(line["level"]) <= 1)
            {
                sys = (uint)systemInts[i];
                break;
            }
        }
        return sys;

    }

    /// <summary>
    /// For each owned policy, finds its slot by position, shows level/maxlv and the Spr_1 fill,
    /// disables research and enables the icon. The slot must be built for the current tab, since
    /// the dictionary indexer has no fallback.
    /// </summary>
    void SetItemInfo(List<SystemData> datas)
    {
        if (datas == null)
            return;
        int value = datas.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine((int)datas[i].system_id, "policies");
            Transform tran = itemPosition[line["position"]];
            int lv = datas[i].system_level;
            UILabel label = getElement<UILabel>(tran, "Icon_box/Lbl_num");
            label.text = string.Format("{0}/{1}", lv,line["maxlv"]);
            UISprite sp = getElement<UISprite>(tran, "Icon_box/Spr_1");
            sp.fillAmount = lv * 1f / (int.Parse(line["maxlv"]));
            UIButton icon = tran.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
            UIButton researchBtn = tran.Find("Icon_box/research").GetComponent<UIButton>();
            researchBtn.isEnabled = false;
            icon.isEnabled = true;
            icon.onClick.Clear();
            uint id = datas[i].system_id;
            // Clicking selects the next level, taken as id + 1, while lv + 1 is within the row's
            // maxlv: id 1005 at level 2 of maxlv 5 selects 1006, and at level 5 stays 1005.
            icon.onClick.Add(new EventDelegate(() =>
            {
                UIMgr.Instance.Open(EUIPage.UI_System_Pop, new TargetSystemData()
                {
                    systemId = systemData.target_system,
                    systemLv = lv,
                    selectSystem = lv + 1 <= int.Parse(ConfigMgr.Instance.getValue(id,"maxlv","policies"))? id +1 : id,
                    cityId = DataMgr.CCastleGuid,
                    type = (proto.new_message.SystemType)(int.Parse(ConfigMgr.Instance.getValue(id, "type", "policies")))
                });
            }));
        }
    }

    /// <summary>
    /// Moves the target highlight to the event policy's slot when shown: sets its Spr_2 fill to
    /// level/maxlv and its effect on, then clears the previous slot's effect and fill; selectItem
    /// is reassigned only inside that branch.
    /// </summary>
    void UpTargetPop(CoreEvent<TargetSystemData> e)
    {
        string id = ConfigMgr.Instance.getValue(e.Data.systemId, "type2", "policies");
        if (!itemDictionary.ContainsKey(id))
        {
            return;
        }
        Transform tran = itemDictionary[id];
        Transform up = tran.Find("Icon_box/Icon_picture/FX_UI021");
        UISprite afterSp = getElement<UISprite>(tran, "Icon_box/Spr_2");
        int lv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "level", "policies"));
        int maxLv = int.Parse(ConfigMgr.Instance.getValue(e.Data.systemId, "maxlv", "policies"));
        afterSp.fillAmount = lv * 1f / maxLv;
        up.gameObject.SetActive(true);
        if (selectItem != tran && selectItem)
        {
            up = selectItem.Find("Icon_box/Icon_picture/FX_UI021");
            up.gameObject.SetActive(false);
            afterSp = getElement<UISprite>(selectItem, "Icon_box/Spr_2");
            afterSp.fillAmount = 0;
            selectItem = tran;
        }
    }

    /// <summary>
    /// Reloads progress, updates the researched slot's text, fill and icon click, then rebuilds
    /// that type's tree through UpTree so links and lights reflect the new state.
    /// </summary>
    void UpResearchStstem(CoreEvent<TargetSystemData> e)
    {
        // Must precede UpTree, which reads the refreshed progress lists.
        systemData = SystemDataMgr.Instance.systemData;
        Dictionary<string, string> dict = ConfigMgr.Instance.getLine((int)e.Data.systemId, "policies");
        string id = dict["type2"];
        if (!itemDictionary.ContainsKey(id))
            return;
        Transform tran = itemDictionary[id];
        int lv = int.Parse(dict["level"]);
        UILabel label = getElement<UILabel>(tran, "Icon_box/Lbl_num");
        label.text = string.Format("{0}/{1}", lv, dict["maxlv"]);
        UISprite sp = getElement<UISprite>(tran, "Icon_box/Spr_1");
        sp.fillAmount = lv * 1f / (int.Parse(dict["maxlv"]));
        UIButton icon = tran.Find("Icon_box/Icon_picture").GetComponent<UIButton>();
        icon.onClick.Clear();
        icon.isEnabled = true;
        uint systemId = e.Data.systemId;
        icon.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_System_Pop, new TargetSystemData()
            {
                systemId = systemData.target_system,
                systemLv = lv,
                selectSystem = systemId,
                cityId = DataMgr.CCastleGuid,
                type = (proto.new_message.SystemType)(int.Parse(ConfigMgr.Instance.getValue(systemId, "type", "policies")))
            });
        }));
        UpTree(dict["type"]);
    }

    /// <summary>
    /// Rebuilds one type's tree without hiding slots first: links are destroyed, maps cleared,
    /// matching rows re-created and progress reapplied. Any systemType other than "1", "2" or "3"
    /// builds slots but applies no progress.
    /// </summary>
    void UpTree(string systemType)
    {
        itemDictionary.Clear();
        itemPosition.Clear();
        ClearLine();
        int value = systemInts.Count;
        for (int i = 0; i < value; i++)
        {
            line = ConfigMgr.Instance.getLine(systemInts[i], "policies");
            if (line["type"].StartsWith(systemType))
                CreateItem(systemInts[i], line);
        }
        switch (systemType)
        {
            case "1":
                SetItemInfo(systemData.freedomDatas);
                break;
            case "2":
                SetItemInfo(systemData.ressonDatas);
                break;
            case "3":
                SetItemInfo(systemData.honourDatas);
                break;
        }
    }

    /// <summary>
    /// When a research target exists, opens the policy popup on it at once, passing the target
    /// row's level minus one as the current level.
    /// </summary>
    void OpenSystemTraget()
    {
        if (!SystemDataMgr.Instance.IsTarget)
            return;
        int systemLv = int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "level", "policies"));
        UIMgr.Instance.Open(EUIPage.UI_System_Pop, new TargetSystemData()
        {
            systemId = systemData.target_system,
            systemLv = systemLv - 1,
            selectSystem = systemData.target_system,
            cityId = DataMgr.CCastleGuid,
            type = (proto.new_message.SystemType)(int.Parse(ConfigMgr.Instance.getValue(systemData.target_system, "type", "policies")))
        });
    }
}
