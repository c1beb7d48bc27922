/*
 * Drives the create, join and invite alliance page. After the asset loads, InitPage localizes
 * labels, wires the three tab toggles and builds the create panel: name and tag inputs that ask
 * the server on submit whether the value is taken, and a flag picker that cycles through three
 * default flags. Server replies arrive as events (name check, tag check, join list refresh, search
 * results), registered in addEventListener and removed in removeEventListener; each one either
 * sets a tick sprite or fills the join list grid. Flag effects are placed above a reference sprite
 * by polling with Invoke until the sprite's draw call exists, then raising their render queues.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using System.Text.RegularExpressions;
using proto.new_message;


//联盟界面
#region 创建/加入/邀请
public class UIAllianceNew : UIBase
{
	readonly string UIAssetName = "AllianceNewUI"; //资源文件名称
	UIInput Ipt_Name;
	UIInput Ipt_Tag;

	UISprite Tick_Name;
	UISprite Tick_Tag;

	Transform m_Create_Grid;
	UIScrollBar m_Scroll_Bar;
	GameObject m_Tips;

	/// <summary>
	/// Name length bounds, which Creat_Request counts in UTF-8 bytes: 3 to 24. The lower bound also
	/// serves as the tag length in the tag tip.
	/// </summary>
	const int m_name_Dlenght = 3;
	const int m_name_Ulenght = 24;

	List<LeagueFlag_Item> m_flag_List = new List<LeagueFlag_Item>();

	UISprite m_refer_Spr;

	/// <summary>
	/// The selected flag as a 1-based id in 1..3. m_flag_info holds the matching flags at index
	/// id-1, so the default of 2 shows m_flag_info[1].
	/// </summary>
	int m_league_icon_id = 2;
	LeagueFlag_Item m_flag_icon;
	LeagueFlagInfo[] m_flag_info = new LeagueFlagInfo[3];

	UIButton m_Btn_Left, m_Btn_Right;

	/// <summary>
	/// Stays true until Set_Flag_FAX_RendQ succeeds, so the create tab schedules that render queue
	/// setup only until it has worked once.
	/// </summary>
	bool isInit = true;

	public UIAllianceNew ()
	{

	}

	#region 框架方法
	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes (List<GameObject> gos)
	{
		base.onLoadRes (gos);
		// EID_ChangButtomDepth is dispatched with true here and again in Dispose.
		EventMgr.Instance.DispatchEvent<bool> (new CoreEvent<bool> (ECoreEventType.EID_ChangButtomDepth, true));
	}

	protected override void addEventListener ()
	{
		EventMgr.Instance.AddEventListener<bool> (ECoreEventType.EID_RefreshJoinLeague, OnRefreshJoinLeaguePanel);
		EventMgr.Instance.AddEventListener<bool> (ECoreEventType.EID_CheckCreatLeaName, UpdataCheckName);
		EventMgr.Instance.AddEventListener<bool> (ECoreEventType.EID_CheckCreatLeaTag, UpdateCheckTag);

		EventSysteam.SearchInfo += new EventSysteam.SearchInfo_Handle (SelectLanguage);
	}

	protected override void fillContent ()
	{
		InitPage ();
	}

	protected override void handleLanguage ()
	{

	}

	protected override void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener<bool> (ECoreEventType.EID_RefreshJoinLeague, OnRefreshJoinLeaguePanel);
		EventMgr.Instance.RemoveEventListener<bool> (ECoreEventType.EID_CheckCreatLeaName, UpdataCheckName);
		EventMgr.Instance.RemoveEventListener<bool> (ECoreEventType.EID_CheckCreatLeaTag, UpdateCheckTag);

		EventSysteam.SearchInfo -= new EventSysteam.SearchInfo_Handle (SelectLanguage);
	}

	protected override void afterFillContent ()
	{
		//非常规弹出检测介绍界面
		if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.MainMenu) {

			DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;


			return;
		}

		// For a player with no alliance, the join intro popup opens unless the entry was the chat
		// system. Either way the entry is reset to Alliance, so the next open starts from the
		// default.
		if (!NetMgr.Instance.UINetAlliaceMsg.HadJoinAlliance ()) {
			if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.ChatSystem) {
				DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
				return;
			}

			DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
			UIMgr.Instance.Open (EUIPage.UI_Join_Alliance_Pop);
		}
	}

	public override void Dispose ()
	{
		Ipt_Name = null;
		Ipt_Tag = null;
		Tick_Name = null;
		Tick_Tag = null;

		m_flag_info = null;

		EventMgr.Instance.DispatchEvent<bool> (new CoreEvent<bool> (ECoreEventType.EID_ChangButtomDepth, true));
		base.Dispose ();
	}

	#endregion


	void InitPage ()
	{
		getElement<UILabel> ("Top/BuildFin/lbl_Title").text = I18N.T ("player_info_4");

		//标题
		getElement<UILabel> ("Create/Label").text = I18N.T ("alliance_1");
		getElement<UILabel> ("Create/Btn_Create/Label").text = I18N.T ("alliance_1");
		getElement<UILabel> ("Jion/Label").text = I18N.T ("alliance_2");
		getElement<UILabel> ("Jion/Btn_Join/Label").text = I18N.T ("alliance_2");
		getElement<UILabel> ("Invite/Label").text = I18N.T ("alliance_3");
		getElement<UILabel> ("Invite/Btn_Invite/Label").text = I18N.T ("alliance_3");

		// Below level 6 the create tab gets no toggle handler; instead, clicks on Btn_Block1 show
		// the level notice.
		if (DataMgr.Instance.UserData.Level < 6) {
			setButtonClickEvent_Enable (getChild ("Btn_Block1").GetComponent<UIButton> (), this, "Onclick_Blcok");
		} else {
			setToggleValueChangeEvent (getElement<UIToggle> ("Create"), this, "CreatTogChangeEvent", getChild ("Create").gameObject);
		}
		//关闭界面
		setButtonClickEvent (getElement<UIButton> ("Top/BuildFin/Btn_Return"), this, "OnReturn");

		setToggleValueChangeEvent (getElement<UIToggle> ("Jion"), this, "JoinTogChangeEvent", getChild ("Jion").gameObject);
		setToggleValueChangeEvent (getElement<UIToggle> ("Invite"), this, "InviteTogChangeEvent", getChild ("Invite").gameObject);

		setButtonClickEvent (getElement<UIButton> ("Panels/JoinPanel/Ipt_Search/Btn_Search"), this, "OnSearchLeague");
		getElement<UILabel> ("Panels/JoinPanel/Ipt_Search/Btn_Search/Label").text = I18N.T ("alliance_2_1");
		getElement<UILabel> ("Panels/JoinPanel/Ipt_Search/Label").text = I18N.T ("union_info_1");


		//创建面板初始化
		Init_Creat_panel ();
		ShowGold (0);
	}

	void ShowGold (int gold)
	{
		
	}

	void OnReturn (GameObject go)
	{
		EventMgr.Instance.DispatchEvent<int> (new CoreEvent<int> (ECoreEventType.EID_Pop_State, PopupState.OnResQeury));
		DataMgr.Instance.CloseSpacePage ();
	}

	//切换到加入面板

	void JoinTogChangeEvent (GameObject go)
	{
		// Switching on asks the server for a random league list, whose rows come back through
		// EID_RefreshJoinLeague; switching off clears the grid.
		if (go.GetComponent<UIToggle> ().value) {
			NetMgr.Instance.UINetAlliaceMsg.Send_RandLeagueList_Request (DataMgr.Instance.UserData.UserID);
		} else {
			ClearJoinPanel ();
		}

	}

	//切换到创建面板
	void CreatTogChangeEvent (GameObject go)
	{
		UIToggle tog = go.GetComponent<UIToggle> ();
		if (tog.value) {
			// Repeats the level check, so a toggle turned on below level 6 shows the notice
			// instead of starting the flag setup.
			if (DataMgr.Instance.UserData.Level < 6) {
				UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("alliance_administration_11_1"), 
						I18N.T ("magic_btn_4"), 
						I18N.T ("union_1")});
				return;
			}

			if (isInit)
				Invoke ("Set_Flag_FAX_RendQ", 0.3f);

		}
	}

	/// <summary>
	/// Polls every 0.3 s until the flag logo sprite has a draw call, then puts the flag effect one
	/// render queue above it (queue 3000 gives 3001) and clears isInit.
	/// </summary>
	void Set_Flag_FAX_RendQ ()
	{
		UISprite spr = getElement<UISprite> (m_Create_Grid, "SelectFlag/Flag/FlagItem/logo");

		if (spr != null && spr.drawCall != null) {
			m_flag_icon.Set_Fax_RendQ (spr.drawCall.renderQueue + 1);
			isInit = false;
		} else {
			Invoke ("Set_Flag_FAX_RendQ", 0.3f);
		}
	}

	void Onclick_Blcok (GameObject go)
	{
		UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("alliance_administration_11_1"), 
				I18N.T ("magic_btn_4"), 
				I18N.T ("union_1")});
	}


	//切换到邀请面板
	void InviteTogChangeEvent (GameObject go)
	{
	}


	//清空邀请面板
	void ClearJoinPanel ()
	{
		UIGrid grid = getElement<UIGrid> ("Panels/JoinPanel/ScrollView/Grid");

		grid.transform.RemoveAllChild ();
	}

	//-----------------------创建联盟面板--------------------
	void Init_Creat_panel ()
	{
		//创建联盟
		m_Create_Grid = getChild ("Panels/CreatePanel/DragScrollView/Grid");

		m_Tips = getChild ("Panels/CreatePanel/Tips").gameObject;
		m_Scroll_Bar = getChild ("Panels/CreatePanel/Bar").GetComponent<UIScrollBar> ();

		// The scroll bar itself is passed as the only parameter, so OnBarChange receives it.
		EventDelegate OnChangeVale = new EventDelegate (this, "OnBarChange");
		OnChangeVale.parameters [0] = new EventDelegate.Parameter (m_Scroll_Bar);
		m_Scroll_Bar.onChange.Add (OnChangeVale);

		Ipt_Name = getElement<UIInput> (m_Create_Grid, "Ipt_Name");
		Tick_Name = getElement<UISprite> (Ipt_Name.transform, "spr_Comfirm");

		getElement<UILabel> (Ipt_Name.transform, "Label").text = string.Empty;
		getElement<UILabel> (Ipt_Name.transform, "lbl_Title").text = I18N.T ("alliance_1_1");
		//3-24
		getElement<UILabel> (Ipt_Name.transform, "lbl_Tip").text = string.Format (I18N.T ("alliance_1_2"), m_name_Dlenght, m_name_Ulenght);

		//用输入框本身的委托
		EventDelegate BtnOnRepeat_Name = new EventDelegate (this, "CheckRepeat_Name");
		// The name is checked on submit, not on each keystroke, and the server's answer comes back
		// through EID_CheckCreatLeaName.
		Ipt_Name.onSubmit.Add (BtnOnRepeat_Name);

		Ipt_Tag = getElement<UIInput> (m_Create_Grid, "Ipt_Flag");
		Tick_Tag = getElement<UISprite> (Ipt_Tag.transform, "spr_Comfirm");

		getElement<UILabel> (Ipt_Tag.transform, "Label").text = string.Empty;
		getElement<UILabel> (Ipt_Tag.transform, "lbl_Title").text = I18N.T ("alliance_1_3");
		getElement<UILabel> (Ipt_Tag.transform, "lbl_Tip").text = string.Format (I18N.T ("alliance_1_4"), m_name_Dlenght);

		//用输入框本身的委托
		EventDelegate BtnOnRepeat_Tag = new EventDelegate (this, "CheckRepeat_Tag");
		Ipt_Tag.onSubmit.Add (BtnOnRepeat_Tag);
		getElement<UILabel> (m_Create_Grid, "SelectFlag/lbl_Title").text = I18N.T ("alliance_1_5");


		Transform tr = m_Create_Grid.FindChild ("SelectLang");

		getElement<UILabel> (tr, "lbl_Title").text = I18N.T ("alliance_1_6");
		getElement<UILabel> (tr, "btn_Lang/Label").text = I18N.T ("alliance_1_7");
		getElement<UILabel> (tr, "lbl_Tip").text = I18N.T ("alliance_1_8");
		setButtonClickEvent (getElement<UIButton> (tr, "btn_Lang"), this, "SelectLanguage");




		UIButton btnCreate = getElement<UIButton> (m_Create_Grid, "btn_OK");
		getElement<UILabel> (btnCreate.transform, "Label").text = I18N.T ("alliance_4");

		setButtonClickEvent (btnCreate, this, "OnCreateLeague");

		//旗帜
		m_flag_icon = m_Create_Grid.FindChild ("SelectFlag/Flag/FlagItem").gameObject.AddComponent<LeagueFlag_Item> ();

		for (int j = 0; j < m_flag_info.Length; j++) {
			// Default flags are fetched with 1-based ids 1, 2 and 3 into slots 0, 1 and 2.
			m_flag_info [j] = FGetTableValue.Get_Union_Flag_Default (j + 1);
		}

		//初始化设置
		m_flag_icon.InitFields (m_flag_info [1], 4500);
		m_flag_icon.Set_Fax_SortOrder (2);

		m_Btn_Left = getElement<UIButton> (m_Create_Grid, "SelectFlag/btn_Left");
		m_Btn_Right = getElement<UIButton> (m_Create_Grid, "SelectFlag/btn_Right");

		setButtonClickEvent (m_Btn_Left, this, "Btn_Flag_Left");
		setButtonClickEvent (m_Btn_Right, this, "Btn_Flag_Right");
	}

	/// <summary>
	/// Runs both as the btn_Lang click and as the SearchInfo handler, rendering the league search
	/// results held by CommonMgr. A null or empty result only calls CloseSpacePage and leaves the
	/// grid untouched. Otherwise the grid is cleared immediately and at most ten results are shown,
	/// so 14 results give 10 rows.
	/// </summary>
	void SelectLanguage ()
	{
		
		List<SearchLeagueInfo> list = CommonMgr.Instance.SearchLeagueInfoGroup;

		if (list == null || list.Count <= 0) {
			DataMgr.Instance.CloseSpacePage ();
			return;
		}
		
		UIGrid grid = getElement<UIGrid> ("Panels/JoinPanel/ScrollView/Grid");
		UIScrollView sv = getElement<UIScrollView> ("Panels/JoinPanel/ScrollView");

		grid.transform.RemoveAllChildImmediate ();
		
		GameObject gItem = getChild ("JoinItem").gameObject;

		int _num = list.Count <= 10 ? list.Count : 10;
		// The flag list and the reference sprite are reset so that Set_Fx_Render only touches the
		// new rows.
		m_flag_List.Clear ();
		m_refer_Spr = null;

		for (int i = 0; i < _num; i++) {
			GameObject go = MonoBehaviour.Instantiate (gItem)as GameObject;
			go.name = list [i].league_id.ToString ();
			Init_LeagueJoinItem (go.transform, new UserLeague () {
				LeagueTag = list [i].league_tag,
				LeagueName = list [i].league_name,
				LeaderName = list [i].leader_name,
				LeagueMebCount = list [i].member_num,
				LeagueLanguage = list [i].language,
				LeaguePower = (long)list [i].league_power,
				LeagueFlag = new LeagueFlagInfo (list [i].league_flag)
			});
			setButtonClickEvent (go.GetComponent<UIButton> (), this, "OnClickLeagueInfo", go.gameObject);

			UIUsefulTool.SetGridChild (go, grid.transform, true);
		}

		// Render queues are set a second later, once the new rows have had time to get draw calls.
		Invoke ("Set_Fx_Render", 1f);
		grid.Reposition ();
		sv.ResetPosition ();
	}

	void OnCreateLeague ()
	{
		if (DataMgr.Instance.UserData.Level < 6) {
			UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("alliance_administration_11_1"), 
					I18N.T ("magic_btn_4"), 
					I18N.T ("union_1")});
			return;
		}
		// Reads the input labels, not UIInput.value, so the text sent is what the labels show.
		string name = getElement<UILabel> (m_Create_Grid, "Ipt_Name/Label").text;
		string tag = getElement<UILabel> (m_Create_Grid, "Ipt_Flag/Label").text;

		// Language is always sent as 1 here.
		Creat_Request (name, tag, m_league_icon_id, 1);
	}

	/// <summary>
	/// Checks run in order, and the first failure stops the request: missing user data, an empty
	/// name or tag, a name or tag tick that is hidden or shows NoIcon (a silent return), a name
	/// byte length outside 3..24, then the tag pattern. The create request is sent only when all
	/// checks pass.
	/// </summary>
	void Creat_Request (string league_name, string league_flag, int league_icon_id, int Language)
	{
		if (DataMgr.Instance.UserData == null) {
			Log.E ("{0}", DataMgr.Instance.UserData == null);
			UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("alliance_administration_11_1"), 
					I18N.T ("magic_btn_4"), 
					I18N.T ("prompt_info_67")});
			return;
		}

		if (string.IsNullOrEmpty (league_name) || string.IsNullOrEmpty (league_flag)) {
			UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("alliance_administration_11_1"), 
					I18N.T ("magic_btn_4"), 
					I18N.T ("union_info_2")});
			return;
		}

		if (!Tick_Name.gameObject.activeSelf || Tick_Name.spriteName == ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon")) {
			return;
		}

		if (!Tick_Tag.gameObject.activeSelf || Tick_Tag.spriteName == ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon")) {
			return;
		}

		// This is a byte count, so a CJK character counts as 3 bytes: eight such characters make
		// 24 bytes and pass, while nine make 27 and fail.
		if (Encoding.UTF8.GetByteCount (league_name) < 3 || Encoding.UTF8.GetByteCount (league_name) > m_name_Ulenght) {
			UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("world_info_9"), 
					I18N.T ("magic_btn_4"), 
					string.Format (I18N.T ("alliance_1_2"), m_name_Dlenght, m_name_Ulenght)});
			return;
		}

		// The pattern is unanchored, so it passes if any three consecutive characters lie outside
		// U+4E00..U+9FA5. For example, "ABC" passes and three CJK characters fail.
		if (!Regex.IsMatch (league_flag, "[^\u4e00-\u9fa5]{3}")) {
			UIMgr.Instance.PopupDialog (null, new string[]{I18N.T ("world_info_9"), 
					I18N.T ("magic_btn_4"), 
					string.Format (I18N.T ("alliance_1_4"), m_name_Dlenght)});
			return;
		}

		NetMgr.Instance.UINetAlliaceMsg.Send_RequestCreateLeague (league_name, league_flag, league_icon_id, Language);
	}

	/// <summary>
	/// Steps the id 3→2→1, hides the left arrow at 1, and always shows the right arrow again.
	/// </summary>
	void Btn_Flag_Left (GameObject go)
	{
		if (m_league_icon_id >= 2) {
			m_league_icon_id -= 1;
		}

		if (m_league_icon_id == 1)
			m_Btn_Left.gameObject.SetActive (false);
		
		m_Btn_Right.gameObject.SetActive (true);
		
		m_flag_icon.Update_Flag_All (m_flag_info [m_league_icon_id - 1]);
	}

	/// <summary>
	/// Mirror of Btn_Flag_Left: steps the id 1→2→3 and hides the right arrow at 3.
	/// </summary>
	void Btn_Flag_Right (GameObject go)
	{
		if (m_league_icon_id <= 2) {
			m_league_icon_id += 1;
		}

		if (m_league_icon_id == 3)
			m_Btn_Right.gameObject.SetActive (false);
		
		m_Btn_Left.gameObject.SetActive (true);
		
		m_flag_icon.Update_Flag_All (m_flag_info [m_league_icon_id - 1]);
	}

	//---------------检测并更新输入框右侧的标示------------

	void CheckRepeat_Name ()
	{
		// A locally invalid name shows NoIcon at once, without a server round trip. The type
		// argument 1 marks a name check, and 2 a tag check below.
		if (!UnityEngineExtends.Check_StrName (m_name_Dlenght, m_name_Ulenght, Ipt_Name.value)) {
			Tick_Name.spriteName = ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon");
			Tick_Name.gameObject.SetActive (true);
			return;
		}

		NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request (1, Ipt_Name.value);
	}

	void CheckRepeat_Tag ()
	{
		// The tag must pass Check_Str with both bounds set to 3.
		if (!UnityEngineExtends.Check_Str (3, 3, Ipt_Tag.value)) {
			Tick_Tag.spriteName = ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon");
			Tick_Tag.gameObject.SetActive (true);
			return;
		}

		NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request (2, Ipt_Tag.value);
	}

	void UpdataCheckName (CoreEvent<bool> e)
	{
		// The event data is true when the value is taken: false shows YesIcon and true shows
		// NoIcon. Creat_Request later reads this sprite before sending.
		Tick_Name.gameObject.SetActive (true);

		if (!e.Data)
			Tick_Name.spriteName = ConfigMgr.Instance.getValue ("YesIcon", "name", "appkeyicon");
		else
			Tick_Name.spriteName = ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon");
	}

	void UpdateCheckTag (CoreEvent<bool> e)
	{
		Tick_Tag.gameObject.SetActive (true);

		if (!e.Data)
			Tick_Tag.spriteName = ConfigMgr.Instance.getValue ("YesIcon", "name", "appkeyicon");
		else
			Tick_Tag.spriteName = ConfigMgr.Instance.getValue ("NoIcon", "name", "appkeyicon");
	}


	void UpdataLeagueNewbieJoin ()
	{
		// A null or empty list changes nothing; otherwise each league is appended to the grid as a
		// new row.
		List<SimLeagueInfo> list = DataMgr.Instance.LeagueData.OtherLeague;
		if (list == null || list.Count <= 0) {
			return;
		}
		
		UIGrid grid = getElement<UIGrid> ("Panels/JoinPanel/ScrollView/Grid");
		
		GameObject gItem = getChild ("JoinItem").gameObject;

		m_flag_List.Clear ();
		m_refer_Spr = null;

		for (int i = 0; i < list.Count; i++) {
			GameObject go = MonoBehaviour.Instantiate (gItem)as GameObject;
			go.name = list [i].LeagueID.ToString ();
			Init_LeagueJoinItem (go.transform, list [i]);
			setButtonClickEvent (go.GetComponent<UIButton> (), this, "OnClickLeagueInfo", go.gameObject);
			UIUsefulTool.SetGridChild (go, grid.transform, true);

		}

		Invoke ("Set_Fx_Render", 1f);
		grid.Reposition ();
	}

	void Init_LeagueJoinItem (Transform tr, UserLeague league)
	{

		// The league name is shortened with getStr and then shown after its tag, as in
		// "[ABC]Name".
		string str = UnityEngineExtends.getStr (league.LeagueName, 12, "...");

		getElement<UILabel> (tr, "lbl_Name").text = string.Format ("[{0}]{1}", league.LeagueTag, str);
		getElement<UILabel> (tr, "lbl_LeaderName").text = string.Format (I18N.T ("alliance_11"), league.LeaderName);

		getElement<UILabel> (tr, "lbl_Count").text = string.Format ("{0} / {1}", league.LeagueMebCount, DataMgr.Instance.AlliaCasDataMgr.UNION_MAX_MENBER_NUM);

		// The language id is the key into the language table, both for this label's text and,
		// below, for the spr_Power sprite name.
		getElement<UILabel> (tr, "lbl_Lang").text = I18N.T(ConfigMgr.Instance.getTable("language")[league.LeagueLanguage.ToString()]["key_name"]);
		getElement<UILabel> (tr, "lbl_Power").text = StringExtend.ToPermil (league.LeaguePower);

		// The first row's spr_Power sprite becomes the reference whose draw call Set_Fx_Render
		// waits for.
		if (m_refer_Spr == null) {
			m_refer_Spr = getElement<UISprite> (tr, "spr_Power");
		}

		getElement<UISprite> (tr, "spr_Power").spriteName = ConfigMgr.Instance.getTable("language")[league.LeagueLanguage.ToString()]["icon"];

		//旗帜
		getChild (tr, "LeagueFlag/FlagItem").gameObject.AddComponent<LeagueFlag_Item> ().InitFields (league.LeagueFlag, 2000);
		//保存组件     变化Render队列
		m_flag_List.Add (getChild (tr, "LeagueFlag/FlagItem").gameObject.GetComponent<LeagueFlag_Item> ());
	}

	void OnRefreshJoinLeaguePanel (CoreEvent<bool> e)
	{
		UpdataLeagueNewbieJoin ();
	}

	void OnSearchLeague (GameObject go)
	{
		string id = getElement<UILabel> ("Panels/JoinPanel/Ipt_Search/Label").text;
		
		// Search text shorter than three characters is ignored.
		if(id.Length < 3)
			return;
		
		CommonMgr.Instance.c2s_search_player_or_league_requestEx(2,id, 0, false);
	}

	void OnClickLeagueInfo (GameObject go)
	{
		// The row name is the league id, which is passed to the alliance main page.
		if (go.name != string.Empty) {
			UIMgr.Instance.Open (EUIPage.UI_AllianceMain, go.name);
		}
	}
	//件监听事件
	void OnBarChange (UIScrollBar _bar)
	{
		// The tips hint hides once the panel is scrolled past 97 percent.
		if (_bar.value > 0.97f)
			m_Tips.SetActive (false);
		else
			m_Tips.SetActive (true);
	}

	/// <summary>
	/// Polls every 0.2 s until the reference sprite exists and has a draw call, then sets every
	/// flag in m_flag_List to that queue plus 2 (queue 3000 gives 3002).
	/// </summary>
	void Set_Fx_Render ()
	{
		if (m_refer_Spr != null) {
			if (m_refer_Spr.drawCall == null)
				Invoke ("Set_Fx_Render", 0.2f);
			else {

				int Ren_Q = m_refer_Spr.drawCall.renderQueue + 2;

				for (int i = 0; i < m_flag_List.Count; i++) {
					m_flag_List [i].Set_Fax_RendQ (Ren_Q);
				}
			}
		} else {
			Invoke ("Set_Fx_Render", 0.2f);
		}
	}
}

#endregion
