/*
 * A confirmation popup that asks whether to skip the guide. Ok passes the choice to
 * GuideMgr.ClickSkip. Cancel closes the popup and picks the UI event camera from the current guide
 * step. The top skip button is hidden, and fillContent goes straight to the confirm view by
 * calling Skip directly.
 */
using UnityEngine;

public class UIskip_POP : UIBase
{

    private UIButton btnOk;
    private UIButton btnCancel;
    private Transform sure;
    private UIButton btnSkip;
    private UILabel _title, _info, _ok, _cancel;


    private readonly string UIAssetName = "skip_POP";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName);
    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        sure = this.getChild("sure");
        _title = this.getElement<UILabel>(this.sure, "Lbl_title");
        _info = this.getElement<UILabel>(this.sure, "Lbl_info");
        btnOk = this.getElement<UIButton>(this.sure, "Btn_left");
        btnCancel = this.getElement<UIButton>(this.sure, "Btn_right");
        _ok = this.getElement<UILabel>(this.btnOk.transform, "Lbl");
        _cancel = this.getElement<UILabel>(this.btnCancel.transform, "Lbl");
        this.btnSkip = this.getElement<UIButton>("Top_skip");
        btnSkip.gameObject.SetActive(false);
        this.sure.gameObject.SetActive(true);
        // Calls Skip with the already hidden skip button, so the confirm view shows at once and Ok
        // and Cancel get their handlers.
        Skip(btnSkip.gameObject);
        // A click on the mask counts as Cancel.
        UIEventListener.Get(getChild(sure, "Mask").gameObject).onClick = this.Cancel;
    }

    protected override void handleLanguage()
    {
        _title.text = I18N.T("player_guide_tips_1");
        _info.text = I18N.T("player_guide_tips_2");
        _ok.text = I18N.T("player_guide_tips_3");
        _cancel.text = I18N.T("player_guide_tips_4");
    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {
        // Sets the panel depth high, so this popup draws above the other panels.
        this.m_PageUI.GetComponent<UIPanel>().depth = 2000001;
    }
    private void Skip(GameObject go)
    {
        go.SetActive(false);
        this.sure.gameObject.SetActive(true);
        UIEventListener.Get(btnOk.gameObject).onClick = this.Ok;
        UIEventListener.Get(btnCancel.gameObject).onClick = this.Cancel;
    }
    private void Ok(GameObject go)
    {
        GuideMgr.Instance.ClickSkip();

    }

    private void Cancel(GameObject go)
    {
        this.Close();
        // The guide step is looked up by CurrentGuideID as a string key in the player_guide table.
        // click_type must parse as an int. A click_type of 1, or a step listed in
        // GuideConstants.Skips, gives input back to the main UI camera; every other step uses the
        // most-front UI camera.
        if (int.Parse(ConfigMgr.Instance.getTable("player_guide")[GuideMgr.Instance.CurrentGuideID.ToString()]["click_type"]) == 1 || GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
        {
            UIMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        }
        else
        {
            UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        }
    }
}
