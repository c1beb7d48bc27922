/*
 * Shows the details of one piece of equipment passed in as the page data: its icon, quality frame,
 * name, levels, main and sub attributes, and which hero wears it. It also sends the quenching and
 * upgrade buttons to the equip-upgrade page. Opening loads the UI asset, then fillContent runs
 * OnInit, which reads the data, fills the labels and wires the buttons in a fixed order. While the
 * page is open it listens for the intensify-equipment event and redraws the buttons and attributes
 * from the equipment that event carries. The same listener is removed in removeEventListener.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using proto.new_message;

public class UIEquipDetails : UIBase
{
	#region UI资源加载
	private readonly string UIAssetName = "Forging_Equipped_DetailsUI";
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
		EventMgr.Instance.AddEventListener<EquipmentInfo> ( ECoreEventType.EID_Intensify_Equip, FinishEquipInfo );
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
		EventMgr.Instance.RemoveEventListener<EquipmentInfo> ( ECoreEventType.EID_Intensify_Equip, FinishEquipInfo );
	}

	protected override void afterFillContent ()
	{
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
	#endregion

	#region Data
	EquipmentInfo equipInfo;
	Transform lastAttri;
	UIGrid grid;
	UIButton quenching;
	UIButton upgrade;
	HeroInfo heroInfo;
	#endregion

	void OnInit ()
	{
		// m_Data must be an EquipmentInfo, because the cast throws for any other type and every
		// later step reads equipInfo.
		equipInfo = ( EquipmentInfo )m_Data;
		lastAttri = getElement<Transform> ( "lastAttri" );
		grid = getElement<UIGrid> ( "Upper_BG/Grid" );
		CreateGemTips ();
		CreateMainAttri ();
		CreateLastAttri ();
		// Bind stores the quenching and upgrade buttons and heroInfo before it calls BindEvent,
		// which reads all three.
		Bind ();
		ShowKey ();
	}

	void ShowKey ()
	{
		getElement<UILabel> ( "Title/lbl_Title" ).text = I18N.T ( "forge_40" );
		getElement<UILabel> ( "Upper_BG/Label_1" ).text = I18N.T ( "hero_29" );
		getElement<UILabel> ( "Upper_BG/Label_2" ).text = I18N.T ( "hero_30" );
		getElement<UILabel> ( "Upper_BG/Title/Label" ).text = I18N.T ( "forge_17" );
		getElement<UILabel> ( "bottom/btn_1/Label" ).text = I18N.T ( "forge_18" );
		getElement<UILabel> ( "bottom/btn_2/Label" ).text = I18N.T ( "btn_city_1" );
		getElement<UILabel> ( "bottom/btn_3/Label" ).text = I18N.T ( "forge_19" );
		getElement<UILabel> ( "bottom/btn_4/Label" ).text = I18N.T ( "forge_20" );
	}

	void CreateGemTips ()
	{
		var tf = getElement<Transform> ( "Upper_BG/Jewel_Grid" );
		// Every jewel slot under Jewel_Grid gets the same handler, which only posts a notice text.
		// If a child has no Icon_Jewel, Find returns null and the access on child throws.
		for ( int i = 0, length = tf.childCount; i < length; i++ ) {
			var child = tf.GetChild ( i ).Find ( "Icon_Jewel" );
			UIEventListener.Get ( child.gameObject ).onClick = ( go ) => {
				UIMgr.Instance.AddMainUINotify ( I18N.T ( "forge_41" ) );
			};
		}
	}

	void CreateMainAttri ()
	{
		UILabel lbl = getElement<UILabel> ( "Upper_BG/Label_1_info" );
		lbl.text = string.Empty;
		var li = equipInfo.main_property;
		for ( int i = 0, length = li.Count; i < length; i++ ) {
			if ( i > 0 ) {
				lbl.text += "\n";
			}
			// The translated template's {0} becomes {0:N2} and the stored value is scaled by 0.01,
			// so a value of 1250 prints as 12.50. Attributes are joined with newlines, and the
			// first one gets none.
			lbl.text += string.Format ( I18N.T ( li [ i ].propertytype ).Replace ( "{0}", "{0:N2}" ), li [ i ].value * 0.01f );
		}
	}

	void CreateLastAttri ()
	{
		UILabel lbl = getElement<UILabel> ( "Upper_BG/Label_2_info" );
		lbl.text = string.Empty;
		var li = equipInfo.sub_property;
		for ( int i = 0, length = li.Count; i < length; i++ ) {
			if ( i > 0 ) {
				lbl.text += "\n";
			}
			// Uses the same formatting and scaling as the main attributes, applied to
			// sub_property.
			lbl.text += string.Format ( I18N.T ( li [ i ].propertytype ).Replace ( "{0}", "{0:N2}" ), li [ i ].value * 0.01f );
		}
	}

	void Bind ()
	{
		// Buttons 1 and 4 are always disabled here, and only buttons 2 and 3 get handlers.
		getElement<UIButton> ( "bottom/btn_1" ).isEnabled = false;
		upgrade = getElement<UIButton> ( "bottom/btn_2" );
		getElement<UIButton> ( "bottom/btn_4" ).isEnabled = false;
		quenching = getElement<UIButton> ( "bottom/btn_3" );
		getElement<UIButton> ( "Title/btn_Close" ).onClick.Add ( new EventDelegate ( Close ) );
		UILabel lbl = getElement<UILabel> ( "Upper_BG/lbl_Info" );
		uint currHero = 0;
		// Searches every hero's equipped list for this instance id. The inner break leaves one
		// hero's list, and the currHero check then leaves the outer loop. If nothing matches,
		// currHero stays 0 and the Find below looks for heroID 0.
		var list = new List<uint> ( HeroMgr.Instance.EquipmentGroupInHeroBody.Keys );
		for ( int i = 0, length = list.Count; i < length; i++ ) {
			var li = HeroMgr.Instance.EquipmentGroupInHeroBody [ list [ i ] ];
			for ( int j = 0, n = li.Count; j < n; j++ ) {
				if ( li [ j ].equip.ins_id == equipInfo.ins_id ) {
					currHero = list [ i ];
					break;
				}
			}
			if ( currHero > 0 ) {
				break;
			}
		}
		heroInfo = HeroMgr.Instance.heroGroup.Find ( ( x ) => {
			return x.heroID == currHero;
		} );
		// A null heroInfo puts the player_guide_10 text in place of a hero name.
		lbl.text = string.Format ( I18N.T ( "forge_16" ), heroInfo == null ? I18N.T ( "player_guide_10" ) : heroInfo.heroName );
		BindEvent ();
	}

	void BindEvent ()
	{
		// Clearing first keeps handlers from stacking when FinishEquipInfo calls this method
		// again.
		quenching.onClick.Clear ();
		upgrade.onClick.Clear ();
		uint id = equipInfo.item_id;
		// An empty suit_upgrade entry disables both actions, quality 6 or more disables quenching,
		// and item_level 50 or more or being worn by a hero disables upgrade. Nothing here sets
		// isEnabled back to true, so a later refresh can only keep or add disabled states.
		if ( string.IsNullOrEmpty ( ConfigMgr.Instance.getValue ( id, "item_upgrade", "suit_upgrade" ) ) ) {
			quenching.isEnabled = false;
			upgrade.isEnabled = false;
		}
		if ( equipInfo.quality >= 6 ) {
			quenching.isEnabled = false;
		}
		// uint.Parse throws if the config value is empty or not a number.
		if ( uint.Parse ( ConfigMgr.Instance.getValue ( id, "item_level", "item_equipment" ) ) >= 50 || heroInfo != null ) {
			upgrade.isEnabled = false;
		}
		quenching.onClick.Add ( new EventDelegate ( () => {
			// Both buttons open the same page with the same data and differ only in the
			// OperationType set on ForgeDataMgr just before.
			ForgeDataMgr.Instance.OperationType = EquipOperationType.EquipQuenching;
			UIMgr.Instance.Open ( EUIPage.UI_Equip_Upgrade, equipInfo );
		} ) );
		upgrade.onClick.Add ( new EventDelegate ( () => {
			ForgeDataMgr.Instance.OperationType = EquipOperationType.EquipUpgrade;
			UIMgr.Instance.Open ( EUIPage.UI_Equip_Upgrade, equipInfo );
		} ) );
		UISprite spr = getElement<UISprite> ( "Upper_BG/spr_icon2" );
		spr.spriteName = ConfigMgr.Instance.getValue ( id, "icon", "item_equipment" );
		spr = getElement<UISprite> ( "Upper_BG/spr_icon2/ICON" );
		spr.spriteName = Utils.GetEquipQ ( equipInfo.quality );
		UILabel lbl = getElement<UILabel> ( "Upper_BG/lbl_PName" );
		lbl.text = I18N.T ( ConfigMgr.Instance.getValue ( id, "key_name", "item_equipment" ) );
		lbl = getElement<UILabel> ( "Upper_BG/lbl_Level" );
		// equip_level feeds the LV label and item_level feeds the forge_42 label, and both are
		// parsed as int.
		int level = int.Parse ( ConfigMgr.Instance.getValue ( id, "equip_level", "item_equipment" ) );
		lbl.text = string.Format ( "LV：{0}", level );
		lbl = getElement<UILabel> ( "Upper_BG/attri_Level" );
		level = int.Parse ( ConfigMgr.Instance.getValue ( id, "item_level", "item_equipment" ) );
		lbl.text = string.Format ( I18N.T ( "forge_42" ), level );
	}

	void FinishEquipInfo ( CoreEvent<EquipmentInfo> e )
	{
		// A null payload is ignored, and otherwise the event's equipment replaces equipInfo. Bind
		// is not run again, so heroInfo and the wearer label keep what was found when the page
		// opened.
		if ( e.Data == null ) {
			return;
		}
		equipInfo = e.Data;
		BindEvent ();
		CreateMainAttri ();
		CreateLastAttri ();
	}
}
