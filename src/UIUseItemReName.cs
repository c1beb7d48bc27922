/*
 * Renames the player with rename card 12001. It shows the current name and level, the card's
 * config entry and how many cards are owned. Every edit of the name field is checked, which
 * updates a tick or cross sprite and enables or disables the buttons. Using the card (or buying
 * and using it) sends the new name as a JSON parameter and disables the button. A rename
 * notification of type 5 turns it back on and closes the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class UIUseItemReName : UIBase
{
	private UISprite IconSp = null;
	private UILabel PlayerName = null;
	private UIInput ReNameInput = null;

	private UISprite ItemIcon = null;
	private UILabel ItemName = null;
	private UILabel ItemInfo = null;
	private UILabel ItemNum = null;

	private UIButton UseButton = null;
	private UIButton BuyAndUseButton = null;
	private GameObject CloseButton = null;

	private UISprite SureSp = null;
	private UILabel lbl_GoldNum = null;

	private readonly string UIAssetName = "PalyerReNameUI2";

	/// <summary>
	/// Sprite names for the valid and invalid marks beside the name field.
	/// </summary>
	private string SureIsOk = "pro_gou";
	private string SureIsNo = "pro_cha";

	/// <summary>
	/// The latest value of the name field, kept current by ReNameInputValue.
	/// </summary>
	private string reName_str = string.Empty;
	/// <summary>
	/// The JSON text last sent with a rename request.
	/// </summary>
	private string Param = string.Empty;


	private UILabel renameTitle = null;
	private UILabel nameBG 		= null;
	private UILabel InputLable 	= null;

	private UILabel haveCount_bg 		= null;
	private UILabel UseButton_Lable 	= null;
	private UILabel BuyAndUseButton_Lable 	= null;

	public UIUseItemReName() { }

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
		EventSysteam.AttributeNotify_Rename += AttributeNotify_RenameFunc;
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
		EventSysteam.AttributeNotify_Rename -= AttributeNotify_RenameFunc;
	}
	protected override void afterFillContent()
	{

	}

    /// <summary>
    /// Only notifications of type 5 are handled. They re-enable the use button and close the
    /// window; all other types are ignored.
    /// </summary>
    void AttributeNotify_RenameFunc(int type,uint CityID,string NewName)
    {
        if (type == 5)  
        {
            this.UseButton.isEnabled = true;
            this.CloseButtonFunc(this.CloseButton);
        }
        else
        {
            return;
        }
    }
	public override void Dispose()
	{
		base.Dispose();
	}

	void OnInit()
	{
		BindObject();

		renameTitle.text 	= I18N.T("item_12001");
		nameBG.text 		= I18N.T("change_name_8");
		InputLable.text 	= I18N.T("change_name_10");
		haveCount_bg.text 	= I18N.T("army_details_9");
		UseButton_Lable.text 	= I18N.T("item_info_8");
		BuyAndUseButton_Lable.text 	= I18N.T("btn_buyandsue");

		UIEventListener.Get(UseButton.gameObject).onClick = UesButtonFunc;
		UIEventListener.Get(BuyAndUseButton.gameObject).onClick = BuyAndUesButtonFunc;
		UIEventListener.Get(CloseButton).onClick = CloseButtonFunc;
		

		// The card's icon, name and description are all read from the item_bag row keyed "12001".
		ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12001"]["icon"];
		string tmpName = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_name"];
		ItemName.text = I18N.T(tmpName); // "改名卡";
		string tmpInfoStr = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_description"];
		ItemInfo.text = I18N.T(tmpInfoStr);

		// Shows how many rename cards are in the bag.
		ItemNum.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12001).ToString();
		PlayerName.text = DataMgr.Instance.UserData.UserName;
		UILabel lv = this.getElement<UILabel>("TopInfo/IconGroup/lv_Label");
        lv.text = DataMgr.Instance.UserData.Level.ToString();

		// Only the plain use button is shown at start, and the buy-and-use button stays hidden.
		this.BuyAndUseButton.gameObject.SetActive(false);
		this.UseButton.gameObject.SetActive(true); 

		// Validates the name on every edit of the field.
		ReNameInput.onChange.Add(new EventDelegate(ReNameInputValue));
	}

	void BindObject()
	{	
		IconSp = this.getElement<UISprite>("TopInfo/IconGroup/headIcon");
		PlayerName = this.getElement<UILabel>("TopInfo/ReNameInfo/HeroName");
		ReNameInput = this.getElement<UIInput>("TopInfo/ReNameInfo/Input");

		ItemIcon = this.getElement<UISprite>("BottomInfo/IconGroup/Icon");
		ItemName = this.getElement<UILabel>("BottomInfo/IconGroup/ItemName");
		ItemInfo = this.getElement<UILabel>("BottomInfo/IconGroup/ItemInfo");
		ItemNum = this.getElement<UILabel>("BottomInfo/IconGroup/Havecount");

		UseButton = this.getElement<UIButton>("UseButton");
		BuyAndUseButton = this.getElement<UIButton>("BuyButton");
		CloseButton = (this.getElement<Transform>("Bg")).gameObject;

		SureSp = this.getElement<UISprite>("TopInfo/ReNameInfo/sure");

		lbl_GoldNum = this.getElement<UILabel>("BuyButton/lbl_GoldNum");



		renameTitle = this.getElement<UILabel>("temp_BG/PosName");
		nameBG 		= this.getElement<UILabel>("TopInfo/ReNameInfo/Label_bg");
		InputLable 	= this.getElement<UILabel>("TopInfo/ReNameInfo/Input/Label");

		haveCount_bg = this.getElement<UILabel>("BottomInfo/IconGroup/Label_bg");
		UseButton_Lable = this.getElement<UILabel>("UseButton/lbl_Name");
		BuyAndUseButton_Lable = this.getElement<UILabel>("BuyButton/lbl_Name");
	}

	/// <summary>
	/// Checks AttainItemLv first. It then checks the name length in UTF-8 bytes (3 to 21), builds
	/// {"name": ...} with LitJson, requests the use of one card 12001, and disables the button
	/// until the rename notification arrives.
	/// </summary>
	void UesButtonFunc(GameObject ob)
	{
            if (ItemMgr.Instance.AttainItemLv(12001) == true)
            {
                // The length is counted in UTF-8 bytes, not characters, so one CJK character
                // counts as 3. Two such characters (6 bytes) pass, and eight (24 bytes) fail.
                int len = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
                if (len < 3 || len > 21)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                    return;
                }
                Hashtable hash = new Hashtable();
                hash.Add("name", reName_str);
                Param = LitJson.JsonMapper.ToJson(hash);
                ItemMgr.Instance.UseItem_Request(12001, 1, Param);
                this.UseButton.isEnabled = false;
            }
            else
            {
				UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"),I18N.T("research_16"),string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
            }
	}
	/// <summary>
	/// Does the same checks and builds the same payload as the use path, but asks the server to buy
	/// one card 12001 and use it in one request.
	/// </summary>
	void BuyAndUesButtonFunc(GameObject ob)
	{
		if (ItemMgr.Instance.AttainItemLv(12001) == true)
		{
			int len = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
			if (len < 3 || len > 21) 
			{
				UIMgr.Instance.AddMainUINotify (I18N.T ("change_name_11"));
                return;  
			}
			Hashtable hash = new Hashtable ();
			hash.Add ("name", reName_str);
			Param = LitJson.JsonMapper.ToJson (hash);
			// The first argument is passed as 1, the same value the shop popup uses for its buy
			// requests.
			ItemMgr.Instance.buyitem_use_Request (1, 12001, 1, Param);

			this.BuyAndUseButton.isEnabled = false;
		}else
		{
			UIMgr.Instance.PopupDialog(null,I18N.T("alliance_administration_11_1"),I18N.T("research_16"),string.Format(I18N.T("prompt_info_48"),I18N.T("item_error_001")));
		}
	}

	void CloseButtonFunc(GameObject ob)
	{
		Close();
	}

	/// <summary>
	/// An empty or rejected name shows the cross and disables both buttons. A valid name shows the
	/// tick and enables both.
	/// </summary>
	void ReNameInputValue()
	{
		reName_str = ReNameInput.value;
		if (mismatching(reName_str) || reName_str == string.Empty)
		{

            SureSp.spriteName = SureIsNo;
			UseButton.isEnabled = false;
			BuyAndUseButton.isEnabled = false;
		}
        else
        {
            SureSp.spriteName = SureIsOk;
            UseButton.isEnabled = true;
			BuyAndUseButton.isEnabled = true;
            UseButton.defaultColor = Color.white;
        }
	}

	/// <summary>
	/// Returns true when the name is rejected: it is outside 3 to 21 UTF-8 bytes, or it contains a
	/// forward slash or a backslash. For example, "ab" (2 bytes) is rejected and "abc" is accepted.
	/// </summary>
	bool mismatching(string res)
	{
		int len = System.Text.Encoding.UTF8.GetBytes(res).Length;
		if (len < 3 || len > 21)
		{
			return true;
		}

		// IndexOf returns -1 when the character is absent, so any other result means a slash was
		// found.
		int index1 = res.IndexOf("/");
		int index2 = res.IndexOf("\\");

		if (index1 > -1 || index2 > -1)
		{
			return true;
		}

		return false;
	}
}
