/*
 * A popup that applies the chosen face to the current hero by consuming the item with the fixed
 * id, either from the bag or by buying and using it in one request. fillContent shows the item's
 * name, description, icon, owned count and shop price, and shows the use or the buy button
 * depending on ownership. Both requests carry a JSON param with the hero and face ids. Each
 * response closes the popup on success or shows an error dialog.
 */
using UnityEngine;
using proto.new_message;
public class UIChangeHeroModelPop : UIBase
{
	 readonly string UIAssetName = "Change_imagePOP";
    /// <summary>
    /// Item id used for the item_shop price, the item_bag texts and icon, the owned count and both
    /// requests.
    /// </summary>
    const uint id = 12102;


    UILabel lblTitle;
	UILabel lblOwn;
	UILabel lblName;
	UILabel lblDesc;
	UILabel btnUseName;
    UILabel btnBuyName;
    UILabel btnBuyPrice;
    UISprite sprIcon;
    int curHero;
    Transform btnUse;
    Transform btnBuy;

    public  UIChangeHeroModelPop(){}

    
    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Bg_mask").gameObject).onClick = Btn_ReturnFunc;
        lblTitle = this.getElement<UILabel>("bg_POP/Lbl_title");
        lblOwn = this.getElement<UILabel>("Mid_info/Icon_picture/Lbl_num");
        lblName = this.getElement<UILabel>("Mid_info/Lbl_name");
        lblDesc = this.getElement<UILabel>("Mid_info/Lbl_info");
        btnUseName = this.getElement<UILabel>("Btn_use/Lbl_use");
        btnBuyName = this.getElement<UILabel>("Btn_buy/Label");
        btnBuyPrice = this.getElement<UILabel>("Btn_buy/GameObject/Lbl_num");

        btnBuyPrice.text = ConfigMgr.Instance.getTable("item_shop")[id.ToString()]["pricegold"];
        sprIcon = this.getElement<UISprite>("Mid_info/Icon_picture");
        btnUse = getChild("Btn_use");
        btnBuy = getChild("Btn_buy");


        lblName.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name"));
        lblDesc.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_description"));
        sprIcon.spriteName = FGetTableValue.Get_item_bag_Str(id, "icon");

        uint own = ItemMgr.Instance.GetHaveCountByItemID_Bag(id);
        lblOwn.text =  string.Format("{0}{1}", I18N.T("army_details_9"), own);
		btnUseName.text = I18N.T("item_info_8");
        btnBuyName.text = I18N.T("hero_name_5");
        lblTitle.text = I18N.T("hero_chooice_4");
        // The open data is the face id that UIChangeHeroModel passes, boxed as int.
        curHero = (int)m_Data;
        // Exactly one button shows: use when at least one item is owned, and buy when none is.
        btnUse.gameObject.SetActive(own != 0);
        btnBuy.gameObject.SetActive(own < 1);
        UIEventListener.Get(btnUse.gameObject).onClick = ClickUse;
        UIEventListener.Get(btnBuy.gameObject).onClick = ClickBuy;
    }

    void ClickUse(GameObject go)
    {
        c2s_useitem_request send = new c2s_useitem_request();
        send.item_id = id;
        send.usenum = 1;
        // Builds {"hero_id":H,"face_id":F}; for example, hero 7 and face 3 give
        // {"hero_id":7,"face_id":3}.
        send.param = @"{"+string.Format(@"""hero_id"":{0},""face_id"":{1}", HeroMgr.Instance.CurrentHeroID, curHero) + "}";
        byte[] data = Serialize.GetProtocolBuffer(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_UseItem_Request, data, UseItem_Response);

    }

    void ClickBuy(GameObject go)
    {
        c2s_buyitem_use_request send = new c2s_buyitem_use_request();
        send.order_number = 1;
        send.costs_type = 1;
        send.item_id = id;
        send.usenum = 1;
        send.param = @"{" + string.Format(@"""hero_id"":{0},""face_id"":{1}", HeroMgr.Instance.CurrentHeroID, curHero) + "}";
        byte[] data = Serialize.GetProtocolBuffer(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_buyItemUse_Request, data, BuyAndUseItem_Response);
    }

    void UseItem_Response(byte[] msg)
    {
        s2c_useitem_response result = Serialize.Gamelogic_Deserialize<s2c_useitem_response>(msg);

        // error_code 0 closes the popup; any other code goes to the generic error dialog.
        if (result.error_code == 0)
        {
            Close();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, result.error_code);
        }
    }

    void BuyAndUseItem_Response(byte[] msg)
    {
        s2c_buyitem_use_response result = Serialize.Gamelogic_Deserialize<s2c_buyitem_use_response>(msg);

        if (result.error_code == 0)
        {
            Close();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, result.error_code);
        }
    }
    private void Btn_ReturnFunc(GameObject ob)
    {
        // Sets the shared preview back to action 0 and rebinds its Animator. This needs
        // UIChangeHeroModel.ani to be set, which holds while that screen's model exists.
        UIChangeHeroModel.ani.SetInteger("ActionCMD", 0);
        UIChangeHeroModel.ani.Rebind();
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

	
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
} 
