/*
 * Popup that shows the rewards of one task id and closes itself. The id comes from m_Data.
 * InitFields locates the template objects, then SetReWard clones a grid panel and fills it with
 * one cloned item per resource and item reward read from the task_empire table, four to a row. A
 * close is scheduled RewardViewTime seconds later. A Reopen event cancels that pending close and
 * shows the new id instead, restarting the delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UITaskReWard : UIBase {
    #region Field
    /// <summary>
    /// Asset loaded from the ui.ab bundle in Open.
    /// </summary>
    readonly string UIAssetName = "TaskReWardUI";
    /// <summary>
    /// Seconds between showing a reward and closing the popup.
    /// </summary>
    private const float RewardViewTime = 2f;
    /// <summary>
    /// Holds ids waiting to be shown; each enqueue here is followed by a dequeue.
    /// </summary>
    private Queue<uint> m_ReWardList = new Queue<uint>();
    private List<GameObject> m_Grid_list = new List<GameObject>();
    private GameObject m_RewardPanel;
    private GameObject m_GridPanel;
    private GameObject m_Colone;
    private GameObject m_GridItem;
    private GameObject m_Reward_item;
    private UISprite m_Icon;
    private UILabel m_lbl_Count;
    /// <summary>
    /// Number of entries in m_Rew_key.
    /// </summary>
    private int m_Rew_Count = 7;
    /// <summary>
    /// Resource columns in task_empire. Index i uses item_bag id i+1 for its icon and rarity; for
    /// example, stone at index 2 uses item 3.
    /// </summary>
    private string[] m_Rew_key = new string[] { "food", "wood", "stone", "iron", "silver", "gold", "exp"};
    private int Total_Item_Count;
    private int _column;
    /// <summary>
    /// Items per row grid. Example: 6 rewards put counts 0 to 3 in row 0 and 4 to 5 in row 1,
    /// giving two rows.
    /// </summary>
    private const int cont_colum = 4;
    #endregion

    #region UI virtual/abstract functions
    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    protected override void addEventListener() {
        EventMgr.Instance.AddEventListener<uint>(ECoreEventType.EID_TaskShowReward_Reopen, OnAddReWard);
    }

    protected override void fillContent() {
        if(m_Data != null) {
            // Unboxing requires the payload to be a boxed uint; a boxed int throws
            // InvalidCastException.
            m_ReWardList.Enqueue((uint)m_Data);
        }
        InitFields();
    }

    protected override void handleLanguage() {
    }

    protected override void removeEventListener() {
        EventMgr.Instance.RemoveEventListener<uint>(ECoreEventType.EID_TaskShowReward_Reopen, OnAddReWard);
    }

    protected override void afterFillContent() {
    }

    public override void Dispose() {
        base.Dispose();
    }
    #endregion

    #region Functions

    void InitFields() {
    #region Get Component
        m_RewardPanel = getChild("RewardPanel").gameObject;
        m_GridPanel = getChild("GridPanel").gameObject;
        m_GridItem = getChild("GridItem").gameObject;
        m_Reward_item = getChild("RewardItem").gameObject;

        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des"); 
    #endregion
        
        // Shows the id queued from m_Data; the templates must be found before SetReWard uses them.
        SetReWard(m_ReWardList.Dequeue());
    }

    void AddReWard(uint _id) {
        m_ReWardList.Enqueue(_id);
        // Enqueueing and then dequeueing at once shows the id just received when nothing else is
        // waiting.
        SetReWard(m_ReWardList.Dequeue());
    }

    void SetReWard(uint _id) {
        Clear_Pre_Info();
        Init_Reward_Items(_id);
        // Invoke finds Close_UI by name, and OnAddReWard cancels it with the same string, so both
        // must match the method.
        Invoke("Close_UI", RewardViewTime);     // delay to close ui
    }

    #endregion

    #region Event Callbacks

    void OnAddReWard(CoreEvent<uint> e) {
        // Cancelling first makes the popup close RewardViewTime seconds after the latest reward
        // rather than the first.
        CancelInvoke("Close_UI");
        AddReWard(e.Data);
    }

    #endregion

    #region UI Click Event

    void Clear_Pre_Info() {
        // Forgets the previous reward's row grids so row indices restart at zero for the new
        // panel.
        m_Grid_list.Clear();
    }

    void Init_Reward_Items(uint id) {

        _column = 0;
        Total_Item_Count = 0;
        m_Colone = null;
        // Each reward gets its own cloned grid panel under RewardPanel, which holds that reward's
        // rows.
        m_Colone = Instantiate(m_GridPanel) as GameObject;
        UIUsefulTool.SetGridChild(m_Colone, m_RewardPanel.transform);

        // 资源信息
        for (int i = 0; i < m_Rew_Count; i++) {
            // A value of "0" or an empty string means this resource is not rewarded.
            if (Get_string(id, m_Rew_key[i]) != "0" && Get_string(id, m_Rew_key[i]) != string.Empty)
            {
                // Row index is the running count divided by four. Example: the fifth reward has
                // count 4, so row 1; if only one row exists, a new row is added.
                _column = (int)Total_Item_Count / cont_colum;
                // A grid is added whenever the current row index has no grid yet.
                if (_column >= m_Grid_list.Count)
                {
                    Add_Grid();
                }
                // Init_Reward_Item places the clone in m_Grid_list[_column], so _column must be
                // set before this call.
                Init_Reward_Item(i,id);
                Total_Item_Count++;
            }
        }
        
        // 道具信息
        Init_Prop_Items(id);
        
        // Rows are laid out first and then the panel that stacks them, so the panel sees the rows'
        // final sizes.
        for (int j = 0; j < m_Grid_list.Count; j++)
        {
            if(m_Grid_list[j] != null && m_Grid_list[j].GetComponent<UIGrid>() != null)
                m_Grid_list[j].GetComponent<UIGrid>().Reposition();
        }
        m_Colone.GetComponent<UIGrid>().Reposition();
        m_Colone.AddComponent<ReWardShowItem>().Init(true);
    }

    void Init_Prop_Items(uint _Taskid) {
        string _items = Get_string(_Taskid, "item");
        List<uint> _item_ids = new List<uint>();
        List<int> _item_counts = new List<int>();
        uint id = 0;
        int count = 0;
        // 英雄Id
        if (_items != "0" && _items != string.Empty)
        {
            // item holds one id or '|'-separated ids, and number holds counts in the same order.
            // Example: item 101|205 with number 3|1 gives ids 101 and 205 with counts 3 and 1.
            if (_items.Contains("|"))
            {
                string[] ids = _items.Split('|');

                // 道具数量
                string[] b_items = Get_string(_Taskid, "number").Split('|');

                for (int i = 0; i < ids.Length; i++)
                {
                    if (uint.TryParse(ids[i], out id))
                    {
                        _item_ids.Add(id);
                    }
                    else
                    {
                        Log.E("任务奖励道具id== {0} 解析不出来}", ids[i]);
                    }
                    if (int.TryParse(b_items[i], out count))
                    {
                        _item_counts.Add(count);
                    }
                }
            }
            else
            {
                if (uint.TryParse(_items, out id))
                {
                    _item_ids.Add(id);
                }
                else
                {
                    Log.E("任务奖励道具id {0} 解析不出来}", _items);
                }

                if (int.TryParse(Get_string(_Taskid, "number"), out count))
                {
                    _item_counts.Add(count);
                }
            }
        }
        // Items continue the running count, so they fill the row the resources left open. Example:
        // three resources put the first item at count 3 in row 0.
        for (int i = 0; i < _item_ids.Count; i++)
        {
            _column = (int)Total_Item_Count / cont_colum;
            if (_column >= m_Grid_list.Count)
            {
                Add_Grid();
            }
            Init_Prop_Item(_item_ids[i], _item_counts[i]);
            Total_Item_Count++;
        }
    }

    /// <summary>
    /// Clones the row template, records it, and parents it under the current reward's panel.
    /// </summary>
    void Add_Grid() {
        GameObject _go = Instantiate(m_GridItem) as GameObject;
        m_Grid_list.Add(_go);
        UIUsefulTool.SetGridChild(_go, m_Colone.transform);
    }

    void Init_Reward_Item(int _num, uint taskid) {
        // The shared template is written first and then cloned, so each clone keeps the values set
        // just before it was made.
        Init_res(m_Icon, m_lbl_Count, _num+1, m_Rew_key[_num], taskid);
        GameObject _go = Instantiate(m_Reward_item) as GameObject;
        UIUsefulTool.SetGridChild(_go, m_Grid_list[_column].transform);
            
    }
    /// <summary>
    /// The icon and rarity come from item_bag by the resource's item id, and the amount from the
    /// task's own column, shown as +amount.
    /// </summary>
    void Init_res(UISprite _icon, UILabel _lbl, int _id, string _key, uint _Tid)
    {
        _icon.spriteName =  Get_string_item(_id, "icon_show");
        _lbl.text = string.Format("+{0}", Get_string(_Tid, _key));
        _icon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
    }

    void Init_Prop_Item(uint _id, int _count)
    {
        // Same pattern as resources, but the icon comes from the item's icon column and the count
        // from number.
        Init_item(m_Icon, m_lbl_Count, (int)_id, _count);
        GameObject _go = Instantiate(m_Reward_item) as GameObject;
        UIUsefulTool.SetGridChild(_go, m_Grid_list[_column].transform);
    }

    void Init_item(UISprite _icon, UILabel _lbl, int _id, int _Count)
    {
        _lbl.text = string.Format("+{0}", _Count);
        _icon.spriteName = Get_string_item(_id, "icon");
        _icon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
    }
    void Close_UI() {
        Close();
    }
    #endregion

    #region 配表信息

    /// <summary>
    /// Task values come from the task_empire table and item display data from item_bag.
    /// </summary>
    string Get_string(uint _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }
    string Get_string_item(int _id, string _key) {
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }
    #endregion
}
