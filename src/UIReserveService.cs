/*
 * Shows per-castle troop information in one panel: three castle tabs across the top, two tabs at
 * the bottom, and four bottom parts of which at most one is visible at a time. Part 0 lists active
 * army and traps, part 1 lists reserve troops with a call-up button, part 2 holds one slider row
 * per reserve type, and part 3 shows a call-up already in progress. Castle ids and tab names are
 * filled only when ArmyInfo_Response fires. That handler then selects a tab, which sets
 * CurSelectChityID and G_maxValue, opens the active-service tab and refreshes the top value
 * labels. The slider and input handlers record choices in SaveValue, which the start event sends.
 * Every cloned row goes into ItemGameobGroup so the next rebuild can destroy it first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIReserveService : UIBase
{
    /// <summary>
    /// Name of the prefab that Open requests from the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "ReserveServiceUI";
    /// <summary>
    /// Template row cloned for each entry in bottom parts 0, 1 and 3.
    /// </summary>
    private reserveService_Item x_reserveService_Item;
    /// <summary>
    /// Template row cloned once per reserve entry in the slider part (part 2).
    /// </summary>
    private Slider_Item x_Slider_Item;
    private UILabel lbl_Title;
    private UIButton Btn_return;
    private UIToggle Top_City_1;
    private UIToggle Top_City_2;
    private UIToggle Top_City_3;
    /// <summary>
    /// Click targets placed over tabs 2 and 3. MainUITableShow enables each one exactly when the
    /// matching tab's own collider is disabled, so a click lands on only one of them.
    /// </summary>
    private GameObject TipShowCollider_2;
    private GameObject TipShowCollider_3;

    private UILabel Top_City1_Name;
    private UILabel Top_City2_Name;
    private UILabel Top_City3_Name;

    private UILabel Top_City1_Name_enable;
    private UILabel Top_City2_Name_enable;
    private UILabel Top_City3_Name_enable;

    private UIToggle Bottom_activeService;
    private UIToggle Bottom_reserveService;
    private UILabel xianyiLable;
    private UILabel yubeiyiLable;
    private UILabel xianyiLable_en;
    private UILabel yubeiyiLable_en;

    private BottomPart_0 m_As_BottomPart_0;
    private Transform m_City_Army_Trans;
    private UILabel m_City_Army_lbl;
    private UIGrid m_City_Army_Grid;
    private Transform m_City_Trap_Trans;
    private UILabel m_City_Trap_lbl;
    private UIGrid m_City_Trap_Grid;
    private BottomPart_1 m_BottomPart_1;
    private BottomPart_2 m_BottomPart_2;
    private BottomPart_3 m_BottomPart_3;

    private UILabel Line_1_LableBG;
    private UILabel Line_2_LableBG;
    private UILabel Line_3_LableBG;
    private UILabel Line_4_LableBG;
    private UILabel Line_5_LableBG;

    private UILabel Line_1_Lable;
    private UILabel Line_2_Lable;
    private UILabel Line_3_Lable;
    private UILabel Line_4_Lable;
    private UILabel Line_5_Lable;

    private UISprite City_Sprite;
    private UILabel City_Name;

    /// <summary>
    /// Name of the castle shown in the top part, passed to ShowCallUpInfo when part 3 is shown.
    /// </summary>
    private string City_NameStr = string.Empty;
    /// <summary>
    /// GUID of the selected castle. It is cast to int to index most reserveServiceMgr dictionaries,
    /// but IsCalluping_State_Group is keyed by the uint directly. It stays 0 until a tab whose
    /// castle id is known is selected.
    /// </summary>
    private uint CurSelectChityID = 0;

    /// <summary>
    /// Castle GUIDs by tab slot, copied from CastlesInfo order by MainUITableShow. A value of 0
    /// means no castle has been seen at that slot. Nothing here sets them back to 0 when the castle
    /// count drops.
    /// </summary>
    private uint city_1_ID = 0;
    private uint city_2_ID = 0;
    private uint city_3_ID = 0;

    /// <summary>
    /// Every row cloned into any bottom part. DestroyItem destroys and empties it before any part
    /// is rebuilt.
    /// </summary>
    private List<GameObject> ItemGameobGroup = new List<GameObject>();
    /// <summary>
    /// Army config id mapped to the count chosen on that army's slider. It is cleared each time
    /// part 2 opens, and its nonzero entries become the call-up request.
    /// </summary>
    private Dictionary<int, int> SaveValue = new Dictionary<int, int>();
    /// <summary>
    /// Total call-up cap for the selected castle, read from G_maxValueByCity. It is kept from the
    /// previous castle when the new castle has no entry.
    /// </summary>
    private int G_maxValue = 0;
    private int curCityIndex;
    /// <summary>
    /// Remaining capacity, equal to G_maxValue minus the sum of SaveValue. ReChangeValue recomputes
    /// it, and it resets to G_maxValue on tab selection and when part 2 opens.
    /// </summary>
    private int Can_Select_MaxValue;
    /// <summary>
    /// ChangeValue is the sum of chosen counts and Sel_Time is the total build time; ReChangeValue
    /// rebuilds both from scratch each time it runs.
    /// </summary>
    private int ChangeValue = 0;
    private int Sel_Time = 0;
    /// <summary>
    /// Per-row cap, min(G_maxValue, the row's ArmyNum), recomputed at the start of each slider or
    /// input change.
    /// </summary>
    private int Temp_maxValue = 0;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The load is asynchronous, and the loaded objects arrive in onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    /// <summary>
    /// 调用UIAllEvent事件
    /// </summary>
    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener. Keep the two lists
        // paired so that no handler stays attached after the panel is gone.
        EventSysteam.ArmyInfo_Response += ArmyInfo_ResponseFunc;
        EventSysteam.callupUIButtonOnclick += callupUIButtonOnclickFunc;
        EventSysteam.Start_callupButtonOnclick += Start_callupButtonOnclickFunc;
        EventSysteam.callup_response += callup_responseFunc;
        EventSysteam.callup_complete += callup_completeFunc;
        EventSysteam.OnFireArmy += OnFireArmy;
    }

    private void ArmyInfo_ResponseFunc(proto.new_message.internal_operate_type currentType)
    {
        // MainUITableShow must run first so the tab ids are nonzero when Top_ToggleChange reads
        // them. RechangeCityTab then finds the index of the castle whose GUID equals
        // DataMgr.CCastleGuid.
        MainUITableShow();
        RechangeCityTab();
        if (curCityIndex == 0)
        {
            // The toggle is set on before the call because Top_ToggleChange acts only on a toggle
            // whose value is true.
            Top_City_1.GetComponent<UIToggle>().value = true;
            Top_ToggleChange(Top_City_1.gameObject);
        }
        else if (curCityIndex == 1)
        {
            Top_City_2.GetComponent<UIToggle>().value = true;
            Top_ToggleChange(Top_City_2.gameObject);
        }
        else if (curCityIndex == 2)
        {
            Top_City_3.GetComponent<UIToggle>().value = true;
            Top_ToggleChange(Top_City_3.gameObject);
        }
        else
        {
            // Reached only when the matching castle sits at index 3 or beyond, which has no tab.
            Debug.LogError("NO FIND" + curCityIndex);
        }
    }

    private void RechangeCityTab()
    {
        // When several castles match, the last one wins. When none match, curCityIndex keeps its
        // previous value, which is initially 0.
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            if (DataMgr.CCastleGuid == DataMgr.Instance.CastlesInfo[i].GUID)
            {
                curCityIndex = i;
            }
        }
    }
    /// <summary>
    /// 加载完Prefab的回调，在这里进行填充数据
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        // InitPage must run first to bind these parts. Starting with all parts hidden lets the
        // activeSelf guards in Bottom_ToggleChange pass on the first tab click.
        m_As_BottomPart_0.gameObject.SetActive(false);
        m_BottomPart_1.gameObject.SetActive(false);
        m_BottomPart_2.gameObject.SetActive(false);
        m_BottomPart_3.gameObject.SetActive(false);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.ArmyInfo_Response -= ArmyInfo_ResponseFunc;
        EventSysteam.callupUIButtonOnclick -= callupUIButtonOnclickFunc;
        EventSysteam.Start_callupButtonOnclick -= Start_callupButtonOnclickFunc;
        EventSysteam.callup_response -= callup_responseFunc;
        EventSysteam.callup_complete -= callup_completeFunc;
        EventSysteam.OnFireArmy -= OnFireArmy;
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        x_reserveService_Item = null;
        x_Slider_Item = null;
        Btn_return = null;
        lbl_Title = null;
        Top_City_1 = null;
        Top_City_2 = null;
        Top_City_3 = null;
        TipShowCollider_2 = null;
        TipShowCollider_3 = null;
        Bottom_activeService = null;
        Bottom_reserveService = null;
        m_As_BottomPart_0 = null;
        m_BottomPart_1 = null;
        m_BottomPart_2 = null;
        m_BottomPart_3 = null;
        Line_1_Lable = null;
        Line_2_Lable = null;
        Line_3_Lable = null;
        Line_4_Lable = null;
        City_Name = null;
        City_Sprite = null;
        Top_City1_Name = null;
        Top_City2_Name = null;
        Top_City3_Name = null;
        Top_City1_Name_enable = null;
        Top_City2_Name_enable = null;
        Top_City3_Name_enable = null;
        xianyiLable = null;
        yubeiyiLable = null;
        Line_1_LableBG = null;
        Line_2_LableBG = null;
        Line_3_LableBG = null;
        Line_4_LableBG = null;
        base.Dispose();
    }


    private void callup_completeFunc()
    {
        // Shows a completion notice, then raises UpdataRsUI for listeners elsewhere.
        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_38"));
        EventSysteam.Raise_UpdataRsUI();
    }

    private void OnFireArmy(proto.new_message.s2c_create_fire_army_trap_response resp)
    {
    }

    /// <summary>
    /// 地点1，地点二，地点三发生变化的时候触发数据请求
    /// </summary>
    private void RaiseUpdata()
    {
        // Forwards to EventSysteam.Raise_UpdataRsUI without changing any state here.
        EventSysteam.Raise_UpdataRsUI();
    }

    #region 按钮具体方法
    /// <summary>
    /// 右侧UI界面刷新
    /// </summary>
    private void SetmainUIInfoShow()
    {
        // The selected castle must be a key in all three count dictionaries; indexing a missing
        // key throws KeyNotFoundException.
        int MyarmyCount = reserveServiceMgr.Instance.AllCity_army_CountByCityID[(int)CurSelectChityID];


        UserCastleInfo CurSelectCityInfo = DataMgr.Instance.GetCastleInfoByGuid(CurSelectChityID);

        // The N0 format adds the current culture's group separator, so 12345 troops out of 20000
        // gives "12,345/20,000".
        string MyarmyCountStr = string.Format("{0:N0}/{1:N0}", MyarmyCount, CurSelectCityInfo.TroopMaxNum);

        // Used hires equal max minus left. For example, Max_League_Hire_Num 10 and
        // Left_League_Hire_Num 4 give "6/10".
        string LeaguearmyCountStr = string.Format("{0:N0}/{1:N0}",(CurSelectCityInfo.Max_League_Hire_Num-CurSelectCityInfo.Left_League_Hire_Num),CurSelectCityInfo.Max_League_Hire_Num);
        int trapCount = reserveServiceMgr.Instance.AllCity_Trap_CountByCityID[(int)CurSelectChityID];
        string trapCountStr = string.Format("{0:N0}/h", CurSelectCityInfo.Res_food.ExpendNum);

        int hurt_Count = reserveServiceMgr.Instance.AllCity_hurt_count_CountByCityID[(int)CurSelectChityID];
        string hurt_Str = string.Format("{0:N0}/{1:N0}", hurt_Count, CurSelectCityInfo.HurtMaxNum);
        string BarbarianArmyCountStr = string.Format("{0:N0}/{1:N0}",(CurSelectCityInfo.Max_Barbarian_Hire_Num-CurSelectCityInfo.Left_Barbarian_Hire_Num),CurSelectCityInfo.Max_Barbarian_Hire_Num);

        // The five value labels pair with the five title labels that InitPage sets (army_info_15,
        // 33, 16, 18 and 32).
        Line_1_Lable.text = MyarmyCountStr;
        Line_2_Lable.text = LeaguearmyCountStr;
        Line_3_Lable.text = trapCountStr;
        Line_4_Lable.text = hurt_Str;
        Line_5_Lable.text = BarbarianArmyCountStr;

    }
    //呼叫请求成功后的回调方法
    private void callup_responseFunc()
    {
        // Once the call-up request is accepted, switches to part 3 and rebuilds its rows.
        ShowCallUpStateUI();
    }

    //真正呼叫按钮的的回调方法
    private void Start_callupButtonOnclickFunc()
    {
        // 发送数量到逻辑层；
        List<proto.new_message.army_num_info> Temp_list = new List<proto.new_message.army_num_info>();
        // Only armies with a nonzero chosen count are sent. all_count carries the chosen count,
        // and hurt_count and normal_count are sent as 0.
        foreach (KeyValuePair<int, int> Temp_ID_COUNT in SaveValue)
        {
            if (Temp_ID_COUNT.Value != 0)
            {
                proto.new_message.army_num_info m_army_num_info = new proto.new_message.army_num_info();
                m_army_num_info.config_id = Temp_ID_COUNT.Key;
                m_army_num_info.all_count = Temp_ID_COUNT.Value;
                m_army_num_info.hurt_count = 0;
                m_army_num_info.normal_count = 0;
                Temp_list.Add(m_army_num_info);
            }
        }
        // The request is tagged with the selected castle id cast to int.
        reserveServiceMgr.Instance.s2c_callup_request((int)CurSelectChityID,Temp_list);
    }
    /// <summary>
    /// 当界面Label调整值时（保留集结界面最后调整的值）
    /// </summary>
    /// <param name="Save_sliderItem"></param>
    private void ReChangeValue(Slider_Item Save_sliderItem)
    {
        // Stores this row's latest count, then recomputes the totals over every entry, so each
        // army's count is counted once however often its slider moves.
        if (SaveValue.ContainsKey(Save_sliderItem.ArmyID))
        {
            SaveValue[Save_sliderItem.ArmyID] = Save_sliderItem.CurSelectCount;
        }
        else
        {
            SaveValue.Add(Save_sliderItem.ArmyID, Save_sliderItem.CurSelectCount);
        }
        ChangeValue = 0;
        Sel_Time = 0;

        foreach (var VARIABLE in SaveValue)
        {
            ChangeValue += VARIABLE.Value;
            // Build time is the per-unit "bulidtime" value from the fight_arms config times the
            // chosen count, summed over all armies. int.Parse throws if that config value is not
            // an integer.
            Sel_Time += int.Parse(ConfigMgr.Instance.getValue(VARIABLE.Key, "bulidtime", "fight_arms")) * VARIABLE.Value;
        }
        // Example: G_maxValue 100 with chosen counts 30 and 20 leaves 50.
        Can_Select_MaxValue = G_maxValue - ChangeValue;
        // The shown denominator is the castle's TroopMaxNum minus its current army count, which is
        // a different value from G_maxValue.
        string Dispay_Str = String.Format("{0}/{1}", ChangeValue, (DataMgr.Instance.GetCastleInfoByGuid(CurSelectChityID).TroopMaxNum-reserveServiceMgr.Instance.AllCity_army_CountByCityID[(int)CurSelectChityID]));
        m_BottomPart_2.NumShow.text = Dispay_Str;
        // Adds 10% and rounds up. A total of 100 gives 110, and 7 gives ceil(7.7) = 8.
        Sel_Time = Mathf.CeilToInt(Sel_Time * 1.1f);
        m_BottomPart_2.MaxNumShow.text = UIUsefulTool.FormatTimeStr(Sel_Time);
    }
    /// <summary>
    /// 最小值、最大值限制
    /// </summary>
    /// <param name="slider"></param>
    /// <param name="input"></param>
    /// <param name="m_sliderItem"></param>
    private void OnInputChange(UISlider slider, UIInput input, Slider_Item m_sliderItem)
    {
        // Each row is capped by the smaller of the global cap and the row's own reserve count. For
        // example, G_maxValue 100 and ArmyNum 40 give 40.
        Temp_maxValue = G_maxValue;
        if (m_sliderItem.ArmyNum < Temp_maxValue)
        {
            Temp_maxValue = m_sliderItem.ArmyNum;
        }

        // An empty field leaves CurSelectCount unchanged. Otherwise the text is parsed with
        // int.Parse, which throws on non-numeric text.
        if (input.value != string.Empty)
        {
            // The Can_Select_MaxValue clamp below runs only once this army already has an entry in
            // SaveValue. For an army's first edit, only the write-back and ReChangeValue follow.
            m_sliderItem.CurSelectCount = int.Parse(input.value);
        }
        //只有下面占位有数的情况下判断ing
        if (SaveValue.ContainsKey(m_sliderItem.ArmyID))
        {
            //当数量不足一个占位数的时候不进行加减
            if (m_sliderItem.CurSelectCount - SaveValue[m_sliderItem.ArmyID] > Can_Select_MaxValue)
            {
                //第一次占位的情况赋值为最大可占位数
                if (SaveValue[m_sliderItem.ArmyID] == 0)
                {
                    // Both branches give the saved value plus Can_Select_MaxValue. Example:
                    // G_maxValue 100, this row saved 30 and another row 20, so Can_Select_MaxValue
                    // is 50. Typing 100 gives 100 - 30 = 70, which exceeds 50, so the count
                    // becomes 80 before the per-row cap applies.
                    m_sliderItem.CurSelectCount = Can_Select_MaxValue;
                }
                else
                {
                    //非第一次的情况下赋值为原占位值+可占位数
                    m_sliderItem.CurSelectCount = SaveValue[m_sliderItem.ArmyID] + Can_Select_MaxValue;
                }
            }
            //进军的总兵力不可以超过G_maxValue
            if (m_sliderItem.CurSelectCount > Temp_maxValue)
            {
                // After clamping, the count is written back to the input. The slider is set to
                // count / Temp_maxValue, for example 40 / 80 = 0.5. ReChangeValue then records the
                // count and refreshes the totals.
                m_sliderItem.CurSelectCount = Temp_maxValue;
            }

        }
        //将数据模型中的值回写给Label
        m_sliderItem.m_Input.value = m_sliderItem.CurSelectCount.ToString();

        //Label输入的过程中更改进度条的值
        slider.value = (float)m_sliderItem.CurSelectCount / Temp_maxValue;
        //重写设置下面总和数
        ReChangeValue(m_sliderItem);
    }
    /// <summary>
    /// slider值改变
    /// </summary>
    /// <param name="slider"></param>
    /// <param name="input"></param>
    /// <param name="m_Slider_Item"></param>
    public void OnSliderChange(UISlider slider, UIInput input, Slider_Item m_Slider_Item)
    {
        // Recomputes the same per-row cap as OnInputChange so the two handlers agree on scale.
        Temp_maxValue = G_maxValue;
        if (m_Slider_Item.ArmyNum < Temp_maxValue)
        {
            Temp_maxValue = m_Slider_Item.ArmyNum;
        }

        // The slider fraction is scaled to a count, for example 0.5 × 80 = 40, and converted with
        // UIUsefulTool.ConvertFloatToInt.
        m_Slider_Item.CurSelectCount = UIUsefulTool.ConvertFloatToInt(slider.value * Temp_maxValue);

        // Writes the count into the input unless the field is empty while focused, so a user who
        // clears the field to type is not overwritten. Writing input.value runs the input's
        // onChange delegate, OnInputChange, which clamps the count and records it in SaveValue.
        if ((input.value != string.Empty) || (!input.isSelected && (input.value == string.Empty)))
        {
            //方式一：绑定在onChanged事件上
            input.value = m_Slider_Item.CurSelectCount.ToString();
        }
    }

    /// <summary>
    /// 出兵界面显示（刷新每个数据栏）
    /// </summary>
    private void callupUIButtonOnclickFunc()
    {
        // Part 2 (sliders) is shown alone while choosing counts.
        m_As_BottomPart_0.gameObject.SetActive(false);
        m_BottomPart_1.gameObject.SetActive(false);
        m_BottomPart_2.gameObject.SetActive(true);
        m_BottomPart_3.gameObject.SetActive(false);

        /* 销毁中心的所有Item*/
        DestroyItem();
        // Clears selections and resets remaining capacity so each opening of part 2 starts from
        // zero.
        SaveValue.Clear();
        Can_Select_MaxValue = G_maxValue;
        foreach (var VARIABLE in reserveServiceMgr.Instance.ReserveService_list)
        {
            // One slider row is cloned per reserve entry, parented under part 2's grid at zero
            // position and unit scale.
            GameObject ItemInfo = (GameObject)GameObject.Instantiate(x_Slider_Item.gameObject);
            ItemInfo.transform.parent = m_BottomPart_2.my_Grid.transform;
            ItemInfo.transform.localPosition = Vector3.zero;
            ItemInfo.transform.localScale = Vector3.one;

            // The row name is 1000000 minus config_id, so config_id 1005 gives "998995".
            ItemInfo.name = (1000000 - VARIABLE.config_id).ToString();

            SetIemtSliderInfo(ItemInfo.GetComponent<Slider_Item>(), VARIABLE);
            ItemGameobGroup.Add(ItemInfo);
            Slider_Item m_Slider_Item = ItemInfo.GetComponent<Slider_Item>();
            // EventDelegate resolves its method by name string, so renaming OnSliderChange or
            // OnInputChange breaks these bindings without a compile error. The three parameters
            // fill the handler's (slider, input, item) arguments in order.
            EventDelegate OnSliderDelegate = new EventDelegate(this, "OnSliderChange");
            OnSliderDelegate.parameters[0] = new EventDelegate.Parameter(m_Slider_Item.m_Slider);
            OnSliderDelegate.parameters[1] = new EventDelegate.Parameter(m_Slider_Item.m_Input);
            OnSliderDelegate.parameters[2] = new EventDelegate.Parameter(m_Slider_Item);
            m_Slider_Item.m_Slider.onChange.Add(OnSliderDelegate);

            EventDelegate OnInputDelegate = new EventDelegate(this, "OnInputChange");
            OnInputDelegate.parameters[0] = new EventDelegate.Parameter(m_Slider_Item.m_Slider);
            OnInputDelegate.parameters[1] = new EventDelegate.Parameter(m_Slider_Item.m_Input);
            OnInputDelegate.parameters[2] = new EventDelegate.Parameter(m_Slider_Item);
            m_Slider_Item.m_Input.onChange.Add(OnInputDelegate);
        }
        // Asks the grid to lay out the new rows on its next update.
        m_BottomPart_2.my_Grid.repositionNow = true;
    }

    private void SetIemtSliderInfo(Slider_Item m_Slider_Item, proto.new_message.army_num_info army_Info)
    {
        // ArmyID keys SaveValue, and ArmyNum (all_count) becomes the row's own cap in
        // Temp_maxValue.
        m_Slider_Item.ArmyID = army_Info.config_id;
        m_Slider_Item.ArmyNum = army_Info.all_count;
        m_Slider_Item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(army_Info.config_id);
        m_Slider_Item.ArmyTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(army_Info.config_id);
        // The service label shows normal_count under the army_info_21 caption.
        m_Slider_Item.transform.FindChild("InfoGroup/service").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), army_Info.normal_count);

        getElement<UISprite>(m_Slider_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
            FGetTableValue.Get_Arms_Icon(army_Info.config_id);
    }
    /// <summary>
    /// 所有界面初始化数据
    /// </summary>
    private void InitPage()
    {
        // Each path must match the loaded prefab's hierarchy, because all later methods use these
        // references without checking them.
        lbl_Title = getElement<UILabel>("TopTitle/Bg/lbl_Title");
        lbl_Title.text = I18N.T("army_info_5");
        x_reserveService_Item = getElement<reserveService_Item>("x_reserveService_Item");
        x_Slider_Item = getElement<Slider_Item>("x_Slider_Item");
        Btn_return = getElement<UIButton>("TopTitle/Btn_Return");
        Top_City_1 = getElement<UIToggle>("TabGroup/Top/Btn_City_01");
        Top_City_2 = getElement<UIToggle>("TabGroup/Top/Btn_City_02");
        Top_City_3 = getElement<UIToggle>("TabGroup/Top/Btn_City_03");
        TipShowCollider_2 = getChild("TabGroup/Top/TipsCollider02").gameObject;
        TipShowCollider_3 = getChild("TabGroup/Top/TipsCollider03").gameObject;



        Bottom_activeService = getElement<UIToggle>("TabGroup/Bottom/Btn_activeService");
        Bottom_reserveService = getElement<UIToggle>("TabGroup/Bottom/Btn_reserveService");
        xianyiLable = getElement<UILabel>("TabGroup/Bottom/Btn_activeService/Label");
        yubeiyiLable = getElement<UILabel>("TabGroup/Bottom/Btn_reserveService/Label");
        xianyiLable_en = getElement<UILabel>("TabGroup/Bottom/Btn_activeService/Btn_All_enable/Label");
        yubeiyiLable_en = getElement<UILabel>("TabGroup/Bottom/Btn_reserveService/Btn_All_enable/Label");
        
        xianyiLable.text =  I18N.T("army_info_28");
        yubeiyiLable.text = I18N.T("army_info_21");
        xianyiLable_en.text = I18N.T("army_info_28");
        yubeiyiLable_en.text = I18N.T("army_info_21");

        Line_1_LableBG = getElement<UILabel>("TopPart/ProInfoGroup/Line_a/Title");
        Line_2_LableBG = getElement<UILabel>("TopPart/ProInfoGroup/Line_b/Title");
        Line_3_LableBG = getElement<UILabel>("TopPart/ProInfoGroup/Line_c/Title");
        Line_4_LableBG = getElement<UILabel>("TopPart/ProInfoGroup/Line_d/Title");
        Line_5_LableBG = getElement<UILabel>("TopPart/ProInfoGroup/Line_e/Title");

        Line_1_LableBG.text =  I18N.T("army_info_15");
        Line_2_LableBG.text =  I18N.T("army_info_33");
        Line_3_LableBG.text =  I18N.T("army_info_16");
        Line_4_LableBG.text =  I18N.T("army_info_18");
        Line_5_LableBG.text =  I18N.T("army_info_32");

        // Part 0 holds two blocks, army and trap, each with a label and a grid.
        // Bottom_ToggleChange fills them and shifts the trap block down.
        m_As_BottomPart_0 = getElement<BottomPart_0>("BottomDifferent/As_BottomPart_0");
        Transform UIGrid = m_As_BottomPart_0.transform.FindChild("ScrollView/UIGrid");
        m_City_Army_Trans = UIGrid.FindChild("Army_TipsBg");
        m_City_Army_lbl = getElement<UILabel>(UIGrid, "Army_TipsBg/Label");
        m_City_Army_Grid = getElement<global::UIGrid>(UIGrid, "Army_TipsBg/Grid");
        m_City_Trap_Trans = UIGrid.FindChild("Trap_TipsBg");
        m_City_Trap_lbl = getElement<UILabel>(UIGrid, "Trap_TipsBg/Label");
        m_City_Trap_Grid = getElement<global::UIGrid>(UIGrid, "Trap_TipsBg/Grid");

        m_BottomPart_1 = getElement<BottomPart_1>("BottomDifferent/Rs_BottomPart_1");
        m_BottomPart_2 = getElement<BottomPart_2>("BottomDifferent/Rs_BottomPart_2");
        m_BottomPart_3 = getElement<BottomPart_3>("BottomDifferent/Rs_BottomPart_3");

        Line_1_Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_a/value");
        Line_2_Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_b/value");
        Line_3_Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_c/value");
        Line_4_Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_d/value");
        Line_5_Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_e/value");

        City_Name = getElement<UILabel>("TopPart/CityGroup/NameBg/Label");

        City_Sprite = getElement<UISprite>("TopPart/CityGroup");

        Top_City1_Name = getElement<UILabel>("TabGroup/Top/Btn_City_01/Label");
        Top_City2_Name = getElement<UILabel>("TabGroup/Top/Btn_City_02/Label");
        Top_City3_Name = getElement<UILabel>("TabGroup/Top/Btn_City_03/Label");

        Top_City1_Name_enable = getElement<UILabel>("TabGroup/Top/Btn_City_01/Btn_All_enable/Label");
        Top_City2_Name_enable = getElement<UILabel>("TabGroup/Top/Btn_City_02/Btn_All_enable/Label");
        Top_City3_Name_enable = getElement<UILabel>("TabGroup/Top/Btn_City_03/Btn_All_enable/Label");
        // Tabs 2 and 3 start with placeholder captions. MainUITableShow overwrites them with
        // castle names when those castles exist.
        Top_City2_Name.text = I18N.T("city_info_15");
        Top_City2_Name_enable.text = I18N.T("city_info_15");
        Top_City3_Name.text = I18N.T("city_info_16");
        Top_City3_Name_enable.text = I18N.T("city_info_16");

        // The close button is bound by the method name "Btn_CloseUIPanel".
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");

        // All three tabs share one handler, which branches on the clicked object's name.
        UIEventListener.Get(Top_City_1.gameObject).onClick = Top_ToggleChange;
        UIEventListener.Get(Top_City_2.gameObject).onClick = Top_ToggleChange;
        UIEventListener.Get(Top_City_3.gameObject).onClick = Top_ToggleChange;

        UIEventListener.Get(Bottom_activeService.gameObject).onClick = Bottom_ToggleChange;
        UIEventListener.Get(Bottom_reserveService.gameObject).onClick = Bottom_ToggleChange;

        // Both tip colliders share one handler, which branches on the object name.
        UIEventListener.Get(TipShowCollider_2).onClick = TipShowColliderFunc;
        UIEventListener.Get(TipShowCollider_3).onClick = TipShowColliderFunc;


    }

    private void Top_ToggleChange(GameObject go)
    {
        // Acts only when the clicked toggle is now on. A zero tab id, or a castle missing from
        // G_maxValueByCity, leaves the previous castle or cap in place.
        if ((go.name == "Btn_City_01") && go.GetComponent<UIToggle>().value)
        {
            if (city_1_ID != 0)
            {
                CurSelectChityID = city_1_ID;
                if (reserveServiceMgr.Instance.G_maxValueByCity.ContainsKey((int)CurSelectChityID))
                {
                    G_maxValue = reserveServiceMgr.Instance.G_maxValueByCity[(int) CurSelectChityID];
                    Can_Select_MaxValue = G_maxValue;
                }
            }
            // Forces the active-service tab on and hides part 0 so the activeSelf guard in
            // Bottom_ToggleChange passes. This makes part 0 rebuild for the newly chosen castle.
            Bottom_activeService.GetComponent<UIToggle>().value = true;
            m_As_BottomPart_0.gameObject.SetActive(false);
            Bottom_ToggleChange(Bottom_activeService.gameObject);
            // With no castle at this slot, returns before the castle picture, name and top value
            // labels are refreshed.
            if (DataMgr.Instance.CastlesInfo.Count <= 0)
            {
                return;
            }
          
            // The castle picture is chosen from the castle's level.
            City_Sprite.spriteName = reserveServiceMgr.Instance.GetCitySpriteResStr(DataMgr.Instance.CastlesInfo[0].Level);
            City_Name.text = DataMgr.Instance.CastlesInfo[0].Name;
            City_NameStr = DataMgr.Instance.CastlesInfo[0].Name;
        }
        else if ((go.name == "Btn_City_02") && go.GetComponent<UIToggle>().value)
        {
            if (city_2_ID != 0)
            {
                CurSelectChityID = city_2_ID;
                if (reserveServiceMgr.Instance.G_maxValueByCity.ContainsKey((int)CurSelectChityID))
                {
                    G_maxValue = reserveServiceMgr.Instance.G_maxValueByCity[(int) CurSelectChityID];
                    Can_Select_MaxValue = G_maxValue;
                }
            }
            Bottom_activeService.GetComponent<UIToggle>().value = true;
            m_As_BottomPart_0.gameObject.SetActive(false);
            Bottom_ToggleChange(Bottom_activeService.gameObject);
            if (DataMgr.Instance.CastlesInfo.Count <= 1)
            {
                return;
            }

            City_Sprite.spriteName = reserveServiceMgr.Instance.GetCitySpriteResStr(DataMgr.Instance.CastlesInfo[1].Level);
            City_Name.text = DataMgr.Instance.CastlesInfo[1].Name;
            City_NameStr = DataMgr.Instance.CastlesInfo[1].Name;
        }
        else if ((go.name == "Btn_City_03") && go.GetComponent<UIToggle>().value)
        {
            if (city_3_ID != 0)
            {
                CurSelectChityID = city_3_ID;
                if (reserveServiceMgr.Instance.G_maxValueByCity.ContainsKey((int)CurSelectChityID))
                {
                    G_maxValue = reserveServiceMgr.Instance.G_maxValueByCity[(int) CurSelectChityID];
                    Can_Select_MaxValue = G_maxValue;
                }
            }
            Bottom_activeService.GetComponent<UIToggle>().value = true;
            m_As_BottomPart_0.gameObject.SetActive(false);
            Bottom_ToggleChange(Bottom_activeService.gameObject);
            if (DataMgr.Instance.CastlesInfo.Count <= 2)
            {
                return;
            }

            City_Sprite.spriteName = reserveServiceMgr.Instance.GetCitySpriteResStr(DataMgr.Instance.CastlesInfo[2].Level);
            City_Name.text = DataMgr.Instance.CastlesInfo[2].Name;
            City_NameStr = DataMgr.Instance.CastlesInfo[2].Name;
        }
        // Also reached when no branch matched, for example a toggle clicked off; the labels are
        // then refreshed for the current castle.
        SetmainUIInfoShow();
    }
    //呼叫的时候设置Item情况
    private void SetCallUp_NoCall_ItemShow(reserveService_Item m_reserveService_Item, proto.new_message.army_num_info RS_army_Info)
    {
        // Builds a part 3 row for a reserve type that is not being called up: no call-up text, and
        // the count label shows all_count.
        m_reserveService_Item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(RS_army_Info.config_id);
        m_reserveService_Item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(RS_army_Info.config_id);
        m_reserveService_Item.Line1.SetActive(false);
        m_reserveService_Item.Line2.SetActive(true);
        m_reserveService_Item.reserveServiceShow.gameObject.SetActive(false);
        m_reserveService_Item.DefTypeTitle.text = I18N.T("army_info_21");
        m_reserveService_Item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), RS_army_Info.all_count);

        getElement<UISprite>(m_reserveService_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
            FGetTableValue.Get_Arms_Icon(RS_army_Info.config_id);
    }
    //呼叫的时候设置Item情况

    private void SetCallUp_ItemShow(reserveService_Item m_reserveService_Item, proto.new_message.army_num_info RSCallUp_army_Info, uint RS_armyCount = 0)
    {
        // RS_armyCount defaults to 0. ShowCallUpStateUI calls this once with the default and again
        // with the reserve count when it finds a reserve entry with the same config id.
        m_reserveService_Item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(RSCallUp_army_Info.config_id);
        m_reserveService_Item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(RSCallUp_army_Info.config_id);
        m_reserveService_Item.Line1.SetActive(false);
        m_reserveService_Item.Line2.SetActive(true);
        m_reserveService_Item.reserveServiceShow.gameObject.SetActive(true);
        m_reserveService_Item.DefTypeTitle.text = I18N.T("army_info_21");
        m_reserveService_Item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), RS_armyCount);
        string msg = reserveServiceMgr.Instance.GetArmyTypeName(RSCallUp_army_Info.config_id);
        int num = RSCallUp_army_Info.all_count;
        // The army_info_26 format receives the call-up count as argument 0 and the type name as
        // argument 1.
        string TempStr = string.Format(I18N.T("army_info_26"), num, msg);
        m_reserveService_Item.reserveServiceShow.text = TempStr;

        getElement<UISprite>(m_reserveService_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
            FGetTableValue.Get_Arms_Icon(RSCallUp_army_Info.config_id);
    }

    /// <summary>
    /// PartType picks a layout from the CarListType values. All cases show the configured
    /// description and grade icon; they differ in the title key and in the count label's caption.
    /// </summary>
    private void Set_reserveService_Item_Show(reserveService_Item m_reserveService_Item, proto.new_message.army_num_info RS_army_Info, uint PartType)
    {
        m_reserveService_Item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(RS_army_Info.config_id);
        m_reserveService_Item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(RS_army_Info.config_id);
        // The item keeps the army record it was built from.
        m_reserveService_Item.Info = RS_army_Info;
        switch (PartType)
        {
            case (uint)CarListType.arms:// partType为0 代表军队
                
                m_reserveService_Item.Line1.SetActive(false);
                m_reserveService_Item.Line2.SetActive(true);
                m_reserveService_Item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(RS_army_Info.config_id, "description_key", "fight_arms"));
                // Passes the description label to UIUsefulTool.DisposeLabelClamp after setting its
                // text.
                UIUsefulTool.DisposeLabelClamp(m_reserveService_Item.reserveServiceShow);
                m_reserveService_Item.DefTypeTitle.text = I18N.T("army_info_20");
                m_reserveService_Item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_28"), RS_army_Info.normal_count);

                getElement<UISprite>(m_reserveService_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
                    FGetTableValue.Get_Arms_Icon(RS_army_Info.config_id);
                break;
            case (uint)CarListType.heros:// partType为1 代表将领
                m_reserveService_Item.Line1.SetActive(false);
                m_reserveService_Item.Line2.SetActive(true);

                m_reserveService_Item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(RS_army_Info.config_id, "description_key", "fight_arms"));
                UIUsefulTool.DisposeLabelClamp(m_reserveService_Item.reserveServiceShow);
                m_reserveService_Item.DefTypeTitle.text = I18N.T("army_info_20");
                m_reserveService_Item.CountLable.text = string.Format("{0}{1:N0}", I18N.T("hero_name_3"), RS_army_Info.normal_count);

                getElement<UISprite>(m_reserveService_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
                    FGetTableValue.Get_Arms_Icon(RS_army_Info.config_id);
                break;
            case (uint)CarListType.fortresses:// partType为2 代表陷阱
                m_reserveService_Item.Line1.SetActive(false);
                m_reserveService_Item.Line2.SetActive(true);

                m_reserveService_Item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(RS_army_Info.config_id, "description_key", "fight_arms"));
                UIUsefulTool.DisposeLabelClamp(m_reserveService_Item.reserveServiceShow);
                m_reserveService_Item.DefTypeTitle.text = I18N.T("army_info_21");
                m_reserveService_Item.CountLable.text = string.Format("{0}{1:N0}",I18N.T("army_info_21"),RS_army_Info.normal_count);
                getElement<UISprite>(m_reserveService_Item.transform, "IconGroup/Icon/Rank/grade").spriteName =
                    FGetTableValue.Get_Arms_Icon(RS_army_Info.config_id);
                break;
            default:
                // An unmatched PartType is only logged, so the row keeps just its icon, type name
                // and Info.
                Log.E("界面类型错误！PartType=", PartType);
                break;

        }

    }
    /// <summary>
    /// 销毁当前界面所有Item物体
    /// </summary>
    private void DestroyItem()
    {
        // Unity's Destroy takes effect at the end of the frame. The list is cleared at once so
        // rows cloned afterwards are tracked alone.
        if (ItemGameobGroup.Count > 0)
        {
            foreach (var VARIABLE in ItemGameobGroup)
            {
                Destroy(VARIABLE);
            }
        }
        ItemGameobGroup.Clear();
    }

    private void Bottom_ToggleChange(GameObject go)
    {
        // Rebuilds part 0 only when the active-service tab is on and part 0 is hidden, so clicking
        // the tab again while it shows does not rebuild.
        if ((go.name == "Btn_activeService") && go.GetComponent<UIToggle>().value && !m_As_BottomPart_0.gameObject.activeSelf)
        {
            DestroyItem();
            m_As_BottomPart_0.gameObject.SetActive(true);
            m_BottomPart_1.gameObject.SetActive(false);
            m_BottomPart_2.gameObject.SetActive(false);
            m_BottomPart_3.gameObject.SetActive(false);
            // Closes the UI_Empty page before possibly reopening it below through
            // whetherOpenSpacePage.
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            /* 服务器下发进行赋值*/
            if (reserveServiceMgr.Instance.AllCity_army_InfoByCityID.ContainsKey((int)CurSelectChityID))
            {
                int Group_Count = 0;
                int Army_Count = 0;
                int Trap_Count = 0;
                int All_Count = 0;
                // All_Count adds all_count for every entry, including those skipped, while rows
                // are made only for entries with a positive normal_count.
                foreach (var VARIABLE in reserveServiceMgr.Instance.AllCity_army_InfoByCityID[(int)CurSelectChityID].army_InfoGroup)
                {
                    All_Count += VARIABLE.all_count;
                    if (VARIABLE.normal_count <= 0)
                    {
                        
                        continue;
                    }
                    else
                    {
                        Group_Count++;
                        Army_Count += VARIABLE.normal_count;
                        GameObject ItemInfo = GameObject.Instantiate(x_reserveService_Item.gameObject) as GameObject;
                        ItemInfo.transform.parent = m_City_Army_Grid.transform;
                        ItemInfo.transform.localPosition = Vector3.zero;
                        ItemInfo.transform.localScale = Vector3.one;
                        ItemInfo.name = (1000000 - VARIABLE.config_id).ToString();
                        Set_reserveService_Item_Show(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE, (uint)CarListType.arms);
                        ItemGameobGroup.Add(ItemInfo);
                    }

                }
                foreach (var VARIABLE in reserveServiceMgr.Instance.AllCity_army_InfoByCityID[(int)CurSelectChityID].trap_InfoGroup)
                {
                    All_Count += VARIABLE.all_count;
                    if (VARIABLE.normal_count <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        Trap_Count += VARIABLE.normal_count;
                        GameObject ItemInfo = GameObject.Instantiate(x_reserveService_Item.gameObject) as GameObject;
                        ItemInfo.transform.parent = m_City_Trap_Grid.transform;
                        ItemInfo.transform.localPosition = Vector3.zero;
                        ItemInfo.transform.localScale = Vector3.one;
                        ItemInfo.name = (1000000 - VARIABLE.config_id).ToString();
                        // Trap rows are formatted through the CarListType.heros case of
                        // Set_reserveService_Item_Show.
                        Set_reserveService_Item_Show(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE, (uint)CarListType.heros);
                        ItemGameobGroup.Add(ItemInfo);
                    }
                }
                // The total is passed to DataMgr.whetherOpenSpacePage with the "army_info" key.
                DataMgr.Instance.whetherOpenSpacePage(All_Count, "army_info", true, -250);
                m_City_Army_Grid.repositionNow = true;
                m_City_Trap_Grid.repositionNow = true;
                // The trap block moves down 150 per army row shown. For example, 3 army rows give
                // y = -9 - 450 = -459.
                m_City_Trap_Trans.localPosition = new Vector3(0, -9 - 150 * Group_Count, 0);
                m_City_Army_lbl.text = string.Format("{0}:{1:N0}", I18N.T("army_info_29"), Army_Count);
                // The trap label shows the ready traps against the castle's TrapMaxNum, for
                // example "…:12/50".
                m_City_Trap_lbl.text = string.Format("{0}:{1:N0}/{2:N0}", I18N.T("building_info_trap_limit"), Trap_Count, DataMgr.Instance.GetCastleInfoByGuid(CurSelectChityID).TrapMaxNum);
            }
            else
            {
                Debug.LogError("无此城池现役军队数据" + CurSelectChityID);
            }
        }
        else if ((go.name == "Btn_reserveService") && go.GetComponent<UIToggle>().value && !m_BottomPart_1.gameObject.activeSelf)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            /* 销毁中心的所有Item*/
            DestroyItem();
            // Rebuilds only when the reserve tab is on and part 1 is hidden. The state map decides
            // between the reserve list and the running call-up.
            if (reserveServiceMgr.Instance.IsCalluping_State_Group.ContainsKey(CurSelectChityID))
            {
                if (reserveServiceMgr.Instance.IsCalluping_State_Group[CurSelectChityID] == false)
                {
                    m_As_BottomPart_0.gameObject.SetActive(false);
                    m_BottomPart_1.gameObject.SetActive(true);
                    m_BottomPart_2.gameObject.SetActive(false);
                    m_BottomPart_3.gameObject.SetActive(false);

                    // The reserve entry count is passed to DataMgr.whetherOpenSpacePage with the
                    // "army_info_2" key.
                    DataMgr.Instance.whetherOpenSpacePage(reserveServiceMgr.Instance.ReserveService_list.Count,
                                                      "army_info_2", true, -250);
                    //大于0
                    if (reserveServiceMgr.Instance.ReserveService_list.Count > 0)
                    {
                        foreach (var VARIABLE in reserveServiceMgr.Instance.ReserveService_list)
                        {
                            GameObject ItemInfo = GameObject.Instantiate(x_reserveService_Item.gameObject) as GameObject;
                            ItemInfo.transform.parent = m_BottomPart_1.my_Grid.transform;
                            ItemInfo.transform.localPosition = Vector3.zero;
                            ItemInfo.transform.localScale = Vector3.one;
                            ItemInfo.name = (1000000 - VARIABLE.config_id).ToString();
                            // Passes 2 as PartType, which the switch compares with the CarListType
                            // values.
                            Set_reserveService_Item_Show(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE, 2);
                            ItemGameobGroup.Add(ItemInfo);
                        }
                        m_BottomPart_1.my_Grid.repositionNow = true;

                        // The call-up button is enabled only when there are reserve entries and
                        // the castle's cap is above 0.
                        if (G_maxValue > 0)
                        {
                            m_BottomPart_1.callupUIButton.GetComponent<UIButton>().isEnabled = true;
                        }
                        else
                        {
                            m_BottomPart_1.callupUIButton.GetComponent<UIButton>().isEnabled = false;
                        }
                    }
                    //小于0
                    else
                    {
                        m_BottomPart_1.callupUIButton.GetComponent<UIButton>().isEnabled = false;
                    }
                }
                else
                {
                    // A call-up is underway for this castle, so part 3 is shown instead of the
                    // reserve list.
                    ShowCallUpStateUI();
                }
            }
            else
            {
                Debug.LogError("CurSelectChityID=" + CurSelectChityID);
            }

        }
        else
        {
            // Reached whenever neither branch's guards pass, including a click on the tab whose
            // part is already showing.
            Debug.LogError("why??");
        }
    }

    private void ShowCallUpStateUI()
    {
        // Part 3 is shown alone. Its rows are only added here; whoever calls this relies on
        // ItemGameobGroup holding no stale rows from part 3.
        m_As_BottomPart_0.gameObject.SetActive(false);
        m_BottomPart_1.gameObject.SetActive(false);
        m_BottomPart_2.gameObject.SetActive(false);
        m_BottomPart_3.gameObject.SetActive(true);

        // The timer bar is looked up by castle, the Recruit_Army queue type and a fixed id. If it
        // is not found, the progress bar is skipped and an error is logged.
        BarInfo m_BarInfo = DataMgr.Instance.GetCityTimeBarInfo(CurSelectChityID, TimeQueueType.Recruit_Army, 43212);
        if (m_BarInfo != null)
        {
            m_BottomPart_3.m_ProGress.CreatFlowTimeBar(360f, m_BarInfo, false);
        }
        else
        {
            Debug.LogError("No Find This BarInfo!");
        }
        if (reserveServiceMgr.Instance.CallUpIngGroup.ContainsKey((int)CurSelectChityID))
        {
            m_BottomPart_3.ShowCallUpInfo(City_NameStr, reserveServiceMgr.Instance.CallUpIngGroup[(int)CurSelectChityID]);

            Dictionary<int, proto.new_message.army_num_info> CallUp_SaveDic = new Dictionary<int, proto.new_message.army_num_info>();

            CallUp_SaveDic.Clear();
            // One row per army being called up. Dictionary.Add throws ArgumentException if the
            // same config_id appears twice in the call-up list.
            foreach (var VARIABLE in reserveServiceMgr.Instance.CallUpIngGroup[(int)CurSelectChityID])
            {
                CallUp_SaveDic.Add(VARIABLE.config_id, VARIABLE);
                GameObject ItemInfo = GameObject.Instantiate(x_reserveService_Item.gameObject) as GameObject;
                ItemInfo.transform.parent = m_BottomPart_3.my_Grid.transform;
                ItemInfo.transform.localPosition = Vector3.zero;
                ItemInfo.transform.localScale = Vector3.one;
                SetCallUp_ItemShow(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE);
                // When the reserve list holds the same config id, the row is rewritten to show
                // that reserve all_count as its count.
                foreach (var VARIABLE2 in reserveServiceMgr.Instance.ReserveService_list)
                {
                    if(VARIABLE.config_id == VARIABLE2.config_id)
                    {
                        SetCallUp_ItemShow(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE,(uint)VARIABLE2.all_count);
                    }
                }
                ItemGameobGroup.Add(ItemInfo);
            }
            
            // Reserve types absent from the call-up get a plain row, so every reserve type appears
            // once in part 3.
            foreach (var VARIABLE in reserveServiceMgr.Instance.ReserveService_list)
            {
                if(!CallUp_SaveDic.ContainsKey(VARIABLE.config_id))
                {
                    GameObject ItemInfo = GameObject.Instantiate(x_reserveService_Item.gameObject) as GameObject;
                    ItemInfo.transform.parent = m_BottomPart_3.my_Grid.transform;
                    ItemInfo.transform.localPosition = Vector3.zero;
                    ItemInfo.transform.localScale = Vector3.one;
                    ItemInfo.name = (1000000 - VARIABLE.config_id).ToString();
                    SetCallUp_NoCall_ItemShow(ItemInfo.GetComponent<reserveService_Item>(), VARIABLE);
                    ItemGameobGroup.Add(ItemInfo);
                }
            }


            

            m_BottomPart_3.my_Grid.repositionNow = true;

        }
    }
    #endregion

    #region Tim气泡显示
    private void TipShowColliderFunc(GameObject ob)
    {
        // For TipsCollider02 and TipsCollider03, a nonzero id means a castle exists at that slot
        // (a click reaches the collider only when MainUITableShow saw it Dead), so the notice
        // names that castle. A zero id gives the requirement message instead.
        if (ob.name == "TipsCollider02")
        {
            if (city_2_ID != 0)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), DataMgr.Instance.CastlesInfo[1].Name));

            }
            else
            {
				UIMgr.Instance.AddMainUINotify(I18N.T("City_Manage_Require_15"));
            }
        }
        else if (ob.name == "TipsCollider03")
        {
            if (city_3_ID != 0)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), DataMgr.Instance.CastlesInfo[2].Name));

            }
            else
            {
				UIMgr.Instance.AddMainUINotify(I18N.T("City_Manage_Require_21"));
            }
        }
    }
    #endregion

    /// <summary>
    /// 城市次数发生变化
    /// </summary>
    private void MainUITableShow()
    {
        // With zero castles nothing changes. For 1 to 3 castles, the ids and names are filled and
        // each later tab's collider is on only when its castle is not Dead, with the tip collider
        // set opposite. Tab 1's collider is never changed.
        if (DataMgr.Instance.CastlesInfo.Count > 0)
        {
            if (DataMgr.Instance.CastlesInfo.Count == 1)
            {
                city_1_ID = DataMgr.Instance.CastlesInfo[0].GUID;
                Top_City1_Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                Top_City1_Name_enable.text = DataMgr.Instance.CastlesInfo[0].Name;
                // With one castle, tabs 2 and 3 are blocked and their tip colliders take the
                // clicks.
                Top_City_2.collider.enabled = false;
                TipShowCollider_2.collider.enabled = true;

                Top_City_3.collider.enabled = false;
                TipShowCollider_3.collider.enabled = true;

            }
            else if (DataMgr.Instance.CastlesInfo.Count == 2)
            {
                city_1_ID = DataMgr.Instance.CastlesInfo[0].GUID;
                city_2_ID = DataMgr.Instance.CastlesInfo[1].GUID;

                Top_City1_Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                Top_City1_Name_enable.text = DataMgr.Instance.CastlesInfo[0].Name;
                Top_City2_Name.text = DataMgr.Instance.CastlesInfo[1].Name;
                Top_City2_Name_enable.text = DataMgr.Instance.CastlesInfo[1].Name;

                Top_City_2.collider.enabled = !(DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);
                TipShowCollider_2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);

                Top_City_3.collider.enabled = false;
                TipShowCollider_3.collider.enabled = true;
            }
            else if (DataMgr.Instance.CastlesInfo.Count == 3)
            {
                city_1_ID = DataMgr.Instance.CastlesInfo[0].GUID;
                city_2_ID = DataMgr.Instance.CastlesInfo[1].GUID;
                city_3_ID = DataMgr.Instance.CastlesInfo[2].GUID;

                Top_City1_Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                Top_City1_Name_enable.text = DataMgr.Instance.CastlesInfo[0].Name;
                Top_City2_Name.text = DataMgr.Instance.CastlesInfo[1].Name;
                Top_City2_Name_enable.text = DataMgr.Instance.CastlesInfo[1].Name;
                Top_City3_Name.text = DataMgr.Instance.CastlesInfo[2].Name;
                Top_City3_Name_enable.text = DataMgr.Instance.CastlesInfo[2].Name;
                Top_City_2.collider.enabled = !(DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);
                TipShowCollider_2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);

                Top_City_3.collider.enabled = !(DataMgr.Instance.CastlesInfo[2].State == CastleState.Dead);
                TipShowCollider_3.collider.enabled = (DataMgr.Instance.CastlesInfo[2].State == CastleState.Dead);
            }
            else
            {
                // Castles beyond three have no tab; only an error is logged and the tabs keep
                // their earlier state.
                Debug.LogError("城池超出显示上限！" + DataMgr.Instance.CastlesInfo.Count);
            }
        }
    }
    private void Btn_CloseUIPanel()
    {
        // Closes this panel, closes the space page that whetherOpenSpacePage may have opened, and
        // clears IsTraingComeIn if it was set.
        Close();
        DataMgr.Instance.CloseSpacePage();
        if (reserveServiceMgr.Instance.IsTraingComeIn)
        {
            reserveServiceMgr.Instance.IsTraingComeIn = false;
        }
    }

}
