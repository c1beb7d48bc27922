/*
 * Client-side network handler for the kingdom world map. Each request method builds a protobuf
 * message, records any values its reply will need in instance fields, and sends it through NetMgr
 * with a private callback. That callback deserializes the reply and writes the results into
 * DataMgr and KindomSceneMgr, or opens a UI page. The shared fields hold only the values from the
 * most recent request, so a reply is always read against whichever request of that kind was sent
 * last. The notify handlers apply server pushes (new, changed or vanished map points, march
 * events, castle moves) to the same stores. The reconnect listener on event 24 is added when the
 * map is entered and removed on leave, or when a reconnect happens outside the kingdom scene.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using ProtoPointType = proto.new_message.PointType;
using DG.Tweening;
using UnityEngine;

public class ProtoKingdomMgr {
	/// <summary>
	/// March type from the marchinfo last passed to Send_march_Request. Send_March_Response takes
	/// the type of the march it builds from this field, not from the reply.
	/// </summary>
	int m_march_type;
	uint m_Hero_Id;
	public string m_Tar_name;
	/// <summary>
	/// Copies of the army entries sent with the last march. They are cleared at each send and
	/// copied into the marchinfo that a successful reply builds.
	/// </summary>
	List<Army_Info> alist = new List<Army_Info> ();
	/// <summary>
	/// Copies of the resource entries sent with the last march. They are handled the same way as
	/// alist.
	/// </summary>
	List<Collect_Res> rlist = new List<Collect_Res> ();

	/// <summary>
	/// Per-grid marker for castle relocation effects. s2c_move_self_castle_notify sets an entry to
	/// show_Effect, and LeaveMapInfoRequest empties the whole map.
	/// </summary>
	public Dictionary<Vctor2, moveCastle_effect_Type> m_MoveCastle_Type = new Dictionary<Vctor2, moveCastle_effect_Type> ();
	/// <summary>
	/// Chosen by SendGetMapCollectInfo. When it is true, MapCollectInfo_Response dispatches
	/// EID_RequestCollSuccess after rebuilding the list.
	/// </summary>
	private bool needRefreshCollPan;

	/// <summary>
	/// Set by ReConnect_Event. MoveMapInfoResponse closes UI_Popup only while this is true and then
	/// clears it, so a normal map drag never closes a popup.
	/// </summary>
	private bool IsReConnecting;
	/// <summary>
	/// pos_x, pos_y and kingId hold the target of the last march sent, because Send_March_Response
	/// fills the new march's target from them.
	/// </summary>
	private int pos_x;
	private int pos_y;
	private uint kingId;
	/// <summary>
	/// Grid of the last enter, guide or move map request. Both map responses pass it to Add_Vctor,
	/// so it must be set before the send.
	/// </summary>
	private int request_x;
	private int request_y;
	/// <summary>
	/// Mode for the last detail request. For a tribe castle, 0 opens UI_March_Attack_Monster, 1
	/// fills EmployBarianMgr and opens UI_Employbarbarian, and any other value opens nothing.
	/// </summary>
	private int m_type;
	#region 坐标信息
	//进入地图 加载坐标数据
	public void EnterMapInfoRequest(int x, int y,uint serverId,ulong userid)
	{

	
		
		byte[] buffer = null;
		c2s_enter_map_request tempData = new c2s_enter_map_request ();
		// Stored before sending because EnterMapInfoResponse reads request_x/request_y, not
		// coordinates from the reply.
		request_x = x;
		request_y = y;
		tempData.gird_x = x;
		tempData.gird_y = y;
		tempData.server_id = serverId;
		tempData.user_id = userid;

		buffer = Serialize.GetProtocolBuffer<c2s_enter_map_request> (tempData);

		NetMgr.Instance.SendMessageToGameSvr (2701, buffer, EnterMapInfoResponse);
		Log.W("EnterMapInfoRequest");
		// Registers ReConnect_Event for event 24 on each call. LeaveMapInfoRequest removes it, and
		// so does ReConnect_Event itself when the kingdom scene is not active.
		EventMgr.Instance.AddEventListener<int> (24, ReConnect_Event);
	}

	/// <summary>
	/// 新手引导策划独立实践 int 5 大  view 的应用
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="serverId">Server identifier.</param>
	public void GuideEnterMapInfoRequest(int x, int y, uint serverId,ulong userid)
	{
		
		
		byte[] buffer = null;
		c2s_Get_MapView_request tempData = new c2s_Get_MapView_request ();
		request_x = x;
		request_y = y;
		tempData.gird_x = x;
		tempData.gird_y = y;

		buffer = Serialize.GetProtocolBuffer<c2s_Get_MapView_request> (tempData);
		// The reply goes to EnterMapInfoResponse, so it is deserialized as s2c_enter_map_response,
		// the same as the normal enter path.
		NetMgr.Instance.SendMessageToGameSvr (2749, buffer, EnterMapInfoResponse);
		Log.W("EnterMapInfoRequest");
		EventMgr.Instance.AddEventListener<int> (24, ReConnect_Event);
	}

	/// <summary>
	/// Handles replies to both the enter and the guide map requests. On ErrCode 0 it anchors the
	/// view at the requested grid and routes each map point to a NetUsefulTool setter by its Ptype.
	/// It does not clear LandBuildingInfo first, unlike MoveMapInfoResponse.
	/// </summary>
	void EnterMapInfoResponse(byte[] msg)
	{
		s2c_enter_map_response tempData = Serialize.Gamelogic_Deserialize<s2c_enter_map_response> (msg);

		if (tempData.ErrCode == 0) {
			KindomSceneMgr.Instance.Add_Vctor (request_x, request_y, DataMgr.Instance.Get_LandBuildingInfo);

			for (int i = 0; i < tempData.map_info.map_info.Count; i++) {

				// Ptype values without a case here fall out of the switch, so such points are
				// skipped without any log.
				switch ((ProtoPointType)tempData.map_info.map_info [i].Ptype) {
				case ProtoPointType.type_playercastle:
					NetUsefulTool.SetPInfo_PLayerCastle (tempData.map_info.map_info [i].castle_info);
					break;
				case ProtoPointType.type_leaguecastle:
					NetUsefulTool.SetPInfo_Guildcastle (tempData.map_info.map_info [i].league_castle);
					break;
				case ProtoPointType.type_tribecastle:
					
					NetUsefulTool.SetPInfo_Tribecastle (tempData.map_info.map_info [i].tribe_castle_info);
					break;
				case ProtoPointType.type_monster:
					NetUsefulTool.SetPInfo_monster (tempData.map_info.map_info [i].monster_info);
					break;
				case ProtoPointType.type_resource:
					NetUsefulTool.Set_ResourceInfo (tempData.map_info.map_info [i].resource_info);
					break;
				case ProtoPointType.type_marchingU4:
					marchinfo info = new marchinfo ();
					NetUsefulTool.Set_marchInfo (tempData.map_info.map_info [i].march_info, info);
					break;
				case ProtoPointType.type_relic:
					NetUsefulTool.Set_RelicInfo (tempData.map_info.map_info [i].relic_info);
					break;
				}
			}
		}
		// This branch and the time stamp below run whatever the error code is. During a guide
		// drama, the refresh is handed to listeners of EID_Guide_Drama_Refresh_Kind_Map_Info in
		// place of InitWildMapInfo.
		if (GuideDramaMgr.IsGuideDramaing) {
			EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info,true));
		} else {
			KindomSceneMgr.Instance.InitWildMapInfo ();
		}
		// Time.time is Unity's seconds since startup, so this records when the map data was last
		// refreshed.
		DataMgr.Instance.UpdateMapInfoTimeTag = Time.time;

	}

	//拖动地图 加载坐标数据
	public void MoveMapInfoRequest(int x, int y,uint serverId,ulong userid)
	{
		byte[] buffer = null;
		c2s_move_map_request tempData = new c2s_move_map_request ();
		request_x = x;
		request_y = y;
		tempData.gird_x = x;
		tempData.gird_y = y;
		tempData.server_id = serverId;
		tempData.user_id = userid;

		buffer = Serialize.GetProtocolBuffer<c2s_move_map_request> (tempData);
		Log.W("MoveMapInfoRequest");
		NetMgr.Instance.SendMessageToGameSvr (2703, buffer, MoveMapInfoResponse);
	}

	/// <summary>
	/// Reply to a map drag, and also to the re-request sent by ReConnect_Event. It first ends any
	/// reconnect popup, stops a running wild-map init and empties LandBuildingInfo. So even a
	/// failed reply leaves the old points removed before the new ones are applied.
	/// </summary>
	void MoveMapInfoResponse(byte[] msg)
	{
		if (IsReConnecting) {
			IsReConnecting = false;
			UIMgr.Instance.Close (EUIPage.UI_Popup);
		}
		KindomSceneMgr.Instance.Stop_InitWildMap();
		// The clear comes before deserializing. After this handler, LandBuildingInfo holds only
		// what Add_Vctor and this reply put into it.
		DataMgr.Instance.LandBuildingInfo.Clear ();
		s2c_move_map_response tempData = Serialize.Gamelogic_Deserialize<s2c_move_map_response> (msg); 
		if (tempData.ErrCode == 0) {
			KindomSceneMgr.Instance.Add_Vctor (request_x, request_y, DataMgr.Instance.Get_LandBuildingInfo);

			for (int i = 0; i < tempData.map_info.map_info.Count; i++) {
				switch ((ProtoPointType)tempData.map_info.map_info [i].Ptype) {
				case ProtoPointType.type_playercastle:
					NetUsefulTool.SetPInfo_PLayerCastle (tempData.map_info.map_info [i].castle_info);
					break;
				case ProtoPointType.type_leaguecastle:
					NetUsefulTool.SetPInfo_Guildcastle (tempData.map_info.map_info [i].league_castle);
					break;
				case ProtoPointType.type_tribecastle:
					NetUsefulTool.SetPInfo_Tribecastle (tempData.map_info.map_info [i].tribe_castle_info);
					break;
				case ProtoPointType.type_monster:
					NetUsefulTool.SetPInfo_monster (tempData.map_info.map_info [i].monster_info);
					break;
				case ProtoPointType.type_resource:
					NetUsefulTool.Set_ResourceInfo (tempData.map_info.map_info [i].resource_info);
					break;
				case ProtoPointType.type_marchingU4:
					marchinfo info = new marchinfo ();
					NetUsefulTool.Set_marchInfo (tempData.map_info.map_info [i].march_info, info);
					break;
				case ProtoPointType.type_relic:
					NetUsefulTool.Set_RelicInfo (tempData.map_info.map_info [i].relic_info);
					break;
				}
			}
		}
		// Unlike EnterMapInfoResponse, no guide refresh event is raised here. During a guide drama
		// nothing is rebuilt.
		if (!GuideDramaMgr.IsGuideDramaing) {
			KindomSceneMgr.Instance.InitWildMapInfo ();
		}
		DataMgr.Instance.UpdateMapInfoTimeTag = Time.time;

	}

	//退出地图  清楚坐标数据
	public void LeaveMapInfoRequest(ulong userid)
	{
		// Local map state and relocation markers are cleared before the leave message goes out.
		// The null callback means no reply is handled.
		KindomSceneMgr.Instance.Claer_kingdommap();
		m_MoveCastle_Type.Clear ();

		byte[] buffer = null;
		c2s_leave_map_request tempData = new c2s_leave_map_request ();
		tempData.user_id = userid;
		// The server id comes from DataMgr.CKingID, not from a parameter.
		tempData.server_id = DataMgr.CKingID;

		buffer = Serialize.GetProtocolBuffer<c2s_leave_map_request> (tempData);

		NetMgr.Instance.SendMessageToGameSvr (2705, buffer,null);
		// Ends reconnect handling for the map, pairing with the AddEventListener calls in the
		// enter requests.
		EventMgr.Instance.RemoveEventListener<int> (24, ReConnect_Event);
	}
		
//以上都是地图数据
//=======================================================华丽的分割线
	//以下坐标上发生事件

	//部队行军
	public void Send_march_Request(marchinfo mInfo,int _Time)
	{
		//判定军队最长行军时间
		if (!March_Time_Compute.Judge_March_Limit (_Time)) {
			// When the limit check fails, only the tips are shown. No popup opens, and the stored
			// march fields keep their previous values.
			March_Time_Compute.Show_March_limit_Tips ();
			return;
		}
		m_march_type = (int)mInfo.MType;

		// The stashes are emptied before refilling, so the reply sees only this march's army and
		// resources.
		alist.Clear ();
		rlist.Clear ();


		// Blocking popup. Send_March_Response closes it on both success and failure.
		UIMgr.Instance.Open (EUIPage.UI_Popup,null);
		byte[] buffer = null;
		c2s_march_request tempData = new c2s_march_request ();
		// A null Alist or Rlist just sends an empty list for that part.
		if (mInfo.Alist != null) {
			for (int i = 0; i < mInfo.Alist.Count; i++) {
				ArmyInfo temp = new ArmyInfo ();
				temp.AID = mInfo.Alist [i].AID;
				temp.ACount = mInfo.Alist [i].ACount;
				tempData.army_list.Add (temp);
				alist.Add (mInfo.Alist[i]);
			}
		}
		if (mInfo.Rlist != null) {
			for (int i = 0; i < mInfo.Rlist.Count; i++) {
				CollectRes temp = new CollectRes ();
				temp.rcount = (int)mInfo.Rlist [i].RCount;
				temp.rtype = (int)mInfo.Rlist [i].Rtype;
				tempData.rlist.Add (temp);
				rlist.Add (mInfo.Rlist [i]);
			}
		}
		tempData.march_type = (MarchType)(mInfo.MType);
		// A CastleId other than -1 overrides the current castle for this one march. The reply
		// resets it to -1. For example, with CastleId 7 this march is sent from castle 7, and the
		// next one uses CCastleGuid.
		tempData.castle_id = DataMgr.CastleId != -1 ? (uint)DataMgr.CastleId : DataMgr.CCastleGuid;
		tempData.target_grid_x = mInfo.TargetX;
		tempData.target_grid_y = mInfo.TargetY;
		tempData.hero_id = mInfo.HeroID;
		// Target, kingdom and hero are kept because the reply handler builds the local march
		// record from these fields.
		pos_x = mInfo.TargetX;
		pos_y = mInfo.TargetY;
		kingId = mInfo.Kingdom_id;
		m_Hero_Id = mInfo.HeroID;

		buffer = Serialize.GetProtocolBuffer<c2s_march_request> (tempData);
		NetMgr.Instance.SendMessageToGameSvr (2709, buffer, Send_March_Response);
	}

	/// <summary>
	/// Resets the castle override and closes the popup and march-prepare pages before looking at
	/// the error code, so they close on failure too. On success it builds a marchinfo from user
	/// data, the reply's ids and timings, and the stashed request fields. It then feeds that record
	/// to the map, the city queue, statistics and the wait-event system.
	/// </summary>
	void Send_March_Response(byte[] msg)
	{
		DataMgr.CastleId = -1;
		UIMgr.Instance.Close (EUIPage.UI_Popup);
		UIMgr.Instance.Close (EUIPage.UI_marchPrepare);
		c2s_march_response tempData = Serialize.Gamelogic_Deserialize<c2s_march_response> (msg);
		marchinfo temp = new marchinfo ();
		if (tempData.error_code == 0) {


			temp.UserID = DataMgr.Instance.UserData.UserID;
			temp.user_icon = (uint)DataMgr.Instance.UserData.HeadID;
			temp.UserName = DataMgr.Instance.UserData.UserName;
		
			temp.league_id = DataMgr.Instance.LeagueData.SelfLeagueID;
			temp.marchID = tempData.marching_id;

			temp.left_time = tempData.marching_left_time;

			temp.Speedlist = new List<march_speed_info> ();
			// Each speed segment's march_time is added to total_time. If total_time starts at 0,
			// segments of 30 and 45 give 75.
			for (int i = 0; i < tempData.Speedlist.Count; i++) {
				march_speed_info info =new march_speed_info(tempData.Speedlist[i].march_speed,tempData.Speedlist [i].march_time);
				temp.Speedlist.Add (info);
				temp.total_time += info.marh_time;
            }
			temp.MType = (march_Type)m_march_type;



			// The source is the current castle's position at reply time, not at send time.
			temp.SourceX = DataMgr.Instance.GetCurCastleInfo ().PosX;
			temp.SourceY = DataMgr.Instance.GetCurCastleInfo ().PosY;
			temp.TargetX = pos_x;
			temp.TargetY = pos_y;
			temp.Kingdom_id = kingId;
			temp.march_color = tempData.marching_color;
			// Alist is reused if the new marchinfo already has one, and stashed entries are
			// appended to it. Rlist is always replaced.
			if (temp.Alist == null) {
				temp.Alist = new List<Army_Info> ();
			}
			for (int i = 0; i < alist.Count; i++) {
				
				temp.Alist.Add (alist [i]);
			}
			temp.Rlist = new List<Collect_Res> ();
			for (int i = 0; i < rlist.Count; i++) {
				
				temp.Rlist.Add (rlist [i]);
			}
			temp.HeroID = m_Hero_Id;
			// Scans every hero. If more than one matches m_Hero_Id the last wins, and if none
			// matches, Face_id keeps its initial value.
			for (int i = 0; i < HeroMgr.Instance.heroGroup.Count; i++) {
				if (HeroMgr.Instance.heroGroup [i].heroID == m_Hero_Id) {
					temp.Face_id = (uint)HeroMgr.Instance.heroGroup [i].heroFace;
				}
			}
			// The march is added to the dictionary and drawn only when the kingdom scene is
			// active. The city time queue entry below is added in every scene.
			if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom) {
				DataMgr.Instance.AddmarchInfoDictionary (temp);
				KindomSceneMgr.Instance.CreatmarchMapView (temp.marchID, false, null);
			}

			marchinfo mineInfo = new marchinfo ();
			// The queue entry is built from a converted copy, mineInfo, together with the
			// castle_id from the reply, not the one that was sent.
			NetUsefulTool.Convert_BarMarchInfo (temp, ref mineInfo);
			BarInfo info1 = new BarInfo (mineInfo.marchID, tempData.castle_id, mineInfo);
			DataMgr.Instance.AddCityTimeQueue (info1);
			//联盟招募需要更新化
			if (temp.MType == march_Type.league_army_hire) {
				AllianceBarracksData.Instance.Client_Update_Donate ();
			}

			// Follow_Army uses the converted copy's id and type. The wait event carries 2710 and
			// the march type as ints.
			NetUsefulTool.Follow_Army (mineInfo.marchID, mineInfo.MType);
			Utils.BattleGuide ();
			reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request ();
			Add_FenvebexEventType_info (temp);
			EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp,new int[]{2710,(int)temp.MType});
		} else {
			UIMgr.Instance.PopupDialog (null, tempData.error_code);

			//联盟兵营外出前刷新一次数据
			if (tempData.error_code == 2703) {
				AllianceBarracksData.Instance.Send_Barracks_Request (AllianceBarracksData.Instance.Barracks_Update_Donate);
			}
		}
	}

	public void Sendmarch_ReturnRequest(uint marchID)
	{
		// Blocking popup, which ReturnmarchResponse closes whatever the result.
		UIMgr.Instance.Open (EUIPage.UI_Popup,null);
		byte[] buffer = null;
		c2s_marching_return_request tempData = new c2s_marching_return_request ();
		tempData.marching_id = marchID;
		tempData.castle_id = DataMgr.CCastleGuid;

		buffer = Serialize.GetProtocolBuffer<c2s_marching_return_request> (tempData);

		NetMgr.Instance.SendMessageToGameSvr (2713,buffer,ReturnmarchResponse);
	}

	/// <summary>
	/// On success this only queues a city timer entry built from the reply's marching_info. Map
	/// views for returning marches are changed in SetmarchToBackState, which is reached from the
	/// notify handlers.
	/// </summary>
	void ReturnmarchResponse(byte[] msg)
	{
		UIMgr.Instance.Close (EUIPage.UI_Popup);
		s2c_marching_return_response tempdata = Serialize.Gamelogic_Deserialize<s2c_marching_return_response>(msg);
		if (tempdata.error_code == 0) {
			marchinfo info = new marchinfo (tempdata.marching_info);
			BarInfo info1 = new BarInfo (tempdata.marching_info.march_id, tempdata.castle_id,info);
			DataMgr.Instance.AddCityTimeQueue (info1);
		} else {
			UIMgr.Instance.PopupDialog (null, tempdata.error_code);
		}
	}

	/// <summary>
	/// Acts only for marches already in marchingInfoDictionary, so a return for an unknown march id
	/// changes nothing on the map. is_attacked is passed through to CreatmarchBackMapView.
	/// </summary>
	void SetmarchToBackState(uint castleid,MarchInfo info,bool is_attacked)
	{
		if (DataMgr.Instance.marchingInfoDictionary.ContainsKey (info.march_id)) {

			marchinfo temp = new marchinfo ();
			NetUsefulTool.Set_marchInfo (info, temp);

			KindomSceneMgr.Instance.CreatmarchBackMapView (info.march_id, is_attacked);
		}

	}

	/// <summary>
	/// 驻守，采集，占领，农田，积累资源详细信息
	/// </summary>
	/// <param name="x">X.</param>
	/// <param name="y">Y.</param>
	/// <param name="type">Type.</param>
	public void Resource_detail_info_request(int x,int y,int type = 0)
	{
		// type defaults to 0, the attack panel. The reply handler reads this field, so it must be
		// set before the send.
		m_type = type;
		UIMgr.Instance.Open (EUIPage.UI_Popup, null);
		byte[] buffer = null;
		c2s_mappoint_detail_request tempdata = new c2s_mappoint_detail_request ();
		tempdata.target_grid_x = x;
		tempdata.target_grid_y = y;

		buffer = Serialize.GetProtocolBuffer<c2s_mappoint_detail_request> (tempdata);

		NetMgr.Instance.SendMessageToGameSvr (2721, buffer, Resource_detail_info_response);
	}

	/// <summary>
	/// Closes the popup, then branches on the point type of the reply. Resource points update the
	/// stored grid entry and raise event 314. Tribe castles and monsters build a
	/// Mter_MZu_DetialInfo for a panel. Relics open the handling pop-up. Any other type just closes
	/// the popup.
	/// </summary>
	void Resource_detail_info_response(byte[] msg)
	{
		UIMgr.Instance.Close (EUIPage.UI_Popup);
		s2c_mappoint_detail_response tempdata = Serialize.Gamelogic_Deserialize<s2c_mappoint_detail_response> (msg);

		switch ((ProtoPointType)tempdata.ptype) {

		case ProtoPointType.type_resource:
			Vctor2 c = new Vctor2 (tempdata.target_grid_x, tempdata.target_grid_y);
			// A reply for a grid that is not in LandBuildingInfo is only logged, and no event is
			// raised.
			if (DataMgr.Instance.LandBuildingInfo.ContainsKey (c)) {
				DataMgr.Instance.LandBuildingInfo [c].res_army_count = tempdata.resDetail.resDetail.baesInfo.rescount;
				DataMgr.Instance.LandBuildingInfo [c].res_speed = tempdata.resDetail.resDetail.speed;
				DataMgr.Instance.LandBuildingInfo [c].res_lefttime = tempdata.resDetail.resDetail.left_time;
				EventMgr.Instance.DispatchEvent<PointInfo> (new CoreEvent<PointInfo> (314, DataMgr.Instance.LandBuildingInfo [c]));
			} else {
				Log.E ("目标地格不存在{0}  {1}",tempdata.target_grid_x,tempdata.target_grid_y);
			}
			break;

		case ProtoPointType.type_tribecastle:
			Mter_MZu_DetialInfo info = new Mter_MZu_DetialInfo ();
			info.id = tempdata.resDetail.tribeDetail.tribeID;
			info.level = tempdata.resDetail.tribeDetail.tribeLevel;
			info.Total_Army = tempdata.resDetail.tribeDetail.fight.total;
			if (info.Ainfo == null) {
				info.Ainfo = new Army_Info ();
			}
			info.Ainfo.AID = tempdata.resDetail.tribeDetail.aid;
			info.Ainfo.ACount = tempdata.resDetail.tribeDetail.fight.left;
			info.Mercenary_Count = tempdata.resDetail.tribeDetail.sell.left;
			// Rinfo is built only when the new object lacks one. Its resource id and remaining
			// count come from the tribe detail.
			if (info.Rinfo == null) {
				info.Rinfo = new Resinfo (tempdata.resDetail.tribeDetail.resID, tempdata.resDetail.tribeDetail.res.left);
			}
			info.Total_Res = tempdata.resDetail.tribeDetail.res.total;
			Vctor2 _v = new Vctor2 (tempdata.target_grid_x, tempdata.target_grid_y);
			// Relic id and level are copied from the stored grid entry when it exists. Otherwise
			// they keep their defaults.
			if (DataMgr.Instance.LandBuildingInfo.ContainsKey (_v)) {
				info.m_Relic_id = DataMgr.Instance.LandBuildingInfo [_v].m_Relic_id;
				info.m_Relic_Level = DataMgr.Instance.LandBuildingInfo [_v].m_Relic_Level;
			}
			info.m_leftTime = tempdata.resDetail.tribeDetail.left_time;
			// Time.time is saved next to m_leftTime so a panel can tell how much time has passed
			// since the reply.
			info.gameruntime = Time.time;

			if (m_type == 0) {
				UIMgr.Instance.Open (EUIPage.UI_March_Attack_Monster, info);
			} else if (m_type == 1) {
				EmployBarianMgr.Instance.info = info;
				UIMgr.Instance.Open (EUIPage.UI_Employbarbarian, null);
			}
			break;

		case ProtoPointType.type_monster:
			Mter_MZu_DetialInfo mzuInfo = new Mter_MZu_DetialInfo ();
			mzuInfo.id = tempdata.resDetail.monsterDetail.id;
			mzuInfo.level = tempdata.resDetail.monsterDetail.monsterLevel;
			mzuInfo.m_leftTime = tempdata.resDetail.monsterDetail.left_time;
			mzuInfo.cur_Monster_blood = tempdata.resDetail.monsterDetail.cur_life;
			mzuInfo.total_Monster_blood = tempdata.resDetail.monsterDetail.total_life;
			mzuInfo.gameruntime = Time.time;
			UIMgr.Instance.Open (EUIPage.UI_March_Attack_Monster, mzuInfo);
			break;

		case ProtoPointType.type_relic:
			Hand_Holy_Info info_handy = new Hand_Holy_Info ();
			// With no carry info, the handler returns without opening any panel.
			if (tempdata.resDetail.relicDetail.carry_info == null) {
						return;
					}
					// m_Type is 1 when the carrier is this user or belongs to a league that
					// Leagueid_Is_My accepts, and 2 otherwise.
					if (tempdata.resDetail.relicDetail.carry_info.player_id == DataMgr.Instance.UserData.UserID || DataMgr.Instance.Leagueid_Is_My (tempdata.resDetail.relicDetail.carry_info.league_id)) {
						info_handy.m_Type = 1;
					} else {
						info_handy.m_Type = 2;
					}
					info_handy.Relic_Type_id = tempdata.resDetail.relicDetail.base_info.relic_id;
					info_handy.Relic_level = tempdata.resDetail.relicDetail.base_info.relic_level;
					info_handy.player_icon_id = tempdata.resDetail.relicDetail.carry_info.player_icon;
					info_handy.player_level = tempdata.resDetail.relicDetail.carry_info.player_level;
					info_handy.palyer_strength = tempdata.resDetail.relicDetail.carry_info.player_power;
					info_handy.palyer_name = tempdata.resDetail.relicDetail.carry_info.player_name;
					info_handy.league_tag = tempdata.resDetail.relicDetail.carry_info.league_tag;
					info_handy.left_time = tempdata.resDetail.relicDetail.carry_info.left_time;
					info_handy.total_time = tempdata.resDetail.relicDetail.carry_info.tatol_time;
			       	info_handy.hand_speed = tempdata.resDetail.relicDetail.carry_info.hand_speed;
					info_handy.cur_num = tempdata.resDetail.relicDetail.base_info.cur_carry;
					info_handy.total_num = tempdata.resDetail.relicDetail.base_info.total_carry;
			UIMgr.Instance.Open (EUIPage.UI_Holy_handlingPOP, info_handy);
			break;
		}
	}

	public void league_coord_request(uint leagueid)
	{
		// Blocking popup, which league_coord_response closes in both branches.
		UIMgr.Instance.Open (EUIPage.UI_Popup, null);
		byte[] buffer = null;
		c2s_league_coord_request tempdata = new c2s_league_coord_request ();
		tempdata.league_id = leagueid;
		tempdata.user_id = DataMgr.Instance.UserData.UserID;

		buffer = Serialize.GetProtocolBuffer<c2s_league_coord_request> (tempdata);

		NetMgr.Instance.SendMessageToGameSvr (2421, buffer, league_coord_response);
	}

	/// <summary>
	/// On success every coordinate becomes a league_coord_data, and the list is dispatched as event
	/// 326. An empty coord_list still dispatches an empty list. On error only a log line is
	/// written.
	/// </summary>
	void league_coord_response(byte[] msg)
	{
		UIMgr.Instance.Close (EUIPage.UI_Popup);
		s2c_league_coord_response _data = Serialize.Gamelogic_Deserialize<s2c_league_coord_response> (msg);
		if (_data.error_code == 0) {
			List<league_coord_data> dataList = new List<league_coord_data> ();
			for(int i = 0;i < _data.coord_list.Count;i++){
				league_coord_data data = new league_coord_data ();
				data.league_type = _data.coord_list [i].leaguer_type;
				data.posx = _data.coord_list [i].grid_x;
				data.posy = _data.coord_list [i].grid_y;

				dataList.Add (data);
			}
			EventMgr.Instance.DispatchEvent<List<league_coord_data>> (new CoreEvent<List<league_coord_data>> (326, dataList));
		}
		else
		{
			Log.E("==========请求盟友坐标失败！============");
		}

	}

	/// <summary>
	/// Sends the trade res pre request.
	/// </summary>
	/// <param name="m_Target_user_id">M_ target user identifier.</param>
	/// <param name="Target_user_CastleId">Target user castle identifier.</param>
	public void Send_Trade_Res_Pre_request(ulong m_Target_user_id,uint Target_user_CastleId,string _name , uint optionCityId = 0,ResourceType resourceType = ResourceType.ResourceAlliance){
		
		byte[] buffer = null;
		m_Tar_name = _name;
		c2s_resource_trade_pre_request tempdata = new c2s_resource_trade_pre_request ();
		tempdata.role_id = DataMgr.Instance.UserData.UserID;
		tempdata.target_role_id = m_Target_user_id;
		tempdata.target_city_id = Target_user_CastleId;
		tempdata.resource_type = (uint)resourceType;
		
		tempdata.resource_option_city_id = optionCityId;

		buffer = Serialize.GetProtocolBuffer<c2s_resource_trade_pre_request> (tempdata);
		NetMgr.Instance.SendMessageToGameSvr (2425, buffer, Trade_Res_Pre_Response);
	}

	/// <summary>
	/// Trade_s the res_ pre_ response.
	/// </summary>
	/// <param name="msg">Message.</param>
	public void Trade_Res_Pre_Response(byte[] msg){

		s2c_resource_trade_pre_response tempdata = Serialize.Gamelogic_Deserialize<s2c_resource_trade_pre_response> (msg);
		if (tempdata.error_code == 0) {
			List<ulong> _ulongs = new List<ulong> ();
			_ulongs.Add ((ulong)tempdata.city_cess);
			_ulongs.Add ((ulong)tempdata.res_max);
			_ulongs.Add ((ulong)tempdata.march_time);
			_ulongs.Add (tempdata.target_role_id);
			_ulongs.Add ((ulong)tempdata.target_city_id);
			_ulongs.Add ((ulong)tempdata.target_kingdom);
			_ulongs.Add ((ulong)tempdata.target_grid_x);
			_ulongs.Add ((ulong)tempdata.target_grid_y);
			_ulongs.Add ((ulong)tempdata.march_type);

			UIMgr.Instance.Open (EUIPage.UI_TransportRes, _ulongs);
		} else {
			UIMgr.Instance.PopupDialog (null, tempdata.error_code);
		}

	}
		
	/// <summary>
	/// Sends the map collect info.
	/// </summary>
	public void SendGetMapCollectInfo( bool needResrsh ){
		UIMgr.Instance.Open(EUIPage.UI_Popup, null);
		needRefreshCollPan = needResrsh;
		byte[] buff = new byte[0];
		c2s_Get_CollectType_Request _data = new c2s_Get_CollectType_Request();
		_data.reverse = string.Empty;
		buff = Serialize.GetProtocolBuffer<c2s_Get_CollectType_Request>(_data);

		NetMgr.Instance.SendMessageToGameSvr(2727, buff, MapCollectInfo_Response);
	}

	/// <summary>
	/// Rebuilds DataMgr.Instance.CollListInfo from scratch, keyed by favourite ID. The reply has no
	/// error check, so any reply replaces the whole list.
	/// </summary>
	void MapCollectInfo_Response(byte[] msg ){
		UIMgr.Instance.Close(EUIPage.UI_Popup);
		s2c_Get_CollectType_Response _data = Serialize.Gamelogic_Deserialize<s2c_Get_CollectType_Response> (msg);

		DataMgr.Instance.CollListInfo.Clear ();

		for (int i = 0; i < _data.c_info.Count; i++) {
			CollInfo info = new CollInfo ();
			info.ID = _data.c_info[i].ID;
			info.kingid = _data.c_info [i].kingid;
			info.xID = _data.c_info[i].xID;
			info.yID = _data.c_info[i].yID;
			info.cName = _data.c_info[i].cName;
			// Builds the display position, for example kingid 1 at 20,30 becomes "K:1 X:20 Y:30".
			info.cPos = string.Format ("K:{0} X:{1} Y:{2}", info.kingid, info.xID, info.yID);
			info.cType = (CollectType)_data.c_info [i].cType;
			// A duplicate ID is logged, and the later entry overwrites the earlier one.
			if (DataMgr.Instance.CollListInfo.ContainsKey (info.ID) == false) {
			
				DataMgr.Instance.CollListInfo.Add (info.ID, info);
			}
			else{
				Log.E("========收藏信息ID重复，请检查数据！========");
				DataMgr.Instance.CollListInfo[info.ID] = info;
			}
		}
		if(needRefreshCollPan){
			EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_RequestCollSuccess, 0));
		}
	}

	/// <summary>
	/// Sends the map collect request.
	/// isAdd : 1 表示增加  2表示删除
	/// </summary>
	public void SendMapCollectRequest( CollInfo info , uint isAddColl ){
		UIMgr.Instance.Open(EUIPage.UI_Popup, null);
		byte[] buff = new byte[0];
		c2s_Op_CollectType_Request _data = new c2s_Op_CollectType_Request ();
		_data.op = isAddColl;
		_data.info = new C_Info();
		_data.info.kingid = info.kingid;
		_data.info.cType = (int)info.cType;
		_data.info.xID = info.xID;
		_data.info.yID = info.yID;
		_data.info.ID = info.ID;
		_data.info.cName = info.cName;
		buff = Serialize.GetProtocolBuffer<c2s_Op_CollectType_Request>(_data);

		NetMgr.Instance.SendMessageToGameSvr(2729, buff, CollectInfoSendSuccess);
	}
	/// <summary>
	/// Raises EID_AddSuccess when the reply's op is 1 and EID_DeleteSuccess for any other op.
	/// Neither case touches CollListInfo here, so listeners must update or re-fetch it.
	/// </summary>
	void CollectInfoSendSuccess(byte[] msg ){
		UIMgr.Instance.Close(EUIPage.UI_Popup);
		s2c_Op_CollectType_Response _data = Serialize.Gamelogic_Deserialize<s2c_Op_CollectType_Response> (msg);
		if(_data.error_id == 0)
		{
			///成功时候的操作
			if( _data.op == 1 )
			{
				//增加操作
				EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_AddSuccess, _data.info.ID));
			}
			else
			{
				//删除操作
				EventMgr.Instance.DispatchEvent<uint>(new CoreEvent<uint>(ECoreEventType.EID_DeleteSuccess, _data.info.ID));
			}

		}	
		else
		{
			UIMgr.Instance.PopupDialog (null, _data.error_id);
		}
	}

	/// <summary>
	/// 通过选中坐标向服务器请求坐标上玩家军队的相关信息
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="serverId">Server identifier.</param>
	public void Get_Targert_Mapinfo_Request(int x,int y,uint serverId){
		
		byte[] buffer = null;
		c2s_get_targert_mapinfo_request tempData = new c2s_get_targert_mapinfo_request ();
		tempData.gird_x = x;
		tempData.gird_y = y;
		tempData.server_id = serverId;
		

		buffer = Serialize.GetProtocolBuffer<c2s_get_targert_mapinfo_request> (tempData);
		
		NetMgr.Instance.SendMessageToGameSvr (2747, buffer, Get_Targert_Mapinfo_Response);

	}
	/// <summary>
	/// 打开pop面板
	/// </summary>
	/// <param name="msg">Message.</param>
	void Get_Targert_Mapinfo_Response(byte[] msg){
		s2c_get_targert_mapinfo_response tempData = Serialize.Gamelogic_Deserialize<s2c_get_targert_mapinfo_response> (msg);
		
		if (tempData.ErrCode == 0) {
			if (tempData.map_info.Ptype == (int)ProtoPointType.type_playercastle) {
				PointInfo info = new PointInfo ();
				info.userID = tempData.map_info.castle_info.userID;
				info.userName = tempData.map_info.castle_info.userName;
				info.castle_Army_ID = tempData.map_info.castle_info.castle_id;
				info.grid_name = tempData.map_info.castle_info.castle_Name;
				info.grid_level = tempData.map_info.castle_info.castle_Lv;
				info.League_name = tempData.map_info.castle_info.leagueName;
				info.league_tag = tempData.map_info.castle_info.league_flag;
				info.league_id = tempData.map_info.castle_info.league_id;
				info.kingid = tempData.map_info.castle_info.kingID;
				info.MoveCastle_type = (moveCastle_effect_Type)tempData.map_info.castle_info.MoveCastleType;
				info.gainBuff = tempData.map_info.castle_info.gainBuff;
				info.debuff = tempData.map_info.castle_info.debuff;
				info.protected_buff = tempData.map_info.castle_info.protected_buff;
				info.GridX = tempData.map_info.castle_info.gridX;
				info.GridY = tempData.map_info.castle_info.gridY;
				info.Ptype = PointType.type_playercastle;
				DataMgr.Instance.CSPointInfo = info;
				UIMgr.Instance.Open(EUIPage.UI_KingdomPop,(object)1);
			} else {
				Log.E ("返回的不是军队所属的玩家城堡的信息");
			}
		} else {
			UIMgr.Instance.PopupDialog (null, tempData.ErrCode);
		}
	}
	#endregion
	#region 通知
    /// <summary>
    /// Server push of new map points. It uses NetUsefulTool's Add* functions, not the Set* ones
    /// used for map replies, and it neither clears LandBuildingInfo nor calls Add_Vctor.
    /// </summary>
    public void Recievenew_mapobj_notify(byte[] msg)
	{
		s2c_new_mapobj_notify data = Serialize.Gamelogic_Deserialize<s2c_new_mapobj_notify> (msg);
		for (int i = 0; i < data.map_info.map_info.Count; i++) {
			switch ((ProtoPointType)data.map_info.map_info [i].Ptype) {
			case ProtoPointType.type_playercastle:
				NetUsefulTool.AddPInfo_PLayerCastle (data.map_info.map_info [i].castle_info);
				break;
			case ProtoPointType.type_leaguecastle:
				NetUsefulTool.AddPInfo_Guildcastle (data.map_info.map_info [i].league_castle);
				break;
			case ProtoPointType.type_tribecastle:
				NetUsefulTool.AddPInfo_Tribecastle (data.map_info.map_info [i].tribe_castle_info);
				break;
			case ProtoPointType.type_monster:
				NetUsefulTool.AddPInfo_monster (data.map_info.map_info [i].monster_info);
				break;
			case ProtoPointType.type_resource:
				NetUsefulTool.Add_ResourceInfo (data.map_info.map_info [i].resource_info);
				break;
			case ProtoPointType.type_marchingU4:
				NetUsefulTool.Add_marchInfo (data.map_info.map_info [i].march_info);
				break;
			case ProtoPointType.type_relic:
				NetUsefulTool.Add_RelicInfo (data.map_info.map_info [i].relic_info);
				break;
			}
		}
	}
		
	/// <summary>
	/// Updates the march_ event_notify.
	/// </summary>
	/// <param name="msg">Message.</param>
	public void Update_March_Event_notify (byte[] msg)
	{
		s2c_marchinging_event_notify _data = Serialize.Gamelogic_Deserialize <s2c_marchinging_event_notify> (msg);
		//部队改变
		switch (_data.march_event) {
		//部队开始行军
		case 0:
			//部队是城区行走，但是在行军结束的时候造成了返程效果，没有购买额外的增援军队或其他，需要特殊处理

				if (DataMgr.Instance.Judge_March_Back ((march_Type)_data.marching_info.Mtype)) {
					SetmarchToBackState (_data.castle_id, _data.marching_info,false);
				} else {
					
						// League hire marches have their old record deleted and their map view
						// recreated from the pushed info. Other marches go through
						// Update_march_event.
						if ((march_Type)_data.marching_info.Mtype != march_Type.league_army_hire) {
							NetUsefulTool.Update_march_event (_data.marching_info, _data.march_event);
						} else {
							KindomSceneMgr.Instance.Delete_Marching_info (_data.marching_info.march_id, (int)_data.marching_info.Mtype, _data.marching_info.TargetX, _data.marching_info.TargetY, _data.marching_info.Mtype);
							KindomSceneMgr.Instance.CreatmarchMapView (_data.marching_info.march_id, false,_data.marching_info);
						}

				}

			break;
		//部队正行军结束
		case 1:
			//部队开始战斗
		case 5:
			//联盟部队开始战斗
		case 6:
			NetUsefulTool.Update_march_event (_data.marching_info, _data.march_event);
			break;

		case 3:
			//部队被攻击后要冲向城堡状态
			break;

		//加速
		case 4:
			// Events 4 and 8 each build a marchinfo from the pushed marching_info and hand it to
			// the matching DataMgr update.
			marchinfo info_speed = new marchinfo (_data.marching_info);
			DataMgr.Instance.Army_speed_up (info_speed);
			break;

		//部队时间改变 时间改变了 更新行军时间 有几个地方要改变 
		case 8:
			marchinfo info_time = new marchinfo (_data.marching_info);

			DataMgr.Instance.Army_Time_Change (info_time);
			break;
		}
	}

	/// <summary>
	/// Recievemarching_s the return_notify.
	/// 行军返回
	/// </summary>
	/// <param name="msg">Message.</param>
	public void Recievemarching_Return_notify(byte[] msg)
	{
		// Pushed return. SetmarchToBackState ignores it when the march id is not already tracked.
		s2c_marching_return_notify _data = Serialize.Gamelogic_Deserialize <s2c_marching_return_notify> (msg);
		SetmarchToBackState (_data.castle_id, _data.marching_info,false);
	}

	/// <summary>
	/// Recieves the map disappear_notify.
	/// 地块消失所属
	/// </summary>
	/// <param name="msg">Message.</param>
	public void Recieve_Map_Disappear_notify (byte[] msg)
	{
		// Removes vanished points by type. Player and league castles go through Castle_Exile,
		// marches through Delete_Marching_info, and the other types through RemoveKingDomBuild.
		s2c_marching_disappear_notify _data = Serialize.Gamelogic_Deserialize<s2c_marching_disappear_notify> (msg);
		for (int i = 0; i < _data.map_info.map_info.Count; i++) {
			switch ((ProtoPointType)_data.map_info.map_info [i].Ptype) {
			case ProtoPointType.type_playercastle:
				KindomSceneMgr.Instance.Castle_Exile( _data.map_info.map_info [i].castle_info.gridX , _data.map_info.map_info [i].castle_info.gridY);
				break;
			case ProtoPointType.type_leaguecastle:
				KindomSceneMgr.Instance.Castle_Exile( _data.map_info.map_info [i].league_castle.gridX , _data.map_info.map_info [i].league_castle.gridY);
				break;
			case ProtoPointType.type_tribecastle:

				//破碎的时候播特效。
				Vctor2 _ctor = new Vctor2 (_data.map_info.map_info [i].tribe_castle_info.gridX, _data.map_info.map_info [i].tribe_castle_info.gridY);
				// The break effect plays only when the grid has a non-null view. The build is
				// removed in either case.
				if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey (_ctor) && KindomSceneMgr.Instance.m_Kland_Dic [_ctor] != null) {
					KindomSceneMgr.Instance.Show_Effect_OnGrid (KindomSceneMgr.Instance.m_Kland_Dic [_ctor], "FX_JDBreak");
				}

				KindomSceneMgr.Instance.RemoveKingDomBuild( _data.map_info.map_info [i].tribe_castle_info.gridX , _data.map_info.map_info [i].tribe_castle_info.gridY);
				break;
			case ProtoPointType.type_monster:
				KindomSceneMgr.Instance.RemoveKingDomBuild (_data.map_info.map_info [i].monster_info.gridX , _data.map_info.map_info [i].monster_info.gridY);
				break;
			case ProtoPointType.type_resource:
				KindomSceneMgr.Instance.RemoveKingDomBuild (_data.map_info.map_info [i].resource_info.gridX , _data.map_info.map_info [i].resource_info.gridY);
				break;
			case ProtoPointType.type_marchingU4:
				KindomSceneMgr.Instance.Delete_Marching_info (_data.map_info.map_info [i].march_info.march_id, (int)_data.map_info.map_info [i].march_info.Mtype, _data.map_info.map_info [i].march_info.TargetX, _data.map_info.map_info [i].march_info.TargetY, _data.map_info.map_info [i].march_info.Mtype);
				break;
			case ProtoPointType.type_relic:
				KindomSceneMgr.Instance.RemoveKingDomBuild (_data.map_info.map_info [i].relic_info.gridX , _data.map_info.map_info [i].relic_info.gridY);
				break;
			}
		}
	}

	/// <summary>
	/// s2cs the move out castle_notify.
	/// 城堡搬迁消失
	/// </summary>
	public void s2c_move_out_castle_notify (byte[] msg)
	{
		// A castle that moved away is removed only when its old grid has a non-null entry in
		// LandBuildingInfo.
		s2c_move_out_castle_notify _data = Serialize.Gamelogic_Deserialize <s2c_move_out_castle_notify> (msg);
		Vctor2 _vctor = new Vctor2 (_data.pos.gird_x, _data.pos.gird_y);

		if (DataMgr.Instance.LandBuildingInfo.ContainsKey (_vctor) && DataMgr.Instance.LandBuildingInfo [_vctor] != null) {

			KindomSceneMgr.Instance.RemoveCastleOnMap (_data.pos.gird_x, _data.pos.gird_y);
		}

	}

	/// <summary>
	/// s2cs the move in castle_notify.
	/// 搬迁完成之后 通知
	/// </summary>
	/// <param name="msg">Message.</param>
	public void s2c_move_in_castle_notify (byte[] msg)
	{
		// castle_type 0 means a player castle, and any other value is read as a league castle. A
		// castle is created only on a grid that is not yet known, so a repeated notify does not
		// create it twice.
		s2c_move_in_castle_notify _data = Serialize.Gamelogic_Deserialize <s2c_move_in_castle_notify> (msg);
		if (_data.castle_type == 0) {
			Vctor2 _vctor = new Vctor2 (_data.castle_info.gridX, _data.castle_info.gridY);

			if (!DataMgr.Instance.LandBuildingInfo.ContainsKey (_vctor)) {

				NetUsefulTool.SetPInfo_PLayerCastle (_data.castle_info);
				KindomSceneMgr.Instance.Creat_Castle_OnMap (_vctor, 3.5f, 0);
			}
		} else {
			Vctor2 _vctor = new Vctor2 (_data.league_castle.gridX, _data.league_castle.gridY);
			
			if (!DataMgr.Instance.LandBuildingInfo.ContainsKey (_vctor)) {
				
				NetUsefulTool.SetPInfo_Guildcastle (_data.league_castle);
				KindomSceneMgr.Instance.Creat_Castle_OnMap (_vctor, 3.5f, 1);
			}
		}
	}

	/// <summary>
	/// s2cs the move self_castle_notify.
	/// 自己城堡搬迁完成
	/// </summary>
	/// <param name="msg">Message.</param>
	public void s2c_move_self_castle_notify (byte[] msg)
	{
		// Event 396 with 5 is dispatched on every such notify, before any check.
		s2c_move_self_castle_notify _data = Serialize.Gamelogic_Deserialize <s2c_move_self_castle_notify> (msg);
		EventMgr.Instance.DispatchEvent<int> (new CoreEvent<int> (396, 5));
		Vctor2 _vctor = new Vctor2 (_data.castle_info.gridX, _data.castle_info.gridY);
		// The rest runs only when the new grid is not yet in LandBuildingInfo.
		if (!DataMgr.Instance.LandBuildingInfo.ContainsKey (_vctor)) {
			// 如果当前搬迁的目标点并不是自己要搬迁去的目标点，则需播放搬迁定点特效
			if (DataMgr.Instance.CSPointInfo == null || _data.castle_info.gridX != DataMgr.Instance.CSPointInfo.GridX||  
				_data.castle_info.gridY != DataMgr.Instance.CSPointInfo.GridY) {
				// The entry is overwritten if it exists and added if not, so one grid holds a
				// single marker.
				if (m_MoveCastle_Type.ContainsKey (_vctor)) {
					m_MoveCastle_Type [_vctor] = moveCastle_effect_Type.show_Effect;
				} else {
					m_MoveCastle_Type.Add (_vctor, moveCastle_effect_Type.show_Effect);
				}

				// Moves the view to the castle's kingdom and grid.
				UnityEngineExtends.Click_Btn_GotoTar(_data.castle_info.kingID,_data.castle_info.gridX,_data.castle_info.gridY,false);
			}
		} 
	}

	/// <summary>
	/// s2c_change_mapobj_s the notify.
	/// 地图信息修改的时候通知这里 仅是修改 没有删除
	/// </summary>
	/// <param name="msg">Message.</param>
	public void s2c_change_mapobj_Notify (byte[] msg)
	{
		// Pushed changes go through the same Add* functions as new points, so this handler only
		// adds or updates and never removes.
		s2c_change_mapobj_notify _data = Serialize.Gamelogic_Deserialize<s2c_change_mapobj_notify> (msg);

		for (int i = 0; i < _data.map_info.map_info.Count; i++) {
			switch ((ProtoPointType)_data.map_info.map_info [i].Ptype) {
			case ProtoPointType.type_playercastle:
				NetUsefulTool.AddPInfo_PLayerCastle (_data.map_info.map_info [i].castle_info);
				break;
			case ProtoPointType.type_leaguecastle:
				NetUsefulTool.AddPInfo_Guildcastle (_data.map_info.map_info [i].league_castle);
				break;
			case ProtoPointType.type_tribecastle:
				NetUsefulTool.AddPInfo_Tribecastle (_data.map_info.map_info [i].tribe_castle_info);
				break;
			case ProtoPointType.type_monster:
				NetUsefulTool.AddPInfo_monster (_data.map_info.map_info [i].monster_info);
				break;
			case ProtoPointType.type_resource:
				NetUsefulTool.Add_ResourceInfo (_data.map_info.map_info [i].resource_info);
				break;
			case ProtoPointType.type_marchingU4:
				NetUsefulTool.Add_marchInfo (_data.map_info.map_info [i].march_info);
				break;
			case ProtoPointType.type_relic:
				NetUsefulTool.Add_RelicInfo (_data.map_info.map_info [i].relic_info);
				break;
			}
		}
	}

	#endregion
	#region 内部函数

	/// <summary>
	/// Res the connect_ event.
	/// 断线重连
	/// </summary>
	/// <param name="e">E.</param>
	void ReConnect_Event(CoreEvent<int> e)
	{
		if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom) {
			IsReConnecting = true;
			UIMgr.Instance.Open (EUIPage.UI_Popup,null);
			int mUserGuideID = 360;
			EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(mUserGuideID,true));
			KindomSceneMgr.Instance.Clear_kingdom_info ();
			KindomSceneMgr.Instance.GotoTargetPosition (DataMgr.CKingID,KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly, false);
			NetMgr.Instance.UINetKingdomMap.MoveMapInfoRequest (KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly,DataMgr.CKingID,DataMgr.Instance.UserData.UserID);
		} else {
			EventMgr.Instance.RemoveEventListener<int> (24, ReConnect_Event);
		}
	}
	/// <summary>
	/// 添加LilithEventType统计信息
	/// </summary>
	void Add_FenvebexEventType_info(marchinfo info){
		// The SDK instance may be missing, for example in local server mode, in which case no
		// event is sent.
		if (FenvebexSDK.Instance) { // 没有在local server模式下有时候不会初始化LilithSDK
			// Total troop count across Alist, with a null list counting as 0. Counts of 100 and
			// 250 give "350".
			int mTotalCount = 0;
			if (info.Alist != null) {
				for (int i = 0; i < info.Alist.Count; i++) {
					mTotalCount += info.Alist[i].ACount;
				}
			}
			switch (info.MType) {
			// hero_go reports the hero id. The listed attack and occupy types report the troop
			// total. hero_back and all other types send nothing.
			case march_Type.hero_go:
				FenvebexSDKExtend.SendEvent (FenvebexSDK.Instance, FenvebexEventType.AttackMonster, new string[]{ info.HeroID.ToString () }, string.Empty);
				break;
			case march_Type.hero_back:

				break;
			case march_Type.tribeCastle_go:
				FenvebexSDKExtend.SendEvent (FenvebexSDK.Instance, FenvebexEventType.AttackBarbarian, new string[]{ mTotalCount.ToString() }, string.Empty);
				break;
			case march_Type.resource_go:
				FenvebexSDKExtend.SendEvent (FenvebexSDK.Instance, FenvebexEventType.OccupyRespoint, new string[]{ mTotalCount.ToString() }, string.Empty);
				break;
			case march_Type.attack_go:
				FenvebexSDKExtend.SendEvent (FenvebexSDK.Instance, FenvebexEventType.AttackPlayer, new string[]{ mTotalCount.ToString() }, string.Empty);
				break;
			case march_Type.attack_league_go:
				FenvebexSDKExtend.SendEvent (FenvebexSDK.Instance, FenvebexEventType.AttackUnionCity, new string[]{ mTotalCount.ToString() }, string.Empty);
				break;
			default:
				break;
			}
		}
	}

	#endregion
}
