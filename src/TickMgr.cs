/*
 * Keeps client-side countdowns for an online box, two dragon boxes and time-limited charge gift
 * bags. ReqBoxInfo sends a request whose reply arrives in RespBoxInfo, which stores the returned
 * box data and starts a one-second countdown coroutine when none is running for that group.
 * RespGiftBag rebuilds ActivityItems from a gift-list message plus the gold_package config table
 * and starts the gift countdown. Each tick raises its event before waiting a second and then
 * decrementing, so listeners see the value before the decrement. The box "over" events fire only
 * from RespBoxInfo when a response reports no time left.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using proto;
using proto.new_message;

public class TickMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and stays null until then.
    /// </summary>
    public static TickMgr Instance;
    
    public event TickHandler OnLineTick;
    public event TickHandler OnLineOver;
    
    public event TickHandler DragonGiftTick;
    public event TickHandler DragonGoldOver;
    public event TickHandler DragonMagicOver;
    
    public event TickHandler GiftBagTick;
    /// <summary>
    /// Each of these flags is true while no countdown coroutine runs for its group. Responses start
    /// a coroutine only when the flag is true, which keeps them from starting a second one.
    /// </summary>
    private bool OnLineTickOver = true;//在线宝箱 是否开始tick
    private bool GiftBagTickOver = true;//充值限时礼包 是否在tick
    private bool DragonGiftTickOver = true;//巨龙礼包是否tick
    
    public DragonBoxInfo onLineBox;
    public DragonBoxInfo dragonGoldBox;
    public DragonBoxInfo dragonMagicBox;
    public s2c_WorldBoss_State_response WorldBossStateResponse;
    internal List<ChargeActivityItem> ActivityItems = new List<ChargeActivityItem>();
    
    internal event EventSysteam.UpdateHander OnRefreshGiftList;
    
    public void Awake()
    {
        Instance = this;
    }
    
    public void ReqBoxInfo(BoxType type)
    {
        c2s_Get_Magic_Box_Info_Request msg = new c2s_Get_Magic_Box_Info_Request();
        msg.type = (int)type;
        var msgBytes = Serialize.GetProtocolBuffer<c2s_Get_Magic_Box_Info_Request>(msg);
        Log.W("ReqBoxInfo c2s_Get_Magic_Box_Info_Request type={0}", type);
        // Message 2862 is sent with RespBoxInfo as the reply handler; the type decides which boxes
        // the reply is handled for.
        NetMgr.Instance.SendMessageToGameSvr(2862, msgBytes, RespBoxInfo);
    }
    
    //在线宝箱减计时
    IEnumerator TickOnline()
    {
        // Subscribers are checked only here, so a countdown started with a listener keeps
        // decrementing after the listener leaves. The loop re-reads onLineBox, so a box replaced
        // by RespBoxInfo mid-run is counted down instead. For example, left_time 3 raises the
        // event at 3, 2 and 1 and ends at 0.
        if (onLineBox == null || OnLineTick == null)
        {
            OnLineTickOver = true;
            yield break;
        }
        OnLineTickOver = false;
        while (onLineBox.left_time > 0)
        {
            if (OnLineTick != null)
            {
                OnLineTick();
            }
            yield return new WaitForSeconds(1);
            onLineBox.left_time -= 1;
        }
        // Ends without raising OnLineOver; that event comes from a later response with zero time.
        OnLineTickOver = true;
    }
    
    //巨龙礼包减计时
    IEnumerator TickDragonGift()
    {
        // Runs while either dragon box has time left and decrements each box only while it is
        // positive, so neither goes below zero. With gold 2 and magic 5 it ticks five times. It
        // stops early when DragonGiftTick has no subscribers at the top of an iteration.
        if (dragonGoldBox == null || dragonMagicBox == null)
        {
            DragonGiftTickOver = true;
            yield break;
        }
        DragonGiftTickOver = false;
        while (dragonGoldBox.left_time > 0 || dragonMagicBox.left_time > 0)
        {
            if (DragonGiftTick == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            DragonGiftTick();
            yield return new WaitForSeconds(1);
            if (dragonGoldBox == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            if (dragonGoldBox.left_time > 0)
            {
                dragonGoldBox.left_time -= 1;
            }
            if (dragonMagicBox == null)
            {
                DragonGiftTickOver = true;
                yield break;
            }
            if (dragonMagicBox.left_time > 0)
            {
                dragonMagicBox.left_time -= 1;
            }
        }
        if (DragonGiftTick == null)
        {
            DragonGiftTickOver = true;
            yield break;
        }
        DragonGiftTickOver = true;
    }
    
    //充值活动礼包减计时
    IEnumerator TickGiftBag()
    {
        // The flag is never set back to true, and the loop never ends, so one gift countdown runs
        // for the life of this component. Tick stops at zero rather than going negative.
        GiftBagTickOver = false;
        while (true)
        {
            if (GiftBagTick != null)
            {
                GiftBagTick();
            }
            yield return new WaitForSeconds(1);
            if (ActivityItems.Count > 0)
            {
                for (int i = ActivityItems.Count - 1; i >= 0; i--)
                {
                    if (ActivityItems[i].Tick > 0)
                    {
                        ActivityItems[i].Tick--;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// For ALL, each box present in the reply is stored separately. The online countdown starts
    /// only when idle with time left, and OnLineOver fires when the time is zero or less. If a
    /// countdown is already running with time left, only the field is replaced and the running
    /// coroutine counts the new value.
    /// </summary>
    public void RespBoxInfo(byte[] msg)
    {
        s2c_Get_Magic_Box_Info_Response data = Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Box_Info_Response>(msg);
        BoxType type = (BoxType)data.type;
        Log.W("RespBoxInfo BoxType:{0}", type.ToString());
        if (type == BoxType.ALL)
        {
            if (data.onlineBox != null)
            {
                onLineBox = data.onlineBox;
                if (OnLineTickOver && onLineBox.left_time > 0)
                {
                    StartCoroutine(TickOnline());
                }
                else if (onLineBox.left_time <= 0)
                {
                    Log.W("RespBoxInfo 在线宝箱时间到");
                    OnLineTickOver = true;
                    if (OnLineOver != null)
                    {
                        OnLineOver();
                    }
                }
            }
            if (data.dragonGold != null)
            {
                Log.W("RespBoxInfo 刷新金币宝箱,剩余时间:{0}", data.dragonGold.left_time);
                dragonGoldBox = data.dragonGold;
                // Fires only when left_time is exactly 0 and the event has subscribers.
                if (dragonGoldBox.left_time == 0 && DragonGoldOver != null)
                {
                    Log.W("RespBoxInfo 金币宝箱时间到");
                    DragonGoldOver();
                }
            }
            if (data.dragonMagic != null)
            {
                Log.W("刷新巨龙卡牌宝箱,剩余时间:{0}", data.dragonMagic.left_time);
                dragonMagicBox = data.dragonMagic;
                if (dragonMagicBox.left_time == 0 && DragonMagicOver != null)
                {
                    Log.W("RespBoxInfo 魔法宝箱宝箱时间到");
                    DragonMagicOver();
                }
            }
            
            //启动tick协程
            if (data.dragonGold != null && data.dragonMagic != null)
            {
                Log.W("RespBoxInfo 开始打印列表");
                // boxList is only logged and is read whenever both dragon boxes are present.
                List<MagicBoxInfo> list = data.boxList;
                for (int i = 0; i < list.Count; i++)
                {
                    Log.W("RespBoxInfo ID={0},Count={1}", list[i].Item_Id, list[i].Item_count);
                }
                Log.W("RespBoxInfo 结束打印列表");
                Log.W("RespBoxInfo 金币Id={0}", dragonGoldBox.itemid);
                Log.W("RespBoxInfo 巨龙宝箱id={0}", dragonMagicBox.itemid);

                if (DragonGiftTickOver)
                {
                    StartCoroutine(TickDragonGift());
                }
            }
        }
        else if (type == BoxType.OnLine)
        {
            if (data.onlineBox != null)
            {
                Log.W("刷新在线宝箱,剩余时间:{0}", data.onlineBox.left_time);
                onLineBox = data.onlineBox;
                if (OnLineTickOver && onLineBox.left_time > 0)
                {
                    StartCoroutine(TickOnline());
                }
                else if (onLineBox.left_time <= 0)
                {
                    Log.W("RespBoxInfo 在线宝箱时间到");
                    OnLineTickOver = true;
                    if (OnLineOver != null)
                    {
                        OnLineOver();
                    }
                }
            }
            else
            {
                Log.W("RespBoxInfo onLineBox 服务器返回为空");
            }
        }
        else if (type == BoxType.DragonGold)
        {
            if (data.dragonGold != null)
            {
                Log.W("刷新金币宝箱,剩余时间:{0}", data.dragonGold.left_time);
                dragonGoldBox = data.dragonGold;
                if (dragonGoldBox.left_time == 0 && DragonGoldOver != null)
                {
                    Log.W("RespBoxInfo 金币宝箱时间到");
                    DragonGoldOver();
                }
            }
            else
            {
                Log.W("RespBoxInfo dragonGoldBox 服务器返回为空");
            }
        }
        else if (type == BoxType.DragonMagic)
        {
            if (data.dragonMagic != null)
            {
                Log.W("刷新巨龙卡牌宝箱,剩余时间:{0}", data.dragonMagic.left_time);
                dragonMagicBox = data.dragonMagic;
                if (dragonMagicBox.left_time == 0 && DragonMagicOver != null)
                {
                    Log.W("RespBoxInfo 魔法宝箱宝箱时间到");

                    DragonMagicOver();
                }
            }
            else
            {
                Log.W("RespBoxInfo dragonMagicBox 服务器返回为空");
            }
        }
    }

    //limit time gift bag
    public void RespGiftBag(byte[] msg)
    {
        s2c_get_gift_list_response_notify data = Serialize.Gamelogic_Deserialize<s2c_get_gift_list_response_notify>(msg);
        // A nonzero error_id leaves the old items and countdown untouched and only logs the error.
        if (data.error_id == 0)
        {
            // Every item gets the same countdown, the millisecond leftTime divided by 1000; for
            // example 90500 gives Tick 90.
            ActivityItems.Clear();
            List<uint> glist = data.giftIDlist;
            uint leftTime = data.leftTime;
            Log.D("刷新充值礼包，礼包刷新倒计时为:{0}", UIUsefulTool.FormatTimeStr((int)leftTime / 1000));
            ChargeActivityItem item;
            string size = string.Empty;
            for (int i = 0, len = glist.Count; i < len; i++)
            {
                item = new ChargeActivityItem
                {
                    Id = glist[i],
                    Tick = (int)(leftTime / 1000)
                };
                // The table is indexed by gift id. Its size field is read as "width^height", so
                // the fallback "768^926" gives Vector2(768, 926). A missing or empty bg falls back
                // to a default sprite name.
                Dictionary<string, string> sized = ConfigMgr.Instance.getTable("gold_package")[item.Id.ToString()];
                size = string.Empty;
                if (sized.ContainsKey("size"))
                    size = sized["size"];
                if (string.IsNullOrEmpty(size))
                    size = "768^926";
                item.Size = new Vector2(int.Parse(size.Split('^')[0]), int.Parse(size.Split('^')[1]));
                size = string.Empty;
                if (sized.ContainsKey("bg"))
                    size = sized["bg"];
                if (string.IsNullOrEmpty(size))
                    size = "jinbilibao_1";
                item.Bg = size;
                ActivityItems.Add(item);
            }
            // Listeners are refreshed with the new list before the countdown is started or
            // continues.
            if (OnRefreshGiftList != null)
            {
                OnRefreshGiftList();
            }
            if (GiftBagTickOver)
            {
                StartCoroutine(TickGiftBag());
            }
        }
        else
        {
            Debug.LogError(string.Format("GetGiftResp Request error id is {0}", data.error_id));
        }
    }
}
