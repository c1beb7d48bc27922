/*
 * A placeholder page that shows an info message from DataMgr on one of two labels. fillContent
 * caches the group and labels, then InstUI moves the group to DataMgr's Y value, activates the
 * black or the bright label by the flag and writes the same text to both.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEmpty : UIBase {
    readonly string UIAssetName = "Empty";
    public UIEmpty() { }
    UILabel InfoLable_w,InfoLable_b;
    GameObject InfoGroup;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        InitFields();
        InstUI(DataMgr.Instance.isBlackLable);
    }

    /// <summary>
    /// Public so the flag can be applied again later; InitFields must have run first, since this
    /// uses the cached group and labels.
    /// </summary>
    public void InstUI(bool IsblackLable) {
        
        InfoGroup.transform.localPosition = new Vector3(0, DataMgr.Instance.Y_Value, 0);

        if (IsblackLable) {
            InfoLable_b.gameObject.SetActive(true);
            InfoLable_w.gameObject.SetActive(false);
        } else {
            InfoLable_b.gameObject.SetActive(false);
            InfoLable_w.gameObject.SetActive(true);
        }

        // Both labels get the text, so either one shows the current message whichever the flag
        // selects.
        InfoLable_w.text = DataMgr.Instance.EmptyShowInfo;
        InfoLable_b.text = DataMgr.Instance.EmptyShowInfo;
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
        // The label references are dropped before the base dispose.
        InfoLable_w = null;
        InfoLable_b = null;
        base.Dispose();
    }

    void InitFields()
    {
        InfoGroup = getChild("InfoGroup").gameObject;
        InfoLable_b = this.getElement<UILabel>("InfoGroup/Lab_inf_black");
        InfoLable_w = this.getElement<UILabel>("InfoGroup/Lab_inf_bright");
    }
}
