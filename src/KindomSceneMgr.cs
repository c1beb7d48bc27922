/*
 * Runs the kingdom map scene as a singleton MonoBehaviour. It loads prefab and lightmap bundles
 * and keeps a pool of 32x32-grid chunk objects of two types around a focus grid. It spawns one
 * land object per grid in a window around that grid, then draws buildings, monsters, camps, buff
 * effects and march roads onto those grids from the data held in DataMgr. Asset callbacks feed
 * ScenseIsReady, which finishes loading on its second call. Goto_KingDom and GotoTargetPosition
 * re-centre the chunk pool, the camera and the grid window. The land dictionary, the two chunk
 * pools and the two road dictionaries are shared state that most drawing methods look up before
 * touching a grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using DG.Tweening;
using LitJson;


public class KindomSceneMgr : MonoBehaviour
{
	/// <summary>
	/// World Y height of the chunk objects. It is passed to combineMesh.Init and used as the Y in
	/// GetContPositionByXY; grid positions sit slightly above it at 150.3 and march armies at
	/// 150.5.
	/// </summary>
	public const float land_offset = 150f;
	private const float ReRequestMapInfo = 2f;
	
	public static float RawSensitivity = 4.2f;
	
	private static KindomSceneMgr m_Instance;

	public static KindomSceneMgr Instance
	{
		get { return m_Instance; }
	}

	/// <summary>
	/// True once the chunk pool and grid window exist, set by InitKingDomView or by the fallback
	/// branch in EnterKindomScene. Leave_KingDom clears it, and EnterKindomScene rebuilds the pool
	/// and window whenever it is false.
	/// </summary>
	public bool Scene_AlReady = false;

	/// <summary>
	/// Starts true in Awake and is cleared by every ScenseIsReady call. InitKingDomView only calls
	/// ScenseIsReady while this is still true.
	/// </summary>
	private bool isLoading = false;
	public bool KingdomCamera_Following = false;
	/// <summary>
	/// Set when loadCont reaches 2 in ScenseIsReady. DelayEnter starts loading the bundles again
	/// while it is false instead of entering directly.
	/// </summary>
	public bool KingdomAssetsLoadDone = false;
	/// <summary>
	/// Marks an entry that was requested before the assets finished. ScenseIsReady completes that
	/// entry when loading ends, and EnterKindomScene clears the flag.
	/// </summary>
	private bool isEnterKingdomScene = false;

	private GameObject mKingdomCamera;
	public CameraDrag m_CameraDrag;
	//缩略图摄像机
	public GameObject mThumbnailCamera;

	/// <summary>
	/// Position tween on the kingdom camera, reused by ShakeCamera for screen shake and switched
	/// off again by DisableTweenPosition.
	/// </summary>
	TweenPosition KingdomCamera_TP;
	public bool isCamerashutdown = false;

	/// <summary>
	/// Chunk prefab templates from the bundle (cont01 and cont02). Init_ContGameObject clones each
	/// one nine times into its own pool, and GetContMap picks the pool per chunk from the map_all
	/// table, where type 2 selects mKingdom02.
	/// </summary>
	public GameObject mKingdom01;
	public GameObject mKingdom02;

	/// <summary>
	/// Grid prefab templates. Init_Mesh_By_Pos clones mMeshLand for grids inside 0..1023 on both
	/// axes and mMeshLand1 for any grid outside that square.
	/// </summary>
	public GameObject mMeshLand;
	public GameObject mMeshLand1;

	public Transform mMeshLandGreen;
	public Transform mMeshLandRed;

	/// <summary>
	/// Bundle object that gets a Sprites_alatls component. Its Spritealatls lookup supplies the
	/// monster and boss model prefabs used by SetMonsterPic and LoadBoss.
	/// </summary>
	GameObject mTree_Monster_Boot;

	GameObject m_Alliance_Root;

	GameObject m_Relic_Build;

	/// <summary>
	/// Road templates carrying a WalkRoad component: mroadpath is used for march routes in
	/// LoadmarchRoad, and mbuffpath for magic buff lines in Show_Buff_line.
	/// </summary>
	public GameObject mroadpath;
	GameObject mbuffpath;

	public GameObject mCardsItem;

	Material tm;

	/// <summary>
	/// One slot only. Just lightMap1 is requested, so onLoadLightMapRes fills index 0;
	/// changeLightMap hands the whole array to LightmapSettings.
	/// </summary>
	public LightmapData[] KingdomLightMap = new LightmapData[1];

	/// <summary>
	/// Effect templates keyed by name. mUI_effect holds the card and UI effects from
	/// onLoadkingdomRes, and mScene_effect holds the map effects from m_SceneEffect, keyed by
	/// GameObject name. The templates stay inactive under m_EffectRoot and are cloned whenever an
	/// effect is shown.
	/// </summary>
	public Dictionary<string, GameObject> mUI_effect = new Dictionary<string, GameObject>();
	public Dictionary<string, GameObject> mScene_effect = new Dictionary<string, GameObject>();

	/// <summary>
	/// Camera start X and Z for the current focus grid, written by InitCameraPosition. They stay -1
	/// until the first call.
	/// </summary>
	public float m_CameraInitPositionX = -1.0f;
	public float m_cameraInitPositionZ = -1.0f;

	/// <summary>
	/// Counts ScenseIsReady calls. Only the call that brings it to exactly 2 finishes loading;
	/// later calls no longer match.
	/// </summary>
	private int loadCont = 0;


	public Transform m_EffectRoot;

	Transform m_EffectLand;

	GameObject landRoot;
	public GameObject areaRoot;
	GameObject roadRoot;
	GameObject treeRoot;

	/// <summary>
	/// Current focus grid, set by GotoTargetPosition, GuideGoToTargetPos and addNewLand.
	/// InitWildMap, InitEnemy and IsTooFarToPoint measure distances around it.
	/// </summary>
	private int targetPositionx;
	private int targetPositiony;

	/// <summary>
	/// Plane_liubianxing overlay children of every pooled chunk. ShowLandGrid and HideLandGrid
	/// switch them on and off together.
	/// </summary>
	public List<Transform> mLiuBianXing = new List<Transform>();

	private readonly string lightMap1 = "LightmapFar-0";
	private readonly string lightMap2 = "LightmapFar-1";

	public int TreeRenderNum = 3001;

	//新的地块贴图
	private readonly string AssetName1 = "cont01";
	private readonly string AssetName2 = "land0";
	private readonly string AssetName3 = "Monster_Root";
	private readonly string AssetName4 = "walkroad1";
	private readonly string AssetName11 = "buffroad";
	private readonly string AssetName5 = "LianMengChengBao_01";
	private readonly string AssetName6 = "cont02";
	private readonly string AssetName7 = "land1";
	public string AssetName9 { get { return "Card_Dissolve_new"; } }
	public string AssetName10 { get { return "Card_Selected"; } }
    public string AssetName12 { get { return "FX_UI026"; } }
    public string AssetName13 { get { return "FX_UI025"; } }
    public string AssetName14 { get { return "FX_UpLvUI"; } }
    public string AssetName15 { get { return "landGreen"; } }
    public string AssetName16 { get { return "landRed"; } }
    public string AssetName17 { get { return "ShengWuBuild"; } }

    private readonly string CardsItem1 = "CardsItem";

	/// <summary>
	/// Cache from chunk coordinate to chunk type, read from map_all the first time GetContMap meets
	/// a chunk. Judge_Grid_Type uses the type to pick its map_N table and returns -1 for chunks not
	/// cached yet.
	/// </summary>
	public Dictionary<Vctor2, int> m_contType = new Dictionary<Vctor2, int>();

	/// <summary>
	/// Chunk instances of each prefab, keyed by the chunk coordinate they currently or last showed.
	/// Entries start under negative placeholder keys and are re-keyed by GetContMap when a free one
	/// is taken for a new chunk.
	/// </summary>
	Dictionary<Vctor2, contMapInfo> m_ContGameObject01 = new Dictionary<Vctor2, contMapInfo>();

	Dictionary<Vctor2, contMapInfo> m_ContGameObject02 = new Dictionary<Vctor2, contMapInfo>();

	/// <summary>
	/// Grid coordinate to the KLandMgr on that grid's land object. InitLand and addLand fill it,
	/// RemoveUnusedArea prunes it, and Release_KingdomAssect and Clear_kingdom_info empty it.
	/// </summary>
	public Dictionary<Vctor2, KLandMgr> m_Kland_Dic = new Dictionary<Vctor2, KLandMgr>();

	/// <summary>
	/// Drawn marches keyed by march id: outbound ones in RoadArmyInfo_GO and returning ones in
	/// RoadArmyInfo_Back. Each walkInfo holds the road line object and the army model object.
	/// </summary>
	public Dictionary<uint, walkInfo> RoadArmyInfo_GO = new Dictionary<uint, walkInfo>();

	public Dictionary<uint, walkInfo> RoadArmyInfo_Back = new Dictionary<uint, walkInfo>();

	/// <summary>
	/// Fetched on every read, so it only works after Start has found the KingdomCamera object.
	/// </summary>
	public Camera KingdomCamera
	{
		get { return mKingdomCamera.GetComponent<Camera>(); }
	}

	/// <summary>
	/// Each root getter below finds its scene object by name on first use and caches it. If no
	/// object has that name, reading .transform throws.
	/// </summary>
	public Transform LandRoot
	{
		get
		{
			if (landRoot == null)
				landRoot = GameObject.Find("LandRoot");
			return landRoot.transform;
		}
	}

	public Transform AreaRoot
	{
		get
		{
			if (areaRoot == null)
				areaRoot = GameObject.Find("AreaRoot");
			return areaRoot.transform;
		}
	}

	public Transform TreeRoot
	{
		get
		{
			if (treeRoot == null)
				treeRoot = GameObject.Find("TreeRoot");
			return treeRoot.transform;
		}
	}

	public Transform RoadRoot
	{
		get
		{
			if (roadRoot == null)
				roadRoot = GameObject.Find("RoadRoot");
			return roadRoot.transform;
		}
	}

	/// <summary>
	/// Registers the singleton in Awake so that other objects' Start methods can already reach
	/// Instance. isLoading starts true so that InitKingDomView can count as one of the two loads.
	/// </summary>
	void Awake()
	{

		isLoading=true;
		m_Instance = this;
	}


	/// <summary>
	/// Clears the singleton so Instance reads null once this object is destroyed.
	/// </summary>
	public void OnDestroy ()
	{
		m_Instance = null;
	}


	/// <summary>
	/// Finds the scene objects, then hides the kingdom camera and drag input until the scene is
	/// entered. On a first run the bundles load now; otherwise the loading screen is told the
	/// kingdom is ready, and the assets load later through DelayEnter. The cards item is requested
	/// in both cases.
	/// </summary>
	void Start()
	{
		m_EffectRoot = GameObject.Find ("EffectRoot").transform;

		mKingdomCamera = GameObject.Find ("KingdomCamera");
		m_CameraDrag = mKingdomCamera.GetComponent<CameraDrag> ();

		mThumbnailCamera = GameObject.Find("ThumbnailCamera");
		mThumbnailCamera.SetActive(false);

		KingdomCamera_TP = KingdomCamera.GetComponent<TweenPosition>();
		
		// Must come after the camera lookups above, because Close_KingDom_Scene disables
		// KingdomCamera and m_CameraDrag.
		Close_KingDom_Scene();

		if (AssetsMgr.Instance.firstRun)
		{
			LoadKingdomAssets();
		}
		else
		{
			UIMgr.Instance.SetLodingPlayStart(lodingState.KingdomLoadDone);
		}
		LoadCardsItems();
	}

	/// <summary>
	/// Enables the camera and drag input; Close_KingDom_Scene is its counterpart.
	/// </summary>
	public void Open_KingDom_Scene()
	{
		KingdomCamera.enabled = true;
		m_CameraDrag.enabled = true;
	}

	public void Close_KingDom_Scene()
	{
		KingdomCamera.enabled = false;
		m_CameraDrag.enabled = false;
	}

	void LoadTMShader(GameObject g)
	{
	}

	void LoadTextureShader(GameObject g)
	{
	}

	/// <summary>
	/// onLoadkingdomRes reads the results by position in this name list: gos[0] is cont01, gos[7]
	/// is Card_Dissolve_new, gos[15] is ShengWuBuild. Adding, removing or reordering a name shifts
	/// every index there.
	/// </summary>
	public void LoadKingdomAssets()
	{

		AssetsMgr.Instance.GetAsset(onLoadkingdomRes, "kingdomprefabs.ab",
			AssetName1, AssetName2, AssetName3, AssetName4, AssetName5, AssetName6, AssetName7, AssetName9,
			AssetName10, AssetName11, AssetName12, AssetName13, AssetName14, AssetName15, AssetName16, AssetName17);
		AssetsMgr.Instance.GetAsset(onLoadLightMapRes, "kingdomlightmap.ab", lightMap1);

	}

	/// <summary>
	/// Loads the cards item template separately from the kingdom bundle; Start requests it on every
	/// run.
	/// </summary>
	public void LoadCardsItems()
	{
		AssetsMgr.Instance.GetAsset(onLoadCardsItem,"ui.ab",CardsItem1);
	}

	/// <summary>
	/// Stores each loaded prefab by its index in the request list and parks it inactive under
	/// m_EffectRoot as a template. Only an empty result returns early; a shorter non-empty list
	/// fails at the first missing index.
	/// </summary>
	protected void onLoadkingdomRes(List<GameObject> gos)
	{
		if (gos.Count < 1) return;

		mKingdom01 = gos[0];
		LoadTMShader(mKingdom01);
		// Mountain meshes get combineMesh with the land height, and the Tree node gets
		// combineTree, which Planet_DeleteTree and changeContPosition later drive through the
		// pooled clones.
		mKingdom01.transform.FindChild ("ShowParent/Mountain").gameObject.AddComponent<combineMesh> ().Init(land_offset);
		mKingdom01.transform.FindChild ("ShowParent/Tree").gameObject.AddComponent<combineTree> ();
		mKingdom01.SetSafeActive_Parent(false, m_EffectRoot);


		mMeshLand = gos[1];
		mMeshLand.SetSafeActive_Parent(false, m_EffectRoot);

		mTree_Monster_Boot = gos[2];
		mTree_Monster_Boot.SetSafeActive_Parent(false, m_EffectRoot);
		mTree_Monster_Boot.AddComponent<Sprites_alatls> ().Init ();

		mroadpath = gos[3];
		mroadpath.SetSafeActive_Parent(false, m_EffectRoot);

		m_Alliance_Root = gos[4];
		m_Alliance_Root.SetSafeActive_Parent(false, m_EffectRoot);


		mKingdom02 = gos[5];
		LoadTMShader(mKingdom02);
		mKingdom02.transform.FindChild ("ShowParent/Mountain").gameObject.AddComponent<combineMesh> ().Init(land_offset);
		mKingdom02.transform.FindChild ("ShowParent/Tree").gameObject.AddComponent<combineTree> ();
		mKingdom02.SetSafeActive_Parent(false, m_EffectRoot);

		mMeshLand1 = gos[6];
		mMeshLand1.SetSafeActive_Parent(false, m_EffectRoot);




		mUI_effect.Add (AssetName9, gos [7]);
		mUI_effect[AssetName9].SetSafeActive_Parent(false, m_EffectRoot);


		mUI_effect.Add (AssetName10, gos [8]);
		// The Card_Selected "up" child draws at queue 4500, above buildings at 3002 and roads at
		// 4000.
		mUI_effect [AssetName10].transform.FindChild("up").SetMaterialRenderQueue(4500);
		mUI_effect[AssetName10].SetSafeActive_Parent(false, m_EffectRoot);


		mbuffpath = gos[9];
		mbuffpath.SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName12, gos[10]);
        mUI_effect[AssetName12].transform.SetMaterialRenderQueue(4500);
        mUI_effect[AssetName12].SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName13, gos[11]);
        mUI_effect[AssetName13].transform.SetMaterialRenderQueue(4500);
        mUI_effect[AssetName13].SetSafeActive_Parent(false, m_EffectRoot);

        mUI_effect.Add(AssetName14, gos[12]);
        mUI_effect[AssetName14].transform.SetMaterialRenderQueue(4500);
        mUI_effect[AssetName14].SetSafeActive_Parent(false, m_EffectRoot);

        mMeshLandGreen = gos[13].transform;
        gos[13].SetSafeActive_Parent(false, m_EffectRoot);

        mMeshLandRed = gos[14].transform;
        gos[14].SetSafeActive_Parent(false, m_EffectRoot);

        m_Relic_Build = gos [15];
		m_Relic_Build.SetSafeActive_Parent(false, m_EffectRoot);

		// InitKingDomView clones the templates stored above, so it must run after them. The map
		// effects are requested afterwards.
		InitKingDomView ();
		Load_Scene_Effect ();
    }

	/// <summary>
	/// Wraps each texture as a far lightmap at the same index in KingdomLightMap, then counts as
	/// one of the two loads ScenseIsReady waits for.
	/// </summary>
	private void onLoadLightMapRes(List<Texture2D> gos)
	{
		if (gos.Count < 1) return;

		for (int i = 0; i < gos.Count; i++)
		{
			LightmapData ts = new LightmapData();
			ts.lightmapFar = gos[i];
			KingdomLightMap[i]= ts;
		}
		ScenseIsReady();
	}

	/// <summary>
	/// Keeps the cards item as an inactive template under m_EffectRoot; an empty result leaves
	/// mCardsItem unchanged.
	/// </summary>
	void onLoadCardsItem(List<GameObject> gos)
	{
		if (gos.Count<1) return;
		mCardsItem = gos[0];
		mCardsItem.SetSafeActive_Parent(false, m_EffectRoot);

	}

	/// <summary>
	/// Builds a single request: 18 fixed effect names first, then one buff_effect name per
	/// magic_skill row. m_SceneEffect picks render queues by index, so the fixed names must stay
	/// first. With 5 table rows the array has 23 entries, and the table names fill indices 18..22.
	/// </summary>
	public void Load_Scene_Effect()
	{
		Dictionary<string, Dictionary<string, string>> mgically_collection = ConfigMgr.Instance.getTable ("magic_skill");
		int len = 18 + mgically_collection.Count;
		string[] temp = new string[len];
		temp [0] = "ShiFaQuYuY";
        temp[1] = "FX_Debuff";
		temp [2] = "FX_GainBuff";
		temp [3] = "FX_Burning";
		temp [4] = "FX_City_Smoke";
		temp [5] = "FX_LMBurning";
		temp [6] = "FX_LMSmoking";
		temp [7] = "FX_wordmapBorder_L";
		temp [8] = "Fx_wordmapBorder_B0";
		temp [9] = "Fx_wordmapBorder_B1";
		temp [10] = "FX_HePingBuff";
		temp [11] = "Effect_LairCreate";
		temp [12] = "BuildEffect_ManzhuCreate";
		temp [13] = "Magic_Effect_FireDragon_0";
		temp [14] = "Magic_Effect_IceDragon_0";
		temp [15] = "FX_JDBreak";
		temp [16] = "Magic_Effect_10017_2";
		temp [17] = "Magic_Effect_10022_2";

		int j = 18;
		foreach (string a in mgically_collection.Keys)
		{
			temp [j] = ConfigMgr.Instance.getValue (a, "buffcom", "buff_effect");
			j++;
		}
		AssetsMgr.Instance.GetAsset(m_SceneEffect, "kingdomprefabs.ab",temp);
		
		// Fires the side-mission event as soon as the request is made, before the effects have
		// arrived.
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_EADD_FO_SIDE_MISSIONLIST, 1));
	}

	/// <summary>
	/// Tags each effect, stores it under its object name (on a duplicate name the first one stays),
	/// sets render queues and parks it inactive under m_EffectRoot.
	/// </summary>
	private void m_SceneEffect(List<GameObject> gos)
	{
		if (gos.Count==0) return;

		for(int i=0;i<gos.Count;i++)
		{
			gos[i].tag = "Effect";
			if(!mScene_effect.ContainsKey(gos[i].name))
			{
				mScene_effect.Add(gos[i].name,gos[i]);
			}

			// Indices 0..14 get queue 4500 on the whole object. From index 15 on (FX_JDBreak, the
			// two Magic_Effect_*_2 effects and every table buff) the effect must have bottom and
			// top children, which get queues 3000 and 4500.
			if(i <= 14)
				gos[i].transform.SetMaterialRenderQueue(4500);
			else
			{
				gos[i].transform.FindChild("bottom").SetMaterialRenderQueue(3000);
				gos[i].transform.FindChild("top").SetMaterialRenderQueue(4500);
			}
				
			gos[i].SetSafeActive_Parent(false, m_EffectRoot);
		}
	}

	/// <summary>
	/// Reached from onLoadLightMapRes and from InitKingDomView while isLoading is true. The call
	/// that brings loadCont to 2 marks the assets loaded, requests the map effects, tells the
	/// loading screen, and completes any entry queued by DelayEnter.
	/// </summary>
	void ScenseIsReady()
	{
		isLoading=false;
		loadCont++;
		if (loadCont==2)
		{
			KingdomAssetsLoadDone = true;
			Load_Scene_Effect();
			UIMgr.Instance.SetLodingPlayStart(lodingState.KingdomLoadDone);
		if (isEnterKingdomScene)
			{
                EnterKindomScene();
            }
		}
	}

    /// <summary>
    /// 场景状态设定
    /// </summary>
    public void InitKingDomView()
	{
		// Order matters: the chunk pool must exist before InitLand takes chunks from it, and
		// InitLand must have filled AreaRoot before GetLandLightPrefab searches it.
		m_CameraDrag.ChangeCameraDrag();

		Init_ContGameObject();

		// Builds around m_Vec_TiaoZhuang, which is grid (50,50) until Goto_KingDom sets a target.
		InitLand (m_Vec_TiaoZhuang);

		GetLandLightPrefab();

		if(isLoading)
		{
			ScenseIsReady();
		}

		Scene_AlReady = true;
	}

	/// <summary>
	/// Fills each pool with nine instances (i and j in -7..-5) under negative placeholder keys,
	/// with the overlay hidden and parented to LandRoot. Nine per pool covers a 3x3 neighbourhood
	/// even when every chunk in it has the same type.
	/// </summary>
	private void Init_ContGameObject()
	{
		for (int i=-7;i<-4;i++)
		{
			for (int j=-7;j<-4;j++)
			{
				contMapInfo t1 = new contMapInfo();
				t1.contMap = Instantiate(mKingdom01, this.transform.position, this.transform.rotation) as GameObject;
				t1.m_ShowParent = t1.contMap.transform.FindChild("ShowParent").gameObject;
				t1.isUsed = false;
				m_ContGameObject01.Add (new Vctor2(i,j),t1);
				t1.m_ShowParent.transform.FindChild("Plane_liubianxing").SetSafeActive(false);
				mLiuBianXing.Add(t1.m_ShowParent.transform.FindChild("Plane_liubianxing"));
				t1.contMap.SetGridChild(LandRoot);

				contMapInfo t2 = new contMapInfo();
				t2.contMap = Instantiate(mKingdom02, this.transform.position, this.transform.rotation) as GameObject;
				t2.m_ShowParent = t2.contMap.transform.FindChild("ShowParent").gameObject;
				t2.isUsed = false;
				m_ContGameObject02.Add (new Vctor2(i,j),t2);
				t2.m_ShowParent.transform.FindChild("Plane_liubianxing").SetSafeActive(false);
				mLiuBianXing.Add(t2.m_ShowParent.transform.FindChild("Plane_liubianxing"));
				t2.contMap.SetGridChild(LandRoot);
			}
		}
	}

	/// <summary>
	/// 生成新的地格Mesh
	/// </summary>
	private void InitLand(Vctor2 cInfo)
	{
		//生成地块
		for (int i = -1; i < 2; i++)
		{
			// For the 3x3 chunks around the focus, the chunk is grid/32 plus the offset. Focus
			// (50,50) gives chunks 0..2 on both axes. Integer division truncates toward zero, so
			// grids -31..31 all fall into chunk 0.
			for (int j = -1; j < 2; j++)
			{

				int contX = cInfo.x/32+i;
				int contY = cInfo.y/32+j;
				

				GameObject contMapGO = GetContMap(contX,contY);
				
				if(contMapGO!=null)
				{
					// A null result means the pool for that type had no free entry; that chunk is
					// only logged and left unshown.
					contMapGO.name = "cont" + contX + "_" + contY;
					contMapGO.transform.position = GetContPositionByXY(contX,contY);
				}
				else
				{
					Log.W("生成地块失败！ x:{0} y:{1}",contX,contY);
				}
			}
		}
		
		//生成地格
		for (int i = -7; i <7; i++)
		{
			// Grid window of x from focus-7 to focus+6 and y from focus-10 to focus+12, which is
			// 14 x 23 = 322 land objects. addLand spawns the same window and RemoveUnusedArea
			// prunes with its own limits.
			for (int j =-10; j <13; j++)
			{
				GameObject land = Init_Mesh_By_Pos (cInfo.x + i, cInfo.y + j);
				land.name = string.Format("land{0}_{1}", cInfo.x + i, cInfo.y + j);
				land.SetGridChild(AreaRoot);
				InitLandPosition(land, cInfo.x + i, cInfo.y + j);

				// Add_To_LandMgrDic keeps an existing entry for the key and only logs the
				// duplicate.
				Add_To_LandMgrDic (new Vctor2 (cInfo.x + i, cInfo.y + j), land.GetComponent<KLandMgr>()); 

			}
		}
	
		InitCameraPosition(cInfo.x, cInfo.y);

	}


	/// <summary>
	/// Returns a free pooled chunk for chunk (x,y). The pool is chosen by the chunk type, taken
	/// from m_contType or else read from map_all and cached. The first free entry is activated
	/// through Init_Land_State and re-keyed under (x,y). Returns null when every entry of that pool
	/// is in use.
	/// </summary>
	private GameObject GetContMap(int x, int y)
	{

		Vctor2 t = new Vctor2(x,y);

		GameObject contMapGO = null;

		if(m_contType.ContainsKey(t))
		{
			if(m_contType[t] == 2)
			{
				foreach (KeyValuePair<Vctor2,contMapInfo> a in m_ContGameObject02)
				{
					if(!a.Value.isUsed)
					{
						Init_Land_State(a.Value, x, y);

						contMapGO = a.Value.contMap;
						// The dictionary changes inside the foreach, but break follows at once, so
						// the enumerator is never advanced after the change. Add throws if (x,y)
						// is already a key; resetKingdomMap and changeContPosition call this only
						// when neither pool holds it.
						m_ContGameObject02.Add(t,a.Value);
						m_ContGameObject02.Remove(a.Key);

						break;
					}
				}
			}
			else
			{
				foreach (KeyValuePair<Vctor2,contMapInfo> a in m_ContGameObject01)
				{
					if(!a.Value.isUsed)
					{
						Init_Land_State(a.Value, x, y);
					
						contMapGO = a.Value.contMap;
						m_ContGameObject01.Add(t,a.Value);
						m_ContGameObject01.Remove(a.Key);
					
						break;
					}
				}
			}
		}
		else
		{
			// Chunk (x,y) reads row y+1 of column "x{x+1}", so chunk (0,0) reads row 1 of column
			// x1, and chunk (2,1) reads row 2 of column x3.
			string mapConut = "x"+(x+1);
			//table 与 服务器定义 的 行、列 不一致；
			int type = int.Parse(ConfigMgr.Instance.getValue(y+1, mapConut, "map_all"));
			m_contType.Add (new Vctor2(x,y),type);

			
			
			if(type == 2)
			{
				foreach (KeyValuePair<Vctor2,contMapInfo> a in m_ContGameObject02)
				{
					if(!a.Value.isUsed)
					{
						Init_Land_State(a.Value, x, y);
						
						contMapGO = a.Value.contMap;
						m_ContGameObject02.Add(t,a.Value);
						m_ContGameObject02.Remove(a.Key);
						
						break;
					}
				}
			}
			else
			{
				foreach (KeyValuePair<Vctor2,contMapInfo> a in m_ContGameObject01)
				{
					if(!a.Value.isUsed)
					{
						Init_Land_State(a.Value, x, y);
						
						contMapGO = a.Value.contMap;
						m_ContGameObject01.Add(t,a.Value);
						m_ContGameObject01.Remove(a.Key);
						
						break;
					}
				}
			}
		}

		return contMapGO;
	}

	/// <summary>
	/// Each chunk spans 216 in X (16 column pairs x 13.5) and 249.28 in Z (32 rows x 7.79), and
	/// 124.64 is half a chunk in Z. Chunk (1,2) sits at (320.625, 150, 623.2).
	/// </summary>
	public Vector3 GetContPositionByXY(int x,int y)
	{
		return new Vector3(x*216+104.625f, land_offset, y*249.28f+124.64f);
	}

	/// <summary>
	/// 初始化地格的新位置
	/// </summary>
	private void InitLandPosition(GameObject obj, int x, int y)
	{
		// Offset-column hex layout. An even column x=2k sits at X 13.5k and Z 7.79y; an odd column
		// is shifted by 6.75 in X and 3.895 in Z. Grid (3,4) gives X 13.5*1+6.75 = 20.25 and Z
		// 31.16+3.895 = 35.055, as a local position under AreaRoot at Y 0.5. A negative odd x has
		// x%2 == -1 and also takes the odd branch.
		if (x % 2 == 0)
			obj.transform.localPosition = new Vector3(13.5f * (x / 2), 0.5f, 7.79f * y);
		else
			obj.transform.localPosition = new Vector3(13.5f * ((x - 1) / 2) + 6.75f, 0.5f, 7.79f * y + 3.895f);
	}

	/// <summary>
	/// Same layout as InitLandPosition but returned as a world position at Y 150.3. Roads, the
	/// skill range effect and the alliance move model use it.
	/// </summary>
	public Vector3 GetLandPositionByXY(int x,int y)
	{
		if (x % 2 == 0)
			return new Vector3(13.5f * (x / 2), 150.3f, 7.79f * y);
		else
			return new Vector3(13.5f * ((x - 1) / 2) + 6.75f, 150.3f,  7.79f * y + 3.895f);
	}

	/// <summary>
	/// 通过屏幕位置 获取GridXY
	/// </summary>
	public void Get_GridXY_ByPos(float x,float y)
	{
		// Approximately reverses the layout. The remainder of x modulo 13.5 picks an even or odd
		// column, then the Z row is truncated. For x=20, y=36: 20%13.5 = 6.5 < 6.75 gives column
		// 2, and 36/7.79 = 4.6 gives row 4. The focus then moves there for the current castle
		// without a server enter request.
		Vctor2 target = new Vctor2(0,0);

		if(x%13.5 < 6.75)
		{
			target.x =(int)(x/13.5f) *2;
			target.y =(int)(y/7.79f);
		}
		else
		{
			target.x =(int)((x-6.75f)/13.5f) *2+1;
			target.y =(int)((y-3.895f)/7.79f);
		}
		
		Log.E("需要前往的X：{0} Y:{1}",target.x,target.y);
		GotoTargetPosition(DataMgr.CCastleGuid,target.x,target.y,false);
	}

	/// <summary>
	/// Puts the camera X over the grid's column and pulls Z back by 127/tan(a) plus a margin, where
	/// a = 90 - CameraDrag.cameraOffSet; Mathf.Tan reads a in radians. Rows 30..31 of a chunk use a
	/// margin of 50 and rows 0..1 a margin of 48; every other row uses 49.4. A negative landy gives
	/// a negative remainder and takes the 48 branch.
	/// </summary>
	private void InitCameraPosition(int landx, int landy)
	{
		float cameraOffSet = 90 - m_CameraDrag.cameraOffSet;
		if (landx % 2 == 0)
		{
			m_CameraInitPositionX = 13.5f * (landx / 2);

			if(landy%32>=30)
			{
				m_cameraInitPositionZ = 7.79f * landy - 127 / Mathf.Tan(cameraOffSet) - 50;
			}
			else if(landy%32<=1)
			{
				m_cameraInitPositionZ = 7.79f * landy - 127 / Mathf.Tan(cameraOffSet) - 48;
			}
			else
			{
				m_cameraInitPositionZ = 7.79f * landy - 127 / Mathf.Tan(cameraOffSet) - 49.4f;	
			}
		}
		else
		{
			m_CameraInitPositionX = 13.5f * ((landx - 1) / 2) + 6.75f;
			
			if(landy%32>=30)
			{
				m_cameraInitPositionZ = 7.79f * landy + 3.895f - 127 / Mathf.Tan(cameraOffSet) - 50;
			}
			else if(landy%32<=1)
			{
				m_cameraInitPositionZ = 7.79f * landy + 3.895f - 127 / Mathf.Tan(cameraOffSet) - 48;
			}
			else
			{
				m_cameraInitPositionZ = 7.79f * landy + 3.895f - 127 / Mathf.Tan(cameraOffSet) - 49.4f;	
			}
		}
	}


	/// <summary>
	/// Entry target grid, (50,50) by default. Goto_KingDom sets it, and entry, the guide drama and
	/// InitLand read it.
	/// </summary>
	Vctor2 m_Vec_TiaoZhuang = new Vctor2(50,50);

	/// <summary>
	/// Grid whose info panel InitmarchRoad opens after loading. If either coordinate is 0 there is
	/// no pending grid; it is reset to (0,0) after use and by Clear_KingdomLandArmy_Click.
	/// </summary>
	public Vctor2 m_GoToTar_Vec = new Vctor2(0,0);

	public bool Show_Magic_Buff = false;

	/// <summary>
	/// Created on first use by Show_Buff_line. They hold the buff line objects and the grids whose
	/// tags were shown, so that Delete_Show_Buff_line can undo them.
	/// </summary>
	public List<GameObject> m_Magic_path_show;

	public Dictionary<Vctor2,uint> m_Magic_buff_show;

	/// <summary>
	/// Result of the last move-footprint check. It becomes false when any grid in the footprint is
	/// missing or its Get_Land_Move_State returns false.
	/// </summary>
	public bool can_move_castle = true;

	/// <summary>
	/// March id to select once InitmarchRoad has drawn the roads. 0 means none, and it is reset
	/// after one attempt whether or not that march was found.
	/// </summary>
	public uint  m_Need_Follow_Army_Id = 0;

	/// <summary>
	/// Castle move mode. 0 is off, 1 and 4 use the 19-grid footprint and 2, 3, 5, 6 and 7 use the
	/// 7-grid one (see Set_Land_Move_Castel_State). While it is above 0, InitWildMapInfo re-checks
	/// the footprint first.
	/// </summary>
	public int Move_Castle_Model =0;
	public int m_State_Move_Mass =0;
	public int m_Mass_Need_Target =0;
	GameObject m_Alliance_Castel_Model;

	/// <summary>
	/// Grids currently highlighted for the move footprint, each with the mode that added it.
	/// Clear_Land_From_Dic returns them to normal and empties this.
	/// </summary>
	public Dictionary<Vctor2, int> m_Move_Land_Dic = new Dictionary<Vctor2, int>();

	/// <summary>
	/// During the guide drama the entry point comes from the guide instead of target. Entry happens
	/// 1.5 seconds later through DelayEnter.
	/// </summary>
	public void Goto_KingDom(Vctor2 target)
	{
		if(GuideDramaAmendMgr.Is_GuideDAing)
		{
			m_Vec_TiaoZhuang = GuideDramaAmendMgr.vec_tiaozhuan_pot;
		}
		else
		{
			m_Vec_TiaoZhuang = target;
		}
		this.Invoke("DelayEnter", 1.5f);
		
	}

    /// <summary>
    /// Frees memory, then either enters now or, when assets are still loading, flags the entry and
    /// starts loading. ScenseIsReady then calls EnterKindomScene when the second load completes.
    /// </summary>
    void DelayEnter()
	{
		UnityEngineExtends.ReleaseMemory();
		isEnterKingdomScene = true; 
		
		if (!KingdomAssetsLoadDone)
		{
			LoadKingdomAssets();
		}
		else
		{
			EnterKindomScene();
		}
	}

	/// <summary>
	/// If Leave_KingDom released the view, the pool and grid window are rebuilt here first. Both
	/// branches then play the music, schedule the smooth camera distance at 1.3 s (skipped during
	/// the guide drama) and call Invok_GoTo at 1 s.
	/// </summary>
	private void EnterKindomScene()
	{
		isEnterKingdomScene = false;
		
		if (Scene_AlReady)
		{
			GameMgr.Instance.mAudioMgr.PlayBGMusic("Kingdom_BGMusic");

			if(!GuideDramaAmendMgr.Is_GuideDAing)
				Invoke("Set_KingDom_Cam_Smooth", 1.3f);
			Invoke("Invok_GoTo", 1f);
		}
		else
		{
			Log.W("场景没有实例化好！！！！！！！！！！！！！！！！！", new object[0]);

			Init_ContGameObject();
			
			InitLand (m_Vec_TiaoZhuang);

			Scene_AlReady = true;
			GameMgr.Instance.mAudioMgr.PlayBGMusic("Kingdom_BGMusic");
			if (!GuideDramaAmendMgr.Is_GuideDAing)
				Invoke("Set_KingDom_Cam_Smooth", 1.3f);
			
			Invoke("Invok_GoTo", 1f);
		}
	}
	
	/// <summary>
	/// Marking the kingdom as the current scene, not changing, is required before LoadmarchRoad and
	/// CreatmarchBackMapView will draw anything. The method then shows the wild UI, enables the
	/// camera and lightmap, and moves to the entry grid by one of three paths.
	/// </summary>
	private void Invok_GoTo()
	{
		SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_KingDom;
		SceneMgr.Instance.Scene_Changing = false;
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Kingdom_WildUI_Show, true));
		Open_KingDom_Scene();
		changeLightMap();
		
		
		if (GuideDramaAmendMgr.Is_GuideDAing)
		{
			//持续时间配置较长，会在战斗界面打开之后完成，在战斗界面未打开之前当下一桢如果break，则可能报空指针，出现天空猢友;
			this.Invoke("DelayLoadGuideDrama",1);
		}
		else if (GuideDramaMgr.IsGuideDramaing && !GuideDramaAmendMgr.Is_GuideDAing)  //引导中
		{
			// Guide steps below 15 move through the guide request; at later steps the focus is not
			// moved here.
			if(GuideDramaMgr.GuideDramaStep<15)
			{
				EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ChangMap_Event, true));
				GuideGoToTargetPos(DataMgr.CKingID, m_Vec_TiaoZhuang.x, m_Vec_TiaoZhuang.y, true);
			}
			
		}
		else
		{
			EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ChangMap_Event, true));
			GotoTargetPosition(DataMgr.CKingID, m_Vec_TiaoZhuang.x, m_Vec_TiaoZhuang.y, true);
		}
		
		
		this.Invoke("delay_ShowDisMark", 0.5f);
		
		//引导任务等待
		if (TaskGuideMgr.Instance.Task_Guid_Waited)
		{
			TaskGuideMgr.Instance.Task_Guide_Monster();
		}
	}

	/// <summary>
	/// Instantiates the guide drama UI and attaches both guide components to its GuideDrama node.
	/// It then moves to the entry grid without a server enter request, stores the grid on the amend
	/// manager and seeds the guide enemy.
	/// </summary>
	private void DelayLoadGuideDrama()
	{
		GuideMgr.Instance.GuideDramaInstantiate(delegate 
		{
			
			GameObject a = UIMgr.Instance.UIROOT.transform.Find("GuideDrama").gameObject;
			a.AddComponent<GuideDramaMgr>();
			a.AddComponent<GuideDramaAmendMgr>();
			
			GuideDramaMgr.Instance.SendSeverGuiDramaState();
			GuideGoToTargetPos(DataMgr.CKingID, m_Vec_TiaoZhuang.x, m_Vec_TiaoZhuang.y, false);
			GuideDramaAmendMgr.Instance.targetPositionx = m_Vec_TiaoZhuang.x;
			GuideDramaAmendMgr.Instance.targetPositiony = m_Vec_TiaoZhuang.y;
			
			GuideDramaAmendMgr.Instance.InitWildMapEnemy();
			
			EventMgr.Instance.DispatchEvent (CoreEvent.NEW (ECoreEventType.EID_ChangMap_Event, true));
		}
		);
	}

	private void delay_ShowDisMark()
	{
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ShowDisMark,true));
		
		UnityEngineExtends.ReleaseMemory();
	}

	/// <summary>
	/// Clears Scene_AlReady and tells the server the user left. The camera closes at 1 s and the
	/// pooled chunks and grids are destroyed at 1.5 s, so the next EnterKindomScene rebuilds them
	/// from the templates.
	/// </summary>
	public void Leave_KingDom()
	{
		Scene_AlReady = false;
		this.Invoke("Release_KingdomAssect", 1.5f);

		NetMgr.Instance.UINetKingdomMap.LeaveMapInfoRequest(DataMgr.Instance.UserData.UserID);

		this.Invoke("Invok_Leave", 1f);
	}
	
	
	private void Invok_Leave()
	{
		Close_KingDom_Scene();
		changeDisableLightMap();
		if (Scene_AlReady)
		{
			resetKingdomMap(DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY);
		}
		
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ShowDisMark, false));

		UnityEngineExtends.ReleaseMemory();
	}

	/// <summary>
	/// Destroys every pooled chunk, overlay plane and grid object and empties their collections.
	/// The templates in mKingdom01/02 and mMeshLand stay, so the scene can be rebuilt.
	/// </summary>
	private void Release_KingdomAssect()
	{
		
		foreach (contMapInfo c in m_ContGameObject01.Values)
		{
			if(c .contMap != null)
			{
				Destroy(c.contMap);
			}
		}
		m_ContGameObject01.Clear();
		
		foreach (contMapInfo c in m_ContGameObject02.Values)
		{
			if(c .contMap != null)
			{
				Destroy(c.contMap);
			}
		}
		m_ContGameObject02.Clear();

		for (int i = 0; i < mLiuBianXing.Count; i++)
		{
			Destroy(mLiuBianXing[i].gameObject);
		}
		mLiuBianXing.Clear();

		foreach (KLandMgr kL in m_Kland_Dic.Values)
		{
			if(kL.gameObject != null)
			{
				Destroy(kL.gameObject);
			}
		}
		m_Kland_Dic.Clear();
	}

	/// <summary>
	/// Goes through the singleton rather than this object's own field.
	/// </summary>
	void Set_KingDom_Cam_Smooth()
	{
		KindomSceneMgr.Instance.m_CameraDrag.Set_distance_Smooth();
	}

	/// <summary>
	/// Switches between the city camera and the kingdom camera. Entering re-centres on target with
	/// a server enter request. Leaving re-centres the pool on the current castle, so the kingdom
	/// view is in place for the next entry.
	/// </summary>
	public void OnGotoWildMap(Vctor2 target, bool isGotoWildMap)
	{
		CitySceneMgr.Instance.MainCamera.enabled = !isGotoWildMap;
		if(isGotoWildMap)
		{
			Open_KingDom_Scene();
			changeLightMap ();
			GotoTargetPosition(DataMgr.CKingID, target.x, target.y, true);
		}
		else
		{
			Close_KingDom_Scene();
			changeDisableLightMap();
			resetKingdomMap(DataMgr.Instance.GetCurCastleInfo().PosX, DataMgr.Instance.GetCurCastleInfo().PosY);
		}
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ShowDisMark, isGotoWildMap));
	}

	/// <summary>
	/// Sets the focus grid and mirrors it into the guide while a guide drama runs. It re-centres
	/// the chunk pool and camera, then addLand builds the grid window and prunes far grids one
	/// frame later. With isenterMap the server is asked for map info around (x,y).
	/// </summary>
	public void GotoTargetPosition(UInt32 kingid, int x, int y, bool isenterMap)
	{
		targetPositionx = x;
		targetPositiony = y;
		if (GuideDramaMgr.IsGuideDramaing)
		{
			GuideDramaMgr.Instance.CityX = targetPositionx;
			GuideDramaMgr.Instance.CityY = targetPositiony;
		}

		resetKingdomMap(x, y);
		StartCoroutine(addLand(x, y));

		if (isenterMap)
		{
			NetMgr.Instance.UINetKingdomMap.EnterMapInfoRequest(x, y, kingid, DataMgr.Instance.UserData.UserID);
		}
	}

	/// <summary>
	/// Same steps as GotoTargetPosition, except the enter request goes through the guide variant.
	/// </summary>
	public void GuideGoToTargetPos(UInt32 kingid, int x, int y, bool isenterMap)
	{
		 targetPositionx = x;
		 targetPositiony = y;
		if(GuideDramaMgr.IsGuideDramaing)
		{
			GuideDramaMgr.Instance.CityX = targetPositionx;
			GuideDramaMgr.Instance.CityY = targetPositiony;
		}
		resetKingdomMap(x, y);
		StartCoroutine(addLand(x, y));

		if (isenterMap)
		{
			NetMgr.Instance.UINetKingdomMap.GuideEnterMapInfoRequest(x, y, kingid, DataMgr.Instance.UserData.UserID);
		}
	}

	#region 光照工具

	void changeLightMap()
	{
		LightmapSettings.lightmaps = KingdomLightMap;
	}

	void changeDisableLightMap()
	{
	}
	#endregion
	#region 更新地图工具
	/// <summary>
	/// 更新地图的接口
	/// </summary>
	private void resetKingdomMap(int areax, int areay)
	{
		//拿取移除对象	
		foreach (var j in m_ContGameObject01)
		{
			// Marks every pooled chunk free and hidden first, so the 3x3 pass below can either
			// reactivate a chunk already keyed at its position or take any free one.
			j.Value.isUsed = false;
			j.Value.contMap.SetActive(false);
		}
		foreach (var j in m_ContGameObject02)
		{
			j.Value.isUsed = false;
			j.Value.contMap.SetActive(false);
		}
		{
			int contX, contY;
			Vctor2 t;
			for (int i = -1; i < 2; i++)
			{
				for (int j = -1; j < 2; j++)
				{
					// Focus (70,40) covers chunks 1..3 in x and 0..2 in y. Chunks still keyed in a
					// pool are just reactivated; the others take a free entry from GetContMap,
					// which re-keys it.
					contX = areax / 32 + i;
					contY = areay / 32 + j;
					
					t = new Vctor2 (contX, contY);
					if(m_ContGameObject01.ContainsKey(t))
					{
						Init_Land_State(m_ContGameObject01[t], contX, contY);
					}
					else if(m_ContGameObject02.ContainsKey(t))
					{
						Init_Land_State(m_ContGameObject02[t], contX, contY);
					}
					else
					{
						GameObject contMapGO = GetContMap(contX, contY);
						contMapGO.name = "cont" + (areax / 32 + i).ToString() + "_" + (areay / 32 + j).ToString();
						contMapGO.transform.position = GetContPositionByXY(areax / 32 + i, areay / 32 + j);
					}
				}
			}
		}

		// Recomputes the camera start for the focus grid, then has CameraDrag apply it.
		InitCameraPosition(areax, areay);
		m_CameraDrag.InitCameraPosition();
	}

	/// <summary>
	/// 更新地块的位置
	/// </summary>
	public void UpdateContPoint(int newarearX, int newarearY, int oldarearX, int oldarearY)
	{
		// Shifts the 3x3 chunk neighbourhood when the focus chunk moves from old to new by one
		// step. A jump of two or more chunks on either axis returns without change.
		int dtX = newarearX - oldarearX;
		int dtY = newarearY - oldarearY;

		//间距两个地块以上则用Invoke刷新地块
		if (Mathf.Abs(dtX) >= 2 || Mathf.Abs(dtY) >= 2)
			return;

		int new_positionX;
		int new_positionY;
		int old_positionX;
		int old_positionY;

		//y方向
		if (dtX == 0)
		{
			// Pure Y step: moving from (5,5) to (5,6) frees chunks (6,4), (5,4) and (4,4) and
			// fills (4,7), (5,7) and (6,7).
			for (int i = -1; i < 2; i++)
			{
				new_positionX = newarearX + i;
				new_positionY = newarearY + dtY;
				old_positionX = oldarearX - i;
				old_positionY = oldarearY - dtY;
				changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
			}
			
		}
		//x方向
		else if (dtY == 0)
		{
			for (int i = -1; i < 2; i++)
			{
				new_positionX = newarearX + dtX;
				new_positionY = newarearY + i;
				old_positionX = oldarearX - dtX;
				old_positionY = oldarearY - i;
				changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
			}
			
		}
		//xy方向
		else
		{
			for (int i = -1; i < 2; i++)
			{
				for (int j = -1; j < 2; j++)
				{
					// Diagonal step: four of the nine candidates lie inside the old 3x3 and are
					// skipped, leaving five. From (5,5) to (6,6) the new chunks are the ones in
					// column 7 and in row 7.
					new_positionX = newarearX + dtX * j;
					new_positionY = newarearY + dtY * i;
					
					//目标地块已在
					if (Mathf.Abs(new_positionX - oldarearX) <= 1 && Mathf.Abs(new_positionY - oldarearY) <= 1)
						continue;
					
					old_positionX = oldarearX - dtX * j;
					old_positionY = oldarearY - dtY * i;

					changeContPosition(new_positionX, new_positionY, old_positionX, old_positionY);
				}
			}
		}
	}

	/// <summary>
	/// 更新地块的位置
	/// </summary>
	private void changeContPosition(int new_positionX, int new_positionY, int old_positionX, int old_positionY)
	{
		// Frees the old chunk first, so GetContMap can hand that same entry out for the new
		// position in this call. A new chunk already keyed is just reactivated; otherwise a pooled
		// one is taken, its trees are reset, and it is renamed and moved.
		Vctor2 old_v = new Vctor2(old_positionX,old_positionY);
		Vctor2 new_v = new Vctor2(new_positionX,new_positionY);

		if(m_ContGameObject01.ContainsKey(old_v))
		{
			m_ContGameObject01[old_v].contMap.SetActive(false);
			m_ContGameObject01[old_v].isUsed = false;
		}
		else if(m_ContGameObject02.ContainsKey(old_v))
		{
			m_ContGameObject02[old_v].contMap.SetActive(false);
			m_ContGameObject02[old_v].isUsed = false;
		}

		if(m_ContGameObject01.ContainsKey(new_v))
		{
			Init_Land_State(m_ContGameObject01[new_v], new_positionX, new_positionY);
			return;
		}
		if(m_ContGameObject02.ContainsKey(new_v))
		{
			Init_Land_State(m_ContGameObject02[new_v], new_positionX, new_positionY);
			return;
		}
		{
			GameObject contMapGO = GetContMap(new_positionX, new_positionY);
			contMapGO.transform.FindChild ("ShowParent/Tree").GetComponent<combineTree>().Reset();
			
			contMapGO.name = "cont" + new_positionX.ToString() + "_" + new_positionY.ToString();
			contMapGO.transform.position = GetContPositionByXY(new_positionX, new_positionY);
		}
	}


	/// <summary>
	/// Spawns the missing grids around (newX,newY) and makes it the focus. addLand takes its centre
	/// as arguments and does not read the focus fields.
	/// </summary>
	public void addNewLand(int newX, int newY)
	{
		StartCoroutine(addLand(newX, newY));
		targetPositionx = newX;
		targetPositiony = newY;
	}
	
	/// <summary>
	/// 添加新的地格
	/// </summary>
	private IEnumerator addLand(int newarearX,int newarearY)
	{
		// Creates only grids missing from the 14 x 23 window, all in the current frame. It then
		// yields once and removes grids beyond the keep limits around the same point.
		for (int i = -7; i < 7; i++)
		{
			for (int j = -10; j < 13; j++)
			{
				int landx = newarearX + i;
				int landy = newarearY + j;
				
				Vctor2 _Vec = new Vctor2(landx, landy);
				
				if (!LandMgr_Dic_ContainKey(_Vec))
				{

					GameObject obj = Init_Mesh_By_Pos(landx, landy);
					obj.name = "land" + landx.ToString() + "_" + landy.ToString();
					obj.SetGridChild(AreaRoot);
					InitLandPosition(obj, landx, landy);
					
					Add_To_LandMgrDic(_Vec, obj.GetComponent<KLandMgr>()); 
					
				}
			}
		}
		yield return null;
		RemoveUnusedArea(newarearX, newarearY);
	}

	/// <summary>
	/// Refills _dic with the 14 x 19 grid keys around (_x,_y): x from -7 to 6 and y from -9 to 9
	/// relative, 266 keys.
	/// </summary>
	public void Add_Vctor(int _x, int _y, Dictionary<Vctor2, bool> _dic)
	{
		_dic.Clear();
		for (int i = -7; i < 7; i++)
		{
			for (int j = -9; j < 10; j++)
			{
				int landx = _x + i;
				int landy = _y + j;
				Vctor2 a = new Vctor2(landx, landy);
				
				if (!_dic.ContainsKey(a))
				{
					_dic.Add(a, true);
				}
			}
		}
	}


	//根据(x,y)来计算位置,,生成对应配置的Prefab
	private GameObject Init_Mesh_By_Pos(int _X, int _Y)
	{
		// Grids outside 0..1023 get the out-of-map prefab. Inside, grids on columns 0 and 1023 get
		// the side border (turned 180 degrees at 1023), and grids on rows 0 and 1023 get row
		// border pieces alternating B0/B1 by column parity. The border templates come from
		// mScene_effect, so the map effects must be loaded before an edge grid is spawned.
		GameObject g = null;
		if (_X < 0 || _Y < 0 || _X > 1023 || _Y > 1023)
		{
			g = Instantiate(mMeshLand1, this.transform.position, this.transform.rotation) as GameObject;
		}
		else
		{
			g = Instantiate(mMeshLand, this.transform.position, this.transform.rotation) as GameObject;

			GameObject temp = null;

			if (_X == 0)
			{
				if (_Y >= 0 || _Y <= 1023)
				{
					temp = Instantiate(mScene_effect["FX_wordmapBorder_L"]) as GameObject;
					temp.SetGridChild(g.transform);

					if (_Y == 0)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B1"]) as GameObject;
						temp.SetGridChild(g.transform);
					}
					else if (_Y == 1023)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B0"]) as GameObject;
						temp.SetGridChild(g.transform, 1, Vector3.zero, Quaternion.Euler(0, 180, 0));
					}
				}
			}
			else if (_X == 1023)
			{
				if (_Y >= 0 || _Y <= 1023)
				{
					temp = Instantiate(mScene_effect["FX_wordmapBorder_L"]) as GameObject;
					temp.SetGridChild(g.transform, 1, Vector3.zero, Quaternion.Euler(0, 180, 0));

					if (_Y == 0)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B0"]) as GameObject;
						temp.SetGridChild(g.transform);
					}
					else if (_Y == 1023)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B1"]) as GameObject;
						temp.SetGridChild(g.transform, 1, Vector3.zero, Quaternion.Euler(0, 180, 0));
					}
				}
			}
			else if (_Y == 0)
			{
				if (_X > 0 || _X < 1023)
				{	
					if (_X%2 == 0)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B1"]) as GameObject;
					}
					else
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B0"]) as GameObject;	
					}
					temp.SetGridChild(g.transform);
				}
			}
			else if (_Y == 1023)
			{
				if (_X > 0 || _X < 1023)
				{
					if (_X%2 == 0)
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B0"]) as GameObject;
					}
					else
					{
						temp = Instantiate(mScene_effect["Fx_wordmapBorder_B1"]) as GameObject;	
					}
					temp.SetGridChild(g.transform, 1, Vector3.zero, Quaternion.Euler(0, 180, 0));
				}
			}
		}
		return g;
	}

	/// <summary>
	/// Activates a pooled chunk and marks it used. ShowParent (mountains, trees and the overlay) is
	/// shown only for chunks 0..31 on both axes, so chunks beyond the map edge show only the chunk
	/// root.
	/// </summary>
	private void Init_Land_State(contMapInfo _contmap, int _X, int _Y)
	{
		_contmap.contMap.SetActive(true);
		_contmap.isUsed = true;
		if (_X < 0 || _Y < 0 || _X > 31 || _Y > 31)
		{
			_contmap.m_ShowParent.SetActive(false);
		}
		else
		{
			_contmap.m_ShowParent.SetActive(true);
		}
	}

	//根据目标地格的位置 设置 新的树格
	public void Planet_DeleteTree(Vctor2 vec, bool isPlant,bool isMoveMap)
	{
		// Forwards to the combineTree of the chunk holding vec; when the chunk is not in either
		// pool nothing happens.
		if(Get_Cont_byVec(vec)!=null)
		{
			Get_Cont_byVec(vec).FindChild ("ShowParent/Tree").GetComponent<combineTree>().Set_Tree_State(vec,isPlant);
		}
	}

	//移除地块上的建筑
	public void RemoveKingDomBuild(int landx, int landy)
	{
		// Removes the building data for the grid and clears everything attached through
		// Destory_All; the grid object itself stays.
		Vctor2 t = new Vctor2(landx, landy);
		if (DataMgr.Instance.LandBuildingInfo.ContainsKey(t))
		{
			DataMgr.Instance.LandBuildingInfo.Remove(t);
		}
		
		Vctor2 _vec = new Vctor2(landx, landy);
		if (LandMgr_Dic_ContainKey(_vec))
		{
			m_Kland_Dic[_vec].Destory_All();
		}
	}

	//删除离目标地块太远的地格
	private void RemoveUnusedArea(int areaX, int areaY)
	{
		// Removes grids with |dx| >= 8, dy >= 14 or dy <= -10 from the area point. Keys are
		// collected first and deleted after the loop, because removing entries during the foreach
		// would break the enumerator.
		if (m_Kland_Dic.Count == 0)
			return;

		int x;
		int y;

		List<Vctor2> deleteVc = new List<Vctor2>();

		foreach (var i in m_Kland_Dic)
		{
			if (i.Value.gameObject != null)
			{
				x = i.Key.x;
				y = i.Key.y;

				if (Mathf.Abs(x - areaX) >= 8 || y - areaY >= 14|| y - areaY <= -10)
				{
					i.Value.Destory_All();
					deleteVc.Add(i.Key);
				}
			}

		}

		for (int i = 0; i < deleteVc.Count; i++)
		{
			Delete_From_LandMgrDic(deleteVc[i]);
		}
	}

	public void ChangeCityPosView(UInt32 cityId, float delayTime)
	{
		// The distance mark is hidden first. It is shown again only for a known castle, and in the
		// delayed case it is shown immediately, before the move happens.
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ShowDisMark, false));
		
		//根据Id改变Pos
		UserCastleInfo t = DataMgr.Instance.GetCastleInfoByGuid(cityId);
		if (t != null)
		{
			if (delayTime == 0)
			{
				this.GotoTargetPosition(t.KingID, t.PosX, t.PosY, false);
			}
			else
			{
				StartCoroutine(ChangeCityPos(t, delayTime));	
			}
			EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_ShowDisMark, true));
		}
	}

    /// <summary>
    /// Animation speed factor for the dragon effects: 1 normally and 1.4 during the guide drama. It
    /// also divides a single shake delay.
    /// </summary>
    float zoom = 1;

    private IEnumerator ChangeCityPos(UserCastleInfo cInfo, float delayTime)
	{
		yield return new WaitForSeconds((float) delayTime);
		GotoTargetPosition(cInfo.KingID, cInfo.PosX, cInfo.PosY, false);
	}
	#endregion

	/* 
	 * 王国地图基本信息的接口
	 */
	#region 王国地图基本信息的接口
	/// <summary>
	/// 初始化地块上的建筑信息，配置信息等
	/// </summary>
	public void InitWildMapInfo()
	{
		//根据消息清理建造状态
		if(Move_Castle_Model>0)
		{
			// In a castle move mode the footprint is re-checked against the refreshed data before
			// the map is redrawn.
			Update_After_Get_Data();
		}
		// Both coroutine handles are kept so that Stop_InitWildMap can cancel them.
		m_InitWildMapCo = StartCoroutine(InitWildMap(targetPositionx, targetPositiony));
		m_InitmarchRoadCo = StartCoroutine(InitmarchRoad());
	}

	private Coroutine m_InitWildMapCo;
	private Coroutine m_InitmarchRoadCo;

	public void Stop_InitWildMap()
	{
		if (m_InitWildMapCo != null)
		{
			StopCoroutine(m_InitWildMapCo);
			m_InitWildMapCo = null;
		}
		if (m_InitmarchRoadCo != null)
		{
			StopCoroutine(m_InitmarchRoadCo);
			m_InitmarchRoadCo = null;
		}
	}

	private IEnumerator InitWildMap(int newarearX, int newarearY)
	{
		// Walks a 14 x 17 window (x from -7 to 6, y from +8 down to -8) and draws what DataMgr
		// holds for each grid. Buildings are drawn by point type, and data-less grids with
		// land_State 0 get their trees planted again. Then a stationed march camp is added, or a
		// resource-stay tag when the grid has data. The only yield is at the end, so all drawing
		// happens in one frame.
		for (int i = -7; i < 7; i++)
		{
			for (int j = 8; j > -9; j--)
			{
				int landx = newarearX + i;
				int landy = newarearY + j;

				Vctor2 vec = new Vctor2(landx,landy);
				if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
				{
					if (DataMgr.Instance.LandBuildingInfo[vec] != null)
					{
						switch (DataMgr.Instance.LandBuildingInfo[vec].Ptype)
						{
							case PointType.type_guildcastle:
								SetAllianceCastle(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
								break;
							case PointType.type_playercastle:
								// A player castle with a move type is drawn through
								// Creat_Castle_OnMap after 3.5 s, which also plays the relocation
								// effect.
								if ((int) DataMgr.Instance.LandBuildingInfo[vec].MoveCastle_type > 0)
								{
									Creat_Castle_OnMap(vec, 3.5f);
								}
								else
								{
									Set_Kingdom_Castle(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
								}
								break;
							case PointType.type_monster:
								SetMonsterPic(landx, landy, DataMgr.Instance.LandBuildingInfo[vec].grid_level,
									DataMgr.Instance.LandBuildingInfo[vec].castle_Army_ID, DataMgr.Instance.LandBuildingInfo[vec].m_total_life,
									DataMgr.Instance.LandBuildingInfo[vec].m_cur_life, true);
								break;
							case PointType.type_resourcepoint:
								Set_Kingdom_Res(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
								break;
							case PointType.type_tribecastle:
								Set_Kingdom_Barbarian(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
								break;
							case PointType.type_Relic:
								SetRelicBuild(landx, landy, DataMgr.Instance.LandBuildingInfo[vec]);
								break;
							default:
								break;
						}
					}
				}
				else if (m_Kland_Dic.ContainsKey(vec))
				{
					if (m_Kland_Dic[vec].land_State == 0)
					{
						Planet_DeleteTree(vec, true, true);
					}
				}
				// A stationed march takes priority over a resource-stay march for the same grid.
				marchinfo evaCityId = DataMgr.Instance.GetmarchInfoByTargetPos(vec, march_Type.station_stay);
				if (evaCityId != null)
				{
					Set_marching_Camp(landx, landy, evaCityId.marchID,true);
				}
				else
				{
					evaCityId = DataMgr.Instance.GetmarchInfoByTargetPos(vec, march_Type.resource_stay);
					if (evaCityId != null)
					{
						if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
						{
							Set_Resource_Tag(landx, landy, evaCityId.UserID,evaCityId.league_id, evaCityId.marchID);
						}
					}
				}
			}
		}
		yield return null;
	}
	/// <summary>
	/// 通过接口设定生成一个玩家城堡
	/// </summary>
	/// <param name="_landx">城堡所在的X</param>
	/// <param name="_landy">城堡所在的Y</param>
	public void Set_Kingdom_Castle(int _landx, int _landy, PointInfo _info)
	{
		// Buff flags are read from the stored data: gain gives type 1, debuff type 2, protection
		// type 3, and protection is removed when no longer flagged. Then a flame or smoke effect
		// runs for the remaining burn time, and the level sprite is drawn. The defence result and
		// level come from _info.
		Vctor2 _Vec = new Vctor2(_landx, _landy);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			if (DataMgr.Instance.LandBuildingInfo[_Vec].Ptype == PointType.type_playercastle)
			{
				if (DataMgr.Instance.LandBuildingInfo[_Vec].gainBuff)
				{
					S_D_Castle_buff(m_Kland_Dic[_Vec], 0, 1);
				}
				if (DataMgr.Instance.LandBuildingInfo[_Vec].debuff)
				{
					S_D_Castle_buff(m_Kland_Dic[_Vec], 0, 2);
				}
				if (DataMgr.Instance.LandBuildingInfo[_Vec].protected_buff)
				{
					S_D_Castle_buff(m_Kland_Dic[_Vec], 0, 3);
				}
				else
				{
					if (m_Kland_Dic[_Vec].m_Protect_Effect != null)
					{
						S_D_Castle_buff(m_Kland_Dic[_Vec], 1, 3);
					}
				}
				
				// Judge_Castle_OnFire returns what is left of a 3600-unit window since the last
				// defence. last_defence_result 0 picks the flames effect, any other value picks
				// smoke.
				int fireBurning_time = Judge_Castle_OnFire(DataMgr.Instance.LandBuildingInfo[_Vec].time_last_defence);
				if (fireBurning_time > 0)
				{
					
					if (_info.last_defence_result == 0)
					{
						Add_FireBurning_Effect(m_Kland_Dic[_Vec], fireBurning_time,"FX_Burning");
					}
					else
					{
						Add_FireBurning_Effect(m_Kland_Dic[_Vec], fireBurning_time,"FX_City_Smoke");
					}
				}
			}
			//城堡的图片根据 等级 进行绘制
			Set_Build_Pic(m_Kland_Dic[_Vec], _info, _info.grid_level, string.Empty, 0);
		}
	}





	/// <summary>
	/// 通过接口设定生成一个资源点城堡
	/// </summary>
	/// <param name="_landx">资源点城堡所在的X</param>
	/// <param name="_landy">资源点城堡所在的Y</param>
	public void Set_Kingdom_Res(int _landx, int _landy, PointInfo _info, bool need_effect = false)
	{
		// For a resource point the sprite level is castle_Army_ID, and the occupying march's tag
		// and id are looked up; other point types get level 0 with no tag. need_effect adds the
		// lair-creation effect only if the grid has no child with that name yet.
		Vctor2 _Vec = new Vctor2(_landx, _landy);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			
			int _val = 0;
			string _tag_SpriteName_ = string.Empty;
			UInt32 _Armyid = 0;

			if (_info.Ptype == PointType.type_resourcepoint)
			{
				_val = (int) _info.castle_Army_ID;
				_tag_SpriteName_ = GetmarchTag(_landx, _landy);
				_Armyid = DataMgr.Instance.LandBuildingInfo[_Vec].ArmyOnRes_id;				
			}

			Set_Build_Pic(m_Kland_Dic[_Vec], _info, _val, _tag_SpriteName_, _Armyid);
			if (need_effect)
			{
				Show_Effect_OnGrid(m_Kland_Dic[_Vec], "Effect_LairCreate");
			}
		}
	}


	public void Set_Kingdom_Barbarian(int _landx, int _landy, PointInfo _info)
	{
		Vctor2 _Vec = new Vctor2(_landx, _landy);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			Set_Build_Pic(m_Kland_Dic[_Vec], _info, (int)_info.castle_Army_ID
				, string.Empty, 0);
		}
	}


	/// <summary>
	/// Replaces the grid's UI sprite. If one exists it is destroyed; if none exists the trees are
	/// cleared instead. The sprite name is resolved from the level and the point type's table, and
	/// a UIKingdomSpriteMgr is handed to UIMgr.
	/// </summary>
	private void Set_Build_Pic(KLandMgr _kLand,PointInfo _info , int _Newlevel, string _tag_SpriteName, UInt32 _Army_id)
	{
		//可选标记
		Vctor2 _Vec = new Vctor2(_info.GridX, _info.GridY);
		
		if (_kLand.m_UI_GO != null)
		{
			_kLand.Destory_Target(_kLand.m_UI_GO);
		}
		else
		{
			Planet_DeleteTree(_Vec, false, true);
		}
		
		string sSprite = _Newlevel.Get_Kingdom_SpirteName(_info.Ptype.GetKingdom_Build_tableName());

		UIKingdomSpriteMgr tempSp = new UIKingdomSpriteMgr(_kLand.gameObject, sSprite,_tag_SpriteName, _Vec, _Army_id, _info );
		if (tempSp != null)
			UIMgr.Instance.Set_build_sprite(tempSp);
	}

	/// <summary>
	/// 通过接口生成一个联盟城堡
	/// </summary>
	/// <param name="x">联盟城堡所在的X</param>
	/// <param name="y">联盟城堡所在的Y</param>
	public void SetAllianceCastle(int x, int y,PointInfo _info)
	{
		// Adds flames or smoke, then rebuilds the alliance model only when the level changed. The
		// model's name stores the level it was built for, so the same level returns right after
		// the fire step. The territory is marked before the new model and sprite are placed.
		Vctor2 _Vec = new Vctor2(x,y);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			//着火
			int fireBurning_time = Judge_Castle_OnFire(DataMgr.Instance.LandBuildingInfo[_Vec].time_last_defence);
			if (fireBurning_time > 0)
			{
				if (_info.last_defence_result == 0)
				{
					Add_FireBurning_Effect(m_Kland_Dic[_Vec], fireBurning_time, "FX_LMBurning");
				}
				else
				{
					Add_FireBurning_Effect(m_Kland_Dic[_Vec], fireBurning_time, "FX_LMSmoking");
				}
			}
			
			int oldlevel;
			if (m_Kland_Dic[_Vec].m_AllianceBuild != null)
			{
				//城堡的图片根据 等级 进行绘制
				oldlevel = int.Parse(m_Kland_Dic[_Vec].m_AllianceBuild.name);
				if (_info.grid_level == oldlevel)
				{
					return;
				}
				m_Kland_Dic[_Vec].Destory_Target(m_Kland_Dic[_Vec].m_AllianceBuild);
				m_Kland_Dic[_Vec].Destory_Target(m_Kland_Dic[_Vec].m_UI_GO);
			}


			Set_Land_To_Alliance(x, y, 1);



			GameObject m_temp = Instantiate(m_Alliance_Root, this.transform.position, this.transform.rotation) as GameObject;
			if (m_temp != null)
			{
				m_temp.name = _info.grid_level.ToString();
				m_temp.SetGridChild(m_Kland_Dic[_Vec].transform, 1, new Vector3(0, 0, 0), Quaternion.Euler(0, 140, 0));
				// Queue 3002 puts the model with the other buildings, and 5500 puts its light
				// child above roads at 4000 and UI effects at 4500.
				m_temp.transform.SetMaterialRenderQueue(3002);

				m_temp.transform.FindChild("light").SetMaterialRenderQueue(5500);
			}
			m_Kland_Dic[_Vec].m_AllianceBuild = m_temp;
			//城堡的图片根据 等级 进行绘制
			Set_Build_Pic(m_Kland_Dic[_Vec], _info, _info.grid_level, string.Empty, 0);

		}
	}

	/// <summary>
	/// 通过接口设置遗物探索地
	/// </summary>
	public void SetRelicBuild(int x, int y, PointInfo _info)
	{
		// The relic model is created once per grid. A later call returns early and does not
		// refresh the sprite either.
		Vctor2 _Vec = new Vctor2(x, y);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			
			if (m_Kland_Dic[_Vec].m_RelicBuild != null)
			{
				return;
			}
			GameObject m_temp = Instantiate(m_Relic_Build, this.transform.position, this.transform.rotation) as GameObject;
			if (m_temp != null)
			{
				m_temp.SetGridChild(m_Kland_Dic[_Vec].transform, 1, true);
				m_temp.transform.SetMaterialRenderQueue(3002);
			}
			m_Kland_Dic[_Vec].m_RelicBuild = m_temp;
			Set_Build_Pic(m_Kland_Dic[_Vec], _info, 0, String.Empty, 0);
		}
	}
	/// <summary>
	/// 设置一个怪物图标
	/// </summary>
	/// <param name="x">怪物X</param>
	/// <param name="y">怪物Y</param>
	/// <param name="level">怪物的等级</param>
	public void SetMonsterPic(int x, int y, int level, UInt32 _id, int _total_life, int _cur_life, bool isMoveMap)
	{
		// Refreshes the health bar whenever a monster model already exists. Only a level change
		// destroys and rebuilds the model and its UI; the model's name holds the level for that
		// comparison.
		Vctor2 _Vec = new Vctor2(x, y);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			Planet_DeleteTree(_Vec, false,isMoveMap);
			
			if (m_Kland_Dic[_Vec].m_Monster != null)
			{
				// Cast to float so that 30/40 gives 0.75 rather than integer 0.
				UIMgr.Instance.Update_blood(m_Kland_Dic[_Vec].m_UI_GO, ((float) _cur_life) / ((float) _total_life));

				//怪物不变，仅更新血条
				int oldlevel0 = int.Parse(m_Kland_Dic[_Vec].m_Monster.name);
				if (level == oldlevel0)
				{
					return;
				}
				//怪物改变，重建血条UI
				m_Kland_Dic[_Vec].Destory_Target(m_Kland_Dic[_Vec].m_Monster);
				m_Kland_Dic[_Vec].Destory_Target(m_Kland_Dic[_Vec].m_UI_GO);
			}
			
			string ma = _id.Get_Boss_Model();
			// Model prefab chosen by the boss id's model key and turned about Y by the angle from
			// Get_Boss_Model_C; Monster_Control gets the same angle.
			GameObject m_temp = Instantiate(mTree_Monster_Boot.GetComponent<Sprites_alatls>().Spritealatls[ma],
				this.transform.position, this.transform.rotation) as GameObject;

			if (m_temp != null)
			{
				float star = _id.Get_Boss_Model_C();
				m_temp.name = level.ToString();
				m_temp.SetGridChild(m_Kland_Dic[_Vec].transform, 1.5f, new Vector3(0f, 0, 0), Quaternion.Euler(0, star, 0));
				m_temp.AddComponent<Monster_Control>().Init_star(_id,star);
				m_temp.transform.SetMaterialRenderQueue(3002);
			}
			m_Kland_Dic[_Vec].m_Monster = m_temp;

			UIKingdomSpriteMgr tempSp = new UIKingdomSpriteMgr(m_Kland_Dic[_Vec].gameObject, _id.Get_Boss_Name(), level, _total_life, _cur_life,
				PointType.type_monster, _Vec);
			
			UIMgr.Instance.Set_build_sprite(tempSp);
		}
	}

	/// <summary>
	/// Builds a boss model for a UI panel and moves it to the UIObj layer. After 0.1 s its render
	/// queue is set to 100 above the background sprite's draw call. The timer callback does nothing
	/// when bg has been destroyed.
	/// </summary>
	public void LoadBoss(uint bossId, Transform parent, UISprite bg)
	{
		string ma = ConfigMgr.Instance.getValue(bossId, "ui_model", "map_boss");
		GameObject m_temp = Instantiate(mTree_Monster_Boot.GetComponent<Sprites_alatls>().Spritealatls[ma],
			this.transform.position, this.transform.rotation) as GameObject;

		if (m_temp != null)
		{
			SetLayerRecursively(m_temp.transform, "UIObj");

			float star = bossId.Get_Boss_Model_C();
			m_temp.SetGridChild(parent, 1, Vector3.zero, Quaternion.Euler(0, 0, 0));
			m_temp.AddComponent<Monster_Control>().Init_star(bossId,star);
			
			m_temp.transform.localRotation = Quaternion.Euler(0,0,0);
			
			TimerMgr.Instance.AddTimer(()=> {
				if (!bg) return false;//界面关闭
				m_temp.transform.SetMaterialRenderQueue(bg.drawCall.renderQueue + 100);
				return false;
			},0.1f);
		}

	}

	/// <summary>
	/// Depth-first; the parent and every descendant get the layer.
	/// </summary>
	private void SetLayerRecursively(Transform parent, string layer)
	{
		parent.gameObject.layer = LayerMask.NameToLayer(layer);
		foreach (Transform child in parent){
			SetLayerRecursively(child, layer);
		}
	}

	/// <summary>
	/// 根据数据长决定显示什么部队
	/// </summary>
	public void Set_marching_Camp(int x, int y, uint mid, bool isMoveMap)
	{
		// If the grid already has a UI object, it is only re-tagged with the march id; a march
		// sprite is built only when there is none.
		Vctor2 _Vec = new Vctor2(x, y);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			Planet_DeleteTree(new Vctor2(x,y),false,isMoveMap);
			if (m_Kland_Dic[_Vec].m_UI_GO != null)
			{
				m_Kland_Dic[_Vec].m_marchid = mid;
				m_Kland_Dic[_Vec].m_UI_GO.name = mid.ToString();
				return;
			}
			
			UIKingdomSpriteMgr tempSp = new UIKingdomSpriteMgr(m_Kland_Dic[_Vec].gameObject, mid.ToString(), 0, PointType.type_march, _Vec, mid);
			if (tempSp != null)
			{
				UIMgr.Instance.Set_build_sprite(tempSp);
			}
		}
	}

	public void Set_Resource_Tag(int x, int y, UInt64 userid, UInt32 leagueid, uint marchid)
	{
		// Records the occupying march even when the grid is not spawned. The tag sprite is chosen
		// as own march, same alliance (only when SelfLeagueID is not 0), or any other march.
		Vctor2 _Vec = new Vctor2(x, y);
		if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(_Vec))
			return;
		
		DataMgr.Instance.LandBuildingInfo[_Vec].ArmyOnRes_id = marchid;
		
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			if (m_Kland_Dic[_Vec].m_UI_GO != null)
			{
				m_Kland_Dic[_Vec].m_marchid = marchid;
				
				Transform tag_SpriteTra = m_Kland_Dic[_Vec].m_UI_GO.transform.FindChild("sprite_tag");
				if (tag_SpriteTra != null)
				{
					UISprite tag_Sprite = tag_SpriteTra.GetComponent<UISprite>();
					tag_Sprite.enabled = true;
					if (userid == DataMgr.Instance.UserData.UserID)
					{
						tag_Sprite.spriteName = "Spr_Ditu_WanJian";
					}
					else if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 &&
					         leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
					{
						tag_Sprite.spriteName = "Spr_Ditu_MengYou";
					}
					else
					{
						tag_Sprite.spriteName = "Spr_Ditu_ZhanLing";
					}
				}
			}
		}
	}


	public void Set_Relic_Icon(Vctor2 _Vec,GameObject _parent,marchinfo _info)
	{
		// Indexes both LandBuildingInfo and m_Kland_Dic directly, so the grid must be present in
		// both. The carry icon position set here is undone by Remove_Relic_Tag.
		if (_parent != null)
		{
			DataMgr.Instance.LandBuildingInfo[_Vec].ArmyOnRes_id = _info.marchID;
			m_Kland_Dic[_Vec].m_marchid = _info.marchID;
			UISprite tag_Sprite = _parent.transform.FindChild("icon").GetComponent<UISprite>();
			tag_Sprite.enabled = true;
			tag_Sprite.spriteName = "relic_carry";
			tag_Sprite.transform.localPosition = new Vector3(-20,193,-97);
		}
	}

	public string GetmarchTag(int x, int y)
	{
		// Returns the tag sprite name for a stationed march on the grid, or empty when there is
		// none. It also records that march on the grid's data.
		string result = string.Empty;
		marchinfo _info = DataMgr.Instance.GetmarchInfoByTargetPos(new Vctor2(x, y), march_Type.station_stay);
		if (_info != null)
		{
			Vctor2 _Vec = new Vctor2(x, y);

			if (DataMgr.Instance.LandBuildingInfo.ContainsKey(_Vec) &&
				DataMgr.Instance.LandBuildingInfo[_Vec] != null)
			{
					DataMgr.Instance.LandBuildingInfo[_Vec].ArmyOnRes_id = _info.marchID;
			}
			
			if (_info.UserID == DataMgr.Instance.UserData.UserID)
			{
				result = "Spr_Ditu_WanJian";
			}
			else if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 &&
					 _info.league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
			{
				result = "Spr_Ditu_MengYou";
			}
			else
			{
				result = "ZhanLing";
			}
		}
		return result;
	}

	public void Show_Buff_line(List<MagicKeepinfo> keepinfo)
	{
		// Tags the current castle's grid, then records each buff source grid with its buff id (a
		// later entry for the same grid overwrites). Each source gets its buff icon, and a buff
		// line is drawn to the target when source and target differ. Source grids are indexed
		// directly, so each one must be spawned.
		Show_Magic_Buff = true;
		
		if (m_Magic_buff_show == null)
			m_Magic_buff_show = new Dictionary<Vctor2, uint>();
		
		if (m_Magic_path_show == null)
			m_Magic_path_show = new List<GameObject>();
		
		Vctor2 _Vec = new Vctor2(DataMgr.Instance.CSPointInfo.GridX, DataMgr.Instance.CSPointInfo.GridY);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			if (m_Kland_Dic[_Vec].m_UI_GO != null)
			{
				m_Kland_Dic[_Vec].m_UI_GO.transform.FindChild("sprite_tag").gameObject.SetActive(true);
				if (!m_Magic_buff_show.ContainsKey(_Vec))
				{
					m_Magic_buff_show.Add(_Vec, 0);
				}
			}
		}

		Vctor2 _Vector;
		for (int i = 0; i < keepinfo.Count; i++)
		{
			_Vector = new Vctor2(keepinfo[i].magic_from_x, keepinfo[i].magic_from_y);

			if (!m_Magic_buff_show.ContainsKey(_Vector))
			{
				m_Magic_buff_show.Add(_Vector, keepinfo[i].Buff_id);
			}
			else
			{
				m_Magic_buff_show[_Vector] = keepinfo[i].Buff_id;
			}

			Show_Magic_Buff_OnGrid(m_Kland_Dic[_Vector].m_UI_GO, _Vector, keepinfo[i].Buff_id);
			
			
			if (keepinfo[i].magic_from_x != keepinfo[i].magic_targert_x || keepinfo[i].magic_from_y != keepinfo[i].magic_targert_y)
			{
				GameObject go = Instantiate(mbuffpath) as GameObject;
				go.SetGridChild(RoadRoot);
				Vector2 pos_A = UIUsefulTool.GetGridPos(keepinfo[i].magic_from_x, keepinfo[i].magic_from_y);
				Vector2 pos_B = UIUsefulTool.GetGridPos(keepinfo[i].magic_targert_x, keepinfo[i].magic_targert_y);
				Vector3 position_A = new Vector3(pos_A.x,151f,pos_A.y);
				Vector3 position_B = new Vector3(pos_B.x,151f,pos_B.y);
				// Buff lines move at speed 2; march roads use the march speed times 3.
				go.GetComponent<WalkRoad>().StartWalk(position_A,position_B, 2);
				
				go.transform.SetMaterialRenderQueue(4000);
				
				if (!m_Magic_path_show.Contains(go))
				{
					m_Magic_path_show.Add(go);
				}
			}
		}
	}

	/// <summary>
	/// An id of 0 adds no icon. The tag is shown only on the current castle's grid.
	/// </summary>
	public void Show_Magic_Buff_OnGrid(GameObject _UI_GO, Vctor2 _Vec, uint _id)
	{
		if (_UI_GO == null)
			return;
		
		if (_id != 0u)
		{
			UIUsefulTool.Set_Magic_Buff_Icon(_UI_GO.transform, _id);
		}
		if (_Vec.x == DataMgr.Instance.CSPointInfo.GridX && _Vec.y == DataMgr.Instance.CSPointInfo.GridY)
		{
			_UI_GO.transform.FindChild("sprite_tag").gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// Undoes Show_Buff_line by hiding the tag and both buff icons on each recorded grid and
	/// destroying every buff line.
	/// </summary>
	public void Delete_Show_Buff_line()
	{
		Show_Magic_Buff = false;
		if (m_Magic_buff_show != null && m_Magic_buff_show.Count > 0)
		{
			foreach (Vctor2 _Vector in m_Magic_buff_show.Keys)
			{
				if (LandMgr_Dic_ContainKey(_Vector))
				{
					if (m_Kland_Dic[_Vector].m_UI_GO != null)
					{
						Set_Castle_disEnable(m_Kland_Dic[_Vector].m_UI_GO);
					}
				}
			}
			m_Magic_buff_show.Clear();
		}

		if (m_Magic_path_show != null && m_Magic_path_show.Count > 0)
		{
			for (int i = 0; i < m_Magic_path_show.Count; i++)
			{
				Destroy(m_Magic_path_show[i]);
			}
			m_Magic_path_show.Clear();
		}
	}

	private void Set_Castle_disEnable(GameObject go)
	{
		go.transform.FindChild("sprite_tag").gameObject.SetActive(false);
		go.transform.FindChild("buff1").gameObject.SetActive(false);
		go.transform.FindChild("buff2").gameObject.SetActive(false);
	}
	
	#endregion
	#region 世界部队基本信息的接口
	/// <summary>
	/// 初始化部队信息
	/// </summary>
	public void InitWildmarchInfo()
	{
		StartCoroutine(InitmarchRoad());
	}

	/// <summary>
	/// Removes roads that are now out of view, waits a frame, then draws marches from DataMgr.
	/// Outbound types get a road unless already drawn, already keyed or too far away; return types
	/// get a return road unless too far away. After 0.5 s it opens a pending grid panel and selects
	/// a pending followed march.
	/// </summary>
	private IEnumerator InitmarchRoad()
	{
		
		Delete_notShow_march();
		
		yield return null;
		
		if (DataMgr.Instance.marchingInfoDictionary != null)
		{
			foreach (uint marchId in DataMgr.Instance.marchingInfoDictionary.Keys)
			{
				marchinfo tempMarchInfo = DataMgr.Instance.marchingInfoDictionary[marchId];
				if (tempMarchInfo == null || tempMarchInfo.IsRoadWayBack)
					continue;

				switch (tempMarchInfo.MType)
				{
					case march_Type.resource_go:
					case march_Type.station_go:
					case march_Type.attack_go:
					case march_Type.trade_go:
					case march_Type.mass_go:
					case march_Type.march_massing_go:
					case march_Type.hero_go:
					case march_Type.tribeCastle_go:
					case march_Type.transport_res_go:
					case march_Type.transport_army_go:
					case march_Type.spy_go:
					case march_Type.league_army_go:
					case march_Type.league_donation_go:
					case march_Type.aid_army_go:
					case march_Type.attack_league_go:
					case march_Type.excavate_relic_go:
						// A march whose road is up is not drawn again, though its entry was replaced (a march bar's copy, a notice's).
						if (!tempMarchInfo.IsDrawedRoadWay && !RoadArmyInfo_GO.ContainsKey(marchId) && !IsTooFarToPoint(tempMarchInfo.marchID))
						{
							CreatmarchMapView(tempMarchInfo.marchID);
						}
						break;
					case march_Type.resource_back:
					case march_Type.station_back:
					case march_Type.attack_back:
					case march_Type.trade_back:
					case march_Type.mass_back:
					case march_Type.hero_back:
					case march_Type.tribeCastle_back:
					case march_Type.transport_res_back:
					case march_Type.transport_army_back:
					case march_Type.hire_tribe_back:
					case march_Type.spy_back:
					case march_Type.league_army_hire:
					case march_Type.league_donation_back:
					case march_Type.aid_army_back:
					case march_Type.attack_league_back:
					case march_Type.excavate_relic_back:
						if (!IsTooFarToPoint(tempMarchInfo.marchID))
						{
							CreatmarchBackMapView(tempMarchInfo.marchID, false);
						}
						break;
					default:
						break;
				}
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		
		if (m_GoToTar_Vec.x != 0 && m_GoToTar_Vec.y != 0 && m_Kland_Dic.ContainsKey(m_GoToTar_Vec) &&
		    m_Kland_Dic[m_GoToTar_Vec] != null)
		{
			m_Kland_Dic[m_GoToTar_Vec].OnGetLandInfo();
			m_GoToTar_Vec.x = 0;
			m_GoToTar_Vec.y = 0;
		}
		
		if (m_Need_Follow_Army_Id != 0)
		{
			// Selection acts as a tap on the army's MarchCollider. Outbound entries are tried
			// before return ones.
			if (RoadArmyInfo_GO.ContainsKey(m_Need_Follow_Army_Id) && RoadArmyInfo_GO[m_Need_Follow_Army_Id].armyWalk !=
			    null)
			{
				RoadArmyInfo_GO[m_Need_Follow_Army_Id].armyWalk.transform.FindChild("MarchCollider").GetComponent<MarchTouch>().OnClickGameObject();
			}
			else if (RoadArmyInfo_Back.ContainsKey(m_Need_Follow_Army_Id) && RoadArmyInfo_Back[m_Need_Follow_Army_Id].armyWalk != null)
			{
				RoadArmyInfo_Back[m_Need_Follow_Army_Id].armyWalk.transform.FindChild("MarchCollider").GetComponent<MarchTouch>().OnClickGameObject();
			}
			else
			{
				Log.E("行军队列{0}没有生成",m_Need_Follow_Army_Id);
			}

			m_Need_Follow_Army_Id = 0;
		}
		
	}

	/// <summary>
	/// Creates or replaces the march data from march_info when the id is unknown or the message
	/// type is 13, then draws the outbound road unless it is already drawn.
	/// </summary>
	public void CreatmarchMapView(uint march_id, bool isattack = false, proto.new_message.MarchInfo march_info = null)
	{
		if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(march_id) || march_info != null && march_info.Mtype == 13)
		{
			marchinfo newInfo = new marchinfo(march_info);
			DataMgr.Instance.marchingInfoDictionary[march_id] = newInfo;
			UIUsefulTool.Convert_march_Speed_info(march_id);
		}

		if (DataMgr.Instance.marchingInfoDictionary[march_id].IsDrawedRoadWay)
		{
			Log.E("创建行军队列{0}", march_id);
			return;
		}
		LoadmarchRoad(march_id, true, isattack);
	}

	/// <summary>
	/// Draws a march's return once and only while the kingdom scene is current and not changing.
	/// Unless isattack, the outbound road goes first. A camp, resource tag or relic icon left at
	/// the source grid is cleared, and IsRoadWayBack is set last.
	/// </summary>
	public void CreatmarchBackMapView(uint march_id, bool isattack)
	{
		marchinfo info = DataMgr.Instance.marchingInfoDictionary[march_id];
		if (info.IsRoadWayBack || SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom || SceneMgr.Instance.Scene_Changing)
			return;

		if (!isattack)
		{
			Delete_RoadArmy(march_id, true);
		}

		if (info.MType == march_Type.station_back)
		{
			Remove_camp_bymarchid(new Vctor2(info.SourceX, info.SourceY), march_id);
		}
		if (info.MType == march_Type.resource_back)
		{
			Remove_Res_Tag(new Vctor2(info.SourceX, info.SourceY), march_id);
		}
		if (info.MType == march_Type.excavate_relic_back)
		{
			Remove_Relic_Tag(new Vctor2(info.SourceX, info.SourceY), march_id);
		}

		LoadmarchRoad(march_id, false, isattack);
		info.IsRoadWayBack = true;
	}

	/// <summary>
	/// Does nothing unless the kingdom scene is current. Builds the road from the source to the
	/// target grid at the current speed entry times 3, coloured by relation, then places the army
	/// at the march's progress along the line. For attacks both are hidden, a relic icon is
	/// attached that follows the army, and the pair is recorded.
	/// </summary>
	private void LoadmarchRoad(uint marchid, bool isgo, bool isattack)
	{
		if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom || SceneMgr.Instance.Scene_Changing)
			return;

		marchinfo info = DataMgr.Instance.marchingInfoDictionary[marchid];
		// Set before any object is built, so CreatmarchMapView and InitmarchRoad skip this march
		// from now on.
		info.IsDrawedRoadWay = true;

		Vector3 sourcePos = GetLandPositionByXY(info.SourceX, info.SourceY);
		Vector3 targetPos = GetLandPositionByXY(info.TargetX, info.TargetY);

		walkInfo road = new walkInfo();

		GameObject path = Instantiate(mroadpath) as GameObject;
		path.SetGridChild(RoadRoot, true);
		path.GetComponent<WalkRoad>().StartWalk(sourcePos, targetPos, info.Speedlist[info.cur_Speedlist_count].march_speed * 3f);
		Set_road_color(marchid, isgo, path);
		path.transform.SetMaterialRenderQueue(4000);
		path.name = marchid.ToString();
		road.walkroad = path;

		GameObject army = MarchMgr.Instance.CreatModelGroup(info, sourcePos, targetPos, RoadRoot, info.Alist);
		if (army != null)
		{
			float progress = UIUsefulTool.GetmarchPosition(marchid);
			// With progress 0.25 between X 0 and X 40 the army stands at X 10, at height 150.5.
			army.transform.position = new Vector3(Mathf.Lerp(sourcePos.x, targetPos.x, progress), 150.5f, Mathf.Lerp(sourcePos.z, targetPos.z, progress));
			army.AddComponent<ArmyMgr>().Init(marchid, isgo);
			army.name = marchid.ToString();
			road.armyWalk = army;
		}

		if (isattack)
		{
			Set_RoadArmy_Show(road, false);
		}

		if (info.Get_relic_type != 0)
		{
			GameObject relicIcon = UIMgr.Instance.Get_Relic_Icon(info.Get_relic_type, info.Get_relic_level);
			relicIcon.SetGridChild(UIMgr.Instance.KindomMapLabel_Root, 15f, true);
			relicIcon.transform.localRotation = Quaternion.Euler(45, 0, 0);
			relicIcon.AddComponent<Follow_Targert>().target = army.transform;
		}

		Add_RoadArmy(marchid, road, isgo);
	}

	/// <summary>
	/// Divides the road's Walkspeed by upSpeed, so 2 halves it, and refreshes the army. The return
	/// entry is checked before the outbound one.
	/// </summary>
	public void marchSpeedUpEffect(UInt32 castleid, uint mId, float upSpeed, int leftTime, int totalTime)
	{
		walkInfo walkInfo = new walkInfo();
		if (RoadArmyInfo_Back.ContainsKey(mId))
		{
			walkInfo = RoadArmyInfo_Back[mId];
		}
		else if (RoadArmyInfo_GO.ContainsKey(mId))
		{
			walkInfo = RoadArmyInfo_GO[mId];
		}

		
		if (walkInfo != null && walkInfo.walkroad != null && walkInfo.armyWalk != null)
		{
			
			WalkRoad walkRoad = walkInfo.walkroad.GetComponent<WalkRoad>();
			if (walkRoad != null)
			{
				walkInfo.walkroad.GetComponent<WalkRoad>().Walkspeed *= 1 / upSpeed;
			}

			ArmyMgr armyMgr = walkInfo.armyWalk.GetComponent<ArmyMgr>();
			if (armyMgr != null)
			{
				walkInfo.armyWalk.GetComponent<ArmyMgr>().UpdateInfo();
			}
		}
	}

	/// <summary>
	/// 创建移动城堡
	/// </summary>
	public void Creat_Castle_OnMap(Vctor2 vec, float delaytime = 0f,int _Type = 0)
	{
		// A positive delay also plays the relocation effect and clears the pending move entry.
		// When the target is the current castle, the kingdom page's distance mark is pointed at
		// the new position.
		if (delaytime > 0)
		{
			ShowMagicEffect(vec.x, vec.y, 100172);
			if (NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type.ContainsKey(vec))
			{
				NetMgr.Instance.UINetKingdomMap.m_MoveCastle_Type.Remove(vec);
			}

			UserCastleInfo info = DataMgr.Instance.GetCurCastleInfo();
			if (info.PosX == vec.x && info.PosY == vec.y)
			{
				EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_RefreshKingdomDisMark, true));
			}
		}
		// _Type 0 draws a player castle and any other value an alliance castle, both after the
		// delay.
		StartCoroutine(creatNewCastle(vec, delaytime,_Type));
	}

	private IEnumerator creatNewCastle(Vctor2 vec, float delayTime,int _Type)
	{
		yield return new WaitForSeconds(delayTime);

		if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
		{
			if(_Type ==0)
			{
				Set_Kingdom_Castle(vec.x, vec.y, DataMgr.Instance.LandBuildingInfo[vec]);
			}
			else
			{
				SetAllianceCastle(vec.x, vec.y, DataMgr.Instance.LandBuildingInfo[vec]);
			}
		}
		else
		{
			Log.E("地格信息里面不包含目标地点的信息X:{0}Y:{1}", vec.x, vec.y);
		}

	}
	#endregion
	#region 地图上的基础特效接口
	/// <summary>
	/// 移除地图上的城堡
	/// </summary>
	public void RemoveCastleOnMap(int posX,int posY)
	{
		// The 10017 effect appears after Show_MagicEffect's 1 s wait, and the building is removed
		// 2.8 s after this call.
		ShowMagicEffect(posX,posY,10017,false);
		TimerMgr.Instance.AddTimer(()=> { RemoveKingDomBuild(posX, posY); return false; },2.8f);
	}

	/// <summary>
	/// 在指定位置显示魔法特效
	/// </summary>
	public void ShowMagicEffect(int x, int y, uint id, bool needShake = false)
	{
		StartCoroutine(Show_MagicEffect(x, y, id, needShake));
	}

	/// <summary>
	/// Waits 1 s, then finds the grid object under AreaRoot by its land name and does nothing if it
	/// is missing. Id 100172 plays the relocation effect. Every other id looks up its buffcom
	/// effect, and 10051/10052 first add a dragon. Afterwards the camera tween is disabled at 2 s
	/// and optional shakes are scheduled.
	/// </summary>
	private IEnumerator Show_MagicEffect(int x, int y, uint id, bool needShake)
	{
		yield return new WaitForSeconds(1.0f);

		string landName = "land" + x + "_" + y;
		Transform centerLandObject = AreaRoot.FindChild(landName);

		if (centerLandObject != null)
		{

			if (id == 100172) //迁城魔法的特效
			{
				GameObject go = Instantiate(mScene_effect["Magic_Effect_10017_2"]) as GameObject;
				go.AddComponent<Delete_GameObj0>().Init(10);
				go.SetGridChild(centerLandObject);
			}
			else
			{
				if (id == 10051u || id == 10052u)
				{
					GameObject fx_long = null;
					if (id == 10051u)
					{
						fx_long = Show_Effect_OnGrid(centerLandObject.GetComponent<KLandMgr>(),
							"Magic_Effect_FireDragon_0");
					}
					else
					{
						fx_long = Show_Effect_OnGrid(centerLandObject.GetComponent<KLandMgr>(),
							"Magic_Effect_IceDragon_0");
					}

					if (fx_long != null)
					{
						fx_long.transform.localPosition = new Vector3(20, 0, 15);
						
						Animator attack = fx_long.GetComponentInChildren<Animator>();

						zoom = !GuideDramaMgr.IsGuideDramaing ? 1 : 1.4f;
						attack.speed = zoom;
						
						// The dragon starts at local (20,0,15) and reaches the centre in 1.3/zoom
						// s, then triggers attack. After 2.3 s it flies to (-50,0,-45) over
						// 4.3/zoom s and is destroyed; the Animator checks skip this once the
						// object is gone.
						fx_long.transform.DOLocalMove(Vector3.zero, 1.3f/zoom, false)
	                        .SetEase(Ease.Linear) //匀速函数
	                        .OnComplete(() =>
	                        {
	                           
	                            //身体盘旋
	                            attack.SetTrigger("attack");

	                            TimerMgr.Instance.AddTimer(delegate ()
	                            {
	                                if (attack)
	                                {
	                                    fx_long.transform.DOLocalMove(new Vector3(-50, 0, -45), 4.3f / zoom, false)
	                                        .SetEase(Ease.Linear) //匀速函数
	                                        .OnComplete(() =>
	                                        {
	                                            if (attack)
	                                                UnityEngine.Object.DestroyImmediate(fx_long);
	                                            return;
	                                        });
	                                }
	                                return false;
	                            }, 2.3f);

	                            return;
	                        });


	                    // During the guide drama the particle start delays on the grid are divided
	                    // by zoom too, so the whole effect runs 1.4 times faster.
	                    if (GuideDramaMgr.IsGuideDramaing)
	                    {
	                        if (centerLandObject)
	                            ParticleSystemTraverseHierarchy(centerLandObject, zoom);
	                    }

	                    
	                }
					else
					{

						Log.E("没有找到特效！！！！！！！！！",new object[0]);
					}
				}

				
				string key = id.Get_Buff_Effect_Str("buffcom");
				if (mScene_effect.ContainsKey(key) && mScene_effect[key] != null)
				{
					GameObject go = Instantiate(mScene_effect[key]) as GameObject;
					go.AddComponent<Delete_GameObj0>().Init(10);
					go.SetGridChild(centerLandObject);
				}
				else
				{
					Log.E("找不到特效{0}", key);
				}
			}


			Invoke("DisableTweenPosition", 2f);
			if (needShake)
			{
				var shake_time = id.Get_Buff_Effect_Str("shock");
				// shock holds one delay or several separated by '|', and each one schedules
				// ShakeCamera1. A single value is divided by zoom; listed values are used as they
				// are. "0.5|1.2" shakes at 0.5 s and 1.2 s, while NA or null means no shake.
				if (shake_time != "NA" && shake_time != null)
				{
					float _time = 0;
					
					if (shake_time.Contains("|"))
					{
						string[] splist = shake_time.Split('|');
						for (int i = 0; i < splist.Length; i++)
						{
							if (float.TryParse(splist[i], out _time))
							{
								Invoke("ShakeCamera1", _time);
							}
							else
							{
								Log.E("无法解析法术{0}的第{1}个字段{2}======", id, i, splist[i]);
							}
						}

					}
					else
					{
						if (float.TryParse(shake_time, out _time))
						{
							Invoke("ShakeCamera1", _time / zoom);

						}
						else
						{
							Log.E("无法解析法术{0}的字段{1}======", id, shake_time);
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Divides each particle system's startDelay by _zoom, switching its object off before the
    /// change and back on after it; 1.4 turns a 0.7 s delay into 0.5 s.
    /// </summary>
    private void ParticleSystemTraverseHierarchy(Transform root, float _zoom)
    {
      
        ParticleSystem[] ps = root.GetComponentsInChildren<ParticleSystem>();

        for (int i = 0; i < ps.Length; i++)
        {

            ps[i].transform.gameObject.SetActive(false);
            ps[i].startDelay = ps[i].startDelay/_zoom;
            ps[i].transform.gameObject.SetActive(true);
        }
     
    }

    /// <summary>
    /// 显示牵引效果
    /// </summary>
    public void Show_Spe_Effect(int F_X, int F_Y, int T_X, int T_Y, uint _id)
    {
        // Only id 10022 draws anything: a curve effect between the two grids' world positions.
        uint num = _id;
        if (num != 10022) { }
        else
        {
            GameObject dl = Instantiate(mScene_effect["Magic_Effect_10022_2"]) as GameObject;
            dl.AddComponent<Para_curve_Move>().Init(GetLandPositionByXY(F_X, F_Y), GetLandPositionByXY(T_X, T_Y));
        }
    }

    /// <summary>
    /// 显示/移除地格Buff
    /// 改变城堡的Buff显示状态
    /// </summary>
    public void Show_Show_Delete_Castle_buff_byid(int x, int y, int isShow, uint id)
    {
        // The buffcom "type" column gives the buff kind for S_D_Castle_buff; a value that does not
        // parse as a number is logged.
        int Buff_Type = 0;
        if (int.TryParse(id.Get_Buff_Effect_Str("type"), out Buff_Type))
        {
            Vctor2 _Vec = new Vctor2(x, y);
            if (LandMgr_Dic_ContainKey(_Vec))
            {
                S_D_Castle_buff(m_Kland_Dic[_Vec], isShow, Buff_Type);

            }
        }
        else
        {
            Log.E("在buff_Effect里面找不到法术id{0}", id);
        }
    }

    /// <summary>
    /// isShow 0 adds the effect for type 1 (gain), 2 (debuff) or 3 (protection), at most one of
    /// each per grid; protection is never added during the guide drama. Any other isShow destroys
    /// the matching effect. Other types do nothing.
    /// </summary>
    private void S_D_Castle_buff(KLandMgr _Kland, int isShow, int Buff_Type)
    {
        if (isShow == 0)
        {

            if (Buff_Type == 1)
            {
                if (_Kland.m_GainBuff_Effect != null)
                {
                    return;
                }
                GameObject GainBuff = Instantiate(mScene_effect["FX_GainBuff"]) as GameObject;
                _Kland.m_GainBuff_Effect = GainBuff;
                GainBuff.SetGridChild(_Kland.transform, true);
            }
            else if (Buff_Type == 2)
            {
                if (_Kland.m_DeBuff_Effect != null)
                {
                    return;
                }
                GameObject DeBuff = Instantiate(mScene_effect["FX_Debuff"]) as GameObject;
                _Kland.m_DeBuff_Effect = DeBuff;
                DeBuff.SetGridChild(_Kland.transform, true);
            }
            else if (Buff_Type == 3)
            {
                if (_Kland.m_Protect_Effect != null||GuideDramaMgr.IsGuideDramaing)
                {
                    return;
                }
                GameObject GainBuff = Instantiate(mScene_effect["FX_HePingBuff"]) as GameObject;
                _Kland.m_Protect_Effect = GainBuff;
                GainBuff.SetGridChild(_Kland.transform, true);
            }
        }
        else
        {
            if (Buff_Type == 1)
            {
                _Kland.Destory_Target(_Kland.m_GainBuff_Effect);
            }
            else if (Buff_Type == 2)
            {
                _Kland.Destory_Target(_Kland.m_DeBuff_Effect);
            }
            else if (Buff_Type == 3)
            {
                _Kland.Destory_Target(_Kland.m_Protect_Effect);
            }
        }
    }

    /// <summary>
    /// Coordinate overload; it does nothing when the grid is not spawned.
    /// </summary>
    public void Add_FireBurning_Effect(int _x, int _y, int _delayTime, string _effect_name)
	{
		Vctor2 _Vec = new Vctor2(_x, _y);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			Add_FireBurning_Effect(m_Kland_Dic[_Vec], _delayTime, _effect_name);
		}
	}

	/// <summary>
	/// The clone is named after its template key, which matches the child-name check in
	/// Show_Effect_OnGrid. The grid's Add_Fire_Effect receives the burn time.
	/// </summary>
	public void Add_FireBurning_Effect(KLandMgr _Parent , int _delayTime, string _effect_name)
	{
		if (_Parent != null)
		{

			GameObject _effect = Instantiate(mScene_effect[_effect_name]) as GameObject;
            _effect.name = _effect_name;

            _Parent.Add_Fire_Effect(_effect, _delayTime);
			_effect.SetGridChild(_Parent.transform, true);
		}
	}

    /// <summary>
    /// Returns null without adding anything when a direct child already has this name or the
    /// template is missing. Otherwise it clones the template, adds ParticleDestroy and parents the
    /// clone to the grid.
    /// </summary>
    public GameObject Show_Effect_OnGrid(KLandMgr _Kland,string _name)
    {
		GameObject _effect = null;

		if (_Kland != null && _Kland.transform != null)
		{
			
			for (int i = 0; i < _Kland.transform.childCount; i++)
			{
				if (_Kland.transform.GetChild(i).gameObject.name == _name)
				{
					return null;
				}
			}

			if (mScene_effect.ContainsKey(_name))
			{
				_effect = Instantiate(mScene_effect[_name]) as GameObject;
				_effect.AddComponent<ParticleDestroy>();
				_effect.name = _name;

				_effect.SetGridChild(_Kland.transform, true);
			}
			else
			{
				Log.E("特效{0}不存在", _name);
			}
		}
		else
		{
			Log.E("地格不存在");
		}

		return _effect;
	}


	/// <summary>
	/// Scheduled by Show_MagicEffect 2 s after an effect, so the shake tween does not keep running.
	/// </summary>
	void DisableTweenPosition()
	{
		KingdomCamera_TP.enabled = false;
	}

    void ShakeCamera1()
	{
		ShakeCamera(0.8f, 0.4f);
	}

	void ShakeCamera2()
	{
		ShakeCamera(0.8f, 0.3f);
	}
	
	void ShakeCamera3()
	{
		ShakeCamera(1.2f, 0.5f);
	}
	
	/// <summary>
	/// Tweens from a point offset by deltaPos in X and Y back to the current position, so the
	/// camera ends where it started. ShakeCamera1 starts 0.8 off and settles in 0.4 s.
	/// </summary>
	void ShakeCamera(float deltaPos, float time)
	{
		KingdomCamera_TP.from = new Vector3(KingdomCamera.transform.position.x + deltaPos, KingdomCamera.transform.position.y + deltaPos, KingdomCamera.transform.position.z);
		KingdomCamera_TP.to = new Vector3(KingdomCamera.transform.position.x, KingdomCamera.transform.position.y, KingdomCamera.transform.position.z);
		KingdomCamera_TP.duration = time;
		KingdomCamera_TP.enabled = true;
        KingdomCamera_TP.ResetToBeginning();
		KingdomCamera_TP.PlayForward();
	}

	/// <summary>
	/// 将某格子内的军队遗迹移出目前地图
	/// </summary>
	public void Castle_Exile(int landx, int landy)
	{
		// Acts only when the grid has a UI object. It hands that object to CastleExileMgr, resets
		// land_State to 0, destroys any alliance model and drops the grid's data.
		Vctor2 _Vec = new Vctor2(landx, landy);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			
			if (m_Kland_Dic[_Vec].m_UI_GO != null)
			{
				m_Kland_Dic[_Vec].m_UI_GO.AddComponent<CastleExileMgr>().Init(landx, landy);
				m_Kland_Dic[_Vec].land_State = 0;

				if (m_Kland_Dic[_Vec].m_AllianceBuild != null)
				{
					Destroy(m_Kland_Dic[_Vec].m_AllianceBuild);
				}
				
				m_Kland_Dic[_Vec].m_AllianceBuild = null;
				if (DataMgr.Instance.LandBuildingInfo.ContainsKey(_Vec))
				{
					DataMgr.Instance.LandBuildingInfo.Remove(_Vec);
				}
			}
		}
	}

	//目标地格可能在地格请求返回之前就已经回去了
	public void Remove_camp_bymarchid(Vctor2 tagPos, uint id)
	{
		// Removes the camp only if it belongs to this march id, so a camp placed on the grid later
		// by another march stays.
		if (LandMgr_Dic_ContainKey(tagPos))
		{
			if (m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == id)
			{
				m_Kland_Dic[tagPos].Destory_Target(m_Kland_Dic[tagPos].m_UI_GO);
				m_Kland_Dic[tagPos].m_marchid = 0;
			}
		}
	}

	//隐藏资源点的tag
	public void Remove_Res_Tag(Vctor2 tagPos, uint march_id)
	{
		// Hides only the tag sprite of a matching march and keeps the resource sprite itself.
		if (LandMgr_Dic_ContainKey(tagPos))
		{
			if (m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == march_id)
			{
				Transform tag_SpriteTra = m_Kland_Dic[tagPos].m_UI_GO.transform.FindChild("sprite_tag");
				if (tag_SpriteTra != null)
				{
					UISprite tag_Sprite = tag_SpriteTra.GetComponent<UISprite>();
					tag_Sprite.enabled = false;
					m_Kland_Dic[tagPos].m_marchid = 0;
				}
			}
		}
	}


	/// <summary>
	/// Restores the relic icon and background from the grid data and moves the icon back from the
	/// carry position (Y 193) to Y 204.
	/// </summary>
	public void Remove_Relic_Tag(Vctor2 tagPos, uint march_id)
	{
		if (LandMgr_Dic_ContainKey(tagPos))
		{
			if (m_Kland_Dic[tagPos].m_UI_GO != null && m_Kland_Dic[tagPos].m_marchid == march_id &&
			    DataMgr.Instance.LandBuildingInfo.ContainsKey(tagPos))
			{
				m_Kland_Dic[tagPos].m_UI_GO.transform.FindChild("icon").GetComponent<UISprite>().spriteName =
					DataMgr.Instance.LandBuildingInfo[tagPos].m_Relic_id.Get_Relic_Type_Icon_string("icon");

				m_Kland_Dic[tagPos].m_UI_GO.transform.FindChild("Bg").GetComponent<UISprite>().spriteName =
					DataMgr.Instance.LandBuildingInfo[tagPos].m_Relic_Level.Get_Relic_Level_Bg_string();

				m_Kland_Dic[tagPos].m_marchid = 0;
				m_Kland_Dic[tagPos].m_UI_GO.transform.FindChild("icon").transform.localPosition =
					new Vector3(-20, 204, -97);
			}
		}
	}
	#endregion

	#region 世界部队基础信息

	/// <summary>
	/// Grid to chunk by dividing by 32, so grid (70,40) is chunk (2,1). Returns whichever pool
	/// holds that chunk, or null.
	/// </summary>
	public Transform Get_Cont_byVec(Vctor2 vec)
	{
		Vctor2 t = new Vctor2(vec.x/32,vec.y/32);
		if (m_ContGameObject01.ContainsKey(t) )
		{
			return m_ContGameObject01[t].contMap.transform;
		}
		else if (m_ContGameObject02.ContainsKey(t) )
		{
			return m_ContGameObject02[t].contMap.transform;
		}
		return null;
	}

    /// <summary>
    /// Sets the road line's speed for the chosen direction; an unknown march id or missing road is
    /// ignored.
    /// </summary>
    public void change_road_speed(uint marchId, float speed, bool isgo)
    {
        if (isgo)
        {
            if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null &&
                RoadArmyInfo_GO[marchId].walkroad != null)
            {
                RoadArmyInfo_GO[marchId].walkroad.GetComponent<WalkRoad>().Walkspeed = speed;
            }
        }
        else
        {
            if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null &&
                RoadArmyInfo_Back[marchId].walkroad != null)
            {
                RoadArmyInfo_Back[marchId].walkroad.GetComponent<WalkRoad>().Walkspeed = speed;
            }
        }
    }

    /// <summary>
    /// Inserts or overwrites the entry for the march id in the outbound or return dictionary.
    /// </summary>
    public void Add_RoadArmy(uint marchId, walkInfo info, bool isgo)
	{
		if (isgo)
		{
			if (RoadArmyInfo_GO.ContainsKey(marchId))
			{
				RoadArmyInfo_GO[marchId] = info;
			}
			else
			{
				RoadArmyInfo_GO.Add(marchId, info);
			}
		}
		else
		{
			if (RoadArmyInfo_Back.ContainsKey(marchId))
			{
				RoadArmyInfo_Back[marchId] = info;
			}
			else
			{
				RoadArmyInfo_Back.Add(marchId, info);
			}
		}
	}

	/// <summary>
	/// Destroys the road and army and removes the entry. The return case also drops the march from
	/// DataMgr, so InitmarchRoad will not draw it again.
	/// </summary>
	public void Delete_RoadArmy(uint marchId, bool isgo)
	{
		if (isgo)
		{
			if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null)
			{
			   
                if (RoadArmyInfo_GO[marchId].walkroad != null)
				{
					Destroy(RoadArmyInfo_GO[marchId].walkroad);
				}

				Destroy(RoadArmyInfo_GO[marchId].armyWalk);

				RoadArmyInfo_GO.Remove(marchId);
			}
		}
		else
		{
			if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null)
			{
				
				Destroy(RoadArmyInfo_Back[marchId].walkroad);

				Destroy(RoadArmyInfo_Back[marchId].armyWalk);

				RoadArmyInfo_Back.Remove(marchId);
				
				DataMgr.Instance.marchingInfoDictionary.Remove(marchId);
			}
		}
	}

	/// <summary>
	/// Destroys only the outbound road line; the entry and the army model stay.
	/// </summary>
	public void Delete_WalkRoad(uint marchId)
	{
		if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null)
		{
			if (RoadArmyInfo_GO[marchId].walkroad != null)
			{
				Destroy(RoadArmyInfo_GO[marchId].walkroad);
			}
		}
	}


	/// <summary>
	/// Removes both directions, then clears the camp for m_type 5 or 6 and the resource tag for 2
	/// or 3 at the target grid, and drops the march data.
	/// </summary>
	public void Delete_Marching_info(UInt32 id, int type, int targertx, int targerty, int m_type)
	{
		Delete_RoadArmy(id, true);
		Delete_RoadArmy(id, false);
		if (m_type == 6 || m_type == 5)
		{
			Remove_camp_bymarchid(new Vctor2(targertx, targerty), id);
		}

		if (m_type == 3 || m_type == 2)
		{
			Remove_Res_Tag(new Vctor2(targertx, targerty), id);
		}
		if (DataMgr.Instance.marchingInfoDictionary.ContainsKey(id))
		{
			DataMgr.Instance.marchingInfoDictionary.Remove(id);
		}
	}

	/// <summary>
	/// Returns the walkInfo for the direction, or null when absent or null.
	/// </summary>
	public walkInfo Get_RoadArmy(uint marchId, bool isgo)
	{
		if (isgo)
		{
			if (RoadArmyInfo_GO.ContainsKey(marchId) && RoadArmyInfo_GO[marchId] != null)
			{
				return RoadArmyInfo_GO[marchId];
			}
		}
		else
		{
			if (RoadArmyInfo_Back.ContainsKey(marchId) && RoadArmyInfo_Back[marchId] != null)
			{
				return RoadArmyInfo_Back[marchId];
			}
		}
		return null;
	}

	public void Active_RoadArmy(uint marchId, bool isgo)
	{
		walkInfo road = Get_RoadArmy(marchId, isgo);
		if (road != null)
		{
			Set_RoadArmy_Show(road, true);
		}
	}

	/// <summary>
	/// Either object may be missing. On the army only the modlePos child is toggled, not the whole
	/// object.
	/// </summary>
	public void Set_RoadArmy_Show(walkInfo go, bool _state)
	{
		if (go.walkroad != null)
		{
			go.walkroad.SetActive(_state);
		}
		if (go.armyWalk != null)
		{
			go.armyWalk.transform.FindChild("modlePos").gameObject.SetActive(_state);
		}
	}

	/// <summary>
	/// Moves the road to layer 0 and hides the army model, keeping both objects. Unlike
	/// Set_RoadArmy_Show it dereferences walkroad without a check.
	/// </summary>
	public void DeActive_RoadArmy(walkInfo go)
	{
		//设定为不可见
		go.walkroad.SetGameObjectLayer(0);
		if (go.armyWalk != null)
		{
			go.armyWalk.transform.FindChild("modlePos").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Collects the ids of marches too far away first, then destroys their objects and drops their
	/// data after each loop, because a dictionary cannot be changed while it is being enumerated.
	/// </summary>
	private void Delete_notShow_march()
	{
		if (RoadArmyInfo_GO.Count > 0)
		{
			List<uint> delete_king = new List<uint>();
			foreach (uint marchId in RoadArmyInfo_GO.Keys)
			{
				if (IsTooFarToPoint(marchId))
				{
					delete_king.Add(marchId);
				}
			}

			for (int i = 0; i < delete_king.Count; i++)
			{
				Destroy(RoadArmyInfo_GO[delete_king[i]].armyWalk);
				Destroy(RoadArmyInfo_GO[delete_king[i]].walkroad);
				RoadArmyInfo_GO.Remove(delete_king[i]);
				DataMgr.Instance.marchingInfoDictionary.Remove(delete_king[i]);
			}
		}

		if (RoadArmyInfo_Back.Count > 0)
		{
			List<uint> delete_king_back = new List<uint>();
			foreach (uint marchId in RoadArmyInfo_Back.Keys)
			{
				if (IsTooFarToPoint(marchId))
				{
					delete_king_back.Add(marchId);
				}
			}

			for (int i = 0; i < delete_king_back.Count; i++)
			{
				Destroy(RoadArmyInfo_Back[delete_king_back[i]].armyWalk);
				Destroy(RoadArmyInfo_Back[delete_king_back[i]].walkroad);
				RoadArmyInfo_Back.Remove(delete_king_back[i]);
				DataMgr.Instance.marchingInfoDictionary.Remove(delete_king_back[i]);
			}
		}
	}

	/// <summary>
	/// Unknown ids count as near. Otherwise a march is far when the focus grid's perpendicular
	/// distance to the infinite line through source and target exceeds 12, or both ends lie beyond
	/// the same side of a box of ±7 in x and ±9 in y. Source (0,0), target (10,0) and focus (5,20)
	/// give |0*5 - 10*20 + 0 + 0| / 10 = 20, so it is far.
	/// </summary>
	private bool IsTooFarToPoint(uint id)
	{
		if (!DataMgr.Instance.marchingInfoDictionary.ContainsKey(id))
		{
			return false;
		}
		float Xcha;
		Vctor2 sour = new Vctor2(DataMgr.Instance.marchingInfoDictionary[id].SourceX,
			DataMgr.Instance.marchingInfoDictionary[id].SourceY);
		Vctor2 target = new Vctor2(DataMgr.Instance.marchingInfoDictionary[id].TargetX,
			DataMgr.Instance.marchingInfoDictionary[id].TargetY);
		Xcha = Mathf.Abs((target.y - sour.y) * targetPositionx + (sour.x - target.x) * targetPositiony +
		                 (target.x - sour.x) * sour.y + (sour.y - target.y) * sour.x) / Mathf.Sqrt(
			           (target.y - sour.y) * (target.y - sour.y) + (sour.x - target.x) * (sour.x - target.x));

		if (Xcha > 12)
		{
			return true;
		}

		if (sour.x <= targetPositionx - 7 && target.x <= targetPositionx - 7 || sour.x >= targetPositionx + 7 &&
		    target.x >= targetPositionx + 7 || sour.y >= targetPositiony + 9 && target.y >= targetPositiony + 9 ||
		    sour.y <= targetPositiony - 9 && target.y <= targetPositiony - 9)
		{
			return true;
		}

		return false;
	}

	#endregion
	#region 行军队列模块
	#region 私有模块
	/// <summary>
	/// Forwards the state to the monster's Monster_Control, if the grid is spawned and has a
	/// monster.
	/// </summary>
	public void Update_Monster_State(int x1, int y1, int x2, int y2, string m_state)
	{
		Vctor2 _Vec = new Vctor2(x1, y1);
		if (LandMgr_Dic_ContainKey(_Vec))
		{
			if (m_Kland_Dic[_Vec].m_Monster != null)
			{
				m_Kland_Dic[_Vec].m_Monster.GetComponent<Monster_Control>().Update_Monster_State(m_state, x1, y1, x2, y2);
			}
		}
	}




	/// <summary>
	/// Clears after 0.8 s. Clear_kingdom_info wipes the building and march data, destroys every
	/// road, army and grid object and empties those dictionaries; the chunk pool stays.
	/// </summary>
	public void Claer_kingdommap()
	{
		Invoke("Clear_kingdom_info", 0.8f);
	}

	public void Clear_kingdom_info()
	{
		DataMgr.Instance.LandBuildingInfo.Clear();
		if (DataMgr.Instance.marchingInfoDictionary != null)
		{
			DataMgr.Instance.marchingInfoDictionary.Clear();
		}

		foreach (walkInfo road in RoadArmyInfo_GO.Values)
		{
			Destroy(road.armyWalk);
			Destroy(road.walkroad);
		}
		RoadArmyInfo_GO.Clear();

		foreach (walkInfo road in RoadArmyInfo_Back.Values)
		{
			Destroy(road.armyWalk);
			Destroy(road.walkroad);
		}
		RoadArmyInfo_Back.Clear();

		foreach (KLandMgr kL in m_Kland_Dic.Values)
		{
			kL.Destory_All(); 
			Destroy(kL.gameObject); 
		} 

		m_Kland_Dic.Clear();
	}

	#endregion

	public void Add_build_info(Vctor2 _key, GameObject go)
	{
		Add_build_info(_key, go, 0);
	}

	/// <summary>
	/// Stores the UI object and march id on the grid's KLandMgr when the grid exists; the
	/// two-argument form stores 0.
	/// </summary>
	public void Add_build_info(Vctor2 _key, GameObject go, uint _marchid)
	{
		{
			if (LandMgr_Dic_ContainKey(_key))
			{
				m_Kland_Dic[_key].m_UI_GO = go;
				
				m_Kland_Dic[_key].m_marchid = _marchid;
			}
		}
	}

	#endregion
	#region 格子光效

	GameObject LandLightObj;

	/// <summary>
	/// Hides the tap highlight and shows the overlay plane of every pooled chunk.
	/// </summary>
	public void ShowLandGrid()
	{
		LandLightObj.gameObject.SetActive(false);
		
		for (int i = 0; i < mLiuBianXing.Count; i++)
		{
			mLiuBianXing[i].SetSafeActive( true);
		}
	}

	public void HideLandGrid()
	{
		for (int i = 0; i < mLiuBianXing.Count; i++)
		{
			mLiuBianXing[i].SetSafeActive(false);
		}
	}

	public void OffLandTwinkle()
	{
		HideLandLight();
	}

    /// <summary>
    /// Places the ShiFaQuYuY range effect on the current castle's grid, laid flat by -90 on X and
    /// scaled to 0.95 in X and Y.
    /// </summary>
    public void SetSkillCasting_distance_effect()
    {
        mScene_effect["ShiFaQuYuY"].SetActive(true);
        mScene_effect["ShiFaQuYuY"].transform.localPosition = GetLandPositionByXY(DataMgr.Instance.GetCurCastleInfo().PosX,DataMgr.Instance.GetCurCastleInfo().PosY);
        mScene_effect["ShiFaQuYuY"].transform.localRotation = Quaternion.Euler(new Vector3(-90,0,0));

		mScene_effect["ShiFaQuYuY"].transform.localScale = new Vector3(0.95f,0.95f,1);
    }

    public void Remove_SkillCasting_distance_effect()
    {
        if (mScene_effect["ShiFaQuYuY"] != null)
        {
            mScene_effect["ShiFaQuYuY"].SetActive(false);
        }
    }

    /// <summary>
    /// Toggles the range effect and posts the matching notice: magic_info_3 when hiding,
    /// magic_info_2 when showing.
    /// </summary>
    public void Set_SkillCasting_distance_State()
    {
        if (mScene_effect["ShiFaQuYuY"].activeSelf)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_info_3"));
            mScene_effect["ShiFaQuYuY"].SetActive(false);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("magic_info_2"));
            SetSkillCasting_distance_effect();
        }
    }

	/// <summary>
	/// Colour codes: 0 for the user's own march (green), 1 for the same alliance (blue), 2 for an
	/// outbound march aimed at the user's alliance, or at the user when they have none (red), and 3
	/// for everything else, including every other return march (white).
	/// </summary>
	private void Set_road_color(uint march_id, bool isgo, GameObject road)
	{
		int color = 0;
		if (DataMgr.Instance.marchingInfoDictionary[march_id].UserID == DataMgr.Instance.UserData.UserID)
		{
			color = 0;
		}
		else
		{
			if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
			{
				if (DataMgr.Instance.marchingInfoDictionary[march_id].league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
				{
					color = 1;
				}
				else
				{
					if (!isgo)
					{
						 color = 3;
					}
					else
					{
						if (DataMgr.Instance.marchingInfoDictionary[march_id].target_league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
						{
							color = 2;
						}
						else
						{
							color = 3;
						}
					}

				}
			}
			else
			{
				if (!isgo)
				{
					color = 3;
				}
				else
				{
					if (DataMgr.Instance.marchingInfoDictionary[march_id].target_userid == DataMgr.Instance.UserData.UserID)
					{
						color = 2;
					}
					else
					{
						color = 3;
					}
				}
			}
		}

		switch (color)
		{
			
			case 0:
				road.GetComponent<WalkRoad>().line.SetColors(new Color32(0, 255, 54, 255), new Color32(0, 255, 54, 255));
				break;
			case 1:
				road.GetComponent<WalkRoad>().line.SetColors(new Color32(51, 153, 255, 255), new Color32(51, 153, 255, 255));
				break;
			case 2:
				road.GetComponent<WalkRoad>().line.SetColors(new Color32(255, 18, 18, 255), new Color32(255, 18, 18, 255));
				break;
			case 3:
				road.GetComponent<WalkRoad>().line.SetColors(Color.white, Color.white);
				break;
		}
	}

	/// <summary>
	/// Opens the speed-up page in march_back mode with a JSON body holding the id, such as
	/// {"march_id":12}.
	/// </summary>
	public void Get_March_Back(uint _marchid)
	{
		Hashtable a = new Hashtable();
		a.Add("march_id", _marchid);
		string b = JsonMapper.ToJson(a);
		UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("march_back", b));
	}

    #region 点格子亮光圈

    public void HideLandLight()
    {
        LandLightObj.gameObject.SetActive(false);

    }

    /// <summary>
    /// Renames the found land_light to land_light_ToPos, so a later call no longer finds it and
    /// LandLightObj keeps the earlier object. It starts hidden.
    /// </summary>
    void GetLandLightPrefab()
    {
		Transform tra = AreaRoot.FindChild("land_light");
		if (tra != null)
		{
			tra.name = "land_light_ToPos";
			LandLightObj = tra.gameObject;
		}

		LandLightObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the tap highlight at a local position under AreaRoot.
    /// </summary>
    public void MoveLandLightToPos(Vector3 localPos)
    {
        LandLightObj.gameObject.SetActive(true);
        LandLightObj.transform.localPosition = localPos;
    }

    #endregion

    /// <summary>
    /// True only when the key is present and its object still exists. Unity's == reports a
    /// destroyed object as null, so entries whose grid was destroyed elsewhere fail this check.
    /// </summary>
    public bool LandMgr_Dic_ContainKey( Vctor2 _vec)
    {
		if (m_Kland_Dic.ContainsKey(_vec) && m_Kland_Dic[_vec].gameObject != null)
		{
			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// 计算fireBurning时间
	/// </summary>
	public int Judge_Castle_OnFire(long _time)
	{
		// 3600 minus the time elapsed since _time as GetTimeStamp(true) reports it. 600 elapsed
		// gives 3000; 3600 or more gives 0.
		long lastid = 3600 - (UnityEngineExtends.GetTimeStamp(true) - _time);
		if (lastid <= 0)
			return 0;
		return (int) lastid;
	}

	public void Delete_GameObject(GameObject _go)
	{
		Destroy(_go);
	}

	/// <summary>
	/// Keeps the first entry for a key and only logs a duplicate.
	/// </summary>
	public void Add_To_LandMgrDic(Vctor2 _vec, KLandMgr _KL)
	{
		if (m_Kland_Dic.ContainsKey(_vec))
		{
			Log.E("已经存在了");
		}
		else
		{
			m_Kland_Dic.Add(_vec, _KL);
		}
	}

	/// <summary>
	/// Destroys the grid object if it still exists, then removes the key.
	/// </summary>
	public void Delete_From_LandMgrDic(Vctor2 _vec)
	{
		if (m_Kland_Dic.ContainsKey(_vec))
		{
			if (m_Kland_Dic[_vec].gameObject != null)
			{
				Destroy(m_Kland_Dic[_vec].gameObject);
			}

			m_Kland_Dic.Remove(_vec);
		}
	}

	/// <summary>
	/// 获取坐标地格的类型
	/// </summary>
	public int Judge_Grid_Type(int _x,int _y)
	{
		// Returns -1 until GetContMap has cached the chunk's type. Otherwise it reads row y%32+1
		// and column x{x%32+1} of table map_<type>; grid (70,40) in a type-1 chunk reads row 9,
		// column x7 of map_1.
		int r = -1;
		Vctor2 _Key = new Vctor2(_x/32,_y/32);
		if(Instance.m_contType.ContainsKey(_Key))
		{
			r = int.Parse(ConfigMgr.Instance.getValue(_y%32+1,string.Format("x{0}",_x%32+1), string.Format("map_{0}",Instance.m_contType[_Key])));
		}
		return r;
	}
	/// <summary>
	/// 联盟领地设定
	/// </summary>
	public void Set_Land_To_Alliance(int x,int y,int _State)
	{
		// Sets _State on the centre grid and its six hex neighbours. The centre column takes rows
		// y-1..y+1; each side column takes two rows starting at y-1 for even x or at y for odd x.
		// Grids outside 0..1023 or not spawned are skipped. For x=4, y=10 the side columns take
		// rows 9 and 10; for x=5 they take rows 10 and 11.
		for (int i = x - 1; i < x + 2; i++)
        {
			if(i>=0&&i<=1023)
			{
				if (i == x)
				{
					for (int j = y - 1; j < y + 2;j++)
					{
						if(j>=0&&j<=1023)
						{
							Vctor2 _Vec = new Vctor2(i,j);
							if(m_Kland_Dic.ContainsKey(_Vec))
							{
								m_Kland_Dic[_Vec].Set_State(i,j,_State,new Vctor2(x,y));
							}
						}
					}
				}
				else
				{
					for (int j = y - 1 + x % 2; j < y + 1 + x % 2;j++)
					{
						if(j>=0&&j<=1023)
						{
							Vctor2 _Vec = new Vctor2(i,j);
							if(m_Kland_Dic.ContainsKey(_Vec))
							{
								m_Kland_Dic[_Vec].Set_State(i,j,_State,new Vctor2(x,y));
							}
						}
					}
				}
   
			}

        }
    }


	#region 迁城相关

	/// <summary>
	/// Only in a move mode: redraws the footprint around (_x,_y) and announces the new position
	/// while the mode is still active.
	/// </summary>
	public void Set_Land_Move(int _x,int _y)
	{
		if(Move_Castle_Model>0)
		{
			Set_Land_Move_Castel_State(DataMgr.CKingID,_x,_y);
			if(Move_Castle_Model > 0)
				EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_Set_Player_Build_Pos_Event, new Vctor2(_x,_y)));
		}
	}

	/// <summary>
	/// Re-checks every highlighted grid that is still spawned and publishes whether the move is
	/// allowed.
	/// </summary>
	public void Update_After_Get_Data()
	{
		can_move_castle = true;
		foreach (KeyValuePair<Vctor2,int> a in m_Move_Land_Dic)
		{
			if(m_Kland_Dic.ContainsKey(a.Key))
			{
				if(!Add_To_Dic(new Vctor2(a.Key.x,a.Key.y)))
				{
					can_move_castle =false;
				}
			}
		}
		
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_Moved_Set_Button_State, can_move_castle));
	}

	/// <summary>
	/// Clears the old footprint before drawing the one for the current mode. Mode 0 and values
	/// outside the listed cases leave no footprint.
	/// </summary>
	public void Set_Land_Move_Castel_State(UInt32 _Kindid,int _x,int _y)
	{
		Clear_Land_From_Dic();
		switch (Move_Castle_Model)
		{
			case 0:
				break;
			case 1:
			case 4:
				Add_land_to_Move1_Dic(_x,_y);
				break;
			case 2:
			case 3:
			case 5:
			case 6:
			case 7:
				Add_land_to_Move2_Dic(_x,_y);
				break;
		}
	}

	/// <summary>
	/// 将需要生成光阵的地格信息添加到列表里
	/// </summary>
	private void Add_land_to_Move1_Dic(int x, int y)
	{
		// Larger footprint over columns x-2..x+2. The centre column takes rows y-2..y+2, columns
		// x±2 take y-1..y+1, and columns x±1 take four rows starting at y-2 for even x or y-1 for
		// odd x: 5+3+3+4+4 = 19 grids. Any blocked or missing grid makes can_move_castle false.
		can_move_castle = true;
		for (int i = x - 2; i < x + 3; i++)
		{
			if (i - x == 2 || i - x == -2)
			{
				for (int j = y - 1; j < y + 2; j++)
				{
					if(!Add_To_Dic(new Vctor2(i,j)))
					{
						can_move_castle =false;
					}
				}
			}
			else if (i == x)
			{
				for (int j = y - 2; j < y + 3; j++)
				{
					if(!Add_To_Dic(new Vctor2(i,j)))
					{
						can_move_castle =false;
					}
				}
			}
			else
			{
				for (int j = y - 2 + x % 2; j < y + 2 + x % 2;j++)
				{
					if(!Add_To_Dic(new Vctor2(i,j)))
					{
						can_move_castle =false;
					}
				}
			}
		}
		
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_Moved_Set_Button_State, can_move_castle));
	}

	private void Add_land_to_Move2_Dic(int x, int y)
	{
		// Same seven-grid hex shape as Set_Land_To_Alliance, checked through Add_To_Dic.
		can_move_castle = true;
		for (int i = x - 1; i < x + 2; i++)
		{
			if (i == x)
			{
				for (int j = y - 1; j < y + 2; j++)
				{
					if(!Add_To_Dic(new Vctor2(i,j)))
					{
						can_move_castle =false;
					}
				}
			}
			else
			{
				for (int j = y - 1 + x % 2; j < y + 1 + x % 2;j++)
				{
					if(!Add_To_Dic(new Vctor2(i,j)))
					{
						can_move_castle =false;
					}
				}
			}
		}
		
		EventMgr.Instance.DispatchEvent(CoreEvent.NEW(ECoreEventType.EID_Moved_Set_Button_State, can_move_castle));
	}


	/// <summary>
	/// Records the grid once with the current mode and returns its move state. A grid that is not
	/// spawned is logged and counts as blocked.
	/// </summary>
	private bool Add_To_Dic(Vctor2 _vec)
	{
		if (m_Kland_Dic.ContainsKey(_vec))
		{
			if (!m_Move_Land_Dic.ContainsKey(_vec))
			{
				m_Move_Land_Dic.Add(_vec, Move_Castle_Model);
			}
			return m_Kland_Dic[_vec].Get_Land_Move_State(_vec);
		}
		else
		{
			Log.E("目标地格不存在X：{0} Y：{1}", _vec.x, _vec.y);
			return false;
		}
	}

	

	/// <summary>
	/// Returns each recorded grid that is still spawned to its normal state, then forgets them all.
	/// </summary>
	public void Clear_Land_From_Dic()
	{
		foreach (KeyValuePair<Vctor2, int> a in m_Move_Land_Dic)
		{
			if (m_Kland_Dic.ContainsKey(a.Key))
			{

				m_Kland_Dic[a.Key].Set_To_Mormal_State(a.Key);
			}
		}
		m_Move_Land_Dic.Clear();
	}

	/// <summary>
	/// Places a preview alliance model at local Y 1 over the grid CameraDrag reports.
	/// Update_Allian_Castel_Model_Pos moves it along, and Reset_Move_Model destroys it for modes 1
	/// and 4.
	/// </summary>
	public void Creat_Alliance_Move_Model()
	{
		m_Alliance_Castel_Model =  Instantiate(m_Alliance_Root, this.transform.position, this.transform.rotation) as GameObject;
		if (m_Alliance_Castel_Model != null)
		{
			Vector3 temp = GetLandPositionByXY(m_CameraDrag.lx,m_CameraDrag.ly);
			temp.y = 1;
			m_Alliance_Castel_Model.SetGridChild(areaRoot.transform, 1, temp, Quaternion.Euler(0, 140, 0));
			m_Alliance_Castel_Model.transform.SetMaterialRenderQueue(3002);
		}
	}

	public void Update_Allian_Castel_Model_Pos()
	{
		if (m_Alliance_Castel_Model != null)
		{
			Vector3 temp = GetLandPositionByXY(m_CameraDrag.lx,m_CameraDrag.ly);
			temp.y = 1;
			m_Alliance_Castel_Model.transform.localPosition = temp;
		}
	}

	/// <summary>
	/// 重置迁城数据
	/// </summary>
	public void Reset_Move_Model()
	{
		if (Move_Castle_Model == 1 || Move_Castle_Model == 4)
		{
			if (m_Alliance_Castel_Model != null)
			{
				Destroy(m_Alliance_Castel_Model);
				m_Alliance_Castel_Model = null;
			}
		}
		Move_Castle_Model = 0;
		m_State_Move_Mass = 0;
	}

	#endregion
	/// <summary>
	/// 地格的一些设置
	/// </summary>
	public void Clear_KingdomLandArmy_Click()
	{
		// Cancels a pending grid panel and a pending followed march.
		m_GoToTar_Vec.x = 0;
		m_GoToTar_Vec.y = 0;
		m_Need_Follow_Army_Id = 0;
	}

	#region 指引



	public void InitWildMapEnemy()
	{
		StartCoroutine("InitEnemy");

	}

	/// <summary>
	/// Finds grids in the 14 x 17 window whose castle_Army_ID equals the current castle guid. It
	/// sets their stored grid_name to the localized guide enemy name, redraws them as castles and
	/// points the guide at five rows below the focus.
	/// </summary>
	private IEnumerator InitEnemy()
	{
		for (int i = -7; i < 7; i++)
		{
			for (int j = -8; j < 9; j++)
			{

				int landx = targetPositionx + i;
				int landy = targetPositiony + j;

				Vctor2 vec = new Vctor2(landx, landy);

				if (DataMgr.Instance.LandBuildingInfo.ContainsKey(vec) &&
					(DataMgr.Instance.LandBuildingInfo[vec] != null &&
					 DataMgr.Instance.LandBuildingInfo[vec].castle_Army_ID == DataMgr.CCastleGuid))
				{
					PointInfo m_tempRechange = DataMgr.Instance.LandBuildingInfo[vec];

					m_tempRechange.grid_name = I18N.T("newplayer_guide_enemyname");

					Set_Kingdom_Castle(landx, landy, m_tempRechange);

					GuideDramaMgr.Instance.SetPos(targetPositionx, targetPositiony - 5);
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// Hides the guide block, then starts the NPC talk for the current guide step.
	/// </summary>
	private void Open_GuideDrama_NPCTalk()
	{
		GuideMgr.Instance.GuideBlock.gameObject.SetActive(false);

		GuideMgr.Instance.StartGuideDrama_NPCTalk(GuideDramaMgr.GuideDramaStep);
	}
	#endregion

	#endregion 
}
