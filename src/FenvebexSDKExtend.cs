/*
 * Extension methods that give FenvebexSDK its callable SDK actions. Most forward to the backend
 * behind Base and return silently when the SDK or its backend is null. GetIAP and GetPayTable
 * return fixed fallbacks instead, and GetDeviceInfo never reaches the backend. Bind and
 * ShowHelpShiftFAQ add game-side logic before forwarding.
 */
using UnityEngine;

public static class FenvebexSDKExtend
{
    /// <summary>
    /// 游戏登陆
    /// </summary>
    public static void LoginGuest(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
        sdk.Base.LoginGuest();       
    }

    /// <summary>
    /// 切换账号功能, 当切换账号成功后，会有相应的回调进行游戏账号不同操作
    /// </summary>
    public static void ShowQuarorioSwitchAccountView(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
        sdk.Base.ShowQuarorioSwitchAccountView();
    }

    public static void LogOut(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
        sdk.Base.LogOut();
    }

    //自动绑定
    public static void Bind(this FenvebexSDK sdk, FenvebexBindType bindType)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }

        // An already linked Facebook or Game Center account is not bound again; with no User the
        // request always goes through.
        if (sdk.User != null)
        {
            if (bindType == FenvebexBindType.FaceBook && sdk.User.IsLinkedFaceBook)
            {
                return;
            }

            if (bindType == FenvebexBindType.GameCenterOrGooglePlay && sdk.User.IsLinkedGameCenter)
            {
                return;
            }
        }

        // The flag is set before the backend call so that OnBindResp, which clears it, can tell
        // this bind from other failures and show a dialog.
        sdk.isBinding = true;
        sdk.Base.Bind(bindType);
    }

    /// <summary>
    /// 显示客服系统, FAQ界面
    /// </summary>
    /// <param name="sdk">A sdk.</param>
    public static void ShowHelpShiftFAQ(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
   
        Log.D("ShowHelpShiftFAQ");

        System.Collections.Generic.Dictionary<FenvebexHelpMeta, string> metas;
        {
            // Each meta key is added exactly once, because Dictionary.Add throws on a repeated
            // key.
            metas = new System.Collections.Generic.Dictionary<FenvebexHelpMeta, string>();

            var usergamedata = DataMgr.Instance.UserData;

            // Values come from the game's user data, the kingdom id, and the network manager's
            // registration and last-login times.
            metas.Add(FenvebexHelpMeta.ActorId, usergamedata.UserID + "");
            metas.Add(FenvebexHelpMeta.ActorName, usergamedata.UserName);
            metas.Add(FenvebexHelpMeta.ServerId, DataMgr.CKingID.ToString());
            metas.Add(FenvebexHelpMeta.ActorLevel, usergamedata.Level.ToString());
            metas.Add(FenvebexHelpMeta.VipLevel, usergamedata.VIPLv.ToString());
            // Times are formatted year/month/day with no leading zeros on month and day, and a
            // 24-hour clock.
            metas.Add(FenvebexHelpMeta.CreateTime, NetMgr.Instance.RegTime.ToString("yyyy/M/d HH:mm:ss"));
            metas.Add(FenvebexHelpMeta.LastLoginTime, NetMgr.Instance.LastLoginTime.ToString("yyyy/M/d HH:mm:ss"));
            // The entered-game meta and tag are always set to yes.
            metas.Add(FenvebexHelpMeta.IsEnterGame, "yes");
        }

        System.Collections.Generic.List<FenvebexHelpTag> tags;
        {
            tags = new System.Collections.Generic.List<FenvebexHelpTag>();
            tags.Add(FenvebexHelpTag.EnterGameYes);
        }

        sdk.Base.ShowHelpShiftFAQ(metas, tags);    
    }

    /// <summary>
    /// 打开网页界面
    /// </summary>
    /// <param name="sdk">A sdk.</param>
    public static void ShowWebView(this FenvebexSDK sdk, string url)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
        Log.D("ShowWebView:" + url);
        sdk.Base.ShowWebView(url);
    }

    /// <summary>
    /// 获得设备信息
    /// </summary>
    /// <returns>The device info.</returns>
    /// <param name="sdk">A sdk.</param>
    public static FenvebexDeviceInfo GetDeviceInfo(this FenvebexSDK sdk)
    {
        // Returns the default value of FenvebexDeviceInfo without asking the backend.
        return default(FenvebexDeviceInfo);
    }

    public static void Pay(this FenvebexSDK sdk, string id)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }

        // The user's PayStr goes to the backend as the extra payment data; RePay passes the same
        // string.
        sdk.Base.Pay(id, DataMgr.Instance.UserData.PayStr);
    }

    public static void RePay(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }

        sdk.Base.RePay(DataMgr.Instance.UserData.PayStr);
    }

    public static void GetFbName(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }

        sdk.Base.GetFbName();
    }

    public static void GetGcName(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }

        sdk.Base.GetGcName();
    }

    public static void SendEvent(this FenvebexSDK sdk, FenvebexEventType eventName, string[] values, string token)
    {
        if (sdk == null || sdk.Base == null)
        {
            return;
        }
        
        // values must not be null, since string.Join in this log line throws on a null array.
        Log.D("eventName:" + eventName + ",values:" + string.Join(",", values));
        sdk.Base.SendEvent(eventName, values, token);
    }

    public static string GetIAP(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            // Fallback column name used when no backend exists; it matches what the iOS backend
            // returns.
            return "IAP";
        }

        return sdk.Base.GetIAP();
    }

    public static string GetPayTable(this FenvebexSDK sdk)
    {
        if (sdk == null || sdk.Base == null)
        {
            // Fallback table name used when no backend exists; the iOS backend returns
            // gold_pay_point instead.
            return "gold_pay_point_google";
        }

        return sdk.Base.GetPayTable();
    }
}
