/*
 * A popup that shows donation statistics for one item id in two tabs: a ranking tab and a log tab.
 * The ranking list arrives as the data given to Open, and the log list arrives by event after the
 * log tab is first switched on. fillContent reads the id and the ranking, hides the statistic page
 * below, labels both tabs, adds a UIWrapContent to each grid and fills the ranking tab. Each tab
 * clones at most 13 template rows, and the wrap callback refills a row by list index. Both close
 * buttons close this popup; one shows the statistic page again and the other also closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_pop_Donate : UIBase
{
    #region 钻石板统计详情界面

    /// <summary>
    /// Item id read from AlliaCasDataMgr.Donate_Show_Id in fillContent; it picks the title text and
    /// the log type requested from the server.
    /// </summary>
    private UInt32 m_id;
    private Transform m_Tab_1;
    private GameObject m_Item_1;
    /// <summary>
    /// These row widgets are looked up again in every Init_Item1 call, so they only point at the
    /// last row filled.
    /// </summary>
    private UISprite m_Spr_Icon_1;
    private UILabel m_lbl_Name_1;
    private UILabel m_lbl_Num_1;
    private UILabel m_lbl_Donate_1;

    private UIGrid m_Grid_1;

    private Transform m_Tab_2;
    private GameObject m_Item_2;
    private UILabel m_lbl_Name_2;
    private UILabel m_lbl_Num_2;
    private UILabel m_lbl_Time_2;

    private UIGrid m_Grid_2;

    /// <summary>
    /// Both wrap components are added to the grids at runtime in InitFields, not found in the
    /// prefab.
    /// </summary>
    private UIWrapContent m_UIWrap_tab_one;         //滑动
    private UIWrapContent m_UIWrap_tab_two;

    private readonly string UIAssetName = "Alliance_pop_Donate";
    /// <summary>
    /// Set to false on the first log-tab toggle so later toggles do not send the log request again.
    /// </summary>
    private bool m_First_Open = true;

    /// <summary>
    /// The ranking comes from m_Data in fillContent; the log is replaced by the event handler
    /// Init_Tab2.
    /// </summary>
    private List<Alliance_Donate_Randking_info> Lis_Donate_Rank = new List<Alliance_Donate_Randking_info>();     //榜单
    private List<Alliance_Donate_Log_info> Lis_Donate_Log = new List<Alliance_Donate_Log_info>();                //日志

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
        // The event carries the log list sent back for the request made in TogChangeEvent1;
        // removeEventListener unregisters the same handler.
        EventMgr.Instance.AddEventListener<List<Alliance_Donate_Log_info>>(ECoreEventType.EID_Alliance_pop_Donate_Init_Tab2, Init_Tab2);
    }

    protected override void fillContent()
    {
        m_id = DataMgr.Instance.AlliaCasDataMgr.Donate_Show_Id;
        // The data passed to Open must be a List<Alliance_Donate_Randking_info>, since the as-cast
        // gives null otherwise and Init_Tab_1 reads Count at once.
        Lis_Donate_Rank = m_Data as List<Alliance_Donate_Randking_info>;

        // The statistic page under this popup is hidden while it is open; Btn_ClosePanel shows it
        // again.
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<Alliance_Donate_Log_info>>(ECoreEventType.EID_Alliance_pop_Donate_Init_Tab2, Init_Tab2);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        m_Tab_1 = null;
        m_Item_1 = null;
        m_Spr_Icon_1 = null;
        m_lbl_Name_1 = null;
        m_lbl_Num_1 = null;
        m_lbl_Donate_1 = null;
        m_Grid_1 = null;
        m_Tab_2 = null;
        m_Item_2 = null;
        m_lbl_Name_2 = null;
        m_lbl_Num_2 = null;
        m_lbl_Time_2 = null;
        m_Grid_2 = null;
        Lis_Donate_Rank = null;
        Lis_Donate_Log = null;
        

        base.Dispose();
    }

    /*********************************************************************/
    private void InitFields()
    {
        // The title is the localised name of item m_id from the item-bag table.
        getChild("Top/TopBg/Label").GetComponent<UILabel>().text = I18N.T(FGetTableValue.Get_item_bag_Str(m_id, "key_name"));  //标题
        // Each tab button has two captions, one directly on it and one under a Sprite child, and
        // both get the same text.
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_add_up").text = I18N.T("union_23");
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_add_up").text = I18N.T("union_23");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_log").text = I18N.T("union_24");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite2/Lbl_log").text = I18N.T("union_24");

        m_Tab_1 = getChild("Tab_1");
        m_Tab_1.transform.FindChild("info/Lbl_ranking").GetComponent<UILabel>().text = I18N.T("union_28");
        m_Tab_1.transform.FindChild("info/Lbl_name").GetComponent<UILabel>().text = I18N.T("union_29");
        m_Tab_1.transform.FindChild("info/Lbl_num").GetComponent<UILabel>().text = I18N.T("union_30");
        m_Item_1 = m_Tab_1.transform.FindChild("Item_ranking").gameObject;
        m_Grid_1 = m_Tab_1.transform.FindChild("Darg_panel/Panel/Grid").GetComponent<UIGrid>();
        // AddComponent runs on every InitFields call, so the grid gains one more UIWrapContent
        // each time.
        m_UIWrap_tab_one = m_Grid_1.gameObject.AddComponent<UIWrapContent>();

        m_Tab_2 = getChild("Tab_2");
        m_Tab_2.transform.FindChild("info/Lbl_name").GetComponent<UILabel>().text = I18N.T("union_25");
        m_Tab_2.transform.FindChild("info/Lbl_num").GetComponent<UILabel>().text = I18N.T("union_26");
        m_Tab_2.transform.FindChild("info/Lbl_time").GetComponent<UILabel>().text = I18N.T("union_27");
        m_Item_2 = m_Tab_2.transform.FindChild("Item_ranking").gameObject;
        m_Grid_2 = m_Tab_2.transform.FindChild("Darg_panel/Panel/Grid").GetComponent<UIGrid>();
        m_UIWrap_tab_two = m_Grid_2.gameObject.AddComponent<UIWrapContent>();

        //按钮
        setToggleValueChangeEvent(getElement<UIToggle>("Top_Group/Btn_all/Btn_2"), this, "TogChangeEvent1", getChild("Top_Group/Btn_all/Btn_2").gameObject);

        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Close"), this, "Btn_CloseAll");

        Init_Tab_1();
    }

    /***************************榜单********************************/
    private void Init_Tab_1()
    {
        // At most 13 rows are cloned. With 40 entries, 13 copies exist and the wrap reuses them
        // for all 40 through maxIndex.
        int Num = Lis_Donate_Rank.Count > 13 ? 13 : Lis_Donate_Rank.Count;

        // Any earlier empty-page hint is cleared first. With no entries the union_201 hint is
        // shown at -170, but the method goes on: the loop runs zero times and maxIndex becomes 0.
        DataMgr.Instance.CloseSpacePage();
        if (Num == 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "union_201", true, -170);
        }

        for (int i = 0; i < Num; i++)
        {
            GameObject icon = UnityEngine.Object.Instantiate(m_Item_1) as GameObject;
            Init_Item1(icon.transform, Lis_Donate_Rank[i], i);
            UIUsefulTool.SetGridChild(icon, m_Grid_1.transform);
        }
        m_Grid_1.Reposition();
        // Only index is used to pick the entry; realIndex is ignored.
        m_UIWrap_tab_one.onInitializeItem = (go, index, realIndex) =>
        {
            Init_Item1(go.transform, Lis_Donate_Rank[index], index);
        };
        m_UIWrap_tab_one.ReStart();
        m_UIWrap_tab_one.itemSize = 11;
        m_UIWrap_tab_one.cellHeight = m_Grid_1.cellHeight;
        m_UIWrap_tab_one.maxIndex = Lis_Donate_Rank.Count;
    }

    /// <summary>
    /// Fills one ranking row. Ranks 1 to 3 show a medal sprite and hide the number: _Num 0 gives
    /// sprite "Ranking1". From _Num 3 on, the sprite is hidden and the label shows _Num + 1, so
    /// _Num 5 shows "6".
    /// </summary>
    private void Init_Item1(Transform item, Alliance_Donate_Randking_info _info, int _Num)
    {
        m_Spr_Icon_1 = item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_lbl_Name_1 = item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        m_lbl_Num_1 = item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl_Donate_1 = item.transform.FindChild("Lbl_donation").GetComponent<UILabel>();
        if (_Num < 3)
        {
            m_Spr_Icon_1.gameObject.SetActive(true);
            m_lbl_Num_1.gameObject.SetActive(false);
            m_Spr_Icon_1.spriteName = string.Format("Ranking{0}", (_Num + 1));
        }
        else
        {
            m_Spr_Icon_1.gameObject.SetActive(false);
            m_lbl_Num_1.gameObject.SetActive(true);
            m_lbl_Num_1.text = (_Num + 1).ToString();
        }
        m_lbl_Name_1.text = _info._Name;
        // N0 adds group separators with no decimals, for example 12345 shows as "12,345" in an
        // en-US culture.
        m_lbl_Donate_1.text = _info._Num.ToString("N0");
    }

    private void Init_Tab_1_Left()
    {
        if (Lis_Donate_Rank.Count <= 10)
        {
            return;
        }
        int Num = Lis_Donate_Rank.Count > 13 ? 13 : Lis_Donate_Rank.Count;
        for (int i = 10; i < Num; i++)
        {
        }
        m_Grid_1.Reposition();
        m_UIWrap_tab_one.onInitializeItem = (go, index, realIndex) =>
        {

            Init_Item2(go.transform, Lis_Donate_Log[index]);
        };

        m_UIWrap_tab_one.ReStart();
        m_UIWrap_tab_one.itemSize = 11;
        m_UIWrap_tab_one.cellHeight = m_Grid_1.cellHeight;
        m_UIWrap_tab_one.maxIndex = Lis_Donate_Rank.Count;
    }

    /*****************************日志*****************************/
    private void Init_Tab_2()
    {
        // Unlike the ranking tab, an empty log returns right after showing the hint, so no rows
        // are cloned and the wrap is left unset.
        DataMgr.Instance.CloseSpacePage();
        if (Lis_Donate_Log.Count <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "union_201", true, -170);
            return;
        }
        int Num = Lis_Donate_Log.Count > 13 ? 13 : Lis_Donate_Log.Count;
        for (int i = 0; i < Num; i++)
        {
            GameObject icon = UnityEngine.Object.Instantiate(m_Item_2) as GameObject;
            // Clones are named by their index, "0" to "12".
            icon.name = i.ToString();
            Init_Item2(icon.transform, Lis_Donate_Log[i]);
            UIUsefulTool.SetGridChild(icon, m_Grid_2.transform);
        }

        m_Grid_2.Reposition();
        m_UIWrap_tab_two.onInitializeItem = (go, index, realIndex) =>
        {
            Init_Item2(go.transform, Lis_Donate_Log[index]);
        };
        m_UIWrap_tab_two.ReStart();
        m_UIWrap_tab_two.itemSize = 11;
        m_UIWrap_tab_two.cellHeight = m_Grid_2.cellHeight;
        m_UIWrap_tab_two.maxIndex = Lis_Donate_Log.Count;
    }

    private void Init_Item2(Transform item, Alliance_Donate_Log_info _info)
    {
        m_lbl_Name_2 = item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        m_lbl_Num_2 = item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl_Time_2 = item.transform.FindChild("Lbl_time").GetComponent<UILabel>();
        m_lbl_Num_2.text = _info._Num.ToString("N0");
        m_lbl_Name_2.text = _info._Name;
        // The stored time is passed as a string to DateTimeUtil.GetServerTime and shown as
        // month/day and 24-hour time.
        m_lbl_Time_2.text = DateTimeUtil.GetServerTime(_info._Time.ToString()).ToString("MM/dd HH:mm:ss");
    }

    /// <summary>
    /// Handler for the log event: it replaces the log list and builds tab 2 from it.
    /// </summary>
    private void Init_Tab2(CoreEvent<List<Alliance_Donate_Log_info>> e)
    {
        Lis_Donate_Log = e.Data;
        Init_Tab_2();
    }
    /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * * */

    #region  点击事件

    private void TogChangeEvent1(GameObject go)
    {
        // Requests only when the toggle turns on and no request has been sent yet; the log type is
        // looked up from m_id.
        if (go.GetComponent<UIToggle>().value && m_First_Open)     /***第一次请求***/
        {
            m_First_Open = false;
            Log_Type _type = DataMgr.Instance.AlliaCasDataMgr.Get_Log_Type_By_Id(m_id);
            NetMgr.Instance.NetMsgAllianceCastle.Donate_Log_List_Request(_type);
        }
    }

    /// <summary>
    /// Returns to the statistic page: closes this popup and shows the page hidden in fillContent.
    /// </summary>
    public void Btn_ClosePanel(GameObject go)
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
        Show_Hide_Page(true);
    }

    /// <summary>
    /// Closes this popup and the statistic page together.
    /// </summary>
    public void Btn_CloseAll(GameObject go)
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
        UIMgr.Instance.Close(EUIPage.UI_Alliance_Donate_Statistic);
    }

    #endregion

    /// <summary>
    /// true shows the statistic page and false hides it.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Statistic);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Statistic);
        }
    }
    #endregion
}
