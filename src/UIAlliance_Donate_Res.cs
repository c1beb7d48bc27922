/*
 * Shows the alliance resource donation page: one row per resource with its current and next price,
 * the minimum donation and a donate button. It also shows a countdown to the next price change,
 * the alliance's gold, the player's weekly contribution and the player's weekly rank. fillContent
 * pulls an Alliance_Donate_Res_Info from m_Data, hides the alliance main page, builds the rows,
 * starts a one-second timer, then asks the server for the player's rank, which arrives through the
 * rank event. A donate click writes the resource id and minimum into that same info object and
 * opens the donate popup with it, so the popup reads what this page set. Dispose stops the timer
 * and restores the pages it hid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIAlliance_Donate_Res : UIBase {
	/// <summary>
	/// Shared object handed in through m_Data; Btn_Open_Donate writes _id and _min_Donate into it
	/// before passing it to the popup.
	/// </summary>
	private Alliance_Donate_Res_Info m_Donate_info;

	/// <summary>
	/// Level read from Build_Dic key 9; it selects the row for every Get_Union_Warehouse_string
	/// lookup in this page.
	/// </summary>
	private int m_WareHouse_Level;

	/// <summary>
	/// Seconds left until the next price update, decremented once per updateTime call.
	/// </summary>
	private int time_count;
	private UISlider m_Sli_Time;
	private UILabel m_lbl_Time;

	/// <summary>
	/// Template row: each resource pass writes its data into this object's child widgets, then
	/// clones it.
	/// </summary>
	private GameObject m_Item;
	private UISprite m_Spr_Item, m_Spr_Item_Box;
	private UILabel m_lbl_Cur_Price, m_lbl_Future_Price, m_lbl_Min_Donat;
	private UISprite m_Icon_Arrow;
	private UILabel m_lbl_Capital, m_lbl_Week_Donate, m_lbl_Week_Rank;

	private UIGrid m_Grid;

	/// <summary>
	/// Cloned rows in resource order, so index i matches price_info[i] and _keys[i] when
	/// Update_item rewrites them.
	/// </summary>
	List<GameObject> m_Lis_Donate = new List<GameObject>();

	#region override
	readonly string UIAssetName = "Alliance_Donate_ResUI";
	/// <summary>
	/// Table columns in the same order as item ids 1 to 4 and the food, wood, stone, iron stock
	/// array in Init_Donate_Item.
	/// </summary>
	string[] _keys = new string[] {
		"base_food",
		"base_wood",
		"base_stone",
		"base_iron"
	};

	public UIAlliance_Donate_Res()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Load asset
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank, Event_Init_My_Rank);
    }

    protected override void fillContent()
    {
        m_Donate_info = m_Data as Alliance_Donate_Res_Info;
        // Remaining time is the stored countdown minus the seconds run since gameRunTime was
        // recorded; for example 300 - (160 - 100) gives 240. The int cast drops the fractional
        // second.
        time_count = m_Donate_info.price_update_ltime - (int)(Time.time - m_Donate_info.gameRunTime);

        // Passing false offsets the main menu and hides the alliance main page; Dispose passes
        // true to undo both.
        Show_Hide_Page(false);
        InitFields();
        // Sent after InitFields, so the rank label is already assigned when the reply's event
        // writes to it.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 0);
    }
    //override function 
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank, Event_Init_My_Rank);
    }
    void Event_Init_My_Rank(CoreEvent<int> arg)
    {
        m_lbl_Week_Rank.text = string.Format(I18N.T("union_93") + " ", arg.Data);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        // Stops the repeating updateTime call started in Update_Time before the label and slider
        // it writes are cleared below.
        CancelInvoke("updateTime");

        Show_Hide_Page(true);

        m_Donate_info = null;

        _keys = null;

        m_Sli_Time = null;
        m_lbl_Time = null;

        m_Item = null;
        m_Spr_Item = null;

        m_lbl_Cur_Price = null;
        m_lbl_Future_Price = null;
        m_lbl_Min_Donat = null;

        m_Icon_Arrow = null;
        m_lbl_Capital = null;
        m_lbl_Week_Donate = null;

        m_Grid = null;
        m_Lis_Donate = null;

        base.Dispose();
    }
	#endregion

	#region Action
	void InitFields()
    {
        // Read before Init_Donate_Item, which uses it to look up each resource's minimum donation.
        m_WareHouse_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[9u];
        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_5");
        m_Sli_Time = getChild("Top/pro").GetComponent<UISlider>();
        m_lbl_Time = m_Sli_Time.transform.FindChild("Lbl_Time").GetComponent<UILabel>();
        m_Sli_Time.transform.FindChild("Lbl_des").GetComponent<UILabel>().text = I18N.T("union_13");

        m_Item = getChild("Item").gameObject;
        m_Spr_Item = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Item_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_Cur_Price = m_Item.transform.FindChild("Lbl_contributionup").GetComponent<UILabel>();
        m_lbl_Future_Price = m_Item.transform.FindChild("Lbl_contribution").GetComponent<UILabel>();
        m_lbl_Min_Donat = m_Item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_Icon_Arrow = m_Item.transform.FindChild("Icon_arrow").GetComponent<UISprite>();
        m_Item.transform.FindChild("Lbl_price_ternd").GetComponent<UILabel>().text = I18N.T("union_8");
        m_Item.transform.FindChild("Lbl_the_cuwent_price").GetComponent<UILabel>().text = I18N.T("union_6");
        m_Item.transform.FindChild("Butoon_donation/Label").GetComponent<UILabel>().text = I18N.T("union_14");

        m_Grid = getChild("Drag/Grid").GetComponent<UIGrid>();

        m_lbl_Capital = getChild("Bottom/Frame/Lbl_capital").GetComponent<UILabel>();
        m_lbl_Week_Donate = getChild("Bottom/Frame_1/Lbl_contribution").GetComponent<UILabel>();

        m_lbl_Week_Rank = getChild("Bottom/Frame_2/Lbl_rank").GetComponent<UILabel>();

        //button event
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Bottom/Btn_ranking"), this, "Btn_Open_Rank");
        getElement<UILabel>("Bottom/Btn_ranking/Lbl_ranking").text = I18N.T("union_12");

        // These run only after every widget reference above has been found, since each of them
        // writes to those widgets.
        Update_Time();
        Init_Donate_Item();
        Show_Capital_Donate();
    }

    void Init_Donate_Item()
    {
        UserCastleInfo _info = DataMgr.Instance.GetCurCastleInfo();
        // Current stock for resources 1 to 4, stored at indexes 0 to 3 to match the loop.
        long[] _cacheRes = new long[4]{ _info.Res_food.CurrentNum, _info.Res_wood.CurrentNum,
            _info.Res_stone.CurrentNum, _info.Res_iron.CurrentNum};

        int _min = 0;

        for (int i = 0; i < 4; i++)
        {
            // Minimum donation for this resource at the current level; int.Parse throws if the
            // table cell is not an integer.
            _min = int.Parse(FGetTableValue.Get_Union_Warehouse_string(m_WareHouse_Level, _keys[i]));
            // Item ids 1 to 4 stand for the four resources; the icon, rarity frame and count
            // overlay all come from the item_bag table.
            m_Spr_Item.spriteName = FGetTableValue.Get_item_bag_Str((uint)(i + 1), "icon");
            m_Spr_Item_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str((uint)(i + 1), "rare"));
            Utils.CreateItemCount(m_Spr_Item_Box, ConfigMgr.Instance.getTable("item_bag")[(i + 1).ToString()], false);

            // Current price per minimum unit: _One 12 with a minimum of 5000 shows as 12, the
            // localized unit, then /5000.
            m_lbl_Cur_Price.text = string.Format("{0}{1}/{2}", m_Donate_info.price_info[i]._One, I18N.T("union_7"), _min);
            m_lbl_Future_Price.text = string.Format("{0}{1}", m_Donate_info.price_info[i]._Two, I18N.T("union_7"));

            m_lbl_Min_Donat.text = string.Format("{0}{1:N0}", I18N.T("union_9"), _min);

            // An equal or rising price (current at most next) gets the first arrow sprite; a
            // falling one gets the second.
            if (m_Donate_info.price_info[i]._One <= m_Donate_info.price_info[i]._Two)
            {
                m_Icon_Arrow.spriteName = "LianMeng_Jiantou_Lv";
            }
            else
            {
                m_Icon_Arrow.spriteName = "LianMeng_Jiantou_Hong";
            }

            // Cloned after the template is filled, so each row keeps this pass's values while the
            // template is overwritten on the next pass.
            GameObject _cacheObj = Instantiate(m_Item) as GameObject;
            UIButton _cacheBtn = getElement<UIButton>(_cacheObj.transform, "Butoon_donation");
            // A player holding less than the minimum gets a disabled button; otherwise the click
            // passes the 1-based resource id and the minimum. Example: 3000 wood against a minimum
            // of 5000 disables the wood row.
            if (_cacheRes[i] < _min)
            {
                _cacheBtn.isEnabled = false;
            }
            else
            {
                setButtonClickEvent(_cacheBtn, this, "Btn_Open_Donate", i + 1, _min);
            }
            m_Lis_Donate.Add(_cacheObj);
            UIUsefulTool.SetGridChild(_cacheObj, m_Grid.transform, true);
        }
        // Asks the UIGrid to lay out all four rows once, after they have all been parented.
        m_Grid.repositionNow = true;
    }

    void Update_Time()
    {
        UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
        // Unity calls updateTime with no initial delay and once per second after that, until
        // CancelInvoke stops it.
        InvokeRepeating("updateTime", 0f, 1f);
    }

    void updateTime()
    {
        // Counts down one second per call; at zero or below the timer stops, the label shows 0 and
        // the bar empties.
        time_count--;
        if (time_count <= 0)
        {
            CancelInvoke("updateTime");
            m_lbl_Time.text = "0";
            m_Sli_Time.value = 0f;
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
            // Bar shows the share of the refresh period left, e.g. 240 of 300 gives 0.8; the float
            // cast keeps integer division from returning 0.
            m_Sli_Time.value = (float)time_count / DataMgr.Instance.AlliaCasDataMgr.Price_Refresh_Time;
        }
    }

    void Show_Capital_Donate()
    {
        // N0 formats both figures with thousands separators.
        m_lbl_Capital.text = string.Format("{0} {1:N0}", I18N.T("union_10"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Week_Donate.text = string.Format("{0} {1:N0}", I18N.T("union_11"), DataMgr.Instance.UserData.Alliance_Conri_TWeek);
    }
	/// <summary>
	/// 更新item上的数据
	/// </summary>
    void Update_item()
    {
        // Re-reads the level and rewrites price, minimum and arrow on the existing rows in place;
        // button state is not touched here.
        m_WareHouse_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[9u];

        for (int i = 0; i < m_Lis_Donate.Count; i++)
        {
            m_Lis_Donate[i].transform.FindChild("Lbl_contributionup").GetComponent<UILabel>().text = string.Format("{0}{1}", m_Donate_info.price_info[i]._One, I18N.T("union_7"));
            m_Lis_Donate[i].transform.FindChild("Lbl_contribution").GetComponent<UILabel>().text = string.Format("{0}{1}", m_Donate_info.price_info[i]._Two, I18N.T("union_7"));
            m_Lis_Donate[i].transform.FindChild("Lbl_num").GetComponent<UILabel>().text = FGetTableValue.Get_Union_Warehouse_string(m_WareHouse_Level, _keys[i]);

            if (m_Donate_info.price_info[i]._One <= m_Donate_info.price_info[i]._Two)
            {
                m_Lis_Donate[i].transform.FindChild("Icon_arrow").GetComponent<UISprite>().spriteName = "LianMeng_Jiantou_Lv";
            }
            else
            {
                m_Lis_Donate[i].transform.FindChild("Icon_arrow").GetComponent<UISprite>().spriteName = "LianMeng_Jiantou_Hong";
            }
        }
    }

    public void Btn_Open_Donate(int _id,int _min)
    {
        // Stores the choice in the shared info object; the popup reads _id and _min_Donate from it
        // in its fillContent.
        m_Donate_info._id = (uint)_id;
        m_Donate_info._min_Donate = _min;

        UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate_ResPop, m_Donate_info);
    }

    public void Btn_Open_Rank(GameObject go)
    {
        // Requests the weekly contribution list and passes the ranking page along with the
        // request.
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(Oreder_Type.oreder_type_week_contribute, EUIPage.UI_Alliance_ranking);
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

    void Show_Hide_Page(bool _isShow)
    {
        // true clears the main menu offset and shows the alliance main page; false does the
        // reverse.
        if(_isShow)
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
        }else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
        }
    }

	#endregion
}
