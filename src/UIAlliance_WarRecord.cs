/*
 * Lists the alliance's battle records. The record list arrives as the page data. Up to 13 rows are
 * cloned from a template. A UIWrapContent added to the grid refills them with the record at the
 * given index. Each row shows the attacker and defender with their tags, marks which side won, and
 * picks Win or Lose art by whether the winner's tag equals the player's league tag. It shows the
 * battle's age in days or hours and jumps to the battle's map position on click. The war page
 * underneath is hidden after filling and shown again in Dispose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_WarRecord : UIBase
{
    private readonly String UIAssetName = "Alliance_WarRecordUI";
    private List<War_Record_Info> m_info = new List<War_Record_Info>();
    private UIGrid m_Grid;//排序
    /// <summary>
    /// Template row; clones of it are placed in the grid.
    /// </summary>
    private GameObject m_item;
    /// <summary>
    /// These row widgets are looked up again for each row in OnInitItem and only hold the row
    /// filled last.
    /// </summary>
    private UISprite m_BG;
    private UISprite m_Icon;
    private UILabel m_Lbl_Attack_Tag;//进攻方：
    private UILabel m_Lbl_Attack_Name;
    private UILabel m_Lbl_Defence_Tag;//防守方：
    private UILabel m_Lbl_Defence_Name;
    private UILabel m_Time;
    private UIWrapContent m_UIWrap_tab;

    public UIAlliance_WarRecord() { }
    #region override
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
        m_info = m_Data as List<War_Record_Info>;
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
        Show_Hide_Page(false);
    }
    public override void Dispose()
    {
        Show_Hide_Page(true);
        m_info = null;
        m_item = null;
        m_BG = null;
        m_Icon = null;
        m_Lbl_Attack_Tag = null;
        m_Lbl_Attack_Name = null;
        m_Lbl_Defence_Tag = null;
        m_Lbl_Defence_Name = null;
        m_Time = null;
        base.Dispose();
    }
    #endregion override
    #region NGUIMethod

    void InitFields()
    {
        getElement<UILabel>("Top/TopBg/Lbl_title").text = I18N.T("union_battle_33");
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        Transform _title = getChild("Top_info/Title");
        getElement<UILabel>(_title, "lbl_Type/Lbl_title").text = I18N.T("union_battle_34");
        getElement<UILabel>(_title, "lbl_Attack/Lbl_title").text = I18N.T("union_battle_35");
        getElement<UILabel>(_title, "lbl_Defence/Lbl_title").text = I18N.T("union_battle_36");
        getElement<UILabel>(_title, "lbl_Time/Lbl_title").text = I18N.T("union_battle_37");
        m_Grid = getElement<UIGrid>("Drag_Panel/Panel/Gird");
        // The wrap component is added at runtime to the grid object so rows can be reused for
        // records beyond the first 13.
        m_UIWrap_tab = m_Grid.gameObject.AddComponent<UIWrapContent>();
        m_item = getChild("Item").gameObject;
        Init_Panel();

    }
    void OnInitItem(Transform item, War_Record_Info warRecord)
    {
        m_BG = getElement<UISprite>(item, "BG");
        m_Icon = getElement<UISprite>(item, "lbl_Type/Icon");
        m_Lbl_Attack_Tag = getElement<UILabel>(item, "lbl_Attack/Lbl_title");
        m_Lbl_Attack_Name = getElement<UILabel>(item, "lbl_Attack/Lbl_name");
        m_Lbl_Defence_Tag = getElement<UILabel>(item, "lbl_Defence/Lbl_title");
        m_Lbl_Defence_Name = getElement<UILabel>(item, "lbl_Defence/Lbl_name");
        m_Time = getElement<UILabel>(item, "lbl_Time/Lbl_title");
        // War types outside both lists keep an empty prefix, giving sprite names "_Win" or
        // "_Lose".
        string Is_Personal = string.Empty;
        switch (warRecord.war_type)
        {
            case (int)SC_Alliance_War_Record.Hero_Battle:
            case (int)SC_Alliance_War_Record.EmperorTrial:
            case (int)SC_Alliance_War_Record.Personal_Match:
            case (int)SC_Alliance_War_Record.Crisis:
                Is_Personal = "Personal";
                break;
            case (int)SC_Alliance_War_Record.First_Occupy:
            case (int)SC_Alliance_War_Record.Second_Occupy:
            case (int)SC_Alliance_War_Record.Alliance_Castle_Attack1:
            case (int)SC_Alliance_War_Record.Defense:
                Is_Personal = "Assembled";
                break;
        }
        // A null or empty tag shows the bare name; tag T with name N shows "(T)N".
        if (warRecord.attack_tag == null || warRecord.attack_tag == string.Empty)
        {
            m_Lbl_Attack_Name.text = warRecord.attacker;
        }
        else
        {
            m_Lbl_Attack_Name.text = string.Format("({0}){1}", warRecord.attack_tag, warRecord.attacker);
        }
        if (warRecord.defend_tag == null || warRecord.defend_tag == string.Empty)
        {
            m_Lbl_Defence_Name.text = warRecord.defender;
        }
        else
        {
            m_Lbl_Defence_Name.text =string.Format("({0}){1}",warRecord.defend_tag,warRecord.defender);
        }

        // Only a Win result counts as an attacker win; every other value is treated as a defender
        // win, and the side labels swap.
        if (warRecord.war_result == (int)SC_Alliance_War_Continue.Win)
        {//attack赢了,defend输了
            m_Lbl_Attack_Tag.text = I18N.T("union_battle_38");//胜利方：
            m_Lbl_Defence_Tag.text = I18N.T("union_battle_39");//失败方：
            // Win art and the highlight background appear only when the winning side's tag equals
            // the player's league tag; records won by any other alliance get Lose art.
            if (warRecord.attack_tag == DataMgr.Instance.UserData.LeagueTag)
            {
                m_BG.spriteName = "Back_JianZhu_JianZhuXiangQing";
                m_Icon.spriteName =string.Format("{0}_{1}",Is_Personal, "Win");
            }
            else
            {
                m_BG.spriteName = "Back_Zhanbao_Di01";
                m_Icon.spriteName = string.Format("{0}_{1}", Is_Personal, "Lose");
            }
        }
        else//defend赢了
        {
            m_Lbl_Attack_Tag.text = I18N.T("union_battle_39");//失败方：
            m_Lbl_Defence_Tag.text = I18N.T("union_battle_38");//胜利方：
            if (warRecord.defend_tag == DataMgr.Instance.UserData.LeagueTag)
            {
                m_BG.spriteName = "Back_JianZhu_JianZhuXiangQing";
                m_Icon.spriteName = string.Format("{0}_{1}", Is_Personal, "Win");
            }
            else
            {
                m_BG.spriteName = "Back_Zhanbao_Di01";
                m_Icon.spriteName = string.Format("{0}_{1}", Is_Personal, "Lose");
            }
        }
        // Converts the stored battle time through its string form to compare it with current
        // server time.
        DateTime w_date = DateTimeUtil.GetServerTime(warRecord.war_time.ToString());
        DateTime now_date = DateTimeUtil.GetCurrentServerUTCTime();
        // The elapsed time is taken as a time span, so whole days and leftover hours are exact.
        TimeSpan span = now_date - w_date;
        // Two days and five hours shows "2" plus the day text; five hours shows "5" plus the hour
        // text; under one hour shows "0".
        int hour = span.Hours;
        int day = span.Days;
        if (day >= 30)//超过30天，即为1月前
        {
            // Anything 30 days old or more is shown as 30 days.
            m_Time.text = string.Format("{0}{1}",30, I18N.T("union_battle_11"));
        }
        else if (day > 0)
        {
            m_Time.text = string.Format("{0}{1}",day, I18N.T("union_battle_11"));
        }
        else
        {
            m_Time.text = string.Format("{0}{1}",  hour, I18N.T("union_battle_15"));
        }
        UIButton _btn = getElement<UIButton>(item, "BG");
        // Clearing first leaves only the handler added next, which matters because the wrap
        // content refills the same row for other records.
        _btn.onClick.Clear();
        setButtonClickEvent(_btn, this, "BtnEventGotoMap",(uint)warRecord.Kingid,warRecord.Pos_X,warRecord.Pos_Y);

    }
    /// <summary>
    /// 初始化战报信息
    /// </summary>
    void Init_Panel()
    {
        // At most 13 rows are built: 40 records give 13 rows and 5 records give 5.
        int length = m_info.Count <= 13 ? m_info.Count : 13;
        for (int i = 0; i < length; i++)
        {
            GameObject newbg = GameObject.Instantiate(m_item) as GameObject;
            if (newbg != null)
            {
                newbg.name = i.ToString();
                OnInitItem(newbg.transform, m_info[i]);
                UIUsefulTool.SetGridChild(newbg, m_Grid.transform);
            }
        }
        m_Grid.Reposition();
        // Recycled rows are refilled with the record at the wrap content's index argument.
        m_UIWrap_tab.onInitializeItem = (GameObject go, int index, int realIndex) => { OnInitItem(go.transform, m_info[index]); };
        m_UIWrap_tab.ReStart();
        m_UIWrap_tab.itemSize = 11;
        m_UIWrap_tab.cellHeight = m_Grid.cellHeight;
        // Limits scrolling to the number of records.
        m_UIWrap_tab.maxIndex = m_info.Count;

    }
    /// <summary>
    /// 对应调查点(跳坐标)
    /// </summary>
    /// <param name="kid"></param>
    /// <param name="_x"></param>
    /// <param name="_y"></param>
    public void BtnEventGotoMap(uint kid, int _x, int _y)
    {
        // Closes this page and the war page before moving the map to the kingdom id and
        // coordinates.
        Close();
        UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
        UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(kid, _x, _y,true);
    }


    /// <summary>
    /// 关闭Panel
    /// </summary>
    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
    /// <summary>
    /// 显示/隐藏底板
    /// </summary>
    void Show_Hide_Page(bool _isShow)
    {
        // Hidden in afterFillContent and shown again in Dispose, so the war page returns on any
        // close.
        if (_isShow)
            UIMgr.Instance.Show(EUIPage.UI_Alliance_war);
        else
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_war);

    }
    #endregion NGUIMethod
}
