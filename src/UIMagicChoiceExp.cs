/*
 * Sets up a selection panel that clones a hidden template into four grid entries, each built by
 * UIMagicfrgShowItem from an empty id list. The back and cancel buttons close the panel. Confirm
 * closes it and shows the UI_MagicExp page. No events are subscribed, so the panel holds no state
 * beyond its widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMagicChoiceExp : UIBase
{
    private Transform m_Grid_All;
    private GameObject m_SearchItem;
    private UIButton m_Btn_Comfirm;
    private UIButton m_Btn_Cancle;
    private UIButton m_Btn_Back;

    private readonly string UIAssetName = "MagicChoiceExpUI";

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
        InitFields();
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

    private void InitFields() {
        m_SearchItem = getChild("SearchItem").gameObject;
        // The template stays hidden, so only the clones added to the grid are seen.
        m_SearchItem.SetActive(false);
        m_Grid_All = getChild("ExpGrid/ExpPanel/Grid_All");
        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        m_Btn_Cancle = getChild("Btn_Cancle").GetComponent<UIButton>();
        m_Btn_Comfirm = getChild("Btn_Comfirm").GetComponent<UIButton>();
        setButtonClickEvent(m_Btn_Back, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Cancle, this, "OnClosePanel");
        setButtonClickEvent(m_Btn_Comfirm, this, "Send_Strength_Devour");

        InitShowItem();
    }

    private void InitShowItem()
    {
        var FirstP = 0;
        var HaveFirstP = 0;
        List<uint> List_Sorted = new List<uint>(4);
        if (HaveFirstP >= 1)
        {
            fillshowItem(List_Sorted, FirstP);
        }
        // With FirstP at 0 this runs for i from 1 to 4, giving entries SearchItem1 to SearchItem4,
        // each with its own new list.
        for (int i = FirstP + 1; i < 5; i++)
        {
            List_Sorted = new List<uint>(4);
            fillshowItem(List_Sorted, i);
        }
    }


    private void fillshowItem(List<uint> cards, int cont)
    {
        // Each clone gets its own UIMagicfrgShowItem, initialised with the given list, and is then
        // parented into the grid.
        GameObject _item = UnityEngine.Object.Instantiate(m_SearchItem.gameObject) as GameObject;
        _item.AddComponent<UIMagicfrgShowItem>().Init(cards);
        _item.name = string.Format("SearchItem{0}", cont);
        UIUsefulTool.SetGridChild(_item, m_Grid_All, true);
    }


    /// <summary>
    /// Bound to the confirm button. It closes this panel before showing UI_MagicExp.
    /// </summary>
    private void Send_Strength_Devour()
    {
        Close();
        UIMgr.Instance.Show(EUIPage.UI_MagicExp, null);
    }


    private void OnClosePanel(GameObject go)
    {
        Close();
    }

}
