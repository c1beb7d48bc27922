/*
 * Tracks empire-task ids on the client: tasks in progress, finished tasks, in-progress ids grouped
 * by their task_empire type, and a cur/need progress pair per id. Callers add and remove ids as
 * tasks change. Get_Rec_Task then picks from the in-progress list by config priority, and
 * Task_Guid_ByID routes a task id to the guide, daily-task or UI action for its type.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class TaskMgr
{

    #region Value



    //消耗的黄金上限
    public int Low_Level = 5;
    public int Low_second = 5;
    public int High_Level = 15;
    public int High_second = 30;
    //存储主线任务   简单已经完成的任务以及正在做的任务
    public List<uint> Finish_Task_E = new List<uint>();
    /// <summary>
    /// Get_Rec_Task chooses from this list. Task_Dic_E holds the same ids grouped by config type,
    /// each group kept in ascending order; ids with an unknown type are left out of the groups.
    /// </summary>
    public List<uint> Doing_Task_E = new List<uint>();
    public Dictionary<int, List<uint>> Task_Dic_E = new Dictionary<int, List<uint>>();

    /// <summary>
    /// Progress (cur, need) for both in-progress and finished ids, overwritten whenever a task is
    /// added again.
    /// </summary>
    public Dictionary<uint, Vctor2> Task_Data = new Dictionary<uint, Vctor2>();

    #endregion

    #region function
    /// <summary>
    /// 获得当前机制推荐的任务
    /// </summary>
    /// <returns></returns>
    public uint Get_Rec_Task()
    {
        // 0 stands for no recommendation when nothing is in progress.
        if (Doing_Task_E.Count == 0)
        {
            return 0;
        }
        if (Doing_Task_E.Count == 1)
        {
            return Doing_Task_E[0];
        }

        // Picks the task with the smallest priority value. On a tie the later task wins, because
        // an equal value also replaces the current pick: priorities 3, 1, 1 give index 2.
        int index = 0;
        int high = Get_Task_Priority(Doing_Task_E[0]);
        int _next = 0;
        for (int i = 1; i < Doing_Task_E.Count; i++)
        {
            _next = Get_Task_Priority(Doing_Task_E[i]);
            if (high < _next)
            {
                continue;
            }
            else
            {
                index = i;
                high = _next;
            }
        }


        return Doing_Task_E[index];
    }

    /// <summary>
    /// 添加正在做的任务   types  任务类型
    /// </summary>
    /// <param name="_id"></param>
    public void Add_Task_To_Doing(uint _id, proto.new_message.EmpireTaskData _info)
    {
        // The id and its progress are stored before the type lookup, so a task missing from
        // task_empire still stays in Doing_Task_E but gets no type group.
        Doing_Task_E.Add(_id);
        Add_Task_To_Data(_id, _info);
        int _type = Get_Task_type(_id);
        if (_type == 0)
        {
            Log.W("任务{0}在表里查找不到", _id);
            return;
        }
        if (Task_Dic_E.ContainsKey(_type))
        {
            Task_Dic_E[_type].Add(_id);
        }
        else
        {
            List<uint> _list = new List<uint>();
            _list.Add(_id);
            Task_Dic_E.Add(_type, _list);
        }
        // Keeps each type group in ascending id order.
        Task_Dic_E[_type].Sort();
        Log.W("推荐任务的id为{0}", Get_Rec_Task());
    }

    /// <summary>
    /// 移除正在执行的任务  _id 任务id
    /// </summary>
    /// <param name="_id"></param>
    public void Remove_Task_From_Doing(uint _id)
    {
        // An id whose type can't be found returns here before Doing_Task_E is touched, so it stays
        // in that list.
        int _type = Get_Task_type(_id);
        if (_type == 0)
        {
            Log.W("任务{0}在表里查找不到", _id);
            return;
        }
        if (Task_Dic_E.ContainsKey(_type))
        {
            Task_Dic_E[_type].Remove(_id);
        }
        for (int i = 0; i < Doing_Task_E.Count; i++)
        {
            if (Doing_Task_E[i] == _id)
            {
                // Removes only the first matching id; its progress in Task_Data is kept.
                Doing_Task_E.Remove(_id);
                return;
            }
        }
    }

    /// <summary>
    /// 移除已经完成的任务
    /// </summary>
    /// <param name="_id"></param>
    public void Remove_Task_From_Finished(uint _id)
    {
        for (int i = 0; i < Finish_Task_E.Count; i++)
        {
            if (Finish_Task_E[i] == _id)
            {
                Finish_Task_E.Remove(_id);
                // Progress is dropped together with the finished entry. An id not in Finish_Task_E
                // leaves Task_Data unchanged.
                Task_Data.Remove(_id);
                return;
            }
        }
    }

    public void Add_Task_To_Finished(uint _id, proto.new_message.EmpireTaskData _info)
    {
        Finish_Task_E.Add(_id);
        Add_Task_To_Data(_id, _info);
        // The finished list is re-sorted ascending after each add.
        Finish_Task_E.Sort();
        for (int i = 0; i < Finish_Task_E.Count; i++)
        {
            Log.W("当前已经完成的任务id为===={0}", Finish_Task_E[i]);
        }
    }

    /// <summary>
    /// 加入到数据里面   key为
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_info"></param>
    public void Add_Task_To_Data(uint _id, proto.new_message.EmpireTaskData _info)
    {
        // Adds or overwrites the progress pair for the id, so repeated adds keep only the latest
        // cur and need.
        if (Task_Data.ContainsKey(_id))
        {
            Task_Data[_id] = new Vctor2(_info.cur, _info.need);
        }
        else
        {
            Task_Data.Add(_id, new Vctor2(_info.cur, _info.need));
        }
    }

    public void Clear_Data()
    {
        Finish_Task_E.Clear();
        Doing_Task_E.Clear();
        Task_Dic_E.Clear();
        Task_Data.Clear();

    }

    #region 跳转任务



    /// <summary>
    /// 获得当前任务的type
    /// </summary>
    private int Get_Task_type(uint _id)
    {
        int _type = 0;
        // A missing or non-numeric type parses to 0, which callers treat as not found.
        int.TryParse(ConfigMgr.Instance.getValue((int)_id, "type", "task_empire"), out _type);
        return _type;
    }

    /// <summary>
    /// 获得当前任务的 type===>priority
    /// </summary>
    /// <param name="_id"></param>
    private int Get_Task_Priority(uint _id)
    {
        // Unlike the type lookup, a missing or non-numeric priority makes int.Parse throw.
        return int.Parse(ConfigMgr.Instance.getValue((int)_id, "priority", "task_empire"));
    }
    #endregion



    #region 关于跳转处理
    /// <summary>
    /// 根据id 进行任务指引
    /// </summary>
    /// <param name="_id"></param>
    public void Task_Guid_ByID(uint _id)
    {
        #region 储存当前任务id
        // The id is stored on TaskGuideMgr before the type dispatch, for every type, including
        // those that do nothing.
        TaskGuideMgr.Instance.cur_Task_id = _id;
        #endregion
        #region 不同任务类型语言条整体管理   
        int _type = int.Parse(FGetTableValue.Get_Empire_Taskstring(_id, "type"));
        // Types 1, 2 and 8 open the training guide, 3 and 14 open the monster guide with different
        // mode strings, 15 requests daily tasks, and 20 and 21 open pages; all other types do
        // nothing.
        switch (_type)
        {
            case 1://建设任务

                TaskGuideMgr.Instance.Fun_Task_Guide_Traning();
                break;
            case 2://训练战斗单位任务
            case 8://战斗力训练任务
                TaskGuideMgr.Instance.Fun_Task_Guide_Traning();
                break;
            case 3://攻打野蛮人任务

                TaskGuideMgr.Instance.Fun_Task_Guide_Monster("attack", _id);
                break;
            case 4://建筑库罗占领任务
                break;
            case 5://解锁功能任务
                break;
            case 6://平叛暴乱任务
                break;
            case 7://礼包任务
                break;
            case 9://驻守城市任务
                break;
            case 10://培养贵族任务
                break;
            case 11://升级县城任务
                break;
            case 12://配置将领任务
                break;
            case 13://研究科技任务
                break;
            case 14://鼓舞士气
                TaskGuideMgr.Instance.Fun_Task_Guide_Monster("occupation", _id);
                break;
            case 15://日常任务
                DailyTaskMgr.Instance.Get_Daily_Task_Request(DailyTaskType.DailyTask);
                break;
            case 20:
                UIMgr.Instance.Open(EUIPage.UI_ChatSystem);
                break;
            case 21:
                UIMgr.Instance.Open(EUIPage.UI_Account_Bind);
                break;
            default:

                break;
        }

        #endregion
    }

    #endregion

    #endregion
}
