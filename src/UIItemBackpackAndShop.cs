/*
 * Shows the player's item backpack and the item shop on one page: top tabs switch between the two
 * modes and bottom tabs pick one of five item categories. Open loads the "ItemUI" asset, and
 * OnInit reads m_Data as an OpenItemType to choose the starting tab. Each category change goes
 * through CreateItem, which picks the Bag or Shop dictionary from ItemMgr and builds either
 * four-slot backpack rows or shop entries. In the backpack, one shared tip panel (itemTips) is
 * moved into the grid under the clicked item's row. Using an item disables the use button until an
 * item update, a use failure or a reconnect arrives, and an item update rebuilds the rows in place
 * through UpItem. The fields itemType, currToggle, userToggle, selectItem and isSelectCheckBox
 * carry the state between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

/************************************   UIItemMain     ***************************************/
public enum UIItemMain_ItemType
{
    /// <summary>
    /// The five categories line up with the bottom toggles Btn_func, Btn_resource, Btn_speedup,
    /// Btn_war and Btn_box, the names matched in Bottom_ToggleChange and NotifyItemUpdataFunc.
    /// </summary>
    Func_Item,
    Resource_Item,
    Speed_Item,
    War_Item,
    Box_Item
}

public class UIItemBackpackAndShop : UIBase
{
    UILabel title;
    UILabel gold;
    Transform itemShop;
    Transform itemBackpack;
    UISprite backpackItem;
    Transform shopItem;
    Transform itemTips;
    UIGrid backpackGrid;
    UITable shopGrid;

    /// <summary>
    /// The current mode. OnInit sets it from m_Data and Top_ToggleChange changes it. CreateItem
    /// reads it to choose between the Bag and Shop dictionaries, and CheckBottomShopNewItem shows
    /// "new" badges only in Backpack mode.
    /// </summary>
    OpenItemType itemType;

    UIScrollView shopView;
    UIScrollView backpackView;

    Transform bottomGroup;
    /// <summary>
    /// The bottom toggle selected most recently. BindToggleEvent first points it at Btn_func, and
    /// Bottom_ToggleChange updates it on every selection.
    /// </summary>
    UIToggle currToggle;
    /// <summary>
    /// A copy of currToggle taken when an item is used. NotifyItemUpdataFunc refreshes the list
    /// only if the player is still on that same category.
    /// </summary>
    UIToggle userToggle;

    Transform fireFx;

    /// <summary>
    /// The selection highlight (Icon_xuanzhong) of the backpack slot clicked last, kept so that the
    /// previous highlight can be turned off when another slot is chosen.
    /// </summary>
    Transform selectItem;
    UILabel selectItemName;
    UILabel selectItemDes;
    UIButton usreItem;
    Transform selectItemNonius;

    /// <summary>
    /// Decides whether the next click on the same slot shows (true) or hides (false) the tip panel.
    /// Each click flips it, and CreateItem sets it back to true for every slot it fills.
    /// </summary>
    bool isSelectCheckBox=false;

    private readonly string UIAssetName = "ItemUI";
    /// <summary>
    /// Text of the shop long-press tip. Every built shop entry overwrites it, and a press resets it
    /// to that entry's text. A drag empties it so the tip is hidden only once per drag.
    /// </summary>
    private string tips = string.Empty;

    

    public override void Open(UIData uidata,object data = null)
    {
        base.Open(uidata, data);
        string[] str = new string[] { UIAssetName };
        // The asset is requested from the "ui.ab" bundle, and onLoadRes runs as the callback when
        // it has loaded.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",str);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // EID_ON_GUIDE_POWER is dispatched with true once the page's assets are loaded, and
        // Dispose dispatches the same event again.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_ON_GUIDE_POWER, true));
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener. A C# event handler
        // left subscribed would keep running on this page after it is closed.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventMgr.Instance.AddEventListener<List<ItemMgr.ItemStrByItemUse>>(ECoreEventType.EID_ShowItemUseResponse, ShowItemUseResponse);
        EventSysteam.UpdateUserGold += UpdateUserGoldFunc;
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
        EventSysteam.UsemFailure += UsemFailure;
    }

    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<ItemMgr.ItemStrByItemUse>>(ECoreEventType.EID_ShowItemUseResponse, ShowItemUseResponse);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventSysteam.UpdateUserGold -= UpdateUserGoldFunc;
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
        EventSysteam.UsemFailure -= UsemFailure;
    }

    protected override void afterFillContent()
    {

    }

    public override void Dispose()
    {
        // The guide event is dispatched before base.Dispose tears the page down.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_ON_GUIDE_POWER, true));
        base.Dispose();
    }


    #region 创建界面

    /// <summary>
    /// 初始化
    /// </summary>
    void OnInit()
    {
        //关闭
        UIButton exit = null;

        // BtnGold_View is bound by method name, so renaming that method breaks the charge button.
        UIButton charge = getElement<UIButton>("Top/Btn_Charge");
        setButtonClickEvent(charge, this, "BtnGold_View");

        title = getElement<UILabel>("Top/Bg/lbl_Title");
        gold = getElement<UILabel>("Top/Btn_Charge/Label");

        //shop
        itemShop = getElement<Transform>("Shopping_MallUI ");
        itemBackpack = getElement<Transform>("Backpack");

        backpackItem = getElement<UISprite>(itemBackpack, "Item");
        itemTips = getElement<Transform>(itemBackpack, "Item_look");

        shopItem = getElement<Transform>(itemShop, "Item");
        backpackGrid = getElement<UIGrid>(itemBackpack, "Function_panel/Panel/Grid");
        shopGrid = getElement<UITable>(itemShop, "Function_panel/Panel/Grid");

        shopView = getElement<UIScrollView>(itemShop, "Function_panel/Panel");
        backpackView = getElement<UIScrollView>(itemBackpack, "Function_panel/Panel");

        //适配
        backpackItem.height = (int)(Constants.Screen_Scale * backpackItem.height);
        // The tip panel's height follows the scaled row height, so it takes the same space in the
        // grid as one row of items.
        itemTips.GetComponent<UISprite>().height = backpackItem.height;
        //标题
        itemType = (OpenItemType)(int)m_Data;

        // The grid cell height has to match the scaled row template, or rows would overlap. For
        // example, a row of height 200 with Screen_Scale 1.2 becomes 240 for both the row and the
        // cell.
        backpackGrid.cellHeight = backpackItem.height; 
        


        //top
        Transform topBtns = getElement<Transform>("TabGroup/Top");
        // BindToggleEvent reads itemType, which must already be set from m_Data above, to decide
        // which top tab starts selected.
        BindToggleEvent(topBtns, "Top_ToggleChange");

        //bottom
        bottomGroup = getElement<Transform>("TabGroup/Bottom");
        // The bottom toggles are bound after the top ones. While binding them, currToggle is
        // pointed at Btn_func as the default category.
        BindToggleEvent(bottomGroup, "Bottom_ToggleChange");

        //特效
        itemShop.SetMaterialRenderQueue(4500);
        exit = getElement<UIButton>("Top/Btn_Return");

        // The shop's fire effect, which CreateShopItem moves into place on every shop rebuild.
        fireFx = getElement<Transform>(itemShop, "UIFX_Particle/huo");

        selectItemName = getElement<UILabel>(itemTips, "Lbl_name");
        selectItemDes = getElement<UILabel>(itemTips, "Lbl_info");
        usreItem = getElement<UIButton>(itemTips, "Btn_use");
        selectItemNonius = getElement<Transform>(itemTips, "Icon_nonius");
        

        //关闭 分发
        exit.onClick.Add(new EventDelegate(() =>
        {
            // Closing clears the space page and dispatches EID_MoveDownBottomBtn with the value 5.
            DataMgr.Instance.CloseSpacePage();
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MoveDownBottomBtn, 5));

        }));

        // N0 formats with group separators and no decimals, so 1234567 gold shows as "1,234,567"
        // under an English culture.
        gold.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);

        ShowKey();
    }

    void ShowKey()
    {
        // Each tab has a normal label and a checked-state label under Btn_All_enable, so both
        // receive the same localized text below.
        UILabel itemInfo = getElement<UILabel>("TabGroup/Top/Btn_Item/Label");
        UILabel itemInfoChecked = getElement<UILabel>("TabGroup/Top/Btn_Item/Btn_All_enable/Label");

        UILabel shopInfo = getElement<UILabel>("TabGroup/Top/Btn_Shop/Label");
        UILabel shopInfoChecked = getElement<UILabel>("TabGroup/Top/Btn_Shop/Btn_All_enable/Label");

        UILabel functionInfo = getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Label");
        UILabel functionInfoChecked = getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Btn_All_enable/Label");

        UILabel resourceInfo = getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Label");
        UILabel resourceInfoChecked = getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Btn_All_enable/Label");

        UILabel speedInfo = getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Label");
        UILabel speedInfoChecked = getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Btn_All_enable/Label");

        UILabel warInfo = getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Label");
        UILabel warInfoChecked = getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Btn_All_enable/Label");

        UILabel boxInfo = getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Label");
        UILabel boxInfoChecked = getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Btn_All_enable/Label");
        UILabel useLabel= getElement<UILabel>(usreItem.transform, "Lbl_use");


        itemInfo.text = I18N.T("item_info_1");
        itemInfoChecked.text = I18N.T("item_info_1");
        shopInfo.text = I18N.T("item_info_2");
        shopInfoChecked.text = I18N.T("item_info_2");
        functionInfo.text = I18N.T("item_info_3");
        functionInfoChecked.text = I18N.T("item_info_3");
        resourceInfo.text = I18N.T("item_info_4");
        resourceInfoChecked.text = I18N.T("item_info_4");
        speedInfo.text = I18N.T("item_info_5");
        speedInfoChecked.text = I18N.T("item_info_5");
        warInfo.text = I18N.T("item_info_6");
        warInfoChecked.text = I18N.T("item_info_6");
        boxInfo.text = I18N.T("item_info_7");
        boxInfoChecked.text = I18N.T("item_info_7");
        useLabel.text= I18N.T("item_info_8");

    }



    private void UpdateUserGoldFunc(int Gold)
    {
        // Uses the same N0 format as OnInit, so the value looks the same after a gold update.
        gold.text = Gold.ToString("N0");
    }

    //创建顶部按钮的选择事件
    void BindToggleEvent(Transform tabGroup,string method)
    {

        // Passing true includes toggles on inactive objects, so every tab in the group gets bound.
        UIToggle[] toggles = tabGroup.GetComponentsInChildren<UIToggle>(true);
        for (int i = 0, length = toggles.Length; i < length; i++)
        {
            UIToggle go = toggles[i];
            // The handler is bound by method name, and the toggle itself is passed as its
            // argument.
            setToggleValueChangeEvent(go, this, method, toggles[i]);
            //默认选中
            if (itemType == OpenItemType.Backpack && go.name.Equals("Btn_Item"))
            {
                // Only the tab that matches the mode from m_Data starts selected: Btn_Item for
                // Backpack, Btn_Shop for Shop.
                go.value = true;
            }
            else if(itemType == OpenItemType.Shop && go.name.Equals("Btn_Shop"))
            {
                go.value = true;                
            }

            //初始值
            if (go.name.Equals("Btn_func"))
            {
                // Btn_func becomes the starting category, so the first switch of the top tab
                // builds the function items.
                currToggle = go;
            }

        }
    }


    void Top_ToggleChange(UIToggle go)
    {
        
        // Toggles in a group also report being turned off, so only the toggle being turned on does
        // any work.
        if (go.value)
        {

            switch (go.name)
            {

                case "Btn_Item":
                    {
                        itemShop.gameObject.SetActive(false);
                        itemBackpack.gameObject.SetActive(true);

                        // The bottom tab group moves instantly (duration 0) to y -94 in backpack
                        // mode, and to -307 in shop mode below.
                        bottomGroup.DOLocalMoveY(-94, 0);
                        itemType = OpenItemType.Backpack;
                        title.text = I18N.T("item_info_1");

                        break;
                    }
                case "Btn_Shop":
                    {
                        itemBackpack.gameObject.SetActive(false);
                        itemShop.gameObject.SetActive(true);

                        bottomGroup.DOLocalMoveY(-307, 0);

                        itemType = OpenItemType.Shop;
                        title.text = I18N.T("item_info_2");

                        break;
                    }
            }

            // The "new" badges are recomputed for the new mode. In shop mode all of them end up
            // hidden.
            CheckBottomShopNewItem();

            // If the current category is already on, setting its value to true again would not
            // count as a change, so its handler is called directly to rebuild the list for the new
            // mode.
            if(currToggle && currToggle.value)
            {
                Bottom_ToggleChange(currToggle);
            }
            if(currToggle && !currToggle.value)
            {
                // Otherwise, turning it on goes through the toggle's bound change event into
                // Bottom_ToggleChange.
                currToggle.value = true;
            }
        }

    }

    void CheckBottomShopNewItem()
    {

        // Maps each bottom toggle name to its backpack dictionary. The key is also used as the
        // child path (name + "/newIco") of that toggle's badge.
        Dictionary<string, Dictionary<string, Dictionary<string, string>>> strData = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        strData["Btn_func"] = ItemMgr.Instance.FunctionItem_Bag;
        strData["Btn_resource"] = ItemMgr.Instance.GetResourcesItem_Bag;
        strData["Btn_speedup"] = ItemMgr.Instance.SpeedUpItem_Bag;
        strData["Btn_war"] = ItemMgr.Instance.WarItem_Bag;
        strData["Btn_box"] = ItemMgr.Instance.valuableBoxItem_Bag;

        List<string> funcItem = new List<string>(strData.Keys);

        for (int i = 0; i < funcItem.Count; i++)
        {
            string name = funcItem[i];
            var data = strData[name];

            Transform newTransform = getElement<Transform>(bottomGroup, name + "/newIco");
            // Each badge is hidden first and can only be turned on again in backpack mode.
            newTransform.gameObject.SetActive(false);

            if(itemType == OpenItemType.Backpack)
            {

                // A category with no dictionary keeps its badge hidden.
                if (null == data)
                    continue;

                List<string> keys = new List<string>(data.Keys);

                for (int j = 0; j < keys.Count; j++)
                {
                    // Dictionary keys must be decimal item ids, because uint.Parse throws on
                    // anything else.
                    uint itemId = uint.Parse(keys[j]);
                    bool isNew = ItemMgr.Instance.newGetItem.Contains(itemId);

                    if (isNew)
                    {
                        newTransform.gameObject.SetActive(isNew);
                        // One new item is enough to show the badge, so the scan of this category
                        // stops at the first match.
                        break;
                    }
                }

            }
        }
    }



    public void Bottom_ToggleChange(UIToggle go)
    {
        if (go.value)
        {
            // Recorded before the list is built, so UseItem and NotifyItemUpdataFunc know which
            // category is on screen.
            currToggle = go;

            switch (go.name)
            {
                case "Btn_func":
                    {
                        CreateItem(UIItemMain_ItemType.Func_Item);
                        break;
                    }
                case "Btn_resource":
                    {
                        CreateItem(UIItemMain_ItemType.Resource_Item);
                        break;
                    }

                case "Btn_speedup":
                    {
                        CreateItem(UIItemMain_ItemType.Speed_Item);
                        break;
                    }
                case "Btn_war":
                    {
                        CreateItem(UIItemMain_ItemType.War_Item);
                        break;
                    }
                case "Btn_box":
                    {
                        CreateItem(UIItemMain_ItemType.Box_Item);
                        break;
                    }
            }
        }
    }

    void CreateItem(UIItemMain_ItemType ItemType)
    {
        // Any empty-state page from the previous category is closed first. CreateBackpackItem
        // opens it again if the new backpack category is empty.
        DataMgr.Instance.CloseSpacePage();

        Dictionary<string, Dictionary<string, string>> strData =null;


        switch (ItemType)
        {
            // Each category reads its Bag dictionary in backpack mode and its Shop dictionary in
            // shop mode.
            case UIItemMain_ItemType.Func_Item:  strData = itemType == OpenItemType.Backpack ? ItemMgr.Instance.FunctionItem_Bag : ItemMgr.Instance.FunctionItem_Shop;    break;
            case UIItemMain_ItemType.Resource_Item: strData = itemType == OpenItemType.Backpack ? ItemMgr.Instance.GetResourcesItem_Bag : ItemMgr.Instance.GetResourcesItem_Shop;   break;
            case UIItemMain_ItemType.Speed_Item:  strData = itemType == OpenItemType.Backpack ? ItemMgr.Instance.SpeedUpItem_Bag : ItemMgr.Instance.SpeedUpItem_Shop;  break;
            case UIItemMain_ItemType.War_Item:  strData = itemType == OpenItemType.Backpack ? ItemMgr.Instance.WarItem_Bag : ItemMgr.Instance.WarItem_Shop; break;
            case UIItemMain_ItemType.Box_Item:  strData = itemType == OpenItemType.Backpack ? ItemMgr.Instance.valuableBoxItem_Bag : ItemMgr.Instance.valuableBoxItem_Shop;   break;
        }

        switch (itemType)
        {
            //背包
            case OpenItemType.Backpack:
                CreateBackpackItem(strData);
                break;
            //商店
            case OpenItemType.Shop:
                CreateShopItem(strData);
                break;
        }
       
    }

    //背包物品
    void CreateBackpackItem(Dictionary<string, Dictionary<string, string>> Dic)
    {
        // The tip panel is hidden and moved out of backpackGrid, where a click may have placed it,
        // before the grid's rows are cleared.
        itemTips.gameObject.SetActive(false);
        itemTips.SetParent(m_PageUI.transform, false);

        // With no dictionary, the rows already in the grid are left as they are.
        if(null==Dic)
        {
            return;
        }

        //生成UI 先清空
        backpackGrid.transform.RemoveAllChildImmediate();


        if (Dic.Count == 0)
        {
           // An empty category opens the empty-state page with the "item_info" key. An empty grid
           // is still laid out below.
           DataMgr.Instance.whetherOpenSpacePage(Dic.Count, "item_info");
        }

        List<string> itemLine = new List<string>(Dic.Keys);
        //每行4个道具
        int gridCount = Mathf.CeilToInt(itemLine.Count * 0.25f);

        //生成
        for (int index = 0, lineCount = 0; index < gridCount; index++)
        {
            // Each row is a copy of the backpackItem template, which holds four slots. lineCount
            // runs across all rows as a flat index into itemLine: with 9 items, row 2 starts at
            // lineCount 8 and fills only slot 0.
            Transform cloneLine = (Transform)UnityEngine.Object.Instantiate(backpackItem.transform);

            //生成每一行
            for (int i = 0; i < 4 && lineCount < itemLine.Count; i++, lineCount++)
            {

                Transform m_Item = cloneLine.GetChild(i);
                if (null == m_Item)
                {
                    continue;
                }

                // index is the row number. The click handler uses it to place the tip panel right
                // after this row.
                CreateItem(m_Item, itemLine, Dic, lineCount, index, gridCount);
            }

            // Passing false keeps the clone's local layout when it is moved under the grid.
            cloneLine.SetParent(backpackGrid.transform, false);
        }
        // The grid lays out the new rows, and the scroll view then returns to its start.
        backpackGrid.Reposition();
        backpackView.ResetPosition();
    }

    void CreateItem(Transform m_Item, List<string> itemLine, Dictionary<string, Dictionary<string, string>> Dic,int lineCount, int index, int count)
    {
        // Slots come from the template and only become visible once they receive an item.
        m_Item.gameObject.SetActive(true);

        // The item's config entry, read by key: "icon", "rare", "useable", "key_name" and
        // "key_description" are used.
        Dictionary<string, string> itemDic = Dic[itemLine[lineCount]];

        UISprite icon = m_Item.GetComponent<UISprite>();
        icon.spriteName = itemDic["icon"];
        UISprite quality = getElement<UISprite>(m_Item, "Side");

        uint itemId = uint.Parse(itemLine[lineCount]);


        // An empty "rare" leaves the template's frame sprite. The count label below is created
        // either way.
        if (!string.IsNullOrEmpty(itemDic["rare"]))
        {
            quality.spriteName = Utils.GetQ(itemDic["rare"]);
        }

        Utils.CreateItemCount(quality, itemDic, true, itemId);

        //选中
        Transform selectIcon = getElement<Transform>(m_Item, "Icon_xuanzhong");
        selectIcon.gameObject.SetActive(false);

        // The slot is renamed to its item id.
        m_Item.name = itemId.ToString();

        Transform getItem = getElement<Transform>(m_Item, "new");

        //显示new
        getItem.gameObject.SetActive(ItemMgr.Instance.newGetItem.Contains(itemId));


        // Each rebuild starts with "show", so the first click after a rebuild opens the tip.
        isSelectCheckBox = true;
        //绑定点击事件
        UIEventListener.Get(m_Item.gameObject).onClick = delegate (GameObject go)
        {


            if (ItemMgr.Instance.newGetItem.Contains(itemId))
            {
                // Removes every copy of the id, then refreshes the bottom badges in case this was
                // the category's last new item.
                ItemMgr.Instance.newGetItem.RemoveAll(x => x == itemId);
                CheckBottomShopNewItem();
            }

            getItem.gameObject.SetActive(false);

            // The tip's pointer jumps (duration 0) to the clicked slot's x so it points at that
            // item.
            selectItemNonius.DOLocalMoveX(go.transform.localPosition.x, 0);

            SelectItem(itemDic, itemId);

            itemTips.SetParent(backpackGrid.transform, false);
            // The row's sibling index matches index, so index + 1 puts the tip directly after the
            // clicked row, and Reposition lays it out below that row.
            itemTips.SetSiblingIndex(index + 1);
            backpackGrid.Reposition();

            Vector2 m_Position;
            // If the tip sits more than 531 units below the clip offset, the panel springs so the
            // tip comes into view. Example: tip at y -900 with clipOffset.y 0 gives -900 < -531
            // and a target of (0, 369). The strength of 13 passed in is then replaced with 20.
            if (itemTips.localPosition.y < backpackView.panel.clipOffset.y-531)
            {
                m_Position = new Vector2(0, -531 - itemTips.localPosition.y);
                SpringPanel.Begin(backpackView.gameObject, m_Position, 13).strength = 20;
            }
            // Clicking a different slot always shows the tip. Clicking the same slot again follows
            // the flag, which flips on every click. For example, A shows it, A again hides it,
            // then B shows it and turns off A's highlight.
            if (selectItem != selectIcon)
                isSelectCheckBox = true;

            selectIcon.gameObject.SetActive(isSelectCheckBox);
            itemTips.gameObject.SetActive(isSelectCheckBox);

            // When the tip is hidden, it goes back under the page root and the grid closes the gap
            // it left.
            if (m_PageUI.transform && !isSelectCheckBox)
            {
                itemTips.SetParent(m_PageUI.transform, false);

                backpackGrid.Reposition();
            }
        
            if (selectItem)
                selectItem.gameObject.SetActive(selectItem == selectIcon ? isSelectCheckBox : false);
            isSelectCheckBox = !isSelectCheckBox;
            selectItem = selectIcon;
        };
    }

    //商店物品
    void CreateShopItem(Dictionary<string, Dictionary<string, string>> Dic)
    {
        // The fire effect moves instantly to x = 73 × Screen_Scale on every shop rebuild, even
        // when the category has no dictionary.
        fireFx.DOLocalMoveX(73 * Constants.Screen_Scale, 0);

        if (null == Dic)
        {
            return;
        }

        //生成UI 先清空
        shopGrid.transform.RemoveAllChildImmediate();

        List<string> keys = new List<string>(Dic.Keys);

        for (int i = 0; i < keys.Count; i++)
        {
            // Each entry is a fresh copy of the shopItem template added to the shop table.
            Transform m_Item = (Transform)UnityEngine.Object.Instantiate(shopItem);
            m_Item.SetParent(shopGrid.transform, false);
            Dictionary<string, string> cfg = Dic[keys[i]];

            UISprite icon = getElement<UISprite>(m_Item, "Icon_picture");
            icon.spriteName = cfg["icon"];

            UISprite quality = getElement<UISprite>(m_Item, "Icon_picture/Side");

            // Unlike the backpack, the count label is created only when "rare" is set.
            if (!string.IsNullOrEmpty(cfg["rare"]))
            {
                quality.spriteName = Utils.GetQ(cfg["rare"]);
                Utils.CreateItemCount(quality, cfg);
            }

            UILabel pricegold = getElement<UILabel>(m_Item, "BuyButton/lbl_GoldNum");
            // The price comes from ItemShopTableData, not from the category dictionary. The key
            // must exist there and "pricegold" must be an integer, or this line throws.
            pricegold.text = int.Parse(ItemMgr.Instance.ItemShopTableData[keys[i]]["pricegold"]).ToString("N0");

            UILabel info = getElement<UILabel>(m_Item, "Lbl_info");
            info.text = I18N.T(cfg["key_name"]);

            UIButton shopBuy = getElement<UIButton>(m_Item, "BuyButton");
            uint itemId = uint.Parse(keys[i]);

            // Buying opens the purchase pop-up with the item id and the icon's screen position.
            UIEventListener.Get(shopBuy.gameObject).onClick = delegate (GameObject go)
            {
                UIShopItemPop.ItemPos itemPos = new UIShopItemPop.ItemPos()
                {
                    itemId = itemId,
                    itemPos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, icon.transform.position)
                };
                UIMgr.Instance.Open(EUIPage.UI_Buy_Item_Pop, itemPos);
            };

            //Icon
            UISprite hot = getElement<UISprite>(m_Item, "Hot");
            // A "tab" of "0" hides the badge, "1" shows daoju_new, and any other value shows
            // daoju_hot. Depth 101 keeps it drawn above the entry.
            hot.gameObject.SetActive(!ItemMgr.Instance.ItemShopTableData[keys[i]]["tab"].Equals("0"));
            hot.spriteName = !ItemMgr.Instance.ItemShopTableData[keys[i]]["tab"].Equals("1")? "daoju_hot": "daoju_new";
            hot.depth = 101;

            uint curcount = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
            // The tip holds the name, the description and the owned count. The count is read at
            // build time, so it only changes when the shop list is rebuilt.
            string itemTip = I18N.T(cfg["key_name"]) + "\n" + I18N.T(cfg["key_description"]) + "\n" + string.Format(I18N.T("move_6"), curcount);
            // After the loop, tips holds the text of the last entry built.
            tips = itemTip;

            UIEventListener.Get(icon.gameObject).onPress = delegate (GameObject go, bool state)
            {

                // A press down takes this entry's text. The release passes state false with the
                // same text so the tip closes.
                if (state)
                    tips = itemTip;

                Vector2 mPosition = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                // The tip is shifted right by 105 on the left half (negative x) and by 60
                // otherwise, then raised by 35. For example, x -200 becomes -95, and x 100 becomes
                // 160.
                mPosition.x = mPosition.x < 0 ? mPosition.x + 105 : mPosition.x +60 ;
                mPosition.y += 35;


                UIMgr.Instance.ExplainTips(tips, state, mPosition, TipDirection.Bottom2Top);
            };

            UIEventListener.Get(icon.gameObject).onDrag = delegate(GameObject arga, Vector2 arga2) {
                // Movement of 2 units or more on either axis counts as a drag. Emptying tips makes
                // later drag events skip, so the tip is hidden only once.
                if (Mathf.Abs(arga2.x) >= 2.0f || Mathf.Abs(arga2.y) >= 2.0f)
                {
                    if (tips != string.Empty)
                    {
                        UIMgr.Instance.ExplainTips(tips, false, Vector2.zero, TipDirection.Bottom2Top,true,Vector2.zero,true);
                        tips = string.Empty;
                    }
                }
            };
        }


        

       // Layout is run through TimerMgr with a 0.025-second delay, not right away, and then the
       // table is repositioned and the scroll view reset.
       TimerMgr.Instance.AddTimer(()=> {
            shopGrid.Reposition();
            shopView.ResetPosition();
            return false;
        },0.025f,0,0);
    }

    #endregion


    //显示道具使用回馈
    void ShowItemUseResponse(CoreEvent<List<ItemMgr.ItemStrByItemUse>> go)
    {
        // An event without data opens nothing.
        if (go.Data == null)
        {
            return;
        }

        // The title is stored on SevenDayData before the response page opens with the list of used
        // items.
        SevenDayData.Instance.UserItemTitle = I18N.T("item_info_10");
        UIMgr.Instance.Open(EUIPage.UI_Use_Item_Response, go.Data);
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="itemLine"></param>
    void UseItem(uint itemId, Dictionary<string, string> itemLine)
    {
        // Records the category the item was used from. NotifyItemUpdataFunc compares it with
        // currToggle before refreshing.
        userToggle = currToggle;

        uint curcount = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
        //4批量使用，无论道具数量选择1次性使用 3通用批量使用
  
        //3通用批量使用
        if (curcount >= 3 && itemLine["useable"].Equals("3"))
        {
            ItemMgr.Instance.CurrentUesItemID = itemId;
            ItemMgr.Instance.CurrentItemCount = curcount;
            UIMgr.Instance.Open(EUIPage.UI_Use_Item_Pop, null);
        }
        //4批量使用
        else if(itemLine["useable"].Equals("4"))
        {
            // A "useable" of "4" opens the synthesis page whatever the owned count.
            UIMgr.Instance.Open(EUIPage.UI_Item_Synthesis, itemId);
        }
        else
        {
            // Items that fail the AttainItemLv check bring up a dialog instead of being used.
            if (ItemMgr.Instance.AttainItemLv(itemId))
            {
                //进入改名界面
                if (itemId == 12001)
                {
                    // Item 12001 opens the rename page instead of sending a use request.
                    UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName, null);
                }
                else
                {
                    // The use button stays disabled until NotifyItemUpdataFunc, UsemFailure or
                    // ConnectLogic enables it again. The request uses one item with "{}" as its
                    // parameter string.
                    usreItem.isEnabled = false;
                    ItemMgr.Instance.UseItem_Request(itemId, (uint)1, "{}");
                    
                }
                
            }          
            else
            {
                UIMgr.Instance.PopupDialog(null, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")) });
            }
        }

       
    }


    void NotifyItemUpdataFunc(uint itemid, uint curcount)
    {

        // The button is enabled again before any early return, so an item update received in
        // another mode or category still unlocks it.
        if (usreItem != null)
            usreItem.isEnabled = true;

        // The list is refreshed only if the player stayed on the category used from, in backpack
        // mode, with the page's widgets built.
        if (currToggle != userToggle || itemType != OpenItemType.Backpack || usreItem == null)
            return;

        CheckBottomShopNewItem();

        switch (currToggle.name)
        {
            case "Btn_func":
                {
                    UpItem(UIItemMain_ItemType.Func_Item, itemid);
                    break;
                }
            case "Btn_resource":
                {
                    UpItem(UIItemMain_ItemType.Resource_Item, itemid);
                    break;
                }

            case "Btn_speedup":
                {
                    UpItem(UIItemMain_ItemType.Speed_Item, itemid);
                    break;
                }
            case "Btn_war":
                {
                    UpItem(UIItemMain_ItemType.War_Item, itemid);
                    break;
                }
            case "Btn_box":
                {
                    UpItem(UIItemMain_ItemType.Box_Item, itemid);
                    break;
                }
        }
    }


    /// <summary>
    /// 刷新某项
    /// </summary>
    /// <param name="ItemType"></param>
    void UpItem(UIItemMain_ItemType ItemType, uint itemId)
    {
        // Closes any empty-state page first. An empty category opens it again below.
        DataMgr.Instance.CloseSpacePage();

        Dictionary<string, Dictionary<string, string>> itemData = null;
        switch (ItemType)
        {
            case UIItemMain_ItemType.Func_Item: itemData = ItemMgr.Instance.FunctionItem_Bag; break;
            case UIItemMain_ItemType.Resource_Item: itemData = ItemMgr.Instance.GetResourcesItem_Bag; break;
            case UIItemMain_ItemType.Speed_Item: itemData = ItemMgr.Instance.SpeedUpItem_Bag; break;
            case UIItemMain_ItemType.War_Item: itemData = ItemMgr.Instance.WarItem_Bag; break;
            case UIItemMain_ItemType.Box_Item: itemData = ItemMgr.Instance.valuableBoxItem_Bag; break;
        }

        if (null == itemData)
        {
            return;
        }

        int SelectItemLine = -1;
        // If the item is still owned, the tip's current sibling index is kept as a starting row.
        // The search below replaces it when the item's slot is found.
        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId) > 0)
        {
            SelectItemLine = itemTips.GetSiblingIndex();
        }

        itemTips.gameObject.SetActive(false);
        // The tip leaves the grid before the rows are walked, so the child count and indexes below
        // cover rows only.
        itemTips.SetParent(m_PageUI.transform, false);

        if (itemData.Count == 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(itemData.Count, "item_info");
        }
        
        List<string> itemLine = new List<string>(itemData.Keys);
        //每行4个道具
        int gridCount = Mathf.CeilToInt(itemLine.Count * 0.25f);


        //临时选中
        Transform tempItem=null;

        //生成
        int chidrenCount = backpackGrid.transform.childCount;

        // Existing rows are reused rather than rebuilt. Each slot in the first gridCount rows is
        // hidden and then refilled from the flat index lineCount2, and rows past gridCount are
        // destroyed.
        for (int index = 0, lineCount2 = 0; index < chidrenCount; index++)
        {
            Transform cloneLine = backpackGrid.transform.GetChild(index);

            if (index < gridCount)
            {
                for (int i = 0; i < 4; i++)
                {

                    Transform m_Item = cloneLine.GetChild(i);
                    if (null == m_Item)
                    {
                        continue;
                    }

                    m_Item.gameObject.SetActive(false);

                    //生成每一行
                    if (lineCount2 < itemLine.Count)
                    {
                        CreateItem(m_Item, itemLine, itemData, lineCount2, index, gridCount);

                        // The slot now holding the updated item becomes the row and slot to select
                        // again.
                        if (itemLine[lineCount2].Equals(itemId.ToString()))
                        {

                            SelectItemLine = index;
                            tempItem = m_Item;                            
                        }

                        lineCount2++;
                    }
                }
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(cloneLine.gameObject);
            }
        }

        // The selection is restored only when the updated item still has a slot. An item whose
        // last copy was used leaves the tip hidden.
        if (SelectItemLine != -1 && tempItem!= null)
        {
            itemTips.SetParent(backpackGrid.transform, false);
            itemTips.gameObject.SetActive(true);
            // As in the click handler, row + 1 places the tip just below the item's row.
            itemTips.SetSiblingIndex(SelectItemLine + 1);

            selectItemNonius.DOLocalMoveX(tempItem.localPosition.x, 0);


            Transform selectIcon = getElement<Transform>(tempItem, "Icon_xuanzhong");
            selectIcon.gameObject.SetActive(true);
            // The previous highlight is turned off and this slot's highlight becomes the tracked
            // one.
            if (selectItem)
                selectItem.gameObject.SetActive(false) ;
            selectItem = selectIcon;

        }

        backpackGrid.Reposition();
        
    }




    //兑换方式
    void BtnGold_View()
    {
        // Opens the charge gift list, the handler bound to the gold button in OnInit.
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }




    void ConnectLogic(CoreEvent<int> e)
    {
        // After a reconnect, the use button is enabled again so a request lost in the disconnect
        // does not leave it locked.
        usreItem.isEnabled = true;
    }
    void UsemFailure()
    {
        // A failed use enables the button again, just as a successful item update does.
        usreItem.isEnabled = true;
    }

    void SelectItem(Dictionary<string, string> itemDic, uint itemId)
    {
        // Both texts are keys into I18N, read from the item's config entry.
        selectItemDes.text = I18N.T(itemDic["key_description"]);
        selectItemName.text = I18N.T(itemDic["key_name"]);


        // Items with a "useable" of "2" get no use button.
        usreItem.gameObject.SetActive(!itemDic["useable"].Equals("2"));

        // Assigning onClick replaces the handler left by the previous selection, so the button
        // uses the item selected most recently.
        UIEventListener.Get(usreItem.gameObject).onClick = delegate (GameObject o)
        {
            UseItem(itemId, itemDic);
        };
    }


}

/************************************   UIItemMain     ***************************************/
