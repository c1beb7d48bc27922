/*
 * A pop-up that shows a batch of reward items in rows of four and closes itself two seconds after
 * the latest batch. Batches come from the open data or from the common reward event; each passes
 * through a queue and is shown at once, and a new batch cancels the pending close so the timer
 * restarts. For each batch a fresh column is cloned from GridPanel, row grids cloned from GridItem
 * are added as needed, and each item is a RewardItem clone holding a copy of the icon template
 * from the scene tag page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICommonReWard : UIBase {
    readonly string UIAssetName = "CommonReWardUI";

    /// <summary>
    /// Seconds a batch stays on screen before Close_UI runs.
    /// </summary>
    const float RewardViewTime = 2.0f;
    /// <summary>
    /// Items per row; item index i goes into row i / 4.
    /// </summary>
    const int cont_colum = 4;
    Queue<List<Materialitem>> m_ReWardList = new Queue<List<Materialitem>>();
    /// <summary>
    /// Row grids of the batch being built, cleared before each batch so list index equals row
    /// number.
    /// </summary>
    List<GameObject> m_Grid_list = new List<GameObject>();
    GameObject m_RewardPanel;
    GameObject m_GridPanel,m_Colone, m_GridItem, m_Reward_item;
    UILabel m_lbl_Count;
    GameObject m_Icon_item;
    int _column;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<Materialitem>>(ECoreEventType.EID_Common_Reward_Items,OnAddReWard);
    }
    protected override void fillContent()
    {
        if (m_Data != null)
        {
            // The open data is read as a List<Materialitem>; any other type is enqueued as null by
            // the as cast.
            m_ReWardList.Enqueue(m_Data as List<Materialitem>);
        }
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<Materialitem>>(ECoreEventType.EID_Common_Reward_Items, OnAddReWard);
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

        m_RewardPanel = getChild("RewardPanel").gameObject;
        m_GridPanel = getChild("GridPanel").gameObject;
        m_GridItem = getChild("GridItem").gameObject;
        m_Reward_item = getChild("RewardItem").gameObject;
        m_lbl_Count = this.getElement<UILabel>(m_Reward_item.transform, "lbl_Des");
        // The icon template lives on the SceneTag page's loaded object, so that page must be
        // loaded before this one fills.
        m_Icon_item = UIMgr.Instance.GetPage(EUIPage.UI_SceneTag).UIGo.transform.FindChild("MaterialIcon").gameObject;

        if (m_Icon_item == null) {
            Log.E("没有找到icon");
            return;
        }

       SetReWard(m_ReWardList.Dequeue());
    }

    void AddReWard(List<Materialitem >_materias) {
        m_ReWardList.Enqueue(_materias);
        SetReWard(m_ReWardList.Dequeue());
    }

    void SetReWard(List<Materialitem> _materias)
    {
        Clear_Pre_Info();
        Init_Reward_Items(_materias);
        // The close is scheduled by method name.
        Invoke("Close_UI", RewardViewTime);
    }
    void OnAddReWard(CoreEvent< List<Materialitem>> e) {
        // Cancelling the earlier close gives the new batch the full two seconds.
        CancelInvoke("Close_UI");
        AddReWard(e.Data);
    }
    void Clear_Pre_Info()
    {
        m_Grid_list.Clear();
    }
    void Init_Reward_Items(List<Materialitem> _materias)
    {
        _column = 0;
        m_Colone = null;
        // A new column is made for each batch and parented under RewardPanel; earlier columns are
        // not removed here.
        m_Colone = Instantiate(m_GridPanel) as GameObject;
      UIUsefulTool.SetGridChild(m_Colone, m_RewardPanel.transform,true);
        
        GameObject temp_grid_tr = null;
        GameObject temp_go = null;
        for (int i = 0; i < _materias.Count; i++) { 
             // Example: with six items, indices 0 to 3 give row 0 and 4 to 5 give row 1; a row is
             // added when the index reaches the current row count.
             _column =i /cont_colum;
            //设置当前的 item
       
            if (_column >= m_Grid_list.Count)
            {
                Add_Grid();
            }
            Init_Reward_Item(_materias[i]);      
        }
        for (int i = 0; i < m_Grid_list.Count; i++)
        {
            if (m_Grid_list[i]==null)
            {
                continue;
            }
            if (m_Grid_list[i].GetComponent<UIGrid>()==null)
            {
                continue;
            }
            // Rows are laid out before the column that holds them.
            m_Grid_list[i].GetComponent<UIGrid>().Reposition();
        }
        m_Colone.GetComponent<UIGrid>().Reposition();
        m_Colone.AddComponent<ReWardShowItem>().Init(true);
    }

    void Add_Grid()
    {
        GameObject temp_grid_tr= Instantiate(m_GridItem) as GameObject;
        m_Grid_list.Add(temp_grid_tr);
        UIUsefulTool.SetGridChild(temp_grid_tr,m_Colone.transform,true);

    }
    void Init_Reward_Item(Materialitem _info)
    {
        // The count is written on the RewardItem template before it is cloned, so each clone keeps
        // its own item's count. N0 adds group separators, e.g. 12345 becomes 12,345 in an English
        // culture.
        m_lbl_Count.text = _info.count.ToString("N0");
        GameObject temp_go = Instantiate(m_Reward_item) as GameObject;
        GameObject temp_icon = Instantiate(m_Icon_item) as GameObject;
     temp_icon.AddComponent<UIRewardIcon>().Init_Icon(_info);
        UIUsefulTool.SetGridChild(temp_icon, temp_go.transform, true);
        // _column, set by the caller's loop, picks the row this item joins.
        UIUsefulTool.SetGridChild(temp_go, m_Grid_list[_column].transform, true);

    }


    void Close_UI()
    {
        Close();
    }
}
