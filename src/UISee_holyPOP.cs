/*
 * Shows a scrolling list of city relics, each with a countdown. fillContent loads the
 * relic_attribute table, and OnInit then finds the prefab parts and runs three steps in order.
 * Init_Data splits the list of CityRelicInfo passed to Open into a top list and an other list.
 * Init_Top_Info builds one row per top relic. Init_Other_Info lays out the rest three to a row.
 * Init_Other_Info must run after Init_Top_Info, because it shifts its panel by the top section
 * height that Init_Top_Info computes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 查看圣物
/// </summary>
public class UISee_holyPOP : UIBase {

    readonly string UIAssetName = "See_holyPOP";

    /// <summary>
    /// The three heights below are used only to compute Top_panle_height.
    /// </summary>
    private const int title_bg_height = 40;
    private const int top_item_height = 95;
    private const int other_item_height = 160;
    /// <summary>
    /// Height of the top section, 0 when that section is hidden; Init_Other_Info lowers the other
    /// panel by this amount.
    /// </summary>
    int Top_panle_height;

    #region 组件对象
    Transform m_Top_Panel;
    UIGrid m_Top_Grid;
    GameObject m_Top_Item;
    UISprite m_Top_icon;
    UISprite m_Top_icon_Q;
    UILabel m_Top_name;
    Transform m_Other_Panel;
    UIGrid m_other_Grid;
    GameObject m_other_Item;
    GameObject m_item;
    UISprite m_item_icon;
    UISprite m_item_icon_Q;
    #endregion

    #region 数据对象
    /// <summary>
    /// Relic config keyed first by the relic id as a string, then by column names such as icon,
    /// level and name.
    /// </summary>
    Dictionary<string, Dictionary<string, string>> m_relic_attribute = new Dictionary<string, Dictionary<string, string>>();

    protected readonly List<RelicItemInfo> _Top_list = new List<RelicItemInfo>();
    protected readonly List<RelicItemInfo> _Other_list = new List<RelicItemInfo>();
    /// <summary>
    /// One UIGrid per row of up to three other relics, appended by Add_Grid, so entry n is row n.
    /// </summary>
    protected List<UIGrid> _Other_Grid_list = new List<UIGrid>();
    #endregion

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    protected override void addEventListener() {

    }

    protected override void fillContent() {
        m_relic_attribute = ConfigMgr.Instance.getTable("relic_attribute");
        OnInit();
    }

    protected override void handleLanguage() {

    }

    protected override void removeEventListener() {

    }

    protected override void afterFillContent() {

    }

    public override void Dispose() {
        base.Dispose();
    }

    void OnInit() {
        getElement<UILabel>("Title").text = I18N.T("player_info_41");
        setButtonClickEvent(getElement<UIButton>("Mask"), this, "OnReturn");

        m_Top_Panel = getChild("DragPanel/Grid/TopGrid");
        getElement<UILabel>(m_Top_Panel, "Top_info/title").text = I18N.T("relic_5");
        m_Top_Grid = getElement<UIGrid>(m_Top_Panel, "Grid");
        // Item_top serves as a template: its icon, frame and name are written before each clone,
        // so each copy carries the values of the relic being built.
        m_Top_Item = getChild("Item_top").gameObject;
        m_Top_icon = getElement<UISprite>(m_Top_Item.transform, "Icon_holy/relics/Icon");
        m_Top_icon_Q = getElement<UISprite>(m_Top_Item.transform, "Icon_holy/relics/Icon_Q");
        m_Top_name = getElement<UILabel>(m_Top_Item.transform, "Lbl_name");

        m_Other_Panel = getChild("DragPanel/Grid/OtherGrid");
        getElement<UILabel>(m_Other_Panel, "Top_info/title").text = I18N.T("relic_6");
        m_other_Grid = getElement<UIGrid>(m_Other_Panel, "Grid");
        m_other_Item = getChild("OtherItem").gameObject;
        // Item is the template for the other relics and is filled and cloned the same way.
        m_item = getChild("Item").gameObject;
        m_item_icon = getElement<UISprite>(m_item.transform, "Icon_Time/Icon_holy/relics/Icon");
        m_item_icon_Q = getElement<UISprite>(m_item.transform, "Icon_Time/Icon_holy/relics/Icon_Q");

        Init_Data();
        Init_Top_Info();
        Init_Other_Info();
    }

    /// <summary>
    ///初始化数据
    /// </summary>
    void Init_Data() {
        // Expects Open to have been given a List of CityRelicInfo.
        List<proto.new_message.CityRelicInfo> m_data = m_Data as List<proto.new_message.CityRelicInfo>;
        for (var i = 0; i < m_data.Count; i++) {
            var _info = new RelicItemInfo();
            _info.Matial_id = m_data[i].relic_id;

            _info.End_use_Time = m_data[i].end_time.ToString();
            // left_time is the negated result of GetTimeSpanSeconds for end_time, and the timers
            // count it down; zero or less shows no countdown.
            _info.left_time = -(int)DateTimeUtil.GetTimeSpanSeconds((long)m_data[i].end_time);

            // Ids whose last decimal digit is 6 go to the top section, e.g. 1016 goes top and 1015
            // goes to the other list.
            if (_info.Matial_id % 10 == 6) {
                _Top_list.Add(_info);
            } else {
                _Other_list.Add(_info);
            }
        }
    }

    /// <summary>
    /// 初始化显示3中圣物信息
    /// </summary>
    void Init_Top_Info() {
        if (_Top_list.Count <= 0) {
            Top_panle_height = 0;
            m_Top_Panel.gameObject.SetActive(false);
            return;
        }
        for (var i = 0; i < _Top_list.Count; i++) {
            // The template is written before Instantiate so the clone gets this relic's icon; an
            // id missing from relic_attribute throws KeyNotFoundException.
            m_Top_icon.spriteName = m_relic_attribute[_Top_list[i].Matial_id.ToString()]["icon"];
            m_Top_icon_Q.spriteName = RelicsDataMgr.Instance.GetQuality(m_relic_attribute[_Top_list[i].Matial_id.ToString()]["level"]);
            m_Top_name.text = I18N.T(m_relic_attribute[_Top_list[i].Matial_id.ToString()]["name"]);
            GameObject _ob = GameObject.Instantiate(m_Top_Item) as GameObject;
            //计时器
            var timer = getElement<UILabel>(_ob.transform, "Lbl_Time");
            // Copied into a per-iteration local so each closure counts down its own value.
            int fulfill = _Top_list[i].left_time;
            // Each call shows the count and then decrements it, and returning false ends the
            // timer. The timer ends once the label has been destroyed or the count reaches 0, so a
            // start of 3 shows 3, 2, 1 and then stops with 1 displayed.
            TimerMgr.Instance.AddTimer(() => {
                if (timer && fulfill > 0) {
                    timer.text = UIUsefulTool.FormatTimeStr(fulfill);
                    fulfill--;
                    return true;
                }
                return false;
            }, 0f, 1f, 0f);
            UIUsefulTool.SetGridChild(_ob, m_Top_Grid.transform, true);
        }
        m_Top_Grid.repositionNow = true;
        // With two top relics the section is 40 + 95 * 2 = 230 high.
        Top_panle_height = title_bg_height + top_item_height * _Top_list.Count;
    }

    /// <summary>
    /// 初始化显示剩余圣物信息
    /// </summary>
    void Init_Other_Info() {
        if (_Other_list.Count <= 0) {
            m_Other_Panel.gameObject.SetActive(false);
            return;
        }
        // Moves the panel down by the top height, e.g. from y -100 to -330 with two top relics; x
        // and z are reset to 0.
        m_Other_Panel.transform.localPosition = new Vector3(0f, m_Other_Panel.transform.localPosition.y - Top_panle_height, 0f);
        for (int i = 0; i < _Other_list.Count; i++) {
            // i / 3 is the row index: i = 0 to 2 use row 0, and i = 3 needs row 1. A row is
            // therefore added when the index reaches the row count, after asking the finished
            // previous row to reposition.
            if (i / 3 + 1 > _Other_Grid_list.Count) {
                if (_Other_Grid_list.Count > 0) {
                    _Other_Grid_list[_Other_Grid_list.Count - 1].repositionNow = true;
                }
                Add_Grid();
            }
            m_item_icon.spriteName = m_relic_attribute[_Other_list[i].Matial_id.ToString()]["icon"];
            m_item_icon_Q.spriteName = RelicsDataMgr.Instance.GetQuality(m_relic_attribute[_Other_list[i].Matial_id.ToString()]["level"]);
            GameObject _ob = GameObject.Instantiate(m_item) as GameObject;
            //计时器
            var timer = getElement<UILabel>(_ob.transform, "Icon_Time/Lbl_time");
            int fulfill = _Other_list[i].left_time;
            TimerMgr.Instance.AddTimer(() => {
                if (timer && fulfill > 0) {
                    timer.text = UIUsefulTool.FormatTimeStr(fulfill);
                    fulfill--;
                    return true;
                }
                return false;
            }, 0f, 1f, 0f);
            // Places the clone in row i / 3 of _Other_Grid_list.
            UIUsefulTool.SetGridChild(_ob, _Other_Grid_list[i / 3].transform, true);
        }
        m_other_Grid.repositionNow = true;
    }

    /// <summary>
    /// 添加一行网格
    /// </summary>
    void Add_Grid() {
        // Clones the OtherItem row template under the outer grid and keeps its inner Grid.
        GameObject m_go = GameObject.Instantiate(m_other_Item) as GameObject;
        UIUsefulTool.SetGridChild(m_go, m_other_Grid.transform, true);
        _Other_Grid_list.Add(getElement<UIGrid>(m_go.transform, "Grid"));
    }

    void OnReturn() {
        Close();
    }
}
