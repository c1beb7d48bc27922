/*
 * Caches the player's city job slots and sends unlock and hero-assignment requests for them.
 * SyncJobRequest replaces the cached list with the server's list. The unlock and set-hero replies
 * find the slot whose type equals the returned job id, update it and then dispatch an event.
 * GetCityJob exposes the cache as a dictionary keyed by type. Replies can only patch slots after a
 * successful sync has filled the list.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;

/// <summary>
/// 城市职位数据管理
/// </summary>
public class JobDataMgr
{
    private static JobDataMgr inst;

    // 城市职位信息
    private List<PlayerJobInfo> jobInfos;

    private JobDataMgr()
    {
        jobInfos = new List<PlayerJobInfo>();
    }

    public static JobDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new JobDataMgr();
            }
            return inst;
        }
    }


    /// <summary>
    /// 解锁职位
    /// </summary>
    public void UnlockJobRequest(int jobId)
    {
        c2s_hero_job_unlock_request msg = new c2s_hero_job_unlock_request();
        msg.jobid = (uint)jobId;

        var data = Serialize.GetProtocolBuffer<c2s_hero_job_unlock_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_hero_job_unlock_request, data, UnlockJobResponse);
    }

    // 解锁职位回包
    private void UnlockJobResponse(byte[] msg)
    {
        s2c_hero_job_unlock_response response = Serialize.Gamelogic_Deserialize<s2c_hero_job_unlock_response>(msg);
        if (response.error_id == 0)
        {
            // 数据存储处理
            int index = jobInfos.FindIndex((x) => { return x.type == response.jobid; });
            if (index != -1)
            {
                // Marks the unlocked slot with state 1. If no slot has that type, the cache stays
                // unchanged, but the unlock event still fires.
                PlayerJobInfo temp = jobInfos[index];
                temp.state = 1;
                jobInfos[index] = temp;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_Unlock_Job, response.jobid));
        }
        else
        {
            Debug.LogError("Unlock Job Request error id" + response.error_id);
        }
    }


    /// <summary>
    /// 设定英雄职位
    /// </summary>
    public void SetHeroJobRequest(uint jobId, uint heroId)
    {
        byte[] data = null;
        var msg = new c2s_set_herojob_request();
        msg.heroid = heroId;
        msg.jobpos = jobId;

        data = Serialize.GetProtocolBuffer<c2s_set_herojob_request>(msg);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_set_herojob_request, data, SetHeroJobResponse);
    }

    // 英雄任职职位返回
    private void SetHeroJobResponse(byte[] msg)
    {
        s2c_set_herojob_response responseMsg = Serialize.Gamelogic_Deserialize<s2c_set_herojob_response>(msg);
        if (responseMsg.error_id == 0)
        {
            // The success notice is shown before the cache is updated.
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_21"));

            // 数据处理
            PlayerJobInfo jobInfo = jobInfos.Find((x) => { return x.type == responseMsg.jobpos; });
            if (jobInfo != null)
            {
                jobInfo.heroID = responseMsg.heroid;
                jobInfo.state = 1;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_Set_Hero_Job, responseMsg.jobpos));
            // After a successful assignment, hero data is requested again from the server.
            HeroMgr.Instance.Send_c2s_get_hero_request();
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, responseMsg.error_id);
        }
    }

    /// <summary>
    /// 城市职位信息
    /// </summary>
    public void SyncJobRequest()
    {
        c2s_hero_job_info_request msg = new c2s_hero_job_info_request();
        msg.user_id = (uint)DataMgr.Instance.UserData.UserID;
        var data = Serialize.GetProtocolBuffer<c2s_hero_job_info_request>(msg);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_hero_job_info_request, data, SyncJobResponse);
    }

    private void SyncJobResponse(byte[] msg)
    {
        s2c_hero_job_info_response response = Serialize.Gamelogic_Deserialize<s2c_hero_job_info_response>(msg);

        if (response.error_id == 0)
        {
            // The previous list object is emptied, and then the field is pointed at the response's
            // list. On error the old cache is kept.
            jobInfos.Clear();
            jobInfos = response.jobInfoList;
        }

        else
        {
            Debug.LogError("Sync Job Request error id" + response.error_id);
        }
    }

    /// <summary>
    /// 获取主城职位
    /// </summary>
    public Dictionary<int, PlayerJobInfo> GetCityJob()
    {
        // A new dictionary is built on every call and is empty before the first sync. If two slots
        // share a type, the later one wins.
        Dictionary<int, proto.new_message.PlayerJobInfo> jobInfoList = new Dictionary<int, proto.new_message.PlayerJobInfo>();

        if (jobInfos.Count > 0)
        {
            for (int i = 0, max = jobInfos.Count; i < max; i++)
            {
                PlayerJobInfo jobInfo = jobInfos[i];
                jobInfoList[(int)jobInfo.type] = jobInfo;
            }
        }

        return jobInfoList;
    }
}
