/*
 * Shows one alliance mass from the BattleMassMessage passed as open data: a header with the
 * sponsor, target, coordinates, troop count and countdown, then a fixed list of slots. fillContent
 * runs OnInit, which caches widgets, wires the buttons and shows gold. It then runs ShowMassInfo,
 * which fills the header, starts the timers and builds the slots through CreatMassItem. Filled
 * slots are keyed by member UserID in massitemList, and every slot is kept by position in
 * itemList. UpdateMarch uses both to fill the next empty slots when an EID_Battle_Join_Mass event
 * brings new members. The pre-deploy and dissolve actions are enabled only for the sponsor, and
 * their click handlers check this again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class UIBattleMass : UIBase
{
	private readonly string UIAssetName = "Alliance_expeditionUI";
	/// <summary>
	/// Number of slots CreatMassItem instantiates, filled or empty; UpdateMarch indexes itemList
	/// within this count.
	/// </summary>
	private const int MassPit = 21;
	private UIButton close;
	private UILabel goldLabel;
	private GameObject item;
	private UITable grid;
	private UIButton attack;
	private UIButton goAttack;
	private UIButton dissolve;
	/// <summary>
	/// Maps a member's UserID to that member's slot; UpdateMarch reads its keys to skip members
	/// already shown and its count as the next empty slot index.
	/// </summary>
	private Dictionary<ulong,Transform> massitemList;
	/// <summary>
	/// Arms row template, taken from the expanded slot each time LookMarch opens one.
	/// </summary>
	private GameObject armsItem;
	/// <summary>
	/// Every instantiated slot in creation order, so index i is displayed row i+1.
	/// </summary>
	private List<Transform> itemList;       //itemList[i]包含的信息
	/// <summary>
	/// Replaced by UpdateMarch on each join event; the button closures read this field, so they
	/// always see the latest message.
	/// </summary>
	private BattleMassMessage massMessage;  //后台传回的消息
	
	public UIBattleMass() : base()
	{}
	
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", this.UIAssetName);
	}
	
	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass, UpdateMarch);
		// Removed in removeEventListener, so the gold handler does not outlive the window.
		EventSysteam.UpdateUserGold += ShowGold;
	}
	
	protected override void fillContent()
	{
		// OnInit must run first, because ShowMassInfo reads massMessage and the widgets that
		// OnInit assigns.
		OnInit(); //数据以及按钮监听初始化
		ShowMassInfo();//显示战争动员数据
	}
	
	protected override void handleLanguage()
	{}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<BattleMassMessage>(ECoreEventType.EID_Battle_Join_Mass,UpdateMarch);
		EventSysteam.UpdateUserGold -= ShowGold;
	}
	
	protected override void afterFillContent()
	{}
	
	public override void Dispose()
	{
		base.Dispose();
	}
	#region 方法

	/// <summary>
	/// 数据以及按钮监听初始化
	/// </summary>
	private void OnInit()
	{
		// New collections on each fill, so slots from an earlier fill are not carried over.
		massitemList = new Dictionary<ulong, Transform>();
		itemList = new List<Transform>();
		// The rest of the window dereferences this without a null check, so the window must be
		// opened with a BattleMassMessage.
		massMessage = m_Data as BattleMassMessage;
		
		close = getElement<UIButton>("Top_title/Btn_Return");//关闭按钮
		goldLabel = getElement<UILabel>("Top_title/Btn_Charge/Label");//显示金币
		item = getElement<Transform>("Item").gameObject;//具体战争动员内容Item
		grid = getElement<UITable>("Drag_panel/Grid");//grid表格
		attack = getElement<UIButton>("Top_info/Info/Btn_attack");
		goAttack = getElement<UIButton>("Top_info/Info/Btn_go");
		dissolve = getElement<UIButton>("Bottom_Btn/Btn_dissolution");
		
		close.onClick.Add(new EventDelegate(() => {
			BattleMassDataMgr.Instance.ItemBattleMass = new JoinBattleMass();//强制刷新
			Close();//关闭UI
		}));
		
		ShowKey();
		
		// Only the sponsor can add advance troops; the click handler repeats the check and shows
		// prompt_info_6 to anyone else.
		attack.isEnabled = massMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserID;//添加预先上阵部队;
		attack.onClick.Add(new EventDelegate(() => {
			
			if(massMessage.massRoleInfo.userId != DataMgr.Instance.UserData.UserID)
			{
				UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_6"));
				return;
			}
			// The mode is stored on the data manager before the member item page opens with the
			// same message.
			BattleMassDataMgr.Instance.MassItemType = MassItemType.AdvanceAttack;//添加预先上阵部队;
			UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_User_Item, massMessage);//打开我要加入
		}));
		
		goAttack.onClick.Add(new EventDelegate(() => {
			// Jumps to the sponsor's kingdom and grid, then closes both this window and the
			// alliance war page.
			UnityEngineExtends.Click_Btn_GotoTar((uint)massMessage.massRoleInfo.kingdom,massMessage.massRoleInfo.gridX,massMessage.massRoleInfo.gridY,true);
			Close();
			UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
		}));
		
		dissolve.isEnabled = massMessage.massRoleInfo.userId == DataMgr.Instance.UserData.UserID;//添加解散部队;
		dissolve.onClick.Add(new EventDelegate(() => {
			if(massMessage.massRoleInfo.userId != DataMgr.Instance.UserData.UserID)
			{
				UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_7"));
				return;
			}
			// The dialog result goes to DissolveMas.
			UIMgr.Instance.PopupDialog(DissolveMas,I18N.T("mass_43"),I18N.T("research_17"),I18N.T("research_16"),I18N.T("mass_44"));
		}));
		
		// The argument is ignored because ShowGold reads the current gold from UserData, so the
		// same method also serves the UpdateUserGold event.
		ShowGold(0);
	}
	/// <summary>
	/// 显示钻石数据
	/// </summary>
	/// <param name="gold">Gold.</param>
	private void ShowGold(int gold)
	{
		// N0 adds the culture's group separator without decimals, e.g. 1234567 becomes "1,234,567"
		// in English.
		goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
	}
	
	private void DissolveMas(int ret)
	{
		// Only result 1 sends the dissolve request; any other result does nothing.
		if(ret == 1)
		{
			BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.DissolveMass,(uint)massMessage.massId,0);
		}
	}
	
	/// <summary>
	/// 显示固定
	/// </summary>
	private void ShowKey()
	{
		// Runs before CreatMassItem clones the Item template, so the texts set on Item's labels
		// here are copied into every slot.
		UILabel labelTemp = getElement<UILabel>("Top_title/Bg/lbl_Title");
		labelTemp.text = I18N.T("mass_13");
		
		labelTemp = getElement<UILabel>("Top_info/Info/Top/Lbl_Assembly");
		labelTemp.text = I18N.T("mass_14");
		
		labelTemp = getElement<UILabel>("Top_info/Info/Lbl_target");
		labelTemp.text = I18N.T("mass_15");
		
		labelTemp = getElement<UILabel>("Top_info/Info/Lbl_city");
		labelTemp.text = I18N.T("mass_16");
		
		labelTemp = getElement<UILabel>("Top_info/Info/Btn_attack/Lbl");
		labelTemp.text = I18N.T("mass_18");
		
		labelTemp = getElement<UILabel>("Top_info/Info/Btn_go/Lbl");
		labelTemp.text = I18N.T("mass_19");
		
		labelTemp = getElement<UILabel>("Item/Btn_join/Lbl_join");
		labelTemp.text = I18N.T("mass_27");
		
		labelTemp = getElement<UILabel>("Bottom_Btn/Btn_dissolution/Lbl_War");
		labelTemp.text = I18N.T("mass_28");
		
		labelTemp = getElement<UILabel>("Item/massInfo/tools/Lbl_coordinate");
		labelTemp.text = I18N.T("mass_24");
		
		labelTemp = getElement<UILabel>("Mid_title/Lbl_Field");
		labelTemp.text = I18N.T("mass_20");
		
		labelTemp = getElement<UILabel>("Mid_title/Lbl_Member");
		labelTemp.text = I18N.T("mass_21");
		
		labelTemp = getElement<UILabel>("Mid_title/Lbl_State");
		labelTemp.text = I18N.T("mass_22");
	}
	/// <summary>
	/// 显示战争动员数据
	/// </summary>
	private void ShowMassInfo()
	{
		UISlider massBar = getElement<UISlider>("Top_info/Info/Bar_right/Bar_right");
		
		
		UILabel massSponsor = getElement<UILabel>("Top_info/Info/Top/Lbl_name");
		massSponsor.text = massMessage.massRoleInfo.name;
		
		massSponsor = getElement<UILabel>("Top_info/Info/Lbl_targetName");
		// Prefixes the league flag in brackets, e.g. flag "ABC" and name "Bob" give "(ABC)Bob"; an
		// empty flag gives just "Bob".
		massSponsor.text = string.Format("{0}{1}",string.IsNullOrEmpty(massMessage.beMassRoleInfo.leagueFlag) ? "" : string.Format("({0})",massMessage.beMassRoleInfo.leagueFlag),massMessage.beMassRoleInfo.name);
		
		massSponsor = getElement<UILabel>("Top_info/Info/Lbl_cityname");
		massSponsor.text = massMessage.beMassRoleInfo.cityName;
		
		massSponsor = getElement<UILabel>("Top_info/Info/Lbl_coordinate");
		// [u] is NGUI underline markup marking the coordinate as clickable; the click jumps to the
		// target and closes both windows.
		massSponsor.text = string.Format("[u]K:{0}X:{1}Y:{2}[/u]",massMessage.beMassRoleInfo.kingdom,massMessage.beMassRoleInfo.gridX,massMessage.beMassRoleInfo.gridY);
		UIEventListener.Get(massSponsor.gameObject).onClick = (GameObject go) => { 
				UnityEngineExtends.Click_Btn_GotoTar((uint)massMessage.beMassRoleInfo.kingdom,massMessage.beMassRoleInfo.gridX,massMessage.beMassRoleInfo.gridY,true);
				Close();
				UIMgr.Instance.Close(EUIPage.UI_Alliance_war);
		};
		
		massSponsor = getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num");//部队数 bar左侧lbl
		// Shows current and allowed troops, e.g. 1500 of 3000 becomes "1,500/3,000".
		massSponsor.text = string.Format("{0:N0}/{1:N0}",massMessage.currentArms,massMessage.armsAllow);

		massSponsor = getElement<UILabel>("Top_info/Info/Bar_right/Lbl_num");
		// Elapsed fraction, e.g. total 600 and left 150 give 0.75; the tween then fills to 1 over
		// leftTimer seconds, so it ends with the countdown.
		massBar.value = (massMessage.totalTimer - massMessage.leftTimer) * 1.0f / massMessage.totalTimer;//添加进度条
		DOTween.To(()=> massBar.value,
		          x=> massBar.value = x,
		          1.0f,
		          massMessage.leftTimer
		          );
		// Mirrors the countdown on the data manager; the tick below keeps its leftTimer in step.
		BattleMassDataMgr.Instance.JoinBattleMassTimer = new JoinBattleMassTimer(){
			leftTimer = massMessage.leftTimer,
			totalTimer = massMessage.totalTimer
		};
		int marchTime = massMessage.leftTimer;
		// Each tick shows the remaining seconds and then decrements the local copy; the callback
		// returns false once it reaches 0 or the label is gone.
		TimerMgr.Instance.AddTimer(
				() =>
		        {
					// Unity's overloaded == makes a destroyed label compare equal to null, so the
					// tick ends after the window is destroyed.
					if (marchTime <= 0 || massSponsor == null)
					{
						return false;
					}
					
					massSponsor.text = UIUsefulTool.FormatTimeStr(marchTime);
					marchTime --;
					
					BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer = marchTime;
					return true;
				}, 0f, 1f, 0f);

		CreatMassItem();
	}
	/// <summary>
	/// 创建item
	/// </summary>
	private void CreatMassItem()
	{
		for (int i = 0; i < MassPit; i++)
		{
			
			GameObject markObj = Instantiate(item) as GameObject;
			// A failed clone returns from the whole method, which skips grid.Reposition.
			if (markObj == null) return;
			
			Transform massInfo = markObj.transform.Find("massInfo");
			UIButton massJoinBtn = getElement<UIButton>(markObj.transform,"Btn_join");
			
			// With 3 marches, slots 0–2 show members and slots 3–20 show the join button.
			if(massMessage.massMarch == null || i >= massMessage.massMarch.Count)
			{
				massInfo.gameObject.SetActive(false);
				massJoinBtn.gameObject.SetActive(true);
				massJoinBtn.onClick.Add(new EventDelegate(() => {
					
					// Checked at click time against the current message: an existing member gets
					// prompt_info_8, and a full mass gets mass_46.
					if(massMessage.massMarch != null && massMessage.massMarch.FindIndex(
				        x => x.UserID == DataMgr.Instance.UserData.UserID
			        ) >= 0)
					{
						UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_8"));
						return;
					}
					
					if(massMessage.currentArms >= massMessage.armsAllow)
					{
						UIMgr.Instance.AddMainUINotify(I18N.T("mass_46"));
						return;
					}
					// Asks for the remaining capacity, e.g. allowed 3000 and current 1800 give
					// 1200, marching to the sponsor's position.
					march_pre_info preintlMesg = new march_pre_info{ m_type = march_Type.march_massing_go ,
						m_Count = massMessage.armsAllow - massMessage.currentArms , 
						KindomId = (uint)massMessage.massRoleInfo.kingdom ,
						Pos_X = massMessage.massRoleInfo.gridX ,
						Pos_Y = massMessage.massRoleInfo.gridY
					};

					NetMgr.Instance.UINetCastleMsg.Send_Get_BuffInfo_Request(DataMgr.CCastleGuid,0,1);

					//检查队列并且消息提示
					if (DataMgr.Instance.GetCurCastleInfo().GetTimeQueue(TimeQueueType.March).HasOverMaxNum())
					{
						UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),I18N.T("research_16"),I18N.T("prompt_info_60"));
						
					}
					else
					{
						UIMgr.Instance.Open(EUIPage.UI_marchPrepare,preintlMesg);
					}
				}));
				
			}
			else
			{
				massInfo.gameObject.SetActive(true);
				massJoinBtn.gameObject.SetActive(false);
				ShowMarch(massMessage.massMarch[i],massInfo,i + 1);
				// Keyed by UserID so that UpdateMarch skips this member later.
				massitemList[massMessage.massMarch[i].UserID] = markObj.transform;
			}
			
			// The Split stays hidden until LookMarch expands the slot.
			Transform split = getElement<Transform>(markObj.transform,"Split");
			split.gameObject.SetActive(false);
			itemList.Add(markObj.transform);
			markObj.transform.SetParent(grid.transform,false);
			
		}
		// Lays out the table once, after all slots are parented.
		grid.Reposition();
	}
	
	/// <summary>
	/// 显示每个部队
	/// </summary>
	private void ShowMarch(marchinfo march,Transform massInfo,int order)
	{
		// order is the 1-based slot number.
		UILabel orderLabel = getElement<UILabel>(massInfo,"Lbl_order");//顺序
		orderLabel.text = order.ToString();
		
		orderLabel = getElement<UILabel>(massInfo,"Lbl_name");//用户名字
		// The tag comes from the local user's league info, not from the march.
		orderLabel.text = string.Format("({0}){1}",DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueTag,march.UserName);
		
		orderLabel = getElement<UILabel>(massInfo,"Lbl_Dispatch");//发兵数量
		int count = 0;
		// Sums troops over all arms, e.g. counts 100 and 250 give 350.
		for (int i = 0; i < march.Alist.Count; i++)
		{
			count += march.Alist[i].ACount;
		}
		orderLabel.text = string.Format("{1}:{0}",count,I18N.T("mass_23"));
		
		Transform tools = getElement<Transform>(massInfo,"tools");//工作区
		UISlider barSlider = getElement<UISlider>(massInfo,"Bar_right");//bar

		tools.gameObject.SetActive(false);
		barSlider.gameObject.SetActive(false);
		
		UIToggle openToggle = getElement<UIToggle>(tools,"Btn_Open");
		// Resolves LookMarch by name and fills its three arguments in order, so any change to its
		// signature must be mirrored here.
		EventDelegate openTogleDelegate = new EventDelegate(this,"LookMarch");//展开收起
		openTogleDelegate.parameters[0] = new EventDelegate.Parameter(massInfo);
		openTogleDelegate.parameters[1] = new EventDelegate.Parameter(openToggle);
		openTogleDelegate.parameters[2] = new EventDelegate.Parameter(march.Alist);//army info

		openToggle.onChange.Add(openTogleDelegate);
		
		// A click anywhere on the slot flips the toggle, whose onChange calls LookMarch.
		UIEventListener.Get(massInfo.parent.gameObject).onClick = (GameObject go) =>
		{
			openToggle.value = !openToggle.value;
		};
		
		// A stationed march shows its tools at once and no bar or timer.
		if(march.MType == march_Type.march_massing_stay)
		{
			tools.gameObject.SetActive(true);//观察战场
			return;
		}
		
		barSlider.gameObject.SetActive(true);
		// Same elapsed fraction as the header bar; the tween fills to 1 over total_time seconds.
		barSlider.value =(march.total_time - march.left_time) * 1.0f / march.total_time;
		DOTween.To(()=> barSlider.value,
		           x=> barSlider.value = x,
		           1.0f,
		           march.total_time);
		
		orderLabel = getElement<UILabel>(barSlider.transform,"Lbl_num");
		int marchTime = march.left_time;
		TimerMgr.Instance.AddTimer(
				() =>
		        {
					// When the countdown ends while the label still exists, the bar is swapped for
					// the tools.
					if (marchTime <= 0 || orderLabel==null)
					{
						if(orderLabel != null)
						{
						tools.gameObject.SetActive(true);
						barSlider.gameObject.SetActive(false);
						}
						return false;
					}
					
					orderLabel.text = UIUsefulTool.FormatTimeStr(marchTime);
					marchTime --;
					return true;
				}, 0f, 1f, 0f);
		
	}

	private void LookMarch(Transform items,UIToggle open,List<Army_Info> alist)
	{
		// Expanding clones one row per Army_Info and anchors the slot's bottom to the last row;
		// collapsing re-anchors it to Split. Both cases finish by relaying out the tables.
		UITable armsTable = getElement<UITable>(items,"armsTable");
		UIWidget widight;
		Transform split = getElement<Transform>(items.parent,"Split");
		widight = items.parent.GetComponent<UIWidget>();
		
		if(open.value)
		{
			split.gameObject.SetActive(true);
			
			armsItem = getElement<Transform>(items,"arms").gameObject;
			
			if(alist != null)
			{
				for (int i = 0; i < alist.Count; i++)
				{
					GameObject armsObj = Instantiate(armsItem) as GameObject;//兵种
					UILabel ArmsNameLabel = getElement<UILabel>(armsObj.transform,"Lbl_arms");//名字
					// The arm's key_name is looked up by AID in fight_arms and then translated.
					ArmsNameLabel.text = I18N.T( ConfigMgr.Instance.getValue(alist[i].AID,"key_name","fight_arms" ) );
					ArmsNameLabel = getElement<UILabel>(armsObj.transform,"Lbl_num");//数量
					ArmsNameLabel.text = alist[i].ACount.ToString();
					armsObj.SetActive(true);
					armsObj.transform.SetParent(armsTable.transform,false);
					widight.bottomAnchor.target = armsObj.transform;
				}
				// Extends the slot by 40 per row, e.g. 3 arms give -120.
				widight.bottomAnchor.absolute = - 40 * alist.Count;
			}
			open.transform.localRotation = Quaternion.identity;
		}
		else
		{
			// Expanding again clones rows from alist, so the table is emptied here first.
			armsTable.transform.RemoveAllChild();
			widight.bottomAnchor.target = split;
			widight.bottomAnchor.absolute = -8;
			// The 90° turn marks the collapsed state; identity marks expanded.
			open.transform.localRotation = Quaternion.Euler(0,0,90);
			split.gameObject.SetActive(false);
		}
		
		// Anchors are updated before both tables reposition, so the grid uses the slot's new
		// height.
		widight.UpdateAnchors();
		armsTable.Reposition();
		grid.Reposition();
	}


	#endregion

	/// <summary>
	/// 更新部队信息
	/// </summary>
	/// <param name="data">Data.</param>
	private void UpdateMarch(CoreEvent<BattleMassMessage> data)
	{
		// Events without a payload are ignored.
		if(data.Data == null)
		{
			return;
		}
		massMessage = data.Data;
		//更新左侧信息
		UILabel labelTemp = getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num");
		labelTemp.text = string.Format("{0:N0}/{1:N0}",massMessage.currentArms,massMessage.armsAllow);
		
		// Slots fill from the front, so the count of filled slots is the index of the next empty
		// one.
		int itemIndex = massitemList.Count;
		for (int i = 0; i < massMessage.massMarch.Count; i++) 
		{
			// Only members not yet shown, and never the sponsor, get a slot. E.g. with 3 shown and
			// 2 new members, slots 3 and 4 become rows 4 and 5.
			if(!massitemList.ContainsKey(massMessage.massMarch[i].UserID) && massMessage.massMarch[i].UserID != massMessage.massRoleInfo.userId)
			{
				Transform go = itemList[itemIndex];
				Transform massInfo = go.transform.Find("massInfo");
				UIButton massJoinBtn = getElement<UIButton>(go.transform,"Btn_join");
				massInfo.gameObject.SetActive(true);
				massJoinBtn.gameObject.SetActive(false);
				ShowMarch(massMessage.massMarch[i],massInfo,itemIndex+1);
				massitemList[massMessage.massMarch[i].UserID] = go;
				itemIndex++;
			}
		}
	}
}
