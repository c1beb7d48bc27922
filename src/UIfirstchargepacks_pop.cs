/*
 * A first-charge gift popup whose layout is loaded from the "ui.ab" asset bundle through the
 * onLoadRes callback. fillContent binds the labels: the mask closes the popup and the button opens
 * the charge gift list. The gift content is drawn by the first entry of
 * TickMgr.Instance.ActivityItems. It is drawn again whenever TickMgr raises OnRefreshGiftList,
 * while the popup is subscribed.
 */
using UnityEngine;
using proto.new_message;

public class UIfirstchargepacks_pop : UIBase
{
    private UILabel _title, _btnName, _desc1, _desc2;
    private Transform _btnGoto;


    private readonly string UIAssetName = "firstchargepacks_pop";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName);
    }

    protected override void addEventListener()
    {
        TickMgr.Instance.OnRefreshGiftList += UpdateGiftList;
    }

    protected override void fillContent()
    {
        UIEventListener.Get(this.getChild("MASK").gameObject).onClick = this.CloseWindow;
        _title = this.getElement<UILabel>("Lbl_title");
        _btnName = this.getElement<UILabel>("Bottom_info/Btn_/Lbl");
        _desc1 = this.getElement<UILabel>("Top_info/Lbl_");
        _desc2 = this.getElement<UILabel>("Bottom_info/Lbl");
        _btnGoto = this.getChild("Bottom_info/Btn_");
        UIEventListener.Get(_btnGoto.gameObject).onClick = GotoStore;
        UpdateGiftList();
    }
    protected override void handleLanguage()
    {
        _desc1.text = I18N.T("shop_10");
        _desc2.text = I18N.T("shop_11");
        _btnName.text = I18N.T("shop_12");
    }

    protected override void removeEventListener()
    {
        TickMgr.Instance.OnRefreshGiftList -= UpdateGiftList;
    }

    protected override void afterFillContent()
    {

    }

    private void GotoStore(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }

    private void CloseWindow(GameObject go)
    {
        this.Close();
    }

    private void UpdateGiftList()
    {
        if (TickMgr.Instance.ActivityItems != null && TickMgr.Instance.ActivityItems.Count > 0)
        {
            // Only the first activity item is drawn, into Top_info and the title label. With no
            // items, the area is left as it is.
            TickMgr.Instance.ActivityItems[0].InitCharge(this.getChild("Top_info").gameObject, _title);
        }
    }
}
