/*
 * Shows a relic point popup whose data is a Hand_Holy_Info passed to Open. The header shows the
 * relic icon, level frame and name, and then m_Type chooses a panel. Type 0 shows the unoccupied
 * panel with a progress bar and a button that starts a march. Any other type shows the occupant's
 * avatar, name and strength, plus a countdown and a progress bar that Update_slider advances once
 * a second through InvokeRepeating. Btn_Handing builds a march for the position in
 * DataMgr.Instance.CSPointInfo and opens the march preparation page, unless the march queue is
 * full. Dispose cancels the repeating call.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
public class UIHoly_handlingPOP : UIBase
{

    /// <summary>
    /// Set from m_Data in fillContent; if the data is not a Hand_Holy_Info it is null, the page is
    /// not built and an error is logged.
    /// </summary>
    private Hand_Holy_Info m_info;

    private readonly string UIAssetName = "Holy_handlingPOP";
    private UISprite m_Bg;

    /// <summary>
    /// Background heights for the two panels: 425 for the unoccupied panel, 640 for the occupied
    /// one.
    /// </summary>
    private int m_NoHand_Bg_Height = 425;
    private int m_HaveHand_Bg_Height = 640;

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {

        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);


    }

    /// <summary>
    /// 资源加载回掉
    /// </summary>
    /// <param name="gos"></param>
    protected override void onLoadRes(List<GameObject> gos)
    {

        base.onLoadRes(gos);

    }

    protected override void addEventListener()
    {
        
        
    }

    /// <summary>
    /// 填充界面内容
    /// </summary>
    protected override void fillContent()
    {
        m_info = m_Data as Hand_Holy_Info;
        if (m_info != null)
        {
            InitPage();
        }
        else
        {
            Log.E("初始化界面失败");
        }
        
        
    }

    /// <summary>
    /// 替换文本
    /// </summary>
    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Dispose()
    {
        // Cancelling before base.Dispose stops Update_slider from ticking after the popup is torn
        // down.
        CancelInvoke();
        base.Dispose();
        
    }

    //--------------------------------------------------
    // 以上为固定格式的代码
    //--------------------------------------------------
    public void InitPage()
    {
        getElement<UILabel>("Bg/Title").text = I18N.T("relic_1");
        m_Bg = getElement<UISprite>("Bg");
        getElement<UISprite>("Icon_holy").spriteName = FGetTableValue.Get_Relic_Type_Icon_string(m_info.Relic_Type_id, "icon");
        getElement<UISprite>("Icon_holy/bg").spriteName = FGetTableValue.Get_Relic_Level_Bg_string(m_info.Relic_level);
        getElement<UILabel>("Icon_holy/Lbl_lv").text = FGetTableValue.Get_Relic_Name(m_info.Relic_Type_id, m_info.Relic_level);
        // The mask closes the popup whichever panel is shown.
        setButtonClickEvent(getElement<UIButton>("mask"), this, "OnReturn");
       // Only 0 selects the unoccupied panel; 1 and every other value go to Init_Have_Hand, which
       // then checks for 1.
       if (m_info.m_Type==0)
       {
           Init_No_Hand(m_info.cur_num, m_info.total_num);
           
       }
       else
       {
           Init_Have_Hand();
       }

    }

    /// <summary>
    /// 初始化未受侵犯的界面
    /// </summary>
    /// <param name="_cur"></param>
    /// <param name="_Total"></param>
    private void Init_No_Hand(float _cur,float _Total)
    {
        m_Bg.height = m_NoHand_Bg_Height;
        Transform _HandNo = getChild("HandNo");
        _HandNo.gameObject.SetActive(true);
        getElement<UILabel>(_HandNo, "Btn/Lbl").text = I18N.T("relic_3");
        setButtonClickEvent(getElement<UIButton>(_HandNo, "Btn"), this, "Btn_Handing");
        getElement<UILabel>(_HandNo, "SliderItem/lbl_des").text = I18N.T("relic_2");
        // The bar is the plain ratio, e.g. 250 of 1000 gives 0.25 and the label "250/1,000".
        getElement<UISlider>(_HandNo, "SliderItem").value = _cur / _Total;
        getElement<UILabel>(_HandNo, "SliderItem/Lbl_num").text = string.Format("{0:N0}/{1:N0}", _cur, _Total);
    }

    /// <summary>
    /// 初始化被侵犯界面
    /// </summary>
    private void Init_Have_Hand()
    {
        m_Bg.height = m_HaveHand_Bg_Height;
        Transform _HandHave = getChild("HandHave");
        _HandHave.gameObject.SetActive(true);
        // The avatar sprite and level come from the occupant's data in m_info.
        getElement<UISprite>(_HandHave, "Mid_info/Icon").spriteName = FGetTableValue.Get_Player_Avatar_Info(m_info.player_icon_id, "icon");
        getElement<UILabel>(_HandHave, "Mid_info/Icon/Lbl_lv").text = m_info.player_level.ToString();
        // A non-empty league tag is prefixed in parentheses, e.g. tag "ABC" gives "(ABC)Name";
        // null or empty shows the name alone.
        if (m_info.league_tag != null && m_info.league_tag != string.Empty)
        {
            getElement<UILabel>(_HandHave, "Mid_info/Lbl_name").text = string.Format("({0}){1}", m_info.league_tag, m_info.palyer_name);
        }
        else
        {
            getElement<UILabel>(_HandHave, "Mid_info/Lbl_name").text = m_info.palyer_name;
        }
        
        getElement<UILabel>(_HandHave, "Mid_info/Lbl_strength").text = I18N.T("army_details_8") + string.Format("{0:N0}", m_info.palyer_strength);
        m_slider_Time = getElement<UISlider>(_HandHave, "slider_Time");
        m_lbl_time = getElement<UILabel>(_HandHave, "slider_Time/Lbl_time");
        getElement<UILabel>(_HandHave, "slider_Time/lbl_des").text = I18N.T("union_battle_25");
        m_slider_Hand = getElement<UISlider>(_HandHave, "slider_Num");
        m_lbl_Hand = getElement<UILabel>(_HandHave, "slider_Num/Lbl_num");
        getElement<UILabel>(_HandHave, "slider_Num/lbl_des").text = I18N.T("relic_2");

        // Time and count are copied into fields so Update_slider can advance them without changing
        // m_info.
        m_left_time = m_info.left_time;
        m_Total_time = m_info.total_time;
        m_Add_per_Sec = m_info.hand_speed;
        m_cur_Count = m_info.cur_num;
        m_Total_Count = m_info.total_num;
        // The first call runs with no delay, so the countdown drops by one second as soon as the
        // panel opens, then once per second.
        InvokeRepeating("Update_slider", 0f, 1f); 
        // Type 1 shows only a close button; other occupied types show a back button and a button
        // that starts a march.
        if (m_info.m_Type==1)
        {
            UIButton _Btn = getElement<UIButton>(_HandHave, "Btn_all/Btn_shut");
            getElement<UILabel>(_Btn.transform, "Lbl").text = I18N.T("race_info_13");
            setButtonClickEvent(_Btn, this, "OnReturn");
            _Btn.gameObject.SetActive(true);
        }
        else
        {
            UIButton _Btn = getElement<UIButton>(_HandHave, "Btn_all/Btn_left");
            getElement<UILabel>(_Btn.transform, "Lbl").text = I18N.T("research_btn_2");
            setButtonClickEvent(_Btn, this, "OnReturn");
            _Btn.gameObject.SetActive(true);
            _Btn = getElement<UIButton>(_HandHave, "Btn_all/Btn_right");
            getElement<UILabel>(_Btn.transform, "Lbl").text = I18N.T("btn_world_10");
            setButtonClickEvent(_Btn, this, "Btn_Handing");
            _Btn.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Seconds remaining; it is decremented once per tick and clamped at 0.
    /// </summary>
    private int m_left_time;
    private int m_Total_time;
    private UISlider m_slider_Time;
    private UILabel m_lbl_time;
    /// <summary>
    /// Amount added to m_cur_Count on each one-second tick.
    /// </summary>
    private float m_Add_per_Sec;
    private float m_cur_Count;
    private float m_Total_Count;

    private UISlider m_slider_Hand;
    private UILabel m_lbl_Hand;

    /// <summary>
    /// 更新计时器
    /// </summary>
    private void Update_slider()
    {
        // Trace: total 100, left 10 → the tick makes it 9, and the time bar shows (100 − 9) / 100
        // = 0.91; on reaching 0 the repeat is cancelled and the bar shows 1.
        m_left_time--;
        if (m_left_time <= 0)
        {
            m_left_time = 0;
            CancelInvoke("Update_slider");
        }
         // The cast to float keeps the ratio from being truncated by integer division.
         m_slider_Time.value = (float)(m_Total_time - m_left_time) / m_Total_time;
         m_lbl_time.text = UIUsefulTool.FormatTimeStr(m_left_time);
         // The count grows by hand_speed on each tick and is not capped here, so the label can
         // pass the total.
         m_cur_Count += m_Add_per_Sec;
         m_slider_Hand.value = m_cur_Count / m_Total_Count;
         m_lbl_Hand.text = string.Format("{0:N0}/{1:N0}", m_cur_Count, m_Total_Count);
    }

    /// <summary>
    /// 发送讨伐行军
    /// </summary>
    private void Btn_Handing()
    {
        march_pre_info _march = new march_pre_info();
        _march.m_type = march_Type.excavate_relic_go;
        // The march target comes from DataMgr.Instance.CSPointInfo, not from m_info.
        _march.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        _march.Pos_X = DataMgr.Instance.CSPointInfo.GridX;
        _march.Pos_Y = DataMgr.Instance.CSPointInfo.GridY;
        // When the march queue is full, a dialog is shown and the popup stays open; otherwise the
        // preparation page opens and this popup closes.
        if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_60"));
            return;
        }
        UIMgr.Instance.Open(EUIPage.UI_marchPrepare, _march);
        Close();
    }
    /// <summary>
    /// 挑战矿石
    /// </summary>
    private void Btn_Fight()
    {
        Close();
    }
    /// <summary>
    ///  返回
    /// </summary>
    private void OnReturn()
    {
        Close();
    }
}

/// <summary>
/// Popup data filled by the opener; m_Type selects the layout, and the time and count fields seed
/// the ticking display.
/// </summary>
public class Hand_Holy_Info
{
     /// <summary>
     /// 0 means no occupant; 1 means occupied with a close button only; any other value means
     /// occupied with back and march buttons.
     /// </summary>
     public int m_Type; 
     public uint Relic_Type_id;
     public int Relic_level;
     public uint player_icon_id;
     public int player_level;
     public Int64 palyer_strength;
     public string palyer_name;
     public string league_tag;

    public int left_time;
    public int total_time;

    /// <summary>
    /// Added to cur_num once per second while the occupied panel counts down.
    /// </summary>
    public float hand_speed;
    public float cur_num;
    public float total_num;
}
