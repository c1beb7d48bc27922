/*
 * Popup offering item 15101 for a relic change request. OnInit takes the relic position list
 * passed to Open, fills the name, description and icon from the item bag table and the gold price
 * from item_shop, and shows the owned count. Only one of the use and buy buttons is shown,
 * depending on ownership. Both buttons send the same change request with the castle guid and
 * positions. Buy first compares the price with the player's gold and, when it is short, opens the
 * first charge pack popup instead.
 */
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 圣物 使用或购买更换物品
/// </summary>
public class UIUseChangeRelicsItem : UIBase {

    readonly string UIAssetName = "Change_imagePOP";
    /// <summary>
    /// Item id used for each lookup: bag text, icon, owned count and shop price.
    /// </summary>
    const uint id = 15101;
    UILabel lblTitle, lblOwn, lblName, lblDesc, btnUseName, btnBuyName, btnBuyPrice;
    UISprite sprIcon;
    Transform btnUse, btnBuy;
    List<RelicPosInfo> relicPosInfo;
    /// <summary>
    /// Gold price parsed once in OnInit and compared in ClickBuy.
    /// </summary>
    int needGold;

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        OnInit();
    }

    void Btn_ReturnFunc(GameObject ob) {
        Close();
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

    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }    

    void OnInit() {
        // Passed through unchanged to SendChangeRelic by both buttons.
        relicPosInfo = (List<RelicPosInfo>)m_Data;
        UIEventListener.Get(this.getChild("Bg_mask").gameObject).onClick = Btn_ReturnFunc;
        lblTitle = this.getElement<UILabel>("bg_POP/Lbl_title");
        lblOwn = this.getElement<UILabel>("Mid_info/Icon_picture/Lbl_num");
        lblName = this.getElement<UILabel>("Mid_info/Lbl_name");
        lblDesc = this.getElement<UILabel>("Mid_info/Lbl_info");
        btnUseName = this.getElement<UILabel>("Btn_use/Lbl_use");
        btnBuyName = this.getElement<UILabel>("Btn_buy/Label");
        btnBuyPrice = this.getElement<UILabel>("Btn_buy/GameObject/Lbl_num");
        needGold = int.Parse(ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"]);

        btnBuyPrice.text = ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"];

        sprIcon = this.getElement<UISprite>("Mid_info/Icon_picture");
        btnUse = this.getChild("Btn_use");
        btnBuy = this.getChild("Btn_buy");

        lblName.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name"));
        lblDesc.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_description"));
        sprIcon.spriteName = FGetTableValue.Get_item_bag_Str(id, "icon");
        var own = ItemMgr.Instance.GetHaveCountByItemID_Bag(id);
        lblOwn.text = string.Format("{0}{1}", I18N.T("army_details_9"), own);
        btnUseName.text = I18N.T("item_info_8");
        btnBuyName.text = I18N.T("hero_name_5");
        lblTitle.text = I18N.T("relic_28");

        // For a non-negative count, own != 0 and own < 1 are complementary, so exactly one button
        // shows: 0 owned shows Buy, 2 owned shows Use.
        btnUse.gameObject.SetActive(own != 0);
        btnBuy.gameObject.SetActive(own < 1);

        UIEventListener.Get(btnUse.gameObject).onClick = ClickUse;
        UIEventListener.Get(btnBuy.gameObject).onClick = ClickBuy;
    }
    void ClickUse(GameObject go) {
        // Sends the change without closing this popup.
        RelicsDataMgr.Instance.SendChangeRelic(DataMgr.CCastleGuid,relicPosInfo);
    }
    void ClickBuy(GameObject go) {
        // e.g. a price of 100 with 80 gold opens the charge pack popup, while exactly 100 gold
        // sends the request.
        if (needGold > DataMgr.Instance.UserData.Gold)
        {
            btnBuyPrice.color = Color.red;
            UIMgr.Instance.Open(EUIPage.UI_first_chargepacks_pop, null);
        }
        else
        {
            RelicsDataMgr.Instance.SendChangeRelic(DataMgr.CCastleGuid, relicPosInfo);
        }
    }
}
