/*
 * Shows a panel of reward items that pops in, holds, then shrinks and slides down before being
 * destroyed, closing the page once no popups remain. Open loads the panel asset, and fillContent
 * builds the first popup from the data passed to Open. Each EID_Up_Show_Award event builds another
 * popup the same way. list_item is shared by Show_Reward_Items, which adds each popup, and the
 * tween callback, which removes it, so overlapping popups keep the page open until the last one
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIRewardShow : UIBase
{
    private readonly string UIAssetName = "RewardPanel";
    private UIPanel m_RewardGrid;


    private Vector3 pos_to;
    private float m_duration_S;
    private GameObject m_Reward_item;
    private List<GameObject> list_item;

    private Transform rewardGrid;
    public UIRewardShow()
    {
    }
    
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        //窗口
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

    }

    protected override void addEventListener()
    {
        // Subscribes the same handler that removeEventListener unsubscribes, so the pair stays
        // matched.
        EventMgr.Instance.AddEventListener<List<ItemMgr.ItemStrByItemUse>>((uint)ECoreEventType.EID_Up_Show_Award, UpAwardData);
    }
    protected override void fillContent()
    {
        BindShowGetReward();
    }
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<ItemMgr.ItemStrByItemUse>>((uint)ECoreEventType.EID_Up_Show_Award, UpAwardData);
    }
    protected override void afterFillContent()
    {
    }
    public override void Dispose()
    {
        base.Dispose();
    }
    #region UI
    private void BindShowGetReward()
    {
        // Show_Reward_Items returns early if this cast gives null, but the panel and template
        // lookups below still run.
        List<ItemMgr.ItemStrByItemUse> RewardData = (List<ItemMgr.ItemStrByItemUse>)m_Data;

        m_RewardGrid = m_PageUI.GetComponent<UIPanel>();
        // The depth check runs once, on the next timer pass, unless m_RewardGrid is gone by then;
        // if UI_Empty is open the panel is raised by 2 so it draws above that page.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!m_RewardGrid)
            {
                return false;
            }
            if (UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
                m_RewardGrid.depth += 2;
            return false;
        }, 0, 0);
        // These templates are only read here, and Show_Reward_Items clones both, so this must run
        // before any event reaches UpAwardData.
        m_Reward_item = getElement<Transform>("RewardItem").gameObject;
        rewardGrid = getElement<Transform>("Grid");
        Show_Reward_Items(RewardData);
    }
    private void UpAwardData(CoreEvent<List<ItemMgr.ItemStrByItemUse>> e)
    {
        // Events without data are ignored and add no popup.
        if (e.Data == null)
            return;
        Show_Reward_Items(e.Data);
    }
    #endregion
    #region 逻辑处理

    //显示任务奖励
    void Show_Reward_Items(List<ItemMgr.ItemStrByItemUse> taskItemData)
    {
        if (taskItemData == null)
            return;
        int count = 0;

        if (list_item == null)
            list_item = new List<GameObject>();

        // Each call clones the whole Grid template as a separate popup; SetParent with false keeps
        // the clone's local transform values.
        GameObject temp = Object.Instantiate(rewardGrid.gameObject) as GameObject;

        temp.transform.SetParent(m_RewardGrid.transform, false);

        Transform grid0 = getElement<Transform>(temp.transform, "Grid0");
        Transform grid1 = getElement<Transform>(temp.transform, "Grid1");

        for (int i = 0; i < taskItemData.Count; i++)
        {
            GameObject item = Object.Instantiate(m_Reward_item) as GameObject;
            UISprite icon = getElement<UISprite>(item.transform, "Icon");
            UILabel des = getElement<UILabel>(item.transform, "lbl_Des");
            UISprite bgQ = getElement<UISprite>(icon.transform, "bg0");
            icon.gameObject.SetActive(true);

            string strIconName_2 = string.Empty;
            string strIconName = string.Empty;

            // Item types other than these three keep the template's icon and frame sprites; only
            // the count text below is set.
            switch (taskItemData[i].ItemType)
            {
                case ItemMgr.ItemType.backpack:
                case ItemMgr.ItemType.material:

                    strIconName_2 = ConfigMgr.Instance.getValue(taskItemData[i].ItemId, "icon_show", "item_bag");
                    // Uses icon_show when it has a value and falls back to icon when it is null or
                    // empty.
                    strIconName = string.IsNullOrEmpty(strIconName_2) ? ConfigMgr.Instance.getValue(taskItemData[i].ItemId, "icon", "item_bag") : strIconName_2;
                    icon.spriteName = strIconName;
                    bgQ.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(taskItemData[i].ItemId, "rare", "item_bag"));
                    Utils.CreateItemCount(bgQ, ConfigMgr.Instance.getTable("item_bag")[taskItemData[i].ItemId.ToString()]);
                    break;
                case ItemMgr.ItemType.equipment:
                    strIconName = ConfigMgr.Instance.getValue(taskItemData[i].ItemId, "icon", "item_equipment");
                    icon.spriteName = strIconName;
                    bgQ.spriteName = ItemMgr.Instance.GetQualityByID(taskItemData[i].ItemId, (uint)taskItemData[i].ItemType);
                    break;
            }
            des.text = string.Format("+{0}", taskItemData[i].ItemCount);

            // count follows i, so items 0 to 3 go to Grid0 and the rest to Grid1; with 6 items, 4
            // land in Grid0 and 2 in Grid1.
            if (count <= 3)
            {
                UIUsefulTool.SetGridChild(item, grid0.transform);
            }
            else
            {
                UIUsefulTool.SetGridChild(item, grid1.transform);
            }
            count++;
        }
        // Registered before the animation starts so its completion callback can remove it.
        list_item.Add(temp.gameObject);

        // Both grids are laid out only after every item has been added.
        grid0.GetComponent<UIGrid>().Reposition();
        grid1.GetComponent<UIGrid>().Reposition();
        Larger_item_Effect(temp.transform);
    }
    void Larger_item_Effect(Transform rewardGrid)
    {
        // Timeline: grows from 0 to full size over 0.4s, holds until 1.4s, then shrinks to 0.6 and
        // moves to y -700 together over 0.4s, finishing near 1.8s.
        rewardGrid.localScale = Vector3.zero;
        m_duration_S = 0.4f;
        rewardGrid.DOScale(Vector3.one, m_duration_S);
        // Starts at the panel's centre however the template was placed.
        rewardGrid.localPosition = Vector3.zero;
        rewardGrid.DOScale(new Vector3(0.6f, 0.6f, 1f), m_duration_S).SetDelay(1.4f);

        rewardGrid.DOLocalMove(new Vector3(0, -700f, 0), 0.4f).SetDelay(1.4f).OnComplete(() =>
        {
            list_item.Remove(rewardGrid.gameObject);
            Object.Destroy(rewardGrid.gameObject);
            // Popups added by events during an animation keep the list non-empty, delaying Close
            // until the last one is destroyed.
            if (list_item.Count <= 0)
            {
                Close();
            }
        });
    }
    #endregion
}
