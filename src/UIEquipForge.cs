/*
 * Lists the forgeable equipment suits and shows the castle's running equipment-making timer with a
 * speed-up button. OnInit collects the UI elements and hides the timer bar. CreateSuitItem then
 * sets up the bar and clones one entry per suit marked for display, each with an owned-count label
 * kept in SuiteNum. Events drive the rest: an equip-creation operation rebuilds the bar and
 * recounts, a finished time bar hides it, a speed refresh restarts the slider tween, and a refresh
 * of the speed-up page restores the render queue changed before opening that page.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class UIEquipForge : UIBase
{
	#region UI资源加载
	private readonly string UIAssetName = "Forging_EquippedUI";
	public override void Open ( UIData uidata, object data = null )
	{
		base.Open ( uidata, data );
		AssetsMgr.Instance.GetAsset ( onLoadRes, "ui.ab", UIAssetName );
	}

	protected override void onLoadRes ( List<GameObject> gos )
	{
		base.onLoadRes ( gos );
	}

	protected override void addEventListener ()
	{
		EventMgr.Instance.AddEventListener<BarInfo> ( ECoreEventType.EID_FinishedTimeBar, BarFinishedClose );
		EventMgr.Instance.AddEventListener<EquipOperationType> ( ECoreEventType.EID_Operation_Equip, FinishBar );
		EventMgr.Instance.AddEventListener<int> ( ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar );
		EventMgr.Instance.AddEventListener<EUIPage> ( ECoreEventType.EID_Refresh_UI, OnRefreshEffect );
	}

	protected override void fillContent ()
	{
		OnInit ();
	}

	protected override void handleLanguage ()
	{
	}

	protected override void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener<BarInfo> ( ECoreEventType.EID_FinishedTimeBar, BarFinishedClose );
		EventMgr.Instance.RemoveEventListener<EquipOperationType> ( ECoreEventType.EID_Operation_Equip, FinishBar );
		EventMgr.Instance.RemoveEventListener<int> ( ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar );
		EventMgr.Instance.RemoveEventListener<EUIPage> ( ECoreEventType.EID_Refresh_UI, OnRefreshEffect );
	}

	protected override void afterFillContent ()
	{
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
	#endregion

	#region 数据
	public int equipId = 10201;
	Transform suitItem;
	UITable grid;
	UIScrollView view;
	Transform bar;
	Transform mask;
	mProgressBar progressBar;
	UISlider slider;
	UIButton addSpeed;
	UILabel timer;
	Tween barTween;
	Dictionary<string, UILabel> SuiteNum;
	#endregion

	void OnInit ()
	{
		getElement<UILabel> ( "Title/lbl_Title" ).text = I18N.T ( "forge_7" );
		SuiteNum = new Dictionary<string, UILabel> ();
		suitItem = getElement<Transform> ( "Item" );
		grid = getElement<UITable> ( "DragPanel/Panel/Grid" );
		view = getElement<UIScrollView> ( "DragPanel/Panel" );
		bar = getElement<Transform> ( "Upper/bar" );
		mask = getElement<Transform> ( "Upper/Forging" );
		slider = getElement<UISlider> ( bar, "ProgressBar" );
		addSpeed = getElement<UIButton> ( bar, "Btn_speed" );
		timer = getElement<UILabel> ( bar, "ProgressBar/lbl_Time" );
		// Render queue 4500 is the starting value here. The speed-up button lowers it to 3000, and
		// OnRefreshEffect sets it back.
		getElement<Transform> ( "Upper" ).SetMaterialRenderQueue ( 4500 );
		// Bar and mask start hidden, and SetBar shows them only when a queue entry exists.
		bar.gameObject.SetActive ( false );
		mask.gameObject.SetActive ( false );
		UIEventListener.Get ( getElement<Transform> ( "Title/btn_Close" ).gameObject ).onClick = ( go ) => {
			Close ();
		};
		CreateSuitItem ();
	}

	void CreateSuitItem ()
	{
		//起重装备制造进度条
		SetBar ();
		//锻造装备列表
		var suiteList = new List<string> ( ForgeDataMgr.Instance.suitBonusTab.Keys );
		for ( int i = 0, length = suiteList.Count; i < length; i++ ) {
			string suitId = suiteList [ i ];
			// Only suits whose show column starts with 1 get an entry. The others get no label in
			// SuiteNum, so FinishBar skips them.
			if ( !ForgeDataMgr.Instance.suitBonusTab [ suitId ] [ "show" ].StartsWith ( "1" ) ) {
				continue;
			}
			var suitObj = UnityEngine.Object.Instantiate ( suitItem ) as Transform;
			UILabel lbl = getElement<UILabel> ( suitObj, "lbl_PName" );
			lbl.text = I18N.T ( ForgeDataMgr.Instance.suitBonusTab [ suitId ] [ "name" ] );
			lbl = getElement<UILabel> ( suitObj, "lbl_HelpInfo" );
			lbl.text = string.Format ( I18N.T ( "suit_main_0" ), I18N.T ( ForgeDataMgr.Instance.suitBonusTab [ suitId ] [ "key" ] ) );
			UISprite sp = getElement<UISprite> ( suitObj, "spr_icon2/Sprite" );
			sp.spriteName = ForgeDataMgr.Instance.suitBonusTab [ suitId ] [ "icon" ];
			lbl = getElement<UILabel> ( suitObj, "Tips/Label" );
			lbl.text = GetSuiteNum ( suitId ).ToString ();
			// The count label is kept by suit id so FinishBar can recount without rebuilding the
			// list.
			SuiteNum [ suitId ] = lbl;
			suitObj.SetParent ( grid.transform, false );
			// suitId is declared inside the loop, so each handler captures its own suit id.
			UIEventListener.Get ( suitObj.gameObject ).onClick = ( go ) => {
				UIMgr.Instance.Open ( EUIPage.UI_Equip_Make, suitId );
			};
		}
		grid.Reposition ();
		view.ResetPosition ();
	}

	uint GetSuiteNum ( string suiteId )
	{
		// Counts owned equipment whose item_equipment suit column equals the given id, and returns
		// 0 when nothing is owned. Each call does one config lookup per owned item, and FinishBar
		// calls it once per displayed suit.
		var list = new List<uint> ( ForgeDataMgr.Instance.EquipmentInfos.Keys );
		uint num = 0;
		for ( int i = 0; i < list.Count; i++ ) {
			var info = ForgeDataMgr.Instance.EquipmentInfos [ list [ i ] ];
			uint id = info.item_id;
			string suite = ConfigMgr.Instance.getValue ( id, "suit", "item_equipment" );
			if ( suiteId == suite ) {
				num++;
			}
		}
		return num;
	}

	void SetBar ()
	{
		// Clearing first prevents a second speed-up handler when FinishBar calls SetBar again.
		addSpeed.onClick.Clear ();
		progressBar = DataMgr.Instance.GetCityProgressBar ( DataMgr.CCastleGuid, TimeQueueType.Equip );
		// If the castle's equipment queue has no bar, the bar and mask are left as they were.
		if ( progressBar ) {
			bar.gameObject.SetActive ( true );
			mask.gameObject.SetActive ( true );
			// Each tick writes the remaining seconds to the timer label. The callback returns
			// false when there is no bar value, when the elapsed time exceeds the total, or when
			// the label is gone.
			TimerMgr.Instance.AddTimer ( () => {
				if ( progressBar.Bar_Value == null || progressBar.Bar_Value.Seconds < progressBar.Bar_Value.PassSeds || !timer ) {
					return false;
				}
				timer.text = UIUsefulTool.FormatTimeStr ( progressBar.Bar_Value.Seconds - progressBar.Bar_Value.PassSeds );
				return true;
			}, 0f, 1f, 0f );
			int barTime = ( int )( progressBar.Bar_Value.Seconds - progressBar.Bar_Value.PassSeds );
			// PassSeds is truncated to int before the division. For 30 of 120 seconds the slider
			// starts at 0.25, and the linear tween moves it to 1 over the 90 remaining seconds.
			slider.value = ( int )progressBar.Bar_Value.PassSeds * 1.0f / progressBar.Bar_Value.Seconds;
			barTween = DOTween.To ( () => slider.value, x => slider.value = x, 1, ( int )barTime ).SetEase ( Ease.Linear );
			// Before the speed-up page opens, the upper part's render queue drops to 3000.
			// OnRefreshEffect raises it back to 4500 when that page is refreshed.
			addSpeed.onClick.Add ( new EventDelegate ( () => {
				( getElement<Transform> ( "Upper" ) ).SetMaterialRenderQueue ( 3000 );
				UIMgr.Instance.Open ( EUIPage.UI_SpeedUp, new SpeedOrItemRelation ( progressBar.Bar_Value ) );
			} ) );
		}
	}

	void BarFinishedClose ( CoreEvent<BarInfo> e )
	{
		if ( progressBar == null || e.Data == null ) {
			return;
		}
		// Acts only when the finished bar is the one shown here: it stops the bar, hides the bar
		// and mask, kills the tween and lays out the list again.
		if ( progressBar.Bar_Value == e.Data ) {
			progressBar.StopMoveBar ();
			mask.gameObject.SetActive ( false );
			bar.gameObject.SetActive ( false );
			if ( barTween != null ) {
				barTween.Kill ();
			}
			grid.Reposition ();
			view.ResetPosition ();
		}
	}

	void OnRefreshProgressBar ( CoreEvent<int> e )
	{
		if ( progressBar == null || progressBar.Bar_Value == null ) {
			return;
		}
		// e.Data is the queue type as an int. On a match the old tween is killed and a new one
		// starts from the recomputed elapsed share, the same way as in SetBar.
		if ( ( int )progressBar.Bar_Value.Type == e.Data ) {
			if ( barTween != null ) {
				barTween.Kill ();
			}
			int barTime = ( int )( progressBar.Bar_Value.Seconds - progressBar.Bar_Value.PassSeds );
			slider.value = ( int )progressBar.Bar_Value.PassSeds * 1.0f / progressBar.Bar_Value.Seconds;
			barTween = DOTween.To ( () => slider.value, x => slider.value = x, 1, ( int )barTime ).SetEase ( Ease.Linear );
		}
	}

	void FinishBar ( CoreEvent<EquipOperationType> e )
	{
		switch ( e.Data ) {
		// Only CreateEquip is handled: the bar is rebuilt and every displayed suit's count is
		// recomputed, while other operation types do nothing.
		case EquipOperationType.CreateEquip:
			SetBar ();
			var suiteList = new List<string> ( ForgeDataMgr.Instance.suitBonusTab.Keys );
			for ( int i = 0, length = suiteList.Count; i < length; i++ ) {
				string suit = suiteList [ i ];
				UILabel lbl;
				if ( SuiteNum.TryGetValue ( suit, out lbl ) ) {
					lbl.text = GetSuiteNum ( suit ).ToString ();
				}
			}
			grid.Reposition ();
			view.ResetPosition ();
			break;
		default:
			break;
		}
	}

	void OnRefreshEffect ( CoreEvent<EUIPage> e )
	{
		// Only the speed-up page's refresh restores the queue that the speed-up button lowered.
		if ( e.Data == EUIPage.UI_SpeedUp ) {
			( getElement<Transform> ( "Upper" ) ).SetMaterialRenderQueue ( 4500 );
		}
	}
}
