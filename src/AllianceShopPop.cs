/*
 * Drives the alliance shop purchase popup, where a slider and a text input pick a count up to
 * MaxCount and a label shows the cost. MaxCount and CueSelect_Id are public fields set from
 * outside. Getprice loads the unit price, and SetEvent wires the controls once. A slider change
 * writes the count into the input. The input handler clamps the count, moves the slider and
 * recolours the total, disabling buy when UserData.Alliance_Conri is below it. Buying hides the
 * popup and sends the id and count to AllianceShopMgr.
 */
using UnityEngine;

public class AllianceShopPop : MonoBehaviour
{
    public UILabel TopTitle;
    public UILabel ItemName;
    public UISprite Icon;
    public UISprite Icon_Box;
    public UILabel Lbl_Need;
    public UILabel Lbl_Num;
    public GameObject ClosePart;
    public UISlider m_Slider;
    public UIInput m_Input;
    public GameObject BuyButton;
    public UILabel BuyLable;
    int CurSelectCount = 0;//当前选择了的数量
    int Temp_maxValue = 0;
    public int MaxCount = 0;//可签兑换数量
    public uint CueSelect_Id = 0;
    public int curprice_one = 0;

    public void Getprice(uint id)
    {

       
                // Shows the price of one unit inside an NGUI colour tag, picking the second tag
                // and disabling buy when Alliance_Conri is below it.
                curprice_one = int.Parse(ConfigMgr.Instance.getTable("union_shop")[id.ToString()]["price"]);     
                if (DataMgr.Instance.UserData.Alliance_Conri >= curprice_one)
                {

                  
                    var t_s1 = "[" + "381600" + "]" + curprice_one.ToString("N0") + "[-]";
                    Lbl_Num.text = t_s1;
                    BuyButton.GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    var t_s1 = "[" + "FF2200" + "]" + curprice_one.ToString("N0") + "[-]";
                    Lbl_Num.text = t_s1;
                    BuyButton.GetComponent<UIButton>().isEnabled = false;
                }
    }

    public void SetEvent()
    {
        EventDelegate Slider_Delegate = new EventDelegate(this, "OnSliderChange");
        Slider_Delegate.parameters[0] = new EventDelegate.Parameter(m_Slider);
        Slider_Delegate.parameters[1] = new EventDelegate.Parameter(m_Input);
        m_Slider.onChange.Add(Slider_Delegate);

        Slider_Delegate = new EventDelegate(this, "OnInputChange");
        Slider_Delegate.parameters[0] = new EventDelegate.Parameter(m_Slider);
        Slider_Delegate.parameters[1] = new EventDelegate.Parameter(m_Input);
        m_Input.onChange.Add(Slider_Delegate);

        UIEventListener.Get(BuyButton).onClick = BuyButtonFunc;
        UIEventListener.Get(ClosePart).onClick = ClosePartFunc;
    }


    void OnSliderChange(UISlider slider, UIInput input, UIUseMultiItem m_UIUseMultiItem)
    {
        Temp_maxValue = MaxCount;//当前可以购买最大数量
        // The slider's 0 to 1 value is scaled to a count; for example, 0.5 with MaxCount 7 gives
        // 3.5 before UIUsefulTool converts it.
        CurSelectCount = UIUsefulTool.ConvertFloatToInt(slider.value * Temp_maxValue);
        // The count is written back unless the user has focused an empty input, and setting the
        // value then runs the input handler.
        if (input.value != string.Empty || (!input.isSelected && input.value == string.Empty))
        {
            if (CurSelectCount == 0)
                CurSelectCount = 1;
            input.value = CurSelectCount+"";
        }


    }

    void OnInputChange(UISlider slider, UIInput input, UIUseMultiItem m_UIUseMultiItem)
    {
        Temp_maxValue = MaxCount;
        if (input.value != string.Empty)
        {
            CurSelectCount = int.Parse(input.value);

            if (CurSelectCount == 0)
                CurSelectCount = 1;
            // Zero becomes one and larger values are capped; for example, 12 with MaxCount 5 gives
            // 5, slider 1.0 and a cost of five units.
            if (CurSelectCount > MaxCount)
            {
                CurSelectCount = MaxCount;

            }
            m_Input.value = CurSelectCount.ToString();

            slider.value = (float)CurSelectCount / Temp_maxValue;

            var t_s5 = curprice_one * CurSelectCount;
            if (DataMgr.Instance.UserData.Alliance_Conri >= t_s5)
            {

                var t_s1 = "[" + "381600" + "]" + t_s5.ToString("N0") + "[-]";
                Lbl_Num.text = t_s1;
                BuyButton.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                var t_s1 = "[" + "FF2200" + "]" + t_s5.ToString("N0") + "[-]";
                Lbl_Num.text = t_s1;
                BuyButton.GetComponent<UIButton>().isEnabled = false;
            }

        }
    }

    void BuyButtonFunc(GameObject ob)
    {
        //响应买按钮
        gameObject.SetActive(false);
        // Sends the count the handlers last set, with the popup already hidden before the server
        // replies.
        AllianceShopMgr.Instance.c2s_league_shop_buy_item_request(CueSelect_Id, CurSelectCount);

    }
    void ClosePartFunc(GameObject ob)
    {
        // Clearing the input makes the next opening start from an empty field.
        m_Input.value = string.Empty;
        gameObject.SetActive(false);

    }

}
