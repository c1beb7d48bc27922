/*
 * Lets the player send chosen amounts of five resources to another player's castle as a march.
 * fillContent unpacks nine UInt64 values in a fixed order. InitFields then fills the labels and
 * hooks each resource row's slider and input to OnSliderChange and OnInputChange. The slider
 * handler writes a proposed amount into the input. The input handler clamps it and is the only
 * place that updates the running total and the tax and used labels. Btn_Send_Trandport_Request
 * turns the committed per-row amounts into one march request, and the alliance main page stays
 * hidden until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


public class UITransportRes : UIBase {


    private readonly string UIAssetName = "TransportResUI";

    #region Override Methods
    private UserCastleInfo CurCastleInfo;
    /// <summary>
    /// Fraction from the first data value divided by 10000, e.g. 500 gives 0.05, shown as 5%.
    /// </summary>
    private float m_tax;
    /// <summary>
    /// Cap on the sum of all rows, raised by the tax: a base of 100000 with 0.05 gives 105000.
    /// </summary>
    private long m_Max_limit;
    private int m_time;
    /// <summary>
    /// Sum of the amounts committed across all rows; changed only in OnInputChange.
    /// </summary>
    private long m_sel_total;
    private UInt64 m_Tar_User_id;
    private UInt32 m_Tar_Castle_id;
    private UInt32 m_Tar_KingID;
    private int m_Tar_GridX;
    private int m_Tar_GridY;
    private long _total_tax;
    march_Type marchType;
    List<UILabel> m_lbl_Res_Total = new List<UILabel>();
    /// <summary>
    /// Per-row amount committed at the last OnInputChange, indexed 0 to 4 as food, wood, stone,
    /// iron and silver, so only the change is applied to m_sel_total.
    /// </summary>
    List<long> m_pre_count_list = new List<long>() { 0, 0, 0, 0, 0 };
    /// <summary>
    /// Per-row amount that Btn_Send_Trandport_Request sends.
    /// </summary>
    List<long> m_cur_count_list = new List<long>() { 0, 0, 0, 0, 0 };
    UILabel m_lbl_tax;
    UILabel m_lbl_used;
    List<UISlider> m_slider_list = new List<UISlider>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        Show_Hide_Page(false);
        // Expected order: tax, base limit, march time, target user, castle, kingdom, grid X, grid
        // Y, march type. A shorter list or a different type throws here.
        List<UInt64> _lsit = m_Data as List<UInt64>;
        m_tax = (float)_lsit[0] / 10000;
        m_Max_limit = (long)(_lsit[1] * (1 + m_tax));
        m_time = (int)_lsit[2];
        m_Tar_User_id = _lsit[3];
        m_Tar_Castle_id = (UInt32)_lsit[4];
        m_Tar_KingID = (UInt32)_lsit[5];
        m_Tar_GridX = (int)_lsit[6];
        m_Tar_GridY = (int)_lsit[7];
        marchType = (march_Type)_lsit[8];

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
        // Every row starts at zero once the content is filled.
        for (int i = 0; i < m_slider_list.Count; i++)
        {
            m_slider_list[i].value = 0;
        }
    }

    public override void Dispose()
    {
        // Restores the pages hidden in fillContent before the base disposal runs.
        Show_Hide_Page(true);
        CurCastleInfo = null;
        m_lbl_Res_Total = null;
        base.Dispose();
    }
    #endregion

    /// <summary>
    /// 界面初始化
    /// </summary>
    private void InitFields()
    {
        CurCastleInfo = DataMgr.Instance.GetCurCastleInfo();
        #region Set Res_Info_Data

        #region 基础信息显示
        getElement<UILabel>("Top/Titile/lbl_Titile").text = I18N.T("union_139");
        getElement<UILabel>("Player_info/lbl_name").text = NetMgr.Instance.UINetKingdomMap.m_Tar_name;
        getElement<UILabel>("Player_info/lbl_position").text = string.Format("K：{0} X：{1} Y：{2}", m_Tar_KingID, m_Tar_GridX, m_Tar_GridY);
        getElement<UILabel>("Tax/lbl_des").text = string.Format("{0}：{1}%", I18N.T("union_res_name_29"), m_tax * 100);
        getElement<UILabel>("Res_used/lbl_des").text = I18N.T("union_142");
        UnityEngineExtends.Convert_time(m_time, getElement<UILabel>("Send_Transport/lbl_time"));
        m_lbl_tax = getElement<UILabel>("Tax/lbl_SelNum");
        m_lbl_tax.text = "0";
        m_lbl_used = getElement<UILabel>("Res_used/lbl_SelNum");
        m_lbl_used.text = "0/0";
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Send_Transport"), this, "Btn_Send_Trandport_Request");
        getElement<UILabel>("Send_Transport/lbl_name").text = I18N.T("union_139");
        getElement<UILabel>("Send_Transport/lbl_des").text = I18N.T("union_143");
        #endregion
        InitRes_Num();

        #endregion

        InitSlider();
    }

    private void InitRes_Num()
    {

        // Labels are added in food, wood, stone, iron, silver order, so their list index matches
        // the row id parsed in the change handlers.
        m_lbl_Res_Total.Add(getElement<UILabel>("Total_Res/food/lbl_cont"));
        m_lbl_Res_Total[0].text = UIUsefulTool.NumberFormat(CurCastleInfo.Res_food.CurrentNum);
        getElement<UILabel>("Choice_Res/food/lbl_res_Count").text = CurCastleInfo.Res_food.CurrentNum.ToString();//food
        m_lbl_Res_Total.Add(getElement<UILabel>("Total_Res/wood/lbl_cont"));
        m_lbl_Res_Total[1].text = UIUsefulTool.NumberFormat(CurCastleInfo.Res_wood.CurrentNum);
        getElement<UILabel>("Choice_Res/wood/lbl_res_Count").text = CurCastleInfo.Res_wood.CurrentNum.ToString();//wood
        m_lbl_Res_Total.Add(getElement<UILabel>("Total_Res/stone/lbl_cont"));
        m_lbl_Res_Total[2].text = UIUsefulTool.NumberFormat(CurCastleInfo.Res_stone.CurrentNum);
        getElement<UILabel>("Choice_Res/stone/lbl_res_Count").text = CurCastleInfo.Res_stone.CurrentNum.ToString();//stone
        m_lbl_Res_Total.Add(getElement<UILabel>("Total_Res/iron/lbl_cont"));
        m_lbl_Res_Total[3].text =   UIUsefulTool.NumberFormat(CurCastleInfo.Res_iron.CurrentNum);
        getElement<UILabel>("Choice_Res/iron/lbl_res_Count").text = CurCastleInfo.Res_iron.CurrentNum.ToString();//iron
        m_lbl_Res_Total.Add(getElement<UILabel>("Total_Res/silver/lbl_cont"));
        m_lbl_Res_Total[4].text =   UIUsefulTool.NumberFormat(CurCastleInfo.Res_sliver.CurrentNum);
        getElement<UILabel>("Choice_Res/silver/lbl_res_Count").text = CurCastleInfo.Res_sliver.CurrentNum.ToString();//silver

        getElement<UILabel>("Choice_Res/food/lbl_Name").text = I18N.T("45");
        getElement<UILabel>("Choice_Res/wood/lbl_Name").text = I18N.T("46");
        getElement<UILabel>("Choice_Res/stone/lbl_Name").text = I18N.T("47");
        getElement<UILabel>("Choice_Res/iron/lbl_Name").text = I18N.T("48");
        getElement<UILabel>("Choice_Res/silver/lbl_Name").text = I18N.T("49");
    }

    private void InitSlider()
    {
        string[] _str = new string[] { "food", "wood", "stone", "iron", "silver" };
        for (int i = 0; i < 5; i++)
        {
            // Row i's controls sit under the node named _str[i]; the row's lbl_ID text is what the
            // handlers parse as the index into the count lists.
            UISlider _slider = getElement<UISlider>("Choice_Res/" + _str[i] + "/NumSlider");
            m_slider_list.Add(_slider);
            UIInput _input = getElement<UIInput>("Choice_Res/" + _str[i] + "/spr_Input");
            UILabel _lbl_ID = getElement<UILabel>("Choice_Res/" + _str[i] + "/lbl_ID");
            UILabel _lbl_SelNum = getElement<UILabel>("Choice_Res/" + _str[i] + "/spr_Input/lbl_SelNum");
            // NGUI matches these parameters to the handler by position, so their order must match
            // each handler's signature.
            EventDelegate _event = new EventDelegate(this, "OnSliderChange");
            _event.parameters[0] = new EventDelegate.Parameter(_slider);
            _event.parameters[1] = new EventDelegate.Parameter(_input);
            _event.parameters[2] = new EventDelegate.Parameter(_lbl_ID);
            _slider.onChange.Add(_event);

            _event = new EventDelegate(this, "OnInputChange");
            _event.parameters[0] = new EventDelegate.Parameter(_slider);
            _event.parameters[1] = new EventDelegate.Parameter(_input);
            _event.parameters[2] = new EventDelegate.Parameter(_lbl_ID);
            _event.parameters[3] = new EventDelegate.Parameter(_lbl_SelNum);
            _input.onChange.Add(_event);

            // A row whose total label reads "0" has its slider and input disabled, so nothing can
            // be chosen from it.
            if (m_lbl_Res_Total[i].text == "0")
            {
                _slider.enabled = false;
                _input.enabled = false;
            }
        }

    }

    public void OnSliderChange(UISlider slider, UIInput input, UILabel _id)
    {
        // A row id label that is not a number throws here.
        int _i = int.Parse(_id.text);
        long _max_liit = 0;
        long _cur;
        switch (_i)
        {
            case 0:
                // The row cap is the smaller of the castle's stock and m_Max_limit.
                _max_liit = CurCastleInfo.Res_food.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_food.CurrentNum : m_Max_limit;
                break;
            case 1:
                _max_liit = CurCastleInfo.Res_wood.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_wood.CurrentNum : m_Max_limit;
                break;
            case 2:
                _max_liit = CurCastleInfo.Res_stone.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_stone.CurrentNum : m_Max_limit;
                break;
            case 3:
                _max_liit = CurCastleInfo.Res_iron.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_iron.CurrentNum : m_Max_limit;
                break;
            case 4:
                _max_liit = CurCastleInfo.Res_sliver.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_sliver.CurrentNum : m_Max_limit;
                break;
            default:
                break;
        }
        // While the input has focus the typed value wins, so slider moves made by OnInputChange do
        // not overwrite it.
        if (!input.isSelected)
        {
            // Example: with limit 105000, a total of 80000 of which this row holds 20000, stock
            // 50000 and slider 1.0, the amount is 50000. Since 80000 + 50000 - 20000 exceeds
            // 105000, it drops to 45000 and the slider snaps back to 0.9.
            _cur = (long)(slider.value * _max_liit);
            if (m_sel_total + _cur - m_pre_count_list[_i] > m_Max_limit)
            {
                _cur = m_Max_limit - m_sel_total + m_pre_count_list[_i];
            }
            slider.value = (float)_cur / _max_liit;
            // Only the input text and m_cur_count_list change here; m_sel_total and the labels are
            // updated when the input's change handler runs on this new text.
            input.value = _cur.ToString("N0");
            m_cur_count_list[_i] = _cur;
        }
    }

    public void OnInputChange(UISlider slider, UIInput input, UILabel m_id, UILabel lbl_sel)
    {
        // An empty input resets the slider and is rewritten as "0", which re-enters this handler
        // to clear the stored amount and the totals.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            input.value = "0";
            return;
        }
        int _i = int.Parse(m_id.text);
        long _max_limit = 0;
        long _total=0;
        switch (_i)
        {
            case 0:
                _total = CurCastleInfo.Res_food.CurrentNum;
                _max_limit = CurCastleInfo.Res_food.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_food.CurrentNum : m_Max_limit;
                break;
            case 1:
                _total = CurCastleInfo.Res_wood.CurrentNum;
                _max_limit = CurCastleInfo.Res_wood.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_wood.CurrentNum : m_Max_limit;
                break;
            case 2:
                _total = CurCastleInfo.Res_stone.CurrentNum;
                _max_limit = CurCastleInfo.Res_stone.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_stone.CurrentNum : m_Max_limit;
                break;
            case 3:
                _total = CurCastleInfo.Res_iron.CurrentNum;
                _max_limit = CurCastleInfo.Res_iron.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_iron.CurrentNum : m_Max_limit;
                break;
            case 4:
                _total = CurCastleInfo.Res_sliver.CurrentNum;
                _max_limit = CurCastleInfo.Res_sliver.CurrentNum <= m_Max_limit ? CurCastleInfo.Res_sliver.CurrentNum : m_Max_limit;
                break;
            default:
                break;
        }
        // Thousands separators are accepted because the slider writes the value with "N0"
        // formatting.
        long _count = long.Parse(input.value, NumberStyles.Integer | NumberStyles.AllowThousands);
        if (_count > _max_limit)
        {
            _count = _max_limit;
        }
        // Amounts of 1 or less, including negatives, become 0.
        if (_count <= 1)
        {
            _count = 0;
        }
        // Clamped so that all rows together stay within m_Max_limit, the same rule the slider
        // handler applies.
        if (m_sel_total + _count - m_pre_count_list[_i] > m_Max_limit)
        {
            _count = m_Max_limit - m_sel_total + m_pre_count_list[_i];
        }
        // Only the difference from this row's previous amount is applied, so re-entering with an
        // unchanged amount leaves the total as it was.
        m_sel_total += _count - m_pre_count_list[_i];
        m_pre_count_list[_i] = _count;
        // Tax is the part of the total above total/(1+tax), rounded up: a total of 105000 at 0.05
        // gives 105000 - 100000 = 5000 tax and 100000 used.
        _total_tax = Mathf.CeilToInt(m_sel_total - m_sel_total / (1 + m_tax));
        m_lbl_tax.text = string.Format("-{0:N0}", _total_tax);
        m_lbl_used.text = (m_sel_total - _total_tax).ToString("N0");
        // The row's total label shows the stock left after this row's amount.
        m_lbl_Res_Total[_i].text = UIUsefulTool.NumberFormat(_total - _count);
        // Writing the plain number re-enters this handler when the text was formatted; that pass
        // finds the same amount and changes nothing further.
        input.value = _count.ToString();
        m_cur_count_list[_i] = _count;
        lbl_sel.text = _count.ToString("N0");
        // Only typed input moves the slider, so slider-driven changes are not echoed back.
        if (input.isSelected)
        {
            slider.value = (float)_count / _max_limit;
        }
    }

    //发送请求
    public void Btn_Send_Trandport_Request(GameObject go)
    {
        marchinfo _header = new marchinfo();
        string[] _str = new string[] { "food", "wood", "stone", "iron", "silver" };
        for (int i = 0; i < 5; i++)
        {
            // The resource type is the row index plus one, so food is 1 and silver is 5; rows at 0
            // are left out.
            long _num = m_cur_count_list[i];
            if (_num > 0)
            {
                Collect_Res _res = new Collect_Res();
                _res.Rtype = (Res_Type)(i + 1);
                _res.RCount = _num;
            if(_header.Rlist==null){
            _header.Rlist=new List<Collect_Res>();
            }
                 _header.Rlist.Add(_res);
           
            }
        }
        _header.MType = marchType;
        _header.TargetX = m_Tar_GridX;
        _header.TargetY = m_Tar_GridY;
        // No request is sent when every row is 0, but the page closes either way.
        if (_header.Rlist!=null&&_header.Rlist.Count>0)
        {
            NetMgr.Instance.UINetKingdomMap.Send_march_Request(_header,m_time);
        }

        Close();
    }


    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

    private void Show_Hide_Page(bool _isShow)
    {
        // true restores the alliance main page and the main menu offset; false hides the page and
        // applies the offset.
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }

}
