/*
 * Queues system announcements and shows them one at a time in the UI_System_Margin page. Both
 * NotifyMargin overloads turn a server payload into an s2c_system_announcement_ntf, enqueue it,
 * and open the page at once if it is not already open. If the page is open, Update opens the next
 * queued notice on the first frame the page is no longer found. The world boss overload also
 * copies the text into the chat history.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using proto;
using proto.new_message;
using LitJson;
using static ChatSytemData;

public class MarginMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake; UISystemMargin reaches this manager through it when a notice finishes
    /// scrolling.
    /// </summary>
    internal static MarginMgr Instance { get; private set; }
    private bool pop = true;
    Queue<s2c_system_announcement_ntf> list = new Queue<s2c_system_announcement_ntf>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 弹出下个系统消息。
    /// </summary>
    public void Pop()
    {
        pop = true;
    }

    /// <summary>
    /// Polls each frame so that a notice queued while another was showing opens once that page is
    /// gone. Dequeue keeps first-in, first-out order.
    /// </summary>
    void Update()
    {
        if (list.Count > 0 && UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) == null)
            UIMgr.Instance.Open(EUIPage.UI_System_Margin, list.Dequeue());
    }

    public void NotifyMargin(byte[] msg)
    {
        s2c_system_announcement_ntf info = Serialize.Gamelogic_Deserialize<s2c_system_announcement_ntf>(msg);
        list.Enqueue(info);
        // Opens immediately rather than waiting for Update. It dequeues the oldest notice, which
        // is the new one only if the queue was empty.
        if (UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) == null)
            UIMgr.Instance.Open(EUIPage.UI_System_Margin, list.Dequeue());
    }

    //世界boss消息通知
    public void NotifyMargin(MessagePacket mp){
        if (mp == null)
            return ;
        // Only this protocol ID is handled; any other packet is ignored.
        if (mp.protocolID == 0x00127e) {
            s2c_WorldBoss_Notify info = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_Notify>(mp.buffer);
            string str = I18N.T(info.key);

            // info.data is a JSON array of format arguments. Type 2 expects [bossId, x, y]: the
            // boss name is looked up by id in the map_boss table, so [12, 30, 45] fills the second
            // placeholder with "X:30,Y:45". Types 3–7 and 9 use only the first element. Any other
            // type shows the translated key unchanged.
            if(info.notify_type == 2)
            {
                JsonData data = JsonMapper.ToObject(info.data);
                str = string.Format(str, I18N.T(ConfigMgr.Instance.getValue(data[0] + string.Empty , "key_name", "map_boss")), "X:" + data[1] + ",Y:" + data[2]);
            }else if(info.notify_type == 3 || info.notify_type == 4 || info.notify_type == 6 || info.notify_type == 5 
                     || info.notify_type == 7 || info.notify_type == 9)
            {
                JsonData data = JsonMapper.ToObject(info.data);
                str = string.Format(str, data[0]);
            }

            // interval and speed are scaled by 1000 because UISystemMargin divides both by 1000;
            // an interval of 5 waits 5 seconds between passes.
            var ssssss = new s2c_system_announcement_ntf(){ content =  str, interval = info.interval*1000, speed = info.speed*1000 , times = info.times};
            var c = new ChatSytemData.ChatMessageDetails()
            {
                role_name = I18N.T("world_boss_20"),
                chatType = ChatMessageType.Kingdom,
                timeStamp = (long)NetMgr.Instance.ServerTime,
                chatInfo = str,
            };
            ChatSytemData.Instance.AddChatMessage(new System.Collections.Generic.List<ChatMessageDetails>() { c });
            
            list.Enqueue(ssssss);
            if (UIMgr.Instance.GetPage(EUIPage.UI_System_Margin) == null)
                UIMgr.Instance.Open(EUIPage.UI_System_Margin, list.Dequeue());
        }
    }
}
