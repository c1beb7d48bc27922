/*
 * Holds the player's limited-time activities in two lists filled from server replies. Each
 * activity gets a once-per-callback countdown that removes it when its life time reaches zero. The
 * full info reply replaces both lists, while the push reply appends one activity. State changes
 * are sent as EID_Up_Limit_Activit_State events carrying an Activity_Msg code. The remaining
 * helpers parse reward, score-stage and condition strings from config tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using proto.new_message;
using UnityEngine;
using static ItemMgr;

public class LimitActivitiesData
{
    private static LimitActivitiesData inst;

    //限时活动
    public List<LimitActivitiesInfo> LimitActivitiesDatas;
    //新增活动
    public List<LimitActivitiesInfo> NewLimitActivitiesDatas;

    /// <summary>
    /// Collects the id that TimerMgr returns for each countdown started here.
    /// </summary>
    private List<int> timerList;
    private LimitActivitiesData()
    {
        LimitActivitiesDatas = new List<LimitActivitiesInfo>();
        NewLimitActivitiesDatas = new List<LimitActivitiesInfo>();
        timerList = new List<int>();
    }
    public static LimitActivitiesData Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new LimitActivitiesData();
            }
            return inst;
        }
    }

    public int OpenActivity { get; set; }
    /// <summary>
    /// 打开界面获取数据
    /// </summary>
    public void LimitActivitiesInfoRequest()
    {
        c2s_limit_activities_info_request msg = new c2s_limit_activities_info_request();
        var data = Serialize.GetProtocolBuffer<c2s_limit_activities_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_limit_activities_get_request, data, LimitActivitiesInfoResponse);
    }
    private void LimitActivitiesInfoResponse(byte[] msg)
    {
        s2c_limit_activities_info_response response = Serialize.Gamelogic_Deserialize<s2c_limit_activities_info_response>(msg);
        // Both lists are cleared before the empty check, so an empty or null reply leaves them
        // empty and dispatches No_Activity.
        LimitActivitiesDatas.Clear();
        NewLimitActivitiesDatas.Clear();
        if (response.activities_list == null || response.activities_list.Count <= 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)Activity_Msg.No_Activity));
            return;
        }
        LimitActivitiesDatas.AddRange(response.activities_list);
        NewLimitActivitiesDatas.AddRange(response.activities_list);
        for (int i = 0; i < LimitActivitiesDatas.Count; i++)
        {
            UpActivitesTimer(LimitActivitiesDatas[i]);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)Activity_Msg.Activity_Over));
        
    }

    public void UpLimitActivitiesInfoResponse(byte[] msg)
    {
        s2c_new_limit_activities_info_response response = Serialize.Gamelogic_Deserialize<s2c_new_limit_activities_info_response>(msg);
        // Appended to both lists with no duplicate check, so an id already present gets a second
        // entry and a second countdown.
        LimitActivitiesDatas.Add(response.activities_data);
        NewLimitActivitiesDatas.Add(response.activities_data);
        //定时器
        UpActivitesTimer(response.activities_data);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)Activity_Msg.Activity_Over));
    }
    #region 倒计时更新数据
    /// <summary>
    /// The callback returns true while counting and false once it has removed the activity. A life
    /// time of 3 becomes 2, 1 and then 0, and the fourth callback removes it.
    /// </summary>
    private void UpActivitesTimer(LimitActivitiesInfo activities)
    {
        int timerId = TimerMgr.Instance.AddTimer(() => {
            if (activities.activities_life_time <= 0)
            {
                // The countdown removes every entry with this id from both lists, not only the
                // object being counted.
                LimitActivitiesDatas.RemoveAll((x) => { return x.activities_id == activities.activities_id; });
                NewLimitActivitiesDatas.RemoveAll((x) => { return x.activities_id == activities.activities_id; });
                // Removing an activity dispatches an event only when the last one is gone.
                if (LimitActivitiesDatas.Count <= 0)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)Activity_Msg.No_Activity));
                }
                return false;
            }
            activities.activities_life_time -= 1;
            return true;
        }, 0, 1, 0);
        timerList.Add(timerId);
    }
    #endregion

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpLimitActivitiesScore(string attri)
    {
        if(string.IsNullOrEmpty(attri)) { return; }
        // Expects a JSON array such as [{"event_id":1,"score":40}], which sets score 40 on
        // activity 1. Ids not in the list are skipped, and Update_Score is dispatched in either
        // case.
        JsonData i32SrvLst = JsonMapper.ToObject(attri);
        foreach (JsonData json in i32SrvLst)
        {
            int eventId = int.Parse(json["event_id"].ToString());
            int score = int.Parse(json["score"].ToString());
            LimitActivitiesInfo info = LimitActivitiesDatas.Find((x)=> { return x.activities_id == eventId; });
            if(info!= null)
            {
                info.activities_score = (uint)score;
            } 
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Up_Limit_Activit_State, (int)Activity_Msg.Update_Score));
    }

    public void OpenActivites()
    {
        // Builds a local activity with id 1, a life time of 600 and score 100. It is added only to
        // LimitActivitiesDatas, not to NewLimitActivitiesDatas, and its countdown starts before
        // the page opens.
        LimitActivitiesInfo info = new LimitActivitiesInfo { activities_id = 1, activities_life_time = 600, activities_score = 100 };
        LimitActivitiesDatas.Add(info);

        UpActivitesTimer(info);
        UIMgr.Instance.Open(EUIPage.UI_Open_Limit_Activites, null);
    }

    /// <summary>
    /// 当前活动的奖励
    /// </summary>
    public List<ItemStrByItemUse> GetCurActivitAward(string id)
    {
        List<ItemStrByItemUse> curActivitAward = new List<ItemStrByItemUse>();
        // The indexer throws if the id has no item_reward row.
        Dictionary<string, string> record = ConfigMgr.Instance.getTable("item_reward")[id];
        string str = record["reward_item"];
        // '&' becomes ',' and doubled quotes collapse to one. The first and last characters are
        // then stripped, leaving a JSON array of objects with ItemType, Item and Count.
        str = str.Replace("&", ",").Replace("\"\"", "\"");
        str = str.Substring(1, str.Length - 2);
        var itemStr = JsonMapper.ToObject(str);
        foreach (JsonData json in itemStr)
        {
            var item = new ItemStrByItemUse
            {
                ItemType = ItemMgr.Instance.GetItemTypeByType(json["ItemType"].ToString()),
                ItemId = uint.Parse(json["Item"].ToString()),
                ItemCount = uint.Parse(json["Count"].ToString()),
            };
            curActivitAward.Add(item);
        }
        
        return curActivitAward;
    }

    /// <summary>
    /// 当前最高分奖励
    /// </summary>
    public List<ItemStrByItemUse> GetCurActivitScore(string id)
    {
        List<ItemStrByItemUse> curActivitScore = new List<ItemStrByItemUse>();
        Dictionary<string, string> record = ConfigMgr.Instance.getTable("time_limited_event")[id];
        string str = record["event_stage"];
        // event_stage holds ';'-separated entries, each with one wrapping character at each end.
        // For example, "(100:5)" gives ItemCount 100 and ItemId 5, and ItemType stays at its
        // default.
        var itemStr = str.Split(';');
        for(int i = 0; i < itemStr.Length; i ++)
        {
            str = itemStr[i].Substring(1, itemStr[i].Length - 2);
            var itemValue = str.Split(':');
            var item = new ItemStrByItemUse
            {
                ItemId = uint.Parse(itemValue[1]),
                ItemCount = uint.Parse(itemValue[0]),
            };
            curActivitScore.Add(item);
        }
        return curActivitScore;
    }

    /// <summary>
    /// 当前活动总分获取目标
    /// </summary>
    public Dictionary<string, string> GetCurActivitGetScore(string id)
    {
        Dictionary<string,string> curActivitGetScore = new Dictionary<string, string>();
        Dictionary<string, string> record = ConfigMgr.Instance.getTable("time_limited_event")[id];

        string str = record["event_condition"];
        // event_condition lists condition ids separated by '#'. Each id maps its translated
        // score_word_key to its score_num. Add throws if two conditions translate to the same
        // text.
        string[] evenStage = str.Split('#');
        for(int i = 0; i < evenStage.Length; i++)
        {
            curActivitGetScore.Add(I18N.T(ConfigMgr.Instance.getValue(evenStage[i], "score_word_key", "time_limited_event_condition")), ConfigMgr.Instance.getValue(evenStage[i], "score_num", "time_limited_event_condition"));
        }
        return curActivitGetScore;
    }
}
