/*
 * Shows a popup with the user's alliance details and a live count of alliance people climbing
 * toward the next level's requirement. After the asset loads, fillContent runs InitFields, which
 * fills the static labels, wires the tip and button handlers, and calls Update_Info. Update_Info
 * reads the league data, works out the level-up target and the seconds left until the cap, and
 * starts Update_Slider repeating every second when the recovery rate is nonzero. The refresh event
 * stops that timer, resets the tick count and reruns Update_Info with fresh data.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class UIAlliance_strengthPOP : UIBase
{
    #region 
    private readonly string UIAssetName = "Alliance_strengthPOP";
    #endregion

    #region 
    UserLeague l_Info;
    long m_cur_People = 0;
    long m_LevelUp_Need_People = 0;
    /// <summary>
    /// People added per one-second tick; when it is zero no timer is started.
    /// </summary>
    float m_people_recover = 0;
    float m_Add_Num = 0;
    /// <summary>
    /// Ticks since the last Update_Info; it starts at zero and only the refresh handler sets it
    /// back to zero.
    /// </summary>
    int m_Add_Time = 0;
    /// <summary>
    /// Seconds left until m_Recover_Max is reached, lowered by one on each tick.
    /// </summary>
    int m_Recover_Need_Time = 0;
    long m_Recover_Max = 0;

    UILabel m_lbl_Level;
    UILabel m_lbl_Strength;
    UILabel m_Time;
    UISlider m_sld_People;
    UIButton m_Btn_Need_People_Tips;
    UILabel m_lbl_People;
    UIButton m_Bnt_Upgrade;
    UIButton helpTips;
    #endregion
    public UIAlliance_strengthPOP()
    {

    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data); 
        // Loads the Alliance_strengthPOP asset from the ui.ab bundle and hands the loaded objects
        // to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes( List<GameObject> gos)
    {
        base.onLoadRes(gos);  
    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, Update_Alliance_strengthPOP);
    }

    protected override void fillContent()
    {
        InitFields();
    }
    protected override void handleLanguage()
    {
      
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, Update_Alliance_strengthPOP);
    }

    protected override void afterFillContent()
    {

    }
    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        l_Info = DataMgr.Instance.LeagueData.UserLeagueInfo;
        getElement<UILabel>("lbl_Title").text = I18N.T("union_71");
        getElement<UILabel>("Top_Info/Lbl_people").text =string.Format( "{0}{1}/{2}", I18N.T("union_72"), l_Info.LeagueMebCount, DataMgr.Instance.AlliaCasDataMgr.UNION_MAX_MENBER_NUM);
        getElement<UILabel>("Top_Info/Lbl_name").text = string.Format("({0}){1}",l_Info.LeagueTag ,l_Info.LeagueName) ;
        getElement<UILabel>("Top_Info/PRO_bg/Lbl_Des").text = I18N.T("union_59");
        // States not listed here leave the label's previous text untouched.
        switch (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State)
        {
            case (int)LeagueCastleState.Build:
                getElement<UILabel>("Mid_Info/Lbl_state").text = I18N.T("union_74_2");
                break;
            case (int)LeagueCastleState.Idle:
            case (int)LeagueCastleState.FightAfterProtection:
                getElement<UILabel>("Mid_Info/Lbl_state").text = I18N.T("union_74_1");
                break;
            case (int)LeagueCastleState.BeingAttacked:
                getElement<UILabel>("Mid_Info/Lbl_state").text = I18N.T("union_74_3");
                break;
        }
        getElement<UILabel>("Mid_Info/Lbl_boom").text = I18N.T("union_75");
        getElement<UILabel>("Mid_Info/Lbl_boom/Lbl_num").text = l_Info.Max_leaguePeople.ToString("N0");
        getElement<UILabel>("lBL_TOP").text = I18N.T("population_tips_2");

        getElement<UILabel>("Mid_Info/Lbl_time").text = I18N.T("union_76");
        m_sld_People = getElement<UISlider>("Top_Info/PRO_bg");
        m_Btn_Need_People_Tips = getElement<UIButton>("Top_Info/PRO_bg/Foreground");
        // m_LevelUp_Need_People is read at press time, so the tip shows the target from the latest
        // Update_Info.
        UIEventListener.Get(m_Btn_Need_People_Tips.gameObject).onPress = (go,pressed)=> {
            UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_006") + m_LevelUp_Need_People, pressed, new Vector2(210, 180), false);
        };
        m_lbl_People = getElement<UILabel>("Top_Info/PRO_bg/Lbl_num");
        m_lbl_Strength = getElement<UILabel>("Top_Info/Lbl_strength");
        m_lbl_Level = getElement<UILabel>("Top_Info/Lbl_Grade");
        m_Bnt_Upgrade = getElement<UIButton>("Top_Info/Btn_upgrade");
        getElement<UILabel>(m_Bnt_Upgrade.transform, "Label").text = I18N.T("magic_btn_2");
        m_Time = getElement<UILabel>("Mid_Info/Lbl_time/Lbl_num");
        helpTips = getElement<UIButton>("Mid_Info/Btn_Help");
        UIEventListener.Get(helpTips.gameObject).onPress = (go, state) => {
            UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_003"), state, new Vector2(137, 30), false);
        };


        getElement<UILabel>("Bottom_Info/Lbl_strength").text = I18N.T("union_77");
        getElement<UILabel>("Bottom_Info/Lbl_strength/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_City_Power.ToString("N0");
        getElement<UILabel>("Bottom_Info/Lbl_number").text = I18N.T("union_78");
        getElement<UILabel>("Bottom_Info/Lbl_number/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_Army_Count.ToString("N0");
        getElement<UILabel>("Bottom_Info/Lbl_guard").text = I18N.T("union_79");
        getElement<UILabel>("Bottom_Info/Lbl_guard/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_Army_Power.ToString("N0");

        // Handlers are given by name, so renaming Btn_Upgrade or Btn_ClosePanel means changing
        // these strings too.
        setButtonClickEvent(m_Bnt_Upgrade, this, "Btn_Upgrade");

        setButtonClickEvent(getElement<UIButton>("Bg_black"), this, "Btn_ClosePanel");
        Update_Info();
    }

    private void Update_Info()
    {
        // Below level 21 the target is the next level's "boom" value. At 21 or more the current
        // level's value is used, and the upgrade button is hidden further down. long.Parse throws
        // if the table text is not a whole number.
        if (l_Info.LeagueLevel < 21)
        {
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(l_Info.LeagueLevel + 1, "boom"));
        }
        else
        {
            m_LevelUp_Need_People = long.Parse(FGetTableValue.Get_Alliance_Level_string(l_Info.LeagueLevel, "boom"));
        }
        m_lbl_Level.text = string.Format("Lv.{0}", l_Info.LeagueLevel);
        m_lbl_Strength.text = string.Format("{0}{1:N0}",I18N.T("union_73"),  l_Info.LeaguePower);
       DataMgr.Instance.LeagueData.UserLeagueInfo.Count_League_People();
        m_cur_People = l_Info.leaguePeople;
        m_people_recover = DataMgr.Instance.LeagueData.UserLeagueInfo.People_Recove_H_TO_S;
        m_Recover_Max = DataMgr.Instance.LeagueData.UserLeagueInfo.Max_leaguePeople;
        // With no recovery, a single Update_Slider call draws the fixed values. That call takes
        // the count to -1, so the time shows 00:00:00.
        if (m_people_recover == 0)
        {
            m_Recover_Need_Time = 0;
            Update_Slider();
        }
        else
        {
            // The cast truncates. With a cap of 1000, a current value of 900 and a rate of 0.3,
            // 100 / 0.3 = 333.3 gives 333 seconds.
            m_Recover_Need_Time =(int)((m_Recover_Max-m_cur_People) / m_people_recover);
            // Runs the first tick at once, then once a second. Unity finds the method by its
            // string name, so it must keep this name.
            InvokeRepeating("Update_Slider", 0, 1);
        }

        if (l_Info.LeagueLevel >= 21)
        {
            m_Bnt_Upgrade.gameObject.SetActive(false);
        }
        else
        {
            m_Bnt_Upgrade.gameObject.SetActive(true);
        }
    }

    void Update_Slider()
    {
        // Counts ticks since the last Update_Info and multiplies by the rate instead of adding to
        // m_cur_People, so m_cur_People stays the server value. m_Add_Time is reset by the refresh
        // handler, so after a refresh the count starts again from the new server value.
        m_Add_Time = m_Add_Time + 1;
        m_Recover_Need_Time--;
        m_Add_Num = m_people_recover * m_Add_Time;
        // The added amount is truncated on each tick. At a rate of 0.5 the first tick shows 900 +
        // 0 = 900 and the second shows 901.
        m_lbl_People.text = string.Format("{0:N0}", m_cur_People + (long)m_Add_Num);
        // Reaching the target fills the slider, enables the upgrade button and zeroes the
        // countdown, so this tick stops the timer.
        if ((m_cur_People + (long)m_Add_Num) >= m_LevelUp_Need_People)
        {
            m_sld_People.value = 1;
            m_Bnt_Upgrade.isEnabled = true;
            m_Recover_Need_Time = 0;
        }
        else
        {
            // Example: 900 of 2000 people gives a slider value of 0.45.
            m_sld_People.value = (float)(m_cur_People + (long)m_Add_Num) / m_LevelUp_Need_People;
            m_Bnt_Upgrade.isEnabled = false;
        }
        if (m_Recover_Need_Time > 0)         
        {
            m_Time.text = UIUsefulTool.FormatTimeStr(m_Recover_Need_Time);
        }
        else
        {
            CancelInvoke("Update_Slider");
            m_Time.text = "00:00:00";
        }
    }

    void Update_Alliance_strengthPOP(CoreEvent<bool> e)
    {
        l_Info = DataMgr.Instance.LeagueData.UserLeagueInfo;
        // Without this cancel, Update_Info would start a second repeating invoke beside the old
        // one, and the count would advance twice a second. CancelInvoke with no name stops every
        // pending invoke on this component.
        CancelInvoke();
        m_Add_Time = 0;
        Update_Info();
    }

    void Btn_Upgrade(GameObject go)
    {
        // Only sends the request; the panel itself is not updated here.
        NetMgr.Instance.NetMsgAllianceCastle.League_Upgrade_Request();
    }

    void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
}
