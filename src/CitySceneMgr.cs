/*
 * Runs the player's city scene in Unity. Once file updates finish, it loads the city level
 * additively from an asset bundle. Separately it loads shared land prefabs, building sprites and
 * effect prefabs, and marks the assets ready when three load callbacks have reported in. Castle
 * data from DataMgr is turned into building models and effects placed under each land transform,
 * found through mCityLandRoot by the name "land{id}". It also drives main camera zoom and movement
 * through CameraPath, reacts to a dead castle with dialogs, and guides tasks by moving the camera
 * to a land and showing hand and circle markers. Most methods expect the level to be loaded first,
 * because until then mCityLandRoot is null.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using DG.Tweening;
/// <summary>
/// Scene singleton. Awake stores this component in m_Instance, so Instance is null before any Awake
/// runs and refers to the latest component whose Awake ran.
/// </summary>
public class CitySceneMgr : MonoBehaviour
{

    private static CitySceneMgr m_Instance;

    private GameObject mMainCamera;
    public CameraPath m_CameraPath;

    /// <summary>
    /// CityName is the root GameObject looked up after the additive load, while cityName is the
    /// level name passed to LoadLevelAdditiveAsync; the two strings are not interchangeable.
    /// </summary>
    private readonly string CityName = "MainCity_5.0";
    private const string cityName = "City_5.0";
    private const int mWallLandId = 30;
    /// <summary>
    /// The three-slot array is replaced by LightmapSettings.lightmaps right after the city level
    /// loads, and Invoke_Goto writes it back into LightmapSettings when the player enters the city.
    /// </summary>
    public LightmapData[] CityLightMap = new LightmapData[3];
    /// <summary>
    /// 玩家城池
    /// </summary>
    public GameObject mCity;
    /// <summary>
    /// Stays null until InitLandScript runs after the level load. Its children are the lands, and
    /// GetCityLandObj finds them by name.
    /// </summary>
    public Transform mCityLandRoot;
    public Transform mCityCollider ;
    /// <summary>
    /// Land templates from buildingprefabs.ab, kept inactive. CreatBuildModel picks one by land
    /// size and passes it to AddChild under the target land.
    /// </summary>
    private GameObject mLargeLand;
    private GameObject mMediumLand;
    private GameObject mSmallLand;
    private GameObject mWall;

    /// <summary>
    /// Keyed by sprite name. Dictionary.Add throws on a repeated name, so the bundle must not hold
    /// two sprites with the same name.
    /// </summary>
    private Dictionary<string, Sprite> BuildSprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Counts finished asset callbacks. Only the step to exactly 3 sets AssetsIsReady and sends
    /// EID_CityLoadDone, so any later increment does not send the event again.
    /// </summary>
    private int loadCont;
    public bool AssetsIsReady = false;
    public float camZoomTime = 1.2f;
    //是否处于主城场景
    public bool CIsCitySence = true;

    /// <summary>
    /// m_Task_id and m_Targert_id are set by Fun_Task_Guid or Fun_Page_Guid before a guide method
    /// is invoked by name, and that method reads them.
    /// </summary>
    private uint m_Task_id;
    private int m_Targert_id;
    /// <summary>
    /// Every effect instance created by onLoadCityEffect is kept here so ClearCityAllLand can
    /// destroy it. Level-up effects from onLoadLvupEffect are not added.
    /// </summary>
    private List<GameObject> cityBuildEffect = new List<GameObject>();
    public uint currentCityId;
    public GameObject m_Guide_Hand_Small;
    public GameObject m_Guide_Hand_Large;

    /// <summary>
    /// Maps a land id to the model most recently created for it by CreatBuildModel. The dictionary
    /// is created in Start, so it is null before Start runs.
    /// </summary>
    private Dictionary<int, Transform> cityBuilDictionary;
    /// <summary>
    /// Effect names added per land through Add_Land_Effect. Add_Land_Effect checks this record to
    /// skip an effect already present on a land, and Delete_Land_Effect removes names from it.
    /// </summary>
    private Dictionary<int, List<string>> Dic_Land_Effect = new Dictionary<int, List<string>>();

    /// <summary>
    /// Both the update-finished event and the polling in Update set this flag before starting
    /// LoadLevelAssets, so the level load starts only once, whichever trigger comes first.
    /// </summary>
    private bool isUpdateFileFinished;

    public static CitySceneMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }
    /// <summary>
    /// Calls GetComponent on every access. mMainCamera is assigned in Start, so this property
    /// throws if used before Start.
    /// </summary>
    public Camera MainCamera
    {
        get
        {
            return mMainCamera.GetComponent<Camera>();
        }
    }

    /// <summary>
    /// Alarm states gathered by CityAlarmView and sorted ascending; m_State keeps the smallest
    /// value that was dispatched.
    /// </summary>
    private List<uint> AllStateGroup = new List<uint>();
    uint m_State;
    void Awake()
    {
        m_Instance = this;
        // Set to an empty list here so a name search in loadCityEffectRes before the effect bundle
        // arrives finds nothing instead of throwing.
        cityEffectList = new List<GameObject>();
        EventMgr.Instance.AddEventListener(ECoreEventType.EID_UpdateFileFinish, new EventMgr.CoreEventDelegate<bool>(OnUpdateFileFinished));
    }

    void Start()
    {
        // The camera is found by the scene object name "Main Camera", and CameraPath must sit on
        // that same object.
        mMainCamera = GameObject.Find("Main Camera");
        cityBuilDictionary = new Dictionary<int, Transform>();
        m_CameraPath = mMainCamera.GetComponent<CameraPath>();
    }

    /// <summary>
    /// Sends three asynchronous requests. Each callback calls ScenseIsReady, so the order they
    /// finish in does not matter. onLoadCityRes also draws buildings, which needs mCityLandRoot
    /// when the castle has buildings, so the city level should be loaded before that callback runs.
    /// </summary>
    public void LoadAssets()
    {
        LoadBuildAssets();
        LoadCityEffect();
        LoadCityAssets();
    }

    void OnUpdateFileFinished(CoreEvent<bool> e)
    {
        // The event payload is ignored; only the first trigger, whether this event or Update,
        // starts the load.
        Log.W("CitySceneMgr OnUpdateFileFinished:  true");
        if (!isUpdateFileFinished)
        {
            Log.W("CitySceneMgr OnUpdateFileFinished:  true and StartCoroutine(LoadLevelAssets)");
            isUpdateFileFinished = true;
            StartCoroutine(LoadLevelAssets("City"));
        }

    }

    void Update()
    {
        // Polls VersionMgr as a second trigger, in case the update finished before this component
        // began listening or the event never arrives.
        if (VersionMgr.Instance.updateFileSucceed && !isUpdateFileFinished)
        {
            isUpdateFileFinished = true;
            Log.W("CitySceneMgr Update  updateFileSucceed!!! start loading");
            StartCoroutine(LoadLevelAssets("City"));
        }
    }

    IEnumerator LoadLevelAssets(string name)
    {
        // Only the bundle URL is used for loading. pathtemp, the local document path, is only
        // logged. LoadFromCacheOrDownload uses ASSETS_VERSION as the cache version, so raising it
        // forces a new download.
        string bundleName = name + ".ab";
        string filePath = FileMgr.GetUserDocumentPath();
        string pathtemp = filePath + bundleName;
        Log.W("CitySceneMgr.LoadLevelAssets :  GetUserDocumentPath:{0}", pathtemp);
        WWW www = null;
        Log.W("CitySceneMgr.LoadLevelAssets bundleName:{0} not Exist!! use WWW!! GetAssetbundlesURL:{1},  VersionMgr.ASSETS_VERSION:{2}",
            pathtemp, FileMgr.GetAssetbundlesURL() + bundleName, VersionMgr.ASSETS_VERSION);
        www = WWW.LoadFromCacheOrDownload(FileMgr.GetAssetbundlesURL() + bundleName,VersionMgr.ASSETS_VERSION);

        yield return www;
        // www is always assigned at this point, so success is judged by a null error.
        if (www != null && www.error == null)
        {
            AssetBundle ab = www.assetBundle;
            // The bundle stays loaded until the additive level load finishes. Unload(false)
            // afterwards frees the bundle data but keeps the scene objects already loaded from it.
            AsyncOperation async = Application.LoadLevelAdditiveAsync(cityName);
            yield return async;
            // Lightmaps are captured and lands are initialised only after the level is in the
            // scene. InitLandScript throws if the root named CityName or its CityBuild child is
            // missing.
            mCity = GameObject.Find(CityName);
            CityLightMap = LightmapSettings.lightmaps;
            InitLandScript();
            InitShader();

            UIMgr.Instance.SetLodingPlayStart(lodingState.CityLoadDone);
            ab.Unload(false);
            www = null;
            Log.W("CitySceneMgr.LoadLevelAssets :  succeed load Level!!!!");
        }
        else
        {
            // On failure the error is only logged. isUpdateFileFinished stays true, so neither
            // trigger starts another attempt.
            Log.E("[SceneMgr].LoadLevelAssets error:{0}", www.error);
            UnityEngine.Debug.LogError(string.Format("[SceneMgr].LoadLevelAssets error:{0}", www.error));
        }
    }

    void LoadCityAssets()
    {
        // onLoadCityRes reads the result by position, so AssetsMgr must return the objects in this
        // order: large, medium, small, wall.
        AssetsMgr.Instance.GetAsset(onLoadCityRes, "buildingprefabs.ab", new string[] {   //公用的大、中、小中立大小建筑
                "large", 
                "medium",
                "small",
		        "wall"});
    }
    void LoadTransparentColored(GameObject go)
    {
    }
    void onLoadCityRes(List<GameObject> gos)
    {
        // With fewer than four objects the method returns without calling ScenseIsReady, so
        // loadCont cannot reach 3 from this load and AssetsIsReady stays false.
        if (gos.Count < 4)
            return;

        mLargeLand = gos[0];
        LoadTransparentColored(mLargeLand);
        // Templates are hidden so they never render in the scene themselves; only what
        // CreatBuildModel adds under lands is shown.
        mLargeLand.SetSafeActive(false);
        mMediumLand = gos[1];
        LoadTransparentColored(mMediumLand);
        mMediumLand.SetSafeActive(false);
        mSmallLand = gos[2];
        LoadTransparentColored(mSmallLand);
        mSmallLand.SetSafeActive(false);
        mWall = gos[3];
        mWall.SetSafeActive(false);

        ScenseIsReady();

        // Draws buildings for currentCityId, which SetCityLockLandView sets. If that method has
        // not been called yet, the id is 0.
        ShowCityBuildView(currentCityId);
    }

    void LoadBuildAssets()
    {
        AssetsMgr.Instance.GetAsset(OnLoadCityBuildSprite, "buildingprefabs.ab"); 
    }
    /// <summary>
    /// Loads the city build sprite.
    /// </summary>
    /// <param name="gos">Gos.</param>
    private void OnLoadCityBuildSprite(List<Sprite> gos)
    {
        // Unlike the effect callback, this one counts toward readiness even when the list is
        // empty.
        if (gos.Count > 0)
        {
            for (int i = 0; i < gos.Count; i++)
            {
                BuildSprites.Add(gos[i].name, gos[i]);
            }
        }

        ScenseIsReady();
    }

    List<GameObject> cityEffectList;

    void LoadCityEffect()
    {
        AssetsMgr.Instance.GetAsset(OnLoadCityEffect, "buildingeffect.ab");
    }
    /// <summary>
    /// Loads the city build effect.
    /// </summary>
    /// <param name="gos">Gos.</param>
    void OnLoadCityEffect(List<GameObject> gos)
    {
        // An empty list returns before ScenseIsReady, so readiness is never reached and
        // cityEffectList stays the empty list from Awake.
        if (gos.Count == 0)
            return;
        // A new root object holds the effect templates, hidden. SetParent with false keeps each
        // template's local transform, and Instantiate copies them later.
        GameObject _path = new GameObject("CityEffect");
        for (int i = 0, imax = gos.Count; i < imax; i++)
        {
            gos[i].transform.SetParent(_path.transform, false);
            gos[i].gameObject.SetActive(false);
        }
        // Replaces the list; loadCityEffectRes and loadBuildLvupEffectRes search it by exact
        // object name.
        cityEffectList = gos;
        ScenseIsReady();
    }

    void InitShader()
    {
    }

    void InitLandScript()
    {
        // Looked up by child name under the city root. Each land receives a SelectLand, which
        // Set_Land_Tween and Click_Land rely on.
        mCityLandRoot = mCity.transform.FindChild("CityBuild");
        mCityCollider = mCity.transform.FindChild("CityCollider");
        for (int i = 0; i < mCityLandRoot.childCount; i++)
        {
            mCityLandRoot.GetChild(i).gameObject.AddComponent<SelectLand>();
        }
    }

    void ScenseIsReady()
    {
        loadCont++;
        // Three callbacks count here: land prefabs, sprites and effects. Each of them can also
        // skip counting in the cases noted above.
        if (loadCont == 3)
        {
            AssetsIsReady = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_CityLoadDone, 1));
        }
    }

    #region  City View

    /// <summary>
    /// 初始化主城建筑
    /// </summary>
    public void InitCityView(uint cityId)
    {
        // Does nothing for an unknown castle. Otherwise it refreshes both main menu parts, the
        // time bar and the magic view, checks the castle state, and creates the army flag after
        // the TimerMgr delay.
        if (DataMgr.Instance.GetCastleInfoByGuid(cityId) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 1));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_MainMenuRefresh, 2));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_InitMainTimeBar, 0));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_InitMagicView, 0));
            CityStateView(cityId);
            TimerMgr.Instance.AddTimer(() => {
                armygather.Instance.CreatFlag();
                return false;  
            }, 2);
        }
    }

    /// <summary>
    /// 切换主城
    /// </summary>
    /// <param name="cityId">主城ID</param>
	/// <param name="isInCity">是否转场到主城</param>
    public void SwitchCityView(uint cityId,bool isInCity,float delayTime,bool isReconnect = false)
    {
        // The current castle is set before anything else, so SetBuildingView and the reload steps
        // compare against the new id.
        DataMgr.CCastleGuid = cityId;
        // The first branch runs when the requested side differs from the current scene; it presses
        // bottom button 1. Staying outside gives a cloud motion of false, skipped on reconnect.
        // Staying inside gives a cloud motion of true. In every case the reload follows.
        if ((isInCity && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City) || (!isInCity && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 1));
        }
        else if (!isInCity && SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            if (!isReconnect)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMotion, false));
            }
        }
        else if (isInCity && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMotion, true));
        }
        StartCoroutine(ReloadCity(cityId,delayTime));
    }

    IEnumerator ReloadCity(uint cityId,float delayTime)
    {
        // Waits delayTime seconds, then replaces the dragon: the old DragonFly is destroyed, the
        // static is cleared, and a fresh component is attached to the Dragon_fire_city child and
        // reset.
        yield return new WaitForSeconds(delayTime);
        GameObject.Destroy(DragonFly.Instance);
        DragonFly.Instance = null;
        if (CitySceneMgr.Instance.mCity)
        {
            var dragon = CitySceneMgr.Instance.mCity.transform.FindChild("Dragon_fire_city");
            if (dragon)
                dragon.gameObject.AddComponent<DragonFly>().Reset();
        }

        // Gift and hero requests go out first. The time queue is cleared before resources,
        // buildings and the time queue itself are reloaded for the city.
        Utils.ReqGetGiftList(null);
        HeroMgr.Instance.Send_c2s_get_hero_request();
        DataMgr.Instance.ClearCityTimeQueue(cityId);
        DataMgr.Instance.ReloadCityResInfo(cityId);
        DataMgr.Instance.ReloadCityBuilding(cityId);
        DataMgr.Instance.ReloadCityTimeQueue(cityId);
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// 重置相机位置
    /// </summary>
    public void ResetMainCamera()
    {
        // Without a CameraPath, for example before Start, the reset does nothing.
        if (m_CameraPath == null)
            return;
        m_CameraPath.ResetCamera();
    }
    /// <summary>
    /// Resets the camera, zooms the field of view from 14 to 6 over camZoomTime (1.2 s by default),
    /// and blocks touches for the same time. StartLesson then runs after the zoom. Both Invoke
    /// calls use method names as strings, so renaming StartLesson or CamZommFinished breaks them.
    /// </summary>
    public void LoginCameraPlay()
    {
        ResetMainCamera();
        MainCameraZoom(14f, 6f, true);
        UIMgr.Instance.BlockingScreenTouch(camZoomTime);
        Invoke("StartLesson", camZoomTime);
    }
    void StartLesson()
    {
        // The guide starts only when no guide drama is playing at that moment.
        if (!GuideDramaMgr.IsGuideDramaing)
        {
			EventSysteam.Raise_StartGuide ();
        }
    }

    public void MainCameraZoom(float from, float to,bool _EnableMove)
    {
        // The field of view snaps to from, then DOTween eases it to to with OutCubic. When
        // _EnableMove is true, CameraPath restarts once the tween time has passed.
        MainCamera.fieldOfView = from;
        MainCamera.DOFieldOfView(to, camZoomTime).SetEase(Ease.OutCubic);
        if(_EnableMove)
            Invoke("CamZommFinished", camZoomTime);
    }
    void CamZommFinished()
    {
        m_CameraPath.StartCamera();
    }

    public void MainCamMoveToLand(int landID,float speed = 4f)
    {
        // The land is looked up before the scene check, so a missing land logs an error even
        // outside the city. Outside the city only a prompt is shown and the camera does not move.
        var land = GetCityLandObj(landID);
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_39"));
            return;
        }
        if (land != null)
        {
            // Only x and z are passed; CameraPath decides height and how to move.
            MainCamMovePos(land.transform.position.x, land.transform.position.z,speed);
        }
    }
    
    public void MainCamMovePos(float x,float z,float speed = 4f)
    {
        m_CameraPath.MoveTarget(x, z, speed);
    }

    public void StopMainCameraMove(float delayTime)
    {
        // An exact zero stops at once. Any other value, negative ones included, goes through
        // Invoke.
        if (delayTime == 0)
        {
            stopMainCamera();
        }
        else
        {
            Invoke("stopMainCamera", delayTime);
        }
    }

    private void stopMainCamera()
    {
        m_CameraPath.StopCarmera();
    }

    public void OpenMainCameraMove()
    {
        m_CameraPath.StartCamera();
    }

    public GameObject GetCityLandObj(int landId)
    {
        Transform _result = null;
        // Lands are named "land" followed by the id, so id 12 looks for "land12". A missing land
        // logs the id and returns null. Callers that read .transform on the result straight away
        // require the land to exist.
        _result = mCityLandRoot.FindChild(string.Format("land{0}", landId));
        if (!_result)
        {
            Debug.LogError(landId);
            return null;
        }
        return _result.gameObject;
    }

    public void Set_Land_Tween(int landId,bool isTween)
    {
        // No null checks: the land must exist and carry SelectLand, which InitLandScript adds.
        var _go = mCityLandRoot.FindChild(string.Format("land{0}", landId)).gameObject;
        _go.GetComponent<SelectLand>().SetLandTwinkle(isTween);
    }

    public void SetBuildingView(uint cityId,int landId)
    {
        // Only the castle now shown is drawn; other cities are logged and skipped.
        if (cityId != DataMgr.CCastleGuid)
        {
            Log.W("不在当前城池 Cur:{0} CityID:{1}", DataMgr.CCastleGuid, cityId);
            return;
        }
        // Indexes the CityLands dictionary directly, so landId must be a key there.
        CityLandInfo landInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId).CityLands[landId];
        if (landInfo != null)
        {
            CityBuildInfo buildInfo = landInfo.Build;
            if (buildInfo != null)
            {
                if (buildInfo.BuildType == BuildingType.btype_school)
                {
                    // A school building also requests a sync of system and research data.
                    SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.System);
                    SystemDataMgr.Instance.Snyc_System_Info_Request(OpenSystemType.Research);
                }
                if (landInfo.State == landState.normal)
                {
                    // Existing models, tags and land children are cleared first, so each call
                    // redraws the land from the current data.
                    ClearCityBuild(cityId, landId,false);
                    if (buildInfo.State == buildState.creating)
                    {
                        
                        // A building under construction gets only the creating effect and no
                        // model.
                        AddBuildCreatingEffect(buildInfo.LandID);
                    }
                    else
                    {
                        GameObject build = CreatBuildModel(buildInfo.LandID, buildInfo.BuildID);
                        landInfo.Build.BuildObj = build;
                        UIMgr.Instance.SetBuildLvTag(landInfo);
                        // Upgrading and demolishing buildings keep their model and also get the
                        // creating effect.
                        if (buildInfo.State == buildState.updating || buildInfo.State == buildState.destroy)
                        {
                            AddBuildCreatingEffect(buildInfo.LandID);
                        }
                    }
                }
                else
                {
                    Log.E("地格状态错误，不能放置建筑！  CItyID:{0} LandID:{1} LandState:{2}", cityId, landInfo.LandID, landInfo.State.ToString());
                }
            }
        }
    }

    /// <summary>
    /// A buildid above 0 takes the effect name from lvup_effect in city_building; the overload
    /// below passes 0, which uses the default BuildLevelUpEffect.
    /// </summary>
    public void SetBuildLvUpEffect(int buildid,int landId)
    {
        CityLandInfo landLvUpInfo = null;
        if (DataMgr.Instance.GetCurCastleInfo() != null)
        {
            landLvUpInfo = DataMgr.Instance.GetCurCastleInfo().CityLands[landId];
            if (landLvUpInfo != null)
            {
                Transform effectpath = GetCityLandObj(landId).transform;
                loadBuildLvupEffectRes(effectpath, buildid);
            }
        }
    }

    public void SetBuildLvUpEffect(int landId)
    {
        CityLandInfo landLvUpInfo = null;
        if (DataMgr.Instance.GetCurCastleInfo() != null)
        {
            landLvUpInfo = DataMgr.Instance.GetCurCastleInfo().CityLands[landId];
            if (landLvUpInfo != null)
            {
                Transform effectpath = GetCityLandObj(landId).transform;
                loadBuildLvupEffectRes(effectpath, 0);
            }
        }
    }

    GameObject CreatBuildModel(int landId, int buildId)
    {
        // GetCityLandObj is dereferenced straight away, so the land must exist before the null
        // check below.
        Transform cityLandObj = GetCityLandObj(landId).transform;
        if (cityLandObj != null && DataMgr.Instance.GetCurCastleInfo() != null)
        {
            int landsize = DataMgr.Instance.GetCurCastleInfo().CityLands[landId].Size;
            GameObject model = null;
            string BType = ConfigMgr.Instance.getValue(buildId,"buildingtype","city_building");
            // Walls, markets, observatories, towers and beacon towers use the model already placed
            // in the scene land. A second child, if there is one, is destroyed and child 0 is
            // returned; it is not recorded in cityBuilDictionary.
            if (int.Parse(BType) == (int)BuildingType.btype_wall ||
                int.Parse(BType) == (int)BuildingType.btype_market ||
                int.Parse(BType) == (int)BuildingType.btype_observatory ||
                int.Parse(BType) == (int)BuildingType.btype_tower ||
                int.Parse(BType) == (int)BuildingType.btype_beacon_tower)
            {
                if (cityLandObj.childCount == 2)
                    DestroyImmediate(cityLandObj.GetChild(1).gameObject);
                 return cityLandObj.GetChild(0).gameObject;
            }
            else
            {
                // Size 1, 2 or 3 picks the small, medium or large template. Any other size leaves
                // model null.
                if (landsize == 1)
                {
                    model = mSmallLand;
                }
                else if (landsize == 2)
                {
                    model = mMediumLand;
                }
                else if (landsize == 3)
                {
                    model = mLargeLand;
                }
                // The sprite is set on the shared template before AddChild, so the template keeps
                // the sprite of the last building drawn.
                SpriteRenderer render = model.GetComponentInChildrenFast<SpriteRenderer>();
                LoadBuildSprite(render, buildId);
                string effect = ConfigMgr.Instance.getValue(buildId,"animation","city_building");
                // An empty animation value means the building has no extra effect.
                if (effect != string.Empty)
                {
                    loadCityEffectRes(effect, cityLandObj);
                }
            }
            GameObject result = cityLandObj.gameObject.AddChild(model);
            if(result)
                cityBuilDictionary[landId] = result.transform;
            return result;
        }
        return null;
    }

    public void LoadSprite(SpriteRenderer srender, int buildId, string tablename)
    {
        // rect must split into four integers (x, y, width, height) and pivot into two floats. For
        // example, parts 0,0,128,64 give Rect(0,0,128,64). The renderer must already hold a
        // sprite, because its texture is reused.
        string rectStr = ConfigMgr.Instance.getValue(buildId, "rect", tablename);
        string[] rectsarray = UIUsefulTool.ConvertStrToArrary(rectStr);
        string pivotStr = ConfigMgr.Instance.getValue(buildId, "pivot", tablename);
        string[] pivotsarray = UIUsefulTool.ConvertStrToArrary(pivotStr);
        Rect rect = new Rect(int.Parse(rectsarray[0]), int.Parse(rectsarray[1]), int.Parse(rectsarray[2]), int.Parse(rectsarray[3]));
        Texture2D tex = srender.sprite.texture;
        if (tex != null)
        {
            Sprite mySprite = Sprite.Create(tex, rect, new Vector2(float.Parse(pivotsarray[0]), float.Parse(pivotsarray[1])));
            srender.sprite = mySprite;
        }
    }

    public void LoadBuildSprite(SpriteRenderer srender, int buildId)
    {
        // Needs a renderer with a sprite. An unknown model name leaves the current sprite in
        // place, and a missing renderer or sprite only logs an error.
        if (srender != null && srender.sprite != null)
        {
            string spriteName = ConfigMgr.Instance.getValue(buildId, "model", "city_building");
            if (BuildSprites.ContainsKey(spriteName))
            {
                srender.sprite = BuildSprites[spriteName];
            }
            return;
        }
        else
        {
            Log.E("none of SpriteRenderer");
        }
    }

    public void AddBuildCreatingEffect(int landId)
    {
        // The land size comes from land_info. An empty value skips the effect.
        string sizeName = ConfigMgr.Instance.getValue(landId, "size", "land_info");
        if (sizeName != string.Empty)
        {
            Transform effectpath = GetCityLandObj(landId).transform;
            // Sizes 1, 2 and 3 map to effect names that must match the effect prefab names
            // exactly, including the capital in Large. Any other size leaves the digits as the
            // name to look up.
            switch (int.Parse(sizeName))
            {
                case 1:
                    sizeName = "BuildCreatingEffect_small";
                    break;
                case 2:
                    sizeName = "BuildCreatingEffect_medium";
                    break;
                case 3:
                    sizeName = "BuildCreatingEffect_Large";
                    break;
            }
            loadCityEffectRes(sizeName, effectpath);
        }
    }
    public void DeleteBuildCreatingEffect(int landId)
    {
        // Uses the same size-to-name mapping as AddBuildCreatingEffect so the same child is found.
        string sizeName = ConfigMgr.Instance.getValue(landId, "size", "land_info");
        if (sizeName != string.Empty)
        {
            switch (int.Parse(sizeName))
            {
                case 1:
                    sizeName = "BuildCreatingEffect_small";
                    break;
                case 2:
                    sizeName = "BuildCreatingEffect_medium";
                    break;
                case 3:
                    sizeName = "BuildCreatingEffect_Large";
                    break;
            }
            // FindChild returns the first child with that name, so only one creating effect is
            // removed per call.
            var obj = GetCityLandObj(landId).transform.FindChild(sizeName);
            if (obj != null)
            {
                // The object is deactivated before DestroyImmediate.
                obj.gameObject.SetActive(false);
                NGUITools.DestroyImmediate(obj.gameObject);
            }
        }
    }

    public void Add_Land_Effect(int landId, string _Effect)
    {
        // An effect name already recorded for this land returns early, so the same effect is not
        // placed twice.
        if(Dic_Land_Effect.ContainsKey(landId))
        {
            if (Dic_Land_Effect[landId] != null)
            {
                for (int i = 0; i < Dic_Land_Effect[landId].Count; i++)
                {
                    if (Dic_Land_Effect[landId][i] == _Effect)
                        return;
                }
            }
        }
        Transform effectpath = GetCityLandObj(landId).transform;
        if (effectpath != null)
        {
            if(Dic_Land_Effect.ContainsKey(landId))
            {
                if(Dic_Land_Effect[landId] == null)
                    Dic_Land_Effect[landId] = new List<string>();
                // The name is recorded before the prefab is looked up. A name with no matching
                // prefab is still recorded and blocks later adds until it is deleted.
                Dic_Land_Effect[landId].Add(_Effect);
            }
            else
            {
                List<string> _list = new List<string>();
                _list.Add(_Effect);
                Dic_Land_Effect.Add(landId,_list);
            }
            loadCityEffectRes(_Effect, effectpath);
        }
    }

    public void Delete_Land_Effect(int landId, string _Effect)
    {
        // Works only when a child with that name exists. The first matching record is removed and
        // the child is destroyed at once. If the child is missing, the record stays.
        var obj = GetCityLandObj(landId).transform.FindChild(_Effect);
        if (obj != null)
        {
            if (Dic_Land_Effect.ContainsKey(landId))
            {
                if (Dic_Land_Effect[landId] != null)
                {
                    for (int i = 0; i < Dic_Land_Effect[landId].Count; i++)
                    {
                        if (Dic_Land_Effect[landId][i] == _Effect)
                        {
                            Dic_Land_Effect[landId].RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            obj.gameObject.SetActive(false);
            NGUITools.DestroyImmediate(obj.gameObject);
        }
    }

    public void Show_Land_Effect(int landId, string _Effect)
    {
        // No duplicate check or record here, unlike Add_Land_Effect, so each call adds another
        // instance.
        var barracksLandInfo = GetCityLandObj(landId).transform;
        if (barracksLandInfo != null)
        {
            loadCityEffectRes(_Effect, barracksLandInfo);
        }
    }

    void loadCityEffectRes(string sizeName, Transform target)
    {
        // Linear search by exact name. A name that is not found gives null, and onLoadCityEffect
        // then returns without doing anything.
        onLoadCityEffect(cityEffectList.Find(x => x.name == sizeName), target);
    }

    void onLoadCityEffect(GameObject effect, Transform target)
    {
        if (effect == null || target == null)
            return;
        GameObject obj = Instantiate(effect) as GameObject;
        // The copy takes the template's name, without Unity's "(Clone)" suffix, so FindChild by
        // effect name works in the delete methods.
        obj.name = effect.name;

        UIUsefulTool.SetGridChild(obj, target, 1, Vector3.zero, true);
        // Creating effects use render queue 3500 and all other effects 3000. A higher queue is
        // drawn later, so construction effects render over the others.
        if (obj.name.Contains("BuildCreatingEffect_"))
        {
            obj.transform.SetMaterialRenderQueue( 3500);
        }
        else
        {
            obj.transform.SetMaterialRenderQueue( 3000);
        }
        cityBuildEffect.Add(obj);
    }
    void loadBuildLvupEffectRes(Transform target, int _buildid)
    {
        // With buildid 0 the default BuildLevelUpEffect is used; otherwise the effect name comes
        // from the building table.
        string sizeName = "BuildLevelUpEffect";
        if (_buildid > 0)
        {
            sizeName = ConfigMgr.Instance.getValue(_buildid, "lvup_effect", "city_building");   //根据表,获取升级特效
        }
        onLoadLvupEffect(cityEffectList.Find(x => x.name == sizeName), target);
    }
    void onLoadLvupEffect(GameObject effect, Transform target)
    {
        if (effect == null || target == null)
            return;
        GameObject obj = Instantiate(effect) as GameObject;
        obj.name = effect.name;
        // ParticleDestroy is added when missing. These instances are not put in cityBuildEffect,
        // so ClearCityAllLand does not destroy them.
        if (obj.GetComponent<ParticleDestroy>() == null)
        {
            obj.AddComponent<ParticleDestroy>();
        }
        // Placed 1.2 units toward negative z from the land.
        UIUsefulTool.SetGridChild(obj, target, 1, new Vector3(0f, 0f, -1.2f), true);
    }

    /// <summary>
    /// Clears the city land object.
    /// </summary>
    /// <param name="landId">Land identifier.</param>
    public void ClearCityLandObj(int landId ,int remove)
    {
        // remove is the building type number from city_building. GetCityLandObj must find the
        // land.
        Transform landParent = GetCityLandObj(landId).transform;

        if (landParent.childCount > 0)
        {
            // Types 1, 8, 12, 28 and 15 keep their land children, because CreatBuildModel reuses
            // child 0 for scene-placed buildings. Every other type has all children removed at
            // once.
            if (remove == 1 || remove == 8 || remove == 12 || remove == 28 || remove == 15)      //1围墙 8市场  12，28 ,15   箭塔（中级箭塔显示黑炮）
            {
            }
            else
            {
                landParent.RemoveAllChildImmediate();
            }
        }
    }

    /// <summary>
    /// Clears the city land all.
    /// </summary>
    public void ClearCityAllLand()
    {
        // The keys are copied first, because removing entries while enumerating the dictionary
        // itself would throw.
        List<int> keyslist = new List<int>(cityBuilDictionary.Keys);
        for (int i = 0; i < keyslist.Count; i++)
        {
            if (cityBuilDictionary[keyslist[i]] != null && cityBuilDictionary[keyslist[i]].gameObject != null)
            {
                DestroyImmediate(cityBuilDictionary[keyslist[i]].gameObject);
            }
            cityBuilDictionary.Remove(keyslist[i]);
        }

        for (int j = 0; j < cityBuildEffect.Count; j++)
        {
            if (cityBuildEffect[j] != null)
            {
                DestroyImmediate(cityBuildEffect[j]);
            }
        }
        // Effects are cleared together with the record of effect names, so later Add_Land_Effect
        // calls place them again. Level tags are not touched here.
        cityBuildEffect.Clear();
        Dic_Land_Effect.Clear();
    }

    public void ClearCityBuild(uint cityId, int landId, bool delInfo)
    {
        // Does nothing when the land or its building is missing.
        CityLandInfo landInfo = DataMgr.Instance.GetCityLandInfo(cityId, landId);
        if (landInfo != null && landInfo.Build != null)
        {
            // The effect record for the land is dropped. The effect objects themselves go with the
            // land children in ClearCityLandObj, except for the types that keep their children.
            if (Dic_Land_Effect.ContainsKey(landId))
            {
                Dic_Land_Effect.Remove(landId);
            }
            string BType = ConfigMgr.Instance.getValue(landInfo.Build.BuildID, "buildingtype", "city_building");
            int _remove = int.Parse(BType);                                             //消除城墙  大本营
            
            // The order matters: the model and tag are destroyed while landInfo.Build still refers
            // to them, and only then can delInfo clear the data.
            DestoryBuildModel(landInfo.Build, _remove);
            DestoryBuildLvTag(landInfo.Build);
            ClearCityLandObj(landId, _remove);
            if (delInfo)
            {
                landInfo.Build = null;
            }
        }
    }
    /// <summary>
    /// Destorys the build model.
    /// </summary>
    /// <param name="bInfo">B info.</param>
    void DestoryBuildModel(CityBuildInfo bInfo,int buildingtype)
    {
        //destory GameObject view only
        if (bInfo == null)
            return;
        // Scene-placed types keep their object, but BuildObj is cleared in every case.
        if (bInfo.BuildObj != null)
        {
            switch (buildingtype)                                                       //删除所有建筑物基础图片   消除城墙  大本营  市场  12 28  15
            {
                case (int)BuildingType.btype_wall:
                    break;
                case (int)BuildingType.btype_market:
                    break;
                case (int)BuildingType.btype_beacon_tower :
                    break;
                case (int)BuildingType.btype_observatory:
                    break;
                case (int)BuildingType.btype_tower:
                    break;
                default:
                    DestroyImmediate(bInfo.BuildObj);
                    break;
            }

            bInfo.BuildObj = null;
        }
    }

    void DestoryBuildLvTag(CityBuildInfo bInfo)
    {
        //destory GameObject view only
        if (bInfo == null)
            return;
        if (bInfo.LvTagObj != null)
        {
            // Destroys the level tag object created by UIMgr and clears the reference.
            DestroyImmediate(bInfo.LvTagObj);
            bInfo.LvTagObj = null;
        }
    }
    /// <summary>
    /// 显示主城建筑
    /// </summary>
    public void ShowCityBuildView(uint cityId)
    {
        // Each land with a building is redrawn through SetBuildingView, which skips cities that
        // are not current. The camera gesture event is sent even when the castle is unknown.
        UserCastleInfo castleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (castleInfo != null)
        {
            CityBuildInfo buildInfo = null;
            foreach (int landId in castleInfo.CityLands.Keys)
            {
                buildInfo = castleInfo.CityLands[landId].Build;
                if (buildInfo != null)
                {
                    SetBuildingView(cityId, landId);
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_CAMERA_GESTURE_CTRL, 1));
    }

    public void SetCityLockLandView(uint cityId)
    {
        // Stores the city id that onLoadCityRes later draws, then tags every land of that castle.
        this.currentCityId = cityId;
        UserCastleInfo castleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (castleInfo != null)
        {
            Dictionary <int,CityLandInfo> _lockLands = castleInfo.CityLands;
            foreach (CityLandInfo _land in _lockLands.Values)
            {
                UIMgr.Instance.SetLocklandTag(_land);
            }
        }
    }

    public void CityAlarmView()
    {
        // With both alarm lists empty, the alert is set to 0.
        if (DataMgr.Instance.Alarm_info_List.Count == 0 && DataMgr.Instance.Alarm_C_info_List.Count == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_SetAlert, 0));
            return;
        }
        AllStateGroup.Clear();
        Judge_Alarm_State(DataMgr.Instance.Alarm_info_List);
        Judge_Alarm_State(DataMgr.Instance.Alarm_C_info_List);
        // Ascending sort, so the smallest state is sent. For example, states 3, 1 and 2 sort to 1,
        // 2, 3 and SetAlert gets 1.
        SortLittleToBig(AllStateGroup);
        if (AllStateGroup.Count > 0)
        {
            m_State = AllStateGroup[0];
            EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_SetAlert, m_State));
        }
    }

    private void Judge_Alarm_State(List<Alarm_info> _list)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            AllStateGroup.Add((uint)_list[i].m_state);
        }
    }

    public void SortLittleToBig(List<uint> Sourch)
    {
        // In-place bubble sort. Lists with 0 or 1 entries pass through unchanged because the outer
        // loop does not run.
        uint temp;
        for (int i = 0; i < Sourch.Count - 1; i++)
        {
            for (int j = 0; j < Sourch.Count - 1 - i; j++)
            {
                if (Sourch[j] > Sourch[j + 1])
                {
                    temp = Sourch[j];

                    Sourch[j] = Sourch[j + 1];
                    Sourch[j + 1] = temp;
                }
            }
        }
    }

    public void CityStateView(uint cityId)
    {
        UserCastleInfo castleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (castleInfo != null)
        {
            // Only a dead castle triggers a view change; Move and every other state do nothing.
            switch (castleInfo.State)
            {
                case CastleState.Dead:
                    StartCoroutine(CityDeadView(cityId));
                    break;
                case CastleState.Move:
                    break;
                default:
                    break;
            }
        }
    }

    IEnumerator CityDeadView(uint cityId)
    {
        // Checks once per frame until the UI is not blocking, the game has been entered and the
        // kingdom assets are loaded.
        while (UIMgr.Instance.isBlocking || !GameMgr.Instance.m_isEnterGame || !KindomSceneMgr.Instance.KingdomAssetsLoadDone)
        {
            yield return null;
        }
        MoveToLosePos(cityId);
        EventMgr.Instance.DispatchEvent(new CoreEvent<uint>(ECoreEventType.EID_SetAlert, 0));
        // Resource calculation and all bars stop only when the dead castle is the one now shown.
        if (cityId == DataMgr.CCastleGuid)
        {
            TimeMgr.Instance.StopCalCastleRes();
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_StopAllBar, true));
        }
        // Stored so the dialog callbacks know which castle to rebuild.
        DataMgr.Instance.CDeadCityID = cityId;
        string cname = DataMgr.Instance.GetCastleInfoByGuid(cityId).Name;
        // With GetCastleCount(1) above 0, the dialog offers CityReload with an extra button text;
        // otherwise it offers only CityRebuild.
        if (DataMgr.Instance.GetCastleCount(1) > 0)
        {
            UIMgr.Instance.PopupDialog(CityReload, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("build_info_14"), string.Format(I18N.T("prompt_info_58"), cname) });
        }
        else
        {
            UIMgr.Instance.PopupDialog(CityRebuild, new string[] { I18N.T("alliance_administration_11_1"), I18N.T("build_info_14"), string.Format(I18N.T("prompt_info_58"), cname) });
        }
    }

    void MoveToLosePos(uint cityId)
    {
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.GetCastleInfoByGuid(cityId).PosX, DataMgr.Instance.GetCastleInfoByGuid(cityId).PosY, true);
    }

    void CityRebuild(int ret)
    {
        // The button index is ignored; any answer sends the rebuild request.
        NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(DataMgr.Instance.CDeadCityID);
    }

    void CityReload(int ret)
    {
        // 1 means rebuild. 0 means switch away, but only when the dead castle is current and
        // GetNormalCastleID returns a nonzero id. Other values do nothing.
        if (ret == 1)
        {
            NetMgr.Instance.UINetCastleMsg.Send_Rebuild_City_Request(DataMgr.Instance.CDeadCityID);
        }
        else if (ret == 0 && DataMgr.Instance.CDeadCityID == DataMgr.CCastleGuid)
        {
            uint cityId = DataMgr.Instance.GetNormalCastleID();
            if (cityId != 0)
            {
                NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(cityId, false, false);
            }
        }
    }

    #endregion

    public void Fun_Page_Guid(int _tar_id, string _methd)
    {
        m_Targert_id = _tar_id;
        // The task id is cleared so Find_Task_Building uses _tar_id directly instead of reading it
        // from the task table.
        m_Task_id = 0;
        TaskGuideMgr.Instance.cur_Task_id = 0;
        // Invoke calls a method of this component by name, so _methd must exactly match a method
        // name here.
        Invoke(_methd, 0);
    }

    public void Fun_CityLv_Guid()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<TimeQueueType>(ECoreEventType.EID_Bar_Guide_MianMenu, TimeQueueType.Population));                  //指引状态打开建筑升级界面
    }

    public void Fun_Task_Guid(uint _id, string _methd, Scene_Type Sence_Type, int _targert_id = 0)
    {
        m_Task_id = _id;
        m_Targert_id = _targert_id;
        // When the scene differs, the bottom button for the current scene value minus 1 is
        // pressed, and the method runs 2.5 s later to give the scene time to change.
        if (SceneMgr.Instance.Cur_Scene != Sence_Type)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, (int)SceneMgr.Instance.Cur_Scene - 1));
            Invoke(_methd, 2.5f);
        }
        else
        {
            Invoke(_methd, 0);
        }
    }
        public void Find_Task_Building()
        {
            // A target of 0 means the building id is read from the task's completion_condition_2.
            if (m_Targert_id == 0)
            {
                m_Targert_id = int.Parse(Get_string(m_Task_id, "completion_condition_2"));

            }
            int BType = int.Parse(Get_string_building(m_Targert_id, "buildingtype"));
            int ground = int.Parse(Get_string_building(m_Targert_id, "ground"));
            string m_outside = Get_string_building(m_Targert_id, "outside");
            // A nonzero ground value points to a fixed land, and the camera goes straight there.
            if (ground != 0)
            {
                StartCoroutine(Task_Guide_Func_s(ground));
            }
            else
            {
                List<CityBuildInfo> Buildinfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, (BuildingType)BType);
                if (Buildinfos.Count > 0)
                {
                    // Picks the highest level; the strict comparison keeps the earliest of equal
                    // levels. For example, levels 3, 5, 5 select index 1.
                    int i = 0;
                    for (int j = 0; j < Buildinfos.Count; j++)
                    {
                        if (Buildinfos[j].BuildLv > Buildinfos[i].BuildLv)
                        {
                            i = j;
                        }
                    }
                    StartCoroutine(Task_Guide_Func_Y(Buildinfos, i));
                }
                else
                {
                    List<CityLandInfo> New_Land_Info = new List<CityLandInfo>();
                    List<int> New_ID_list = new List<int>();

                    List<CityLandInfo> New_Land_Info_s = new List<CityLandInfo>();
                    List<int> New_ID_list_s = new List<int>();
                    // Every land id in land_info must be a key in the current castle's CityLands,
                    // because it is indexed directly.
                    List<int> all_landinfo = ConfigMgr.Instance.get_All_key("land_info");
                    UserCastleInfo cur_info = DataMgr.Instance.GetCurCastleInfo();
                    for (int i = 0; i < all_landinfo.Count; i++)
                    {
                        // Candidates are empty lands with the same outside flag as the building
                        // and a build value of "0".
                        if (Get_string_land(all_landinfo[i], "isout") == m_outside && Get_string_land(all_landinfo[i], "build") == "0" && cur_info.CityLands[all_landinfo[i]].Build == null)
                        {
                            if (cur_info.CityLands[all_landinfo[i]].State == landState.normal)
                            {
                                New_Land_Info.Add(cur_info.CityLands[all_landinfo[i]]);
                                New_ID_list.Add(all_landinfo[i]);
                            }
                            else
                            {
                                New_Land_Info_s.Add(cur_info.CityLands[all_landinfo[i]]);
                                New_ID_list_s.Add(all_landinfo[i]);
                            }
                        }
                    }
                    // Normal-state lands come first. Lands in other states are used only when no
                    // normal land qualifies.
                    if (New_ID_list.Count > 0)
                    {
                        StartCoroutine(Task_Guide_Func_N(New_Land_Info, 0));
                    }
                    else if (New_ID_list_s.Count > 0)
                    {
                        StartCoroutine(Task_Guide_Func_N(New_Land_Info_s, 0));
                    }
                }
            }
   }

    public void Click_Land(int _Targert_id)
    {
        {
            // The target land is CS_land_id, set by the latest guide coroutine; the argument is
            // passed on as the id given to OnGetLandInfo.
            var cspath = GetCityLandObj(CS_land_id);
            SelectLand _land = cspath.GetComponent<SelectLand>();

            _land.OnGetLandInfo(CS_land_id, (uint)_Targert_id);
        }
    }

    public void Open_Traning()
    {
        List<CityBuildInfo> Buildinfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_barracks);
        if (Buildinfos.Count > 0)
        {
            int i = 0;
            for (int j = 0; j < Buildinfos.Count; j++)
            {
                if (Buildinfos[j].BuildLv > Buildinfos[i].BuildLv)
                {
                    i = j;
                }
            }

            // The highest-level barracks becomes the selected grid building before the training
            // page opens.
            DataMgr.Instance.CSGridInfo.Build = Buildinfos[i];
            // The parentheses are removed and the text is split on ':', keeping the first part.
            // For example, "(1001:5)" becomes "1001:5" and gives product id 1001.
            string soldiers_type = Get_string(m_Task_id, "completion_condition");
            soldiers_type = soldiers_type.Replace("(", string.Empty);
            soldiers_type = soldiers_type.Replace(")", string.Empty);
            string[] _temp = soldiers_type.Split(':');
            int Product_Id = int.Parse(_temp[0]);
            UIMgr.Instance.Open(EUIPage.UI_Training, new Vctor2(0, Product_Id));
        }
        else
        {
            // Without a barracks, the player is guided to build one, using the stored target.
            Find_Task_Building();
        }
    }

    void Open_Technology()
    {
        List<CityBuildInfo> Buildinfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_institute);
        if (Buildinfos.Count > 0)
        {
            int i = 0;
            for (int j = 0; j < Buildinfos.Count; j++)
            {
                if (Buildinfos[j].BuildLv > Buildinfos[i].BuildLv)
                {
                    i = j;
                }
            }

            // The highest-level institute is selected; completion_condition_2 must hold an
            // integer, which is passed to the technology page.
            DataMgr.Instance.CSGridInfo.Build = Buildinfos[i];
            int _type = int.Parse(Get_string(m_Task_id, "completion_condition_2"));
            UIMgr.Instance.Open(EUIPage.UI_Technology, _type);
        }
        else
        {
            Find_Task_Building();
        }
    }

    public void Goto_City()
    {
        GameMgr.Instance.mAudioMgr.PlayBGMusic("city_BGMusic");
        // Invoke_Goto runs at 1 s and switches the scene state; the zoom-in runs at 1.5 s and then
        // restarts the camera path.
        Invoke("MainCam_Zoom", 1.5f);
        Invoke("Invoke_Goto", 1f);                                                                              //切换至内部场景
    }

    void Invoke_Goto()
    {
        // The scene is marked as city and not changing before the map change event is sent.
        SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_City;
        SceneMgr.Instance.Scene_Changing = false;
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_ChangMap_Event,true));

        CitySceneMgr.Instance.MainCamera.enabled = true;
        reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();                            //获取战斗信息
        // Restores the lightmaps captured when the city level loaded.
        LightmapSettings.lightmaps = CitySceneMgr.Instance.CityLightMap;

        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 1);
    }
    
    public void Leave_City()
    {
        // The camera path is paused and stopped at once, then zoomed out from 6 to 14 without
        // restarting movement. The camera is disabled after 1 s; with the default camZoomTime of
        // 1.2 s, that is before the zoom tween would end.
        Instance.m_CameraPath.PauseCamera();
        Instance.StopMainCameraMove(0f);
        MainCam_Zoom_Out();
        Invoke("Invoke_Leave", 1f);
    }
    
    void Invoke_Leave()
    {
        Instance.MainCamera.enabled = false;
    }

    void MainCam_Zoom()
    {
        Instance.MainCameraZoom(14f, 6f, true);
    }

    void MainCam_Zoom_Out()
    {
        Instance.MainCameraZoom(6f, 14f, false);
    }
    

    /// <summary>
    /// The land targeted by the latest guide coroutine; Click_Land reads it.
    /// </summary>
    public int CS_land_id = 0;

    IEnumerator Task_Guide_Func_s(int id)
    {
        CS_land_id = id;
        // isMoving is set to true only when the camera will actually move, so outside the city or
        // for a missing land the wait loop is skipped.
        m_CameraPath.isMoving = SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && GetCityLandObj(id) != null;
        UIMgr.Instance.BlockingScreenTouch(0);

        MainCamMoveToLand(id, 4f);
        // Checks every 0.01 s until CameraPath clears isMoving. Touches stay blocked during the
        // move.
        while (m_CameraPath.isMoving)
        {
            yield return new WaitForSeconds(0.01f);
        }
        UIMgr.Instance.FreeScreenTouch();
        // The hand is shown only when no touch panel is open. Outside lands use style 1 and inside
        // lands style 2.
        if (!UIMgr.Instance.isTouchPanelOpen)
        {
            UserCastleInfo cur_info = DataMgr.Instance.GetCurCastleInfo();

            var cspath = GetCityLandObj(id);
            if (cur_info.CityLands[id].isOut)
            {
                TaskGuideMgr.Instance.Show_Hand(1, cspath.name, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position));
            }
            else
            {
                TaskGuideMgr.Instance.Show_Hand(2, cspath.name, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position));
            }
        }
        // Clears the running flag even when no hand was shown.
        TaskGuideMgr.Instance.Find_Task_Building_Running = false;
    }

    IEnumerator Task_Guide_Func_Y(List<CityBuildInfo> _infos, int _Num)
    {
        CS_land_id = _infos[_Num].LandID;
        m_CameraPath.isMoving = SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && GetCityLandObj(_infos[_Num].LandID) != null;
        UIMgr.Instance.BlockingScreenTouch(0);

        MainCamMoveToLand(_infos[_Num].LandID, 4f);
        while (m_CameraPath.isMoving)
        {
            yield return new WaitForSeconds(0.01f);
        }
        UIMgr.Instance.FreeScreenTouch();
        if (!UIMgr.Instance.isTouchPanelOpen)
        {
            int _Size = _infos[_Num].IsOutside ? 1 : 2;
            for (int i = 0; i < _infos.Count; i++)
            {
                // The entry at _Num gets the hand. The other entries get circles indexed from 0
                // with the style of the entry at _Num.
                if (i == _Num)
                {
                    if (_infos[i].IsOutside)
                    {
                        _Size = 1;
                    }
                    else
                    {
                        _Size = 2;
                    }
                    var cspath = GetCityLandObj(_infos[i].LandID);
                    TaskGuideMgr.Instance.Show_Hand(_Size, cspath.name, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position));
                }
                else
                {
                    var cspath = GetCityLandObj(_infos[i].LandID);

                    // Circle indices skip _Num, so they stay consecutive. For example, with three
                    // entries and _Num 1, entry 0 gets index 0 and entry 2 gets index 1.
                    TaskGuideMgr.Instance.Show_Circle(_Size, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position), i < _Num ? i : i - 1, cspath.name);
                }
            }
        }
        TaskGuideMgr.Instance.Find_Task_Building_Running = false;
    }

    /// <summary>
    /// Unlike Task_Guide_Func_Y, there is no touch-panel check. Each entry uses its own outside
    /// flag, and circles are counted with _count. Any entry on CS_land_id gets the hand.
    /// </summary>
    IEnumerator Task_Guide_Func_N(List<CityLandInfo> _infos, int _Num)
    {
        CS_land_id = _infos[_Num].LandID;
        m_CameraPath.isMoving = SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && GetCityLandObj(_infos[_Num].LandID) != null;
        UIMgr.Instance.BlockingScreenTouch(0);
        MainCamMoveToLand(_infos[_Num].LandID, 4f);
        while (m_CameraPath.isMoving)
        {
            yield return new WaitForSeconds(0.01f);
        }
        UIMgr.Instance.FreeScreenTouch();
        int _Size = 0;
        int _count = 0;
        for (int i = 0; i < _infos.Count; i++)
        {
            if (_infos[i].LandID == CS_land_id)
            {
                if (_infos[i].isOut)
                {
                    _Size = 1;
                }
                else
                {
                    _Size = 2;
                }
                var cspath = GetCityLandObj(_infos[i].LandID);
                TaskGuideMgr.Instance.Show_Hand(_Size, cspath.name, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position));
            }
            else
            {
                if (_infos[i].isOut)
                {
                    _Size = 1;
                }
                else
                {
                    _Size = 2;
                }
                var cspath = GetCityLandObj(_infos[i].LandID);
                TaskGuideMgr.Instance.Show_Circle(_Size, UIUsefulTool.GetScreenPos(Instance.MainCamera, cspath.transform.position), _count, cspath.name);
                _count++;
            }
        }
        TaskGuideMgr.Instance.Find_Task_Building_Running = false;
    }

    /// <summary>
    /// Reads task_empire; the other helpers below read item_bag, city_building and land_info with
    /// the same key lookup.
    /// </summary>
    string Get_string(uint _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "task_empire");
    }

    string Get_string_item(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "item_bag");
    }

    string Get_string_building(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "city_building");
    }

    string Get_string_land(int _id, string _key)
    {
        return ConfigMgr.Instance.getValue(_id, _key, "land_info");
    }

    public void Show_Effect_BuildType(BuildingType _Type,string _Effect,bool Add_Effect = false)
    {
        // Adds or deletes the effect on every building of that type in the current castle.
        List<CityBuildInfo> Buildinfos = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, _Type);
        if (Buildinfos.Count > 0)
        {
            for (int i = 0; i < Buildinfos.Count; i++)
            {
                if (Add_Effect)
                {
                    Add_Land_Effect(Buildinfos[i].LandID, _Effect);
                }
                else
                {
                    Delete_Land_Effect(Buildinfos[i].LandID, _Effect);
                }
            }
        }
    }

    public void Show_Effect_Landid(int _landid, string _Effect, bool Add_Effect)
    {
        if (Add_Effect)
        {
            Add_Land_Effect(_landid, _Effect);
        }
        else
        {
            Delete_Land_Effect(_landid, _Effect);
        }
    }
    
    public void ShowEffectBuilding(int buildId, string effect, bool isAdd)
    {
        // The building is looked up by id, and its land receives the effect change.
        CityBuildInfo buildInfo = DataMgr.Instance.GetLandByBuilding(buildId);
        Show_Effect_Landid(buildInfo.LandID,effect,isAdd);
    }
    //任务指引
    public int Get_Guid_Unlock_id()
    {
        // Returns the locked land with the lowest priority value under 1000, or 0 if none. Ties
        // keep the first entry the table enumeration reaches. For example, locked lands with
        // priorities 20 and 5 give the second land. Each land_info key must exist in CityLands and
        // have a priority field.
        Dictionary<string, Dictionary<string, string>> all_land_info = ConfigMgr.Instance.getTable("land_info");
        UserCastleInfo cur_info = DataMgr.Instance.GetCurCastleInfo();
        int id = 0;
        int l = 1000;
        foreach (KeyValuePair<string, Dictionary<string, string>> em in all_land_info)
        {
            if (cur_info.CityLands[int.Parse(em.Key)].State == landState.locked && int.Parse(em.Value["priority"]) < l)
            {
                id = int.Parse(em.Key);
                l = int.Parse(em.Value["priority"]);
            }
        }
        return id;
    }
}
