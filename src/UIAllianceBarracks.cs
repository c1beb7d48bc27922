/*
 * Runs an alliance barracks screen with three parts: a top panel tracking one troop type in
 * production, a grid of donated troop rows with hire buttons, and counters for hires and alliance
 * feats. All figures are read from the AllianceBarracksData and DataMgr singletons. fillContent
 * calls OnInit first to bind widgets and the row template, then draws the production panel and
 * builds the rows. Create-arms events redraw the production panel. Donation update events bring
 * the rows in itemList back in line with the new list, keyed by armsId.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using BarracksData = AllianceBarracksData.BarracksData;

public class UIAllianceBarracks : UIBase 
{
    private UIButton barracks;
    private UIButton close;
    private UISlider createBar;
    private UILabel createTimer;
    private UILabel createNumber;
    private UILabel logo;
    private GameObject armsItem;
	private UIButton barracksLog;
    private UISprite createAmrsIcon;
    private UILabel featsLabel;
    private UILabel hireNumLabel;
    /// <summary>
    /// Asset name passed to AssetsMgr in Open; it is loaded from the "ui.ab" bundle.
    /// </summary>
    readonly string UIAssetName = "Alliance_Hiresoldiers";
	private UIGrid itemGrid;
    /// <summary>
    /// Maps each armsId to its cloned row so UpItemInfo can update or destroy it; CreateDonateItem
    /// fills it.
    /// </summary>
    public Dictionary<uint, Transform> itemList;
    public UIAllianceBarracks()
    {
    }

    public override void Open(UIData uidata, object data = null) 
    {
        // A new map is made on every Open, so rows tracked during an earlier opening are no longer
        // in it.
        itemList = new Dictionary<uint, Transform>();
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
        return;
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        return;
    }

    protected override void addEventListener()
    {
        // Create-arms events redraw the production panel; donation updates bring the grid rows in
        // line with the new list.
        EventMgr.Instance.AddEventListener<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
        EventMgr.Instance.AddEventListener<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, UpItemInfo);
        return;
    }

    protected override void fillContent() 
    {
        // OnInit must run first, because UpCreateInfo and CreateDonate use the widgets and the row
        // template it looks up.
        OnInit();
        UpCreateInfo();
        CreateDonate();
        return;
    }

    protected override void handleLanguage()
    {
        return;
    }

    protected override void removeEventListener()
    {
        // Removes the same two handler pairs registered in addEventListener.
        EventMgr.Instance.RemoveEventListener<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, UpCreateInfo);
        EventMgr.Instance.RemoveEventListener<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, UpItemInfo);
        return;
    }

    protected override void afterFillContent()
    {
        return;
    }

    public override void Dispose()
    {
        base.Dispose();
        return; 
    }

    #region Init
    private void OnInit() 
    {
        createAmrsIcon = getElement<UISprite>("Top_info/Icon_guard");
        createBar = getElement<UISlider>("Top_info/Bar");
        logo = getElement<UILabel>("Top_info/logo");

        barracks = getElement<UIButton>("Top_info/Btn_right");
        createNumber = getElement<UILabel>("Top_info/Lbl_num");
        barracksLog = getElement<UIButton>("Bottom_info/Btn");
        close = getElement<UIButton>("Titile/Btn_return");
        createTimer = getElement<UILabel>("Top_info/Bar/Lbl_time");
        itemGrid = getElement<UIGrid>("DragPanel/Gird");
        featsLabel = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_num");
        hireNumLabel = getElement<UILabel>("Bottom_info/Icon_size/Lbl_num");
        // The "Item" child is only a template; CreateDonateItem clones it once per donation row.
        armsItem = getElement<Transform>("Item").gameObject;

        // FillKey writes logo.text, so logo must already be assigned above.
        FillKey();
        close.onClick.Add(new EventDelegate(() =>
        {
            // Clears the flag that is set further down in OnInit.
            AllianceBarracksData.Instance.UpCreateArms = false;
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            Close();
        }));

		barracksLog.onClick.Add (new EventDelegate (() => 
			{
				UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"),I18N.T("research_16"),I18N.T("prompt_info_64"));
			}));

        // Current and maximum hires with group separators and no decimals, e.g. 1500 of 3000 shows
        // as "1,500/3,000" under an English culture.
        hireNumLabel.text = string.Format("{0:N0}/{1:N0}", AllianceBarracksData.Instance.hireData.curHire, AllianceBarracksData.Instance.hireData.maxHire);
        barracks.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Alliance_Barracks_Details, null);
        }));

        AllianceBarracksData.Instance.UpCreateArms = true;
        // The callback returns false once featsLabel is null; otherwise it rewrites the feats
        // total, e.g. 12345 as "12,345" under an English culture.
        TimerMgr.Instance.AddTimer(delegate
        {
            if(featsLabel == null)
            {
                return false;
            }
            featsLabel.text = string.Format("{0:N0}",DataMgr.Instance.UserData.Alliance_Explotit);

            return true;
        }, 0, 1);
    }

    private void FillKey()
    {
        UILabel mylable = getElement<UILabel>("Mid_info/Top/Lbl_titile");
        mylable.text = I18N.T("union_hire_3");
        mylable = getElement<UILabel>("Top_info/Top/Lbl_titile");
        mylable.text = I18N.T("union_hire_2");
        mylable = getElement<UILabel>("Titile/Titile_Thesoldiers");
        mylable.text = I18N.T("union_hire_1");
        mylable = getElement<UILabel>("Bottom_info/Icon_size/Lbl_forces");
        mylable.text = I18N.T("union_hire_4");
        mylable = getElement<UILabel>("Bottom_info/Icon_feats/Lbl_Highly");
        mylable.text = I18N.T("union_hire_5");
        mylable = getElement<UILabel>("Bottom_info/Btn/Lbl_donation");
        mylable.text = I18N.T("union_hire_6");
        // This label is on the Item template, so every row cloned later inherits this text,
        // including the full-capacity replacement below.
        mylable = getElement<UILabel>("Item/Btn_hire/Lbl_hire");
        mylable.text = I18N.T("barbarian_12");
        if (AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
            mylable.text = I18N.T("union_158");
        logo.text = I18N.T("union_158");

    }

    #endregion
    #region UpCreateInfo
    private void UpCreateInfo()
    {
        // When no troop type is set (armsId zero or less), nothing is redrawn and the widgets keep
        // their previous state.
        if (AllianceBarracksData.Instance.creataData.armsId <= 0) return;
        string icon = ConfigMgr.Instance.getValue(AllianceBarracksData.Instance.creataData.armsId,"icon","fight_arms");
        createAmrsIcon.spriteName = icon;
        // The numerator adds the donated and produced counts, e.g. 40 donated plus 60 produced
        // with a limit of 500 shows "100/500".
        createNumber.text = string.Format("{0:N0}/{1:N0}", (AllianceBarracksData.Instance.ArmsDonateNum + AllianceBarracksData.Instance.ArmsCreateNum), AllianceBarracksData.Instance.GetUpperLimit());

        // While the produced count is below GetGuardNum, the bar is shown and the logo hidden;
        // once it is reached, the logo replaces the bar.
        if (AllianceBarracksData.Instance.ArmsCreateNum < AllianceBarracksData.Instance.GetGuardNum())
        {
            createBar.gameObject.SetActive(true);
            logo.gameObject.SetActive(false);
            // The bar starts at the fraction from GetCreateTimer, then tweens linearly to 1 over
            // createTimer, which DOTween reads as seconds.
            createBar.value = AllianceBarracksData.Instance.GetCreateTimer();
            // 动画效果
            DG.Tweening.DOTween.To(() => createBar.value, x => createBar.value = x, 1, AllianceBarracksData.Instance.creataData.createTimer).SetEase(DG.Tweening.Ease.Linear);
            // Countdown callback: it returns false once the label is gone or createTimer is
            // negative. Otherwise the format places argument 1, the localized prefix, before the
            // formatted remaining time.
            TimerMgr.Instance.AddTimer(delegate
            {
                if (createTimer == null || AllianceBarracksData.Instance.creataData.createTimer < 0)
                {
                    return false;
                }
                createTimer.text = string.Format("{1}{0}", UIUsefulTool.FormatTimeStr((int)AllianceBarracksData.Instance.creataData.createTimer), I18N.T("union_148"));
                return true;
            }, 0, 1, AllianceBarracksData.Instance.creataData.createTimer);
        }
        else
        {
            createBar.gameObject.SetActive(false);
            logo.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The event overload ignores its payload and redraws from the singleton.
    /// </summary>
    private void UpCreateInfo(CoreEvent<BarracksData> data)
    {
        UpCreateInfo();
    }
    #endregion
    #region itemInfo
	private void CreateDonate()
	{
		// One row is created per donation entry, then the grid is repositioned once; an empty list
		// calls whetherOpenSpacePage with key army_info_30.
		List<BarracksData> dataList = AllianceBarracksData.Instance.GetDonateInfo ();
        int length = dataList.Count;
        for (int i = 0; i < length; i++)
		{
            CreateDonateItem(dataList[i]);
		}
        itemGrid.Reposition();
        if(dataList.Count <= 0) {
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_30", true , -120);
        }

	}

	private void CreateDonateItem(BarracksData data)
	{
		// If the clone fails, the method returns before any map entry or row is made.
		GameObject itemPrent = (GameObject)GameObject.Instantiate(armsItem);
        if(!itemPrent)
        {
            return;
        }
        // Keyed by armsId, so UpItemInfo can later find this row.
        itemList[data.armsId] = itemPrent.transform;
		UILabel lbl_number = getElement<UILabel> (itemPrent.transform,"Lbl_num");
		lbl_number.text = string.Format ("{0:N0}",data.donateNumber);
		lbl_number = getElement<UILabel>(itemPrent.transform, "Lbl_name");
        lbl_number.text = I18N.T(ConfigMgr.Instance.getValue(data.armsId, "key_name", "fight_arms"));
		UISprite icon = getElement<UISprite> (itemPrent.transform,"Icon_Headportrait");
        icon.spriteName = ConfigMgr.Instance.getValue(data.armsId, "icon", "fight_arms");
        UIButton bt = getElement<UIButton>(itemPrent.transform, "Btn_hire");
        // Once hires reach the maximum, the button is disabled, but its click handler is still
        // attached below.
        if (AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            bt.isEnabled = false;
        }

        // The closure captures this row's data, which is handed to the hire page.
        bt.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Open(EUIPage.UI_Alliance_Hire, data);
        }));

        // Passing false keeps the template's local layout under the grid; callers run Reposition
        // afterwards.
        itemPrent.transform.SetParent (itemGrid.transform, false);
	}

	/// <summary>
	/// A null payload is ignored. Example: rows {1,2} and update {2,3} give row 2 a new count, a
	/// new row 3, and row 1 destroyed. An empty list removes every row.
	/// </summary>
	private void UpItemInfo(CoreEvent<List<BarracksData>> data)
	{
		if(data.Data == null)
		{
			return;
		}
        int length = data.Data.Count;
        List<uint> uitemList = new List<uint>();
        for (int i = 0; i < length; i++)
        {
            uitemList.Add(data.Data[i].armsId);
            Transform tmpItem;
            if (itemList.TryGetValue(data.Data[i].armsId, out tmpItem))
            {
                UILabel lbl_number = getElement<UILabel>(tmpItem, "Lbl_num");
                // Unlike CreateDonateItem, this count is written without group separators.
                lbl_number.text = data.Data[i].donateNumber.ToString();
            }
            else
            {
                CreateDonateItem(data.Data[i]);
                itemGrid.Reposition();
            }
        }
        // The keys are copied first because removing entries while enumerating the dictionary's
        // Keys would throw.
        List<uint> localKeyList = new List<uint>(itemList.Keys); 
        length = localKeyList.Count;
        for (int i = 0; i < length; i++)
        {
            if (!uitemList.Contains(localKeyList[i]))
            {
                GameObject.Destroy(itemList[localKeyList[i]].gameObject);
                itemList.Remove(localKeyList[i]);
            }
        }
    }
    #endregion

}
