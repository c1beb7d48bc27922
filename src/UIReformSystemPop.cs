/*
 * A confirmation popup for reforming a system. Open loads the Study_immediatelyPOP prefab from the
 * ui.ab bundle, and fillContent then runs OnInit. OnInit reads the TargetSystemData passed to
 * Open, sets the localized title, info and button labels, and wires three click targets. The mask
 * and the left button only close the popup, while the right button sends the reform request for
 * that data and does not close it here.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIReformSystemPop : UIBase {

    readonly string UIAssetName = "Study_immediatelyPOP";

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

    void OnInit()
    {
        // The cast expects Open to have received a TargetSystemData, and the right button's
        // handler captures this local.
        TargetSystemData data = (TargetSystemData)m_Data;

        Transform bg = getElement<Transform>("Bg_mask");
        UIEventListener.Get(bg.gameObject).onClick = (GameObject go) =>
        {
            this.Close();
        };

        Transform left = getElement<Transform>("Bg_pop/Btn_left");
        UIEventListener.Get(left.gameObject).onClick = (GameObject go) =>
        {
            this.Close();
        };

        UILabel title = getElement<UILabel>("Bg_pop/Lbl_title");
        title.text = I18N.T("system_btn_1");

        UILabel info = getElement<UILabel>("Bg_pop/Lbl_info");
        // The time is divided by 3600 as a float, so a value of 5400 fills the system_24 text with
        // 1.5.
        info.text = string.Format(I18N.T("system_24"), SystemDataMgr.Instance.ReformSystemTime * 1f / 3600);

        UILabel leftLbl = getElement<UILabel>("Bg_pop/Btn_left/Lbl");
        leftLbl.text = I18N.T("system_btn_4");

        UILabel rightLbl = getElement<UILabel>("Bg_pop/Btn_right/Lbl");
        rightLbl.text = I18N.T("system_btn_3");

        Transform right = getElement<Transform>("Bg_pop/Btn_right");
        UIEventListener.Get(right.gameObject).onClick = (GameObject go) =>
        {
            // Unlike the other two handlers, this one leaves any closing to code outside this
            // class.
            SystemDataMgr.Instance.Reform_System_Request(data);
        };

    }


}
