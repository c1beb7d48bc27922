/*
 * Shows one task's detail page: its name, description and progress, its rewards in a grid, and a
 * button whose action depends on whether the task is finished. The task id comes in as the page
 * data and is read in fillContent. InitFields then builds the title, task, reward and button
 * sections in that order, and all of them key their config lookups on that id. While the page is
 * open the empire task list is hidden. Closing through the back button shows that list again,
 * while starting a task may close the whole task page stack.
 */
using System;
using System.Collections.Generic;

public class UITaskDetial : UIBase
{
    private readonly string UIAssetName = "TaskDetialUI";
    /// <summary>
    /// Raised by the static Op_Guid_event; the page only closes when at least one handler is
    /// subscribed.
    /// </summary>
    public static event Op_GuidHandle op_Guid_Task;
    private uint m_id;

    private UnityEngine.Transform m_Task;
    private UnityEngine.Transform m_Task_item;

    private UIButton m_Button_Start;

    private UnityEngine.GameObject m_Reward_Grid;
    private UnityEngine.GameObject m_Reward_item;

    /// <summary>
    /// Number of entries in m_Rew_key that Init_Reward scans.
    /// </summary>
    private int m_Rew_Count = 7;
    /// <summary>
    /// Resource reward columns of the task_empire table. The position also picks the item_bag row
    /// used for the icon: index i maps to item id i + 1.
    /// </summary>
    private string[] m_Rew_key = new string[] { "food", "wood", "stone", "iron", "silver", "gold", "exp" };

    public delegate void Op_GuidHandle();

    public static void Op_Guid_event()
    {
        if (op_Guid_Task != null)
        {
            op_Guid_Task();
            UIMgr.Instance.Close(EUIPage.UI_TaskDetial);
        }
    }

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

    }

    protected override void fillContent()
    {
        // This unboxes the page data, so the caller must pass a boxed uint (the task list passes a
        // uint parsed from the item name). Any other boxed type throws InvalidCastException.
        m_id = (uint)m_Data;
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {
        // The task list is hidden while this page is up; OnClosePanel shows it again.
        UIMgr.Instance.Hide(EUIPage.UI_TaskEmpire);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        m_Button_Start = getChild("Btn_Start").GetComponent<UIButton>();

        getChild("Title/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_12");
        setButtonClickEvent(getChild("Title/btn_Back").GetComponent<UIButton>(), this, "OnClosePanel");

        m_Reward_Grid = getChild("RewardGrid/DragPanel/Grid").gameObject;
        getChild("RewardGrid/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_14");
        m_Reward_item = getChild("RewardItem").gameObject;
        // The reward item is only a template for cloning, so the template itself is kept hidden.
        m_Reward_item.SetActive(false);

        // These calls read m_id and m_Task_item, so they must run after fillContent has set m_id
        // and in this order, because Init_Button uses m_Task_item from Init_Task.
        Init_Task();
        Init_Reward();
        Init_Button();
    }

    private void Init_Task()
    {
        m_Task = getChild("Task");
        m_Task_item = m_Task.FindChild("TaskItem");

        m_Task.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T(Get_string(m_id, "key_name"));

        m_Task_item.FindChild("lbl_Des").GetComponent<UILabel>().text = I18N.T(Get_string(m_id, "key_description"));
        // Progress is shown as "x/y" from the task's Task_Data entry, for example "3/10". A
        // missing entry for m_id throws from the indexer.
        m_Task_item.FindChild("lbl_Count").GetComponent<UILabel>().text = string.Format("{0}/{1}", DataMgr.Instance.TaskMgr.Task_Data[m_id].x, DataMgr.Instance.TaskMgr.Task_Data[m_id].y);

    }

    private void Init_Reward()
    {
        for (int i = 0; i < m_Rew_Count; i++)
        {
            // Zero and empty values mean the task gives none of that resource. For example, if
            // only "wood" is "500", a single cell is made, with item id 2 and value 500.
            if (Get_string(m_id, m_Rew_key[i]) != "0" && Get_string(m_id, m_Rew_key[i]) != string.Empty)
            {
                UnityEngine.GameObject go = UnityEngine.Object.Instantiate(m_Reward_item) as UnityEngine.GameObject;
                Init_res(go.transform, i + 1, m_Rew_key[i]);
                UIUsefulTool.SetGridChild(go, m_Reward_Grid.transform);
            }
        }
        // Item rewards are added after the resource rewards and before Reposition, so the grid
        // lays out both kinds together.
        Init_Prop_Items(m_id);
        m_Reward_Grid.GetComponent<UIGrid>().Reposition();
    }

    private void Init_Prop_Items(uint _Taskid)
    {
        // The "item" column holds either a single id or ids separated by '|'. The "number" column
        // holds the matching counts in the same order; for example "101|102" with "3|5" gives 101
        // x3 and 102 x5.
        string re_id_value = Get_string(_Taskid, "item");
        List<uint> id_list = new List<uint>();
        List<int> count_list = new List<int>();
        uint re_id = 0;
        int count = 0;
        if (re_id_value != "0" && re_id_value != string.Empty)
        {
            if (re_id_value.Contains("|"))
            {
                string[] ids = re_id_value.Split('|');
                string[] counts = Get_string(_Taskid, "number").Split('|');
                for (int i = 0; i < ids.Length; i++)
                {
                    if (uint.TryParse(ids[i], out re_id))
                    { id_list.Add(re_id); }
                    else { Log.E("任务奖励道具id== {0} 解析不出来}", ids[i]); }
                    // counts is indexed with the position from ids, so "number" needs at least as
                    // many '|' parts as "item".
                    if (int.TryParse(counts[i], out count))
                    { count_list.Add(count); }
                }
            }
            else
            {
                if (uint.TryParse(re_id_value, out re_id))
                { id_list.Add(re_id); }
                else { Log.E("任务奖励道具id {0} 解析不出来}", re_id_value); }
                if (int.TryParse(Get_string(_Taskid, "number"), out count))
                { count_list.Add(count); }
            }
        }
        // id_list and count_list are read with the same index, so each listed id is shown with the
        // count at the same position.
        for (int i = 0; i < id_list.Count; i++)
        {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(m_Reward_item) as UnityEngine.GameObject;
            Init_item(go.transform, (int)id_list[i], count_list[i]);
            UIUsefulTool.SetGridChild(go, m_Reward_Grid.transform);
        }
    }

    private void Init_Button()
    {
        // A task id found in the finished list turns the button into a claim button with the green
        // "done" sprites; otherwise it starts the task.
        for (int i = 0; i < DataMgr.Instance.TaskMgr.Finish_Task_E.Count; i++)
        {
            if (DataMgr.Instance.TaskMgr.Finish_Task_E[i] == m_id)
            {
                getChild("Btn_Start/lbl_name").GetComponent<UILabel>().text = I18N.T("task_11");
                setButtonClickEvent(m_Button_Start, this, "ButtonClick_GetRew");
                m_Task_item.FindChild("bg0").GetComponent<UISprite>().spriteName = "renwu_WanChen_mask";
                m_Task.FindChild("bg").GetComponent<UISprite>().spriteName = "renwu_biaoti_lv";
                m_Button_Start.GetComponent<UISprite>().spriteName = "Btn_Green_2";
                // The return skips the default "start" wiring below.
                return;
            }
        }
        getChild("Btn_Start/lbl_name").GetComponent<UILabel>().text = I18N.T("task_15");
        setButtonClickEvent(m_Button_Start, this, "ButtonClick_Start");
    }

    private void Init_res(UnityEngine.Transform _item, int _id, string _key)
    {
        _item.FindChild("Icon").GetComponent<UISprite>().spriteName = Get_string_item(_id, "icon_show");
        // The amount is parsed as a long from the task row and formatted with
        // StringExtend.ToPermil. A value that isn't numeric throws FormatException here.
        _item.FindChild("lbl_Des").GetComponent<UILabel>().text = string.Format("{0} : {1}", I18N.T(Get_string_item(_id, "key_name")), StringExtend.ToPermil(long.Parse(Get_string(m_id, _key))));
        _item.FindChild("Icon/bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
        Utils.CreateItemCount(_item.FindChild("Icon/bg0").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[_id.ToString()]);
    }

    private void Init_item(UnityEngine.Transform _item, int _id, int _Count)
    {
        _item.FindChild("lbl_Des").GetComponent<UILabel>().text = string.Format("{0} X {1}", I18N.T(Get_string_item(_id, "key_name")), _Count);
        _item.FindChild("Icon").GetComponent<UISprite>().spriteName = Get_string_item(_id, "icon");
        _item.FindChild("Icon/bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(Get_string_item(_id, "rare"));
        Utils.CreateItemCount(_item.FindChild("Icon/bg0").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[_id.ToString()]);
    }

    private void ButtonClick_Start(UnityEngine.GameObject go)
    {
        // A "makething" value of "0" closes the enter, empire and detail pages before guidance
        // starts. Other values leave the pages open.
        if (ConfigMgr.Instance.getValue(m_id, "makething", "task_empire").Trim() == "0")
        {
            Close_Task_Panel();
        }
        DataMgr.Instance.TaskMgr.Task_Guid_ByID(m_id);
    }

    private void ButtonClick_GetRew(UnityEngine.GameObject go)
    {
        NetMgr.Instance.UINetMsgTask.Get_Task_Reward_request(m_id);
        // Sends the claim request, then closes through OnClosePanel so that the empire list is
        // shown again.
        OnClosePanel(gameObject);
    }

    private void Close_Task_Panel()
    {
        UIMgr.Instance.Close(EUIPage.UI_TaskEnter);
        UIMgr.Instance.Close(EUIPage.UI_TaskEmpire);
        UIMgr.Instance.Close(EUIPage.UI_TaskDetial);
    }

    private void OnClosePanel(UnityEngine.GameObject go)
    {
        UIMgr.Instance.Show(EUIPage.UI_TaskEmpire);
        Close();
    }

    private string Get_string(uint _id, string _key)
    {
        // Reads a column of the given row in the task_empire config table.
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }

    private string Get_string_item(int _id, string _key)
    {
        // Reads a column of the given row in the item_bag config table.
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }

}
