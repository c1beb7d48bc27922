/*
 * Shows the alliance resource page in three blocks, filled in order by InitFields. The top block
 * shows league funds and two other league totals. The middle block shows the per-resource amounts
 * passed in as the open data, and the bottom block shows the player's own contribution and merit.
 * Init_MidInfo may move m_bottom_info up when the middle block has nothing to show.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 管理页面 捐献页面
/// </summary>
public class UIAlliance_Resourcessituation : UIBase {

    readonly string UIAssetName = "Alliance_ResourcessituationUI";
    bool Mid_Show = true;
    /// <summary>
    /// Y position the bottom block moves to when the middle block is hidden.
    /// </summary>
    float m_bottom_Y_POs = -154;

    Transform m_bottom_info;

    /// <summary>
    /// Resource amounts in display order; entry i fills Item_{i+1} of the middle block.
    /// </summary>
    List<long> list_res = new List<long>();

    public UIAlliance_Resourcessituation() { }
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
        // Expects a List<long> as the open data; any other type gives null.
        list_res = m_Data as List<long>;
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
        m_bottom_info = null;
        list_res = null;
        base.Dispose();
    }

    static UIEventListener.BoolDelegate wi;
    void InitFields()
    {
        getChild("Top/TopBg/Label").GetComponent<UILabel>().text = I18N.T("union_104");
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Btn_Rule"), this, "Btn_Open_Rule");
        getElement<UILabel>("Btn_Rule/Lbl_reward").text = I18N.T("union_116");
        m_bottom_info = getChild("bottom_info");
        Init_TopInfo();
        Init_MidInfo();
        Init_BottomInfo();
    }

    void Init_TopInfo()
    {
        Transform m_top_info = getChild("Top_info");
        #region 上半部分
        getElement<UILabel>(m_top_info, "Title/Lbl_title").text = I18N.T("union_105");
        //上半部分
        getElement<UILabel>(m_top_info, "Gird/Item_1/Lbl_name").text = string.Format("{0} :", I18N.T("donation_111"));
        getElement<UILabel>(m_top_info, "Gird/Item_1/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold.ToString("N0");
        // Pressing the help button shows a tip with the funds limit, read from the union warehouse
        // table for the league's current level; the press state is passed through to the tip.
        UIEventListener.Get(getElement<Transform>(m_top_info, "Gird/Item_1/Btn_Help").gameObject).onPress = delegate(GameObject go, bool state)
        {
            int lv = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
            string num = FGetTableValue.Get_Union_Warehouse_string(lv, "funds_limit");
            UIMgr.Instance.ExplainTips(string.Format(I18N.T("union_195"), num), state, go.transform.position, TipDirection.Rt2Lb);
        };

        getElement<UILabel>(m_top_info, "Gird/Item_2/Lbl_name").text = string.Format("{0} :", I18N.T("donation_107"));
        getElement<UILabel>(m_top_info, "Gird/Item_2/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract.ToString("N0");

        getElement<UILabel>(m_top_info, "Gird/Item_3/Lbl_name").text = string.Format("{0} :", I18N.T("donation_108"));
        getElement<UILabel>(m_top_info, "Gird/Item_3/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft.ToString("N0");


        #endregion
    }
    void Init_MidInfo()
    {
        Transform m_mid_info = getChild("Mid_info");

        // Sums all amounts. A total of zero or less hides the middle block and moves the bottom
        // block up to m_bottom_Y_POs; e.g. amounts 0,0,0 hide it, while 0,5,0 shows all three
        // rows.
        long num = 0;
        for (int i = 0; i < list_res.Count; i++)
        {
            num += list_res[i];
        }
        if (num <= 0)
        {
            m_mid_info.gameObject.SetActive(false);
            m_bottom_info.localPosition = new Vector3(0, m_bottom_Y_POs, 0);
            return;
        }


        getElement<UILabel>(m_mid_info, "Tiele_Bg/Lbl_title").text = I18N.T("union_106");
        // Names come from consecutive keys starting at union_107: index 0 uses union_107 in
        // Item_1, and index 2 uses union_109 in Item_3.
        for (int i = 0; i < list_res.Count; i++)
        {
            getElement<UILabel>(m_mid_info, string.Format("Gird/Item_{0}/Lbl_name", i + 1)).text = string.Format("{0} :", I18N.T(string.Format("union_{0}", 107 + i)));
            getElement<UILabel>(m_mid_info, string.Format("Gird/Item_{0}/Lbl_num", i + 1)).text = list_res[i].ToString("N0");
        }
    }
    void Init_BottomInfo()
    {
        getElement<UILabel>(m_bottom_info, "Title/Lbl_title").text = I18N.T("union_115");
        getElement<UILabel>(m_bottom_info, "Gird/Item_1/Lbl_contribution").text = string.Format("{0} :", I18N.T("donation_110"));
        getElement<UILabel>(m_bottom_info, "Gird/Item_1/Lbl_num").text = DataMgr.Instance.UserData.Alliance_Conri.ToString("N0");
        getElement<UILabel>(m_bottom_info, "Gird/Item_2/Lbl_Meritorious").text = string.Format("{0} :", I18N.T("union_117"));
        getElement<UILabel>(m_bottom_info, "Gird/Item_2/Lbl_num").text = DataMgr.Instance.UserData.Alliance_Explotit.ToString("N0");

    }
    public void Btn_Open_Rule(GameObject go)
    {
        // Opens the shared rule popup with the donation rules type.
        UIMgr.Instance.Open(EUIPage.UI_Rule_Pop, RulePopType.AllianceDonate);
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

}
