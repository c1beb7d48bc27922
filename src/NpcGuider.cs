/*
 * Runs a dialogue guide step: a talk node shows the step's localized key_content, and a click on
 * its collider ends the step and moves the guide on. The click handler completes the step, then
 * either arms the next step to wait for a trigger event or asks GuideMgr to open the next one at
 * once. Completion may ask the server for a gift; the response, reward popup and position replies
 * end by raising a wait-event completion with a protocol id, and failed replies stop the guide.
 * One shared object lives in _ins, and its _guiderId follows GuideMgr's current guide id.
 */
using UnityEngine;
using System;
using proto.new_message;
using System.Collections.Generic;

// 点击npc的该npc可触发的相应引导
public class NpcGuider : BaseGuider
{
    private GameObject GuideTalkCollider;
    private int _guiderId;

    private static NpcGuider _ins;
    /// <summary>
    /// Set when a reward response fails outside forced guidance; the next Send_GetReward_Request
    /// call clears it and sends nothing.
    /// </summary>
    private bool beStopGuide = false;
    private s2c_need_award_response needAwardResponse;

    protected NpcGuider()
    {
        _guiderId = GuideMgr.Instance.CurrentGuideID;
    }

    private GameObject GuideTalk
    {
        get
        {
            return  GuideMgr.Instance.GuideRoot.FindChild("GuideTalk").gameObject;
        }
    }

    private GameObject NpcTalkInfo
    {
        get
        {
            return GuideTalk.transform.FindChild("Label").gameObject;
        }
    }

    public static void Dispose()
    {
        _ins = null;
    }

    public static NpcGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins._guiderId = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new NpcGuider();
            return _ins;
        }
    }

    /// <summary>
    /// Click handler for the talk collider. Completion runs first, so the collider is unhooked and
    /// the step is rewarded or saved before the next step is chosen. If GuideComplete_typeGroup
    /// maps this id to a next id whose event_id is set and not "0", the guide stays active with
    /// ReadyGuideID set and land dragging locked, waiting for that event. Otherwise OpenRechange
    /// advances with the GuideComplete condition.
    /// </summary>
    void CurrentNPCTalkFunc(GameObject ob)
    {
        // 只有开启引导的情况下
        if (! GuideMgr.ISOpenGuide)
        {
            return;
        }
        GuideMgr.Instance.CurrentGuideTime = DateTime.Now.Ticks;
        Log.G("CurrentNPCTalkFunc 引导NPC响应事件：{0}", GuideMgr.Instance.CurrentGuideTime);
        CompleteGuide();

        if (GuideMgr.Instance.GuideComplete_typeGroup.ContainsKey(_guiderId))
        {
            int nextId = GuideMgr.Instance.GuideComplete_typeGroup[_guiderId];
            string event_id = ConfigMgr.Instance.getTable("player_guide")[nextId.ToString()]["event_id"];
            if (event_id != "0" && !string.IsNullOrEmpty(event_id))
            {
                Log.G("NpcGuider CompleteGuide 下一步是触发式的，等待建筑完成消息");
                GuideMgr.Instance.IsGuideing = true;
                UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
                GuideMgr.Instance.ReadyGuideID = nextId;

                //如果在野地中，先阻止拖动
                LandGuider.Instance.Lock();

                return;
            }
        }
        
        Log.W("CurrentNPCTalkFunc() CurrentGuideID=============================" + _guiderId);

        Log.G("CurrentNPCTalkFunc 开启下一步引导");
        GuideMgr.Instance.OpenRechange(_guiderId, GuideMgr.condition_type.GuideComplete);

    }

    /// <summary>
    /// Removing before adding keeps the handler attached once, even if the same collider is hooked
    /// on several starts.
    /// </summary>
    protected  void AddCurrentNPCTalkEvent(GameObject CurrentClic)
    {
        Log.W("$$$$$$$$$$$$$$$$$$$$$$$AddCurrentNPCTalkEvent :" + CurrentClic.name);
        UIEventListener.Get(CurrentClic).onClick -= this.CurrentNPCTalkFunc;
        UIEventListener.Get(CurrentClic).onClick += this.CurrentNPCTalkFunc;
    }

    /// <summary>
    /// The collider is kept in GuideTalkCollider so CompleteNPCTalk can unhook exactly the object
    /// that was hooked.
    /// </summary>
    void StartNPCTalk(int openID)
    {
        // 只有开启引导的情况下
        if (! GuideMgr.ISOpenGuide)
        {
            return;
        }
        
        GuideTalk.SetActive(true);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        GuideTalkCollider = GuideTalk.transform.Find("collider").gameObject;
        if (GuideTalkCollider != null)
        {
            AddCurrentNPCTalkEvent(GuideTalkCollider);
        }
        string keyContent = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["key_content"];
		NpcTalkInfo.GetComponent<UILabel>().text = I18N.T(keyContent.ToString());
    }

    protected void DisposeCurrentNPCTalkEvent(GameObject CurrentClic)
    {
        if (!CurrentClic)
            return;
        Log.W("##################DisposeCurrentNPCTalkEvent :" + CurrentClic.name);
        UIEventListener.Get(CurrentClic).onClick -= this.CurrentNPCTalkFunc;
    }
    void CompleteNPCTalk()
    {
        // 只有开启引导的情况下
        if (! GuideMgr.ISOpenGuide)
        {
            return;
        }

        GuideTalk.SetActive(false);

        DisposeCurrentNPCTalkEvent(GuideTalkCollider);
    }

    public override void StartGuide()
    {
        hasCommplete = false;
        Log.G("OpenGuide 引导类型为：NPC对话：{0}", _guiderId);
        StartNPCTalk(_guiderId);
    }

    /// <summary>
    /// Runs once per start. It hides the talk node and unhooks the click first, and an event_id
    /// beginning with trigger_3504 also clears UI panels. A non-empty giftid is parsed as an int
    /// and sent on together with the raw text, e.g. "12" asks for award 12 with info "12". An empty
    /// giftid saves the step directly, and a non-numeric one makes int.Parse throw.
    /// </summary>
    public override void CompleteGuide()
    {
        if ( hasCommplete )
        {
            return;
        }
        hasCommplete = true;

        Log.G("CompleteRechange 完成类型:NPC对话");
        CompleteNPCTalk();

        string event_id = ConfigMgr.Instance.getValue(_guiderId,"event_id"); 
        if (!string.IsNullOrEmpty(event_id) && event_id.StartsWith("trigger_3504")) //大地图引导
        {
            UIMgr.Instance.ClearUIPanel();
        }

        string args = ConfigMgr.Instance.getValue(_guiderId,"giftid"); //从服务器获取领取NPC奖励
        if (! string.IsNullOrEmpty(args))
        {
            Send_GetReward_Request(int.Parse(args), args);
        }
        else
        {
            GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);
        }
    }

    //从服务器获取领取NPC奖励
    internal void Send_GetReward_Request(int id,string args="")
    {
        if(beStopGuide)
        {
            beStopGuide = false;
            return;
        }
        // A positive id goes to the server as an award request under 4007. -1 asks for a target
        // point near the current castle's position, and -2 asks for an empty league castle point.
        // Zero and other negative values send nothing.
        if (id > 0) //发放协议奖励
        {
            c2s_need_award_request request = new c2s_need_award_request();
            request.award_id = (uint)id;
            request.info = args;
            byte[] bufferso = Serialize.GetProtocolBuffer(request);
            NetMgr.Instance.SendMessageToGameSvr(4007, bufferso, GetRewardResponse);
        }
        else if (id < 0) //发放本地奖励
        {
            if (id == -1) //需要用到本地缓存的神殿位置
            {
                c2s_Get_TarPoint_Request request = new c2s_Get_TarPoint_Request();
                request.castle_id = DataMgr.CCastleGuid;
                request.type = 4;//神殿
                request.level = 1;
                request.camera_x = DataMgr.Instance.GetCurCastleInfo().PosX;
                request.camera_y = DataMgr.Instance.GetCurCastleInfo().PosY;
                byte[] bufferso = Serialize.GetProtocolBuffer(request);
                NetMgr.Instance.SendMessageToGameSvr(2731, bufferso, GetTargertResponse);
            }
            else if(id == -2) //搜索联盟神殿坐标
            {
                // pType 1 is read later by CastlePopGuider.GotoMyCastle, which then builds the
                // touch-panel point straight from the grid position instead of waiting for
                // building data.
                UIMgr.Instance.pType = 1;
                c2s_Get_LeagueCastle_Empty_Point_Request request = new c2s_Get_LeagueCastle_Empty_Point_Request();
                byte[] bufferso = Serialize.GetProtocolBuffer(request);
                NetMgr.Instance.SendMessageToGameSvr(2751, bufferso, Get_LeagueCastle_Empty_Point);
            }
        }
    }

    void GetTargertResponse(byte[] msg)
    {
        s2c_Get_TarPoint_Response response = Serialize.Gamelogic_Deserialize<s2c_Get_TarPoint_Response>(msg);
        // On success the returned position is stored on UIMgr for CastlePopGuider to travel to,
        // and the wait-event completion is raised with 2732. Any error stops the guide and shows
        // the error dialog.
        if(response.error_id == 0)
        {
            Log.E("PosX:{0},PosY:{1}",response.pos_x,response.pos_y);
            UIMgr.Instance.KindgomGuidePos = new Vector2 (response.pos_x,response.pos_y);
            UIMgr.Instance.hasPos = true;
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2732);
        }
        else
        {
            GuideMgr.Instance.StopGuilde(false);
            UIMgr.Instance.PopupDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// Same handling as GetTargertResponse, except that the completion is raised with 2752.
    /// </summary>
    void Get_LeagueCastle_Empty_Point(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_Get_LeagueCastle_Empty_Point_Response>(msg);
        if(response.error_id == 0)
        {
            Log.E("PosX:{0},PosY:{1}",response.pos_x,response.pos_y);
            UIMgr.Instance.KindgomGuidePos = new Vector2 (response.pos_x,response.pos_y);
            UIMgr.Instance.hasPos = true;

            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2752);
        }
        else
        {
            GuideMgr.Instance.StopGuilde(false);
            UIMgr.Instance.PopupDialog(null, response.error_id);
        }
    }

    void GetRewardResponse(byte[] msg)
    {
        needAwardResponse = Serialize.Gamelogic_Deserialize<s2c_need_award_response>(msg);
        // In forced guidance the reward is shown even when error_id is non-zero. Otherwise an
        // error stops the guide and sets beStopGuide.
        if(needAwardResponse.error_id == 0u || GuideMgr.Instance.InForceGuild())
        {
            ShowReward();
        }
        else
        {
            beStopGuide = true;
            GuideMgr.Instance.StopGuilde(false);
        }
    }

    void ShowReward()
    {
        EventSysteam.OnShowGuideRewardComplete -= AfterShowReward;
        EventSysteam.OnShowGuideRewardComplete += AfterShowReward;
        UIMgr.Instance.Open(EUIPage.UI_Show_Guide_Reward, needAwardResponse.info);
    }

    /// <summary>
    /// Unsubscribes itself so it runs once per popup. It then raises the wait-event completion with
    /// 4008 followed by each '_'-separated part of info as an int, e.g. info "3_7" gives [4008, 3,
    /// 7]. A non-numeric part makes int.Parse throw.
    /// </summary>
    private void AfterShowReward()
    {
        EventSysteam.OnShowGuideRewardComplete -= AfterShowReward;
        string[] arr = needAwardResponse.info.Split('_');
        List<int> num = new List<int>();
        num.Add(4008);
        for (int i = 0, len = arr.Length; i < len; i++)
        {
            num.Add(int.Parse(arr[i]));
        }
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, num.ToArray());
    }
}
