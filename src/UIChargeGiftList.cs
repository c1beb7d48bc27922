/*
 * Shows the gift shop: a privilege progress bar and a scrollable list of timed activity packages
 * followed by permanent packages. fillContent caches the top privilege level and the template
 * transforms, then fills the bar and the list. Privilege and gift-list events refresh them later,
 * so both handlers return early if the UI is not built yet. A completed charge looks up the pay
 * row for the product id and opens the reward popup. The list is built after ChargeGiftListMsg has
 * loaded the package prefabs, then laid out, and its rows' x positions are reset after a short
 * timer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
public class UIChargeGiftList : UIBase
{

    readonly string UIAssetName = "Buy_giftUI";
    Transform _itemMid;
    Transform _grid;
    Transform _itemBottom;
    uint  _maxLevel;
    UISprite _bg;
    UISprite _topbg;
    UILabel _title;
    UISlider _slider;
    string[] sizes = new string[]{"768,926"};
    Transform root;

    public UIChargeGiftList(){}

	void OnDestroy()
	{
	}
    protected override void addEventListener()
    {
        EventSysteam.OnUpdatePrivilege += UpdatePrivilege;
        TickMgr.Instance.OnRefreshGiftList += UpdateGiftList;
        EventSysteam.OnChargedComplete += ChargedComplete;
    }

    protected override void fillContent()
    {
        _maxLevel = ChargeGiftListMsg.GetMaxPrivilegeLevel();
        root = getChild("DragPanel").parent;
        _grid = getChild("DragPanel/Panel/Grid");
        _itemMid = getChild(_grid, "Mid");
        _itemBottom = getChild(_grid, "bottom");
        _title = this.getElement<UILabel>("Top_title/Bg/lbl_Title");
        _title.text = I18N.T("shop_1");
        _bg = this.getElement<UISprite>("Upper_Bg");
        _topbg = this.getElement<UISprite>("Top_title/Bg/TopBg");
        _slider = this.getElement<UISlider>("Upper_Bg/ProgressBar");
        UpdatePrivilege();
        UIEventListener.Get(getChild("Top_title/Btn_Return").gameObject).onClick = CloseWindow;

        Transform top = getChild("Upper_Bg");
        setButtonClickEvent(top, ClickPrivileg);

        UpdateGiftList();

    }

    void UpdatePrivilege()
    {
        // The privilege event can fire before fillContent has found the slider.
        if (_slider == null)
        {
            return;
        }
        // The fill is current exp over the gold needed for the next level; for example, 300 of
        // 1000 gives 0.3.
        _slider.value = DataMgr.Instance.UserData.PrivilegeExp * 1.0f / ChargeGiftListMsg.GetTotalNeedPrivilegeExp();

       
        Log.D(string.Format("玩家特权等级{0},从Lv.{1}升级到Lv.{2}总共需要充值{3}金币,已经充值{4}金币,还需要充值{5}金币",
            DataMgr.Instance.UserData.Privilege,
            DataMgr.Instance.UserData.Privilege,
            DataMgr.Instance.UserData.Privilege + 1,
            ChargeGiftListMsg.GetTotalNeedPrivilegeExp(),
            DataMgr.Instance.UserData.PrivilegeExp,
            ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp));

        UILabel lbl = this.getElement<UILabel>("Upper_Bg/Label_name");
        lbl.text = string.Format("{0}Lv.{1}",  I18N.T("shop_2"), DataMgr.Instance.UserData.Privilege);

        lbl = this.getElement<UILabel>("Upper_Bg/Label_Strength");
        // Below the top level, the label shows the remaining gold and the next level. At the top
        // it shows a fixed text and the bar is emptied.
        if (DataMgr.Instance.UserData.Privilege < _maxLevel)
        {
            lbl.text = string.Format(I18N.T("shop_3"),
                StringExtend.ToPermil(ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp), DataMgr.Instance.UserData.Privilege + 1);
        }
        else
        {
            lbl.text = I18N.T("player_levelup_tips_4");
            _slider.value = 0;
        }
    }

    private void ChargedComplete(string id)
    {
        // If no row matches, "0" is passed as the pay id.
        string curId = "0";

        Dictionary<string, Dictionary<string, string>> cfgTable = ConfigMgr.Instance.getTable(FenvebexSDKExtend.GetPayTable(FenvebexSDK.Instance));
        List<string> key = Enumerable.ToList(cfgTable.Keys);
        for (int i = 0, len = key.Count; i < len; i++)
        {
            string strId = key[i];
            Dictionary<string, string> record = cfgTable[strId];
            // The compared column is the one GetIAP names for the current SDK, and it is matched
            // against the completed product id.
            if (record[FenvebexSDKExtend.GetIAP(FenvebexSDK.Instance)] == id)
            {
                curId = (strId);
                break;
            }
        }
        // Passed as a boxed uint, which UIBuyGiftReward unboxes as that type.
        UIMgr.Instance.Open(EUIPage.UI_Buy_Gift_Reward, uint.Parse(curId));
    }

    private void UpdateGiftList()
    {
        // The refresh event can arrive before the panel asset has loaded.
        if (_grid == null)
        {
			Log.W("UpdateGiftList _grid 为空 ");
            return;
        }

		Log.W("UpdateGiftList ActivityItems 个数:" + TickMgr.Instance.ActivityItems.Count);

        //clear old
        DestroyAllChild(_grid.transform);
       
        // With no activity items, nothing is rebuilt after clearing, so the permanent packages are
        // not listed either.
        if (TickMgr.Instance.ActivityItems.Count > 0)
        {
            StartCoroutine(ChargeGiftListMsg.LoadPackages(() =>
                {
                    UITable table = _grid.GetComponent<UITable>();
                    table.Reposition();//first sort list to invoke go
                    GameObject go = null;

                    UIPanel panel;
                    int depth = _grid.parent.GetComponent<UIPanel>().depth;
                    for (int i = 0, count = TickMgr.Instance.ActivityItems.Count; i < count; i++)
                    {
                        ChargeActivityItem item = TickMgr.Instance.ActivityItems[i];
                        // Items whose background prefab is not in the cache are skipped.
                        if (!ChargeGiftListMsg._packages.ContainsKey(item.Bg))
                            continue;
                        go = Instantiate(ChargeGiftListMsg._packages[item.Bg]) as GameObject;
                        UIUsefulTool.SetGridChild(go, _grid, true);

                        // Removing the clone's own UIPanel lets its widgets draw in the list's
                        // panel, and Init gets that panel's depth plus one.
                        panel = go.GetComponent<UIPanel>();
                        if (panel)
                        {
                            Destroy(panel);
                        }
                        item.Init(go, depth + 1);
                    }

					Dictionary<string, Dictionary<string, string>> table1 = ConfigMgr.Instance.getTable("gold_package_permanent");
			        List<string> key = table1.Keys.ToList();
			        string str;
					ChargeForItem giftForItem = new ChargeForItem();
					for (int i = 0, len = key.Count; i < len; i++)
			        {
						go = Instantiate(_itemBottom.gameObject) as GameObject;
						UIUsefulTool.SetGridChild(go, _grid, true);
						
						str = key[i];
						// Each permanent row gets a depth of 12 plus its index.
						giftForItem.Id = uint.Parse(str);giftForItem.Init(go, 12 + i);
						// The next row is set on the object that Clone returns, so the one just
						// initialized keeps its own Id.
						giftForItem = giftForItem.Clone();
			        }




					
					table.Reposition();
					_grid.parent.GetComponent<UIScrollView>().ResetPosition();
					// After 0.01 seconds, every row's local x is set to 0 while y and z are kept.
					TimerMgr.Instance.AddTimer(() =>
					{
						int count = _grid.childCount;
						Transform item;
						for (int i = 0; i < count; i++)
						{
							item = _grid.GetChild(i);
							
							Vector3 pos = item.localPosition; 
							item.localPosition = new Vector3(0, pos.y, pos.z);
						}
						return false;
					}, 0.01f);
                }));
				
		}
    }

    private void DestroyAllChild(Transform p)
    {
        // Children are destroyed from the last one down to index 1, so the remaining indices stay
        // valid. Child 0 is kept and hidden, so the grid must have at least one child.
        for (int i = p.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(p.GetChild(i).gameObject);
        }
        p.GetChild(0).gameObject.SetActive(false);
    }
    private void CloseWindow(GameObject go)
    {
        // afterFillContent disabled this camera while the window is open, and it is re-enabled
        // here before closing.
        UIMgr.Instance.uiExtendCamera.enabled = true;
        Close();
    }
    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        EventSysteam.OnUpdatePrivilege -= UpdatePrivilege;
        TickMgr.Instance.OnRefreshGiftList -= UpdateGiftList;
        EventSysteam.OnChargedComplete -= ChargedComplete;
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.uiExtendCamera.enabled = false;
    }
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

    private void ClickPrivileg(GameObject go)
    {
        UIMgr.Instance.Open(EUIPage.UI_Privilege_Details, null);
    }
}
