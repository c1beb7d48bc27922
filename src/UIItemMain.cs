/*
 * Shows a tabbed panel of bag items and shop items, and a popup listing the results of using an
 * item. Open loads the "ItemMainUI" asset, and fillContent then calls InitPage to look up the
 * child widgets, set localized labels and bind the toggle and button handlers. The top toggles set
 * Tabmark (1 for bag, 2 for shop) and select the function bottom tab. Each bottom toggle calls
 * BuildItem, which clears the grid and clones the Item template once per entry of the matching
 * ItemMgr dictionary. Events coming through EventMgr and EventSysteam update the gold label, open
 * the rename and multi-use popups, rebuild the box tab and fill the use-result list.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class UIItemMain : UIBase {
    private readonly string UIAssetName = "ItemMainUI";
    private List<GameObject> ItemGroup = new List<GameObject>();
    /// <summary>
    /// Popup panel that ShowItemUseResponse shows and fills; InitPage hides it at startup.
    /// </summary>
    private UIItemUseResponse ItemUseResponse;
    /// <summary>
    /// Grid that holds the sub_Item clones created by ShowItemUseResponse.
    /// </summary>
    private UIGrid m_ItemUseResponseGrid;
    private PalyerReNameUI m_PalyerReNameUI;
    /// <summary>
    /// Template row that is cloned once for each item-use result.
    /// </summary>
    private UISubItem sub_Item;

    private UIUseMultiItem m_UIUseMultiItemUI;

    private UILabel ChargeLable;
    private UIButton Btn_return;
    private UIToggle Top_ItemTab;
    private UIToggle Top_ShopTab;
    private UIToggle Bottom_FuncTab;
    private UIToggle Bottom_ResourceTab;
    private UIToggle Bottom_SpeedTab;
    private UIToggle Bottom_WarTab;
    private UIToggle Bottom_BoxTab;

    private UIGrid m_UIGrid;
    private UIWrapContent m_UIWrap;
    /// <summary>
    /// Template row that m_BuildItem clones for each bag or shop entry.
    /// </summary>
    private UIItem Item;

    /// <summary>
    /// 1 when the bag (item) top tab is on and 2 when the shop tab is on. It stays 0 until a top
    /// toggle turns on, and BuildItem then only clears the grid and builds nothing.
    /// </summary>
    private int Tabmark;
    /// <summary>
    /// Name of the bottom toggle that fired last, recorded even when it fired for being turned off;
    /// UpdateTabFunc reads it.
    /// </summary>
    private string curBottomToggle = string.Empty;

    /// <summary>
    /// Set in fillContent from the open argument and read in afterFillContent to start on the shop
    /// tab.
    /// </summary>
    bool Need_Open_Shop;

    /// <summary>
    /// Clones made by the last ShowItemUseResponse call; they are destroyed when the next result
    /// list arrives.
    /// </summary>
    List<GameObject> ResponseItemGroup = new List<GameObject>();

    public UIItemMain() {
    }

    public override void Open(UIData uidata,object data = null) {
        base.Open(uidata, data);
        // onLoadRes is the callback for the "ItemMainUI" prefab loaded from the "ui.ab" bundle.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string [] { UIAssetName });
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // Sends EID_System_switchTouch with true after the base class has handled the loaded
        // objects; Dispose sends the same event.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_System_switchTouch,true));
    }
    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener. The gold handler
        // is removed with a new delegate instance, which works because delegates compare equal by
        // target and method.
        EventMgr.Instance.AddEventListener<List<ItemMgr.ItemStrByItemUse>>(ECoreEventType.EID_ShowItemUseResponse,ShowItemUseResponse);
        EventSysteam.UpdateUserGold += new EventSysteam.UpdateUserGoldHandle(UpdateUserGoldFunc);
        EventSysteam.Open_ReName += Open_PalyerReNameFunc;
        EventSysteam.OpenMultiUI += OpenMultiUIFunc;
        EventSysteam.UpdateTab += UpdateTabFunc;
    }
    /// <summary>
    /// Values picked by the bottom toggle names in Bottom_ToggleChange and mapped to ItemMgr
    /// dictionaries in BuildItem.
    /// </summary>
    enum UIItemMain_ItemType
    {
       Func_Item = 1,
       Resource_Item = 2,
       Speed_Item = 3,
       War_Item = 4,
       Box_Item = 5
    }
    UILabel lbl_Title;
    protected override void fillContent()
    {
        // Sends EID_PressMainBtmBtn with 5; Btn_CloseUIPanel sends EID_MoveDownBottomBtn with the
        // same 5.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 5));
        
        InitPage();
        // A non-null open argument must be a boxed bool, or this unboxing cast throws an
        // InvalidCastException.
        if (m_Data != null && (bool)m_Data)
        {
            Need_Open_Shop = true;
        }
    }

    protected override void afterFillContent() {
        // Shop selection is left until after fillContent so that InitPage has already bound the
        // toggles. Calling Top_ToggleChange directly sets Tabmark to 2 and builds the shop list.
        if (Need_Open_Shop) {
            Top_ShopTab.value = true;
            Top_ToggleChange(Top_ShopTab.gameObject);
        }
    }

    protected override void handleLanguage()
    {
       
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<ItemMgr.ItemStrByItemUse>>(ECoreEventType.EID_ShowItemUseResponse,ShowItemUseResponse);
        EventSysteam.UpdateUserGold -= new EventSysteam.UpdateUserGoldHandle(UpdateUserGoldFunc);
        EventSysteam.Open_ReName -= Open_PalyerReNameFunc;
        EventSysteam.OpenMultiUI -= OpenMultiUIFunc;
        EventSysteam.UpdateTab -= UpdateTabFunc;
    }

    /// <summary>
    /// Clears every widget reference before base.Dispose, then sends EID_System_switchTouch with
    /// true again.
    /// </summary>
    public override void Dispose()
    {
        lbl_Title = null;
        m_PalyerReNameUI = null;
		ItemUseResponse = null;
		m_ItemUseResponseGrid = null;
		sub_Item = null;
		m_UIUseMultiItemUI = null;
		Btn_return = null;
		ChargeLable = null;
		Top_ItemTab = null;
		Top_ShopTab = null;
		Bottom_FuncTab = null;
		Bottom_ResourceTab = null;
		Bottom_SpeedTab = null;
		Bottom_WarTab = null;
		Bottom_BoxTab = null;
		m_UIGrid = null;
		m_UIWrap = null;
		Item = null;

		TopLeftLable = null;
		TopLeftLable_en = null;

		TopRightLable = null;
		TopRightLable_en = null;

		bottom_a = null;
		bottom_a_en = null;

		bottom_b = null;
		bottom_b_en = null;

		bottom_c = null;
		bottom_c_en = null;

		bottom_d = null;
		bottom_d_en = null;

		bottom_e = null;
		bottom_e_en = null;
		base.Dispose();
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_System_switchTouch,true));
    }

    private void ShowItemUseResponse(CoreEvent<List<ItemMgr.ItemStrByItemUse>> go)
    {
        // Rows left from an earlier result list are destroyed first, so only the current results
        // are shown.
        foreach(var o in ResponseItemGroup)
        {
            Destroy(o);
        }
        ResponseItemGroup.Clear();
        // UIItemUseResponse hides this panel again when it is clicked.
        ItemUseResponse.gameObject.SetActive(true);
        // Sorts the event's own list in place. Types are ranked equipment 4, gem 3, material 2,
        // card/debris/backpack 1, and any other type 0. Higher ranks come first and ties go by
        // ascending ItemId. For example, a gem with id 7 against a material with id 2 gives v1=3
        // and v2=2, so -(3.CompareTo(2)) = -1 and the gem comes first.
        go.Data.Sort((item1, item2) => {
            uint id1 = item1.ItemId;
            uint id2 = item2.ItemId;
            int v1 = 0, v2 = 0;
            switch(item1.ItemType) {
                case ItemMgr.ItemType.equipment:
                    v1 = 4;
                    break;
                case ItemMgr.ItemType.gem:
                    v1 = 3;
                    break;
                case ItemMgr.ItemType.material:
                    v1 = 2;
                    break;
                case ItemMgr.ItemType.card:
                case ItemMgr.ItemType.debris:
                case ItemMgr.ItemType.backpack:
                    v1 = 1;
                    break;
            }

            switch (item2.ItemType)
            {
                case ItemMgr.ItemType.equipment:
                    v2 = 4;
                    break;
                case ItemMgr.ItemType.gem:
                    v2 = 3;
                    break;
                case ItemMgr.ItemType.material:
                    v2 = 2;
                    break;
                case ItemMgr.ItemType.card:
                case ItemMgr.ItemType.debris:
                case ItemMgr.ItemType.backpack:
                    v2 = 1;
                    break;
            }
            if(v1 != v2) {
                // Negating the comparison puts higher ranks before lower ones.
                return -v1.CompareTo(v2);
            }
            return id1.CompareTo(id2);
        });
        for(int i=0;i<go.Data.Count;i++)
        {
            // Assigning transform.parent keeps the clone's world transform, so local position and
            // scale are reset and the grid does the layout.
            GameObject SubItem = Instantiate(sub_Item.gameObject) as GameObject;
            SubItem.transform.parent = m_ItemUseResponseGrid.gameObject.transform;
            SubItem.transform.localPosition = Vector3.zero;
            SubItem.transform.localScale = Vector3.one;
            ShowSubItemData(SubItem, go.Data[i]);
            ResponseItemGroup.Add(SubItem);
        }
        // Tells the NGUI grid to lay out its new children on its next update.
        m_ItemUseResponseGrid.repositionNow = true;
    }

    private void ShowSubItemData(GameObject subItem,ItemMgr.ItemStrByItemUse data)
    {
        // Fills one result row with the icon, the quality frame from Utils.GetQ, a count badge
        // built from the item's "item_bag" config row, the name and a count text such as "X3" for
        // ItemCount 3.
        subItem.GetComponent<UISubItem>().itemIcon.spriteName = ItemMgr.Instance.GetIconResByID(data.ItemId, (uint)data.ItemType);
        subItem.GetComponent<UISubItem>().itemIconBox.spriteName = Utils.GetQ(ItemMgr.Instance.GetQualityByID(data.ItemId, (uint)data.ItemType));
        Utils.CreateItemCount(subItem.GetComponent<UISubItem>().itemIconBox, ConfigMgr.Instance.getTable("item_bag")[data.ItemId.ToString()]);
        subItem.GetComponent<UISubItem>().ItenName.text = ItemMgr.Instance.GetItemNameByID(data.ItemId, (uint)data.ItemType);
        subItem.GetComponent<UISubItem>().Num.text = "X" + data.ItemCount.ToString();
    }
    UILabel TopLeftLable;
    UILabel TopLeftLable_en;

    UILabel TopRightLable;
    UILabel TopRightLable_en;

    UILabel bottom_a;
    UILabel bottom_a_en;

    UILabel bottom_b;
    UILabel bottom_b_en;

    UILabel bottom_c;
    UILabel bottom_c_en;
    
    UILabel bottom_d;
    UILabel bottom_d_en;

    UILabel bottom_e;
    UILabel bottom_e_en;
    /// <summary>
    /// Widget paths are relative to the loaded UI root. Each tab has a plain label and a second
    /// label under Btn_All_enable, and both get the same I18N key, so the text matches whichever
    /// one shows.
    /// </summary>
    void InitPage()
    {
        ChargeLable = getElement<UILabel>("Top/Btn_Charge/Label");
        Btn_return = getElement<UIButton>("Top/Btn_Return");
        Top_ItemTab = getElement<UIToggle>("TabGroup/Top/Btn_Item");
        Top_ShopTab = getElement<UIToggle>("TabGroup/Top/Btn_Shop");
        Bottom_FuncTab = getElement<UIToggle>("TabGroup/Bottom/Btn_func");
        Bottom_ResourceTab = getElement<UIToggle>("TabGroup/Bottom/Btn_resource");
        Bottom_SpeedTab = getElement<UIToggle>("TabGroup/Bottom/Btn_speedup");
        Bottom_WarTab = getElement<UIToggle>("TabGroup/Bottom/Btn_war");
        Bottom_BoxTab = getElement<UIToggle>("TabGroup/Bottom/Btn_box");

        lbl_Title = getElement<UILabel>("Top/Bg/lbl_Title");
        lbl_Title.text = I18N.T("item_info_1");

		TopLeftLable = getElement<UILabel>("TabGroup/Top/Btn_Item/Label");
		TopLeftLable_en = getElement<UILabel>("TabGroup/Top/Btn_Item/Btn_All_enable/Label");

		TopRightLable = getElement<UILabel>("TabGroup/Top/Btn_Shop/Label");
		TopRightLable_en = getElement<UILabel>("TabGroup/Top/Btn_Shop/Btn_All_enable/Label");

		bottom_a = getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Label");
		bottom_a_en = getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Btn_All_enable/Label");

		bottom_b = getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Label");
		bottom_b_en = getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Btn_All_enable/Label");

		bottom_c = getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Label");
		bottom_c_en = getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Btn_All_enable/Label");

		bottom_d = getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Label");
		bottom_d_en = getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Btn_All_enable/Label");

		bottom_e = getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Label");
		bottom_e_en = getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Btn_All_enable/Label");

        TopLeftLable.text = I18N.T("item_info_1");
        TopLeftLable_en.text = I18N.T("item_info_1");

        TopRightLable.text = I18N.T("item_info_2");
		TopRightLable_en.text = I18N.T("item_info_2");


        bottom_a.text = I18N.T("item_info_3");
		bottom_a_en.text = I18N.T("item_info_3");


        bottom_b.text = I18N.T("item_info_4");
		bottom_b_en.text = I18N.T("item_info_4");


        bottom_c.text = I18N.T("item_info_5");
		bottom_c_en.text = I18N.T("item_info_5");


        bottom_d.text = I18N.T("item_info_6");
		bottom_d_en.text = I18N.T("item_info_6");


        bottom_e.text = I18N.T("item_info_7");
		bottom_e_en.text = I18N.T("item_info_7");


        // The grid and the wrap content sit on the same object, so DestroyItem clears both of
        // them.
        m_UIGrid = getElement<UIGrid>("ScrollView/UIGrid");
        m_UIWrap = getElement<UIWrapContent>("ScrollView/UIGrid");
        Item = getElement<UIItem>("Item");
        ItemUseResponse = getElement<UIItemUseResponse>("ItemUseResponse");
        m_ItemUseResponseGrid = getElement<UIGrid>("ItemUseResponse/Par/ScrollView/UIGrid");
        sub_Item = getElement<UISubItem>("ItemUseResponse/Par/Item");
        m_UIUseMultiItemUI = getElement<UIUseMultiItem>("Pop_props");
        m_PalyerReNameUI = getElement<PalyerReNameUI>("PalyerReNameUI");

        #region Hard Code
        // Handlers are passed as method-name strings, so these strings must match the names of the
        // public methods below.
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        setToggleValueChangeEvent(Top_ItemTab, this, "Top_ToggleChange", Top_ItemTab.gameObject);
        setToggleValueChangeEvent(Top_ShopTab, this, "Top_ToggleChange", Top_ShopTab.gameObject);
        setToggleValueChangeEvent(Bottom_FuncTab, this, "Bottom_ToggleChange", Bottom_FuncTab.gameObject);
        setToggleValueChangeEvent(Bottom_ResourceTab, this, "Bottom_ToggleChange", Bottom_ResourceTab.gameObject);
        setToggleValueChangeEvent(Bottom_SpeedTab, this, "Bottom_ToggleChange", Bottom_SpeedTab.gameObject);
        setToggleValueChangeEvent(Bottom_WarTab, this, "Bottom_ToggleChange", Bottom_WarTab.gameObject);
        setToggleValueChangeEvent(Bottom_BoxTab, this, "Bottom_ToggleChange", Bottom_BoxTab.gameObject);
        #endregion

		ItemUseResponse.gameObject.SetActive(false);
        m_PalyerReNameUI.gameObject.SetActive(false);
        // "N0" adds group separators and no decimals; for example, 1234567 becomes "1,234,567"
        // under an English culture. UpdateUserGoldFunc uses the same format.
        ChargeLable.text = String.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    void UpdateUserGoldFunc(int Gold)
    {
        ChargeLable.text = Gold.ToString("N0");
    }

    public void Btn_CloseUIPanel()
    {
        DataMgr.Instance.CloseSpacePage();
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MoveDownBottomBtn, 5));
    }
    /// <summary>
    /// Runs for both on and off changes, and only the newly selected tab acts. Both tabs set
    /// Tabmark first and then select the function bottom tab, because BuildItem reads Tabmark to
    /// choose between the bag and shop dictionaries.
    /// </summary>
    public void Top_ToggleChange(GameObject go)
    {
        if (go.name == "Btn_Item")
        {
            if (go.GetComponent<UIToggle>().value)
            {
                Tabmark = 1;
                Bottom_FuncTab.GetComponent<UIToggle>().value = true;
                Bottom_ToggleChange(Bottom_FuncTab.gameObject);
            }
        }
        else if (go.name == "Btn_Shop")
        {
            if (go.GetComponent<UIToggle>().value)
            {
                Tabmark = 2;
                Bottom_FuncTab.GetComponent<UIToggle>().value = true;
                Bottom_ToggleChange(Bottom_FuncTab.gameObject);
            }
        }
        // Scheduled even for an off change. Because Bottom_ToggleChange also schedules one,
        // switching top tabs queues two scroll resets.
        Invoke("UpdateScrViwfunc", 0.2f);
    }
    public void Bottom_ToggleChange(GameObject go)
    {
        // Recorded before the value check, so a toggle turning off also overwrites the name.
        curBottomToggle = go.name;
        if (go.GetComponent<UIToggle>().value)
        {
            switch (go.name)
            {
                case "Btn_func":
                    BuildItem(UIItemMain_ItemType.Func_Item);
                    break;
                case "Btn_resource":
                    BuildItem(UIItemMain_ItemType.Resource_Item);
                    break;
                case "Btn_speedup":
                    BuildItem(UIItemMain_ItemType.Speed_Item);
                    break;
                case "Btn_war":
                    BuildItem(UIItemMain_ItemType.War_Item);
                    break;
                case "Btn_box":
                    BuildItem(UIItemMain_ItemType.Box_Item);
                    break;
            }
        }
        Invoke("UpdateScrViwfunc", 0.2f);
        // The wrap content restarts even when nothing was rebuilt.
        m_UIWrap.ReStart();
    }
    /// <summary>
    /// Moves the grid's parent panel back to the origin and clears its clip offset, which scrolls
    /// the list back to the start; it runs 0.2 s after a tab change.
    /// </summary>
    private void UpdateScrViwfunc()
    {
        UIPanel panel = m_UIGrid.transform.parent.GetComponent<UIPanel>();
        panel.transform.localPosition = Vector3.zero;
        panel.clipOffset = Vector2.zero;
    }
    /// <summary>
    /// Closes any empty-list page and destroys the old rows before choosing a source dictionary by
    /// Tabmark and the item type.
    /// </summary>
    private void BuildItem(UIItemMain_ItemType ItemType)
    {
        DataMgr.Instance.CloseSpacePage();
        DestroyItem();
        if (Tabmark == 1)
        {
            switch (ItemType)
            {
                case UIItemMain_ItemType.Func_Item:
                    m_BuildItem(ItemMgr.Instance.FunctionItem_Bag,Tabmark);
                    break;
                case UIItemMain_ItemType.Resource_Item:
                    m_BuildItem(ItemMgr.Instance.GetResourcesItem_Bag, Tabmark, 1);
                    break;
                case UIItemMain_ItemType.Speed_Item:
                    m_BuildItem(ItemMgr.Instance.SpeedUpItem_Bag, Tabmark);
                    break;
                case UIItemMain_ItemType.War_Item:
                    m_BuildItem(ItemMgr.Instance.WarItem_Bag, Tabmark);
                    break;
                case UIItemMain_ItemType.Box_Item:
                    m_BuildItem(ItemMgr.Instance.valuableBoxItem_Bag, Tabmark);
                    break;
                default:
                    Log.E("ItemType={0}", ItemType);
                    break;
            }
        }
        else if (Tabmark == 2)
        {
            switch (ItemType)
            {
                case UIItemMain_ItemType.Func_Item:
                    m_BuildItem(ItemMgr.Instance.FunctionItem_Shop, Tabmark);
                    break;
                case UIItemMain_ItemType.Resource_Item:
                    m_BuildItem(ItemMgr.Instance.GetResourcesItem_Shop, Tabmark, 1);
                    break;
                case UIItemMain_ItemType.Speed_Item:
                    m_BuildItem(ItemMgr.Instance.SpeedUpItem_Shop, Tabmark);
                    break;
                case UIItemMain_ItemType.War_Item:
                    m_BuildItem(ItemMgr.Instance.WarItem_Shop, Tabmark);
                    break;
                case UIItemMain_ItemType.Box_Item:
                    m_BuildItem(ItemMgr.Instance.valuableBoxItem_Shop, Tabmark);
                    break;
                default:
                    Log.E("ItemType={0}", ItemType);
                    break;
            }
        }
        m_UIWrap.ReStart();
    }

    /// <summary>
    /// Keys of Dic are item ids as strings and values are rows of field name to text. An empty bag
    /// dictionary asks DataMgr to open its empty-list page; the shop tab never does. uint.Parse
    /// throws a FormatException on a key that is not a number.
    /// </summary>
    private void m_BuildItem(Dictionary<string, Dictionary<string, string>> Dic,int Tabmark, int IS_multiUse = 0)
    {
        if (Tabmark == 1 && Dic.Count == 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(Dic.Count, "item_info", true, -150f);
        }
        
        foreach (var go in Dic)
        {
			GameObject item = Instantiate(Item.gameObject) as GameObject;
			item.transform.parent = m_UIGrid.gameObject.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = Vector3.one;
			UIItem Uiitem = item.GetComponent<UIItem>();
            Uiitem.ItemID = uint.Parse(go.Key);
            string funtype = ConfigMgr.Instance.getTable("item_bag")[go.Key]["funtype"];
            // Every item except one whose item_bag funtype is "magic_box" is marked as multi-use.
            if(funtype != "magic_box" ) {
                Uiitem.IS_multiUse = 1;
            }
			
			item.name = go.Key;
			if (Tabmark == 1)
			{
				Uiitem.BuyButton.gameObject.SetActive(false);
			}
			// Shop rows hide Use and Info, show the buy label, and show a gold price only when
			// Itempricegold has an entry for the id.
			if (Tabmark == 2)
			{
				Uiitem.SetBuyLable();
				Uiitem.UseButton.gameObject.SetActive(false);
                Uiitem.InfoButton.gameObject.SetActive(false);
                if (ItemMgr.Instance.Itempricegold.ContainsKey(go.Key))
                {
                    Uiitem.pricegold.text = String.Format("{0:N0}", ItemMgr.Instance.Itempricegold[go.Key]);
                }
			}
            // Only the five listed field names are read and all others are ignored. The bag count
            // is written inside this loop, so an entry with an empty field dictionary keeps the
            // template's Num text and ItemCount.
            foreach (var tmep in go.Value)
            {
                switch (tmep.Key)
                {
                    case "icon":
                        Uiitem.Icon.spriteName = tmep.Value;
                        break;
                    case "rare":
                        Uiitem.Side.spriteName = Utils.GetQ(tmep.Value);
                        break;
                    case "key_name":
                        Uiitem.NameLable.text = I18N.T(tmep.Value);
                        break;
                    case "key_description":
                        Uiitem.InfoLable.text = I18N.T(tmep.Value);
                        break;
                    case "useable":
                        // "useable" must parse as a uint, or uint.Parse throws here.
                        Uiitem.m_ItemType = uint.Parse(tmep.Value);
                        break;
                }
				uint c = ItemMgr.Instance.GetHaveCountByItemID_Bag(uint.Parse(go.Key));
				Uiitem.Num.text = c.ToString();
                Uiitem.ItemCount = c;
            }
        }
        m_UIGrid.repositionNow = true;
    }

    /// <summary>
    /// Clears the wrap content's child list and removes all of the grid's children before a
    /// rebuild.
    /// </summary>
    private void DestroyItem()
    {
        m_UIWrap.ClearChildrenList();
        m_UIGrid.RemoveChildAll();
   
    }

    /// <summary>
    /// Shows the rename popup that InitPage hid.
    /// </summary>
    void Open_PalyerReNameFunc()
    {
        m_PalyerReNameUI.gameObject.SetActive(true);
    }
    void OpenMultiUIFunc()
    {
        // InstDate runs before the popup is activated.
        m_UIUseMultiItemUI.InstDate();
        m_UIUseMultiItemUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the list only when the bag box tab is the current one. For example, with Tabmark 2
    /// on the shop tab nothing happens.
    /// </summary>
    private void UpdateTabFunc()
    {
        if(curBottomToggle == "Btn_box" && Tabmark == 1) {
            Bottom_ToggleChange(Bottom_BoxTab.gameObject);
        }
    }
}
