/*
 * Shows a battle report split into one panel per player, with a row for each of that player's
 * troop types. Open requests the "DetialReportUI" layout, and fillContent starts a fixed chain:
 * InitFields, Init, Fill_Army_Info, Init_Army, Init_Army_Item, then Init_Count_Item. The
 * before-battle and after-battle troop lists are paired by troop id and player id and grouped into
 * an attacker and a defender dictionary. The header and row labels live on two template objects.
 * Their text is overwritten just before each template is cloned, so each clone keeps the values
 * that were current when it was copied.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDetialReport : UIBase
{
    /// <summary>
    /// Height of one row. A panel's background is this times the row count plus one for the header,
    /// so 3 troop types give 40 * 4 = 160.
    /// </summary>
    const int m_item_height = 40;
    readonly string UIAssetName = "DetialReportUI";
    /// <summary>
    /// Cloned panels in creation order. Init_Army_Item anchors each new panel under the last entry
    /// here.
    /// </summary>
    List<GameObject> List_Item = new List<GameObject>();
    private Email_Battle_Info m_BattleReportInfo;

    private Dictionary<ulong, List<Army_Info>> Dic_Army_info = new Dictionary<ulong, List<Army_Info>>();             //攻击方的军队信息
    private Dictionary<ulong, List<Army_Info>> Dic_D_Army_info = new Dictionary<ulong, List<Army_Info>>();             //防守方的军队信息

    private Transform m_Grid;
    private GameObject m_Item;
    private UILabel m_lbl_des;

    private GameObject m_CountItem;
    private UILabel m_lbl_CountName;
    private UILabel m_lbl_CountCont0;
    private UILabel m_lbl_CountCont1;
    private UILabel m_lbl_CountCont2;
    private UIButton m_Btn_Back;
    /// <summary>
    /// Number of panels placed so far, used as the index of the previous panel in List_Item.
    /// </summary>
    private int list_cout = 0;

    public UIDetialReport() { }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The layout comes from the ui.ab bundle and is handed to onLoadRes when loaded.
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
        base.Dispose();
    }

    void InitFields()
    {
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("ui_report_14");

        m_Grid = getChild("Report_Grid/Panel/Grid");
        m_Item = getChild("ArmyItem").gameObject;
        // This header label sits inside the ArmyItem template, so Init_Army sets it before every
        // clone to give each panel its own player line.
        m_lbl_des = m_Item.transform.FindChild("lbl_des").GetComponent<UILabel>();

        // Column titles are written once on the template, so every cloned panel inherits them.
        getElement<UILabel>(m_Item.transform, "title/lbl_name/lbl").text = I18N.T("ui_report_21");
        getElement<UILabel>(m_Item.transform, "title/lbl_cont0/lbl").text = I18N.T("ui_report_12");
        getElement<UILabel>(m_Item.transform, "title/lbl_cont1/lbl").text = I18N.T("ui_report_10");
        getElement<UILabel>(m_Item.transform, "title/lbl_cont2/lbl").text = I18N.T("ui_report_11");

        // Countitem is the row template. Its four labels are rewritten for each troop and then
        // cloned.
        m_CountItem = getChild("Countitem").gameObject;
        m_lbl_CountName = getElement<UILabel>(m_CountItem.transform, "lbl_name/lbl");
        m_lbl_CountCont0 = getElement<UILabel>(m_CountItem.transform, "lbl_cont0/lbl");
        m_lbl_CountCont1 = getElement<UILabel>(m_CountItem.transform, "lbl_cont1/lbl");
        m_lbl_CountCont2 = getElement<UILabel>(m_CountItem.transform, "lbl_cont2/lbl");

        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        // The handler is bound by its method name as a string, so renaming OnClosePanel breaks the
        // Back button silently.
        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");

        Init();
    }
    void Init()
    {

        // An `as` cast gives null for any other data type, and Fill_Army_Info would then throw on
        // first access.
        m_BattleReportInfo = m_Data as Email_Battle_Info;
        Fill_Army_Info();

    }
    //填充部队信息
    void Fill_Army_Info()
    {
        // Each before_attack entry adds exactly one Army_Info to its player's list. Fields are
        // copied from a matching after_attack entry, and the last match wins. With no match, the
        // entry keeps Army_Info's default values.
        for (int i = 0; i < m_BattleReportInfo.before_attack.Count; i++)
        {
            if (!Dic_Army_info.ContainsKey(m_BattleReportInfo.before_attack[i].userid))
            {
                Dic_Army_info.Add(m_BattleReportInfo.before_attack[i].userid, new List<Army_Info>());
            }
            // A fresh object per entry, so entries in the lists never share state.
            Army_Info _info = new Army_Info();
            for (int j = 0; j < m_BattleReportInfo.after_attack.Count; j++)
            {
                if (m_BattleReportInfo.after_attack[j].AID == m_BattleReportInfo.before_attack[i].AID &&
                    m_BattleReportInfo.after_attack[j].userid == m_BattleReportInfo.before_attack[i].userid)
                {
                    // The attacker side takes AID from the before entry, and the defender side
                    // below takes it from the after entry. The two are equal whenever a match sets
                    // them.
                    _info.AID = m_BattleReportInfo.before_attack[i].AID;
                    _info.ACount = m_BattleReportInfo.after_attack[j].ACount;
                    _info.hurtCont = m_BattleReportInfo.after_attack[j].hurtCont;
                    _info.DeadCont = m_BattleReportInfo.after_attack[j].DeadCont;
                }
            }
            Dic_Army_info[m_BattleReportInfo.before_attack[i].userid].Add(_info);

        }


        //防守方
        for (int i = 0; i < m_BattleReportInfo.before_defense.Count; i++)
        {
            if (!Dic_D_Army_info.ContainsKey(m_BattleReportInfo.before_defense[i].userid))
            {
                Dic_D_Army_info.Add(m_BattleReportInfo.before_defense[i].userid, new List<Army_Info>());
            }
            Army_Info _info_D = new Army_Info();
            for (int j = 0; j < m_BattleReportInfo.after_defense.Count; j++)
            {
                // Defense rows match on both troop id and player id. If several after_defense
                // entries match, the last one wins.
                if (m_BattleReportInfo.before_defense[i].AID == m_BattleReportInfo.after_defense[j].AID &&
                    m_BattleReportInfo.before_defense[i].userid == m_BattleReportInfo.after_defense[j].userid)
                {
                    _info_D.AID = m_BattleReportInfo.after_defense[j].AID;
                    _info_D.ACount = m_BattleReportInfo.after_defense[j].ACount;
                    _info_D.hurtCont = m_BattleReportInfo.after_defense[j].hurtCont;
                    _info_D.DeadCont = m_BattleReportInfo.after_defense[j].DeadCont;
                }
            }
            Dic_D_Army_info[m_BattleReportInfo.before_defense[i].userid].Add(_info_D);
        }


        //加入item列表

        Init_Army();



    }

    void Init_Army()
    {
        // Writes the player line for each attacker: the main attacker's name, otherwise the
        // A_member_list entry with that id. If no member matches, the label keeps whatever text it
        // last had.
        foreach (KeyValuePair<ulong, List<Army_Info>> kvp in Dic_Army_info)
        {
            if (m_BattleReportInfo.attack_user_id == kvp.Key)
            {
                m_lbl_des.text = string.Format(I18N.T("ui_report_15"), m_BattleReportInfo.attack_player_name);

            }
            else
            {
                for (int i = 0; i < m_BattleReportInfo.A_member_list.Count; i++)
                {
                    if (m_BattleReportInfo.A_member_list[i]._id == kvp.Key)
                    {
                        m_lbl_des.text = string.Format(I18N.T("ui_report_15"), m_BattleReportInfo.A_member_list[i]._Name);
                        break;
                    }
                }
            }
            Init_Army_Item(kvp.Value);
        }
        //防守部队

        foreach (KeyValuePair<ulong, List<Army_Info>> kvp in Dic_D_Army_info)
        {
            // Every defender panel gets the same defense_user_name, whatever its key.
            m_lbl_des.text = string.Format(I18N.T("ui_report_15_1"), m_BattleReportInfo.defense_user_name);
            Init_Army_Item(kvp.Value);
        }

    }

    void Init_Army_Item(List<Army_Info> _info)
    {
        // Cloning here captures the player line set just before.
        GameObject _go = Instantiate(m_Item) as GameObject;
        UIGrid _grid = _go.transform.FindChild("ArmyGrid").GetComponent<UIGrid>();
        UIWidget _bg = _go.transform.FindChild("Spr_bg").GetComponent<UIWidget>();
        _bg.height = m_item_height * (_info.Count + 1);
        for (int i = 0; i < _info.Count; i++)
        {
            Init_Count_Item(_info[i], _grid);

        }
        // Tells the NGUI grid to lay out the new rows on its next update.
        _grid.repositionNow = true;
        List_Item.Add(_go);
        UIUsefulTool.SetGridChild(_go, m_Grid, true);
        UIWidget _wid = _go.GetComponent<UIWidget>();
        // The first panel keeps its own position. Each later panel pins its top anchor to the
        // previous panel with a -10 offset, which stacks them downward.
        if (list_cout > 0)
        {
            _wid.topAnchor.Set(List_Item[list_cout - 1].transform, 0, -10);
        }
        list_cout++;

    }
    void Init_Count_Item(Army_Info _info, UIGrid _Grid)
    {
        // The troop name comes from the fight_arms config table's key_name for this AID and is
        // then translated.
        m_lbl_CountName.text = I18N.T(ConfigMgr.Instance.getValue(_info.AID, "key_name", "fight_arms"));
        m_lbl_CountCont0.text = _info.ACount.ToString("N0");
        m_lbl_CountCont1.text = _info.hurtCont.ToString("N0");
        m_lbl_CountCont2.text = _info.DeadCont.ToString("N0");

        // Cloning after the labels are filled freezes this troop's values in the copy. The
        // template itself is left holding the last troop shown.
        GameObject _go = Instantiate(m_CountItem) as GameObject;
        UIUsefulTool.SetGridChild(_go, _Grid.transform, true);

    }


    private void OnClosePanel(GameObject go)
    {
        // Shows the battle report list page again before this page closes.
        UIMgr.Instance.Show(EUIPage.UI_BattleReport, null);
        Close();
    }

}
