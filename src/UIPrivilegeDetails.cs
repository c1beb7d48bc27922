// The privilege levels page (EUIPage.UI_Privilege_Details, the gift shop's privilege bar): the project's own missing page.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特权详情: every privilege level of gold_privilege with the gold bought that reaches it, the
/// player's own level marked, and the gold still missing for the next one, as the gift shop's bar says.
/// </summary>
public class UIPrivilegeDetails : UIBase
{
    private readonly string UIAssetName = "Privilege_DetailsUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        getElement<UILabel>("Top_title/Bg/lbl_Title").text = I18N.T("shop_2");
        UIEventListener.Get(getChild("Top_title/Btn_Return").gameObject).onClick = CloseWindow;

        int level = DataMgr.Instance.UserData.Privilege;
        getElement<UILabel>("Upper_Bg/Label_name").text = string.Format("{0}Lv.{1}", I18N.T("shop_2"), level);
        getElement<UILabel>("Upper_Bg/Label_Strength").text = level < ChargeGiftListMsg.GetMaxPrivilegeLevel()
            ? string.Format(I18N.T("shop_3"), StringExtend.ToPermil(ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp), level + 1)
            : I18N.T("player_levelup_tips_4");

        // One row a level, named by it: its name, the gold that reaches it, a mark on the player's own.
        Transform grid = getChild("DragPanel/Grid");
        GameObject item = getChild("Item").gameObject;
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("gold_privilege");
        List<string> keys = new List<string>(table.Keys);
        keys.Sort((a, b) => int.Parse(a).CompareTo(int.Parse(b)));
        foreach (string key in keys)
        {
            GameObject row = Instantiate(item) as GameObject;
            row.name = key;
            UIUsefulTool.SetGridChild(row, grid);
            getElement<UILabel>(row.transform, "lbl_Level").text = string.Format("{0}Lv.{1}", I18N.T("shop_2"), key);
            getElement<UILabel>(row.transform, "lbl_Gold").text = StringExtend.ToPermil(table[key]["gold"]);
            getChild(row.transform, "Select").gameObject.SetActive(key == level.ToString());
        }
        item.SetActive(false);
        grid.GetComponent<UIGrid>().Reposition();
    }

    private void CloseWindow(GameObject go)
    {
        Close();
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
}
