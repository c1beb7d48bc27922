/*
 * Shows the alliance gift window, with a gift-level bar and reward box above a scrolling list of
 * AllianceGiftItem rows. On opening, the window clears the list, shows the empty page and asks the
 * server for gifts through UIAllianceGiftMsg. The reply arrives as an EventSysteam list event that
 * UpdateList handles. The _gifts list is shared state: rows are filled from it through
 * InitGameObject, while update and delete events keep it matching the server. Opening a gift also
 * plays a fly-in animation from the row toward the box.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIAllianceGift : UIBasic {
    /// <summary>
    /// Set in Awake; AllianceGiftItem.Tick and ShowKey use it to reach this window.
    /// </summary>
    public static UIAllianceGift Instance;

    /// <summary>
    /// Holds the same List object the server reply delivered, already sorted by UIAllianceGiftMsg.
    /// Updates replace its entries in place and deletes remove them, and it stays null until the
    /// first non-empty list arrives.
    /// </summary>
    internal List<proto.new_message.AllianceGift> _gifts;

    GameObject prefab;
    UILabel lblTitle;
    UILabel lblTitle2;
    UISlider slider;
    UILabel sliderVal;
    UIGrid grid;
    UIScrollView scroll;
    UIButton btnClear;
    UILabel lblClear;
    /// <summary>
    /// Holds whichever row InitGameObject initialized last.
    /// </summary>
    AllianceGiftItem tempItem;
    Transform Box;
    UISprite sprBox;
    Transform itemCopy;
    Transform itemKey;

    private UILabel lblNumTip;


    void Awake() {
        UIAssetName = "Alliance_GiftUI";
        Instance = this;
    }

    long curExp;

    /// <summary>
    /// Holds the reward gift id for the current gift level, which OnUpdateAllianceGiftUI uses to
    /// pick the box icon.
    /// </summary>
    string id;
    float t = 0;

    /// <summary>
    /// Returns the gift exp needed for the current gift level, e.g. need 500 gives 500.
    /// </summary>
    private long GetNeedValue() {
        // Both values come from the union_gift_level config row keyed by the current gift level.
        int curLevel = DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel;
        string need = ConfigMgr.Instance.getValue(curLevel.ToString(), "need_gift_point", "union_gift_level");
        string target = ConfigMgr.Instance.getValue(curLevel.ToString(), "gift_point_target", "union_gift_level");
        long length = long.Parse(target);
        return long.Parse(need);
    }

    /// <summary>
    /// Reset runs before the list request, so the empty page and disabled clear-all button show
    /// until a non-empty list replaces them. Closing the window returns to the alliance main page.
    /// </summary>
    protected override void fillContent() {
        base.fillContent();

        UIEventListener.Get(getChild("Title/btn_Close").gameObject).onClick = delegate {
            Close();
            DataMgr.Instance.CloseSpacePage();
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain, null);
        };

        Box = getChild("Top/Icon");

        sprBox = Box.GetComponent<UISprite>();
        itemCopy = getChild("Panel/iconCopy");
        itemKey = getChild("Panel/key");
        lblNumTip = getElement<UILabel>("Panel/lblCount");

        lblTitle = getElement<UILabel>("Title/lbl_Title");
        lblTitle.text = I18N.T("union_gift_UI_1");
        lblTitle2 = getElement<UILabel>("Top/lbl_Exp");

        slider = getElement<UISlider>("Top/TotalBar");
        sliderVal = getElement<UILabel>("Top/TotalBar/lbl_Num");

        prefab = getChild("Item_1").gameObject;

        grid = getElement<UIGrid>("DragPanel/Panel/Grid");

        scroll = grid.transform.parent.GetComponent<UIScrollView>();

        btnClear = getElement<UIButton>("Bottom/Btn_HelpAll");
        lblClear = getElement<UILabel>("Bottom/Btn_HelpAll/Label");
        lblClear.text = I18N.T("union_gift_UI_8");

        Reset();

        UIAllianceGiftMsg.Instance.SendGetAllianceGiftRequest();
        setButtonClickEvent(btnClear, this, "BtnClear");
        UIEventListener.Get(Box.gameObject).onClick = ClickBox;

        OnUpdateAllianceGiftUI();
    }

    /// <summary>
    /// Serves both the first fill and every list rebuild, leaving the window in its empty state.
    /// </summary>
    public void Reset() {
        DestroyAllChild();
        DataMgr.Instance.whetherOpenSpacePage(0, "union_gift_UI_9", false, -170);
        setButtonDisable(btnClear);
    }

    private void ClickBox(GameObject go) {
        UIMgr.Instance.AddMainUINotify(I18N.T("union_gift_UI_11"));
    }

    void BtnClear() {
        UIAllianceGiftMsg.Instance.ClearAllAllianceGiftRequest();
    }

    /// <summary>
    /// Walks backward so indexes stay valid while removing. DestroyImmediate removes each child at
    /// once, so the rows UpdateList adds next are not mixed with old ones when the grid
    /// repositions.
    /// </summary>
    void DestroyAllChild() {
        for(int i = grid.transform.childCount - 1; i >= 0; i--) {
            DestroyImmediate(grid.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// An empty list leaves the window as Reset left it. Only the first eight row objects are
    /// created, and the fresh UIWrapContent reuses them for all gifts.Count entries by calling
    /// InitGameObject with each entry index; for example, 20 gifts share 8 rows.
    /// </summary>
    void UpdateList(List<proto.new_message.AllianceGift> gifts, long now) {
        Reset();
        if(gifts.Count > 0) {
            DataMgr.Instance.CloseSpacePage();
            setButtonEnable(btnClear);
            _gifts = gifts;
            GameObject copy = null;
            int visible = 8;
            for(int i = 0, iMax = gifts.Count; i < iMax && i < visible; i++) {
                copy = Instantiate(prefab) as GameObject;
                if(!copy) continue;
                UIUsefulTool.SetGridChild(copy, grid.transform);
                InitGameObject(copy, i, now);
            }

            // Any wrap from an earlier list is removed and a new one is added, so its callback
            // captures this reply's now.
            UIWrapContent wrap = grid.GetComponent<UIWrapContent>();

            if(wrap) {
                Destroy(wrap);
            }

            wrap = grid.gameObject.AddComponent<UIWrapContent>();

            grid.Reposition();
            scroll.ResetPosition();
            // Every recycled row is filled against the same captured now, so times stay relative
            // to when the reply arrived.
            wrap.onInitializeItem = (item, index, last) => InitGameObject(item, index, now);
            wrap.itemSize = 11;
            wrap.cellHeight = Mathf.RoundToInt(grid.cellHeight);
            wrap.maxIndex = gifts.Count;
            wrap.ReStart();
        }
    }

    protected override void addEventListener() {
        base.addEventListener();
        EventSysteam.OnUpdateAllianceGiftList += UpdateList;
        EventSysteam.OnUpdateAllianceGift += OnUpdateAllianceGift;
        EventSysteam.OnUpdateAllianceGiftUI += OnUpdateAllianceGiftUI;
        EventSysteam.OnAllianceGiftAnimation += OnAllianceGiftAnimation;
        EventSysteam.OnDeleteAllianceGift += OnDeleteAllianceGift;
    }
    protected override void removeEventListener() {
        base.removeEventListener();
        EventSysteam.OnUpdateAllianceGiftList -= UpdateList;
        EventSysteam.OnUpdateAllianceGift -= OnUpdateAllianceGift;
        EventSysteam.OnUpdateAllianceGiftUI -= OnUpdateAllianceGiftUI;
        EventSysteam.OnAllianceGiftAnimation -= OnAllianceGiftAnimation;
        EventSysteam.OnDeleteAllianceGift -= OnDeleteAllianceGift;
    }

    /// <summary>
    /// When the last gift is removed, the window goes back to the state Reset leaves it in.
    /// </summary>
    private void OnDeleteAllianceGift(long id) {
        UIWrapContent wrap = grid.GetComponent<UIWrapContent>();
        int index = _gifts.FindIndex(delegate(proto.new_message.AllianceGift item) {
            return item.this_id == id;
        });
        if(index > -1) {
            _gifts.RemoveAt(index);
            wrap.DestoryItem(index);
            if(_gifts.Count == 0) {
                DestroyAllChild();
                DataMgr.Instance.whetherOpenSpacePage(0, "union_gift_UI_9", false, -170);
                setButtonDisable(btnClear);
            }
        }
    }

    /// <summary>
    /// Replacing the entry lets a row recycled later show the opened state instead of the stale
    /// one.
    /// </summary>
    private void OnUpdateAllianceGift(proto.new_message.AllianceGift gift) {
        int index = _gifts.FindIndex(delegate(proto.new_message.AllianceGift item) {
            return item.this_id == gift.this_id;
        });
        _gifts[index] = gift;
    }

    /// <summary>
    /// For example, GiftExp 250 with a need of 500 gives a slider of 0.5 and the label "250/500",
    /// and at max level only "250" is shown.
    /// </summary>
    private void OnUpdateAllianceGiftUI() {

        lblTitle2.text = I18N.T("union_gift_UI_2") + " Lv." + DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel;

        // The level's reward_gift_ID names a union_gift row, whose icon the box shows.
        id = ConfigMgr.Instance.getValue(DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel, "reward_gift_ID", "union_gift_level");
        sprBox.spriteName = ConfigMgr.Instance.getValue(id, "icon", "union_gift");

        // The divisor is the need value from GetNeedValue, and the same value appears after the
        // slash below.
        slider.value = DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp * 1.0f / GetNeedValue();
        if(DataMgr.Instance.LeagueData.UserLeagueInfo.IsGiftLevelMax) {
            sliderVal.text = DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp + "";
        } else {
            sliderVal.text = string.Format("{0}/{1}", DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp, GetNeedValue());
        }
    }

    /// <summary>
    /// AllianceGiftItem.UpdateGift raises this with the row's icon and key positions.
    /// </summary>
    private void OnAllianceGiftAnimation(Vector3 itemPos, Vector3 keyPos) {
        ShowItem(itemPos);

        ShowKey(keyPos);
    }

    /// <summary>
    /// The hidden template is copied and placed at the target as a local position under the
    /// template's parent, and its position and scale tweens run for 0.5 seconds.
    /// </summary>
    private void ShowItem(Vector3 target) {
        var copy = Instantiate(itemCopy.gameObject) as GameObject;
        copy.transform.parent = itemCopy.parent;
        copy.transform.localPosition = target;
        copy.transform.localScale = Vector3.one;

        copy.gameObject.SetActive(true);

        copy.gameObject.AddComponent<ReWardShowItem>().Init(false);

        TweenPosition tp = copy.GetComponent<TweenPosition>();
        TweenScale ts = copy.GetComponent<TweenScale>();
        tp.duration = ts.duration = 0.5f;
        ts.enabled = tp.enabled = true;
    }

    /// <summary>
    /// The key copy starts at the template's position, and its position tween flies in world space
    /// to the main menu's Btn_OnLine2.
    /// </summary>
    private void ShowKey(Vector3 target) {
        var copy = Instantiate(itemKey.gameObject) as GameObject;
        copy.transform.parent = itemKey.parent;
        copy.transform.localPosition = itemKey.localPosition;
        copy.transform.localScale = Vector3.one;

        copy.gameObject.SetActive(true);

        copy.gameObject.AddComponent<ReWardShowItem>().Init(target, Instance.Box.position, false, false);

        TweenPosition tp = copy.GetComponent<TweenPosition>();
        TweenScale ts = copy.GetComponent<TweenScale>();

        tp.worldSpace = true;
        tp.@from = tp.transform.position;
        tp.to = UIMainMenu.Instance.Btn_OnLine2.transform.position;

        ts.enabled = tp.enabled = true;
    }

    /// <summary>
    /// Indexes past the end of _gifts are ignored. The row is named after the gift's this_id, and
    /// the component is added if the prefab lacks it.
    /// </summary>
    void InitGameObject(GameObject go, int index, long now) {
        if(index >= _gifts.Count) {
            return;
        }
        tempItem = go.GetComponent<AllianceGiftItem>();
        go.name = _gifts[index].this_id.ToString();
        if(!tempItem) {
            tempItem = go.AddComponent<AllianceGiftItem>();
        }
        tempItem.Init(_gifts[index], now);
    }
}
