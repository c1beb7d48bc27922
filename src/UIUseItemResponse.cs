/*
 * Lists the items received from using an item, in a scrolling grid, and closes when the background
 * is clicked. CreateItem sorts the list from m_Data and builds at most 7 row objects.
 * UIWrapContent then reuses those rows while scrolling, and each row is filled by ShowSubItemData
 * through UISubItem. During the guide, the window closes itself shortly after it opens.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIUseItemResponse : UIBase
{
	private UIScrollView view =null;
	private UIWrapContent wrap =null;
	private readonly string UIAssetName = "ItemUseResponse";

	public UIUseItemResponse() { }

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}

	protected override void addEventListener()
	{
	}
	protected override void fillContent()
	{
		OnInit();
	}
	protected override void handleLanguage()
	{
	}

	protected override void removeEventListener()
	{
	}
	protected override void afterFillContent()
	{

	}
	public override void Dispose()
	{
		base.Dispose();
	}

	/// <summary>
	/// The grid and the wrap component sit on the same object, "Par/ScrollView/UIGrid". The hidden
	/// "Par/Item" row is the template that gets copied.
	/// </summary>
	void OnInit()
	{
		view = this.getElement<UIScrollView>("Par/ScrollView");
		UIGrid itemGrid = this.getElement<UIGrid> ("Par/ScrollView/UIGrid");
		wrap = this.getElement<UIWrapContent> ("Par/ScrollView/UIGrid");
		Transform item = this.getElement<Transform> ("Par/Item");
		Transform bg = this.getElement<Transform> ("Bg");
		UIEventListener.Get(bg.gameObject).onClick = delegate{ Close();};
		CreateItem(itemGrid, item);
		UILabel title = this.getElement<UILabel> ("Par/Title");
		title.text = SevenDayData.Instance.UserItemTitle;
		// Checks the guide state 0.05 seconds after setup, so the window closes almost at once
		// while the guide is running.
		Invoke ("CloseWindow", 0.05f);
	}
	void CreateItem(UIGrid itemGrid,Transform item){
		// m_Data must be this list. It is sorted in place, so the caller's list is reordered too.
		List<ItemMgr.ItemStrByItemUse> date = (List<ItemMgr.ItemStrByItemUse>)m_Data;
		
		//物品编列顺序
		date.Sort(delegate(ItemMgr.ItemStrByItemUse item1, ItemMgr.ItemStrByItemUse item2)
		          {
			uint key1 = item1.ItemId;
			uint key2 = item2.ItemId;
			
			// Items are ranked by type: equipment 4, gem 3, material 2, and backpack, debris and
			// card 1. Any other type gets 0 and is sorted last.
			int factor1 = 0;
			int factor2 = 0;
			
			switch (item1.ItemType)
			{
			case ItemMgr.ItemType.equipment: factor1 = 4; break;
			case ItemMgr.ItemType.gem: factor1 = 3; break;
			case ItemMgr.ItemType.material: factor1 = 2; break;
			case ItemMgr.ItemType.backpack: 
			case ItemMgr.ItemType.debris:
			case ItemMgr.ItemType.card: factor1 = 1;  break;
			}
			switch (item2.ItemType)
			{
			case ItemMgr.ItemType.equipment: factor2 = 4;break;
			case ItemMgr.ItemType.gem: factor2 = 3; break;
			case ItemMgr.ItemType.material: factor2 = 2; break;
			case ItemMgr.ItemType.backpack:
			case ItemMgr.ItemType.debris:
			case ItemMgr.ItemType.card: factor2 = 1;  break;
			}
			
			if (factor1 != factor2)
			{
				// Negating the comparison puts higher ranks first, so equipment comes before a
				// gem.
				return -factor1.CompareTo(factor2);
			}
			// Items of the same rank are ordered by ascending item id.
			return key1.CompareTo(key2);
		});
//		最多先创建7个
		int dateCount = date.Count <= 7 ? date.Count : 7;
		// Creates at most 7 rows. With 20 results, 7 row objects are built and UIWrapContent
		// reuses them for all 20.
		for (int i = 0; i < dateCount; i++) 
		{
			Transform subItem = (Transform)GameObject.Instantiate(item);
			if(subItem)
			{
				// Passing false keeps the template's local position and scale under the grid,
				// instead of keeping its world transform.
				subItem.SetParent(itemGrid.transform,false);
				ShowSubItemData(subItem,date[i]);
			}
		}
		// The grid is laid out and the scroll view reset before the wrap component takes over, so
		// it starts from the arranged rows.
		itemGrid.Reposition ();
		view.ResetPosition ();
		// UIWrapContent calls this when it reuses a row, passing the data index for that row's new
		// slot.
		wrap.onInitializeItem = delegate(GameObject o, int index, int lastIndex) 
		{
			ShowSubItemData(o.transform, date[index]);
		}; 
		wrap.cellHeight = itemGrid.cellHeight;
		// Tells the wrap component how many data entries there are.
		wrap.maxIndex = date.Count; 
		wrap.ReStart();


	}

	void ShowSubItemData(Transform subItem, ItemMgr.ItemStrByItemUse data)
	{
		string itemIcon; string itemIconBox; string itenNameText;

		// Army and reserve results use a fixed troop icon and read their name from the army table.
		// Other results get their icon and name from ItemMgr.
		if (data.Type == "army" || data.Type == "reserve")
		{
			itemIcon =  "Item_troops_recruit";
			itemIconBox = Utils.GetQ(ItemMgr.Instance.GetQualityByID(data.ItemId, (uint)data.ItemType));
			itenNameText = I18N.T (FGetTableValue.Get_Fght_Armstring (data.ItemId, "key_name"));
		}else
		{
			itemIcon = ItemMgr.Instance.GetIconResByID(data.ItemId, (uint)data.ItemType);
			itemIconBox = Utils.GetQ(ItemMgr.Instance.GetQualityByID(data.ItemId, (uint)data.ItemType));
			itenNameText = ItemMgr.Instance.GetItemNameByID(data.ItemId, (uint)data.ItemType);
		}

		// For equipment, the frame sprite is the raw quality value, not the Utils.GetQ mapping.
		if (data.ItemType == ItemMgr.ItemType.equipment)
		{
			itemIconBox = ItemMgr.Instance.GetQualityByID(data.ItemId,(uint)data.ItemType);
		}
		// The count is shown with an "X" in front, for example "X5".
		string numText = "X" + data.ItemCount.ToString();
		setSubItem(subItem,itemIcon, itemIconBox, itenNameText, numText);
	}
	/// <summary>
	/// Requires a UISubItem component on the row. That component holds the four widgets written
	/// here.
	/// </summary>
	void setSubItem(Transform subItem, string itemIcon, string itemIconBox, string itenNameText, string numText)
	{
		subItem.GetComponent<UISubItem>().itemIcon.spriteName = itemIcon;
		subItem.GetComponent<UISubItem>().itemIconBox.spriteName = itemIconBox;
		subItem.GetComponent<UISubItem>().ItenName.text = itenNameText;
		subItem.GetComponent<UISubItem>().Num.text = numText;
	}

	/// <summary>
	/// Closes this window only while the guide is running. Otherwise it stays open until the
	/// background is clicked.
	/// </summary>
	void CloseWindow(){
		if (GuideMgr.Instance.IsGuideing) {
			UIMgr.Instance.Close(EUIPage.UI_Use_Item_Response);
		}
	}
}
