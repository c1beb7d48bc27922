/*
 * Singleton bridge between the game and the account, payment and help SDK. Awake creates the
 * Android backend, sets Instance and subscribes to the config-loaded event; when that event fires,
 * product ids read from the pay table initialise the backend. The On handlers take JSON strings,
 * parse them with LitJson and switch on an err code. Login and account switch replace User;
 * binding sets link flags, broadcasts a UI update and reports the combined link mask to the game
 * server; pay and help only log. Save writes User as JSON to PlayerPrefs under _fenvebex.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using proto.new_message;

/// <summary>
/// Signature of the Facebook and Game Center name events raised by OnGetFbName and OnGetGcName.
/// </summary>
public delegate void UpdateName(string name);
public class FenvebexSDK : MonoBehaviour
{
    public static FenvebexSDK Instance
    {
        get;
        private set;
    }

    public FenvebexUser User
    {
        get;
        set;
    }

    public event UpdateName OnUpdateFbName;
    public event UpdateName OnUpdateGcName;

    /// <summary>
    /// Platform backend that every SDK call goes through; it is set once in Awake and reaches the
    /// extension methods through Base.
    /// </summary>
    FenvebexBase _fenvebexBase;

    internal FenvebexBase Base
    {
        get { return _fenvebexBase; }
    }

    void Awake()
    {
        /***************Return Resp事件监测列表**
        Bind绑定操作
        Login登录操作
        Pay内购操作
        Help帮助操作
        SwitchAccount账号切换操作
        *************************/

        _fenvebexBase = new AndroidFenvebex();
        // Init waits for this event because the pay table it reads comes from the loaded config.
        EventSysteam.configLoadingOK += configLoadingOKFunc;

        Instance = this;
    }

    void configLoadingOKFunc()
    {
        // Each key of the pay table yields one product id, read from the column named by GetIAP.
        var table = Instance.GetPayTable();
        var keys = ConfigMgr.Instance.getTable(table).Keys;
        List<string> ids = new List<string>();
        foreach (var item in keys)
        {
            ids.Add(ConfigMgr.Instance.getValue(item, Instance.GetIAP(), table));
        }
        Log.W("ids = {0}", string.Join(",", ids.ToArray()));

        Init(ids);
    }

    /// <summary>
    /// Does nothing when no backend exists; a null list is handed to the backend as it is.
    /// </summary>
    void Init(List<string> list = null)
    {
        if (_fenvebexBase != null)
        {
            _fenvebexBase.Init(list);
        }
    }

    //游戏操作方法
    //接收游戏登陆回调
    void OnAuthLoginResp(string msg)
    {
        try
        {
            Log.W("OnAuthLoginResp");

            // err is 1 when the text contains err anywhere and 0 otherwise, and is then matched
            // against FenvebexResultType values; the message is parsed either way, so malformed
            // JSON ends in the catch.
            int err = 0;
            if (msg.Contains("err"))
            {
                err = 1;
            }
            else
            {
                err = 0;
            }

            JsonData data = JsonMapper.ToObject(msg);

            switch (err)
            {
                case (int)FenvebexResultType.Success:
                    {
                        // Reads account_id, unid and token; a missing key throws into the catch
                        // and no login event fires. Only UserId and Token are set, so the link
                        // flags keep their defaults until a bind or an account switch.
                        var accountid = data["account_id"].ToString();
                        string uid = data["unid"].ToString();
                        string token = data["token"].ToString();
                        var user = new FenvebexUser();
                        user.UserId = uid;
                        user.Token = token;
                        User = user;
                        Log.W("OnAuthLoginResp UID={0}, account_id={1}", uid, accountid);
                        Log.W("OnAuthLoginResp 开始游戏");

                        // The loading screen is advanced before the login success event is
                        // dispatched.
                        UIMgr.Instance.SetLodingPlayStart(lodingState.SDKLoadDone);
                        EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)ECoreEventType.EID_FenvebexLoginSDK_Success, 0));
                    }
                    break;

                case (int)FenvebexResultType.Fail:
                    {
                        Log.W("OnAuthLoginResp 登录失败");
                    }
                    break;

                case (int)FenvebexResultType.Cancel:
                    {
                        Log.W("登录取消");
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    //接收绑定回调
    void OnBindResp(string msg)
    {
        try
        {
            Log.D("OnBindResp msg={0}", msg);

            JsonData data = JsonMapper.ToObject(msg);
            // The explicit cast needs err stored as a JSON integer, while bindType is read through
            // its string form and parsed, so it may arrive as a number or as text.
            int err = (int)data["err"];
            int bindType = int.Parse(data["bindType"].ToString());

            switch (err)
            {
                case (int)FenvebexResultType.Success:
                    {
                        // A TapJoy success changes no flag and sends no UI event, but it still
                        // reaches SendBindResultRequest below.
                        if (bindType == (int)FenvebexBindType.TapJoy)
                        {

                        }
                        else if (bindType == (int)FenvebexBindType.FaceBook)
                        {
                            User.IsLinkedFaceBook = true;

                            //发出绑定成功广播
                            EventMgr.Instance.DispatchEvent(new CoreEvent<FenvebexUser>((int)ECoreEventType.EID_Update_Bind_UI, User));
                        }
                        else if (bindType == (int)FenvebexBindType.GameCenterOrGooglePlay)
                        {
                            User.IsLinkedGameCenter = true;

                            //发出绑定成功广播
                            EventMgr.Instance.DispatchEvent(new CoreEvent<FenvebexUser>((int)ECoreEventType.EID_Update_Bind_UI, User));
                        }

                        Log.W("OnBindResp 绑定成功");

                        // Reports the mask of all current links, not just the type bound now.
                        SendBindResultRequest();
                    }
                    break;

                case (int)FenvebexResultType.Fail:
                    {
                        Log.W("OnBindResp 绑定失败");

                        //显示失败窗口
                        if (isBinding)
                        {
                            string reasonKey = "error_player_info_1";
                            if (bindType == (int)FenvebexBindType.FaceBook)
                            {
                                reasonKey = "error_player_info_1";
                            }
                            else if (bindType == (int)FenvebexBindType.GameCenterOrGooglePlay)
                            {
                                reasonKey = "error_player_info_3";
                            }
                            else
                            {
                                reasonKey = "error_player_info_4";
                            }

                            UIMgr.Instance.PopupDialog(null, new string[]{ 
                                I18N.T("alliance_administration_11_1"), //title
                                I18N.T("research_16"), //info
                                I18N.T(reasonKey)//reason
                            });
                        }
                    }
                    break;

                case (int)FenvebexResultType.Cancel:
                    {
                        Log.W("OnBindResp 绑定取消");
                    }
                    break;

                default:
                    break;
            }

            //玩家取消或绑定账号不能够使用
            isBinding = false;
        }
        catch (Exception e)
        {
            Log.W("OnBindResp exception:{0}\r\n{1}", e.StackTrace, e.Message);
        }
    }

    /// <summary>
    /// Set by the Bind extension just before it calls the backend; it gates the failure dialog in
    /// OnBindResp.
    /// </summary>
    internal bool isBinding = false;

    void SendBindResultRequest()
    {
        c2s_bind_account_request req = new c2s_bind_account_request();

        int bind = 0;
        if (User != null)
        {
            // The mask is the sum of the enum values of the linked types, and 0 when nothing is
            // linked or User is null; for example, Facebook alone gives the FaceBook value.
            bind = (User.IsLinkedFaceBook ? ((int)FenvebexBindType.FaceBook) : (0))
                + (User.IsLinkedGameCenter ? ((int)FenvebexBindType.GameCenterOrGooglePlay) : (0));
        }

        req.bind_type = bind;

        byte[] buffer = Serialize.GetProtocolBuffer<c2s_bind_account_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((ushort)proto.new_message.message_id.MSG_ID_bind_account_request, buffer, RespBindResult);
    }

    void RespBindResult(byte[] msg)
    {
        s2c_bind_account_response resp = Serialize.Gamelogic_Deserialize<s2c_bind_account_response>(msg);
        int bind = 0;
        if (User != null)
        {
            bind = (User.IsLinkedFaceBook ? ((int)FenvebexBindType.FaceBook) : (0))
                + (User.IsLinkedGameCenter ? ((int)FenvebexBindType.GameCenterOrGooglePlay) : (0));
        }
        

        // The bind_type returned by the server is compared with a mask recomputed from User when
        // the reply arrives; the result is only logged.
        if (resp.bind_type == bind)
        {
            Log.W("RespBindResult 发送绑定信息给服务器成功:{0}", bind);
        }
        else
        {
            Log.W("RespBindResult 发送绑定信息给服务器失败:{0}", bind);
        }
    }

    //接收内购回调
    void OnPayResp(string msg)
    {
        try
        {
            Log.D("OnPayResp msg={0}", msg);
            JsonData data = JsonMapper.ToObject(msg);
            int err = (int)data["err"];

            switch (err)
            {
                case (int)FenvebexResultType.Success:
                    {
                        Log.W("OnPayResp 支付成功");
                    }
                    break;

                //点击关闭根本不算cancel算失败
                case (int)FenvebexResultType.Fail:
                    {
                        Log.W("OnPayResp 支付失败");
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception e)
        {
            Log.W("OnPayResp exception:{0}\r\n{1}", e.StackTrace, e.Message);
        }
    }

    //接收客服回调
    void OnHelpResp(string msg)
    {
        Log.D("OnHelpResp 您有新的客服消息");
    }

    //切换账号操作
    public void _Save()
    {
        // Needs User to be non-null; the static Save checks this before calling.
        var json = User.ToJson();

        Log.W("_Save 保存玩家信息");

        PlayerPrefs.SetString("_fenvebex", json);
    }

    //接收切换账号成功回调
    void OnSwitchAccountResp(string msg)
    {
        try
        {
            Log.W("OnSwitchAccountResp");

            JsonData data = JsonMapper.ToObject(msg);

            int err = (int)data["err"];

            switch (err)
            {
                case (int)FenvebexResultType.Success:
                    {
                        //成功

                        string uid = data["uid"].ToString();
                        string token = data["token"].ToString();

                        var user = new FenvebexUser();
                        user.UserId = uid;
                        user.Token = token;
                        user.IsLinkedFaceBook = bool.Parse(data["isLinkedFaceBook"].ToString());
                        user.IsLinkedGameCenter = bool.Parse(data["isLinkedGameCenter"].ToString());
                        user.UserType = int.Parse(data["userType"].ToString());
                        user.NewUser = bool.Parse(data["newUser"].ToString());
                        // User is replaced before the game and the guide restart.
                        User = user;

                        Log.W("OnSwitchAccountResp UID:" + uid);

                        Log.W("OnSwitchAccountResp 重新启动游戏");               
                        GameMgr.Instance.RestartGame();
                        GuideDramaAmendMgr.Instance.restart();

                        Log.W("OnSwitchAccountResp 账号切换成功");
                    }
                    break;

                case (int)FenvebexResultType.Fail:
                    {
                        Log.W("OnSwitchAccountResp 账号切换失败");
                    }
                    break;

                default:
                    break;
            }
        }
        catch (Exception e)
        {
            Log.W("OnSwitchAccountResp exception:{0}\r\n{1}", e.StackTrace, e.Message);
        }
    }

    void OnGCAccountChange(string msg)
    {
        Log.D("OnGCAccountChange msg={0}", msg);
    }

    void OnGetFbName(string name)
    {
        // Raised only when the event has subscribers; otherwise the name is dropped.
        if (OnUpdateFbName != null)
        {
            OnUpdateFbName(name);
        }
    }

    void OnGetGcName(string name)
    {
        if (OnUpdateGcName != null)
        {
            OnUpdateGcName(name);
        }
    }

    /// <summary>
    /// Does nothing before Awake has set Instance or while no user is logged in.
    /// </summary>
    public static void Save()
    {
        //保存玩家信息
        if (Instance != null && Instance.User != null)
        {
            Instance._Save();
        }
    }
}
