/*
 * Shows the alliance's research technologies as a grid of rows. On fill it reads the academy
 * building level and takes the passed list of technology entries. It loads each technology type's
 * table row and completes those entries from the research tables. It adds a status 0 entry for
 * every type the list lacks, sorts the list, and clones one row per entry. Rows and entries are
 * matched by index, so a later update event re-sorts the list and redraws every row in the new
 * order. Clicking a row opens the upgrade popup or asks the server for donation data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIAlliance_TechnologyCalendar : UIBase
{
    private readonly String UIAssetName ="Alliance_TechnologyCalendarUI";
    /// <summary>
    /// Level of the Industrial_Center building in the alliance castle; it picks the row of the
    /// "union_build_academy" table that donate_base is read from.
    /// </summary>
    private int m_Technology_build_Level;
    private UIGrid m_Grid; 
    private Transform m_item;
    /// <summary>
    /// Star markers on the row template; Init_Item toggles them before each clone so the copy
    /// carries that state.
    /// </summary>
    private GameObject m_Star1, m_Star2, m_Star3;
    private Dictionary<int, Vctor2> Dic_Donated_Item = new Dictionary<int, Vctor2>();
    /// <summary>
    /// Keyed by technology type; x is the research table row key and y is max_level.
    /// Add_All_Item_info removes every type it finds in the passed list, so afterwards only types
    /// with no entry remain.
    /// </summary>
    private Dictionary<int, Vctor2> Dic_UnDonated_Item = new Dictionary<int, Vctor2>();
    /// <summary>
    /// The list object passed in as m_Data; entries are added to it and it is sorted in place, so
    /// the caller's list changes too.
    /// </summary>
    private List<Alliance_Reas_Item_Info> Lis_All_Item_Info;
    /// <summary>
    /// Row widgets in the same order as Lis_All_Item_Info; index i always shows entry i.
    /// </summary>
    private List<AllianceResearchA_Info> Lis_All_Item_Show = new List<AllianceResearchA_Info>();
    public UIAlliance_TechnologyCalendar() { }
    #region override
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        
        // Requests the panel asset from the "ui.ab" bundle; the loaded objects come back through
        // onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Each event carries one changed technology; the same handler is removed in
        // removeEventListener.
        EventMgr.Instance.AddEventListener<Alliance_Reas_Item_Info>((uint)ECoreEventType.EID_Update_AllianceResearch_All, Update_AllianceResearch_All);
    }

    protected override void fillContent()
    {
        // Set back to false in Dispose.
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened = true;
        m_Technology_build_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[(uint)SC_Alliance_Castle_Type.Industrial_Center];
        // If m_Data is not a List<Alliance_Reas_Item_Info> the as cast yields null, and reading
        // its Count in Add_All_Item_info throws.
        Lis_All_Item_Info = m_Data as List<Alliance_Reas_Item_Info>;
        // Must run before Add_All_Item_info, which looks up each entry's type in the dictionary
        // built here; InitFields comes last because rows are built from the completed, sorted
        // list.
        Get_All_itemid();
        Add_All_Item_info();
        InitFields();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<Alliance_Reas_Item_Info>((uint)ECoreEventType.EID_Update_AllianceResearch_All, Update_AllianceResearch_All);
    }

    protected override void afterFillContent()
    {
        // Hides the technology page underneath while this panel is open; only Btn_ClosePanel shows
        // it again.
        Show_Hide_Page(false); 
    }
    public override void Dispose()
    {
        DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened = false;
        // Clears the technology stored by Open_Donate_Item.
        DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = null;
        m_Grid = null;
        m_item = null;
        m_Star1 = null;
        m_Star2 = null;
        m_Star3 = null;
        Dic_Donated_Item = null;
        Dic_UnDonated_Item = null;
        Lis_All_Item_Info = null;
        Lis_All_Item_Show = null;
        base.Dispose();
    }
    #endregion override
    #region NGUIMethod
    /// <summary>
    /// 初始化面板信息
    /// </summary>
    void InitFields()
    {
        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("union_85");//学院
        m_Grid = getElement<UIGrid>("DragPanel/Grid");
        m_item = getChild("item");
        m_Star1 = m_item.FindChild("Star1").gameObject;
        m_Star2 = m_item.FindChild("Star2").gameObject;
        m_Star3 = m_item.FindChild("Star3").gameObject;
        // Scales the grid cells in place by the screen factor so they match rows added with the
        // same scale in Init_Item.
        m_Grid.cellWidth *= Constants.Screen_Scale;
        m_Grid.cellHeight *= Constants.Screen_Scale;
        setButtonClickEvent(getElement<UIButton>("Top/BuildFin/Btn_Return"), this, "Btn_ClosePanel");
        // Called last because it needs the grid, the template and the three stars fetched above.
        Init_Item();
    }
    void Init_Item()
    {
        for (int i = 0; i < Lis_All_Item_Info.Count; i++)
        {
            // Stars follow the sorted position: indexes 0 to 2 show Star3, 3 to 7 show Star2, and
            // 8 onward show Star1; for example index 5 shows Star2 only.
            if (i < 3)
            {
                m_Star3.SetActive(true);
                m_Star1.SetActive(false);
                m_Star2.SetActive(false);
            }
            else if (i < 8)
            {
                m_Star3.SetActive(false);
                m_Star1.SetActive(false);
                m_Star2.SetActive(true);
            }
            else
            {
                m_Star3.SetActive(false);
                m_Star1.SetActive(true);
                m_Star2.SetActive(false);
            }
            // Clones the template with its current star state; the template itself is never added
            // to the grid.
            GameObject newbg = GameObject.Instantiate(m_item.gameObject) as GameObject;
            UILabel lbl_Name =getElement<UILabel>(newbg.transform, "lbl_name");
            UISprite spr_ICon= getElement<UISprite>(newbg.transform,"spr_icon");
            UISlider sli_Progess =getElement<UISlider>(newbg.transform, "GothBar");
            UILabel lbl_New=getElement<UILabel>(newbg.transform, "lbl_Des");
            UILabel lbl_need= getElement<UILabel>(newbg.transform,"GothBar/lbl_Num");
            UIButton btn_Event=newbg.transform.GetComponent<UIButton>();
            UILabel lbl_lv = getElement<UILabel>(newbg.transform, "Grade/level");
            AllianceResearchA_Info obj_item = new AllianceResearchA_Info(newbg,spr_ICon,lbl_Name,sli_Progess, lbl_New, lbl_need, btn_Event, lbl_lv);
            Init_item_info(obj_item, Lis_All_Item_Info[i]);
            // Puts the clone under the grid at screen scale; Reposition below lays all rows out
            // once after the loop.
            UIUsefulTool.SetGridChild(newbg, m_Grid.transform,Constants.Screen_Scale);
            // Added in list order, which keeps the row index equal to the entry index that
            // Update_Research_Info depends on.
            Lis_All_Item_Show.Add(obj_item);
        }
        m_Grid.Reposition();
        m_Grid.enabled = true;
    }
    void Init_item_info(AllianceResearchA_Info item, Alliance_Reas_Item_Info info)
    {
        // The row object is renamed to the technology id; a redraw after re-sorting renames it to
        // its new entry.
        item._Go.name = info.id.ToString();
        item._Name.text = info._name;
        item._Icon.spriteName = info.icon_Name;
        item._Num.text = string.Format("{0}/{1}", info.cur_Point, info.pointneeds);
        // Shows one less than the stored level and never below zero; level 3 shows "2" and level 1
        // shows "0".
        item._lv.text = Mathf.Clamp(info.level - 1, 0, info.level - 1).ToString();
        // Only statuses 1, 2 and 3 get a click handler; status 0 clears the row's, so a status 0 row
        // cannot be opened, also after a re-sort hands it a row that had one.
        switch (info.tech_status)
        {
            case 0://未开启
                item._Sld.gameObject.SetActive(false);
                item._Des.gameObject.SetActive(true);
                item._Des.text = string.Format("[{0}]{1}[-]", ColorValue.Red_Color, I18N.T("error_2404"));//尚未研究
                item._Btn.onClick.Clear();
                break;
            case 1://研究中
            case 2://未完成
                item._Sld.gameObject.SetActive(true);
                item._Des.gameObject.SetActive(false);
                // The float cast keeps the fraction; 30 points of 120 gives a bar at 0.25.
                item._Sld.value = (float)info.cur_Point / info.pointneeds;
                setButton_OneClickEvent(item._Btn, this, "Open_Donate_Item", info);
                break;
            case 3://研究完成---已达上限
                item._Sld.gameObject.SetActive(false);
                item._Des.gameObject.SetActive(true);
                // Finished technologies show a green text label instead of the progress bar.
                item._Des.text = string.Format("[{0}]{1}[-]", ColorValue.Green_Bright_Color, I18N.T("magic_name_1"));
                setButton_OneClickEvent(item._Btn, this, "Open_Donate_Item", info);
                break;
        }
    }
    /// <summary>
    /// 更新科技信息
    /// </summary>
    void Update_Research_Info()
    {
        // Redraws each row from the entry at the same index, so after a sort a row may now show a
        // different technology.
        for (int i = 0; i < Lis_All_Item_Info.Count; i++)
        {
            Init_item_info(Lis_All_Item_Show[i], Lis_All_Item_Info[i]);
        }
    }

    /// <summary>
    /// 打开捐赠的面板
    /// </summary>
    /// <param name="_info"></param>
    void Open_Donate_Item(Alliance_Reas_Item_Info _info)
    {
        // With points at or above the requirement it opens the upgrade popup; for example 120 of
        // 120 opens it, 119 of 120 goes to donation.
        if (_info.cur_Point >= _info.pointneeds)
        {//那么久可以升级器啦
            UIMgr.Instance.Open(EUIPage.UI_UIAlliance_TechnologyUpgrade, _info);
            return;
        }
        else
        {
            // Stored before the request so the donation page can read which technology was chosen;
            // Dispose clears it.
            DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _info;
            NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_DonateTechnology);
        }
    }

    /// <summary>
    /// 获取所有可研究item。
    /// </summary>
    public void Get_All_itemid()
    {
        // Rows are keyed by a numeric research id and hold "type" and "max_level"; an empty table
        // leaves the dictionary empty.
        Dictionary<string, Dictionary<string, string>> dic = ConfigMgr.Instance.getTable("union_research_all");
        if (dic.Count > 0)
        {
            int _type=0;
            foreach (KeyValuePair<string, Dictionary<string, string>> _row in dic)
            {
                Vctor2 _par = new Vctor2(int.Parse(_row.Key),int.Parse(_row.Value["max_level"]));
                _type = int.Parse(_row.Value["type"]);
                // When several rows share a type, the row enumerated last overwrites the others,
                // so one row key per type remains.
                if (Dic_UnDonated_Item.ContainsKey(_type))
                    Dic_UnDonated_Item[_type] = _par;
                else
                    Dic_UnDonated_Item.Add(_type, _par);
            }
        }
    }
    private void Add_All_Item_info()
    {
        long Base_Cost;
        long _Every_Cost;
        for (int i = 0; i < Lis_All_Item_Info.Count; i++)
        {
            // Throws KeyNotFoundException if the entry's type is not in the table, or if a second
            // entry has a type the first already removed.
            Lis_All_Item_Info[i].Max_level = Dic_UnDonated_Item[Lis_All_Item_Info[i]._type].y;
            Dic_UnDonated_Item.Remove(Lis_All_Item_Info[i]._type);
            Lis_All_Item_Info[i].recommend =int.Parse(FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "recommend"));
            if (Lis_All_Item_Info[i].tech_status != 3)//未升阶
            {
                // Status 3 entries keep the pointneeds they arrived with.
                Lis_All_Item_Info[i].pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "pointneeds"));
                // Key is recommend times 100 plus type; recommend 2 and type 7 give 207.
                Lis_All_Item_Info[i].recommend_type = Lis_All_Item_Info[i].recommend *100+Lis_All_Item_Info[i]._type;
            }
            else
            {
                // Finished technologies get 100000 added, so recommend 2 and type 7 give 100207,
                // above every unfinished key while recommend*100+type stays under 100000.
                Lis_All_Item_Info[i].recommend_type = 100000 + Lis_All_Item_Info[i].recommend * 100 + Lis_All_Item_Info[i]._type;
            }
            Lis_All_Item_Info[i]._name=I18N.T(FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "key_name"));
            Lis_All_Item_Info[i].icon_Name = FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "icon");
            if (Lis_All_Item_Info[i].tech_set_type == 2)
            {
                Base_Cost =long.Parse(ConfigMgr.Instance.getValue(m_Technology_build_Level, "donate_base", "union_build_academy"));//基础消耗
                _Every_Cost = long.Parse(FGetTableValue.Get_Union_Research_Goal_string(Lis_All_Item_Info[i].reward_item, "silver"));//增加消耗
                // Silver cost is base times the per-item value divided by 100 in integer math;
                // base 500 and value 40 give 200, base 7 and value 15 give 1.
                Lis_All_Item_Info[i].P_Reward_Need_Silver = (Base_Cost * _Every_Cost) / 100;
            }
            
        }
        // One new entry per remaining type, built from its table row key and max level.
        foreach (KeyValuePair<int, Vctor2> _row in Dic_UnDonated_Item)
        {//剩余未捐赠的
            Alliance_Reas_Item_Info _info= new Alliance_Reas_Item_Info();
            _info.id = _row.Value.x;
            _info._type = _row.Key;
            _info.recommend = int.Parse(FGetTableValue.Get_Union_Research_string(_info.id, "recommend"));
            if (_info.tech_status == 3)
            {
                _info.recommend_type = 100000 + _info.recommend * 100 + _info._type;
            }
            else
            {
                _info.recommend_type = _info.recommend * 100 + _info._type;
            }
            _info.Max_level = _row.Value.y;
            _info.pointneeds =long.Parse(FGetTableValue.Get_Union_Research_string(_info.id,"pointneeds"));
            _info._name=I18N.T(FGetTableValue.Get_Union_Research_string(_info.id, "key_name"));
            _info.icon_Name = FGetTableValue.Get_Union_Research_string(_info.id, "icon");
            // New entries are always status 0, so Init_item_info gives their rows no click
            // handler.
            _info.tech_status = 0;
            Lis_All_Item_Info.Add(_info);
        }
        // With no argument, List.Sort uses the element type's default comparison; the sort is in
        // place and not stable.
        Lis_All_Item_Info.Sort();
    }

    /// <summary>
    /// 刷新科技项目
    /// </summary>
    /// <param name="info"></param>
    private void Update_AllianceResearch_All(CoreEvent<Alliance_Reas_Item_Info> info)
    {
        // Every entry whose type matches is updated; if none matches, the list is still re-sorted
        // and redrawn unchanged.
        for (int i = 0; i < Lis_All_Item_Info.Count; i++)
        {
            if(Lis_All_Item_Info[i]._type==info.Data._type)
            {
                // Name and icon are not reloaded here, so they stay as loaded for the earlier id.
                Lis_All_Item_Info[i].id = info.Data.id;
                Lis_All_Item_Info[i].level = info.Data.level;
                Lis_All_Item_Info[i].cur_Point = info.Data.cur_Point;
                Lis_All_Item_Info[i].tech_status = info.Data.tech_status;
                Lis_All_Item_Info[i].recommend = int.Parse(FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "recommend"));
                if (Lis_All_Item_Info[i].tech_status == 3)//已升阶//已达最高等级
                {
                    Lis_All_Item_Info[i].recommend_type = 100000 + Lis_All_Item_Info[i].recommend * 100 + Lis_All_Item_Info[i]._type;
                }
                else
                {
                    Lis_All_Item_Info[i].recommend_type = Lis_All_Item_Info[i].recommend * 100 + Lis_All_Item_Info[i]._type;
                }
                if (Lis_All_Item_Info[i].tech_status != 3)//未升阶
                {
                    // Only unfinished technologies reload the point requirement for the new id.
                    Lis_All_Item_Info[i].pointneeds = long.Parse(FGetTableValue.Get_Union_Research_string(Lis_All_Item_Info[i].id, "pointneeds"));
                }
            }
        }
        // Sorting before the redraw lets rows take their new order; rows are reused, not rebuilt.
        Lis_All_Item_Info.Sort();
        Update_Research_Info();
    }
   
    /// <summary>
    /// 关闭
    /// </summary>
    void Btn_ClosePanel()
    {
        Close();
        // Shows the technology page again after closing; Dispose alone does not.
        Show_Hide_Page(true);
    }
    /// <summary>
    /// 显示/隐藏底板
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {

        if (_isShow)
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Technology);
        else
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Technology);
    }
    #endregion NGUIMethod
}

/// <summary>
/// Holds the widgets of one cloned row; Init_Item creates it and Init_item_info rewrites it on
/// every redraw.
/// </summary>
public class AllianceResearchA_Info
{
    public GameObject _Go;
    public UISprite _Icon;
    public UILabel _Name;
    public UISlider _Sld;
    public UILabel _Des;
    public UILabel _Num;
    public UIButton _Btn;
    public UILabel _lv;
    public AllianceResearchA_Info(GameObject g, UISprite icon, UILabel name, UISlider slid, UILabel des, UILabel num, UIButton btn,UILabel lv)
    {
        _Go = g;
        _Icon = icon;
        _Name = name;
        _Sld = slid;
        _Des = des;
        _Num = num;
        _Btn = btn;
        _lv = lv;
    }

}
