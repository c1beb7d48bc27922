/*
 * Shows a list of relic legend entries. Each row has an icon, a quality frame, the name and level,
 * a status text and a slider with a countdown. The first list comes in as the open data. A new
 * list arrives through EID_Up_Relics_LegendInfo, which is registered and removed in the listener
 * overrides. Each build clears the grid, then clones one header and one Info row per entry. When a
 * row's countdown runs out, that row calls GetRelicLegendInfo.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using proto.new_message;
using UnityEngine;


public class UIRelicsRumor : UIBase
{
    private readonly string UIAssetName = "Holy_HearsayUI";

    private Transform topItem;
    private Transform infoItem;
    private UITable grid;
    public UIRelicsRumor()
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
        EventMgr.Instance.AddEventListener<List<proto.new_message.LegendInfo>>(ECoreEventType.EID_Up_Relics_LegendInfo, UpRelicsState);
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
        EventMgr.Instance.RemoveEventListener<List<proto.new_message.LegendInfo>>(ECoreEventType.EID_Up_Relics_LegendInfo, UpRelicsState);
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
        // This is a direct cast. A null list is still handled, because CreateLegendItem returns
        // early on null or empty input.
        var legendInfos = (List<proto.new_message.LegendInfo>)m_Data;
        topItem = getElement<Transform>("Info_top");
        infoItem = getElement<Transform>("Info");
        grid = getElement<UITable>("DragPanel/Panel/Grid");
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("relic_30");
        UIButton backBtn = getElement<UIButton>("Top/Btn_Return");
        backBtn.onClick.Add(new EventDelegate(Close));
        // Clearing first keeps earlier rows out. An empty list then leaves the grid with no header
        // and no rows.
        grid.transform.RemoveAllChildImmediate();
        CreateLegendItem(legendInfos);
    }

    private void CreateLegendItem(List<proto.new_message.LegendInfo> legendInfos)
    {
        if (legendInfos ==null || legendInfos.Count <= 0)
        {
            return;
        }
        var cTopItem = UnityEngine.Object.Instantiate(topItem) as Transform;
        cTopItem.SetParent(grid.transform, false);
        getElement<UILabel>(cTopItem, "Titel/Label").text = I18N.T("relic_31");
        for (int i = 0, imax = legendInfos.Count;i<imax;i++)
        {
            var legendTips = UnityEngine.Object.Instantiate(infoItem) as Transform;
            legendTips.SetParent(grid.transform, false);
           var legendInfo = legendInfos[i];
           var icon = getElement<UISprite>(legendTips, "Icon_bg/Icon");
            var iconBox = getElement<UISprite>(legendTips, "Icon_bg/Icon_box");
            var iconStr = ConfigMgr.Instance.getValue(legendInfo.relic_id, "icon", "relic_attribute");
            icon.spriteName = iconStr;
            var iconBoxStr = ConfigMgr.Instance.getValue(legendInfo.relic_id, "level", "relic_attribute");
            iconBox.spriteName = RelicsDataMgr.Instance.GetQuality(iconBoxStr);
            var relicsName = getElement<UILabel>(legendTips, "lbl_Name");
            relicsName.text =
                string.Format("{0}LV.{1}", I18N.T(ConfigMgr.Instance.getValue(legendInfo.relic_id, "name", "relic_attribute")),
                    ConfigMgr.Instance.getValue(legendInfo.relic_id, "level", "relic_attribute"));
            var tips = getElement<UILabel>(legendTips, "lbl_1");
            var success = getElement<UILabel>(legendTips, "lbl_2");
            // The lbl_2 label is shown only when refresh_time is 0 or less.
            success.gameObject.SetActive(legendInfo.refresh_time <= 0);
            UISlider slider = getElement<UISlider>(legendTips, "pro");
            UILabel timer = getElement<UILabel>(legendTips, "pro/Lbl_Time");
            // The slider starts full and tweens down to 0 over the remaining time. The tween and
            // the tick timer below run independently of each other.
            slider.value = 1;
            // There are three cases. A positive refresh_time counts down to the refresh.
            // Otherwise, state 1 shows the map_3 text and hides the slider. Any other state shows
            // the holder and counts down to its end_time.
            if (legendInfo.refresh_time > 0)
            {
                tips.text = I18N.T("relic_37");
                int time = legendInfo.refresh_time;
                DOTween.To(() => slider.value, (x) => { slider.value = x; }, 0,
                    legendInfo.refresh_time);
                TimerMgr.Instance.AddTimer(() =>
                {
                    // Same countdown pattern: time 2 shows 2, 1, 0, and on the next tick, at -1,
                    // new legend info is requested. If the label is destroyed, the timer just
                    // stops.
                    if (timer == null || time < 0)
                    {
                        if (timer!=null)
                        {
                            RelicsDataMgr.Instance.GetRelicLegendInfo();
                        }
                        return false;
                    }
                    timer.text = UIUsefulTool.FormatTimeStr(time);
                    time--;
                    return true;
                }, 0, 1, 0);
            }
            else
            {
                if (legendInfo.state == 1)
                {
                    tips.text = string.Format(I18N.T("relic_32"), I18N.T("map_3"));
                    success.text = I18N.T("relic_33");
                    success.color = Color.green;
                    slider.gameObject.SetActive(false);
                }
                else
                {
                    // The holder text is (tag)name#kingdom. For example, tag T, name N and kingdom
                    // 12 give (T)N#12. Without a tag, the brackets are left out.
                    var tag = !string.IsNullOrEmpty(legendInfo.hold_info.league_tag)
                        ? string.Format("({0})", legendInfo.hold_info.league_tag)
                        : string.Empty;
                    var value= string.Format("{0}{1}#{2}",tag,legendInfo.hold_info.player_name,legendInfo.hold_info.hold_kingdom);
                    tips.text = string.Format(I18N.T("relic_32"), value);
                    // A holder from a kingdom other than the user's is shown in red.
                    if (legendInfo.hold_info.hold_kingdom != DataMgr.Instance.UserData.KingID)
                    {
                        tips.color = Color.red;
                    }
                    // The remaining time is end_time minus the server time cast to int. For
                    // example, end_time 1000 with server time 940 gives 60. A negative result
                    // requests new info on the first tick.
                    int endTime = legendInfo.hold_info.end_time-(int)NetMgr.Instance.ServerTime;
                    DOTween.To(() => slider.value, (x) => { slider.value = x; }, 0,
                        endTime);
                    TimerMgr.Instance.AddTimer(() =>
                    {
                        if (timer == null || endTime < 0)
                        {
                            if (timer!=null)
                            {
                                RelicsDataMgr.Instance.GetRelicLegendInfo();
                            }
                            return false;
                        }
                        timer.text = UIUsefulTool.FormatTimeStr(endTime);
                        endTime--;
                        return true;
                    }, 0, 1, 0);
                }
            }
        }
        grid.Reposition();
    }

    /// <summary>
    /// A null payload is ignored and the rows already shown are kept. Otherwise all rows are
    /// rebuilt from the new list.
    /// </summary>
    private void UpRelicsState(CoreEvent<List<proto.new_message.LegendInfo>> e)
    {
        if (e.Data == null)
        {
            return;
        }
        var legendInfos = e.Data;
        grid.transform.RemoveAllChildImmediate();
        CreateLegendItem(legendInfos);
    }
}
