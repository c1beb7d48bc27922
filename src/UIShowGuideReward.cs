/*
 * Shows the rewards of one guide gift for two seconds and then closes. fillContent reads the gift
 * id from the open data and caches the item and army templates. SetReWard parses the gift's reward
 * list from config, clones a template for each entry into a new grid under the reward panel, and
 * schedules Close_UI. Close_UI reports the guide reward as complete before closing.
 */
using UnityEngine;

public class UIShowGuideReward : UIBase
{
    /// <summary>
    /// Seconds between building the reward grid and Close_UI.
    /// </summary>
    private const float RewardViewTime = 2f;

    GameObject m_RewardPanel;
    GameObject m_GridItem;
    GameObject m_Reward_item;
    GameObject m_Reward_army;

    UISprite m_Icon;
    UISprite m_IconArmy;

    UILabel m_lbl_Count;
    UILabel m_lbl_Count_Army;

    uint giftId;
    private readonly string UIAssetName = "ShowGuideRewardUI";
    public UIShowGuideReward()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }
    
    protected override void addEventListener()
    {
    }
    protected override void fillContent()
    {
        // The open data must be text that parses as an unsigned number, or uint.Parse throws.
        giftId = uint.Parse(m_Data.ToString());

        m_RewardPanel = getChild("RewardPanel").gameObject;
        m_GridItem = getChild("GridItem").gameObject;
        m_Reward_item = getChild("RewardItem").gameObject;
        m_Reward_army = getChild("ArmyItem").gameObject;

        m_Icon = getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_IconArmy = getElement<UISprite>(m_Reward_army.transform, "Icon");


        m_lbl_Count = getElement<UILabel>(m_Reward_item.transform, "lbl_Des");
        m_lbl_Count_Army = getElement<UILabel>(m_Reward_army.transform, "lbl_Des");

        SetReWard(giftId);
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

    private void SetReWard(uint id)
    {
        UIGrid m_RewardGrid = ((GameObject)GameObject.Instantiate(m_GridItem)).GetComponent<UIGrid>();

        string val = "plot_send_item";
        var reward = ConfigMgr.Instance.getValue(id, "item", val);
        // The config text becomes a JSON array: '&' turns into ',', doubled quotes turn into
        // single ones, and the first and last characters are dropped, so
        // "[{""Item"":""1""}&{""Item"":""2""}]" becomes [{"Item":"1"},{"Item":"2"}].
        reward = reward.Replace("&", ",").Replace("\"\"", "\"");
        reward = reward.Substring(1, reward.Length - 2);
        LitJson.JsonData rewardData = LitJson.JsonMapper.ToObject(reward);

        LitJson.JsonData data = null;


        for (int i = 0; i < rewardData.Count; i++)
        {
            data = rewardData[i];

            GameObject go;
            // Each entry first writes its icon and count into the shared template and then clones
            // it, so the clone keeps that entry's values while the template is reused for the next
            // entry.
            if (data["ItemType"].ToString() == "army")
            {
                InitArmy(m_IconArmy, m_lbl_Count_Army, int.Parse(data["Item"].ToString()), int.Parse(data["Count"].ToString()));
                go = (GameObject)GameObject.Instantiate(m_Reward_army);
            }
            else//other use icon
            {
                InitItem(m_Icon, m_lbl_Count, int.Parse(data["Item"].ToString()), int.Parse(data["Count"].ToString()));
                go = (GameObject)GameObject.Instantiate(m_Reward_item);
            }
            
            UIUsefulTool.SetGridChild(go, m_RewardGrid.transform);
        }

        // The grid is laid out once all clones are added, and only then parented to the reward
        // panel.
        m_RewardGrid.Reposition();

        UIUsefulTool.SetGridChild(m_RewardGrid.gameObject,m_RewardPanel.transform);
        m_RewardGrid.gameObject.AddComponent<ReWardShowItem>().Init(true);


        // Close_UI runs after RewardViewTime seconds without any player input.
        Invoke("Close_UI", RewardViewTime);
    }

    private void InitItem(UISprite icon, UILabel lbl, int id, int count)
    {
        // The bg0 sprite shows the item's rarity frame and carries its count badge.
        UISprite bgLight = getElement<UISprite>(icon.transform, "bg0");
        bgLight.gameObject.SetActive(true);
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
        lbl.text = "+" + count;
        bgLight.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(id, "rare", "item_bag"));

        //Item Count
        Utils.CreateItemCount(bgLight.transform, ConfigMgr.Instance.getTable("item_bag")[id.ToString()], false, 0);
    }
    private void InitArmy(UISprite icon, UILabel lbl, int id, int count)
    {
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "fight_arms");
        lbl.text = "+" + count;
    }

    private void Close_UI()
    {
        // The guide-complete event is raised before the window closes.
        EventSysteam.RaiseCompleteGuideReward();
        Close();
    }
}
