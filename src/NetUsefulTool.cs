/*
 * Turns server protocol messages into the client's data model and raises the events the UI listens
 * for. HandleAttiMsg walks a batch of attribute updates and sends each field type to DataMgr,
 * HeroMgr or another manager. The Set* methods copy protocol structures, often with extra values
 * in a JSON string, into user, castle, league, tech and map point objects; map points are written
 * into DataMgr.Instance.LandBuildingInfo keyed by grid coordinate. The Add* variants call the
 * matching Set* first and then build the scene object through KindomSceneMgr, reading back the
 * point just stored. March messages pass through Set_marchInfo into the march dictionary before
 * Add_marchInfo or Update_march_event drive the army views.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;
using proto.new_message;
using DG.Tweening;

/// <summary>
/// 通讯信息使用工具类
/// </summary>
public static class NetUsefulTool {

    /// <summary>
    /// Handles the atti message. 服务器发来需要跟新的数值
    /// </summary>
    /// <param name="userId">User identifier.发信息的用户</param>
    /// <param name="cityId">City identifier.发信息的城堡id</param>
    /// <param name="heroID">Hero I.<发信息的领主>/param>
    /// <param name="attr">Attribute.<属性列表></param>
    public static void HandleAttiMsg(ulong userId, uint cityId, uint heroID, List<proto.new_message.attr_info> attr) {
        // Created only when the first qualifying field arrives, so a batch with none of those
        // types leaves it null and the two batch events after the loop are not sent.
        Dictionary<int, attr_info> tDic = null;
        // Shared by every JSON-carrying case below; each case parses its own stringvalue into it,
        // so it only holds the value of the field being handled at that moment.
        JsonData cubeContri = null;
        // Fields are applied in list order, so when a batch carries related values a later entry
        // acts on state already changed by earlier ones. attr must not be null, because .Count is
        // read on it without a check.
        for (int i = 0; i < attr.Count; i++) {
            int type = attr[i].fieldType;

            // Field types above 500 and the ids 2, 6, 7, 8 and 9 are handled for any sender: they
            // are gathered for the batch events and a few of them also update city values. The
            // next branch is an else-if, so these types never reach the local-player switch, even
            // when userId is the local player.
            if (type > 500 || type == 2 || type == 6 || type == 7 || type == 8 || type == 9) {
                if (tDic == null) {
                    tDic = new Dictionary<int, attr_info>();
                }
                // A repeated field type in one batch replaces the earlier entry, so the batch
                // events carry only the last value for each type.
                if (tDic.ContainsKey(attr[i].fieldType)) {
                    tDic[attr[i].fieldType] = attr[i];
                } else {
                    tDic.Add(attr[i].fieldType, attr[i]);
                }
                // These updates use cityId alone and run whatever user the message names, so
                // another player's castle values are stored as well.
                switch (type) {
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TOWN_WALKSPEED_RATE:
                    DataMgr.Instance.UpdateCityMarchSpeed(cityId, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MONSTER_WALKSPEED_RATE:
                    DataMgr.Instance.UpdateCityMonsterMarchSpeed(cityId, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRADE_WALKSPEED_RATE:
                    DataMgr.Instance.UpdateCityTradeMarchSpeed(cityId, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_TRAIN_TROOP_SPEED:
                    DataMgr.Instance.UpdateCityTroopSpeed(cityId, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_PRODUCE_RESERVE_RATE:
                // Both types share one call that passes the type itself together with the int32
                // and int64 values, so the receiver tells them apart by type.
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_IDENTITY:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, type, attr[i].int32value, attr[i].int64value);
                    break;
                }
            } else if (userId == DataMgr.Instance.UserData.UserID) {
                // Every other field type is applied only when the message concerns the local
                // player; for any other userId it is dropped without a log. Many cases still write
                // per-city data, and they target whichever castle cityId names.
                switch (type) {
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_GUIDE_STATE:
                    {
                        // The guide state arrives as an int32 and is reduced to a flag on the next
                        // line.
                        int state = attr[i].int32value;

                        // Values 0 and 1, and any negative value, pass true; 2 and above pass
                        // false.
                        GuideDramaMgr.NetMsgChangeGuideDramaing(state < 2 ? true : false);
                    }
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_USER_RENAME:
                    // The stored name is updated before the rename event is raised, so a handler
                    // that reads DataMgr during the event already sees the new name.
                    DataMgr.Instance.UpdateUserName(attr[i].stringvalue);
                    EventSysteam.Raise_AttributeNotify_Rename(5, cityId, attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CFITY_RENAME:
                    DataMgr.Instance.UpdateCityName(cityId, attr[i].stringvalue);
                    EventSysteam.Raise_AttributeNotify_Rename(102, cityId, attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_GOLD:
                    // Gold is stored first and the UI broadcast follows; the VIP level case
                    // further down also calls BroadcastGoldToUI after storing its value.
                    DataMgr.Instance.UpdateUserGold(attr[i].int32value);
                    UIMgr.Instance.BroadcastGoldToUI();
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_WEEK:
                    DataMgr.Instance.UpdateUserAttribute_TWeek(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_VIP_POINT:
                    DataMgr.Instance.UpdateUserVipPoint(attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_VIP_TIME:
                    DataMgr.Instance.UpdateUserVipSurplusTime(attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_VIP:
                    DataMgr.Instance.UpdateUserVip(attr[i].int32value);
                    UIMgr.Instance.BroadcastGoldToUI();
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_ADVANCE_TIME:
                    // Assigned straight to the DataMgr property, with no update method or event.
                    DataMgr.Instance.AdvanceFinishTime = attr[i].int64value;
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CONTINU_LOGIN:
                    SevenDayData.Instance.SetLoginDay(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_ACT_RANK:
                    LimitActivitiesData.Instance.UpLimitActivitiesScore(attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAX_POWER:
                    DataMgr.Instance.UpdateUserMaxPower(attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_FILER:
                    // Only the exact value 1 counts as joined; 0, 2 or any other value sets the
                    // flag false. The main menu is then told to refresh.
                    DataMgr.Instance.UserData.HadJoinAlliance = (attr[i].int32value == 1);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE:
                    // Both privilege cases store their value and raise the same update event, so
                    // one handler serves level and experience changes.
                    DataMgr.Instance.UserData.Privilege = attr[i].int32value;
                    Log.D("ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE");
                    EventSysteam.RaiseUpdatePrivilege();
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE_EXP:
                    DataMgr.Instance.UserData.PrivilegeExp = attr[i].int64value;
                    EventSysteam.RaiseUpdatePrivilege();
                    Log.D("ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE_EXP");
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LOGIN_TIME:
                    DataMgr.Instance.UpdateUserContinueLoginTime(attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_DAY:
                    DataMgr.Instance.UpdateUserAttribute_TDay(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_RESET_TIMER_WEEK_MAX:
                    DataMgr.Instance.UpdateUserAttribute_TWeek_Max(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HELP_CONTRIBUTE:
                    DataMgr.Instance.Update_PLAYER_HELP_CONTRIBUTE(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_TASK_CONTRIBUTE:
                    DataMgr.Instance.Update_PLAYER_TASK_CONTRIBUTE(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_ITEM_CONTRIBUTE:
                    DataMgr.Instance.Update_DONATE_ITEM_CONTRIBUTE(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_GLOD_CONTRIBUTE:
                    DataMgr.Instance.Update_DONATE_GLOD_CONTRIBUTE(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_DONATE_RES_CONTRIBUTE:
                    DataMgr.Instance.Update_DONATE_RES_CONTRIBUTE(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_WEEK_DONATE_NUM:
                    DataMgr.Instance.UpdateUserAttribute_Num(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_WEEK_EXPLOIT_NUM:
                    DataMgr.Instance.UpdateUserExploit(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_POWER:
                    // Power and level changes both end with a main menu refresh event carrying 0.
                    DataMgr.Instance.UpdateUserPower(attr[i].int64value);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEVER:
                    DataMgr.Instance.UpdateUserLevel(attr[i].int32value);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 0));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_COURSE_NODE:
                    DataMgr.Instance.UpdateUserLessonStep(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_ID:
                    DataMgr.Instance.UpdateUser_LeagueId(attr[i].int32value);
                    // The old league id is read before UpdateUserLeagueID overwrites it; the
                    // checks below need the old value to tell joining (0 to non-zero) from leaving
                    // (non-zero to 0). Moving straight from one non-zero id to another, or staying
                    // at 0, runs neither branch, though the state change event is still sent.
                    uint league = DataMgr.Instance.LeagueData.SelfLeagueID;
                    DataMgr.Instance.LeagueData.UpdateUserLeagueID((uint)attr[i].int32value);

                    //联盟状态发生改变  需要通知
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_EVENT_ALLIANCE_STATE_CHANGE, (int)E_AllianceStateChangeTyp.E_OTHER));

                    // Joining: the notice is formatted with the name held in UserLeagueInfo at
                    // this point, and the bottom button press is sent only while an alliance page
                    // is open.
                    if (league == 0 && DataMgr.Instance.LeagueData.SelfLeagueID != 0) {
                        UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_26"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueName));
                        if (UIMgr.Instance.GetPage(EUIPage.UI_AllianceNew) != null || UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain) != null) {
                            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 2));
                        }

                        // Full league data for the new id is requested from the server after the
                        // local id change.
                        NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(DataMgr.Instance.LeagueData.SelfLeagueID);
                    }
                    else if (league != 0 && DataMgr.Instance.LeagueData.SelfLeagueID == 0) {
                        // Leaving: a notice is shown and the league data is told to run its
                        // break-league handling.
                        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_27"));
                        DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
                    }
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_TAG:
                    DataMgr.Instance.UpdateUser_LeagueTag(attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_HELP_NUM:
                    DataMgr.Instance.UpdateUser_LeagueHELP_NUM(attr[i].int32value);
                    // The help count change is announced twice: once for the hero head display and
                    // once as a self-info alliance state change.
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_HERO_HEADPPHONE_CHANGE, (int)E_HERO_HEADPPHONE.MAXHELP_TXT));
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_ALLIANCE_STATE_CHANGE, (int)E_AllianceStateChangeTyp.E_SELFINFO));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_TIME_HELP_NUM:
                    DataMgr.Instance.UpdateUser_LeagueTIME_HELP_NUM(attr[i].int32value);
                    // The time-help and card-help counters each send the same button event with a
                    // different E_HELPSYSTEM value, so listeners tell the two apart by payload.
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, (int)E_HELPSYSTEM.TIMEHELP));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_CARD_HELP_NUM:
                    DataMgr.Instance.UpdateUser_LeagueCARD_HELP_NUM(attr[i].int32value);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, (int)E_HELPSYSTEM.CARDHELP));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_GIFT:
                    DataMgr.Instance.UpdateUser_LeagueGIFT(attr[i].int32value);
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_HERO_HEADPPHONE_CHANGE, (int)E_HERO_HEADPPHONE.GIFTEXPROCESSANDLV));
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_ALLIANCE_STATE_CHANGE, (int)E_AllianceStateChangeTyp.E_SELFINFO));
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEVEL:
                    DataMgr.Instance.UpdateCityLevel(cityId, attr[i].int32value);
                    // The level is stored for any castle, but the main menu is refreshed only when
                    // cityId is the castle currently shown.
                    if (cityId == DataMgr.CCastleGuid)  //事件类型，比如： UPDATE_CITYLEVEL
                    {
                        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, (int)E_SelfCityInfoAction.CITYLEVEL));
                    }
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_STATE:
                    // The raw int32 is cast to CastleState with no range check, and the city scene
                    // view for that castle is refreshed straight away.
                    DataMgr.Instance.UpdateCityState(cityId, (CastleState)attr[i].int32value);
                    CitySceneMgr.Instance.CityStateView(cityId);

                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_USER_CONTRIBUTE:
                    // From here, several types carry a JSON object in stringvalue instead of a
                    // number; an unparsable string makes JsonMapper throw and ends processing of
                    // the rest of the batch.
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdatePopuMsg(cubeContri, cityId);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CULTURE_RESERVE:
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateCultureMsg(cubeContri, cityId);
                    break;


                case (int)ATTR_MSG_TYPE.ATTR_TYPE_RELICS_GOLD_OUTPUT:
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    // Gold and population relic output share one helper and differ only in the
                    // Res_Type passed.
                    NetUsefulTool.SetUpdateRelicsMsg(cubeContri, cityId, Res_Type.OutputGold);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_RELICS_POPULATION:
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateRelicsMsg(cubeContri, cityId, Res_Type.OutputPopulation);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MARCH_QUEUE:
                    DataMgr.Instance.UpdateCityMarchMaxCount(cityId, attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_FOOD://主城产量信息
                    // The five main resources all use SetUpdateResMsg, each with its own Res_Type,
                    // and the JSON must carry the five keys that method reads.
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.food);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_WOOD://主城产量信息
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.wood);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_STONE://主城产量信息
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.stone);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_IRON://主城产量信息
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.iron);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_SILVER://主城产量信息
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.sliver);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAGIC:
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    // Magic uses the same resource helper, but that helper sends a different
                    // refresh event for it.
                    NetUsefulTool.SetUpdateResMsg(cubeContri, cityId, Res_Type.magic);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_POINT:
                    // Hero points are not tied to a castle, so cityId is not passed on.
                    cubeContri = JsonMapper.ToObject(attr[i].stringvalue);
                    NetUsefulTool.SetUpdateHeroPoint(cubeContri);
                    break;

                    #region 城堡带兵量互动

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TROOP_MAX_NUM:
                    // Troop, trap and hurt capacities are all int64 values stored per castle.
                    DataMgr.Instance.UpdateCityTroopMaxNum(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TROOP_SIZE:
                    DataMgr.Instance.UpdateCityTroopSize(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRAP_MAX_NUM:
                    DataMgr.Instance.UpdateCityTrapMaxNum(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_TRAP_SIZE:
                    DataMgr.Instance.UpdateCityTrapSize(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_HURT_MAX_NUM:
                    DataMgr.Instance.UpdateCityHurtMaxNum(cityId, attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_HURT_TRAP_MAX_NUM:
                    DataMgr.Instance.UpdateCityHurtTrapMaxNum(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MARCHING_NUM:
                    // The marching count is written into the castle's March time queue counter,
                    // not into the march dictionary.
                    DataMgr.Instance.UpdateCityTimeQueueCount(cityId, TimeQueueType.March, attr[i].int32value);
                    break;

                    #endregion
                    //被盟主解散啦
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEAGUE_DISSOLVE:
                    // A dissolve notice carries no value; only the league data's destroyed
                    // handling runs.
                    DataMgr.Instance.LeagueData.LeagueDestoryed();
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEAGUE_RANGE:
                    // The castle record returned by the lookup is changed in place; no event is
                    // raised for the new range.
                    UserCastleInfo aCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
                    aCastle.LeagueRange = attr[i].int32value;
                    //修改城堡号角射程。
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_USER_RANK:
                    //修改盟内领主级别
                    DataMgr.Instance.UpdateUserLeagueRank(attr[i].int32value);

                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_CITY_ZHANFEN:
                    // The eight-way wife buffs write through the overload that takes a fixed
                    // two-character key and one int32 value, unlike the rate cases further down,
                    // which pass the type and both values.
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "11", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_CITY_SHENGJING:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "12", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_CITY_WANGQUAN:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "13", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_CITY_YOUJI:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "14", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_CITY_KUANGGONG:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "21", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_CITY_KUAILIAN:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "22", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_CITY_KUAILI:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "23", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_CITY_GAOTING:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "24", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_CITY_DunKiNG:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "31", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_CITY_KUANGGONG:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "32", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_CITY_KUAILIAN:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "33", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_CITY_GAOTING:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "34", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_4_CITY_KUANGGONG:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "41", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_4_CITY_KUAILIAN:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "42", attr[i].int32value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_4_CITY_KUAILI:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "43", attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_4_CITY_GAOTING:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, "44", attr[i].int32value);
                    break;
                //魔法尘
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_DUST:
                    // Magic dust is stored on the user here; SetUserDataMsg fills the same value
                    // from the role reserve JSON at login.
                    DataMgr.Instance.UpdateUserMagicDust(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CURRENT_BARBARIAN_HIRE_NUM:
                    // Hire counts are stored in DataMgr and also copied into EmployBarianMgr, so
                    // both hold the latest value; the max case below does the same.
                    DataMgr.Instance.UpdateCityCurHireNum(cityId, attr[i].int64value);

                    EmployBarianMgr.Instance.City_LeftCAP = attr[i].int64value;
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAX_BARBARIAN_HIRE_NUM:
                    DataMgr.Instance.UpdateCityMaxHireNum(cityId, attr[i].int64value);

                    EmployBarianMgr.Instance.City_MaxCAP = attr[i].int64value;
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAX_LEAGUE_HIRE_NUM:
                    // Alliance hire counts are stored only in DataMgr, with no copy to
                    // EmployBarianMgr.
                    DataMgr.Instance.UpdateCityMaxLHireNum(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CURRENT_LEAGUE_HIRE_NUM:
                    DataMgr.Instance.UpdateCityCurLHireNum(cityId, attr[i].int64value);
                    break;




                case (int)ATTR_MSG_TYPE.ATTR_TYPE_NAME_COUNT:
                    // Any non-zero count sets NewName true; only 0 sets it false.
                    ChatSytemData.Instance.NewName = attr[i].int32value == 0 ? false : true;
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_SCHEDULE_CONTRIBUTE:
                    // Both alliance-help contribution values are written onto the HelpRewards
                    // object held by the alliance network handler, followed by the same refresh
                    // call.
                    NetMgr.Instance.UINetAlliaceMsg.HelpRewards.ScheduleContribute = attr[i].int32value;
                    EventSysteam.UpAllianceHelp();
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_CONTRIBUTE:
                    NetMgr.Instance.UINetAlliaceMsg.HelpRewards.MagicContribute = attr[i].int32value;
                    EventSysteam.UpAllianceHelp();
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_MAX_AID_CAP:    //最大同盟增援容量
                    DataMgr.Instance.UpdateCity_MAX_AID_CAP(cityId, attr[i].int64value);
                    break;

                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEFT_AID_CAP:   //剩余增援容量
                    DataMgr.Instance.UpdateCityCurAid(cityId, attr[i].int64value);
                    break;


                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_ICON:
                    // The icon is set on HeroMgr's current hero whatever heroID the message
                    // carries, and the change-face event passes the new id.
                    HeroMgr.Instance.CurrentHeroInfo.heroFace = attr[i].int32value;
                    EventSysteam.Raise_Change_Face(attr[i].int32value);
                    break;

                // These rate types take the same call as the first branch's rate case but are
                // applied only for the local player.
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_RESERVE_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_ATTACK_WALLS_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_FOOD_OUTPUT_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_1_CITY_HP_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_RESERVE_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_ATTACK_WALLS_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_FOOD_OUTPUT_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_2_CITY_HP_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_RESERVE_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_ATTACK_WALLS_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_FOOD_OUTPUT_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_3_CITY_HP_RATE:
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LADY_4_RESERVE_RATE:
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, type, attr[i].int32value, attr[i].int64value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_LEVEL:
                    // Hero level, experience and skills are the cases that use heroID; the skill
                    // cases pass slot numbers 1, 2 and 3 with the skill string.
                    HeroMgr.Instance.UpdateLV(heroID, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_LEVEL_EXP:
                    HeroMgr.Instance.UpdateExpLV(heroID, attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_FIRST:
                    HeroMgr.Instance.UpdateHeroSkill(heroID, 1, attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_SECOND:
                    HeroMgr.Instance.UpdateHeroSkill(heroID, 2, attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL_ID_THIRD:
                    HeroMgr.Instance.UpdateHeroSkill(heroID, 3, attr[i].stringvalue);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CITY_SCOUT_SWITCH:
                    ReconMgr.Instance.Set_Scout_consume(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_LDY_HEADERR:
                    DataMgr.Instance.UpdateUserHeroState(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_CONTRIBUTE_NUM:
                    NetMgr.Instance.UINetAlliaceMsg.UpHelpState(attr[i].int32value);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_IS_HELP:
                    // Any positive value shows the help card; 0 or negative hides it.
                    NetMgr.Instance.UINetMagicMsg.IsShowHelpCard = (attr[i].int32value > 0);
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_NEW_TASK_BORN:
                    // The payload is the server value offset by MISSION_NEW, so one event id
                    // carries both the message kind and the number: a value of 3 is sent as 3 +
                    // (int)MISSION_NEW. The reward case below uses the same scheme with
                    // MAIN_MISSION_REWARD as its base.
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_MISSION_MESSAGE, (attr[i].int32value + (int)E_MISSION_MESSAGE_TYPE.MISSION_NEW)));
                    break;
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MAIN_TASK_REWARD:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_EVENT_MISSION_MESSAGE, (attr[i].int32value + (int)E_MISSION_MESSAGE_TYPE.MAIN_MISSION_REWARD)));
                    break;
                //魔值上限
                case (int)ATTR_MSG_TYPE.ATTR_TYPE_MANA_MAX:
                    // The mana cap is stored through UpdateCityWeightAdd, the same castle value
                    // SetCastleInfoMsg reads from weright_add.
                    DataMgr.Instance.UpdateCityWeightAdd(cityId, attr[i].int64value);
                    break;
                }
            }
        }
        // After the whole batch is applied, the gathered first-branch fields go out once to the
        // player panel and once to the city addition handlers, sharing one dictionary instance.
        if (tDic != null) {
            EventMgr.Instance.DispatchEvent(new CoreEvent<Dictionary<int, attr_info>>(ECoreEventType.EID_SetPlayerPanAttiInfo, tDic));
            EventMgr.Instance.DispatchEvent(new CoreEvent<Dictionary<int, attr_info>>(ECoreEventType.EID_SetCityAddition, tDic));
        }
    }

    #region 协议消息转成数据定义消息

    /// <summary>
    /// Sets the user data message.接收到主角数据
    /// </summary>
    /// <returns>The user data message.通讯数据</returns>
    /// <param name="rinfo">Rinfo.</param>
    public static UserGameData SetUserDataMsg(proto.new_message.role_info rinfo) {
        // A new object is created on every call, even for a null message.
        UserGameData msg = new UserGameData();
        // A null message skips all field copies and only logs a warning.
        if (rinfo != null) {
            msg.UserID = rinfo.role_id;
            msg.UserName = rinfo.role_name;
            msg.KingID = rinfo.kingdom;
            msg.KingName = rinfo.kingdom_name;

            msg.HeadID = rinfo.headIcon;
            msg.Level = rinfo.level;
            msg.Gold = rinfo.gold;
            msg.VIPLv = rinfo.vip_level;
            msg.VIPPoint = rinfo.vip_exp;
            msg.VIPTime = rinfo.vip_time_remaining;
            msg.Power = rinfo.player_power;
            msg.KingTitle = rinfo.kingdom_title;
            msg.LeagueID = rinfo.league_id;
            // Only isleader == 1 means leader; any other value gives false.
            msg.IsLeader = rinfo.isleader == 1 ? true : false;
            msg.LeagueRank = rinfo.league_rank;
            msg.KillNum = rinfo.kill_num;
            msg.Sign = rinfo.signature;
            msg.InternalID = rinfo.interior;
            msg.MilitaryID = rinfo.military;
            msg.LeagueTag = rinfo.league_tag;
            // The reserve JSON is parsed only when the string is not empty; each key inside is
            // optional and checked before it is read.
            if (rinfo.reserve != string.Empty) {
                JsonData reData = JsonMapper.ToObject(rinfo.reserve);
                Log.W(reData.ToString());

                if (reData.ContainsKey("magic_dust")) {
                    // ToJson renders the number as JSON text, which int.Parse then reads; a
                    // fractional or out-of-range value throws here.
                    int dustNum = int.Parse(reData["magic_dust"].ToJson());
                    msg.MagicDust = dustNum;
                }
                if (reData.ContainsKey("pay_str")) {
                    // The payment string goes to the live DataMgr user data, not to the object
                    // being returned, and RePay runs at once, so this step takes effect before the
                    // caller stores msg.
                    DataMgr.Instance.UserData.PayStr = reData["pay_str"].ToString();

                    FenvebexSDKExtend.RePay(FenvebexSDK.Instance);
                }

                if (reData.ContainsKey("vip_point")) {
                    // The vip_point value is kept as a JsonData node on DataMgr, not converted to
                    // a number.
                    DataMgr.Instance.VipJsonData = reData["vip_point"];
                }

                // The platform value followed by an underscore becomes the JPush prefix.
                if (reData.ContainsKey("platform")) {
                    ///添加 JPush前缀
                    JPushBinding.Prefix = reData["platform"] + "_";
                }
            }
            // Every non-null message also saves the level in PlayerPrefs under "_curLevel".
            PlayerPrefs.SetInt("_curLevel", rinfo.level);
        } else {
            Log.W("role_info 信息为空！");
        }
        // For a null message the result holds only default values, and callers cannot tell it from
        // a message whose fields are zero.
        return msg;
    }

    /// <summary>
    /// Sets the castle info message.接收到主角数据
    /// </summary>
    /// <returns>The castle info message.通讯数据</returns>
    /// <param name="msg">Message.</param>
    public static UserCastleInfo SetCastleInfoMsg(proto.new_message.castle_info msg) {
        // Stays null when msg is null, so callers get null instead of an empty castle.
        UserCastleInfo castleInfo = null;
        if (msg != null) {
            // The id is given to the constructor and also assigned to GUID.
            castleInfo = new UserCastleInfo(msg.city_id);
            castleInfo.GUID = msg.city_id;
            castleInfo.KingID = msg.kingdom;
            castleInfo.IconID = msg.iconId;
            castleInfo.Name = msg.city_name;
            castleInfo.PosX = msg.grid_x;
            castleInfo.PosY = msg.grid_y;
            castleInfo.Race = (RaceType)msg.race;
            castleInfo.Level = msg.level;
            castleInfo.MaxMarchCount = msg.marching_maxcount;
            // The march row limit goes into the castle's March time queue limit, while
            // marching_maxcount sets MaxMarchCount.
            castleInfo.SetQueueMaxNum(TimeQueueType.March, msg.marching_maxrow);
            castleInfo.State = (CastleState)msg.state;
            castleInfo.TroopMaxNum = msg.army_maxnum;
            castleInfo.TrapMaxNum = msg.trap_maxnum;


            // Reserve values are read only when the reserve string is not empty; otherwise those
            // fields keep their defaults.
            if (msg.reserve != string.Empty) {
                JsonData reserve = JsonMapper.ToObject(msg.reserve);
                // The six keys from embassy to league_range are read outside any try block, so a
                // missing key or an unparsable value there throws out of this method and no castle
                // is returned.
                castleInfo.embassy_State = int.Parse(reserve["embassy"].ToString());

                ///新增内容
                castleInfo.Max_Barbarian_Hire_Num = long.Parse(reserve["max_tribe"].ToString());
                castleInfo.Left_Barbarian_Hire_Num = long.Parse(reserve["left_tribe"].ToString());
                castleInfo.Max_League_Hire_Num = long.Parse(reserve["max_guard"].ToString());
                castleInfo.Left_League_Hire_Num = long.Parse(reserve["left_guard"].ToString());
                castleInfo.LeagueRange = int.Parse(reserve["league_range"].ToString());
                // The last four values share one try block, so the first failure skips every later
                // line in it: if weright_add fails, max_hurt, max_aid and cur_aid also keep their
                // defaults. The error is logged and the castle is still returned.
                try {
                    castleInfo.Weight_Add = long.Parse(reserve["weright_add"].ToString());
                    castleInfo.HurtMaxNum = long.Parse(reserve["max_hurt"].ToString());
                    castleInfo.MAX_AID_CAP = long.Parse(reserve["max_aid"].ToString());
                    castleInfo.Cur_Aid = long.Parse(reserve["cur_aid"].ToString());

                } catch (Exception e) {
                    Debug.Log("请服务器更新" + e);
                }


            }
            // The raw reserve string is kept on the castle even when it is empty.
            castleInfo.reserve = msg.reserve;
        } else {
            Log.W("castle_info 信息为空！");
        }
        return castleInfo;
    }

    /// <summary>
    /// Sets the city build message list.
    /// </summary>
    /// <param name="cityId">City identifier.</param>
    /// <param name="builds">Builds.</param>
    public static void SetCityBuildMsgList(uint cityId, List<proto.new_message.city_build_info> builds) {
        // Builds are added only to a castle DataMgr already knows; for an unknown cityId the list
        // is ignored.
        UserCastleInfo cast = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (cast != null) {
            for (int i = 0; i < builds.Count; i++) {
                // Each build is stored under its tile id, so two builds on the same tile in one
                // list go to the same key through AddBuild.
                CityBuildInfo bInfo = new CityBuildInfo((int)builds[i].build_id, (int)builds[i].tile_id, (buildState)(int)builds[i].build_state);
                cast.AddBuild(bInfo.LandID, bInfo);
            }
        }
    }

    /// <summary>
    /// Sets the city land message list.
    /// </summary>
    /// <param name="cityId">City identifier.</param>
    /// <param name="lands">Lands.</param>
    public static void SetCityLandMsgList(uint cityId, List<proto.new_message.city_land_info> lands) {
        UserCastleInfo cast = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (cast != null) {
            // One CityLandInfo instance is created before the loop; only its State changes for
            // each tile before it is passed to SetLand.
            CityLandInfo lInfo = new CityLandInfo();
            for (int i = 0; i < lands.Count; i++) {
                lInfo.State = (landState)(int)lands[i].tile_state;
                cast.SetLand((int)lands[i].tile_id, lInfo);
            }
        }
    }

    /// <summary>
    /// Sets the city resourse message.
    /// </summary>
    /// <param name="response">Response.</param>
    /// <param name="cInfo">C info.</param>
    public static void SetCityResourseMsg(proto.new_message.s2c_castle_resourece_response response, ref UserCastleInfo cInfo) {
        // Nothing is written when cInfo is null; response and each resource sub-message must be
        // non-null. The ref parameter is only read; cInfo itself is never reassigned.
        if (cInfo != null) {
            // Food, silver, wood, stone and iron each get current, hourly output, store cap and
            // protected amount.
            cInfo.Res_food.CurrentNum = response.food.res_current_value;
            cInfo.Res_sliver.CurrentNum = response.sliver.res_current_value;
            cInfo.Res_wood.CurrentNum = response.wood.res_current_value;
            cInfo.Res_stone.CurrentNum = response.stone.res_current_value;
            cInfo.Res_iron.CurrentNum = response.iron.res_current_value;

            cInfo.Res_food.OutputNum = response.food.res_hour_output;
            cInfo.Res_iron.OutputNum = response.iron.res_hour_output;
            cInfo.Res_sliver.OutputNum = response.sliver.res_hour_output;
            cInfo.Res_stone.OutputNum = response.stone.res_hour_output;
            cInfo.Res_wood.OutputNum = response.wood.res_hour_output;

            cInfo.Res_food.StoreNum = response.food.res_store_max;
            cInfo.Res_iron.StoreNum = response.iron.res_store_max;
            cInfo.Res_sliver.StoreNum = response.sliver.res_store_max;
            cInfo.Res_stone.StoreNum = response.stone.res_store_max;
            cInfo.Res_wood.StoreNum = response.wood.res_store_max;

            cInfo.Res_food.ProtectNum = response.food.res_store_protect;
            cInfo.Res_iron.ProtectNum = response.iron.res_store_protect;
            cInfo.Res_sliver.ProtectNum = response.sliver.res_store_protect;
            cInfo.Res_stone.ProtectNum = response.stone.res_store_protect;
            cInfo.Res_wood.ProtectNum = response.wood.res_store_protect;

            // Population gets current, output and cap, but no protected amount.
            cInfo.Res_popu.CurrentNum = response.population.res_current_value;
            cInfo.Res_popu.OutputNum = response.population.res_hour_output;
            cInfo.Res_popu.StoreNum = response.population.res_store_max;

            // Food consumption is cast to int when stored.
            cInfo.Res_food.ExpendNum = (int)response.expendFood;

            // Magic comes from its own sub-message with other field names: magic_recover goes into
            // OutputNum, and the last update time is kept too.
            cInfo.Res_magic.CurrentNum = response.magic.magic_cur;
            cInfo.Res_magic.StoreNum = response.magic.magic_max;
            cInfo.Res_magic.OutputNum = response.magic.magic_recover;
            cInfo.Res_magic.last_update_time = response.magic.last_update;

        }
    }

    /// <summary>
    /// Sets the INF o_ player castle.玩家城堡点信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void SetPInfo_PLayerCastle(proto.new_message.CastleInfo info) {
        // A new point object is built each time, so any earlier point at the same grid is
        // replaced, not merged.
        PointInfo pInfo = new PointInfo();
        pInfo.userID = info.userID; ;               //玩家ID
        pInfo.userName = info.userName;             //玩家昵称
        pInfo.castle_Army_ID = info.castle_id;      //城堡guid
        pInfo.grid_name = info.castle_Name;         //坐标点名字（城堡名字）
        pInfo.grid_level = info.castle_Lv;          //城堡等级
        pInfo.League_name = info.leagueName;        //联盟名字
        pInfo.league_tag = info.league_flag;        //联盟简称
        pInfo.league_id = info.league_id;          //联盟id
        pInfo.kingid = info.kingID;                 //多王国控制
        pInfo.MoveCastle_type = (moveCastle_effect_Type) info.MoveCastleType;    //城堡移动效果状态（0.无状态  1.递减缩小状态 2.大地震荡 3.城堡抬升 4.魔法消失）
        pInfo.gainBuff = info.gainBuff;                 //获得证章Buff              0.无状态  1.获得证章buff
        pInfo.debuff = info.debuff;                     //新手期buff                0.无状态  1.存在新手期buff
        pInfo.protected_buff = info.protected_buff;      //新手期保护buff           0.无状态  1.受到新手期保护
        //新字段
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.Ptype = PointType.type_playercastle;

        // extend is a JSON string that must carry last_defence, loseinfo, power, has_6relic,
        // relic_count and result; a missing key or bad value throws before the point is stored.
        JsonData specificInfo = JsonMapper.ToObject(info.extend);
        pInfo.time_last_defence = long.Parse(specificInfo["last_defence"].ToString());     //上次战斗时间
        // loseinfo is passed on as a JSON node; the other values are converted from their string
        // form.
        pInfo.LoseInfo.UpLoseInfo(specificInfo["loseinfo"]);    //是否胜利
        pInfo.power = uint.Parse(specificInfo["power"].ToString());//玩家战力
        pInfo.have_six_level_relic = int.Parse(specificInfo["has_6relic"].ToString());//六级遗迹个数（0 or 1）
        pInfo.relic_total_num = int.Parse(specificInfo["relic_count"].ToString());//遗迹总数
        pInfo.last_defence_result = int.Parse(specificInfo["result"].ToString());  //0:失败 1:胜利 2:无 

        // The grid coordinate is the key used for the pending move effect lookup and for
        // LandBuildingInfo.
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        // For the local player's current castle, the stored castle record is kept in step with the
        // map: kingdom and grid position are copied from this point.
        if (pInfo.userID == DataMgr.Instance.UserData.UserID && pInfo.castle_Army_ID == DataMgr.CCastleGuid) {
            DataMgr.Instance.GetCastleInfoByGuid(pInfo.castle_Army_ID).KingID = pInfo.kingid;
            DataMgr.Instance.GetCastleInfoByGuid(pInfo.castle_Army_ID).PosX = pInfo.GridX;
            DataMgr.Instance.GetCastleInfoByGuid(pInfo.castle_Army_ID).PosY = pInfo.GridY;
        }
        // A move-castle effect queued for this grid replaces the one from the message and is then
        // removed, so it is applied to a single point update.
        if (NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type.ContainsKey(vecTar)) {
            pInfo.MoveCastle_type = NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type[vecTar];
            NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type.Remove(vecTar);
        }

        // Written in under the grid key: an existing point at these coordinates is replaced,
        // whatever its type. The other point builders below store their points the same way.
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }
    }

    /// <summary>
    /// Sets the INF o_ guildcastle.联盟堡垒信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void SetPInfo_Guildcastle(proto.new_message.LeagueCastleInfo info) {
        // Guild castles carry the league name as the point name as well as the league name.
        PointInfo pInfo = new PointInfo();
        pInfo.Ptype = PointType.type_guildcastle;
        pInfo.grid_name = info.leagueName;      //坐标点名字（堡垒名字）
        pInfo.grid_level = info.league_Lv;       //城堡等级
        pInfo.League_name = info.leagueName;   //联盟堡垒时，联盟名字
        pInfo.league_tag = info.league_flag;   //联盟简称
        pInfo.league_id = info.league_id;      //联盟id
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.kingid = DataMgr.CKingID;        // the message has no kingdom: the castle is on the map shown
        // Loss data here comes from two plain message fields, not from a JSON node as for player
        // castles.
        pInfo.LoseInfo.UpLoseInfo(info.isLose, info.fighter_tag);   //联盟堡垒或者资源点，是否胜利
        // extend must carry defence_time and defence_result, or parsing throws before the point is
        // stored.
        JsonData specificInfo = JsonMapper.ToObject(info.extend);
        pInfo.time_last_defence = long.Parse(specificInfo["defence_time"].ToString());    //防守时间
        pInfo.last_defence_result = int.Parse(specificInfo["defence_result"].ToString());  //- 0:失败 1:胜利 2:无
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }
    }

    /// <summary>
    /// Sets the INF o_ tribecastle.蛮族信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void SetPInfo_Tribecastle(proto.new_message.TribecastleInfo info) {
        // Barbarian points take their level, garrison, timer and hire data straight from the
        // message.
        PointInfo pInfo = new PointInfo();
        pInfo.grid_level = info.tribeLevel;    //蛮族等级
        pInfo.castle_Army_ID = info.AID;       //  - 蛮族时，所驻守部队兵种id
        pInfo.res_army_count = info.Acount;    //  - 蛮族时，所驻守部队数量count
        pInfo.res_lefttime = info.left_time;   //剩余时间（秒）
        pInfo.m_state = info.state;            //0：创建3d，无特效 1：创建3d，冒尘特效
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.Ptype = PointType.type_tribecastle;
        pInfo.kingid = DataMgr.CKingID;        // the message has no kingdom: the camp is on the map shown
        //新增蛮族雇佣数据
        pInfo.gameRunTime = Time.time;
        pInfo.left_hire = info.left_hire;
        pInfo.hire_count = info.hire_count;
        //勇士徽记信息
        if (info.relic_id != 0) {
            pInfo.m_Relic_id = uint.Parse(ConfigMgr.Instance.getValue(info.relic_id, "type", "relic_attribute"));
            pInfo.m_Relic_Level = int.Parse(ConfigMgr.Instance.getValue(info.relic_id, "level", "relic_attribute"));
        }



        // The point is stored before the effect step below, so the model is updated even when no
        // land view exists.
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }

        // The effect is changed only when the scene already has a non-null land view at this grid:
        // state 1 adds the BuildEffect_ManzhuCreate effect, any other state removes the fire at
        // once.
        if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(vecTar) == true) {
            if (null != KindomSceneMgr.Instance.m_Kland_Dic[vecTar]) {
                if (pInfo.m_state == 1) {
                    KindomSceneMgr.Instance.Add_FireBurning_Effect(KindomSceneMgr.Instance.m_Kland_Dic[vecTar], 0, "BuildEffect_ManzhuCreate");
                } else {
                    KindomSceneMgr.Instance.m_Kland_Dic[vecTar].Delete_Fire_Now();
                }

            }
        }

    }

    /// <summary>
    /// Sets the INF o_monster.野怪信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void SetPInfo_monster(proto.new_message.MonsterInfo info) {
        // Monster points hold current and total life along with the remaining time.
        PointInfo pInfo = new PointInfo();
        pInfo.grid_level = info.monsterLevel;    //野怪等级
        pInfo.castle_Army_ID = info.id;        //野怪id
        pInfo.res_lefttime = info.left_time;    //剩余时间（秒）
        pInfo.m_cur_life = info.cur_life;	    // 野怪当前生命值
        pInfo.m_total_life = info.total_life;	// 野怪总生命值
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.Ptype = PointType.type_monster;
        pInfo.kingid = DataMgr.CKingID;        // the message has no kingdom: the monster is on the map shown
        //新增数据
        pInfo.gameRunTime = Time.time;
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }
    }

    /// <summary>
    /// Sets the resource info.设置资源点信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Set_ResourceInfo(proto.new_message.ResourceInfo info) {
        // Resource points keep the resource type cast from Rtype and the garrison count.
        PointInfo pInfo = new PointInfo();
        pInfo.castle_Army_ID = info.resID;    //资源点ID  
        pInfo.Rtype = (Res_Type)info.Rtype;        //资源点类型
        pInfo.grid_level = info.resLevel;      //等级
        pInfo.res_army_count = info.rescount;  //驻守部队数量
        pInfo.kingid = DataMgr.CKingID;        // the message has no kingdom: the field is on the map shown
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.Ptype = PointType.type_resourcepoint;
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }
    }

    /// <summary>
    /// Sets the relic info.
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Set_RelicInfo(proto.new_message.RelicInfo info) {
        // For relics, the life fields hold current and total carry capacity; no kingdom id is set
        // on these points.
        PointInfo pInfo = new PointInfo();
        pInfo.m_Relic_id = info.relic_id;         //徽记ID  
        pInfo.m_Relic_Level = info.relic_level;   //徽记等级
        pInfo.m_cur_life = info.cur_carry;          //徽记当前剩余容量
        pInfo.m_total_life = info.total_carry;      //徽记总容量
        pInfo.GridX = info.gridX;
        pInfo.GridY = info.gridY;
        pInfo.Ptype = PointType.type_Relic;
        Vctor2 vecTar = new Vctor2(pInfo.GridX, pInfo.GridY);
        if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(vecTar)) {
            DataMgr.Instance.LandBuildingInfo.Add(vecTar, pInfo);
        } else {
            DataMgr.Instance.LandBuildingInfo[vecTar] = pInfo;
        }
    }

    /// <summary>
    /// Sets the march info.行军队列
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Set_marchInfo(proto.new_message.MarchInfo info, marchinfo minfo) {
        // For march types Judge_March_Back accepts, the message's target becomes this record's
        // source and its source becomes the target, and the speed segments are added last to
        // first. Server segments [A, B, C] end up stored as C, B, A.
        if (DataMgr.Instance.Judge_March_Back((march_Type)info.Mtype)) {
            minfo.SourceX = info.TargetX;
            minfo.SourceY = info.TargetY;
            minfo.TargetX = info.sourceX;
            minfo.TargetY = info.sourceY;
            // Segments are added to any list minfo already holds; the list is created only when at
            // least one segment exists, so an empty message leaves a fresh minfo with a null
            // Speedlist.
            if (info.Speedlist.Count > 0) {
                if (minfo.Speedlist == null) {
                    minfo.Speedlist = new List<march_speed_info>();
                    ;
                }
                for (int i = info.Speedlist.Count - 1; i >= 0; i--) {
                    march_speed_info ispeed = new march_speed_info(info.Speedlist[i].march_speed, info.Speedlist[i].march_time);
                    minfo.Speedlist.Add(ispeed);
                }
            }
        } else {
            // Outward marches keep the server's source and target, and segments are added in their
            // original order.
            minfo.SourceX = info.sourceX;
            minfo.SourceY = info.sourceY;
            minfo.TargetX = info.TargetX;
            minfo.TargetY = info.TargetY;
            if (info.Speedlist.Count > 0) {
                if (minfo.Speedlist == null) {
                    minfo.Speedlist = new List<march_speed_info>();
                    ;
                }
                for (int i = 0; i < info.Speedlist.Count; i++) {
                    march_speed_info ispeed = new march_speed_info(info.Speedlist[i].march_speed, info.Speedlist[i].march_time);
                    minfo.Speedlist.Add(ispeed);
                }
            }
        }
        // Identity, timing, colour, hero and face fields are copied for both directions after the
        // coordinates are set.
        minfo.UserID = info.userID;     //玩家ID
        minfo.user_icon = info.icon_id;  //领主头像ID
        minfo.UserName = info.userName;  //玩家昵称 
        minfo.league_id = info.league_id; //联盟id 
        minfo.marchID = info.march_id;   //行军id
        minfo.MType = (march_Type)info.Mtype;   //行军类型:1采集，2攻击
        minfo.target_userid = info.targert_userID; //目标玩家ID【attr_info.march_allied〉TRUE,则为友军ID】
        minfo.target_league_id = info.targert_league_id;//目标玩家联盟ID(归联盟城堡id)
        minfo.total_time = info.total_time;  //行军总时长（秒）
        minfo.left_time = info.left_time; //行军剩余时间
        minfo.march_color = info.marching_color; //军队颜色
        minfo.HeroID = info.hero_id; //出军领主Id
        minfo.Face_id = info.face_id; //领主头像

        //行军部队列表
        if (info.Alist.Count > 0) {
            // The army list is created lazily on the first entry, so a message with no armies
            // leaves Alist null on a fresh record; Rlist below follows the same rule.
            for (int i = 0; i < info.Alist.Count; i++) {
                Army_Info ainfo = new Army_Info();
                ainfo.AID = info.Alist[i].AID;
                ainfo.ACount = info.Alist[i].ACount;
                if (minfo.Alist == null) {
                    minfo.Alist = new List<Army_Info>();
                }
                minfo.Alist.Add(ainfo);
            }
        }

        //行军采集类型资源列表
        if (info.Rlist.Count > 0) {
            // Each collected resource keeps its type, cast to Res_Type, and its count.
            for (int j = 0; j < info.Rlist.Count; j++) {
                Collect_Res cinfo = new Collect_Res();
                cinfo.Rtype = (Res_Type)info.Rlist[j].rtype;
                cinfo.RCount = info.Rlist[j].rcount;
                if (minfo.Rlist == null) {
                    minfo.Rlist = new List<Collect_Res>();
                }
                minfo.Rlist.Add(cinfo);
            }
        }

        //遗迹信息
        if (info.relic_list != null && info.relic_list.Count > 0) {
            // Only the first relic entry is used; its type comes from the relic_attribute config,
            // and its level is taken from the message.
            minfo.Get_relic_type = UInt32.Parse(ConfigMgr.Instance.getValue(info.relic_list[0].relic_id, "type", "relic_attribute"));
            minfo.Get_relic_level = info.relic_list[0].relic_level;
        }

        // The finished record is handed to DataMgr last, after every field is filled.
        DataMgr.Instance.AddmarchInfoDictionary(minfo);

    }

    /// <summary>
    /// Adds the INF o_ player castle.玩家城堡点信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void AddPInfo_PLayerCastle(proto.new_message.CastleInfo info) {
        // The point is stored first; the scene call below creates the castle at the same grid.
        SetPInfo_PLayerCastle(info);
        // A positive move-castle type passes 3.5f to Creat_Castle_OnMap. The check reads the
        // message's value, not a pending value SetPInfo_PLayerCastle may have taken from
        // m_MoveCastle_Type.
        if (info.MoveCastleType > 0) {
            KindomSceneMgr.Instance.Creat_Castle_OnMap(new Vctor2(info.gridX, info.gridY), 3.5f);//城堡进行震颤操作
        } else {
            KindomSceneMgr.Instance.Creat_Castle_OnMap(new Vctor2(info.gridX, info.gridY));
        }
    }

    /// <summary>
    /// Adds the INF o_ guildcastle.联盟堡垒信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void AddPInfo_Guildcastle(proto.new_message.LeagueCastleInfo info) {
        SetPInfo_Guildcastle(info);
        // Indexing LandBuildingInfo here relies on SetPInfo_Guildcastle having just stored a point
        // under this same grid key, which it does whenever it returns normally.
        KindomSceneMgr.Instance.SetAllianceCastle(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
    }

    /// <summary>
    /// Adds the INF o_ tribecastle.蛮族信息
    /// </summary>
    /// <param name="info">Info.</param>
    public static void AddPInfo_Tribecastle(proto.new_message.TribecastleInfo info) {
        SetPInfo_Tribecastle(info);
        // Same pattern as the guild castle: the point just stored is read back by grid and given
        // to the scene.
        KindomSceneMgr.Instance.Set_Kingdom_Barbarian(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
    }

    /// <summary>
    /// Adds the INF o_ monster.
    /// </summary>
    /// <param name="info">Info.</param>
    public static void AddPInfo_monster(proto.new_message.MonsterInfo info) {
        SetPInfo_monster(info);
        // The monster view is built from the message values directly, not from the stored point;
        // the last argument is false.
        KindomSceneMgr.Instance.SetMonsterPic(info.gridX, info.gridY, info.monsterLevel, info.id, info.total_life, info.cur_life, false);
    }

    /// <summary>
    /// Add the resource info.
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Add_ResourceInfo(proto.new_message.ResourceInfo info) {
        // The grid key is used both to check the current point and to read the new one back.
        Vctor2 vec = new Vctor2(info.gridX, info.gridY);
        // When the grid already holds a monster point and the scene has a land view there, the
        // resource message is kept on that view's m_ResInfo and the monster point stays. The null
        // check runs first, so ContainsKey and the indexer run only on an existing dictionary.
        if (DataMgr.Instance.LandBuildingInfo != null && DataMgr.Instance.LandBuildingInfo.ContainsKey(vec) && DataMgr.Instance.LandBuildingInfo[vec].Ptype == PointType.type_monster && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(vec)) {
            KindomSceneMgr.Instance.m_Kland_Dic[vec].m_ResInfo = info;
        } else {
            // Otherwise the resource point replaces anything at this grid and its scene object is
            // built from the stored point.
            Set_ResourceInfo(info);
            KindomSceneMgr.Instance.Set_Kingdom_Res(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[vec]);
        }

    }

    /// <summary>
    /// Add the relic info.
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Add_RelicInfo(proto.new_message.RelicInfo info) {
        Set_RelicInfo(info);
        // The relic point just stored by Set_RelicInfo is read back by grid for the scene.
        KindomSceneMgr.Instance.SetRelicBuild(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
    }

    /// <summary>
    /// Add the march info.行军部队交战，部队位置信息在protobuf中
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Add_marchInfo(proto.new_message.MarchInfo info) {
        // Each call builds a new record, so speed and army lists start empty.
        marchinfo minfo = new marchinfo();
        Set_marchInfo(info, minfo);


        // The march is read back by info.march_id from marchingInfoDictionary, which Set_marchInfo
        // filled through AddmarchInfoDictionary; the lookup needs that entry to exist.
        KindomSceneMgr.Instance.CreatmarchMapView(DataMgr.Instance.marchingInfoDictionary[info.march_id].marchID, false, info);
        // Only the local player's marches can enter the castle time queue.
        if (DataMgr.Instance.UserData.UserID == info.userID) {
            // The local player's alliance recruit and barbarian hire marches also go into the current
            // castle's time queue, using a separate marchinfo.
            if (info.Mtype == (int)march_Type.league_army_hire || info.Mtype == (int)march_Type.hire_tribe_back) {

                // The time queue gets its own marchinfo built by Convert_BarMarchInfo, apart from
                // the record in marchingInfoDictionary, so changes to one do not reach the other.
                marchinfo cmInfo = new marchinfo();
                NetUsefulTool.Convert_BarMarchInfo(info, ref cmInfo);
                ///加入城堡时间队列

                BarInfo t = new BarInfo(cmInfo.marchID, DataMgr.CCastleGuid, cmInfo);
                // The entry is queued under DataMgr.CCastleGuid, the current castle, not under a
                // castle derived from the march's coordinates.
                DataMgr.Instance.AddCityTimeQueue(t);
            }
        }

    }

    /// <summary>
    /// Update the marchevent.行军发生变化
    /// </summary>
    /// <param name="info">Info.</param>
    public static void Update_march_event(proto.new_message.MarchInfo info, int envent_num) {
        // A new record is built from the message even though the march may already be known;
        // Set_marchInfo passes it to DataMgr.
        marchinfo minfo = new marchinfo();
        // The event type is set before Set_marchInfo, so the stored record already carries it, and
        // the checks at the end read it from minfo.
        minfo.march_event = (March_EventType)envent_num;
        Set_marchInfo(info, minfo);

        // When the outward army view exists, its ArmyMgr runs its next task.
        if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey(info.march_id)) {
            KindomSceneMgr.Instance.RoadArmyInfo_GO[info.march_id].armyWalk.GetComponent<ArmyMgr>().execute_Task();
        } else {
            // A missing view is logged with the march id and type; only transport marches get
            // further handling.
            Log.E("找不到行军队列{0} 类型 {1}", info.march_id, (march_Type)info.Mtype);
            if (info.Mtype == (int)march_Type.transport_res_go) {
                // For a transport march with no view, a record built straight from the message
                // replaces whatever the dictionary holds under that id, and Army_speed_up is then
                // applied to it.
                marchinfo new_minfo = new marchinfo(info);
                DataMgr.Instance.marchingInfoDictionary[new_minfo.marchID] = new_minfo;
                DataMgr.Instance.Army_speed_up(new_minfo);

                // After 8 seconds the timer runs the task of the returning army view for this
                // march id if one exists by then; the callback returns false.
                TimerMgr.Instance.AddTimer(() => {
                    if (KindomSceneMgr.Instance.RoadArmyInfo_Back.ContainsKey(info.march_id)) {
                        KindomSceneMgr.Instance.RoadArmyInfo_Back[info.march_id].armyWalk.GetComponent<ArmyMgr>().execute_Task();

                    }
                    return false;
                }, 8f);

            }

        }

        // A return battle view is created on an attack event for any march type except the five
        // stationed types listed, and on a Monster_die event for every type. MType was set by
        // Set_marchInfo from the message.
        if ((minfo.march_event == March_EventType.attack
            && minfo.MType != march_Type.station_stay
            && minfo.MType != march_Type.resource_stay
            && minfo.MType != march_Type.march_massing_stay
            && minfo.MType != march_Type.aid_army_stay
            && minfo.MType != march_Type.excavate_relic_stay
            ) || minfo.march_event == March_EventType.Monster_die)//行军触发战斗

        {
            KindomSceneMgr.Instance.CreatmarchBackMapView(info.march_id, true);
        } else if (minfo.march_event == March_EventType.allDie)//全部死亡
        {
            // On allDie the march leaves the dictionary; scene objects are not touched in this
            // method.
            DataMgr.Instance.marchingInfoDictionary.Remove(info.march_id);
        }

    }

    /// <summary>
    /// Asc the specified character.
    /// </summary>
    /// <param name="character">Character.</param>
    public static int Asc(string character) {
        // Exactly one character is accepted; a null string throws NullReferenceException on
        // .Length.
        if (character.Length == 1) {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            // ASCIIEncoding turns a character outside the ASCII range into '?', so such input
            // returns 63; "A" returns 65.
            int intAsciiCode = (int)asciiEncoding.GetBytes(character)[0];
            return (intAsciiCode);
        } else {
            // An empty string or one of two or more characters throws a plain Exception with this
            // message.
            throw new System.Exception("Character is not valid.");
        }
    }

    /// <summary>
    /// Converts the type of the proto operate.转换队列类型
    /// </summary>
    /// <returns>The proto operate type.</returns>
    /// <param name="notify">Notify.</param>
    public static TimeQueueType ConvertProtoOperateType(int notify) {
        // Maps wire queue numbers to TimeQueueType: 1 to 10 in order, then 21, 30, 31 and 32; any
        // other number, such as 11, gives None.
        TimeQueueType type = TimeQueueType.None;
        switch (notify) {
        case 1:
            type = TimeQueueType.Building;
            break;
        case 2:
            type = TimeQueueType.Troop;
            break;
        case 3:
            type = TimeQueueType.Trap;
            break;
        case 4:
            type = TimeQueueType.Equip;
            break;
        case 5:
            type = TimeQueueType.Develop;
            break;
        case 6:
            type = TimeQueueType.Recover_Troop;
            break;
        case 7:
            type = TimeQueueType.Recover_Trap;
            break;
        case 8:
            type = TimeQueueType.UnlockLand;
            break;
        case 9:
            type = TimeQueueType.Change_Race;
            break;
        case 10:
            type = TimeQueueType.Recruit_Army;
            break;
        case 21:
            type = TimeQueueType.Delete_Build;
            break;
        case 30:
            type = TimeQueueType.Daily_Task_Speed_Up;
            break;
        case 31:
            type = TimeQueueType.League_Task_Speed_Up;
            break;
        case 32:
            type = TimeQueueType.Vip_Task_Speed_Up;
            break;


        // Unknown numbers fall back to None, the same value the variable starts with.
        default:
            type = TimeQueueType.None;
            break;
        }

        return type;
    }

    /// <summary>
    /// Converts the type of the proto operate.转换队列类型
    /// </summary>
    /// <returns>The proto operate type.</returns>
    /// <param name="notify">Notify.</param>
    public static int ConvertTimeQueueType(TimeQueueType type) {
        // Reverse of ConvertProtoOperateType for the fourteen listed types, so 21 becomes
        // Delete_Build and back to 21. Any other type, None included, gives 0; an unknown wire
        // number such as 11 comes back as None and then 0.
        int value = 0;
        switch (type) {
        case TimeQueueType.Building:
            value = 1;
            break;
        case TimeQueueType.Troop:
            value = 2;
            break;

        case TimeQueueType.Trap:
            value = 3;

            break;
        case TimeQueueType.Equip:
            value = 4;

            break;
        case TimeQueueType.Develop:
            value = 5;

            break;


        case TimeQueueType.Recover_Troop:
            value = 6;
            break;
        case TimeQueueType.Recover_Trap:
            value = 7;
            break;
        case TimeQueueType.UnlockLand:
            value = 8;
            break;
        case TimeQueueType.Change_Race:
            value = 9;
            break;

        case TimeQueueType.Delete_Build:
            value = 21;
            break;

        case TimeQueueType.Daily_Task_Speed_Up:
            value = 30;
            break;

        case TimeQueueType.League_Task_Speed_Up:
            value = 31;
            break;

        case TimeQueueType.Vip_Task_Speed_Up:
            value = 32;
            break;

        // Recruit_Army maps to 10 even though it is listed last here.
        case TimeQueueType.Recruit_Army:
            value = 10;
            break;
        default:
            value = 0;
            break;
        }

        return value;
    }

    /// <summary>
    /// Converts the bar info.
    /// </summary>
    /// <param name="info">Info.</param>
    /// <param name="minfo">Minfo.</param>
    public static void Convert_BarMarchInfo(proto.new_message.MarchInfo info, ref marchinfo minfo) {

        // Fills identity, timing, coordinates and the army and resource lists only; unlike
        // Set_marchInfo it copies no speed segments, hero, face, colour or relic data and stores
        // nothing in DataMgr.
        minfo.UserID = info.userID;     //玩家ID
        minfo.user_icon = info.icon_id;  //领主头像ID
        minfo.UserName = info.userName;  //玩家昵称 
        minfo.league_id = info.league_id; //联盟id 
        minfo.marchID = info.march_id;   //行军id
        minfo.MType = (march_Type)info.Mtype;   //行军类型:1采集，2攻击
        minfo.target_userid = info.targert_userID; //目标玩家ID【attr_info.march_allied〉TRUE,则为友军ID】
        minfo.target_league_id = info.targert_league_id;//目标玩家联盟ID(归联盟城堡id)
        minfo.total_time = info.total_time;  //行军总时长（秒）
        minfo.left_time = info.left_time; //行军剩余时间


        // The same direction rule as Set_marchInfo: for return march types, source and target are
        // swapped.
        if (DataMgr.Instance.Judge_March_Back((march_Type)info.Mtype)) {
            minfo.SourceX = info.TargetX; //出发点坐标.X.
            minfo.SourceY = info.TargetY; //出发点坐标.Y.
            minfo.TargetX = info.sourceX; //目标点坐标.X.
            minfo.TargetY = info.sourceY; //目标点坐标.Y.	
        } else {
            minfo.SourceX = info.sourceX; //出发点坐标.X.
            minfo.SourceY = info.sourceY; //出发点坐标.Y.
            minfo.TargetX = info.TargetX; //目标点坐标.X.
            minfo.TargetY = info.TargetY; //目标点坐标.Y.	
        }

        //行军部队列表
        if (info.Alist.Count > 0) {
            // Lists are created lazily and added to, so a record that already has lists gets the
            // new entries after the old ones.
            for (int i = 0; i < info.Alist.Count; i++) {
                Army_Info ainfo = new Army_Info();
                ainfo.AID = info.Alist[i].AID;
                ainfo.ACount = info.Alist[i].ACount;
                if (minfo.Alist == null) {
                    minfo.Alist = new List<Army_Info>();
                }
                minfo.Alist.Add(ainfo);
            }
        }

        //行军采集类型资源列表
        if (info.Rlist.Count > 0) {
            for (int j = 0; j < info.Rlist.Count; j++) {
                Collect_Res cinfo = new Collect_Res();
                cinfo.Rtype = (Res_Type)info.Rlist[j].rtype;
                cinfo.RCount = info.Rlist[j].rcount;
                if (minfo.Rlist == null) {
                    minfo.Rlist = new List<Collect_Res>();
                }
                minfo.Rlist.Add(cinfo);
            }
        }
    }

    /// <summary>
    /// Copies a marchinfo field by field into an existing one, including HeroID and Kingdom_id,
    /// which the protocol overload leaves unset.
    /// </summary>
    public static void Convert_BarMarchInfo(marchinfo minfo, ref marchinfo info) {
        info.UserID = minfo.UserID;
        info.user_icon = minfo.user_icon;        //领主头像ID
        info.user_icon = minfo.user_icon;      //领主头像ID
        info.UserName = minfo.UserName;      //玩家昵称 
        info.league_id = minfo.league_id;    //联盟id

        info.marchID = minfo.marchID;  //行军id
        info.left_time = minfo.left_time;   //剩余行军时间
        info.total_time = minfo.total_time;   //行军总时间
        info.HeroID = minfo.HeroID;      //出军领主Id
        info.MType = minfo.MType;      //行军类型
        info.SourceX = minfo.SourceX;


        info.SourceY = minfo.SourceY;
        info.TargetX = minfo.TargetX;
        info.TargetY = minfo.TargetY;
        info.Kingdom_id = minfo.Kingdom_id;

        // Alist and Rlist are always replaced with new List objects, so adding to or removing from
        // one record's lists does not change the other's; a null or empty source gives an empty
        // list, not null.
        info.Alist = new List<Army_Info>();
        if (minfo.Alist != null && minfo.Alist.Count > 0) {
            for (int i = 0; i < minfo.Alist.Count; i++) {
                info.Alist.Add(minfo.Alist[i]);
            }
        }

        info.Rlist = new List<Collect_Res>();

        if (minfo.Rlist != null && minfo.Rlist.Count > 0) {
            for (int i = 0; i < minfo.Rlist.Count; i++) {
                info.Rlist.Add(minfo.Rlist[i]);
            }
        }

    }

    /// <summary>
    /// Sets the castle info message.
    /// </summary>
    /// <returns>The castle info message.</returns>
    /// <param name="msg">Message.</param>
    public static UserLeague SetLeagueMsgInfo(proto.new_message.league_base_info msg) {
        // Returns null for a null message; otherwise the league fields are copied directly with no
        // JSON step.
        UserLeague leaInfo = null;
        if (msg != null) {
            leaInfo = new UserLeague();
            leaInfo.LeagueID = msg.league_id;             //联盟ID
            leaInfo.LeagueServerID = msg.league_kingdom;  //联盟所属服务器ID
            leaInfo.LeagueName = msg.league_name;         //联盟全称
            leaInfo.LeagueTag = msg.league_tag;           //联盟简称
            leaInfo.LeagueTitle = msg.league_title;       //联盟头衔
            leaInfo.LeagueLevel = msg.league_level;       //联盟等级
            leaInfo.LeagueFlag = new LeagueFlagInfo(msg.league_emblem); //联盟标志数据
            leaInfo.LeagueManifesto = msg.league_declar;  //联盟宣言
            leaInfo.LeagueCreatTime = msg.league_createtime;    //联盟创建时间
            leaInfo.IsAutoAccept = msg.league_autoaccept == 1 ? true : false;  //是否自动接受申请
            leaInfo.LeaguePower = msg.league_power;       //联盟战斗力
            leaInfo.LeagueMebCount = msg.league_mbercount;     //联盟成员数量
            // Rank names go through SetLeagueRankName, which turns default ranks into translated
            // names.
            leaInfo.LeagueRackName = SetLeagueRankName(msg.league_rank);     //联盟军衔数据
            leaInfo.LeaderUserID = msg.leader_userid;     //盟主的内部ID
            leaInfo.LeaderName = msg.leader_name;         //联盟领主姓名
            leaInfo.LeaderPower = msg.leader_power;       //联盟领主战斗力
            leaInfo.LeaderIconID = msg.leader_iconid;     //联盟领主头像ID
            leaInfo.LeagueLanguage = msg.league_language; //联盟语言
            leaInfo.LeagueColor = msg.league_army_color; //联盟军队颜色
        }
        return leaInfo;
    }

    /// <summary>
    /// Sets the castle info message.
    /// </summary>
    /// <returns>The castle info message.</returns>
    /// <param name="msg">Message.</param>
    public static UserLeague SetLeagueMsgInfo(proto.new_message.league_base_info_ex msg) {
        // The same base copy as the other overload, read through base_info, plus the JSON values
        // in reverse.
        UserLeague leaInfo = null;
        if (msg != null) {
            leaInfo = new UserLeague();
            leaInfo.LeagueID = msg.base_info.league_id;             //联盟ID
            leaInfo.LeagueServerID = msg.base_info.league_kingdom;  //联盟所属服务器ID
            leaInfo.LeagueName = msg.base_info.league_name;         //联盟全称
            leaInfo.LeagueTag = msg.base_info.league_tag;           //联盟简称
            leaInfo.LeagueTitle = msg.base_info.league_title;       //联盟头衔
            leaInfo.LeagueLevel = msg.base_info.league_level;       //联盟等级
            leaInfo.LeagueFlag = new LeagueFlagInfo(msg.base_info.league_emblem); //联盟标志数据
            leaInfo.LeagueManifesto = msg.base_info.league_declar;  //联盟宣言
            leaInfo.LeagueCreatTime = msg.base_info.league_createtime;    //联盟创建时间
            leaInfo.IsAutoAccept = msg.base_info.league_autoaccept == 1 ? true : false;  //是否自动接受申请
            leaInfo.LeaguePower = msg.base_info.league_power;       //联盟战斗力
            leaInfo.LeagueMebCount = msg.base_info.league_mbercount;     //联盟成员数量
            leaInfo.LeagueRackName = SetLeagueRankName(msg.base_info.league_rank);     //联盟军衔数据
            leaInfo.LeaderUserID = msg.base_info.leader_userid;     //盟主的内部ID
            leaInfo.LeaderName = msg.base_info.leader_name;         //联盟领主姓名
            leaInfo.LeaderPower = msg.base_info.leader_power;       //联盟领主战斗力
            leaInfo.LeaderIconID = msg.base_info.leader_iconid;     //联盟领主头像ID
            leaInfo.LeagueLanguage = msg.base_info.league_language; //联盟语言
            leaInfo.LeagueColor = msg.base_info.league_army_color; //联盟军队颜色

            // The reverse JSON must carry every key read without a ContainsKey check; any missing
            // key or bad number throws and no league is returned.
            JsonData castleInfo = JsonMapper.ToObject(msg.reverse);
            //新增数据 

            leaInfo.LeagueGold = Int64.Parse(castleInfo["u_capital"].ToString());   //联盟储备金
            leaInfo.LeagueMaxLevel = int.Parse(castleInfo["max_level"].ToString());   //联盟城堡等级上限
            leaInfo.leagueContract = Int64.Parse(castleInfo["indenture"].ToString());   //联盟契约
            leaInfo.leagueDraft = Int64.Parse(castleInfo["manuscript"].ToString());   //联盟手札
            leaInfo.LeagueCastle_State = int.Parse(castleInfo["castle_state"].ToString());   //联盟城堡状态
            leaInfo.Castle_Exile_Time = int.Parse(castleInfo["last_exile_time"].ToString());   //联盟放逐功能剩余时间（秒）
            leaInfo.LeagueWar_Count = int.Parse(castleInfo["fight_count"].ToString());   //联盟叛乱次数
            leaInfo.Last_COMMENT_Time = int.Parse(castleInfo["last_comment"].ToString());   //联盟公告剩余时间（秒）
            leaInfo.Last_GROUP_BUY_Time = int.Parse(castleInfo["last_buy"].ToString());   //联盟团购剩余时间（秒）
            leaInfo.Last_REFESH_PRICE_Time = int.Parse(castleInfo["last_fresh"].ToString());   //联盟团购出价剩余时间（秒）
            leaInfo.League_City_Power = Int64.Parse(castleInfo["city_power"].ToString());  //  联盟城堡战斗力
            leaInfo.League_Army_Power = Int64.Parse(castleInfo["army_power"].ToString());  //  联盟兵营战斗力
            leaInfo.League_Army_Count = Int64.Parse(castleInfo["army_count"].ToString());  //  联盟兵营兵力

            // league_local and boom_data are read as strings and parsed again as separate JSON
            // objects.
            JsonData localInfo = JsonMapper.ToObject(castleInfo["league_local"].ToString());    //联盟堡垒信息
            leaInfo.Castle_KindID = UInt32.Parse(localInfo["kingdom"].ToString());    //联盟堡垒服务器ID
            leaInfo.Castle_PosX = int.Parse(localInfo["gridX"].ToString());    //联盟堡垒坐标x
            leaInfo.Castle_PosY = int.Parse(localInfo["gridY"].ToString());    //联盟堡垒坐标y

            JsonData peopleInfo = JsonMapper.ToObject(castleInfo["boom_data"].ToString());    //繁荣度信息
            leaInfo.Max_leaguePeople = Int64.Parse(peopleInfo["max_population"].ToString());    //盟人口上限
            leaInfo.leaguePeople = Int64.Parse(peopleInfo["cur_population"].ToString());    //盟人口
            // The per-hour figure is divided by 3600 to store a per-second rate: 7200 per hour
            // becomes 2.0 per second.
            leaInfo.People_Recove_H_TO_S = float.Parse(peopleInfo["hour_output"].ToString()) / 3600f;    //盟人口回复速率（/小时）


            // loseinfo is passed on as a node, and Time.time is saved as the receipt time.
            leaInfo.LoseInfo.UpLoseInfo(castleInfo["loseinfo"]);
            leaInfo.gameRunTime = Time.time;

            // Gift experience and level are optional and keep their defaults when absent.
            if (castleInfo.ContainsKey("gift_point")) {
                leaInfo.GiftExp = Int64.Parse(castleInfo["gift_point"].ToString()); //联盟礼包的经验
            }

            if (castleInfo.ContainsKey("gift_level")) {
                leaInfo.GiftLevel = int.Parse(castleInfo["gift_level"].ToString());  //联盟礼包的等级
            }

        }
        return leaInfo;
    }

    /// <summary>
    /// Sets the castle info message.
    /// </summary>
    /// <returns>The castle info message.</returns>
    /// <param name="msg">Message.</param>
    public static string[] SetLeagueRankName(List<proto.new_message.league_rank_info> rlistMsg) {
        // Five slots indexed by rank_level - 1, so levels must run from 1 to 5; 0 or a level above
        // 5 throws IndexOutOfRangeException. Ranks missing from the list leave their slot null.
        string[] lrName = new string[5];

        for (int i = 0; i < rlistMsg.Count; i++) {
            // A custom name is used whenever is_default is not 1; a default rank 3 instead gets
            // the translated text for "union_rank_3", stored at index 2.
            if (rlistMsg[i].is_default != 1) {

                //自定义名字，使用传过来的
                lrName[rlistMsg[i].rank_level - 1] = rlistMsg[i].rank_name;
            } else {
                //默认名字，使用配置
                lrName[rlistMsg[i].rank_level - 1] = I18N.T("union_rank_" + rlistMsg[i].rank_level);
            }
        }

        return lrName;
    }

    /// <summary>
    /// Sets the flag message info.
    /// </summary>
    /// <returns>The flag message info.</returns>
    /// <param name="msg">Message.</param>
    public static LeagueFlagInfo SetFlagMsgInfo(proto.new_message.league_flag_info msg) {
        // Returns null for a null message after logging a warning.
        LeagueFlagInfo leaFlagInfo = null;
        if (msg != null) {
            leaFlagInfo = new LeagueFlagInfo();
            // flag_value_id holds seven values in a fixed order: form, pattern, background colour
            // 1 type, background colour 2 type, icon, icon colour type and effect.
            leaFlagInfo.flag_value_id[0] = msg.flag_form;
            leaFlagInfo.flag_value_id[1] = msg.flag_pattern;
            leaFlagInfo.flag_value_id[2] = msg.flag_bf_color1.color_type;
            leaFlagInfo.flag_value_id[3] = msg.flag_bf_color2.color_type;
            leaFlagInfo.flag_value_id[4] = msg.flag_icon;
            leaFlagInfo.flag_value_id[5] = msg.flag_icon_color.color_type;
            leaFlagInfo.flag_value_id[6] = msg.flag_effect;
            // Each colour's RGB parts go into their own array, red at 0, green at 1, blue at 2.
            leaFlagInfo.bg_color1[0] = msg.flag_bf_color1.color_r;
            leaFlagInfo.bg_color1[1] = msg.flag_bf_color1.color_g;
            leaFlagInfo.bg_color1[2] = msg.flag_bf_color1.color_b;
            leaFlagInfo.bg_color2[0] = msg.flag_bf_color2.color_r;
            leaFlagInfo.bg_color2[1] = msg.flag_bf_color2.color_g;
            leaFlagInfo.bg_color2[2] = msg.flag_bf_color2.color_b;
            leaFlagInfo.Logo_color[0] = msg.flag_icon_color.color_r;
            leaFlagInfo.Logo_color[1] = msg.flag_icon_color.color_g;
            leaFlagInfo.Logo_color[2] = msg.flag_icon_color.color_b;
        } else {
            Log.W("league_flag_info 信息为空！");
        }
        return leaFlagInfo;
    }

    /// <summary>
    /// Sets the castle info message.
    /// </summary>
    /// <returns>The castle info message.</returns>
    /// <param name="tMsg">T message.</param>
    public static CityTechInfo SetTechMsgInfo(proto.new_message.technology_info tMsg) {
        // Returns null for a null message after logging a warning.
        CityTechInfo tInfo = null;
        if (tMsg != null) {
            tInfo = new CityTechInfo();

            tInfo.ID = (int)tMsg.tech_id;
            tInfo.PosNum = (int)tMsg.tech_position;
            // With develop_state 1 the level is kept as sent; any other state stores one less, so
            // tech_level 5 with state 0 gives 4.
            tInfo.Level = tMsg.develop_state == 1 ? tMsg.tech_level : tMsg.tech_level - 1;
            tInfo.ReseCity = tMsg.develop_city_id;
            tInfo.ReseState = tMsg.develop_state;

        } else {
            Log.W("technology_info 信息为空！");
        }
        return tInfo;
    }

    //扩展设置资源数据
    public static void SetUpdatePopuMsg(JsonData resMsg, uint cityId) {
        // The JSON must hold cur_population, hour_output and max_population; the output is parsed
        // as int, the other two as long.
        DataMgr.Instance.UpdateCityPopu(
            cityId,
            long.Parse(resMsg["cur_population"].ToString()),
            int.Parse(resMsg["hour_output"].ToString()),
            long.Parse(resMsg["max_population"].ToString())
            );
        // The population bar event is sent only for the castle currently shown.
        if (cityId == DataMgr.CCastleGuid) {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdatePopuBar, (int)E_MainUINotifyType.POPU));
        }
    }

    /// <summary>
    /// Sets the castle update message.
    /// </summary>
    /// <returns>The castle update message.</returns>
    /// <param name="upMsg">Up message.</param>
    public static void SetUpdateResMsg(JsonData resMsg, uint cityId, Res_Type rType) {
        // All five keys are required, and output, protect and keep cost are parsed as int, so a
        // value beyond the int range throws.
        DataMgr.Instance.UpdateCityRes(cityId, rType,
            long.Parse(resMsg["res_current_value"].ToString()),
            int.Parse(resMsg["res_hour_output"].ToString()),
            long.Parse(resMsg["res_store_max"].ToString()),
            int.Parse(resMsg["res_store_protect"].ToString()),
            int.Parse(resMsg["res_keep_cost"].ToString()));

        // Only the castle currently shown raises a refresh: magic sends EID_InitMagicView, every
        // other resource sends a main menu RES_UPDATE.
        if (cityId == DataMgr.CCastleGuid) {
            if (rType == Res_Type.magic) {
                ///更新魔力
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_InitMagicView, 0));
            } else {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, (int)E_SelfCityInfoAction.RES_UPDATE));
            }
        }
    }

    /// <summary>
    /// Sets the castle update message.
    /// </summary>
    /// <returns>The castle update message.</returns>
    /// <param name="upMsg">Up message.</param>
    public static void SetUpdateCultureMsg(JsonData resMsg, uint cityId) {
        // Stores current value, hourly output and the two relic bonus values; no event is raised.
        DataMgr.Instance.UpdateCityCulture(cityId,
            long.Parse(resMsg["cur_value"].ToString()),
            int.Parse(resMsg["hour_output"].ToString()),
            int.Parse(resMsg["output_add"].ToString()),   //拥有的遗迹徽记提升的累计文明度产出速度
            int.Parse(resMsg["accumulated_culture"].ToString()) //所有遗迹徽记提升的累计文明度产出速度
            );
    }


    public static void SetUpdateRelicsMsg(JsonData resMsg, uint cityId, Res_Type resType) {

        // Relic output keeps only the current value and hourly output for the given resource type.
        DataMgr.Instance.UpdateCityRelicsOutput(cityId, resType,
            long.Parse(resMsg["res_current_value"].ToString()),
            int.Parse(resMsg["res_hour_output"].ToString())
            );

    }

    /// <summary>
    /// Sets the hero update message.
    /// </summary>
    /// <returns>The hero update message.</returns>
    /// <param name="upMsg">Up message.</param>
    public static void SetUpdateHeroPoint(JsonData resMsg) {
        // Hero points use the same key names as castle resources but have no keep cost and no
        // castle.
        DataMgr.Instance.UpdateHeroPoint(
            long.Parse(resMsg["res_current_value"].ToString()),
            int.Parse(resMsg["res_hour_output"].ToString()),
            long.Parse(resMsg["res_store_max"].ToString()),
            int.Parse(resMsg["res_store_protect"].ToString()));
    }

    #endregion

    #region 实时追击显示

    public static void Follow_Army(uint _id, march_Type _Type) {
        // Nothing happens unless the player has AutoFollow switched on.
        if (DataMgr.Instance.GetConfig(RoleConfigType.AutoFollow)) {
            // Only five march types move the camera; every other type is ignored.
            switch (_Type) {
            case march_Type.league_army_go:
            case march_Type.league_donation_go:
            case march_Type.trade_go:
            case march_Type.aid_army_go:
                // Outward alliance, donation, trade and aid marches jump the camera to the current
                // castle's grid and mark the march id to follow.
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY);
                KindomSceneMgr.Instance.m_Need_Follow_Army_Id = _id;
                break;

            case march_Type.league_army_hire:
                // Alliance hire marches jump to the alliance castle's position instead, read from
                // the user's league info.
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosX, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_PosY);
                KindomSceneMgr.Instance.m_Need_Follow_Army_Id = _id;
                break;

            default:
                break;
            }

        }

    }
    #endregion
}
