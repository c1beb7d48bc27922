/*
 * Fills an alliance order panel from an Alliance_Order_Info passed in as the open data. A nonzero
 * indent_id fills one row per order item, sums their quality values, shows three reward previews
 * computed from that sum, and may start a countdown slider. The finish button works only if no
 * item was in state 0 or 1. A zero indent_id hides the order page and counts down on the blank
 * page instead. Both countdowns and the material button share time_count. A reward popup opens on
 * an event, clones one template row per reward, and destroys the clones when it closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_ACC_Order : UIBase
{
    Alliance_Order_Info m_info = new Alliance_Order_Info();
    UISlider m_Sli_Time;       //制作时间提示
    UILabel m_lbl_Time;        //时间文字提示
    UILabel m_lbl_Blank_Time;  //空白时展示的Label

    Transform m_Pop_Reward;           //预览的面板
    Transform m_Grid;                 //遍历的Grid
    Transform m_Pop_item;             //预览的Item
    UISprite m_Pop_item_Icon;         //预览Item的Icon
    UILabel m_Pop_item_Name;          //预览Item的名字
    UILabel m_Pop_item_Count;         //预览Item数量

    /// <summary>
    /// Starts true and is set false by any item in state 0 or 1, so Init_Send_Btn wires the button
    /// only when every item is in another state.
    /// </summary>
    bool can_Send_Order = true;       //是否可以订单结束

    /// <summary>
    /// Holds seconds left, taken from the last state-1 item on the order page or from Update_Time
    /// on the blank page. The running countdown lowers it once per second, and Btn_Check_Material
    /// reads it when clicked.
    /// </summary>
    int time_count;                   //查看材料或订单的时间

    int Total_Time;                   //总共时间

    float Acc_Level;                  //绘图馆等级
    /// <summary>
    /// Sums each item's quality value in Init_Order_Item and is never reset. The reward formulas
    /// use it.
    /// </summary>
    float Total_Grade;                //总共的品质

    /// <summary>
    /// The popup's controls are looked up only on the first open. Later opens reuse the cached
    /// references.
    /// </summary>
    bool isFirst_Pop = true;

    readonly string UIAssetName = "Alliance_ACC_OrderUI";

    /// <summary>
    /// Holds the popup rows cloned by Init_ReWard_Item, so Btn_Close_Pop can destroy them.
    /// </summary>
    List<GameObject> List_Pop_Item = new List<GameObject>();
    #region Override Methods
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
        EventMgr.Instance.AddEventListener<Indent_Reward_Info>((uint)ECoreEventType.EID_Alliance_ACC_Order_Open_Pop, Open_Pop);
    }
    protected override void fillContent()
    {
        // If the data is not an Alliance_Order_Info, m_info becomes null and nothing is filled or
        // wired.
        m_info = m_Data as Alliance_Order_Info;
        if (m_info != null)
        {
            InitFields();
        }
    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<Indent_Reward_Info>((uint)ECoreEventType.EID_Alliance_ACC_Order_Open_Pop, Open_Pop);
    }
    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        m_info = null;
        m_Sli_Time = null;
        m_lbl_Time = null;
        m_lbl_Blank_Time = null;
        m_Pop_Reward = null;
        m_Grid = null;
        m_Pop_item = null;
        m_Pop_item_Icon = null;
        m_Pop_item_Name = null;
        m_Pop_item_Count = null;

        List_Pop_Item = null;
        base.Dispose();
    }
    #endregion

    #region Main Methods

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitFields()
    {
        // The highest level among business-type buildings, used as the level term in every reward
        // formula.
        Acc_Level = DataMgr.Instance.GetHighestLvByBuildType(BuildingType.btype_business);
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("union_trade_1");
        if (m_info.indent_id != 0)
        {
            Init_Page();
        }
        else
        {
            Init_Blank();
        }
        setButtonClickEvent(getElement<UIButton>("Title/btn_Back"), this, "Btn_ClosePanel");
    }

    /// <summary>
    /// 初始化订单界面
    /// </summary>
    private void Init_Page()
    {
        Transform _Mid = getChild("Mid");
        getElement<UILabel>(_Mid, "Order_Upper_Panel/BG_upper/Item_Info").text = I18N.T("union_trade_4");
        Init_Order_Info();
    }

    /// <summary>
    /// 初始化生成的物品
    /// </summary>
    /// <param name="_Trans"></param>
    private void Init_Order_Item(Transform _Trans, Artware_Info _info)
    {
        getElement<UISprite>(_Trans, "Item_Reward/Icon").spriteName = FGetTableValue.Get_Trade_Crafts_Str(_info.table_id, "weight");
        getElement<UILabel>(_Trans, "Item_Reward/lbl_Name").text    = I18N.T(FGetTableValue.Get_Trade_Crafts_Str(_info.table_id, "key_name"));
        // State 0 shows a start button bound to this item's table_id. State 1 shows a description
        // and loads the countdown times. State 2 shows a check mark. States 0 and 1 both block the
        // finish button.
        switch (_info.state)
        {
            case 0:
                can_Send_Order          = false;

                UIButton btn = getElement<UIButton>(_Trans, "Item_Reward/Btn_Start");
                getElement<UILabel>(btn.transform, "lbl_Start").text = I18N.T("29");
                setButtonClickEvent(btn, this, "Btn_Check_Material", _info.table_id);
                btn.gameObject.SetActive(true);
                break;
            case 1:
                can_Send_Order = false;
                UILabel lbl_Des = getElement<UILabel>(_Trans, "Item_Reward/lbl_Des");
                lbl_Des.text = I18N.T("union_trade_6");
                lbl_Des.gameObject.SetActive(true);

                // With several items in state 1, the last one processed sets the countdown and the
                // slider's total.
                time_count = (int)_info.left_time;
                Total_Time = (int)_info.total_time;
                break;
            case 2:
                _Trans.FindChild("Item_Reward/Check").gameObject.SetActive(true);
                break;
        }

        // Runs for every item whatever its state. float.Parse throws if the table value is not a
        // number.
        Total_Grade += float.Parse(FGetTableValue.Get_Trade_Prize_Str(_info.quality, "value"));
    }

    private void Init_PreReWard_Item(Transform _Trans, int _num)
    {
        uint _id     = 0;
        float _count = 0;

        // Each preview uses Total_Grade times (0.8 + 0.2 × level). For example, sum 10 at level 1
        // gives multiplier 1.0, so case 0 gives 10 × 0.25 × 200 = 500 and case 1 gives 10 × 0.5 ×
        // 80 = 400. At level 2 the multiplier becomes 1.2.
        switch (_num)
        {
            case 0:
                _id     = 105;
                _count  =  (Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.25f * 200);
                break;
            case 1:
                _id     = 108;
                _count  = (Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.5f * 80 );
                break;
            case 2:
                _id = m_info.Reward_id;
                float value = float.Parse(FGetTableValue.Get_Trade_Order_Str(_id,"value"));
                // Case 2 divides by the order table's value for Reward_id. With sum 10, level 1
                // and a value of 5, the count is 10 × 0.5 / 5 = 1.
                _count = (Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.5f /value);
                break;
        }

        getElement<UISprite>(_Trans, "Icon").spriteName         = FGetTableValue.Get_item_bag_Str(_id,"icon");
        getElement<UILabel>(_Trans, "lbl_Name").text            = I18N.T((FGetTableValue.Get_item_bag_Str(_id, "key_name")));
        // Shown with one decimal place, for example 400 becomes "400.0" with the current culture's
        // separators.
        getElement<UILabel>(_Trans, "lbl_Des").text = _count.ToString("N1");
    }
    /// <summary>
    /// 初始化订单生成的东西
    /// </summary>
    private void Init_Order_Info()
    {
        Transform _Grid = getChild("Mid/DragPanel_Order/Panel/Grid");

        for (int i = 0; i < m_info.list_Ainfo.Count; i++)
        {
            // Rows are found by name, Info0, Info1 and so on, matched to the list index. The grid
            // needs one row per item.
            Init_Order_Item(_Grid.FindChild("Info"+i), m_info.list_Ainfo[i]);
        }

        getElement<UILabel>(_Grid, "Item_Title/lbl_Title").text = I18N.T("union_trade_7");
        for (int i = 0; i < 3; i += 1)
        {
            // Uses the same Info0 to Info2 rows as the order items but writes their direct Icon,
            // lbl_Name and lbl_Des children. It must run after the loop above, because Total_Grade
            // is only complete once every item has been added.
            Init_PreReWard_Item(_Grid.FindChild("Info" + i), i);
        }

        // time_count is positive here only if a state-1 item set it to more than zero.
        if (time_count > 0)
        {
            Init_Slider();
        }

        Init_Send_Btn();
    }

    /// <summary>
    /// 初始化订单滑动条
    /// </summary>
    private void Init_Slider()
    {
        Transform tran_Bar = getChild("BarUpper_BG");
         m_Sli_Time = getElement<UISlider>(tran_Bar, "ProgressBar");
        UILabel lbl_Name = getElement<UILabel>(tran_Bar, "ProgressBar/lbl_Name");
        m_lbl_Time = getElement<UILabel>(tran_Bar, "ProgressBar/lbl_Time");

        lbl_Name.text = I18N.T("");

        Update_Time();

        tran_Bar.gameObject.SetActive(true);
    }
    /// <summary>
    /// 初始化订单发送按钮
    /// </summary>
    private void Init_Send_Btn()
    {
        UIButton btn_Start = getElement<UIButton>("Mid/Order_Upper_Panel/BG_bottom/Btn_Start");
        getElement<UILabel>(btn_Start.transform, "lbl_Start").text = I18N.T("union_trade_8");
        if (can_Send_Order)
        {
            setButtonClickEvent(btn_Start, this, "Btn_Send_Order");
        }
        else
        {
            // The button is left unwired and disabled, so it cannot be clicked.
            btn_Start.isEnabled = false;
        }
    }
    /// <summary>
    /// 初始化空白界面
    /// </summary>
    private void Init_Blank()
    {
        getChild("Mid").gameObject.SetActive(false);


        Transform _tran = getChild("Blank");
        getElement<UILabel>(_tran, "Lbl_Dis").text = I18N.T("union_trade_2");
        getElement<UILabel>(_tran, "Lbl_T_Dis").text = I18N.T("union_trade_3");

        // The blank page counts down from the order info's Update_Time, using the same field as
        // the order countdown.
        time_count = (int)m_info.Update_Time;
        m_lbl_Blank_Time  = getElement<UILabel>(_tran, "Lbl_Time");

        Update_Blank_Time();
        _tran.gameObject.SetActive(true);
    }
    /// <summary>
    /// 初始化预览面板
    /// </summary>
    private void Init_Reward_Pop(Indent_Reward_Info _info)
    {
        if (isFirst_Pop)
        {
            isFirst_Pop = false;                                                                      //只初始化第一次的东西
            m_Pop_Reward                = getChild("Pop_Reward");
            m_Grid                      = m_Pop_Reward.FindChild("TopPanle/DragPanel/Panel/Grid");
            getElement<UILabel>(m_Pop_Reward, "temp_BG/PosName").text = I18N.T("union_trade_9");

            UIButton btn                = getElement<UIButton>(m_Pop_Reward, "BtnPurchase");
            getElement<UILabel>(btn.transform ,"Label").text = I18N.T("research_16");
            setButtonClickEvent(btn, this, "Btn_Close_Pop");
           

            m_Pop_item                  = m_Pop_Reward.FindChild("TopPanle/Info");
            m_Pop_item_Icon             = getElement<UISprite>(m_Pop_item, "Icon_Prop");
            m_Pop_item_Name             = getElement<UILabel>(m_Pop_item, "Label_Name");
            m_Pop_item_Count            = getElement<UILabel>(m_Pop_item, "Label_SilverCoin");
        }


        // Type 0 shows a plain count and type 1 prefixes "X". Each call rewrites the template row
        // before cloning it, so the hidden template ends up holding the last reward.
        Init_ReWard_Item(105, _info.silver, 0);
        Init_ReWard_Item(111, _info.leagueFund, 0);
        Init_ReWard_Item(108, _info.manuscript, 1);
        Init_ReWard_Item(_info.itemID, _info.itemCount, 1);

        m_Pop_Reward.gameObject.SetActive(true);
        // Asks the grid to lay out the clones added above.
        m_Grid.GetComponent<UIGrid>().repositionNow = true;
    }
    #endregion

    #region Command Methods
    private void Init_ReWard_Item(uint _id, uint _count, int _Type)
    {
        switch (_Type)
        {
            case 0:
                m_Pop_item_Count.text = _count.ToString("N0");
                break;
            case 1:
                // For example, 1500 is shown as "X1,500" under a culture that uses comma group
                // separators.
                m_Pop_item_Count.text = string.Format("X{0:N0}", _count);
                break;
        }
        m_Pop_item_Icon.spriteName  = FGetTableValue.Get_item_bag_Str(_id, "icon");
        m_Pop_item_Name.text        = I18N.T(FGetTableValue.Get_item_bag_Str(_id, "key_name"));
        GameObject temp_Item        = GameObject.Instantiate(m_Pop_item.gameObject) as GameObject;
        UIUsefulTool.SetGridChild(temp_Item, m_Grid, true);
        List_Pop_Item.Add(temp_Item);
    }

    #region 倒计时
    /// <summary>
    /// 设置订单时间显示
    /// </summary>
    private void Update_Time()
    {
        UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
        // With a zero delay, updateTime runs at once and subtracts one. A start of 60 is drawn as
        // 60 and then 59 almost at the same moment.
        InvokeRepeating("updateTime", 0, 1);
    }

    private void updateTime()
    {
        time_count--;
        if (time_count <= 0)
        {
            CancelInvoke("updateTime");
            m_lbl_Time.text = "00:00:00";
            m_Sli_Time.value = 0;
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
            // The slider shows the share of time left, for example 30 of 120 seconds gives 0.25.
            m_Sli_Time.value = (float)(time_count) / (float)Total_Time;
        }
    } 
    
    /// <summary>
    /// 设置按钮时间显示
    /// </summary>
    private void Update_Blank_Time()
    {
        UnityEngineExtends.Convert_time(time_count, m_lbl_Blank_Time);
        InvokeRepeating("updateBlankTime", 0, 1);
    }
    private void updateBlankTime()
    {
        time_count--;
        if (time_count <= 0)
        {
            CancelInvoke("updateBlankTime");
            m_lbl_Blank_Time.text = "00:00:00";
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_lbl_Blank_Time);
        }
    }
    #endregion


    #region Event
    /// <summary>
    /// 订单材料显示按钮  1.订单正在制作显示制作中。2.订单未开始发送请求获取订单所需要的材料。
    /// </summary>
    private void Btn_Check_Material(uint _id)
    {
        // The flag sent depends on time_count at click time. It is false while a countdown still
        // has seconds left and true once it reaches zero or never started.
        if (time_count > 0)
        {
            NetMgr.Instance.UINetAlliaceMsg.League_Artware_List_Request(_id, false);
        }
        else
        {
            NetMgr.Instance.UINetAlliaceMsg.League_Artware_List_Request(_id, true);
        }
    }

    /// <summary>
    /// 发送订单Id
    /// </summary>
    /// <param name="go"></param>
    void Btn_Send_Order(GameObject go)
    {
        // Finishing is requested for the whole order by its indent_id.
        NetMgr.Instance.UINetAlliaceMsg.League_Indent_Finish_Request(m_info.indent_id);
    }
    /// <summary>
    /// 关闭当前面板
    /// </summary>
    /// <param name="go"></param>
    private void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
    /// <summary>
    /// 关闭预览面板
    /// </summary>
    private void Btn_Close_Pop(GameObject go)
    {
        m_Pop_Reward.gameObject.SetActive(false);
        // Clones already destroyed are skipped. The list is then cleared so the next popup starts
        // empty.
        for (int i = 0; i < List_Pop_Item.Count; i++)
        {
            if (List_Pop_Item[i] != null)
            {
                UnityEngine.Object.Destroy(List_Pop_Item[i]);
            }
        }
        List_Pop_Item.Clear();
    }

    /// <summary>
    /// 隐藏显示功能
    /// </summary>
    /// <param name="_isShow"></param>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
             
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Registered in addEventListener and removed in removeEventListener. It passes the event's
    /// reward data on to build the popup.
    /// </summary>
    void Open_Pop(CoreEvent<Indent_Reward_Info> e)
    {
        Init_Reward_Pop(e.Data);
    }
}
