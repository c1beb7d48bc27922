/*
 * A static help page with no events and no page data. fillContent calls OnInt, which wires the
 * back button to Close and fills each label from fixed I18N keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISystemExplain : UIBase
{
    private readonly string UIAssetName = "System_Guide_ExplainUI";

    public UISystemExplain()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] {UIAssetName});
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
        OnInt();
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

    /// <summary>
    /// Adds a Close delegate and sets every label again each time fillContent runs.
    /// </summary>
    private void OnInt()
    {
        var back = getElement<UIButton>("Title/btn_Back");
        back.onClick.Add(new EventDelegate(Close));
        var title = getElement<UILabel>("Title/lbl_Title");
        title.text = I18N.T("help_zhidu_01");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/upper/Label");
        title.text = I18N.T("help_zhidu_02");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/Label");
        title.text = I18N.T("help_zhidu_03");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/icon1/Label");
        title.text = I18N.T("help_zhidu_04");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/mid/icon2/Label");
        title.text = I18N.T("help_zhidu_05");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/bottom/Label");
        // Joins three texts into numbered lines. For example, A, B and C become "1、A", "2、B" and
        // "3、C" on separate lines.
        title.text = string.Format("1、{0}\n2、{1}\n3、{2}", I18N.T("help_zhidu_06"), I18N.T("help_zhidu_07"), I18N.T("help_zhidu_08"));
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_1/Title_Label");
        title.text = I18N.T("help_zhidu_09");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_1/Label");
        title.text = I18N.T("help_zhidu_10");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_2/Title_Label");
        title.text = I18N.T("help_zhidu_11");
        title = getElement<UILabel>("Detial_Grid/DetialPanel/Grid/Info_Title_2/Label");
        title.text = I18N.T("help_zhidu_12");
    }
}
