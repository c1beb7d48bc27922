/*
 * Lists the unit types and counts of one march in a popup. The march comes from the page data as a
 * marchinfo, and OnInit caches a hidden row template and the grid, then calls ShowDetail.
 * ShowDetail clears old rows and clones the template once per entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMarchArmyDetail : UIBase
{
    private readonly string UIAssetName = "ArmyDetail";
    public UIMarchArmyDetail() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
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
        OnInit();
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
    #region 详细战报
    private GameObject DetailPanel;
    private GameObject DetailItem;
    private UILabel lbl_Name;
    private UILabel lbl_Num;
    private Transform DetailGrid;
    void OnInit()
    {
        DetailPanel = m_PageUI.gameObject;
        // InfoItem is the row template; its labels are cached below and rewritten before each
        // clone.
        DetailItem = DetailPanel.transform.FindChild("InfoItem").gameObject;
        lbl_Name = DetailItem.transform.FindChild("lbl_name").GetComponent<UILabel>();
        lbl_Num = DetailItem.transform.FindChild("lbl_num").GetComponent<UILabel>();
        DetailGrid = DetailPanel.transform.FindChild("Panel/Info/Grid");
        DetailPanel.transform.FindChild("Panel/InfoTitle/lbl_num").GetComponent<UILabel>().text = I18N.T("mail_6_3");
        DetailPanel.transform.FindChild("Panel/InfoTitle/lbl_name").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_1");

        DetailPanel.transform.FindChild("Panel/temp_BG/PosName").GetComponent<UILabel>().text = I18N.T("March_Army_Detail_0");
        setButtonClickEvent(getElement<UIButton>(DetailPanel.transform, "bg"), this, "CloseArmyDetPanel");
        // m_Data must be a marchinfo; otherwise "as" yields null and ShowDetail fails when it
        // reads info.Alist.
        ShowDetail(m_Data as marchinfo);

    }
    void ShowDetail(marchinfo info)
    {
        // Removes the rows left from an earlier fill, counting down from the last child.
        if (DetailGrid.childCount > 0)
        {
            for (int i = DetailGrid.childCount - 1; i >= 0; i--)
            {
                GameObject.Destroy(DetailGrid.GetChild(i).gameObject);
            }
        }
        // With no entries the grid stays cleared and no reposition is requested.
        if (info.Alist == null || info.Alist.Count == 0)
        {

            return;
        }
        for (int i = 0; i < info.Alist.Count; i++)
        {
            // The template's labels are set before cloning, so each clone keeps its own text; the
            // template is left holding the last entry's values.
            lbl_Name.text = I18N.T(FGetTableValue.Get_Fght_Armstring(info.Alist[i].AID, "key_name"));
            lbl_Num.text = info.Alist[i].ACount.ToString();
            GameObject go = Instantiate(DetailItem) as GameObject;
            UIUsefulTool.SetGridChild(go, DetailGrid, true);
        }
        // Tells the UIGrid to lay out the new rows.
        DetailGrid.GetComponent<UIGrid>().repositionNow = true;

    }
    void CloseArmyDetPanel()
    {
        Close();
    }
    #endregion
}
