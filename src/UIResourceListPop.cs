/*
 * Popup that lists five alliance resources. Each row shows an icon, a name, the player's or
 * alliance's amount and a description. Clicking the mask closes it.
 */
using UnityEngine;


public class UIResourceListPop : UIBase
{

	private readonly string UIAssetName = "resource_listPOP";

    public UIResourceListPop()
    {

    }

    protected override void addEventListener()
    {
        
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    protected override void fillContent()
    {
		UIEventListener.Get(getChild("Mask").gameObject).onClick = CloseWindow;
        Transform grid = getChild("Grid");

        // The amounts and idArr are matched by index: 110 shows the first amount, 113 the second,
        // and so on.
        long[] numArr = new long[] {
            DataMgr.Instance.UserData.Alliance_Conri,
            DataMgr.Instance.UserData.Alliance_Explotit,
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold,
            DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract,
            DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft 
        };
        
        uint[] idArr = new uint[] { 110, 113, 111, 107, 108 };
        // The loop runs over the grid's child count, so the grid can have at most five rows, or
        // idArr and numArr go out of range.
        for (int i = 0, iMax = grid.childCount; i < iMax; i++)
        {
            Transform go = grid.GetChild(i);
            getElement<UISprite>(go, "Icon_picture").spriteName = FGetTableValue.Get_item_bag_Str(idArr[i], "icon");
            getElement<UILabel>(go, "Lbl_name").text = I18N.T(FGetTableValue.Get_item_bag_Str(idArr[i], "key_name"));
            // ToPermil formats the amount for display.
            getElement<UILabel>(go, "Lbl_num").text = StringExtend.ToPermil(numArr[i]);
            getElement<UILabel>(go, "Lbl_info").text = I18N.T(string.Format("item_description_{0}", idArr[i]));
        }
    }
    /// <summary>
    /// 处理多语言
    /// </summary>
    protected override void handleLanguage()
    {
        getElement<UILabel>("Lbl_title").text = I18N.T("union_178");
    }
    /// <summary>
    /// 移除事件侦听
    /// </summary>
    protected override void removeEventListener()
    {
    }
    /// <summary>
    /// 每次打开界面时执行
    /// </summary>
    protected override void afterFillContent()
    {
        
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <param name="uidata">UI数据</param>
    /// <param name="data">可以是PopData</param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// 关闭PopUp
    /// </summary>
    /// <param name="go"></param>
    private void CloseWindow(GameObject go)
    {
        Close();
    }
}
