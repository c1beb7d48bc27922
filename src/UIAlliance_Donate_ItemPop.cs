/*
 * Popup for donating one resource, chosen by the _id set in the passed Alliance_Donate_Res_Info: 6
 * maps to gold, and 14001, 14002 and 14003 map to contract, draft and spice. fillContent copies
 * the march time, target cell, march type and a default maximum from that data. Init_Page then
 * replaces the maximum with what the player owns and loads per-resource prices. The slider and the
 * number input stay in step through three NGUI callbacks that share m_Ipt_Count, which
 * Update_Show_Num multiplies by the prices for display; the donate button sends a march carrying
 * that amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAlliance_Donate_ItemPop  :UIBase
{

    Alliance_Donate_Res_Info m_Donate_info;
    readonly string UIAssetName = "Alliance_Donatepopup";
    /// <summary>
    /// id
    /// </summary>
    uint m_Id;
    /// <summary>
    /// 行军时间
    /// </summary>
    int m_time;
    /// <summary>
    /// 总资源
    /// </summary>
    long m_Total_Res;
    /// <summary>
    /// 资源贡献值
    /// </summary>
    float m_Donate_Price;

    /// <summary>
    /// Multiplier for the income line; set only for gold and spice, so it stays 0 for contract and
    /// draft, whose price block is hidden.
    /// </summary>
    float m_Reward_Price;

    /// <summary>
    /// Resource entry sent with the march; Init_Page sets its type and Btn_Send_Donate_Request sets
    /// its count.
    /// </summary>
    Collect_Res res = new Collect_Res();
    /// <summary>
    /// 滚动条显示数量
    /// </summary>
    long m_Sli_Count;
    /// <summary>
    /// 输入框显示数量
    /// </summary>
    long m_Ipt_Count;
    /// <summary>
    /// 输入过次数
    /// </summary>
    long m_Ipt_Times;
    /// <summary>
    /// 滑动条步数
    /// </summary>
    int m_Slider_NUmStep;

    Transform m_TopInfo;
    UISlider m_slider;

    Transform m_Info;
    Transform m_PriceInfo;
    UILabel m_lbl_Tax;
    UILabel m_Tax_rate_Num;
    UILabel m_lbl_expend;
    UILabel m_expend_Num;
    UILabel m_lbl_cost;
    UILabel m_cost_Num;
    UILabel m_lbl_Income;
    UILabel m_Income_Num;

    Transform m_BottomInfo;
    UIButton m_Btn_Donate;


    int m_Tar_GridX;
    int m_Tar_GridY;
    march_Type marchType;

    UILabel m_lbl_used;
    /// <summary>
    /// Mirrors input.isSelected at the last slider or input callback; OnSliderChange uses it to
    /// skip writing back while the user is typing.
    /// </summary>
    bool isInputChanged;

    public UIAlliance_Donate_ItemPop()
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
    }

    protected override void fillContent()
    {
        m_Donate_info = m_Data as Alliance_Donate_Res_Info;
        // _id decides what Init_Page sets up; an id other than 6, 14001, 14002 or 14003 leaves
        // both prices at 0 and keeps res_max as the maximum.
        m_Id = m_Donate_info._id;
        m_time = m_Donate_info.march_time;
        // Default maximum, replaced in Init_Page for the four known ids.
        m_Total_Res = m_Donate_info.res_max;
        m_Tar_GridX = m_Donate_info.target_grid_x;
        m_Tar_GridY = m_Donate_info.target_grid_y;
        marchType = (march_Type)(int)m_Donate_info.march_type;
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

    }

    public override void Dispose()
    {
        m_Donate_info = null;
        base.Dispose();
    }

    /// <summary>
    /// Order matters: Init_Page needs the cached labels and m_PriceInfo, Init_Num needs the
    /// m_Total_Res that Init_Page sets, and InitSlider wires the callbacks last.
    /// </summary>
    void InitFields()
    {
        m_TopInfo = getChild("Donate_Pop/TopInfo");
        m_slider = m_TopInfo.FindChild("Slider").GetComponent<UISlider>();

        // Title is the union_14 text followed by the localized name from the item_bag row keyed by
        // _id.
        getChild("Donate_Pop/lbl_Title").GetComponent<UILabel>().text = string.Format("{0}{1}", I18N.T("union_14"), I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name")));

        getChild("Donate_Pop/TopInfo/Icon").GetComponent<UISprite>().spriteName = FGetTableValue.Get_item_bag_Str(m_Id, "icon");
        getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>().spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(m_Id, "rare"));
        Utils.CreateItemCount(getChild("Donate_Pop/TopInfo/Icon/Bg").GetComponent<UISprite>(), ConfigMgr.Instance.getTable("item_bag")[m_Id.ToString()], false);
        getChild("Donate_Pop/TopInfo/Lbl_name").GetComponent<UILabel>().text = I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name"));

        m_Info = getChild("Donate_Pop/Info");
        m_PriceInfo = m_Info.FindChild("Price_Info");
        m_lbl_Tax = m_Info.FindChild("Lbl_tax_rate").GetComponent<UILabel>();
        m_Tax_rate_Num = m_Info.FindChild("Lbl_tax_rate_num").GetComponent<UILabel>();
        m_lbl_expend = m_Info.FindChild("Lbl_expend").GetComponent<UILabel>();
        m_expend_Num = m_Info.FindChild("Lbl_expend_num").GetComponent<UILabel>();
        m_lbl_cost = m_Info.FindChild("Price_Info/Lbl_cost").GetComponent<UILabel>();
        m_cost_Num = m_Info.FindChild("Price_Info/Lbl_cost_num").GetComponent<UILabel>();
        m_lbl_Income = m_Info.FindChild("Price_Info/Lbl_income").GetComponent<UILabel>();
        m_Income_Num = m_Info.FindChild("Price_Info/Lbl_income_num").GetComponent<UILabel>();

        m_BottomInfo = getChild("Donate_Pop/BottomInfo");
        getChild("Donate_Pop/BottomInfo/Lbl_hint").GetComponent<UILabel>().text = I18N.T("union_55");
        m_Btn_Donate = getChild("Donate_Pop/BottomInfo/Btn_Donate").GetComponent<UIButton>();
        m_Btn_Donate.transform.FindChild("Lbl_Des").GetComponent<UILabel>().text = I18N.T("union_20");

        // Fills the button's time label from the march time through a shared helper.
        UnityEngineExtends.Convert_time(m_time, m_Btn_Donate.transform.FindChild("Lbl_time").GetComponent<UILabel>());
        setButtonClickEvent(getElement<UIButton>("Bg_black"), this, "Btn_ClosePanel");
        setButtonClickEvent(m_Btn_Donate, this, "Btn_Send_Donate_Request");
        Init_Page();
        Init_Num();
        InitSlider();
    }

    void Init_Page()
    {
        // Each known id loads the owned amount as the maximum, sets the Res_Type sent later, and
        // fills its price labels.
        switch (m_Id)
        {
            case 6://金币捐赠
                m_Total_Res = DataMgr.Instance.UserData.Gold;

                res.Rtype = Res_Type.gold;
                Init_Gold();
                break;
            case 14001://证书捐赠
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag((uint)14001);

                res.Rtype = Res_Type.A_contract;
                Init_Contract();
                break;
            case 14002://稿纸捐赠
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag((uint)14002);

                res.Rtype = Res_Type.A_draft;
                Init_Draft();
                break;
            case 14003://香料捐赠
                m_Total_Res = ItemMgr.Instance.GetHaveCountByItemID_Bag((uint)14003);

                res.Rtype = Res_Type.A_spice;
                Init_Spice();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Gold: m_Donate_Price feeds the tax-rate and expend lines, and m_Reward_Price feeds the cost
    /// and income lines.
    /// </summary>
    void Init_Gold()
    {
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Ctri;
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Gold_Mony;
        m_lbl_cost.text = I18N.T("union_56");
        m_cost_Num.text = string.Format("{0}{1}", m_Reward_Price,I18N.T("union_101"));
        m_lbl_Income.text = I18N.T("union_57");

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}",m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    /// <summary>
    /// Contract and draft have no cost/income block, so it is hidden and the info and bottom blocks
    /// move to y 95 to close the gap.
    /// </summary>
    void Init_Contract()
    {
        m_PriceInfo.gameObject.SetActive(false);
        m_Info.localPosition = new Vector3(0, 95, 0);
        m_BottomInfo.localPosition = new Vector3(0, 95, 0);

        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Indenture_Ctri;

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    void Init_Draft()
    {
        m_PriceInfo.gameObject.SetActive(false);
        m_Info.localPosition = new Vector3(0, 95, 0);
        m_BottomInfo.localPosition = new Vector3(0, 95, 0);
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Manuscript_Ctri;

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    /// <summary>
    /// Spice shows cost and income like gold, with its own prices and unit text.
    /// </summary>
    void Init_Spice()
    {
        m_Donate_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_Ctri;
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Spice_UBoom;
        m_lbl_cost.text = I18N.T("union_51");
        m_cost_Num.text = string.Format("{0}{1}", m_Reward_Price,I18N.T("union_194"));
        m_lbl_Income.text = I18N.T("union_52");

        m_lbl_Tax.text = I18N.T("union_53");
        m_Tax_rate_Num.text = string.Format("{0}{1}", m_Donate_Price, I18N.T("union_7"));
        m_lbl_expend.text = I18N.T("union_54");
    }

    /// <summary>
    /// Up to a maximum of 100 the slider snaps to whole units: numberOfSteps is max+1, so a maximum
    /// of 5 gives positions 0, 0.2 … 1, which map to counts 0–5. Above 100 the slider is continuous
    /// and counts come from truncation.
    /// </summary>
    void Init_Num()
    {
        if (m_Total_Res <= 100)
        {
            m_Slider_NUmStep = (int)m_Total_Res;
            m_slider.numberOfSteps = m_Slider_NUmStep + 1;
        }
    }

    void InitSlider()
    {
        UIInput m_intput = m_TopInfo.FindChild("Input_Num").GetComponent<UIInput>();
        UILabel m_lbl_num = m_intput.transform.FindChild("Lbl_num").GetComponent<UILabel>();

        // Each EventDelegate names a public method by string and binds its parameters in order, so
        // the method names and signatures below must match.
        EventDelegate m_SliderChange = new EventDelegate(this, "OnSliderChange");
        m_SliderChange.parameters[0] = new EventDelegate.Parameter(m_slider);
        m_SliderChange.parameters[1] = new EventDelegate.Parameter(m_intput);
        m_SliderChange.parameters[2] = new EventDelegate.Parameter(m_lbl_num);
        m_slider.onChange.Add(m_SliderChange);

        m_SliderChange = new EventDelegate(this, "OnInputChange");
        m_SliderChange.parameters[0] = new EventDelegate.Parameter(m_slider);
        m_SliderChange.parameters[1] = new EventDelegate.Parameter(m_intput);
        m_SliderChange.parameters[2] = new EventDelegate.Parameter(m_lbl_num);
        m_intput.onChange.Add(m_SliderChange);

        m_SliderChange = new EventDelegate(this, "OnInputSubmit");
        m_SliderChange.parameters[0] = new EventDelegate.Parameter(m_intput);
        m_SliderChange.parameters[1] = new EventDelegate.Parameter(m_lbl_num);
        m_intput.onSubmit.Add(m_SliderChange);
    }

    public void OnSliderChange(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // The slider only drives the count while the input box is unfocused, so a slider move
        // caused by typing does not overwrite the typed value.
        if (input.isSelected)
        {
            isInputChanged = true;
        }
        else
        {
            isInputChanged = false;
        }

        if (!isInputChanged)
        {
            // Truncates toward zero: a slider value of 0.5 with a maximum of 7 gives 3.
            m_Ipt_Count = (long)(slider.value * m_Total_Res);
            input.value = m_Ipt_Count.ToString("N0");
            _lbl_num.text = m_Ipt_Count.ToString("N0");
        }
    }

    public void OnInputChange(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // Empty text resets the slider but keeps m_Ipt_Count at its last value; OnInputSubmit
        // later restores that value to the box.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }
        long count;
        // NumberStyles.Number accepts group separators, so N0 text this class writes, such as
        // 1,234, parses back; text that does not parse is ignored.
        if (!long.TryParse(input.value, System.Globalization.NumberStyles.Number, null, out count))
        {
            return;
        }
        m_Ipt_Count = count;
        // Clamps to the maximum: typing 500 with 120 owned gives 120.
        if (m_Ipt_Count > m_Total_Res)
        {
            m_Ipt_Count = m_Total_Res;
        }
        input.value = m_Ipt_Count.ToString("N0");
        _lbl_num.text = m_Ipt_Count.ToString("N0");
        Update_Show_Num();
        // Only a focused input moves the slider; a count of 30 out of 120 sets the value to 0.25.
        if (input.isSelected)
        {
            isInputChanged = true;
            slider.value = m_Ipt_Count / (float)m_Total_Res;
        }
        else
        {
            isInputChanged = false;
        }
    }

    /// <summary>
    /// On submit the box shows the last accepted count, replacing empty or unparsable text.
    /// </summary>
    public void OnInputSubmit(UIInput input, UILabel _lbl_num)
    {
        input.value = m_Ipt_Count.ToString("N0");
        _lbl_num.text = m_Ipt_Count.ToString("N0");
    }

    /// <summary>
    /// Example: 10 units at a price of 2.5 show 25; N0 rounds the product to a whole number.
    /// </summary>
    void Update_Show_Num()
    {
        //消耗数值
        m_Income_Num.text = ((m_Ipt_Count) * m_Reward_Price).ToString("N0");
        m_expend_Num.text = ((m_Ipt_Count) * m_Donate_Price).ToString("N0");
    }

    /// <summary>
    /// 发送捐赠请求
    /// </summary>
    public void Btn_Send_Donate_Request(GameObject go)
    {
        // Nothing is sent for a count of 0 or less, but the popup closes either way.
        if (m_Ipt_Count > 0)
        {
            marchinfo march = new marchinfo();

            // The res field is reused: its type was set in Init_Page, and only the count is set
            // here.
            res.RCount = m_Ipt_Count;
            if (march.Rlist == null)
            {
                march.Rlist = new List<Collect_Res>();
            }
            march.Rlist.Add(res);
            march.MType = marchType;
            march.TargetX = m_Tar_GridX;
            march.TargetY = m_Tar_GridY;
            if (march.Rlist != null &&march.Rlist.Count > 0)
            {                 
                  // Sends the march with the stored march time, passing 0 as the third argument.
                  NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(march, m_time, 0); 
            }            
        }
        Close();
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
}
