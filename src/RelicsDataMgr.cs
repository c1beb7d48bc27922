/*
 * Keeps one shared store of relic data for a city, built from config tables and server replies. On
 * first use it reads the shrine slot unlock levels and collects the bag items whose effect is 6,
 * which are the only items `OpenHolyPop` will open as treasure maps. The attribute helpers turn
 * relic_attribute rows into `EquipAttribute` lists, and `GetAllAttri` sums such lists by key. Each
 * request method sends one message with a callback. The callback refreshes a castle's `RelicInfos`
 * or the cached slot lists, then opens a UI page or raises an event. `isMyCityData`, set by
 * `GetCityRelicsData`, decides what its reply does.
 */
using UnityEngine;

using System.Collections.Generic;
using LitJson;
using proto.new_message;
public class RelicsDataMgr
{

    /// <summary>
    /// Created lazily by `Instance` and never reset. The config reads in the constructor therefore
    /// run once per session.
    /// </summary>
    private static RelicsDataMgr inst;
    /// <summary>
    /// `UnlockData` must exist before `SetUnlockData` writes into it. `SetTreasureMapData` builds
    /// its own list, so it can run first.
    /// </summary>
    private RelicsDataMgr()
    {
        SetTreasureMapData();
        UnlockData = new Dictionary<int, int>();
        SetUnlockData();
        RelicPosInfo = new List<RelicPosInfo>();
        RelicDisappearInfo = new List<RelicPosInfo>();
        TemporaryRelicPosInfo = new List<RelicPosInfo>();
        RelicsInts = new List<int>();
    }

    public static RelicsDataMgr Instance
    {
        get
        {
            if (null == inst)
            {
                inst = new RelicsDataMgr();
            }
            return inst;
        }
    }

    /// <summary>
    /// Maps each relic_pos id to the level read from that row; `SetUnlockData` overwrites it key by
    /// key.
    /// </summary>
    public Dictionary<int, int> UnlockData;

    /// <summary>
    /// The shrine's slots (relic_pos) and the cloister level that opens each, as the shrine pages
    /// read them.
    /// </summary>
    void SetUnlockData()
    {
        List<int> ids = ConfigMgr.Instance.get_All_key("relic_pos");
        for (int i = 0, count = ids.Count; i < count; ++i)
        {
            // `int.Parse` throws if a row's level is not an integer, which stops construction of
            // the singleton.
            UnlockData[ids[i]] = int.Parse(ConfigMgr.Instance.getValue(ids[i], "level", "relic_pos"));
        }
    }

    /// <summary>
    /// 遗物按照属性增加 
    /// </summary>
    /// <param name="ralic"></param>
    /// <param name="relicsAdd"></param>
    public List<EquipAttribute> GetRelicsAttribute(int ralic, float relicsAdd = 1f)
    {

        List<EquipAttribute> list = new List<EquipAttribute>();
        // The attribute text is a ';'-separated list of "key:value" pairs that may be wrapped in
        // parentheses. The parentheses are stripped before splitting.
        string strArrt = ConfigMgr.Instance.getValue(ralic, "attribute", "relic_attribute");
        strArrt = strArrt.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] strttrs = strArrt.Split(';');
        for (int i = 0, count = strttrs.Length; i < count; ++i)
        {
            // Each pair needs a ':' and an integer value, or the indexing or `int.Parse` throws.
            string[] role = strttrs[i].Split(':');
            string key = role[0];

            string type = ConfigMgr.Instance.getValue(key, "type", "attribute");
            float value = int.Parse(role[1]);
            // Type "2" attributes are scaled by 0.01 before the multiplier. For example, "(k:150)"
            // with type 2 and relicsAdd 2 gives 150 × 0.01 × 2 = 3, while a type other than 2
            // gives 300.
            if (type.Equals("2"))
            {
                value *= 0.01f;
            }
            EquipAttribute equipAttr = new EquipAttribute { attriKey = key, attriValue = (value * relicsAdd)};
            list.Add(equipAttr);
        }
        return list;
    }

    /// <summary>
    /// 遗物按照一次属性增加 
    /// </summary>
    /// <param name="ralic"></param>
    /// <param name="attrGold"></param>
    /// <param name="attrPeople"></param>
    public List<EquipAttribute> GetRelicsConstantAttribute(int ralic, float attrGold = 1f, float attrPeople = 1f)
    {

        // Always returns exactly two entries, gold first and population second, each scaled by its
        // own factor.
        List<EquipAttribute> list = new List<EquipAttribute>();
        list.Add(GetRelicsGoldAttribute(ralic, attrGold));
        list.Add(GetRelicsPopulationAttribute(ralic, attrPeople));
        return list;
    }

    /// <summary>
    /// 遗物按照属性增加
    /// </summary>
    /// <param name="ralic"></param>
    /// <param name="attrGold"></param>
    /// <returns></returns>
    public EquipAttribute GetRelicsGoldAttribute(int ralic, float attrGold = 1f)
    {
        string strattr = ConfigMgr.Instance.getValue(ralic, "gold_output", "relic_attribute");
        // The config value is parsed as an integer and then multiplied by the float factor. For
        // example, 40 × 1.5 gives 60.
        return new EquipAttribute { attriKey = "mail_71", attriValue = int.Parse(strattr) * attrGold };
    }

    /// <summary>
    /// 遗物按照属性增加
    /// </summary>
    /// <param name="ralic"></param>
    /// <param name="attrPeople"></param>
    /// <returns></returns>
    public EquipAttribute GetRelicsPopulationAttribute(int ralic, float attrPeople = 1f)
    {
        string strattr = ConfigMgr.Instance.getValue(ralic, "population_output", "relic_attribute");
        return new EquipAttribute { attriKey = "mail_72", attriValue = int.Parse(strattr) * attrPeople };
    }
    #region Treasure Map
    /// <summary>
    /// Filled only by `SetTreasureMapData`. It holds the item_bag ids whose effect column is "6".
    /// </summary>
    List<int> TreasureMap;
    void SetTreasureMapData()
    {
        TreasureMap = new List<int>();

        List<int> ids = ConfigMgr.Instance.get_All_key("item_bag");
        for (int i = 0, count = ids.Count; i < count; ++i)
        {
            string effect = ConfigMgr.Instance.getValue(ids[i], "effect", "item_bag");
            if (effect.Equals("6"))
            {
                TreasureMap.Add(ids[i]);
            }
        }
    }

    /// <summary>
    /// 获取指定遗物的剩余时间
    /// </summary>
    /// <param name="ins"></param>
    /// <returns></returns>
    public int GetRelicsTimer(uint ins)
    {
          UserCastleInfo City = DataMgr.Instance.GetCurCastleInfo();

          CityRelicInfo cri = City.RelicInfos.Find(x => x.this_id == ins);
          if (null == cri)
          {
              return 0;
          }
        // Remaining time in the units of `end_time` and `ServerTime`. For example, end_time 1000
        // and ServerTime 940 give 60. It goes negative once the end has passed, and is 0 when no
        // relic has this this_id.
        return cri.end_time - (int)NetMgr.Instance.ServerTime;
    }
    /// <summary>
    /// 获取指定遗物的Id
    /// </summary>
    /// <param name="ins"></param>
    /// <returns></returns>
    public uint GetRelicsItemr(uint ins)
    {
        UserCastleInfo City = DataMgr.Instance.GetCurCastleInfo();
        // An empty list, or a list with no matching this_id, returns 0.
        if (City.RelicInfos.Count <= 0)
        {
            return 0;
        }
        CityRelicInfo cri = City.RelicInfos.Find(x => x.this_id == ins);
        if (null == cri)
        {
            return 0;
        }
        // Returns the config id of the relic instance, not its this_id.
        return cri.relic_id;
    }

    /// <summary>
    /// Does nothing for empty data or for items that are not treasure maps. Otherwise `data` must
    /// be JSON carrying posX, posY, posK, template_id and end_time as integers.
    /// </summary>
    public void OpenHolyPop(int item, string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return;
        }

        if (TreasureMap.Contains(item))
        {
            JsonData mapData = JsonMapper.ToObject(data);
            TreasureMapData tData = new TreasureMapData
            {
                targetX = int.Parse(mapData["posX"].ToString()),
                targetY = int.Parse(mapData["posY"].ToString()),
                targetK = int.Parse(mapData["posK"].ToString()),
                itemId = (uint)int.Parse(mapData["template_id"].ToString()),
                deadline = GetTime(mapData["end_time"].ToString()),
            };
            UIMgr.Instance.Open(EUIPage.UI_Use_Treasure_Map, tData);
        }
    }

    /// <summary>
    /// 时间戳转本地时间
    /// </summary>
    /// <param name="timeStamp"></param>
    /// <returns></returns>
    public string GetTime(string timeStamp)
    {
        // An empty string or "0" yields an empty string. Any other non-integer text throws in
        // `int.Parse`.
        if (string.IsNullOrEmpty(timeStamp) || int.Parse(timeStamp) == 0)
        {
            return string.Empty;
        }
        // The epoch is taken as 1970-01-01 converted to local time, so the result is in the
        // device's time zone.
        System.DateTime dateTimeStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros turns seconds into ticks of 100 ns. For example, "86400" becomes
        // 864000000000 ticks, which is one day, so the result is the local form of 1970-1-2.
        long lTime = long.Parse(timeStamp + "0000000");
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return dateTimeStart.Add(toNow).ToString("yyyy-M-d  HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
    }
    #endregion
    #region getCityRelicsData
    //请求指定城池的遗物信息
    public void GetCityRelicsData(uint cityId, bool requestType = true)
    {
        // The flag is stored before sending, and `GetCityRelicsDataResponse` reads it when the
        // reply arrives. Only one flag exists, so it describes the most recent request.
        isMyCityData = requestType;
        c2s_get_city_relic_info_request body = new c2s_get_city_relic_info_request();
        body.city_id = cityId;

        byte[] obj = Serialize.GetProtocolBuffer<c2s_get_city_relic_info_request>(body);
        NetMgr.Instance.SendMessageToGameSvr(4601, obj, GetCityRelicsDataResponse);
    }

    bool isMyCityData = true;
    //请求指定成池的回调   若是自己城池 重排遗物
    public void GetCityRelicsDataResponse(byte[] msg)
    {
        s2c_get_city_relic_info_response value = Serialize.Gamelogic_Deserialize<s2c_get_city_relic_info_response>(msg);

        if (isMyCityData)
        {
            // The castle is looked up by the city id in the reply. An unknown city leaves all data
            // unchanged.
            UserCastleInfo City = DataMgr.Instance.GetCastleInfoByGuid(value.city_id);
            if (null == City)
            {
                return;
            }
            //设置指定城池的遗物    然后进行排序   等级高的在前
            City.RelicInfos.Clear();
            City.RelicInfos.AddRange(value.relic_list);
            //以等级，降序排序
            City.RelicInfos.Sort((CityRelicInfo a, CityRelicInfo b) =>
            {
                int leve = int.Parse(ConfigMgr.Instance.getValue(a.relic_id, "level", "relic_attribute"));
                int levb = int.Parse(ConfigMgr.Instance.getValue(b.relic_id, "level", "relic_attribute"));
                return levb.CompareTo(leve);
            });


        }
        else
        {
            // The flag is set back to its default so that later requests made without the argument
            // update the castle again.
            isMyCityData = true;
            UIMgr.Instance.Open(EUIPage.UI_See_holyPOP, value.relic_list);
        }
    }
    #endregion

    public void GetCityRelicWorshipRequest(uint cityId)
    {
        // Every timer id held in `RelicsInts` is cancelled and the list is emptied before the
        // worship data is requested again.
        for (int i = 0, count = RelicsInts.Count; i < count; ++i)
        {
            TimerMgr.Instance.RemoveTimer(RelicsInts[i]);
        }
        RelicsInts.Clear();
        c2s_get_city_relic_worship_request request = new c2s_get_city_relic_worship_request();
        request.city_id = cityId;
        byte[] obj = Serialize.GetProtocolBuffer<c2s_get_city_relic_worship_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4603, obj, GetCityRelicWorshipResponse);
    }
    private void GetCityRelicWorshipResponse(byte[] msg)
    {
        s2c_get_city_relic_worship_response value = Serialize.Gamelogic_Deserialize<s2c_get_city_relic_worship_response>(msg);
        UserCastleInfo City = DataMgr.Instance.GetCastleInfoByGuid(value.city_id);
        if (null == City)
        {
            return;
        }
        // The cached lists are replaced by the reply's lists, not merged with them. This happens
        // only when the city is known locally.
        RelicPosInfo = value.pos_list;
        RelicDisappearInfo = value.disapper_list;
        // The event goes out before the worship page opens.
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Up_Relics_Worship, 0));
        UIMgr.Instance.Open(EUIPage.UI_Relics_Worship, null);
    }
    /// <summary>
    /// Sends the proposed slot layout for the city. The local caches change only when
    /// `SendChangeRelicResponse` reports success.
    /// </summary>
    public void SendChangeRelic(uint cityId, List<RelicPosInfo> relicPos)
    {
        s2c_get_city_relic_worship_response request = new s2c_get_city_relic_worship_response();
        request.city_id = cityId;
        request.pos_list.AddRange(relicPos);
        byte[] obj = Serialize.GetProtocolBuffer<s2c_get_city_relic_worship_response>(request);
        NetMgr.Instance.SendMessageToGameSvr(4605, obj, SendChangeRelicResponse);
    }
    private void SendChangeRelicResponse(byte[] msg)
    {
        s2c_change_relic_response value = Serialize.Gamelogic_Deserialize<s2c_change_relic_response>(msg);
        if (value.error_code == 0)
        {
            UserCastleInfo City = DataMgr.Instance.GetCastleInfoByGuid(value.city_id);
            if (null == City)
            {
                return;
            }
            // On success the server's layout replaces `RelicPosInfo`, and the temporary edits are
            // discarded.
            RelicPosInfo = value.pos_list;
            TemporaryRelicPosInfo.Clear();
            UIMgr.Instance.Open(EUIPage.UI_Relics_Worship, null);
        }
        else
        {
            // Any non-zero error code is passed to the popup dialog, and the cached lists stay as
            // they were.
            UIMgr.Instance.PopupDialog(null, (int)value.error_code);
        }
    }


    /// <summary>
    /// Sums `attriValue` per `attriKey`. For example, [(a,1),(a,2),(b,5)] gives {a:3, b:5}, and an
    /// empty list gives an empty dictionary.
    /// </summary>
    public Dictionary<string, float> GetAllAttri(List<EquipAttribute> attribute)
    {
        Dictionary<string, float> attris = new Dictionary<string, float>();


        for (int i = 0, count = attribute.Count; i < count; ++i)
        {
            //判断是否含属性
            EquipAttribute key = attribute[i];
            if (attris.ContainsKey(key.attriKey))
            {
                attris[key.attriKey] += key.attriValue;
            }
            else
            {

                attris[key.attriKey] = key.attriValue;
            }
        }

        return attris;
    }

    /// <summary>
    /// Timer ids that `GetCityRelicWorshipRequest` cancels and clears before each worship request.
    /// </summary>
    public List<int> RelicsInts;
    /// <summary>
    /// 获取传说
    /// </summary>
    public void GetRelicLegendInfo()
    {
        c2s_relic_legend_info_request legend = new c2s_relic_legend_info_request();
        byte[] bbb = Serialize.GetProtocolBuffer<c2s_relic_legend_info_request>(legend);
        NetMgr.Instance.SendMessageToGameSvr(4607, bbb, GetRelicLegendInfoResponse);
    }
    private void GetRelicLegendInfoResponse(byte[] msg)
    {
        s2c_relic_legend_info_response value = Serialize.Gamelogic_Deserialize<s2c_relic_legend_info_response>(msg);
        // The same legend list is both passed to the rumor page and sent with event 426.
        UIMgr.Instance.Open(EUIPage.UI_Relics_Rumor, value.leaged_list);
        EventMgr.Instance.DispatchEvent<List<LegendInfo>>(new CoreEvent<List<LegendInfo>>(426, value.leaged_list));
    }
    public List<RelicPosInfo> RelicPosInfo;   //遗物信息

    public List<RelicPosInfo> RelicDisappearInfo;       //传说中消失的遗物信息

    public List<RelicPosInfo> TemporaryRelicPosInfo;   //遗物信息临时存储

    #region Relic Award
    /// <summary>
    /// 领取遗物奖励
    /// </summary>
    public void GetRelicAward(uint cityId, int awardType)
    {
        c2s_get_relic_worship_reward_request request = new c2s_get_relic_worship_reward_request();
        request.city_id = cityId;
        request.reward_type = awardType;
        byte[] obj = Serialize.GetProtocolBuffer<c2s_get_relic_worship_reward_request>(request);
        NetMgr.Instance.SendMessageToGameSvr(4609, obj, GetRelicAwardResponse);
    }
    private void GetRelicAwardResponse(byte[] msg)
    {
        s2c_get_relic_worship_reward_response value = Serialize.Gamelogic_Deserialize<s2c_get_relic_worship_reward_response>(msg);
        if (value.error_code == 0)
        {
            List<ItemMgr.ItemStrByItemUse> list = new List<ItemMgr.ItemStrByItemUse>();
            // The reward is shown as a single backpack item whose id is the reply's `reward_type`
            // and whose count is `reward_count`.
            list.Add(new ItemMgr.ItemStrByItemUse()
            {
                ItemType = ItemMgr.ItemType.backpack,
                ItemId = (uint)value.reward_type,
                ItemCount = (uint)value.reward_count
            });
            UIMgr.Instance.ShowAward(list);
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, (int)value.error_code);
        }
    }
    #endregion

    #region  getquality
    /// <summary>
    /// Maps quality "1" to "6" to the matching circle sprite name. Any other value returns an empty
    /// string.
    /// </summary>
    public string GetQuality(string quality)
    {
        string pcbg = string.Empty;
        switch (quality)
        {
            case "1":
                pcbg = "shengwu_circle1";
                break;
            case "2":
                pcbg = "shengwu_circle2";
                break;
            case "3":
                pcbg = "shengwu_circle3";
                break;
            case "4":
                pcbg = "shengwu_circle4";
                break;
            case "5":
                pcbg = "shengwu_circle5";
                break;
            case "6":
                pcbg = "shengwu_circle6";
                break;
        }
        return pcbg;
    }
    #endregion

    #region  getRunType
    /// <summary>
    /// Maps type "1", "2" and "3" to the war, boom and blessing icons. Any other value returns an
    /// empty string.
    /// </summary>
    public string GetType(string currType)
    {
        string typeImg = string.Empty;
        switch (currType)
        {
            case "1":
                typeImg = "relic_type_war";
                break;
            case "2":
                typeImg = "relic_type_boom";
                break;
            case "3":
                typeImg = "relic_type_blessing";
                break;
        }
        return typeImg;
    }
    #endregion


}
