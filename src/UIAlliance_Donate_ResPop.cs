/*
 * A popup for donating one resource to the alliance, opened with the shared
 * Alliance_Donate_Res_Info. It reads the resource id, minimum, tax, cap, march time and target
 * cell from that object and lets the player pick an amount with a stepped slider or a typed
 * number. Init_Num works out how much can be donated and how many slider steps there are.
 * InitSlider wires the slider and the input to OnSliderChange and OnInputSubmit, and both set
 * m_Ipt_Count (total including tax) and m_Ipt_Times (pre-tax part) for Update_Show_Num. The donate
 * button sends the total as a march carrying one resource, then closes the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_Donate_ResPop : UIBase {
	private UserCastleInfo CurCastleInfo;
	private Alliance_Donate_Res_Info m_Donate_info;

    /// <summary>
    /// Resource id 1 to 4; the price_info index id-1 and the switch in Init_Num both depend on that
    /// range.
    /// </summary>
    private uint m_Id;
	/// <summary>
	/// m_tax is in hundredths of a percent: 500 displays as 5%.
	/// </summary>
	private int m_time, m_tax;
	private long m_Max_limit, m_Total_Res;

    /// <summary>
    /// Taxed minimum, used as the divisor for the slider step count.
    /// </summary>
    private long m_Min_D_T;
    private long m_Can_Donate,m_Min_Donate;
    private float m_Donate_Price;
	/// <summary>
	/// m_Ipt_Count is the amount to send including tax; m_Ipt_Times is its pre-tax part.
	/// </summary>
	private long m_Sli_Count,m_Ipt_Count,m_Ipt_Times;
    private long m_Slider_NUmStep;

    private Transform m_TopInfo;

    private UISlider m_slider;

    private UILabel m_Income_Num, m_Tax_rate_Num, m_expend_Num;
    private UIButton m_Btn_Donate;

    private int m_Tar_GridX, m_Tar_GridY;
    private march_Type marchType;

    private UILabel m_lbl_used;

    private bool isInputChanged, isSliderChanged;
    private bool is_Man_changedInput, is_Man_changedSlider;

    #region override
    readonly string UIAssetName = "Alliance_Donatepopup";
    public UIAlliance_Donate_ResPop()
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
    }

    protected override void fillContent()
    {
        m_Donate_info = m_Data as Alliance_Donate_Res_Info;
        m_Id = m_Donate_info._id;
        m_tax = m_Donate_info.res_Tax;
        // Cap raised by the tax rate in units of 1/10000: res_max 100000 with tax 500 gives 100000
        // + 5000 = 105000.
        m_Max_limit = m_Donate_info.res_max + m_Donate_info.res_max*m_tax/10000;
        m_time = m_Donate_info.march_time;
        m_Min_Donate = m_Donate_info._min_Donate;
        m_Tar_GridX = m_Donate_info.target_grid_x;
        m_Tar_GridY = m_Donate_info.target_grid_y;
        marchType = (march_Type)m_Donate_info.march_type;

        InitFields();
    }
    //override function 
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        CurCastleInfo = null;
        m_Donate_info = null;
        m_TopInfo = null;

        m_slider = null;
        m_Income_Num = null;
        m_Tax_rate_Num = null;
        m_expend_Num = null;
        m_Btn_Donate = null;
        

        base.Dispose();
    }
    #endregion
    #region Action
    void InitFields()
    {
        CurCastleInfo = DataMgr.Instance.GetCurCastleInfo();

        // Price per minimum-donation unit for this resource; m_Id 1 reads price_info[0].
        m_Donate_Price = m_Donate_info.price_info[(int)m_Id-1]._One;

        getChild("Donate_Pop/lbl_Title").GetComponent<UILabel>().text = string.Format("{0}{1}", I18N.T("union_14"), I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name")));

        getChild("Donate_Pop/TopInfo/Icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_item_bag_Str(m_Id, "icon");
        getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>().spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(m_Id, "rare"));
        Utils.CreateItemCount(getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[m_Id.ToString()], false);

        getChild("Donate_Pop/TopInfo/Lbl_name").GetComponent<UILabel>().text = I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name"));

        getChild("Donate_Pop/BottomInfo/Lbl_hint").GetComponent<UILabel>().text = I18N.T("union_19");

        Transform _info = getChild("Donate_Pop/Info");
        _info.FindChild("Price_Info/Lbl_cost").GetComponent<UILabel>().text = I18N.T("union_15");
        _info.FindChild("Price_Info/Lbl_cost_num").GetComponent<UILabel>().text = string.Format("{0}{1}/{2}", m_Donate_Price, I18N.T("union_7"), m_Min_Donate);


        _info.FindChild("Price_Info/Lbl_income").GetComponent<UILabel>().text = I18N.T("union_16");
        m_Income_Num = _info.FindChild("Price_Info/Lbl_income_num").GetComponent<UILabel>();

        // Divides by 100f so 500 shows as 5 and 250 as 2.5 without truncation.
        _info.FindChild("Lbl_tax_rate").GetComponent<UILabel>().text = string.Format("{0}{1}%", I18N.T("union_17"), (m_tax / 100f));
        m_Tax_rate_Num = _info.FindChild("Lbl_tax_rate_num").GetComponent<UILabel>();

        _info.FindChild("Lbl_expend").GetComponent<UILabel>().text = I18N.T("union_18");
        m_expend_Num = _info.FindChild("Lbl_expend_num").GetComponent<UILabel>();

        m_TopInfo = getChild("Donate_Pop/TopInfo");
        m_slider = m_TopInfo.FindChild("Slider").GetComponent<UISlider>();

        m_Btn_Donate = getChild("Donate_Pop/BottomInfo/Btn_Donate").GetComponent<UIButton>();
        m_Btn_Donate.transform.FindChild("Lbl_Des").GetComponent<UILabel>().text = I18N.T("union_20");
        // The march time shown on the donate button is the same value later sent with the request.
        UnityEngineExtends.Convert_time(m_time, m_Btn_Donate.transform.FindChild("Lbl_time").GetComponent<UILabel>());
        //button
        setButtonClickEvent(getElement<UIButton>("Bg_black"), this, "Btn_ClosePanel");
        setButtonClickEvent(m_Btn_Donate, this, "Btn_Send_Donate_Request");

        Init_Num();
        InitSlider();
	}

    void Init_Num()
    {
        // (10000 + m_tax) / 10000 is integer division, so for any tax from 0 to 9999 the factor is
        // 1 and m_Min_D_T equals m_Min_Donate. A zero value here would make the step division
        // below throw.
        m_Min_D_T = m_Min_Donate * ((10000 + m_tax) / 10000);
        // An unmatched id leaves m_Total_Res at its previous value.
        switch (m_Id)
        { 
            case 1:
                m_Total_Res = CurCastleInfo.Res_food.CurrentNum;
                break;
            case 2:
                m_Total_Res = CurCastleInfo.Res_wood.CurrentNum;
                break;
            case 3:
                m_Total_Res = CurCastleInfo.Res_stone.CurrentNum;
                break;
            case 4:
                m_Total_Res = CurCastleInfo.Res_iron.CurrentNum;
                break;
            default :
                break;
        }
        // The donatable amount is the smaller of stock and cap.
        m_Can_Donate = m_Total_Res <= m_Max_limit ? m_Total_Res : m_Max_limit;

        // Only whole steps count: stock 23000, cap 105000 and minimum 5000 give 4 steps, so
        // m_Can_Donate becomes 20000. The slider then gets 5 positions (0, 5000 and so on up to
        // 20000), one more than the steps so that zero is a position.
        m_Slider_NUmStep = m_Can_Donate / m_Min_D_T;
        m_Can_Donate = m_Min_Donate * m_Slider_NUmStep;
        m_slider.numberOfSteps = (int)m_Slider_NUmStep + 1;
    }

    void InitSlider()
    {
        UIInput _input = m_TopInfo.FindChild("Input_Num").GetComponent<UIInput>();
        UILabel _num_label = _input.transform.FindChild("Lbl_num").GetComponent<UILabel>();

        //Slider changed event
        EventDelegate _slider_changed = new EventDelegate(this, "OnSliderChange");
        // Slots 0 to 2 follow the argument order of both OnSliderChange and OnInputSubmit: slider,
        // input, number label.
        _slider_changed.parameters[0] = new EventDelegate.Parameter(m_slider);
        _slider_changed.parameters[1] = new EventDelegate.Parameter(_input);
        _slider_changed.parameters[2] = new EventDelegate.Parameter(_num_label);
        m_slider.onChange.Add(_slider_changed);

        //submit event
        EventDelegate _submit = new EventDelegate(this, "OnInputSubmit");
        _submit.parameters[0] = new EventDelegate.Parameter(m_slider);
        _submit.parameters[1] = new EventDelegate.Parameter(_input);
        _submit.parameters[2] = new EventDelegate.Parameter(_num_label);
        _input.onSubmit.Add(_submit);

        //Slider不可用
        if (m_Can_Donate < m_Min_D_T)
        {
            // Reached when not even one step fits: 3000 stock against a 5000 minimum leaves
            // m_Can_Donate at 0. The input is switched off too, so no amount can be typed either.
            m_slider.enabled = false;
            _input.enabled = false;
        }
    }

    public void OnSliderChange(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // The slider value maps linearly onto m_Can_Donate: 0.5 of 20000 gives 10000. The long
        // cast truncates.
        m_Sli_Count = (long)(slider.value * m_Can_Donate);
        input.value = m_Sli_Count.ToString();
        _lbl_num.text = m_Sli_Count.ToString("N0");

        // The slider total counts as including tax, so the pre-tax part is total / (1 +
        // tax/10000): 10000 / 1.05 gives 9523 after truncation.
        m_Ipt_Count = m_Sli_Count;
        //调整输入值
        m_Ipt_Times = (long)(m_Ipt_Count / (1f + m_tax * 0.0001f));
        Update_Show_Num();
    }

    /// <summary>
    /// Raises the input submit event.
    /// </summary>
    public void OnInputSubmit(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // An empty entry resets the slider to zero and skips the recalculation.
        if (input.value == string.Empty)
        {
            slider.value = 0f;
            return;
        }
        // long.Parse throws on text that is not a whole number.
        m_Ipt_Count = long.Parse(input.value);
        // Amounts above the limit are clamped to m_Can_Donate and kept as they are; smaller ones
        // are recomputed in the else branch.
        if (m_Ipt_Count > m_Can_Donate )
        {
            m_Ipt_Count = m_Can_Donate;
            m_Ipt_Times = (long)(m_Ipt_Count / (1f + m_tax * 0.0001f));
        }
        else
        {
            // Example: 1000 with tax 500 gives 952 before tax, then 952 + 47 = 999 as the total.
            m_Ipt_Times = (long)(m_Ipt_Count / (1f + m_tax * 0.0001f));
            // Rebuilds the total from the pre-tax figure plus tax, so the entry snaps to the
            // computed value.
            m_Ipt_Count = m_Ipt_Times + (m_tax * m_Ipt_Times) / 10000;
        }

            //调整输入值
        input.value = m_Ipt_Count.ToString();
        // The adjusted total goes back into both the input and the label so they show what will be
        // sent; the slider is then moved to the same share of m_Can_Donate.
        _lbl_num.text = m_Ipt_Count.ToString("N0");
        
        //调整 slider 
        slider.value = (float)m_Ipt_Count / (float)m_Can_Donate;

            Update_Show_Num();
		}

    void Update_Show_Num()
    {
        // Income is the pre-tax amount priced per minimum unit: 9523 × 10 / 5000 = 19.046, shown
        // as 19. The tax label shows total minus pre-tax, e.g. -477, and the spend label shows the
        // pre-tax amount.
        m_Income_Num.text = ((m_Ipt_Times * m_Donate_Price) /m_Min_Donate).ToString("N0");
        m_Tax_rate_Num.text = string.Format("-{0:N0}", (m_Ipt_Count-m_Ipt_Times));
        m_expend_Num.text = m_Ipt_Times.ToString("N0");
    }

	/// <summary>
	/// Raises the btn_ send_ march event.
    /// 发送请求 捐献资源
	/// </summary>
	/// <param name="go">Go.</param>
	public void Btn_Send_Donate_Request(GameObject go)
    {
        // Nothing is sent for an amount of zero or less, but the popup closes either way.
        if (m_Ipt_Count > 0)
        {
            marchinfo _info = new marchinfo();
            //通知服务器 _id  数量是Num 时间为time
            Collect_Res _cacheRes = new Collect_Res();
            // Res_Type is cast straight from the 1-based resource id, and RCount carries the taxed
            // total rather than the pre-tax part.
            _cacheRes.Rtype = (Res_Type)m_Id;
            _cacheRes.RCount = m_Ipt_Count;
            if (_info.Rlist == null)
            {
                _info.Rlist = new List<Collect_Res>();
            }
            _info.Rlist.Add(_cacheRes);

            // March type and target cell come from the shared info object read in fillContent.
            _info.MType = marchType;
            _info.TargetX = m_Tar_GridX;
            _info.TargetY = m_Tar_GridY;
            if (_info.Rlist != null && _info.Rlist.Count > 0)
            {
                // m_time is the same march duration shown on the donate button.
                NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(_info, m_time,0);
            }
        }
        Close();
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

    #endregion

}
