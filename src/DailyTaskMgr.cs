/*
 * Keeps the client's daily-task state for each task type and exchanges it with the game server.
 * Full task lists come from Daily_Task_Response, which opens the daily task page, or from
 * Up_Daily_Task_Data, which broadcasts an update. Both pass through CreaterTaskData into the
 * taskDatas cache, keyed by task type. Successful operation replies edit that cached list, re-sort
 * it and dispatch an update. Brief summaries live in briefDatas, each with a timer counting
 * leftFlush down, and every brief request first removes those timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;
using LitJson;

/// <summary>
/// Summary for one task type, built by Task_Brief_Response. timer holds the handle from TimerMgr so
/// that Get_Task_Brief_Request can remove it before the next refresh.
/// </summary>
public class TaskBriefData
{
    public DailyTaskType taskType;
    public int leftFlush;
    public uint surplus;
    public uint reward;
    public uint doing;
    public int timer;
    public TatotCard tarot;
}

/// <summary>
/// Built by CreateTatotCard, which leaves ciphers ordered by cipherState from highest to lowest.
/// </summary>
public class TatotCard
{
    public uint cradId;
    public List<Cipher> ciphers;
}

/// <summary>
/// One instance per task type is cached in DailyTaskMgr.taskDatas and changed in place by later
/// responses, so a UI holding it sees those changes.
/// </summary>
public class TaskTypeDate
{
    public DailyTaskType taskType;
    public int lefeFlush;
    public List<TaskData> taskDatas;
    public uint curTask;
    public TatotCard tarot;
}

public class DailyTaskMgr
{
    private static DailyTaskMgr inst;
    Dictionary<uint, TaskTypeDate> taskDatas;
    /// <summary>
    /// Keyed by task id. An entry is reused and overwritten by each successful operation response
    /// for that task.
    /// </summary>
    Dictionary<uint, OperationTaskData> operationTaskDatas;
    public Dictionary<uint, TaskBriefData> briefDatas;

    DailyTaskType selectTaskType;
    /// <summary>
    /// Set to false by a full request or an operation reply, and to true once a pushed update has
    /// been applied.
    /// </summary>
    public bool upTaskLeft;

    private DailyTaskMgr()
    {
        taskDatas = new Dictionary<uint, TaskTypeDate>();
        operationTaskDatas = new Dictionary<uint, OperationTaskData>();
        briefDatas = new Dictionary<uint, TaskBriefData>();
    }

    /// <summary>
    /// Lazily created on first access, with no locking.
    /// </summary>
    public static DailyTaskMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new DailyTaskMgr();
            }

            return inst;
        }
    }

    /// <summary>
    /// The type is remembered so that Up_Daily_Task_Data later broadcasts only updates for the type
    /// last requested.
    /// </summary>
    public void Get_Daily_Task_Request(DailyTaskType taskType)
    {
        c2s_daily_task_request msg = new c2s_daily_task_request();
        msg.taskType = (uint)taskType;
        selectTaskType = taskType;
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_daily_task_request>(msg);
        upTaskLeft = false;
        NetMgr.Instance.SendMessageToGameSvr(3507, pkt, Daily_Task_Response);
    }

    public void Daily_Task_Response(byte[] msg)
    {
        s2c_daily_task_response response = Serialize.Gamelogic_Deserialize<s2c_daily_task_response>(msg);
        // The old card is cleared because CreaterTaskData assigns tarot only when the response
        // carries one. Without this, a card from an earlier response would stay on the reused
        // cached object.
        if (taskDatas.ContainsKey(response.taskType))
        {
            taskDatas[response.taskType].tarot = null;
        }

        TaskTypeDate dailyData = CreaterTaskData(response);
        if (dailyData == null) return;
        UIMgr.Instance.Open(EUIPage.UI_Daily_Task, dailyData);
    }

    /// <summary>
    /// Parses the same message as Daily_Task_Response but does not open a page. It also refreshes
    /// the briefs afterwards.
    /// </summary>
    public void Up_Daily_Task_Data(byte[] msg)
    {
        s2c_daily_task_response response = Serialize.Gamelogic_Deserialize<s2c_daily_task_response>(msg);
        if (taskDatas.ContainsKey(response.taskType))
        {
            taskDatas[response.taskType].tarot = null;
        }

        TaskTypeDate dailyData = CreaterTaskData(response);
        if (dailyData == null) return;
        upTaskLeft = true;
        if (dailyData.taskType == selectTaskType)
        {
            EventMgr.Instance.DispatchEvent<TaskTypeDate>(new CoreEvent<TaskTypeDate>(ECoreEventType.EID_Update_Daily_Task, dailyData));
        }

        Get_Task_Brief_Request();
    }

    /// <summary>
    /// 任务相关操作(接取，完成，放弃)
    /// </summary>
    public void Operation_Daily_Task_Request(OperationTaskData operationType, uint heroId = 0)
    {
        // heroId defaults to 0 when the caller gives none. The reply is handled by
        // Operation_Daily_Task_Response.
        c2s_dailytask_op_request request = new c2s_dailytask_op_request();
        request.taskType = (uint)operationType.taskType;
        request.op = (uint)operationType.operationType;
        request.taskid = operationType.taskId;
        request.hero_id = heroId;
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_dailytask_op_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(3509, pkt, Operation_Daily_Task_Response);
    }

    void Operation_Daily_Task_Response(byte[] msg)
    {
        s2c_dailytask_op_response response = Serialize.Gamelogic_Deserialize<s2c_dailytask_op_response>(msg);
        // error_id 0 means success. Any other value is only logged, and no cached state changes.
        if (response.error_id == 0)
        {
            OperationTaskData data;
            if (!operationTaskDatas.TryGetValue(response.taskid, out data))
            {
                data = new OperationTaskData();
            }

            data.operationType = (DailyTaskOperationType)response.op;
            data.taskId = response.taskid;
            data.taskType = (DailyTaskType)response.taskType;
            data.leftTime = response.leftTime;
            operationTaskDatas[data.taskId] = data;

            if (taskDatas.ContainsKey(response.taskType))
            {
                // The task is taken out of the list first. MakeTask adds it back with new state,
                // GetReward leaves it out, and any other operation value also leaves it out of the
                // cached list.
                TaskData taskData = taskDatas[response.taskType].taskDatas.Find(x => x.taskId == data.taskId);
                taskDatas[response.taskType].taskDatas.Remove(taskData);
                upTaskLeft = false;
                switch (data.operationType)
                {
                    // Claiming also requests fresh briefs and shows the parsed reward and special
                    // reward items. A cipher event is sent only when the task carries a cipherId
                    // above zero.
                    case DailyTaskOperationType.GetReward:
                        Get_Task_Brief_Request();
                        taskData.taskState = (uint)DataType.TaskState.None;
                        EventMgr.Instance.DispatchEvent<List<TaskItemData>>(new CoreEvent<List<TaskItemData>>(ECoreEventType.EID_Show_Reward_Items, CreaterTaskItemData(taskData.reward, response.special_reward)));
                        if (taskData.cipherId > 0)
                        {
                            EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_Get_Daily_Task_Cipher, taskData.cipherId));
                        }
                        break;
                    // The accepted task becomes curTask and is re-added as Doing, taking the
                    // server's leftTime. A BarInfo with the task's totalTime is then queued on the
                    // castle's city time queue.
                    case DailyTaskOperationType.MakeTask:
                        taskDatas[response.taskType].curTask = response.taskid;
                        taskData.taskState = (uint)DataType.TaskState.Doing;
                        taskData.leftTime = response.leftTime;
                        taskDatas[response.taskType].taskDatas.Add(taskData);
                        BarInfo barInfo = new BarInfo(DataMgr.CCastleGuid, taskData.totalTime, data);
                        DataMgr.Instance.AddCityTimeQueue(barInfo);
                        break;
                }

                // Re-sorting is needed because a re-added task sits at the end of the list, after
                // the tasks that can still be accepted.
                taskDatas[response.taskType].taskDatas = SortTaskDatas(taskDatas[response.taskType].taskDatas);
                EventMgr.Instance.DispatchEvent<TaskTypeDate>(new CoreEvent<TaskTypeDate>(ECoreEventType.EID_Update_Daily_Task, taskDatas[response.taskType]));
            }
        }
        else
        {
            Debug.LogError(string.Format("Operation Daily Task Request error id is {0}", response.error_id));
        }
    }
    
    /// <summary>
    /// 请求简要信息
    /// </summary>
    public void Get_Task_Brief_Request()
    {
        // Old timers must be removed before clearing. Otherwise their callbacks would find the new
        // entries of the same type and decrement leftFlush again, so the countdown would run
        // faster.
        Dictionary<uint, TaskBriefData>.Enumerator iter = briefDatas.GetEnumerator();
        while (iter.MoveNext())
        {
            TimerMgr.Instance.RemoveTimer(iter.Current.Value.timer);
        }
        briefDatas.Clear();

        c2s_dailytask_brief_request request = new c2s_dailytask_brief_request();
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_dailytask_brief_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(3511, pkt, Task_Brief_Response);
    }

    public void Task_Brief_Response(byte[] msg)
    {
        // An empty or null payload is ignored, and no update events are sent.
        if (msg == null || msg.Length <= 0) return;
        s2c_dailytask_brief_response response = Serialize.Gamelogic_Deserialize<s2c_dailytask_brief_response>(msg);
        for (int i = 0; i < response.barefData.Count; i++)
        {
            DailyTaskBriefData barefData = response.barefData[i];
            TaskBriefData data = new TaskBriefData()
            {
                taskType = (DailyTaskType)barefData.taskType,
                leftFlush = barefData.leftFlush,
                surplus = barefData.surplus,
                reward = barefData.reward,
                doing = barefData.doing
            };

            if (barefData.tarot != null)
            {
                data.tarot = CreateTatotCard(barefData.tarot);
            }

            briefDatas[barefData.taskType] = data;
            // The callback returns false once the entry is gone or leftFlush has reached zero.
            // Otherwise it subtracts one and returns true. For example, a leftFlush of 2 gives 2→1
            // (true), then 1→0 (true), then false.
            data.timer = TimerMgr.Instance.AddTimer(() =>
            {
                if (!briefDatas.ContainsKey(barefData.taskType)) return false;
                if (briefDatas[barefData.taskType].leftFlush <= 0) return false;
                briefDatas[barefData.taskType].leftFlush--;
                return true;
            }, 0, 1);
        }

        // Both events are dispatched only after every brief entry and its timer are in place.
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Type_Daily_Task, true));
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State, 5));
    }

    TatotCard CreateTatotCard(TarotCard tarotCard)
    {
        TatotCard card = new TatotCard();
        card.cradId = tarotCard.tarotID;
        card.ciphers = new List<Cipher>();
        for (int i = 0; i < tarotCard.cipher.Count; i++)
        {
            TatotCipher tatotCipher = tarotCard.cipher[i];
            Cipher cipher = new Cipher()
            {
                cipherId = tatotCipher.cipherID,
                cipherState = tatotCipher.cipherState,
            };
            card.ciphers.Add(cipher);
        }

        // The comparer never returns 0, and higher cipherState comes first. For example, states 0,
        // 2, 1 end as 2, 1, 0. Ciphers with equal states have no fixed order.
        card.ciphers.Sort(delegate (Cipher a, Cipher b)
        {
            return a.cipherState > b.cipherState ? -1 : 1;
        });


        return card;
    }

    /// <summary>
    /// Returns null when no brief has been received for that type.
    /// </summary>
    public TaskBriefData GetBriefData(DailyTaskType taskType)
    {
        TaskBriefData data = null;
        briefDatas.TryGetValue((uint)taskType, out data);
        return data;
    }

    /// <summary>
    /// 创建任务数据
    /// </summary>
    TaskTypeDate CreaterTaskData(s2c_daily_task_response response)
    {
        // The cached instance is reused. Its task list is replaced only when the response has at
        // least one task, so an empty response keeps the previous list and only re-sorts it.
        TaskTypeDate dailyData;
        if (!taskDatas.TryGetValue(response.taskType, out dailyData))
        {
            dailyData = new TaskTypeDate();
        }

        dailyData.taskType = (DailyTaskType)response.taskType;
        dailyData.curTask = response.curTask;
        dailyData.lefeFlush = response.leftFlush;

        if (response.taskData != null && response.taskData.Count > 0)
        {
            dailyData.taskDatas = new List<TaskData>();
            for (int i = 0; i < response.taskData.Count; i++)
            {
                DailyTaskData serverData = response.taskData[i];
                
                TaskData taskData = new TaskData()
                {
                    taskId = serverData.taskid,
                    cipherId = serverData.cipherID,
                    leftTime = serverData.leftTime,
                    reward = serverData.reward,
                    specialReward = serverData.special_reward,
                    taskState = serverData.taskState,
                    totalTime = serverData.totalTime,
                    heroId = serverData.hero_id,
                };

                // quality comes from the task_daily_base config table. int.Parse throws if the
                // stored value is not an integer.
                taskData.quality = int.Parse(ConfigMgr.Instance.getValue(serverData.taskid, "quality", "task_daily_base"));
                dailyData.taskDatas.Add(taskData);
            }
        }

        if (dailyData.taskDatas != null)
        {
            dailyData.taskDatas = SortTaskDatas(dailyData.taskDatas);
        }

        if (response.tarot != null)
        {
            dailyData.tarot = CreateTatotCard(response.tarot);
        }

        taskDatas[response.taskType] = dailyData;
        return dailyData;
    }

    /// <summary>
    /// The order is Reward, then Complete, then Doing, then None. Because FindAll keeps the input
    /// order, only the None group is reordered: by quality descending, then taskId descending. For
    /// example, (quality 3, id 5), (3, 7), (4, 2) becomes (4, 2), (3, 7), (3, 5). Tasks in any
    /// other state are dropped.
    /// </summary>
    List<TaskData> SortTaskDatas(List<TaskData> taskDatas)
    {
        //已完成
        List<TaskData> taskDatas4 = new List<TaskData>();
        List<TaskData> tempList = taskDatas.FindAll(x => { return x.taskState == (uint)DataType.TaskState.Reward; });
        //未完成(有接取等待时间)
        List<TaskData> taskDatas2 = taskDatas.FindAll(x => { return x.taskState == (uint)DataType.TaskState.Complete; });
        List<TaskData> taskDatas3 = taskDatas.FindAll(x => { return x.taskState == (uint)DataType.TaskState.Doing; });
        //可接受
        List<TaskData> taskDatas1 = taskDatas.FindAll(x => { return x.taskState == (uint)DataType.TaskState.None; });
        taskDatas1.Sort(delegate (TaskData a, TaskData b) 
        {
            return a.quality > b.quality ? -1 : (a.quality == b.quality && a.taskId > b.taskId ? -1 : 1);
        });
        // The caller's list is emptied here, so callers must assign the returned list, as every
        // call in this class does.
        taskDatas.Clear();
        taskDatas4.AddRange(tempList);
        taskDatas4.AddRange(taskDatas2);
        taskDatas4.AddRange(taskDatas3);
        taskDatas4.AddRange(taskDatas1);
        return taskDatas4;
    }

    /// <summary>
    /// Regular reward items come first, followed by special ones. A null or empty string adds
    /// nothing.
    /// </summary>
    List<TaskItemData> CreaterTaskItemData(string reward, string specialReward)
    {
        List<TaskItemData> dataList = new List<TaskItemData>();
        if (!string.IsNullOrEmpty(reward))
        {
            CreaterTaskItemData(dataList, reward);
        }

        if (!string.IsNullOrEmpty(specialReward))
        {
            CreaterTaskItemData(dataList, specialReward);
        }

        return dataList;
    }

    /// <summary>
    /// The reward string must be a JSON array whose elements have Item, Count and ItemType fields.
    /// Item and Count are parsed with int.Parse.
    /// </summary>
    void CreaterTaskItemData(List<TaskItemData> datas, string reward)
    {
        JsonData rewardJson = JsonMapper.ToObject(reward);
        for (int i = 0; i < rewardJson.Count; i++)
        {
            TaskItemData data = new TaskItemData()
            {
                itemId = int.Parse(rewardJson[i]["Item"].ToString()),
                itemNum = int.Parse(rewardJson[i]["Count"].ToString()),
                itemType = ItemMgr.Instance.GetItemTypeByType(rewardJson[i]["ItemType"].ToString())
            };
            datas.Add(data);
        }
    }
}
