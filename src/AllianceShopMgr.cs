/*
 * Keeps the alliance shop's item list in step with the game server and groups it by type for the
 * UI. List and buy requests are serialized and sent with a matching reply handler. Each reply with
 * error code zero replaces the stored items, rebuilds the per-type dictionary from the union_shop
 * config table, then raises a UI event. The list reply also records Time.time next to the server's
 * left_time. Instance is assigned in Awake, so it is null until this component has woken.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class AllianceShopMgr : MonoBehaviour
{
    private List<proto.new_message.shop_item> shop_itemGroup = new List<shop_item>();
    public Dictionary<int, List<proto.new_message.shop_item>> ItemGroupByType = new Dictionary<int, List<shop_item>>();

    public int left_time = 0;
    public float GetTime = 0;
    public uint MaxTime = 2 * 60 * 60;
    static AllianceShopMgr Inst;

    public static AllianceShopMgr Instance
    {
        get { return Inst; }
    }

    void Awake()
    {
        Inst = this;

    }

    public void c2s_league_build_shop_list_request()
    {
        byte[] pkt = null;
        c2s_league_build_shop_list_request t_qf = new c2s_league_build_shop_list_request();

        pkt = Serialize.GetProtocolBuffer<c2s_league_build_shop_list_request>(t_qf);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_league_build_shop_list_request, pkt, s2c_league_build_shop_list_response);
    }

    /// <summary>
    /// 商店信息返回
    /// </summary>
    /// <param name="msg"></param>
    public void s2c_league_build_shop_list_response(byte[] msg)
    {

        var t_qq = Serialize.Gamelogic_Deserialize<s2c_league_build_shop_list_response>(msg);

        if (t_qq.error_code == 0)
        {
            GetTime = Time.time;
            left_time = (int)t_qq.left_time;
            // Clearing before AddRange makes each reply replace the stored list rather than add to
            // it.
            shop_itemGroup.Clear();
            shop_itemGroup.AddRange(t_qq.item_list);
            RechangeItem();
            EventSysteam.Raises_UptateAShopUI();
        }
    }

    public void c2s_league_shop_buy_item_request(uint ItemID, int Count)
    {
        Log.W("买！");
        byte[] pkt = null;
        c2s_league_shop_buy_item_request t_qf = new c2s_league_shop_buy_item_request();
        t_qf.item_id = ItemID;
        t_qf.item_count = Count;
        pkt = Serialize.GetProtocolBuffer<c2s_league_shop_buy_item_request>(t_qf);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_league_shop_buy_item_request, pkt, s2c_league_shop_buy_item_response);


    }

    public void s2c_league_shop_buy_item_response(byte[] msg)
    {

        var t_qq = Serialize.Gamelogic_Deserialize<s2c_league_shop_buy_item_response>(msg);
        if (t_qq.error_code == 0)
        {
            Log.W("购买成功！");
            shop_itemGroup.Clear();
            shop_itemGroup.AddRange(t_qq.item_list);
            RechangeItem();
            EventSysteam.Raises_ABuyReturn();
        }
        else
        {
            // A failed purchase only logs the code; the stored list, groups and UI stay as they
            // were and no buy event is raised.
            UnityEngine.Debug.LogError("ResponseMsg.error_code=" + t_qq.error_code);
        }
    }


    void RechangeItem()
    {
        // Cleared first so groups from an earlier list cannot linger.
        ItemGroupByType.Clear();
        for (int i = 0; i < shop_itemGroup.Count; i++)
        {
            // The group key is the integer parsed from the union_shop row's type field for this
            // item id; items keep the server's order inside their group.
            var t_TypeID = int.Parse(ConfigMgr.Instance.getTable("union_shop")[shop_itemGroup[i].item_id.ToString()]["type"]);           
            if (ItemGroupByType.ContainsKey(t_TypeID))
            {
                ItemGroupByType[t_TypeID].Add(shop_itemGroup[i]);
            }
            else
            {
                List<shop_item> t_qw = new List<shop_item>();
                t_qw.Add(shop_itemGroup[i]);
                ItemGroupByType.Add(t_TypeID, t_qw);
            }
        }



    }



}
