// The scouting page (UI_Recon_Request): the price of scouting a map point, and the scout's march.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opened from a castle's touch panel with the tapped point (DataMgr.CSPointInfo), which then asks
/// for the castle's scout cost; the price arrives through EventSysteam.Reconprice. The scout button
/// sends the scout (ReconMgr.requestRecon) to that point and closes the page.
/// </summary>
public class UIReconRequest : UIBase
{
    private readonly string UIAssetName = "Recon_RequestUI";

    private PointInfo m_Point;
    private UILabel m_Price;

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
        EventSysteam.Reconprice += ReconpriceFunc;
    }

    protected override void fillContent()
    {
        m_Point = m_Data as PointInfo;
        getElement<UILabel>("Bg/Lbl_title").text = I18N.T("btn_world_5");
        getElement<UILabel>("Bg/Lbl_name").text = string.IsNullOrEmpty(m_Point.userName) ? m_Point.grid_name : m_Point.userName;
        getElement<UILabel>("Bg/Lbl_pos").text = UIUsefulTool.FormatKXYPos(m_Point.kingid, m_Point.GridX, m_Point.GridY);
        m_Price = getElement<UILabel>("Bg/Price/Lbl_num");
        // The price shows once the cost request answers.
        m_Price.text = string.Empty;
        setButtonClickEvent(getChild("Bg/Btn_close"), CloseView);
        setButtonClickEvent(getChild("Bg/Btn_recon"), Recon);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.Reconprice -= ReconpriceFunc;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void ReconpriceFunc(int value)
    {
        m_Price.text = string.Format("{0:N0}", value);
    }

    private void Recon(GameObject go)
    {
        ReconMgr.Instance.requestRecon();
        Close();
    }

    private void CloseView(GameObject go)
    {
        Close();
    }
}
