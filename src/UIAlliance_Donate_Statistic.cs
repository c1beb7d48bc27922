/*
 * Lists nine alliance donation categories, item ids 101 to 109, in a scrolling grid, each row with
 * its icon, name and localized description. A row click stores the chosen id in
 * AlliaCasDataMgr.Donate_Show_Id and requests the matching order list for the donate popup page.
 * The rank button requests the weekly contribution list. Opening the page offsets the main menu,
 * and Dispose restores it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_Donate_Statistic : UIBase {
	private GameObject m_Item;
	private UISprite m_Spr_Icon, m_Spr_Icon_Box;

	private UILabel m_lbl_case, m_lbl_statistics;

	private UIGrid m_Grid;

	#region override
	readonly string UIAssetName = "Alliance_Donate_Statistic";
	public UIAlliance_Donate_Statistic()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Load asset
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
        // Only the main menu offset changes here; the alliance main page is not hidden by this
        // page.
        Show_Hide_Page(false);
        InitFields();
    }
    //override function 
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
        Show_Hide_Page(true);

        m_Item = null;
        m_Spr_Icon = null;
        m_lbl_case = null;
        m_lbl_statistics = null;
        m_Grid = null;


        base.Dispose();
    }
    #endregion
    #region Action
    void InitFields()
    {
        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_22");

        // Template row: it is filled for each category and then cloned, so the clones keep their
        // own values.
        m_Item = getChild("Item").gameObject;
        m_Spr_Icon = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Icon_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_case = m_Item.transform.FindChild("Lbl_case").GetComponent<UILabel>();
        m_lbl_statistics = m_Item.transform.FindChild("Lbl_statistics").GetComponent<UILabel>();

        m_Grid = getChild("DragPanel/Grid").GetComponent<UIGrid>();

        //button event
        setButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), this, "Btn_ClosePanel");
        setButtonClickEvent(getElement<UIButton>("Btn_ranking"), this, "Btn_Open_Rank");
        getElement<UILabel>("Btn_ranking/Lbl_ranking").text = I18N.T("union_12");

        Init_Donate_Item();
    }

    void Init_Donate_Item()
    {
        // i runs from 1 to 9, giving item ids 101 to 109 and description keys
        // donation_description_1 to donation_description_9.
        for (int i = 1; i < 10;i++ )
        {
            m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str((uint)(i + 100), "icon");
            m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str((uint)(i + 100), "rare"));
            Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")[(i + 100).ToString()], false);

            m_lbl_statistics.text = I18N.T(FGetTableValue.Get_item_bag_Str((uint)(i + 100), "key_name"));

            m_lbl_case.text = I18N.T("donation_description_" + i.ToString());

            // Cloned after the template holds this category's values; the clone's button passes
            // the item id as a string.
            GameObject _cacheObj = Instantiate(m_Item) as GameObject;
            setButtonClickEvent(_cacheObj.transform.GetComponent<UIButton>(), this, "Btn_Open_Donate", (i + 100).ToString());
            UIUsefulTool.SetGridChild(_cacheObj, m_Grid.transform, true);
        }
        // Lays out all nine rows once, after they have been parented.
        m_Grid.repositionNow = true;
    }

    public void Btn_Open_Donate(string _Type)
    {
        // uint.Parse throws on a non-numeric string; the ids come from the strings built in
        // Init_Donate_Item.
        uint _wareHouseType = uint.Parse(_Type);
        DataMgr.Instance.AlliaCasDataMgr.Donate_Show_Id = _wareHouseType; //记录当前是？ 资产

        // The id is stored first so the popup can tell which category it shows; the order type for
        // the request is derived from the same id.
        Oreder_Type _Oreder = DataMgr.Instance.AlliaCasDataMgr.Get_Oreder_Type_By_Id(_wareHouseType);
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(_Oreder, EUIPage.UI_Alliance_pop_Donate);
    }
    public void Btn_Open_Rank(GameObject go)
    {
        // Same weekly contribution request as the resource page's rank button.
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(Oreder_Type.oreder_type_week_contribute, EUIPage.UI_Alliance_ranking);
    }

    public void Btn_ClosePanel(GameObject go)
    {
        Close();
    }

    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            // true clears the main menu offset; false, passed on open, sets it.
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }
    #endregion

}
