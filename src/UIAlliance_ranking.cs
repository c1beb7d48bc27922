/*
 * A weekly alliance contribution ranking window. fillContent takes the ranking list from the data
 * given to Open and hides the three donation pages below. It then labels the window with this
 * week's Monday-to-Sunday range, clones up to ten ranking rows and fills the player's contribution
 * breakdown from UserData. afterFillContent asks the server for the player's weekly rank, which
 * arrives later through an event and fills m_my_Rank. The return button shows the three pages
 * again, and the close button clears the UI panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_ranking : UIBase
{
    #region 每周的RankingUI

    /// <summary>
    /// Filled only by Event_Init_My_Rank once the rank request made in afterFillContent is
    /// answered.
    /// </summary>
    private UILabel m_my_Rank;
    /// <summary>
    /// A template row, filled with each entry's values before it is cloned into m_Grid.
    /// </summary>
    private GameObject m_Item;
    private Transform help;
    private UISprite m_Spr_Icon;
    private UILabel m_lbl_Rank;
    private UILabel m_lbl_Name;
    private UILabel m_lbl_Num;
    private UIGrid m_Grid;

    private Transform m_My_Grid;

    private readonly string UIAssetName = "Alliance_rankingUI";

    /// <summary>
    /// Taken from m_Data in fillContent, which needs it to be this list type; otherwise the as-cast
    /// gives null.
    /// </summary>
    private List<Alliance_Donate_Randking_info> Lis_Donate_Rank = new List<Alliance_Donate_Randking_info>();       //全部联盟成员排行榜

    private List<Int64> Lis_My_Donate = new List<Int64>();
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
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank, Event_Init_My_Rank); 
    }

    protected override void fillContent()
    {
        Lis_Donate_Rank = m_Data as List<Alliance_Donate_Randking_info>;
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank, Event_Init_My_Rank);
    }

    protected override void afterFillContent()
    {
        // Asks for the player's rank in the weekly contribution order; the reply comes back
        // through EID_Alliance_ranking_Event_Init_My_Rank.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 0);
    }

    public override void Dispose()
    {
        m_My_Grid = null;
        m_Item = null;
        m_Spr_Icon = null;
        m_lbl_Name = null;
        m_lbl_Num = null;
        m_lbl_Rank = null;
        m_Grid = null;
        base.Dispose();
    }

    /************************************************************************/
    private void InitFields()
    {
        // Computes this week's range in local time with Monday as the first day. Sunday (0) is
        // mapped to 7. Wednesday (3) gives AddDays(-2), which is Monday, and Sunday gives
        // AddDays(-6), the Monday before; Endd is six days after that Monday.
        DateTime now = DateTime.Now;
        DayOfWeek _weekNow = now.DayOfWeek;
        int Day_1 = (int)_weekNow;
        Day_1 = (int)_weekNow > 0 ? Day_1 : 7;
        DateTime Startd = now.AddDays(1 - Day_1);
        DateTime Endd = Startd.AddDays(6);

        getChild("Top/TopBg/Label").GetComponent<UILabel>().text = I18N.T("union_12");
        getChild("Top_info/Title/Lbl_title").GetComponent<UILabel>().text = 
            string.Format("{0:yyyy.MM.dd}-{1:yyyy.MM.dd}{2}", Startd, Endd, I18N.T("union_31"));

        getChild("Top_info/Btn_reward/Lbl_reward").GetComponent<UILabel>().text = I18N.T("union_32");
        getChild("Top_info/Top_my/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_121");
        m_my_Rank = this.getElement<UILabel>("Top_info/Top_my/Lbl_num");

        help = getChild("Bottom_info/Btn_Help");
        // onPress fires on press and on release, and ClickHelp hands the pressed flag to
        // ExplainTips.
        UIEventListener.Get(help.gameObject).onPress += ClickHelp;

        getChild("Bottom_info/Tiele_Bg/Lbl_weeks").GetComponent<UILabel>().text = I18N.T("union_33");
        m_My_Grid = getChild("Bottom_info/Gird");
        m_My_Grid.transform.FindChild("Item_weeks/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_34");
        m_My_Grid.transform.FindChild("Item_help/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_35");
        m_My_Grid.transform.FindChild("Item_task/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_36");
        m_My_Grid.transform.FindChild("Item_props/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_38");
        m_My_Grid.transform.FindChild("Item_gold/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_39");
        m_My_Grid.transform.FindChild("Item_resources/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_37");
        m_My_Grid.transform.FindChild("Item_ceiling/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_40");

        m_Item = getChild("Top_info/Item").gameObject;
        m_Spr_Icon = m_Item.transform.FindChild("Icon_1").GetComponent<UISprite>();
        m_lbl_Name = m_Item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        m_lbl_Num = m_Item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl_Rank = m_Item.transform.FindChild("Lbl_ranking").GetComponent<UILabel>();
        m_Grid = getChild("Top_info/view/Gird").GetComponent<UIGrid>();
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Close"), this, "Btn_CloseAll");
        setButtonClickEvent(getElement<UIButton>("Top_info/Btn_reward"), this, "Btn_Open_Reward");

        Init_Rank();
        Init_My_Donate();
    }
    
    private void ClickHelp(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("union_200"), pressed, go.transform.position, TipDirection.Rb2Lt);
    }

    /// <summary>
    /// Fills the template with an entry's values, then clones it, so each clone keeps that row's
    /// text. With 4 entries there are 4 clones: ranks 1 to 3 get sprites Ranking1 to Ranking3 and
    /// rank 4 gets the label "4". Entries past the tenth are not shown, and an empty list adds no
    /// rows.
    /// </summary>
    private void Init_Rank()
    {
        int Num = 10;
        if (Lis_Donate_Rank.Count <= 0)
        {
            return;
        }
        if (Lis_Donate_Rank.Count <= 10)
        {
            Num = Lis_Donate_Rank.Count;
        }
        for (int i = 0; i < Num; i++)
        {
            if (i < 3)
            {
                m_Spr_Icon.gameObject.SetActive(true);
                m_lbl_Rank.gameObject.SetActive(false);
                m_Spr_Icon.spriteName = string.Format("Ranking{0}", (i + 1));
            }
            else
            {
                m_Spr_Icon.gameObject.SetActive(false);
                m_lbl_Rank.gameObject.SetActive(true);
                m_lbl_Rank.text = (i + 1).ToString();
            }
            m_lbl_Name.text = Lis_Donate_Rank[i]._Name;
            m_lbl_Num.text = Lis_Donate_Rank[i]._Num.ToString("N0");
            GameObject icon = UnityEngine.Object.Instantiate(m_Item) as GameObject;
            UIUsefulTool.SetGridChild(icon, m_Grid.transform);
        }
        // The grid lays out the new children on its next update rather than at once.
        m_Grid.repositionNow = true;
    }

    //个人的
    private void Init_My_Donate()
    {
        // Every value is formatted with N0 group separators; the ceiling row shows the weekly
        // maximum, Alliance_Conri_TWeek_Max.
        UserGameData _data = DataMgr.Instance.UserData;
        m_My_Grid.transform.FindChild("Item_weeks/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Conri_TWeek);
        m_My_Grid.transform.FindChild("Item_help/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Help_Donate);
        m_My_Grid.transform.FindChild("Item_task/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Task_Donate);
        m_My_Grid.transform.FindChild("Item_props/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Prop_Donate);
        m_My_Grid.transform.FindChild("Item_gold/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Gold_Donate);
        m_My_Grid.transform.FindChild("Item_resources/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Res_Donate);
        m_My_Grid.transform.FindChild("Item_ceiling/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", _data.Alliance_Conri_TWeek_Max);
    }

    private void Event_Init_My_Rank(CoreEvent<int> e)
    {
        // Ranks up to 100 are shown as numbers; 101 or above shows the union_120 text instead.
        if (e.Data <= 100)
            m_my_Rank.text = e.Data.ToString();
        else
            m_my_Rank.text = I18N.T("union_120");
    }

    #region 点击事件

    public void Btn_Open_Reward(GameObject go)
    {
        // Opens the rule popup on the weekly alliance ranking rules.
        UIMgr.Instance.Open(EUIPage.UI_Rule_Pop, RulePopType.AllianceWeekRank);
    }

    /// <summary>
    /// Closes this window and shows again the three pages hidden in fillContent.
    /// </summary>
    public void Btn_ClosePanel(GameObject go)
    {
        Close();
        Show_Hide_Page(true);
    }

    public void Btn_CloseAll(GameObject go)
    {
        // Clears the UI panels before closing this one, so the hidden donation pages are not shown
        // again.
        UIMgr.Instance.ClearUIPanel();
        Close();
    }

    #endregion
    /// <summary>
    /// Shows or hides the statistic, item and resource donation pages together.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Statistic);
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Item);
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Res);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Statistic);
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Item);
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Res);
        }
    }
    #endregion
}
