/*
 * Displays one alliance gift row and handles its button. Init fills the row from a gift and a
 * server time. An unopened gift (state 0) shows a countdown, refreshed each second by Tick, or an
 * expired notice, and an opened gift shows its reward item and points. A click sends an open or
 * clear request through UIAllianceGiftMsg, chosen by the button object's name, which Init, Tick
 * and SetBtnClear set. When the shared EventSysteam reports this gift as updated, UpdateGift shows
 * the reward and raises the fly-in animation that UIAllianceGift plays.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceGiftItem : MonoBehaviour {

    UISprite sprIcon;

    UILabel lblName;

    UILabel lblState;

    UILabel lblItem;

    UISprite sprPoint;

    UILabel lblPoint;

    UIButton btnOper;

    UILabel lblOper;

    UISprite sprOper;

    /// <summary>
    /// Both transforms are read only for their positions, which UpdateGift passes to the animation
    /// event.
    /// </summary>
    private Transform iconCopy;
    private Transform itemKey;

    /// <summary>
    /// Set by Init; OnUpdateAllianceGift, BtnOper and Tick read its this_id, and Tick also changes
    /// its receive_time.
    /// </summary>
    proto.new_message.AllianceGift _gift;



    void Awake() {
        sprIcon = transform.FindChild("mbroder/spr_icon").GetComponent<UISprite>();
        lblName = transform.FindChild("lbl_PName").GetComponent<UILabel>();
        lblState = transform.FindChild("lbl_State").GetComponent<UILabel>();
        lblItem = transform.FindChild("lbl_Info").GetComponent<UILabel>();
        sprPoint = transform.FindChild("Icon").GetComponent<UISprite>();
        lblPoint = transform.FindChild("lbl_Nbm").GetComponent<UILabel>();

        Transform btn = transform.FindChild("Btn_Help") as Transform;
        lblOper = btn.FindChild("Label").GetComponent<UILabel>();
        btnOper = btn.GetComponent<UIButton>();
        sprOper = btn.GetComponent<UISprite>();

        UIEventListener.Get(btnOper.gameObject).onClick += BtnOper;

        EventSysteam.OnUpdateAllianceGift += OnUpdateAllianceGift;

        iconCopy = transform.FindChild("iconCopy");

        itemKey = transform.FindChild("key");
    }

    /// <summary>
    /// Removing the handler stops the static event from calling a destroyed row, and a positive
    /// _now means Tick may still be repeating.
    /// </summary>
    void OnDestroy() {
        EventSysteam.OnUpdateAllianceGift -= OnUpdateAllianceGift;
        if(_now > 0) {
            CancelInvoke("Tick");
            _now = 0;
        }
    }

    private void OnUpdateAllianceGift(proto.new_message.AllianceGift gift) {
        // Every row receives every gift update, so only the row whose this_id matches reacts.
        if(gift == null || gift.this_id != _gift.this_id) return;
        UpdateGift(gift);
    }

    /// <summary>
    /// The countdown stops because the gift is no longer waiting, and only the first entry of
    /// item_list is shown.
    /// </summary>
    private void UpdateGift(proto.new_message.AllianceGift gift) {
        CancelInvoke("Tick");
        _now = 0;
        proto.new_message.Reward_Item_Data item = gift.item_list[0];
        uint id = item.item_id;
        long num = item.item_num;
        var bag = ConfigMgr.Instance.getLine((int)id, "item_bag");
        var gt = ConfigMgr.Instance.getLine((int)gift.gift_id, "union_gift");
        // The row icon switches from the gift's own icon to the reward item's icon.
        sprIcon.spriteName = bag["icon"];
        lblState.gameObject.SetActive(false);
        lblItem.text = I18N.T(bag["key_name"]);
        lblItem.text = string.Format("{0} x{1}", I18N.T(bag["key_name"]), num);
        lblItem.gameObject.SetActive(true);
        sprPoint.gameObject.SetActive(true);
        lblPoint.text = "+" + gt["gift_point"];
        lblPoint.gameObject.SetActive(true);

        // Once opened, a gift can only be cleared, and UpdateGift does not call Init, so no
        // countdown restarts.
        SetBtnClear();

        EventSysteam.RaiseAllianceGiftAnimation(iconCopy.position, itemKey.position);
    }

    /// <summary>
    /// The button object's name carries the action: "get" and "open" both send the open request,
    /// "clear" sends the clear request, and any other name does nothing.
    /// </summary>
    void BtnOper(GameObject go) {
        string name = go.name;
        switch(name) {
            case "get":
            case "open":
                UIAllianceGiftMsg.Instance.OpenAllianceGiftRequest(_gift.this_id);
                break;
            case "clear":
                UIAllianceGiftMsg.Instance.ClearAllianceGiftRequest(_gift.this_id);
                break;
        }
    }

    void SetBtnClear() {
        lblOper.text = I18N.T("union_gift_UI_6");
        btnOper.normalSprite = "Btn_red_1";
        btnOper.name = "clear";
    }

    /// <summary>
    /// The wrap list reuses rows for other gifts, so a Tick left from the previous gift is
    /// cancelled first. Only unopened gifts (state 0) start ticking, once a second after a
    /// one-second delay.
    /// </summary>
    public void Init(proto.new_message.AllianceGift gift, long now) {
        if(_now > 0) {
            CancelInvoke("Tick");
        }
        _now = now;
        if(gift.gift_state == 0) {
            InvokeRepeating("Tick", 1, 1);
        }
        _gift = gift;

        uint giftID = gift.gift_id;
        invoking = ConfigMgr.Instance.getLine((int)giftID, "union_gift");
        sprIcon.spriteName = invoking["icon"];
        lblName.text = I18N.T(invoking["key"]);

        if(gift.gift_state == 0) {
            long time = DateTimeUtil.GetTimeSpanSeconds(gift.receive_time, now);
            // The deadline is receive_time plus the config exist_time. For example, receive_time
            // 1000, exist_time 3600 and now 1500 give end 4600 and a label for 3100 seconds, and
            // an end at or before now shows the expired text and the clear button.
            long end = gift.receive_time + int.Parse(invoking["exist_time"]);
            if(end <= now) {
                lblState.text = I18N.T("union_gift_UI_7");
                SetBtnClear();
            } else {
                lblState.text = DateTimeUtil.GetTimeSpan(now, end);
                // Gift type "2" gets the green "get" button, and every other type gets the purple
                // "open" button, though BtnOper sends the same open request for both.
                lblOper.text = invoking["type"] == "2" ? I18N.T("union_gift_UI_5") : I18N.T("union_gift_UI_4");
                btnOper.normalSprite = invoking["type"] == "2" ? "Btn_Green_1" : "Btn_Purple_1";
                btnOper.name = invoking["type"] == "2" ? "get" : "open";
            }
            lblState.gameObject.SetActive(true);
            lblItem.gameObject.SetActive(false);
            sprPoint.gameObject.SetActive(false);
            lblPoint.gameObject.SetActive(false);
        } else {
            proto.new_message.Reward_Item_Data item = gift.item_list[0];
            uint id = item.item_id;
            long num = item.item_num;
            var bag = ConfigMgr.Instance.getLine((int)id, "item_bag");
            lblState.gameObject.SetActive(false);
            lblItem.text = string.Format("{0} x{1}", I18N.T(bag["key_name"]), num);
            lblItem.gameObject.SetActive(true);
            lblPoint.text = "+" + invoking["gift_point"];
            lblPoint.gameObject.SetActive(true);
            sprPoint.gameObject.SetActive(true);
            SetBtnClear();
            sprIcon.spriteName = bag["icon"];
        }
    }

    /// <summary>
    /// Holds the server time passed to Init and stays fixed while the row ticks; OnDestroy treats a
    /// positive value as a sign that Tick may be running.
    /// </summary>
    long _now;

    /// <summary>
    /// Holds the union_gift config row of the current gift, cached by Init so that Tick can reread
    /// exist_time and type.
    /// </summary>
    Dictionary<string, string> invoking;

    /// <summary>
    /// _now never advances, so the countdown moves by lowering receive_time by one each second.
    /// With the numbers above, end becomes 4599 and the label shows 3099 seconds. The changed gift
    /// is written back into UIAllianceGift's list, so a row rebuilt from that list resumes from the
    /// same value.
    /// </summary>
    private void Tick() {
        _gift.receive_time -= 1;
        //update list data
        if(UIAllianceGift.Instance && UIAllianceGift.Instance._gifts != null) {
            int index = UIAllianceGift.Instance._gifts.FindIndex(delegate(proto.new_message.AllianceGift item) {
                return item.this_id == _gift.this_id;
            });
            UIAllianceGift.Instance._gifts[index] = _gift;
        }

        // Repeats Init's unopened branch against the fixed _now, so an expiring gift switches
        // itself to the clear button.
        if(_gift.gift_state == 0) {
            long time = DateTimeUtil.GetTimeSpanSeconds(_gift.receive_time, _now);
            long end = _gift.receive_time + int.Parse(invoking["exist_time"]);
            if(end <= _now) {
                lblState.text = I18N.T("union_gift_UI_7");
                SetBtnClear();
            } else {
                lblState.text = DateTimeUtil.GetTimeSpan(_now, end);
                lblOper.text = invoking["type"] == "2" ? I18N.T("union_gift_UI_5") : I18N.T("union_gift_UI_4");
                btnOper.normalSprite = invoking["type"] == "2" ? "Btn_Green_1" : "Btn_Purple_1";
                btnOper.name = invoking["type"] == "2" ? "get" : "open";
            }
            lblState.gameObject.SetActive(true);
            lblItem.gameObject.SetActive(false);
            sprPoint.gameObject.SetActive(false);
            lblPoint.gameObject.SetActive(false);
        }
    }
}
