/*
 * Shows two timed reward boxes and lets the player open each one once its timer reaches zero: a
 * gold box that holds a bag item, and a magic box that holds a card. TickMgr owns the box state.
 * addEventListener hooks its shared tick event to both tick handlers and its two finish events to
 * the matching Over handlers, and handleLanguage picks each box's starting state from left_time.
 * The tick and Over handlers redraw a box's contents only when the server's item id differs from
 * the cached _itemId or _cardId. Opening a ready box sends a request whose reply opens the
 * UIDragonGiftPop popup and asks TickMgr to refresh all boxes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using proto.new_message;



/// <summary>
/// 宝箱界面
/// </summary>
public class UIDragonGift : UIBase {

	/// <summary>
	/// 标题
	/// </summary>
	private UILabel lblTitle;

	/// <summary>
	/// 金币宝箱的标题
	/// </summary>
	private UILabel lblTitle1;
	
	/// <summary>
	/// 魔法宝箱的标题
	/// </summary>
	private UILabel lblTitle2;
	
	/// <summary>
	/// 金币宝箱的说明
	/// </summary>
	private UILabel lblDesc1;
	
	/// <summary>
	/// 魔法宝箱的说明
	/// </summary>
	private UILabel lblDesc2;

	/// <summary>
	/// 金币宝箱的剩余时间标题
	/// </summary>
	private UILabel lblNext1;
	
	/// <summary>
	/// 魔法宝箱的剩余时间
	/// </summary>
	private UILabel lblNext2;

	/// <summary>
	/// 金币宝箱的剩余时间
	/// </summary>
	private UILabel lblTime1;
	
	/// <summary>
	/// 魔法宝箱的剩余剩余时间
	/// </summary>
	private UILabel lblTime2;
	
	/// <summary>
	/// 金币宝箱的名字
	/// </summary>
	private UILabel lblItemName;
	
	/// <summary>
	/// 魔法宝箱
	/// </summary>
	private Transform _item2;

	/// <summary>
	/// 金币宝箱
	/// </summary>
	private UISprite spr, box, kuang;
	
	/// <summary>
	/// 魔法宝箱
	/// </summary>
	private UICardsItem _card;
	
	/// <summary>
	/// 解释
	/// </summary>
	private Transform _help1, _help2;

	/// <summary>
	/// 金币宝箱的进度条
	/// </summary>
	private UISlider _sliderGold;
	
	private UISlider _sliderMagic;
	
	/// <summary>
	/// 魔法宝箱播放的特效
	/// </summary>
	private Transform _magicEffect;
	
	/// <summary>
	/// 剩余时间
	/// </summary>
	private int t1, t2;
	
	/// <summary>
	/// 当前宝箱的静态表数据
	/// </summary>
	private Dictionary<string, string> data1;
	
	/// <summary>
	/// 当前魔法宝箱的id
	/// </summary>
	private uint _cardId;
	
	/// <summary>
	/// 当前金币宝箱的id
	/// </summary>
	private uint _itemId;
	
	/// <summary>
	/// UI资源的名字
	/// </summary>
	private readonly string UIAssetName = "Dragon_gifttUI";
	
	/// <summary>
	/// Both tick handlers share the single DragonGiftTick event, so every tick refreshes both
	/// boxes. removeEventListener must unsubscribe the same four handlers.
	/// </summary>
	protected override void addEventListener() {
		TickMgr.Instance.DragonGiftTick += DragonGoldTick;
		TickMgr.Instance.DragonGiftTick += DragonMagicTick;
		TickMgr.Instance.DragonGoldOver += DragonGoldOver;
		TickMgr.Instance.DragonMagicOver += DragonMagicOver;
	}

	/// <summary>
	/// Caches the labels, sprites and sliders by their paths in the loaded prefab. It then clones
	/// the card template from KindomSceneMgr under Item2 as the magic box display. The help icons
	/// use onPress instead of onClick, so each tip can follow the pressed state.
	/// </summary>
	protected override void fillContent() {
		
		UIEventListener.Get(getChild("Top/btn_Return").gameObject).onClick = CloseWindow;
		
		lblTitle = getElement<UILabel>("Top/lbl_Title");
		lblTitle1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Tab_bg/lbl_Name");
		lblTitle2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Tab_bg2/lbl_Name");
		lblDesc1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/Tips/Label");
		_help1 = getChild("Mid/DragPanel/Panel/Grid/Item/help");
		
		lblDesc2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/Tips/Label");
		_help2 = getChild("Mid/DragPanel/Panel/Grid/Item2/help");
		
		lblNext1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/NumBar/lbl_name");
		lblNext2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/NumBar/lbl_name");
		
		lblTime1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/NumBar/lbl_num");
		lblTime2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/NumBar/lbl_num");
		
		lblItemName = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/HeroPic/lbl_Type");
		
		_item2 = getChild("Mid/DragPanel/Panel/Grid/Item2");
		spr = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic");
		box = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic/BOX");
		kuang = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic/kuang");
		
		_sliderGold = getElement<UISlider>("Mid/DragPanel/Panel/Grid/Item/NumBar");
		_sliderMagic = getElement<UISlider>("Mid/DragPanel/Panel/Grid/Item2/NumBar");
		_magicEffect = getChild("Mid/DragPanel/Panel/Grid/Item2/FX_Card");
		
		GameObject obj2 = Instantiate(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation) as GameObject;
		_card = obj2.AddComponent<UICardsItem>();
		
		UIUsefulTool.SetGridChild_noPosition(obj2, _item2, 0.4f, true);
		// Set after parenting, so the offset applies in Item2's local space.
		obj2.transform.localPosition = new Vector3(0.0f, -244, 0.0f);
		
		UIEventListener.Get(_help1.gameObject).onPress = ClickHelp1;
		UIEventListener.Get(_help2.gameObject).onPress = ClickHelp2;
	}
	

	private void ClickHelp1(GameObject go, bool pressed)
	{
		// pressed is passed through to ExplainTips. The two help handlers use different offsets so
		// each tip is placed near its own box.
		UIMgr.Instance.ExplainTips(I18N.T("dragon_gift_8"), pressed, new Vector2(220, 0), false);
	}
	
	private void ClickHelp2(GameObject go, bool pressed)
	{
		UIMgr.Instance.ExplainTips(I18N.T("dragon_gift_9"), pressed, new Vector2(220, -300), false);
	}
	
	/// <summary>
	/// Ticking state for the gold box. While time remains, it shows the countdown, hides the BOX
	/// sprite and fills the slider by the elapsed share: total_time 3600 and left_time 900 give 1 -
	/// 900/3600 = 0.75. When left_time is 0 it leaves the countdown as last drawn; DragonGoldOver
	/// draws the ready state.
	/// </summary>
	private void DragonGoldTick()
	{
		if (TickMgr.Instance == null || TickMgr.Instance.dragonGoldBox == null) {
			Log.W("UIDragonGift.DragonGoldTick 还没有获取到金币宝箱的相关数据");
			return;
		}
		
		t1 = TickMgr.Instance.dragonGoldBox.left_time;
		if (t1 > 0) {
			lblTime1.text = UIUsefulTool.FormatTimeStr(t1);
			box.gameObject.SetActive(false);
			// The click goes to the Item node two levels above BOX, so the whole gold tile is
			// clickable. ClickItem rejects the click while time remains.
			UIEventListener.Get(box.transform.parent.parent.gameObject).onClick = ClickItem;
			
			// Guards the division; with total_time 0 the slider keeps its previous value.
			if (TickMgr.Instance.dragonGoldBox.total_time > 0)
			{
				_sliderGold.value = 1 - (t1 * 1.0f / TickMgr.Instance.dragonGoldBox.total_time);
			}
		}
		
		// Reloads the name, icon, quality frame and count only when the box holds a different
		// item, so repeated ticks skip the table lookup.
		if (_itemId != TickMgr.Instance.dragonGoldBox.itemid) {
			_itemId = TickMgr.Instance.dragonGoldBox.itemid;
		
			data1 = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.dragonGoldBox.itemid.ToString()];
			lblItemName.text = string.Format("{0} x{1}", I18N.T(data1["key_name"]), TickMgr.Instance.dragonGoldBox.itemcount);
			spr.spriteName = data1["icon"];
			kuang.spriteName = Utils.GetQ(data1["rare"]);
			
			Utils.CreateItemCount(kuang, data1, data1["rare"], (uint)TickMgr.Instance.dragonGoldBox.itemcount);
			Log.W("Gold id={0}", _itemId);
		}
	}
	
	/// <summary>
	/// Same ticking logic as DragonGoldTick, applied to the magic box. The card display and the
	/// FX_Card effect take the place of the item sprite and BOX.
	/// </summary>
	private void DragonMagicTick()
	{
		if (TickMgr.Instance == null || TickMgr.Instance.dragonMagicBox == null) {
			Log.W("UIDragonGift.DragonMagicTick 还没有获取到魔法宝箱的相关数据");
			return;
		}
		
		t2 = TickMgr.Instance.dragonMagicBox.left_time;
		if (t2 > 0) {
			lblTime2.text = UIUsefulTool.FormatTimeStr(t2);
			
			_magicEffect.gameObject.SetActive(false);
			UIEventListener.Get(_card.gameObject).onClick = ClickMagic;
			
			if (TickMgr.Instance.dragonMagicBox.total_time > 0)
			{
				_sliderMagic.value = 1 - (t2 * 1.0f / TickMgr.Instance.dragonMagicBox.total_time);
			}
		}
		
		if (_cardId != TickMgr.Instance.dragonMagicBox.itemid) {
			_cardId = TickMgr.Instance.dragonMagicBox.itemid;
		
			// The card data starts with only its object and id, and Add_Table_info fills in the
			// rest from tables. A throw is logged so the handler returns normally. _cardId is
			// already updated at that point, so the next tick does not retry.
			MagicCard data = new MagicCard () {
				go = _card.gameObject,
				id = TickMgr.Instance.dragonMagicBox.itemid,
			};
			
			try {
				Log.W("DragonGiftTick id={0}", data.id);
				FGetTableValue.Add_Table_info(data);
				data.card_State = 1;
				_card.Init(data);
			} catch (Exception e) {
				Log.W(e.Message);
				Log.W(e.StackTrace);
			}
		}
	}
	
	/// <summary>
	/// Ready state for the gold box. It refreshes the item if it changed, shows the dragon_gift_7
	/// text and the BOX sprite, fills the slider and keeps the tile clickable. It runs from
	/// TickMgr's DragonGoldOver event and from handleLanguage when left_time is 0.
	/// </summary>
	private void DragonGoldOver()
	{
		if (_itemId != TickMgr.Instance.dragonGoldBox.itemid) {
			_itemId = TickMgr.Instance.dragonGoldBox.itemid;
			
			data1 = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.dragonGoldBox.itemid.ToString()];
			lblItemName.text = string.Format("{0} x{1}", I18N.T(data1["key_name"]), TickMgr.Instance.dragonGoldBox.itemcount);
			spr.spriteName = data1["icon"];
			kuang.spriteName = Utils.GetQ(data1["rare"]);
			
			Utils.CreateItemCount(kuang, data1, data1["rare"], (uint)TickMgr.Instance.dragonGoldBox.itemcount);
			
			Log.W("Gold id={0}", _itemId);
		}
		
		lblTime1.text = I18N.T("dragon_gift_7");
		box.gameObject.SetActive(true);
		UIEventListener.Get(box.transform.parent.parent.gameObject).onClick = ClickItem;
		_sliderGold.value = 1f;
	}

	/// <summary>
	/// Ready state for the magic box. FX_Card is reparented under the card with its local position
	/// and scale reset, so it plays on the card wherever the card sits. Its materials are set to
	/// render queue 4500.
	/// </summary>
	private void DragonMagicOver()
	{
		if (_cardId != TickMgr.Instance.dragonMagicBox.itemid) {
			_cardId = TickMgr.Instance.dragonMagicBox.itemid;
		
			MagicCard data = new MagicCard () {
				go = _card.gameObject,
				id = TickMgr.Instance.dragonMagicBox.itemid,
			};
			
			try {
				Log.W("DragonGiftTick id={0}", data.id);
				FGetTableValue.Add_Table_info(data);
				data.card_State = 1;
				_card.Init(data);
			} catch (Exception e) {
				Log.W(e.Message);
				Log.W(e.StackTrace);
			}
		}
		
		lblTime2.text = I18N.T("dragon_gift_7");
		_magicEffect.parent = _card.transform;
		_magicEffect.localPosition = Vector3.zero;
		_magicEffect.localScale = Vector3.one;
		_magicEffect.gameObject.SetActive(true);
		_magicEffect.SetMaterialRenderQueue(4500); 
		UIEventListener.Get(_card.gameObject).onClick = ClickMagic;
		_sliderMagic.value = 1f;
	}
	
	/// <summary>
	/// After setting the static texts, draws each box in the state that matches its left_time,
	/// where 0 means ready and anything else means ticking. This gives the window the right state
	/// on open, before TickMgr fires its next event.
	/// </summary>
	protected override void handleLanguage() {
		lblTitle.text = I18N.T("dragon_gift_1");
		lblTitle1.text = I18N.T("dragon_gift_2");
		lblTitle2.text = I18N.T("dragon_gift_3");
		lblDesc1.text = I18N.T("dragon_gift_4");
		lblDesc2.text = I18N.T("dragon_gift_5");
		lblNext1.text = I18N.T("dragon_gift_6");
		lblNext2.text = I18N.T("dragon_gift_6");
		// 状态判断
		if (TickMgr.Instance.dragonGoldBox.left_time == 0 &&
		    TickMgr.Instance.dragonMagicBox.left_time == 0)
		{
			DragonGoldOver();
			DragonMagicOver();
		}
		else if (TickMgr.Instance.dragonGoldBox.left_time == 0) 
		{
			DragonGoldOver();
			DragonMagicTick();
		}
		else if (TickMgr.Instance.dragonMagicBox.left_time == 0) 
		{
			DragonMagicOver();
			DragonGoldTick();
		}
		else 
		{
			DragonGoldTick();
			DragonMagicTick();
		}
	}

	protected override void removeEventListener() {
		TickMgr.Instance.DragonGiftTick -= DragonGoldTick;
		TickMgr.Instance.DragonGiftTick -= DragonMagicTick;
		TickMgr.Instance.DragonGoldOver -= DragonGoldOver;
		TickMgr.Instance.DragonMagicOver -= DragonMagicOver;
	}

	protected override void afterFillContent() {
	}
	
	/// <summary>
	/// Loads the Dragon_gifttUI prefab from ui.ab and hands the result to the inherited onLoadRes.
	/// </summary>
	public override void Open(UIData uidata, System.Object data = null) {
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });		

	}

	public override void Dispose() {
		if (_card != null)
		{
			// Destroys the UICardsItem component that fillContent added to the cloned card.
			Destroy(_card);
		}
		base.Dispose();
	}
	
	/// <summary>
	/// While time remains, only shows the dragon_gift_10 notice. Otherwise it asks the server to
	/// open the gold box, with OpenMagicBoxResp as the reply handler.
	/// </summary>
	private void ClickItem(GameObject go)
	{
		if (TickMgr.Instance.dragonGoldBox.left_time > 0)
		{
			UIMgr.Instance.AddMainUINotify(I18N.T("dragon_gift_10"));
			return;
		}
		Utils.ReqOpenBox(BoxType.DragonGold, TickMgr.Instance.dragonGoldBox.itemid, OpenMagicBoxResp);
	}
	
	/// <summary>
	/// Handles the open reply for either box, telling them apart by record.type. On success it
	/// opens UI_Dragon_Gift_Pop with a MagicBoxinfo for cards or a DragPopData for an item, then
	/// requests fresh info for all boxes. On failure it shows a dialog whose last line is the
	/// error_&lt;code&gt; text.
	/// </summary>
	private void OpenMagicBoxResp(byte[] msg)
	{
		proto.new_message.s2c_Open_Magic_Box_Response record = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_Open_Magic_Box_Response>(msg);
		if (record.error_code == 0) {
			if (record.type == (uint)BoxType.DragonMagic) {
				MagicBoxinfo box = new MagicBoxinfo (record.box_Id, record.item);
				// Counts rewards as the cards plus one if stars are present. A magic box with
				// neither is logged and returns before the box info request below.
				int i = box.magic_cards_id.Count;
				if ( box.magic_stars_id != null)
				{
					i++;
				}
				if (i == 0)
				{
					Log.W("OpenMagicBoxResp 打开的宝箱竟然里面没有东西?");
					return;
				}
				UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift_Pop, box);
			}
			else if (record.type == (uint)BoxType.DragonGold)
			{
				
				string item  = record.item;
				// The gold reward is a JSON array. Only the first entry's Item id and Count are
				// used, and Count is parsed as an int for the popup.
				LitJson.JsonData data = JsonMapper.ToObject(item);
				if( data.Count > 0 )
				{
					string id = data[0]["Item"].ToString();
					string count = data[0]["Count"].ToString();
					Dictionary<string, string> item_data = ConfigMgr.Instance.getTable("item_bag")[id];
					DragPopData dragData = new DragPopData();
					dragData.Cnt = int.Parse(count);
					dragData.Name = I18N.T(item_data["key_name"]);
					dragData.Icon = item_data["icon"];
					dragData.Quality = item_data["rare"];
					UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift_Pop, dragData);
				}
				else {
					Log.W("OpenMagicBoxResp 奖励个数为0");
				}
			}
			
			TickMgr.Instance.ReqBoxInfo(BoxType.All);
		} else {
			UIMgr.Instance.PopupDialog(null, new string[] {
							I18N.T("alliance_administration_11_1"),
							I18N.T("research_16"),
							I18N.T("error_" + record.error_code)
						});
		}
	}
	
	/// <summary>
	/// Magic box counterpart of ClickItem; it uses the same reply handler.
	/// </summary>
	private void ClickMagic(GameObject go)
	{
		if (TickMgr.Instance.dragonMagicBox.left_time > 0)
		{
			UIMgr.Instance.AddMainUINotify(I18N.T("dragon_gift_10"));
			return;
		}
		Utils.ReqOpenBox(BoxType.DragonMagic, TickMgr.Instance.dragonMagicBox.itemid, OpenMagicBoxResp);
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	private void CloseWindow(GameObject go)
	{
		Close();
	}
}
