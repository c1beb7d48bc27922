using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class JPushBinding : MonoBehaviour
{
    static private AndroidJavaObject _plugin;

    static string _gameObject = "Main Camera";  // 安卓端必须确保有这个回调对象，否则安卓端throw exception
    static string _func = "TEST";  // 安卓端的回调函数


    #region NotificationDefaults
    private static int notificationDefaults = -1;
    private static int notificationFlags = 16;


    private static readonly int DEFAULT_ALL = -1;
    private static readonly int DEFAULT_SOUND = 1;
    private static readonly int DEFAULT_VIBRATE = 1 << 1; // 2
    private static readonly int DEFAULT_LIGHTS = 1 << 2; // 4
    #endregion

    #region NotificationFlags

    private static readonly int FLAG_SHOW_LIGHTS = 1;
    private static readonly int FLAG_ONGOING_EVENT = 1 << 1; // 2
    private static readonly int FLAG_INSISTENT = 1 << 2; // 4
    private static readonly int FLAG_ONLY_ALERT_ONCE = 1 << 3; // 8
    private static readonly int FLAG_AUTO_CANCEL = 1 << 4; // 16
    private static readonly int FLAG_NO_CLEAR = 1 << 5; // 32
    private static readonly int FLAG_FOREGROUND_SERVICE = 1 << 6; // 64
    #endregion

    #region Behaviour Functions
    void _start()
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.lilithgame.zbygpob.JPushBridge"))
        {
            _plugin = jc.CallStatic<AndroidJavaObject>("getInstance");
            SetDebug(false);
            InitJPush();
        }
    }

    static void SetDebug(bool debug)
    {
        _plugin.Call("setDebug", debug);
    }

    static void InitJPush()
    {
        Debug.Log("unity---initJPush");
        _plugin.Call("initJPush", _gameObject, _func);
    }

    static void StopJPush()
    {
        Debug.Log("unity---stopJPush");
        _plugin.Call("stopJPush", _gameObject, _func);
    }

    static void ResumeJPush()
    {
        Debug.Log("unity---resumeJPush");
        _plugin.Call("resumeJPush", _gameObject, _func);
    }

    static bool IsPushStopped()
    {
        Debug.Log("unity---isPushStopped");
        return _plugin.Call<bool>("isPushStopped", _gameObject, _func);
    }

    static string GetRegistrationId()
    {
        Debug.Log("unity---getRegistrationId");
        return _plugin.Call<string>("getRegistrationId", _gameObject, _func);
    }

    static string FilterValidTags(string tags)
    {
        return _plugin.Call<string>("filterValidTags", _gameObject, _func, tags);
    }

    static void SetTags(string tags)
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }

        Debug.Log("unity---setTags");
        _plugin.Call("setTags", _gameObject, _func, tags);
    }

    static void SetAliasReal(string alias)
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        Debug.Log("unity---setAlias");
        _plugin.Call("setAlias", _gameObject, _func, alias);
    }

    static void SetAliasAndTags(string alias, string tags)
    {
        Debug.Log("unity---setAliasAndTags");
        _plugin.Call("setAliasAndTags", _gameObject, _func, alias, tags);
    }

    static void SetPushTime(string days, int startHour, int endHour)
    {
        Debug.Log("unity---setPushTime");
        _plugin.Call("setPushTime", _gameObject, _func, days, startHour, endHour);
    }

    static void SetSilenceTime(int startHour, int startMinute, int endHour, int endMinute)
    {
        Log.W("unity---setSilenceTime");
        _plugin.Call("setSilenceTime", _gameObject, _func, startHour, startMinute, endHour, endMinute);
    }

    static void SetLatestNotificationNumber(int num)
    {
        Log.W("unity---setLatestNotificationNumber");
        _plugin.Call("setLatestNotificationNumber", _gameObject, _func, num);
    }

    /// <summary>
    /// 内部使用的key要跟推送注册的key规范区分
    /// </summary>
    static int ComputeKey(string key)
    {
        return Mathf.Abs(key.GetHashCode());
    }

    static void AddLocalNotification(int delay /*秒*/, string content, string key, string extrasStr)
    {
        if (delay >= 604800 || delay < 1) return;

        Log.W("addLocalNotification delay={0},content={1},key={2}", delay, content, ComputeKey(key));
        _plugin.Call("addLocalNotification", _gameObject, _func, 0, content, "Reign of Fire", ComputeKey(key), delay, extrasStr);
    }

    /// <param name="key"></param>
    static void RemoveLocalNotification(string key)
    {
        Log.W("unity---removeLocalNotification key={0}", ComputeKey(key));
        _plugin.Call("removeLocalNotification", _gameObject, _func, ComputeKey(key));
    }

    /// <summary>
    /// 清除推送缓存的键
    /// </summary>
    static void ClearLocalNotifications()
    {
        Log.W("unity---clearLocalNotifications");
        _plugin.Call("clearLocalNotifications", _gameObject, _func);
    }

    static void ClearAllNotifications()
    {
        Log.W("unity---clearAllNotifications");
        _plugin.Call("clearAllNotifications", _gameObject, _func);
    }

    static void ClearNotificationById(string key)
    {
        Log.W("unity---clearNotificationById key={0}", ComputeKey(key));
        _plugin.Call("clearNotificationById", _gameObject, _func, ComputeKey(key));
    }

    static void RequestPermission()
    {
        Log.W("unity---requestPermission");
        _plugin.Call("requestPermission", _gameObject, _func);
    }

    static void SetBasicPushNotificationBuilder()
    {
        Log.W("unity---setBasicPushNotificationBuilder");
        int notificationBuilderId = 1; // only for push, not for local notification.
        int notificationDefaults = JPushBinding.notificationDefaults | DEFAULT_ALL;
        int notificationFlags = JPushBinding.notificationFlags | FLAG_AUTO_CANCEL;

        _plugin.Call("setBasicPushNotificationBuilder", _gameObject, _func, notificationBuilderId, notificationDefaults, notificationFlags, null);
    }

    static void SetCustomPushNotificationBuilder()
    {
        Log.W("unity---setCustomPushNotificationBuilder");
        int notificationBuilderId = 1;  // only for push, not for local notification.
        string layoutName = "yourNotificationLayoutName";
        string statusBarDrawable = "yourStatusBarDrawableName";
        string layoutIconDrawable = "yourLayoutIconDrawableName";

        _plugin.Call("setCustomPushNotificationBuilder", notificationBuilderId, layoutName, statusBarDrawable, layoutIconDrawable);
    }

    static void IsQuit()
    {
        Log.W("unity---isQuit");
        _plugin.Call("isQuit");
    }
    #endregion

    bool m_isFront = true;
    private bool isPause;
    public static string Prefix = string.Empty;
    private bool isPaused;

    void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus && isPause)
        {
            Log.W("游戏被切换到后台");
            if (DataMgr.CKingID > 0 && Prefix != string.Empty && DataMgr.Instance.PushConfigStr != null)
            {
                SendPlayStatus(pause: true);
                OnStop();
            }
        }
        else if (hasFocus && isPause)
        {
            Log.W("游戏被切换到前台");
            if (DataMgr.CKingID > 0 && Prefix != string.Empty && DataMgr.Instance.PushConfigStr != null)
            {
                SendPlayStatus(pause: false);
                OnStart();
            }
        }
        else if (hasFocus && !isPause)
        {
            Log.W("游戏启动");
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        isPause = pauseStatus;
    }

    public static void SetAlias(string alias)
    {
        SetAliasReal(Prefix + alias);
    }

    void OnApplicationQuit()
    {
        IsQuit();
    }

    private void SendPlayStatus(bool pause)
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        var tmp_msg = new c2s_client_upload_request();
        tmp_msg.upload_type = pause ? 1 : 2;
        var protoBytes = Serialize.GetProtocolBuffer(tmp_msg);
        if (NetMgr.Instance)
        {
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_client_upload_request, protoBytes, null);
        }
    }

    private float dur = 0;

    void OnStart()
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        Log.E("OnStart");
#if UNITY_IOS
		SendPlayStatus (pause:false);
#endif
        ClearAllTags();
        ClearLocal();
        SetAlias(string.Empty);
    }

    void OnStop()
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        Log.E("OnStop");

#if UNITY_IOS
		SendPlayStatus (pause:true);
#endif
        SetLocalNotification();
        SetAllTags();

        if (DataMgr.Instance.UserData.UserID > 0)
            SetAlias(DataMgr.Instance.UserData.UserID + string.Empty);
    }

    bool m_isPause;
    bool m_isFocus;



    static List<string> _tags = new List<string>();  // store all posibile tags to this device
    void ClearAllTags()
    {
        Log.E("清除所有Tag");
        _tags.Clear();
        AddTag("clearAllTag");
    }

    void SetAllTags()
    {
        List<string> newTags = new List<string>();
        if (DataMgr.Instance.GetPushConfig(PushMessageType.AllianceWar))
        {
            newTags.Add(Prefix + "L_" + DataMgr.Instance.UserData.LeagueID + "_offline_" + DataMgr.CKingID + "_war");
            newTags.Add(Prefix + "L_" + DataMgr.Instance.UserData.LeagueID + "_all_" + DataMgr.CKingID + "_war");
        }

        if (DataMgr.Instance.GetPushConfig(PushMessageType.AllianceMail))
        {
            newTags.Add(Prefix + "L_" + DataMgr.Instance.UserData.LeagueID + "_offline_" + DataMgr.CKingID + "_mail");
            newTags.Add(Prefix + "L_" + DataMgr.Instance.UserData.LeagueID + "_all_" + DataMgr.CKingID + "_mail");
        }

        newTags.Add(Prefix + "K_offline_" + DataMgr.CKingID + "_event");
        newTags.Add(Prefix + "K_all_" + DataMgr.CKingID + "_event");

        newTags.Add(Prefix + "K_offline_" + DataMgr.CKingID + "_bulletin");
        newTags.Add(Prefix + "K_all_" + DataMgr.CKingID + "_bulletin");

        AddTag(newTags.ToArray());
    }

    string Lan;
    void AddBarInfoLocal(BarInfo barInfo, int id)
    {
        int second = barInfo.Seconds - barInfo.PassSeds;
        if (second > 0 && second < 604800)
        {
            var mes = ConfigMgr.Instance.getValue(id, Lan, "push_messages");
            if (mes.Contains("{0}"))
            {
                string name = I18N.T(ConfigMgr.Instance.getValue((int)barInfo.BarID, "key_name", "city_building"));
                mes = string.Format(mes, name);
            }
            AddLocalNotification(barInfo.Seconds - barInfo.PassSeds, mes, barInfo.Type + "_" + barInfo.BarID, null);
            SetLatestNotificationNumber(1);
        }
    }

    void SetLocalNotification()
    {
        try
        {
            int key = 0;
            string resourceFile = "push_messages";
            mProgressBar bar = null;
            BarInfo barInfo = null;
            UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
            Log.E("1");
            // 推送建筑升级
            string resType = string.Empty;
            string messages = string.Empty;
            if (DataMgr.Instance.GetPushConfig(PushMessageType.BuildComplete))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Building);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    AddBarInfoLocal(barInfo, 101);
                }
            }
            Log.E("2");
            // 推送科技研发
            if (DataMgr.Instance.GetPushConfig(PushMessageType.TechComplete))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Develop);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    AddBarInfoLocal(barInfo, 104);
                }
            }
            Log.E("3");
            // 推送士兵建造
            if (DataMgr.Instance.GetPushConfig(PushMessageType.TroopComplete))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Troop);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    AddBarInfoLocal(barInfo, 102);
                }
            }
            Log.E("4");
            // 推送陷阱建造
            if (DataMgr.Instance.GetPushConfig(PushMessageType.TrapComplete))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Trap);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    AddBarInfoLocal(barInfo, 103);
                }
            }
            Log.E("5");
            // 推送国策完成
            if (DataMgr.Instance.GetPushConfig(PushMessageType.FollowSystem))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.Follow_System);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    var tmp = castle.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue((int)barInfo.BarID, "culturepoint", "policies"));
                    var second = (tmp - (long)castle.Res_culture.CurrentNum) * 3600 / (long)castle.Res_culture.OutputNum;
                    key = 105;
                    messages = ConfigMgr.Instance.getValue(key, Lan, resourceFile);
                    AddLocalNotification((int)second, messages, barInfo.Type + "_" + barInfo.BarID, null);
                }
            }
            Log.E("6");
            // 推送基地广场准备完成
            if (DataMgr.Instance.GetPushConfig(PushMessageType.LandLock))
            {
                bar = DataMgr.Instance.GetCityProgressBar(DataMgr.CCastleGuid, TimeQueueType.UnlockLand);
                if (bar)
                {
                    barInfo = bar.Bar_Value;
                    AddBarInfoLocal(barInfo, 107);
                }
            }
            Log.E("7");
            // 推送圣物复原
            if (DataMgr.Instance.GetPushConfig(PushMessageType.ShengWuFuxiu) && castle.RelicInfos != null)
            {
                ulong maxEndTime = 0u;
                for (int i = 0, imax = castle.RelicInfos.Count; i < imax; ++i)
                {
                    ulong endTime = (ulong)castle.RelicInfos[i].end_time;
                    if (endTime <= NetMgr.Instance.ServerTime) continue;
                    var tmpNum = endTime - NetMgr.Instance.ServerTime;
                    if (maxEndTime < tmpNum)
                    {
                        maxEndTime = tmpNum;
                    }
                }
                if (maxEndTime > 0)
                {
                    key = 109;
                    messages = ConfigMgr.Instance.getValue(key, Lan, resourceFile);
                    AddLocalNotification(Mathf.RoundToInt(maxEndTime + 0.1f), messages, "relic", null);
                }
            }
            Log.E("8");
            // 推送行动力恢复
            if (DataMgr.Instance.GetPushConfig(PushMessageType.Energy))
            {
                int second = 0;
                ResourceData heroPoint = DataMgr.Instance.UserData.HeroPoint;
                if (heroPoint.CurrentNum < heroPoint.StoreNum && heroPoint.OutputNum > 0)
                {
                    second = (int)(heroPoint.StoreNum - heroPoint.CurrentNum) * 3600 / heroPoint.OutputNum;
                    key = 501;
                    messages = ConfigMgr.Instance.getValue(key, Lan, resourceFile);
                    AddLocalNotification((int)second, messages, "heropoint_" + heroPoint.CurrentNum + "_" + heroPoint.StoreNum + "_" + heroPoint.OutputNum, null);
                }
            }
            Log.E("9");
            // 推送资源生产完成
            if (DataMgr.Instance.GetPushConfig(PushMessageType.ResourceProduct))
            {
                System.Array res = System.Enum.GetValues(typeof(Res_Type));
                ResourceData res_data = null;
                long current_num = 0;
                long store_num = 0;
                foreach (Res_Type i in res)
                {
                    res_data = null;
                    if (i == Res_Type.food)
                    {
                        res_data = castle.Res_food;
                        resType = I18N.T("45");
                    }
                    else if (i == Res_Type.wood)
                    {
                        res_data = castle.Res_wood;
                        resType = I18N.T("46");
                    }
                    else if (i == Res_Type.stone)
                    {
                        res_data = castle.Res_stone;
                        resType = I18N.T("47");
                    }
                    else if (i == Res_Type.iron)
                    {
                        res_data = castle.Res_iron;
                        resType = I18N.T("48");
                    }
                    else if (i == Res_Type.sliver)
                    {
                        res_data = castle.Res_sliver;
                        resType = I18N.T("49");
                    }
                    if (res_data != null && res_data.OutputNum > 0)
                    {
                        current_num = res_data.CurrentNum;
                        store_num = res_data.StoreNum;
                        if (current_num < store_num)
                        {
                            long second = (store_num - current_num) * 3600 / res_data.OutputNum;
                            key = 106;
                            messages = string.Format(ConfigMgr.Instance.getValue(key, Lan, resourceFile), resType);
                            AddLocalNotification((int)System.Math.Min(second, int.MaxValue), messages, i + "_" + current_num + "_" + store_num + "_" + res_data.OutputNum, null);
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Log.E(ex.StackTrace);
        }
    }

    public static void AddTag(params string[] tag)
    {
        if (!SDKMgr.PushEnable)
        {
            return;
        }
        bool addTag = false;
        foreach (var item in tag)
        {
            if (_tags.Contains(item)) continue;
            addTag = true;
            _tags.Add(item);
        }
        if (!addTag) return;
        SetTags(string.Join(",", _tags.ToArray()));
    }

    public static void ReplaceTag(string newTag, string oldTag)
    {
        if (_tags.Contains(oldTag))
        {
            _tags.Remove(oldTag);
        }
        if (_tags.Contains(newTag))
        {
            Log.E("DataMgr ReplaceTag 已包含新标签:{0}", newTag);
            return;
        }
        if (SDKMgr.PushEnable)
        {
            Log.E("DataMgr ReplaceTag 替换标签，新标签{0},旧标签:{1}", newTag, oldTag);
        }
        _tags.Add(newTag);
        SetTags(string.Join(",", _tags.ToArray()));
    }

    public static void RemoveTag(params string[] tag)
    {
        if (!SDKMgr.PushEnable)
        {
            Log.E("DataMgr RemoveTag 推送不开启");
            return;
        }
        bool removeTag = false;
        foreach (var item in tag)
        {
            if (!_tags.Contains(item))
            {
                continue;
            }
            else
            {
                removeTag = true;
                _tags.Remove(item);
            }
        }
        if (!removeTag) return;
        Log.E("DataMgr ReplaceTag 移除标签:{0}", string.Join(",", tag));
        SetTags(string.Join(",", _tags.ToArray()));
    }

    static void ClearLocal()
    {
        Log.E("ClearLocal");
        if (!SDKMgr.PushEnable)
        {
            return;
        }
#if !UNITY_IOS
        SetLatestNotificationNumber(0);
        ClearLocalNotifications();
#endif
    }

    void Start()
    {
        SystemLanguage s = Application.systemLanguage;
        if (s == SystemLanguage.Chinese || s == SystemLanguage.ChineseSimplified || s == SystemLanguage.ChineseTraditional)
        {
            Lan = "Language_3";
        }
        else if (s == SystemLanguage.English)
        {
            Lan = "Language_2";
        }
        else
        {
            Lan = "Language_2";
        }
        SDKMgr.CanUsePush = true;
        SDKMgr.PushEnable = (SDKMgr.CanUsePush ? true : false);
        _start();
        ClearLocal();
    }
}
