/*
 * Shows a rules popup whose content is chosen by the integer passed as Open's data. After the
 * prefab loads, fillContent stores that integer and InitPage looks up the widgets, then runs one
 * of four builders. Each builder sets the text of a template label and clones its template object
 * once per localization key. Types 0 and 2 fill a UITable and shrink two backgrounds by one grid
 * cell. Types 1 and 3 fill a UIGrid with title clones followed by row clones. Tapping the
 * background mask raises the world boss model event and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------------------
///规则说明弹窗（大野怪、蛮族、神器、世界Boss）
//---------------------------------------------------------------------------
public class UImonster_thatPOP : UIBase
{
    /// <summary>
    /// Any value outside 0–3 matches no branch in InitPage, so only the prefab's own content shows.
    /// </summary>
    private int m_Type;         //0为大野怪，1为蛮族，2为神器，3为世界Boss
    private UIPanel m_Panel;
    private UIWidget m_Drag_Widget;
    private UIGrid m_Grid;
    private UILabel m_Title;
    private GameObject m_Dis_Item;
    private GameObject m_Dis_ItemTable;
    private UILabel m_lbl_dis;
    private UILabel m_lbl_dis_Table;
    /// <summary>
    /// Cast from the grid's float cellHeight, dropping any fraction; types 0 and 2 subtract it from
    /// two background heights.
    /// </summary>
    private int m_cellHeight;
    private UITable uiTable;
    private readonly string UIAssetName = "monster_thatPOP";

    public UImonster_thatPOP()
    {
    }

    //打开该UI
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    // 获得 prefab 资源的回调
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    //给按钮添加事件
    protected override void addEventListener()
    {

    }

    //填充窗口内容
    protected override void fillContent()
    {

        // The cast expects the data passed to Open to be an int.
        m_Type = (int)m_Data;
        InitPage();
    }

    protected override void handleLanguage()
    {

    }

    //移除事件监听
    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #region //客户端按钮事件

    /// <summary>
    /// The lookups must run before the type branches, since every builder reads these fields;
    /// m_Grid and uiTable are searched under the panel's transform, not the window root.
    /// </summary>
    public void InitPage()
    {
        m_Panel = getElement<UIPanel>("Mid_info/Lbl_all/DargPanel/Panel");
        m_Drag_Widget = getElement<UIWidget>("Mid_info/Lbl_all/DargPanel/Drag");
        m_Grid = getElement<UIGrid>(m_Panel.transform, "Grid");
        m_Title = getElement<UILabel>("Mid_info/Lbl_all/Title_Item");
        m_Dis_Item = getChild("Mid_info/Lbl_all/Dis_Item").gameObject;
        m_Dis_ItemTable = getChild("Mid_info/Lbl_all/Dis_ItemTable").gameObject;
        // These are the labels inside the two row templates; a builder sets their text before
        // Instantiate, so each clone carries that text.
        m_lbl_dis = getElement<UILabel>(m_Dis_Item.transform, "Label");
        m_lbl_dis_Table = getElement<UILabel>(m_Dis_ItemTable.transform, "Label");
        m_cellHeight = (int)m_Grid.cellHeight;
        uiTable = getElement<UITable>(m_Panel.transform, "uiTable");
        // The background mask's click handler is named as a string and must match OnReturn.
        setButtonClickEvent(getChild("BG_mask").GetComponent<UIButton>(), this, "OnReturn");

        if (m_Type == 0)
        {
            Init_MonsterType();
        }
        else if (m_Type == 1)
        {
            Init_ManzuType();
        }
        else if (m_Type == 2)
        {
            Init_HolyType();
        }
        else if (m_Type == 3)
        {
            this.Init_WorldBossType();
        }
    }

    //大野怪
    private void Init_MonsterType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("monster_info_1");
        getElement<UILabel>(m_Panel.transform, "Top_title").text = I18N.T("monster_info_2");
        // Shrinks the popup and the info box by one cell each, e.g. a cellHeight of 40 turns a
        // 600-high bg_pop into 560.
        getElement<UISprite>("bg_pop").height -= m_cellHeight;
        getElement<UISprite>("Mid_info/Bg_box").height -= m_cellHeight;
        // Four rows from monster_info_3 to monster_info_6 (i + 3 for i = 0..3). SetGridChild
        // parents each clone under uiTable, and repositionNow has the table lay them out.
        for (int i = 0; i < 4; i++)
        {
            m_lbl_dis_Table.text = I18N.T(string.Format("monster_info_{0}", i + 3));
            GameObject obj1 = Instantiate(m_Dis_ItemTable) as GameObject;
            UIUsefulTool.SetGridChild(obj1, uiTable.transform, true);
        }
        uiTable.repositionNow = true;
    }

    //神器
    private void Init_HolyType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("relic_info_1");
        getElement<UILabel>(m_Panel.transform, "Top_title").text = I18N.T("relic_info_2");
        getElement<UISprite>("bg_pop").height -= m_cellHeight;
        getElement<UISprite>("Mid_info/Bg_box").height -= m_cellHeight;     //减少表格的高度
        // Three rows, relic_info_3 to relic_info_5, laid out the same way as the monster rows.
        for (int i = 0; i < 3; i++)
        {
            m_lbl_dis_Table.text = I18N.T(string.Format("relic_info_{0}", i + 3));
            GameObject obj1 = Instantiate(m_Dis_ItemTable) as GameObject;
            UIUsefulTool.SetGridChild(obj1, uiTable.transform, true);
        }
        uiTable.repositionNow = true;
    }

    //蛮族生成规则
    private void Init_ManzuType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("barbarian_info_1");
        // Types 1 and 3 hide the panel's Top_title and place the grid at local (0, 60, 0) instead.
        m_Panel.transform.FindChild("Top_title").gameObject.SetActive(false);
        m_Grid.transform.localPosition = new Vector3(0, 60, 0);

        //条件一
        m_Title.text = I18N.T("barbarian_info_2");
        // Clones join the grid in creation order: title 2, rows 3–5, title 6, rows 7–9, title 10,
        // rows 11–12. The templates themselves keep the last text set.
        GameObject obj1 = Instantiate(m_Title.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        for (int i = 0; i < 3; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("barbarian_info_{0}", i + 3));
            obj1 = Instantiate(m_Dis_Item) as GameObject;
            UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        }
        //条件二
        m_Title.text = I18N.T("barbarian_info_6");
        obj1 = Instantiate(m_Title.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        for (int i = 0; i < 3; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("barbarian_info_{0}", i + 7));
            obj1 = Instantiate(m_Dis_Item) as GameObject;
            UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        }
        //条件三
        m_Title.text = I18N.T("barbarian_info_10");
        obj1 = Instantiate(m_Title.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        for (int i = 0; i < 2; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("barbarian_info_{0}", i + 11));
            obj1 = Instantiate(m_Dis_Item) as GameObject;
            UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        }
        m_Grid.repositionNow = true;
    }

    private void Init_WorldBossType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("world_boss_rule_1");
        m_Panel.transform.FindChild("Top_title").gameObject.SetActive(false);
        m_Grid.transform.localPosition = new Vector3(0, 60, 0);

        m_Title.text = I18N.T("world_boss_rule_8");
        // Two sections: title world_boss_rule_8 with rows 2–3, then title 9 with rows 4–7.
        GameObject obj1 = Instantiate(m_Title.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        for (int i = 0; i < 2; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("world_boss_rule_{0}", i + 2));
            obj1 = Instantiate(m_Dis_Item) as GameObject;
            UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        }

        m_Title.text = I18N.T("world_boss_rule_9");
        obj1 = Instantiate(m_Title.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        for (int i = 0; i < 4; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("world_boss_rule_{0}", i + 4));
            obj1 = Instantiate(m_Dis_Item) as GameObject;
            UIUsefulTool.SetGridChild(obj1, m_Grid.transform, true);
        }
        m_Grid.repositionNow = true;

        // 把弹出框的窗口深度往前拉一些以兼容界面的半透明背景框
        Transform transformPopup = UIMgr.Instance.GetPage(EUIPage.UI_monster_thatPOP).UIGo.transform;
        // Finds its own root through UIMgr by page id, keeps x and y, and sets z to -500.
        Vector3 localPositionPopup = transformPopup.localPosition;
        transformPopup.localPosition = new Vector3(localPositionPopup.x, localPositionPopup.y, -500);
    }

    //隐藏UI
    private void OnReturn(GameObject go)
    {
        // The world boss model event is raised on every close, whatever m_Type is.
        EventSysteam.Raise_OnShowWorldBossModel();
        Close();
    }
    #endregion

}
