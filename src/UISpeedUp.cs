/*
 * Shows a speed-up panel either for a running timed queue or for a standalone item category. It
 * lists the usable items in a grid and shows a progress bar with either the remaining time or the
 * stored/current point counts. fillContent must call InitFields first, because SetTitle and
 * PrepareItemPanel read the widgets it binds. The SpeedOrItemRelation payload is kept in uiData,
 * and later event handlers such as CheckIsHaveItem and AdvanceSpeedExpression read it. Every close
 * in this class goes through OnClosePanel, which stops the bar, unhooks the item handler, notifies
 * other pages and then calls Close.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using LitJson;
using UnityEngine;
using DG.Tweening;

public class UISpeedUp : UIBase
{
    #region Field

    //左上角Title
    private UILabel lbl_Title;
    //左上角返回按钮
    private Transform Btn_Return;
    /// <summary>
    /// Transform that receives the mProgressBar added in InitFields; SetPos hides its parent for
    /// item layouts without a bar.
    /// </summary>
    private Transform tProgressBar;
    private UILabel GoldNum;
    /// <summary>
    /// Added at runtime, not found in the prefab; BarFinishedClose and OnRefreshProgressBar compare
    /// its Bar_Value against incoming bar events.
    /// </summary>
    private mProgressBar ProgressBar;
    private UILabel barText;
    private UIGrid ItemGrid;

    private UIScrollView itemView;
    /// <summary>
    /// Template that CreatFreeCDItemOnThisUI clones into the grid; the template itself is not
    /// reparented.
    /// </summary>
    private FreetoFinashItem m_tofinashItem;

    /// <summary>
    /// Set in fillContent from m_Data; it is null when the payload is not a SpeedOrItemRelation,
    /// and then neither the title nor the items are filled.
    /// </summary>
    private SpeedOrItemRelation uiData;
    #endregion

    #region Private method

    private readonly string UIAssetName = "SpeedUpUI";
    /// <summary>
    /// Length passed to both bar builders, CreatNumBar and CreatFlowTimeBar.
    /// </summary>
    private float MaxLength = 540f;
    /// <summary>
    /// Seconds in one day (24 × 3600 = 86400); a remaining time up to this value selects free-item
    /// mode 2 in CreatFreeCDItemOnThisUI.
    /// </summary>
    private int daySec = 86400;
    #endregion
    public UISpeedUp()
    {
    }

    #region override
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the SpeedUpUI prefab from the ui.ab bundle; the loaded objects arrive in
        // onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener; adding one without
        // the other leaves a handler pointing at this page after it closes, and += twice would
        // call the handler twice.
        EventMgr.Instance.AddEventListener<BarInfo>(ECoreEventType.EID_SpeedUpBarFinished, BarFinishedClose);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_InfoSpeedUIBar, Update_Info);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventSysteam.NotifyItem += CheckIsHaveItem;
        EventSysteam.UpdateUserGold += ShowGold;
        EventSysteam.NotifySpeed += AdvanceSpeedExpression;
    }

    protected override void fillContent()
    {
        // Must run before SetTitle and PrepareItemPanel, which use the labels, bar and grid bound
        // here.
        InitFields();
        // With no SpeedOrItemRelation the page keeps only the gold label and buttons set up by
        // InitFields.
        uiData = m_Data as SpeedOrItemRelation;
        if (uiData != null)
        {
            SetTitle(uiData);
            //刷新物品面板
            PrepareItemPanel(uiData);
        }
    }

    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        // Mirrors addEventListener one for one; ItemMgr.op_Item_Handle, hooked in SetTitle for
        // march_back, is detached in OnClosePanel instead.
        EventMgr.Instance.RemoveEventListener<BarInfo>(ECoreEventType.EID_SpeedUpBarFinished, BarFinishedClose);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_InfoSpeedUIBar, Update_Info);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventSysteam.NotifyItem -= CheckIsHaveItem;
        EventSysteam.UpdateUserGold -= ShowGold;
        EventSysteam.NotifySpeed -= AdvanceSpeedExpression;
    }
    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
        lbl_Title = null;
        Btn_Return = null;
        tProgressBar = null;
        GoldNum = null;
        ProgressBar = null;
        ItemGrid = null;
        m_tofinashItem = null;
    }
    #endregion

    #region UI function

    private void InitFields()
    {
        // The button handler is named by the string "BtnGold_View", so renaming that method
        // requires changing this string as well.
        var button = getElement<UIButton>("Top/BtnRechargeGold");
        setButtonClickEvent(button, this, "BtnGold_View");

        lbl_Title = getElement<UILabel>("Top/TopBg/Label");
        Btn_Return = getChild("Top/Btn_Return");
        GoldNum = getElement<UILabel>("Top/BtnRechargeGold/Label");
        tProgressBar = getChild("ListBg/bar/ProgressBar");
        barText = getElement<UILabel>("ListBg/bar/Bg_Upper/Lbl_title");
        // AddComponent attaches a new mProgressBar each time this runs; its block sprite and main
        // text are wired on the next two lines.
        ProgressBar = tProgressBar.gameObject.AddComponent<mProgressBar>();
        ProgressBar.Bar_Block = getElement<UISprite>(tProgressBar, "pic_ProgressBar");
        ProgressBar.Bar_MainText = getElement<UILabel>(tProgressBar, "InfoTime");
        ItemGrid = getElement<UIGrid>("ListBg/ItemPanel/Grid");
        itemView = getElement<UIScrollView>("ListBg/ItemPanel");
        m_tofinashItem = getElement<FreetoFinashItem>("freeItemOnspeedUI");

        setButtonClickEvent(Btn_Return, OnClosePanel);

        // N0 adds group separators and no decimals, for example 1234567 becomes "1,234,567" in an
        // English culture.
        GoldNum.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
        ShowGold(0);
    }

    /// <summary>
    /// Handler for UpdateUserGold; it ignores its argument and re-reads the gold value from
    /// UserData.
    /// </summary>
    private void ShowGold(int gold)
    {
        GoldNum.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    private void SetTitle(SpeedOrItemRelation info)
    {
        // A missing payload or title label closes the page instead of showing a half-filled one.
        if (info == null || lbl_Title == null)
        {
            Close_Page_Event();
            return;
        }
        // Item mode handles only four item types; any other type leaves the title and bar as built
        // and just returns.
        if (info.isItem)
        {
            string s = info.itemType;
            if (s != null)
            {
                switch (s)
                {
                    case "res_7":
                        lbl_Title.text = I18N.T("energy_up_1");
                        barText.gameObject.SetActive(false);
                        // After the subtitle is hidden, the bar is moved 15 units up in local y.
                        Vector2 pos = ProgressBar.transform.localPosition;
                        pos.y += 15;
                        ProgressBar.transform.localPosition = pos;
                        // Numeric bar built from the hero point StoreNum and CurrentNum, both cast
                        // to int.
                        ProgressBar.CreatNumBar(MaxLength, (int)DataMgr.Instance.UserData.HeroPoint.StoreNum, (int)DataMgr.Instance.UserData.HeroPoint.CurrentNum);
                        break;
                    case "march_back":
                        lbl_Title.text = I18N.T("item_43201");
                        // Subscribes Close_Page_Event to ItemMgr.op_Item_Handle so that event
                        // closes this page; OnClosePanel removes the handler again.
                        ItemMgr.op_Item_Handle += Close_Page_Event;
                        SetPos();
                        break;
                    case "vip_point":
                        lbl_Title.text = I18N.T("vip_use_point");
                        SetPos();
                        break;
                    case "vip_time":
                        lbl_Title.text = I18N.T("vip_use_time");
                        SetPos();
                        break;
                }
            }
            return;
        }
        BarInfo info2=info.barData; 
        // Queue mode cannot work without barData, so the page closes at once.
        if (info.barData == null)
        {
            Close_Page_Event();
            return;
        }
        // Unity's overloaded bool check on the component, false when it is missing or destroyed.
        if (ProgressBar)
        {
            ProgressBar.CreatFlowTimeBar(MaxLength, info2);
        }
        barText.gameObject.SetActive(false);
        // Looks up the live bar with the same type and BarID in the current castle; only when that
        // bar has a subtitle is barText shown with its text, otherwise barText stays hidden.
        BarInfo info3 = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, info2.Type, info2.BarID);
        if (info3 != null && info3.BarObj != null && info3.BarObj.Bar_SubText != null)
        {
            barText.gameObject.SetActive(true);
            barText.text = info3.BarObj.Bar_SubText.text;
        }
        // Title key per queue type; Recruit_Army and Develop share speed_up_3, and types not
        // listed keep the prefab's text.
        switch (info2.Type)
        {
            case TimeQueueType.Building:
                lbl_Title.text = I18N.T("speed_up_1"); break;
            case TimeQueueType.Delete_Build:
                lbl_Title.text = I18N.T("btn_build_7"); break;
            case TimeQueueType.Recruit_Army:
                lbl_Title.text = I18N.T("speed_up_3"); break;
            case TimeQueueType.Troop:
            case TimeQueueType.Trap:
                lbl_Title.text = I18N.T("building_info_train"); break;
            case TimeQueueType.Develop:
                lbl_Title.text = I18N.T("speed_up_3"); break;
            case TimeQueueType.Equip:
                lbl_Title.text = I18N.T("b_craft_speedup"); break;
            case TimeQueueType.Recover_Troop:
            case TimeQueueType.Recover_Trap:
                lbl_Title.text = I18N.T("speed_up_4"); break;
            case TimeQueueType.March:
                // Without MarchBarInfo a march bar gets the generic march title; only
                // resource_stay marches get buff_category_name_8.
                if (info2.MarchBarInfo == null)
                {
                    lbl_Title.text = I18N.T("speed_up_2");
                    break;
                }
                if (info2.MarchBarInfo.MType == march_Type.resource_stay)
                {
                    lbl_Title.text = I18N.T("buff_category_name_8");
                }
                else
                {
                    lbl_Title.text = I18N.T("speed_up_2");
                }
                break;
            case TimeQueueType.Daily_Task_Speed_Up:
            case TimeQueueType.League_Task_Speed_Up:
            case TimeQueueType.Vip_Task_Speed_Up:
                lbl_Title.text = I18N.T("task_daily_14"); break;
        }
    }

    private void SetPos()
    {
        // Layout for item types without a bar: it hides the bar's parent, raises the scroll
        // panel's clip height to 1026 while keeping its width, and moves the grid to y 448.
        ProgressBar.transform.parent.gameObject.SetActive(false);
        Vector4 tR = itemView.panel.baseClipRegion;
        itemView.panel.baseClipRegion = new Vector4(0, 0, tR.z, 1026);
        ItemGrid.transform.localPosition = new Vector3(0, 448);
    }

    private void Update_Info(CoreEvent<int> e)
    {
        int ID = e.Data;
        // Only event data 0 rebuilds the numeric bar; any other ID is ignored.
        if (ID != 0)
        {
            return;
        }
        ProgressBar.CreatNumBar(MaxLength,
            (int)DataMgr.Instance.UserData.HeroPoint.StoreNum
            , (int)DataMgr.Instance.UserData.HeroPoint.CurrentNum);
    }

    /// <summary>
    /// 准备物品面板
    /// </summary>
    private void PrepareItemPanel(SpeedOrItemRelation info)
    {
        // Item mode passes itemParm as the JSON parameter. Queue mode builds a JSON with the type
        // and id, or with the march id and type, and then asks ItemMgr for each item category.
        // Most types load their own category first and the generic speedup category second.
        Hashtable ht = null;
        string parm = string.Empty;
        if (info.isItem)
        {
            // Only an exact empty string becomes "{}"; a null itemParm is passed through
            // unchanged.
            string temp = (info.itemParm == string.Empty) ? "{}" : info.itemParm;
            List<UIItem> item = ItemMgr.Instance.GetItemObjList(info.itemType, ItemGrid, temp);
            if (item.Count <= 0)
            {
                // The empty-state page opens with offset -80 here; CheckIsHaveItem checks the grid
                // again after its delay.
                DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_3", true, -80f);
            }
            CheckIsHaveItem();
            return;
        }
        BarInfo bar = info.barData;
        // Only Building and Develop bars get a free-finish entry, added to the grid before the
        // item lists.
        if(bar.Type == TimeQueueType.Building||bar.Type == TimeQueueType.Develop)
        {
            CreatFreeCDItemOnThisUI(bar);
        }
        switch (bar.Type)
        {
            case TimeQueueType.Building:
                ht = new Hashtable();
                // The same JSON string is passed to both category lookups below.
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("build_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            case TimeQueueType.Troop:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("troop_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            case TimeQueueType.Trap:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("trap_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            case TimeQueueType.Equip:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("equip_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            case TimeQueueType.Develop:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("reasearch_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            case TimeQueueType.Recover_Troop:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("recover_troop_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            // These two types have no own category and list only generic speedup items.
            case TimeQueueType.Recover_Trap:
            case TimeQueueType.Delete_Build:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
            // Recruit_Army lists only reserve_speed items, without the generic category.
            case TimeQueueType.Recruit_Army:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("reserve_speed", ItemGrid, parm);
                break;
            case TimeQueueType.March:
                ht = new Hashtable();
                // March bars are keyed by march_id and the integer march_type rather than by type
                // and id.
                ht.Add("march_id", bar.MarchBarInfo.marchID);
                ht.Add("march_type", (int)bar.MarchBarInfo.MType);
                parm = JsonMapper.ToJson(ht);
                if (bar.MarchBarInfo.MType == march_Type.resource_stay)
                {
                    ItemMgr.Instance.GetItemObjList("collection_speed", ItemGrid, parm);
                }
                else
                {
                    ItemMgr.Instance.GetItemObjList("march_time", ItemGrid, parm);
                }
                break;
            case TimeQueueType.Daily_Task_Speed_Up:
            case TimeQueueType.League_Task_Speed_Up:
            case TimeQueueType.Vip_Task_Speed_Up:
                ht = new Hashtable();
                ht.Add("type", NetUsefulTool.ConvertTimeQueueType(bar.Type));
                ht.Add("id", bar.BarID);
                parm = JsonMapper.ToJson(ht);
                ItemMgr.Instance.GetItemObjList("task_speedup", ItemGrid, parm);
                ItemMgr.Instance.GetItemObjList("speedup", ItemGrid, parm);
                break;
        }
        // Runs for every queue type, including types not in the switch, which add no items.
        CheckIsHaveItem();
    }

    /// <summary>
    /// 进度条完成关闭界面
    /// </summary>
    /// <param name="e"></param>
    private void BarFinishedClose(CoreEvent<BarInfo> e)
    {
        // Reacts only when the finished BarInfo equals (==) the one this bar shows; it then closes
        // the technology detail and list pages if they are open, and closes itself.
        if (ProgressBar.Bar_Value == e.Data)
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
            {
                UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
            }
            if (UIMgr.Instance.GetPage(EUIPage.UI_Technology) != null)
            {
                UIMgr.Instance.Close(EUIPage.UI_Technology);
            }
            Close_Page_Event();
        }
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClosePanel(GameObject go)
    {
        // Removing a delegate that was never added does nothing, so this is fine for item types
        // other than march_back.
        ItemMgr.op_Item_Handle -= Close_Page_Event;
        if (ProgressBar != null)
        {
            ProgressBar.StopMoveBar();
        }
        // Closes the empty-state page that PrepareItemPanel or CheckIsHaveItem may have opened.
        DataMgr.Instance.CloseSpacePage();
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
        {
            // If a technology detail page exists, it is shown again before this page closes.
            UIMgr.Instance.Show(EUIPage.UI_Technology_Details);
        }
        // Announces EID_Refresh_UI for UI_SpeedUp before Close(), so listeners run while this page
        // still exists.
        EventMgr.Instance.DispatchEvent<EUIPage>(
            new CoreEvent<EUIPage>(ECoreEventType.EID_Refresh_UI, EUIPage.UI_SpeedUp));
        Close();
    }

    //移除当前界面
    private void Close_Page_Event()
    {
        // Parameterless wrapper, so OnClosePanel can be attached to parameterless events and
        // called from code that has no GameObject.
        OnClosePanel(gameObject);
    }

    /// <summary>
    /// 于服务器通讯完成后刷新进度条
    /// </summary>
    /// <param name="e"></param>
    private void OnRefreshProgressBar(CoreEvent<int> e)
    {
        if (ProgressBar == null || ProgressBar.Bar_Value == null)
        {
            return;
        }
        // Refreshes only when the event's integer matches the shown bar's queue type cast to int.
        if ((int)ProgressBar.Bar_Value.Type == e.Data)
        {
            ProgressBar.RefreshMove(false);
        }
    }

    /// <summary>
    /// 判定当前的物品面板是否存在有效物品，不存在激活提示界面
    /// </summary>
    private void CheckIsHaveItem()
    {
        // Runs after a 0.01 s delay, so the check happens after this frame's grid changes. The
        // callback returns false on every path. It does nothing when the grid already has
        // children, so the empty-state page appears only for an empty list.
        TimerMgr.Instance.AddTimer(  
            () =>
            {
                if (ItemGrid == null)
                {
                    return false;
                }
                if (ItemGrid.transform.childCount > 0)
                {
                    return false;
                }
                if (uiData == null)
                {
                    return false;
                }
                if (uiData.isItem)
                {
                    if (string.IsNullOrEmpty(uiData.itemType))
                    {
                        return false;
                    }
                    string s = uiData.itemType;
                    if (s != null)
                    {
                        // Only res_7 shows a tip; march_back, vip_point and other item types show
                        // nothing when empty.
                        switch (s)
                        {
                            case "res_7":
                                //行动力提示
                                DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_3", true, -150f);
                                break;
                            case "march_back":
                                //召回部队
                                break;
                            case "vip_point":
                                break;
                        }
                    }
                }
                else
                {
                    if (uiData.barData == null)
                    {
                        return false;
                    }
                    var bar = uiData.barData;
                    // Recruit_Army uses no_item_tips_2 and the other listed types use
                    // no_item_tips_1; Delete_Build is not listed, so an empty Delete_Build list
                    // shows no tip.
                    switch (bar.Type)
                    {
                        case TimeQueueType.Building:
                        case TimeQueueType.Develop:
                        case TimeQueueType.Troop:
                        case TimeQueueType.Trap:
                        case TimeQueueType.Equip:
                        case TimeQueueType.Recover_Troop:
                        case TimeQueueType.Recover_Trap:
                        case TimeQueueType.Daily_Task_Speed_Up:
                        case TimeQueueType.League_Task_Speed_Up:
                        case TimeQueueType.Vip_Task_Speed_Up:
                            DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_1", true, -150f);
                            break;
                        case TimeQueueType.Recruit_Army:
                            DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_2", true, -150f);
                            break;
                        case TimeQueueType.March:
                            DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_1", true, -150f);
                            break;
                    }
                }
                return false;
            }
                , 0.01f, 0);//避免和进度条接受/取消的时间冲突 延迟一帧执行
    }

    private void AdvanceSpeedExpression(uint itemId, int useType)
    {
        // Applies an item's time reduction to the shown bar; item mode and march bars are left
        // alone.
        if (uiData.isItem)
            return;
        BarInfo info = uiData.barData;
        if (info == null)
            return;
        if (info.Type == TimeQueueType.March) return;

        // effect_value is the reduction in seconds; int.Parse throws if the table value is not an
        // integer.
        int ExpressionTimeDe = int.Parse(ItemMgr.Instance.ItemBagTableData[itemId.ToString()]["effect_value"]);
        // Example: Seconds 3600, PassSeds 600 and effect 300 give a remaining time of 3000 > 300,
        // so 2700 is passed below. With an effect of 3000 or more the method returns and neither
        // gold nor the bar changes here.
        if (info.Seconds - info.PassSeds <= ExpressionTimeDe)
            return;

        // useType 2 deducts the shop gold price locally; useType 1 instead reports the new bag
        // count after the time change.
        if (useType == 2)
        {
            long consumeGold =
                long.Parse(ItemMgr.Instance.ItemShopTableData[itemId.ToString()]["pricegold"]);
            // The difference is computed as long and then cast to int for UpdateUserGold.
            DataMgr.Instance.UpdateUserGold((int)(DataMgr.Instance.UserData.Gold - consumeGold));
            UIMgr.Instance.BroadcastGoldToUI();
        }
        DataMgr.Instance.InternalChangeTimeEffect(
            info.CGuID, info.Type, info.BarID
            , info.Seconds - info.PassSeds - ExpressionTimeDe);
        if (useType == 1)
        {
            EventSysteam.RaiseNotifyItemUpdata(itemId,
                ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId));
        }
    }

    //创建该界面上免费加速实例
    private void CreatFreeCDItemOnThisUI(BarInfo bar)
    {
        // Places the clone in the grid at zero local position and unit scale, then picks an
        // InstItemInfo mode.
        GameObject obj = Instantiate(m_tofinashItem.gameObject) as GameObject;
        obj.transform.parent = ItemGrid.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        FreetoFinashItem item = obj.GetComponent<FreetoFinashItem>();
        BarInfo info = bar;
        // In a league without help applied, the mode is 0. Otherwise, whether in a league with
        // help applied or not in a league, the mode is 1 for a remaining time ≤ AdvanceFinishTime,
        // 2 for ≤ 86400 s, and 3 above that. Example: 5000 s remaining with an AdvanceFinishTime
        // of 300 gives mode 2.
        if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
        {
            if (info.isHelpApplyed)
            {
                if (info.Seconds - info.PassSeds <= DataMgr.Instance.AdvanceFinishTime)
                {
                    item.InstItemInfo(1, info);
                }
                else if (info.Seconds - info.PassSeds <= daySec)
                {
                    item.InstItemInfo(2, info);
                }
                else
                {
                    item.InstItemInfo(3, info);
                }
            }
            else
            {
                item.InstItemInfo(0, info);
            }
        }
        else
        {
            if (info.Seconds - info.PassSeds <=
                       DataMgr.Instance.AdvanceFinishTime)
            {
                item.InstItemInfo(1, info);
            }
            else if (info.Seconds - info.PassSeds <= daySec)
            {
                item.InstItemInfo(2, info);
            }
            else
            {
                item.InstItemInfo(3, info);
            }
        }
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List);
    }

    private void ConnectLogic(CoreEvent<int> e)
    {
        // A successful reconnect closes the page, whatever the event data.
        Close_Page_Event();
    }
    #endregion
}
