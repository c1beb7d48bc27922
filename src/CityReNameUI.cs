/*
 * Runs a city rename window that uses or buys item 12002 to rename the city in cityID. Awake fills
 * the labels from I18N keys and the item_bag and item_shop tables, and subscribes to the rename
 * notification. Update checks the input every frame and sets the check sprite and both buttons. A
 * click sends the city id and the new name as a JSON parameter. The renamePending flag then keeps
 * Use disabled until a notification of type 102 clears it, closes the window and reopens the city
 * view.
 */
using UnityEngine;
using System.Collections;
using System;

public class CityReNameUI : MonoBehaviour {
    /// <summary>
    /// Sent as the "id" value of the JSON parameter, so it has to hold the target city before
    /// either button is clicked.
    /// </summary>
    public UInt32 cityID;
    public UISprite IconSp;
    public UILabel CityName;

    public UIInput ReNameInput;

    public UISprite ItemIcon;
    public UILabel ItemName;
    public UILabel ItemInfo;
    public UILabel ItemNum;
    public UIButton BuyButton;
    public UIButton UseButton;
    public GameObject CloseButton;

    public UISprite SureSp;

    public UILabel lbl_GoldNum;

    public UILabel renameTitle;
    public UILabel nameBG;
    public UILabel InputLable;
    public UILabel haveCount_bg;
    public UILabel UseButton_Lable;
    public UILabel BuyAndUseButton_Lable;
    private string SureIsOk = "pro_gou"; 
    private string SureIsNo = "pro_cha";
    private string reName_str = string.Empty;
    string Param = string.Empty;
    /// <summary>
    /// Set when a use request goes out, and cleared by a type 102 notification or by any edit to
    /// the input.
    /// </summary>
    private bool renamePending = false;

	void Awake () {
        renameTitle.text = I18N.T("item_12002");
        nameBG.text = I18N.T("change_name_7");
        InputLable.text = I18N.T("change_name_10");
        haveCount_bg.text = I18N.T("army_details_9");
        UseButton_Lable.text = I18N.T("item_info_8");
        BuyAndUseButton_Lable.text = I18N.T("btn_buyandsue");
        UseButton.isEnabled = false;
        // Closing the window only deactivates it, which does not run OnDestroy, so a hidden window
        // still receives this notification.
        EventSysteam.AttributeNotify_Rename += new EventSysteam.AttributeNotify_Rename_Handle(AttributeNotify_RenameFunc);
        // Both buttons start hidden and at most one is shown below. If the bag is empty and the
        // shop has no "12002" entry, neither is shown.
        BuyButton.gameObject.SetActive(false);
        UseButton.gameObject.SetActive(false);
        UIEventListener.Get(BuyButton.gameObject).onClick = BuyButtonFunc;
        UIEventListener.Get(UseButton.gameObject).onClick = UesButtonFunc;  
        UIEventListener.Get(CloseButton).onClick = CloseButtonFunc;
        ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12002"]["icon"];
        string ItemNameKey = ConfigMgr.Instance.getTable("item_bag")["12002"]["key_name"];
        ItemName.text = I18N.T(ItemNameKey);
        string ItemInfoKey = ConfigMgr.Instance.getTable("item_bag")["12002"]["key_description"];
        ItemInfo.text = I18N.T(ItemInfoKey); ;
        ItemNum.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12002).ToString();
        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12002) > 0)
        {
            UseButton.gameObject.SetActive(true);
        }
        else if(ConfigMgr.Instance.getTable("item_shop").ContainsKey("12002"))
        {
            BuyButton.gameObject.SetActive(true);
            // int.Parse throws if the pricegold cell is not an integer. "N0" adds group separators
            // and no decimals, so 1500 shows as 1,500 under a culture that groups with commas.
            int Num = int.Parse(ConfigMgr.Instance.getTable("item_shop")["12002"]["pricegold"]);
            lbl_GoldNum.text = Num.ToString("N0");
        }
	}

    public void OnDestroy()
    {
        EventSysteam.AttributeNotify_Rename -= new EventSysteam.AttributeNotify_Rename_Handle(AttributeNotify_RenameFunc);
    }

    private void AttributeNotify_RenameFunc(int type, UInt32 CityID, string NewName)
    {
        // Other notification types are ignored, so Use stays disabled while a request is pending.
        if (type == 102)
        {
            renamePending = false;
            UseButton.isEnabled = true;
            CloseButtonFunc(CloseButton);
            UIMgr.Instance.Close(EUIPage.UI_CityView);
            UIMgr.Instance.Open(EUIPage.UI_CityView, null);
        }
    }

    /// <summary>
    /// 使用
    /// </summary>
    /// <param name="ob"></param>
    void UesButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12002) == true)
        {
            // Length is counted in UTF-8 bytes, not characters. "abc" is 3 bytes and passes; seven
            // three-byte characters are 21 bytes and are refused.
            int CharCount = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
            if (CharCount < 3 || CharCount > 20)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            Hashtable ht = new Hashtable();
            ht.Add("id", cityID);
            ht.Add("name", reName_str);
            Param = LitJson.JsonMapper.ToJson(ht);

            ItemMgr.Instance.UseItem_Request(12002, 1, Param);
            // Disabled until the rename notify re-enables it, blocking repeated requests; Update
            // keeps it disabled while the request is pending and the name unchanged.
            renamePending = true;
            UseButton.isEnabled = false;
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="ob"></param>
    void BuyButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12002) == true)
        {
            int CharCount = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;

            // Here 20 bytes is already refused, so this path accepts 3 to 19 bytes, while the use
            // path accepts 3 to 20.
            if (CharCount < 3 || CharCount >= 20)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            Hashtable ht = new Hashtable();
            ht.Add("id", cityID);
            ht.Add("name", reName_str);
            Param = LitJson.JsonMapper.ToJson(ht);
            ItemMgr.Instance.buyitem_use_Request(1, 12002, 1, Param);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    void CloseButtonFunc(GameObject ob)
    {
        // The object is kept rather than destroyed, so Awake does not run again on reopening, and
        // the item count and button choice stay as first computed.
        gameObject.SetActive(false);
    }

	void Update () {

        // A name edited after a refused rename may be sent again.
        if (ReNameInput.value != reName_str)
        {
            renamePending = false;
        }
        // This is stored after the comparison above, so that check sees the previous frame's
        // value.
        reName_str = ReNameInput.value;
        if (mismatching(reName_str)||reName_str == string.Empty)
        {
            SureSp.spriteName = SureIsNo;
            UseButton.isEnabled = false;
            BuyButton.isEnabled = false;
        }
        else
        {         
            SureSp.spriteName = SureIsOk;
            UseButton.isEnabled = !renamePending;
            BuyButton.isEnabled = true;
            UseButton.defaultColor = Color.white;
            BuyButton.defaultColor = Color.white;
        }
	}

    /// <summary>
    /// Refuses names shorter than 3 UTF-16 characters or containing a forward or back slash. Two
    /// three-byte characters are 6 bytes, which the click handlers accept, but their length here is
    /// 2, so Update keeps both buttons disabled. An empty name also fails here.
    /// </summary>
    private bool mismatching(string res)
    {
        if (res.Length < 3)
        {
            return true;
        }
        int index1 = res.IndexOf("/");
        int index2 = res.IndexOf("\\");
        if (index1 > -1 || index2 > -1)
        {
            return true;
        }
        return false;
    }
}
