/*
 * Shows a page for healing wounded troops or traps, chosen by the page's open data, and lets the
 * player pick how many of each kind to heal against resource costs and a time total. fillContent
 * binds the widgets, reads current resources, shows any running heal timer and then sends an
 * army-info request. The row list is built only when the EID_SetTreatArmyPan event arrives with
 * the speed bonuses. Each row's slider and input share one TreatArmyInfo, and every slider change
 * recomputes that entry's cost and time and then refreshes the resource labels and the treat
 * button. The treat button sends every selected count to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using DG.Tweening;

public class UITreatArmy : UIBase {

	private const string UIAssetName = "TreatArmyUI";
	private UIButton btn_return = null;
	private UILabel lbl_mainTitle = null;
	private GameObject isTreating = null;
	private mProgressBar isTreatingBar = null;
	private GameObject treatPanel = null;
	private UILabel lbl_treatNum = null;
	private UIGrid tPanGrid = null;
	private GameObject treatItem = null;
	private Transform resGrid = null;
	private UIButton btn_selectAll = null;
	private UIButton btn_treat = null;

	private int needSeconds = 0;
	/// <summary>
	/// Five resource keys whose indexes line up with resNum, needResNum, each entry's PreNeedRes
	/// and NeedRes, and the Res_0 to Res_4 labels, so all of these arrays must keep the same length
	/// and order.
	/// </summary>
	private string[] ResString = new string[5]{"food","wood","stone","iron","sliver"};
	private long[] resNum = new long[5];
	private long[] needResNum = new long[5];
	/// <summary>
	/// One entry per shown troop ID, holding its row object and current selection; it is rebuilt
	/// from scratch on every EID_SetTreatArmyPan event.
	/// </summary>
	private Dictionary<int, TreatArmyInfo> treatArmys = new Dictionary<int, TreatArmyInfo>();
	/// <summary>
	/// Bonuses from the event in ten-thousandths: treatSpeed divides heal time by (10000 +
	/// treatSpeed)/10000, and expendSpeed scales cost by (10000 - expendSpeed)/10000.
	/// </summary>
	private int treatSpeed = 0;
	private int expendSpeed = 0;
	private bool resEnough = true;
	private bool isSelAll = false;
	private TreatType treatType;
	/// <summary>
	/// Total wounded across every troop with any wounded, counted before rows are filtered by the
	/// building column, so it covers both troops and traps.
	/// </summary>
	private int _need_Treat = 0;

	/// <summary>
	/// Per-row state: Count is the wounded total, SelCount the chosen amount, PreNeedRes and
	/// PreNeedTime the per-unit costs from config, and NeedRes and NeedTime the totals for SelCount
	/// after bonuses.
	/// </summary>
	private class TreatArmyInfo
	{
		public int ID;
		public int Count;
		public int SelCount;
		public float[] PreNeedRes = new float[5];
		public int[] NeedRes = new int[5];
		public float PreNeedTime = 0f;
		public int NeedTime = 0;
		public GameObject tItem;
	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes (List<GameObject> gos)
	{
		base.onLoadRes (gos);
	}

	protected override void addEventListener ()
	{
		EventMgr.Instance.AddEventListener<AddSpeedData> (ECoreEventType.EID_SetTreatArmyPan, OnSetTreatPanel);
		EventMgr.Instance.AddEventListener<BarInfo> (ECoreEventType.EID_TreatArmyBarFin, OnTimeBarFinish);
	}

	protected override void fillContent ()
	{
		// InitFields must run first because it sets treatType from m_Data and binds the widgets
		// that InitResNum and SetTopInfo write to.
		InitFields ();
		InitResNum ();
		SetTopInfo ();
		TimeQueueType qType = treatType != TreatType.Trap ? TimeQueueType.Recover_Troop : TimeQueueType.Recover_Trap;
		NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, qType);
	}
	protected override void handleLanguage ()
	{
		return;
	}
	
	protected override void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener<AddSpeedData> (ECoreEventType.EID_SetTreatArmyPan, OnSetTreatPanel);
		EventMgr.Instance.RemoveEventListener<BarInfo> (ECoreEventType.EID_TreatArmyBarFin, OnTimeBarFinish);
	}
	
	protected override void afterFillContent ()
	{
	}
	
	public override void Dispose ()
	{
		btn_return = null;
		lbl_mainTitle = null;
		isTreating = null;
		isTreatingBar = null;
		treatPanel = null;
		lbl_treatNum = null;
		tPanGrid = null;
		treatItem = null;
		resGrid = null;
		btn_selectAll = null;
		ResString = null;
		resNum = null;
		needResNum = null;
		btn_treat = null;
		if (treatArmys != null) {
			treatArmys.Clear ();
		}
		treatArmys = null;
		base.Dispose ();
	}

	private void InitFields()
	{
		// m_Data is cast straight to TreatType, so the page must be opened with a TreatType value
		// as its data.
		treatType = (TreatType)m_Data;
		
		btn_return = getElement<UIButton> ("Top/Btn_Return");
		lbl_mainTitle = getElement<UILabel> ("Top/lbl_Title");
		isTreating = getChild ("Mid/IsTreating").gameObject;
		isTreatingBar = getElement<mProgressBar> (isTreating.transform, "ProgressBar");
		treatPanel = getChild ("Mid/InfoPanel").gameObject;
		lbl_treatNum = getElement<UILabel> (treatPanel.transform, "lbl_MaxNum");
		tPanGrid = getElement<UIGrid> (treatPanel.transform, "View/Grid");
		treatItem = getChild ("Mid/TreatItem").gameObject;
		resGrid = getChild ("Mid/ResList/ResGrid");
		btn_selectAll = getElement<UIButton> ("Mid/Btn_All");
		btn_treat = getElement<UIButton> ("Mid/Btn_Treat");

		lbl_mainTitle.text = treatType != TreatType.Trap ? I18N.T ("army_info_12") : I18N.T ("btn_city_15");

		UILabel tLabel = getElement<UILabel> ("Mid/Btn_All/Label");
		tLabel.text = I18N.T ("army_info_13");
		tLabel = getElement<UILabel> ("Mid/Btn_Treat/Label");
		tLabel.text = I18N.T ("army_info_14");

		setButtonClickEvent (btn_return, this, "BtnEvent_Return");
		setButtonClickEvent (btn_treat, this, "BtnEvent_TreatArmy");
		setButtonClickEvent (btn_selectAll, this, "BtnEvent_SelAll");
	}
	
	private void BtnEvent_Return()
	{
		DataMgr.Instance.CloseSpacePage ();
		Close ();
	}
	
	private void InitResNum()
	{
		// When there is no current castle, resNum stays all zero and the resource labels are left
		// unchanged.
		UserCastleInfo curCInfo = DataMgr.Instance.GetCurCastleInfo ();
		if (curCInfo != null)
		{
			for (int i = 0; i < ResString.Length; i++) {
				resNum [i] = curCInfo.GetResNum (ResString [i]);	
			}
			
			UpdateResNum ();
		}
	}
	
	private void UpdateResNum()
	{
		// Needs are summed from zero over every entry, so the totals follow the current
		// selections. Each label shows "need/have" and turns red when need exceeds have; any such
		// index clears resEnough.
		UIUsefulTool.InitLongArray (needResNum, 0);
		
		foreach (TreatArmyInfo info in treatArmys.Values) {
			for (int i = 0; i < ResString.Length; i++) {
				needResNum[i] += info.NeedRes[i];				
			}
		}
		
		UILabel tLabel = null;
		resEnough = true;
		for (int j = 0; j < ResString.Length; j++) {
			tLabel = getElement<UILabel>(resGrid, string.Format("Res_{0}/lbl_Num", j));
			tLabel.text = string.Format ("{0}/{1}", UIUsefulTool.NumberFormat(needResNum [j]), UIUsefulTool.NumberFormat(resNum [j]));
			if (needResNum [j] > resNum [j]) {
				UIUsefulTool.ChangeTextColor (tLabel, TextColor.red);
				resEnough = false;
			} else {
				UIUsefulTool.ChangeTextColor (tLabel, TextColor.white);
			}
		}
	}
	
	private void UpdataBtnTimeNum()
	{
		// With no entries both buttons are disabled. Otherwise select-all is enabled, treat is
		// enabled only when at least one unit is selected, and the label shows the sum of every
		// entry's NeedTime.
		if (treatArmys.Count > 0) {
			setButtonEnable (btn_selectAll);
			int nextArmy = 0;
			needSeconds = 0;
			foreach (TreatArmyInfo info in treatArmys.Values) {
				nextArmy += info.SelCount;
				needSeconds += info.NeedTime;
			}
			
			if (nextArmy > 0) {
				setButtonEnable(btn_treat);
			} else {
				setButtonDisable(btn_treat);
			}
			
			UILabel tLabel = getElement<UILabel> (btn_treat.transform, "lbl_time");
			tLabel.text = UIUsefulTool.FormatTimeStr (needSeconds);
		} else {
			setButtonDisable(btn_selectAll);
			setButtonDisable(btn_treat);
		}
	}
	
	private void SetTopInfo()
	{
		TimeQueueType tqType = treatType != TreatType.Trap ? TimeQueueType.Recover_Troop : TimeQueueType.Recover_Trap;
		// Only the first bar in the queue is shown. With a bar present, the progress block appears
		// and the treat panel moves down to y -34. Otherwise the block is hidden and the panel
		// sits at y 20.
		TimeQueueData tqMgr = DataMgr.Instance.GetCityTimeQueue (DataMgr.CCastleGuid, tqType);
		Dictionary<ulong, BarInfo> dict_tBars = tqMgr.UIBars;
		List<ulong> list_key = new List<ulong>(dict_tBars.Keys);
		if (list_key.Count > 0) {
			BarInfo tBar = dict_tBars [list_key [0]];
			if (tBar != null) {
				treatPanel.transform.localPosition = new Vector3(0f,-34f,0f);
				isTreating.SetActive(true);
				UILabel tLabel = getElement<UILabel>(isTreatingBar.transform, "lbl_info");
				tLabel.text = tBar.BarObj.Bar_SubText.text;
				isTreatingBar.CreatFlowTimeBar(356f, tBar, false);
				UIButton tButton = getElement<UIButton>(isTreating.transform, "Btn_Speed");
				// The speed-up page is opened for the same bar that is shown in the progress
				// block.
				tButton.onClick.Add (new EventDelegate(()=>{
					UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(tBar));
				}));
			} else {
				isTreating.SetActive(false);
				treatPanel.transform.localPosition = new Vector3(0f,20f,0f);
			}
		} else {
			isTreating.SetActive(false);
			treatPanel.transform.localPosition = new Vector3(0f,20f,0f);
		}
	}
	
	private void OnSetTreatPanel(CoreEvent<AddSpeedData> e)
	{
		treatSpeed = e.Data.TreatTimeSpeed;
		expendSpeed = e.Data.ResExpendSpeed;
		List<UserTroopInfo> troops = new List<UserTroopInfo> (DataMgr.Instance.GetCurCastleInfo ().Troops.Values);
		SetTreatPanel (troops);
	}

	private void SetTreatPanel(List<UserTroopInfo> trains)
	{
		// Old row objects are unparented before Destroy so they leave the grid at once, and
		// UpdateResNum then runs on the empty dictionary, which resets the need totals to zero.
		foreach (TreatArmyInfo old in treatArmys.Values) {
			old.tItem.transform.parent = null;
			Destroy (old.tItem);
		}
		treatArmys.Clear ();
		UpdateResNum ();
		// Sorting in place by descending ID sets the order in which rows are added to the grid.
		SortTreatArmy(trains);
		
		var tArmyInfo = ConfigMgr.Instance.getTable("fight_arms");
		EventDelegate ed = null;
		UISlider tSlider = null;
		UIInput tInput = null;
		this._need_Treat = 0;
		for (int i = 0; i < trains.Count; i++)
		{
			if(trains[i].HurtNum == 0){
				continue;
			}
			this._need_Treat += trains[i].HurtNum;
			// Troop mode skips config rows whose building column is "2", and trap mode keeps only
			// those rows.
			if(treatType == TreatType.Army && tArmyInfo[trains[i].ID.ToString()]["building"] == "2"
			   || treatType == TreatType.Trap && tArmyInfo[trains[i].ID.ToString()]["building"] != "2"){
				continue;
			}
			GameObject tItemObj = Instantiate (treatItem) as GameObject;
			tItemObj.name = trains[i].ID.ToString();
			getElement<UISprite>(tItemObj.transform, "pic").spriteName = tArmyInfo[trains[i].ID.ToString()]["icon"];
			getElement<UILabel> (tItemObj.transform, "lbl_Name").text = I18N.T(tArmyInfo [trains [i].ID.ToString()] ["key_name"]);
			getElement<UILabel> (tItemObj.transform, "lbl_num").text = string.Format ("/{0}", trains [i].HurtNum);
			getElement<UISprite>(tItemObj.transform, "pic/Rank/grade").spriteName = string.Format("Spr_LianMeng_{0}",tArmyInfo [trains [i].ID.ToString()] ["lv"]);
			
			TreatArmyInfo tInfo = new TreatArmyInfo();
			tInfo.ID = trains[i].ID;
			tInfo.Count = trains[i].HurtNum;
			tInfo.tItem = tItemObj;
			tInfo.PreNeedTime = float.Parse(tArmyInfo[trains[i].ID.ToString()]["Treatmenttime"]);
			for (int j = 0; j < ResString.Length; j++) {
				// Per-unit cost is the resource column times treatmentneeds, e.g. 50 × 0.25 = 12.5
				// per unit.
				tInfo.PreNeedRes[j] = int.Parse(tArmyInfo[trains[i].ID.ToString()][ResString[j]])*float.Parse(tArmyInfo[trains[i].ID.ToString()]["treatmentneeds"]);
			}
			
			tSlider = getElement<UISlider> (tItemObj.transform, "NumSlider");
			tInput = getElement<UIInput> (tItemObj.transform, "NumSlider/spr_Input");
			
			// Each row's slider and input get delegates bound to that row's own info, slider and
			// input. The method names are matched to the three-parameter methods below.
			ed = new EventDelegate(this, "ResSliderOnChange");
			ed.parameters[0] = new EventDelegate.Parameter(tInfo);
			ed.parameters[1] = new EventDelegate.Parameter(tSlider);
			ed.parameters[2] = new EventDelegate.Parameter(tInput);
			tSlider.onChange.Add(ed);
			
			ed = new EventDelegate(this, "InputValueOnChange");
			ed.parameters[0] = new EventDelegate.Parameter(tInfo);
			ed.parameters[1] = new EventDelegate.Parameter(tInput);
			ed.parameters[2] = new EventDelegate.Parameter(tSlider);
			tInput.onChange.Add(ed);
			
			// If an ID repeats in the troop list, the later row replaces the earlier entry in the
			// dictionary.
			if(treatArmys.ContainsKey(trains[i].ID)){
				treatArmys[trains[i].ID] = tInfo;
			}else{
				treatArmys.Add(trains[i].ID, tInfo);
			}
			
			UIUsefulTool.SetGridChild(tItemObj, tPanGrid.transform);
		}
		tPanGrid.Reposition ();
		
		// The header shows the wounded total of the rows actually shown against the castle's
		// capacity for the current mode.
		int curNum = 0;
		foreach (TreatArmyInfo info in treatArmys.Values) {
			curNum += info.Count;	
		}
		UserCastleInfo uCInfo = DataMgr.Instance.GetCurCastleInfo ();
		long maxNum = (treatType != TreatType.Trap ? uCInfo.HurtMaxNum : uCInfo.HurtTrapMaxNum);
		lbl_treatNum.text = string.Format ("{0}/{1}",curNum, maxNum);
		
		UpdataBtnTimeNum ();

//		active guide
		if (this._need_Treat == 0) {
			if(treatType == TreatType.Trap){
				DataMgr.Instance.whetherOpenSpacePage(0, "city_info_21");
			}else{
				DataMgr.Instance.whetherOpenSpacePage(0, "city_info_20");
			}
		}
	}
	
	private void InputValueOnChange(TreatArmyInfo tInfo, UIInput input, UISlider slider)
	{
		// An empty box resets the slider to 0 without touching SelCount. The slider's change
		// handler then recomputes SelCount as 0.
		if (input.value == string.Empty) {
			slider.value = 0;
			return;		
		}
		
		tInfo.SelCount = int.Parse (input.value);
		// Typed values are clamped to the wounded count, e.g. 50 typed with Count 30 becomes 30
		// and the slider becomes 1.0. Setting slider.value is what drives ResSliderOnChange to
		// recompute costs.
		if (tInfo.SelCount > tInfo.Count) {
			tInfo.SelCount = tInfo.Count;
			input.value = tInfo.Count.ToString ();
		}
		slider.value = (float)tInfo.SelCount / (float)tInfo.Count;
	}
	
	private void ResSliderOnChange(TreatArmyInfo tInfo, UISlider slider, UIInput input)
	{
		tInfo.SelCount = UIUsefulTool.ConvertFloatToInt(slider.value * tInfo.Count);
		
		// The box is not rewritten while it is empty and focused, so clearing it to type a new
		// number is not refilled with "0".
		if (!(input.value == string.Empty && input.isSelected))
		{
			input.value = tInfo.SelCount.ToString();			
		}
		
		float tempNeed = 0.0f;
		for (int i = 0; i < tInfo.PreNeedRes.Length; i++)
		{
			// Resource need is rounded up, e.g. 12.5 per unit × 10 units with expendSpeed 2000
			// gives 12.5 × 10 × 8000 / 10000 = 100.
			tempNeed = tInfo.PreNeedRes[i] * tInfo.SelCount * (10000-expendSpeed) / 10000f;
			tInfo.NeedRes[i] = Mathf.CeilToInt(tempNeed);
		}
		
		// Heal time is rounded up, e.g. 3 s per unit × 10 units with treatSpeed 5000 gives 30 ×
		// 10000 / 15000 = 20 s.
		tempNeed = (tInfo.PreNeedTime * tInfo.SelCount * 10000f) / (10000 + treatSpeed);
		tInfo.NeedTime = Mathf.CeilToInt (tempNeed);
		
		UpdateResNum ();
		UpdataBtnTimeNum ();
	}
	
	private void BtnEvent_TreatArmy()
	{
		List<UserTroopInfo> tTroop = new List<UserTroopInfo> ();
		int num = 0;
		// Only rows with a positive selection are sent, each as a UserTroopInfo whose AllNum
		// carries the selected count.
		foreach (TreatArmyInfo info in treatArmys.Values) {
			if (info.SelCount > 0) {
				UserTroopInfo temInfo = new UserTroopInfo();
				temInfo.ID = info.ID;
				temInfo.AllNum = info.SelCount;
				tTroop.Add(temInfo);
				num += temInfo.AllNum;
			}
		}

		// When the selection covers every wounded unit counted across both kinds, the wounded marker
		// is taken off the hospital (army) or the wall (traps).
		if (num >= this._need_Treat) {
//			treat all
			if (treatType == TreatType.Army) {
				CitySceneMgr.Instance.Show_Effect_BuildType(BuildingType.btype_hospital, "mainCity_plus");
			}else{
				UIMgr.Instance.Remove_Build_FX(30, "Wall_Fx");
			}
		}
		NetMgr.Instance.UINetCastleMsg.Send_Treat_Army_Resquest(DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID, tTroop, treatType);

	}
	
	private void BtnEvent_SelAll()
	{
		foreach (TreatArmyInfo info in treatArmys.Values) {
			// The first press sets every slider to 1 and the next sets them to 0. Each slider
			// change fires that row's handler, which recomputes costs and updates the buttons.
			if (!isSelAll) {
				getElement<UISlider>(info.tItem.transform, "NumSlider").value = 1;
			}else{
				getElement<UISlider>(info.tItem.transform, "NumSlider").value = 0;
			}
		}
		isSelAll = !isSelAll;
	}
	
	private void OnTimeBarFinish(CoreEvent<BarInfo> e)
	{
		// Only the bar shown in the progress block hides it. Other finished bars are ignored.
		if (isTreatingBar.Bar_Value == e.Data) {
			isTreating.SetActive (false);
			treatPanel.transform.localPosition = new Vector3(0f,20f,0f);
		}
	}

	private void SortTreatArmy(List<UserTroopInfo> trains)
	{
		UserTroopInfo temp = null;
		// A bubble sort that swaps neighbours when the left ID is smaller, giving descending IDs,
		// e.g. [3, 7, 5] becomes [7, 5, 3].
		for (int i = 0; i < trains.Count - 1; i++) {
			for (int j = 0; j < trains.Count - 1 - i; j++) {
				if (trains[j].ID < trains[j + 1].ID) {
					temp = trains[j + 1];
					trains[j + 1] = trains[j];
					trains[j] = temp;
				} 
			}
		}
	}
}
