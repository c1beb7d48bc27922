/*
 * Minimal concrete page that passes its data to UIBase.Open, loads UIAssetName from ui.ab with
 * onLoadRes as the callback, and leaves every hook empty. UIAssetName stays empty unless a
 * subclass sets it before Open.
 */
using UnityEngine;

public class UIBasic : UIBase
{
    protected string UIAssetName = string.Empty;

    #region override virtual fun

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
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
    #endregion
}
