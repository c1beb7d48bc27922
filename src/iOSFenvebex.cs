/*
 * iOS backend for the Fenvebex SDK that forwards each call to a native function linked into the
 * app through DllImport of __Internal. Lists are flattened to comma-joined strings before they
 * cross to native code. LoginGuest first looks for a user saved by FenvebexSDK.Save; if one is
 * found, it logs in locally without the native SDK and raises the same success event as
 * OnAuthLoginResp. GetDeviceInfo, GetIAP and GetPayTable return fixed strings without native
 * calls.
 */
using System;
using LitJson;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

public class iOSFenvebex : FenvebexBase
{
    [DllImport("__Internal")]
    private static extern void _init(string items);

    [DllImport("__Internal")]
    private static extern void _loginGuest();

    [DllImport("__Internal")]
    private static extern void _showQuarorioSwitchAccountView();

    [DllImport("__Internal")]
    private static extern void _logout();

    [DllImport("__Internal")]
    private static extern void _bind(int bindType);

    [DllImport("__Internal")]
    private static extern void _sendevent(string eventName, string values, string token);

    [DllImport("__Internal")]
    private static extern void _showhelpshiftfaq(string metas, string tags);

    [DllImport("__Internal")]
    private static extern void _showwebview(string url);

    [DllImport("__Internal")]
    private static extern string _getdeviceinfo();

    [DllImport("__Internal")]
    private static extern void _pay(string id, string ext);

    [DllImport("__Internal")]
    private static extern void _rePay(string ext);

    [DllImport("__Internal")]
    private static extern void _getFbName();

    [DllImport("__Internal")]
    private static extern void _getGcName();

    public override void Init(List<string> ids)
    {
        string items = string.Empty;
        // Null or empty ids send an empty string; for example, a and b become a,b.
        if (ids != null && ids.Count > 0)
        {
            items = string.Join(",", ids.ToArray());
        }
        _init(items);
    }

    public override void LoginGuest()
    {
        try
        {
            // An empty or absent entry means there is no saved user, so the native login runs.
            string json = PlayerPrefs.GetString("_fenvebex", string.Empty);

            if (string.IsNullOrEmpty(json))
            {
                Log.W("LoginGuest 开始登录直接去调用sdk");
                _loginGuest();
            }
            else
            {
                Log.W("");
                Log.W("LoginGuest 登录本地信息");

                // The saved entry is cleared before parsing, so it is used at most once, and a
                // parse failure leaves the next login to the native SDK.
                PlayerPrefs.SetString("_fenvebex", string.Empty);

                var data = JsonMapper.ToObject(json);
                string uid = data["uid"].ToString();
                string token = data["token"].ToString();

                var user = new FenvebexUser();
                user.UserId = uid;
                user.Token = token;
                // Each flag is true only for the exact text True, the form bool.ToString writes;
                // any other text gives false rather than an exception.
                user.IsLinkedFaceBook = data["isLinkedFaceBook"].ToString() == "True";
                user.IsLinkedGameCenter = data["isLinkedGameCenter"].ToString() == "True";
                user.UserType = int.Parse(data["userType"].ToString());
                user.NewUser = data["newUser"].ToString() == "True";
                FenvebexSDK.Instance.User = user;

                Log.W("LoginGuest UID={0}", uid);

                // Same loading-state step and success event as a native login reply.
                UIMgr.Instance.SetLodingPlayStart(lodingState.SDKLoadDone);

                EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)ECoreEventType.EID_FenvebexLoginSDK_Success, 0));
            }
        }
        catch (Exception e)
        {
            Log.W("LoginGuest Excep msg=\r\n{0}", e.StackTrace);
        }
    }

    public override void ShowQuarorioSwitchAccountView()
    {
        _showQuarorioSwitchAccountView();
    }

    public override void LogOut()
    {
        _logout();
    }

    public override void Bind(FenvebexBindType bindType)
    {
        _bind((int)bindType);
    }

    public override void SendEvent(FenvebexEventType eventName, string[] values, string token)
    {
        // Throws when the values do not fit the event type according to CheckEvent; the exception
        // is not caught here.
        if (!CheckEvent(eventName, values))
        {
            throw new Exception("传参与事件类型不匹配");
        }

        // Values are comma-joined, and the event type is passed as its string name.
        var items = string.Join(",", values);
        _sendevent(GetEventTypeString(eventName), items, token);
    }

    public override void ShowHelpShiftFAQ(Dictionary<FenvebexHelpMeta, string> metas, List<FenvebexHelpTag> tags)
    {
        var metaBuilder = GetStringBuilder(metas);
        var tagBuilder = GetStringBuilder(tags);
        var m = metaBuilder.ToString();
        var t = tagBuilder.ToString();

        Log.D("meta:" + m);
        Log.D("tag:" + t);

        _showhelpshiftfaq(m, t);
    }

    public override void ShowWebView(string url)
    {
        _showwebview(url);
    }

    public override string GetDeviceInfo()
    {
        // Returns an empty JSON object without calling the native _getdeviceinfo.
        return "{}";
    }

    public override void Pay(string id, string ext)
    {
        _pay(id, ext);
    }

    public override void RePay(string ext)
    {
        _rePay(ext);
    }

    public override void GetFbName()
    {
        _getFbName();
    }

    public override void GetGcName()
    {
        _getGcName();
    }

    public override string GetIAP()
    {
        return "IAP";
    }
    public override string GetPayTable()
    {
        return "gold_pay_point";
    }
}
