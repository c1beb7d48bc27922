using System.Collections.Generic;
using proto.new_message;
using Xunit;

/// <summary>
/// DataMgr as the network handlers fill it and the pages read it. DataMgr is a process-wide
/// singleton shared with the running game (GameSession), so every test uses its own user, city
/// and bar ids and puts back what it changed.
/// </summary>
public class DataMgrTests : System.IDisposable
{
    readonly ulong userId = DataMgr.Instance.UserData.UserID;
    readonly uint castleGuid = DataMgr.CCastleGuid;
    readonly long vipPoint = DataMgr.Instance.UserData.VIPPoint;
    readonly int magicDust = DataMgr.Instance.UserData.MagicDust;
    readonly List<UserCastleInfo> added = new List<UserCastleInfo>();

    public void Dispose()
    {
        DataMgr.Instance.UserData.UserID = userId;
        DataMgr.CCastleGuid = castleGuid;
        DataMgr.Instance.UserData.VIPPoint = vipPoint;
        DataMgr.Instance.UserData.MagicDust = magicDust;
        foreach (UserCastleInfo c in added) DataMgr.Instance.CastlesInfo.Remove(c);
    }

    /// <summary>
    /// A castle with one queue of every type and no lands (UserCastleInfo(guid) would read land_info).
    /// </summary>
    private UserCastleInfo AddCastle(uint guid)
    {
        UserCastleInfo castle = new UserCastleInfo();
        castle.GUID = guid;
        castle.BuffAttri = new CityBuffAttribute();
        castle.CityLands = new Dictionary<int, CityLandInfo>();
        castle.TimeQueues = new List<TimeQueueData>();
        foreach (TimeQueueType t in System.Enum.GetValues(typeof(TimeQueueType)))
        {
            castle.TimeQueues.Add(new TimeQueueData(t, 1));
        }
        DataMgr.Instance.CastlesInfo.Add(castle);
        added.Add(castle);
        return castle;
    }

    private static attr_info Attr(ATTR_MSG_TYPE type, int i32, long i64)
    {
        return new attr_info { fieldType = (int)type, int32value = i32, int64value = i64 };
    }

    [Fact]
    public void AttributeNotifyFromServerChangesWhatThePagesRead()
    {
        const ulong testUser = 900001;
        const uint cityId = 900101;
        DataMgr.Instance.UserData.UserID = testUser;
        AddCastle(cityId);

        int vipEvents = 0;
        EventSysteam.VipInfoEvent onVip = () => vipEvents++;
        EventSysteam.upVipInfoMsg += onVip;
        try
        {
            // As UIMsgCastle.Update_Attribute_Response hands a s2c_attr_response_ntf over.
            NetUsefulTool.HandleAttiMsg(testUser, cityId, 0, new List<attr_info>
            {
                Attr(ATTR_MSG_TYPE.ATTR_TYPE_VIP_POINT, 0, 12345),
                Attr(ATTR_MSG_TYPE.ATTR_TYPE_CITY_TROOP_MAX_NUM, 0, 8000),
                Attr(ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_DUST, 77, 0),
            });
        }
        finally
        {
            EventSysteam.upVipInfoMsg -= onVip;
        }

        // UIVipInterface reads the VIP points, the army pages the castle's troop cap.
        Assert.Equal(12345L, DataMgr.Instance.UserData.VIPPoint);
        Assert.Equal(1, vipEvents);
        Assert.Equal(8000L, DataMgr.Instance.GetCastleInfoByGuid(cityId).TroopMaxNum);
        Assert.Equal(77, DataMgr.Instance.UserData.MagicDust);

        // Another player's notify leaves the player's data alone.
        NetUsefulTool.HandleAttiMsg(testUser + 1, cityId, 0, new List<attr_info> { Attr(ATTR_MSG_TYPE.ATTR_TYPE_VIP_POINT, 0, 1) });
        Assert.Equal(12345L, DataMgr.Instance.UserData.VIPPoint);
    }

    [Fact]
    public void TimeQueueAddedForACityIsFoundAgainByTypeAndId()
    {
        const uint cityId = 900201;
        const uint otherCity = 900202;
        AddCastle(cityId);
        AddCastle(otherCity);
        DataMgr.CCastleGuid = cityId;

        List<BarInfo> shown = new List<BarInfo>();
        EventMgr.CoreEventDelegate<BarInfo> onAdd = e => shown.Add(e.Data);
        EventMgr.Instance.AddEventListener<BarInfo>(ECoreEventType.EID_AddTimeBar, onAdd);
        BarInfo troop = new BarInfo(TimeQueueType.Troop, 1101UL, cityId) { Seconds = 600, PassSeds = 100 };
        BarInfo trap = new BarInfo(TimeQueueType.Trap, 1101UL, cityId) { Seconds = 60 };
        BarInfo elsewhere = new BarInfo(TimeQueueType.Troop, 1101UL, otherCity) { Seconds = 30 };
        try
        {
            DataMgr.Instance.AddCityTimeQueue(troop);
            DataMgr.Instance.AddCityTimeQueue(trap);
            DataMgr.Instance.AddCityTimeQueue(elsewhere);
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener<BarInfo>(ECoreEventType.EID_AddTimeBar, onAdd);
        }

        Assert.Same(troop, DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.Troop, 1101UL));
        Assert.Same(trap, DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.Trap, 1101));
        Assert.Same(elsewhere, DataMgr.Instance.GetCityTimeBarInfo(otherCity, TimeQueueType.Troop, 1101UL));
        Assert.Null(DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.Troop, 1102UL));
        Assert.Same(troop, DataMgr.Instance.GetCityTimeQueue(cityId, TimeQueueType.Troop).GetFirstBarInfo());
        Assert.True(DataMgr.Instance.GetCityTimeQueue(cityId, TimeQueueType.Troop).HasOverMaxNum());

        // Only the current city's bars go to the main menu.
        Assert.Equal(new[] { troop, trap }, shown.ToArray());

        // A speed-up changes the time left; removing the bar takes it out again.
        DataMgr.Instance.InternalChangeTimeEffect(cityId, TimeQueueType.Troop, 1101UL, 200);
        Assert.Equal(400, troop.PassSeds);
        DataMgr.Instance.RemoveTimeQueue(cityId, TimeQueueType.Troop, 1101UL);
        Assert.Null(DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.Troop, 1101UL));
        Assert.Same(trap, DataMgr.Instance.GetCityTimeBarInfo(cityId, TimeQueueType.Trap, 1101UL));
    }
}
