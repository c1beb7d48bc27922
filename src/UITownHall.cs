/*
 * Builds a town hall panel with two tabs: inner-city info and building info. A pop-up second view
 * opens from the city tab. fillContent builds the page and requests release-magic info, and the
 * gold label refreshes on every UpdateUserGold event until removeEventListener unhooks it. Each
 * tab's contents are created on its first selection, guarded by the CityInfoIsCreat and
 * BuildInfoIsCreat flags. Tab switches reset the scroll panel, and clicking a city element fills
 * the second view from a group chosen by its TypeStr.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UITownHall : UIBase
{
    #region UIComponent

    UIButton Btn_return;

    UIToggle Top_CityInfoTab;
    UIToggle Top_BuildInfoTab;

    TownCityViewItem m_TownCityViewItem;

    GameObject CityInfoView;
    GameObject BuildInfoView;
    BuildInfoView m_BuildInfoView;
    /// <summary>
    /// Second view, hidden at start; m_ElemeButtonFunc refills and shows it, and Close(GameObject)
    /// hides it.
    /// </summary>
    CommonAnomalyheightWidget SecondUI_property;
    UIButton SecondUICloseButton;

    /// <summary>
    /// Scroll panels reset by UpdateScrViwfunc on each tab switch.
    /// </summary>
    UIPanel cityScre;
    UIPanel buildScre;

    UIButton RenameButton ;
    GameObject RenameUI ;

	UILabel Title;
	UILabel leftTabLable;
	UILabel rightTabLable;
	UILabel leftTabLable_e;
	UILabel rightTabLable_e;
	UILabel neiCheng;
	UILabel waiCheng;
	UILabel SecUITitle;
	UILabel goldLabel;

    #endregion UIComponent

    readonly string UIAssetName = "TownHallUI";

    public UITownHall()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",UIAssetName);
    }
		
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

     protected override void addEventListener()
     {
        // Paired with the -= in removeEventListener so the handler stops once the panel closes.
        EventSysteam.UpdateUserGold += ShowGold;
     }

    protected override void fillContent()
    {
        InitPage();
        // Sent after InitPage, so the page elements exist before any reply handling.
        TownHallMgr.Instance.c2s_self_release_magic_Info_request();
    }

    protected override void handleLanguage()
    {
		
    }

    protected override void removeEventListener()
    {
        EventSysteam.UpdateUserGold -= ShowGold;
    }

    protected override void afterFillContent()
    {
	}

    /// <summary>
    /// Bound to the second view's return button; it hides only that view, leaving the page open.
    /// </summary>
    void Close(GameObject ob)
    {
        SecondUI_property.gameObject.SetActive(false);
    }

    void InitPage()
    {
        SecondUI_property = this.getElement<CommonAnomalyheightWidget>("SecondUI_property");
        SecondUICloseButton = this.getElement<UIButton>("SecondUI_property/Top/Btn_Return");
        // Hidden until a city element is clicked.
        SecondUI_property.gameObject.SetActive(false);
        Btn_return = this.getElement<UIButton>("Top/Btn_Return");
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
		
        Top_CityInfoTab = this.getElement<UIToggle>("TabGroup/Top/Btn_a");
        Top_BuildInfoTab = this.getElement<UIToggle>("TabGroup/Top/Btn_b");
        m_TownCityViewItem = this.getElement<TownCityViewItem>("CityInfoView/CityViewItem");
        // Filled from TownHallMgr's Castle data when the page is built.
        m_TownCityViewItem.SetInfo(TownHallMgr.Instance.Castle);

        CityInfoView = getChild("CityInfoView").gameObject;
        BuildInfoView = getChild("BuildScrollView/BuildInfoView").gameObject;

        cityScre = this.getElement<UIPanel>("CityInfoView");
        buildScre = this.getElement<UIPanel>("BuildScrollView");

		neiCheng = this.getElement<UILabel>("BuildScrollView/BuildInfoView/TopPart/Label");
		waiCheng = this.getElement<UILabel>("BuildScrollView/BuildInfoView/ButtonPart/top_bg/Label");

		neiCheng.text = I18N.T("city_info_12");
		waiCheng.text = I18N.T("city_info_13");

		SecUITitle = this.getElement<UILabel>("SecondUI_property/Top/Bg/TitleName");
		Title = this.getElement<UILabel>("Top/Bg/lbl_Title");
		leftTabLable = this.getElement<UILabel>("TabGroup/Top/Btn_a/Label");
		rightTabLable = this.getElement<UILabel>("TabGroup/Top/Btn_b/Label");
		leftTabLable_e = this.getElement<UILabel>("TabGroup/Top/Btn_a/Btn_All_enable/Label");
		rightTabLable_e = this.getElement<UILabel>("TabGroup/Top/Btn_b/Btn_All_enable/Label");
		SecUITitle.text = I18N.T("61");
		Title.text = I18N.T("61");
		leftTabLable.text = I18N.T("btn_city_management_9");
		leftTabLable_e.text = I18N.T("btn_city_management_9");
		rightTabLable.text = I18N.T("btn_city_management_10");
		rightTabLable_e.text = I18N.T("btn_city_management_10");
		goldLabel = this.getElement<UILabel>("Top/Btn_Charge/Label");
        
        // Both toggles share one handler, which tells them apart by object name.
        setToggleValueChangeEvent(Top_CityInfoTab, this, "Top_ToggleChange", Top_CityInfoTab.gameObject);
        setToggleValueChangeEvent(Top_BuildInfoTab, this, "Top_ToggleChange", Top_BuildInfoTab.gameObject);

        UIEventListener.Get(SecondUICloseButton.gameObject).onClick = Close;

        // The argument is ignored; the label always reads the current gold from DataMgr.
        ShowGold(0);
    }
   
    void ShowGold(int gold)
    {
		// N0 adds group separators with no decimals, so 1234567 shows as 1,234,567 under an
		// English culture.
		goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }



    /// <summary>
    /// 顶部页签改变
    /// </summary>
    /// <param name="go"></param>
    public void Top_ToggleChange(GameObject go)
    {
        // A tab change fires for both toggles; only the one whose value is now true acts, so the
        // deselected one is ignored.
        if (go.name == "Btn_a" && go.GetComponent<UIToggle>().value)//内城
        {
            CityInfoView.SetActive(true);
            BuildInfoView.SetActive(false);

            //内城建筑
            if (!CityInfoIsCreat)
            {
                CityInfoIsCreat = true;

                // Elements are created from InfoGroup by the widget on the panel root. Each gets
                // its index as Self_TabID, and both its button and background open the second
                // view.
                CommonAnomalyheightWidget C_AW = m_uiData.UIGo.GetComponent<CommonAnomalyheightWidget>();
                C_AW.StartCreatItem(TownHallMgr.Instance.InfoGroup);
                for (int i = 0; i < C_AW.Elemegroup.Count; i++)
                {
                    C_AW.Elemegroup[i].Self_TabID = i;
                    UIEventListener.Get(C_AW.Elemegroup[i].Button).onClick = m_ElemeButtonFunc;
                    UIEventListener.Get(C_AW.Elemegroup[i].ElemeBG.gameObject).onClick = m_ElemeButtonFunc;
                }
            }

            // Resets the scroll so the tab opens at its start.
            UpdateScrViwfunc(cityScre);
                
        }
        else if (go.name == "Btn_b"  && go.GetComponent<UIToggle>().value)//外城
        {
            CityInfoView.SetActive(false);
            BuildInfoView.SetActive(true);

            if (!BuildInfoIsCreat)
            {
                BuildInfoIsCreat = true;
                m_BuildInfoView = BuildInfoView.GetComponent<BuildInfoView>();
                // Building content is created once and kept while the tab is hidden.
                m_BuildInfoView.InstContent();
            }

            UpdateScrViwfunc(buildScre);
        }
    }

    void UpdateScrViwfunc(UIPanel Scre)
    {
        // Zeroing both the position and the clip offset returns the panel to its starting scroll.
        Scre.transform.localPosition = UnityEngine.Vector3.zero;
        Scre.clipOffset = UnityEngine.Vector2.zero;
    }

    void m_ElemeButtonFunc(GameObject ob)
    {
        // Button and ElemeBG are both children of the element, so the component is read from the
        // clicked object's parent.
        CommonAnomalyheightEleme m_Eleme = ob.transform.parent.gameObject.GetComponent<CommonAnomalyheightEleme>();
        // TypeStr picks which second-level group fills the view; the old entries are destroyed
        // first so groups do not pile up. Other type strings leave the view unchanged.
        if (m_Eleme.TypeStr == "armyType")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_armyInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_food")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_foodInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_wood")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_woodInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_stone")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_stoneInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_iron")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_ironInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_silver")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_silverInfoGroup);
        }
        if (m_Eleme.TypeStr == "res_culture")
        {
            SecondUI_property.gameObject.SetActive(true);
            SecondUI_property.destroyEleme();
            SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_cultureInfoGroup);
        }
    }

    public void Btn_CloseUIPanel()
    {
        Close();
    }

    /// <summary>
    /// Drops the references to scene objects before the base class disposes the panel.
    /// </summary>
    public override void Dispose()
    {
	    Title = null;
	    SecUITitle = null;
	    leftTabLable = null;
	    rightTabLable = null;
	    leftTabLable_e = null;
	    rightTabLable_e = null;
        Btn_return = null;

        Top_CityInfoTab = null;
        Top_BuildInfoTab = null;
        m_TownCityViewItem = null;

        CityInfoView = null;
        BuildInfoView = null;
        m_BuildInfoView = null;
        SecondUI_property = null;
        SecondUICloseButton = null;
        cityScre = null;
        buildScre = null;
        RenameButton = null;
        RenameUI = null;
        neiCheng = null;
        waiCheng = null;

        base.Dispose();
    }
    /// <summary>
    /// Set on a tab's first selection so its content is built only once; nothing here resets them.
    /// </summary>
    bool CityInfoIsCreat = false;
    bool BuildInfoIsCreat = false;
}
