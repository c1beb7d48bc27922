/*
 * Keeps the client's chat state in a singleton that is created on first access. Server
 * notifications, history replies and the player's own accepted messages are all turned into
 * ChatMessageDetails. Each passes CheckChatTimer before it is stored in ChatMessageList, which is
 * capped at 100, and in chatList, and an event lets views redraw. Send_Chat_Request stores each
 * outgoing request by its index in detailsesList, so Chat_Request_Response can rebuild the
 * player's message from local user data once the server accepts it. History for the Kingdom and
 * Alliance channels is requested once, gated by FirstGame, and Rest re-arms that gate.
 */
using System;
using System.Collections.Generic;
using LitJson;
using DG.Tweening;
using proto.new_message;

public class ChatSytemData
{
    /// <summary>
    /// Parameters for one history request: the channel, the last index the server pages from, and
    /// how many records to return.
    /// </summary>
    public struct ChatHistoryDetails
    {
        public ChatMessageType chatType;
        public uint index;
        public int count;
    }

    /// <summary>
    /// An outgoing message as the sender knows it, kept in detailsesList until the server reply
    /// supplies timeStamp.
    /// </summary>
    public struct ChatRequestDetails
    {
        public ChatMessageType chatType;
        public ulong index;
        public uint role_id;
        public string role_name;
        public string chatContent;
        public long timeStamp;
    }

    /// <summary>
    /// One displayed chat line, built either from a server ChatRecord or from a sent
    /// ChatRequestDetails plus the current user data.
    /// </summary>
    public struct ChatMessageDetails
    {
        public ulong role_id;
        public string role_name;
        public int headIcon;
        public uint vip_level;
        public bool isActiveVip;
        public string league_flag;
        public string tile;
        public ChatMessageType chatType;
        public ulong chat_index;
        public long timeStamp;
        public string chatInfo;
    }

    /// <summary>
    /// 聊天分享请求内容
    /// </summary>
    public struct ChatFlag
    {
        public ChatFlagType flagType;
        public string warWoldId;
        public SharePosition position;
        public string flagContent;
        public string customContent;
    }

    /// <summary>
    /// 分享坐标结构
    /// </summary>
    public struct SharePosition
    {
        public uint king;
        public int x;
        public int y;
    }

    /// <summary>
    /// 限制等级结构
    /// </summary>
    public struct ChatLimit
    {
        /// 聊天等级，达到此等级才可以发言
        public int chat_level;

        /// 检测间隔时间
        public int chat_check_time;

        /// 单位时间内最多发送次数
        public int chat_check_limit;

        /// 发出消息的时间
        public float send_time;

        /// 发出消息的次数
        public float send_count;
    }

    /// <summary>
    /// 聊天时限
    /// </summary>
    public ChatLimit chatLimit;

    /// <summary>
    /// 聊天列表
    /// </summary>
    private List<ChatMessageDetails> chatMessageList = null;

    /// <summary>
    /// 数据内容详情列表，方便快速返回数据
    /// </summary>
    private Dictionary<ulong, ChatRequestDetails> detailsesList = null;

    private static ChatSytemData inst = null;

    public bool upDateChat = true;

    /// <summary>
    /// Counter used as the index of the next outgoing message. Send_Chat_Request raises it after
    /// each send.
    /// </summary>
    public ulong Index
    {
        get;
        private set;
    }

    private ChatSytemData()
    {
        // Starts at 1000 times the user ID. For user 7 the sends take indexes 7000, 7001 and so
        // on, so the value depends on the user data at the moment Instance is first read.
        Index = 1000 * (ulong)DataMgr.Instance.UserData.UserID;
        chatType = ChatMessageType.Kingdom;
        FirstGame = true;
        // Nothing else fills the limits, and with all zeros CheckSendCondition refuses every send:
        // at most 3 messages in 10 seconds.
        chatLimit = new ChatLimit { chat_check_time = 10, chat_check_limit = 3 };
        chatFlag = new List<ChatFlag>();
        historyDetails = true;
        ReckonByTime = new Dictionary<ChatMessageType, long>();
        showTimeStamp = new List<ChatMessageDetails>();
        userIDList = new Dictionary<string, ulong>();
        shieldUserList = new List<ulong>();
    }

    /// <summary>
    /// 聊天内容列表
    /// </summary>
    public List<ChatMessageDetails> ChatMessageList
    {
        // AddChatMessage goes through this getter before it uses the field chatMessageList
        // directly, so the field is set by then.
        get
        {
            if (null == chatMessageList)
            {
                chatMessageList = new List<ChatMessageDetails>();
            }
            return chatMessageList;
        }
    }

    /// <summary>
    /// The list passed to listeners with EID_Chat_Messgaer. Unlike ChatMessageList it is not
    /// trimmed at 100 entries, and only Rest clears it.
    /// </summary>
    public List<ChatMessageDetails> chatList = null;

    /// <summary>
    /// 单例
    /// </summary>
    public static ChatSytemData Instance
    {
        get
        {
            if (null == inst)
            {
                inst = new ChatSytemData();
            }
            return inst;
        }
    }

    /// <summary>
    /// Empties both message lists and re-arms FirstGame and historyDetails, so the next history
    /// call sends again and its first batch is copied as history. ReckonByTime, showTimeStamp and
    /// detailsesList are kept.
    /// </summary>
    public void Rest()
    {
        ChatMessageList.Clear();

        if (null != chatList)
        {
            chatList.Clear();
        }
        FirstGame = true;
        historyDetails = true;
    }

    /// <summary>
    /// Adds a batch from the server. With 150 stored entries after AddRange, the oldest 50 are
    /// removed and dispatched. The first batch after construction or Rest copies the newest two
    /// stored messages into chatList, newest first; later batches add only their last entry.
    /// </summary>
    public void AddChatMessage(List<ChatMessageDetails> details)
    {
        ChatMessageList.AddRange(details);

        if (chatMessageList.Count > 100)
        {
            RemoveChatMessage(chatMessageList.Count - 100);
        }
        if (null == chatList)
        {
            chatList = new List<ChatMessageDetails>();
        }

        if (historyDetails)
        {
            // With 100 stored entries, i runs 99 then 98. With a single entry, i >= 0 stops the
            // loop after one pass.
            for (int i = chatMessageList.Count - 1; i >= chatMessageList.Count - 2 && i >= 0; i--)
            {
                chatList.Add(chatMessageList[i]);
            }
            historyDetails = false;
        }
        else
        {
            // Callers only pass non-empty lists, so Count - 1 is a valid index.
            chatList.Add(details[details.Count - 1]);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Chat_Messgaer, chatList));
    }

    /// <summary>
    /// Adds the player's own accepted message. Empty text is dropped. The message goes straight
    /// into chatList and is sent to listeners as a one-element list with EID_Chat_MyMesg;
    /// historyDetails is left alone.
    /// </summary>
    public void AddChatMessage(ChatMessageDetails details)
    {
        if (string.IsNullOrEmpty(details.chatInfo))
        {
            return;
        }
        ChatMessageList.Add(details);

        if (null == chatList)
        {
            chatList = new List<ChatMessageDetails>();
        }
        chatList.Add(details);

        if (chatMessageList.Count > 100)
        {
            RemoveChatMessage(chatMessageList.Count - 100);
        }

        List<ChatMessageDetails> list = new List<ChatMessageDetails>()
        { 
            details
        };

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Chat_MyMesg, list));
    }

    /// <summary>
    /// True until history has been requested; Rest sets it back.
    /// </summary>
    public bool FirstGame;

    /// <summary>
    /// True until the first batch arrives after construction or Rest.
    /// </summary>
    bool historyDetails = true;

    /// <summary>
    /// The selected channel. CheckSendCondition uses it for the level check, and UIChatShare uses
    /// it to tag outgoing requests.
    /// </summary>
    public ChatMessageType chatType = ChatMessageType.Kingdom;

    public List<ChatFlag> chatFlag = new List<ChatFlag>();

    /// <summary>
    /// 添加分享信息
    /// </summary>
    /// <param name="chatFlag"></param>
    public void AddChatFlag(ChatFlagType flagType, string flagContent)
    {
        ChatFlag iconLink = new ChatFlag();
        iconLink.flagType = flagType;
        iconLink.flagContent = flagContent;

        int index = chatFlag.FindIndex(x => x.flagType == flagType);
        if (index >= 0)
            chatFlag.RemoveAt(index);

        chatFlag.Add(iconLink);
    }

    /// <summary>
    /// For each channel, the timestamp after which the next message shows its time again.
    /// </summary>
    Dictionary<ChatMessageType, long> ReckonByTime = new Dictionary<ChatMessageType, long>();

    /// <summary>
    /// Messages whose time should be displayed.
    /// </summary>
    public List<ChatMessageDetails> showTimeStamp = new List<ChatMessageDetails>();

    /// <summary>
    /// Dispatches the oldest range messages as a copied list before removing them, so listeners
    /// still receive what is dropped. range must be between 0 and Count.
    /// </summary>
    public void RemoveChatMessage(int range)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<ChatMessageDetails>>(ECoreEventType.EID_Chat_Remove_Mesg, chatMessageList.GetRange(0, range)));
        chatMessageList.RemoveRange(0, range);
    }

    /// <summary>
    /// Serializes and sends the request, and stores the details so Chat_Request_Response can find
    /// them by the index the server echoes back.
    /// </summary>
    public void Send_Chat_Request(ChatRequestDetails details)
    {
        byte[] msgBytes = null;
        var request = new c2s_chat_request
        {
            chatContent = details.chatContent,
            chatType = (uint)details.chatType,
            index = (uint)details.index,
            role_id = details.role_id,
            role_name = details.role_name
        };

        // Raised here so the next caller that reads Index gets a fresh value; UIChatShare depends
        // on this for its second send.
        Index++;
        if (null == detailsesList)
        {
            detailsesList = new Dictionary<ulong, ChatRequestDetails>();
        }
        // The key is cast the same way as the request's index field.
        detailsesList[(uint)details.index] = details;

        msgBytes = Serialize.GetProtocolBuffer<c2s_chat_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_chat_request, msgBytes, new NetCall(Chat_Request_Response));
    }

    public void Send_Chat_History_Request(ChatHistoryDetails details)
    {
        byte[] msgBytes = null;
        var request = new c2s_chat_history_request
        {
            last_index = details.index,
            chatType = (uint)details.chatType,
            count = details.count
        };

        msgBytes = Serialize.GetProtocolBuffer<c2s_chat_history_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_chat_history_request, msgBytes, new NetCall(Chat_History_Response));
    }

    /// <summary>
    /// Only while FirstGame is set, sends two requests, Kingdom and Alliance, each for 50 records
    /// from the same chatIndex. Later calls do nothing until Rest.
    /// </summary>
    public void Send_Chat_History_Request(uint chatIndex)
    {
        if (FirstGame)
        {
            Send_Chat_History_Request(new ChatHistoryDetails { chatType = ChatMessageType.Kingdom, count = 50, index = chatIndex });
            Send_Chat_History_Request(new ChatHistoryDetails { chatType = ChatMessageType.Alliance, count = 50, index = chatIndex });
            FirstGame = false;
        }
    }

    /// <summary>
    /// Reads the chat_index of the newest stored message before Rest empties the list, and Rest
    /// also re-arms FirstGame so the next call actually sends. If the last index is 5123 the
    /// request starts there; with no messages it starts at 0.
    /// </summary>
    public void Send_Chat_History_Request()
    {
        int range = ChatMessageList.Count;
        uint lastIndex = range <= 0 ? 0 : (uint)chatMessageList[range - 1].chat_index;
        Rest();
        Send_Chat_History_Request(lastIndex);
    }

    /// <summary>
    /// Handles a pushed message. A missing record or empty text is ignored. CheckChatTimer runs
    /// before the add so showTimeStamp is already updated when listeners get the event.
    /// </summary>
    public void Receive_Messager_By_Chat(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_chat_ntf>(msg);
        var chatRecord = result.chat_record;
        if (null == chatRecord)
        {
            return;
        }

        var details = GetChatMessageDetails(chatRecord);
        if (string.IsNullOrEmpty(details.chatInfo))
        {
            return;
        }

        List<ChatMessageDetails> lists = new List<ChatMessageDetails>()
        {
            details
        };

        CheckChatTimer(details);

        AddChatMessage(lists);
    }

    /// <summary>
    /// The first message on a channel, or one newer than the stored mark, is marked to show its
    /// time, and the mark moves 600 past it. A message at 1000 sets the mark to 1600, one at 1500
    /// is not marked, and one at 1601 is marked and moves the mark to 2201. Contains compares
    /// struct fields, so an identical entry is not added twice.
    /// </summary>
    public void CheckChatTimer(ChatMessageDetails chatDetails)
    {
        if (!ReckonByTime.ContainsKey(chatDetails.chatType) || ReckonByTime[chatDetails.chatType] < chatDetails.timeStamp)
        {
            ReckonByTime[chatDetails.chatType] = chatDetails.timeStamp + 600;
            if (!showTimeStamp.Contains(chatDetails))
            {
                showTimeStamp.Add(chatDetails);
            }
        }
    }

    /// <summary>
    /// 检测能否发送聊天
    /// </summary>
    /// <returns></returns>
    public bool CheckSendCondition()
    {
        // The level gate applies only to the Kingdom channel.
        if (chatType == ChatMessageType.Kingdom && chatLimit.chat_level > DataMgr.Instance.UserData.Level)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_1"));
            return false;
        }

        // Opens a new window once more than chat_check_time seconds have passed. With limits of 10
        // and 3, sends at 12, 13 and 14 are counted, a send at 15 is refused, and one at 23 starts
        // a new window because 23 - 12 > 10.
        if (UnityEngine.Time.time - chatLimit.send_time > chatLimit.chat_check_time)
        {
            chatLimit.send_time = UnityEngine.Time.time;
            chatLimit.send_count = 0;
        }

        if (UnityEngine.Time.time - chatLimit.send_time <= chatLimit.chat_check_time && chatLimit.send_count >= (float)chatLimit.chat_check_limit)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_2"));
            return false;
        }
        chatLimit.send_count++;

        return true;
    }

    /// <summary>
    /// On success, finds the stored request by the echoed index, stamps it with the server time and
    /// dispatches EID_Chat_Result. It then adds the message as the player's own through the single
    /// overload. Empty content stops before any event. On error the code only logs.
    /// </summary>
    public void Chat_Request_Response(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_chat_response>(msg);
        if (0 == result.error_id)
        {
            var content = detailsesList[result.index];
            if (string.IsNullOrEmpty(content.chatContent))
            {
                return;
            }
            content.timeStamp = result.timeStamp;
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChatRequestDetails>(ECoreEventType.EID_Chat_Result, content));

            var details = GetChatMessageDetails(content);
            CheckChatTimer(details);

            AddChatMessage(details);
        }
        else
        {
            Log.E(string.Format("Chat Request Error Id Is {0}", result.error_id));
        }
    }

    /// <summary>
    /// Fills the identity fields from the user's data at the time of the reply, not at the time of
    /// sending.
    /// </summary>
    public ChatMessageDetails GetChatMessageDetails(ChatRequestDetails detailse)
    {
        ChatMessageDetails details = new ChatMessageDetails();
        details.chat_index = detailse.index;
        details.chatInfo = detailse.chatContent;
        details.chatType = detailse.chatType;
        details.headIcon = DataMgr.Instance.UserData.HeadID;
        details.league_flag = DataMgr.Instance.UserData.LeagueTag;
        details.role_name = DataMgr.Instance.UserData.UserName;
        details.role_id = (uint)DataMgr.Instance.UserData.UserID;
        details.tile = DataMgr.Instance.UserData.KingTitle.ToString();
        details.vip_level = (uint)DataMgr.Instance.UserData.VIPLv;
        details.isActiveVip = DataMgr.Instance.UserData.VIPTime > 0;
        details.timeStamp = detailse.timeStamp;
        return details;
    }

    /// <summary>
    /// Scans from newest to oldest for the first message with a positive timestamp. If none is
    /// found it returns the default struct.
    /// </summary>
    private ChatMessageDetails GetChatDetail()
    {
        ChatMessageDetails result = new ChatMessageDetails();
        var count = ChatMessageList.Count;
        for (int k = count - 1; k >= 0; k--)
        {
            if (ChatMessageList[k].timeStamp > 0)
            {
                result = ChatMessageList[k];
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Converts the records, skips empty ones and marks every kept record to show its time. The
    /// channel's mark is set from the last kept record plus 600, but only if the channel has no
    /// mark yet.
    /// </summary>
    public void Chat_History_Response(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_chat_history_response>(msg);
        if (0 == result.error_id)
        {
            var range = result.chat_record.Count;
            List<ChatMessageDetails> list = new List<ChatMessageDetails>();

            for (int i = 0; i < range; i++)
            {
                var chatRecord = result.chat_record[i];
                var details = GetChatMessageDetails(chatRecord);
                if (string.IsNullOrEmpty(details.chatInfo))
                {
                    continue;
                }
                list.Add(details);

                showTimeStamp.Add(details);
            }
            if (list.Count > 0)
            {
                if (!ReckonByTime.ContainsKey(list[list.Count - 1].chatType))
                {
                    ReckonByTime[list[list.Count - 1].chatType] = list[list.Count - 1].timeStamp + 600;
                }
                AddChatMessage(list);
            }
        }
        else
        {
            Log.E(string.Format("Chat History Request Error Id Is {0}", result.error_id));
        }
    }

    /// <summary>
    /// Maps a mail guid to the role id sent with it, so the response can pass that id on.
    /// </summary>
    Dictionary<string, ulong> userIDList = new Dictionary<string, ulong>();
    public void Send_Chat_WarWold_Request(string guid, ulong role_id)
    {
        byte[] msgBytes = null;
        var request = new c2s_get_one_mail_request
        {
            guid = guid
        };

        // Stored before sending because the response finds it by result.mail.guid.
        userIDList[guid] = role_id;

        msgBytes = Serialize.GetProtocolBuffer<c2s_get_one_mail_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_one_mail_request, msgBytes, new NetCall(Chat_WarWold_Response));
    }

    /// <summary>
    /// On success, hands the mail, its content and the stored role id to Get_Battle_email. On
    /// failure, shows prompt_info_41 and logs the error id.
    /// </summary>
    void Chat_WarWold_Response(byte[] msg)
    {
        var result = Serialize.Gamelogic_Deserialize<s2c_get_one_mail_response>(msg);
        if (0 == result.error_id)
        {
            NetMgr.Instance.UINetEmailMsgNew.Get_Battle_email(result.mail, result.content, userIDList[result.mail.guid]);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_41"));
            Log.E(string.Format("Chat WarWold Request Error Id Is {0}", result.error_id));
        }
    }

    /// <summary>
    /// Converts a server record; the role fields come from record.role, and vip_active &gt; 0
    /// counts as an active VIP.
    /// </summary>
    ChatMessageDetails GetChatMessageDetails(ChatRecord record)
    {
        ChatMessageDetails details = new ChatMessageDetails();
        details.role_id = record.role.role_id;
        details.role_name = record.role.role_name;
        details.headIcon = record.role.headIcon;
        details.vip_level = record.role.vip_level;
        details.isActiveVip = (record.role.vip_active > 0);
        details.league_flag = record.role.league_flag;
        details.tile = record.role.tile;
        details.chatType = (ChatMessageType)record.chatType;
        details.chat_index = record.chat_index;
        details.timeStamp = record.timeStamp;
        details.chatInfo = record.chatContent;

        return details;
    }

    /// <summary>
    /// 转换聊天数据类型
    /// </summary>
    /// <param name="json"></param>
    public ChatFlag GetChatFalg(JsonData json)
    {
        ChatFlag flag = new ChatFlag();
        flag.flagType = (ChatFlagType)(json["flagType"] != null ? int.Parse(json["flagType"].ToString()) : (int)ChatFlagType.WarWorldShare);
        flag.flagContent = json["flagContent"] != null ? json["flagContent"].ToString() : string.Empty;
        flag.customContent = json["customContent"] != null ? json["customContent"].ToString() : string.Empty;
        flag.warWoldId = json["warWoldId"] != null ? json["warWoldId"].ToString() : string.Empty;
        if (flag.flagType == ChatFlagType.SharePosition && json["position"] != null)
        {
            flag.position = new SharePosition();
            flag.position.king = (uint)(json["position"]["K"] != null ? (int)uint.Parse(json["position"]["K"].ToString()) : 0);
            flag.position.x = json["position"]["X"] != null ? int.Parse(json["position"]["X"].ToString()) : 0;
            flag.position.y = json["position"]["Y"] != null ? int.Parse(json["position"]["Y"].ToString()) : 0;
        }

        return flag;
    }

    public bool NewName
    {
        get;
        set;
    }

    /// <summary>
    /// 屏蔽用户列表
    /// </summary>
    public List<ulong> shieldUserList = new List<ulong>();
}
