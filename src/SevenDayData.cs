/*
 * Tracks the seven-day goal activity for the current player. `GetDays` is the number of
 * sevenday_target rows, and level `OpenActivity` (3) is where `UpdataActivityState` turns the
 * activity on. `SetLoginDay` turns it off once login days pass `GetDays`. The info reply rebuilds
 * `AwardDatas`, keyed by day from 1, with one entry per goal from 1 holding its state.
 * `IsCanGetAward` is true while any entry is 1. A claim queues its reward list before sending, and
 * each reply takes the oldest one. A success marks the goal 2 and rechecks the flag. The award
 * readers build reward lists and goal texts from the sevenday_target tables.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using item = ItemMgr;
using proto.new_message;
using LitJson;

public class SevenDayData
{

    private static SevenDayData inst;

    public Dictionary<int, List<SevenDayAwardData>> AwardDatas;
    private bool IsShow;
    /// <summary>
    /// Reward lists waiting for claim replies, oldest first. This relies on replies arriving in the
    /// order the claims were sent.
    /// </summary>
    private List<List<item.ItemStrByItemUse>> GetSevenDayAward;
    private SevenDayData()
    {
        OpenActivity = 3;
        // It runs for the days its goals cover, one sevenday_target row a day.
        GetDays = ConfigMgr.Instance.get_All_key("sevenday_target").Count;
        AwardDatas = new Dictionary<int, List<SevenDayAwardData>>();
        GetSevenDayAward = new List<List<item.ItemStrByItemUse>>();
    }
    public static SevenDayData Instance
    {
        get
        {
            if (null == inst)
            {
                inst = new SevenDayData();
            }
            return inst;
        }
    }

    public int FinishDays { get; set; }
    public int GetDays { get; set; }
    public int OpenActivity { get; set; }
    public bool IsOpenActivity { get; set; }
    public string UserItemTitle { get; set; }
    public bool IsCanGetAward { get; set; }
    #region SevenDayGoalInfoRequest
    /// <summary>
    /// 请求七天活动初始化
    /// </summary>
    /// <param name="isShow"></param>
    public void SevenDayGoalInfoRequest(bool isShow)
    {
        // Remembered for the reply, which opens the activity page only if this was true.
        IsShow = isShow;
        c2s_seven_days_goal_info_request request = new c2s_seven_days_goal_info_request();
        byte[] obj = Serialize.GetProtocolBuffer<c2s_seven_days_goal_info_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4711, obj, SevenDayGoalInfoResponse);
    }
    public void SevenDayGoalInfoResponse(byte[] msg)
    {
        s2c_seven_days_goal_info_response value = Serialize.Gamelogic_Deserialize<s2c_seven_days_goal_info_response>(msg);
        SetLoginDay((int)value.loginDays);
        // Reset before parsing, so it becomes true only if some goal in this reply has state 1.
        IsCanGetAward = false;
        // When loginDays is past the activity's days (GetDays), the goal data is left as it was
        // and nothing can be claimed.
        if (value.loginDays > GetDays)
        {
            return;
        }

        AwardDatas.Clear();
        // Days and goals are stored 1-based. For example, goal_list[0].finish = [2,1] gives
        // AwardDatas[1] = {goal 1 state 2, goal 2 state 1} and sets `IsCanGetAward`.
        for (int i = 0; i < value.goal_list.Count; i++)
        {
            List<SevenDayAwardData> list = new List<SevenDayAwardData>();
            for (int j = 0; j < value.goal_list[i].finish.Count; j++)
            {
                SevenDayAwardData temp = new SevenDayAwardData
                {
                    goal = j + 1,
                    state = value.goal_list[i].finish[j],
                };
                list.Add(temp);
                if (temp.state == 1 && !IsCanGetAward)
                {
                    IsCanGetAward = true;
                }
            }
            AwardDatas[i + 1] = list;
        }

        if (IsShow)
        {
            UIMgr.Instance.Open(EUIPage.UI_Open_SevenDay, null);
        }
    }
    /// <summary>
    /// 登录天数，不超过7天
    /// </summary>
    /// <param name="loginDay"></param>
    public void SetLoginDay(int loginDay)
    {
        DataMgr.Instance.UserData.LoginDay = loginDay;
        // Only turns the activity off. A login day within `GetDays` leaves `IsOpenActivity` as it
        // was.
        if (loginDay > GetDays)
        {
            IsOpenActivity = false;
            return;
        }
    }
    public void UpdataActivityState(int level)
    {
        // Only turns the activity on, at level `OpenActivity` or above. This method never turns it
        // off.
        if (level >= OpenActivity)
        {
            IsOpenActivity =true;
        }

        // The first-recharge info is requested only when the level equals the required level
        // exactly, not when it is higher.
        if (level == NetMgr.Instance.UIMsgActivity.FirstChargeLevelNeed)
        {
            NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request(0);
        }
    }

    public void OpenSevenDayAward()
    {
        if (IsOpenActivity)
        {
            SevenDayGoalInfoRequest(true);
        }
    }

    #endregion
    #region SevenDayGetAward
    /// <summary>
    /// 获得七天活动奖励请求
    /// </summary>
    public void SevenDaysGoalGetAwardRequest(int day, int goal, List<item.ItemStrByItemUse> award)
    {
        c2s_seven_days_goal_get_request request = new c2s_seven_days_goal_get_request
        {
            day = (uint)day,
            goal = (uint)goal,
        };
        // Queued before sending so the reply can take it from the front of the queue.
        GetSevenDayAward.Add(award);
        byte[] obj = Serialize.GetProtocolBuffer<c2s_seven_days_goal_get_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4713, obj, SevenDaysGoalGetAwardResponse);
    }
    /// <summary>
    /// 获得七天活动奖励反馈
    /// </summary>
    /// <param name="msg"></param>
    public void SevenDaysGoalGetAwardResponse(byte[] msg)
    {
        s2c_seven_days_goal_get_response value = Serialize.Gamelogic_Deserialize<s2c_seven_days_goal_get_response>(msg);
        if (value.error_code == 0)
        {
            // Every response removes its queued reward; only a success shows it.
            List<item.ItemStrByItemUse> list = GetSevenDayAward[0];
            GetSevenDayAward.RemoveAt(0);
            UIMgr.Instance.ShowAward(list);
            // Marks the claimed goal as state 2 by reading the entry, changing it and storing it
            // back at goal − 1 for that day.
            SevenDayAwardData temp = AwardDatas[(int)value.day][(int)value.goal - 1];
            temp.state = 2;
            AwardDatas[(int)value.day][(int)value.goal - 1] = temp;
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Up_Seven_Award_State, (int)value.day));
            // The flag is rechecked only if it was true. The scan stops at the first state-1 entry
            // found in any day.
            if (IsCanGetAward)
            {
                IsCanGetAward = false;
                var KvIt = AwardDatas.GetEnumerator();
                while (KvIt.MoveNext())
                {
                    List<SevenDayAwardData> day = KvIt.Current.Value;
                    for (int i = 0; i < day.Count; i++)
                    {
                        if (day[i].state == 1 && !IsCanGetAward)
                        {
                            IsCanGetAward = true;
                            break;
                        }
                    }
                    if (IsCanGetAward)
                    {
                        break;
                    }
                }
                // Once nothing is left to claim, the sign-build state is refreshed, but only when
                // `CurInfo` is set.
                if (!IsCanGetAward)
                {
                    if (NetMgr.Instance.UIMsgActivity.CurInfo != null)
                        NetMgr.Instance.UIMsgActivity.Set_SignBuild_State(NetMgr.Instance.UIMsgActivity.CurInfo);
                }
            }
        }
        else
        {
            GetSevenDayAward.RemoveAt(0);
            UIMgr.Instance.PopupDialog(null, (int)value.error_code);
        }
    }
    #endregion

    /// <summary>
    /// 获取某一天总得奖励
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public List<item.ItemStrByItemUse> GetDayAward(int day)
    {
        List<item.ItemStrByItemUse> list = new List<item.ItemStrByItemUse>();
        // target_open holds '#'-separated condition ids, and their reward lists are joined in that
        // order.
        string target = ConfigMgr.Instance.getValue(day, "target_open", "sevenday_target");
        string[] id = target.Split('#');
        for (int i = 0; i < id.Length; i++)
        {
            list.AddRange(GetCurDayAward(id[i]));
        }
        return list;
    }
    /// <summary>
    /// 获取某一天所有奖励,包含描述
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public List<SevenShowAwardData> GetCurDayAward(int day)
    {
        List<SevenShowAwardData> list = new List<SevenShowAwardData>();
        string target = ConfigMgr.Instance.getValue(day, "target_open", "sevenday_target");
        string[] id = target.Split('#');
        var user = DataMgr.Instance.UserData;
        for (int i = 0; i < id.Length; i++)
        {
            SevenShowAwardData temp = new SevenShowAwardData();
            temp.award = GetCurDayAward(id[i]);
            int type = int.Parse(ConfigMgr.Instance.getValue(id[i], "type", "sevenday_target_condition"));
            // Type 1 uses the translated text as it is. Type 2 fills the text's {0} with the
            // player's `MaxPower` and {1} with target_num. Other types leave `target` null.
            switch (type)
            {
                case 1:
                    temp.target = I18N.T(ConfigMgr.Instance.getValue(id[i], "target_word_key", "sevenday_target_condition"));
                    break;
                case 2:
                    temp.target = string.Format(I18N.T(ConfigMgr.Instance.getValue(id[i], "target_word_key", "sevenday_target_condition")), user.MaxPower, ConfigMgr.Instance.getValue(id[i], "target_num", "sevenday_target_condition"));
                    break;
            }
            list.Add(temp);
        }
        return list;
    }
    /// <summary>
    /// 获取指定id的奖励
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private List<item.ItemStrByItemUse> GetCurDayAward(string id)
    {
        List<ItemMgr.ItemStrByItemUse> list = new List<item.ItemStrByItemUse>();
        var rewardTab = ConfigMgr.Instance.getTable("sevenday_target_condition");
        // The stored reward text is made into JSON before parsing. '&' becomes ',', doubled quotes
        // become single quotes, and the first and last characters are dropped. For example,
        // "[{""Item"":""5""&""Count"":""2""}]" becomes [{"Item":"5","Count":"2"}].
        var reward = rewardTab[id]["target_reward"].ToString();
        reward = reward.Replace("&", ",").Replace("\"\"", "\"");
        reward = reward.Substring(1, reward.Length - 2);
        JsonData temp = JsonMapper.ToObject(reward);
        foreach (JsonData entry in temp)
        {
            // Each JSON entry needs ItemType, Item and Count. Item and Count must parse as
            // unsigned integers, or `uint.Parse` throws.
            item.ItemStrByItemUse equip = new item.ItemStrByItemUse
            {
                ItemType = item.Instance.GetItemTypeByType(entry["ItemType"].ToString()),
                ItemId = uint.Parse(entry["Item"].ToString()),
                ItemCount = uint.Parse(entry["Count"].ToString()),
            };
            list.Add(equip);
        }
        return list;
    }
}
/// <summary>
/// One goal row for display: its goal text and the items it awards.
/// </summary>
public class SevenShowAwardData
{
    public string target;
    public List<item.ItemStrByItemUse> award;
}
