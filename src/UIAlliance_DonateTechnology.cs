/*
 * Runs a panel where the player picks an amount of silver to donate to an alliance technology,
 * previews what that donation earns, and sends it as a march. fillContent reads the selected tech
 * from the alliance data manager and the march details from the page data, then InitFields builds
 * the tech section, the donation section and the slider in that order. The slider and the number
 * input both set m_Ipt_Count and m_Ipt_Times, and Update_Num redraws the preview labels and the
 * yellow progress bar from those two values. The tech list or calendar page underneath is hidden
 * while this page is open and shown again on return.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_DonateTechnology : UIBase
{
    /// <summary>
    /// Selected tech, read from AlliaCasDataMgr.chose_tech_info; its cur_Point and pointneeds drive
    /// both the tech bar and the donation cap.
    /// </summary>
    private Alliance_Reas_Item_Info m_info;
    /// <summary>
    /// Page data: supplies march time, target grid and march type, and its res_max caps the
    /// donation.
    /// </summary>
    private Alliance_Donate_Res_Info m_Donate_info;

    /// <summary>
    /// Academy level, used as the row key when reading donate_base from union_build_academy.
    /// </summary>
    private int m_Technology_build_Level;

    //物资的剩余量
    private long m_Total_Res;

    /// <summary>
    /// After Init_Donate this is always a whole multiple of m_Donate_Price.
    /// </summary>
    private long m_Max_Donate; //最大可捐赠量
    /// <summary>
    /// Holds the number of whole donation units that fit under the cap; the slider gets this plus
    /// one positions.
    /// </summary>
    private long m_Slider_NUmStep;//滑动条的步长
    /// <summary>
    /// Silver per donation unit; each unit counts as one tech point in Update_Num.
    /// </summary>
    private long m_Donate_Price;//价格

    /// <summary>
    /// Contribution preview is m_Ipt_Count * m_Reward_Price / m_Donate_Price.
    /// </summary>
    private float m_Reward_Price;
    /// <summary>
    /// Update_Num truncates this to a whole number before multiplying; the other bonus labels
    /// multiply it as a float.
    /// </summary>
    private float m_SysLeagueTechAdd;//每次捐赠时系统奖励的联盟科技点

    //拉动的数量
    private long m_Sli_Count;
    //输入的数量
    private long m_Ipt_Count;
    //输入的倍数
    private long m_Ipt_Times;

    private UILabel m_lbl_Sliver;
    private UIButton Btn_Set_Targert;

    /// <summary>
    /// Full pixel width of the yellow bar's range, scaled by Constants.Screen_Scale in Init_Tech.
    /// </summary>
    private int spr_Max_With;
    private UISprite spr_Cur_Blue;
    private UISprite spr_Add_Yellow;
    private UILabel m_lbl_Donate;
    private UILabel m_lbl_Tech;
    private GameObject m_prop;
    private UILabel m_lbl_prop;
    private UILabel m_lbl_prop_name;
    private UISprite m_Spr_Icon;
    private UISprite m_Spr_Icon_Box;

    private UISlider m_slider;
    private UISprite m_slider_Thumb;

    private UILabel Lbl_des;
    private UIButton m_Btn_Donate;
    private UISlider sld_tech;
    private UISprite m_Spr_Blue;

    /// <summary>
    /// Base width of the yellow bar; Init_Tech sets it to 0 for a tech with no points, otherwise
    /// adds the filled fraction of bg_bar_with.
    /// </summary>
    private int Add_with = 4;
    private int bg_bar_with = 12;
    /// <summary>
    /// March time from the page data, shown on the donate button and sent with the request.
    /// </summary>
    private int m_time;
    private int m_Tar_GridX;
    private int m_Tar_GridY;
    private march_Type marchType;
    private readonly string UIAssetName = "Alliance_DonateTechnologyUI";

    public UIAlliance_DonateTechnology() { }

    #region Open
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the UI prefab from the ui.ab bundle with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    #endregion

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_Alliance_DonateTechnology,
            Update_Alliance_DonateTechnology);
    }

    protected override void fillContent()
    {
        // Must be set before InitFields, since Init_Tech and Init_Donate read it.
        m_info = DataMgr.Instance.AlliaCasDataMgr.chose_tech_info;
        m_Donate_info = m_Data as Alliance_Donate_Res_Info;
        // Without page data there is no march target or cap, so the page closes at once.
        if (m_Donate_info == null)
        {
            Log.E("打开界面时，传进来的参数是空的");
            Close();
            return;
        }
        else
        {
            m_time = m_Donate_info.march_time;
            m_Tar_GridX = m_Donate_info.target_grid_x;
            m_Tar_GridY = m_Donate_info.target_grid_y;
            marchType = (march_Type)m_Donate_info.march_type;
        }
        InitFields();

        // Hides whichever tech page sits underneath; Btn_Return shows it again.
        Show_Hide_Page(false);
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_Alliance_DonateTechnology,
            Update_Alliance_DonateTechnology);
    }

    protected override void afterFillContent()
    {
        sld_tech.value = 0;
        // Replaces the .001 placeholder Init_Tech leaves with the real progress ratio.
        sld_tech.value = m_info.cur_Point * 1f / m_info.pointneeds;

        // Higher depth draws on top, so the blue current bar covers the start of the yellow
        // preview bar.
        spr_Cur_Blue.depth = 6;
        spr_Add_Yellow.depth = 5;

        // Overrides the 0.5 set in Init_Donate so the page opens with nothing selected.
        m_slider.value = 0;
        m_slider_Thumb.depth = 5;
    }

    public override void Dispose()
    {
        m_info = null;
        m_Donate_info = null;

        Btn_Set_Targert = null;
        
        spr_Cur_Blue = null;
        spr_Add_Yellow = null;
        m_lbl_Donate = null;
        m_lbl_Tech = null;
        m_prop = null;
        m_lbl_prop = null;

        m_slider = null;

        base.Dispose();
    }

    #region Init

    void InitFields()
    {
        #region  protect these codes.

        m_Technology_build_Level = DataMgr.Instance.AlliaCasDataMgr
            .m_My_League_Castle.Build_Dic[(ushort)Alliance_Castle_Type.Academy];

        m_SysLeagueTechAdd = DataMgr.Instance.AlliaCasDataMgr.SysLeagueTechAdd;

        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_80");

        #endregion

        // Silver on hand when the page opens; labels later show this minus the chosen amount.
        m_Total_Res = DataMgr.Instance.GetCurCastleInfo().Res_sliver.CurrentNum;

        m_lbl_Sliver = getElement<UILabel>("TopUpper_bg/lbl_sliver");
        m_lbl_Sliver.text = string.Format("{0}{1}", I18N.T("union_81"), m_Total_Res.ToString("N0"));

        UnityEngineExtends.Convert_time(m_time, getElement<UILabel>("Mid/Bottom/Btn_Donate/Lbl_Time"));

        getElement<UILabel>("Mid/Bottom/Btn_Donate/Lbl_Donate").text = I18N.T("union_14");

        m_Btn_Donate = getElement<UIButton>("Mid/Bottom/Btn_Donate");
        setButtonClickEvent(m_Btn_Donate, this, "Btn_Send_Donate_Request");
        m_Btn_Donate.isEnabled = false;

        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_Return");

        // onPress fires on both press and release with state, so the tip shows while held; it is
        // offset 25 left and 10 along y from the button.
        UIEventListener.Get(getElement<UIButton>("Mid/Bottom/Prop_item/Butoon_Help").gameObject).onPress
            = (go, state) =>
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x -= 25;
                tipsPostion.y += 10;
                UIMgr.Instance.ExplainTips(I18N.T("union_tips_research"), state, tipsPostion);
            };

        // Order matters: Init_Donate needs m_info and the academy level, and InitSlider needs
        // m_Max_Donate and m_Donate_Price from Init_Donate.
        Init_Tech();
        Init_Donate();
        InitSlider();
    }

    void Init_Tech()
    {

        // The "now" value uses the row m_info.id - 1 and the "next" value uses the row m_info.id,
        // matching the level label of level - 1.
        var forthEffectId = FGetTableValue.Get_Union_Research_string(m_info.id - 1, "effectID");
        var currentEffectId = FGetTableValue.Get_Union_Research_string(m_info.id , "effectID");

        var forthValue = FGetTableValue.Get_Attribute_Id_string(forthEffectId, "value");
        var currentValue = FGetTableValue.Get_Attribute_Id_string(currentEffectId, "value");

        var forthType = FGetTableValue.Get_Attribute_Id_string(forthEffectId, "efffect_type");
        var currentType = FGetTableValue.Get_Attribute_Id_string(currentEffectId, "efffect_type");

        // Effect type "2" is shown as a percentage, e.g. "5" becomes "5%".
        if(forthType == "2")
        {
            forthValue = string.Format("{0}%", forthValue);
        }
        if(currentType == "2")
        {
            currentValue = string.Format("{0}%", currentValue);
        }

        Transform parentTransform = getChild("Mid/Upper");
        getElement<UILabel>(parentTransform, "Lbl_Level").text = (m_info.level - 1).ToString();
        getElement<UILabel>(parentTransform, "Lbl_Name").text = m_info._name;
        getElement<UISprite>(parentTransform, "Icon_technology").spriteName =
            m_info.icon_Name;

        getElement<UILabel>(parentTransform, "Lbl_Now").text = I18N.T("union_83");
        // An empty effect id for the previous row shows "--".
        getElement<UILabel>(parentTransform, "Lbl_Now1").text = forthEffectId == string.Empty? "--":forthValue;

        getElement<UILabel>(parentTransform, "Lbl_Next").text = I18N.T("union_84");
        getElement<UILabel>(parentTransform, "Lbl_Next1").text = currentValue;

        getElement<UILabel>(parentTransform, "Lbl_Describe").text =
            I18N.T(FGetTableValue.Get_Union_Research_string(m_info.id, "key_description"));

        Btn_Set_Targert = getElement<UIButton>(parentTransform, "Butoon_donation");
        setButtonClickEvent(Btn_Set_Targert, this, "Set_Tech_As_Tartget");

        // tech_set_type 1 is the state Update_Alliance_DonateTechnology sets after the tech
        // becomes the target, so the target button is disabled then.
        if (m_info.tech_set_type == 1)
        {
            setButtonDisable(Btn_Set_Targert, I18N.T("union_82"));
        }
        else
        {
            setButtonEnable(Btn_Set_Targert, I18N.T("union_82"));
        }

        sld_tech = getElement<UISlider>(parentTransform, "tech_sli");
        // The 1f factor avoids integer division; e.g. 30 of 120 points gives 0.25.
        sld_tech.value = m_info.cur_Point * 1f / m_info.pointneeds;

        Lbl_des = getElement<UILabel>(parentTransform, "tech_sli/Lbl_des");

        spr_Max_With = (int)(608 * Constants.Screen_Scale);

        spr_Cur_Blue = getElement<UISprite>(parentTransform, "tech_sli/Pro_Blue");
        spr_Add_Yellow = getElement<UISprite>(parentTransform, "tech_sli/Thum_yellow/Pro_yellow");
        spr_Add_Yellow.gameObject.SetActive(false);

        // Example: with a ratio of 0.5 and bg_bar_with 12, Add_with becomes 4 + 6 = 10.
        if (sld_tech.value == 0)
        {
            Add_with = 0;
        }
        else
        {
            Add_with += (int)(sld_tech.value * bg_bar_with);
        }

        // Small non-zero placeholder; afterFillContent sets the real ratio.
        sld_tech.value = .001f;
    }

    void Init_Donate()
    {
        Transform parentTransform = getChild("Mid/Bottom");
        m_lbl_Donate = getElement<UILabel>(parentTransform, "Donate_item/Lbl_number");
        getElement<UILabel>(parentTransform, "Donate_item/Lbl_name").text = I18N.T("donation_110");

        m_lbl_Tech = getElement<UILabel>(parentTransform, "Tech_item/Lbl_number");
        getElement<UILabel>(parentTransform, "Tech_item/Lbl_name").text = I18N.T("union_175");

        m_prop = parentTransform.FindChild("Prop_item").gameObject;
        m_lbl_prop = getElement<UILabel>(parentTransform, "Prop_item/Lbl_number");
        m_lbl_prop_name = getElement<UILabel>(parentTransform, "Prop_item/Lbl_name");
        m_Spr_Icon = getElement<UISprite>(parentTransform, "Prop_item/Icon");
        m_Spr_Icon_Box = getElement<UISprite>(parentTransform, "Prop_item/Icon/Box");

        m_slider = getElement<UISlider>("SliderPanel/Slider");
        m_slider_Thumb = getElement<UISprite>("SliderPanel/Slider/Thumb");

        m_slider.value = 0.5f;

        // long.Parse throws if the config value is not a whole number.
        m_Donate_Price =
            long.Parse(ConfigMgr.Instance.getValue(m_Technology_build_Level, "donate_base", "union_build_academy"));
        m_Reward_Price = DataMgr.Instance.AlliaCasDataMgr.Donate_Silver_Ctri;

        // The cap is the lesser of silver on hand and the page's res_max.
        m_Max_Donate = m_Total_Res <= m_Donate_info.res_max ? m_Total_Res : m_Donate_info.res_max;

        // Integer division counts whole units, e.g. 12,500 silver at 1,000 per unit gives 12.
        m_Slider_NUmStep = m_Max_Donate/m_Donate_Price;

        // Clamps to the points still needed: a tech at 95 of 100 allows at most 5 units.
        m_Slider_NUmStep = m_Slider_NUmStep <= (m_info.pointneeds - m_info.cur_Point) ? m_Slider_NUmStep : (m_info.pointneeds - m_info.cur_Point);

        // Rounds the cap down to whole units, e.g. 5 units at 1,000 gives 5,000.
        m_Max_Donate = m_Donate_Price*m_Slider_NUmStep;

        // n units give n + 1 slider positions, 0 through n, so each step is one unit.
        m_slider.numberOfSteps = (int)m_Slider_NUmStep + 1;
    }

    //初始化滑动条
    void InitSlider()
    {
        UIInput _input = getElement<UIInput>("SliderPanel/Input_Num");
        UILabel _lbl_num = _input.transform.FindChild("Lbl_num").GetComponent<UILabel>();

        // Parameters are matched by position to the handler's slider, input and label arguments.
        EventDelegate ed = new EventDelegate(this, "OnSliderChange");
        ed.parameters[0] = new EventDelegate.Parameter(m_slider);
        ed.parameters[1] = new EventDelegate.Parameter(_input);
        ed.parameters[2] = new EventDelegate.Parameter(_lbl_num);
        m_slider.onChange.Add(ed);

        ed = new EventDelegate(this, "OnInputSubmit");
        ed.parameters[0] = new EventDelegate.Parameter(m_slider);
        ed.parameters[1] = new EventDelegate.Parameter(_input);
        ed.parameters[2] = new EventDelegate.Parameter(_lbl_num);
        _input.onSubmit.Add(ed);

        // When not even one unit fits, both controls are disabled and the amount stays 0.
        if (m_Max_Donate < m_Donate_Price)
        {
            m_slider.enabled = false;
            _input.enabled = false;
        }
    }

    public void OnSliderChange(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // Slider value times the cap, e.g. 0.4 of 5,000 gives 2,000.
        m_Sli_Count = (long) (slider.value*m_Max_Donate);
        input.value = m_Sli_Count.ToString();
        _lbl_num.text = m_Sli_Count.ToString("N0");

        m_Ipt_Count = m_Sli_Count;
        // Integer division gives whole units; 2,000 at 1,000 per unit is 2.
        m_Ipt_Times = m_Ipt_Count/m_Donate_Price;

        Update_Num();
    }

    public void OnInputSubmit(UISlider slider, UIInput input, UILabel _lbl_num)
    {
        // An empty input just resets the slider and returns without recomputing the counts here.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }

        // long.Parse throws on text that is not a whole number.
        m_Ipt_Count = long.Parse(input.value);

        // Input over the cap is clamped to it; otherwise it is rounded down to whole units, e.g.
        // 2,500 at 1,000 per unit becomes 2 units and 2,000 silver.
        if (m_Ipt_Count > m_Max_Donate)
        {
            m_Ipt_Count = m_Max_Donate;
            m_Ipt_Times = m_Ipt_Count/m_Donate_Price;
        }
        else
        {
            m_Ipt_Times = m_Ipt_Count/m_Donate_Price;

            m_Ipt_Count = m_Donate_Price*m_Ipt_Times;
        }
        input.value = m_Ipt_Count.ToString();

        _lbl_num.text = m_Sli_Count.ToString("N0");

        // Moves the slider to match the corrected amount as a share of the cap.
        slider.value = m_Ipt_Count*1f/m_Max_Donate;
        Update_Num();
    }

    #endregion

    //更新显示的信息
    void Update_Num()
    {
        //理论增加的点数
        long Theory_Add_count = m_Ipt_Times*(long)m_SysLeagueTechAdd;
        //实际增加的总数
        long Real_Add_count = m_Ipt_Times + Theory_Add_count;

        // NGUI colour markup shows the added points in green between current and needed, e.g. 40
        // points, 3 units and a bonus of 1 gives "40(+6)100".
        Lbl_des.text = string.Format("{0}[00f600](+{1:N0})[-]{2}", m_info.cur_Point, Real_Add_count, m_info.pointneeds);

        // Remaining silver if this amount is donated.
        m_lbl_Sliver.text = string.Format("{0}{1}", I18N.T("union_81"), (m_Total_Res - m_Ipt_Count).ToString("N0"));

        // Example: 2,000 silver, price 1,000 and reward 50 shows +100.
        m_lbl_Donate.text = string.Format("+{0:N0}", (m_Ipt_Count*m_Reward_Price/m_Donate_Price));

        // tech_set_type picks how the point bonus and the item reward row are shown.
        switch (m_info.tech_set_type)
        {
            // Plain points only, with no item reward row.
            case 0:
                m_lbl_Tech.text = string.Format("+{0:N0}", m_Ipt_Times);
                m_prop.SetActive(false);
                break;

            // Bonus points shown in brackets; the item row appears only when the alliance's tech
            // info is this tech and names a reward item.
            case 1:
                //判断是不是设置了保护科技
                m_lbl_Tech.text = string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, Theory_Add_count);

                if (DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info.id == m_info.id
                    && DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info.reward_item != 0)
                {
                    // Item preview is silver divided by P_Reward_Need_Silver to one decimal, e.g.
                    // 2,000 / 500 gives +4.0.
                    m_lbl_prop.text = string.Format("+{0:N1}",
                        m_Ipt_Count / (float)DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info.P_Reward_Need_Silver);

                    // reward_item leads to the research goal table's item id, whose item_bag row
                    // gives the name, icon and rarity frame.
                    uint item_id =
                        uint.Parse(
                            FGetTableValue.Get_Union_Research_Goal_string(
                                DataMgr.Instance.AlliaCasDataMgr.Alliance_Tech_info.reward_item, "item"));

                    m_lbl_prop_name.text = I18N.T(FGetTableValue.Get_item_bag_Str(item_id, "key_name"));
                    m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(item_id, "icon");
                    m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(item_id, "rare"));

                    Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")[item_id.ToString()]);

                    m_prop.SetActive(true);
                }
                else
                {
                    m_prop.SetActive(false);
                }
                break;

            // Bonus shown only when this tech is ID_Alliance_Tech; this case leaves m_prop's
            // active state unchanged.
            case 2:

                if (m_info.id == DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech)
                {
                    m_lbl_Tech.text = string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, m_Ipt_Times*m_SysLeagueTechAdd);
                }
                else
                {
                    m_lbl_Tech.text = string.Format("+{0:N0}", m_Ipt_Times);
                }

                m_lbl_prop.text = string.Format("+{0:N1}", m_Ipt_Count / (float)m_info.P_Reward_Need_Silver);

                if (m_info.reward_item != 0)
                {
                    uint item_id = uint.Parse(FGetTableValue.Get_Union_Research_Goal_string(m_info.reward_item, "item"));

                    m_lbl_prop_name.text = I18N.T(FGetTableValue.Get_item_bag_Str(item_id, "key_name"));
                    m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(item_id, "icon");
                    m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(item_id, "rare"));

                    Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")[item_id.ToString()]);
                }
                else
                {
                    Log.E("系统科技的道具奖励id为0");
                }
                break;
        }

        // Example: Add_with 10, 5 units, width 600 and 100 points needed gives 10 + 30 = 40.
        spr_Add_Yellow.width = Add_with + (int)((m_Ipt_Times * spr_Max_With) / m_info.pointneeds);

        // With nothing chosen, the bar returns to its plain sprite, the preview hides and donating
        // is disabled.
        if (m_Ipt_Count <= 0)
        {
            spr_Cur_Blue.spriteName = "Pro_JinDuTiao_lianmeng";
            spr_Add_Yellow.gameObject.SetActive(false);
            m_Btn_Donate.isEnabled = false;
        }
        else
        {
            spr_Cur_Blue.spriteName = "Pro_JinDuTiao_lianmeng1";
            spr_Add_Yellow.gameObject.SetActive(true); 
            m_Btn_Donate.isEnabled = true;
        }
    }

    public void Btn_Send_Donate_Request(GameObject go)
    {
        // Donating nothing does nothing, and the page stays open.
        if (m_Ipt_Count > 0)
        {
            // Builds a march carrying only silver to the page's target grid; the tech id goes with
            // the request.
            marchinfo minfo = new marchinfo();
            Collect_Res mRes = new Collect_Res();
            mRes.Rtype = Res_Type.sliver;
            mRes.RCount = m_Ipt_Count;
            if (minfo.Rlist == null)
            {
                minfo.Rlist = new List<Collect_Res>();
            }
            minfo.Rlist.Add(mRes);
            minfo.MType = marchType;
            minfo.TargetX = m_Tar_GridX;
            minfo.TargetY = m_Tar_GridY;
            if (minfo.Rlist != null && minfo.Rlist.Count > 0)
            {
                NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(minfo, m_time,(uint)m_info.id);
            }
            //捐献科技，把科技界面关闭
            if (UIMgr.Instance.GetPage(EUIPage.UI_Alliance_TechnologyCalendar) != null)
            {
                // Closes the tech pages beneath as well, so nothing reopens after this page
                // closes.
                UIMgr.Instance.Close(EUIPage.UI_Alliance_TechnologyCalendar);
            }
            if (UIMgr.Instance.GetPage(EUIPage.UI_Alliance_Technology) != null)
            {
                UIMgr.Instance.Close(EUIPage.UI_Alliance_Technology);
            }
            Close();
        }
    }

    //设置为目标科技
    void Set_Tech_As_Tartget()
    {
        // Ranks below 4 only get a notice; higher ranks get a confirm dialog.
        if (DataMgr.Instance.UserData.LeagueRank < 4)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_88"));
        }
        else
        {
            // SendSetMsg receives the dialog's result code.
            UIMgr.Instance.PopupDialog(SendSetMsg,
                new string[] {I18N.T("union_86"), I18N.T("research_btn_2"), I18N.T("magic_btn_4"), string.Format(I18N.T("union_87"), m_info._name) });
        }
    }

    void SendSetMsg(int ret)
    {
        // Only result 1 sends the request; any other result does nothing.
        if (ret == 1)
        {
            NetMgr.Instance.NetMsgAllianceCastle.Set_League_Target_Tech_Request(DataMgr.Instance.UserData.LeagueID,
                (uint) m_info.id);
        }
    }

    void Btn_Return()
    {
        // Closes this page, then shows the page hidden by fillContent.
        Close();
        Show_Hide_Page(true);
    }
    //显示和隐藏 科技 和 科技日历
    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            // This flag records which of the two tech pages was under this one.
            if (DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened)
            {
                UIMgr.Instance.Show(EUIPage.UI_Alliance_TechnologyCalendar);
            }
            else
            {
                UIMgr.Instance.Show(EUIPage.UI_Alliance_Technology);
            }
        }
        else
        {
            if (DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened)
            {
                UIMgr.Instance.Hide(EUIPage.UI_Alliance_TechnologyCalendar);
            }
            else
            {
                UIMgr.Instance.Hide(EUIPage.UI_Alliance_Technology);
            }
        }
    }

    //更新显示的信息
    void Update_Alliance_DonateTechnology(CoreEvent<int> e)
    {
        // Runs when the target tech changes: marks this tech as the target, disables the button
        // and redraws only the points label with the bonus.
        m_info.tech_set_type = 1;
        setButtonDisable(Btn_Set_Targert, I18N.T("union_82"));
        m_lbl_Tech.text = string.Format("+{0:N0} (+{1:N0})", m_Ipt_Times, m_Ipt_Times * m_SysLeagueTechAdd);
    }
}
