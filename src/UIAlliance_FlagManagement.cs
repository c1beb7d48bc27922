/*
 * Runs an alliance flag editor screen built with NGUI. Open loads the "Alliance_FlagManagement"
 * prefab, and fillContent takes the passed LeagueFlagInfo into two records: m_info, a working copy
 * that the preview and the request use, and m_Original_info, a baseline for working out cost. It
 * then builds seven option rows, hides the alliance manager page, and shows that page again on
 * Dispose. Rows 0, 1, 4 and 6 list table-driven choices that cost gold when changed. Rows 2, 3 and
 * 5 are colour rows whose last entry opens an RGB popup. Every selection handler reads its row and
 * key back from the item's GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 旗帜管理界面
/// </summary>
public class UIAlliance_FlagManagement : UIBase
{
    /// <summary>
    /// Name of the prefab asset requested from the "ui.ab" bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "Alliance_FlagManagement";

    private LeagueFlag_Item m_Flag_Item;
    private UIGrid m_Panel_Grid;
    private Transform m_Panel_Item;
    private Transform m_choice_Item;
    private UISprite m_spr_choice;
    private Transform m_color_Item;

    private UILabel m_lbl_Cost_Gold;
    private UIButton m_Btn_Change;

    /// <summary>
    /// Number of rows in the "union_flag_colour" table, set in Init_Item; each colour row shows
    /// this many presets plus one custom entry.
    /// </summary>
    private int color_v_count;

    /// <summary>
    /// Sum of m_changitem_cost as last computed by Update_Cost; Btn_ChangeFlag compares it with the
    /// user's gold.
    /// </summary>
    private long m_Cost_Gold;

    /// <summary>
    /// Snapshot of the flag as opened. Selection handlers compare against it so that picking the
    /// original value again costs nothing.
    /// </summary>
    private LeagueFlagInfo m_Original_info = new LeagueFlagInfo();
    private LeagueFlagInfo m_info = new LeagueFlagInfo();

    /// <summary>
    /// Wrappers around the Block objects of every item in row 3, including its custom entry, so
    /// that row can be greyed out as a whole.
    /// </summary>
    private List<Alliance_FlagManagement_citem> List_Color2 = new List<Alliance_FlagManagement_citem>();
    /// <summary>
    /// True from fillContent until afterFillContent; while set, both toggle handlers ignore events
    /// fired as items are created with startsActive.
    /// </summary>
    private bool isOpenPage = false;

    /// <summary>
    /// Becomes true on the first user selection and enables the change button; nothing in this
    /// class sets it back.
    /// </summary>
    private bool have_item_choice = false;

    /// <summary>
    /// Reset to true before each colour row is built and cleared when a preset matches the current
    /// value, so the custom entry, built last, starts selected only when no preset matched.
    /// </summary>
    private bool _choice_Customer = true;

    /// <summary>
    /// Gold cost per changed choice row: slot 0 is row 0, slot 1 is row 1, slot 2 is row 4 and slot
    /// 3 is row 6.
    /// </summary>
    private int[] m_changitem_cost = new int[4];

    private GameObject m_ColorPanel;
    private UISlider[] m_Color_Slider = new UISlider[3];
    private UIInput[] m_Color_Input = new UIInput[3];

    /// <summary>
    /// After a popup opens, this is the same array object as the m_info colour array being edited,
    /// so writes to it change m_info directly.
    /// </summary>
    private int[] m_Color_Value = new int[3];

    private bool isInputChanged = false;
    /// <summary>
    /// Set while Init_PopColor loads values into the sliders and inputs, so the change callbacks
    /// that this triggers return at once.
    /// </summary>
    private bool isOpenPop = false;
    private int m_Ipt_Count;

    /// <summary>
    /// Row index (2, 3 or 5) of the last colour selection; Update_Color uses it to pick the m_info
    /// array and the preview part to refresh.
    /// </summary>
    private int Color_Pop_State = 0;


    public UIAlliance_FlagManagement() : base() { }

    public override void Open(UIData uidata, object data = null)
	{
        base.Open(uidata, data);
        
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",new string[]{UIAssetName});
    }
    
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    
    /// <summary>
    /// 添加事件
    /// </summary>
    protected override void addEventListener()
    {

    }
    
    /// <summary>
    /// 填充内容
    /// </summary>
    protected override void fillContent()
    {
        // Copies into m_info's own arrays so later edits don't touch the arrays of the record
        // passed in; the baseline is then copied from m_info.
        Copy_Data(m_Data as LeagueFlagInfo);           
        isOpenPage = true;
        Original_Data();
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
        isOpenPage = false;
        // The alliance manager page stays hidden while this screen is open; Dispose shows it
        // again.
        Show_Hide_Page(false);
    }

    public override void Dispose()
    {
        // Restores the page hidden in afterFillContent before releasing references.
        Show_Hide_Page(true);

        m_Flag_Item = null;

        m_Panel_Item = null;
        m_choice_Item = null;
        m_spr_choice = null;
        m_color_Item = null;
        m_lbl_Cost_Gold = null;
        m_Btn_Change = null;
        m_info = null;
        List_Color2 = null;
        m_changitem_cost = null;

        m_ColorPanel = null;
        m_Color_Slider = null;
        m_Color_Input = null;
        m_Color_Value = null;
        m_changitem_cost = null;
        
        base.Dispose();
    }

    /// <summary>
    /// Copies element by element into m_info's existing arrays, so each array in m_info must be at
    /// least as long as the matching array in the source.
    /// </summary>
    private void Copy_Data(LeagueFlagInfo _info)
    {
        for (int i = 0; i < _info.flag_value_id.Length; i++)
        {
            m_info.flag_value_id[i] = _info.flag_value_id[i];
        }

        for (int j = 0; j < _info.bg_color1.Length; j++)
        {
            m_info.bg_color1[j] = _info.bg_color1[j];
        }

        for (int k = 0; k < _info.bg_color2.Length; k++)
        {
            m_info.bg_color2[k] = _info.bg_color2[k];
        }

        for (int l = 0; l < _info.Logo_color.Length; l++)
        {
            m_info.Logo_color[l] = _info.Logo_color[l];
        }
    }

    /// <summary>
    /// Snapshots m_info into m_Original_info the same way. Because the arrays are separate, later
    /// in-place edits to m_info, including popup colour edits, leave the baseline unchanged.
    /// </summary>
    private void Original_Data()
    {
        for (int i = 0; i < m_info.flag_value_id.Length; i++)
        {
            m_Original_info.flag_value_id[i] = m_info.flag_value_id[i];
        }

        for (int j = 0; j < m_info.bg_color1.Length; j++)
        {
            m_Original_info.bg_color1[j] = m_info.bg_color1[j];
        }

        for (int k = 0; k < m_info.bg_color2.Length; k++)
        {
            m_Original_info.bg_color2[k] = m_info.bg_color2[k];
        }

        for (int l = 0; l < m_info.Logo_color.Length; l++)
        {
            m_Original_info.Logo_color[l] = m_info.Logo_color[l];
        }
    }

    private void InitFields()
    {
        UIButton _btn_GoToStore = getElement<UIButton>("Top/Btn_Charge");
        setButtonClickEvent(_btn_GoToStore, this, "BtnGold_View");

        UILabel _btn_GoToStore_Lab = getElement<UILabel>("Top/Btn_Charge/Label");
        // Shows the user's current gold with thousands separators.
        _btn_GoToStore_Lab.text = DataMgr.Instance.UserData.Gold.ToString("N0");

        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_flag_1");

        UIButton _btn_close = getElement<UIButton>("Top/Btn_Return");
        setButtonClickEvent(_btn_close, this, "Btn_ClosePanel");


        m_Panel_Grid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");

        m_Panel_Item = getChild("item_Panel");
        m_choice_Item = getChild("item_Choice");
        m_spr_choice = getElement<UISprite>(m_choice_Item, "icon");
        m_color_Item = getChild("item_Color");

        UIButton _btn_color_block = getElement<UIButton>(m_color_Item, "Block");
        // Wired on the colour item template before Init_Item clones it.
        setButtonClickEvent(_btn_color_block, this, "Btn_Color_Block");

        m_Btn_Change = getElement<UIButton>("Bottom/ChangeButton");
        m_lbl_Cost_Gold = getElement<UILabel>(m_Btn_Change.transform,"lbl_GoldNum");

        UILabel _lbl_Change_Btn_Name = getElement<UILabel>(m_Btn_Change.transform, "lbl_Name");
        _lbl_Change_Btn_Name.text = I18N.T("union_flag_3");
        setButtonClickEvent(m_Btn_Change,this, "Btn_ChangeFlag");
        // Stays disabled until a selection handler sees the first user change.
        m_Btn_Change.isEnabled = false;

        m_Flag_Item = (getChild("FlagItem")).gameObject.AddComponent<LeagueFlag_Item>();
        // The preview component gets the m_info object itself, and each later Update_flag_item
        // call passes it again after a field changes.
        m_Flag_Item.InitFields(m_info,3300);

        Init_Item();
        Init_Pop();

        //黑铁1-5级 无背景色右
        if (m_info.flag_value_id[1] == 201)
        {
            Set_BG_Color2_State(false);
        }
    }
 
    /// <summary>
    /// Builds seven rows. Choice rows read their item count from the "num" column of their first
    /// key. Base_Key gives rows 0, 1, 4 and 6 the first keys 101, 201, 301 and 401, and keys run on
    /// from there: if key 101 has num 3, row 0 shows keys 101 to 103. Colour rows get color_v_count
    /// presets plus one custom item.
    /// </summary>
    private void Init_Item()
    {
        color_v_count = ConfigMgr.Instance.getTable("union_flag_colour").Count;

        int Base_Key = 1;
        for (int i = 0; i < 7; i++)
        {
            GameObject _Item = GameObject.Instantiate(m_Panel_Item.gameObject) as GameObject;
            UIUsefulTool.SetGridChild(_Item, m_Panel_Grid.transform);

            UIScrollView _ScrollView = getElement<UIScrollView>(_Item.transform, "OptionPanel");
            UIGrid _item_Grid = getElement<UIGrid>(_Item.transform, "OptionPanel/OptionGrid");

            if (i != 2 && i != 3 && i != 5)
            {
                int key_Temp = Base_Key * 100 + 1;

                int _totalNum = int.Parse(FGetTableValue.Get_Union_Flag_string(key_Temp, "num"));

                for (int j = 0; j < _totalNum; j++)
                {
                    Init_Choice_item(_item_Grid,_ScrollView, key_Temp, i, _totalNum);
                    key_Temp++;
                }

                Base_Key++;
            }
            else
            {
                _choice_Customer = true;

                //Color_v_count视为Table里面的配置长度
                for (int j = 0; j < color_v_count + 1; j++)
                {
                    Init_Color_item(_item_Grid,_ScrollView, j, i, color_v_count + 1);
                }
            }          
            _item_Grid.repositionNow = true;
        }

        m_Panel_Grid.repositionNow = true;
    }

    /// <summary>
    /// Sets the sprite on the shared template before cloning it, so the clone carries this key's
    /// image. Row 4 uses a fixed 80x86 size and other rows use the sprite's native size.
    /// </summary>
    private void Init_Choice_item(UIGrid _grid,UIScrollView _Scroll, int _key, int _num, int _TotalNum)
    {
        m_spr_choice.spriteName = FGetTableValue.Get_Union_Flag_string(_key, "res");

        if (_num == 4)
        {
            m_spr_choice.width = 80;
            m_spr_choice.height = 86;
        }
        else
        {
            m_spr_choice.MakePixelPerfect();
        }

        GameObject go = GameObject.Instantiate(m_choice_Item.gameObject) as GameObject;

        UIToggle _Tog = go.transform.GetComponent<UIToggle>();
        // Group row+1 keeps the toggles of one row mutually exclusive and separate from every
        // other row.
        _Tog.group = _num + 1;

        //控制UIPanel如果在拖拽条件下
        if(_TotalNum >= 5)
        {
            UIDragScrollView _dScrolView = go.AddComponent<UIDragScrollView>();
            _dScrolView.scrollView = _Scroll;
        }

        //选择当前已设置的值
        if(_key == m_info.flag_value_id[_num])
        {
            _Tog.startsActive = true;
        }

        //联盟等级不足时添加block
        int _openLevel = int.Parse(FGetTableValue.Get_Union_Flag_string(_key, "union_level"));

        // Items above the alliance's level get an active Block button; clicking it reports the
        // required level through Btn_Choice_Block.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel < _openLevel)
        {
            UIButton _block = getElement<UIButton>(go.transform, "Block");
            setButtonClickEvent(_block, this, "Btn_Choice_Block",_openLevel);
            _block.gameObject.SetActive(true);
        }

        // The "{row}_{key}" name is how the toggle handlers recover the row and key, for example
        // "4_303".
        go.name = string.Format("{0}_{1}", _num, _key);
        setToggleValueChangeEvent(_Tog, this, "TogChangeEvent_Choice", go);

        UIUsefulTool.SetGridChild(go, _grid.transform);
    }

    /// <summary>
    /// Colour items with _key below color_v_count are presets whose table id is _key+1. The one at
    /// _key == color_v_count is the custom entry. A row's stored id is the preset id, or 0 when
    /// custom.
    /// </summary>
    private void Init_Color_item(UIGrid _grid,UIScrollView _Scroll, int _key, int _num, int _TotalNum)
    {
        GameObject go = GameObject.Instantiate(m_color_Item.gameObject) as GameObject;

        UISprite _Spr_Color = getElement<UISprite>(go.transform, "Show_Color");
        UIToggle _Tog = go.transform.GetComponent<UIToggle>();
        _Tog.group = _num + 1;
        go.name = string.Format("{0}_{1}", _num, _key);

        GameObject block = go.transform.FindChild("Block").gameObject;

        if (_TotalNum >= 5)
        {
            UIDragScrollView _dScrolView = go.AddComponent<UIDragScrollView>();
            _dScrolView.scrollView = _Scroll;
        }

        if (_key < color_v_count)//前面为预设，最后一个自定义
        {
            _Spr_Color.color = new Color(float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "r")) / 255f,
                float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "g")) / 255f,
                float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "b")) / 255f);

            if ((_key + 1) == m_info.flag_value_id[_num])
            {
                _Tog.startsActive = true;
                _choice_Customer = false;
            }

            setToggleValueChangeEvent(_Tog, this, "TogChangeEvent_Color", go);
        }
        else
        {
            // The custom entry gets no toggle-change handler. An added button sends clicks
            // straight to TogChangeEvent_Color instead, so clicking it again while selected
            // reopens the popup.
            _Spr_Color.spriteName = "Colour_Choice";

            if (_choice_Customer)
            {
                _Tog.startsActive = true;
            }

            UIButton _btn_click = go.AddComponent<UIButton>();
            setButtonClickEvent(_btn_click, this, "Btn_ClickColor", go);
        }

        UIUsefulTool.SetGridChild(go, _grid.transform);

        //记下_num为3的色值 BG_color_2
        if(_num == 3)
        {
            Alliance_FlagManagement_citem _Citem = new Alliance_FlagManagement_citem(block);
            List_Color2.Add(_Citem);
        }
    }

    /// <summary>
    /// Passing false activates every row-3 block, which greys the row out; passing true hides the
    /// blocks again.
    /// </summary>
    private void Set_BG_Color2_State(bool _active)
    {
        for(int i = 0;i<List_Color2.Count;i++)
        {
            List_Color2[i].m_Block_Color.SetActive(!_active);
        }
    }

    /// <summary>
    /// Called after each popup edit. Only rows 2, 3 and 5 have cases. Row 5 is the logo colour and
    /// refreshes preview part 2, while the two background rows refresh part 4.
    /// </summary>
    private void Update_Color()
    {
        switch (Color_Pop_State)
        {
            case 2:
                m_info.bg_color1 = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 4);
                break;

            case 3:
                m_info.bg_color2 = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 4);
                break;

            case 5:
                m_info.Logo_color = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 2);
                break;
        }
    }

    /// <summary>
    /// Example: slot costs 100, 0, 50 and 0 give 150. With 120 gold the label shows "150" in
    /// FF2200, otherwise in FBFFC9, using NGUI colour markup.
    /// </summary>
    private void Update_Cost()
    {
        m_Cost_Gold =0;
        for(int j = 0;j < 4;j++)
        {
            m_Cost_Gold += m_changitem_cost[j];
        }

        if(m_Cost_Gold > DataMgr.Instance.UserData.Gold)
        {
            m_lbl_Cost_Gold.text = string.Format("[{0}]{1:N0}[-]","FF2200",m_Cost_Gold);
        }
        else
        {
            m_lbl_Cost_Gold.text = string.Format("[FBFFC9]{0:N0}[-]", m_Cost_Gold);
        }
    }
      
    /// <summary>
    /// Only reacts when a toggle turns on after the page has been built. The name "4_303" splits at
    /// its last underscore into row 4 and key 303, and the key is stored as that row's value.
    /// </summary>
    private void TogChangeEvent_Choice(GameObject go)
    {
        if (go.GetComponent<UIToggle>().value && !isOpenPage)
        {
            int _index = go.name.LastIndexOf("_");
            int p_num = int.Parse(go.name.Substring(0,_index));
            int key = int.Parse(go.name.Substring(_index + 1));
            m_info.flag_value_id[p_num] = key;

            switch (p_num)
            {
                case 0:
                    m_Flag_Item.Update_flag_item(m_info, 3);
                    // Charges the key's "gold" column only when it differs from the opening value;
                    // going back to the original sets the slot to 0.
                    if(key != m_Original_info.flag_value_id[0])
                    {
                        m_changitem_cost[0] = int.Parse(FGetTableValue.Get_Union_Flag_string(key,"gold"));
                    }
                    else
                    {
                        m_changitem_cost[0] = 0;
                    }
                    break;
                case 1:
                    //把黑铁1-5级 无背景色右 置灰
                    if(m_info.flag_value_id[1] == 201)
                    {
                        Set_BG_Color2_State(false);
                    }
                    else
                    {
                        Set_BG_Color2_State(true);
                    }
                    m_Flag_Item.Update_flag_item(m_info, 4);
                    if (key != m_Original_info.flag_value_id[1])
                    {
                        m_changitem_cost[1] = int.Parse(FGetTableValue.Get_Union_Flag_string(key, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[1] = 0;
                    }
                    break;
                case 4:
                    m_Flag_Item.Update_flag_item(m_info, 1);
                    if (key != m_Original_info.flag_value_id[4])
                    {
                        m_changitem_cost[2] = int.Parse(FGetTableValue.Get_Union_Flag_string(key, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[2] = 0;
                    }
                    break;
                case 6:
                    m_Flag_Item.Update_flag_item(m_info, 5);
                    if (key != m_Original_info.flag_value_id[6])
                    {
                        m_changitem_cost[3] = int.Parse(FGetTableValue.Get_Union_Flag_string(key, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[3] = 0;
                    }
                    break;
            }
            Update_Cost();
            if(!have_item_choice)
            {
                have_item_choice = true;
                m_Btn_Change.isEnabled = true;
            }
        }
    }

    private void Btn_Choice_Block(int _level)
    {
        UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("union_flag_5"), _level));
    }

    /// <summary>
    /// Presets copy their table RGB into m_info's colour array and refresh the preview at once. The
    /// custom entry sets the row's id to 0 and opens the popup on that same array. Colour changes
    /// never add to m_changitem_cost.
    /// </summary>
    private void TogChangeEvent_Color(GameObject go)
    {
        if (go.GetComponent<UIToggle>().value && !isOpenPage)
        {
            int _index = go.name.LastIndexOf("_");
            int p_num = int.Parse(go.name.Substring(0, _index));
            int key = int.Parse(go.name.Substring(_index + 1));

            // Recorded before the switch so Update_Color knows which array and preview part the
            // popup is editing.
            Color_Pop_State = p_num;

            switch(p_num)
            {
                case 2:
                    if(key >= color_v_count)//如果是自定义 打开PopUI
                    {
                        m_info.flag_value_id[p_num] = 0;
                        Open_PopUp(m_info.bg_color1);
                    }
                    else
                    {
                        m_info.flag_value_id[p_num] = key + 1;
                        m_info.bg_color1[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "r"));
                        m_info.bg_color1[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "g"));
                        m_info.bg_color1[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 4);
                    }
                    break;

                case 3:
                    if (key >= color_v_count)//如果是自定义 打开PopUI
                    {
                        m_info.flag_value_id[p_num] = 0;
                        Open_PopUp(m_info.bg_color2);
                    }
                    else
                    {
                        m_info.flag_value_id[p_num] = key + 1;
                        m_info.bg_color2[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "r"));
                        m_info.bg_color2[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "g"));
                        m_info.bg_color2[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 4);
                    }                 
                    break;

                case 5:
                    if (key >= color_v_count)//如果是自定义 打开PopUI
                    {
                        m_info.flag_value_id[p_num] = 0;
                        Open_PopUp(m_info.Logo_color);
                    }
                    else
                    {
                        m_info.flag_value_id[p_num] = key + 1;
                        m_info.Logo_color[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "r"));
                        m_info.Logo_color[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "g"));
                        m_info.Logo_color[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(key + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 2);
                    }
                    break;
            }

            if (!have_item_choice)
            {
                have_item_choice = true;
                m_Btn_Change.isEnabled = true;
            }
        }
    }

    private void Btn_ClickColor(GameObject go)
    {
        TogChangeEvent_Color(go);
    }

    /// <summary>
    /// Ignores its level argument and always shows the same notice.
    /// </summary>
    private void Btn_Color_Block(int _level)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("union_flag_4"));
    }

    /// <summary>
    /// When the total cost exceeds the user's gold, the charge pack page opens instead of sending
    /// the request; otherwise m_info is sent as it stands.
    /// </summary>
    private void Btn_ChangeFlag(GameObject go)
    {
        if (m_Cost_Gold > DataMgr.Instance.UserData.Gold)
        {
            UIMgr.Instance.Open(EUIPage.UI_first_chargepacks_pop, null);
        }
        else
        {
            NetMgr.Instance.UINetAlliaceMsg.Set_League_Flag_Request(m_info);
        }
    }

    private void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
  
    private void Show_Hide_Page(bool _isShow)
    {
        if(_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceManger);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceManger);
        }
    }
  
    /// <summary>
    /// PopUI相关
    /// </summary>
    private void Init_Pop()
    {
        m_ColorPanel = getChild("Pop_colour").gameObject;

        getElement<UILabel>(m_ColorPanel.transform, "pop/Lbl_Title").text = I18N.T("union_flag_2");

        // Each of the three channels (Choose_0 to Choose_2) links a slider and an input both ways.
        // The input callback also gets the channel index so it knows which entry of m_Color_Value
        // to write.
        for(int i = 0;i<3;i++)
        {
            Transform PTrans = m_ColorPanel.transform.FindChild(string.Format("pop/Choose_{0}",i));

            m_Color_Slider[i] = getElement<UISlider>(PTrans, "Slider");
            m_Color_Input[i] = getElement<UIInput>(PTrans, "Input_Num");

            EventDelegate _eventDelegate = new EventDelegate(this, "OnSliderChange");
            _eventDelegate.parameters[0] = new EventDelegate.Parameter(m_Color_Slider[i]);
            _eventDelegate.parameters[1] = new EventDelegate.Parameter(m_Color_Input[i]);
            m_Color_Slider[i].onChange.Add(_eventDelegate);

            _eventDelegate = new EventDelegate(this, "OnInputChange");
            _eventDelegate.parameters[0] = new EventDelegate.Parameter(m_Color_Slider[i]);
            _eventDelegate.parameters[1] = new EventDelegate.Parameter(m_Color_Input[i]);
            _eventDelegate.parameters[2] = new EventDelegate.Parameter(i);
            m_Color_Input[i].onChange.Add(_eventDelegate);
        }

        UIButton _bg_close = getElement<UIButton>(m_ColorPanel.transform, "BG_Close");
        setButtonClickEvent(_bg_close, this, "Close_PopUp");

    }

    /// <summary>
    /// Slider to input. When the input has focus, the slider move came from typing, so the text is
    /// left alone. Otherwise the slider value times 255 is truncated into the input (0.5 gives
    /// "127"), which fires OnInputChange and updates the colour.
    /// </summary>
    public void OnSliderChange(UISlider slider, UIInput input)
    {
        if(isOpenPop)
        {
            return;
        }
        
        if (input.isSelected)
        {
            isInputChanged = true;
        }
        else
        {
            isInputChanged = false;
        }

        if(!isInputChanged)
        {
            input.value = ((int)(slider.value * 255f)).ToString();
        }
    }

    /// <summary>
    /// Input to colour. Empty text only zeroes the slider and leaves the stored channel as it was.
    /// Values above 255 are clamped and written back to the input, then stored in the channel and
    /// pushed to the preview.
    /// </summary>
    public void OnInputChange(UISlider slider, UIInput input,int _num)
    {
        if(isOpenPop)
        {
            return;
        }

        if(input.value == string.Empty)
        {
            slider.value = 0f;
            return;
        }

        m_Ipt_Count = int.Parse(input.value);

        if(m_Ipt_Count > 255)
        {
            m_Ipt_Count = 255;
        }
        input.value = m_Ipt_Count.ToString();
        m_Color_Value[_num] = m_Ipt_Count;
        Update_Color();

        // Moves the slider only while the user is typing; when the slider drove the change,
        // setting it again is not needed.
        if(input.isSelected)
        {
            slider.value = m_Ipt_Count / 255f;
        }
    }

    /// <summary>
    /// Sets the guard before loading values so the slider and input callbacks fired during loading
    /// don't write anything back.
    /// </summary>
    private void Open_PopUp(int[] colors)
    {
        isOpenPop = true;
        Init_PopColor(colors);
        m_ColorPanel.SetActive(true);
    }

    private void Init_PopColor(int[] colors)
    {
        // Binds the popup to the caller's array by reference. Until the popup opens on another
        // row, every channel edit writes straight into that m_info colour array.
        m_Color_Value = colors;
        for(int i = 0;i < 3;i++)
        {
            m_Color_Slider[i].value = m_Color_Value[i] / 255f;
            m_Color_Input[i].value = m_Color_Value[i].ToString();
        }
        isOpenPop = false;
    }

    /// <summary>
    /// Only hides the panel; edits were already written into m_info as they happened.
    /// </summary>
    private void Close_PopUp(GameObject go)
    {
        m_ColorPanel.SetActive(false);
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List);
    }
}

/// <summary>
/// Holds the Block object of one row-3 colour item for Set_BG_Color2_State.
/// </summary>
public class Alliance_FlagManagement_citem
{
    public GameObject m_Block_Color;

    public Alliance_FlagManagement_citem(GameObject _B)
    {
        m_Block_Color = _B;
    }
}
