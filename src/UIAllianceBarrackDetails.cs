/*
 * Shows the alliance barracks: top totals of donated and created troops, the arms currently in
 * production with a timed progress bar, and one group per arms level listing created and donated
 * counts. Open starts loading the "Alliance_guarddetailsUI" asset. fillContent then binds the
 * elements, fills the header and builds the groups. armsDictionary maps arms ID to its row and
 * wingDictionary maps level to its group. When production finishes, those maps let the panel
 * update a row, add a row to a group, or insert a new group without rebuilding the list.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIAllianceBarrackDetails : UIBase
{
	private readonly string UIAssetName = "Alliance_guarddetailsUI";
	private GameObject item;
	private UILabel allNum;
	private UILabel createNum;
	private UILabel donateNum;
	private UILabel doneateTitile;
	private UILabel createTitile;
	private UILabel allTitile;
	private UISlider bar;
	private UILabel createName;
	private UILabel createNumble;
	private UISprite createIcon;
	private UIButton close;
	private UILabel barTimer;
	private UITable itemGrid;
	private Dictionary<uint, Transform> armsDictionary;
	private Dictionary<uint, Transform> wingDictionary;
	private UILabel logo;
	public override void Open(UIData uidata,object data = null)
	{
		// Both maps start empty on every Open, so rows from an earlier opening are never looked
		// up.
		armsDictionary = new Dictionary<uint, Transform>();
		wingDictionary = new Dictionary<uint, Transform>();
		base.Open(uidata,data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void onLoadRes(List<GameObject> gos)
	{
		base.onLoadRes(gos);
	}

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
		EventMgr.Instance.AddEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms_Over, UpCreateItemPrefab);
	}

	/// <summary>
	/// OnInit must run first because UpCreateInfo and CreatItem use the elements it binds.
	/// </summary>
	protected override void fillContent()
	{
		OnInit();
		UpCreateInfo();
		CreatItem();
	}

	protected override void handleLanguage()
	{
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
		EventMgr.Instance.RemoveEventListener<AllianceBarracksData.BarracksData>(ECoreEventType.EID_Alliance_Create_Arms_Over, UpCreateItemPrefab);
	}

	protected override void afterFillContent()
	{
	}

	public override void Dispose()
	{
		base.Dispose();
	}

	private void OnInit()
	{
		item = getElement<Transform>("item").gameObject;
		close = getElement<UIButton>("Titile/Btn_return");
		allNum = getElement<UILabel>("Top_info/Lbl_allNum");
		createNum = getElement<UILabel>("Top_info/Lbl_createNum");
		donateNum = getElement<UILabel>("Top_info/Lbl_donateNum");
		allTitile = getElement<UILabel>("Top_info/Lbl_allTitile");
		createTitile = getElement<UILabel>("Top_info/Lbl_createTitile");
		doneateTitile = getElement<UILabel>("Top_info/Lbl_donateTitile");
		createName = getElement<UILabel>("DragPanel/Gird/Mid_info/Lbl_name");
		createNumble = getElement<UILabel>("DragPanel/Gird/Mid_info/Lbl_num");
		createIcon = getElement<UISprite>("DragPanel/Gird/Mid_info/Icon_Headportrait");
		bar = getElement<UISlider>("DragPanel/Gird/Mid_info/Bar");
		logo = getElement<UILabel>("DragPanel/Gird/Mid_info/logo");
		// The time label is looked up under the progress bar's transform, not from the root.
		barTimer = getElement<UILabel>(bar.transform, "Lbl_time");
		itemGrid = getElement<UITable>("DragPanel/Gird");
		close.onClick.Add(new EventDelegate(Close));
		ShowKey();
	}

	private void ShowKey()
	{
		UILabel label;
		label = getElement<UILabel>("Titile/Titile_Thesoldiers");
		label.text = I18N.T("union_149");
		label = getElement<UILabel>("Top_info/Lbl_allTitile");
		label.text = I18N.T("union_150");
		label = getElement<UILabel>("Top_info/Lbl_createTitile");
		label.text = I18N.T("union_151");
		label = getElement<UILabel>("Top_info/Lbl_donateTitile");
		label.text = I18N.T("union_152");
		label = getElement<UILabel>("DragPanel/Gird/Mid_info/Top/Lbl_titile");
		label.text = I18N.T("union_137");
		// The "item" template's labels are set here, before CreatItem clones it, so every group
		// and row inherits these texts.
		label = getElement<UILabel>("item/Item/Lbl_createTitile");
		label.text = I18N.T("union_154");
		label = getElement<UILabel>("item/Item/Lbl_donateTitile");
		label.text = I18N.T("union_155");
		logo.text = I18N.T("union_158");
	}

	private void UpCreateInfo()
	{
		// Worked example with 300 donated, 200 created, an upper limit of 1000 and a guard number
		// of 600: "500/1,000", then donated "300/400" and created "200/600".
		allNum.text = string.Format("{0:N0}/{1:N0}",
			AllianceBarracksData.Instance.ArmsDonateNum + AllianceBarracksData.Instance.ArmsCreateNum,
			AllianceBarracksData.Instance.GetUpperLimit());
		donateNum.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsDonateNum,
			AllianceBarracksData.Instance.GetUpperLimit()-AllianceBarracksData.Instance.GetGuardNum());
		createNum.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.ArmsCreateNum,
			AllianceBarracksData.Instance.GetGuardNum());
		// With no arms in production, only the top totals are refreshed and the middle section
		// keeps its previous contents.
		if (AllianceBarracksData.Instance.creataData.armsId <= 0)
		{
			return;
		}
		string icon = ConfigMgr.Instance.getValue(AllianceBarracksData.Instance.creataData.armsId, "icon", "fight_arms");
		createIcon.spriteName = icon;
		// Shows the current arms' donated plus created count.
		createNumble.text = string.Format("{0:N0}",
			AllianceBarracksData.Instance.creataData.donateNumber +
			AllianceBarracksData.Instance.creataData.createnumber,
			AllianceBarracksData.Instance.GetGuardNum());
		createName.text = I18N.T(ConfigMgr.Instance.getValue(AllianceBarracksData.Instance.creataData
			.armsId, "key_name", "fight_arms"));
		// While fewer troops have been created than the guard number, the progress bar and
		// countdown are shown; once the cap is reached, the logo replaces them.
		if (AllianceBarracksData.Instance.ArmsCreateNum < AllianceBarracksData.Instance.GetGuardNum())
		{
			bar.gameObject.SetActive(true);
			logo.gameObject.SetActive(false);
			bar.value = AllianceBarracksData.Instance.GetCreateTimer();
			// The bar starts at GetCreateTimer() and tweens linearly to 1 over createTimer
			// seconds.
			DOTween.To(() => bar.value, x => bar.value = x, 1, AllianceBarracksData.Instance.creataData.createTimer).SetEase(Ease.Linear);
			TimerMgr.Instance.AddTimer(() =>
			{
				// The callback returns false once the label no longer exists or createTimer is
				// negative, and true otherwise.
				if (barTimer == null || AllianceBarracksData.Instance.creataData.createTimer < 0) return false;
				barTimer.text = I18N.T("union_148") +
				                UIUsefulTool.FormatTimeStr((int) AllianceBarracksData.Instance.creataData.createTimer);
				return true;
			}, 0.0f, 1.0f, AllianceBarracksData.Instance.creataData.createTimer);
		}
		else
		{
			bar.gameObject.SetActive(false);
			logo.gameObject.SetActive(true);
		}
	}

	private void UpCreateInfo(CoreEvent<AllianceBarracksData.BarracksData> data)
	{
		// Events without an arms ID are ignored, and the refresh reads
		// AllianceBarracksData.Instance rather than the event payload.
		if (data.Data.armsId <= 0)
		{
			return;
		}
		UpCreateInfo();
	}

	private void UpCreateItemPrefab(CoreEvent<AllianceBarracksData.BarracksData> data)
	{
		AllianceBarracksData.BarracksData barracksData = data.Data;
		if (barracksData.armsId <= 0)
		{
			return;
		}
		Transform barrackItem;
		// An arms ID already in the list only has its counts and name rewritten.
		if (armsDictionary.TryGetValue(data.Data.armsId, out barrackItem))
		{
			CreateArmsInfo(barrackItem, data.Data);
			return;
		}
		// Otherwise the row belongs under its level, read from the "fight_arms" config.
		uint lv = uint.Parse(ConfigMgr.Instance.getValue(data.Data.armsId, "lv", "fight_arms"));
		if (wingDictionary.TryGetValue(lv, out barrackItem))
		{
			// Clones carry a "(Clone)" suffix, so Find returns the group's first row, and its
			// current text is copied before UpArmsInfo overwrites it.
			GameObject obj = barrackItem.transform.Find("Item").gameObject;
			GameObject tmpObj = GameObject.Instantiate(obj) as GameObject;
			// UpArmsInfo records the new row in armsDictionary, so later events for this arms take
			// the first branch.
			UpArmsInfo(tmpObj, data.Data);
			if (tmpObj)
			{
				tmpObj.transform.SetParent(barrackItem.transform, false);
			}

			barrackItem.GetComponent<UITable>().Reposition();
			itemGrid.Reposition();
			return;
		}
		Dictionary<uint, List<AllianceBarracksData.BarracksData>> barracksData1 = AllianceBarracksData.Instance.GetBarracksData();
		List<uint> list = GetArmsLvList(barracksData1);

		// A level that is missing from the barracks data adds nothing.
		if (list.Contains(lv))
		{
			int index = list.IndexOf(lv);
			CreateBarrackItem(lv, barracksData1[list[index]]);
            // The sibling index equals the level's position in the descending list; for example,
            // levels [5, 3, 1] put level 3 at index 1.
            wingDictionary[lv].transform.SetSiblingIndex(index);
            itemGrid.Reposition();
			return;
		}
	}

	private List<uint> GetArmsLvList(Dictionary<uint, List<AllianceBarracksData.BarracksData>> data)
	{
		List<uint> dataKeys = new List<uint>(data.Keys);
		// Levels are sorted largest first, which sets the group order on screen.
		dataKeys.Sort((uint a, uint b) => { return b.CompareTo(a); }); //从大到小排序
		return dataKeys;
	}

	private void CreatItem()
	{
		Dictionary<uint, List<AllianceBarracksData.BarracksData>> barracksData = AllianceBarracksData.Instance.GetBarracksData();
		List<uint> dataKeys = GetArmsLvList(barracksData);
		int propertyLength = dataKeys.Count;
		for (int i = 0; i < propertyLength; i++)
		{
			// Groups are appended to the grid in descending level order.
			CreateBarrackItem(dataKeys[i], barracksData[dataKeys[i]]);
		}

		if (itemGrid)
		{
			itemGrid.Reposition();
		}
	}

	private void CreateBarrackItem(uint lv, List<AllianceBarracksData.BarracksData> barracksData)
	{
		GameObject go = GameObject.Instantiate(item) as GameObject;
		if (!go)
		{
			return;
		}
		// Registered before filling, and it overwrites any earlier group for the same level.
		wingDictionary[lv] = go.transform;
		GameObject iconItem = go.transform.Find("Item").gameObject;
		UILabel label = getElement<UILabel>(go.transform, "Top_Bg/Lbl_titile");
		label.text = string.Format(I18N.T("union_156"), lv);
		int tempLength = barracksData.Count;
		for (int i = 0; i < tempLength; i++)
		{
			GameObject insObj = null;
			// The first entry reuses the template's own "Item" child and later entries clone it.
			// An empty list leaves that template row in place with its template text.
			if (i > 0)
			{
				insObj = GameObject.Instantiate(iconItem) as GameObject;
			}
			else
			{
				insObj = iconItem;
			}

			UpArmsInfo(insObj, barracksData[i]);
			if (insObj)
			{
				insObj.transform.SetParent(go.transform, false);
			}
		}
		go.transform.SetParent(itemGrid.transform, false);
		// Only this group's inner table is laid out here, so callers reposition itemGrid
		// afterwards.
		go.GetComponent<UITable>().Reposition();
	}

	private void UpArmsInfo(GameObject armsItem, AllianceBarracksData.BarracksData barracksData)
	{
		// A duplicate arms ID overwrites the earlier mapping, so later updates reach only the
		// newest row.
		armsDictionary[barracksData.armsId] = armsItem.transform;
		string  icon = ConfigMgr.Instance.getValue(barracksData.armsId, "icon","fight_arms");
		UISprite createIcon = getElement<UISprite>(armsItem.transform, "Icon_Headportrait");
		createIcon.spriteName = icon;
		CreateArmsInfo(armsItem.transform, barracksData);
	}

	/// <summary>
	/// Rewrites the two counts and the name but not the icon, which UpArmsInfo sets once.
	/// </summary>
	private void CreateArmsInfo(Transform armsItem, AllianceBarracksData.BarracksData barracksData)
	{
		UILabel createNumber = getElement<UILabel>(armsItem, "Lbl_createNum");
		createNumber.text = string.Format("{0:N0}", barracksData.createnumber);
		UILabel donateNum = getElement<UILabel>(armsItem, "Lbl_donateNum");
		donateNum.text = string.Format("{0:N0}", barracksData.donateNumber);
		UILabel createName = getElement<UILabel>(armsItem, "Lbl_name");
		createName.text = I18N.T(ConfigMgr.Instance.getValue(barracksData.armsId, "key_name","fight_arms"));
	}
}
