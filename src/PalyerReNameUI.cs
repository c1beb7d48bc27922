/*
 * Runs the player rename window for item 12001. Awake fills the labels, the player's name and
 * level and a fixed icon. It shows Use when the bag holds the item, or Buy-and-use when the shop
 * lists it. Update checks the input each frame and switches the check sprite and both buttons. A
 * click sends only the new name as JSON and switches off the clicked button's collider. The Use
 * button's collider comes back on a use-failure event or on a type 5 rename notification, which
 * also closes the window.
 */
using UnityEngine;
using System.Collections;
using System;

public class PalyerReNameUI : MonoBehaviour {

    public UISprite IconSp;
    public UILabel PlaylvLable;    
    public UILabel PlayerName;

    public UIInput ReNameInput;

    public UISprite ItemIcon;
    public UILabel ItemName;
    public UILabel ItemInfo;
    public UILabel ItemNum;
    public UIButton UseButton;
    public UIButton BuyAndUseButton;
    public GameObject CloseButton;

    public UISprite SureSp;

    public  UILabel lbl_GoldNum;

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

    void Awake()
    {
        renameTitle.text = I18N.T("item_12001");
        nameBG.text = I18N.T("change_name_8");
        InputLable.text = I18N.T("change_name_10");
        haveCount_bg.text = I18N.T("army_details_9");
        UseButton_Lable.text = I18N.T("item_info_8");
        BuyAndUseButton_Lable.text = I18N.T("btn_buyandsue");
        EventSysteam.AttributeNotify_Rename += new EventSysteam.AttributeNotify_Rename_Handle(AttributeNotify_RenameFunc);
        // Both subscriptions are removed in OnDestroy. Deactivating the window does not run
        // OnDestroy, so a hidden window still handles them.
        EventSysteam.UsemFailure += UsemFailure;
        UIEventListener.Get(UseButton.gameObject).onClick = UesButtonFunc;
        UIEventListener.Get(BuyAndUseButton.gameObject).onClick = BuyAndUesButtonFunc;
        UIEventListener.Get(CloseButton).onClick = CloseButtonFunc;
        //画面改变
        ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12001"]["icon"];
        string ItemNameKey = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_name"];
        ItemName.text = I18N.T(ItemNameKey);
        string ItemInfoKey = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_description"];
        ItemInfo.text = I18N.T(ItemInfoKey);
        ItemNum.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12001).ToString();
        PlayerName.text = ItemMgr.Instance.PalyerName;
        // A fixed sprite name, not read from user data.
        IconSp.spriteName = "Plyer_Icon_B_01";
        PlaylvLable.text = DataMgr.Instance.UserData.Level.ToString();
        // At most one of the two buttons is shown. With the item in neither the bag nor the shop,
        // no action button appears.
        BuyAndUseButton.gameObject.SetActive(false);
        UseButton.gameObject.SetActive(false);
        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12001) > 0)//判断有没有改名字道具
        {
            UseButton.gameObject.SetActive(true);
        }
        else if (ConfigMgr.Instance.getTable("item_shop").ContainsKey("12001"))
        {
            BuyAndUseButton.gameObject.SetActive(true);
            int Num = int.Parse(ConfigMgr.Instance.getTable("item_shop")["12001"]["pricegold"]);
            // int.Parse throws on a non-integer pricegold cell. "N0" adds group separators and no
            // decimals.
            lbl_GoldNum.text = Num.ToString("N0");
        }
    }
    public void OnDestroy()
    {
        EventSysteam.AttributeNotify_Rename -= new EventSysteam.AttributeNotify_Rename_Handle(AttributeNotify_RenameFunc);
        EventSysteam.UsemFailure -= UsemFailure;
    }

    private void UsemFailure()
    {
        // Only the collider comes back; Update sets isEnabled.
        UseButton.collider.enabled = true;
    }

    private void AttributeNotify_RenameFunc(int type, UInt32 CityID, string NewName)
    {
        if (type == 5)//改名类型5
        {
            // Update recomputes isEnabled every frame, so the collider is the lasting change here.
            UseButton.isEnabled = true;
            UseButton.collider.enabled = true;
            CloseButtonFunc(CloseButton);//特殊通道统一关闭窗口
        }
    }
    /// <summary>
    /// 使用
    /// </summary>
    /// <param name="ob"></param>
    void UesButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12001) == true)
        {
            int CharCount = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
            // Repeats the 3 to 21 byte check that mismatching applies in Update. Seven three-byte
            // characters are 21 bytes and pass; eight are 24 bytes and fail.
            if (CharCount < 3 || CharCount > 21)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            Hashtable ht = new Hashtable();
            // Only "name" is sent; no id is included.
            ht.Add("name", reName_str);
            Param = LitJson.JsonMapper.ToJson(ht);

            ItemMgr.Instance.UseItem_Request(12001, 1, Param);
            // Update turns isEnabled back on next frame while the name is valid, so the disabled
            // collider is what blocks repeat clicks until UsemFailure or the type 5 notification.
            UseButton.isEnabled = false;
            UseButton.collider.enabled = false;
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
    void BuyAndUesButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12001) == true)
        {
            int CharCount = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
            if (CharCount < 3 || CharCount > 21)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            Hashtable ht = new Hashtable();
            ht.Add("name", reName_str);
            Param = LitJson.JsonMapper.ToJson(ht);
            ItemMgr.Instance.buyitem_use_Request(1, 12001, 1, Param);
            // Only the collider is turned off; Update keeps isEnabled in step with the name.
            BuyAndUseButton.collider.enabled = false;
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="ob"></param>
    void CloseButtonFunc(GameObject ob)
    {
        // The object is kept rather than destroyed, so Awake does not run again, and the item
        // count is not refreshed on reopening.
        gameObject.SetActive(false);
    }

    void Update()
    {
        reName_str = ReNameInput.value;
        // An empty name is already caught by mismatching, since it is 0 bytes.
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
            // Only the Use button's default colour is reset here.
            UseButton.defaultColor = Color.white;
        }
    }
    /// <summary>
    /// 非法输入
    /// </summary>
    /// <param name="res"></param>
    /// <returns></returns>
    private bool mismatching(string res)
    {
        // Counts reName_str, which Update has just set to the same text passed as res, in UTF-8
        // bytes. A name outside 3 to 21 bytes, or containing / or \, is refused.
        int CharCount = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
        if (CharCount < 3 || CharCount > 21)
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
