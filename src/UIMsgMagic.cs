/*
 * Sends the client's magic-tower requests to the game server and applies the replies to shared
 * client state. Each public request method fills a protobuf message, serializes it with
 * Serialize.GetProtocolBuffer and sends it through NetMgr with a private callback. That callback
 * deserializes the reply, updates DataMgr tables (Dic_City_MagicInfo per castle,
 * Dic_MagicSkill_Info per skill, the player's castle buffs), then opens pages or dispatches
 * events. Several requests leave context in fields (m_page_id, m_id, need_popUp,
 * need_Do_Something, magic_kp_info) for their callback to read, so a second request of the same
 * kind sent before the first reply arrives overwrites it. Many callbacks index
 * Dic_City_MagicInfo[DataMgr.CCastleGuid] directly, so that entry must be filled by
 * Self_magic_tower_info_request first. The two notify handlers at the end take server-pushed
 * messages rather than replies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using System;
using LitJson;
public class UIMsgMagic
{
    //所有和网络交互有关的逻辑都放在这儿 
    private uint m_order_number = 10000;
    public bool have_Card_Draged = false;//判断是否拖动到卡牌。如果拖动到卡牌，就关闭拖动卡片的面板。
    /// <summary>
    /// Page to open once the player's magic info is known; 0 means none.
    /// Send_Card_stars_Time_Request sets it, and whichever of Send_Card_stars_Time_ResPonse or
    /// Self_magic_tower_info_Response opens the page resets it to 0.
    /// </summary>
    public int m_page_id = 0;
    /// <summary>
    /// The delete reply is applied to this stored id, not to an id taken from the reply.
    /// </summary>
    private uint m_id = 0;//需要被删掉的卡牌ID
    /// <summary>
    /// Set on every tower-info request, so the response closes UI_Popup only if that request opened
    /// it.
    /// </summary>
    private bool need_popUp = false;//是否显示遮罩
    /// <summary>
    /// Read by Get_Magic_Box_Info_Response; when false the box data is built but no page is opened
    /// and no event is dispatched.
    /// </summary>
    public bool need_Do_Something;//是否显示开箱面板
    /// <summary>
    /// Reset to false on every Convert_Box_Data call and set to true only when the box list
    /// contains m_Guid_Box_ID.
    /// </summary>
    public bool IsHaveGuideBox;//是否有新手法术宝箱下一步操作
    /// <summary>
    /// Boxes with this item id are placed ahead of all others when Convert_Box_Data groups the box
    /// list.
    /// </summary>
    private const uint m_Guid_Box_ID = 54101;//新手法术宝箱
    /// <summary>
    /// When false, Get_Card_Help_Info_Response ignores the reply and leaves the stored help-card
    /// info unchanged.
    /// </summary>
    public bool IsShowHelpCard { get; set; }//是否需要显示联盟帮助卡牌的信息
    public UInt32 magic_targert_castleID=0;
    /// <summary>
    /// Built by Get_castle_Magicinfo_Response and kept so that Magic_Tips, which runs later when
    /// the dialog closes, can open UI_MagicPlay with the same data.
    /// </summary>
    private Castle_Magic_info magic_kp_info;
    /// <summary>
    /// 客户端请求魔法塔信息
    /// </summary>
    public void Self_magic_tower_info_request(uint _CastId,bool _needPop = false)
    {
        // The flag is stored so the response closes the popup only when it was opened here.
        need_popUp = _needPop;
        if (need_popUp) { UIMgr.Instance.Open(EUIPage.UI_Popup); }
        byte[] _send = null;
        c2s_self_magic_tower_info_request send = new c2s_self_magic_tower_info_request();
        send.castle_id = _CastId;
        _send = Serialize.GetProtocolBuffer<c2s_self_magic_tower_info_request>(send);
        // The reply is routed to Self_magic_tower_info_Response, which rebuilds the whole cached
        // entry for this castle.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Self_Magic_Info_Request, _send, Self_magic_tower_info_Response);
    }
    /// <summary>
    /// 魔法塔信息响应    
    /// </summary>
    /// <param name="msg"></param>
    private void Self_magic_tower_info_Response(byte[] msg)
    {
        // Closing comes first, so the popup is dismissed even if a later step in this method
        // throws.
        if (need_popUp) { UIMgr.Instance.Close(EUIPage.UI_Popup); }
        s2c_self_magic_tower_info_response response = Serialize.Gamelogic_Deserialize<s2c_self_magic_tower_info_response>(msg);
        // A new Magicinfo is built on every reply and replaces any cached one for the castle at
        // the end, so nothing from the old entry survives.
        Magicinfo MO = new Magicinfo();
        MO.castle_id = response.castle_id;
        MO.magic_level = response.magic_level;
        MO.prepare_left_time = response.prepare_left_time;
        MO.prepare_total_time = response.prepare_total_time;
        // Time.time is recorded alongside the server's countdown values, marking the client time
        // at which they were valid.
        MO.gameRunTime = Time.time;
        for (int i = 0; i < response.prepare_magic_list.Count; i++)
        {
            MagicCard MCd = new MagicCard();
            MCd.id = response.prepare_magic_list[i].magic_id;
            MCd.level = response.prepare_magic_list[i].magic_level;

            // Prepared cards are kept in m_Card_sortLsit in the order the server lists them.
            MO.m_Card_sortLsit.Add(MCd.id);
            // Prepared cards get state 3 when the server reports them ready and 2 otherwise.
            // Unlocked cards that are not prepared get state 1 further down.
            if (response.prepare_magic_list[i].is_ready)
            {
                MCd.card_State = 3;
            }
            else
            {
                MCd.card_State = 2;
            }
            // Dictionary.Add throws ArgumentException if prepare_magic_list repeats a magic_id.
            MO.Dic_UnLock_cards.Add(MCd.id, MCd);
        }

        // The ready tip is set only for the player's own castle and only when at least one card is
        // prepared. An empty list leaves the tip as it was rather than clearing it.
        if (MO.castle_id == DataMgr.CCastleGuid)
        {
            if (response.prepare_magic_list.Count > 0)
            {
                DataMgr.Instance.TipsDataMgr.Set_magic_Ready(1);
            }
        }
        //已解锁的卡牌加入列表
        for (int i = 0; i < response.release_magic_list.card_list.Count; i++)
        {
            //记录魔法技能信息(魔法界面有使用)是按照id排序的false)
            if (!DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(response.release_magic_list.card_list[i].magic_id))
            {
                // Dic_MagicSkill_Info is shared across castles. Each skill in this reply's release
                // list adds or overwrites its level there, whichever castle the reply is for.
                DataMgr.Instance.Dic_MagicSkill_Info.Add(response.release_magic_list.card_list[i].magic_id, response.release_magic_list.card_list[i].magic_level);
            }
            else
            {
                DataMgr.Instance.Dic_MagicSkill_Info[response.release_magic_list.card_list[i].magic_id] = response.release_magic_list.card_list[i].magic_level;
            }
            // Cards already added from the prepare list keep their state 2 or 3 and their level
            // from that list. Only release-list cards not yet present are added, with state 1.
            if (!MO.Dic_UnLock_cards.ContainsKey(response.release_magic_list.card_list[i].magic_id))
            {
                MagicCard MCd = new MagicCard();
                MCd.id = response.release_magic_list.card_list[i].magic_id;
                MCd.level = response.release_magic_list.card_list[i].magic_level;
                MCd.card_State = 1;
                MO.Dic_UnLock_cards.Add(MCd.id, MCd);
            }
        }
        // The castle's entry is replaced as a whole, so a later lookup by castle id returns this
        // fresh object.
        if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(MO.castle_id))
        { DataMgr.Instance.Dic_City_MagicInfo.Add(MO.castle_id, MO); }
        else
        { DataMgr.Instance.Dic_City_MagicInfo[MO.castle_id] = MO; }
        // This is the second half of the page-opening path: when Send_Card_stars_Time_ResPonse
        // finds no cached info it calls this request, and the stored page opens here once the data
        // exists.
        if (m_page_id != 0)
        {
            UIMgr.Instance.Open((EUIPage)m_page_id, false);
            m_page_id = 0;
        }
    }
    /// <summary>
    /// Sends the castle id found on the map tile at vec together with the tile coordinates. The
    /// LandBuildingInfo lookup throws KeyNotFoundException if vec has no entry.
    /// </summary>
    public void Get_castle_Magicinfo_Request(Vctor2 vec)
    {
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] _send = null;
        c2s_castle_magic_detail_info_request send = new c2s_castle_magic_detail_info_request();
        send.castle_id = DataMgr.Instance.LandBuildingInfo[vec].castle_Army_ID;
        send.targert_x = vec.x;
        send.targert_y = vec.y;
        _send = Serialize.GetProtocolBuffer<c2s_castle_magic_detail_info_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Castle_Magic_Detail_Info_Request, _send, Get_castle_Magicinfo_Response);
    }
    /// <summary>
    /// 获取情报法术信息
    /// </summary>
    /// <param name="msg"></param>
    private void Get_castle_Magicinfo_Response(byte[] msg)
    {
        // Closes the popup opened unconditionally by Get_castle_Magicinfo_Request.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_castle_magic_detail_info_response response = Serialize.Gamelogic_Deserialize<s2c_castle_magic_detail_info_response>(msg);
        // A new object is assigned to the shared field, replacing the one from any earlier reply
        // that Magic_Tips might still read.
        magic_kp_info = new Castle_Magic_info();
        magic_kp_info.Castle_id = response.castle_id;
        magic_kp_info.user_name = response.user_name;
        magic_kp_info.league_id = response.league_id;
        // league_name is copied only for a nonzero league id; otherwise it keeps whatever value
        // Castle_Magic_info starts with.
        if (magic_kp_info.league_id != 0)
        {
            magic_kp_info.league_name = response.league_name;
        }
        magic_kp_info.magic_strength = response.magic_strength;

        magic_kp_info.bufflist = new List<Buffinfo>();
        magic_kp_info.mKeepinfolist = new List<MagicKeepinfo>();
        for (int i = 0; i < response.buff_list.Count; i++)
        {
            Buffinfo m_buffinfo = new Buffinfo();
            m_buffinfo.buff_id = response.buff_list[i].buff_id;
            m_buffinfo.left_time = response.buff_list[i].left_time;
            m_buffinfo.total_time = response.buff_list[i].total_time;
            // Each buff records the client time of receipt next to its server left_time and
            // total_time.
            m_buffinfo.gameRunTime = Time.time;
            magic_kp_info.bufflist.Add(m_buffinfo);
        }
        for (int i = 0; i < response.magic_keep_list.Count; i++)
        {
            MagicKeepinfo m_info = new MagicKeepinfo();
            m_info.Buff_id = response.magic_keep_list[i].buff_id;
            m_info.magic_from_x = response.magic_keep_list[i].magic_from_x;
            m_info.magic_from_y = response.magic_keep_list[i].magic_from_y;
            m_info.magic_targert_x = response.magic_keep_list[i].magic_targert_x;
            m_info.magic_targert_y = response.magic_keep_list[i].magic_targert_y;
            magic_kp_info.mKeepinfolist.Add(m_info);
        }
        for (int i = 0; i < response.skill_list.card_list.Count; i++)
        {
            // Adding a magic_id that is already present throws ArgumentException.
            magic_kp_info.skill_list.Add(response.skill_list.card_list[i].magic_id, response.skill_list.card_list[i].magic_level);
        }
        
        // If the target has keep entries, the guide is stopped and a confirmation dialog is shown,
        // and the play page opens only through Magic_Tips. With no keep entries the page opens at
        // once.
        if (magic_kp_info.mKeepinfolist.Count > 0)
        {
            GuideMgr.Instance.StopGuilde(false);
            UIMgr.Instance.PopupDialog(Magic_Tips,
              I18N.T("alliance_administration_11_1"),
              I18N.T("research_17"),
              I18N.T("research_16"),
              I18N.T("magic_prompt_14"));
        }
        else 
        {
            //更新到已经执行的法术特效
            KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
            // The play page receives magic_kp_info as its open argument.
            UIMgr.Instance.Open(EUIPage.UI_MagicPlay, magic_kp_info);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UI_Hide_SkillCasting_DistanceText, false));
        }

        // If the player's own castle info is not cached yet, it is fetched with a popup, so that
        // later callbacks indexing Dic_City_MagicInfo[DataMgr.CCastleGuid] find an entry.
        if (!DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
        {
            NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid,true);
        }
    }
    /// <summary>
    /// Dialog callback for the keep-info confirmation shown by Get_castle_Magicinfo_Response. It
    /// repeats that method's no-keep branch using the stored magic_kp_info.
    /// </summary>
    private void Magic_Tips(int ret) 
    {
        // Only ret == 1 opens the play page; any other result closes the dialog and does nothing
        // else.
        if (ret == 1)
        {
            //更新到已经执行的法术特效
            KindomSceneMgr.Instance.SetSkillCasting_distance_effect();
            UIMgr.Instance.Open(EUIPage.UI_MagicPlay, magic_kp_info);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_UI_Hide_SkillCasting_DistanceText, false));
        }
    }

    /// <summary>
    /// 客户端请求魔法法术解锁   将会通知魔法塔魔法信息
    /// </summary>
    /// <param name="skillid"></param>
    public void SendMagic_Skill_UnlockRequest(uint skillid)
    {
        // The unlock always targets the player's own castle; only the skill id varies.
        byte[] _send = null;
        c2s_magic_skill_unlock_request send = new c2s_magic_skill_unlock_request();
        send.castle_id = DataMgr.CCastleGuid;
        send.skill_id = skillid;
        _send = Serialize.GetProtocolBuffer<c2s_magic_skill_unlock_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Magic_Skill_Unlock_Request, _send, Magic_Skill_Unlock_Response);
    }
    /// <summary>
    /// 魔法法术解锁请求响应
    /// </summary>
    /// <param name="msg"></param>
    private void Magic_Skill_Unlock_Response(byte[] msg)
    {
        // On success the reply's skill_id drives every update below; the request's id is not
        // stored.
        s2c_magic_skill_unlock_response response = Serialize.Gamelogic_Deserialize<s2c_magic_skill_unlock_response>(msg);
        if (response.error_code == 0)
        {
            //次数默认是一次
            if (DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(response.skill_id))
            { DataMgr.Instance.Dic_MagicSkill_Info[response.skill_id] = 1; }
            else
            { DataMgr.Instance.Dic_MagicSkill_Info.Add(response.skill_id, 1); }
            // The own-castle entry is indexed directly and throws KeyNotFoundException if it was
            // never loaded.
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(response.skill_id))
            {
                // An existing card keeps its level and only changes to state 1. A missing card is
                // created at level 1.
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[response.skill_id].card_State = 1;
            }
            else
            {
                MagicCard MCd = new MagicCard();
                MCd.id = response.skill_id;
                MCd.level = 1;
                MCd.card_State = 1;
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Add(MCd.id, MCd);
            }
            // UpdateSkillInfo is called with level 1 to match the value just written to
            // Dic_MagicSkill_Info.
            UpdateSkillInfo(response.skill_id, 1);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 客户端请求魔法法术升级     将会通知魔法塔魔法信息
    /// </summary>
    /// <param name="skillid"></param>
    public void SendMagic_Skill_UpgradeRequest(uint skillid)
    {
        byte[] _send = null;
        c2s_magic_skill_upgrade_request send = new c2s_magic_skill_upgrade_request();
        send.castle_id = DataMgr.CCastleGuid;
        send.skill_id = skillid;
        _send = Serialize.GetProtocolBuffer<c2s_magic_skill_upgrade_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Magic_Skill_Upgrade_Request, _send, Magic_Skill_Upgrade_Response);
    }
    /// <summary>
    /// 魔法法术升级请求响应
    /// </summary>
    /// <param name="msg"></param>
    private void Magic_Skill_Upgrade_Response(byte[] msg)
    {
        s2c_magic_skill_upgrade_response response = Serialize.Gamelogic_Deserialize<s2c_magic_skill_upgrade_response>(msg);
        if (response.error_code == 0)
        {
            // The indexer assignment adds the skill if it is absent, so the global table is
            // updated even when the card check below fails.
            DataMgr.Instance.Dic_MagicSkill_Info[response.skill_id] = response.skill_level;
            // Only the level of an unlocked card changes here; its state is left as it was.
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(response.skill_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[response.skill_id].level = response.skill_level;
            }
            else
            {
                // Even after this warning the global level is already written, and UpdateSkillInfo
                // still runs.
                Log.W("需要升级的卡牌{0}没有解锁", response.skill_id);
            }
           
            UpdateSkillInfo(response.skill_id, response.skill_level);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// Builds a state-1 card for the skill, adds the configured magic_exp item amount for it to the
    /// card item count, passes it to FGetTableValue.Add_Table_info, and dispatches EID_UpGradeCard
    /// so lists refresh.
    /// </summary>
    private void UpdateSkillInfo(uint id, int level)
    {
        MagicCard MC = new MagicCard();
        MC.id = id;
        MC.level = level;
        MC.card_State = 1;
        //法术使用物品
        int skill_id = (int)MC.id * 1000 + (MC.level - 1);//根据id和等级定位
        // uint.Parse throws if the config value is not a valid unsigned number.
        uint num = uint.Parse(ConfigMgr.Instance.getValue(skill_id, "item", "magic_exp"));
        // The item count for this card id is changed by the configured amount.
        ItemMgr.Instance.ChangeCountByItemID_CardItem(MC.id, num);
        FGetTableValue.Add_Table_info(MC);
        //刷新列表信息
        EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_UpGradeCard, MC));
    }
    /// <summary>
    /// 客户端请求预摆放魔法法术
    /// </summary>
    /// <param name="skillid"></param>
    public void SendMagic_Skill_prepareRequest(List<uint> skillid)
    {
        // The prepare request always uses the player's own castle and sends the given skill ids in
        // list order.
        byte[] _send = null;
        c2s_magic_tower_skill_prepare_request send = new c2s_magic_tower_skill_prepare_request();
        send.castle_id = DataMgr.CCastleGuid;
        for (int i = 0; i < skillid.Count; i++)
        {
            // Order is preserved so the server receives the same order the player arranged.
            send.skill_list.Add(skillid[i]);
        }
        _send = Serialize.GetProtocolBuffer<c2s_magic_tower_skill_prepare_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Magic_Tower_Skill_Prepare_Request, _send, Magic_Skill_prepare_Response);
    }
    /// <summary>
    /// 魔法法术预摆放请求响应
    /// </summary>
    /// <param name="msg"></param>
    private void Magic_Skill_prepare_Response(byte[] msg)
    {
        // On success the cached own-castle entry is updated from the reply, not from the request.
        s2c_magic_tower_skill_prepare_response response = Serialize.Gamelogic_Deserialize<s2c_magic_tower_skill_prepare_response>(msg);
        if (response.error_code == 0)
        {
            // A reply for another castle is only logged, and no local state changes.
            if (response.castle_id == DataMgr.CCastleGuid)
            {
                //通知UI刷新列表信息
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_left_time = response.left_time;
                // Both left and total time take response.left_time, so the countdown restarts from
                // its full length; gameRunTime marks when it started.
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].prepare_total_time = response.left_time;
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].gameRunTime = Time.time;
                // The sort list is cleared and rebuilt in the reply's order, so cards not in the
                // reply drop out of it.
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Clear();
                for (int i = 0; i < response.skill_list.Count; i++)
                {
                    DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Add(response.skill_list[i]);

                    if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(response.skill_list[i]))
                    {
                        // Only cards whose state is at most Select move to Preparing and raise
                        // wait event 2805 with their id. Cards in higher states keep their state
                        // but still join the sort list.
                        if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[response.skill_list[i]].card_State <= (int)MagicCardState.Select)
                        {
                            DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[response.skill_list[i]].card_State = (int)MagicCardState.Preparing;

                            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2805, (int)response.skill_list[i]);
                        }
                
                    }
                    else
                    {
                        Log.W("需要进入战斗状态的卡牌{0}没有解锁", response.skill_list[i]);
                    }
                    
                }
               
                // The event carries the reply's skill list, including cards that were only logged
                // as not unlocked.
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<uint>>(ECoreEventType.EID_SendReady_Success, response.skill_list));

            }
            else 
            {
                // The castle id in the reply must match the player's castle before anything is
                // applied.
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", response.castle_id, DataMgr.CCastleGuid);
            }

        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 客户端请求升级魔法等级
    /// </summary>
    public void Send_Magic_Level_Up_Request() 
    {
        // Requests a magic level upgrade for the player's own castle; the new level comes back
        // only through an event.
        byte[] _send = null;
        c2s_magic_level_upgarde_request send = new c2s_magic_level_upgarde_request();
        send.castle_id = DataMgr.CCastleGuid;
        _send = Serialize.GetProtocolBuffer<c2s_magic_level_upgarde_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Magic_Level_UpGarde_Request, _send, Send_Magic_Level_Up_Response);
    }
    /// <summary>
    /// 客户端请求升级魔法等级响应
    /// </summary>
    /// <param name="msg"></param>
    private void Send_Magic_Level_Up_Response(byte[] msg) 
    {
        s2c_magic_level_upgarde_response response = Serialize.Gamelogic_Deserialize<s2c_magic_level_upgarde_response>(msg);
        if (response.error_code == 0)
        {
            if (response.castle_id == DataMgr.CCastleGuid)
            {
                // The new level is only dispatched as an event; the cached Magicinfo magic_level
                // is not changed here.
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Strength_Devour_Success, (int)response.magic_level));
            }
            else
            {
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", response.castle_id, DataMgr.CCastleGuid);
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 请求释放法术
    /// </summary>
    /// <param name="id"></param>
    public void Skill_release_Request(uint id,uint _castle_id)
    {
        // Sends the cast from the player's castle toward _castle_id. The target grid cell is read
        // from DataMgr.CSPointInfo and sent both as fields and inside the JSON param.
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] _send = null;
        c2s_magic_tower_skill_release_request send = new c2s_magic_tower_skill_release_request();
        send.castle_id = DataMgr.CCastleGuid;
        send.skill_id = id;
        send.targert_castle_id = _castle_id;
        send.targert_x = DataMgr.Instance.CSPointInfo.GridX;
        send.targert_y = DataMgr.Instance.CSPointInfo.GridY;
        // LitJson turns the Hashtable into an object string such as {"x":12,"y":34} for
        // send.param.
        Hashtable jsonData = new Hashtable();
        jsonData.Add("x", DataMgr.Instance.CSPointInfo.GridX);
        jsonData.Add("y", DataMgr.Instance.CSPointInfo.GridY);

        string param = JsonMapper.ToJson(jsonData);
        send.param = param;
        _send = Serialize.GetProtocolBuffer<c2s_magic_tower_skill_release_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Magic_Tower_Skill_Release_Request, _send, Skill_release_Response);
    }

    /// <summary>
    /// 释放法术响应
    /// </summary>
    /// <param name="msg"></param>
    private void Skill_release_Response(byte[] msg)
    {
        // Closes the popup opened by Skill_release_Request before the reply is handled.
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_magic_tower_skill_release_response response = Serialize.Gamelogic_Deserialize<s2c_magic_tower_skill_release_response>(msg);
        if (response.error_code == 0)
        {
            if (response.castle_id == DataMgr.CCastleGuid)
            {
                Buffinfo m_bufffinfo = new Buffinfo();
                m_bufffinfo.buff_id = response.skill_id;
                m_bufffinfo.buff_from_id = DataMgr.CCastleGuid;
                m_bufffinfo.left_time = response.left_time;
                // total_time takes left_time, so the new buff starts at full duration. gameRunTime
                // is not set on this Buffinfo.
                m_bufffinfo.total_time = response.left_time;
                if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(m_bufffinfo.buff_id))
                {
                    // After a cast the card goes back to Select and leaves the prepared sort list.
                    DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[m_bufffinfo.buff_id].card_State = (int)MagicCardState.Select;
                }
                else
                {
                    Log.W("需要改变状态的卡牌{0}没有解锁", m_bufffinfo.buff_id);
                }
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Remove(m_bufffinfo.buff_id);

                // Skill ids 10029 and 10059 dispatch EID_Release_10029_Success instead of the buff
                // event.
                if (response.skill_id != 10029 && response.skill_id != 10059)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<Buffinfo>(ECoreEventType.EID_ReleaseSkill_Success, m_bufffinfo));
                }
                else
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Release_10029_Success, true));
                }
            }
            else 
            {
                Log.W("返回的城池id{0}跟当前的城池id{1}不相等", response.castle_id, DataMgr.CCastleGuid);
            }
            // Wait event 2811 is raised on every success, including when the castle id did not
            // match.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2811, (int)response.skill_id);
        }
        else
        {
            // On failure the fail event is dispatched and the error is shown as a main-UI notice
            // using the text key error_{code}; for example, code 7 looks up "error_7".
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ReleaseSkill_fail, true));
            UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", response.error_code)));
        }
    }

    /// <summary>
    /// ********游戏上线返回玩家最后一次刷新卡牌的时间
    /// </summary>
    public void Send_Card_stars_Time_Request(int Page_id)
    {
        // The page id is stored so the reply can open it once the player's magic info is
        // available.
        m_page_id = Page_id;
        byte[] _send = null;
        c2s_get_card_stars_time_request send = new c2s_get_card_stars_time_request();
        _send = Serialize.GetProtocolBuffer<c2s_get_card_stars_time_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Card_Stars_Time_Request, _send, Send_Card_stars_Time_ResPonse);
    }

    /// <summary>
    /// Response to Send_Card_stars_Time_Request: stores the server time with the client receipt
    /// time, then opens the pending page either now or after the tower info arrives.
    /// </summary>
    private void Send_Card_stars_Time_ResPonse(byte[] msg)
    {
        s2c_get_card_stars_time_response response = Serialize.Gamelogic_Deserialize<s2c_get_card_stars_time_response>(msg);
        if (response.error_code == 0)
        {
            // The server time is stored with the client time of receipt, the same pairing used for
            // the tower and buff countdowns.
            DataMgr.Instance.Magic_help_time = response.time;
            DataMgr.Instance.Magic_GameRunTime = Time.time;
            // With cached own-castle info the stored page opens now. Otherwise the info is
            // requested with a popup, m_page_id stays set, and Self_magic_tower_info_Response
            // opens the page. On a nonzero error_code nothing runs and m_page_id keeps its value.
            if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
            {
                UIMgr.Instance.Open((EUIPage)m_page_id, false);
                m_page_id = 0;
            }
            else 
            {
                Self_magic_tower_info_request(DataMgr.CCastleGuid, true);
            }
            
        }
    }

    /// <summary>
    /// 请求联盟帮助卡牌
    /// </summary>
    /// <param name="_id"></param>
    public void Send_Card_Help_Request(uint _id)
    {
        // Asks the league for help with one magic card: the card id goes in config_id as an int,
        // pos_index is 0, and operate_type marks it as a magic-card request.
        byte[] _send = null;
        c2s_league_help_apply_request send = new c2s_league_help_apply_request();
        send.city_id = DataMgr.CCastleGuid;
        send.user_id = DataMgr.Instance.UserData.UserID;
        send.league_id = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID;
        send.pos_index = 0;
        send.config_id = (int)_id;
        send.operate_type = (int)internal_operate_type.internal_operate_type_magic_card;
        _send = Serialize.GetProtocolBuffer<c2s_league_help_apply_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_help_apply_request, _send, Send_Card_Help_Response);
    }

    /// <summary>
    /// Success only dispatches EID_Send_Help_Success; no local data changes.
    /// </summary>
    private void Send_Card_Help_Response(byte[] msg)
    {
        s2c_league_help_apply_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_apply_response>(msg);
        if (response.error_code == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Send_Help_Success, true));
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 请求从备战中移除卡牌
    /// </summary>
    public void Send_Delete_Card_From_Ready_Request(uint _id)
    {
        // The id is stored for the callback, because the reply handling below uses m_id rather
        // than a value from the reply.
        m_id = _id;
        byte[] _send = null;
        c2s_delete_card_from_ready_request send = new c2s_delete_card_from_ready_request();
        send.card_id = _id;
        send.castle_id = DataMgr.CCastleGuid;
        _send = Serialize.GetProtocolBuffer<c2s_delete_card_from_ready_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Delete_Card_From_Ready_Request, _send, Send_Delete_Card_From_Ready_Response);
    }
    /// <summary>
    /// 请求从备战中移除卡牌信息回调
    /// </summary>
    private void Send_Delete_Card_From_Ready_Response(byte[] msg)
    {
        s2c_delete_card_from_ready_response response = Serialize.Gamelogic_Deserialize<s2c_delete_card_from_ready_response>(msg);
        if (response.error_code == 0)
        {
            // A removed card goes back to Select and leaves the sort list. Both steps act on m_id,
            // so a newer delete request sent before this reply would redirect them.
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.ContainsKey(m_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards[m_id].card_State = (int)MagicCardState.Select;
            }
            else
            {
                Log.W("需要改变状态的卡牌{0}没有解锁", m_id);
            }
            if (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Contains(m_id))
            {
                DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].m_Card_sortLsit.Remove(m_id);
            }
            // The event is dispatched and the remove page closed even when the card was not found
            // among unlocked cards.
            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_Delete_AlReady_Card, m_id));
            UIMgr.Instance.Close(EUIPage.UI_MagicRemove);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// *******获取联盟帮助卡牌列表信息
    /// </summary>
    public void Get_Card_Help_Info_Request() 
    {
        // When SelfLeagueID is 0, nothing is sent, so the response never runs.
        if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
        {
            return;
        }
        byte[] _send = null;
        c2s_get_card_help_info_request send = new c2s_get_card_help_info_request();
        _send = Serialize.GetProtocolBuffer<c2s_get_card_help_info_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Card_Help_Info_Request, _send, Get_Card_Help_Info_Response);
    }

    /// <summary>
    ///****** 获取联盟帮助卡牌列表信息相应
    /// </summary>
    /// <param name="msg"></param>
    public void Get_Card_Help_Info_Response(byte[] msg)
    {
        s2c_get_card_help_info_response response = Serialize.Gamelogic_Deserialize<s2c_get_card_help_info_response>(msg);
        // A zero count or IsShowHelpCard being false drops the reply before any state changes.
        if (response.count == 0 || !IsShowHelpCard)
        {
            return;
        }
        // An existing Resinfo gets only its count updated and keeps its card id; a new one takes
        // both card_id and count.
        if (DataMgr.Instance.Receive_Help_Card_Info != null)
        {
            DataMgr.Instance.Receive_Help_Card_Info.Res_count = response.count;
        }
        else
        {
            DataMgr.Instance.Receive_Help_Card_Info = new Resinfo(response.card_id, response.count); ;
        }
        
        // The help-count page opens only while one of these four magic or alliance pages is open.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null ||
            UIMgr.Instance.GetPage(EUIPage.UI_MagicExp) != null ||
            UIMgr.Instance.GetPage(EUIPage.UI_AllianceHelp) != null ||
            UIMgr.Instance.GetPage(EUIPage.UI_MagicProperty) != null        )
        {
            UIMgr.Instance.Open(EUIPage.UI_MagicHelpCount);
        }
    }
    /// <summary>
    /// *******检查卡牌是否允许被释放
    /// </summary>
    public void If_Card_Can_Used_Request(uint _id)
    {
        // Asks whether one card can be released, with the player's own castle as both caster and
        // target.
        byte[] _send = null;
        c2s_if_card_can_used_request send = new c2s_if_card_can_used_request();
        send.card_id = _id;
        send.castle_id = DataMgr.CCastleGuid;
        send.tar_castle_id = DataMgr.CCastleGuid;
        _send = Serialize.GetProtocolBuffer<c2s_if_card_can_used_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_If_Card_Can_Used_Request, _send, If_Card_Can_Used_Response);
    }

    /// <summary>
    ///****** 检查卡牌是否允许被释放  响应
    /// </summary>
    /// <param name="msg"></param>
    private void If_Card_Can_Used_Response(byte[] msg)
    {
        s2c_if_card_can_used_response response = Serialize.Gamelogic_Deserialize<s2c_if_card_can_used_response>(msg);
        if (response.error_code == 0)
        {
            // A state of 0 opens the drag panel in _Release mode; any other state opens it in _CD
            // mode.
            if (response.state == 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._Release);
            }
            else 
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._CD);
            }
            
        }
        else 
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 检查两张卡是不是能组合使用
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_id1"></param>
    public void If_Cards_Can_Used_Request(uint _id, uint _id1)
    {
        // Both cards are checked with the player's own castle as caster and target and are sent in
        // the order _id, _id1.
        byte[] _send = null;
        c2s_Check_Card_Release_Request send = new c2s_Check_Card_Release_Request();
        CardReleaseInfo tem = new CardReleaseInfo();
        CardReleaseInfo tem1 = new CardReleaseInfo();

        tem.card_id = _id;
        tem.castle_id = DataMgr.CCastleGuid;
        tem.tar_castle_id = DataMgr.CCastleGuid;
        tem1.card_id = _id1;
        tem1.castle_id = DataMgr.CCastleGuid;
        tem1.tar_castle_id = DataMgr.CCastleGuid;

        send.card_list.Add(tem);
        send.card_list.Add(tem1);
        _send = Serialize.GetProtocolBuffer<c2s_Check_Card_Release_Request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Check_Card_Release_Request, _send, If_Cards_Can_Used_Response);
    }
    /// <summary>
    /// 检查两张卡是不是能组合使用     响应
    /// </summary>
    /// <param name="msg"></param>
    private void If_Cards_Can_Used_Response(byte[] msg)
    {
        // Reads the first two reply entries, so card_list must hold at least two or indexing [1]
        // throws. The reply's own order decides which card b1 and b2 refer to.
        s2c_Check_Card_Release_Response response = Serialize.Gamelogic_Deserialize<s2c_Check_Card_Release_Response>(msg);
        bool b1 = false;
        bool b2 = false;
        if (response.card_list != null)
        {
            // b1 follows card 10029 when it comes first and otherwise the second entry; b2 follows
            // the other entry. For example, [{10029, state 0}, {other, state 1}] gives b1 true and
            // b2 false, which opens _Release.
            if (response.card_list[0].card_id == 10029)
            {
                if (response.card_list[0].state == 0) { b1 = true; }
                if (response.card_list[1].state == 0) { b2 = true; }
            }
            else
            {
                if (response.card_list[1].state == 0) { b1 = true; }
                if (response.card_list[0].state == 0) { b2 = true; }
            }
            // Only b1 free gives _Release, only b2 free gives _Siegelaw, both free gives _BothNo,
            // and neither free gives _CD.
            if (b1 && !b2)
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._Release);
            }
            else if (!b1 && b2)
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._Siegelaw);
            }
            else if (b1 && b2)
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._BothNo);
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_TouchPanel_Moved, EUSE_MOVED_RETURN_CODE._CD);
            }
        }
        else
        {
            // A null list shows a dialog with the literal text "null".
            UIMgr.Instance.PopupDialog(null, "null");
        }
    }
    /// <summary>
    /// 请求获取法术宝箱信息
    /// </summary>
    public void Get_Magic_Box_Info_Request(int _Type,bool _Need_Do =true)
    {
        // need_Do_Something is stored here and read by the reply to decide whether to show or
        // update the treasure page.
        need_Do_Something = _Need_Do;
        byte[] _send = null;
        c2s_Get_Magic_Box_Info_Request send = new c2s_Get_Magic_Box_Info_Request();
        send.type = _Type;
        _send = Serialize.GetProtocolBuffer<c2s_Get_Magic_Box_Info_Request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Box_Info_Request, _send, Get_Magic_Box_Info_Response);
    }
    /// <summary>
    /// 获取法术宝箱信息回调
    /// </summary>
    public void Get_Magic_Box_Info_Response(byte[] msg)
    {
        // Builds a Magic_All_Box_Info from whichever parts the reply type carries, then opens or
        // updates the treasure page if need_Do_Something is set.
        s2c_Get_Magic_Box_Info_Response response = Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Box_Info_Response>(msg);
        Magic_All_Box_Info m_all_box_info = new Magic_All_Box_Info();
        // Types outside 0 to 3 return before any UI action.
        if (response.type < 0 || response.type > 3)
        { return; }
        switch (response.type)
        {
            // Type 0 fills the free box, the legend box and the box list; type 1 fills only the
            // free box, type 2 only the legend box, and type 3 only the box list. Other parts keep
            // their defaults.
            case 0:
                m_all_box_info._Type = (int)EMagic_Box_Info.All;
                if (response.info != null)
                {
                    m_all_box_info.free_box = new FreeMagicBox_Info(response.info.itemid, response.info.count, response.info.total_time, response.info.left_time);
                }
                if (response.legend != null)
                {
                    m_all_box_info.legen_box = new LegenMagicBox_Info(response.legend.itemid, response.legend.state, response.legend.total_time, response.legend.cur_time);
                }
                // magic_box is set to an empty list first, so types 0 and 3 never leave it null
                // even when boxList is missing.
                m_all_box_info.magic_box = new List<MagicBoxData>();
                if (response.boxList != null)
                {
                    m_all_box_info.magic_box = Convert_Box_Data(response.boxList);
                }
                break;
            case 1:
                m_all_box_info._Type = (int)EMagic_Box_Info.Free;
                if (response.info != null)
                {
                    m_all_box_info.free_box = new FreeMagicBox_Info(response.info.itemid, response.info.count, response.info.total_time, response.info.left_time);
                }
                break;
            case 2:
                m_all_box_info._Type = (int)EMagic_Box_Info.Legen;
                if (response.legend != null)
                {
                    m_all_box_info.legen_box = new LegenMagicBox_Info(response.legend.itemid, response.legend.state, response.legend.total_time, response.legend.cur_time);
                }
                break;
            case 3:
                m_all_box_info._Type = (int)EMagic_Box_Info.BoxList;
                m_all_box_info.magic_box = new List<MagicBoxData>();
                if (response.boxList != null)
                {
                    m_all_box_info.magic_box = Convert_Box_Data(response.boxList);
                }
                break;
        }
        // If the treasure page is already open it gets an update event instead of being opened
        // again.
        if (need_Do_Something)
        {
            if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards_Treasure) == null)
            {
                UIMgr.Instance.Open(EUIPage.UI_MagicCards_Treasure, m_all_box_info);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<Magic_All_Box_Info>(ECoreEventType.EID_Magic_Treasure_Update_Box, m_all_box_info));
            }
            
        }
    }

    /// <summary>
    /// Expands each box entry by its count into rows of three item ids, one MagicBoxData per row,
    /// with m_Guid_Box_ID boxes first. For example, guide box ×2 and item A ×4 gives [G,G,A] and
    /// [A,A,A]. The last row may be only partly filled.
    /// </summary>
    private List<MagicBoxData> Convert_Box_Data(List<MagicBoxInfo> _list)
    {
        IsHaveGuideBox = false;
        int mod = 0;
        List<MagicBoxData> tem_list = new List<MagicBoxData>();
        MagicBoxData tem_info = new MagicBoxData();
        for (int i = 0; i < _list.Count; i++)
        {
            // break stops at the first guide-box entry; the second loop skips every guide id, so
            // later entries with that id are not expanded.
            if (_list[i].Item_Id == m_Guid_Box_ID)
            {
                for (int j = 0; j < _list[i].Item_count; j++)
                {
                    // A row is saved and a new one started only when the next id needs a fourth
                    // slot, so mod carries over between the two loops and rows mix guide and other
                    // boxes.
                    if (mod >= 3)
                    {
                        tem_list.Add(tem_info);
                        tem_info = new MagicBoxData();
                        mod = 0;
                    }
                    tem_info._id[mod] = _list[i].Item_Id;
                    mod++;
                }
                IsHaveGuideBox = true;
                break;
            }
        }
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].Item_Id != m_Guid_Box_ID)
            {
                for (int j = 0; j < _list[i].Item_count; j++)
                {
                    if (mod >= 3)
                    {
                        tem_list.Add(tem_info);
                        tem_info = new MagicBoxData();
                        mod = 0;
                    }
                    tem_info._id[mod] = _list[i].Item_Id;
                    mod++;
                }
            }
        }
        // A partly filled last row is saved here; an empty input list returns an empty list.
        if (mod > 0)
        {
            tem_list.Add(tem_info);
            tem_info = new MagicBoxData();
            mod = 0;
        }
        return tem_list;
    }
    /// <summary>
    /// 请求打开宝箱
    /// </summary>
    public void Open_Magic_Box_Request(int _Type,uint _id = 0)
    {
        // _Type and _id go to the server unchanged; _id defaults to 0 when no box id is given.
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] _send = null;
        c2s_Open_Magic_Box_Request send = new c2s_Open_Magic_Box_Request();
        send.type = _Type;
        send.box_Id = _id;
        _send = Serialize.GetProtocolBuffer<c2s_Open_Magic_Box_Request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Open_Magic_Box_Request, _send, Open_Magic_Box_Response);
    }

    /// <summary>
    /// 打开宝箱回调
    /// </summary>
    private void Open_Magic_Box_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_Open_Magic_Box_Response response = Serialize.Gamelogic_Deserialize<s2c_Open_Magic_Box_Response>(msg);
        if (response.error_code == 0)
        {
            // Wait event 2865 is raised with the box type and id before the reward page opens.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 2865, (int)response.type,(int)response.box_Id);
            MagicBoxinfo tem_info = new MagicBoxinfo(response.box_Id, response.item);
            Log.W("开启法术宝箱{0}", tem_info.box);
            UIMgr.Instance.Open(EUIPage.UI_MagicBox, tem_info);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
    /// <summary>
    ///询问购买法术宝箱 
    /// </summary>
    /// <param name="item_id"></param>
    public void Buy_Box_use_Request(uint item_id)
    {
        // Buys and uses one item: costs_type 1, usenum 1 and an empty JSON object as param.
        UIMgr.Instance.Open(EUIPage.UI_Popup);
        byte[] _send = null;
        c2s_buyitem_use_request send = new c2s_buyitem_use_request();
        send.order_number = m_order_number;
        send.costs_type = 1;
        send.item_id = item_id;
        send.usenum = 1;
        send.param = "{}";
        _send = Serialize.GetProtocolBuffer<c2s_buyitem_use_request>(send);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_buyItemUse_Request, _send, Buy_Box_use_Response);
        // The counter increases only after the message is handed to NetMgr.
        m_order_number++;
    }
    private void Buy_Box_use_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_buyitem_use_response response = Serialize.Gamelogic_Deserialize<s2c_buyitem_use_response>(msg);
        if (response.error_code == 0)
        {
            // On success a notice is shown and the reward page opens with the item id and the
            // reply's param.
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_25"));
            MagicBoxinfo tem_info = new MagicBoxinfo(response.item_id, response.param);
            UIMgr.Instance.Open(EUIPage.UI_MagicBox, tem_info);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }

    }

    /// <summary>
    /// 魔法塔卡牌摆放通知
    /// </summary>
    /// <param name="msg"></param>
    public void Castle_magic_finish_prepare_notify(byte[] msg)
    {
        // Server push sent when a castle's preparation finishes: marks the listed cards as ready
        // and raises UI feedback.
        s2c_castle_magic_finish_prepare_notify response = Serialize.Gamelogic_Deserialize<s2c_castle_magic_finish_prepare_notify>(msg);
        // For a castle with no cached entry the card updates are skipped, but the notice and ready
        // tip below still fire.
        if (DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(response.castle_id))
        {
            for (int i = 0; i < response.skill_list.Count; i++)
            {
                if (DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].Dic_UnLock_cards.ContainsKey(response.skill_list[i]))
                {
                    // Known cards move to Ready. Unknown cards are created at level 1 with state 3
                    // and appended to the sort list if they are not already in it.
                    DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].Dic_UnLock_cards[response.skill_list[i]].card_State = (int)MagicCardState.Ready;
                }
                else 
                {
                    MagicCard MCd = new MagicCard();
                    MCd.id = response.skill_list[i];
                    MCd.level = 1;
                    MCd.card_State = 3;
                    DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].Dic_UnLock_cards.Add(response.skill_list[i], MCd);
                    if (!DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].m_Card_sortLsit.Contains(response.skill_list[i]))
                    {
                        DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].m_Card_sortLsit.Add(response.skill_list[i]);
                    }
                    // The skill id is added at level 1 only if Dic_MagicSkill_Info lacks it.
                    if (!DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(response.skill_list[i]))
                    {
                        DataMgr.Instance.Dic_MagicSkill_Info.Add(response.skill_list[i], 1);
                    }
                }
                
            }
            // A left time of 0 marks the castle's preparation countdown as finished.
            DataMgr.Instance.Dic_City_MagicInfo[response.castle_id].prepare_left_time = 0;
        }
        // The ready effect event is dispatched only for the player's own castle and only while
        // UI_MagicCards is open.
        if ((UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null) && (response.castle_id == DataMgr.CCastleGuid))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<uint>>(ECoreEventType.EID_Show_Effect_Ready, response.skill_list));
        }
        // The notice and the ready tip run for every notify, whichever castle it names.
        UIMgr.Instance.AddMainUINotify(I18N.T("magic_prompt_13"));
        DataMgr.Instance.TipsDataMgr.Set_magic_Ready(1);
    }
    /// <summary>
    /// 魔法塔释放法术通知，buff通知
    /// </summary>
    public void Castle_magic_event_notify(byte[] msg)
    {
        // Server push for a cast or buff: updates the map effects at the target and, for the
        // player's own castle, stores the buff.
        s2c_castle_magic_event_notify response = Serialize.Gamelogic_Deserialize<s2c_castle_magic_event_notify>(msg);

        Buffinfo m_bufffinfo = new Buffinfo();
        m_bufffinfo.buff_id = response.buff_info.buff_id;//技能ID
        m_bufffinfo.buff_from_id = response.buff_info.buff_from_id;//施术方ID
        m_bufffinfo.left_time = response.buff_info.left_time;
        m_bufffinfo.total_time = response.buff_info.total_time;
        m_bufffinfo.gameRunTime = Time.time;
        int _Type = response.notify_type;
        // This map call runs for every notify type and gets the type and buff id along with the
        // target cell.
        KindomSceneMgr.Instance.Show_Show_Delete_Castle_buff_byid(response.targert_x, response.targert_y, _Type, response.buff_info.buff_id);
        // Only type 0 plays cast effects. Buff 10022 also plays an effect from the caster's cell
        // to the target, and ShowMagicEffect gets true when the caster is the player's castle.
        if (_Type == 0)
        {
            if (response.buff_info.buff_id == 10022) 
            {
                KindomSceneMgr.Instance.Show_Spe_Effect(response.buff_info.buff_from_x, response.buff_info.buff_from_y, response.targert_x, response.targert_y, response.buff_info.buff_id);
            }
            if (m_bufffinfo.buff_from_id == DataMgr.CCastleGuid)
            {
                KindomSceneMgr.Instance.ShowMagicEffect(response.targert_x, response.targert_y, response.buff_info.buff_id, true);
            }
            else 
            {
                KindomSceneMgr.Instance.ShowMagicEffect(response.targert_x, response.targert_y, response.buff_info.buff_id, false);
            }

        }
        
        // Only buffs on the player's own castle are stored, keyed by buff id, so a repeated buff
        // replaces the earlier entry; then EID_UpdateMagicBuff is dispatched.
        if (response.castle_id == DataMgr.CCastleGuid)
        {
            if (DataMgr.Instance.Cur_PlayerCastle_Buffinfo.ContainsKey(m_bufffinfo.buff_id))
            {
                DataMgr.Instance.Cur_PlayerCastle_Buffinfo[m_bufffinfo.buff_id] = m_bufffinfo;
            }
            else
            {
                DataMgr.Instance.Cur_PlayerCastle_Buffinfo.Add(m_bufffinfo.buff_id, m_bufffinfo);
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<Buffinfo>(ECoreEventType.EID_UpdateMagicBuff, m_bufffinfo));
        }
    }
}
