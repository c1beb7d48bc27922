/*
 * Holds client-side containers for magic box state and sends the march request for a massed
 * attack. The magic box classes are plain data holders, filled by their constructors or by direct
 * field writes; they do not talk to the network. UIMsgMassing opens a blocking popup, builds a
 * c2s_march_request from a marchinfo plus the current castle id, and sends it with
 * Send_massing_Army_Response as the callback. That callback closes the popup and the march
 * preparation page. The info response handler keeps DataMgr's m_mass_info dictionary keyed by
 * mass_id.
 */
using UnityEngine;
using System.Collections.Generic;
using google_proto;
using proto.new_message;

public class Magic_All_Box_Info
{
    public FreeMagicBox_Info free_box;
    public LegenMagicBox_Info legen_box;
    public List<MagicBoxData> magic_box;
    public int _Type;
}

public class FreeMagicBox_Info
{
    public uint itemid;
    public int _count;
    public int total_time;
    public int left_time;

    public FreeMagicBox_Info(uint _id, int _num, int _total, int _left)
    {
        itemid = _id;
        _count = _num;
        total_time = _total;
        left_time = _left;
    }
}


public class LegenMagicBox_Info
{
    public uint itemid;
    public int state;
    public int total_Num;
    public int cur_Num;

    public LegenMagicBox_Info(uint _id, int _state, int _total, int _left)
    {
        itemid = _id;
        state = _state;
        total_Num = _total;
        cur_Num = _left;
    }
}

public class MagicBoxData
{
    /// <summary>
    /// The constructor always allocates exactly three slots, so only indexes 0 to 2 are valid.
    /// </summary>
    public uint[] _id;

    public MagicBoxData()
    {
        _id = new uint[3];
    }
}

public class MagicBox_Info
{
    public uint Item_Id;

    public uint Item_count;

    public MagicBox_Info(uint _id, uint _num)
    {
        Item_Id = _id;
        Item_count = _num;
    }
}


public class UIMsgMassing
{
    /// <summary>
    /// 发送集结攻击资格
    /// </summary>
    /// <param name="mInfo"></param>
    /// <param name="m_time"></param>
    public void Send_massing_Army_request(marchinfo mInfo, int m_time)
    {
        // The popup opened here stays up until Send_massing_Army_Response closes it. When Alist is
        // null the loop is skipped and the request goes out with an empty army_list.
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] ret = null;
        var msg = new c2s_march_request();
        if (mInfo.Alist != null)
        {
            for (int i = 0; i < mInfo.Alist.Count; i++)
            {
                var _ainfo = new ArmyInfo();
                _ainfo.AID = mInfo.Alist[i].AID;
                _ainfo.ACount = mInfo.Alist[i].ACount;
                msg.army_list.Add(_ainfo);
            }
        }
        msg.march_type = (MarchType)mInfo.MType;
        msg.castle_id = DataMgr.CCastleGuid;
        msg.target_grid_x = mInfo.TargetX;
        msg.target_grid_y = mInfo.TargetY;
        msg.hero_id = mInfo.HeroID;
        ret = Serialize.GetProtocolBuffer<c2s_march_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Marching_Request, ret, Send_massing_Army_Response);
    }

    void Send_massing_Army_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
    }

    public void Send_massing_info_request(uint league_id)
    {
    }
    void Send_massing_Info_Response(byte[] msg)
    {
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        Mass_info info = new Mass_info();
        // Upsert keyed by mass_id: an existing entry is replaced, otherwise one is added. Add
        // therefore never throws on a duplicate key.
        if (DataMgr.Instance.m_mass_info.ContainsKey(info.mass_id))
        {
            DataMgr.Instance.m_mass_info[info.mass_id] = info;
        }
        else
        {
            DataMgr.Instance.m_mass_info.Add(info.mass_id, info);
        }

        UIMgr.Instance.Open(EUIPage.UI_AllianceWarInfo, null);
    }
}
