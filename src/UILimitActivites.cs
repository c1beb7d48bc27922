/*
 * Limited-time activity panel with two views that swap visibility: a list of activities and a
 * detail page for one of them. Open loads the UI asset, and fillContent builds the list from
 * LimitActivitiesData. Each list row runs its own per-second countdown that removes the row when
 * it ends. Clicking a row fills the details with score rules, a milestone bar and award boxes, and
 * starts a second countdown whose id is kept in curTimer. curActivites holds the open activity id,
 * 0 for none, so score-update events refresh only an open detail page.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
public class UILimitActivites : UIBase
{
    #region member variable
    /// <summary>
    /// Base bar width before screen scaling, sized for up to five milestones.
    /// </summary>
    private const int ScoreWidth = 595;
    private Transform activitList;
    private Transform listItem;
    private UIGrid listGrid;
    private Transform details;
    private Transform display;
    private UIGrid detailsTable;
    private Transform scoreCondition;
    private UISlider scoreBar;
    private UILabel currentScore;
    private UIScrollView view;
    private UIGrid barGrid;
    private Transform barList;
    private readonly string UIAssetName = "LimitActivitiesUI";
    /// <summary>
    /// Timer id of the detail countdown, removed when the detail page's return button is pressed.
    /// </summary>
    private int curTimer = 0;
    /// <summary>
    /// Id of the activity shown in details; 0 means the list is showing.
    /// </summary>
    private uint curActivites = 0;
    #endregion
    #region override function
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
        // Row clicks dispatch this same event type with ReduceRedTips, a value that matches no
        // case in UpActivitScoreState.
        EventMgr.Instance.AddEventListener <int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);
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
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Up_Limit_Activit_State, UpActivitScoreState);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    #endregion
    #region functional function
    private void OnInit()
    {
        activitList = getElement<Transform>("activitList");
        details = getElement<Transform>("details");

        listGrid = getElement<UIGrid>(activitList, "Darg_panel/panel/Grid");
        listItem = getElement<Transform>(activitList, "Item");

        display = getElement<Transform>(details, "showScore/view/display");
        detailsTable = getElement<UIGrid>(details, "getScore/view/Grid");
        scoreCondition = getElement<Transform>(details, "target");
        scoreBar = getElement<UISlider>(details, "showScore/view/grid/progress");
        currentScore = getElement<UILabel>(details, "currentScore/score");
        view = getElement<UIScrollView>(details, "showScore/view");
        barGrid = getElement<UIGrid>(details, "showScore/view/grid");
        barList = getElement<Transform>(details, "showScore/view/grid/progress/list");

        // Return from details: show the list again, clear the open id so score events are ignored,
        // and stop the detail countdown.
        getElement<UIButton>(details, "Top/Btn_Return").onClick.Add(new EventDelegate(() => {
            activitList.gameObject.SetActive(true);
            details.gameObject.SetActive(false);
            curActivites = 0;
            TimerMgr.Instance.RemoveTimer(curTimer);
        }));
        getElement<UIButton>(activitList, "Top/Btn_Return").onClick.Add(new EventDelegate(Close));
        getElement<UILabel>(activitList, "Top/TopBg/Label").text = I18N.T("time_limited_event_11");
        // The milestone template stays hidden; CreateAward activates each clone.
        display.gameObject.SetActive(false);
        CreateActivitList();
    }

    private void CreateActivitList()
    {
        // Start on the list view; details stay hidden until a row is clicked.
        details.gameObject.SetActive(false);
        for (int i = 0; i < LimitActivitiesData.Instance.LimitActivitiesDatas.Count; i++)
        {
            LimitActivitiesInfo limitActivitiesInfo = LimitActivitiesData.Instance.LimitActivitiesDatas[i];
            CreateLimitActivitList(limitActivitiesInfo);
        }
        listGrid.Reposition();
    }

    private void CreateLimitActivitList(LimitActivitiesInfo limitActivitiesInfo)
    {
        // Clone the hidden template row. It is later parented to the grid without keeping world
        // position, so its local layout carries over.
        Transform item = Instantiate(listItem) as Transform;
        if (item)
        {
            UILabel activitName = getElement<UILabel>(item, "activitName");
            // The name is looked up in config by activity id and then localised; the same string
            // also titles the detail page.
            string eventName = I18N.T(ConfigMgr.Instance.getValue(limitActivitiesInfo.activities_id, "event_word_key", "time_limited_event"));
            activitName.text = eventName;
            UILabel activitTime = getElement<UILabel>(item, "activitTime"); 
            uint endTime = limitActivitiesInfo.activities_life_time; 
            // When the row's countdown ends, the row is destroyed and the grid closes the gap.
            ActivitesTimer(activitTime, endTime, () => {
                DestroyImmediate(item.gameObject);
                listGrid.Reposition();
            });
            Transform redTips = getElement<Transform>(item, "redTips");
            // The red dot marks an activity still listed in NewLimitActivitiesDatas.
            redTips.gameObject.SetActive(LimitActivitiesData.Instance.NewLimitActivitiesDatas.Find(x => x.activities_id == limitActivitiesInfo.activities_id) != null);
            UIEventListener.Get(item.gameObject).onClick = (go) => {
                activitList.gameObject.SetActive(false);
                redTips.gameObject.SetActive(false);
                details.gameObject.SetActive(true);
                // Opening marks the activity as seen; once no new activities remain, a
                // ReduceRedTips event is dispatched.
                LimitActivitiesData.Instance.NewLimitActivitiesDatas.RemoveAll(x => x.activities_id == limitActivitiesInfo.activities_id);
                DisposeActivitesDetails(limitActivitiesInfo, eventName);
                curActivites = limitActivitiesInfo.activities_id;
                if (LimitActivitiesData.Instance.NewLimitActivitiesDatas.Count <= 0)
                {
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)UActivityCatch.ReduceRedTips));
                }
            };
            item.SetParent(listGrid.transform, false);
        }
    }

    private void DisposeActivitesDetails(LimitActivitiesInfo limitActivitiesInfo, string eventName)
    {
        UILabel activitTime = getElement<UILabel>(details, "overTime/activitTime");
        uint endTime = limitActivitiesInfo.activities_life_time;
        // Keep the id so the return button can cancel this countdown; when it expires, the view
        // falls back to the list.
        curTimer = ActivitesTimer(activitTime, endTime, () =>
        {
            activitList.gameObject.SetActive(true);
            details.gameObject.SetActive(false);
            curActivites = 0;
        });

        // The score is formatted with N0 group separators, so 12345 becomes 12,345 under a culture
        // using commas.
        currentScore.text = string.Format(I18N.T("time_limited_event_8"), limitActivitiesInfo.activities_score.ToString("N0"));
        UILabel title = getElement<UILabel>(details, "Top/TopBg/Label");
        title.text = eventName;
        title = getElement<UILabel>(details, "getScore/titli/score");
        title.text = I18N.T("time_limited_event_9");
        CreateGetScore(limitActivitiesInfo.activities_id);
        CreateAward(limitActivitiesInfo.activities_id, limitActivitiesInfo.activities_score);
    }

    /// <summary>
    /// Label countdown: each callback writes the remaining seconds and then decrements them.
    /// Returns the id given by AddTimer.
    /// </summary>
    private int ActivitesTimer(UILabel activitTime, uint endTime,System.Action action)
    {
        string titli = I18N.T("time_limited_event_7");
        int timer = TimerMgr.Instance.AddTimer(() => {
            // endTime is unsigned, so this only trips at exactly 0. With endTime 2 the label shows
            // 2, then 1, and the third call runs action and returns false. If the label has been
            // destroyed, it returns false without running action.
            if (endTime <= 0 || !activitTime)
            {
                if (activitTime && null != action) action();
                return false;
            }
            activitTime.text = string.Format(titli, UIUsefulTool.FormatTimeStr(endTime));
            endTime--;
            return true;
        }, 0, 1);
        return timer;
    }

    private void CreateGetScore(uint activit_id)
    {
        // Cleared first so that opening another activity does not stack rows.
        detailsTable.transform.RemoveAllChildImmediate();
        Dictionary<string, string> keyValuePairs = LimitActivitiesData.Instance.GetCurActivitGetScore(activit_id.ToString());
        // Keys are copied to a list so they can be indexed; row order follows dictionary
        // enumeration.
        List<string> keys = new List<string>(keyValuePairs.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            Transform item = Instantiate(scoreCondition) as Transform;
            if (item)
            {
                item.SetParent(detailsTable.transform, false);
                UILabel score = getElement<UILabel>(item, "score");
                score.text = keys[i];
                UILabel addScore = getElement<UILabel>(item, "addScore");
                // Each row shows the key as is and its value with a plus sign, so a value of 10
                // reads +10.
                addScore.text = string.Format("+{0}", keyValuePairs[keys[i]]);
            }
        }
        detailsTable.Reposition();
    }

    private void CreateAward(uint activit_id, uint curScore)
    {
        List<ItemMgr.ItemStrByItemUse> itemStrs = LimitActivitiesData.Instance.GetCurActivitScore(activit_id.ToString());
        // Bar width scales with the screen, and each milestone beyond five adds one fifth. At
        // scale 1 with seven milestones: 595 + (2*595)/5 = 595 + 238 = 833.
        int width = Mathf.RoundToInt(ScoreWidth * Constants.Screen_Scale);
        if (itemStrs.Count > 5)
        {
            width += (itemStrs.Count - 5) * width / 5;
        }
        // The foreground is kept 41 narrower than the background.
        scoreBar.foregroundWidget.width = width - 41;
        scoreBar.backgroundWidget.width = width;
        barList.RemoveAllChildImmediate();
        // Integer spacing: 833 / 7 gives 119, so milestone i sits at 119*(i+1) and the last lands
        // at the bar's end.
        int distanceX = width / itemStrs.Count;
        for (int i = 0; i < itemStrs.Count; i++)
        {
            Transform item = Instantiate(display) as Transform;
            if (item)
            {
                item.SetParent(barList, false);
                Vector2 position = item.localPosition;
                position.x = distanceX * (i + 1);
                UILabel scoreNum = getElement<UILabel>(item, "email");
                // The last marker would sit on the right edge, so its label is right-pivoted and
                // the marker pulled back 24 to stay within the bar.
                if (i == itemStrs.Count-1)
                {
                    scoreNum.pivot = UIWidget.Pivot.Right;
                    Vector2 localPosition = scoreNum.transform.localPosition;
                    localPosition.x = 23.5f;
                    scoreNum.transform.localPosition = localPosition;
                    position.x -= 24;
                }
                scoreNum.text = itemStrs[i].ItemCount.ToString("N0");
                scoreNum.UpdateNGUIText();
                item.localPosition = position;
                // Copied into locals so each box's click lambda keeps its own milestone's award
                // list and 1-based numbered title.
                uint currItemId = itemStrs[i].ItemId;              
                List<ItemMgr.ItemStrByItemUse> awardItem = LimitActivitiesData.Instance.GetCurActivitAward(currItemId.ToString());
                string userItemTitle = string.Format(I18N.T("time_limited_event_10"),(i+1));
                UIEventListener.Get(getElement<Transform>(item, "box").gameObject).onClick = go =>
                {
                    SevenDayData.Instance.UserItemTitle = userItemTitle;
                    UIMgr.Instance.Open(EUIPage.UI_Use_Item_Response, awardItem);
                };
                item.gameObject.SetActive(true);
            }
        }
        // The fill is set after the markers are built; the grid and scroll view are then
        // repositioned for the new content.
        scoreBar.value = CreateBarValue(itemStrs, curScore);
        barGrid.Reposition();
        view.ResetPosition();
    }
    private void UpActivitScoreState(CoreEvent<int> e)
    {
        // e.Data carries a UActivityCatch value cast to int.
        switch (e.Data)
        {
            case (int)UActivityCatch.UpActivitScore:
                // Only runs when details are open; the bar and score label are rebuilt from the
                // activity's current score.
                if (curActivites != 0)
                {
                    LimitActivitiesInfo limitActivitiesInfo = LimitActivitiesData.Instance.LimitActivitiesDatas.Find((x) => { return x.activities_id == curActivites; });
                    List<ItemMgr.ItemStrByItemUse> useItem = LimitActivitiesData.Instance.GetCurActivitScore(curActivites.ToString());
                    scoreBar.value = CreateBarValue(useItem, limitActivitiesInfo.activities_score);
                    currentScore.text = string.Format(I18N.T("time_limited_event_8"), limitActivitiesInfo.activities_score.ToString("N0"));
                }
                break;
            case (int)UActivityCatch.AddNewActivit:
                // Takes the last entry of NewLimitActivitiesDatas as the newly added activity and
                // appends one row for it.
                LimitActivitiesInfo limitActivities = LimitActivitiesData.Instance.NewLimitActivitiesDatas[LimitActivitiesData.Instance.NewLimitActivitiesDatas.Count-1];
                CreateLimitActivitList(limitActivities);
                listGrid.Reposition();
                break;
            case (int) UActivityCatch.CloseActivit:
                Close();
                break;
        }
    }

    /// <summary>
    /// Each milestone owns an equal slice of the bar; the first threshold not yet passed sets the
    /// fill within its slice. Example with thresholds 100/200/300 and score 150: 150/200/3 + 1/3 =
    /// 0.5. A score above every threshold yields a full bar.
    /// </summary>
    private float CreateBarValue(List<ItemMgr.ItemStrByItemUse> useItem,uint curScore)
    {
        // An empty milestone list gives 0. Otherwise the bar starts full, and only a threshold at
        // or above the score lowers it.
        float progressValue = useItem.Count > 0 ? 1f : 0;
        bool isFind = false;
        for (int j = 0; j < useItem.Count; j++)
        {
            // isFind keeps the first such threshold. A score equal to a threshold fills its slice:
            // with 100/200/300 and score 200, 200/200/3 + 1/3 ≈ 0.67.
            if (curScore <= useItem[j].ItemCount && !isFind)
            {
                progressValue = curScore * 1f / useItem[j].ItemCount / useItem.Count + j * 1f / useItem.Count;
                isFind = true;
            }
        }
        return progressValue;
    }
    #endregion
}
