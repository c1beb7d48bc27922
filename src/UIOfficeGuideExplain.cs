/*
 * Static help popup for the office feature. fillContent binds a title, a top text and two
 * title/body pairs. handleLanguage then hooks the back button and fills these labels from
 * help_guanzhi_01 to help_guanzhi_06, so it relies on fillContent having run first.
 */
using UnityEngine;

public class UIOfficeGuideExplain : UIBase
{
    #region 变量声明
    //读配置表传数据到UI上的声明变量
    private UILabel title;								//标题
    private UILabel title1;									//标题1
    private UILabel title2;									//标题2
    private UILabel topDesc;								//顶部文本        
    private UILabel desc1;									//描述1
    private UILabel desc2;									//描述2
    #endregion

    #region 变量
    readonly string UIAssetName = "Office_Guide_ExplainUI";
    #endregion

    #region 接口方法

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {

        // Every label except the window title is looked up under this grid.
        Transform _grid = getChild("Detial_Grid/DetialPanel/Grid");
        title = getElement<UILabel>("Title/lbl_Title");
        title1 = getElement<UILabel>(_grid, "Info_Title_1/Title_Label");
        title2 = getElement<UILabel>(_grid, "Info_Title_2/Title_Label");
        desc1 = getElement<UILabel>(_grid, "Info_Title_1/Label");
        desc2 = getElement<UILabel>(_grid, "Info_Title_2/Label");
        topDesc = getElement<UILabel>(_grid, "upper/Label");
    }

    protected override void handleLanguage()
    {
        // The back button is bound here, so the binding happens each time handleLanguage runs.
        UIButton closebtn = getChild("Title/btn_Back").GetComponent<UIButton>();
        setButtonClickEvent(closebtn, this, "OnClosePanel");
        title.text = I18N.T("help_guanzhi_01");
        topDesc.text = I18N.T("help_guanzhi_02");
        // Keys run in order: 03 and 04 for the first pair, 05 and 06 for the second.
        title1.text = I18N.T("help_guanzhi_03");
        desc1.text = I18N.T("help_guanzhi_04");
        title2.text = I18N.T("help_guanzhi_05");
        desc2.text = I18N.T("help_guanzhi_06");
        
        
    }
    protected override void removeEventListener()
    {
    }
    protected override void afterFillContent()
    {
    }
	/// <summary>
	/// 打开UI.
	/// </summary>
	/// <param name="uidata">Uidata.</param>
	/// <param name="data">Data.</param>
	override public void Open(UIData uidata,object data=null)
	{
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

    #endregion

    #region 按钮回调
    void OnClosePanel(GameObject go)
    {
        Close();
    }
    #endregion

    #region 变量getter、setter
    #endregion
}
