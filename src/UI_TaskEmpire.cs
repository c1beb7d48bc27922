/*
 * Builds the empire task list page. It has a recommended task at the top, a "finished" section
 * with a claim button per completed task, and then one group per task type holding that type's
 * tasks. Rows are made by cloning hidden templates, and each row's object name is its task id,
 * which the click handlers parse back into a uint. An EID_Update_Page event rebuilds every
 * section. Open rows and groups are reused or destroyed so the counts match TaskMgr's lists. While
 * open, the page hides the task enter page; Dispose shows it again and dispatches EID_Update_Page.
 * A reward claim blocks input with a collider until the next refresh or for at most five seconds.
 */
using System;
using System.Collections.Generic;

public class UITaskEmpire : UIBase
{
    private readonly string UIAssetName = "TaskEmpireUI";

    private UnityEngine.GameObject m_Reward_item;
    private UISprite m_Icon;
    private UILabel m_lbl_Count;
    private UnityEngine.Transform m_Reward_Grid0;
    private UnityEngine.Transform m_Reward_Grid1;
    List<UnityEngine.GameObject> list_item;

    private UnityEngine.Transform m_Grid_All;

    private UnityEngine.Transform m_Rec;
    private UnityEngine.Transform m_Rec_item;

    private UnityEngine.GameObject m_Finished;
    private UnityEngine.Transform m_Finish_Grid;
    private UnityEngine.GameObject m_Finish_Item;
    

    private UnityEngine.GameObject m_TaskGrid_item;
    private UnityEngine.GameObject m_TaskItem_item;

    private UnityEngine.BoxCollider m_Bg_Box;

    private int m_Rew_Count = 7;
    private string[] m_Rew_key = new string[] { "food", "wood", "stone", "iron", "silver", "exp", "item" };

    /// <summary>
    /// Layout sizes for the finished section. Its height is the title plus one item height per
    /// finished task, so 3 tasks give 46 + 92 * 3 = 322.
    /// </summary>
    private int m_Title_Height = 46;
    private int m_Item_Height = 92;
    /// <summary>
    /// Y position of the finished section when a recommended task is shown.
    /// </summary>
    private float m_finish0_Y = 313.9f;
    /// <summary>
    /// Y position of the finished section when there is no recommended task, so it moves up into
    /// the freed space.
    /// </summary>
    private float m_finish1_Y = 518.1f;
    /// <summary>
    /// Y position used when no task is finished and the section is hidden.
    /// </summary>
    private float m_finish_false = 357.8f;

    /// <summary>
    /// Task types 0 to 21 are scanned. Any type outside this range is never shown.
    /// </summary>
    private int m_Type_Count = 22;
    /// <summary>
    /// Group objects made by InitTask_Type. They are destroyed and rebuilt on each refresh.
    /// </summary>
    List<UnityEngine.GameObject> m_TaskGO_List = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Rows of the finished section, by position. Rows with an index below the grid's child count
    /// are reused in place.
    /// </summary>
    List<Task_Finished_item_info> List_Finished_Item = new List<Task_Finished_item_info>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { this.UIAssetName });
    }

    protected override void onLoadRes(List<UnityEngine.GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Page, Refresh_Task);
    }

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Page, Refresh_Task);
    }

    protected override void afterFillContent()
    {
        Show_Hide_Page(false);
    }

    public override void Dispose()
    {
        Show_Hide_Page(true);
        // Another refresh is triggered after showing the enter page, so listeners can update to
        // the closed state.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Page,true));
        base.Dispose();
    }

    private void InitFields()
    {
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_2");
        setButtonClickEvent(getChild("Title/btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");

        m_Reward_item = getChild("RewardItem").gameObject;
        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");

        m_Reward_Grid0 = getChild("RewardPanel/Grid/Grid0");
        m_Reward_Grid1 = getChild("RewardPanel/Grid/Grid1");

        m_Grid_All = getChild("TaskPanel/Grid_All");
        m_TaskGrid_item = getChild("TaskGrid").gameObject;
        m_TaskGrid_item.SetActive(false);
        m_TaskItem_item = getChild("TaskItem").gameObject;
        m_TaskItem_item.SetActive(false);

        m_Finished = m_Grid_All.FindChild("Finished").gameObject;
        m_Bg_Box = getChild("RewardPanel/Block").GetComponent<UnityEngine.BoxCollider>();
        // The block collider is off until a reward claim turns it on.
        m_Bg_Box.enabled = false;

        // Init_Rec and InitFinished set m_Finished's position and must run before InitTask_Type,
        // because the first type group anchors its top to m_Finished.
        Init_Rec();
        InitFinished();
        InitTask_Type();
    }

    private void Init_Rec()
    {
        m_Rec = m_Grid_All.FindChild("Recommend");
        m_Rec.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_9");
        m_Rec_item = m_Rec.FindChild("TaskItem");
        UIEventListener.Get(m_Rec_item.gameObject).onClick = ButtonClick_Detial;

        Update_Rec_item();
    }

    private void Update_Rec_item()
    {
        uint Task_ID = DataMgr.Instance.TaskMgr.Get_Rec_Task();
        // The row name carries the id for ButtonClick_Detial. When the id is 0 the row is hidden,
        // so it can't be clicked.
        m_Rec_item.name = Task_ID.ToString();
        if (Task_ID != 0)
        {
            m_Rec.gameObject.SetActive(true);
            Init_item(m_Rec_item, Task_ID);
            m_Finished.transform.localPosition = new UnityEngine.Vector3(0, m_finish0_Y, 0);
        }
        else
        {
            m_Rec.gameObject.SetActive(false);
            m_Finished.transform.localPosition = new UnityEngine.Vector3(0, m_finish1_Y, 0);
        }
    }

    private void InitFinished()
    {
        m_Finish_Grid = m_Finished.transform.FindChild("Grid");
        m_Finish_Item = m_Finished.transform.FindChild("item").gameObject;
        getElement<UILabel>(m_Finish_Item.transform, "Btn_GetRew/lbl_name").text = I18N.T("task_11");
        m_Finish_Item.SetActive(false);

        m_Finished.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_10");
        Update_Finished();
    }
  
    private void Update_Finished()
    {
        // With no finished tasks, the section shrinks to the title height and is hidden. Rows
        // built earlier are kept as they are.
        if (DataMgr.Instance.TaskMgr.Finish_Task_E.Count == 0)
        {
            m_Finished.GetComponent<UIWidget>().height = m_Title_Height;
            m_Finished.SetActive(false);
            m_Finished.transform.localPosition = new UnityEngine.Vector3(0, m_finish_false, 0);
        }
        else
        {
            m_Finished.SetActive(true);
            for (int i = 0; i < DataMgr.Instance.TaskMgr.Finish_Task_E.Count; i++)
            {
                // Rows that already exist in the grid are relabelled in place. New rows are only
                // made for the extra positions.
                if (m_Finish_Grid.childCount > i)
                {
                    refresh_F_item(List_Finished_Item[i], DataMgr.Instance.TaskMgr.Finish_Task_E[i]);
                }
                else
                {
                    Add_F_item(DataMgr.Instance.TaskMgr.Finish_Task_E[i],i);
                }
            }
            // Destroys rows whose index is at or beyond the current finished count, for example
            // rows 3 and 4 when the count drops from 5 to 3.
            Clear_Not_Usefull(m_Finish_Grid, DataMgr.Instance.TaskMgr.Finish_Task_E.Count);
            m_Finished.GetComponent<UIWidget>().height = m_Title_Height + m_Item_Height * DataMgr.Instance.TaskMgr.Finish_Task_E.Count;
            m_Finish_Grid.GetComponent<UIGrid>().Reposition();
        }
    }

    private void refresh_F_item(Task_Finished_item_info _info, uint _id)
    {
        // Both the row and its button are renamed, because clicking the row opens the detail page
        // and clicking the button claims the reward; each handler parses the id from its own
        // object's name.
        _info._go.name = _id.ToString();
        _info._Des.text = I18N.T(Get_string(_id, "key_name"));
        _info._Btn.gameObject.name = _id.ToString();
    }

    private void Add_F_item(uint _id, int _num)
    {
        UnityEngine.GameObject go = UnityEngine.Object.Instantiate(m_Finish_Item) as UnityEngine.GameObject;

        UILabel Text = getElement<UILabel>(go.transform, "lbl_Name");
        UIButton Btn = getElement<UIButton>(go.transform, "Btn_GetRew");

        go.name = _id.ToString();
        Btn.gameObject.name = _id.ToString();

        Text.text = I18N.T(Get_string(_id, "key_name"));
        UIEventListener.Get(go).onClick = ButtonClick_Detial;
        UIEventListener.Get(Btn.gameObject).onClick = ButtonClick_GetRew;

        // The row is stored at its position in List_Finished_Item, replacing an old entry when one
        // exists there, so index i keeps matching grid row i.
        if (List_Finished_Item.Count > _num)
        {
            List_Finished_Item[_num] = new Task_Finished_item_info(go, Text, Btn);
        }
        else
        {
            Task_Finished_item_info item = new Task_Finished_item_info(go, Text, Btn);
            List_Finished_Item.Add(item);
        }

        UIUsefulTool.SetGridChild(go, m_Finish_Grid);
    }

    private void InitTask_Type()
    {
        int count = 0;
        // All earlier groups are destroyed, and the list is emptied so that the groups are rebuilt
        // from nothing.
        Clear_Not_Usefull_T(m_TaskGO_List, 0);
        m_TaskGO_List.Clear();

        for (int i = 0; i < m_Type_Count; i++)
        {
            if (DataMgr.Instance.TaskMgr.Task_Dic_E.ContainsKey(i) && DataMgr.Instance.TaskMgr.Task_Dic_E[i].Count > 0)
            {
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(m_TaskGrid_item) as UnityEngine.GameObject;
                m_TaskGO_List.Add(go);
                go.name = i.ToString();
                go.transform.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T(string.Format("task_type_{0}", i));
                UIUsefulTool.SetGridChild(go, m_Grid_All);

                UIWidget VWidget = go.transform.GetComponent<UIWidget>();
                // The target is cleared before Set so the new group doesn't keep the template's
                // anchor. Groups are chained: the first is below the finished section and each
                // later one is below the group before it.
                VWidget.topAnchor.target = null;
                if (count == 0)
                {
                    VWidget.topAnchor.Set(m_Finished.transform, 0f, 0f);
                }
                else
                {
                    VWidget.topAnchor.Set(m_TaskGO_List[count - 1].transform, 0f, 0f);
                }

                UnityEngine.Transform Grid = go.transform.FindChild("Grid");
                InitTask_item(i, Grid);

                // The bottom is anchored to the last task row, so the group's height follows its
                // row count. This relies on the type having at least one task, which the check
                // above ensures.
                VWidget.bottomAnchor.Set(Grid.GetChild(Grid.childCount - 1), 0f, 0f);
                count++;
            }
        }
        // A rebuild means the server answered, so any pending Disable_Block is cancelled and input
        // is unblocked at once.
        CancelInvoke();
        m_Bg_Box.enabled = false;
    }

    private void InitTask_item(int _type, UnityEngine.Transform _parent)
    {
        // Rows already in the cloned group's grid are reused, and missing ones are cloned from the
        // task item template.
        for (int i = 0; i < DataMgr.Instance.TaskMgr.Task_Dic_E[_type].Count; i++)
        {
            if (_parent.childCount > i)
            {
                refresh_T_item(DataMgr.Instance.TaskMgr.Task_Dic_E[_type][i], _parent.GetChild(i).gameObject);
            }
            else
            {
                Add_T_item(DataMgr.Instance.TaskMgr.Task_Dic_E[_type][i], _parent);
            }
        }
        _parent.GetComponent<UIGrid>().Reposition();
    }

    private void refresh_T_item(uint _id, UnityEngine.GameObject _go)
    {
        _go.name = _id.ToString();
        Init_item(_go.transform, _id);
    }

    private void Add_T_item(uint _id, UnityEngine.Transform _parent)
    {
        UnityEngine.GameObject go = UnityEngine.Object.Instantiate(m_TaskItem_item) as UnityEngine.GameObject;

        go.name = _id.ToString();
        UIEventListener.Get(go).onClick = ButtonClick_Detial;
        Init_item(go.transform, _id);
        UIUsefulTool.SetGridChild(go, _parent);
    }

    private void Init_item(UnityEngine.Transform _item, uint _id)
    {
        // Each task row shows two reward icons from the main_pic and main_color columns, plus the
        // task name.
        _item.FindChild("Icon_ReW0").GetComponent<UISprite>().spriteName = Get_string(_id, "main_pic1");
        _item.FindChild("Icon_ReW0/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string(_id, "main_color1"));
        _item.FindChild("Icon_ReW1").GetComponent<UISprite>().spriteName = Get_string(_id, "main_pic2");
        _item.FindChild("Icon_ReW1/bg").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string(_id, "main_color2"));
        _item.FindChild("lbl_Name").GetComponent<UILabel>().text = I18N.T(Get_string(_id, "key_name"));

    }

    private void Clear_Not_Usefull(UnityEngine.Transform _parent,int _count)
    {
        if (List_Finished_Item.Count > _count)
        {
            int k = List_Finished_Item.Count;
            // Entries at or beyond _count are destroyed from the end back. They stay in
            // List_Finished_Item, and Add_F_item writes over them by index later.
            for (int i = k - 1; i >= _count; i--)
            {
                if (List_Finished_Item[i]._go != null)
                {
                    UnityEngine.GameObject.Destroy(List_Finished_Item[i]._go);
                }
            }
        }
    }

    private void Clear_Not_Usefull_T(List< UnityEngine.GameObject> _list , int _count)
    {
        // Destroys every object from index _count on; InitTask_Type passes 0, so all of them.
        if (_list.Count > _count)
        {
            for (int i = _count; i < _list.Count; i++)
            {
                UnityEngine.GameObject.Destroy(_list[i]);
            }
        }
    }

    /// <summary>
    /// Called on EID_Update_Page. It rebuilds the sections top down, because later sections depend
    /// on the positions the earlier ones set.
    /// </summary>
    private void Refresh_Task(CoreEvent<bool> e)
    {
        Update_Rec_item();
        Update_Finished();
        InitTask_Type();
    }

    private void ButtonClick_Detial(UnityEngine.GameObject go)
    {
        // Row names are task ids, so the id is parsed and passed as a uint, which is what the
        // detail page's data cast expects.
        uint Task_ID = uint.Parse(go.name);
        UIMgr.Instance.Open(EUIPage.UI_TaskDetial, Task_ID);
    }

    private void ButtonClick_GetRew(UnityEngine.GameObject go)
    {
        // The block collider stops more clicks while the claim request is pending.
        m_Bg_Box.enabled = true;
        uint Task_ID = uint.Parse(go.name);
        NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(Task_ID);
        // This is a fallback: the block is lifted after 5 seconds even when no refresh arrives.
        Invoke("Disable_Block", 5f);
    }

    private void Disable_Block()
    {
        m_Bg_Box.enabled = false;
    }

    private void OnClosePanel(UnityEngine.GameObject go)
    {
        Close();
    }

    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_TaskEnter);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_TaskEnter);
        }
    }

    private string Get_string(uint _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }

    private string Get_string_item(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }
}

/// <summary>
/// Keeps one finished row's root, name label and claim button, so a refresh can relabel the row
/// without searching its children.
/// </summary>
public class Task_Finished_item_info
{
    public UnityEngine.GameObject _go;
    public UILabel _Des;
    public UIButton _Btn;

    public Task_Finished_item_info(UnityEngine.GameObject _g, UILabel _d, UIButton _b)
    {
        _go = _g;
        _Des = _d;
        _Btn = _b;
    }
}
