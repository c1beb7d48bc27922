/*
 * Runs the hero equipment-change panel. When an equipment slot is clicked, it fills the top grid
 * with icons: the piece worn in that slot plus spare pieces of the same type. For the selected
 * icon it builds a comparison of main and sub properties against the slot's current item, shown in
 * two bottom grids. Events from EventSysteam drive control: a slot click rebuilds the icon list,
 * an icon click rebuilds the comparison and sets the change button's mode, and a refreshed equip
 * list replays the last slot click. _currentOnClick and _currentEquip keep the selected slot and
 * icon between events, and the change label's name carries the put-on or take-off mode.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class HeroChangeEquip : MonoBehaviour
{
	private UIButton _backButton;

	private UIButton _changeButton;

	private UIButton _infoButton;

	private UIGrid _topIconParent;

	private UIGrid _bottomInfoParent;

	/// <summary>
	/// Holds the sub-property rows, while _bottomInfoParent holds the main-property rows.
	/// </summary>
	private UIGrid lastGrid;

	/// <summary>
	/// Template cloned for each icon in the top grid; _infoLable and _infoTitle are the row and
	/// heading templates for the bottom grids.
	/// </summary>
	private GameObject _equipIcon;

	private GameObject _infoLable;

	private GameObject _infoTitle;

	private UILabel _topTitle;

	private UILabel _centerLable;

	private UILabel _bottomL;

	private UILabel _bottomR;

	private UILabel _needLbl;

	private UILabel _needLv;

	private GameObject _takeOff;

	/// <summary>
	/// Icons built by InitEquipList, kept in display order; index 0 is the default selection when
	/// no icon is remembered.
	/// </summary>
	private readonly List<Transform> _equipIconGroup = new List<Transform>();

	/// <summary>
	/// The selected icon. It outlives a rebuild, so InitEquipList re-selects it instead of the
	/// first icon.
	/// </summary>
	private EquipItemOnList _currentEquip;

	/// <summary>
	/// The slot whose equipment is being changed; ChangeButtonFunc reads its Pos and CreatAttrInfo
	/// compares against its properties.
	/// </summary>
	private EquipItem _currentOnClick;

	/// <summary>
	/// Per-item-id counter, cleared on each rebuild, that gives clones unique names: two instances
	/// of item 1001 become "1001_1" and "1001_2".
	/// </summary>
	private Dictionary<uint, int> names = new Dictionary<uint, int>();

    /// <summary>
    /// Filled by MergeData and read by CreatInfoList: for each property key, the value difference
    /// and the worn value times 0.01 as text.
    /// </summary>
    private Dictionary<string, KeyValuePair<int, string>> result = new Dictionary<string, KeyValuePair<int, string>>();

	/// <summary>
	/// FindChild paths must match the prefab, or the following GetComponent call throws. OnDestroy
	/// removes the same four handlers subscribed here, so the two lists must change together.
	/// </summary>
	public void Awake()
	{
		var trans = transform;
		_backButton = trans.FindChild("Btn_Return").GetComponent<UIButton>();
		_changeButton = trans.FindChild("ChangeButton").GetComponent<UIButton>();
		_infoButton = trans.FindChild("InfoButton").GetComponent<UIButton>();
		_topIconParent = trans.FindChild("TopPart/TopScrollView/UIGrid").GetComponent<UIGrid>();
		_bottomInfoParent = trans.FindChild("BottomPart/Content/ScrollView/UIGrid").GetComponent<UIGrid>();
		lastGrid = trans.FindChild("BottomPart/Content/ScrollView/lastGrid").GetComponent<UIGrid>();
		_equipIcon = trans.FindChild("IconGroup").gameObject;
		_infoLable = trans.FindChild("InfoLableGroup").gameObject;
		_infoTitle = trans.FindChild("InfoTitle").gameObject;
		_topTitle = trans.FindChild("TopPart/Bg/lbl_Title").GetComponent<UILabel>();
		_centerLable = trans.FindChild("BottomPart/Bg/lbl_Title").GetComponent<UILabel>();
		_bottomL = trans.FindChild("ChangeButton/Label").GetComponent<UILabel>();
		_bottomR = trans.FindChild("InfoButton/Label").GetComponent<UILabel>();
		UIEventListener.Get(_backButton.gameObject).onClick = BackButtonFunc;
		UIEventListener.Get(_changeButton.gameObject).onClick = ChangeButtonFunc;
		UIEventListener.Get(_infoButton.gameObject).onClick = InfoButtonFunc;

		_topTitle.text = I18N.T("hero_25");
		_bottomL.text = I18N.T("hero_27");
		_bottomR.text = I18N.T("hero_28");

		_needLbl = transform.FindChild("BottomPart/Bg/lbl_Title1").GetComponent<UILabel>();
		_needLbl.text = I18N.T("equip_info_4");
		_needLv = transform.FindChild("BottomPart/Bg/lbl_Title2").GetComponent<UILabel>();

		EventSysteam.OnGetHeroEquipList += OnGetHeroEquipListFunc;
		EventSysteam.OnHeroEquipPartClick += InitEquipList;
		EventSysteam.OnClickEquip += OnClickEquipFunc;

		EventMgr.Instance.AddEventListener<proto.new_message.EquipmentInfo>((ushort)ECoreEventType.EID_Intensify_Equip, FinishEquipInfo);
	}

	private void BackButtonFunc(GameObject ob)
	{
		EventSysteam.RaiseNotifySecondUI(gameObject, false);
		UIMgr.Instance.Close(EUIPage.UI_Empty);
	}

	private void ChangeButtonFunc(GameObject ob)
	{
		// CreatAttrInfo names the label "down" only when the selected icon is the instance worn in
		// the slot, so this branch removes it; any other name means equip the selected icon.
		if(_bottomL.name == "down")
		{
			// 脱
			HeroMgr.Instance.Send_c2s_take_off_equip_request(
				HeroMgr.Instance.CurrentHeroID,
				(uint)_currentOnClick.Pos);
		}
		else
		{
			// 穿
			int needLevel = int.Parse(ConfigMgr.Instance.getValue(_currentEquip.EquipItemID,"equip_level","item_equipment"));
			
			// If the hero's level is below the item's equip_level from the item_equipment table,
			// nothing is sent; CreatAttrInfo already colours the level red for this case.
			if( needLevel > HeroMgr.Instance.CurrentHeroInfo.heroLevel )
			{
				return;
			}
			
			HeroMgr.Instance.Send_c2s_put_on_equip_request(
				HeroMgr.Instance.CurrentHeroID,
				_currentEquip.EquipItemInstID,
				(uint)_currentOnClick.Pos);
		}
	}

	private void InfoButtonFunc(GameObject ob)
	{
		// Looks up the full data for the selected icon's instance id and hands it to the details
		// page.
		EquipmentInfo equipData = ForgeDataMgr.Instance.EquipmentInfos[_currentEquip.EquipItemInstID];
		UIMgr.Instance.Open(EUIPage.UI_Equip_Details, equipData);
	}

	public void OnDestroy()
	{
		EventSysteam.OnGetHeroEquipList -= OnGetHeroEquipListFunc;
		EventSysteam.OnHeroEquipPartClick -= InitEquipList;
		EventSysteam.OnClickEquip -= OnClickEquipFunc;
    EventMgr.Instance.RemoveEventListener<proto.new_message.EquipmentInfo>((ushort)ECoreEventType.EID_Intensify_Equip, FinishEquipInfo);
		_takeOff = null;
	}

	private void OnGetHeroEquipListFunc() 
	{
		// With a remembered slot, a fresh list from the server re-raises that slot's event so the
		// panel is rebuilt from current data; before any slot click it does nothing.
		if (_currentOnClick != null)
		{
			EventSysteam.RaiseHeroEquipPart(_currentOnClick);
		}
	}

	private void OnClickEquipFunc(EquipItemOnList mEquItem)
	{
		_currentEquip = mEquItem;

		if( _takeOff != null )
		{
			_takeOff.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(false);
		}

		// Clears every press highlight first, then lights only icons whose instance id matches the
		// clicked one, so exactly the selection stays marked.
		foreach (var item in _equipIconGroup)
		{
			item.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(false);
		}

		if (mEquItem.EquipItemInstID == 0 && _takeOff != null)
		{
			_takeOff.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(true);
		}
		else
		{
			foreach (var item in _equipIconGroup)
			{
				if (mEquItem.EquipItemInstID == item.GetComponent<EquipItemOnList>().EquipItemInstID)
				{
					item.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(true);
				}
			}
		}

		// The comparison is always slot item against the clicked icon.
		CreatAttrInfo(_currentOnClick , mEquItem);
	}

	private void ClearEquipList()
	{
        foreach( var item in _equipIconGroup )
		{
			// DestroyImmediate removes the icons at once, so the grid's Reposition later in the
			// same frame does not lay out dead children.
			DestroyImmediate(item.gameObject);
		}

		_equipIconGroup.Clear();
	}

	private void InitEquipList( EquipItem equipitme )
	{
		DestroyAllBottomList();
		DataMgr.Instance.whetherOpenSpacePage(0, "equip_info_1");
		_currentOnClick = equipitme;
		ClearEquipList();
		 
		string stagestr = string.Empty;
		int stage  ;
		names.Clear();
		// 根据部位修改标题
		uint num = (uint)equipitme.Pos;
		// Positions 9 and 10 reuse the title keys of 7 and 8; without this, Pos 10 would build
		// "hero_change_equip010".
		if(num == 9)
		{
			num = 7;
		}
		if(num == 10)
		{
			num = 8;
		}
		_topTitle.text = I18N.T("hero_change_equip0" + num);
		
		// 当前装配的装备
		EquipData equipData = null;
		// A non-zero item id means the slot is filled; the worn piece is looked up by position
		// among the current hero's equipment and listed first.
		if( equipitme.EquipItemID != 0 )
		{
			equipData = HeroMgr.Instance.EquipmentGroupInHeroBody[HeroMgr.Instance.CurrentHeroID].Find( item => item.pos == ( uint )equipitme.Pos );
            if (equipData != null)
            {
                GameObject cloneEquip = Instantiate(_equipIcon) as GameObject;
                cloneEquip.transform.parent = _topIconParent.gameObject.transform;
                cloneEquip.transform.localPosition = Vector3.zero;
                cloneEquip.transform.localScale = Vector3.one;

                uint itemId = equipData.equip.item_id;
                cloneEquip.GetComponent<EquipItemOnList>().rechangeProData(equipData.equip.main_property, equipData.equip.sub_property);
                cloneEquip.GetComponent<EquipItemOnList>().EquipItemInstID = equipData.equip.ins_id;
                // First clone of an item id gets count 1, each later clone of the same id counts
                // up.
                if (names.ContainsKey(itemId))
                {
                    names[itemId]++;
                }
                else
                {
                    names.Add(itemId, 1);
                }
                cloneEquip.name = itemId + "_" + names[itemId];

                cloneEquip.GetComponent<EquipItemOnList>().EquipItemID = (uint)itemId;
                cloneEquip.GetComponent<EquipItemOnList>().m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment((uint)itemId);
                cloneEquip.GetComponent<EquipItemOnList>().m_Side.spriteName = Utils.GetEquipQ(equipData.equip.quality);
                cloneEquip.GetComponent<EquipItemOnList>().m_itemid = itemId;
                cloneEquip.GetComponent<EquipItemOnList>().m_check.gameObject.SetActive(true);
                stage = int.Parse(ConfigMgr.Instance.getValue(itemId, "equip_level", "item_equipment"));
                stagestr = stage <= DataMgr.Instance.UserData.Level ? "008F01" : "FF2200";
                if (cloneEquip.GetComponent<EquipItemOnList>().m_level)
                {
                    cloneEquip.GetComponent<EquipItemOnList>().m_level.text = string.Format("[{0}]{1}[-]", stagestr, stage);
                }
                cloneEquip.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(false);
                // An icon whose item id equals the slot's item moves to the front of both the
                // hierarchy and the list, which makes it index 0 and the default choice.
                if (_currentOnClick.m_ItemId == itemId)
                {
                    cloneEquip.transform.SetAsFirstSibling();
                    _equipIconGroup.Insert(0, cloneEquip.transform);
                }
                else
                {
                    _equipIconGroup.Add(cloneEquip.transform);
                }
            }
		}

		// 多余的
		List<uint> mi = ItemMgr.Instance.RejectDressEquip();
		// Builds the spare icons from all known equipment instances.
		if (ForgeDataMgr.Instance.EquipmentInfos.Count > 0)
		{
			foreach (var pair in ForgeDataMgr.Instance.EquipmentInfos)
			{
				uint item_id = pair.Value.item_id;

				// The worn instance was already added above, so it is skipped here.
				if(equipData != null && equipData.equip.ins_id == pair.Value.ins_id)
				{
					continue;
				}

				// 检测装备ID是否属于Equipment表
				if (ItemMgr.Instance.ItemEquipmentTableData.ContainsKey(item_id.ToString()))
				{
					uint type = uint.Parse(ItemMgr.Instance.ItemEquipmentTableData[item_id.ToString()]["type"]);

					if (type == (uint)equipitme.type)
					{
						// Instance ids returned by RejectDressEquip are left out of the list.
						if (mi.Contains(pair.Value.ins_id))
							continue;
              GameObject cloneEquip = Instantiate(_equipIcon) as GameObject;
              cloneEquip.transform.parent = _topIconParent.gameObject.transform;
              cloneEquip.transform.localPosition = Vector3.zero;
              cloneEquip.transform.localScale = Vector3.one;

              cloneEquip.GetComponent<EquipItemOnList>().rechangeProData(pair.Value.main_property, pair.Value.sub_property);
              cloneEquip.GetComponent<EquipItemOnList>().EquipItemInstID = pair.Key;
              if (names.ContainsKey(item_id))
              {
                names[item_id]++;
              }
              else
              {
                names.Add(item_id, 1);
              }
              cloneEquip.name = item_id + "_" + names[item_id];
						
              cloneEquip.GetComponent<EquipItemOnList>().EquipItemID = (uint)item_id;
              cloneEquip.GetComponent<EquipItemOnList>().m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment((uint)item_id);
              cloneEquip.GetComponent<EquipItemOnList>().m_Side.spriteName = Utils.GetEquipQ(pair.Value.quality);
              cloneEquip.GetComponent<EquipItemOnList>().m_itemid = item_id;
            
              // Required level is green-coded "008F01" when the player's level meets it, else
              // "FF2200", e.g. stage 30 at level 25 shows red.
              stage = int.Parse(ConfigMgr.Instance.getValue(item_id, "equip_level", "item_equipment"));
              stagestr = stage <= DataMgr.Instance.UserData.Level ? "008F01" : "FF2200";
              if (cloneEquip.GetComponent<EquipItemOnList>().m_level)
              {
                cloneEquip.GetComponent<EquipItemOnList>().m_level.text = string.Format("[{0}]{1}[-]", stagestr , stage);
              }
						
              cloneEquip.GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(false);
              if (_currentOnClick.m_ItemId == item_id)
              {
                cloneEquip.transform.SetAsFirstSibling();
                _equipIconGroup.Insert(0, cloneEquip.transform);
              }
              else
              {
                _equipIconGroup.Add(cloneEquip.transform);
              }
					}
				}
				else
				{
					Debug.LogError("此装备ID，不在装备表中！_ID=" + item_id);
				}
			}
		}

		// 脱
		if (_takeOff)
		{
			Destroy(_takeOff);
		}

		// Raising the click event runs OnClickEquipFunc, which fills the bottom grids and sets the
		// change button's mode for the chosen icon.
		if(equipitme.IsEquipInAvata != 0)
		{
			if (_equipIconGroup.Count > 0)
			{
				if (_currentEquip == null )
				{
					EventSysteam.RaiseClickEquip(_equipIconGroup[0].GetComponent<EquipItemOnList>());
					_equipIconGroup[0].GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(true); 
				}
				else
				{
					EventSysteam.RaiseClickEquip(_currentEquip);
					_currentEquip.OnPress.gameObject.SetActive(true); 
				}

			}
		}
		else
		{
			if (_equipIconGroup.Count > 0)
			{
				if (_currentEquip == null)
				{
					EventSysteam.RaiseClickEquip(_equipIconGroup[0].GetComponent<EquipItemOnList>());
					_equipIconGroup[0].GetComponent<EquipItemOnList>().OnPress.gameObject.SetActive(true); 
				}
				else
				{
					EventSysteam.RaiseClickEquip(_currentEquip);
					_currentEquip.OnPress.gameObject.SetActive(true); 
				}
			}
		}

		_topIconParent.Reposition();

		// With no icons, the labels are hidden and both buttons are disabled with their handlers
		// removed; a non-empty list restores the handlers set in Awake.
		_centerLable.gameObject.SetActive(_equipIconGroup.Count != 0);
		_needLbl.gameObject.SetActive(_equipIconGroup.Count != 0);
		_needLv.gameObject.SetActive(_equipIconGroup.Count != 0);
		if (_equipIconGroup.Count == 0)
		{
			_changeButton.enabled = false;
			_changeButton.defaultColor = Color.black;
			_infoButton.enabled = false;
			_infoButton.defaultColor = Color.black;

			UIEventListener.Get(_changeButton.gameObject).onClick = null;
			UIEventListener.Get(_infoButton.gameObject).onClick = null;
		}
		else
		{
			DataMgr.Instance.CloseSpacePage();
			_changeButton.enabled = true;
			_changeButton.defaultColor = Color.white;
			_infoButton.enabled = true;
			_infoButton.defaultColor = Color.white;

			UIEventListener.Get(_changeButton.gameObject).onClick = ChangeButtonFunc;
			UIEventListener.Get(_infoButton.gameObject).onClick = InfoButtonFunc;
		}
	}

	private void CreatAttrInfo(EquipItem equipitme, EquipItemOnList m_EquItem)
	{
		DestroyAllBottomList();
		// MergeData overwrites result, so the main-property rows must be built before the second
		// MergeData call for sub properties.
		MergeData(equipitme.Dcmain_property, m_EquItem.Dcmain_property);
		if (result.Count > 0)
		{
			CreatInfoTitle(_bottomInfoParent, I18N.T("hero_29"));
			CreatInfoList(_bottomInfoParent);
		}

		MergeData(equipitme.Dcsub_property, m_EquItem.Dcsub_property);
		if (result.Count > 0)
		{
			CreatInfoTitle(lastGrid, I18N.T("hero_30"));
			CreatInfoList(lastGrid);
		}

		// Required level text turns green when the current hero's level meets it and red
		// otherwise, the same test ChangeButtonFunc uses.
		int stage = int.Parse(ConfigMgr.Instance.getValue(m_EquItem.m_itemid, "equip_level", "item_equipment"));

		_centerLable.text = I18N.T(ConfigMgr.Instance.getValue(m_EquItem.m_itemid, "key_name", "item_equipment"));

		_needLv.text =stage.ToString();
		_needLv.color = stage <= HeroMgr.Instance.CurrentHeroInfo.heroLevel ? Color.green : Color.red;

		// When IsEquipInAvata is 0 the label reads hero_34 in "up" mode; if the selected icon is
		// the very instance worn in the slot it reads hero_35 in "down" mode; otherwise hero_27 in
		// "up" mode.
		if(_currentOnClick.IsEquipInAvata == 0)
		{
			_bottomL.text = I18N.T("hero_34");
			_bottomL.name = "up";
		}
		else if(_currentOnClick.m_ItemId == m_EquItem.EquipItemID && IsWornEquip(m_EquItem))
		{
			_bottomL.text = I18N.T("hero_35");
			_bottomL.name = "down";
		}
		else
		{
			_bottomL.text = I18N.T("hero_27");
			_bottomL.name = "up";
		}


	}

	private bool IsWornEquip(EquipItemOnList m_EquItem)
	{
		// The match is by instance id, so a second copy of the same item id is not treated as
		// worn.
		EquipData worn = HeroMgr.Instance.EquipmentGroupInHeroBody[HeroMgr.Instance.CurrentHeroID].Find( item => item.pos == ( uint )_currentOnClick.Pos );
		return worn != null && worn.equip.ins_id == m_EquItem.EquipItemInstID;
	}

	/// <summary>
	/// Example: worn {atk:100, hp:50}, selected {atk:150, def:20} gives atk (50,"1"), def (20,"0"),
	/// hp (-50,"0.5"). Keys only in the selected item carry "0"; keys only in the worn item become
	/// negative. With both dictionaries empty, result stays empty and no section is drawn.
	/// </summary>
	private void MergeData(Dictionary<string, int> avataProperty , Dictionary<string, int> equipListProperty)
	{
		result.Clear();
		int infodata ;
		string proportion;
		if(avataProperty.Count > 0 && equipListProperty.Count > 0)
		{
			foreach (var item in equipListProperty)
			{
				if(avataProperty.ContainsKey(item.Key))
				{
					infodata = item.Value - avataProperty[item.Key];
					proportion = (avataProperty[item.Key] * 0.01) + string.Empty;
					result.Add(item.Key , new KeyValuePair<int, string>(infodata , proportion));
				}
				else
				{
					result.Add(item.Key, new KeyValuePair<int, string>(item.Value , "0"));
				}
			}
			
			foreach (var item in avataProperty)
			{
				if(!equipListProperty.ContainsKey(item.Key))
				{
					proportion = (item.Value * 0.01) + string.Empty;
          infodata = -item.Value;
					result.Add(item.Key,new KeyValuePair<int, string>(infodata ,proportion ));
				}
			}
		}
		else if(avataProperty.Count > 0)
		{
			foreach (var item in avataProperty)
			{
				proportion = (item.Value * 0.01) + string.Empty;
        infodata = -item.Value;
				result.Add(item.Key, new KeyValuePair<int, string>(infodata, proportion));
			}
		}
		else if(equipListProperty.Count > 0)
		{
			foreach (var item in equipListProperty)
			{
				result.Add(item.Key, new KeyValuePair<int, string>(item.Value , "0"));
			}
		}
	}

	private void CreatInfoList(UIGrid someParent)
	{
		UIWidget cloneWidget = someParent.GetComponent<UIWidget>();
		foreach (var item in result)
		{
			GameObject clone = Instantiate(_infoLable) as GameObject;
			if (!clone) continue;
			clone.transform.SetParent(someParent.transform, false);
			clone.GetComponent<changeEquipInfoLable>().Init(item);
			// Each row re-anchors the grid widget's bottom 80 units below itself, so after the
			// loop the widget's bottom follows the last row created.
			cloneWidget.bottomAnchor.Set(clone.transform, 0, -80);
		}
		someParent.Reposition();
		cloneWidget.UpdateAnchors();
	}

	private void DestroyAllBottomList()
	{
		// Walks children from last to first, since DestroyImmediate shrinks childCount as it goes.
		for (int i = _bottomInfoParent.transform.childCount - 1; i >= 0; i--)
		{
			DestroyImmediate(_bottomInfoParent.GetChild(i).gameObject);
		}

		lastGrid.transform.RemoveAllChildImmediate();
		_topIconParent.Reposition();
	}

	private void CreatInfoTitle(UIGrid someParent, string content)
	{
		// Adds a heading to the given grid before CreatInfoList appends its rows.
		var clone = Instantiate(_infoTitle) as GameObject;
		if(!clone) return;
		clone.transform.parent = someParent.gameObject.transform;
		clone.transform.localPosition = Vector3.zero;
		clone.transform.localScale = Vector3.one;
		clone.GetComponent<UILabel>().text = content;
	}

	private void FinishEquipInfo(CoreEvent<proto.new_message.EquipmentInfo> e)
	{
		// Ignores an event without data; otherwise the selected icon takes the new item id and the
		// list for the same slot is rebuilt.
		if (e.Data == null)
		{
			return;
		}

		_currentEquip.EquipItemID = e.Data.item_id;
		InitEquipList(_currentOnClick);
	}
}
