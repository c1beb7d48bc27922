/*
 * Drives a daily-task screen with a normal list layout and a tarot-card layout, and picks one of
 * them each time task data arrives. fillContent takes the TaskTypeDate passed to the page, and
 * OnInit caches UI elements, binds buttons and calls CreaterTaskData, which is also re-run
 * whenever an update event brings new data. Rows, the current-task progress bar, the reward popup
 * and the refresh-item popup all read the shared taskData, selectHeroId and countdown fields.
 * Start, reward and refresh actions go to DailyTaskMgr or ItemMgr as requests, and their results
 * return through the events registered in addEventListener. Several timers and one tween are kept
 * by id, so each can be replaced without leaving the old one running.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 日常任务
/// </summary>
public class UIDailyTask : UIBase
{
    /// <summary>
    /// Asset name that Open asks AssetsMgr to load from the "ui.ab" bundle.
    /// </summary>
    readonly string UIAssetName = "TaskEverydayUI";
    /// <summary>
    /// TimerMgr ids for the refresh countdown, the task progress countdown and the speed-up bar
    /// ticker. Each holds -1 while no timer has been registered, and each is removed before it is
    /// replaced.
    /// </summary>
    private int timerId = -1;
    private int barTimerId = -1;
    private int addBarTimerId = -1;

    private UILabel goldLabel;      //黄金钻石  这两个可能会动到//
    private UILabel title;          //标题文字//
    private UIButton refresh;       //刷新//
    private UILabel refreshTimer;  //刷新时间//

    private Transform taskItem;     //任务条目//
    private UITable taskGrid;       //任务列表grid//
    private Transform barParent;    //进度条父物体//
    private UISlider addSpeedBar; //加速进度条//
    private UIButton addSpeed;    //加速按钮//

    private UIButton close;       //关闭按钮//
    private Transform rewardItem;       //任务奖励界面
    public Transform maskItem;         //需要排除的对象
    private Transform cipherItem;    //塔罗牌的任务界面//
    private UITable cipherTaskGrid; //最下层的grid 赋予那两个任务条目//
    private UITable taskSpeedGrid;    //加速操作的grid//
    private UISlider cipherAddSpeedBar;    //加速操作的双排条 //
    private UIButton cipherAddSpeed;       //加速操作的加速按钮//
    private Transform cipherBarParent;   //双排条 //
    private UIWidget cipherMaskItem;    //塔罗条目      
    private Transform barMaskItem;       //塔罗加速双排条//

    private Transform midItem;         //主ui的上层背景物体
    private Transform cipherMidItem;   //塔罗ui的上层背景物体

    /// <summary>
    /// Task list for the page; fillContent sets it first, and UpTaskData replaces it; every row,
    /// bar and popup reads it at build or click time.
    /// </summary>
    private TaskTypeDate taskData;
    /// <summary>
    /// Seconds left until the task list refreshes; the refresh timer counts it down, and
    /// CreaterTaskData may write it back into new data.
    /// </summary>
    private int flush; //刷新剩余时间

    private Transform sureReward;    //点击关闭界面
    //**奖励界面获取*

    private UITable rewardTableByHero; //奖励界面带英雄的Grid
    private UITable rewardTable;       //奖励界面不带英雄的Grid 具体物品
    private Transform rewardItemIcon;  //奖励界面Icon
    private Transform rewardItemITitle; //奖励界面title
                                        //**奖励界面获取*
    private Transform cipherList;  //塔罗牌 

    /// <summary>
    /// Time-queue entry used by the speed-up button; it is looked up or created on click, and
    /// RefreshSpeedBar reads it afterwards.
    /// </summary>
    private BarInfo barInfo;     //用于处理加速//
    /// <summary>
    /// Tween that fills the current-task bar; its id is the slider itself, so pausing by id reaches
    /// any tween started on that slider.
    /// </summary>
    private Tween barTween;

    private Transform reloadTask;  //任务刷新界面//
    private UIScrollView taskView;  //点击任务滚动的view

    private Transform heroParent;
    private Transform userHero; //有英雄上阵的情况的UI界面//
    private Transform noUsreHero; //无英雄上阵的情况的UI界面//

    /// <summary>
    /// Description label of the extra special-reward row built by CreateReward; SelectHeroWorkTask
    /// rewrites its text, so it must have been built first.
    /// </summary>
    private UILabel special;   //夺宝概率的文本
    /// <summary>
    /// Base special-reward text, kept so that a chosen hero's bonus can be added to it without
    /// stacking.
    /// </summary>
    string rewardPo;

    /// <summary>
    /// Hero picked for the next task start; 0 means none. OperationTask sends it, and start, reward
    /// and time-update paths reset it to 0.
    /// </summary>
    private uint selectHeroId;

    private UISprite tipsIcon;
    private UILabel tipsState;
    private Transform tipsPop;      //塔罗牌提示

    private Transform explain;   //解释datile

    /// <summary>
    /// Maps each cipher id to its icon in the tarot strip, so a later "cipher obtained" event can
    /// recolor the matching icon.
    /// </summary>
    Dictionary<uint, UISprite> cipherDictionary; //塔罗牌hash
    
    public UIDailyTask()
    {
    }

    /// <summary>
    /// Starts the asynchronous load of the screen prefab; onLoadRes receives the loaded objects.
    /// </summary>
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
        // Every registration here has a matching removal in removeEventListener; adding one
        // without the other leaves a handler attached to a closed page.
        EventMgr.Instance.AddEventListener<TaskTypeDate>((uint)ECoreEventType.EID_Update_Daily_Task, UpTaskData); //任务总数据
        EventMgr.Instance.AddEventListener<int>((uint)ECoreEventType.EID_Update_Task_Fulfill_Time, UpTaskFulillTime);     //任务时间更新

        EventMgr.Instance.AddEventListener<List<TaskItemData>>((uint)ECoreEventType.EID_Show_Reward_Items, Show_Reward_Items); //展示奖励始终道具
        EventMgr.Instance.AddEventListener<uint>((uint)ECoreEventType.EID_Get_Daily_Task_Cipher, Show_Get_Task_Cipher);

        EventMgr.Instance.AddEventListener<EUIPage>((uint)ECoreEventType.EID_Refresh_UI, OnRefreshEffect);   //恢复加速特效

        EventSysteam.HeroChangeCommon_HeroSelect += SelectHeroWorkTask;  //选择英雄作业
        
        EventSysteam.CancelSelectHeroMsg += HideHeroInfo;   //隐藏英雄信息

        EventSysteam.UpdateUserGold += ShowGold;          //用户充值刷新金币

    }

    protected override void fillContent()
    {
        // The opening data must be a TaskTypeDate, because the cast throws on any other type; the
        // dictionary is created before OnInit because UpCipherState fills it.
        taskData = (TaskTypeDate)m_Data; //设施每日任务的总数据
        cipherDictionary = new Dictionary<uint, UISprite>();
        OnInit(); //初始化任务UI
    }

    protected override void handleLanguage()
    {
    }

    /// <summary>
    /// Mirrors addEventListener handler by handler, including the three EventSysteam delegates.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TaskTypeDate>((uint)ECoreEventType.EID_Update_Daily_Task, UpTaskData);
        EventMgr.Instance.RemoveEventListener<int>((uint)ECoreEventType.EID_Update_Task_Fulfill_Time, UpTaskFulillTime);

        EventMgr.Instance.RemoveEventListener<List<TaskItemData>>((uint)ECoreEventType.EID_Show_Reward_Items, Show_Reward_Items);
        EventMgr.Instance.RemoveEventListener<uint>((uint)ECoreEventType.EID_Get_Daily_Task_Cipher, Show_Get_Task_Cipher);
        EventMgr.Instance.RemoveEventListener<EUIPage>((uint)ECoreEventType.EID_Refresh_UI, OnRefreshEffect);

        EventSysteam.HeroChangeCommon_HeroSelect -= SelectHeroWorkTask;

        EventSysteam.CancelSelectHeroMsg -= HideHeroInfo;

        EventSysteam.UpdateUserGold -= ShowGold;
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    
    #region 绑定任务列表信息
    /// <summary>
    /// 绑定任务列表信息
    /// </summary>
    void OnInit()
    {
        // The charge button opens the recharge list through BtnGold_View, which is bound by its
        // name string.
        UIButton btnGold = this.getElement<UIButton>("Title/Btn_Charge");
        this.goldLabel = this.getElement<UILabel>(btnGold.transform, "Label");
        this.setButtonClickEvent(btnGold, this, "BtnGold_View");
        // The argument is ignored, because ShowGold always reads the current gold from user data.
        ShowGold(0);

        // Element binding must run before CreaterTaskData, because the task builders use the
        // cached fields.
        this.BindTask();
        this.BindTaskReward(); //绑定任务的奖励界面
        this.BindReloadTask(); //绑定任务的刷新界面

        CreaterTaskData();
    }

    //刷新普通UI任务
    void UpdateTask()
    {
        // Hides every existing row first, so rows left over from a longer list stay hidden after
        // the new list is placed.
        int total, i;
        for (total = taskGrid.transform.childCount, i = 0; i < total; i++)
        {
            taskGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The progress header and its mask are shown only while a task is running (curTask not 0).
        this.barParent.gameObject.SetActive(taskData.curTask != 0); 
        this.maskItem.gameObject.SetActive(taskData.curTask != 0);

        int listIndex = 0;

        // UI_Empty is closed on every rebuild and reopened just below when nothing is left to
        // show.
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        // TrueForAll returns true for an empty list, so an empty list, a null list and a list
        // whose tasks are all in state 3 all show the empty page and skip row building.
        if (taskData.taskDatas == null || taskData.taskDatas.TrueForAll(x=>x.taskState == 3))
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false, -60);
            return;
        }

        // Rows are filled in list order, skipping state-3 tasks, so a hidden task leaves no gap:
        // visible task n goes into grid child n+1.
        for (int taskIndex = 0; taskIndex < taskData.taskDatas.Count; taskIndex++)
        {
            TaskData data = taskData.taskDatas[taskIndex];
            if (data.taskState == 3)
            {
                continue;//不显示改任务
            }
            GameObject itemModle;
            // Child 0 of the grid is never reused as a task row; new rows are cloned from taskItem
            // only when no spare child exists.
            if (taskGrid.transform.childCount > (listIndex + 1))
            {
                itemModle = taskGrid.transform.GetChild(listIndex+1).gameObject;
            }
            else
            {
                itemModle = Instantiate(taskItem.gameObject) as GameObject;
                itemModle.transform.SetParent(taskGrid.transform, false);
            }
            itemModle.SetActive(true);
            this.CreateTaskItem(data, itemModle);
            listIndex++;
        }
        // Runs after the rows are built and finds the running task by curTask to drive the header
        // bar.
        this.ShowTaskBar(this.addSpeedBar, this.addSpeed, taskData.taskDatas.Find(x=>x.taskId == taskData.curTask));
        this.taskGrid.Reposition();
    }

    //更新塔罗牌作业
    void UpdataCipherTask()
    {
        // Same as UpdateTask, but for the tarot layout, whose header bar lives in a separate grid.
        this.cipherBarParent.gameObject.SetActive(taskData.curTask != 0); 
        this.barMaskItem.gameObject.SetActive(taskData.curTask != 0);

        // The mask widget is 271 tall while a task runs and 261 otherwise; taskSpeedGrid is
        // repositioned right after, so the new height takes effect.
        cipherMaskItem.height = taskData.curTask <= 0 ? 261: 271;  //右上角加速时height不同action//

        taskSpeedGrid.Reposition();

        int total, i;
        // Starts at index 2: the first two children of the tarot grid are fixed items and are
        // never hidden here or reused as rows.
        for (total = cipherTaskGrid.transform.childCount, i = 2; i < total; i++)
        {
            cipherTaskGrid.transform.GetChild(i).gameObject.SetActive(false);
        }

        int listIndex = 0;

        UIMgr.Instance.Close(EUIPage.UI_Empty);

        if (taskData.taskDatas == null || taskData.taskDatas.TrueForAll(x => x.taskState == 3))
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false, -60);
            return;
        }

        for (int taskIndex = 0; taskIndex < taskData.taskDatas.Count; taskIndex++)
        {
            TaskData data = taskData.taskDatas[taskIndex];
            if (data.taskState == 3)
            {
                continue;//不显示改任务
            }
            GameObject itemModle;
            // Visible task n uses child n+2, skipping the two fixed children, and clones taskItem
            // only when the grid has too few children.
            if (cipherTaskGrid.transform.childCount > (listIndex + 2))
            {
                itemModle = cipherTaskGrid.transform.GetChild(listIndex + 2).gameObject;
            }
            else
            {
                itemModle = Instantiate(taskItem.gameObject) as GameObject;
                itemModle.transform.SetParent(cipherTaskGrid.transform, false);
            }
            itemModle.SetActive(true);
            this.CreateTaskItem(data, itemModle);
            listIndex++;
        }

        this.ShowTaskBar(this.cipherAddSpeedBar, this.cipherAddSpeed, taskData.taskDatas.Find(x => x.taskId == taskData.curTask));
        this.cipherTaskGrid.Reposition();
        // Resets the scroll view so the rebuilt list is shown from its start position.
        taskView.ResetPosition();
    }

    //设置任务item
    void CreateTaskItem(TaskData data, GameObject itemModle)
    {
        // Naming the row by task id lets a row be found by id; rows are reused, so the name
        // changes with each rebuild.
        itemModle.name = data.taskId.ToString();    //任务框的名字

        //开始按钮
        UIButton btnStart = this.getElement<UIButton>(itemModle.transform, "BtnStart");
        UILabel workingText = this.getElement<UILabel>(itemModle.transform, "lbl_ING");
        btnStart.gameObject.SetActive(true);
        // Start is enabled only when no task is running. The running task's own row hides Start
        // and shows the in-progress label instead.
        btnStart.isEnabled = taskData.curTask == 0;

        //设置时间
        UILabel time = this.getElement<UILabel>(btnStart.transform, "Time_bg/lbl_Time");
        time.text = UIUsefulTool.FormatTimeStr(data.totalTime);
        //进行中
        workingText.gameObject.SetActive(false);
        this.getElement<UILabel>(btnStart.transform, "lbl_Start").text = I18N.T("task_daily_5");
        workingText.text = I18N.T("task_daily_13");
        if (data.taskId == taskData.curTask)
        {
            btnStart.gameObject.SetActive(false);
            workingText.gameObject.SetActive(true);
        }

        //领取奖励按钮设置
        UIButton btnReward = this.getElement<UIButton>(itemModle.transform, "BtnReward");
        btnReward.gameObject.SetActive(false);
        this.getElement<UILabel>(btnReward.transform, "lbl_reward").text = I18N.T("task_19");
        // State 2 shows a claim button. The click handler list is cleared first, because a reused
        // row would otherwise keep the handler of its earlier task.
        if (data.taskState == 2)
        {
            btnReward.gameObject.SetActive(true);
                btnReward.onClick.Clear();
            btnReward.onClick.Add(new EventDelegate(()=>
            {
                OperationTask(data, DailyTaskOperationType.GetReward);
            }));

        }
        //显示名称
        UILabel nameLbl = this.getElement<UILabel>(itemModle.transform, "lbl_Name");
        nameLbl.text = I18N.T(ConfigMgr.Instance.getValue((int)data.taskId, "key_name", "task_daily_base"));

        //显示其任务名称的icon
        UISprite icon = this.getElement<UISprite>(itemModle.transform, "Icon");
        // The icon name is built from the task's integer quality in the task_daily_base config;
        // int.Parse throws if that value is not an integer.
        icon.spriteName = string.Format("Icon_richang_{0}",int.Parse(ConfigMgr.Instance.getValue((int)data.taskId, "quality", "task_daily_base")));

        //每个条目都有click点击UI
        UIButton click = itemModle.GetComponent<UIButton>();
        click.onClick.Clear();
        // Clicking a row lowers the tarot strip's render queue to 3000 before opening the reward
        // popup; the popup's start and claim paths set it back to 4500.
        click.onClick.Add(new EventDelegate(()=>
        {
            if (cipherList)
            {
                cipherList.SetMaterialRenderQueue(3000);
            }
            ShowTaskReward(data);
        }));

        //具体物品的显示
        UISprite cipherIcon = this.getElement<UISprite>(itemModle.transform, "cipherIcon");
        UILabel spReward = this.getElement<UILabel>(itemModle.transform, "lbl_Reward");
        // Without a special reward, the name is moved to minus half the row height and the reward
        // line is hidden. With one, it sits 10 units higher, for example -60 versus -50 for a
        // 120-high row. Duration 0 makes the move immediate.
        if (string.IsNullOrEmpty(data.specialReward))
        {
            nameLbl.transform.DOLocalMoveY(-(itemModle.GetComponent<UIWidget>().height*0.5f), 0f,false);
            spReward.gameObject.SetActive(false);
        }
        else
        {
            // specialReward is a JSON array, and only the first entry's "Item" is named here.
            JsonData items = JsonMapper.ToObject(data.specialReward);
            int itemId = int.Parse(items[0]["Item"].ToString());
            spReward.text = string.Format("{0}{1}", I18N.T("task_daily_8"),I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag")));

            float propotion;
            // The base chance comes from the task config and falls back to 50 when the value is
            // not a float.
            if (!float.TryParse(ConfigMgr.Instance.getValue((int) data.taskId, "item_probability", "task_daily_base"), out propotion))
            {
                propotion = 50;
            }

            // Adds the hero's bonus in percent: config "30" plus a stored hero value of 25 gives
            // 30 + 0.25*100 = 55. A task with no matching hero adds 0.
            propotion += CreaterProperty(data.heroId, "special_success_ratio")*100;
            spReward.text += string.Format(I18N.T("task_daily_16"), propotion);


            spReward.gameObject.SetActive(true);


            UIUsefulTool.DisposeLabelClamp(spReward,null);

            nameLbl.transform.DOLocalMoveY(-(itemModle.GetComponent<UIWidget>().height * 0.5f-10), 0f, false);
        }




        cipherIcon.gameObject.SetActive(false);

        // The cipher badge is shown only for a positive cipherId, with its sprite taken from the
        // task_daily_cipher config.
        if (data.cipherId > 0)
        {
            cipherIcon.gameObject.SetActive(true);
            cipherIcon.spriteName = ConfigMgr.Instance.getValue((int)data.cipherId, "icon", "task_daily_cipher");
        }
 
        //作业按钮
        btnStart.onClick.Clear();
        btnStart.onClick.Add(new EventDelegate(() =>
        {
            OperationTask(data, DailyTaskOperationType.MakeTask);
        }));
    }

    void ShowTaskBar(UISlider bar, UIButton addSpeed, TaskData data)
    {
        // Does nothing when the slider is missing or the task id is not positive.
        if (!bar || data.taskId <= 0)
        {
            return;
        }
        int fulfill = data.leftTime;

        bar.value = 0;
        //开始作业黄条缓动
        bar.value = (data.totalTime - fulfill) * 1f / data.totalTime;
        // Pauses the previous fill tween before a new one is made, so two tweens never drive the
        // same bar.
        if (barTween != null)
        {
            DOTween.Pause(barTween.id);
        }
        barTween = DOTween.To(() => bar.value, x => bar.value = x, 1, fulfill);
        barTween.id = bar;

        UILabel nameLbl = this.getElement<UILabel>(bar.transform,"lbl_Name");
        UILabel timer = this.getElement<UILabel>(bar.transform, "lbl_Time");
        nameLbl.text = I18N.T(ConfigMgr.Instance.getValue((int)data.taskId, "key_name", "task_daily_base"));
        // Removes the previous countdown so that a single countdown updates the time label.
        if (barTimerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(barTimerId);
        }
        // Writes the remaining time, then decrements the captured fulfill value. It returns false,
        // ending the timer, once fulfill reaches 0 or the label is gone.
        barTimerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (!timer || fulfill <= 0)
            {
                return false;
            }
            timer.text = UIUsefulTool.FormatTimeStr(fulfill);
            fulfill--;
            return true;
        }, 0, 1, 0);


        // Handlers are cleared because this button is rebound every time the bar is shown.
        addSpeed.onClick.Clear();
        addSpeed.onClick.Add(new EventDelegate(() =>
        {
            OperationTaskData operation;
            operation = default(OperationTaskData);

            operation.taskType = this.taskData.taskType;
            operation.taskId = data.taskId;
            // Reads the live countdown at click time: with total 600 and 150 seconds still
            // counted, leftTime gets 450.
            operation.leftTime = data.totalTime - fulfill;

            TimeQueueType id = TimeQueueType.None;
            // Chooses the time-queue type by task type; any type not listed leaves None.
            switch (operation.taskType)
            {
                case DailyTaskType.DailyTask:
                    id = TimeQueueType.Daily_Task_Speed_Up;
                    break;
                case DailyTaskType.AllianceTask:
                    id = TimeQueueType.League_Task_Speed_Up;
                    break;
                case DailyTaskType.VipTask:
                    id = TimeQueueType.Vip_Task_Speed_Up;
                    break;

            }
            // Reuses an existing queue entry for this castle, type and task, and creates and
            // registers one only when none exists.
            barInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, id, operation.taskId);
            if (barInfo == null)
            {
                barInfo = new BarInfo(DataMgr.CCastleGuid, data.totalTime, operation);
                DataMgr.Instance.AddCityTimeQueue(barInfo);
            }
            // Lowers the tarot strip to render queue 3000 before the speed-up page opens;
            // OnRefreshEffect sets it back to 4500 when that page sends a refresh event.
            if (cipherList)
            {
                cipherList.SetMaterialRenderQueue(3000);
            }
            UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(barInfo));
        }));
    }

    //更新任务数据
    void UpTaskData(CoreEvent<TaskTypeDate> e)
    {
        // A null payload is ignored and the current data is kept.
        if (e.Data == null)
        {
            return;
        }
        taskData = e.Data;
        CreaterTaskData();
    }

    //更新任务时间
    void UpTaskFulillTime(CoreEvent<int> e)
    {
        // Applies the new remaining time to the running task, closes the reward popup, clears the
        // chosen hero and restarts the bar in whichever layout is active.
        TaskData data = taskData.taskDatas.Find(x => x.taskId == taskData.curTask);
        data.leftTime = e.Data;
        rewardItem.gameObject.SetActive(false);
        selectHeroId = 0;

        // Tarot data present means the tarot layout is showing, so that layout's bar is the one
        // restarted.
        if (taskData.tarot != null)
        {
            this.ShowTaskBar(this.cipherAddSpeedBar, this.cipherAddSpeed, data);
        }
        else
        {
            this.ShowTaskBar(this.addSpeedBar, this.addSpeed, data);
        }
    }

    #region 更新或者创建数据
    void CreaterTaskData()          //获得完成剩余时间
    {
        // While a countdown is running and the manager has not flagged a fresh time, the local
        // value overrides the incoming one. With flush 120, lefeFlush 300 and upTaskLeft false,
        // the data gets 120 and the count continues from there.
        if (flush != 0 && !DailyTaskMgr.Instance.upTaskLeft)
        {
            taskData.lefeFlush = flush;
        }

        // Both branches end with flush taken from the data, so the countdown always resumes from
        // taskData.lefeFlush.
        flush = taskData.lefeFlush;

        if (timerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(timerId);
        }
        // Replaces any earlier refresh countdown. It stops once flush reaches 0 or the label is
        // destroyed.
        timerId = TimerMgr.Instance.AddTimer(() =>   //绑定刷新剩余时间的进度条
        {
            if (flush <= 0 || !refreshTimer)
            {
                return false;
            }
            refreshTimer.text = string.Format(I18N.T("task_7"), UIUsefulTool.FormatTimeStr(flush));
            flush--;
            return true;
        });

        // Tarot data decides the layout: the Mid2 tarot panel with cipher cards, or the plain Mid1
        // list.
        if (taskData.tarot != null)    //10级以下的区分
        {
            cipherMidItem.gameObject.SetActive(true);
            this.midItem.gameObject.SetActive(false);
            UpdataCipherTask();
            DisposeTarot();
        }   //塔罗牌任务的初始化
        else
        {
            cipherMidItem.gameObject.SetActive(false);
            this.midItem.gameObject.SetActive(true);
            this.UpdateTask();
        }
    }

    #endregion


    //执行任务
    void OperationTask(TaskData data, DailyTaskOperationType operationType)
    {
        // Only operation type, task id and task type are filled; the chosen hero id goes to the
        // manager as a separate argument.
        OperationTaskData operation;
        operation = default(OperationTaskData);
        operation.operationType = operationType;
        operation.taskId = data.taskId;
        operation.taskType = taskData.taskType;
        DailyTaskMgr.Instance.Operation_Daily_Task_Request(operation, selectHeroId);
    }

    //展示任务可领取的奖励
    void ShowTaskReward(TaskData data)
    {
        rewardItem.gameObject.SetActive(true);

        // Clears both reward tables, because the popup is rebuilt from scratch for each task
        // clicked.
        rewardTable.transform.RemoveAllChild();
        rewardTableByHero.transform.RemoveAllChild();

        // The hero section appears only at user level 18 or above and only for tasks with a
        // special reward; otherwise the plain table is used.
        bool heroOpen = DataMgr.Instance.UserData.Level >= 18 && !string.IsNullOrEmpty(data.specialReward);
        userHero.gameObject.SetActive(heroOpen);
        noUsreHero.gameObject.SetActive(!heroOpen);

        Transform selectHeroInfo = this.getElement<Transform>(heroParent, "bg_Reward/heroInfo");
        UILabel  noHeroTip = this.getElement<UILabel>(heroParent, "bg_Reward/lbl_userHero");

        UILabel taskName = this.getElement<UILabel>(rewardItem, "Upper_Panel/BG_upper/Item_Info");
        taskName.text = I18N.T(ConfigMgr.Instance.getValue((int)data.taskId, "key_name", "task_daily_base"));

        taskName = this.getElement<UILabel>(rewardItem, "Upper_Panel/BG_bottom/Btn_Start/Time_bg/lbl_Time");
        taskName.text = UIUsefulTool.FormatTimeStr(data.totalTime);

        UISprite icon = this.getElement<UISprite>(rewardItem, "Upper_Panel/BG_upper/Icon");
        icon.spriteName = string.Format("Icon_richang_{0}", int.Parse(ConfigMgr.Instance.getValue((int)data.taskId, "quality", "task_daily_base")));

        UISprite ciherIcon = this.getElement<UISprite>(rewardItem, "Upper_Panel/BG_upper/Icon_Rune");

        ciherIcon.gameObject.SetActive(false);

        if (data.cipherId > 0)
        {
            ciherIcon.gameObject.SetActive(true);

            ciherIcon.spriteName = ConfigMgr.Instance.getValue((int) data.cipherId, "icon", "task_daily_cipher");//塔罗牌
        }

        noHeroTip.gameObject.SetActive(data.heroId == 0);
        noHeroTip.text = I18N.T("task_daily_12");

        selectHeroInfo.gameObject.SetActive(data.heroId != 0);

        // Assigning onClick replaces the earlier handler, so the hero slot always refers to the
        // task shown last. Tasks in state 1 or 2 refuse hero selection.
        UIEventListener.Get(heroParent.gameObject).onClick = go =>
        {
            if (data.taskState == 2 || data.taskState == 1) //再作业中 或者已完成 不允许选择英雄//
            {
                return;
            }
            HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.WorkTask;
            UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
        };



        // All sections go into the table chosen by heroOpen; the other table stays empty.
        UITable parent = heroOpen ? rewardTableByHero : rewardTable;

        // Passing the task id adds a chance row and sets special and rewardPo, which
        // SelectHeroWorkTask later rewrites.
        if (!string.IsNullOrEmpty(data.specialReward))
        {
            CreateReward(data.specialReward, I18N.T("task_daily_7"), parent,data.taskId);
        }
        if (!string.IsNullOrEmpty(data.reward))
        {
            CreateReward(data.reward, I18N.T("task_daily_9"), parent);
        }
        this.CreateTaskDes(I18N.T(ConfigMgr.Instance.getValue((int) data.taskId, "key_describe", "task_daily_base")),I18N.T("task_26"), parent);

        // Both tables are repositioned and the visible table's scroll view, found two levels up,
        // is reset to its start.
        rewardTable.Reposition();
        rewardTableByHero.Reposition();
        parent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        UIButton btnReward = this.getElement<UIButton>(rewardItem, "Upper_Panel/BG_bottom/Btn_reward");
        this.getElement<UILabel>(btnReward.transform, "lbl_reward").text = I18N.T("task_19");
        btnReward.onClick.Clear();
        btnReward.gameObject.SetActive(false);
        // Claiming is offered only in state 2. It sends the request, closes the popup, restores
        // render queue 4500 and clears both the local and the shared default hero ids.
        if (data.taskState == 2)
        {
            btnReward.gameObject.SetActive(true);
            btnReward.onClick.Add(new EventDelegate(()=>
            {
                OperationTask(data, DailyTaskOperationType.GetReward);
                rewardItem.gameObject.SetActive(false);
 
                if (cipherList)
                {
                    cipherList.SetMaterialRenderQueue(4500);
                }


                selectHeroId = 0;
                UIHeroChangeCommon.defaultHeroID = 0;
            }));
        }

        UIButton btnStart = this.getElement<UIButton>(rewardItem, "Upper_Panel/BG_bottom/Btn_Start");
        btnStart.onClick.Clear();
        this.getElement<UILabel>(btnStart.transform, "lbl_Start").text = I18N.T("task_daily_5");
        btnStart.gameObject.SetActive(false);
        // Start is shown only for state 0 and is disabled while a different task is running.
        // Pressing it sends the chosen hero with the request and then clears that choice.
        if (data.taskState == 0)
        {
            // isEnabled is set again for each task shown, so it only follows the current state.
            btnStart.isEnabled = !(taskData.curTask != 0 && taskData.curTask != data.taskId);
            btnStart.gameObject.SetActive(true);
            btnStart.onClick.Add(new EventDelegate(()=>
            {
                OperationTask(data, DailyTaskOperationType.MakeTask);
                if (cipherList)
                {
                    cipherList.SetMaterialRenderQueue(4500);
                }
 
                rewardItem.gameObject.SetActive(false);
                selectHeroId = 0;
                UIHeroChangeCommon.defaultHeroID = 0;
            }));
        }
    }
    /// <summary>
    /// 隐藏英雄信息

    /// </summary>
    void HideHeroInfo()
    {
        // Runs when hero selection is cancelled and shows the "no hero" tip again; selectHeroId is
        // left as it was.
        Transform selectHeroInfo = this.getElement<Transform>(heroParent, "bg_Reward/heroInfo");
        UILabel containHeroTip = this.getElement<UILabel>(heroParent, "bg_Reward/lbl_userHero");
        containHeroTip.gameObject.SetActive(true);
        selectHeroInfo.gameObject.SetActive(false);
    }

    #region 获取对象

    //任务界面
    void BindTask()
    {
        title = this.getElement<UILabel>("Title/lbl_Title");
        taskItem = this.getElement<Transform>("Mid2/TaskItem");
        barParent = this.getElement<Transform>("Mid1/Panel/Upper_BG");  //加速进度条父物体
        refresh = this.getElement<UIButton>("bottom/BG/Btn_Start");     //刷新按钮
        refreshTimer = this.getElement<UILabel>("bottom/BG/bg/lbl_time"); //刷新计时器label

        taskGrid = this.getElement<UITable>("Mid1/DragPanel/Panel/Grid");   //Grid物体
        addSpeedBar = this.getElement<UISlider>("Mid1/Panel/Upper_BG/ProgressBar");//加速黄条在普通作业
        addSpeed = this.getElement<UIButton>("Mid1/Panel/Upper_BG/Btn_Speed");  //加速按钮

        close = this.getElement<UIButton>("Title/btn_Back");
        // Looked up under the task grid, so this header is one of the grid's children and is not
        // treated as a task row.
        maskItem = this.getElement<Transform>(taskGrid.transform, "Upper_BG");
        taskView = this.getElement<UIScrollView>("Mid2/DragPanel/Panel");

        cipherItem = this.getElement<Transform>("Mid2/Panel/Grid/Mid_BG");
        cipherAddSpeed = this.getElement<UIButton>("Mid2/Panel/Grid/Upper_BG/Btn_Speed");
        cipherBarParent = this.getElement<Transform>("Mid2/Panel/Grid/Upper_BG");
        cipherAddSpeedBar = this.getElement<UISlider>("Mid2/Panel/Grid/Upper_BG/ProgressBar");   //加速黄条界面
        cipherTaskGrid = this.getElement<UITable>("Mid2/DragPanel/Panel/Grid");
        taskSpeedGrid = this.getElement<UITable>("Mid2/Panel/Grid");
        cipherMaskItem = this.getElement<UIWidget>(cipherTaskGrid.transform, "Mid_BG");
        barMaskItem = this.getElement<Transform>(cipherTaskGrid.transform, "Upper_BG");

        cipherMidItem = this.getElement<Transform>("Mid2");
        midItem = this.getElement<Transform>("Mid1");

        // taskData is already set by fillContent at this point, so the title follows the task
        // type.
        title.text = CreaterTitile();
        // Closes the empty-state page before closing this screen.
        close.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            this.Close();
        }));

        tipsPop = this.getElement<Transform>("Tips_POP/tips");
        tipsIcon = this.getElement<UISprite>("Tips_POP/tips/Icon");
        tipsState = this.getElement<UILabel>("Tips_POP/tips/Lbl_state");

        // Refresh opens the item popup instead of refreshing directly.
        refresh.onClick.Add(new EventDelegate(UserItemRefreshTask)); //刷新任务界面
        UILabel refreshWord = this.getElement<UILabel>(refresh.transform, "lbl_Start");
        refreshWord.text = I18N.T("task_daily_6");  // //刷新词条为文本换句话//

        refreshWord = this.getElement<UILabel>(cipherAddSpeed.transform, "Label");
        refreshWord.text = I18N.T("25");   //coin文本
        refreshWord = this.getElement<UILabel>(addSpeed.transform, "Label");    
        refreshWord.text = I18N.T("25");   //coin文本

        refreshWord = this.getElement<UILabel>("Bottom_Explain/Label");   //难度系数文本
        refreshWord.text = I18N.T("task_22");

        refreshWord = this.getElement<UILabel>("Tips_POP/tips/Lbl_info");         //塔罗牌当前状态
        refreshWord.text = I18N.T("task_25");

        refreshWord = this.getElement<UILabel>("Tips_POP/tips/Lbl_name");         //塔罗牌名字
        refreshWord.text = I18N.T("task_21");
    }
    //任务奖励界面
    void BindTaskReward()
    {
        rewardItem = this.getElement<Transform>("Pop_Task");   //奖励界面

        sureReward = this.getElement<Transform>(rewardItem, "BG_black"); //关闭界面

        userHero = this.getElement<Transform>(rewardItem, "Pop_DragPanel/usreHero");   //有英雄上阵
        noUsreHero = this.getElement<Transform>(rewardItem, "Pop_DragPanel/noHero");    //无英雄上阵

        rewardTable = this.getElement<UITable>(noUsreHero, "Panel/Grid");        //无英雄上阵的Grid

        rewardTableByHero = this.getElement<UITable>(userHero, "Panel/Grid");      //有英雄上阵的Grid

        heroParent = this.getElement<Transform>(userHero, "Hero_Item");        //英雄选择物体

        rewardItemIcon = this.getElement<Transform>(rewardItem, "Info/Item_Reward");    //奖励界面item
        rewardItemITitle = this.getElement<Transform>(rewardItem, "Info/Item_Title");   //奖励界面title

        explain = this.getElement<Transform>(rewardItem, "Info/Item_Explain"); //解释元素的item

        // Tapping the dark background closes the reward popup and clears the shared default hero
        // id, but not selectHeroId.
        UIEventListener.Get(sureReward.gameObject).onClick = go =>
        {  
            rewardItem.gameObject.SetActive(false);       
            UIHeroChangeCommon.defaultHeroID = 0;    //选择默认英雄清空
        };
    }
    //刷新界面
    void BindReloadTask()
    {
        reloadTask = this.getElement<Transform>("Pop_Reload");
        // Starts hidden; UserItemRefreshTask shows it.
        reloadTask.gameObject.SetActive(false);

        //关闭界面
        Transform close = this.getElement<Transform>(reloadTask, "BlackBg");
        UIEventListener.Get(close.gameObject).onClick = go =>
        {
            reloadTask.gameObject.SetActive(false);
            // After closing, the empty-state page is shown again if nothing is left to do,
            // matching the check used when the lists are built.
            if (taskData.taskDatas == null || taskData.taskDatas.TrueForAll(x => x.taskState == 3))
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false, -60);
            }
        };

        UILabel word = this.getElement<UILabel>(reloadTask, "TopPanle/BtnUse/Label");
        word.text = I18N.T("item_info_8");
        word = this.getElement<UILabel>(reloadTask, "TopPanle/BtnPurchase/Label");
        word.text = I18N.T("btn_buyandsue");
        word = this.getElement<UILabel>(reloadTask, "TopPanle/temp_BG/PosName");
        word.text = I18N.T("task_daily_6");
    }

    #region 塔罗牌
    //创建奖励物品
    void CreateReward(string reward, string titleDes, UITable rewardParent, uint taskId = 0)
    {
        // reward is a JSON array of objects with "Item" and "Count". A title row comes first, then
        // one icon row per entry.
        JsonData rewards = JsonMapper.ToObject(reward);

        GameObject titleItem = Instantiate(rewardItemITitle.gameObject) as GameObject;
        UILabel title = this.getElement<UILabel>(titleItem.transform, "lbl_Title");//奖励标题//
        title.text = titleDes;//"获得奖励

        titleItem.transform.SetParent(rewardParent.transform, false);
        // Each entry's icon, rarity frame, count badge and "name+count" text come from the
        // item_bag config.
        for (int i = 0; i < rewards.Count; i++)
        {
            int itemId = int.Parse(rewards[i]["Item"].ToString());
            int itemCount = int.Parse(rewards[i]["Count"].ToString());

            GameObject rewardItemIcon = Instantiate(this.rewardItemIcon.gameObject) as GameObject;
            rewardItemIcon.transform.SetParent(rewardParent.transform, false);
            string icon = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
            UISprite rItemIcon = this.getElement<UISprite>(rewardItemIcon.transform, "Icon");
            UILabel rItemDes = this.getElement<UILabel>(rewardItemIcon.transform, "lbl_Des");
            rItemIcon.gameObject.SetActive(true);
            rItemIcon.spriteName = icon;
            this.getElement<UISprite>(rewardItemIcon.transform, "Icon/bg0").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));

            Utils.CreateItemCount(this.getElement<UISprite>(rewardItemIcon.transform, "Icon/bg0"),
                ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()], false);
            rItemDes.text = string.Format("{0}+{1}", I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag")),
                itemCount);
            rewardItemIcon.transform.SetParent(rewardParent.transform, false);
        }

        // Only the special-reward call passes a task id. It adds one more row for the first item,
        // showing the task's base chance instead of a count.
        if (taskId > 0)
        {
            int itemId = int.Parse(rewards[0]["Item"].ToString());
            GameObject rewardItemIcon = Instantiate(this.rewardItemIcon.gameObject) as GameObject;

            string icon = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
            // Icon names beginning with "Item" use the Icon sprite, and any other name uses
            // Union_Icon.
            UISprite rItemIcon = icon.StartsWith("Item")
                ? this.getElement<UISprite>(rewardItemIcon.transform, "Icon")
                : this.getElement<UISprite>(rewardItemIcon.transform, "Union_Icon");
            rItemIcon.spriteName = icon;
            rItemIcon.transform.FindChild("bg0").GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
            
            Utils.CreateItemCount(rItemIcon.transform.FindChild("bg0").GetComponent<UISprite>(),
                ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()], false);
            rItemIcon.gameObject.SetActive(true);

            special = this.getElement<UILabel>(rewardItemIcon.transform, "lbl_Des");
            special.color = Color.white;
            // The text uses NGUI color markup ([rrggbb]…[-]) and is kept in rewardPo, so a hero
            // bonus can be appended to it later.
            rewardPo = string.Format("[381600]{0}[-]{1}%", I18N.T("d_special_success_ratio"), ConfigMgr.Instance.getValue((int) taskId, "item_probability", "task_daily_base"));
            special.text = rewardPo;
            rewardItemIcon.transform.SetParent(rewardParent.transform, false);
        }
    }

    void CreateTaskDes(string tips, string titleDes, UITable rewardParent)
    {
        GameObject titleItem = Instantiate(rewardItemITitle.gameObject) as GameObject;    //title//
        UILabel title = this.getElement<UILabel>(titleItem.transform, "lbl_Title");
        title.text = titleDes;
        titleItem.transform.SetParent(rewardParent.transform, false);

        // Clones the explanation template and adds it after its title row.
        Transform explainItem = Instantiate(explain) as Transform;


        UILabel disContent = this.getElement<UILabel>(explainItem, "bg_Reward/lbl_info");

        disContent.text = tips;

        explainItem.SetParent(rewardParent.transform, false);
    }

    //塔罗牌任务界面
    void DisposeTarot()
    {
        UIButton tarotExplian = this.getElement<UIButton>(cipherItem, "Btn_Question"); //解释按钮
        // The explanation tip follows the press state: it shows while held and hides on release.
        UIEventListener.Get(tarotExplian.gameObject).onPress = (go, state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("task_daily_17"), state, go.transform.position, TipDirection.Rb2Lt);
        };

        UISprite iconTarot = this.getElement<UISprite>(cipherItem, "ICON_Tarot");
        // Card sprite, text and name are looked up by the tarot card id in the task_daily_tarot
        // config.
        iconTarot.spriteName = ConfigMgr.Instance.getValue((int) this.taskData.tarot.cradId, "res_id", "task_daily_tarot");

        UILabel infoTarot = this.getElement<UILabel>(cipherItem, "Label_info");
        infoTarot.text = I18N.T(ConfigMgr.Instance.getValue((int) this.taskData.tarot.cradId, "comment_key", "task_daily_tarot"));

        UILabel nameTarot = this.getElement<UILabel>(cipherItem, "name_bg/Label_name");
        nameTarot.text = I18N.T(ConfigMgr.Instance.getValue((int) this.taskData.tarot.cradId, "key_name", "task_daily_tarot"));

        // Cached here; other methods check it before changing its render queue, because it stays
        // unset until a tarot layout has been built.
        cipherList = this.getElement<Transform>(cipherItem, "cipher");

        this.UpCipherState();
    }
    // 刷新塔罗牌的状态
    void UpCipherState()
    {
        // Child i is paired with ciphers[i], so the cipher list must have at least as many entries
        // as the strip has children. The strip starts at render queue 4500.
        int cipherLen = cipherList.childCount;
        cipherList.SetMaterialRenderQueue(4500);       
        for (int i = 0; i < cipherLen; i++)
        {
            UISprite icon = cipherList.GetChild(i).GetComponent<UISprite>();
            // State 1 shows the icon in white with its mask child; any other state shows it in
            // black without the mask.
            icon.spriteName = ConfigMgr.Instance.getValue((int) this.taskData.tarot.ciphers[i].cipherId, "icon", "task_daily_cipher");
            bool cipstate = this.taskData.tarot.ciphers[i].cipherState == 1; //判断是否已经获得或者已生效此次作业

            icon.color = !cipstate ? Color.black : Color.white;

            //*****塔罗牌Hash
            GameObject iconObj = icon.gameObject;
            iconObj.name = (this.taskData.tarot.ciphers[i].cipherId).ToString();
            // An indexer assignment, so rebuilding overwrites existing entries rather than
            // throwing on duplicate ids.
            cipherDictionary[this.taskData.tarot.ciphers[i].cipherId] = icon;
            //*****

            Transform mask = icon.transform.GetChild(0);
            mask.gameObject.SetActive(cipstate);

            Color gray = new Color(0.7f, 0.7f, 0.7f, 1.0f);


            // While pressed, the tip shows this cipher. Its state text and color come from the
            // value captured when the strip was built, and its icon color copies the icon's
            // current color.
            UIEventListener.Get(icon.gameObject).onPress = (go, state) =>
            {
                tipsPop.gameObject.SetActive(state);
                tipsState.text = !cipstate ? I18N.T("task_24") : I18N.T("task_23");//"塔罗牌获得状态：未激活":"塔罗牌获得状态：已生效";//
                tipsIcon.spriteName = icon.spriteName;
                tipsIcon.color = icon.color;
                tipsState.color = !cipstate ? gray : Color.green;
            };
        }
    }
    #endregion
    #endregion

    //刷新进度条信息
    void RefreshSpeedBar(int left, int total)
    {
        // Applies left at once and refreshes the bar object's movement if it has one.
        barInfo.UpdateBarTime(left);
        if (barInfo.BarObj)
        {
            barInfo.BarObj.RefreshMove(true);
        }

        if (addBarTimerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(addBarTimerId);
        }

        // Replaces any earlier ticker. Each tick passes left and then increments it; at total, or
        // once barInfo is null, it closes the speed-up page and stops. For left 10 and total 12,
        // it passes 10, then 11, then closes.
        addBarTimerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (left >= total || barInfo == null)
            {
                UIMgr.Instance.Close(EUIPage.UI_SpeedUp);
                return false;
            }

            // Post-increment: the value before the increment is the one passed.
            barInfo.UpdateBarTime(left++);
            return true;
        });
    }


    //刷新任务 使用道具//
    void UserItemRefreshTask()
    {
        reloadTask.gameObject.SetActive(true);
        uint itemId = 0;
        // Each task type has its own refresh item id; any other type leaves 0.
        switch (taskData.taskType)
        {
            case DailyTaskType.DailyTask:
                itemId = 14301;
                break;
            case DailyTaskType.AllianceTask:
                itemId = 14302;
                break;
            case DailyTaskType.VipTask:
                itemId = 14303;
                break;
        }

        UIMgr.Instance.Close(EUIPage.UI_Empty);
        UIButton userButton = this.getElement<UIButton>(reloadTask, "TopPanle/BtnUse"); //使用
        userButton.onClick.Clear();
        userButton.onClick.Add(new EventDelegate(() => //使用按钮//
        {
            ItemMgr.Instance.UseItem_Request(itemId, 1, "{}");
            reloadTask.gameObject.SetActive(false);
        }));

        UIButton buyUse = this.getElement<UIButton>(reloadTask, "TopPanle/BtnPurchase");
        buyUse.onClick.Clear();
        buyUse.onClick.Add(new EventDelegate(() => //使用和购买按钮//
        {
            ItemMgr.Instance.buyitem_use_Request(1, itemId, 1, "{}");
            reloadTask.gameObject.SetActive(false);
        }));

        // Shows Use when at least one item is in the bag, and Buy-and-use otherwise.
        uint haveNum = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
        bool isInBag = haveNum != 0;

        userButton.gameObject.SetActive(isInBag);
        buyUse.gameObject.SetActive(!isInBag);

        UISprite icon = this.getElement<UISprite>(reloadTask, "TopPanle/Icon_Prop"); //使用物品的icon
        UISprite frame = this.getElement<UISprite>(reloadTask, "TopPanle/Icon_Prop/Frame");


        icon.spriteName = ConfigMgr.Instance.getValue((int) itemId, "icon", "item_bag");    //icon图片//
        frame.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue((int) itemId, "rare", "item_bag"));//框架图片//

        Utils.CreateItemCount(frame, ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()], false);

        UILabel numLabel = this.getElement<UILabel>(reloadTask, "TopPanle/Icon_Prop/Label");
        numLabel.text = string.Format(I18N.T("move_6"), haveNum);//剩余数目总数//

        UILabel itemName = this.getElement<UILabel>(reloadTask, "TopPanle/Label_Name");
        itemName.text = I18N.T(ConfigMgr.Instance.getValue((int)itemId, "key_name", "item_bag"));

        UILabel itemInfo = this.getElement<UILabel>(reloadTask, "TopPanle/Label_Info");
        itemInfo.text = I18N.T(ConfigMgr.Instance.getValue((int)itemId, "key_description", "item_bag"));

        UILabel price = this.getElement<UILabel>(buyUse.transform, "Bg_Black/Label_Price");
        // The price is the raw pricegold value from the item_shop config.
        price.text = ConfigMgr.Instance.getValue((int) itemId, "pricegold", "item_shop");
    }

    //选择可执行作业的英雄//
    void SelectHeroWorkTask(proto.new_message.HeroInfo selectHeroInfo)
    {
        Transform selectHeroInfoTransform = this.getElement<Transform>(heroParent, "bg_Reward/heroInfo");
        UILabel containHeroTip = this.getElement<UILabel>(heroParent, "bg_Reward/lbl_userHero");
        containHeroTip.gameObject.SetActive(false);
        selectHeroInfoTransform.gameObject.SetActive(true);

        containHeroTip.text = I18N.T("task_daily_12");
        UILabel heroName = this.getElement<UILabel>(selectHeroInfoTransform, "lbl_Name");
        heroName.text = selectHeroInfo.heroName;

        UILabel heroInfo = this.getElement<UILabel>(selectHeroInfoTransform, "lbl_Info");
        heroInfo.color = Color.white;

        // Stored so that the next start request carries this hero.
        selectHeroId = selectHeroInfo.heroID;
        // This is the hero's stored ratio, as a percentage.
        float propotion = CreaterProperty(selectHeroInfo.heroID, "special_success_ratio")*100;
        heroInfo.text = string.Format(I18N.T("task_daily_11"), propotion);

        // Builds on rewardPo rather than on the label's current text, so picking again replaces
        // the bonus instead of stacking it: "…50%" with 25 gives "…50%+25%".
        special.text = string.Format("{0}[00f600]+{1}%[-]", rewardPo, propotion);//"+25%"
        UISprite heroIcon = this.getElement<UISprite>(heroParent, "bg_Reward/Icon");
        heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(selectHeroInfo.heroFace);
    }

    void Show_Get_Task_Cipher(CoreEvent<uint> e)
    {
        // Ids not in the strip are ignored; a known id turns its icon white.
        if (cipherDictionary.ContainsKey(e.Data))
        {
            cipherDictionary[e.Data].color = Color.white;
        }
    }
    /// <summary>
    /// Returns the first stored hero value whose key starts with attribute, scaled by 0.01, so 25
    /// becomes 0.25. An unknown hero or a missing key gives 0.
    /// </summary>
    public static float CreaterProperty(uint heroId, string attribute)
    {
        float baifen = 0;
        if (!HeroMgr.Instance.HeroProperty.ContainsKey(heroId))
        {
            return baifen;
        }
        Dictionary<int, Dictionary<string, int>> propertys = HeroMgr.Instance.HeroProperty[heroId];
        foreach (var item in propertys)//获得英雄属性
        {
            foreach (KeyValuePair<string, int> pro in item.Value)
            {
                // A prefix match, so a longer key starting with the same text also matches.
                if (pro.Key.StartsWith(attribute))
                {
                    baifen = pro.Value;
                    return baifen*0.01f;
                }

            }

        }

        return baifen;
    }
    //创建顶部title
    string CreaterTitile()
    {
        string title = string.Empty;
        // Chooses the title key by task type, and returns an empty string for any other type.
        switch (taskData.taskType)
        {
            case DailyTaskType.DailyTask:
                title = I18N.T("task_daily_1");
                break;
            case DailyTaskType.AllianceTask:
                title = I18N.T("task_daily_2");
                break;
            case DailyTaskType.VipTask:
                title = I18N.T("task_daily_3");
                break;
        }
        return title;
    }

    void Show_Reward_Items(CoreEvent<List<TaskItemData>> e)
    {
        if (e.Data == null)
        {
            return;
        }
        // Converts each reward entry to the item-use struct, casting id and count to uint, and
        // shows all of them in one award display.
        List<ItemMgr.ItemStrByItemUse> items = new List<ItemMgr.ItemStrByItemUse>();
        for (int i = 0, max = e.Data.Count; i < max; i++)
        {
            ItemMgr.ItemStrByItemUse itemStr;
            itemStr = default(ItemMgr.ItemStrByItemUse);

            itemStr.ItemId = (uint)e.Data[i].itemId;
            itemStr.ItemCount = (uint)e.Data[i].itemNum;
            itemStr.ItemType = e.Data[i].itemType;
            items.Add(itemStr);

        }
        UIMgr.Instance.ShowAward(items);
    }

    //显示金钱数目
    void ShowGold(int gold)
    {
        // Uses "N0": whole number with group separators, for example 12345 becomes "12,345",
        // depending on culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    void BtnGold_View()
    {
        // OnInit binds this method only by the name string given to setButtonClickEvent, so
        // renaming it requires changing that string.
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }
    /// <summary>
    /// 刷新界面特效显示
    /// </summary>
    void OnRefreshEffect(CoreEvent<EUIPage> e)
    {
        // Restores the tarot strip to render queue 4500 when the speed-up page sends a refresh,
        // reversing the 3000 set before it opened.
        if (e.Data == EUIPage.UI_SpeedUp && cipherList)
        {
            cipherList.SetMaterialRenderQueue(4500);
        }
    }
}
#endregion 
