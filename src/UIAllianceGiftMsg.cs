/*
 * Sends the alliance gift requests to the game server and turns the replies into EventSysteam
 * events. The gift list reply is stamped with server time and sorted before UpdateList receives
 * it. Open, clear and clear-all requests open the UI_Popup page, and each reply closes it before
 * checking error_code, with a failure showing a dialog for that code. A successful clear-all is
 * followed by a new list request rather than a local change.
 */
using System;
using System.Collections.Generic;
using proto.new_message;

public class UIAllianceGiftMsg {
    /// <summary>
    /// The one instance is created together with the class and shared through Instance.
    /// </summary>
    private static readonly UIAllianceGiftMsg _ins = new UIAllianceGiftMsg();

    public static UIAllianceGiftMsg Instance {
        get {
            return _ins;
        }
    }

    public void SendGetAllianceGiftRequest() {
        c2s_league_gift_info_request proto = new c2s_league_gift_info_request();
        byte[] protobuf = Serialize.GetProtocolBuffer<c2s_league_gift_info_request>(proto);
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_league_gift_info_request, protobuf, RespAllianceGift);
    }

    List<AllianceGift> list;
    /// <summary>
    /// Holds the union_gift config table, loaded on first use by ListSort and kept afterward.
    /// </summary>
    Dictionary<string, Dictionary<string, string>> _table;
    /// <summary>
    /// Holds the server time of the latest list reply, which ListSort reads, so it must be set
    /// before sorting.
    /// </summary>
    long now;

    /// <summary>
    /// Puts lower gift_state first. Within one state, gifts not yet expired come before expired
    /// ones (end = receive_time + exist_time at or before now), and newer receive_time comes first
    /// inside each group. For example, at now 5000, A with receive 1000 and exist 3600 ends at 4600
    /// and is expired, while B with receive 2000 ends at 5600, so B sorts before A.
    /// </summary>
    private int ListSort(AllianceGift gift1, AllianceGift gift2) {
        if(gift1.gift_state < gift2.gift_state) return -1;
        if(gift1.gift_state > gift2.gift_state) return 1;

        long v1 = DateTimeUtil.GetTimeSpanSeconds(gift1.receive_time, now);
        long v2 = DateTimeUtil.GetTimeSpanSeconds(gift2.receive_time, now);
        if(_table == null) {
            _table = ConfigMgr.Instance.getTable("union_gift");
        }
        long end1 = gift1.receive_time + long.Parse(_table[gift1.gift_id.ToString()]["exist_time"]);
        long end2 = gift2.receive_time + long.Parse(_table[gift2.gift_id.ToString()]["exist_time"]);
        long tag1 = now - end1;
        long tag2 = now - end2;

        if(tag1 >= 0) {
            if(tag2 < 0) return 1;
            return gift2.receive_time.CompareTo(gift1.receive_time);
        }

        if(tag2 >= 0) return -1;
        return gift2.receive_time.CompareTo(gift1.receive_time);
    }

    private void RespAllianceGift(byte[] msg) {
        s2c_league_gift_info_response response = Serialize.Gamelogic_Deserialize<s2c_league_gift_info_response>(msg);
        now = (long)NetMgr.Instance.ServerTime;
        // The sort works in place, so this same sorted list goes out with the event and becomes
        // UIAllianceGift._gifts.
        response.gift_list.Sort(ListSort);
        EventSysteam.RaiseUpdateAllianceGiftList(response.gift_list, now);
    }

    internal void OpenAllianceGiftRequest(long id) {
        c2s_open_league_gift_request proto = new c2s_open_league_gift_request();
        proto.this_id = id;
        var protobuf = Serialize.GetProtocolBuffer<c2s_open_league_gift_request>(proto);
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_open_league_gift_request, protobuf, RespOpenAllianceGift);
    }

    private void RespOpenAllianceGift(byte[] msg) {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_open_league_gift_response response = Serialize.Gamelogic_Deserialize<s2c_open_league_gift_response>(msg);
        if(response.error_code == (int)proto.new_message.error_id.error_id_noerror) {
            EventSysteam.RaiseUpdateAllianceGift(response.gift_info);
        } else {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    internal void ClearAllianceGiftRequest(long id) {
        c2s_clear_league_gift_request proto = new c2s_clear_league_gift_request();
        proto.this_id = id;
        var protobuf = Serialize.GetProtocolBuffer<c2s_clear_league_gift_request>(proto);
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_clear_league_gift_request, protobuf, RespClearAllianceGift);
    }

    private void RespClearAllianceGift(byte[] msg) {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_clear_league_gift_response response = Serialize.Gamelogic_Deserialize<s2c_clear_league_gift_response>(msg);
        if(response.error_code == (int)proto.new_message.error_id.error_id_noerror) {
            EventSysteam.RaiseDeleteAllianceGift(response.this_id);
        } else {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }

    internal void ClearAllAllianceGiftRequest() {
        c2s_clear_all_league_gift_request proto = new c2s_clear_all_league_gift_request();

        var protobuf = Serialize.GetProtocolBuffer<c2s_clear_all_league_gift_request>(proto);
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        NetMgr.Instance.SendMessageToGameSvr((short)message_id.MSG_ID_clear_all_league_gift_request, protobuf, RespClearAllAllianceGift);
    }

    private void RespClearAllAllianceGift(byte[] msg) {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_clear_all_league_gift_response response = Serialize.Gamelogic_Deserialize<s2c_clear_all_league_gift_response>(msg);
        if(response.error_code == (int)proto.new_message.error_id.error_id_noerror) {
            // Requests the list again, so the window is rebuilt from the server's current state.
            SendGetAllianceGiftRequest();
        } else {
            UIMgr.Instance.PopupDialog(null, response.error_code);
        }
    }
}
