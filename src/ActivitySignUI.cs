/*
 * Drives a daily sign-in panel and a cumulative-sign reward bar from a UI_sign_info. That data
 * arrives as open data and is replaced by each EID_Update_Sign_Item event. fillContent stores it,
 * then InitFields binds labels, builds day cells from the signin_day table and fills the bottom
 * reward slots from the signin_fund table. Clicking today's unsigned cell or the gift button sends
 * Get_Sign_Info_Reward_request with option 1 or 2. The event's sign_opt then picks between marking
 * the day signed and rebuilding the reward bar. Every step reads the shared _info field, so it
 * must be set before InitFields runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIActivitySign : UIBase
{
    readonly string UIAssetName = "ActivitySignUI";
    /// <summary>
    /// Replaced in fillContent and again by each update event; every display method reads it.
    /// </summary>
    UI_sign_info _info = new UI_sign_info();
    /// <summary>
    /// Row count of signin_day, used as the inclusive upper bound of the day-key loop in
    /// Show_Sign_Item.
    /// </summary>
    int _Total_Sign_Count;
    int _Sign_Type;
    /// <summary>
    /// Maps each shown day id to its cell, so Update_Sign_Item can mark the day just signed without
    /// rebuilding the grid.
    /// </summary>
    Dictionary<int, GameObject> m_sign_item_Dic = new Dictionary<int, GameObject>();

    /// <summary>
    /// Reward items of the current cumulative step; Show_Reward_Panel refills it and GetReward
    /// sends it with the claim request.
    /// </summary>
    List<Materialitem> _Sign_listItem = new List<Materialitem>();
    #region UIComponents

    UILabel m_lbl_Sign_Title;
    UILabel m_lbl_Time;
    GameObject m_sign_item;
    UIGrid m_sign_Grid;

    UILabel m_lbl_sign_Count;

    UIButton m_Btn_Reward;
    /// <summary>
    /// need_times of the current signin_fund row; Update_Reward_State compares csign_count against
    /// it.
    /// </summary>
    int m_need_count;
    #endregion

    public UIActivitySign()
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
        // Removed with the same handler in removeEventListener, so the panel stops receiving
        // updates once it closes.
        EventMgr.Instance.AddEventListener<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, Update_Sign_Item);
    }

    protected override void fillContent()
    {
        // `as` gives null when m_Data is not a UI_sign_info, and InitFields reads _info at once,
        // so the caller must pass one.
        _info = m_Data as UI_sign_info;
        InitFields();
    }
    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, Update_Sign_Item);
    }
    protected override void afterFillContent()
    {
    }
    public override void Dispose()
    {
        base.Dispose();
    }
    void InitFields()
    {
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T("signin_info_1");
        setButtonClickEvent(getChild("Title/Btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");

        // 上滚动面板
        m_lbl_Sign_Title = getElement<UILabel>("Upper/lbl_Upper");
        m_lbl_Time = getElement<UILabel>("bottom/Time_bg/lbl_Time");
        // Runs only after both labels are fetched, because it writes to them.
        Update_Sign_State();
        // 中滚动面板
        m_sign_item = getChild("Mid/Item").gameObject;
        m_sign_Grid = getElement<UIGrid>("Mid/DragPanel_Grid/Panel/Grid");
        // Scales the cell height by Constants.Screen_Scale; at a scale of 1.5 each cell is 266.55
        // units.
        m_sign_Grid.cellHeight = 177.7f * Constants.Screen_Scale;
        // Needs m_sign_item and m_sign_Grid from the two lines above, because Add_Column clones
        // the template into the grid.
        Show_Sign_Item();
        //下滚动面板
        m_lbl_sign_Count = getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_number");
        m_Btn_Reward = getElement<UIButton>("bottom/Btn_Gift");
        setButtonClickEvent(m_Btn_Reward, this, "GetReward");
        getElement<UILabel>("bottom/Btn_Gift/lbl_name").text = I18N.T("tile_info_6");
        getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Sign").text = I18N.T("signin_info_4");
        getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Reward").text = I18N.T("building_info_jiangli");
        // Must follow fetching m_lbl_sign_Count and m_Btn_Reward, which Update_Reward_State
        // writes.
        Show_Reward_Panel();

        // 说明tip
        GameObject Btn_Help = getChild("Title/Btn_Help").gameObject;
        // The press state goes straight to ExplainTips, so it gets both the press and the release
        // of the help button.
        UIEventListener.Get(Btn_Help).onPress = (GameObject go,bool state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("signin_info_7"), state, Btn_Help.transform.position, TipDirection.Bottom2Top, false, new Vector2(-200, -100), false);
        };
    }

    /// <summary>
    /// A sign_today of 0 means not signed today and hides the countdown. Any other value shows the
    /// signed title and starts a countdown from next_sign_time.
    /// </summary>
    void Update_Sign_State()
    {
        //未签到
        if(_info.sign_today == 0)
        {
            m_lbl_Time.gameObject.SetActive(false);
            m_lbl_Sign_Title.text = I18N.T("signin_info_2");
        }
        // 已经签到
        else
        {
            m_lbl_Sign_Title.text = I18N.T("signin_info_3");
            m_lbl_Time.gameObject.SetActive(true);
            // The timer lambda decrements this local copy, so _info.next_sign_time keeps its
            // received value.
            int time = _info.next_sign_time;
            TimerMgr.Instance.AddTimer(() =>
            {
                // Starting from 3, the label shows 3, 2 and 1 on successive calls, and the fourth
                // call returns false. It also returns false once the label is gone.
                if (m_lbl_Time == null || time <= 0)
                    return false;

                m_lbl_Time.text = UIUsefulTool.FormatTimeStr(time);
                time--;
                return true;
            }, 0f, 1f, 0f);
        }
    }
    void Show_Sign_Item()
    {
        // Shows the cells of one loop group only, four to a column, and binds each cell's state
        // from sign_index and sign_today.
        Dictionary<string, Dictionary<string, string>> _conTable = ConfigMgr.Instance.getTable("signin_day");
        // Today's row supplies the is_loop value; rows with a different value are skipped, so only
        // one group is shown.
        string _sign_continu = _conTable[_info.sign_index.ToString()]["is_loop"];
        // The table holds only the day rows (ConfigMgr skips the three header lines), so the loop
        // runs from key 1 up to and including that count.
        _Total_Sign_Count = _conTable.Count;
        GameObject _item = null;
        GameObject _add_item = null;
        // _temp counts the cells placed; _temp % 4 selects slot item0 to item3 in the current
        // column.
        int _temp = 0;
        int _columnCount = 0;

        for (int i = 1; i <= _Total_Sign_Count;i++)
        {
            if (_conTable[i.ToString()]["is_loop"] != _sign_continu)
                continue; 
            // 添加新的Column容器
            if(_temp % 4 == 0)
            {
                // Every fourth placed cell starts a new column. Ten matching rows give columns at
                // cells 0, 4 and 8, three in all, and the last holds item0 and item1.
                _add_item = Add_Column(); 
                _columnCount ++;
            }
            // 获取子物体
            if(_add_item == null)
            {
                Log.E("资源加载错误");
                return;
            }
            _item = _add_item.transform.FindChild("item" + _temp % 4).gameObject;
            if (_item == null)
            {
                Log.E("资源加载错误11");
                return;
            }
            // 初始化
            m_sign_item_Dic.Add(i, _item);
            // i is the signin_day key, so the dictionary keys line up with the sign_index values
            // used in Update_Sign_Item.
            Init_Sign_Row(i, _item, _conTable[i.ToString()]["sign_reward"]);
            
            _temp++;
        }

        // 空格子
        if(_columnCount < 5)
        {
            // Pads the grid to five columns with empty clones: three filled columns get two more,
            // and five or more get none.
            for(int i = 0;i < 5-_columnCount;i++)
            {
            Add_Column();
        }
        }
        // Asks the grid to lay out the newly added columns.
        m_sign_Grid.repositionNow = true;
    }

    // 展示物品
    void Init_Sign_Row(int _id, GameObject _item, string _itemjson)
    {
        // Parses the reward JSON into items; an empty result returns before the cell is set up or
        // activated.
        List<Materialitem> _listItem = new List<Materialitem>();
        EmailInfoMgr.Add_Res(_itemjson.GetJsonDataFroStr(), _listItem);
        if (_listItem.Count <= 0)
        {
            return;
        }
        // Only the first reward item is drawn in a cell; its config row comes from the table the
        // item names.
        Dictionary<string, string> _line = ConfigMgr.Instance.getLine(_listItem[0].Matial_id, _listItem[0].table_name);
        
        _item.GetComponent<UISprite>().spriteName = _line["icon"];
        UISprite m_Side = getElement<UISprite>(_item.transform, "Side");
        // Rows with a rare column get a quality border and a count drawn on it; otherwise the
        // border sprite is cleared.
        if (_line.ContainsKey("rare"))
        {
            Utils.CreateItem_NeeSowCount(m_Side, _line, _listItem[0].count);
            m_Side.spriteName = Utils.GetQ(_line["rare"]);
        }
        else
        {
            m_Side.spriteName = string.Empty;
        }
        // Past days are shown signed, and clicking one only shows a notice in Click_Sign_Item.
        if (_id < _info.sign_index)
        {
            Set_Item_Signed(_item);
            setButton_OneClickEvent(_item.GetComponent<UIButton>(), this, "Click_Sign_Item", _id, _listItem);
        }
        else if (_id == _info.sign_index)
        {
            // For today, an unsigned day shows the highlight and its click sends the sign request;
            // a signed day is shown signed and its click only shows a notice.
            if (_info.sign_today == 0)
            {
                _item.transform.FindChild("Icon_xuanzhong").gameObject.SetActive(true);
                setButton_OneClickEvent(_item.GetComponent<UIButton>(), this, "Click_Sign_Item", _id, _listItem);
            }
            else
            {
                Set_Item_Signed(_item);
                setButton_OneClickEvent(_item.GetComponent<UIButton>(), this, "Click_Sign_Item", _id, _listItem);
            }
        }
        else
        {
            // Future days get no click handler, only a press tooltip with the item's name and
            // description.
            Vector2 tipsPostion;
            string _name = ItemMgr.Instance.GetItemNameByID_TableName((uint)_listItem[0].Matial_id, _listItem[0].table_name);
            UIEventListener.Get(_item).onPress = (GameObject go, bool state) =>
            {
                tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                // The tooltip's x is pinned to 0 and it sits 55 above the cell's screen y.
                tipsPostion.x = 0f;
                tipsPostion.y += 55f;
                // This local shadows the _info field; the description comes from item_bag by the
                // first item's id, whatever table_name the item names.
                var _info = ConfigMgr.Instance.getTable("item_bag")[_listItem[0].Matial_id.ToString()];
                string msgStr = string.Format("{0}\n{1}", _name, I18N.T(_info["key_description"]));
                UIMgr.Instance.ExplainTips(msgStr, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
            };
        }
        _item.SetActive(true);
    }

    /// <summary>
    /// Turns the highlight off and the Finished and Mask children on.
    /// </summary>
    void Set_Item_Signed(GameObject _item)
    {
        _item.transform.FindChild("Icon_xuanzhong").gameObject.SetActive(false);
        _item.transform.FindChild("Finished").gameObject.SetActive(true);
        _item.transform.FindChild("Mask").gameObject.SetActive(true);
    }

    // 新建一列container
    GameObject Add_Column()
    {
        // Clones the column template and parents it under the grid; Show_Sign_Item fills its item0
        // to item3 slots.
        GameObject _add_col = Instantiate(m_sign_item) as GameObject;
        UIUsefulTool.SetGridChild(_add_col, m_sign_Grid.transform, true);
        return _add_col;
    }
    // 点击签到
    void Click_Sign_Item(int _id, List<Materialitem> _item)
    {
        // 已签到或补签
        if(_id < _info.sign_index)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
        }
        else if(_id == _info.sign_index)
        {
            // Only today's unsigned cell sends a request; later days never get here because their
            // cells have no click handler.
            if (_info.sign_today == 0)
            {
                // 1签到
                NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(_id, 1, _item);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
            }
        }
    }
    /// <summary>
    /// The event's sign_opt picks the path: 1 marks the day signed and refreshes the state, and any
    /// other value refreshes the reward bar.
    /// </summary>
    void Update_Sign_Item(CoreEvent<UI_sign_info> e)
    {
        // 签到
        if(e.Data.sign_opt == 1)
        {
            // 改状态
            if (m_sign_item_Dic.ContainsKey(_info.sign_index))
            {
                // Reads sign_index from the data held before the event, so the day just signed is
                // marked first; replacing _info before this line would mark the day the new data
                // names.
                Set_Item_Signed(m_sign_item_Dic[_info.sign_index]);
            }
            //所有数据刷新
            _info = e.Data;
            Update_Sign_State();
            // A sign result refreshes only the count and the button; the reward items stay as they
            // were.
            Update_Reward_State();

            UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_6"));
        }
        else
        {
            _info = e.Data;
            // Rebuilds the bar for the csign_index in the new data, including need_times and the
            // item slots.
            Show_Reward_Panel();
        }
    }

    void Show_Reward_Panel()
    {
        // Fills the bottom bar from the signin_fund row keyed by csign_index: its progress count,
        // button state and up to four reward slots.
        Dictionary<string, Dictionary<string, string>> _conTable = ConfigMgr.Instance.getTable("signin_fund");
        // need_times must be parsed before Update_Reward_State compares against it. int.Parse
        // throws on a non-numeric cell, and the indexer throws when csign_index has no row.
        m_need_count = int.Parse(_conTable[_info.csign_index.ToString()]["need_times"]);
        Update_Reward_State();

        string _itemjson = _conTable[_info.csign_index.ToString()]["fundsign_reward"];
        // Cleared first because the list is reused across rebuilds and sent by GetReward.
        _Sign_listItem.Clear();
        EmailInfoMgr.Add_Res(_itemjson.GetJsonDataFroStr(), _Sign_listItem);
        if (_Sign_listItem.Count <= 0)
        {
            return;
        }
        Transform _grid = getChild("bottom/Grid");
        GameObject _item = null;
        for (int i = 0; i < _Sign_listItem.Count; i++)
        {
            _item = _grid.FindChild("item" + i).gameObject;
            // The config row always comes from item_bag here, while the name below uses the item's
            // own table_name.
            Dictionary<string, string> _line = ConfigMgr.Instance.getLine(_Sign_listItem[i].Matial_id, "item_bag");
            _item.GetComponent<UISprite>().spriteName = _line["icon"];
            UISprite m_Side = getElement<UISprite>(_item.transform, "Side");
            if (_line.ContainsKey("rare"))
            {
                Utils.CreateItem_NeeSowCount(m_Side, _line, _Sign_listItem[i].count);
                m_Side.spriteName = Utils.GetQ(_line["rare"]);
            }
            else
            {
                m_Side.spriteName = string.Empty;
            }
            _item.SetActive(true);
            string _name = ItemMgr.Instance.GetItemNameByID_TableName((uint)_Sign_listItem[i].Matial_id, _Sign_listItem[i].table_name);
            UIEventListener.Get(_item).onPress = (GameObject go, bool state) =>
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x = 0f;
                tipsPostion.y += 55f;
                string msgStr = string.Format("{0}\n{1}", _name, I18N.T(_line["key_description"]));
                UIMgr.Instance.ExplainTips(msgStr, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
            };
        }
        // The grid has slots item0 to item3; with two rewards, item2 and item3 are activated
        // without new icons.
        if (_Sign_listItem.Count < 4)
        {
            for (int i = _Sign_listItem.Count; i < 4; i++)
            {
                _item = _grid.FindChild("item" + i).gameObject;
                _item.SetActive(true);
            }
        }
    }
    
    void Update_Reward_State()
    {
        // A csign_count of 3 against a need of 7 shows "3/7" with the button disabled; at 7/7 or
        // above it is enabled.
        m_lbl_sign_Count.text = string.Format("{0}/{1}", _info.csign_count, m_need_count);
        if(_info.csign_count >= m_need_count)
        {
            m_Btn_Reward.isEnabled = true;
        }
        else
        {
            m_Btn_Reward.isEnabled = false;
        }
    }
    void GetReward()
    {
        // Option 2 claims the current cumulative step, sending its csign_index and the reward
        // items parsed in Show_Reward_Panel.
        NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(_info.csign_index, 2, _Sign_listItem);
    }

    void OnClosePanel(GameObject go)
    {
        Close();
    }
}

/// <summary>
/// sign_index is today's day key in signin_day, and a sign_today of 0 means not signed yet.
/// csign_index selects the signin_fund row, and csign_count is compared to its need_times. A
/// sign_opt of 1 marks a sign result, and next_sign_time seeds the countdown.
/// </summary>
public class UI_sign_info
{
    public int sign_index;
    public int sign_today;
    public int csign_index;
    public int csign_count;
    public int sign_opt;
    public int next_sign_time;
}
