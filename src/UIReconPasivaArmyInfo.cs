// The intel page of a march coming to the player (UI_Recon_Pasiva_ArmyInfo): its troops and buffs as scouted.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opened by ReconMgr once the intel of the touched march (curTouchInfo_MarId) is in
/// Email_InfoGroup and RechangeRecon_PasivaInfo has filled DC_Recon_Pasiva_info: who sends it, and
/// the troops and buffs, through the page's ReconInfoWidget as the scout report shows them; a march
/// the scouts could not see (spy_tip) shows only the tip.
/// </summary>
public class UIReconPasivaArmyInfo : UIBase
{
    private readonly string UIAssetName = "Recon_Pasiva_ArmyInfoUI";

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
        Email_Info info = ReconMgr.Instance.Email_InfoGroup[ReconMgr.Instance.curTouchInfo_MarId];
        getElement<UILabel>("Top/Lbl_title").text = I18N.T("research_21");
        setButtonClickEvent(getChild("Top/Btn_return"), CloseView);
        UILabel tip = getElement<UILabel>("Mid/Lbl_tip");
        if (string.IsNullOrEmpty(info.spy_tip))
        {
            tip.gameObject.SetActive(false);
            getElement<UILabel>("Mid/Lbl_name").text = info.playerName;
            getElement<UILabel>("Mid/Lbl_pos").text = UIUsefulTool.FormatKXYPos(DataMgr.CKingID, info.posX, info.posY);
            getElement<UILabel>("Mid/Lbl_total").text = string.Format("{0:N0}", info.armyTotal);
            m_uiData.UIGo.GetComponent<ReconInfoWidget>().StartCreatItem(ReconMgr.Instance.DC_Recon_Pasiva_info);
        }
        else
        {
            tip.text = info.spy_tip;
        }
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

    private void CloseView(GameObject go)
    {
        Close();
    }
}
