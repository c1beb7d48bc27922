// The alliance's rally page (UI_AllianceWarInfo, opened by UIMsgMassing.Send_massing_Info_Response):
// each rally of DataMgr.m_mass_info with its leader, target, gathered armies and time left.
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceWarInfo : UIBase
{
    readonly string UIAssetName = "AllianceWarInfoUI";
    GameObject m_MassItem;
    UIGrid m_Grid_Mass;
    /// <summary>
    /// Every row Init_Mass builds is added here; Dispose sets this to null, so Init_Mass must not
    /// run after Dispose.
    /// </summary>
    List<GameObject> m_List_Mass_GO = new List<GameObject>();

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
        m_MassItem = null;
        m_Grid_Mass = null;
        m_List_Mass_GO = null;
        base.Dispose();
    }
    #endregion

    void InitFields()
    {
        getElement<UILabel>("Top_title/Bg/lbl_Title").text = I18N.T("union_battle_21");
        setButtonClickEvent(getElement<UIButton>("Top_title/Btn_Return"), this, "Btn_ClosePanel");
        // MassItem is only the template; every rally row is an Instantiate clone of it.
        m_MassItem = getChild("MassItem").gameObject;
        m_Grid_Mass = getElement<UIGrid>("Drag_panel/Grid");
        // Rows appear in the dictionary's enumeration order; an empty m_mass_info leaves the grid
        // with no rows.
        foreach (Mass_info info in DataMgr.Instance.m_mass_info.Values)
        {
            Init_Mass(info);
        }
        // Set once after all rows are added, so NGUI lays the grid out a single time on its next
        // update instead of once per row.
        m_Grid_Mass.repositionNow = true;
    }

    /// <summary>
    /// One row per rally: who leads it from where, its target, the armies gathered so far and the
    /// gathering time left (counted from when the rally data arrived).
    /// </summary>
    void Init_Mass(Mass_info info)
    {
        GameObject row = Instantiate(m_MassItem) as GameObject;
        // Each row is named by its mass_id, so it can be found under the grid by that id.
        row.name = info.mass_id.ToString();
        getElement<UILabel>(row.transform, "Lbl_Sponsor").text = string.Format("{0}{1}", I18N.T("union_battle_22"), info.user_name);
        getElement<UILabel>(row.transform, "Lbl_Targert").text = string.Format("{0}{1}", I18N.T("union_battle_23"),
            string.IsNullOrEmpty(info.massing_target_castlename) ? info.massing_target_username : info.massing_target_castlename);
        getElement<UILabel>(row.transform, "Lbl_S_Pos").text = string.Format("K:{0} X:{1} Y:{2}", info.Castle_kingdom_id, info.castle_id_grid_x, info.castle_id_grid_y);
        getElement<UILabel>(row.transform, "Lbl_T_Pos").text = string.Format("K:{0} X:{1} Y:{2}", info.massing_target_kingdomID, info.massing_target_X, info.massing_target_Y);
        getElement<UILabel>(row.transform, "Bar_left/Lbl_num").text = string.Format("{0}{1}/{2}", I18N.T("union_battle_24"), info.massing_count, info.max_massing_count);
        // Seconds left are counted from the game time when the data arrived: with
        // massing_left_time 600, gameRunTime 100 and Time.time 250.7, the elapsed 150.7 truncates
        // to 150 and 450 is shown; once the elapsed time passes 600 the clamp holds it at 0. The
        // label is set once here and nothing in this class updates it afterwards.
        int left = Mathf.Max(0, info.massing_left_time - (int)(Time.time - info.gameRunTime));
        getElement<UILabel>(row.transform, "Bar_right/Lbl_num").text = UIUsefulTool.FormatTimeStr(left);
        List<string> armies = new List<string>();
        for (int i = 0; i < info.massing_Armyinfos.Count; i++)
        {
            // {1:N0} inserts group separators by the current culture, so an ArmtCount of 12345
            // shows as 12,345 under an English culture.
            armies.Add(string.Format("{0} {1:N0}", info.massing_Armyinfos[i].User_name, info.massing_Armyinfos[i].ArmtCount));
        }
        // One army per line; an empty massing_Armyinfos list leaves the label empty.
        getElement<UILabel>(row.transform, "Lbl_Armys").text = string.Join("\n", armies.ToArray());
        UIUsefulTool.SetGridChild(row, m_Grid_Mass.transform);
        m_List_Mass_GO.Add(row);
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }
}
