using System;
using UnityEngine;
using System.Collections.Generic;

public class GameMgr : MonoBehaviour
{
    /// <summary>
    /// 结束游戏时间
    /// </summary>
    public static UInt64 lastleaveTime = 0;
    #region fields

    private static GameMgr m_Instance;

    public bool TestMode = false;

    public AudioMgr mAudioMgr = null;

    public Camera m_mainCamera;//背面摄像机引用  
    public Camera m_mainUICamera;//前面摄像机引用
    public GameObject UIRoot;
    private bool m_IsActive = false;
    /// <summary>
    /// 是否已经进入游戏
    /// </summary>
    public bool m_isEnterGame = false;
    /// <summary>
    /// 强制设置的分辨率的width
    /// </summary>
    private int scaleWidth = 0;
    /// <summary>
    /// 强制设置的分辨率的height
    /// </summary>
    private int scaleHeight = 0;
    public bool NeedGuide = true;// 是否需要引导


    #endregion

	private string lastleaveTimeKey="lastleaveTimeKey";
	public long gameStartTime=0;
    #region property

    public static GameMgr Instance 
    { 
        get 
        {
            return m_Instance; 
        }
    }

    public bool IsActive
    { 
        get 
        { 
            return m_IsActive;
        }
        set 
        {
            m_IsActive = value;
        }
    }

    public void OnDestroy()
    {
    }
    #endregion

    void Awake()
    {
        this.gameObject.AddComponent<BuglyInit>();
        FileMgr.Init();
        this.gameObject.AddComponent<LogFile>();
        var camera = GameObject.Find("MainUICamera/MostFrontUICamera").GetComponent<Camera>();
        camera.enabled = false;
        var camera2 = GameObject.Find("MainUICamera").GetComponent<Camera>();
        camera2.enabled = false;
        var camera2_child = camera2.transform.Find("UIRoot/ExtendCamera").GetComponent<Camera>();
        camera2_child.enabled = false;
        var camera3 = GameObject.Find("Main Camera").GetComponent<Camera>();
        camera3.enabled = false;
        var camera4 = GameObject.Find("ThumbnailCamera").GetComponent<Camera>();
        camera4.enabled = false;
        if (scaleWidth == 0 && scaleHeight == 0)
        {
            var width = Screen.currentResolution.width;
            var height = Screen.currentResolution.height;

            var s_width = 853;
            var s_height = 480;
            var r_hw = (float)s_width / (float)s_height;
            var hw = (float)width / (float)height;
            if (r_hw < hw)//修改Width
            {
                s_width = Mathf.FloorToInt(s_height * hw);
            }
            else if (r_hw > hw)//修改Height
            {
                s_height = Mathf.FloorToInt(s_width / hw);
            }

            var t1 = (float)s_width / (float)width;
            if (t1 < 1)
            {
                scaleWidth = s_width;
                scaleHeight = s_height;
            }
        }
        if (scaleWidth > 0 && scaleHeight > 0)
        {
            if (scaleWidth % 2 == 0)
                scaleWidth += 1;
            else
                scaleWidth -= 1;
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }

        m_Instance = this;
		Application.targetFrameRate = 30;
		#if !UNITY_EDITOR
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		#else
		Screen.sleepTimeout = -1;
		#endif
		var t=PlayerPrefs.GetString(lastleaveTimeKey);
		if (t != String.Empty) {
			t=PlayerPrefs.GetString(lastleaveTimeKey);
            lastleaveTime = UInt64.Parse(t);
		}
    }

    void Start()
    {
        Invoke("Init", 0.1f);
    }

    private void Init()
    {
        UIRoot= GameObject.Find("UIRoot");
        var camera = GameObject.Find("MainUICamera/MostFrontUICamera").GetComponent<Camera>();
        camera.enabled = true;

        m_mainUICamera = GameObject.Find("MainUICamera").GetComponent<Camera>();
        m_mainUICamera.enabled = true;
        var camera_child = (m_mainUICamera.transform.Find("UIRoot/ExtendCamera")).GetComponent<Camera>();
        camera_child.enabled = true;

        m_mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        m_mainCamera.enabled = true;

        var camera2 = GameObject.Find("ThumbnailCamera").GetComponent<Camera>();
        camera2.enabled = true;

        this.gameObject.AddComponent<VersionMgr>();//版本更新
        UIRoot.transform.Find("OpeningView").gameObject.AddComponent<UILogin>();//登录界面
        this.gameObject.AddComponent<AssetsMgr>();//资源管理器
        this.gameObject.AddComponent<NetMgr>();//网络管理

        AssetsMgr.Instance.GetAsset(delegate(List<GameObject> objs)
        {
            var t = objs[0];
            var len = t.transform.childCount;
            for (var i = len - 1; i >= 0; i--)
            {
                var o = t.transform.GetChild(i);
                o.parent = UIRoot.transform;
                o.localScale = Vector3.one;
                o.localPosition = Vector3.zero;
            }
            UnityEngine.Object.Destroy(t);
            this.gameObject.AddComponent<TimerMgr>();//计时器
            this.gameObject.AddComponent<GuideMgr>();//引导管理器
            this.gameObject.AddComponent<UIMgr>();//UI管理器
            this.gameObject.AddComponent<SceneMgr>();
            this.gameObject.AddComponent<KindomSceneMgr>();
            this.gameObject.AddComponent<CitySceneMgr>();
            this.gameObject.AddComponent<TimeMgr>();//倒计时管理器
            this.gameObject.AddComponent<MarchMgr>();//行军管理器
            this.gameObject.AddComponent<ItemMgr>();
            this.gameObject.AddComponent<HeroMgr>();
            this.gameObject.AddComponent<reserveServiceMgr>();//建筑预约通用管理器
            this.gameObject.AddComponent<TownHallMgr>();
            this.gameObject.AddComponent<ReconMgr>();
            this.gameObject.AddComponent<EmployBarianMgr>();
            this.gameObject.AddComponent<ResourceMgr>();//城内资源管理
            this.gameObject.AddComponent<AllianceShopMgr>();//联盟商店
            this.gameObject.AddComponent<CommonMgr>();
            this.gameObject.AddComponent<MarginMgr>();
			this.gameObject.AddComponent<SDKMgr>(); //SDK通信
            this.gameObject.AddComponent<TickMgr>();

            Camera cam = GameObject.Find("KingdomCamera").GetComponent<Camera>();
            CameraDrag cameraDrag = cam.gameObject.AddComponent<CameraDrag>();
            cameraDrag.enabled = false;

            gameStartTime = System.DateTime.Now.Ticks;

        }, "ui.ab", "UIStartUp");

		mAudioMgr = this.gameObject.AddComponent<AudioMgr>();

		if (!PlayerPrefs.HasKey ("Voice_M_str") || PlayerPrefs.GetInt ("Voice_M_str") != 2) {
			mAudioMgr.PlayBGMusic ("Login_BGMusic");
		}
        ConfigMgr.Instance.InitAssetConfig();
    }

    /// <summary>
    /// 登录成功后开始游戏
    /// </summary>
    public void StartGame() 
    {
        ConnectToServer();
    }

    /// <summary>
    /// 开始游戏，发送账户到登录服  
    /// </summary>
    public void ConnectToServer()
    {
        NetMgr.Instance.ConnectToLoginServer(NetMgr.Instance.LoginServerIp, NetMgr.Instance.LoginPort,NetMgr.Instance.ipType);
    }

    /// <summary>  
    /// 退出游戏并关闭服务器连接    
    /// </summary>  
    private void QuitGame()
    {
        Debug.Log("QuitGame");
        NetMgr.Instance.ShutDownNetManager();
    }

    void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit ==> QuitGame");
        if (NetMgr.Instance.isConnectSuccess) //如果已连接成功
        {
            //退出游戏时记录退出时间到本地。
            lastleaveTime = NetMgr.Instance.ServerTime;
            PlayerPrefs.SetString(lastleaveTimeKey, lastleaveTime.ToString());
            PlayerPrefs.Save();
        }
        QuitGame();
    }

    /// <summary>
    /// 添加账号登录界面
    /// </summary>
    public void RestartGame()
    {
        QuitGame();
        FenvebexSDK.Save();
        Application.LoadLevel("gameSwitch");
    }

    void OnApplicationFocus()
    {
        //这个方法可能代表程序被调到后台或者返回前台两个状态
        Log.W("OnApplicationFocus");
        if (!m_isFocus)
        {
            m_isFocus = true;
            Log.W("OnApplicationFocus  m_isFocus = true");
        }
        else
        {
            m_isFocus = false;
            Log.W("OnApplicationFocus  m_isFocus = false");
            if (m_isPause && m_isFront)
            {
                m_isFront = false;
                Log.W("OnApplicationFocus  被切换到 后台");
            }
        }
    }

    private bool m_isPause = false;
    private bool m_isFocus = false;
    private bool m_isFront = true;

    void OnApplicationPause()
    {
        //这个方法可能代表程序被调到后台或者返回前台两个状态
        Log.W("OnApplicationPause");
        if (!m_isPause)
        {
            m_isPause = true;
            Log.W("OnApplicationPause  m_isPause = true");
        }
        else
        {
            m_isPause = false;
            Log.W("OnApplicationPause  m_isPause = false");
            if (m_isFocus && !m_isFront)
            {
                m_isFront = true;
                Log.W("OnApplicationFocus  被切换到 前台");
                if (Instance.m_isEnterGame)
                {
                    //在引导中
                    if (GuideMgr.Instance.IsGuideing || GuideDramaMgr.IsGuideDramaing)
                    {
                        Log.W("如果是剧情引导或者新手引导，则不作判断");
                        return; 
                    }
                    NetMgr.Instance.c2s_heartbeat_request2();
                }
            }
        }
    }
}
