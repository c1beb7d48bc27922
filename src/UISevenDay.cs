/*
 * Seven-day login reward panel. After the asset loads, initialisation localises labels and wires
 * the seven day buttons, whose names are their day numbers. It then shows the current login day,
 * capped at 7. ShowAward rebuilds one box per goal of the chosen day from SevenDayData, pairing
 * display data with claim state by index, and remembers the day in CurDay. Award-state events
 * refresh a day's red dot and, for the day on screen, its claim buttons.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UISevenDay : UIBase
{
    #region 成员变量
    private readonly string UIAssetName = "SevenDayUI";
    
    private Transform item;
    private UIGrid itemGrid;
    private UILabel titleTips;
    /// <summary>
    /// Day currently displayed, set by ShowAward; UpAwardState compares event days against it.
    /// </summary>
    private int CurDay;
    private Transform btnGrid;
    #endregion
    #region 重写父类方法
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
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Up_Seven_Award_State, UpAwardState);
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
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Seven_Award_State, UpAwardState);
    }

    protected override void afterFillContent()
    {
    }
    
    public override void Dispose()
    {
        base.Dispose();
    }
    #endregion
    #region 功能函数
    void OnInit()
    {
        item = getElement<Transform>("mid/item");
        itemGrid = getElement<UIGrid>("mid/sevenView/bg/view/grid");
        titleTips = getElement<UILabel>("mid/top_Bg/title");
        btnGrid = getElement<Transform>("mid/grid");
        ShowKey();
        BindEvent();
        ShowDefaultAward();
    }

    void ShowKey()
    {
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("sevenday_target_3");
        getElement<UILabel>("mid/Panel/BG_b/tips/title").text = I18N.T("sevenday_target_7");
        getElement<UILabel>("mid/Panel/BG_b/tips/info").text = I18N.T("sevenday_target_8");

        getElement<UILabel>(item, "award/Lbl_donation").text = I18N.T("union_gift_UI_5");
        // Buttons are labelled by position; the seventh and any later ones get an extra suffix.
        for (int i = 0; i < btnGrid.childCount; i++)
        {
            UILabel btnLabel = getElement<UILabel>(btnGrid.GetChild(i), "Lbl_donation");
            string btnKey = string.Format(I18N.T("sevenday_target_4"), i + 1);
            if (i < 6)
            {
                btnLabel.text = btnKey;
            }
            else
            {
                btnLabel.text = string.Format("{0}({1})", btnKey, I18N.T("sevenday_target_5"));
            }
        }
    }

    void BindEvent()
    {
        getElement<UIButton>("Top/Btn_return").onClick.Add(new EventDelegate(Close));
        for (int i = 0; i < btnGrid.childCount; i++)
        {
            UIButton selectBtn = btnGrid.GetChild(i).GetComponent<UIButton>();
            // Button names must parse as integers; that number is the day passed to ShowAward.
            int selectDay = int.Parse(selectBtn.name);
            selectBtn.onClick.Add(new EventDelegate(()=>
            {
                ShowAward(selectDay);
            }));
            Transform redTips = selectBtn.transform.Find("redTips");
            // AwardDatas is keyed by day starting at 1, so child i maps to day i+1. The dot shows
            // when that day's first claimable entry has a goal above 0.
            redTips.gameObject.SetActive(SevenDayData.Instance.AwardDatas[i+1].Find(x => x.state == (uint) SevenType.CanTake).goal > 0);
        }
        // Day 7's tips node opens a preview of the day-7 award items.
        Transform seven = getElement<Transform>(btnGrid, "7/tips");
        UIEventListener.Get(seven.gameObject).onClick = go =>
        {
            SevenDayData.Instance.UserItemTitle = I18N.T("sevenday_target_11");
            UIMgr.Instance.Open(EUIPage.UI_Use_Item_Response,SevenDayData.Instance.GetDayAward(7));
        };
    }

    void ShowDefaultAward()
    {
        // A login day above 7 is clamped, so day 10 shows day 7. This local value is passed on;
        // the CurDay field is set inside ShowAward.
        int CurDay = DataMgr.Instance.UserData.LoginDay <= 7 ? (int) DataMgr.Instance.UserData.LoginDay : 7;
        ShowAward(CurDay);
    }

    void ShowAward(int curDay)
    {
        // Days not yet reached only raise a notice and leave the current view unchanged.
        if (curDay > DataMgr.Instance.UserData.LoginDay)
        {
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("sevenday_target_9"),curDay));
            return;
        }
        // All buttons are reset to the unselected sprite before the chosen one is highlighted.
        UpBtnState();
        UIButton curBtn = btnGrid.Find(curDay.ToString()).GetComponent<UIButton>();
        curBtn.normalSprite = "Btn_7day_1";
        
        CurDay = curDay;
        // Claim states for the day. Entry i pairs with display entry i below, so both lists need
        // the same order, with at least as many state entries.
        List<SevenDayAwardData> sevenDayAwards = SevenDayData.Instance.AwardDatas[curDay];
        itemGrid.transform.RemoveAllChildImmediate();
        titleTips.text = string.Format(I18N.T("sevenday_target_6"), curDay);
        List<SevenShowAwardData> awardDatas = SevenDayData.Instance.GetCurDayAward(curDay);
        for (int i = 0; i < awardDatas.Count; i++)
        {
            Transform box = Instantiate(item) as Transform;
            if (box)
            {
                SevenShowAwardData awardData = awardDatas[i];
                UILabel tipsName = getElement<UILabel>(box,"name");
                tipsName.text = awardData.target;
                Transform awaradGrid = getElement<Transform>(box, "grid");
                // Fills only as many icon slots as both the award list and the box have; extra
                // awards are not shown.
                for (int j = 0; j < awardData.award.Count && j < awaradGrid.childCount; j++)
                {
                    UISprite awardIcon = awaradGrid.GetChild(j).GetComponent<UISprite>();
                    UISprite awardIconQ = awardIcon.transform.GetChild(0).GetComponent<UISprite>();
                    awardIcon.gameObject.SetActive(true);
                    Dictionary<string, string> info = new Dictionary<string, string>();
                    string showTips = string.Empty;
                    // Item types other than these three leave the icon sprite unchanged and the
                    // tip empty.
                    switch (awardData.award[j].ItemType)
                    {
                        case ItemMgr.ItemType.backpack:
                        case ItemMgr.ItemType.material:
                            info = ConfigMgr.Instance.getTable("item_bag")[awardData.award[j].ItemId.ToString()];
                            awardIcon.spriteName = info["icon"];
                            awardIconQ.spriteName = Utils.GetQ(info["rare"]);
                            Utils.CreateItemCount(awardIconQ, info, info["rare"], awardData.award[j].ItemCount);
                            // Bag items substitute their level into the localised name, then add
                            // the description on a new line.
                            showTips = string.Format("{0}\n{1}", string.Format(I18N.T(info["key_name"]), info["lv"]), I18N.T(info["key_description"]));
                            break;
                        case ItemMgr.ItemType.equipment:
                            info = ConfigMgr.Instance.getTable("item_equipment")[awardData.award[j].ItemId.ToString()];
                            awardIcon.spriteName = info["icon"];
                            awardIconQ.spriteName = ItemMgr.Instance.GetQualityByID(awardData.award[j].ItemId, (uint)awardData.award[j].ItemType);
                            showTips = string.Format("{0}\n{1}", I18N.T(info["key_name"]), I18N.T(info["key_description"]));
                            break;
                    }
                    UIEventListener.Get(awardIcon.gameObject).onPress = (go, state) => 
                    {
                        // The tip is anchored above the pressed icon: x is forced to 0 and y is
                        // raised by 55.
                        Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                        tipsPostion.x = 0;
                        tipsPostion.y += 55;
                        UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false);
                    };
                }
                box.SetParent(itemGrid.transform, false);
                UIButton drawBtn = getElement<UIButton>(box,"award");
                SevenDayAwardData dayAwardData = sevenDayAwards[i];
                // The lambda captures this iteration's day, goal and award list for the claim
                // request.
                drawBtn.onClick.Add(new EventDelegate(() =>
                {
                    SevenDayData.Instance.SevenDaysGoalGetAwardRequest(curDay, dayAwardData.goal,awardData.award);
                }));
                // Claiming is enabled only in the CanTake state; claimed entries get the claimed
                // caption.
                drawBtn.isEnabled = dayAwardData.state == (uint) SevenType.CanTake;
                UILabel btnTitle = drawBtn.transform.Find("Lbl_donation").GetComponent<UILabel>();
                if (dayAwardData.state == (uint)SevenType.HasTake)
                    btnTitle.text = I18N.T("sevenday_target_10");
            }
        }
        itemGrid.Reposition();
    }

    void UpBtnState()
    {
        for (int i = 0; i < btnGrid.childCount; i++)
        {
            UIButton button = btnGrid.GetChild(i).GetComponent<UIButton>();
            // Btn_7day_2 is the unselected look; ShowAward then sets Btn_7day_1 on the chosen day.
            button.normalSprite = "Btn_7day_2";
        }
    }

    void UpAwardState(CoreEvent<int> e)
    {
        // e.Data is a day number. It selects both the button's red dot by name path and that day's
        // award states.
        Transform btnTips = getElement<Transform>(string.Format("mid/grid/{0}/redTips", e.Data));
        btnTips.gameObject.SetActive(SevenDayData.Instance.AwardDatas[e.Data].Find(x => x.state == (uint)SevenType.CanTake).goal > 0);
        // Only the day on screen needs its boxes refreshed; box i is matched to state entry i, as
        // in ShowAward.
        if (CurDay == e.Data)
        {
            List<SevenDayAwardData> sevenDayAwards = SevenDayData.Instance.AwardDatas[CurDay];
            for (int i = 0; i < itemGrid.transform.childCount; i++)
            {
                Transform box = itemGrid.transform.GetChild(i);
                if (box)
                {
                    UIButton item = getElement<UIButton>(box, "award");
                    SevenDayAwardData dayAwardData = sevenDayAwards[i];
                    item.isEnabled = dayAwardData.state == (uint) SevenType.CanTake;
                    UILabel btnTitle = item.transform.Find("Lbl_donation").GetComponent<UILabel>();
                    if (dayAwardData.state == (uint)SevenType.HasTake)
                        btnTitle.text = I18N.T("sevenday_target_10");
                }
            }
        }
    }
    #endregion
}
