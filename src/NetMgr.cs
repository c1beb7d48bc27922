/*
 * Runs the client's network session as one Unity component. It reads the login server address from
 * a bundled url.txt and connects to the login server. There it does a version handshake and a
 * challenge login, then switches to the game server address that login returned and logs in again
 * with the session key. Outgoing packets are queued by SendMessageToGameSvr and sent one per frame
 * in Update. Incoming packets are taken one per frame and routed by MsgProcessing, either to the
 * callback registered for the matching request or to the packet's own server-push handler.
 * Repeating HeartBeat and Checknet invocations keep the link alive, detect silence and drive a
 * limited number of automatic reconnects before asking the player through dialogs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net;
using proto;
using System.Collections.Generic;
using LitJson;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Net.Sockets;
using JalleMex;
using proto.new_message;


/******************************************************
 * 注：其他协议基本上都是由客户端发起请求，由服务器返回。但有的协议则由服务器主动发起，
 * 因为游戏是一个很注重实时性的游戏，服务器与客户端在某些情况下需要实时地进行通信。
 * 
 * 处理方法：在客户端预先为该协议编写回调函数，这样当服务器主动发送该协议时，客户端就知道怎么处理数据了
 * 
 * 例如，服务器主动发送聊天协议，客户端预先定义了相应的回调函数，在网络层收到数据之后，查询相应的协议，
 * 执行回调函数，处理数据。
 * 
*******************************************************/

public class NetMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance stays null until this component has awoken, and the last NetMgr to
    /// awake replaces any earlier one.
    /// </summary>
    private static NetMgr m_Instance = null;

    /// <summary>
    /// Per-feature message helpers, created once in Awake and exposed read-only through the
    /// properties below; the disconnect and reconnect handlers reach into some of them to reset
    /// flags and resend state requests.
    /// </summary>
    private UIMsgCastle m_UICastleMsg;
    private UIMsgAlliance m_UINetAlliaceMsg;
    private UIMsgMagic m_UINetMagicMsg;
    private ProtoKingdomMgr m_UINetKingdomMap;
    private UIMsgEmailNew m_UINetEmailMsgNew;
    private UIMsgMassing m_UINetMassingMsg;
	private UIMsgTask m_UINetMsgTask;
    private UIMsgLogin m_UINetMsgLogin;
    private UIMsgAllianceCastle m_MsgAllianceCastle;
    private UIMsgActivity m_UIMsgActivity;
    public static NetMgr Instance
    {
        get { return m_Instance; }
    }

    public UIMsgCastle UINetCastleMsg
    {
        get { return m_UICastleMsg; }
    }

    public UIMsgAlliance UINetAlliaceMsg
    {
        get { return m_UINetAlliaceMsg; }
    }

    public UIMsgMagic UINetMagicMsg
    {
        get { return m_UINetMagicMsg; }
    }

    public ProtoKingdomMgr UINetKingdomMap
    {
        get { return m_UINetKingdomMap; }
    }


    public UIMsgEmailNew UINetEmailMsgNew
    {
        get { return m_UINetEmailMsgNew; }
    }

    public UIMsgMassing UINetMassingMsg
    {
        get { return m_UINetMassingMsg; }
    }

	public UIMsgTask UINetMsgTask
	{
		get{return m_UINetMsgTask;}
	}
	
	public UIMsgLogin UINetMsgLogin
	{
		get { return m_UINetMsgLogin; }
	}

    public UIMsgAllianceCastle NetMsgAllianceCastle
    {
        get { return m_MsgAllianceCastle; }
    }

    public UIMsgActivity UIMsgActivity
    {
        get { return m_UIMsgActivity; }
    }

    //服务器时间
    public ulong ServerTime
    {
        // Estimates the current server time in whole seconds: the last server_time from a
        // heartbeat response plus the seconds elapsed since ServerTimeTick was stamped. Example: a
        // response carrying 1000 that arrives at Time.time 50 sets ServerTimeTick to 50; at
        // Time.time 57.8 the cast truncates 7.8 to 7, giving 1007. Before any heartbeat response
        // both parts are zero, so the result is the number of seconds since startup.
        get
        {
            ulong serverTime = mServerTime + (ulong)(Time.time - ServerTimeTick);
            Log.W("get ServerTime () ServerTime={0}", serverTime);
            return serverTime;
        }
        // Private, so only the heartbeat responses move the base value. They must refresh
        // ServerTimeTick in the same step, or the getter adds elapsed time measured from the old
        // anchor to the new base.
        private set
        {
            mServerTime = value;
        }
    }


    /// <summary>
    /// Registers the singleton before anything else, so NetMgr.Instance is already available while
    /// the rest of startup runs.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;

        // Starts reading url.txt. The try block only logs an exception raised while starting the
        // coroutine; startup then continues with the default address fields.
        try
        {
            StartCoroutine(LoadLoginUrl());
        }
        catch (System.Exception e)
        {
            Log.W(e.Message);
        }
        


        m_UICastleMsg = new UIMsgCastle();
        m_UINetAlliaceMsg = new UIMsgAlliance();
        m_UINetMagicMsg = new UIMsgMagic();
        m_UINetKingdomMap = new ProtoKingdomMgr();
        m_UINetMassingMsg = new UIMsgMassing();
        m_UINetMsgTask = new UIMsgTask();
        m_UINetMsgLogin = new UIMsgLogin();
        m_MsgAllianceCastle = new UIMsgAllianceCastle();
        m_UINetEmailMsgNew = new UIMsgEmailNew();
        m_UIMsgActivity = new UIMsgActivity();
        // Both stamps start out equal, so Checknet treats the link as silent unless something
        // refreshes lastRecvTimeTick before its first run.
        lastRecvTimeTick = ConvertDateTimeInt(System.DateTime.Now);
        checkTimeTick = lastRecvTimeTick;
    }
    public const float LOGIN_TIME_OUT = 20f;
    private const uint waitTime = 3000;
    public bool loginServer_DnsSucceed = false; //登陆服务器dns解析
    public bool gameServer_DnsSucceed = false;  //游戏服务器dns解析
    private SocketConnect loginServerConnect;   //登录服务器连接
    private SocketConnect gameServerConnect;    //游戏服务器连接
    /// <summary>
    /// Default login address; LoadLoginUrl replaces it, or ServerDNS, when url.txt supplies a
    /// usable line.
    /// </summary>
    public string LoginServerIp = "203.0.113.10"; //登录服务器地址
    public int LoginPort = 27003;                 //登录服务器端口
    /// <summary>
    /// Only IPv4 is ever assigned to this field in the shown code, and Reset restores that value.
    /// </summary>
    public AddressFamily ipType = AddressFamily.InterNetwork;           //地址类型
    string session_key = string.Empty;      //登录会话key
    string gateServerIP = string.Empty;     //游戏服务器IP
    /// <summary>
    /// Seconds of send inactivity after which HeartBeatCoroutine sends a heartbeat of its own.
    /// </summary>
    private const float heatBeat_Maxtime = 30;      //与Server通信间隔(心跳):30秒
    private const float InteractionTime_Maxtime = 12;      //发送交互消息后  12秒无回应则弹框
    /// <summary>
    /// Time.time at which the last heartbeat response arrived; the ServerTime getter measures
    /// elapsed seconds from this anchor.
    /// </summary>
    public float ServerTimeTick = 0.0f;       //与服务器连接维护间隔(Update时间计数器)
    public static string ServerDNS = "login.server.example";
    /// <summary>
    /// True while the login server is the active connection. Update and SendMsgDirect use it to
    /// choose which SocketConnect gets outgoing packets, and Update uses it to choose which
    /// handshake to send.
    /// </summary>
    public bool IsLoginServerConnect = false;      //是不是连接登录服务器
    /// <summary>
    /// Marks a session restarted by ReconnectServer, so a successful login continues with
    /// ReconnectGameServer instead of ConnectToGameServer. Only Reset clears it.
    /// </summary>
    private bool isReconnectServer = false;
    ulong user_id = 0;                    //用户id
    uint kingdom = 0;                      //国家id
    int gateServerPort = 0;                //游戏服务器端口

    /// <summary>
    /// Holds the current time until Login_ResponseEx replaces it with the server's registration
    /// time; LastLoginTime below works the same way.
    /// </summary>
    internal System.DateTime RegTime = System.DateTime.Now.ToLocalTime();
    internal DateTime LastLoginTime = System.DateTime.Now.ToLocalTime();
    private int HeartBeatfreq = 4;                        //每4秒发一条心跳
    private int checkfreq = 10;                           //10秒检测网络状态
    /// <summary>
    /// Number of automatic reconnects Checknet may try before it shows a dialog. Start, Reset, a
    /// successful game-server login and the retry button all copy it into reconnectGameserver.
    /// </summary>
    private int ReconnectGameserverTimes = 4;             //有返回时重连游戏服务器的次数  4
    /// <summary>
    /// Whole seconds from ConvertDateTimeInt. It is refreshed whenever a packet arrives or is
    /// processed and before each handshake, and Checknet compares it with checkTimeTick.
    /// </summary>
    ulong lastRecvTimeTick = 0; //上一次接收时间
    ulong checkTimeTick = 0;    //网络检测时间
    /// <summary>
    /// Remaining automatic reconnects, counted down by Checknet; at zero, the next silent check
    /// shows a dialog instead of reconnecting.
    /// </summary>
    int reconnectGameserver = 0;  //重连游戏服务器
    private ulong mServerTime = 0;               //服务器时间

    private string device_name;                 //设备唯一标识
    /// <summary>
    /// Stops disconnect dialogs from stacking: every place that opens one checks and sets this
    /// flag, and the restart callbacks clear it.
    /// </summary>
    public bool ReConnectPopUp_Opend = false;   //网络断开弹框显示是否打开
    /// <summary>
    /// Keeps OnNetDisConnected from reopening the wait popup and dispatching the disconnect event
    /// again on every failed attempt. It is cleared when a reconnect succeeds or a new dialog round
    /// begins.
    /// </summary>
    private bool notifyNetDisconnected = false; //网络断开弹框是否已弹出

    //接受消息队列
    private Queue<MessagePacket> receiveQueue = new Queue<MessagePacket>();
    //发送消息队列
    private Queue<MessagePacket> sendQueue = new Queue<MessagePacket>();
    //发送消息暂存字典， int为收应答使用的 protocolID
    public Dictionary<int, MessagePacket> sendCatch = new Dictionary<int, MessagePacket>();

    /// <summary>
    /// Log lines queued by EnqueueNetlogString and written one per frame by Update. This queue uses
    /// the receiveQueue lock rather than a lock of its own.
    /// </summary>
    private Queue<string> netLogQueue = new Queue<string>();

    //登录用的名子
    public string userName = string.Empty;
    //登录服务器传来的IP
    public string userIP = string.Empty;

    /// <summary>
    /// Set once LoadLoginUrl has taken an address from url.txt.
    /// </summary>
    internal bool IsLoadUrl = false;
    /// <summary>
    /// Chooses how the connect and reconnect methods reach servers: true uses the stored address
    /// strings directly, false resolves them as host names through DNS_Process.
    /// </summary>
    internal bool IsIp = false;
    //属于是否有WWW的可能性比较小，只是以防万一！！！
    IEnumerator LoadLoginUrl()
    {
        // On iOS the file is read directly from the Raw folder. On other platforms it is loaded
        // through WWW from the package's assets, and the coroutine stops after logging if that
        // load reports an error.
        string file = string.Empty;
        string[] txt = null;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            file = Application.dataPath + "/Raw//url.txt";
            txt = System.IO.File.ReadAllLines(file, System.Text.Encoding.UTF8);
        }
        else
        {
            file = "jar:file://" + Application.dataPath + "!/assets/" + "url.txt";
            WWW www = new WWW(file);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
                yield break;
            }
            // Splitting on CR and LF separately leaves an empty entry between each CRLF pair; the
            // empty-line check below skips those entries.
            txt = www.text.Split(new char[] { '\r', '\n' });
        }

        if (txt != null && txt.Length > 0)
        {
            bool ismul = false;
            foreach (string line in txt)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                if (line.StartsWith("//"))
                {
                    continue;
                }
                if (line.StartsWith("--"))
                {
                    continue;
                }
                if (line.StartsWith("/*"))
                {
                    ismul = true;
                    continue;
                }
                if (ismul && line.EndsWith("*/"))
                {
                    ismul = false;
                    continue;
                }
                if (ismul)
                {
                    continue;
                }

                // Each remaining line is read as host:port, and every accepted line overwrites the
                // previous one, so the last line wins. A line without a colon makes parts[1]
                // throw, and a non-numeric port makes int.Parse throw.
                string[] parts = line.Split(new char[] { ':' });
                // A first part that matches reg is stored as the login IP with IsIp set. Anything
                // else is stored as the DNS name to resolve later.
                if (reg.IsMatch(parts[0]))
                {
                    LoginServerIp = parts[0];
                    LoginPort = int.Parse(parts[1]);
                    IsIp = true;
                }
                else
                {
                    ServerDNS = parts[0];
                    LoginPort = int.Parse(parts[1]);
                    IsIp = false;
                }
                IsLoadUrl = true;
            }
        }
    }

    Regex reg = new Regex(@"\d+.\d+.\d+.\d+:\d+");

    /// <summary>
    /// Returns the connection state to a fresh session before a game restart. It clears the login
    /// results, timestamps and handshake flags and refills the reconnect count, but it leaves the
    /// SocketConnect objects, the queues and the address fields as they are.
    /// </summary>
    void Reset()
    {
        ipType = AddressFamily.InterNetwork;
        loginServer_DnsSucceed = false;  //登陆服务器dns解析
        gameServer_DnsSucceed = false;  //游戏服务器dns解析
        IsLoginServerConnect = false;  //是不是连接登录服务器
        isReconnectServer = false;  //是不是重连服务器
        user_id = 0;               //用户id
        kingdom = 0;                       //国家id
        session_key = string.Empty;      //登录会话key
        gateServerIP = string.Empty;     //游戏服务器IP
        gateServerPort = 0;          //游戏服务器端口
        ServerTimeTick = 0.0f;       //与服务器连接维护间隔(Update时间计数器)
        lastRecvTimeTick = 0;        //上一次接收时间
        checkTimeTick = 0;           //网络检测时间
        HeartBeatfreq = 4;           //心跳间隔
        checkfreq = 10;              //网络检测间隔
        reconnectGameserver = ReconnectGameserverTimes; //重连游戏服务器
        Log.W("Reset()  reconnectGameserver: {0}", reconnectGameserver);
        ReConnectPopUp_Opend = false;               //网络断开弹框显示是否打开
        notifyNetDisconnected = false;              //网络断开弹框是否已弹出
        checkTime = 0;                              //网络检测时间
        isConnectSuccess = false;                   //连接服务器是否成功

        // With these flags cleared, Update sends the version handshake and the game login again
        // the next time a connection reports success.
        issend_Build_Version_Request = false;       //是否发送过 Build_Version_Request
        issend_Build_LoginGameServ_Request = false;       //是否发送过 Build_LoginGameServ_Request
    }

    /// <summary>
    /// Fills the reconnect count and reads the device identifier that GetName falls back on when
    /// userName is empty.
    /// </summary>
    public void Start()
    {
        reconnectGameserver = ReconnectGameserverTimes;
        Log.W("Start()  reconnectGameserver: {0}", reconnectGameserver);
        device_name = SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// Closes whichever of the two connections has been created when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Log.W("======NetMgr  OnDestroy======");
        if (null != gameServerConnect)
        {
            gameServerConnect.CloseConnection();
        }

        if (null != loginServerConnect)
        {
            loginServerConnect.CloseConnection();
        }
    }

    /// <summary>
    /// Restores game state after the link comes back. It broadcasts EID_ReConnectSucceed and
    /// requests the current castle again, passing true as the second argument only when the city
    /// scene is showing. It also requests the chat history, the limited-activity info and the
    /// player attributes. Update calls it after a game login is queued while already in game, and
    /// so does a server status push with status 1.
    /// </summary>
    void OnNetReConnectSucceed()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_ReConnectSucceed, 1));

        //重新建立城市(并且刷新公民信息)或者显示公民信息
        NetMsgAllianceCastle.IsOpenTech = false;
        UINetCastleMsg.Send_Switch_City_Request(DataMgr.CCastleGuid, 
            (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)?true:false, true);

        //重新设置聊天记录
        ChatSytemData.Instance.Send_Chat_History_Request();

        //重连之后查询活动情况
        LimitActivitiesData.Instance.LimitActivitiesInfoRequest();
        //重连之后获取玩家信息
        DataMgr.Instance.GetPlayerAttr();

        Log.W("OnNetReConnectSucceed()");
    }

    /// <summary>
    /// Decides whether an automatic reconnect may follow a detected disconnect. During a forced
    /// guide step, or a guide drama with no guide running, it gives up: it zeroes the reconnect
    /// count, stops both timers, closes the game socket, stops the guide, shows a dialog and
    /// returns false. Otherwise it stops any non-forced guide and returns true so the caller
    /// reconnects; the first time in game it also opens the wait popup and dispatches
    /// EID_NetDisConnected.
    /// </summary>
    bool OnNetDisConnected()
    {
        Log.W("OnNetDisConnected()");
        if ((GuideMgr.Instance != null && GuideMgr.Instance.IsGuideing && GuideMgr.Instance.InForceGuild()) || (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing))
        {
            reconnectGameserver = 0;
            Log.W("OnNetDisConnected()  return false    reconnectGameserver: {0}", reconnectGameserver);
            CancelInvoke("HeartBeat");
            CancelInvoke("Checknet");
            if (null != gameServerConnect)
            {
                gameServerConnect.CloseConnection();
            }
            ReConnectPopUp_Opend = true;
            notifyNetDisconnected = false;
            GuideMgr.Instance.StopGuilde();
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            UIMgr.Instance.PopupDialog(Instance.InteractionTimeOnCallback, new string[] { I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_4") });
            return false;
        }
        else
        {
            if (GuideMgr.Instance.IsGuideing && !GuideMgr.Instance.InForceGuild())
            {
                GuideMgr.Instance.StopGuilde();
            }
            m_UICastleMsg.isSend_TrainOrTrap_Request = false;
            if (GameMgr.Instance.m_isEnterGame && !notifyNetDisconnected)
            {
                Log.W(" net disconnect!!!!!! notify!!");
                UIMgr.Instance.Close(EUIPage.UI_Popup);
                UIMgr.Instance.Open(EUIPage.UI_Popup, null);
                notifyNetDisconnected = true;

                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_NetDisConnected, 0));
                UINetCastleMsg.isUnlock = false;
            }
            Log.W("OnNetDisConnected()  return true    reconnectGameserver: {0}", reconnectGameserver);
            return true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Writes at most one queued net log line per frame.
        if (NetLogQueueCount() > 0)
        {
            string netLog = DequeueNetlogString();
            Log.W(netLog);
        }

        // Nothing is sent or processed until a connection reports success, through
        // isConnectSuccess or the static GameSocketConnect flag; packets queued earlier wait in
        // sendQueue.
        if (isConnectSuccess || GameSocketConnect.connectsucceed)
        {
            //玩家登录登录服务器服务器连接上以后
            if (IsLoginServerConnect && !issend_Build_Version_Request)
            {
                // Refreshing the receive stamp before the handshake means Checknet needs another
                // full silent interval before it reports a disconnect.
                lastRecvTimeTick = ConvertDateTimeInt(System.DateTime.Now);
                //开始协程计时器
                isStartHBeatCoroutine = true;
                Build_Version_Request();
                // The flag limits the version handshake to once per connection; ReconnectServer
                // and Reset clear it.
                issend_Build_Version_Request = true;
            }
            //玩家登录游戏服务器服务器连接上以后
            if ((!IsLoginServerConnect && !issend_Build_LoginGameServ_Request) || (GameSocketConnect.connectsucceed && !issend_Build_LoginGameServ_Request))
            {
                // The game login goes out once per connection, when the login server is no longer
                // active or GameSocketConnect reports success. If the player is already in game,
                // this counts as a reconnect, and OnNetReConnectSucceed runs as soon as the
                // request is queued, before its response arrives.
                lastRecvTimeTick = ConvertDateTimeInt(System.DateTime.Now);
                UIMgr.Instance.SetLodingPlayStart(lodingState.ConnectServier);
                Build_LoginGameServ_Request();
                issend_Build_LoginGameServ_Request = true;

                UIMgr.Instance.Close(EUIPage.UI_Popup);
                if (GameMgr.Instance.m_isEnterGame)
                {
                    notifyNetDisconnected = false;
                    OnNetReConnectSucceed(); 
                }
                Log.W("Update() net Reconnect Succeed!!!");
            }

            // Sends one queued packet per frame to the connection chosen by IsLoginServerConnect.
            // A send exception stops the heartbeat and check timers and shows the retry dialog
            // once, guarded by ReConnectPopUp_Opend.
            if (sendQueue.Count > 0)
            {
                if (IsLoginServerConnect)
                {
                    try
                    {
                        loginServerConnect.SendMsg(sendQueue.Dequeue());
                    }
                    catch (System.Exception)
                    {
                        Log.D("net disconnect! sendQueue");
                        CancelInvoke("HeartBeat");
                        CancelInvoke("Checknet");
                        if (!ReConnectPopUp_Opend)
                        {
                            ReConnectPopUp_Opend = true;
                            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
							UIMgr.Instance.PopupDialog(InteractionTimeOnCallback,  new string[] { I18N.T("btn_error_3"), I18N.T("btn_error_2"), I18N.T("btn_error_1"), I18N.T("btn_error_4") });
                        }
                    }
                }
                else
                {
                    try
                    {
                        gameServerConnect.SendMsg(sendQueue.Dequeue());
                    }
                    catch (System.Exception)
                    {
                        Log.D("net disconnect! sendQueue");
                        CancelInvoke("HeartBeat");
                        CancelInvoke("Checknet");
                        if (!ReConnectPopUp_Opend)
                        {
                            ReConnectPopUp_Opend = true;
                            GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
							UIMgr.Instance.PopupDialog(InteractionTimeOnCallback,  new string[] { I18N.T("btn_error_3"), I18N.T("btn_error_2"), I18N.T("btn_error_1"), I18N.T("btn_error_4") });
                        }
                    }
                }
            }

            //  消息收发之间增加一个间隔，降低收发消息频率，防止一次处理太多消息,或服务器发送时过载
            if (DequeueCount() > 0)
            {
                // Handles one received packet per frame; any backlog drains over the following
                // frames.
                MsgProcessing(DequeueReceiveQueue());
            }

            // Packets buffered by GameSocketConnect are handled too, also one per frame, through
            // the same dispatch.
            if (GameSocketConnect.connectsucceed && GameSocketConnect.GetMsgSize() > 0)
            {
                Log.W("GameSocketConnect.GetMsgSize():{0}", GameSocketConnect.GetMsgSize());
                MsgProcessing(GameSocketConnect.GetMsg());
            }

            //关闭协程计时器
            if (isStartHBeatCoroutine && !isReconnectServer)
            {
                isStartHBeatCoroutine = false;
            }
        }

            
    }

    public void ShutDownNetManager()
    {
    }

    public void CloseLoginServerConnect()
    {
        Log.D("======关闭ConnectLoginServer======");
        loginServerConnect.CloseConnection();
    }

    /// <summary>
    /// 连接登录Server
    /// </summary>
    public void ConnectToLoginServer(string ip, int port, AddressFamily ipType)
    {
        // With IsIp, the ip, port and ipType arguments are used as given. Otherwise ServerDNS is
        // resolved and LoginPort is used, so the port argument plays no part. A failed resolve
        // still connects, to the fallback address DNS_Process returns, and leaves
        // loginServer_DnsSucceed false so a later ReconnectServer resolves again.
        Log.W("ConnectToLoginServer  LoginServerIp={0} LoginServerPort={1} IPType={2}", ip, port, ipType);
        if (NetMgr.Instance.IsIp)
        {
            loginServer_DnsSucceed = true;
            loginServerConnect = new SocketConnect("LoginSvr", ip, port, ipType, NetMgr.Instance);
        }
        else
        {
            string ipstr = "192.168.1.1";
            AddressFamily AddFam = AddressFamily.InterNetwork;
            loginServer_DnsSucceed = DNS_Process(ServerDNS, out ipstr, out AddFam);
            LoginServerIp = ipstr;
            Log.W("ConnectToLoginServer  loginIpaddr={0} LoginPort={1} iPType_tmp={2}", ipstr, LoginPort, AddFam);

            loginServerConnect = new SocketConnect("LoginSvr", ipstr, LoginPort, AddFam, NetMgr.Instance);
        }

        // Marks the login server as active and the connection as not yet successful, so Update
        // waits for success and then sends the version handshake.
        IsLoginServerConnect = true;
        isConnectSuccess = false;

        loginServerConnect.StartConnect();

        // Cancelling first keeps repeated calls from stacking duplicate invocations. HeartBeat
        // then starts at once, and Checknet first runs after 10 seconds and then every checkfreq
        // seconds.
        CancelInvoke("HeartBeat");
        CancelInvoke("Checknet");

        InvokeRepeating("HeartBeat", 0, HeartBeatfreq);
        InvokeRepeating("Checknet", 10, checkfreq);
    }

    /// <summary>
    /// Second connection step, called from Login_ResponseEx. It closes the login socket and
    /// connects to the gate address stored by that response; if the address or port is missing, it
    /// logs and returns with no connection open.
    /// </summary>
    public void ConnectToGameServer()
    {
        // Clearing IsLoginServerConnect before connecting sends later packets to the game socket
        // and makes Update send the game login once the new connection succeeds.
        IsLoginServerConnect = false;
        isConnectSuccess = false;
        loginServerConnect.CloseConnection();
        if (gateServerIP != string.Empty && gateServerPort != 0)
        {
            Log.W("ConnectToGameServer  GateServerIP={0} GateServerPort={1}", gateServerIP, gateServerPort);
            CreateGameServerConnect();
            gameServerConnect.StartConnect();
        }
        else
        {
            Log.E("未获取到游戏服务器地址或端口");
            return;
        }
    }

    /// <summary>
    /// 握手协议
    /// </summary>
    void Build_Version_Request()
    {
        ReqBuildVersion(null);
    }

    /// <summary>
    /// 握手请求
    /// </summary>
    void ReqBuildVersion(CoreEvent<int> arg)
    {
        // Sends version 1000 with GetDeviceInfo as client_info, which replaces the placeholder
        // assigned just before. Its response carries the challenge that the login request needs.
        Log.W("Build_Version_Request()");
        byte[] msgBody = null;
        c2s_version_request ssr = new c2s_version_request();
        ssr.version = 1000;
        ssr.client_info = "{}";
        ssr.client_info = GetDeviceInfo();

        msgBody = Serialize.GetProtocolBuffer<c2s_version_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_Version_Request, msgBody, Version_Response);
    }

    /// <summary>
    /// 握手响应
    /// </summary>
    void Version_Response(byte[] msg)
    {
        // A zero error_code continues the login chain with the returned challenge. Any other code
        // stops both timers and shows a dialog whose callback restarts the game only when it
        // reports 1.
        s2c_version_response versionRsp = Serialize.Gamelogic_Deserialize<s2c_version_response>(msg);
        if (versionRsp.error_code == 0)
        {
            string challenge = versionRsp.challenge;
            //登陆
            Build_Login_RequestEx(challenge);
        }
        else
        {
            CancelInvoke("HeartBeat");
            CancelInvoke("Checknet");
            UIMgr.Instance.PopupDialog(InteractionTimeOnCallback, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_51") });
        }
    }

    void terminationGame(int ret)
    {
        // Quits the application whatever ret holds.
        Application.Quit();
    }

    /// <summary>
    /// Always returns 0 in the shown code, so both login requests take GetName's user-name or
    /// device path.
    /// </summary>
    uint BuildType()
    {
        //直接
        return 0;
    }

    /// <summary>
    /// 获取玩家名
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    string GetName(uint Type)
    {
        // Type 0 gives userName, or the device identifier from Start when userName is empty. Type
        // 1 gives a fixed label, and any other type gives an empty string.
        string name = string.Empty;
        switch (Type)
        {
            case 0:
                if(userName == string.Empty )
                {
                    name = device_name;
                    
                }
                else
                {
                    name = userName;
                }
                break;

            case 1:
                name = "平台账户";
                break;
        }
        return name;
    }

    public void ReconnectServer()
    {
        // Restarts the whole session from the login server. It clears both handshake flags so
        // Update repeats the version check and the login, closes the game socket and reopens the
        // login socket. Because isReconnectServer is set, the later login response calls
        // ReconnectGameServer.
        Log.W("ReconnectServer()");
        isReconnectServer = true;
        IsLoginServerConnect = true;
        isConnectSuccess = false;
        issend_Build_Version_Request = false;
        issend_Build_LoginGameServ_Request = false;
        if (gameServerConnect != null)
        {
            gameServerConnect.CloseConnection();
        }

        if (IsLoginServerConnect)
        {
            Log.W("Reconnect LoginServer !!");
            CloseLoginServerConnect();
            // The address is resolved again only when the previous resolve failed; otherwise the
            // SocketConnect keeps its last address and only rebuilds its socket.
            if (!loginServer_DnsSucceed)
            {
                if (NetMgr.Instance.IsIp)
                {
                    loginServer_DnsSucceed = true;
                    loginServerConnect.SetNetInfo(LoginServerIp, LoginPort, AddressFamily.InterNetwork);
                }
                else
                {
                    string ipstr = "192.168.1.1";
                    AddressFamily AddFam = AddressFamily.InterNetwork;
                    loginServer_DnsSucceed = DNS_Process(ServerDNS, out ipstr, out AddFam);
                    LoginServerIp = ipstr;
                    loginServerConnect.SetNetInfo(ipstr, LoginPort, AddFam);
                }
                
            }
            // BuildSocket runs after CloseConnection, so the same SocketConnect has a fresh socket
            // before StartConnect.
            loginServerConnect.BuildSocket();
            loginServerConnect.StartConnect();
        }
        else
        {
            Log.W("Reconnect gameServer !!");
            gameServerConnect.CloseConnection();
            if (!gameServer_DnsSucceed)
            {
                if (NetMgr.Instance.IsIp)
                {
                    gameServer_DnsSucceed = true;
                    gameServerConnect.SetNetInfo(gateServerIP, gateServerPort, AddressFamily.InterNetwork);
                }
                else
                {
                    string ipstr = "192.168.1.1";
                    AddressFamily AddFam = AddressFamily.InterNetwork;
                    gameServer_DnsSucceed = DNS_Process(gateServerIP, out ipstr, out AddFam);
                    gameServerConnect.SetNetInfo(ipstr, gateServerPort, AddFam);
                }

            }
            gameServerConnect.BuildSocket();
            gameServerConnect.StartConnect();
        }
    }

    /// <summary>
    /// Resolves a host name and returns the last IPv4 address in the result list, always reporting
    /// InterNetwork. A list with no IPv4 entry leaves this_ipa null, and the exception that follows
    /// is caught along with any DNS failure. In that case the out values get the fallback address
    /// and the result is false, which callers store in their DnsSucceed flag so a later reconnect
    /// resolves again.
    /// </summary>
    bool DNS_Process(string serverDNS, out string serverIp, out AddressFamily iPType)
    {
        bool DnsOk = true;
        IPAddress this_ipa = null;
        try
        {
            IPAddress[] mIpList = System.Net.Dns.GetHostAddresses(serverDNS);
            foreach (IPAddress ipa in mIpList)
            {
                Log.W("DNS_Process IPAddress: " + ipa.ToString());
                if (ipa.AddressFamily == AddressFamily.InterNetwork)
                {
                    this_ipa = ipa;
                }
            }
            
            serverIp = this_ipa.ToString();
            iPType = AddressFamily.InterNetwork;
            Log.W("DNS_Process GetHostAddresses succeed! Server IPAddress:{0}, ipType:{1}, ", serverIp, iPType);
        }
        catch (Exception e)
        {
            serverIp = "192.168.1.1";
            iPType = AddressFamily.InterNetwork;
            DnsOk = false;
            Log.W("DNS_Process GetHostAddresses failed!");
        }

        return DnsOk;
    }

    /// <summary>
    /// Builds the game-server SocketConnect without starting it. With IsIp it uses gateServerIP
    /// directly as an IPv4 address; otherwise it resolves gateServerIP as a host name and records
    /// whether that worked.
    /// </summary>
    private void CreateGameServerConnect()
    {
        Log.W("CreateGameServerConnect  GateServerIP={0} GateServerPort={1}", gateServerIP, gateServerPort);
        string ipstr = "192.168.1.1";
        AddressFamily AddFam = AddressFamily.InterNetwork;
        if (NetMgr.Instance.IsIp)
        {
            gameServer_DnsSucceed = true;
            gameServerConnect = new SocketConnect("GameSvr", gateServerIP, gateServerPort, AddFam, NetMgr.Instance);
        }
        else
        {
            gameServer_DnsSucceed = DNS_Process(gateServerIP, out ipstr, out AddFam);
            gameServerConnect = new SocketConnect("GameSvr", ipstr, gateServerPort, AddFam, NetMgr.Instance);
        }
    }

    public void ReconnectGameServer()
    {
        // Used after a login made during ReconnectServer: it switches to the game server with the
        // new gate address. It creates the connection if none exists; otherwise it resolves again
        // only after a failed resolve and rebuilds the socket. Only the game-login flag is
        // cleared, so Update sends the game login again without repeating the version handshake.
        loginServerConnect.CloseConnection();
        IsLoginServerConnect = false;
        isConnectSuccess = false;
        issend_Build_LoginGameServ_Request = false;
        loginServerConnect.CloseConnection();
        if (gameServerConnect == null)
        {
            CreateGameServerConnect();
            gameServerConnect.StartConnect();
            return;
        }
        Log.W("Reconnect gameServer !!");

        if (!gameServer_DnsSucceed)
        {
            if (NetMgr.Instance.IsIp)
            {
                gameServer_DnsSucceed = true;
                gameServerConnect.SetNetInfo(gateServerIP, gateServerPort, AddressFamily.InterNetwork);
            }
            else
            {
                string ipstr = "192.168.1.1";
                AddressFamily AddFam = AddressFamily.InterNetwork;
                gameServer_DnsSucceed = DNS_Process(gateServerIP, out ipstr, out AddFam);
                gameServerConnect.SetNetInfo(ipstr, gateServerPort, AddFam);
            }
            
        }
        gameServerConnect.CloseConnection(); //关闭socket
        gameServerConnect.BuildSocket(); //重新建立连接
        gameServerConnect.StartConnect();
    }

    public void SendMessageToGameSvr(int proid, byte[] msgbody, NetCall nc = null)
    {
        // Wraps an id, a body and an optional response callback into a MessagePacket and queues
        // it. Whatever the name says, Update sends it to whichever connection is active when it is
        // dequeued, which is the login server during the handshake.
        MessagePacket mpkg = new MessagePacket(proid, msgbody, nc);

        Log.W("SendMessageToGameSvr:{0}", mpkg.protocolID);

        AppendSendQueue(mpkg);
    }
    /// <summary>
    /// 发送消息到发送队列
    /// </summary>
    /// <param name="msg"></param>

    public void AppendSendQueue(MessagePacket msg)
    {
        // A null packet is ignored. A queued one zeroes both idle counters, so any outgoing
        // message puts off the coroutine heartbeat.
        if (msg != null)
        {
            sendQueue.Enqueue(msg);

            heatBeat_losetime = 0;
            Interaction_losetime = 0;
            isStartItimeCoroutine = true;
        }
    }

    /// <summary>
    /// 消息直接发送
    /// </summary>
    public void SendMsgDirect(MessagePacket msg)
    {
        // Sends at once on the active connection, skipping sendQueue and the idle counters, and
        // handles a failure the same way Update does.
        if (IsLoginServerConnect)
        {
            try
            {
                loginServerConnect.SendMsg(msg);
            }
            catch (System.Exception)
            {
                Log.D("net disconnect! sendQueue");
                CancelInvoke("HeartBeat");
                CancelInvoke("Checknet");
                if (!ReConnectPopUp_Opend)
                {
                    ReConnectPopUp_Opend = true;
                    GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
					UIMgr.Instance.PopupDialog(InteractionTimeOnCallback,new string[] {I18N.T("btn_error_3"), I18N.T("btn_error_2"), I18N.T("btn_error_1"), I18N.T("btn_error_4") });
                }
            }
        }
        else
        {
            try
            {
                gameServerConnect.SendMsg(msg);
            }
            catch (System.Exception)
            {
                Log.D("net disconnect! sendQueue");
                CancelInvoke("HeartBeat");
                CancelInvoke("Checknet");
                if (!ReConnectPopUp_Opend)
                {
                    ReConnectPopUp_Opend = true;
                    GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
					UIMgr.Instance.PopupDialog(InteractionTimeOnCallback,new string[] {I18N.T("btn_error_3"), I18N.T("btn_error_2"), I18N.T("btn_error_1"), I18N.T("btn_error_4") });
                }
            }
        }
    }

    /// <summary>
    /// 消息接收队列操作
    /// </summary>
    public MessagePacket DequeueReceiveQueue()
    {
        MessagePacket mp = null;
        // Every access to receiveQueue and netLogQueue takes this one SyncRoot lock, so
        // OnReceiveMessage and EnqueueNetlogString can add entries while Update removes them.
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            // Dequeue throws on an empty queue, so Update checks DequeueCount before calling this.
            mp = receiveQueue.Dequeue();
        }
        return mp;
    }

    public int DequeueCount()
    {
        int count;
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            count = receiveQueue.Count;
        }
        return count;
    }

    /// <summary>
    /// Entry point for incoming packets: it enqueues the packet under the lock and stamps
    /// lastRecvTimeTick. Arrival alone therefore counts as activity for Checknet, even before
    /// Update handles the packet.
    /// </summary>
    public void OnReceiveMessage(MessagePacket mp)
    {
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            receiveQueue.Enqueue(mp);
        }
        lastRecvTimeTick = ConvertDateTimeInt(System.DateTime.Now);
    }

    public string DequeueNetlogString()
    {
        string logStr = string.Empty;
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            // Throws when the queue is empty, like the receive queue; Update checks
            // NetLogQueueCount first.
            logStr = netLogQueue.Dequeue();
        }

        return logStr;
    }

    public int NetLogQueueCount()
    {
        int count;
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            count = netLogQueue.Count;
        }

        return count;
    }


    #region Method

    /// <summary>
    /// 返回原IP地址，地址类型固定为ipv4
    /// </summary>
    /// <returns></returns>
    public bool GetIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        // Passes the address through unchanged, always reports IPv4 and always returns true.
        bool result = true;
        newServerIp = serverIp;
        mIPType = AddressFamily.InterNetwork;

        Log.W("Func GetIPType newServerIp=" + newServerIp);
        Log.W("Func GetIPType mIPType=" + mIPType);
        return result;
    }
    #endregion
    public void EnqueueNetlogString(string logStr)
    {
        lock (((System.Collections.ICollection)receiveQueue).SyncRoot)
        {
            netLogQueue.Enqueue(logStr);
        }
    }
    //转换成秒数
    public static ulong ConvertDateTimeInt(System.DateTime time)
    {
        // Converts the 1970-01-01 epoch to local time and subtracts it from the given local time,
        // giving whole seconds with the fraction truncated. Example: a time 90.7 seconds past that
        // point gives 90. The same value stamps heartbeats and the receive times Checknet
        // compares, so activity within one second does not register as a change.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区

        ulong timeStamp = (ulong)(time - startTime).TotalSeconds;

        return timeStamp;
    }

    private void HeartBeat()
    {
        // Runs every HeartBeatfreq seconds; each reply refreshes the receive stamp and the server
        // clock.
        ulong localTime = ConvertDateTimeInt(DateTime.Now);
        c2s_heartbeat_request(localTime);
    }

    /// <summary>
    /// Runs every checkfreq seconds. If lastRecvTimeTick has not moved since the previous check,
    /// nothing arrived in that interval. With reconnects left, it asks OnNetDisConnected and, if
    /// allowed, spends one on ReconnectServer. With none left, it stops the timers and shows one
    /// dialog: a restart dialog in game, or the restart-or-retry dialog before entering. Example: a
    /// count of 4 lets four silent checks reconnect, and the fifth shows the dialog.
    /// </summary>
    private void Checknet()
    {
        Log.W("Check  net");
        Log.W("checkTimeTick:{0}", checkTimeTick);
        Log.W("lastRecvTimeTick:{0}", lastRecvTimeTick);
        if (checkTimeTick == lastRecvTimeTick)
        {
            Log.W("Checknet() net disconnect!!!!!!");
            if (reconnectGameserver <= 0)
            {
                Log.W("Checknet() net Reconnect default!!!!!!reconnectGameserver <= 0");
                Log.W("Checknet()  reconnectGameserver: {0}", reconnectGameserver);
                CancelInvoke("HeartBeat");
                CancelInvoke("Checknet");
                if (!ReConnectPopUp_Opend)
                {
                    ReConnectPopUp_Opend = true;
                    notifyNetDisconnected = false;
                    GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
                    // 已进入游戏中，则默认重连
                    if (GameMgr.Instance.m_isEnterGame)
                    {
                        UIMgr.Instance.PopupDialog(Instance.InteractionTimeOnCallback, new string[] { I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_1") });
                    }
                    else
                    {
                        UIMgr.Instance.PopupDialog(BtnConnectSeventTimedOutCallBack2, new string[] { I18N.T("btn_error_3"), I18N.T("loading_tips_1039"), I18N.T("loading_tips_1038"), I18N.T("loading_tips_1037") });
                    }
                }
            }
            else
            {
                bool IsReConnect = OnNetDisConnected();
                if (IsReConnect)
                {
                    reconnectGameserver--;
                    Log.W("Checknet()  reconnectGameserver: {0}", reconnectGameserver);
                    ReconnectServer();

                }
                
            }
        }
        else
        {
            // Activity was seen: this stamp is kept so the next check can tell whether anything
            // newer has arrived.
            checkTimeTick = lastRecvTimeTick;
        }
    }

    /// <summary>
    /// Handles the pre-game timeout dialog. A value of 1 resets state and restarts the game. A
    /// value of 0 refills the reconnect count, restarts both timers with an immediate first check,
    /// and reconnects if OnNetDisConnected allows it. Other values do nothing.
    /// </summary>
    void BtnConnectSeventTimedOutCallBack2(int ret)
    {
        if (ret == 1)
        {
            Log.W("BtnConnectSeventTimedOutCallBack2()   Reset() reconnectGameserver: {0}", reconnectGameserver);
            Reset();
            GameMgr.Instance.RestartGame();
            ReConnectPopUp_Opend = false;
            if (GuideDramaAmendMgr.Instance)
            {
                GuideDramaAmendMgr.Instance.restart();
            }
        }
        else if (ret == 0)       //重连
        {
            reconnectGameserver = ReconnectGameserverTimes;  //重连给4次机会
            Log.W("BtnConnectSeventTimedOutCallBack2()  reconnectGameserver: {0}", reconnectGameserver);
            CancelInvoke("HeartBeat");
            CancelInvoke("Checknet");
            InvokeRepeating("HeartBeat", 0, HeartBeatfreq);
            InvokeRepeating("Checknet", 0, checkfreq);
            ReConnectPopUp_Opend = false;
            notifyNetDisconnected = false;
            bool IsReConnect = OnNetDisConnected();
            if (IsReConnect)
            {
                ReconnectServer();
            }
        }
    }

    /// <summary>
    /// Cleared whenever a new connection starts; Update sends nothing and runs no handshake until
    /// this flag, or GameSocketConnect.connectsucceed, is true.
    /// </summary>
    public bool isConnectSuccess = false;  //连接服务器是否成功
    public int checkTime = 0;  //网络检测时间

    private bool issend_Build_Version_Request = false;       //是否发送过 Build_Version_Request
    private bool issend_Build_LoginGameServ_Request = false;       //是否发送过 Build_LoginGameServ_Request
    public bool isConnectSeventTimedOut = false;

    /// <summary>
    /// Seconds counted by HeartBeatCoroutine; AppendSendQueue sets it back to 0 whenever a packet
    /// is queued.
    /// </summary>
    private float heatBeat_losetime = 0;   //超时时间
    private bool isStartHBeatCoroutine = false;   //开启协程计时
    /// <summary>
    /// Adds one per second until heatBeat_losetime reaches heatBeat_Maxtime, then sends a heartbeat
    /// and resets the count. Since AppendSendQueue zeroes the count, this heartbeat goes out only
    /// after 30 seconds with nothing queued.
    /// </summary>
    private IEnumerator HeartBeatCoroutine()
    {
        while (heatBeat_losetime < heatBeat_Maxtime)
        {
            yield return new WaitForSeconds(1);
            heatBeat_losetime++;
        }

        ulong curTime = ConvertDateTimeInt(DateTime.Now);
        c2s_heartbeat_request(curTime);
        StopCoroutine("HeartBeatCoroutine");
        heatBeat_losetime = 0;
        isStartHBeatCoroutine = true;
    }

    public void InteractionTimeOnCallback(int ret)
    {
        // Callback for the disconnect dialogs. Only 1 acts: it resets state, restarts the game and
        // restarts the guide drama if that manager exists. Any other value does nothing here.
        if (ret == 1)
        {
            Reset();
            GameMgr.Instance.RestartGame();
            ReConnectPopUp_Opend = false;
            if (GuideDramaAmendMgr.Instance)
            { 
                GuideDramaAmendMgr.Instance.restart(); 
            }
        }
    }

    public void RestartGameCallback(int ret)
    {
        // Restart path that runs whatever value the dialog reports.
        Reset();
        GameMgr.Instance.RestartGame();
        ReConnectPopUp_Opend = false;
        GuideDramaAmendMgr.Instance.restart();
    }
    public string SetGenTime(uint _genTime)
    {
        // Formats a seconds count as year_month_day_hour:minute:second followed by a space. It
        // adds the seconds and 8 hours to the parsed start time, then pads each field through
        // GetTimeString. Example: _genTime 65 adds one minute and five seconds, so the minute and
        // second fields read 01 and 05.
        System.DateTime GetGenTime;
        string timeString;
        System.DateTime nowTime = System.DateTime.Now;
        System.DateTime startTimer = System.DateTime.Parse(nowTime.ToString("1970-01-01 00:00:00"));
        GetGenTime = startTimer.AddSeconds(_genTime).AddHours(8);
        timeString = GetTimeString(GetGenTime.Year) + "_" + GetTimeString(GetGenTime.Month) + "_" + GetTimeString(GetGenTime.Day) + "_" + GetTimeString(GetGenTime.Hour) + ":" + GetTimeString(GetGenTime.Minute) + ":" + GetTimeString(GetGenTime.Second) + " ";
        return timeString;
    }
    string GetTimeString(int _time)
    {
        // Pads values below 10 with a leading zero: 7 becomes 07, while 12 stays 12.
        string number;
        if (_time >= 10)
        {
            number = _time.ToString();
        }
        else
        {
            number = "0" + _time.ToString();
        }

        return number;
    }

    /// <summary>
    /// 网络消息总处理
    /// </summary>
    /// <param name="mp"></param>
    public  void MsgProcessing(MessagePacket mp)
    {
        // Packets with protocol id 0 are logged as errors and dropped. Any other id is dispatched,
        // and lastRecvTimeTick is refreshed after its handler returns.
        if (mp.protocolID != 0)
        {
            ProcessReceiveMsg(mp);
            lastRecvTimeTick = ConvertDateTimeInt(DateTime.Now);
        }
        else
        {
            Log.E(String.Format("ReceiveErrorMsg   protocolID:{0}", 0));
        }
    }

    /// <summary>
    /// 整理消息应答，找到消息对应的应答函数并调用
    /// </summary>
    /// <param name="mp"></param>
    public  void ProcessReceiveMsg(MessagePacket mp)
    {
        // Matches responses to requests by id: a response whose id is one more than a request's id
        // finds that request in sendCatch under id minus one. Example: response 101 looks up key
        // 100 and runs its callback with the body, or the packet's own Notify_byServer if the
        // request had no callback; key 100 is then removed. Packets with no match are server
        // pushes.
        Log.W("ProcessReceiveMsg  protocolID:{0}", mp.protocolID);
        MessagePacket sendPkg = null;

        if (sendCatch.TryGetValue(mp.protocolID - 1, out sendPkg))
        {
            if (sendPkg.callBack != null)
            {
                sendPkg.callBack(mp.buffer);
                Log.W("newMp.callBack(mp.buffer)!!!! protocolID:{0}", mp.protocolID);
            }
            else
            {
                Log.W("Receive_Response_No_callBack!!!! protocolID:{0}", mp.protocolID);
                mp.Notify_byServer(mp);
            }

            RemoveMsgFormCatch(mp.protocolID - 1);
        }
        else
        {
            Log.W("mp.Notify_byServer(mp) 下推消息!!!  protocolID:{0}", mp.protocolID);
            // A server status push is handled here instead of by Notify_byServer. Status 1 runs
            // the reconnect refresh, and any other status runs the disconnect handling. The
            // disconnect handling's return value is ignored, so no reconnect starts from here.
            if (mp.protocolID == (int)message_id.MSG_ID_Server_Status_Notify)
            {
                c2s_server_status_notify c2s_server_status_ntf = Serialize.Gamelogic_Deserialize<c2s_server_status_notify>(mp.buffer);
                Log.W("mp.Notify_byServer(mp) 服务器崩溃和自动启动的消息!!!  MSG_ID_Server_Status_Notify , server_status:", c2s_server_status_ntf.status);
                if (c2s_server_status_ntf.status == 1)
                {
                    OnNetReConnectSucceed();
                }
                else
                {
                    OnNetDisConnected();
                }
            }
            else
            {
                mp.Notify_byServer(mp);
            }
        }
    }
    public void RemoveMsgFormCatch(int protoId)
    {
        // Dictionary.Remove returns false for a missing key, so a second response with the same id
        // finds no entry and is treated as a server push.
        sendCatch.Remove(protoId);
    }

    /// <summary>
    /// 发送登陆协议
    /// </summary>
    /// <param name="challenge"></param>
    void Build_Login_RequestEx( string challenge)
    {
		// Without the Fenvebex SDK, the name comes from GetName and the password is MD5(MD5(name)
		// + challenge), which ties it to this handshake's challenge. With the SDK, the SDK user id
		// and token are sent instead. Either way, the response goes to Login_ResponseEx.
		Log.W("Build_Login_RequestEx()" );
        byte[] msgBody = null;
        c2s_login_requestEx ssr = new c2s_login_requestEx();
        ssr.type = BuildType();
        if (!SDKMgr.CanUseFenvebex)
        {
            ssr.name = GetName(BuildType());
            ssr.password = galvenia_MD5.MD5(galvenia_MD5.MD5(GetName(BuildType())) + challenge);
            ssr.platform = "galvenia";
        }
        else
        {
            ssr.name = FenvebexSDK.Instance.User.UserId;
            ssr.password = FenvebexSDK.Instance.User.Token;
            ssr.platform = "junmen";
        }
       
        ssr.reserve = "{}";

        Log.W("Build_Login_RequestEx name={0},platform={1}", ssr.name, ssr.platform);
        msgBody = Serialize.GetProtocolBuffer<c2s_login_requestEx>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_Login_RequestEx, msgBody, Login_ResponseEx);
    }

    /// <summary>
    /// 登陆响应
    /// </summary>
    /// <param name="msg"></param>
    void Login_ResponseEx(byte[] msg)
    {
        // On success, stores the identity, session key and gate address that the game login uses,
        // and reads kingdom_name from the reserve JSON, which must contain that key. It then moves
        // on to the game server, through ReconnectGameServer when ReconnectServer started the
        // session. On failure, the dialog's callback restarts the game.
        s2c_login_responseEx loginRsp = Serialize.Gamelogic_Deserialize<s2c_login_responseEx>(msg);
        
        if (loginRsp.error_code == 0)
        {
            user_id = loginRsp.user_id;
            kingdom = loginRsp.kingdom;
            DataMgr.CKingID = loginRsp.kingdom;
            session_key = loginRsp.session_key;
            gateServerIP = loginRsp.sever_ip;
            gateServerPort = (int)loginRsp.sever_port;
            LastLoginTime = DateTimeUtil.GetTime(loginRsp.last_login_time.ToString());
            RegTime = DateTimeUtil.GetTime(loginRsp.reg_time.ToString());
            JsonData tmp = JsonMapper.ToObject(loginRsp.reserve);
            DataMgr.CKing_Name = tmp["kingdom_name"].ToString();
            if (!isReconnectServer)
            {
                ConnectToGameServer();
            }
            else
            {
                ReconnectGameServer();
            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(sg => { GameMgr.Instance.RestartGame(); }, loginRsp.error_code);
        }
    }

    /// <summary>
    /// 发送登陆game Server请求
    /// </summary>
    void Build_LoginGameServ_Request()
    {
        // Sends the user id, kingdom and session key saved by Login_ResponseEx; before a
        // successful login these are still zero and empty.
        byte[] msgBody = null;
        c2s_login_game_request ssr = new c2s_login_game_request();
        ssr.user_id = user_id;
        ssr.kingdom = kingdom;
        ssr.session_key = session_key;
        if (!SDKMgr.CanUseFenvebex)
        {
            ssr.name = GetName(BuildType());
        }
        else
        {
            ssr.name = FenvebexSDK.Instance.User.UserId;
        }

        msgBody = Serialize.GetProtocolBuffer<c2s_login_game_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_Login_Game_Request, msgBody, LoginGameServ_Response);
    }

    /// <summary>
    /// 登陆响应
    /// </summary>
    /// <param name="msg"></param>
    void LoginGameServ_Response(byte[] msg)
    {
        // On success, reloads the charge packages and requests the role config, push config and
        // guide triggers. It sends an immediate heartbeat to set the server clock and asks for
        // player info only before first entry. It also refills the reconnect count, so a working
        // session gets its full retries again.
        Log.W("LoginGameServ_Response !");
        s2c_login_game_response loginRsp = Serialize.Gamelogic_Deserialize<s2c_login_game_response>(msg);
        if (loginRsp.error_code == 0)
        {
            
            if (ChargeGiftListMsg._packages != null)
            {
                ChargeGiftListMsg._packages.Clear();
            }
            StartCoroutine( ChargeGiftListMsg.LoadPackages(null));
            ReqConfig();
            ReqPushConfig();
            ReqGuideList();
            SendMobileData();
            c2s_heartbeat_request(ConvertDateTimeInt(DateTime.Now));
            if (!GameMgr.Instance.m_isEnterGame) //进入游戏到主界面就不再查询玩家信息
            {
                Log.W("UINetCastleMsg.Send_GetPlayerInfo_Request(0)!");
                UINetCastleMsg.Send_GetPlayerInfo_Request(0);
            }
            else
            {
                Log.W("GameMgr.Instance.m_isEnterGame");
            }
            reconnectGameserver = ReconnectGameserverTimes;
            Log.W("LoginGameServ_Response()  reconnectGameserver: {0}", reconnectGameserver);
        }
        else
        {
            Log.W("登陆GateServer失败！错误代码:" + loginRsp.error_code);
            UIMgr.Instance.PopupDialog(sg => { GameMgr.Instance.RestartGame(); }, loginRsp.error_code);
		}
    }

    /// <summary>
    /// Reason 0 stops the timers, resets state and shows one dialog whose callback restarts the
    /// game. Reason 1 restarts at once, and other reasons are ignored.
    /// </summary>
    public void Login_Kick_Notify(byte[] msg)
    {
        s2c_login_kick_notify ssr = Serialize.Gamelogic_Deserialize<s2c_login_kick_notify>(msg);
        uint reason = ssr.reason;
        switch (reason)
        { 
            case 0:        //被占线，返回登录界面
                if (!ReConnectPopUp_Opend)
                {
                    ReConnectPopUp_Opend = true;
                    GuideMgr.Instance.GuideRoot.gameObject.SetActive(false);
                    CancelInvoke("HeartBeat");
                    CancelInvoke("Checknet");
                    Reset();
			UIMgr.Instance.PopupDialog(Kick_OnCallback, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_53") });
                }
                break;
            case 1:      //游戏服务器关闭，重启游戏
                GameMgr.Instance.RestartGame();
                break;
            default:
                break;
        }
    }

    void Kick_OnCallback(int ret)
    {
        // Restarts the game whatever value the dialog reports.
        Log.W("重启！！！！！");
        Reset();
        GameMgr.Instance.RestartGame();
        ReConnectPopUp_Opend = false;
        GuideDramaAmendMgr.Instance.restart(); 

    }

    #region 心跳请求(4秒发一次)
    public void c2s_heartbeat_request(ulong localTime)
    {
        // Queued like any other message, so it travels on whichever connection is active;
        // local_time holds ConvertDateTimeInt seconds.
        byte[] msgBody = null;

        c2s_heartbeat_request ssr = new c2s_heartbeat_request();

        ssr.local_time = localTime;
        ssr.extend = "{}";

        msgBody = Serialize.GetProtocolBuffer<c2s_heartbeat_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_HeartBeat_Request, msgBody, s2c_heartbeat_response);
    }
    void s2c_heartbeat_response(byte[] msg)
    {
        // Sets the server time base and the Time.time anchor together, which the ServerTime getter
        // depends on.
        s2c_heartbeat_response rsp = Serialize.Gamelogic_Deserialize<s2c_heartbeat_response>(msg);
        ServerTime = rsp.server_time;
        Log.W("s2c_heartbeat_response() ServerTime={0}", ServerTime);
        ServerTimeTick = Time.time;
    }
    #endregion

    #region 心跳请求2(点击重试再次发送心跳协议请求)
    //与心跳请求完全相同只是增加打开部分弹窗
    public void c2s_heartbeat_request2()
    {
        // Same request with a popup opened first; the matching response closes it, so the popup
        // stays up until the server answers.
        Log.W("c2s_heartbeat_request2");
        UIMgr.Instance.Open(EUIPage.UI_Popup, null);
        byte[] msgBody = null;

        c2s_heartbeat_request ssr = new c2s_heartbeat_request();

        ssr.local_time = ConvertDateTimeInt(DateTime.Now);
        ssr.extend = "{}";

        msgBody = Serialize.GetProtocolBuffer<c2s_heartbeat_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_HeartBeat_Request, msgBody, s2c_heartbeat_response2);
    }
    void s2c_heartbeat_response2(byte[] msg)
    {
        Log.W("s2c_heartbeat_response2");
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        s2c_heartbeat_response rsp = Serialize.Gamelogic_Deserialize<s2c_heartbeat_response>(msg);
        ServerTime = rsp.server_time;
        ServerTimeTick = Time.time;
        Log.W("s2c_heartbeat_response2() ServerTime={0}", ServerTime);
    }
    #endregion

    private void ReqConfig()
    {
        // Requests role_cfg; the reply is parsed by s2c_get_config_response.
        c2s_get_config_request ssr = new c2s_get_config_request();

        ssr.type = "role_cfg";
        byte[] msgBody = Serialize.GetProtocolBuffer<c2s_get_config_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request, msgBody, s2c_get_config_response);
    }


    internal void s2c_get_config_response(byte[] msg)
    {
        // Handles the reply according to its type: role_cfg, push_cfg, or any other type carrying
        // a non-empty config.
        s2c_get_config_response rsp = Serialize.Gamelogic_Deserialize<s2c_get_config_response>(msg);
        
        if (rsp.type == "role_cfg")
        {
            DataMgr.Instance.RoleConfigStr = rsp.config;

            // An empty role config is rebuilt from the player_set table: the character at position
            // key minus one is 0 when that row's initial is 2, and 1 otherwise. Example: rows 1, 2
            // and 3 with initial 2, 1 and 1 give 011. Keys must run from 1 to N, or the index is
            // out of range; non-numeric type or initial values throw.
            if (string.IsNullOrEmpty(rsp.config))
            {  
                Dictionary<string, Dictionary<string, string>> allTable = ConfigMgr.Instance.getTable("player_set");
                List<string> fillStrList = new List<string>();
                for (int i = 0, len = allTable.Count; i < len; ++i)
                {
                    fillStrList.Add("0");
                }

                Dictionary<int, List<int>> tDicticon = new Dictionary<int, List<int>>();
                 foreach (var tkey in allTable.Keys)
                {
                    Dictionary<string, string> ReslutTable = allTable[tkey];
                    int rtype = int.Parse(ReslutTable["type"]);
                    if (!tDicticon.ContainsKey(rtype))
                    {
                        tDicticon.Add(rtype, new List<int> { });
                    }
                    tDicticon[rtype].Add(int.Parse(tkey));
                    fillStrList[int.Parse(tkey) - 1] = int.Parse(ReslutTable["initial"]) == 2 ? "0" : "1";
                }

                DataMgr.Instance.RoleConfigStr = String.Join(String.Empty, fillStrList.ToArray());
            }
        }
        else if (rsp.type == "push_cfg")
        {
            // An empty push config becomes {} so parsing succeeds. Every push_messages key missing
            // from the parsed object is then set to 0.
            if (string.IsNullOrEmpty(rsp.config) )
            {
                rsp.config = "{}";
            }
            DataMgr.Instance.PushConfigStr = JsonMapper.ToObject(rsp.config);

            Dictionary<string, Dictionary<string, string>> allTable =  ConfigMgr.Instance.getTable("push_messages");
            foreach (var key in allTable.Keys)
            {
                if (!DataMgr.Instance.PushConfigStr.ContainsKey(key))
                {
                    DataMgr.Instance.PushConfigStr[key] = "0";
                }
            }
        }
        else if (!string.IsNullOrEmpty(rsp.config))
        {
            // Any other type is a config the server sends on its own, e.g. "changeRace" with its
            // "need_gold": kept by type as the JSON object's values; "league" also sets the alliance's settings.
            Dictionary<string, string> values = new Dictionary<string, string>();
            JsonData json = JsonMapper.ToObject(rsp.config);
            foreach (string key in json.Keys)
            {
                values[key] = json[key].ToString();
            }
            DataMgr.Instance.configbyServer[rsp.type] = values;
            if (rsp.type == "league")
            {
                DataMgr.Instance.AlliaCasDataMgr.Set_Config(values);
            }
        }
        
    }

    /// <summary>
    /// 获取推送配置
    /// </summary>
    private void ReqPushConfig()
    {
        // Sent without a callback, so its reply reaches the packet's Notify_byServer rather than a
        // callback here.
        c2s_get_config_request ssr = new c2s_get_config_request();

        ssr.type = "push_cfg";
        byte[] msgBody = Serialize.GetProtocolBuffer<c2s_get_config_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request, msgBody, null);
    }

    private void ReqGuideList()
    {
        c2s_get_trigger_list_request ssr = new c2s_get_trigger_list_request();
        byte[] msgBody = Serialize.GetProtocolBuffer<c2s_get_trigger_list_request>(ssr);
        SendMessageToGameSvr((int)message_id.MSG_ID_get_trigger_list_request, msgBody, RespGuideList);
    }

    private void RespGuideList(byte[] msg)
    {
        s2c_get_trigger_list_response ssr = Serialize.Gamelogic_Deserialize<s2c_get_trigger_list_response>(msg);
        DataMgr.Instance.UserData.GuideList = ssr.list;

        // A reply without a list is replaced by an empty list, so later readers always get a list.
        if(null == DataMgr.Instance.UserData.GuideList)
        {
            DataMgr.Instance.UserData.GuideList = new List<uint>();
        }
    }

    /// <summary>
    /// Idle counter that AppendSendQueue zeroes whenever a packet is queued.
    /// </summary>
    private float Interaction_losetime = 0;   //超时时间

    private bool isStartItimeCoroutine = true;   //开启Interaction协程计时
    private bool NoItimeCoroutineing = true;   //关闭Interaction协程计时
    

    private string GetDeviceInfo()
    {
        // Always returns an empty JSON object, which ReqBuildVersion sends as client_info.
        string device = "{}";

        return device;
    }

    private void SendMobileData()
    {
    }


    #region ServerCurTime编辑器获取当前服务器时间
    public DateTime GetCurrentServerUTCTime()
    {
        // Reads ServerTime as seconds counted from 1970-01-01 and returns the matching DateTime
        // without any zone conversion.
        DateTime tTime = DateTime.MinValue;
        ulong tt = Instance.ServerTime;
        System.DateTime startTime = new DateTime(1970, 1, 1);
        tTime = startTime.AddSeconds(tt);
        return tTime;
    }
    public DateTime GetCurrentLocalTimeZoneTime()
    {
        // Adds the same seconds to the 1970 start converted to local time, giving the server time
        // on the local clock.
        ulong tNowtime = Instance.ServerTime;
        DateTime tTime = DateTime.MinValue;
        tTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(tNowtime);
        return tTime;
    }
    #endregion

    /// <summary>
    /// 重置账号请求
    /// </summary>
    public void Recreate_Role_Request()
    {
        // Clears the local chat and interior-guide prefs through RestMore before queuing the
        // request, which is sent without a callback.
        Log.W("重置账号请求");

        byte[] msgBody = null;
        c2s_recreate_role_request ssr = new c2s_recreate_role_request();
        ssr.user_id = DataMgr.Instance.UserData.UserID;
        msgBody = Serialize.GetProtocolBuffer<c2s_recreate_role_request>(ssr);
        RestMore();
        SendMessageToGameSvr((int)message_id.MSG_ID_Recreate_Role_Request, msgBody, null);
    }

    private void RestMore()
    {
        //清除聊天记录
        ChatSytemData.Instance.Rest();
        //清理内城引导    
        Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("city_interior");
        // Deletes per-user PlayerPrefs keys built as funKey_, then a city_interior key, then the
        // user id; for example, key 5 and user 42 give funKey_542.
        List<string> keyList = new List<string>(table.Keys);
        string _funKey = string.Empty;
        for (int i = 0; i < keyList.Count; i++)
        {
            _funKey = string.Format("funKey_{0}{1}", keyList[i], DataMgr.Instance.UserData.UserID);
            if (PlayerPrefs.HasKey(_funKey))
            {
                PlayerPrefs.DeleteKey(_funKey);
            }
        }
    }
}
