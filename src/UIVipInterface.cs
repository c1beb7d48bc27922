/*
 * VIP page that shows the player's level, point progress and remaining VIP time, plus a swipeable
 * preview of each level's attribute bonuses. OnInit caches the widgets and names two grids after
 * the levels they show: the current level and the next one. It then binds the buttons and calls
 * UpVipInfo, which EventSysteam.upVipInfoMsg also calls later. A swipe changes curLookVip, and
 * SetPosition slides one grid in and the other out, renaming them so a lookup by name finds the
 * grid for a level. A TimerMgr timer updates the countdown until the VIP time runs out.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;


public class UIVipInterface : UIBase
{
    private readonly string UIAssetName = "VipUI";
    private UILabel currentVipLv;                   // 玩家当前VIP等级
    private UILabel countdown;                      // VIP倒计时
    private UILabel lookVip;                        // 当前查看VIP 等级
    private UILabel vipExp;                         // VIP当前经验
    private UISlider vipBar;
    private UIScrollView scrollView;
    private UIButton vipActiveIcon;
    private UILabel curVip;
    private UILabel nextVip;
    private Transform item;
    private Transform selectItem;
    private UIGrid itemGrid;
    /// <summary>
    /// The level being previewed. Grids are found by a transform name equal to this number, so the
    /// names must stay in step with it.
    /// </summary>
    private int curLookVip;
    private Transform dragLookVipItem;                          // VIP预览栏
    private Dictionary<string, Dictionary<string, string>> vipTab;
    private UIGrid itemGridCopy;
    private List<UIGrid> grids;
    /// <summary>
    /// False while a slide tween runs, so no new swipe can start mid-slide.
    /// </summary>
    private bool canDrag;
    private Transform arrow;
    private Transform icon;

    /// <summary>
    /// Vertical clip offset where the scroll view last stopped. DragView compares against it to
    /// ignore horizontal drags during vertical scrolling.
    /// </summary>
    private float currOffset;       // 第一滑动off位置
    /// <summary>
    /// -1 means no countdown timer yet. UpVipInfo removes the old timer before adding a new one.
    /// </summary>
    private int timerId = -1;
    private TweenRotation vipTween;
    Vector3 PushPos = Vector3.zero;                         //按下位置
    Vector3 ReleasePos = Vector3.zero;                      //释放位置 
    #region UIBase methods
    public UIVipInterface()
    {
    }

    //打开UI
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName); 
    }
    //资源加载完成
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    //添加需要监听的事件
    protected override void addEventListener()
    {
        EventSysteam.upVipInfoMsg += UpVipInfo;
    }

    //UI框架搭好之后，在这里填充数据
    protected override void fillContent()
    {
        OnInit();
    }

    //语言界面处理
    protected override void handleLanguage()
    {

    }

    //移除监听的事件
    protected override void removeEventListener()
    {
        EventSysteam.upVipInfoMsg -= UpVipInfo;
    }

    protected override void afterFillContent()
    {

    }
    //释放资源
    public override void Dispose()
    {
        base.Dispose();
    }
    #endregion

    #region private methods

    private void OnInit()
    {
        grids = new List<UIGrid>();
        curLookVip = DataMgr.Instance.UserData.VIPLv;
        canDrag = true;
        currentVipLv = getElement<UILabel>("vipTop/vipLv");
        countdown = getElement<UILabel>("vipTop/time/time");
        vipActiveIcon = getElement<UIButton>("vipTop/time/icon");
        vipTween = vipActiveIcon.GetComponent<TweenRotation>();
        lookVip = getElement<UILabel>("vipView/bg/VIP");
        vipExp = getElement<UILabel>("vipTop/slider/bar/value");
        vipBar = getElement<UISlider>("vipTop/slider/bar");
        curVip = getElement<UILabel>("vipTop/slider/curVip");
        nextVip = getElement<UILabel>("vipTop/slider/nextVip");
        item = getElement<Transform>("item");
        selectItem = getElement<Transform>("vipView/select");
        itemGrid = getElement<UIGrid>("vipView/bg/view/grid");
        arrow = getElement<Transform>("vipTop/time/arrow");
        icon = getChild("vipTop/time/icon");
        // Initial names are the level and the next level, e.g. VIP 3 gives grids "3" and "4".
        itemGrid.name = curLookVip.ToString();
        grids.Add(itemGrid);
        itemGridCopy = getElement<UIGrid>("vipView/bg/view/gridCopy");
        itemGridCopy.name = (curLookVip + 1).ToString();
        grids.Add(itemGridCopy);
        scrollView = getElement<UIScrollView>("vipView/bg/view");
        dragLookVipItem = getElement<Transform>("vipView/bg/viewDrag");
        DragViewdBind(dragLookVipItem.gameObject);
        vipTab = ConfigMgr.Instance.getTable("vip");
        scrollView.onStoppedMoving = () =>
        {
            currOffset = Mathf.Abs(scrollView.panel.clipOffset.y);
        };

        Bind();
        UpVipInfo();
    }

    private void Bind()
    {
        UIButton back = getElement<UIButton>("Title/btn_Back");
        back.onClick.Add(new EventDelegate(Close));
        //问号帮助
        UIButton help = getElement<UIButton>("Title/Btn_Question");
        help.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.PopupDialog(null, new string[] {I18N.T("vip_help_title"), I18N.T("vip_help_confirm"), I18N.T("vip_help_comment") });

        }));
        //积分按钮
        var btn = getElement<UIButton>("vipTop/integral/usreItem");
        btn.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("vip_point", string.Empty));
        }));
        //VIP时间
        vipActiveIcon.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("vip_time", string.Empty));
        }));


        //标题
        var title = getElement<UILabel>("Title/lbl_Title");
        title.text = I18N.T("vip_title");

        //累计积分
        var point = getElement<UILabel>("vipTop/integral/cuInfo");
        point.text = string.Format("{0}:{1}", I18N.T("vip_continuous_login"), DataMgr.Instance.UserData.ContinueLoginTime);

        //每日积分
        var everyDayPoint = getElement<UILabel>("vipTop/integral/rewardInfo");
        // Index is consecutive login days minus one, capped at the last entry. With 10 entries, 5
        // days gives index 4 and 12 days gives index 9.
        var index = DataMgr.Instance.UserData.ContinueLoginTime < DataMgr.Instance.VipJsonData.Count ? (int)DataMgr.Instance.UserData.ContinueLoginTime - 1 : DataMgr.Instance.VipJsonData.Count - 1;
        everyDayPoint.text = string.Format("{0}:{1}", I18N.T("vip_next_day"), DataMgr.Instance.VipJsonData[index]["value"]);
        //使用积分
        var usePoint = getElement<UILabel>("vipTop/integral/usreItem/label");
        usePoint.text = I18N.T("vip_use_point");

        //提示激活
        var tipActive = getElement<UILabel>("vipTop/time/arrow/nameAni/name");
        tipActive.text = I18N.T("vip_click_to_activate");

        //激活按钮
        var active = getElement<UIButton>("vipTop/time/arrow/active");
        active.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("vip_time", string.Empty));
        }));


    }

    //初始更新VIP界面
    private void UpVipInfo()
    {
        // The grid named for the previewed level gets the player's level and the other grid gets
        // the next level. If no grid has that name, nothing is refreshed.
        var gridItem = grids.Find(x => x.transform.name == curLookVip.ToString());
        if (gridItem == null)
            return;
        var currGrid = grids.Find(x => x.transform.name != curLookVip.ToString());
        curLookVip = DataMgr.Instance.UserData.VIPLv;
        gridItem.transform.name = curLookVip.ToString();
        currGrid.transform.name = (curLookVip + 1).ToString();

        currentVipLv.text = string.Format(I18N.T("vip_name"), DataMgr.Instance.UserData.VIPLv);
        curVip.text = currentVipLv.text;
        // Level 18 is treated as the top: the next-level label is hidden and the point text drops
        // its "/max" part.
        nextVip.gameObject.SetActive(DataMgr.Instance.UserData.VIPLv < 18);
        nextVip.text = string.Format(I18N.T("vip_name"), DataMgr.Instance.UserData.VIPLv + 1);
        var vipLv = DataMgr.Instance.UserData.VIPLv;
        //激活按钮显示
        vipActiveIcon.isEnabled = DataMgr.Instance.UserData.VIPTime > 0;
        //箭头
        arrow.gameObject.SetActive(DataMgr.Instance.UserData.VIPTime <= 0);
        icon.gameObject.SetActive(DataMgr.Instance.UserData.VIPTime > 0);

        vipTween.enabled = DataMgr.Instance.UserData.VIPTime > 0;
        //当前VIP等级经验
        var exp = int.Parse(
            ConfigMgr.Instance.getValue(vipLv != vipTab.Count ? vipLv : vipLv - 1, "vip_level", "vip"));
        vipExp.text = string.Format("{0}{1}", DataMgr.Instance.UserData.VIPPoint, DataMgr.Instance.UserData.VIPLv < 18 ? "/" + exp : string.Empty);
        vipBar.value = DataMgr.Instance.UserData.VIPPoint * 1.0f / exp;
        // Dropping the old timer keeps repeated refreshes from stacking countdown timers.
        if (timerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(timerId);
        }
        //VIP倒计时
        countdown.gameObject.SetActive(DataMgr.Instance.UserData.VIPTime > 0);
        // The callback returns false once the label is gone or the time has run out, and it
        // switches the top area back to the inactive look. Otherwise it returns true.
        timerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (!countdown || DataMgr.Instance.UserData.VIPTime <= 0)
            {
                if (vipActiveIcon)
                {
                    countdown.gameObject.SetActive(false);
                    vipActiveIcon.isEnabled = false;
                    arrow.gameObject.SetActive(true);
                    icon.gameObject.SetActive(false);
                }             
                return false;
            }
            // Whole days are split off from the seconds, e.g. 90061 s gives 1 day and 3661 s
            // passed to FormatTimeStr. The day part is left blank when it is under one day.
            var day = (int)DataMgr.Instance.UserData.VIPTime / (3600 * 24);
            countdown.text = string.Format("{0}   {1}", day < 1 ? string.Empty : string.Format(I18N.T("vip_day"), day), UIUsefulTool.FormatTimeStr((int)DataMgr.Instance.UserData.VIPTime - day * 3600 * 24));
            return true;
        }, 0, 1, 0);

        CreateItem(curLookVip, gridItem);
    }

    //拖动VIP预览界面
    private void DragView(GameObject go, Vector2 delta)
    {
        // Drags are ignored once the vertical offset has moved more than 0.2 past where it
        // stopped. Scaling delta.x by 0.1 means a step over 10 pixels in one drag event changes
        // the page.
        if (!canDrag || Mathf.Abs(scrollView.panel.clipOffset.y) >= 0.2f + currOffset)
            return;
        var deltaX = delta.x * 0.1f;
        if (deltaX > 1)
        {
            RightDrag();
        }
        else if (deltaX < -1)
        {
            LeftDrag();
        }

    }

    private void StrDragViewPanel(GameObject go)
    {
        PushPos = Input.mousePosition;
    }

    private void EndDragViewPanel(GameObject go)
    {
        if (!canDrag)
        {
            return;
        }
        ReleasePos = Input.mousePosition;
        // The whole drag must cover 100 pixels between press and release. A left swipe shows the
        // next level and a right swipe the previous one.
        if (ReleasePos.x - PushPos.x <= -100) //向左滑
        {
            LeftDrag();
        }
        else if (ReleasePos.x - PushPos.x >= 100) //向右滑
        {
            RightDrag();
        }
    }

    private void DragViewdBind(GameObject card)
    {
        UIEventListener.Get(card).onDragStart = StrDragViewPanel;
        UIEventListener.Get(card).onDragEnd = EndDragViewPanel;
    }

    //向右拖动
    private void RightDrag()
    {
        // Level 1 is the lowest one that can be previewed.
        if (curLookVip <= 1)
            return;
        curLookVip--;
        SetPosition(1);
    }

    //向左拖动
    private void LeftDrag()
    {
        // The number of rows in the vip table is the highest level that can be previewed.
        if (curLookVip >= vipTab.Count)
            return;
        curLookVip++;
        SetPosition(-1);
    }

    //创建Item      
    private void CreateItem(int curLook, UIGrid gridItem)
    {
        var vipLv = DataMgr.Instance.UserData.VIPLv;
        lookVip.text = string.Format(I18N.T("vip_name"), curLook);
        // The grid is cleared and rebuilt for each previewed level.
        gridItem.transform.RemoveAllChildImmediate();
        var currAtt = vipTab[curLook.ToString()];
        // Names split on ';' and values split on '|' pair up by index, e.g. "A;B" with "5|10"
        // gives A +5 and B +10.
        var line = ConfigMgr.Instance.getLine(currAtt["function_id"], "attribute_id");
        var attribute = line["efffect_name"].Split(';');
        var val = line["value"].Split('|');
        var currAttribute = GetCurrentVipAttribute(vipLv);
        //设置选择
        SetSelectItemScol();
        // Level 1 maps to the first marker child, and the chosen marker is scaled 1.5 times to
        // highlight it.
        selectItem.GetChild(curLook - 1).localScale = new Vector3(1.5f, 1.5f, 1);
        for (var i = 0; i < attribute.Length; i++)
        {
            if (string.IsNullOrEmpty(attribute[i]))
                continue;
            var g = Instantiate(item.gameObject) as GameObject;
            if (g == null)
                continue;
            g.transform.SetParent(gridItem.transform, false);
            var type = ConfigMgr.Instance.getValue(attribute[i], "type", "attribute");
            var icon = getElement<UISprite>(g.transform, "icon");
            var name = getElement<UILabel>(g.transform, "name");
            icon.spriteName = ConfigMgr.Instance.getValue(attribute[i], "name", "appkeyicon");
            name.text = I18N.T("b_" + attribute[i]);
            var vaLabel = getElement<UILabel>(g.transform, "value");
            // Type "2" values get a percent sign, e.g. "+5%". Free_speed_Up gets a minutes suffix
            // instead.
            vaLabel.text = string.Format("+{0}{1}{2}", val[i], type.Equals("2") ? "%" : string.Empty, attribute[i].Equals("Free_speed_Up") ? I18N.T("vip_free_min") : string.Empty);
            var show = getElement<UISprite>(g.transform, "show");
            show.gameObject.SetActive(false);
            // For levels above the player's, an attribute the player lacks is tagged NEW and a
            // larger value gets an arrow. Equal or smaller values stay unmarked.
            if (curLook > vipLv)
            {
                if (!currAttribute.ContainsKey(attribute[i]))
                {
                    show.gameObject.SetActive(true);
                    show.spriteName = "Spr_Common_NEW";
                }
                else if (int.Parse(currAttribute[attribute[i]]) < int.Parse(val[i]))
                {
                    show.gameObject.SetActive(true);
                    show.spriteName = "LianMeng_Jiantou_Lv";
                }
                show.MakePixelPerfect();
            }
        }
        gridItem.Reposition();
    }

    //获取当前属性
    private Dictionary<string, string> GetCurrentVipAttribute(int vipLv)
    {
        var currAtt = vipTab[vipLv.ToString()];
        var line = ConfigMgr.Instance.getLine(currAtt["function_id"], "attribute_id");
        var attribute = line["efffect_name"].Split(';');
        var val = line["value"].Split('|');
        var currAttribute = new Dictionary<string, string>();
        for (var i = 0; i < attribute.Length; i++)
        {
            if (string.IsNullOrEmpty(attribute[i]))
                continue;
            // If an attribute name repeats, its later value overwrites the earlier one.
            currAttribute[attribute[i]] = val[i];
        }
        return currAttribute;
    }

    private void SetSelectItemScol()
    {
        for (var i = 0; i < selectItem.childCount; i++)
        {
            selectItem.GetChild(i).localScale = Vector3.one;
        }
    }

    //交互显示
    private void SetPosition(int dir)
    {
        // Swipes are blocked until the outgoing grid's tween finishes.
        canDrag = false;
        var grid = grids.Find(x => x.transform.name == curLookVip.ToString());
        if (grid == null)
        {
            // A grid named for the new level only exists when it is the preloaded next grid;
            // otherwise the off-screen grid, named two levels away, is reused. Example: at 4 after
            // a left swipe, grids are "4" and "3". A second left swipe gives 5, finds no "5", and
            // reuses "3".
            grid = grids.Find(x => x.transform.name == (curLookVip + 2 * dir).ToString());
        }
        //暂时将不可拖动层设置去向拖动方向
        grid.transform.DOLocalMoveX(-Constants.Screen_Weight * dir, 0);
        //创建数据
        CreateItem(curLookVip, grid);
        var curGrid = grids.Find(x => x.transform.name == (curLookVip + dir).ToString());
        grid.transform.DOLocalMoveX(0, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (grid)
            {
                grid.transform.name = curLookVip.ToString();
            }
        });
        // The outgoing grid slides off the other way. Its completion renames it, re-enables
        // dragging and resets the scroll position.
        curGrid.transform.DOLocalMoveX(Constants.Screen_Weight * dir, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (curGrid)
            {
                curGrid.transform.name = (curLookVip + dir).ToString();
            }
            canDrag = true;
            scrollView.SetDragAmount(0, 0, false);
        });
    }
    #endregion
}
