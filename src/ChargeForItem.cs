/*
 * Fills one permanent gold-package card from the "gold_package_permanent" row for Id. It rebuilds
 * the gold amount as digit sprites under the "gold" node, sets the price and wires the buy button.
 * Init can run again on the same node, so it clears the reward list and the old digit sprites
 * before rebuilding. Buying goes either through the SDK or through a server request whose
 * successful reply opens the reward page.
 */
using UnityEngine;
using proto.new_message;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using System;

public class ChargeForItem
{
   
    public uint Id;
    List<SubChargeItem> SubItems;
    Transform _item;
    Transform _grid;
    SubChargeItem subItem;

    public  void  Init(GameObject go,int depth)
    {
        Transform trans = go.transform;
        Dictionary<string, string> temp = ConfigMgr.Instance.getTable("gold_package_permanent")[Id.ToString()];
        string itemList = temp["item_list"];
        itemList = itemList.Replace("&", ",").Replace("\"\"", "\"");
        itemList = itemList.Substring(1, itemList.Length - 2);
        JsonData jd = JsonMapper.ToObject(itemList);
        SubChargeItem subitem = new SubChargeItem() { Id = 1, Count = 1 };
        // The list is kept across calls and cleared, so a second Init does not append duplicates.
        if (SubItems == null)
        {
            SubItems = new List<SubChargeItem>();
        }

        SubItems.Clear();
        foreach (JsonData sit in jd)
        {
                subitem.Id = int.Parse(sit["Item"].ToString());
                subitem.Count = int.Parse(sit["Count"].ToString());
                SubItems.Add(subitem);
                subitem = subitem.Clone();   
        }

        go.name = Id.ToString();
        _grid = go.transform.FindChild("gold");

        Transform item_Gold = _grid.GetChild(0);
        char[] char_bet = StringExtend.ToPermil(int.Parse(temp["gold"])).ToCharArray();
        GameObject g = null;
        int index = 0;
        UISprite sprite = null;

        //清除数量节点数字对象
        int count = _grid.childCount;
        // Child 0 is the template digit and is kept; each later child is a digit left from an
        // earlier Init and is destroyed, counting down so the indices stay valid.
        for (int i = count - 1; i >= 1; i--)
        {
            GameObject.DestroyImmediate(_grid.GetChild(i).gameObject);
        }

        for (int i = 0, max = char_bet.Length; i < max; i++)
        {
            if (i == 0)
            {
                g = item_Gold.gameObject;
            }
            else
            {
                g = GameObject.Instantiate(item_Gold.gameObject) as GameObject;
            }

            sprite = g.GetComponent<UISprite>();
            // Digit characters map to "jinbi_0".."jinbi_9" and any other character to "jinbi_0_0";
            // e.g. "2,000" gives jinbi_2, jinbi_0_0, jinbi_0, jinbi_0, jinbi_0.
            index = char_bet[i] - 48;
            if (index >= 0 && index <= 9)
            {
            sprite.spriteName = "jinbi_" + index;
            g.name = index.ToString();
            }
            else
            {
                sprite.spriteName = "jinbi_0_0";
                g.name = ",";
            }

            sprite.MakePixelPerfect();
            UIUsefulTool.SetGridChild(g, _grid);
        }

        _grid.GetComponent<UITable>().Reposition();


        UILabel Lbl_NEW = trans.FindChild("Btn_new/Lbl_NEW").GetComponent<UILabel>();
        // Price is stored in hundredths: 1999 prints "$19.99".
        Lbl_NEW.text = "$" + Math.Round(int.Parse(temp["price"]) / 100f, 2)+"";

        GameObject btn = trans.FindChild("Btn_new").gameObject;
        btn.AddComponent<UIDragScrollView>();
        UIEventListener.Get(btn).onClick = ClickBuy;
    }

    /// <summary>
    /// Shallow copy; the clone shares SubItems and the Transform references.
    /// </summary>
    public ChargeForItem Clone()
    {
        return this.MemberwiseClone() as ChargeForItem;
    }

    /// <summary>
    /// With SDKMgr.CanUseFenvebex set, pays with the IAP column of the first pay-table row
    /// containing this Id; otherwise asks the game server and handles the reply in OnBuyGoldResp.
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
            Log.W("购买" + Id);
        }
    }

    private void OnBuyGoldResp(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_buy_gift_response_notify>(msg);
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
}
