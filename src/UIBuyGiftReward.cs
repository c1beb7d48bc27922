/*
 * Shows the rewards of a finished purchase for a few seconds and then closes itself. Open loads
 * the panel asset. fillContent takes the pay id from the open data, finds the templates and calls
 * SetReWard. SetReWard resolves the pay row to a package row, reports the price as a purchase
 * event, adds a gold entry and one entry per listed item, and schedules the close.
 */
using UnityEngine;
public class UIBuyGiftReward : UIBase
{
	readonly string UIAssetName = "TaskReWardUI";
	private const float RewardViewTime = 2.0F;
    GameObject m_RewardPanel;
    GameObject m_GridItem;
    GameObject m_Reward_item;

    UISprite m_Icon;
    UILabel m_lbl_Count;

    uint payId;

	public  UIBuyGiftReward(){}
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}
	
	#region override UIBase function
	protected override void addEventListener()
	{
	}
	
	protected override void fillContent()
	{
        // The open data must be a boxed uint, as UIChargeGiftList passes it; any other boxed type
        // makes this unboxing cast throw.
        payId  = (uint)m_Data;
		m_RewardPanel = getChild("RewardPanel").gameObject;
        m_GridItem = getChild("GridItem").gameObject;
        m_Reward_item = getChild("RewardItem").gameObject;
        m_Icon = this.getElement<UISprite>(m_Reward_item.transform, "Icon");
        m_lbl_Count = this.getElement<UILabel>(m_Reward_item.transform, "lbl_Des");


        SetReWard(payId);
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
        UIGrid grid = (Instantiate(m_GridItem) as GameObject).GetComponent<UIGrid>();
        string type = ConfigMgr.Instance.getValue(id, "type", FenvebexSDKExtend.GetPayTable(FenvebexSDK.Instance));
        string packid = ConfigMgr.Instance.getValue(id, "packetID", FenvebexSDKExtend.GetPayTable(FenvebexSDK.Instance));
        string table;
        // A "type" of "0" selects the permanent package table and anything else the regular one;
        // both are keyed by the pay row's packetID.
        if (type == "0")
        {
            table = "gold_package_permanent";
        }
        else
        {
            table = "gold_package";
        }
        string readString = ConfigMgr.Instance.getValue(packid, "item_list", table);
        // The stored price is divided by 100 for the event, so 499 becomes "4.99".
        string pri = (int.Parse(ConfigMgr.Instance.getValue(packid, "price", table))/100f).ToString();
        FenvebexSDKExtend.SendEvent(FenvebexSDK.Instance, FenvebexEventType.Purchase, new string[]{pri},string.Empty); 
        // Ampersands become commas and doubled quotes become single quotes. The first and last
        // characters are then cut off before the text is parsed as a JSON array whose elements
        // need "Item" and "Count".
        readString = readString.Replace("&", ",").Replace("\"\"", "\"");
        readString = readString.Substring(1, readString.Length - 2);
        LitJson.JsonData list = LitJson.JsonMapper.ToObject(readString);
        //item
        LitJson.JsonData item = null;
        // The template is filled first and then cloned, so each clone keeps the values set just
        // before it. The first entry shows the package's "gold" amount with item 6's icon_show
        // sprite.
        InitRes(m_Icon, m_lbl_Count, 6, int.Parse(ConfigMgr.Instance.getValue(packid, "gold", table)));
        GameObject rewarditem = Instantiate(m_Reward_item) as GameObject;
        UIUsefulTool.SetGridChild(rewarditem, grid.transform, true);

        for (int i = 0, len = list.Count; i < len; i++ )
        {
            item = list[i];
            // InitItem switches the template's bg0 back on, since InitRes hid it for the gold
            // entry.
            InitItem(m_Icon, m_lbl_Count, int.Parse(item["Item"].ToString()), int.Parse(item["Count"].ToString()));
            rewarditem = Instantiate(m_Reward_item) as GameObject;
            UIUsefulTool.SetGridChild(rewarditem, grid.transform, true);
        }

        grid.Reposition();
        UIUsefulTool.SetGridChild(grid.gameObject, m_RewardPanel.transform, true);
        grid.gameObject.AddComponent<ReWardShowItem>().Init(true);
        // Invoke finds the method by its name string, so renaming Close_UI stops the panel from
        // closing.
        Invoke("Close_UI", RewardViewTime);
    }

    private void InitRes(UISprite icon, UILabel lbl, int id, int count)
    {
        UISprite bg = this.getElement<UISprite>(icon.transform, "bg0");
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon_show", "item_bag");
        lbl.text = "+" + count;
        if (bg)
        {
            bg.gameObject.SetActive(false);
        }    
    }
    /// <summary>
    /// Unlike InitRes, this needs bg0 to exist; its frame sprite comes from the item's "rare"
    /// value.
    /// </summary>
    private void InitItem(UISprite icon, UILabel lbl, int id, int count)
    {
        UISprite bg = this.getElement<UISprite>(icon.transform, "bg0");
        bg.gameObject.SetActive(true);
        icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");
        lbl.text = "+" + count;
        bg.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(id, "rare", "item_bag"));
        Utils.CreateItemCount(bg.transform, ConfigMgr.Instance.getTable("item_bag")[id.ToString()], false, 0);
    }
    void Close_UI()
    {
        Close();
    }
	#endregion
}
