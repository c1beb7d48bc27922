/*
 * Builds one gold-package offer card from the "gold_package" config row picked by Id, along with
 * the rewards that package contains. Init parses the row's item list into SubChargeItem entries
 * and draws the gold amount as digit sprites. It also fills the prices and labels, spawns one grid
 * row per reward, hooks the buy and "more" buttons, and starts SetRender through UIMgr to adjust
 * render queues once drawing begins. ClickMore reuses the parsed SubItems and the hidden row
 * template to fill the shared popup on the UI_Charge_Gift_List page, so Init must run first.
 * InitCharge fills a smaller layout whose button only opens that page.
 */
using System.Collections;
using UnityEngine;
using proto.new_message;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using System;

/// <summary>
/// One purchasable package card; the row template and the popup rows are both drawn from SubItems.
/// </summary>
public class ChargeActivityItem
{
    /// <summary>
    /// Selects the gold_package row this card shows; ClickBuy also matches it against pay-table
    /// values.
    /// </summary>
    public uint Id;
    public Vector2 Size;
    public string Bg;

    public int Tick;

    /// <summary>
    /// Rewards parsed in Init; ClickMore iterates them again, so this is null until Init has run on
    /// this instance.
    /// </summary>
    List<SubChargeItem> SubItems;

    UITimer _timer;

    Transform _item;
    Transform _grid;
    /// <summary>
    /// Scratch reference reused by the Init and ClickMore loops; it ends up pointing at the last
    /// reward initialized.
    /// </summary>
    SubChargeItem subItem;
    Transform _more;
    Transform _pop;
    Transform _popGrid;
    Transform trans;
    UIData data;

    /// <summary>
    /// Parsed from config on every read; a missing or non-numeric times_limit value throws.
    /// </summary>
    public int Limit
    {
        get { return int.Parse(ConfigMgr.Instance.getValue(Id, "times_limit", "gold_package")); }
    }

    public void Init(GameObject go,int depth)
    {
       
        Dictionary<string, string> temp = ConfigMgr.Instance.getTable("gold_package")[Id.ToString()];

        SubItems = new List<SubChargeItem>();
        string itemList = temp["item_list"];
        // LitJson cannot read the stored value directly, so '&' becomes ',', doubled quotes become
        // single, and the first and last characters are dropped. Example:
        // "[{""Item"":5&""Count"":2}]" becomes [{"Item":5,"Count":2}].
        itemList = itemList.Replace("&", ",").Replace("\"\"", "\"");
        itemList = itemList.Substring(1, itemList.Length - 2);
        JsonData jd = JsonMapper.ToObject(itemList);
        // The same instance is filled and added, then replaced by a clone, so each list entry is a
        // separate object; without Clone every entry would hold the last Item and Count.
        SubChargeItem subitem = new SubChargeItem() { Id = 1, Count = 1 };
        foreach (JsonData sit in jd)
        {
            subitem.Id = int.Parse(sit["Item"].ToString());
            subitem.Count = int.Parse(sit["Count"].ToString());
            SubItems.Add(subitem);
            subitem = subitem.Clone();
        }

        go.name = Id.ToString();
        trans = go.transform.FindChild("Mid");
        _grid = trans.FindChild("DragPanel/Panel/Grid");
        _grid.parent.GetComponent<UIPanel>().depth = depth;

        _item = _grid.FindChild("Item");
        // The template row stays hidden; the visible rows are instances of it.
        _item.gameObject.SetActive(false);
        UILabel title = trans.FindChild("Label_name").GetComponent<UILabel>();
        title.text = I18N.T(temp["name"]);

        GameObject timeGo = trans.FindChild("Time/Label").gameObject;
        UITimer timer = timeGo.AddComponent<UITimer>();
        timer.Id = Id;

        Transform item_Gold = trans.FindChild("Item_Gold/Num_all");
        Transform go1 = item_Gold.FindChild("num");
        // Each character of the formatted gold amount becomes one sprite; the first reuses the
        // existing "num" node and the rest are copies of it.
        char[] char_bet = StringExtend.ToPermil(int.Parse(temp["gold"])).ToCharArray();
        GameObject g = null;
        UISprite sprite = null;
        for (int i = 0,max = char_bet.Length; i < max; i++)
        {
            if (i == 0)
            {
                g = go1.gameObject;
            }
            else
            {
                g = GameObject.Instantiate(go1.gameObject) as GameObject;
            }
            // Subtracting 48 (the code of '0') maps '0'..'9' to 0..9; any other character gets the
            // "N_," sprite. For example "1,500" yields N_1, N_,, N_5, N_0, N_0.
            int index = char_bet[i] - 48;
            sprite = g.GetComponent<UISprite>();
            if (index >= 0 && index <= 9)
            {
                sprite.spriteName = "N_" + index;
                g.name = index.ToString();
            }
            else
            {
                sprite.spriteName = "N_,";
                g.name = ",";
            }
            // Size comes from the atlas and is then halved in both directions.
            sprite.MakePixelPerfect();
            sprite.width /= 2;
            sprite.height /= 2;
            UIUsefulTool.SetGridChild(g, item_Gold);
        }
       
        // Runs after every digit is parented so the table lays them out in order.
        item_Gold.GetComponent<UITable>().Reposition();
        UILabel lbl_Des = trans.FindChild("Item_Gold/lbl_Des").GetComponent<UILabel>();
        lbl_Des.text = "+" + temp["bonus"] + "% " + I18N.T("shop_14");

        for (int i = 0, max = SubItems.Count; i < max; i++)
        {
            GameObject or = GameObject.Instantiate(_item.gameObject) as GameObject;
            UIUsefulTool.SetGridChild(or, _grid);
            subItem = SubItems[i];
            subItem.Init(or);          

        }
        UILabel Lbl_OriginalPrice = trans.FindChild("Btn_new/Lbl_OriginalPrice").GetComponent<UILabel>();
        // Prices are stored as integer hundredths: price_old 999 gives 9.99 and prints "$9.99".
        Lbl_OriginalPrice.text = "$" + Math.Round(int.Parse(temp["price_old"])/ 100f,2)+"";

        UILabel Lbl_NEW = trans.FindChild("Btn_new/Lbl_NEW").GetComponent<UILabel>();
        Lbl_NEW.text = "$" + Math.Round(int.Parse(temp["price"])/ 100f, 2)+"";

        GameObject btn = trans.FindChild("Btn_new").gameObject;
        // Lets a drag that starts on the button still scroll the surrounding scroll view.
        btn.AddComponent<UIDragScrollView>();
        UIEventListener.Get(btn).onClick = ClickBuy;

        _more = trans.FindChild("most/More");
        // The "more" panel is one depth above the reward grid panel, so it draws on top of it.
        _more.parent.GetComponent<UIPanel>().depth = depth + 1;
        // With more than five rewards the button to the full list is shown; otherwise it is hidden
        // and its click handler removed.
        if (SubItems.Count>5)
        {
            _more.gameObject.SetActive(true);
        _more.FindChild("Label").GetComponent<UILabel>().text = I18N.T("shop_13");
        UIEventListener.Get(_more.gameObject).onClick = ClickMore;
        }
        else
        {
            _more.gameObject.SetActive(false);
            UIEventListener.Get(_more.gameObject).onClick =null;
        }


        // Run through UIMgr because this plain class has no StartCoroutine of its own.
        UIMgr.Instance.StartCoroutine(SetRender(trans));
    }
    
    /// <summary>
    /// Fills the shared POP node of the gift-list page with this package's gold, bonus and full
    /// reward list, then shows it.
    /// </summary>
    void ClickMore(GameObject go)
    {
        Dictionary<string, string> temp = ConfigMgr.Instance.getTable("gold_package")[Id.ToString()];

        UIData uiData = UIMgr.Instance.GetPage(EUIPage.UI_Charge_Gift_List);
        _pop = uiData.UIGo.transform.FindChild("POP");
        _popGrid = _pop.FindChild("DragPanel/Panel/Grid");
        UILabel lblNum = _pop.FindChild("Item_Gold/lbl_Name").GetComponent<UILabel>();
        UILabel lbl_Des = _pop.FindChild("Item_Gold/lbl_Des").GetComponent<UILabel>();
        UILabel lbl_Des2 = _pop.FindChild("Item_Gold/lbl_Des2").GetComponent<UILabel>();
        lbl_Des2.text = I18N.T("shop_14");
        lblNum.text = StringExtend.ToPermil(int.Parse(temp["gold"]));
        lbl_Des.text = temp["bonus"]+"%";


        Transform btnClose = _pop.FindChild("Btn_Close");
        // Assigned with '=', so reopening the popup replaces the close handler instead of stacking
        // another.
        UIEventListener.Get(btnClose.gameObject).onClick = delegate(GameObject g) {

            _pop.gameObject.SetActive(false);
        };

        _pop.gameObject.SetActive(true);
        // Destroys from the last index down so removals do not shift indices still to visit;
        // DestroyImmediate empties the grid before the new rows are added and repositioned in the
        // same call.
        for (int i = _popGrid.childCount -1; i >= 0; i--)
        {
            UnityEngine.Object.DestroyImmediate(_popGrid.GetChild(i).gameObject);
        }

        for (int i = 0, max = SubItems.Count; i < max; i++)
        {           
                // Rows copy this card's hidden _item template, which only exists after Init.
                GameObject or = GameObject.Instantiate(_item.gameObject) as GameObject;
                UIUsefulTool.SetGridChild(or, _popGrid);
                subItem = SubItems[i];
                subItem.Init(or);
            
          
        }
        _popGrid.GetComponent<UITable>().Reposition();
        _popGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    /// <summary>
    /// Uses the same config row as Init, but the button opens the gift-list page instead of buying;
    /// the caller supplies the title label.
    /// </summary>
    public void InitCharge(GameObject go, UILabel title)
    {
        Dictionary<string, string> temp = ConfigMgr.Instance.getTable("gold_package")[Id.ToString()];

        Transform current = go.transform;
        title.text = I18N.T(temp["name"]);
        UILabel num = current.FindChild("Icon_jinbi/gold").GetComponent<UILabel>();
        num.text = "+" + StringExtend.ToPermil(int.Parse(temp["gold"]));

        num = current.FindChild("Icon_jingxi/per").GetComponent<UILabel>();
        num.text = temp["bonus"] + "%";

        num = current.FindChild("Btn_buy/Lbi_num").GetComponent<UILabel>();
        num.text = "$" + Math.Round(int.Parse(temp["price"])/ 100f,2);

        GameObject timeGo = current.FindChild("Icon_Shalou/Lbl_time").gameObject;
        UITimer timer = timeGo.AddComponent<UITimer>();
        timer.Id = Id;

        UIEventListener.Get(current.FindChild("Btn_buy").gameObject).onClick = GotoStore;
    }

    /// <summary>
    /// Waits for NGUI to give BG_1 a draw call, then sets the "bottom" sibling's queue one below it
    /// and the "top" sibling's to 4500. It stops early if the gift-list page is null or BG_1 has no
    /// UISprite.
    /// </summary>
    IEnumerator SetRender(Transform trs)
    {
        data = UIMgr.Instance.GetPage(EUIPage.UI_Charge_Gift_List);
        if (data == null)
        {
            yield break;
        }

        Transform top = trs.parent.FindChild("top");
        Transform bottom = trs.parent.FindChild("bottom");
        bool hasTop = true;
        bool hasBottom = true;
        if (top == null || top.childCount == 0)
            hasTop = false;
        if (bottom == null || bottom.childCount == 0)
            hasBottom = false;

        UISprite bgBottom = trs.FindChild("BG_1").GetComponent<UISprite>();
        if (bgBottom == null)
        {
            yield break;
        }

        if (hasBottom)
        {
            float t = Time.time;
            // Polls every 0.1 s for at most 6 s; if no draw call appears in that time the bottom
            // queue is left as is.
            while (bgBottom.drawCall == null && Time.time - t < 6f)
            {
                yield return new WaitForSeconds(0.1f);
            }

            if (bgBottom.drawCall != null)
            {
                bottom.SetMaterialRenderQueue(bgBottom.drawCall.renderQueue - 1);
            }
        }
        if (hasTop)
        {
            top.SetMaterialRenderQueue(4500);
        }
    }

    void GotoStore(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }

    /// <summary>
    /// When SDKMgr.CanUseFenvebex is set, the product id is the IAP column of the first pay-table
    /// row that has this Id among its values; otherwise the game server is asked and the reply
    /// handled in OnBuyGoldResp.
    /// </summary>
    void ClickBuy(GameObject go)
    {
        if (SDKMgr.CanUseFenvebex)
        {
            string platformProductId = ConfigMgr.Instance.getTable(FenvebexSDKExtend.GetPayTable(FenvebexSDK.Instance)).FirstOrDefault(item => item.Value.ContainsValue(Id + string.Empty)).Value[FenvebexSDKExtend.GetIAP(FenvebexSDK.Instance)];
            FenvebexSDKExtend.Pay(FenvebexSDK.Instance, platformProductId);
        }
        else
        {
            Utils.ReqBuyGold(Id, OnBuyGoldResp);
            Debug.Log("购买" + Id);
        }
    }

    private void OnBuyGoldResp(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_buy_gift_response_notify>(msg);
        // error_id 0 opens the reward page with the returned payid; any other value is only
        // logged.
        if (response.error_id == 0u) //成功
        {
            Log.W("成功购买" + response.payid);
            UIMgr.Instance.Open(EUIPage.UI_Buy_Gift_Reward, response.payid);
        }
        else
        {
            Debug.LogError(string.Format("OnBuyGoldResp error id is {0}", response.error_id));
        }
    }

    /// <summary>
    /// Shallow copy: the clone shares the SubItems list and every Transform reference with the
    /// original.
    /// </summary>
    public ChargeActivityItem Clone()
    {
        return this.MemberwiseClone() as ChargeActivityItem;
    }

}

/// <summary>
/// One reward entry: an item_bag row id and an amount, drawn into a row instance by Init.
/// </summary>
public class SubChargeItem
{
    public int Id;
    public int Count;

    /// <summary>
    /// Looks up the item_bag row by Id, which throws if the row is absent. It then sets the icon,
    /// the rarity frame via Utils.GetQ, the localized name and an "x"-prefixed amount, and passes
    /// the frame sprite to Utils.CreateItemCount.
    /// </summary>
    public void Init(GameObject go)
    {
        Dictionary<string, string> temp = ConfigMgr.Instance.getTable("item_bag")[Id.ToString()];
       

        Transform trans = go.transform;
        UISprite sprite = trans.FindChild("Icon").GetComponent<UISprite>();
        sprite.spriteName = temp["icon"];

        sprite = trans.FindChild("Icon/bg").GetComponent<UISprite>();
          
        sprite.spriteName =Utils.GetQ(temp["rare"]);

        UILabel title = trans.FindChild("lbl_Name").GetComponent<UILabel>();
        title.text = I18N.T(temp["key_name"]);
        title = trans.FindChild("lbl_Des").GetComponent<UILabel>();
        title.text ="x"+StringExtend.ToPermil(Count);

        Utils.CreateItemCount(sprite, temp, false, 0u);
    }

    /// <summary>
    /// Shallow copy, used so each parsed reward is its own object.
    /// </summary>
    public SubChargeItem Clone()
    {
        return this.MemberwiseClone() as SubChargeItem;
    }

}
