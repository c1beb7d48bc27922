/*
 * Plain data holders for UI code, plus ResourceData, which moves a player's resource count forward
 * between server updates. Server values arrive through UpdateResNum. A caller then calls
 * ResCalcuate or ResCalcuate_Magic over and over, passing a tick counter by ref. Each call either
 * applies whole units and resets the counter to 1, or raises the counter until the accrued amount
 * reaches one unit. The ToFullNeedSeconds methods estimate how long until storage is full. The
 * other classes carry notify, tooltip, speed, cost, collection and map-sprite data, with no
 * behaviour beyond their constructors.
 */
using UnityEngine;
using proto.new_message;

public class ResourceData
{
    public long CurrentNum;
    public long StoreNum;
    public int OutputNum;
    public int ProtectNum;
    public int ExpendNum;
    public int last_update_time;

    public ResourceData()
    {

    }

    public int InitExpendNum;


    public void UpdateResNum(long curNum, int outNum, long storeNum, int protNum, int expendNum)
    {
        CurrentNum = curNum;
        OutputNum = outNum;
        // Keeps the ExpendNum from before this update, so InitExpendNum always holds the previous
        // value when ExpendNum is overwritten on the next line.
        InitExpendNum = ExpendNum;
        StoreNum = storeNum;
        ProtectNum = protNum;
        ExpendNum = expendNum;
    }

    /// <summary>
    /// 玩家拥有的资源的计算。
    /// </summary>
    public bool ResCalcuate(ref int timeNum)
    {
        bool number_change = false;
        // OutputNum is treated as units per 3600 ticks, scaled by the ticks accrued in timeNum.
        // Example: OutputNum 1800 with timeNum 1 gives 0.5, so the counter goes to 2; the next
        // call gives 1.0 and adds one unit.
        float tmpFloat = OutputNum / 3600f * timeNum;
        // A zero rate changes nothing and resets the counter, so it does not grow without limit.
        if (tmpFloat == 0)
        {
            timeNum = 1;
            return number_change;
        }
        if (tmpFloat > 0)
        {
            if (tmpFloat >= 1)
            {
                if (CurrentNum >= StoreNum)
                {
                    timeNum = 1;
                    return number_change;
                }
                // Caps the gain at the room left in storage. Example: StoreNum 100, CurrentNum 98,
                // tmpFloat 5.7 gives a gain of 2.
                tmpFloat = (StoreNum - CurrentNum) > tmpFloat ? tmpFloat : (StoreNum - CurrentNum);
                CurrentNum += Mathf.FloorToInt(tmpFloat);
                timeNum = 1;
                number_change = true;
            }
            else
            {
                timeNum += 1;
            }
            return number_change;
        }
        else if (tmpFloat < 0)
        {
            if (tmpFloat <= -1)
            {
                // A negative rate never takes the count below ProtectNum. At or under that floor
                // the call is a no-op. Example: CurrentNum 10, ProtectNum 8, tmpFloat -5 gives 5
                // after CeilToInt, which is then raised back to 8.
                if (CurrentNum == 0 || CurrentNum <= ProtectNum)
                {
                    timeNum = 1;
                    return number_change;
                }
                CurrentNum += Mathf.CeilToInt(tmpFloat);
                if (CurrentNum < ProtectNum)
                {
                    CurrentNum = ProtectNum;
                }
                timeNum = 1;
                number_change = true;
            }
            else
            {
                timeNum += 1;
            }
            return number_change;
        }
        return number_change;
    }

    /// <summary>
    /// 玩家拥有的魔法资源的计算。
    /// </summary>
    public bool ResCalcuate_Magic(ref int timeNum)
    {
        bool number_change = false;
        // OutputNum / 100 is integer division and drops the remainder before ExpendNum is added.
        // Example: OutputNum 250, ExpendNum -3 gives (2 - 3) / 3600 per tick, so it takes 3600
        // ticks to lose one unit.
        float tmpFloat = ((OutputNum / 100) + ExpendNum) / 3600f * timeNum;
        if (tmpFloat == 0)
        {
            timeNum = 1;
            return number_change;
        }
        else if (tmpFloat > 0)
        {
            if (tmpFloat >= 1)
            {
                if (CurrentNum >= StoreNum)
                {
                    timeNum = 1;
                    return number_change;
                }
                tmpFloat = ((StoreNum - CurrentNum) > tmpFloat) ? tmpFloat : (StoreNum - CurrentNum);
                CurrentNum += Mathf.FloorToInt(tmpFloat);
                timeNum = 1;
                number_change = true;
            }
            else
            {
                timeNum += 1;
            }
            return number_change;
        }
        else if (tmpFloat < 0)
        {
            if (tmpFloat <= -1)
            {
                // Unlike ResCalcuate, the magic resource has no ProtectNum floor here. It only
                // stops at 0, and a result below 0 is clamped to 0.
                if (CurrentNum == 0)
                {
                    timeNum = 1;
                    return number_change;
                }
                CurrentNum += Mathf.CeilToInt(tmpFloat);
                if (CurrentNum < 0)
                {
                    CurrentNum = 0;
                }
                timeNum = 1;
                number_change = true;
            }
            else
            {
                timeNum += 1;
            }
            return number_change;
        }
        return number_change;
    }

    public int ToFullNeedSeconds()
    {
        int result = 0;
        if (CurrentNum < StoreNum)
        {
            // Seconds = missing units divided by the per-second rate (OutputNum + ExpendNum) /
            // 3600. Example: 100 missing at 3600 per hour gives 100 seconds. The result is 0 when
            // already full.
            result = (int)((StoreNum - CurrentNum) / ((OutputNum + ExpendNum) / 3600f));
        }
        return result;
    }

    public int ToFullNeedSeconds_Magic()
    {
        int result = 0;
        if (CurrentNum < StoreNum)
        {
            // Here OutputNum is divided by 100f as a float, so no remainder is dropped, unlike
            // ResCalcuate_Magic. Example: 50 missing with OutputNum 360000 and ExpendNum 0 gives a
            // rate of 1 per second, so 50 seconds.
            result = (int)((StoreNum - CurrentNum) / ((((OutputNum / 100f) + ExpendNum) / 3600f)));
            System.DateTime now = DateTimeUtil.GetCurrentServerUTCTime();
            // Subtracts the seconds that have passed on the server clock since last_update_time,
            // then floors at 0. Example: 50 seconds needed and 20 already passed leaves 30.
            System.TimeSpan ts = now - DateTimeUtil.GetServerTime(last_update_time.ToString());
            result -= (int)ts.TotalSeconds;
            if (result < 0)
            {
                result = 0;
            }
        }
        return result;
    }
}

public class AddSpeedData
{
    public AddSpeedData(int exSpeed, int trSpeed)
    {
        this.ResExpendSpeed = exSpeed;
        this.TreatTimeSpeed = trSpeed;
    }

    public int ResExpendSpeed;
    public int TreatTimeSpeed;
}

public class CollInfo
{
    public uint ID;
    public uint kingid;

    public int xID;
    public int yID;
    public string cName;
    public string cPos;
    public CollectType cType;
    public GameObject collObj;

}

public class NotifyInfo
{
    /// <summary>
    /// NotifyPicture.Null becomes an empty path. A null pos defaults to NotifyPos.Top.
    /// </summary>
    public NotifyInfo(NotifyPicture picPath, string title, string content, bool isOwn, NotifyPos? pos = null)
    {
        this.PicPath = picPath.ToString();
        if (picPath == NotifyPicture.Null)
        {
            this.PicPath = string.Empty;
        }
        this.Title = title;
        this.Content = content;
        this.IsOwn = isOwn;
        if (pos != null)
        {
            this.Pos = pos.Value;
        }
        else
        {
            this.Pos = NotifyPos.Top;
        }

    }
    public string PicPath { set; get; }
    public string Title { set; get; }
    public string Content { set; get; }
    public NotifyPos Pos { set; get; }
    public bool IsOwn;
}

/// <summary>
/// Data for one tooltip. It defaults to empty text at the zero position with IsLocal set to true.
/// </summary>
public class ExplainTipsData
{
    public string tips = string.Empty;
    public Vector2 position = Vector2.zero;
    public bool IsLocal = true;
    public TipDirection TipDirection;
    public Vector2 Offset;
}

public class ImmediateData
{
    public ImmediateData(int gold, int time)
    {
        this.NeedGold = gold;
        this.NeedTime = time;
    }

    public int NeedGold;
    public int NeedTime;
}


/// <summary>
/// Map-sprite record. Each constructor fills a different subset of properties, and every property
/// it skips keeps its type default. Properties have private setters, so they can only be set at
/// construction.
/// </summary>
public class UIKingdomSpriteMgr
{

    public UIKingdomSpriteMgr(GameObject g, string SpriteName, string TSpriteName, Vctor2 k, uint Mid, PointInfo _info)
    {
        go = g;
        spriteName = SpriteName;
        tagspriteName = TSpriteName;
        gridName = _info.grid_name;
        lv = _info.grid_level;
        type = _info.Ptype;
        key = k;
        m_March_on_Resid = Mid;
        user_id = _info.userID;
        League_flag = _info.league_tag;
        LoseInfo = _info.LoseInfo;
        League_id = _info.league_id;
        m_relic_id = _info.m_Relic_id;
        m_relic_level = _info.m_Relic_Level;
        castle_Army_ID = _info.castle_Army_ID;
        
        // Icon type 1, for owning a six-level relic, takes precedence over type 2, which is based
        // on count. Type 0 is the fallback.
        if (_info.have_six_level_relic == 1)
        {
            m_casetel_Relic_Icon_Type = 1;
        }
        else
            if (_info.relic_total_num >= DataMgr.Instance.Relic_Rich_Count) //如果这个城拥有的传奇文物得等级和数量已经实现了该国家的豪华数量，需要特殊标示
            {
                m_casetel_Relic_Icon_Type = 2;
            }
            else
            {
                m_casetel_Relic_Icon_Type = 0;
            }
    }
    /// <summary>
    /// Fills only the grid name, level, type, key and march id; sprite names, user, league and
    /// relic data stay default.
    /// </summary>
    public UIKingdomSpriteMgr(GameObject g, string GridName, int l, PointType ty, Vctor2 k, uint Mid)
    {
        go = g;
        gridName = GridName;
        lv = l;
        type = ty;
        key = k;
        m_March_on_Resid = Mid;

    }
    /// <summary>
    /// Records the m_t_life and m_c_life values; leaves the march id and all PointInfo-derived
    /// fields at their defaults.
    /// </summary>
    public UIKingdomSpriteMgr(GameObject g, string GridName, int l, int _t_life, int _c_life, PointType ty, Vctor2 k)
    {
        go = g;
        gridName = GridName;
        lv = l;
        type = ty;
        key = k;
        m_t_life = _t_life;
        m_c_life = _c_life;

    }
    public GameObject go { get; private set; }
    public uint castle_Army_ID { get; private set; }
    public ulong user_id { get; private set; }
    public uint m_March_on_Resid { get; private set; }
    public string gridName { get; private set; }
    public string League_flag { get; private set; }
    public uint League_id { get; private set; }
    public string spriteName { get; private set; }
    public string tagspriteName { get; private set; }
    public int lv { get; private set; }
    public PointType type { get; private set; }
    public Vctor2 key { get; private set; }
    public int m_t_life { get; private set; }
    public int m_c_life { get; private set; }
    public uint m_relic_id { get; private set; }
    public int m_relic_level { get; private set; }
    public int m_casetel_Relic_Icon_Type { get; private set; } 
    public LeagueSLoseInfo LoseInfo { get; private set; }  //使用物品后失去的数值和buff严重提示
}

public class walkInfo
{
    public GameObject walkroad;
    public GameObject armyWalk;
    public bool isgo = true;
}

public class contMapInfo
{
    public GameObject contMap;
    public GameObject m_ShowParent;
    public bool isUsed = false;
}
