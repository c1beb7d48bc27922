/*
 * Shows and hides the alliance scene around two prefabs loaded from an asset bundle.
 * GoTo_AllianceScene loads the building and castle prefabs and places them at fixed positions. On
 * the first visit it also loads three lightmaps, kept in AllianceLightMap for later visits. A
 * second after loading, Open_AllianceScene switches scene state, lightmaps, music and UI, and
 * enables the camera and drag control. Leave_AllianceScene zooms out, and a second later
 * Close_AllianceScene restores the kingdom UI, deactivates this object and destroys the prefabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceSceneMgr : MonoBehaviour
{
	static AllianceSceneMgr m_Instance;
	public static  AllianceSceneMgr Instance{
		get{return m_Instance;}
	}
	
	public Camera m_AllianCamera;
	private GameObject m_AllianceCamera;
	internal GameObject m_AllianceBuild;
	internal GameObject m_AllianceCastle;
	public Drag_Alliance   m_Drag_Alliance;
	public DragGestureRecognizer m_DragGestureRecognizer;
	private Vector3 m_Build_Pos = new Vector3(-1000f,0f,0f);
	private Vector3 m_ChengBao_Pos = new Vector3(-1000f,0f,0f);
	internal Vector3 m_Camera_Pos = new Vector3(-1043.51f,175.3f,-143.6f);
	
	public bool m_Label_CanShow = false;
    public bool m_Label_Showing = false;
	
	void Start()
	{
		m_AllianceCamera = this.gameObject;
		// Instance stays null until Start has run, which needs this object to be active once.
		m_Instance = m_AllianceCamera.GetComponent<AllianceSceneMgr>();
		m_AllianceCamera.transform.position = m_Camera_Pos;
		m_AllianCamera.enabled = false;
		this.m_Drag_Alliance.enabled = false;
		this.gameObject.SetActive(false);
	}
	
	private void LoadAllianceAssets(){
		AssetsMgr.Instance.GetAsset(onLoadAllianceRes, "AlliancePrefebs.ab", new string[]{"AllianceBuilding","LianMengCCastle"});
	}
	
	private bool LightmapNUll = true;
	public float maxFoeldOfView = 85f;
	public float minFoeldOfView = 60f;
	public LightmapData[] AllianceLightMap = new LightmapData[3];
	string lightMap1 = "LightmapFar-0";
	string lightMap2 = "LightmapFar-1";
	string lightMap3 = "LightmapFar-2";
	void onLoadAllianceRes(List<GameObject> gos){
		if(gos.Count < 1)
			return;
		
		// Relies on the result list following the requested name order: the building layout first,
		// whose children give label positions, then the castle.
		m_AllianceBuild = gos[0];
		m_AllianceBuild.transform.position = m_Build_Pos;
		
		m_AllianceCastle = gos[1];
		m_AllianceCastle.transform.position = m_ChengBao_Pos;
		// Lightmaps load only on the first visit; afterwards the stored AllianceLightMap entries
		// are reused and the scene opens directly after the delay.
		if(LightmapNUll){
			LightmapNUll = false;
			AssetsMgr.Instance.GetAsset(onLoadLightMapRes, "Alliancelightmap.ab", new string[] { lightMap1,lightMap2,lightMap3});
		}
		else{
			Invoke("Open_AllianceScene",1.0f);
		}
	}
	void onLoadLightMapRes(List<Texture2D> gos){
		if(gos.Count < 1)
			return;
		
		// Each texture goes into the slot of the same index in the three-slot AllianceLightMap
		// array.
		for(int i=0;i<gos.Count;i++){
			LightmapData Lmap = new LightmapData();
			Lmap.lightmapFar = gos[i];
			AllianceLightMap[i] = Lmap;
		}
		Invoke("Open_AllianceScene",1.0f);
	}
	
	//前往联盟场景,GoTo_AllianceScene(已在SceneMgr类中)
	public void GoTo_AllianceScene()
	{
		LoadAllianceAssets();
	}
	
	//离开联盟场景
	public void Leave_AllianceScene(){
		m_Drag_Alliance.Set_distance_Smooth(maxFoeldOfView);
		Invoke("Close_AllianceScene",1.0f);
	}
	
	void Open_AllianceScene(){
		SceneMgr.Instance.Cur_Scene = Scene_Type.Scene_Alliance;
		SceneMgr.Instance.Scene_Changing = false;
		// Passes both field-of-view limits to the drag controller, while Leave_AllianceScene
		// passes only the maximum.
		m_Drag_Alliance.Set_distance_Smooth(maxFoeldOfView,minFoeldOfView);
		
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Kingdom_WildUI_Show, true));//设置天下地图界面的各种图片显示
		
		LightmapSettings.lightmaps = AllianceLightMap;//加载场景光照贴图
		GameMgr.Instance.mAudioMgr.PlayBGMusic("city_BGMusic");
		
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Change_Top_State, true));
		UIMgr.Instance.Hide(EUIPage.UI_Kingdom);
		UIMgr.Instance.Open(EUIPage.UI_AllianceCity, DataMgr.Instance.LeagueData.SelfLeagueID);
		
		m_AllianceCamera.gameObject.SetActive(true);
		m_AllianCamera.enabled = true;
		this.m_Drag_Alliance.enabled = true;
		
		Load_UI_Label();
	}
	//离开联盟场景
	void Close_AllianceScene(){
		EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Change_Top_State, false));
		
		UIMgr.Instance.Close(EUIPage.UI_AllianceCity);
		
		UIMgr.Instance.Show(EUIPage.UI_Kingdom, null);
		m_AllianCamera.enabled = false;
		this.m_Drag_Alliance.enabled = false;
		
		this.gameObject.SetActive(false);
		Destory_Asset();
		
	}
	
	/// <summary>
	/// Resets m_Label_CanShow so the next visit, with freshly loaded prefabs, places the labels
	/// again.
	/// </summary>
	private void Destory_Asset(){
		Destroy(m_AllianceBuild);
		Destroy(m_AllianceCastle);
		
		m_AllianceBuild = null;
		m_AllianceCastle = null;
		m_Label_CanShow = false;
		UIMgr.Instance.ClearAllianceLabel();
	}
	
	/// <summary>
	/// Showing needs the touch panel closed and labels placed. m_Label_Showing is set before the
	/// m_Label_CanShow check, so a show request made before placement marks labels as showing
	/// without activating the root, and later show requests return early until a hide resets the
	/// flag.
	/// </summary>
	public void Show_Build_Label(bool _Show){
		if(_Show){
			if(UIMgr.Instance.isTouchPanelOpen)
				return;
			
			if(m_Label_Showing)
				return;
			m_Label_Showing = true;
			if(m_Label_CanShow == false)
				return;
			
			Instance.m_Drag_Alliance.Change_Label_Scale();
			
			UIMgr.Instance.AllianceLabel_Root.gameObject.SetActive(true);
		}else{
			UIMgr.Instance.AllianceLabel_Root.gameObject.SetActive(false);
			m_Label_Showing = false;
		}
	}
	
	//加载走马灯label(奖励)
	private void Load_UI_Label(){
		// Runs once per loaded scene and only while the league castle is occupied; children named
		// 1 to 10 and LianMengFX_dengji1 to LianMengFX_dengji10 give ten house and ten level-up
		// positions, and a missing child throws.
		if(m_Label_CanShow == false){
            if(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == (uint)m_eZone_Status.eZoneStatus_Occupy){
				List<Vector3> house_pos = new List<Vector3>();
				List<Vector3> LevelUp_pos = new List<Vector3>();
				for(int i=1; i< 11; i++){
					house_pos.Add(m_AllianceBuild.transform.FindChild(i.ToString()).transform.position);
					LevelUp_pos.Add(m_AllianceBuild.transform.FindChild(string.Format("LianMengFX_dengji{0}",i)).transform.position);
				}
				//设置位置
				UIMgr.Instance.SetAllianceLabel(house_pos,LevelUp_pos);
				m_Label_CanShow = true;
			}
		}
	}
}
