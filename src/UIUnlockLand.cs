/*
 * Shows the popup for unlocking the next land tile of the current castle. fillContent binds the
 * widgets, works out the next land index from the castle's unlocked count, and shows either the
 * running unlock timer or a start button. It then asks the server for the cost of the immediate
 * option. The EID_ImmediateUnlock reply fills in the gold cost and time and routes the immediate
 * button either to an instant-finish request or to a purchase popup when gold is short. The
 * EID_UnlockLandFinished event closes the page. A separate finish popup lists the unlocked tile's
 * gains, and its button sends the reward request.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

//解地(未来城区解锁)
public class UIUnlockLand : UIBase {

	private const string UIAssetName = "UnlockLandUI";
	/// <summary>
	/// Length passed to CreatFlowTimeBar for the unlock timer.
	/// </summary>
	private const int barMaxLength = 338;

	private GameObject UnlockPop = null;
	private UILabel up_Title = null;
	private GameObject up_BtnClose = null;
	private GameObject up_Unlocking = null;
	private UIButton upuk_BtnImmed = null;
	private UILabel upuk_BtnImmed_Lable = null;
	private UIButton upuk_BtnClear = null;
	private mProgressBar up_Timebar = null;

	private GameObject FinishPop = null;
	private UILabel fp_CityInfo = null;
	private UILabel fp_PopuNum = null;
	private UILabel fp_PowNum = null;
	private UIButton fp_BtnGet = null;

	/// <summary>
	/// The next land index is the unlocked count plus one. It is sent in the cost request and the
	/// instant-finish request.
	/// </summary>
	private int LockedIndex = 0;

	public override void Open(UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes (List<GameObject> gos)
	{
		base.onLoadRes (gos);
	}

	protected override void addEventListener ()
	{
		EventMgr.Instance.AddEventListener<BarInfo> (ECoreEventType.EID_UnlockLandFinished, TimeBarFinish);
		EventMgr.Instance.AddEventListener<ImmediateData> (ECoreEventType.EID_ImmediateUnlock, SetImmediateData);

	}
	protected override void fillContent ()
	{
		InitUnlockFields ();
		// ShowUnlockPanel must run before the request because it sets LockedIndex. Without a
		// castle, the request goes out with LockedIndex 0.
		ShowUnlockPanel ();
		NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request (DataMgr.CCastleGuid, TimeQueueType.UnlockLand, LockedIndex, DataMgr.Instance.CSGridInfo.CityLandID);
	}
	protected override void handleLanguage ()
	{
		return;
	}
	
	protected override void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener<BarInfo> (ECoreEventType.EID_UnlockLandFinished, TimeBarFinish);
		EventMgr.Instance.RemoveEventListener<ImmediateData> (ECoreEventType.EID_ImmediateUnlock, SetImmediateData);
	}
	
	protected override void afterFillContent ()
	{
	}
	
	public override void Dispose ()
	{
		if (up_Timebar != null) {
			// The running bar is stopped before its reference is dropped.
			up_Timebar.StopMoveBar ();		
		}
		UnlockPop = null;
		up_Title = null;
		up_BtnClose = null;
		up_Unlocking = null;
		upuk_BtnImmed = null;
		upuk_BtnClear = null;
		up_Timebar = null;
		FinishPop = null;
		fp_CityInfo = null;
		fp_PopuNum = null;
		fp_PowNum = null;
		fp_BtnGet = null;
		base.Dispose ();
	}

	private void InitUnlockFields()
	{
		UnlockPop = getChild ("UnlockPop").gameObject;
		up_Title = getElement<UILabel> (UnlockPop.transform, "lbl_title");
		up_BtnClose = getChild ("BlackBg").gameObject;
		up_Unlocking = UnlockPop.transform.FindChild ("UnLocking").gameObject;
		upuk_BtnImmed = getElement<UIButton> (UnlockPop.transform, "btn_Immed");
		upuk_BtnClear = getElement<UIButton> (UnlockPop.transform, "btn_clear");
		UILabel tLabel = getElement<UILabel> (upuk_BtnImmed.transform, "Label");
		tLabel.text = I18N.T ("land_info_2");

		UIEventListener.Get (up_BtnClose).onClick = BtnEventClose;
	}

	private void InitFinishFields()
	{
		FinishPop = getChild ("FinishPop").gameObject;
		fp_CityInfo = getElement<UILabel> (FinishPop.transform, "lbl_citylName");
		fp_PopuNum = getElement<UILabel> (FinishPop.transform, "lbl_PopNum");
		fp_PowNum = getElement<UILabel> (FinishPop.transform, "lbl_PowNum");
		fp_BtnGet = getElement<UIButton> (FinishPop.transform, "btn_Get");
	}

	private void BtnEventClose(GameObject ob)
	{
		Close ();
	}

	private void ShowUnlockPanel()
	{
		UserCastleInfo _castleInfo = DataMgr.Instance.GetCurCastleInfo ();
		if (_castleInfo == null) {
			return;			
		}
		LockedIndex = _castleInfo.GetUnlockedLandNum () + 1;
		// Displayed number is LockedIndex minus 13, e.g. 15 unlocked lands give LockedIndex 16 and
		// show 3.
		up_Title.text = string.Format (I18N.T ("tile_info_1"), LockedIndex - 13);
		getElement<UILabel> (up_Unlocking.transform, "lbl_Title").text = string.Format (I18N.T ("tile_info_2"), LockedIndex - 13);
		UnlockPop.SetActive (true);
		// With a running unlock bar, the static time label is hidden and the clear button just
		// closes the page. With none, that button starts the unlock instead.
		if (_castleInfo.GetTimeQueue (TimeQueueType.UnlockLand).UIBars.Count > 0) {
			getChild(UnlockPop.transform, "lbl_UnlockTime").gameObject.SetActive(false);
			int landID = DataMgr.Instance.GetCityUnlockingLandID (DataMgr.CCastleGuid);
			BarInfo tBar = DataMgr.Instance.GetCityTimeBarInfo (DataMgr.CCastleGuid, TimeQueueType.UnlockLand, (ulong)landID);
			if (tBar != null) {
				up_Unlocking.SetActive(true);
				// The timer component is added only when the bar carries LandInfo, so up_Timebar
				// can stay null while unlocking.
				if (tBar.LandInfo != null) {
					up_Timebar = getChild(up_Unlocking.transform, "TimeBar").gameObject.AddComponent<mProgressBar> ();
					up_Timebar.Bar_Block = getElement<UISprite>(up_Timebar.transform, "Bar");
					up_Timebar.Bar_MainText = getElement<UILabel>(up_Timebar.transform, "lbl_Time");
					up_Timebar.CreatFlowTimeBar(barMaxLength, tBar, false);
				}
				getElement<UILabel> (upuk_BtnClear.transform, "Label").text = I18N.T ("research_16");
				setButtonClickEvent(upuk_BtnClear, this, "BtnEventClose");
			}
		} else {
			up_Unlocking.SetActive(false);
			getElement<UILabel> (upuk_BtnClear.transform, "Label").text = I18N.T ("tile_info_3");
			setButtonClickEvent(upuk_BtnClear, this, "BtnEventStartUnLock");
		}
	}

	private void BtnEventStartUnLock()
	{
		NetMgr.Instance.UINetCastleMsg.Send_UnlockLand_Request (DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID);
	}

	private void ShowFinishPanel()
	{
		UserCastleInfo _castleInfo = DataMgr.Instance.GetCurCastleInfo ();
		if (_castleInfo != null) {
			int landID = DataMgr.Instance.GetCityUnlockingLandID (_castleInfo.GUID);
			CitySceneMgr.Instance.MainCamMoveToLand(landID);
			// The reward values are read from the city_tile config for the index after the current
			// unlocked count.
			this.LockedIndex = _castleInfo.GetUnlockedLandNum () + 1;
			fp_CityInfo.text = string.Format (I18N.T ("tile_info_7"), _castleInfo.Name, LockedIndex - 13);
			fp_PopuNum.text = string.Format (I18N.T ("tile_info_8"), ConfigMgr.Instance.getValue (LockedIndex, "peopleadd", "city_tile"));
			fp_PowNum.text = string.Format (I18N.T ("tile_info_9"), ConfigMgr.Instance.getValue (LockedIndex, "poweradd", "city_tile"));
			setButtonClickEvent(fp_BtnGet, this, "BtnEventGetReward");
			FinishPop.SetActive (true);
		}
	}

	private void BtnEventGetReward()
	{
		int landID = DataMgr.Instance.GetCityUnlockingLandID (DataMgr.CCastleGuid);
		NetMgr.Instance.UINetCastleMsg.Send_UnlockReward_Request (DataMgr.CCastleGuid, landID);
		Close ();
	}

	private void TimeBarFinish(CoreEvent<BarInfo> e)
	{
		Close ();
	}

	private void SetImmediateData(CoreEvent<ImmediateData> e)
	{
		getElement<UILabel> (upuk_BtnImmed.transform, "Lbl_goldNum").text = e.Data.NeedGold.ToString("N0");
		// Existing handlers are cleared first so repeated cost events do not stack extra click
		// actions.
		upuk_BtnImmed.onClick.Clear ();
		// When the cost exceeds the player's gold, the amount turns red and the button opens the
		// purchase popup instead of finishing.
		if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold) {
			getElement<UILabel> (upuk_BtnImmed.transform, "Lbl_goldNum").color = Color.red;	
			setButtonClickEvent(upuk_BtnImmed, this, "OpenTips");
		} else {
			setButtonClickEvent(upuk_BtnImmed, this, "BtnEventImmedFinish");
		}
 
		UILabel labelTime = getChild(UnlockPop.transform, "lbl_UnlockTime").GetComponent<UILabel>();
		// The time label is shown again only when no live timer is displayed.
		if(up_Timebar == null){
			labelTime.gameObject.SetActive(true);
		}
		labelTime.text = string.Format (I18N.T ("tile_info_8"), UIUsefulTool.FormatTimeStr (e.Data.NeedTime));
   	}

	private void BtnEventImmedFinish()
	{
		int landID = DataMgr.Instance.GetCityUnlockingLandID (DataMgr.CCastleGuid);
		// A zero unlocking-land ID falls back to the grid's land ID with no camera move. Otherwise
		// the camera moves to that land before the request is sent.
		if(landID == 0){
			landID = DataMgr.Instance.CSGridInfo.CityLandID;
		}else{
			CitySceneMgr.Instance.MainCamMoveToLand(landID);
		}
		NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request (DataMgr.CCastleGuid, TimeQueueType.UnlockLand, LockedIndex, landID);
	}

	private void OpenTips()
	{
		UIMgr.Instance.Open (EUIPage.UI_first_chargepacks_pop);
	}
}
