using UnityEngine;
using proto.new_message;

/// <summary>
/// UI消息--登录
/// </summary>
public class UIMsgLogin
{
	public UIMsgLogin ()
	{

	}

	/// <summary>
	/// handle the login request logic
	/// </summary>
	public void Login_Request()
	{
        //玩家上线，获取最新的任务
        NetMgr.Instance.UINetMsgTask.Empire_Task_request();
        NetMgr.Instance.UINetEmailMsgNew.Get_Unread_email_EX_Request();
 
	    // Task requests go out before the ready signal, but no request waits for a reply before
	    // the next one is sent.
	    DailyTaskMgr.Instance.Get_Task_Brief_Request();
	    Client_GameReady_request();
	}

    public void Client_GameReady_request()
    {
        byte[] pkt = null;
        c2s_ClientGameReady_request req_msg = new c2s_ClientGameReady_request();
        req_msg.user_id = DataMgr.Instance.UserData.UserID;
        pkt = Serialize.GetProtocolBuffer(req_msg);
        // A null callback means no reply is handled.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_ClientGameReady_request, pkt, null);
    }
}
