/*
 * Shows a buy popup for one shop item: the player chooses a quantity with plus and minus buttons,
 * a slider or a number field, sees the gold cost, and sends a buy request. OnInit reads the item
 * id and the icon's start position from m_Data, looks up the item's bag and shop config rows, and
 * wires all controls through closures that share itemCount, buyMaxCount and a click flag. The cost
 * label is refreshed by UpItemNeedGold whenever the count is settled. Clicking the background
 * mask, or any item-update notification, shrinks the panel and then closes it.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class UIShopItemPop : UIBase
{
    private UILabel userGold;
    /// <summary>
    /// Payload passed in as m_Data when the popup is opened: which item to show and the local
    /// position the icon flies in from.
    /// </summary>
    public struct ItemPos
    {
        public uint itemId;  //道具的id
        public Vector3 itemPos;  //道具图标起始的 position
    }
    private ItemPos itemPos;

    private UISprite itemIcon;
    private Dictionary<string, string> itemLine;
    private Dictionary<string, string> shopLine;
    /// <summary>
    /// Total gold cost of the current quantity, computed as itemCount times the shop price.
    /// </summary>
    private long usreGold;  //购买所需的黄金
    private long itemCount; //购买的数量
    private Transform mask;
    private readonly string UIAssetName = "Prop_namePOP";

    public UIShopItemPop() { }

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
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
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
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }
    protected override void afterFillContent()
    {

    }
    public override void Dispose()
    {
        base.Dispose();
    }

    void OnInit()
    {
        // Unboxes the open payload, so callers must pass an ItemPos here.
        itemPos = (ItemPos)m_Data;
        itemCount = 1;
        itemLine = ConfigMgr.Instance.getLine((int)itemPos.itemId, "item_bag");
        shopLine = ConfigMgr.Instance.getLine((int)itemPos.itemId, "item_shop");
        UILabel textDesc = getElement<UILabel>("bg/top/Bottom_info/Lbl");
        textDesc.text = I18N.T("shop_9");
        UIButton addBtn = getElement<UIButton>("bg/top/Bottom_info/addBtn"); 
        UISlider itemSlider = getElement<UISlider>("bg/top/Bottom_info/Slider"); ;
        UIInput itemInput = getElement<UIInput>("bg/top/Bottom_info/Input_Num");
        UILabel itemName = getElement<UILabel>("bg/top/Bg_pop/lbl_Title");
        itemName.text = I18N.T(itemLine["key_name"]);
        
        // Integer division gives the number of whole items the player's gold can pay for, for
        // example 1050 gold at price 100 gives 10. A result of 0 is raised to 1, so the controls
        // always allow at least one item, even when the player cannot afford it.
        long buyMaxCount = DataMgr.Instance.UserData.Gold / long.Parse(shopLine["pricegold"]);
        buyMaxCount = buyMaxCount > 0 ? buyMaxCount : 1;
        // Set to true while a button click writes the input and slider values. If those setters
        // raise onChange, the slider and input handlers see the flag and return early, so the
        // count is not computed again from the slider's float value.
        bool click = false;  //用于区分 点击加减按钮
        //点击添加,
        addBtn.onClick.Add(new EventDelegate(()=>{
            // Stops at the affordable maximum. The minus button stops at 1.
            if (itemCount >= buyMaxCount)
            { 
                //获得玩家最大购买数量
                return;
            }
            itemCount++;
            click = true;
            itemInput.value = itemCount.ToString();
            UpItemNeedGold();
            // Moves the slider to match the count, for example count 3 of a maximum of 10 gives
            // 0.3.
            itemSlider.value = itemCount * 1.0f / buyMaxCount;
             click = false;
        }));

        //点击相减
        UIButton subnBtn = getElement<UIButton>("bg/top/Bottom_info/subnBtn");
        subnBtn.onClick.Add(new EventDelegate(() =>{
            if (itemCount <= 1)
            {
                return;
            }
            itemCount--;
            click = true;
            itemInput.value = itemCount.ToString();
            UpItemNeedGold();
            itemSlider.value = itemCount * 1.0f / buyMaxCount;
            click = false;
        }));

        UIButton addUserGoldBtn = getElement<UIButton>("bg/top/Btn");
        UIEventListener.Get(addUserGoldBtn.gameObject).onClick = delegate
        {
            // Sends the buy request with the chosen quantity and an empty JSON object as extra
            // data. The popup does not close here; it closes when the item-update notification
            // arrives.
            ItemMgr.Instance.BuyItem_Request(1, itemPos.itemId, (uint)itemCount, "{}");
        };
        userGold = getElement<UILabel>("bg/top/Btn/Lbl_num");

        // Dragging the slider turns its value back into a count. It writes only the input field,
        // so the gold label is refreshed through the input's own handler.
        itemSlider.onChange.Add(new EventDelegate(() => 
        {

            if (click)
            {
                return;
            }
            // When only one item can be bought, the slider is pinned to its end and the count
            // stays at 1.
            if (buyMaxCount <= 1)
            {
                itemSlider.value = 1f;
                return;
            }
            // Truncates the scaled value and raises 0 to 1, for example 0.35 times 10 gives 3, and
            // 0.05 times 10 gives 1.
            itemCount = (itemCount = (long)(itemSlider.value * buyMaxCount)) > 0 ? itemCount : 1;
            itemInput.value = itemCount.ToString();
        }));
        // Typed values are normalised: an empty field becomes 1, zero or negative becomes 1, and
        // anything above buyMaxCount is cut to buyMaxCount. The cost label and slider are then
        // updated from the result.
        itemInput.onChange.Add(new EventDelegate(() => 
        {
            if (click)
            {
                return;
            }
            if (string.IsNullOrEmpty(itemInput.value))
            {
                itemInput.value = "1";
            }
            itemCount = long.Parse(itemInput.value);
            if ( itemCount <= 0)
            { 
                itemInput.value = "1";
                itemCount = 1;
            }
            if (itemCount > buyMaxCount)
            { 
                //超出购买上限，赋予最大值
                itemCount = buyMaxCount;
                itemInput.value = itemCount.ToString();
            }
            UpItemNeedGold();
            itemSlider.value = itemCount*1.0f / buyMaxCount;
        }));
        //初始化玩家黄金数
        itemInput.value = itemCount.ToString(); 
        UILabel itemInfo = getElement<UILabel>("bg/top/Top_info/Lbl_info");
        itemInfo.text = I18N.T(itemLine["key_description"]);
        itemIcon = getElement<UISprite>("bg/icon/Icon");
        itemIcon.spriteName = itemLine["icon"];
        UISprite itemIconBg = getElement<UISprite>("bg/icon/Icon/Side");
        itemIconBg.spriteName = Utils.GetQ(itemLine["rare"]);
        Utils.CreateItemCount(itemIconBg, itemLine);
        mask = getElement<Transform>("bg");
        UIEventListener.Get(getElement<Transform>("Bg_mask").gameObject).onClick = (GameObject go) =>
        {
            // Shrinks the panel to zero over 0.2 seconds and closes the window only after the
            // tween has finished.
            mask.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
        };
        ItemIconTween();
    }

    /// <summary>
    /// 道具图标移动动画
    /// </summary>
    private void ItemIconTween()
    {
        // The icon flies from the caller's position to the Icon_bg slot in 0.5 seconds. The top
        // section stays hidden and is shown after 0.4 seconds, just before the move ends.
        Vector3 targetPos = getElement<Transform>("bg/top/Icon_bg").localPosition;
        Transform top = getElement<Transform>("bg/top");
        top.gameObject.SetActive(false);
        itemIcon.transform.localPosition = itemPos.itemPos;
        itemIcon.transform.DOLocalMove(targetPos, 0.5f).SetEase(Ease.Linear);
        TimerMgr.Instance.AddTimer(() => 
        {
            // A destroyed Unity object compares as false, so nothing is shown if the window closed
            // before the timer fired.
            if (top)
            {
                top.gameObject.SetActive(true);
            }
            return false;
        }, 0.4f);
    }

    /// <summary>
    /// 设置道具购买所需要的花费
    /// </summary>
    private void UpItemNeedGold()
    {
        // With the count at 3 and a price of 100, the cost is 300. "N0" formats it with no
        // decimals and with group separators, for example 12,000.
        usreGold = itemCount * uint.Parse(shopLine["pricegold"]);
        userGold.text = usreGold.ToString("N0");
        userGold.color = Color.white;
        // Turns the label red when the cost is more than the player's current gold.
        if (usreGold > DataMgr.Instance.UserData.Gold)
        {
            userGold.color = Color.red;
        }
    }

    void NotifyItemUpdataFunc(uint ItemID, uint CurCount)
    {
        mask.DOScale(Vector3.zero, 0.2f).SetEase(Ease.Linear).OnComplete(Close);
    }
}
