/*
 * Builds the alliance shop screen. InstPage wires the labels, buttons, rule popup and buy popup,
 * and CreatSecItem records which goods unlock at the next castle level. The goods themselves are
 * built by the UptateAShopUI and ABuyReturn handlers. These handlers tear down the current
 * objects, create one group per shop type from AllianceShopMgr, then append locked placeholders
 * into those groups; the full refresh also restarts the countdown. The TouchItem event fills and
 * opens the buy popup for a chosen item and count. Listeners are added and removed in matching
 * pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UIAllianceShop : UIBase
{
    UILabel TopTitle;
    GameObject ReturnBtn;
    GameObject TimeBar;
    TimeBar m_TimeBar;
    //Tab按钮
    UIToggle Tab_L;
    UIToggle Tab_R;
    //提示信息
    UILabel TopInfoLable;
    //商品面板
    GameObject GroupGrid;
    //商品组
    GameObject ItemGroup;
    //商品
    GameObject Item;
    //规则信息按钮
    GameObject ruleInfo_Btn;
    //日志按钮
    GameObject shopLog_Btn;
    //购买框
    GameObject Buy_POP;
    /// <summary>
    /// The buy popup's script; its widgets are assigned from InstPage rather than found by the
    /// popup itself.
    /// </summary>
    AllianceShopPop m_AllianceShopPop;
    //规则框
    GameObject Rule_descriptionPOP;
    GameObject Rule_Bg_black;
    UILabel Rule_title;
    UILabel Rule_Info_a;
    UILabel Rule_Info_b;
    UILabel Rule_Info_c;
    UILabel Rule_Info_d;

    UILabel TobTab_L;
    UILabel TobTab_L_en;
    UILabel TobTab_R;
    UILabel TobTab_R_en;
    UILabel Bottom_L;
    UILabel Bottom_R;
    UILabel TopInfo;
    UILabel allianceGlod;

    /// <summary>
    /// Holds the per-group AsUIEleme entries that CreatItemGroup collects before repositioning.
    /// </summary>
    AsUIWidget m_AsUIWidget;
    /// <summary>
    /// After CreatItemGroup, only the component of the most recently created group remains here.
    /// </summary>
    AsUIEleme m_AsUIEleme;

    readonly string UIAssetName = "Alliance_ShopUI";
    //记录第一个页面各个类型的商品组
    Dictionary<int, GameObject> ItemGroupobjByType = new Dictionary<int, GameObject>();
    //记录下个等级可解锁的商品种类
    Dictionary<int, List<int>> nextLvItemGroup = new Dictionary<int, List<int>>(); 
    /// <summary>
    /// Row width of the item grid; the 0.25 factors elsewhere assume these four items per row.
    /// </summary>
    int ItemNumByLine = 4;

    //记录显示的 未解锁组 的所有商品
    List<GameObject> NextItemGameobjectGroup = new List<GameObject>();
    public override void Open(UIData uidata , object data = null)
    {
        base.Open(uidata, data);
        // Loads the shop prefab from the ui.ab bundle; onLoadRes is the callback and only forwards
        // to the base class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void onLoadRes(System.Collections.Generic.List<UnityEngine.GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventSysteam.TouchItem += TouchItemFunc;
        EventSysteam.UptateAShopUI += UptateAShopUIFunc;
        EventSysteam.ABuyReturn += ABuyReturnFunc;

        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
    }
    //联盟款项更新
    private void Update_Allince_City_Info(CoreEvent<int> e)
    {
        // Ignores the event payload and rereads the contribution total. N0 drops decimals and adds
        // group separators, so 12345 shows as 12,345 in an English culture.
        allianceGlod.text = DataMgr.Instance.UserData.Alliance_Conri.ToString("N0");
    }
    //购买回来刷新界面
    void ABuyReturnFunc()
    {
        // DestroyItem has to run first, because CreatItemGroup adds each type with Dictionary.Add,
        // which throws on a key still present.
        DestroyItem();
        //创建正常组
        CreatItemGroup();
        //创建锁定组
        CreatNextLvItem();
    }
    //整体刷新界面 完成刷新等级
    void UptateAShopUIFunc()
    {
        // Same rebuild as after a purchase, plus a countdown restart; both reuse the
        // nextLvItemGroup built during fillContent.
        DestroyItem();
        //创建正常组
        CreatItemGroup();
        CreatNextLvItem();
        //刷新倒计时
        Start_TimeBar();
    }
    protected override void fillContent()
    {
        

        // InstPage must run before anything touches the cached widgets. CreatSecItem fills
        // nextLvItemGroup so the later group build can size rows for locked goods too.
        InstPage();
        CreatSecItem();

    }
    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        // Each unsubscribe mirrors one in addEventListener, so the handlers stop firing on a
        // closed page.
        EventSysteam.TouchItem -= TouchItemFunc;
        EventSysteam.UptateAShopUI -= UptateAShopUIFunc;
        EventSysteam.ABuyReturn -= ABuyReturnFunc;

        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
    }

    protected override void afterFillContent()
    {
        
    }

    public override void Dispose()
    {
        // Releases the cached widget references before the base disposal.
        TopTitle = null;
        ReturnBtn = null;
        TimeBar = null;
        m_TimeBar = null;
        Tab_L = null;
        Tab_R = null;
        TopInfoLable = null;
        GroupGrid = null;
        ItemGroup = null;
        Item = null;
        ruleInfo_Btn = null;
        shopLog_Btn = null;
        m_AsUIWidget = null;
        m_AsUIEleme = null;
        Buy_POP = null;
        Rule_descriptionPOP = null;
        Rule_Bg_black = null;
        Rule_Info_a = null;
        Rule_Info_b = null;
        Rule_Info_c = null;
        Rule_Info_d = null;
        Rule_title = null;

        base.Dispose();  
    }

    void InstPage()
    {
       
        TopInfo = getElement<UILabel>("Top_Info/Lbl_info");
        TopInfo.text = I18N.T("union_shop_comment");
        TopTitle = getElement<UILabel>("Top/TopBg/Label");
        TopTitle.text = I18N.T("union_building_5");

        // Points at the same label as TopInfo.
        TopInfoLable = getElement<UILabel>("Top_Info/Lbl_info");

        TimeBar = (getChild("Top/Bar")).gameObject;
        // The countdown component is added here and later driven by Start_TimeBar.
        m_TimeBar = TimeBar.AddComponent<TimeBar>();

        Tab_L = getElement<UIToggle>("Tab_button/Btn_1");
        Tab_R = getElement<UIToggle>("Tab_button/Btn_2");

        ReturnBtn = (getChild("Top/Btn_Return")).gameObject;
        GroupGrid = getChild("ShopContent/Darg_panel/ScrollView/GroupGrid").gameObject;
        ItemGroup = getChild("ItemGroup").gameObject;
        Item = getChild("Item").gameObject;
        ruleInfo_Btn = getChild("ruleInfo_Btn").gameObject;
        shopLog_Btn = getChild("shopLog_Btn").gameObject;
        m_AsUIWidget = getChild("AsUIWidget").gameObject.AddComponent<AsUIWidget>();
        Buy_POP = getChild("Buy_POP").gameObject;
        m_AllianceShopPop = Buy_POP.AddComponent<AllianceShopPop>();
        Rule_descriptionPOP = getChild("Rule_descriptionPOP").gameObject;
        Rule_Bg_black = Rule_descriptionPOP.transform.Find("Bg-black").gameObject;
        Rule_title = Rule_descriptionPOP.transform.Find("Bg_pop/Lbl-title").gameObject.GetComponent<UILabel>();
        // Tapping the dark backdrop closes the rule popup, which starts hidden and is opened by
        // ruleInfo_Btn.
        UIEventListener.Get(Rule_Bg_black).onClick = Rule_Bg_blackFuncl;
        Rule_Info_a = Rule_descriptionPOP.transform.Find("Lbl_1").gameObject.GetComponent<UILabel>();
        Rule_Info_b = Rule_descriptionPOP.transform.Find("Lbl_2").gameObject.GetComponent<UILabel>();
        Rule_Info_c = Rule_descriptionPOP.transform.Find("Lbl_3").gameObject.GetComponent<UILabel>();
        Rule_Info_d = Rule_descriptionPOP.transform.Find("Lbl_4").gameObject.GetComponent<UILabel>();
        Rule_title.text = I18N.T("union_116");
        Rule_Info_a.text = I18N.T("union_shop_ruledescription1");
        Rule_Info_b.text = I18N.T("union_shop_ruledescription2");
        Rule_Info_c.text = I18N.T("union_shop_ruledescription3");
        Rule_Info_d.text = I18N.T("union_shop_ruledescription4");
        Rule_descriptionPOP.SetActive(false);

        m_AllianceShopPop.TopTitle = Buy_POP.transform.Find("Top_Title").GetComponent<UILabel>();
        m_AllianceShopPop.ItemName = Buy_POP.transform.Find("Top_info/Lbl_name").GetComponent<UILabel>();
        m_AllianceShopPop.Icon = Buy_POP.transform.Find("Top_info/Icon").GetComponent<UISprite>();
        m_AllianceShopPop.Icon_Box = Buy_POP.transform.Find("Top_info/Icon/BOX").GetComponent<UISprite>();
        m_AllianceShopPop.Lbl_Need = Buy_POP.transform.Find("Bottom_info/Lbl_Need").GetComponent<UILabel>();
        m_AllianceShopPop.Lbl_Num = Buy_POP.transform.Find("Bottom_info/Lbl_num").GetComponent<UILabel>();
        m_AllianceShopPop.BuyLable = Buy_POP.transform.Find("Bottom_info/Btn_Employing/Lbl").GetComponent<UILabel>();

        m_AllianceShopPop.TopTitle.text = I18N.T("union_shop_buytitle");
        m_AllianceShopPop.Lbl_Need.text = I18N.T("union_shop_need");
        m_AllianceShopPop.BuyLable.text = I18N.T("btn_city_21");

        m_AllianceShopPop.m_Slider = Buy_POP.transform.Find("Mid_info/Bar").GetComponent<UISlider>();
        m_AllianceShopPop.m_Input = Buy_POP.transform.Find("Mid_info/Input").GetComponent<UIInput>();
        m_AllianceShopPop.ClosePart = Buy_POP.transform.Find("Bg-black").gameObject;
        m_AllianceShopPop.BuyButton = Buy_POP.transform.Find("Bottom_info/Btn_Employing").gameObject;
        // Runs once every popup widget above is assigned; the popup then starts hidden.
        m_AllianceShopPop.SetEvent();
        m_AllianceShopPop.gameObject.SetActive(false);

        UIEventListener.Get(ReturnBtn).onClick = ReturnBtnFunc;
        UIEventListener.Get(Tab_L.gameObject).onClick = Tab_LBtnFunc;
        UIEventListener.Get(Tab_R.gameObject).onClick = Tab_RBtnFunc;
        UIEventListener.Get(ruleInfo_Btn).onClick = ruleInfo_BtnFunc;
        UIEventListener.Get(shopLog_Btn).onClick = shopLog_BtnFunc;

        TobTab_L = getChild("Tab_button/Btn_1/Lbl_Shop").GetComponent<UILabel>();
        TobTab_R = getChild("Tab_button/Btn_2/Lbl_purchase").GetComponent<UILabel>();
        TobTab_L_en = getChild("Tab_button/Btn_1/Sprite/Lbl_Shop").GetComponent<UILabel>();
        TobTab_R_en = getChild("Tab_button/Btn_2/Sprite2/Lbl_purchase").GetComponent<UILabel>();
        TobTab_L.text = I18N.T("union_shop_tab1");
        TobTab_L_en.text = I18N.T("union_shop_tab1");
        TobTab_R.text = I18N.T("union_shop_tab2");
        TobTab_R_en.text = I18N.T("union_shop_tab2");
        Bottom_L = getChild("ruleInfo_Btn/Lbl_rule").GetComponent<UILabel>();
        Bottom_R = getChild("shopLog_Btn/Lbl_Journal").GetComponent<UILabel>();
        Bottom_L.text = I18N.T("union_116");
        Bottom_R.text = I18N.T("union_shop_1");

        allianceGlod = getElement<UILabel>("contribution_num/Lbl_num");
        // Same formatting as the contribution update handler.
        allianceGlod.text = DataMgr.Instance.UserData.Alliance_Conri.ToString("N0");
    }
    void Rule_Bg_blackFuncl(GameObject ob) { Rule_descriptionPOP.SetActive(false); }
    void ruleInfo_BtnFunc(GameObject ob)
    {
        Rule_descriptionPOP.SetActive(true);
    }
    void shopLog_BtnFunc(GameObject ob)
    {

    }
    /// <summary>
    /// Closes this page and returns to the alliance main page.
    /// </summary>
    void ReturnBtnFunc(GameObject ob) { Close();UIMgr.Instance.Show(EUIPage.UI_AllianceMain); }
    void Tab_LBtnFunc(GameObject ob) { }
    /// <summary>
    /// The right tab only shows an error notice and forces the left toggle back on, so the shop tab
    /// stays selected.
    /// </summary>
    void Tab_RBtnFunc(GameObject ob) { UIMgr.Instance.AddMainUINotify(I18N.T("city_interior_error")); Tab_L.value = true; }

    //摧毁所有显示的商品
    void DestroyItem()
    {
        // Removes every group object and empties the map, so CreatItemGroup can add the same types
        // again.
        foreach (var item in ItemGroupobjByType)
        {
            GameObject.Destroy(item.Value);
        }
        ItemGroupobjByType.Clear();

        for (int i = 0; i < NextItemGameobjectGroup.Count; i++)
        {
            GameObject.Destroy(NextItemGameobjectGroup[i]);
        }
        NextItemGameobjectGroup.Clear();
    }
    //创建已经解锁的商品
    void CreatItemGroup()
    {
        // Starts the layout list empty so it holds only the groups created in this pass.
        m_AsUIWidget.Elemegroup.Clear();

        GameObject ob;
        UILabel lable;
        UIGrid tempGrid;

        // Creates one group per entry in AllianceShopMgr.ItemGroupByType, keyed the same way so
        // locked goods can find it.
        foreach (var item in AllianceShopMgr.Instance.ItemGroupByType)
        {
            ob = Instantiate(ItemGroup) as GameObject;
            ob.transform.parent = GroupGrid.transform;
            ob.transform.localPosition = Vector3.zero;
            ob.transform.localScale = Vector3.one;
            ItemGroupobjByType.Add(item.Key, ob);
            tempGrid = ob.transform.Find("ItemGrid").GetComponent<UIGrid>();
            lable = ob.transform.Find("Top_type/Lbl_title").GetComponent<UILabel>();
            ShowTitle(lable, item.Key);
            CreatItem(item.Value, tempGrid);

            m_AsUIEleme = ob.AddComponent<AsUIEleme>();

            // Rows count both unlocked and locked goods of this type: 5 unlocked and 2 locked give
            // CeilToInt(7 * 0.25) = 2 rows of four.
            int lineNum = item.Value.Count;
            if (nextLvItemGroup.ContainsKey(item.Key))
            {
                lineNum += nextLvItemGroup[item.Key].Count;
            }
            m_AsUIEleme.Inst(158, 44, Mathf.CeilToInt(lineNum * 0.25f));
            m_AsUIEleme.SetElemeBGWidth();
            m_AsUIWidget.Elemegroup.Add(m_AsUIEleme);
        }
        // Positions are recomputed once, after every group has been added and sized.
        m_AsUIWidget.FristTab_Y = 0;
        m_AsUIWidget.Updata_ElemePos();
    }
    //获取物品组有多少行
    int GetElemLineNum(List<shop_item> ItemGroup)
    {
        int result = ItemGroup.Count / ItemNumByLine;
        if (ItemGroup.Count % ItemNumByLine > 0) result++;

        // Rounds the count up to whole rows of four: 9 items give CeilToInt(2.25) = 3.
        return Mathf.CeilToInt(ItemGroup.Count * 0.25f);
    }
    void ShowTitle(UILabel tatle, int type)
    {
        string temp = string.Empty;
        // Types 1 to 4 get localized titles. Type 5 leaves the title empty, and any other type
        // logs an error and also leaves it empty.
        switch (type)
        {
            case 1:
                temp = I18N.T("union_shop_type1");
                break;
            case 2:
                temp = I18N.T("union_shop_type2");
                break;
            case 3:
                temp = I18N.T("union_shop_type3");
                break;
            case 4:
                temp = I18N.T("union_shop_type4");
                break;
            case 5:
                break;
            default:
                Debug.LogError("添加新类型：" + type);
                break;
        }
        tatle.text = temp;
    }
    //创建物品
    void CreatItem(List<shop_item> ItemGroup, UIGrid ItemGrid)
    {
        GameObject gob;
        for (int i = 0; i < ItemGroup.Count; i++)
        {
            // Each good is a clone of the Item template, parented under this type's grid and reset
            // to zero position and unit scale.
            gob = Instantiate(Item) as GameObject;
            gob.transform.parent = ItemGrid.transform;
            gob.transform.localPosition = Vector3.zero;
            gob.transform.localScale = Vector3.one;
            gob.name = ItemGroup[i].item_id.ToString();
            AlliItem tempitem = gob.AddComponent<AlliItem>();
            tempitem.m_Icon = gob.transform.Find("Icon").GetComponent<UISprite>();
            tempitem.m_Icon_Box = gob.transform.Find("Icon/Box").GetComponent<UISprite>();
            tempitem.m_name = gob.transform.Find("name").GetComponent<UILabel>();
            tempitem.m_NumLable = gob.transform.Find("num/lable").GetComponent<UILabel>();
            tempitem.Disable = gob.transform.Find("Disable").GetComponent<UISprite>();
            tempitem.price = gob.transform.Find("price/num").GetComponent<UILabel>();
            tempitem.Disable.gameObject.SetActive(false);
            // Name, icon and quality frame come from the item_bag row keyed by the item ID, and
            // the price comes from the union_shop table. The localized name is a format string
            // filled with the item's rare value.
            string strKeyName = ConfigMgr.Instance.getTable("item_bag")[ItemGroup[i].item_id.ToString()]["key_name"];
            tempitem.m_name.text = string.Format(I18N.T(strKeyName),ConfigMgr.Instance.getValue(ItemGroup[i].item_id,"rare", "item_bag"));
            tempitem.m_NumLable.text = ItemGroup[i].item_count.ToString();
            //设置物品icon
            tempitem.m_Icon.spriteName = ConfigMgr.Instance.getTable("item_bag")[ItemGroup[i].item_id.ToString()]["icon"];
            //设置物品品阶
            tempitem.m_Icon_Box.spriteName = Utils.GetQ(ConfigMgr.Instance.getTable("item_bag")[ItemGroup[i].item_id.ToString()]["rare"]);
            //价格
            tempitem.price.text = ConfigMgr.Instance.getValue(ItemGroup[i].item_id,"price","union_shop");
            Utils.CreateItemCount(tempitem.m_Icon_Box, ConfigMgr.Instance.getTable("item_bag")[ItemGroup[i].item_id.ToString()], false, 0);

            // Sold-out goods get a click handler that only shows a notice, and they are tinted
            // black; goods with stock get no handler here.
            if (ItemGroup[i].item_count == 0)
            {
                UIEventListener.Get(tempitem.gameObject).onClick = (GameObject go) =>
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("union_shop_4"));
                 };
                //售罄商品直接显示为黑色
                tempitem.m_Icon.color = Color.black;
                tempitem.m_Icon_Box.color = Color.black;
            }
            tempitem.Item_ID = ItemGroup[i].item_id;
            tempitem.self_count = ItemGroup[i].item_count;
        }
        // Asks the grid to lay out its new children.
        ItemGrid.repositionNow = true;
    }
    //应获取下一级将要解锁的商品ID
    void CreatSecItem()
    {
        nextLvItemGroup.Clear();
        // The next level is one above Build_Dic[5]; with a value of 3, the rows whose level is 4
        // are collected.
        int NextCastleLv = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[5] + 1;

        foreach (var item in ConfigMgr.Instance.getTable("union_shop"))
        {
            // The level and type columns must parse as integers and each row key must be an item
            // ID, or int.Parse throws.
            if (int.Parse(item.Value["level"]) == NextCastleLv)
            {
                int type = int.Parse(item.Value["type"]);
                int itemID = int.Parse(item.Key);
                // Groups item IDs by shop type, creating a list on the first ID of each type.
                if (nextLvItemGroup.ContainsKey(type))
                {
                    nextLvItemGroup[type].Add(itemID);
                }
                else
                {
                    List<int> tempList = new List<int>();
                    tempList.Add(itemID);
                    nextLvItemGroup.Add(type, tempList);
                }
            }
        }
    }
    //获取锁定商品的名字 add到对应的组中
    void CreatNextLvItem()
    {
        GameObject gob;
        UIGrid ItemGrid = null;
        foreach (var item in nextLvItemGroup)
        {
            // Locked goods of a type with no unlocked group are not shown, only logged.
            if (ItemGroupobjByType.ContainsKey(item.Key))
            {
                ItemGrid = ItemGroupobjByType[item.Key].transform.Find("ItemGrid").GetComponent<UIGrid>();

                for (int i = 0; i < item.Value.Count; i++)
                {
                    gob = Instantiate(Item) as GameObject;
                    gob.transform.parent = ItemGrid.transform;
                    gob.transform.localPosition = Vector3.zero;
                    gob.transform.localScale = Vector3.one;
                    // Locked placeholders only show a notice when tapped, show the Disable
                    // overlay, hide the count and carry no AlliItem component.
                    UIEventListener.Get(gob).onClick = (GameObject go) =>
                    {
                        UIMgr.Instance.AddMainUINotify(I18N.T("union_shop_3"));
                    };
                    UISprite mIcon = gob.transform.Find("Icon").GetComponent<UISprite>();
                    UILabel m_name = gob.transform.Find("name").GetComponent<UILabel>();
                    GameObject m_NumBG = gob.transform.Find("num").gameObject;
                    UILabel price = gob.transform.Find("price/num").GetComponent<UILabel>();
                    // The price comes from union_shop even though the good is locked; name, icon
                    // and frame use item_bag as in CreatItem.
                    price.text = ConfigMgr.Instance.getValue(item.Value[i], "price", "union_shop");

                    UISprite Disable = gob.transform.Find("Disable").GetComponent<UISprite>();
                    Disable.gameObject.SetActive(true);
                    m_NumBG.gameObject.SetActive(false);

                    string strKeyName = ConfigMgr.Instance.getTable("item_bag")[item.Value[i].ToString()]["key_name"];
                    m_name.text = string.Format(I18N.T(strKeyName), ConfigMgr.Instance.getValue(item.Value[i], "rare", "item_bag"));

                    //设置物品icon
                    mIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")[item.Value[i].ToString()]["icon"];
                    //设置物品品阶
                    UISprite Fram = gob.transform.Find("Icon/Box").GetComponent<UISprite>();
                    Fram.spriteName = Utils.GetQ(ConfigMgr.Instance.getTable("item_bag")[item.Value[i].ToString()]["rare"]);
                    //品阶色值
                    Utils.CreateItemCount(Fram, ConfigMgr.Instance.getTable("item_bag")[item.Value[i].ToString()],false,0);
                    //添加此组 以供销毁
                    NextItemGameobjectGroup.Add(gob);
                }
            }
            else
            {
                Debug.LogError("NO FIND " + item.Key);
            }
        }
        if (ItemGrid != null)
        {
            ItemGrid.repositionNow = true;
        }
    }
    //点击商品
    void TouchItemFunc(uint id ,int count)
    {
        // Fills the buy popup from the item_bag row for the chosen ID, the same way CreatItem
        // fills a shop slot.
        string strKeyName = ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["key_name"];
        m_AllianceShopPop.ItemName.text = string.Format(I18N.T(strKeyName), ConfigMgr.Instance.getValue(id, "rare", "item_bag"));
        //设置物品icon
        m_AllianceShopPop.Icon.spriteName = ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["icon"];
        //设置物品品阶
        m_AllianceShopPop.Icon_Box.spriteName = Utils.GetQ(ConfigMgr.Instance.getTable("item_bag")[id.ToString()]["rare"]);
        Utils.CreateItemCount(m_AllianceShopPop.Icon_Box, ConfigMgr.Instance.getTable("item_bag")[id.ToString()], false, 0);

        m_AllianceShopPop.Getprice(id);
        // The passed count is stored as MaxCount, and the quantity input is reset to 1 each time
        // the popup opens.
        m_AllianceShopPop.MaxCount = count;
        m_AllianceShopPop.CueSelect_Id = id;
        m_AllianceShopPop.gameObject.SetActive(true);
        m_AllianceShopPop.m_Input.value = "1";
    }
    //计算倒计时
    void Start_TimeBar()
    {
        // Remaining time is the stored left_time minus the time elapsed since GetTime. For
        // example, left_time 600 recorded at Time.time 100 and read at 160 gives 540.
        float pass_time = Time.time - AllianceShopMgr.Instance.GetTime;
        pass_time = AllianceShopMgr.Instance.left_time - pass_time;

        m_TimeBar.CreatTimeInfo(pass_time, AllianceShopMgr.Instance.MaxTime , true);
    }
}
