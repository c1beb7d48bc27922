/*
 * Shows a rename panel for the current hero that is paid for with item 12003. Awake fills the
 * item's icon, name and description from the item_bag table and its owned count from ItemMgr. It
 * then shows either the Use button, when a copy is owned, or the Buy button with its gold price,
 * when none is owned and item_shop lists the item. Update copies the input text into reName_str
 * every frame and switches the check sprite and both buttons' enabled state through mismatching.
 * Use and Buy each check AttainItemLv and the name's UTF-8 byte length, send a JSON id/name
 * parameter, save the name locally and close the panel the same way Cancel does.
 */
using System.Collections;
using UnityEngine;
public class HeroReName : MonoBehaviour
{
    //英雄ID
    public uint HeroID;
    //英雄形象
    public UISprite HeroIcon;
    //英雄名字
    public UILabel HeroName;
    //英雄等级
    public UILabel HeroLv;

    //改名道具形象
    public UISprite ItemIcon;
    //拥有此物品
    public UILabel HaveCount;
    //物品名字
    public UILabel ItemName;
    //物品介绍
    public UILabel ItemInfo;

    //输入框
    public UIInput m_Input;

    //购买
    public UIButton BuyButton;
    //购买物品Gold价格
    public UILabel lbl_GoldNum;

    //使用
    public UIButton UesButton;

    //取消
    public GameObject CloseButton;

    //判断Input输入
    public UISprite SureSp;


    /// <summary>
    /// Sprite names that Update puts on SureSp for valid and invalid input.
    /// </summary>
    string SureIsOk = "pro_gou";
    string SureIsNo = "pro_cha";
    /// <summary>
    /// Refreshed from m_Input by every Update, so Use and Buy send the text as it stood at the last
    /// frame.
    /// </summary>
    string reName_str = string.Empty;
    string Param = string.Empty;

    public UILabel Title;
    public UILabel InputLable;
    public UILabel InputLable_in;
    public UILabel haveLable;
    public UILabel buyLable;
    public UILabel UseLable;
    UIInput input;
    void SetShow()
    {
        Title.text = I18N.T("hero_name_1");
        InputLable.text = I18N.T("change_name_9");
        haveLable.text = I18N.T("hero_name_3");
        buyLable.text = I18N.T("hero_name_5");
        UseLable.text = I18N.T("hero_name_4");
    }
    void Awake()
    {
        // This UIInput sits on InputLable_in's parent and only gets its placeholder text here,
        // while Update reads the text from m_Input.
        input = InputLable_in.transform.parent.GetComponent<UIInput>();
        input.defaultText = I18N.T("change_name_10");
        UIEventListener.Get(CloseButton).onClick = CancleButtonFunc;
        UIEventListener.Get(BuyButton.gameObject).onClick = BuyButtonButtonFunc;
        UIEventListener.Get(UesButton.gameObject).onClick = UesButtonFunc;

        // Both buttons start hidden, so at most one is shown below; if no copy is owned and the
        // shop does not list the item, both stay hidden.
        BuyButton.gameObject.SetActive(false);
        UesButton.gameObject.SetActive(false);
        //获取物品ID
        string itemID = "12003";

        //读取物品表获取物品的图片
        ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")[itemID]["icon"];
        //读取物品名字
        string keyname = ConfigMgr.Instance.getTable("item_bag")[itemID]["key_name"];
        ItemName.text = I18N.T(keyname);
        //读取物品简介
        string key_description = ConfigMgr.Instance.getTable("item_bag")[itemID]["key_description"];
        ItemInfo.text = I18N.T(key_description);

        HaveCount.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12003).ToString();

        if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12003)>0)
        {
            UesButton.gameObject.SetActive(true);
        }
        else
        {
            if (ConfigMgr.Instance.getTable("item_shop").ContainsKey(itemID))
            {
                BuyButton.gameObject.SetActive(true);
                // The "N0" format adds group separators, so a price of 12500 shows as "12,500"
                // under an English culture.
                int goldnum = int.Parse(ConfigMgr.Instance.getTable("item_shop")[itemID]["pricegold"]);
                lbl_GoldNum.text = goldnum.ToString("N0");
            }
        }
        //英雄形象 英雄名字 英雄等级
        SetHeroUIShow(HeroMgr.Instance.CurrentHeroInfo.heroFace, HeroMgr.Instance.CurrentHeroInfo.heroName, HeroMgr.Instance.CurrentHeroInfo.heroLevel.ToString());

        SetShow();
    }
    void CancleButtonFunc(GameObject ob)
    {
        EventSysteam.RaiseCloseHeroReNameUI();
    }
    void UesButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12003))
        {
            // The length is counted in UTF-8 bytes rather than characters, so only 3 to 19 bytes
            // pass: "abc" is 3 bytes and passes, while a seven-character CJK name is 21 bytes and
            // is rejected.
            int nameBytes = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
            if (nameBytes < 3 || nameBytes >= 20)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            else
            {
                Hashtable paramjson = new Hashtable();
                paramjson.Add("id", HeroMgr.Instance.CurrentHeroID);
                paramjson.Add("name", reName_str);
                // LitJson serializes the table to an object such as {"id":..., "name":"..."} for
                // the use request.
                Param = LitJson.JsonMapper.ToJson(paramjson);
                ItemMgr.Instance.UseItem_Request(12003, 1, Param);
                // The name is stored locally as soon as the request is sent, without waiting for a
                // reply.
                HeroMgr.Instance.LocalSaveName = reName_str;
                CancleButtonFunc(CloseButton.gameObject);
            }
        }
        else
        {
            // This dialog is shown when AttainItemLv returns false for item 12003.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("error_502")));
        }
    }
    void BuyButtonButtonFunc(GameObject ob)
    {
        if (ItemMgr.Instance.AttainItemLv(12003))
        {
            int nameBytes = System.Text.Encoding.UTF8.GetBytes(reName_str).Length;
            if (nameBytes < 3 || nameBytes >= 20)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"));
                return;
            }
            else
            {
                Hashtable paramjson = new Hashtable();
                paramjson.Add("id", HeroMgr.Instance.CurrentHeroID);
                paramjson.Add("name", reName_str);
                Param = LitJson.JsonMapper.ToJson(paramjson);
                // This follows the same flow as Use, except the item is bought and used in a
                // single request.
                ItemMgr.Instance.buyitem_use_Request(1, 12003, 1, Param);
                HeroMgr.Instance.LocalSaveName = reName_str;

                CancleButtonFunc(CloseButton.gameObject);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    public void SetHeroUIShow(int m_HeroFaceID, string m_HeroName, string m_HeroLv)
    {
        HeroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(m_HeroFaceID,2);
        HeroName.text = m_HeroName;
        HeroLv.text = m_HeroLv;
    }
    /// <summary>
    /// Only the count and description are refreshed for the given ID; the icon and name set in
    /// Awake stay unchanged.
    /// </summary>
    public void SetItemUIShow(uint ItemID)
    {
        HaveCount.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemID).ToString();
        ItemInfo.text = ItemMgr.Instance.GetInfobyItemID(ItemID);
    }


    void Update()
    {//判断条件： 不能是/  \   空
        reName_str = m_Input.value;
        // Both buttons are disabled whether or not they are visible, so a hidden button stays
        // hidden and only its enabled state changes.
        if (mismatching(reName_str) || reName_str == string.Empty)
        {
            SureSp.spriteName = SureIsNo;
            UesButton.isEnabled = false;
            BuyButton.isEnabled = false;
        }
        else
        {
            SureSp.spriteName = SureIsOk;
            UesButton.isEnabled = true;
            BuyButton.isEnabled = true;
            // The default colour is reset to white only in the valid branch.
            UesButton.defaultColor = Color.white;
            BuyButton.defaultColor = Color.white;
        }
    }
    bool mismatching(string res)
    {
        // Returns true for text shorter than 3 characters or text containing a slash or backslash:
        // "ab" and "a/bc" give true, "abc" gives false.
        if (res.Length < 3) { return true; }
        int a = res.IndexOf("/");
        int b = res.IndexOf("\\");
        if (a > -1 || b > -1)
        {
            return true;
        }
        return false;
    }
}
