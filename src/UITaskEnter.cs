/*
 * Task entry page with four panels: empire, daily, alliance and VIP. After loading, fillContent
 * titles the page, binds the return button and initialises each panel. The empire panel reads
 * DataMgr's TaskMgr, while the other three go through UpTaskState with DailyTaskMgr brief data,
 * which fills counts, the reward badge and cipher icons and starts a countdown timer whose id is
 * kept in timerInts. Event handlers re-request data on reconnect, refresh the empire panel on page
 * updates and rebuild the three daily-type panels on daily-task updates.
 */
using UnityEngine;
using System.Collections.Generic;


//任务入口UItaskenter

public class UITaskEnter : UIBase {
    #region Field
    /// <summary>
    /// Asset loaded from the ui.ab bundle in Open.
    /// </summary>
    readonly string UIAssetName = "TaskEnterUI";

    Transform m_empire;
    Transform m_VIP;
    Transform m_league;
    Transform m_day;
    /// <summary>
    /// Ids returned by TimerMgr.AddTimer in UpTaskState. They are removed on daily-task updates and
    /// when the return button closes the page.
    /// </summary>
    List<int> timerInts;
    #endregion

    #region UI virtual/abstract functions
    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos) {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each registration must have a matching RemoveEventListener with the same type argument and
    /// handler in removeEventListener.
    /// </summary>
    protected override void addEventListener() {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Page, Update_Page);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Type_Daily_Task, Update_DailyTask);
    }

    /// <summary>
    /// Runs from Init after the listeners are added, and again from Show when new data arrives.
    /// Each run starts a fresh timer list and rebuilds every panel.
    /// </summary>
    protected override void fillContent() {
        timerInts = new List<int>();
        InitFields();
    }

    protected override void handleLanguage() {
    }

    protected override void removeEventListener() {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ConnectLogic);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Page, Update_Page);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Type_Daily_Task, Update_DailyTask);
    }

    protected override void afterFillContent() {
    }

    public override void Dispose() {
        base.Dispose();
    }
    #endregion

    #region Functions

    void InitFields() {
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_1");
        // The return button binds OnClosePanel by name, so that string must match the method.
        setButtonClickEvent(getChild("Top/Btn_Return").GetComponent<UIButton>(), this, "OnClosePanel");

        // 任务帝国
        InitImpire();
        // 每日任务
        InitDay();
        // 联盟任务
        InitLeague();
        // VIP任务
        InitVIP();
    }

    void InitImpire() {
        m_empire = getChild("empire");
        m_empire.FindChild("lbl_Title").GetComponent<UILabel>().text =I18N.T("task_2");
        // UIEventListener.Get adds a listener if needed; assigning onClick replaces any earlier
        // handler on the panel.
        UIEventListener.Get(m_empire.gameObject).onClick = ButtonClick_empire;
        Update_Impire();
    }

    void Update_Impire() {
        // A non-zero recommended task id fills task_6 with that task's localised key_name from the
        // task_empire table. Zero shows the fixed task_20 text.
        if(DataMgr.Instance.TaskMgr.Get_Rec_Task() != 0)
            m_empire.FindChild("des/lbl_des").GetComponent<UILabel>().text = string.Format(I18N.T("task_6"), I18N.T(ConfigMgr.Instance.getValue(DataMgr.Instance.TaskMgr.Get_Rec_Task(), "key_name", "task_empire")));
        else m_empire.FindChild("des/lbl_des").GetComponent<UILabel>().text = I18N.T("task_20");

        //完成任务（稀有）展示
        if (DataMgr.Instance.TaskMgr.Finish_Task_E.Count == 0) {
            m_empire.FindChild("spr_Finish").gameObject.SetActive(false);
        }
        else {
            // The badge label is a fixed localised key and shows whenever any finished empire task
            // exists; the list's size is not displayed.
            Transform _reward = m_empire.FindChild("spr_Finish");
            string _count = I18N.T("magic_name_51");
            _reward.Find("lbl_Count").GetComponent<UILabel>().text = _count;
            _reward.gameObject.SetActive(true);
        }
    }

    void InitDay() {
        m_day = getChild("day");
        m_day.FindChild("lbl_Title").GetComponent<UILabel>().text =I18N.T("task_3");
        UIEventListener.Get(m_day.gameObject).onClick = ButtonClick_day;
        // Brief data may be null, in which case UpTaskState leaves the panel as the prefab set it.
        UpTaskState(m_day, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.DailyTask));
    }

    void InitLeague() {
        m_league = getChild("league");
        m_league.FindChild("lbl_Title").GetComponent<UILabel>().text =I18N.T("task_4");
        UIEventListener.Get(m_league.gameObject).onClick = ButtonClick_league;
        UpTaskState(m_league, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.AllianceTask));
    }

    void InitVIP() {
        m_VIP = getChild("VIP");
        m_VIP.FindChild("lbl_Title").GetComponent<UILabel>().text =I18N.T("task_5");
        UIEventListener.Get(m_VIP.gameObject).onClick = ButtonClick_VIP;
        UpTaskState(m_VIP, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.VipTask));
    }

    /// <summary>
    /// Old countdown timers are removed first so two timers never write to the same label; then the
    /// three daily-type panels are rebuilt.
    /// </summary>
    void Update_DailyTask(CoreEvent<bool> e) {
        for (int i = 0; i < timerInts.Count; i++) {
            TimerMgr.Instance.RemoveTimer(timerInts[i]);
        }
        UpTaskState(m_day, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.DailyTask));
        UpTaskState(m_league, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.AllianceTask));
        UpTaskState(m_VIP, DailyTaskMgr.Instance.GetBriefData(DailyTaskType.VipTask));
    }

    /// <summary>
    /// Fills one daily-type panel. Example: reward 0 and surplus 3 show the tips group with task_8
    /// formatted with 3 and hide the finish badge. A reward above 0 hides the tips group and shows
    /// the badge instead.
    /// </summary>
    void UpTaskState(Transform taskItem, TaskBriefData briefData) {
        if (briefData == null)
            return;

        UILabel lblCount = getElement<UILabel>(taskItem, "tips/lbl_Count");
        lblCount.text = string.Format(I18N.T("task_8"), briefData.surplus);

        // Asking for Transform returns the child's own Transform.
        Transform spr_Reward = getElement<Transform>(taskItem, "spr_Finish");
        if (briefData.reward > 0) {
            lblCount.transform.parent.gameObject.SetActive(false);
            string _rare_count = I18N.T("magic_name_51");
            spr_Reward.Find("lbl_Count").GetComponent<UILabel>().text = _rare_count;
            spr_Reward.gameObject.SetActive(true);
        }
        else {
            lblCount.transform.parent.gameObject.SetActive(true);
            spr_Reward.gameObject.SetActive(false);
        }

        // lblCount is reassigned before the lambda is built, so the timer captures the des label,
        // not the tips label.
        lblCount = getElement<UILabel>(taskItem, "des/lbl_des");
        // The callback writes the refresh countdown from briefData.leftFlush into the label. It
        // returns false once the label is gone or leftFlush is not positive, and true otherwise.
        int timerIndex = TimerMgr.Instance.AddTimer(() =>
        {
            if (lblCount == null || briefData.leftFlush <= 0)
                return false;

            lblCount.text = string.Format(I18N.T("task_7"), UIUsefulTool.FormatTimeStr(briefData.leftFlush));
            return true;
        }, 0f, 1f, 0f);
        // Keeping the id is what lets Update_DailyTask and OnClosePanel remove this timer.
        timerInts.Add(timerIndex);

        // Both cipher blocks start hidden, so they stay hidden when there is no tarot data.
        Transform cipherDes = getElement<Transform>(taskItem, "cipher");
        Transform cipherInfo = getElement<Transform>(taskItem, "Info");
        cipherDes.gameObject.SetActive(false);
        cipherInfo.gameObject.SetActive(false);

        // Info is shown first and hidden again by any inactive cipher. Example: states 1, 0, 1
        // hide Info and blacken the second icon. An empty cipher list keeps the cipher block
        // hidden but shows Info with empty text.
        if (briefData.tarot != null && briefData.tarot.ciphers != null) {
            cipherInfo.gameObject.SetActive(true);
            getElement<UILabel>(cipherInfo, "lbl_des").text = string.Empty;

            getElement<UILabel>(cipherDes, "lbl_des").text = I18N.T("task_21");
            for (int i = 0; i < briefData.tarot.ciphers.Count; i++) {
                Cipher cipher = briefData.tarot.ciphers[i];
                // Icons start at child index 1, so cipher i uses child i+1; the cipher block needs
                // one more child than there are ciphers.
                UISprite icon = cipherDes.GetChild(i + 1).GetComponent<UISprite>();
                icon.color = Color.white;

                if (cipher.cipherState == 0) {
                    cipherInfo.gameObject.SetActive(false);    // 有未激活暗号时不显示奖励详情
                    icon.color = Color.black;
                }

                cipherDes.gameObject.SetActive(true);
                icon.spriteName = ConfigMgr.Instance.getValue(cipher.cipherId, "icon", "task_daily_cipher");
            }
        }
    }

    /// <summary>
    /// After a reconnect, both the empire task data and the daily brief data are requested again.
    /// </summary>
    void ConnectLogic(CoreEvent<int> connect) {
        NetMgr.Instance.UINetMsgTask.Empire_Task_request();
        DailyTaskMgr.Instance.Get_Task_Brief_Request();
    }

    /// <summary>
    /// Only the empire panel depends on this event; the daily-type panels refresh through
    /// Update_DailyTask.
    /// </summary>
    void Update_Page(CoreEvent<bool> e) {
        Update_Impire();
    }

    #endregion

    #region UI Click Event
    void ButtonClick_empire(GameObject go) {
        UIMgr.Instance.Open(EUIPage.UI_TaskEmpire);
    }

    /// <summary>
    /// A click only sends the request for that task type; nothing is opened here.
    /// </summary>
    void ButtonClick_day(GameObject go) {
        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.DailyTask);
    }

    void ButtonClick_league(GameObject go) {
        // Without an alliance (LeagueID 0 or less), the join popup opens with MainMenu as its
        // entry, and no request is sent.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID <= 0) {
            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;
            UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
            return;
        }

        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.AllianceTask);
    }

    void ButtonClick_VIP(GameObject go) {
        // Both VIP level and VIP time must be positive; otherwise a notification is shown and no
        // request is sent.
        if (DataMgr.Instance.UserData.VIPLv <= 0 || DataMgr.Instance.UserData.VIPTime <= 0) {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_18"));
            return;
        }

        DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.VipTask);
    }

    /// <summary>
    /// Timers are removed before Close so none keep writing to this page's labels.
    /// </summary>
    void OnClosePanel(GameObject go) {
        for (int i = 0; i < timerInts.Count; i++) {
            TimerMgr.Instance.RemoveTimer(timerInts[i]);
        }
        Close();
    }
    #endregion
}
