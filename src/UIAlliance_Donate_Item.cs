/*
 * Builds the alliance donation list. One template row is filled in turn for each of four donation
 * sources (bag items 14003, 14001 and 14002, then the player's gold), cloned into a grid, and
 * wired to open the donation popup with that source's id. fillContent shifts the main menu through
 * Show_Hide_Page, then builds the rows and the alliance-capital and weekly-contribution labels;
 * Dispose undoes the menu shift. While open, the page listens for an update event that rewrites
 * the four count labels and both totals, and for a rank event that fills the rank label.
 * afterFillContent also sends a weekly-contribution rank request.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAlliance_Donate_Item  :UIBase
{

    /// <summary>
    /// Data passed in on open; its _id is overwritten on each donate click, and the same object is
    /// handed on to the popup.
    /// </summary>
    Alliance_Donate_Res_Info m_Donate_info;
    readonly string UIAssetName = "Alliance_Donate_ItemUI";

    /// <summary>
    /// Template row whose child widgets, cached below, are rewritten before each clone, so every
    /// clone keeps the values set just before it was copied.
    /// </summary>
    GameObject m_Item;

    /// <summary>
    /// Cloned rows in creation order: index 0 is item 14003, 1 is 14001, 2 is 14002 and 3 is gold;
    /// Update_item indexes this list by those positions.
    /// </summary>
    List<GameObject> m_Lis_Donate = new List<GameObject>();

    UISprite m_Spr_Icon;
    UISprite m_Spr_Icon_Box;
    UILabel m_lbl_Name;
    UILabel m_lbl_Des;
    UILabel m_lbl_Count;
    UILabel m_lbl_Num;

    UILabel m_lbl_Capital;
    UILabel m_lbl_Week_Donate;
    UILabel m_lbl_Rank;

    UIGrid m_Grid;

    /// <summary>
    /// Scratch count shared by the Init_Item methods; each one overwrites it before use, so
    /// afterwards it only holds the last row's count.
    /// </summary>
    long m_num;

    public UIAlliance_Donate_Item()
    {

    }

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
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_ADonate_Item_Page, Update_ADonate_Item_Page);//更新子页面
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Alliance_Donate_Event_Init_My_Rank, Event_Init_My_Rank);//初始化排名
    }

    protected override void fillContent()
    {
        m_Donate_info = m_Data as Alliance_Donate_Res_Info;

        // Passing false applies the main-menu offset (Offset true); Dispose passes true to remove
        // it again.
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_ADonate_Item_Page, Update_ADonate_Item_Page);//更新子页面
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Alliance_Donate_Event_Init_My_Rank, Event_Init_My_Rank);//初始化排名
    }

    protected override void afterFillContent()
    {
        // Requests this player's own rank in the weekly-contribution ordering once the content is
        // built.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 2);
    }

    public override void Dispose()
    {
        CancelInvoke("updateTime");
        // Removes the main-menu offset applied in fillContent before the base teardown runs.
        Show_Hide_Page(true);
        base.Dispose();
    }

    /// <summary>
    /// Caches widgets, sets fixed texts and layout, wires the return and ranking buttons, then
    /// builds the rows; the widgets must be cached first because Init_Donate_Item writes through
    /// them.
    /// </summary>
    void InitFields()
    {

        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_41");
        m_Item = getChild("Item").gameObject;
        m_Spr_Icon = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Icon_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_Name = m_Item.transform.FindChild("Lbl_Name").GetComponent<UILabel>();
        m_lbl_Des = m_Item.transform.FindChild("Lbl_Des").GetComponent<UILabel>();
        m_lbl_Num = m_Item.transform.FindChild("Lbl_Num").GetComponent<UILabel>();
        m_Item.transform.FindChild("Lbl_Count").GetComponent<UILabel>().text = I18N.T("union_50");
        m_Item.transform.FindChild("Butoon_donation/Label").GetComponent<UILabel>().text = I18N.T("union_14");

        // Fixed layout for this page: the list area moves up 60 units and the center background is
        // set to 1036 high.
        getChild("Drag").transform.localPosition = new Vector3(0f, 60f, 0f);
        getChild("Bg_center").GetComponent<UISprite>().height = 1036;

        m_Grid = getChild("Drag/Grid").GetComponent<UIGrid>();

        m_lbl_Capital = getChild("Bottom/Frame/Lbl_capital").GetComponent<UILabel>();
        m_lbl_Week_Donate = getChild("Bottom/Frame_1/Lbl_contribution").GetComponent<UILabel>();
        m_lbl_Rank = getElement<UILabel>("Bottom/Frame_2/Lbl_contribution");

        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Bottom/Btn_ranking"), this, "Btn_Open_Rank");

        getElement<UILabel>("Bottom/Btn_ranking/Lbl_ranking").text = I18N.T("union_12");
        Init_Donate_Item();
        Show_Capital_Donate();
    }
    /// <summary>
    /// Shows the rank carried by the event through the union_93 format; a rank of 0 puts the
    /// union_120 text in place of a number.
    /// </summary>
    void Event_Init_My_Rank(CoreEvent<int> e)
    {
        if (e.Data != 0)
        {
            m_lbl_Rank.text = string.Format(I18N.T("union_93"), e.Data);
        }
        else
        {
            m_lbl_Rank.text = string.Format(I18N.T("union_93"), I18N.T("union_120"));
        }
        
    }
    /// <summary>
    /// The call order fixes the list indices that Update_item relies on; repositionNow makes the
    /// grid lay out the newly added clones.
    /// </summary>
    void Init_Donate_Item()
    {
        Init_Item0();
        Init_Item1();
        Init_Item2();
        Init_Item3();
        m_Grid.repositionNow = true;
    }

    /// <summary>
    /// Fills the template with the owned count of bag item 14003 and the icon and quality frame of
    /// item_bag row 109, then clones it. A count of exactly 0 disables the clone's donate button;
    /// otherwise a click passes 14003 to Btn_Open_DonatePop, and the popup uses that id to pick the
    /// resource.
    /// </summary>
    void Init_Item0()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14003);//道具ID

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(109, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(109, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["109"], false);

        m_lbl_Name.text = I18N.T("union_42");
        m_lbl_Des.text = I18N.T("union_46");

        Init_Lable_Color(m_num, m_lbl_Num);

        // The clone is taken after the template is filled, so it carries this row's texts; the
        // button lookups below target the clone, not the template.
        GameObject go = Instantiate(m_Item) as GameObject;
        if (m_num == 0)
        {
            setButtonDisable(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            setButtonClickEvent(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), this, "Btn_Open_DonatePop", 14003);
        }
        m_Lis_Donate.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid.transform);
    }

    /// <summary>
    /// Same steps as Init_Item0, for item 14001 and table row 107; added second, so it sits at list
    /// index 1.
    /// </summary>
    void Init_Item1()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14001);//道具ID

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(107, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(107, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["107"], false);


        m_lbl_Name.text = I18N.T("union_43");
        m_lbl_Des.text = I18N.T("union_47");

        Init_Lable_Color(m_num, m_lbl_Num);

        GameObject go = Instantiate(m_Item) as GameObject;
        if (m_num == 0)
        {
            setButtonDisable(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            setButtonClickEvent(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), this, "Btn_Open_DonatePop", 14001);
        }
        m_Lis_Donate.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid.transform);
    }

    /// <summary>
    /// Same steps, for item 14002 and table row 108; list index 2.
    /// </summary>
    void Init_Item2()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14002);//道具ID

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(108, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(108, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["108"], false);

        m_lbl_Name.text = I18N.T("union_44");
        m_lbl_Des.text = I18N.T("union_48");

        Init_Lable_Color(m_num, m_lbl_Num);

        GameObject go = Instantiate(m_Item) as GameObject;
        if (m_num == 0)
        {
            setButtonDisable(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            setButtonClickEvent(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), this, "Btn_Open_DonatePop", 14002);
        }
        m_Lis_Donate.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid.transform);
    }

    /// <summary>
    /// Gold row: the count is the player's gold rather than a bag item, and the button passes 6,
    /// the id the popup's switch maps to gold; list index 3.
    /// </summary>
    void Init_Item3()
    {
        m_num = DataMgr.Instance.UserData.Gold;

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(106, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(106, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["106"], false);

        m_lbl_Name.text = I18N.T("union_45");
        m_lbl_Des.text = I18N.T("union_49");

        Init_Lable_Color(m_num, m_lbl_Num);
        GameObject go = Instantiate(m_Item) as GameObject;
        if (m_num == 0)
        {
            setButtonDisable(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            setButtonClickEvent(go.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), this, "Btn_Open_DonatePop", 6);
        }
        m_Lis_Donate.Add(go);
        UIUsefulTool.SetGridChild(go, m_Grid.transform);
    }

    /// <summary>
    /// Writes the alliance capital and this week's contribution with N0 grouping, for example
    /// 1234567 shown as 1,234,567 under an en-US style culture.
    /// </summary>
    void Show_Capital_Donate()
    {
        m_lbl_Capital.text = string.Format("{0} {1:N0}", I18N.T("union_10"),DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Week_Donate.text = string.Format("{0} {1:N0}", I18N.T("union_11"), DataMgr.Instance.UserData.Alliance_Conri_TWeek);
    }

    /// <summary>
    /// Handler for the page-update event; its bool payload is ignored.
    /// </summary>
    void Update_ADonate_Item_Page(CoreEvent<bool> e)
    {
        Update_item();
        Show_Capital_Donate();
    }

    /// <summary>
    /// Re-reads the four counts and rewrites only the count labels of the clones, by list position;
    /// each button's enabled state set at creation is left as it was.
    /// </summary>
    void Update_item()
    {
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14003), m_Lis_Donate[0].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14001), m_Lis_Donate[1].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14002), m_Lis_Donate[2].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(DataMgr.Instance.UserData.Gold, m_Lis_Donate[3].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
    }

    /// <summary>
    /// Stores the clicked source id in the shared data object and opens the popup with that object;
    /// the popup reads _id in its fillContent. The gold row, for example, passes 6.
    /// </summary>
    public void Btn_Open_DonatePop(int _Type)
    {
        m_Donate_info._id = (uint)_Type;
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate_ItemPop, m_Donate_info);
    }

    /// <summary>
    /// Asks for the weekly-contribution ranking list, passing the ranking page to open.
    /// </summary>
    public void Btn_Open_Rank(GameObject go)
    {
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(Oreder_Type.oreder_type_week_contribute, EUIPage.UI_Alliance_ranking);
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// true removes the main-menu offset (Offset false) and false applies it; the two calls pair up
    /// across fillContent and Dispose.
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }

    /// <summary>
    /// Writes a count as NGUI color-tagged text. Counts above 0 get the 381600 tag and N0 grouping
    /// (2500 shows as 2,500); 0 or less gets the FF2200 tag with no grouping.
    /// </summary>
    void Init_Lable_Color(long _Num, UILabel _lbl)
    {
        if (_Num > 0)
        {
            _lbl.text = string.Format("[{0}]{1:N0}[-]", "381600", _Num);
        }
        else
        {
            _lbl.text = string.Format("[{0}]{1}[-]", "FF2200", _Num);
        }
    }
}
