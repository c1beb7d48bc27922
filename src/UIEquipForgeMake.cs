/*
 * Lists the level-1 equipment of one suit, whose id arrives as the page data, with owned count,
 * icon, first main attribute and a button that opens the making conditions. CreateItem filters the
 * item_equipment table, clones at most five rows and hands them to a UIWrapContent. Its
 * onInitializeItem refills a recycled row by index through the same per-row CreateItem. Each row's
 * count label is stored by equipment id so the intensify-equipment event can update it in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using proto.new_message;

public class UIEquipForgeMake : UIBase
{
	#region UI资源加载
	private readonly string UIAssetName = "Forging_Equipped_MakeUI";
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
		EventMgr.Instance.AddEventListener<EquipmentInfo> ( ECoreEventType.EID_Intensify_Equip, FinishBar );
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
		EventMgr.Instance.RemoveEventListener<EquipmentInfo> ( ECoreEventType.EID_Intensify_Equip, FinishBar );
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
	string suit = string.Empty;
	UIGrid grid;
	UIScrollView view;
	Transform item;
	UIWrapContent itemWarp;
	Dictionary<uint, UILabel> equipDictionary;
	#endregion

	void OnInit ()
	{
		getElement<UILabel> ( "Title/lbl_Title" ).text = I18N.T ( "forge_7" );
		// m_Data is turned into a string with ToString, so it must not be null, and the result is
		// compared with each row's suit column.
		suit = m_Data.ToString ();
		equipDictionary = new Dictionary<uint, UILabel> ();
		grid = getElement<UIGrid> ( "DragPanel/Panel/Grid" );
		itemWarp = getElement<UIWrapContent> ( "DragPanel/Panel/Grid" );
		view = getElement<UIScrollView> ( "DragPanel/Panel" );
		item = getElement<Transform> ( "Item" );
		UIButton unfinished = getElement<UIButton> ( "Item_bottom/btn_Switch" );
		getElement<UILabel> ( unfinished.transform, "Label" ).text = I18N.T ( "forge_13" );
		// The unfinished-switch button only gets its label and stays disabled.
		unfinished.isEnabled = false;
		UIButton btnClose = getElement<UIButton> ( "Title/btn_Close" );
		UIButton btnSwitch = getElement<UIButton> ( "Title/btn_Switch" );
		// Switch closes this page and the suit list page before opening the warehouse.
		btnSwitch.onClick.Add ( new EventDelegate ( () => {
			Close ();
			UIMgr.Instance.Close ( EUIPage.UI_Equip_Forge );
			UIMgr.Instance.Open ( EUIPage.UI_Forge_Warehouse, null );
		} ) );
		btnClose.onClick.Add ( new EventDelegate ( Close ) );
		ShowKey ();
		CreateItem ();
	}

	void ShowKey ()
	{
		getElement<UILabel> ( item, "Label_1" ).text = I18N.T ( "hero_29" );
		getElement<UILabel> ( item, "Label_2" ).text = I18N.T ( "hero_30" );
		getElement<UILabel> ( item, "btn_Switch/Label" ).text = I18N.T ( "forge_9" );
		getElement<UILabel> ( item, "Label_2_info" ).text = I18N.T ( "forge_10" );
		getElement<UILabel> ( "Title/lbl_Title" ).text = I18N.T ( "forge_7" );
	}

	void CreateItem ()
	{
		Dictionary<string, Dictionary<string, string>> itemTab = ConfigMgr.Instance.getTable ( "item_equipment" );
		var key = new List<string> ( itemTab.Keys );
		var suitTab = new Dictionary<string, Dictionary<string, string>> ();
		for ( int i = 0, length = key.Count; i < length; i++ ) {
			// Keeps rows whose suit matches and whose equip_level is exactly the string 1, so
			// other levels of the same item are left out.
			if ( itemTab [ key [ i ] ] [ "suit" ].Equals ( suit ) && itemTab [ key [ i ] ] [ "equip_level" ] == "1" ) {
				suitTab [ key [ i ] ] = itemTab [ key [ i ] ];
			}
		}
		var bonus = new List<string> ( suitTab.Keys );
		// At most five rows are cloned, and the wrap content reuses them for the rest. The lambda
		// below captures the same bonus list, so an index names the same entry in both places.
		for ( int i = 0, length = bonus.Count; i < length && i < 5; i++ ) {
			var obj = UnityEngine.Object.Instantiate ( item ) as Transform;
			if ( obj != null ) {
				obj.name = i.ToString ();
				obj.SetParent ( grid.transform, false );
				CreateItem ( obj, uint.Parse ( bonus [ i ] ), suitTab [ bonus [ i ] ] );
			}
		}
		grid.Reposition ();
		view.ResetPosition ();
		itemWarp.onInitializeItem = ( o, index, lastIndex ) => {
			o.name = index.ToString ();
			CreateItem ( o.transform, uint.Parse ( bonus [ index ] ), suitTab [ bonus [ index ] ] );
		};
		// cellHeight is taken from the grid so the wrap spacing matches the grid layout, and
		// maxIndex is the entry count.
		itemWarp.cellHeight = grid.cellHeight;
		itemWarp.maxIndex = bonus.Count;
		itemWarp.ReStart ();
	}

	/// <summary>
	/// Fills one row with the name, the owned count (green above 0, white at 0), the icon, the
	/// quality-1 frame and the first main attribute at level 1. The count label replaces any
	/// earlier label for the same id in equipDictionary.
	/// </summary>
	void CreateItem ( Transform item, uint equipId, Dictionary<string, string> bonus )
	{
		UILabel lbl = getElement<UILabel> ( item, "lbl_PName" );
		lbl.text = I18N.T ( bonus [ "key_name" ] );
		lbl = getElement<UILabel> ( item, "lbl_Info" );
		uint num = ForgeDataMgr.Instance.GetSuiteNum ( equipId );
		lbl.text = string.Format ( I18N.T ( "forge_8" ), num );
		lbl.color = num <= 0 ? Color.white : Color.green;
		equipDictionary [ equipId ] = lbl;
		UILabel desc = getElement<UILabel> ( item, "Label_1_info" );
		UISprite sp = getElement<UISprite> ( item, "spr_icon2" );
		sp.spriteName = bonus [ "icon" ];
		sp = getElement<UISprite> ( item, "spr_icon2/Icon" );
		sp.spriteName = Utils.GetEquipQ ( 1 );
		desc.text = string.Empty;
		var li = ForgeDataMgr.Instance.GetEquipMainAttribute ( equipId, 1 );
		// The i < 1 bound limits the description to the first attribute.
		for ( int i = 0, length = li.Count; i < length && i < 1; i++ ) {
			desc.text += string.Format ( I18N.T ( li [ i ].attriKey ), li [ i ].attriValue );
		}
		// Without a suitCraftTab entry the button is disabled, though the click handler below is
		// still attached.
		if ( !ForgeDataMgr.Instance.suitCraftTab.ContainsKey ( equipId.ToString () ) ) {
			getElement<UIButton> ( item, "btn_Switch" ).isEnabled = false;
		}
		UIEventListener.Get ( getElement<Transform> ( item, "btn_Switch" ).gameObject ).onClick = ( go ) => {
			UIMgr.Instance.Open ( EUIPage.UI_Equip_Make_Condition, equipId );
		};
	}

	void FinishBar ( CoreEvent<EquipmentInfo> e )
	{
		if ( e.Data == null ) {
			return;
		}
		// Only ids with a stored label are updated, and any other id is ignored.
		if ( equipDictionary.ContainsKey ( e.Data.item_id ) ) {
			uint num = ForgeDataMgr.Instance.GetSuiteNum ( e.Data.item_id );
			equipDictionary [ e.Data.item_id ].text = string.Format ( I18N.T ( "forge_8" ), num );
			equipDictionary [ e.Data.item_id ].color = num <= 0 ? Color.white : Color.green;
		}
	}
}
