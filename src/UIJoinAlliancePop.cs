/*
 * Shows an alliance join prompt with five localized hints. The join button closes the prompt and
 * acts on the main screen depending on where the prompt was opened from. fillContent binds the
 * title, tips and effects and fills the list, and afterFillContent orders the two effect layers.
 */
using UnityEngine;
using DG.Tweening;

/**
加入联盟提示界面
*/
public class UIJoinAlliancePop : UIBase
{
    const int cnt = 5;
    Transform _effectA;
    Transform _effectB;
    UILabel _title;
    UILabel _tip1;
    UILabel _tip2;
    Transform _item;

    readonly string UIAssetName = "Join_AlliancePOP";

    #region 接口方法
    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Panel/btnJoin").gameObject).onClick = CloseWindow;
        getElement<UILabel>("Panel/btnJoin/text").text = I18N.T("alliance_2");
        _effectA = getChild("Panel/UIFX/top");
        _effectB = getChild("UIFX/bottom");
        _item = getChild("Panel/grid/Item_1");
        _title = getElement<UILabel>("Panel/Top_title");
        _tip1 = getElement<UILabel>("Panel/Top_info/Lbl");
        _title.text = I18N.T("union_184");
        _tip1.text = I18N.T("union_185");

        Transform _grid = getChild("Panel/grid");
		// Item 0 reuses the template itself and items 1 to 4 are clones; the label key is union_
		// plus 186 + i, so the texts run from union_186 to union_190.
		for (int i = 0; i < cnt;i++)
        {
            GameObject item = _item.gameObject;
			if (i > 0)
            {
				item = GameObject.Instantiate(_item.gameObject) as GameObject;
			}
			getElement<UILabel>(item.transform,"Lbl").text = I18N.T("union_"+(186+i));
			UIUsefulTool.SetGridChild(item,_grid,true);
		}
        // Closing through the background mask first marks the entry as Alliance, so no main-screen
        // action follows.
        UIEventListener.Get(getChild("bg_mask").gameObject).onClick = delegate(GameObject go)
        {
            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
            Close();
        };
        // Repositions the grid once, after all five items are in it.
        _grid.GetComponent<UIGrid>().Reposition();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
		Set_Render();
    }
	override public void Dispose()
	{
		// Cancels any Invoke calls still pending on this component before disposal.
		CancelInvoke();
	    base.Dispose();
	}
    #endregion

	override public void Open(UIData uidata, object data = null)
	{
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	

    /// <summary>
    /// 点击关闭UI
    /// </summary>
	void CloseWindow(GameObject go)
    {
        this.Close();
        // When the prompt came from anywhere but the alliance entry, closes the chat system if
        // that was the source. It then dispatches the main bottom button press with value 2.
        if (DataMgr.Instance.AllianceEntry != JoinAlliancePopEntry.Alliance)
        {
            if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.ChatSystem)
            {
                UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
            }
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 2));
        }
        
    }

	// 设置渲染顺序
	void Set_Render(){
		// The top effect gets the higher sort value (2) and the bottom effect the lower one (1).
		_effectA.SetMaterialRenderQueue_Sort(2);
		_effectB.SetMaterialRenderQueue_Sort(1);
	}
}
