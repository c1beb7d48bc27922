/*
 * Shows the relic details panel for the current castle. It has a relic slot section with per-slot
 * countdowns and the combined relic attributes, followed by a gold output section and a population
 * output section. OnInit reads the RelicPosInfo list and the castle info, then the three Create
 * methods clone the Info_1 and Info_2 templates into one UITable. When a slot countdown expires,
 * it removes that entry from the list and refreshes the output labels through UpOutputGold and
 * UpOutputPopulation. Those two methods read goldItem and populationItem, which the Create methods
 * set. The back button sends a worship request instead of closing the page.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using UnityEngine;

public class UIRelicsDetails : UIBase
{
    private readonly string UIAssetName = "Holy_detailsUI";

    private Transform relicsItem;
    private Transform outputItem;
    private UITable grid;
    private UILabel relicsAttri;
    private UIGrid attriGrid;
    /// <summary>
    /// Assigned from RelicsDataMgr.Instance.RelicPosInfo in OnInit. The attribute build reads it,
    /// and expired slots are removed from it by the countdown timers.
    /// </summary>
    private List<proto.new_message.RelicPosInfo> relicPosInfo;
    /// <summary>
    /// Current castle info. The output timers read it on every tick, and the attribute build uses
    /// its Relic_Attr_Add.
    /// </summary>
    private UserCastleInfo cInfo;
    /// <summary>
    /// Set by CreateGoldOutput and read by UpOutputGold. populationItem plays the same role for the
    /// population section.
    /// </summary>
    private Transform goldItem;
    private Transform populationItem;

    public UIRelicsDetails()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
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
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnInit()
    {
        relicPosInfo = RelicsDataMgr.Instance.RelicPosInfo;
        relicsItem = getElement<Transform>("Info_1");
        outputItem = getElement<Transform>("Info_2");
        relicsAttri = getElement<UILabel>(relicsItem, "Lbl_info1");
        cInfo = DataMgr.Instance.GetCurCastleInfo();
        grid = getElement<UITable>("DragPanel/Panel/Grid");

        UIButton backBtn = getElement<UIButton>("Top/Btn_return");
        backBtn.onClick.Add(new EventDelegate(ClosePanel));
        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_26");
        
        // Order matters: each clone is appended to the table in this order, so the relic section
        // comes first, then gold, then population. The last two calls also set goldItem and
        // populationItem.
        CreateRelicsItem();
        CreateGoldOutput();
        CreatePopulationOutput();
        grid.Reposition();
        // Schedules one more Reposition. The callback returns false, the same value the countdown
        // callbacks in this file return when they finish. The grid check skips the work if the
        // panel was destroyed in the meantime.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (grid)
            {
                grid.Reposition();
            }
            return false;
        },0.05f, 0, 0);
    }

    private void ClosePanel()
    {
        // The back button does not call Close. It only sends the worship request for the current
        // castle.
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
    }

    private void CreateRelicsItem()
    {
        var relicInfo = UnityEngine.Object.Instantiate(relicsItem) as Transform;
        relicInfo.SetParent(grid.transform, false);
        getElement<UILabel>(relicInfo, "Lbl_name").text = I18N.T("relic_17");
        var relics = getElement<Transform>(relicInfo, "relics");
        attriGrid = getElement<UIGrid>(relicInfo, "view");
        // Slots are matched by position: child index i maps to relic_pos i+1, so the first child
        // is position 1.
        for (int i = 0, imax = relics.childCount; i < imax; i++)
        {
            int pos = i + 1;
            RelicPosInfo posInfo =
                relicPosInfo.Find((RelicPosInfo x) =>
                {
                    return x.relic_pos == pos;
                });
            Transform curRelics = relics.GetChild(i);
            var relicsInfo = getElement<Transform>(curRelics, "relics");
            Transform posLock = getElement<Transform>(curRelics,"Lock");
            // A slot with no entry in the list shows the lock, and tapping the lock shows the
            // relic_35 notice.
            posLock.gameObject.SetActive(posInfo == null);
            UIEventListener.Get(posLock.gameObject).onClick = (go) =>
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("relic_35"));
            };
            var timer = getElement<UILabel>(curRelics, "Lbl_time");
            // An entry with this_id 0 is an open but empty slot, so neither the lock, the relic
            // icon nor the timer is shown.
            relicsInfo.gameObject.SetActive(posInfo != null && posInfo.this_id != 0);
            timer.gameObject.SetActive(posInfo != null && posInfo.this_id != 0);
            if (posInfo != null && posInfo.this_id != 0)
            {
                uint itemId = RelicsDataMgr.Instance.GetRelicsItemr(posInfo.this_id);
                var icon = getElement<UISprite>(relicsInfo, "Icon");
                var iconBox = getElement<UISprite>(relicsInfo, "Icon_box");
                var iconStr = ConfigMgr.Instance.getValue(itemId, "icon", "relic_attribute");
                icon.spriteName = iconStr;
                var iconBoxStr = ConfigMgr.Instance.getValue(itemId, "level", "relic_attribute");
                iconBox.spriteName = RelicsDataMgr.Instance.GetQuality(iconBoxStr);
                // Each tick shows the remaining time and then decrements it. For example, time 3
                // shows 3, 2, 1, 0, and on the next tick time is -1, so the slot is hidden.
                int time = RelicsDataMgr.Instance.GetRelicsTimer(posInfo.this_id);
                TimerMgr.Instance.AddTimer(() =>
                {
                    // timer compares equal to null once its object is destroyed. In that case the
                    // timer stops without touching the list.
                    if (timer == null || time<0)
                    {
                        if (timer!=null)
                        {
                            relicsInfo.gameObject.SetActive(false);
                            timer.gameObject.SetActive(false);
                            // Removing the expired entry keeps the list in step with the slot that
                            // now shows empty. The output labels are then refreshed from the
                            // castle info.
                            relicPosInfo.Remove(posInfo);
                            UpOutputGold();
                            UpOutputPopulation();
                        }
                        return false;
                    }
                    timer.text = UIUsefulTool.FormatTimeStr(time);
                    time--;
                    return true;
                }, 0, 1, 0);
            }
        }

        // Attributes are gathered from every entry that holds a relic, using the castle's
        // Relic_Attr_Add as the factor. GetAllAttri then returns them keyed by attribute.
        var attriList = new List<EquipAttribute>();
        for (int i = 0, imax = relicPosInfo.Count; i < imax; i++)
        {
            var relicatFun = relicPosInfo[i];
            if (relicatFun.this_id != 0)
            {
                var itemId = RelicsDataMgr.Instance.GetRelicsItemr(relicatFun.this_id);
                attriList.AddRange(RelicsDataMgr.Instance.GetRelicsAttribute((int)itemId,
                    cInfo.BuffAttri.Relic_Attr_Add));
            }
        }

        Dictionary<string, float> attriDic = RelicsDataMgr.Instance.GetAllAttri(attriList);
        List<string> attriKeys = new List<string>(attriDic.Keys);
        var widget = attriGrid.GetComponent<UIWidget>();
        for (int i = 0, imax = attriKeys.Count;i<imax;i++)
        {
            // relicsAttri, the Lbl_info1 label inside the Info_1 template, acts as a template. Its
            // text is set first and then it is cloned, so each clone keeps that key's text. The
            // view widget's bottom anchor is retargeted to each new clone with offset -24, so it
            // ends on the last one.
            relicsAttri.text = string.Format(I18N.T(attriKeys[i]), attriDic[attriKeys[i]]);
            var cAtrri = UnityEngine.Object.Instantiate(relicsAttri.transform) as Transform;
            cAtrri.SetParent(attriGrid.transform, false);
            cAtrri.gameObject.SetActive(true);
            widget.bottomAnchor.Set(cAtrri, 0, -24);
        }
        // Anchors are updated after Reposition so they use the new row positions: first the view
        // widget, then the Bg widget of the cloned section.
        attriGrid.Reposition();
        widget.UpdateAnchors();
        widget = getElement<UIWidget>(relicInfo, "Bg");
        widget.UpdateAnchors();
    }

    private void CreateGoldOutput()
    {
        var rewardItem = UnityEngine.Object.Instantiate(outputItem) as Transform;
        rewardItem.SetParent(grid.transform, false);
        getElement<UILabel>(rewardItem, "Lbl_name").text = I18N.T("relic_18");
        getElement<UILabel>(rewardItem, "Black/Label").text = I18N.T("relic_19");
        getElement<UILabel>(rewardItem, "Btn/Lbl_info").text = I18N.T("relic_21");
        goldItem = rewardItem;
        UpOutputGold();
        UIButton getGold = getElement<UIButton>(rewardItem, "Btn");
        UILabel outputLabel = getElement<UILabel>(rewardItem, "Lbl_2");
        // Polls on every tick: reads the gold output's CurrentNum, enables the collect button only
        // when it is 1 or more, and shows the amount. The timer stops once the label is destroyed.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (outputLabel == null)
            {
                return false;
            }
            long awardGold = cInfo.Res_OutputGold.CurrentNum;
            getGold.isEnabled = awardGold >= 1;
            outputLabel.text = string.Format(I18N.T("relic_20"),awardGold);
            return true;
        }, 0, 1, 0);
        getGold.onClick.Add(new EventDelegate(() =>
        {
            // Sends the collect request for gold. The label and the button change only when the
            // polled CurrentNum changes.
            RelicsDataMgr.Instance.GetRelicAward(DataMgr.CCastleGuid, (int) Res_Type.OutputGold);
        }));
    }

    /// <summary>
    /// Works like CreateGoldOutput but for the population resource, with the relic_22 to relic_25
    /// texts.
    /// </summary>
    private void CreatePopulationOutput()
    {
        var rewardItem = UnityEngine.Object.Instantiate(outputItem) as Transform;
        rewardItem.SetParent(grid.transform, false);
        getElement<UILabel>(rewardItem, "Lbl_name").text = I18N.T("relic_22");
        getElement<UILabel>(rewardItem, "Black/Label").text = I18N.T("relic_23");
        getElement<UILabel>(rewardItem, "Btn/Lbl_info").text = I18N.T("relic_25");
        populationItem = rewardItem;
        UpOutputPopulation();
        UIButton getGold = getElement<UIButton>(rewardItem, "Btn");
        UILabel outputLabel = getElement<UILabel>(rewardItem, "Lbl_2");
        TimerMgr.Instance.AddTimer(() =>
        {
            if (outputLabel == null)
            {
                return false;
            }
            long awardGold = cInfo.Res_OutputPopulation.CurrentNum;
            getGold.isEnabled = awardGold >= 1;
            outputLabel.text = string.Format(I18N.T("relic_24"), awardGold);
            return true;
        }, 0, 1, 0);
        getGold.onClick.Add(new EventDelegate(() =>
        {
            RelicsDataMgr.Instance.GetRelicAward(DataMgr.CCastleGuid, (int)Res_Type.OutputPopulation);
        }));
    }

    private void UpOutputGold()
    {
        var goldLabel = getElement<UILabel>(goldItem, "Lbl_1");
        // Shows the gold OutputNum in the mail_71 format. It is called at creation and whenever a
        // slot countdown expires.
        goldLabel.text = string.Format(I18N.T("mail_71"),cInfo.Res_OutputGold.OutputNum);
    }

    private void UpOutputPopulation()
    {
        // Same as UpOutputGold, but for the population OutputNum with the mail_72 format.
        var goldLabel = getElement<UILabel>(populationItem, "Lbl_1");
        goldLabel.text = string.Format(I18N.T("mail_72"),cInfo.Res_OutputPopulation.OutputNum);
    }
}
