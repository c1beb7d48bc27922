/*
 * Shows a two-tab window of alliance help requests: one tab for time help (curOperType 1) and one
 * for magic-card help (curOperType 2). Opening hides the alliance main page and offsets the main
 * menu, and Dispose reverses both. Turning a tab on sets curOperType and requests that tab's list;
 * the list comes back through EID_SetAllianceHelp and is turned into cloned rows, each tracked in
 * HelpItemList. Help buttons send give-help requests built in Cur_select_item and remove the rows
 * at once, while progress and count events update single bars and the tab badges. Nearly every
 * method branches on curOperType, so it must be set before rows are built.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIAllianceHelp : UIBase
{
    /// <summary>
    /// Ties one shown row to its help request. ItemHelpID finds the row for removal and progress
    /// updates, and MemberID decides whether the row counts toward help-all.
    /// </summary>
    private class HelpItemInfo
    {
        public ulong ItemHelpID;
        public ulong MemberID;
        public GameObject ItemObj;
        public mProgressBar ItemBar;
        /// <summary>
        /// Set only by SetMagicItem; Update_Magic_item_card_num reads it to look up owned and
        /// needed card counts again.
        /// </summary>
        public int config_id;
    }

    private UIButton Btn_Close;
    private UIToggle Tog_AllHelp;
    private UILabel tog_AllLabel;
    private UIToggle Tog_MagHelp;
    private UILabel tog_MagLabel;
    private UISlider RewardBar;
    private UILabel RewardNum;
    private UIGrid AlliItemGrid;
    private GameObject AHelpItem;
    private GameObject AMagicItem;
    private UIButton Btn_HelpAll;
    private GameObject m_Time_Help_spr;
    private UILabel m_Time_Help_Num;
    private GameObject m_Card_Help_spr;
    private UILabel m_Card_Help_Num;

    private readonly string UIAssetName = "AllianceHelpUI";
    //oper_Type,1为时间帮助，2为卡片帮助
    private int curOperType;
    private List<HelpItemInfo> HelpItemList = new List<HelpItemInfo>();
    /// <summary>
    /// Reused as the payload of each give-help request and cleared before every fill.
    /// </summary>
    private List<ulong> Cur_select_item = new List<ulong>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the window asset by name from the ui.ab bundle; onLoadRes receives the loaded
        // objects.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener with the same
        // handler; the pairs must stay in step or handlers stay attached after close.
        EventMgr.Instance.AddEventListener<List<AllianceHelpInfo>>(ECoreEventType.EID_SetAllianceHelp, OnSetHelpItem);
        EventMgr.Instance.AddEventListener<ulong>(ECoreEventType.EID_AllianHelpItemUpdate, OnUpdateHelpItem);
        // A plain delegate event rather than an EventMgr event, so it is detached with -= instead
        // of RemoveEventListener.
        EventSysteam.AllianceHelpMsg += SetRewardBar;
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_AllianceHelp_Update_Num, Update_Num);
    }

    protected override void fillContent()
    {
        // Hides the alliance main page while this window is open; Dispose shows it again through
        // the same method.
        Show_Hide_Page(false);
        InitFields();
        //curOperType为1为时间帮助，为2为魔法卡帮助
        curOperType = (int)m_Data;
        SetRewardBar();
        // Switching the matching tab on runs its change handler, and that handler sends the list
        // request, so no request is sent here directly.
        InitItemPanel();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<AllianceHelpInfo>>(ECoreEventType.EID_SetAllianceHelp, OnSetHelpItem);
        EventMgr.Instance.RemoveEventListener<ulong>(ECoreEventType.EID_AllianHelpItemUpdate, OnUpdateHelpItem);
        EventSysteam.AllianceHelpMsg -= SetRewardBar;
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_AllianceHelp_Update_Num, Update_Num);
    }

    protected override void afterFillContent()
    {
        
    }

    public override void Dispose()
    {
        // Restores the pages that fillContent hid before the fields are cleared.
        Show_Hide_Page(true);
        Btn_Close = null;
        Tog_AllHelp = null;
        Tog_MagHelp = null;
        AlliItemGrid = null;
        AHelpItem = null;
        Btn_HelpAll = null;
        HelpItemList.Clear();
        // After this the list is null; SetHelpItem and SetMagicItem create a new one if they run
        // later.
        HelpItemList = null;
        Cur_select_item.Clear();
        Cur_select_item = null;
        AMagicItem = null;
		m_Time_Help_spr = null;
        m_Time_Help_Num = null;
        m_Card_Help_spr = null;
        m_Card_Help_Num = null;
        base.Dispose();
    }

    //ui组件初始化
    private void InitFields()
    {
        Btn_Close = getElement<UIButton>("Title/btn_Close");
        Tog_AllHelp = getElement<UIToggle>("Toggle/btn_Bar");
        Tog_MagHelp = getElement<UIToggle>("Toggle/btn_Magic");
        AlliItemGrid = getElement<UIGrid>("Mid/ScrollView/Grid");
        // Row templates: each help entry clones one of these instead of using them directly.
        AHelpItem = getChild("AlliNumberItem").gameObject;
        AMagicItem = getChild("MagicHelpItem").gameObject;
        Btn_HelpAll = getElement<UIButton>("Bottom/Btn_HelpAll");
        tog_AllLabel = getElement<UILabel>("Toggle/btn_Bar/highLight/Label");
        tog_MagLabel = getElement<UILabel>("Toggle/btn_Magic/highLight/Label");

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("union_help_7");
        // Handlers are bound by method name strings, so renaming these methods means updating the
        // strings too.
        setButtonClickEvent(Btn_Close, this, "BtnEventClose");
        setButtonClickEvent(Btn_HelpAll, this, "BtnEventSendAllHelp");
        setToggleValueChangeEvent(Tog_AllHelp, this, "AllHelpToggleEvent",Tog_AllHelp.gameObject);
        setToggleValueChangeEvent(Tog_MagHelp, this, "MagHelpToggleEvent",Tog_MagHelp.gameObject);
        Tog_AllHelp.transform.Find("Label").GetComponent<UILabel>().text = I18N.T("union_help_10");//时间帮助
        Tog_MagHelp.transform.Find("Label").GetComponent<UILabel>().text = I18N.T("union_help_11");//魔法卡帮助
        Btn_HelpAll.transform.Find("Label").GetComponent<UILabel>().text = I18N.T("union_help_13");//一键全部帮助
      
        RewardBar = getElement<UISlider>("Top/TotalBar");
        RewardNum = getElement<UILabel>(RewardBar.transform, "lbl_Num");
        getElement<UILabel>(AHelpItem.transform, "Btn_Help/Label").text = I18N.T("24");
        getElement<UILabel>(AMagicItem.transform, "Btn_Help/Label").text = I18N.T("union_help_15");

        // Badge sprites under each tab; the two Update_*_Help_Num methods show or hide them from
        // the counts in UserData.
        m_Time_Help_spr = Tog_AllHelp.transform.FindChild("sprNum").gameObject;
        m_Time_Help_Num = getElement<UILabel>(m_Time_Help_spr.transform, "lbl_Num");
        m_Card_Help_spr = Tog_MagHelp.transform.FindChild("sprNum").gameObject;
        m_Card_Help_Num = getElement<UILabel>(m_Card_Help_spr.transform, "lbl_Num");

        Update_Time_Help_Num();
        Update_Card_Help_Num();
    }
    //UI按钮关闭事件
    private void BtnEventClose()
    {
        Close();
    }

    //时间帮助式的帮助窗口
    private void AllHelpToggleEvent(GameObject togObj)
    {
        UIToggle curTog = togObj.GetComponent<UIToggle>();
        // Runs on both on and off changes; only the tab that turns on sends a request.
        if (curTog.value)
        {
            curOperType = 1;
            // The request type passed is one less than curOperType: 0 asks for time help and 1 for
            // magic-card help.
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueHelplist_Resquest(DataMgr.Instance.UserData.UserID,
                DataMgr.Instance.LeagueData.SelfLeagueID, 0);
            // Resetting to zero makes the 0.1 s tween in SetRewardBar grow from empty for the new
            // tab.
            RewardBar.value = 0.0f;
            SetRewardBar();
        }
        else
        {
            // Clearing both the grid and HelpItemList keeps them in step, so the tab that turns on
            // next starts empty.
            AlliItemGrid.transform.RemoveAllChildImmediate();
            HelpItemList.Clear();
        }
    }

    //魔法卡帮助式的帮助窗口
    private void MagHelpToggleEvent(GameObject togObj)
    {
        UIToggle curTog = togObj.GetComponent<UIToggle>();
        if (curTog.value)
        {
            curOperType = 2;
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueHelplist_Resquest(DataMgr.Instance.UserData.UserID,
                DataMgr.Instance.LeagueData.SelfLeagueID, 1);
            RewardBar.value = 0.0f;
            SetRewardBar();
        }
        else
        {
            AlliItemGrid.transform.RemoveAllChildImmediate();
            HelpItemList.Clear();
        }

    }
    //获取联盟帮助奖励进度
    private void SetRewardBar()
    {
        // If curOperType is neither 1 nor 2, value stays zero and the bar tweens down to empty
        // with its labels unchanged.
        float value = 0.0f;
        if (curOperType == 1)
        {
            getElement<UILabel>("Top/lbl_Exp").text = I18N.T("union_help_9");
            tog_AllLabel.text = I18N.T("union_help_10");
            // Integer counts become a float ratio: ScheduleContribute 300 with MaxContribute 1000
            // gives 0.3, and the label reads the prefix followed by 300/1,000, since N0 groups
            // thousands by culture.
            value = NetMgr.Instance.UINetAlliaceMsg.HelpRewards.ScheduleContribute * 1.0f /
                    NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MaxContribute;
            RewardNum.text =string.Format("{0} {1:N0}/{2:N0}",I18N.T("union_176"),NetMgr.Instance.UINetAlliaceMsg.HelpRewards.ScheduleContribute,NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MaxContribute);
        }
        else if (curOperType == 2)
        {
            getElement<UILabel>("Top/lbl_Exp").text = I18N.T("union_help_12");
            tog_MagLabel.text = I18N.T("union_help_11");
            // Same ratio as the time tab, but built from MagicContribute against the shared
            // MaxContribute.
            value = NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MagicContribute * 1.0f /
                    NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MaxContribute;
            RewardNum.text =string.Format("{0} {1:N0}/{2:N0}",I18N.T("union_176"), NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MagicContribute, NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MaxContribute);
        }
        // Tweens from the bar's current value to the new ratio over 0.1 s instead of jumping.
        DG.Tweening.DOTween.To(() => RewardBar.value, x => RewardBar.value = x, value, 0.1f);
    }
    //初始化
    private void InitItemPanel()
    {
        // Values other than 1 or 2 switch on no tab, so no list request is sent.
        if (curOperType == 1)
        {
            Tog_AllHelp.value = true;
        }
        else if (curOperType == 2)
        {
            Tog_MagHelp.value = true;
        }
    }
    //设置帮助item
    private void OnSetHelpItem(CoreEvent<List<AllianceHelpInfo>> e)
    {
        //先擦入自己的item
        for (int i = 0; i < e.Data.Count; i++)
        {
            // The first pass puts the user's own entry at the top of the grid; the break keeps it
            // to one row even if several entries match.
            if (e.Data[i].Member_ID == DataMgr.Instance.UserData.UserID)
            {
                if (curOperType == 1)
                {
                    SetHelpItem(e.Data[i]);
                }
                else if (curOperType == 2)
                {
                    SetMagicItem(e.Data[i]);
                }
                break;
            }
        }
        //擦入他人的item
        for (int i = 0; i < e.Data.Count; i++)
        {
            // The second pass adds every other member's entry in list order. Rows are appended to
            // any already present; the grid is only emptied when a tab switches off.
            if (e.Data[i].Member_ID != DataMgr.Instance.UserData.UserID)
            {
                if (curOperType == 1)
                {
                    SetHelpItem(e.Data[i]);
                }
                else if (curOperType == 2)
                {
                    SetMagicItem(e.Data[i]);
                }
            }
        }
        // Called once after all rows are added, to lay out the grid and set the help-all button.
        RefreshHelpPanel();
    }
    //时间帮助列表
    private void SetHelpItem(AllianceHelpInfo hInfo)
    {
        HelpItemInfo curItemInfo = new HelpItemInfo();
        curItemInfo.ItemHelpID = hInfo.Help_ID;
        curItemInfo.MemberID = hInfo.Member_ID;
        // If the clone is null, the entry is still added to HelpItemList below, but with no
        // ItemObj or ItemBar.
        GameObject ItemObj = Object.Instantiate(AHelpItem) as GameObject;
        if (ItemObj != null)
        {
            getElement<UISprite>(ItemObj.transform, "spr_rank").spriteName = string.Format("Spr_LianMeng_{0}", hInfo.Rank);
            getElement<UILabel>(ItemObj.transform, "lbl_PName").text = hInfo.Member_Name;//成员名字
            getElement<UILabel>(ItemObj.transform, "lbl_HelpInfo").text = SetHelpContent(hInfo);//帮助信息
            // Each row gets its own mProgressBar, which OnUpdateHelpItem later advances through
            // ItemBar.
            mProgressBar m_Cur_Bar = ItemObj.transform.FindChild("TotalBar").gameObject.AddComponent<mProgressBar>();
            m_Cur_Bar.Bar_Block = ItemObj.transform.FindChild("TotalBar/spr_BarColor").GetComponent<UISprite>();
            m_Cur_Bar.Bar_MainText = ItemObj.transform.FindChild("TotalBar/lbl_Num").GetComponent<UILabel>();
            m_Cur_Bar.Bar_MainText.text = string.Format("{0}/{1}", hInfo.HelpContCur, hInfo.HelpContMax);
            m_Cur_Bar.InfoCurNum = hInfo.HelpContCur;
            m_Cur_Bar.InfoMaxNum = hInfo.HelpContMax;
            // Float casts avoid integer division: 2 of 5 helps sets the slider to 0.4 rather than
            // 0.
            ItemObj.transform.FindChild("TotalBar").GetComponent<UISlider>().value = (float)hInfo.HelpContCur / (float)hInfo.HelpContMax;
            curItemInfo.ItemBar = m_Cur_Bar;
            UIButton helpBtn = ItemObj.transform.FindChild("Btn_Help").GetComponent<UIButton>();
            //帮助他人
            if (hInfo.Member_ID != DataMgr.Instance.UserData.UserID)
            {
                //添加帮助点击事件
                EventDelegate bentDelegate = new EventDelegate(this, "BtnEventSendSingleHelp");
                // Slot 0 is filled with the request's Help_ID, which arrives as the helpID
                // argument of BtnEventSendSingleHelp.
                bentDelegate.parameters[0] = new EventDelegate.Parameter(hInfo.Help_ID);
                helpBtn.onClick.Add(bentDelegate);
                helpBtn.gameObject.SetActive(true);
            }
            else
            {
                helpBtn.gameObject.SetActive(false);
            }
            curItemInfo.ItemObj = ItemObj;
        }
        if (HelpItemList == null)
        {
            HelpItemList = new List<HelpItemInfo>();
        }
        HelpItemList.Add(curItemInfo);
        // Places the row under the grid; the layout is updated later by RefreshHelpPanel.
        UIUsefulTool.SetGridChild(ItemObj, AlliItemGrid.transform, true);
    }
    //魔法卡帮助列表
    private void SetMagicItem(AllianceHelpInfo hInfo)
    {
        HelpItemInfo curItemInfo = new HelpItemInfo();
        curItemInfo.ItemHelpID = hInfo.Help_ID;
        curItemInfo.MemberID = hInfo.Member_ID;
        // Saved so card counts can be read again after helping without rebuilding the row.
        curItemInfo.config_id = hInfo.ConfigID;
        GameObject ItemObj = Object.Instantiate(AMagicItem) as GameObject;
        if (ItemObj != null)
        {
            getElement<UISprite>(ItemObj.transform, "mbroder").spriteName =//魔法卡框架
                FGetTableValue.Get_magic_skill_Str((uint)hInfo.ConfigID, "frame");
            UIUsefulTool.Set_Magic_Card_Icon(ItemObj.transform.FindChild("mbroder"), (uint)hInfo.ConfigID);//魔法卡icon
            getElement<UILabel>(ItemObj.transform, "mbroder/lbl_lv").text = ConfigMgr.Instance.getValue(hInfo.ConfigID * 1000, "consumption", "magic_exp");//魔法卡等级
            getElement<UISprite>(ItemObj.transform, "spr_rank").spriteName = string.Format("Spr_LianMeng_{0}", hInfo.Rank);//帮助者的联盟rank
            getElement<UILabel>(ItemObj.transform, "lbl_PName").text = hInfo.Member_Name;//成员名字
            // Owned and needed card counts for this ConfigID feed both the lbl_MyNum label and the
            // button rule below.
            int itemCount = ItemMgr.Instance.GetHaveCountByItemID_CardItem((uint)hInfo.ConfigID);
            int itemNeedCount = DataMgr.Instance.Get_Need_Count_to_Update_By_Id((uint)hInfo.ConfigID);
            getElement<UILabel>(ItemObj.transform, "lbl_MyNum").text = string.Format("{0}{1}/{2}",
                I18N.T("union_50"), itemCount, itemNeedCount);
            mProgressBar m_Cur_Bar = ItemObj.transform.FindChild("TotalBar").gameObject.AddComponent<mProgressBar>();
            m_Cur_Bar.Bar_Block = ItemObj.transform.FindChild("TotalBar/spr_BarColor").GetComponent<UISprite>();
            m_Cur_Bar.Bar_MainText = ItemObj.transform.FindChild("TotalBar/lbl_Num").GetComponent<UILabel>();
            m_Cur_Bar.Bar_MainText.text = string.Format("{0}/{1}", hInfo.HelpContCur, hInfo.HelpContMax);
            m_Cur_Bar.InfoCurNum = hInfo.HelpContCur;
            m_Cur_Bar.InfoMaxNum = hInfo.HelpContMax;
            ItemObj.transform.FindChild("TotalBar").GetComponent<UISlider>().value = (float)hInfo.HelpContCur / (float)hInfo.HelpContMax;
            curItemInfo.ItemBar = m_Cur_Bar;
            UIButton helpBtn = ItemObj.transform.FindChild("Btn_Help").GetComponent<UIButton>();
            //帮助他人
            if (hInfo.Member_ID != DataMgr.Instance.UserData.UserID)
            {
                //帮助信息
                getElement<UILabel>(ItemObj.transform, "lbl_HelpInfo").text = string.Format(I18N.T("magic_name_42"),
                    I18N.T(FGetTableValue.Get_magic_skill_Str((uint)hInfo.ConfigID, "key_name")));
                // Another member's request can be helped only if the user owns at least one card
                // of that ConfigID; otherwise the button stays visible but disabled.
                if (itemCount > 0)
                {
                    //添加帮助点击事件
                    EventDelegate bentDelegate = new EventDelegate(this, "BtnEventSendSingleHelp");
                    bentDelegate.parameters[0] = new EventDelegate.Parameter(hInfo.Help_ID);
                    helpBtn.onClick.Add(bentDelegate);
                }
                else
                {
                    //如果数量不足，则不能帮助
                    setButtonDisable(helpBtn);
                }
                helpBtn.gameObject.SetActive(true);
            }
            //他人帮助自己
            else
            {
                // The user's own request shows the card name with a different prefix text and no
                // button.
                getElement<UILabel>(ItemObj.transform, "lbl_HelpInfo").text = string.Format("{0}{1}",
                    I18N.T("magic_name_56"), I18N.T(FGetTableValue.Get_magic_skill_Str((uint)hInfo.ConfigID, "key_name")));
                helpBtn.gameObject.SetActive(false);
            }
            curItemInfo.ItemObj = ItemObj;
        }
        if (HelpItemList == null)
        {
            HelpItemList = new List<HelpItemInfo>();
        }
        HelpItemList.Add(curItemInfo);
        UIUsefulTool.SetGridChild(ItemObj, AlliItemGrid.transform, true);
    }
    //设置帮助描述
    private string SetHelpContent(AllianceHelpInfo hInfo)
    {
        string ContentStr = string.Empty;
        if (curOperType == 1)
        {
            string curBtnStr = string.Empty;
            string curInfoStr = string.Empty;
            // The first part (level and name) is built only for Building and Develop, each read
            // from its own table; the other types leave it empty.
            switch (hInfo.BOperType)
            {
                case TimeQueueType.Building:
                    curBtnStr = string.Format(I18N.T("union_help_1"),
                        ConfigMgr.Instance.getValue(hInfo.ConfigID, "level", "city_building"),
                        I18N.T(ConfigMgr.Instance.getValue(hInfo.ConfigID, "key_name", "city_building")));
                    break;
                case TimeQueueType.Develop:
                    curBtnStr = string.Format(I18N.T("union_help_1"),
                        ConfigMgr.Instance.getValue(hInfo.ConfigID, "level", "Research"),
                        I18N.T(ConfigMgr.Instance.getValue(hInfo.ConfigID, "key_1", "Research")));
                    break;
            }
            // The action text covers two more types than the first switch; any unlisted type
            // leaves it empty.
            switch (hInfo.BOperType)
            {
                case TimeQueueType.Building:
                    curInfoStr = I18N.T("union_help_3");
                    break;
                case TimeQueueType.Develop:
                    curInfoStr = I18N.T("union_help_4");
                    break;
                case TimeQueueType.Recover_Troop:
                    curInfoStr = I18N.T("union_help_5");
                    break;
                case TimeQueueType.Recover_Trap:
                    curInfoStr = I18N.T("union_help_6");
                    break;
                default:
                    break;
            }

            // Joins both parts, so a Recover_Troop entry gets an empty first part and only its
            // action text.
            ContentStr = string.Format(I18N.T("union_help_2"), curBtnStr, curInfoStr);
        }
        else if (curOperType == 2)
        {
            ContentStr = string.Format(I18N.T("magic_name_42"),
                I18N.T(FGetTableValue.Get_magic_skill_Str((uint)hInfo.ConfigID, "key_name")));
        }
        return ContentStr;
    }
    //发送单个帮助
    private void BtnEventSendSingleHelp(ulong helpID)
    {
        // Sends a request with a one-element list holding just this ID.
        Cur_select_item.Clear();
        Cur_select_item.Add(helpID);
        NetMgr.Instance.UINetAlliaceMsg.Send_GiveLeagueHelp_Request(DataMgr.Instance.LeagueData.SelfLeagueID,
                                                                    Cur_select_item);
        // The row is removed locally right after sending, without waiting for a reply.
        RemoveHelpedItem(helpID);
        RefreshHelpPanel();
        if (curOperType == 2)
        {
            // After 0.2 s, re-reads owned card counts for the remaining magic rows; the method is
            // named by string, so renaming it breaks this call.
            Invoke("Update_Magic_item_card_num", 0.2f);
        }
    }
    //一键全部帮助
    private void BtnEventSendAllHelp()
    {
        // With no rows there is nothing to send and the button state is left as it is.
        if (HelpItemList == null || HelpItemList.Count == 0)
        {
            return;
        }
        Cur_select_item.Clear();
        for (int i = 0; i < HelpItemList.Count; i++)
        {
            // The user's own requests are skipped, matching the rows that have no help button.
            if (HelpItemList[i].MemberID != DataMgr.Instance.UserData.UserID)
            {
                Cur_select_item.Add(HelpItemList[i].ItemHelpID);
            }
        }
        // The request is sent only when at least one other member's row exists.
        if (Cur_select_item.Count > 0)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_GiveLeagueHelp_Request(DataMgr.Instance.LeagueData.SelfLeagueID,
                                                                        Cur_select_item);
        }
        RefreshHelpPanel();
        // Removes every row whose ID was just sent, using the IDs collected above.
        for (int i = 0; i < Cur_select_item.Count; i++)
        {
            RemoveHelpedItem(Cur_select_item[i]);
        }
        if (curOperType == 2)
        {
            Invoke("Update_Magic_item_card_num", 0.2f);
        }
    }
    //刷新帮助按钮界面
    private void RefreshHelpPanel()
    {
        // Lays out the grid again after rows are added or removed.
        AlliItemGrid.Reposition();
        if (curOperType == 1)
        {
            // In time mode, help-all is enabled only when some row belongs to another member: the
            // user's own row plus two others gives curNum 2 and enables it, while the user's own
            // row alone disables it.
            if (HelpItemList == null || HelpItemList.Count == 0)
            {
                setButtonDisable(Btn_HelpAll);
                return;
            }
            int curNum = 0;
            foreach (var curItem in HelpItemList)
            {
                if (curItem.MemberID != DataMgr.Instance.UserData.UserID)
                {
                    curNum++;
                }
            }
            if (curNum > 0)
            {
                setButtonEnable(Btn_HelpAll);
            }
            else
            {
                setButtonDisable(Btn_HelpAll);
            }
        }
        //如果是魔法帮助，则没有一键全部帮助
        else if (curOperType == 2)
        {
            setButtonDisable(Btn_HelpAll);
        }

    }
    //已帮助的item移除
    private void RemoveHelpedItem(ulong helpId)
    {
        // Only the first row with this ID is removed, and the break stops the loop before the
        // index shift from RemoveAt can matter. An unknown ID changes nothing.
        for (int i = 0; i < HelpItemList.Count; i++)
        {
            if (HelpItemList[i].ItemHelpID == helpId)
            {
                // The object is hidden before DestroyImmediate, and then its entry is removed so
                // the list no longer holds a destroyed object.
                HelpItemList[i].ItemObj.SetActive(false);
                Object.DestroyImmediate(HelpItemList[i].ItemObj);
                HelpItemList.RemoveAt(i);
                break;
            }
        }
    }
    //更新item的时间
    private void OnUpdateHelpItem(CoreEvent<ulong> e)
    {
        // There is no break, so every row with the given Help_ID is advanced.
        for (int i = 0; i < HelpItemList.Count; i++)
        {
            if (HelpItemList[i].ItemHelpID == e.Data)
            {
                mProgressBar curItemBar = HelpItemList[i].ItemBar;
                // The counter advances by one first and the ratio uses the new InfoCurNum. With 2
                // of 5 helps counted, the counter becomes 3 and the bar moves to 0.6.
                float barTime = (float)++curItemBar.InfoCurNum / (float)HelpItemList[i].ItemBar.InfoMaxNum;
                HelpItemList[i].ItemBar.TimeBarMove(barTime, 0);
            }
        }
    }

    //更新魔法卡icon的数量
    private void Update_Magic_item_card_num()
    {
        // Updates only the count label on each row; help buttons keep the enabled or disabled
        // state set when the row was built.
        for (int i = 0; i < HelpItemList.Count; i++)
        {
            int itemCount = ItemMgr.Instance.GetHaveCountByItemID_CardItem((uint)HelpItemList[i].config_id);
            int itemNeedCount = DataMgr.Instance.Get_Need_Count_to_Update_By_Id((uint)HelpItemList[i].config_id);
            getElement<UILabel>(HelpItemList[i].ItemObj.transform, "lbl_MyNum").text = string.Format("{0}{1}/{2}",
                I18N.T("union_50"), itemCount, itemNeedCount);
        }
    }

    private void Show_Hide_Page(bool _isShow)
    {
        // true shows the alliance main page and clears the main menu offset; false hides that page
        // and sets the offset.
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }

    private void Update_Time_Help_Num()
    {
        // The null check covers calls made before InitFields has set the badge or after Dispose
        // has cleared it.
        if (m_Time_Help_spr != null)
        {
            // The badge is shown only for a positive count; zero or less hides it.
            if (DataMgr.Instance.UserData.Alliance_TIME_HELP_NUM > 0)
            {
                m_Time_Help_spr.SetActive(true);
                m_Time_Help_Num.text = UnityEngineExtends.Format_Num(DataMgr.Instance.UserData.Alliance_TIME_HELP_NUM, 99, "...");
            }
            else
            {
                m_Time_Help_spr.SetActive(false);
            }
        }
    }

    private void Update_Card_Help_Num()
    {
        if (m_Card_Help_spr != null)
        {
            if (DataMgr.Instance.UserData.Alliance_CARD_HELP_NUM > 0)
            {
                m_Card_Help_spr.SetActive(true);
                m_Card_Help_Num.text = UnityEngineExtends.Format_Num(DataMgr.Instance.UserData.Alliance_CARD_HELP_NUM, 99, "...");
            }
            else
            {
                m_Card_Help_spr.SetActive(false);
            }
        }
    }

    private void Update_Num(CoreEvent<int> e)
    {
        // 1 refreshes the time-help badge and 2 the card-help badge, matching the curOperType
        // numbering; other values are ignored.
        switch (e.Data)
        {
            case 1:
                Update_Time_Help_Num();
                break;
            case 2:
                Update_Card_Help_Num();
                break;
        }
    }
}
