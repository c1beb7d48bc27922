/*
 * Runs an alliance block screen with three tabs: a player search, an alliance search and the list
 * of what is already blocked. The search button sends a request for the current tab, and the reply
 * comes back through AllicSearchInfoReturn to SearchReturn. RechangeData then merges that page
 * into a filtered list that leaves out ids already blocked, and ShieldRole or ShieldAlliance show
 * that list in a recycling grid. The grid asks for the next page when its last loaded row comes
 * into view. The third tab asks for the block list, and its reply through ShieldListReturn
 * rebuilds two fold tabs of rows. InitPage, called from fillContent, must run before any handler,
 * because it fills every widget field they use.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class UIAlliance_ShieldUI : UIBase
{
	public override void Open (UIData uidata, System.Object data = null)
	{
		base.Open(uidata,data);
		// Loads the prefab named by UIAssetName from the "ui.ab" bundle, and onLoadRes is called
		// back with the loaded objects.
		AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab",UIAssetName);

	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}
	protected override void addEventListener()
	{

		// Each handler added here is removed in removeEventListener, so replies that arrive after
		// the screen closes do not reach it.
		EventSysteam.AllicSearchInfoReturn  += SearchReturn;
		EventSysteam.ShieldListReturn  += ShieldListReturnFunc;
		
	}
	protected override void fillContent()
	{

		InitPage();

	}
	protected override void handleLanguage()
	{
	}

	protected override void removeEventListener()
	{

		EventSysteam.AllicSearchInfoReturn -= SearchReturn;
		EventSysteam.ShieldListReturn -= ShieldListReturnFunc;
	}
	protected override void afterFillContent ()
	{
	}
	//methods

	public override void Dispose()
	{
		TopTitle=null;
		ChargeLable=null;
		Btn_return=null;
		Tab_a = null;
		Tab_b = null;
    	Tab_c=null;
		Tab_Player =null;
		Tab_Alliance=null;
		Tab_ShieldList=null;
		SearchInput=null;
	    SearchButton=null;
    	PlayerItem=null;
		AllianceItem=null;
		Tab_Player_grid=null;
		Tab_Alliance_grid=null;
		FoldTabs=null;
		m_foldWidget=null;
		Tab_Left=null;
		Tab_Left_en=null;
		Tab_center=null;
		Tab_center_en=null;
		Tab_right=null;
		Tab_right_en=null;
		search_Lable=null;
		pingbi_Lable=null;
		base.Dispose();
	}
	/// <summary>
	/// Tab_cFunc does not change this, so on the third tab it keeps the value of the last search
	/// tab chosen.
	/// </summary>
	int CurTab=1; //1----role 2-----alliance
	
	#region 初始化
	
	/// <summary>
	/// Finds every widget by its path in the hierarchy and connects the click handlers.
	/// pingbi_Lable is given the same path as TopTitle, so both refer to one label.
	/// </summary>
	private void InitPage()
	{
		TopTitle  = getElement<UILabel>("Top/TopBg/Title"); 
		Btn_return = getElement<UIButton>("Top/Btn_Return");
		
		Tab_a = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
		Tab_b = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");
		Tab_c = getElement<UIToggle>("Top_Group/Btn_all/Btn_3");
		Tab_Player=getChild("Tab_1").gameObject;
		Tab_Alliance=getChild("Tab_2").gameObject;
		Tab_ShieldList=getChild ("Tab_3").gameObject;
		Tab_Player_grid =getElement<UIGrid >("Tab_1/Darg_panel/Panel/playerGrid");
		// Each grid carries a UIWrapContent, which reuses a fixed set of child rows as the list
		// scrolls.
		m_UIWrap_tab_1 = Tab_Player_grid.GetComponent<UIWrapContent>();
		Tab_Alliance_grid =getElement<UIGrid >("Tab_2/Darg_panel/Panel/AllcGrid");
		m_UIWrap_tab_2 = Tab_Alliance_grid.GetComponent<UIWrapContent>();
		SearchInput =getElement <UIInput>("Top_Group/SearchInput");
		SearchButton =getElement <UIButton>("Top_Group/SearchInput/Btn_search");
		PlayerItem =getChild("PlayerItem").gameObject;
		AllianceItem =getChild("AllcItem").gameObject;

		UIEventListener.Get(Btn_return.gameObject).onClick =Btn_returnFunc;
		UIEventListener.Get (Tab_a.gameObject).onClick=Tab_aFunc;
		UIEventListener.Get (Tab_b.gameObject).onClick=Tab_bFunc;
		UIEventListener.Get (Tab_c.gameObject).onClick=Tab_cFunc;
		UIEventListener.Get (SearchButton.gameObject).onClick=SearchButtonFunc;
		FoldTabs  = getElement<FoldTabs>("ShieldListGrid");
		// The FoldWidget sits on the parent of the ShieldListGrid template, and TabGridParent is
		// where ShieldListReturnFunc places the cloned fold tabs.
		m_foldWidget =FoldTabs.transform.parent.GetComponent<FoldWidget>();
		m_foldWidget.TabGridParent =m_foldWidget.transform.FindChild ("Tab_3/Darg_panel/ShieldListPanel");
		Tab_Left=getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
		Tab_Left_en=getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
		Tab_center=getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
		Tab_center_en=getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
		Tab_right=getElement<UILabel>("Top_Group/Btn_all/Btn_3/Lbl_3");
		Tab_right_en=getElement<UILabel>("Top_Group/Btn_all/Btn_3/Sprite/Lbl_3");
		search_Lable=getElement<UILabel>("Top_Group/SearchInput/Btn_search/Lbl_search");
		TopTitle.text=I18N.T("union_128");
		Tab_Left.text=I18N.T("union_129");
		// Each tab has two labels, one directly under the button and one under its Sprite child,
		// and both get the same key's text.
		Tab_Left_en.text=I18N.T("union_129");
		Tab_center.text=I18N.T("union_130");
		Tab_center_en.text=I18N.T("union_130");
		Tab_right.text=I18N.T("union_131");
		Tab_right_en.text=I18N.T("union_131");
		search_Lable.text=I18N.T("union_132");
		pingbi_Lable=getElement<UILabel>("Top/TopBg/Title");

	}
	/// <summary>
	/// Holds the last search text that passed the length check, so page requests keep using that
	/// term even if the input is edited later.
	/// </summary>
	public string saveStr=string.Empty;
	void Tab_aFunc(GameObject ob)
	{
		CurTab=1;
		// FristTab_Y is read only when the block list is rebuilt. A reply that arrives after this
		// tab is chosen places its first fold tab at 445 instead of 420.
		m_foldWidget.FristTab_Y =445f;
		SearchInput.gameObject.SetActive (true);
	}
	
	void Tab_bFunc(GameObject ob)
	{
		CurTab=2;
		m_foldWidget.FristTab_Y =445f;
		SearchInput.gameObject.SetActive (true);
	}
	void Tab_cFunc(GameObject ob)
	{
		m_foldWidget.FristTab_Y =420f;
		SearchInput.gameObject.SetActive (false);
		// The flag is cleared here and set again only by Btn_returnFunc, so the block list is
		// requested once until the return button is pressed.
		if(NetMgr.Instance.UINetAlliaceMsg.oneSendGetList)
		{
			NetMgr.Instance.UINetAlliaceMsg.oneSendGetList=false;
			NetMgr.Instance.UINetAlliaceMsg.c2s_get_block_player_and_league_request();
		}
	}
	#endregion
	
	#region 事件相应
	/// <summary>
	/// Holds the fold-tab clones that this screen creates, so the next block-list reply can destroy
	/// them.
	/// </summary>
	List<GameObject> TabGroup=new List<GameObject>();
	List<GameObject> PlayerItemGroup = new List<GameObject>();
	List<GameObject> AllianceitemGroup = new List<GameObject>();
	/// <summary>
	/// Destroys the old clones and clears both this list and the FoldWidget's list, so repeated
	/// replies do not stack tabs. It then builds two tabs, players at index 0 and alliances at
	/// index 1.
	/// </summary>
	void ShieldListReturnFunc()
	{
		
		for(int i=0;i<TabGroup.Count;i++)
		{
			GameObject.Destroy(TabGroup[i]);
		}
		TabGroup.Clear();
		m_foldWidget.TabGroup.Clear();
		GameObject Item;
		int Index = 0;
		for(int i=0;i<2;i++)
		{
			Item=GameObject.Instantiate(FoldTabs.gameObject)as GameObject;
			Item.transform.parent=m_foldWidget.TabGridParent;
			Item.transform.localScale=Vector3.one;
			float yoffset;
			if(Index==0)
			{
				yoffset= m_foldWidget.FristTab_Y;
			}
			else
			{
				// With FristTab_Y 420 and a TabWide of 80, the second tab is placed at y 340.
				yoffset=m_foldWidget.FristTab_Y-m_foldWidget.TabWide*Index;
			}
			Item.transform.localPosition=new Vector3(0,yoffset,0);
			m_foldWidget.TabGroup .Add (Item.GetComponent<FoldTabs>());
			UILabel Lablel = Item.transform.Find("Tab/TitleLabel").GetComponent<UILabel>();
			if (i == 0) 
			{
				Lablel.text=I18N.T("union_136");
				CreatPlayerEle (Item);
			}
			if (i == 1) 
			{
				Lablel.text=I18N.T("union_137");
				CreatLeagueEle (Item);
			}
			TabGroup.Add(Item);
			Index++;
		}
		
		FoldWidget.De_UpdataItem();
	}
	/// <summary>
	/// Adds one row per blocked player under the fold tab. All rows start at the origin, and
	/// repositionNow makes the UIGrid lay them out.
	/// </summary>
	void CreatPlayerEle(GameObject parent)
	{
		GameObject Item;

		for(int i=0;i<NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count;i++)
		{
			Item =GameObject.Instantiate(PlayerItem)as GameObject;
			Item.transform.parent=parent.gameObject.transform;
			Item.transform.localPosition=Vector3.zero;
			Item.transform.localScale=Vector3.one;
			proto.new_message.SearchPlayerInfo ServerData=NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup[i];
			SetEleInfoShow(Item,1,ServerData.player_id,ServerData.player_name,string.Empty,ServerData.player_power,string.Empty);
			// This lookup relies on SetEleInfoShow having already set Icon. The sprite name is
			// read from the "icon" column of the "player_avatar" row keyed by player_icon.
			Shield_Item item = Item.GetComponent<Shield_Item>();
			item.Icon.GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getTable("player_avatar")[ServerData.player_icon.ToString()]["icon"];
		}
		parent.GetComponent<UIGrid>().repositionNow=true;
	}
	void CreatLeagueEle(GameObject parent)
	{
		GameObject Item;
		for(int i=0;i<NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count;i++)
		{
			Item =GameObject.Instantiate(AllianceItem)as GameObject;
			Item.transform.parent=parent.gameObject.transform;
			Item.transform.localPosition=Vector3.zero;
			Item.transform.localScale=Vector3.one;
			proto.new_message.SearchLeagueInfo ServerData=NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup[i];
			// Alliance rows pass 0 as power and show the leader name instead.
			SetEleInfoShow(Item,2,ServerData.league_id,ServerData.league_name
			               ,ServerData.league_tag,0,ServerData.leader_name);
			Shield_Item item = Item.GetComponent<Shield_Item>();
			item.Icon.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(ServerData.league_flag),3300);
		}
		parent.GetComponent<UIGrid>().repositionNow=true;
	}
	/// <summary>
	/// Adds a Shield_Item and connects it to the row's labels and button by child name. Type 1
	/// means a player and 2 an alliance. Any other value leaves Icon unset and calls no setShow.
	/// Rows built here get optType 2, while search rows get optType 1.
	/// </summary>
	void SetEleInfoShow(GameObject Item,int Type,ulong ID,string name,string flg,int Power,string leadName)
	{	
		Shield_Item m_shield_item=Item.AddComponent<Shield_Item>();
		m_shield_item.IDLable = Item.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
		m_shield_item.Info = Item.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
		m_shield_item.ShieldButton = Item.transform.Find ("Btn_Shield").gameObject;
		m_shield_item._id =ID;
		m_shield_item.m_name = name;
		m_shield_item.league_tag = flg;
		if(Type==1)
		{
			m_shield_item.Icon = Item.transform.Find("Icon_Head").gameObject;
			m_shield_item.blockType=1;
			m_shield_item.optType=2;
			m_shield_item.setShow(Power.ToString());
		}
		if (Type == 2)
		{
			m_shield_item.Icon =Item.transform.Find("FlagItem").gameObject;
			m_shield_item.blockType=2;
			m_shield_item.optType=2;
			m_shield_item.setShow(leadName);
		}
		m_shield_item.SetCancelShielEvent();
	}
	void Btn_returnFunc(GameObject ob)
	{
		// Re-arms the one-time request, so the next visit to the third tab fetches the block list
		// again.
		NetMgr.Instance.UINetAlliaceMsg.oneSendGetList=true;
		UIMgr.Instance.Close(EUIPage.UI_Alliance_ShieldUI);
	}
	/// <summary>
	/// Destroys every object in the list and then empties the list.
	/// </summary>
	void DestroyItem(List<GameObject> someList)
	{
		for(int i=0;i<someList.Count;i++)
		{
			GameObject.Destroy(someList[i]);
		}
		someList.Clear();
	}

	#endregion
	
	#region 
	List<proto.new_message.SearchPlayerInfo> TempPlayerGroup = new List<proto.new_message.SearchPlayerInfo>();
	List<proto.new_message.SearchLeagueInfo> TempLeagueGroup = new List<proto.new_message.SearchLeagueInfo>();
	/// <summary>
	/// Appends the latest search page to the filtered list and drops any entry whose id is already
	/// blocked. For example, a page with ids 5, 7 and 9 and a block list holding 7 adds 5 and 9.
	/// Any type other than 1 is treated as alliances. An empty page changes nothing and leaves
	/// IsSearchButtonSend set.
	/// </summary>
	void RechangeData(int type)
	{
		if (type == 1) 
		{
			if (CommonMgr.Instance.SearchPlayerInfoGroup.Count > 0) 
			{
				if (IsSearchButtonSend) {
					IsSearchButtonSend =false;
					RechangePlayerGroup.Clear ();
					// A fresh search empties the list and the grid's children, so ShieldRole sees
					// no children and builds the rows again. A page reply only appends.
					Tab_Player_grid.transform.RemoveAllChildImmediate ();
				}
				RechangePlayerGroup.AddRange (CommonMgr.Instance.SearchPlayerInfoGroup);
				for (int i = 0; i < CommonMgr.Instance.SearchPlayerInfoGroup.Count; i++) {
					proto.new_message.SearchPlayerInfo player = CommonMgr.Instance.SearchPlayerInfoGroup [i];
					for (int j = 0; j < NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count; j++) {
						if (player.player_id == NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup [j].player_id) {
							// Remove drops the first element equal to this entry, which is the
							// object just added by AddRange.
							RechangePlayerGroup.Remove (player);
						}
					}
				}
			}
		} 
		else if (CommonMgr.Instance.SearchLeagueInfoGroup.Count > 0) 
		{
			
			if (IsSearchButtonSend) 
			{
				IsSearchButtonSend =false;
				RechangeLeagueGroup.Clear ();
				Tab_Alliance_grid.transform.RemoveAllChildImmediate ();
			}
			RechangeLeagueGroup.AddRange (CommonMgr.Instance.SearchLeagueInfoGroup);
			for (int i = 0; i < CommonMgr.Instance.SearchLeagueInfoGroup.Count; i++) {
				proto.new_message.SearchLeagueInfo league = CommonMgr.Instance.SearchLeagueInfoGroup [i];
				for (int k = 0; k < NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count; k++) {
					if (league.league_id == NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup [k].league_id) {
						RechangeLeagueGroup.Remove (league);
					}
				}
			}
		}
	}
	void SearchReturn(int type) // 1----角色  2------联盟
	{
		// A reply for the tab that is not shown is ignored. For example, player results that
		// arrive after switching to the alliance tab are dropped.
		if (type != CurTab)
		{
			return;
		}
		RechangeData (type);
		AllicSearchInfoReturnFunc (type);
	}

	void AllicSearchInfoReturnFunc(int type)
	{
		// If filtering removes every result, nothing is drawn.
		if(type==1 && RechangePlayerGroup.Count>0 )
		{
			ShieldRole();
		}
		if(type==2 &&RechangeLeagueGroup.Count>0 )
		{
			ShieldAlliance();
		}
	}

	/// <summary>
	/// Backs the player rows, and the wrap index is used directly as an index into this list.
	/// </summary>
	List<proto.new_message.SearchPlayerInfo> RechangePlayerGroup = new List<proto.new_message.SearchPlayerInfo>();
	/// <summary>
	/// Builds rows only when the grid is empty: as many rows as results, up to 10. For example, 4
	/// results give 4 rows, and 25 give 10 reused rows. maxIndex is updated on every call, so
	/// appended pages extend the scroll range.
	/// </summary>
	void ShieldRole()
	{
		if (Tab_Player_grid.transform.childCount <= 0) 
		{
			GameObject Item;
			int Max = RechangePlayerGroup.Count < 10 ? RechangePlayerGroup.Count:10;
			for(int i=0;i<Max;i++)
			{
				Item =GameObject.Instantiate(PlayerItem)as GameObject;
				Item.transform.parent=Tab_Player_grid.gameObject.transform;
				Item.transform.localPosition=Vector3.zero;
				Item.transform.localScale=Vector3.one;
				ShowPlayerInfo(Item,i);
			}
			Tab_Player_grid.Reposition();
			
			m_UIWrap_tab_1.onInitializeItem = (go,index,realIndex)=>{
				ShowPlayerInfo(go,index);
				// When the row at Next_playerIndex-1 is filled, the next page is requested
				// starting at Next_playerIndex, unless IsLast_player is set. For example, with
				// Next_playerIndex 20, filling row 19 requests results from 20 onward.
				if(index == CommonMgr.Instance.Next_playerIndex-1)
				{
					if (CommonMgr.Instance.IsLast_player) {
						return;
					}
					
					CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab,saveStr,CommonMgr.Instance.Next_playerIndex,true); 
				}
				
			};
			m_UIWrap_tab_1.ReStart();
		}
		m_UIWrap_tab_1.maxIndex = RechangePlayerGroup.Count;
	}
	/// <summary>
	/// Fills one row from RechangePlayerGroup[index] and names the GameObject after the player id.
	/// The row is marked blocked if that id is in the block list. The local user's own row gets
	/// SetSelf instead of the block handler.
	/// </summary>
	void ShowPlayerInfo(GameObject playItem,int index)
	{
		Shield_Item m_shield_item=playItem.AddComponent<Shield_Item>();
		m_shield_item.Icon = playItem.transform.Find("Icon_Head").gameObject;
		m_shield_item.IDLable = playItem.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
		m_shield_item.Info = playItem.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
		m_shield_item.ShieldButton = playItem.transform.Find ("Btn_Shield").gameObject;
		m_shield_item.blockType =1;
		m_shield_item.optType =1;
		m_shield_item._id =RechangePlayerGroup[index].player_id;
		m_shield_item.m_name = RechangePlayerGroup[index].player_name;
		playItem.name=m_shield_item._id.ToString();
		m_shield_item.setShow(RechangePlayerGroup[index].player_power.ToString());
		m_shield_item.Icon.GetComponent<UISprite>().spriteName=
			ConfigMgr.Instance.getTable("player_avatar")[RechangePlayerGroup[index].player_icon.ToString()]["icon"];
		proto.new_message.SearchPlayerInfo TempPlayerInfo=RechangePlayerGroup[index];
		for(int i=0;i<NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count;i++)
		{
			if(TempPlayerInfo.player_id==NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup[i].player_id)
			{
				m_shield_item.IsShielState=true;
			}
		}
		if (TempPlayerInfo.player_id ==DataMgr.Instance.UserData.UserID) 
		{
			m_shield_item.SetSelf();
		} 
		else 
		{
			m_shield_item.SetShielEvent();
		}
	}

	#endregion
	List<proto.new_message.SearchLeagueInfo> RechangeLeagueGroup = new List<proto.new_message.SearchLeagueInfo>();
	/// <summary>
	/// Works like ShieldRole for alliances, with up to 10 reused rows and paging on
	/// Next_AlliceIndex.
	/// </summary>
	void ShieldAlliance()
	{
		if (Tab_Alliance_grid.transform.childCount <= 0) 
		{
			GameObject Item;
			int Max = RechangeLeagueGroup.Count < 10 ? RechangeLeagueGroup.Count:10;
			for(int i=0;i<Max;i++)
			{
				Item =GameObject.Instantiate(AllianceItem)as GameObject;
				Item.transform.parent=Tab_Alliance_grid.gameObject.transform;
				Item.transform.localPosition=Vector3.zero;
				Item.transform.localScale=Vector3.one;
				ShowLeagueInfo(Item,i);
			}
			Tab_Alliance_grid.Reposition();
			m_UIWrap_tab_2.onInitializeItem = (go,index,realIndex)=>{
				ShowLeagueInfo(go,index);
				if(index == CommonMgr.Instance.Next_AlliceIndex-1)
				{
					if (CommonMgr.Instance.IsLast_Allice) 
					{
						return;
					}
					
					CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab,saveStr,CommonMgr.Instance.Next_AlliceIndex,true); 
				}
				
			};
			m_UIWrap_tab_2.ReStart();
		}
		m_UIWrap_tab_2.maxIndex = RechangeLeagueGroup.Count;
	}
	/// <summary>
	/// Fills one alliance row. It compares the id with the block list and with SelfLeagueID, so the
	/// user's own alliance gets SetSelf.
	/// </summary>
	void ShowLeagueInfo(GameObject allianceitem,int index)
	{
		Shield_Item m_shield_item=allianceitem.AddComponent<Shield_Item>();
		m_shield_item.Icon = allianceitem.transform.Find("FlagItem").gameObject;
		m_shield_item.IDLable = allianceitem.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
		m_shield_item.Info = allianceitem.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
		m_shield_item.ShieldButton = allianceitem.transform.Find ("Btn_Shield").gameObject;
		m_shield_item.blockType =2;
		m_shield_item.optType =1;
		m_shield_item._id = RechangeLeagueGroup[index].league_id;
		m_shield_item.m_name = RechangeLeagueGroup[index].league_name;
		m_shield_item.league_tag = RechangeLeagueGroup[index].league_tag;
		m_shield_item.setShow(RechangeLeagueGroup[index].leader_name.ToString());
		m_shield_item.Icon.AddComponent<LeagueFlag_Item>().InitFields(
			new LeagueFlagInfo(RechangeLeagueGroup[index].league_flag),3300);
		proto.new_message.SearchLeagueInfo TempLeagueInfo = RechangeLeagueGroup[index];
		for(int i=0;i<NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count;i++)
		{
			if (TempLeagueInfo.league_id == NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup[i].league_id) 
			{
				m_shield_item.IsShielState=true;
			}
		} 
		
		if (TempLeagueInfo.league_id ==DataMgr.Instance.LeagueData.SelfLeagueID) 
		{
			m_shield_item.SetSelf();
		} 
		else 
		{
			m_shield_item.SetShielEvent();
		}
	}

	
	/// <summary>
	/// Set by the search button and cleared by RechangeData, and it tells a fresh search apart from
	/// a page being added.
	/// </summary>
	bool IsSearchButtonSend=false;
	/// <summary>
	/// Resets the paging counters of the current tab, even when the text is too short. The request
	/// starts at 0 and is sent only for three or more characters, so "ab" resets the counters and
	/// sends nothing.
	/// </summary>
	void SearchButtonFunc(GameObject ob)
	{
		if(CurTab==1)
		{
			CommonMgr.Instance.IsLast_player=false;
			CommonMgr.Instance.Next_playerIndex=0;
		}
		if (CurTab == 2)
		{
			CommonMgr.Instance.IsLast_Allice=false;
			CommonMgr.Instance.Next_AlliceIndex=0;
		}
		if (SearchInput.value.Length >= 3)
		{
			IsSearchButtonSend=true;
			saveStr =SearchInput.value;
			CommonMgr.Instance.c2s_search_player_or_league_requestEx(CurTab,saveStr,0,true);
		}
	}

	readonly string UIAssetName="Alliance_ShieldUI";
	
	private UILabel TopTitle;
	private UILabel ChargeLable;
	private UIButton Btn_return;

	
	private UIToggle Tab_a;
	private UIToggle Tab_b;
	private UIToggle Tab_c;
    private GameObject Tab_Player, Tab_Alliance, Tab_ShieldList;
	private UIGrid Tab_Player_grid, Tab_Alliance_grid;

	#region LabelHandle
	private UILabel Tab_Left;
	private UILabel Tab_Left_en;
	private UILabel Tab_center;
	private UILabel Tab_center_en;
	private UILabel Tab_right;
	private UILabel Tab_right_en;
	private UILabel search_Lable;
	private UILabel pingbi_Lable;
	#endregion
	
	private UIWrapContent m_UIWrap_tab_1;
	private UIWrapContent m_UIWrap_tab_2;
	
	private UIInput SearchInput;
    private UIButton SearchButton;

    private GameObject PlayerItem, AllianceItem;
    private FoldWidget m_foldWidget;
    private FoldTabs FoldTabs;
}
