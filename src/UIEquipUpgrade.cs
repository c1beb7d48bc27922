/*
 * A forging panel that previews what upgrading or quenching one piece of equipment would change,
 * lists the materials and silver it costs, and sets up the action button. Once content is filled,
 * OnInit reads the equipment from m_Data, fetches the current castle, sets fixed labels and calls
 * Bind. Bind looks up template rows and grids, then branches on
 * ForgeDataMgr.Instance.OperationType. Upgrade compares the current item with its next item id at
 * the same quality. Quenching compares the same item at quality + 1 and also checks a research
 * requirement. Every row is a clone of a hidden template parented into a grid, so the template
 * fields must be set before any Create method runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using proto.new_message;

public class UIEquipUpgrade : UIBase
{
    /// <summary>
    /// Template for one attribute-delta row, cloned once per changed key by
    /// CreateUpgradeItem(Dictionary).
    /// </summary>
    private Transform updradeItem;
    private ItemInfo itemInfo = null;

    private readonly string UIAssetName = "Forging_Equipped_UpgradeUI";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the panel prefab from the "ui.ab" bundle and passes onLoadRes as the callback
        // that receives the loaded objects.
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
        // All content setup goes through OnInit, so the panel is built each time fillContent runs.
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

    private Transform other;
    private Transform attriTips;
    private EquipmentInfo equipInfo;
    private UIGrid attritGrid;
    private UIGrid otherGrid;

    private void OnInit()
    {
        // The cast throws if m_Data is not an EquipmentInfo. castleInfo must be assigned before
        // Bind, because Bind builds the silver requirement row, which reads it.
        equipInfo = (EquipmentInfo)m_Data;
        castleInfo = DataMgr.Instance.GetCurCastleInfo();
        ShowKey();
        Bind();
        ShowEquipLevel();
    }

    private void ShowKey()
    {
        // These are default texts; SetEquipMakeItem and SetEquipQuenchingItem later overwrite the
        // title and button label for their own mode.
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_24");
        getElement<UILabel>("Upper_BG/Title1/Label").text = I18N.T("hero_26");
        getElement<UILabel>("Upper_BG/bottom/btn_Switch/Label").text = I18N.T("forge_23");
        getElement<UILabel>("Upper_BG/Title2/Label").text = I18N.T("forge_21");
        getElement<UILabel>("Upper_BG/Mid_Condition/lbl_PName").text = I18N.T("forge_22");
    }

    private Transform conditionItem;
    private UIGrid needGrid;
    private UserCastleInfo castleInfo;
    private UIButton makeEquip;
    private UILabel time;

    private void Bind()
    {
        getElement<UIButton>("Title/btn_Close").onClick.Add(new EventDelegate(() =>
        {
            Close();
        }));

        var icon = getElement<UISprite>("Upper_BG/spr_icon2");
        uint itemid = equipInfo.item_id;
        icon.spriteName = ConfigMgr.Instance.getValue(itemid, "icon", "item_equipment");

        icon = getElement<UISprite>("Upper_BG/spr_icon2/ICON");
        icon.spriteName = Utils.GetEquipQ(equipInfo.quality);

        var nameLabel = getElement<UILabel>("Upper_BG/lbl_PName");
        nameLabel.text = I18N.T(ConfigMgr.Instance.getValue(itemid, "key_name", "item_equipment"));

        // Template and container lookups must come before the Create calls below, which clone
        // these transforms and parent them into these grids.
        updradeItem = getElement<Transform>("attri");
        other = getElement<Transform>("other");
        attriTips = getElement<Transform>("attriTips");
        otherGrid = getElement<UIGrid>("otherView/attributeGrid");
        attritGrid = getElement<UIGrid>("Upper_BG/view/attributeGrid");
        conditionItem = getElement<Transform>("Upper_BG/Item");
        needGrid = getElement<UIGrid>("Upper_BG/DragPanel/Panel/Grid");
        makeEquip = getElement<UIButton>("Upper_BG/bottom/btn_Switch");
        time = getElement<UILabel>("Upper_BG/bottom/btn_Switch/Time/lbl_Num");

        // Only these two operation types build attribute and requirement rows. Any other value
        // leaves the grids empty and the button as the prefab left it.
        if (ForgeDataMgr.Instance.OperationType == EquipOperationType.EquipUpgrade)
        {
            CreateUpgradeItem(itemid, equipInfo.quality);
        }
        else if (ForgeDataMgr.Instance.OperationType == EquipOperationType.EquipQuenching)
        {
            CreateQuenchingItem(itemid, equipInfo.quality);
        }

    }

    private void ShowEquipLevel()
    {
        UILabel lb = getElement<UILabel>("Upper_BG/spr_icon2/Grade/Label");
        // int.Parse throws if the config value is missing or not an integer.
        int level = int.Parse(ConfigMgr.Instance.getValue(equipInfo.item_id, "equip_level", "item_equipment"));
        lb.text = level.ToString();
        uint heroid = 0;
        // The key set is copied so heroes can be walked by index. Each hero's equipped list is
        // searched for this instance id, and both loops stop at the first match. heroid stays 0 if
        // nobody wears the item, so the level label turns green only when the item is equipped.
        List<uint> heroIds = new List<uint>(HeroMgr.Instance.EquipmentGroupInHeroBody.Keys);
        for (int j = 0, n = heroIds.Count; j < n; j++)
        {
            List<EquipData> equipList = HeroMgr.Instance.EquipmentGroupInHeroBody[heroIds[j]];
            for (int i = 0, cnt = equipList.Count; i < cnt; i++)
            {
                if (equipList[i].equip.ins_id == equipInfo.ins_id)
                {
                    heroid = heroIds[j];
                    break;
                }
            }
            if (heroid > 0)
            {
                break;
            }
        }
        lb.color = heroid <= 0 ? Color.white : Color.green;
    }
    //最开始的属性
    private void CreateMainAttriChange(uint equip, uint nextEquip, uint quality, uint nextQuality)
    {
        // Only keys in the next item's attributes are examined. A changed value stores next minus
        // current (attack 10 becoming 12 stores +2). A key missing from the current set stores its
        // full next value. Equal values are dropped, and keys that exist only in the current set
        // are never shown.
        Dictionary<string, float> curAttributes = GetKeyValue(ForgeDataMgr.Instance.GetEquipMainAttribute(equip, quality));
        Dictionary<string, float> nextAttributes = GetKeyValue(ForgeDataMgr.Instance.GetEquipMainAttribute(nextEquip, nextQuality));
        Dictionary<string, float> changeAttr = new Dictionary<string, float>();
        List<string> keys = new List<string>(nextAttributes.Keys);
        for (int i = 0,length = keys.Count; i <length; i++)
	    {
            if (curAttributes.ContainsKey(keys[i]))
            {
                if (Math.Abs(nextAttributes[keys[i]] - curAttributes[keys[i]]) > 0)
                {
                    changeAttr[keys[i]] = nextAttributes[keys[i]] - curAttributes[keys[i]];
                }
            }
            else
            {
                changeAttr[keys[i]] = nextAttributes[keys[i]];
            }
	    }
        // The section header is cloned into the same grid before the value rows, and only when at
        // least one attribute changes.
        if (changeAttr.Count > 0)
        {
            Transform tips = UnityEngine.Object.Instantiate(attriTips) as Transform;
            tips.SetParent(attritGrid.transform, false);
            getElement<UILabel>(tips, "Label_2_info1").text = I18N.T("hero_29");
        }
        CreateUpgradeItem(changeAttr);
    }

    //强化创建。。。
    private void CreateUpgradeItem(uint equip, uint quality)
    {
        //下一个装备id
        uint nextEquip = uint.Parse(ConfigMgr.Instance.getValue(equip, "item_upgrade", "suit_upgrade"));
        // Upgrading keeps the same quality and changes only the item id. Both grids are
        // repositioned after all rows exist, because rows are added to them unpositioned.
        CreateMainAttriChange(equip, nextEquip, quality, quality);
        CreateLastAttriChange(quality);
        attritGrid.Reposition();
        otherGrid.Reposition();
        // Requirement rows go into a separate grid, and whether every requirement is met decides
        // whether the button is enabled.
        CreateUpgradeNeedItem(equip);
     }

    private void CreateUpgradeItem(Dictionary<string, float> upgradeAttributes)
    {

        // Each row shows the localized key text before its first ASCII or full-width colon, then
        // the value with two decimals and a percent sign. A value of 1.5 gives "+1.50%" in green.
        // A value of 0 or less gets no plus sign and is coloured red.
        List<string> keys = new List<string>(upgradeAttributes.Keys);
        for (int i = 0, length = keys.Count; i < length; i++)
        {
            Transform item = UnityEngine.Object.Instantiate(updradeItem) as Transform;
            item.SetParent(attritGrid.transform, false);
            getElement<UILabel>(item, "Label_2_info1").text = string.Format("{0}:", I18N.T(keys[i]).Split(':', '：')[0]);
            getElement<UILabel>(item, "Label_2_info1_1").text = string.Format("{0}{1:N2}%",  upgradeAttributes[keys[i]] > 0 ? "+" : string.Empty, upgradeAttributes[keys[i]]);
            getElement<UILabel>(item, "Label_2_info1_1").color = upgradeAttributes[keys[i]] > 0 ? Color.green : Color.red;
        }

    }

    //创建物品升级所需要的东西
    private void CreateUpgradeNeedItem(uint createEquip)
    {
        // The requirement rows are created first, and the combined met-or-not result then drives
        // the button state.
        bool create = CreateEquipConditionItem(createEquip);
        SetEquipMakeItem(createEquip, create);
        needGrid.Reposition();
    }

    private bool CreateEquipConditionItem(uint equip)
    {
        // Four requirements are read from the suitUpgradeTab row keyed by the equipment id as a
        // string. Each is evaluated into its own variable before the && at the end, so every row
        // is created even when an earlier requirement already fails.
        uint itemId = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["material_suit"]);
        uint num = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["num_suit"]);
        bool first = CreateEquipConditionItem(itemId, num);

        itemId = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["material_part"]);
        num = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["num_part"]);
        bool second = CreateEquipConditionItem(itemId, num);

        itemId = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["material_level"]);
        num = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["num_level"]);
        bool third = CreateEquipConditionItem(itemId, num);

        //银币
        itemId = 5;
        num = uint.Parse(ForgeDataMgr.Instance.suitUpgradeTab[equip.ToString()]["silver"]);
        bool fourth = CreateEquipConditionSilver(itemId, num);
        return first && second && third && fourth;
    }

    /// <summary>
    /// Builds the silver requirement row using the item_bag config. The rarity frame is hidden when
    /// Utils.GetQ returns an empty name. The owned amount comes from the castle resource, so having
    /// 800 against a need of 1000 shows "800/1000" with the cross sprite and returns false.
    /// </summary>
    private bool CreateEquipConditionSilver(uint itemId, uint num)
    {
        Transform needItem = UnityEngine.Object.Instantiate(conditionItem) as Transform;
        needItem.SetParent(needGrid.transform, false);
        UISprite icon = getElement<UISprite>(needItem, "Icon");     
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");        
        UISprite side = getElement<UISprite>(needItem, "Icon/Side");
        string q = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
        side.spriteName = q;
        side.gameObject.SetActive(!string.IsNullOrEmpty(q));

        UILabel name = getElement<UILabel>(needItem, "Item_Name");
        name.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));        
        UILabel lackNum = getElement<UILabel>(needItem, "Item_Info");
        long haveNum = castleInfo.GetResNum("sliver");
        lackNum.text = string.Format("{0}/{1}", haveNum, num);        
        UISprite select = getElement<UISprite>(needItem, "full");
        select.spriteName = haveNum < num ? "pro_cha" : "pro_gou"; 
        return haveNum >= num;
    }

    private void SetEquipMakeItem(uint id, bool create)
    {
        // Clearing first stops repeated calls from stacking several click handlers on the same
        // button.
        makeEquip.onClick.Clear();
        makeEquip.isEnabled = create;
        // The duration shown comes from the same suitUpgradeTab row as the requirements.
        time.text = UIUsefulTool.FormatTimeStr(long.Parse(ForgeDataMgr.Instance.suitUpgradeTab[id.ToString()]["time"]));
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_24");
        getElement<UILabel>(makeEquip.transform, "Label").text = I18N.T("forge_23");
        makeEquip.onClick.Add(new EventDelegate(() =>
        {
            // When the equipment time queue is full, a dialog is shown whose result goes to
            // OnCallback. Otherwise the upgrade request is sent for this instance.
            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).HasOverMaxNum())
            {
                UIMgr.Instance.PopupDialog(OnCallback, I18N.T("build_info_10"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_6"));
            }
            else
            {
                ForgeDataMgr.Instance.CreateEquip(equipInfo.ins_id, EquipOperationType.EquipUpgrade);
            }
        }));
    }

    //属性变化
    private void CreateLastAttriChange(uint quality)
    {
        // Works like CreateMainAttriChange, but for secondary attributes. Current values come from
        // the instance's sub_property, and predicted values come from GetEquipLastAttribute for
        // the given quality.
        Dictionary<string, float> cattributes = new Dictionary<string, float>();
        Dictionary<string, float> curAttributes = GetKeyValue(equipInfo.sub_property);
        Dictionary<string, float> nextAttributes = GetKeyValue(ForgeDataMgr.Instance.GetEquipLastAttribute(equipInfo.ins_id, quality));
        List<string> keys = new List<string>(nextAttributes.Keys);
        for (int i = 0, length = keys.Count; i < length; i++)
        {
            if (curAttributes.ContainsKey(keys[i]))
            {
                if (Math.Abs(nextAttributes[keys[i]] - curAttributes[keys[i]]) > 0)
                {
                    cattributes[keys[i]] = nextAttributes[keys[i]] - curAttributes[keys[i]];
                }
            }
            else
            {
                cattributes[keys[i]] = nextAttributes[keys[i]];
            }
        }
        Transform tips = null;
        if (cattributes.Count > 0)
        {
            tips = UnityEngine.Object.Instantiate(attriTips) as Transform;
            tips.SetParent(attritGrid.transform, false);
            getElement<UILabel>(tips, "Label_2_info1").text = I18N.T("hero_30");
        }

        CreateUpgradeItem(cattributes);

        //其它东西的显示；
        tips = UnityEngine.Object.Instantiate(other) as Transform;
        tips.SetParent(otherGrid.transform, false);
        string cq = ConfigMgr.Instance.getValue(equipInfo.item_id, "equip_level", "item_equipment");
        uint nextEquip = uint.Parse(ConfigMgr.Instance.getValue(equipInfo.item_id, "item_upgrade", "suit_upgrade"));
        string nq = ConfigMgr.Instance.getValue(nextEquip, "equip_level", "item_equipment");

        getElement<UILabel>(tips, "Label_2_info6_1").text = string.Format("{0}->>{1}", cq, nq);     
        getElement<UILabel>(tips, "Label_2_info6").text = I18N.T("forge_33");

    }

    //进阶创建
    private void CreateQuenchingItem(uint equip, uint quality)
    {
        // Quenching keeps the item id and raises the quality by exactly one. Main attributes are
        // therefore compared for the same item at two qualities.
        uint nextQuality = quality + 1;
        CreateMainAttriChange(equip,equip, quality, nextQuality);

        ShowOtherChange(quality, nextQuality);

        int tech;
        bool research;
        bool create = CreateQuenchingNeedItem(equip, quality, out tech, out research);
        // research is negated, so the tips label appears and the button hides when the required
        // technology is not finished.
        SetEquipQuenchingItem(create, !research, tech);
    }

    //其它信息变化
    private void ShowOtherChange(uint quality, uint nextQuality)
    {
        Transform tips = UnityEngine.Object.Instantiate(other) as Transform;
        tips.SetParent(otherGrid.transform, false);
        getElement<UILabel>(tips, "Label_2_info6_1").text = string.Format("{0}->>{1}", I18N.T(Utils.GetEquipQKey(quality)), I18N.T(Utils.GetEquipQKey(nextQuality)));
        getElement<UILabel>(tips, "Label_2_info6").text = I18N.T("forge_32");

        Transform maxLevel = UnityEngine.Object.Instantiate(other) as Transform;
        maxLevel.SetParent(otherGrid.transform, false);
        // The gem cap for each quality is read from suit_quality_fix. With 3 now and 5 next, the
        // row shows "(+2)" and forge_15 formatted with 5. If the next cap is not higher, the delta
        // label is hidden and ui_report_27 is shown instead.
        int curMaxLevel = int.Parse(ConfigMgr.Instance.getValue(quality, "gem", "suit_quality_fix"));
        int nextMaxLevel = int.Parse(ConfigMgr.Instance.getValue(nextQuality, "gem", "suit_quality_fix"));
        if (nextMaxLevel <= curMaxLevel)
        {
            getElement<Transform>(maxLevel, "Label_2_info6_1").gameObject.SetActive(false);
            getElement<UILabel>(maxLevel, "Label_2_info6").text = I18N.T("ui_report_27");
        }
        else
        {
            getElement<UILabel>(maxLevel, "Label_2_info6_1").text = string.Format("(+{0})", nextMaxLevel - curMaxLevel);
            getElement<UILabel>(maxLevel, "Label_2_info6").text = string.Format(I18N.T("forge_15"), nextMaxLevel);
        }
    }

    private bool CreateQuenchingNeedItem(uint equip,uint quality, out int needTech, out bool research)
    {
        // The whole suit_quenching table is scanned for the first row whose position equals the
        // item's type and whose quality equals the current quality. If no row matches, itemId, num
        // and needTech stay 0, and the material row is still built for item 0 with a need of 0.
        string category = ConfigMgr.Instance.getValue(equip, "type", "item_equipment");
        Dictionary<string, Dictionary<string, string>> quenchingTab = ConfigMgr.Instance.getTable("suit_quenching");

        List<string> keys = new List<string>(quenchingTab.Keys);
        uint itemId = 0;
        uint num = 0;
        needTech = 0;
        for (int i = 0, length = keys.Count; i < length; i++)
        {
            Dictionary<string, string> tab = quenchingTab[keys[i]];
            if (tab["position"].Equals(category) && tab["quality"].Equals(quality.ToString()))
            {
                itemId = uint.Parse(tab["material"]);
                num = uint.Parse(tab["num"]);
                needTech = int.Parse(tab["research"]);
                break;
            }
        }
        bool first = CreateEquipConditionItem(itemId, num);
        // research is true only when the technology exists in cityTechnology and its ReseState
        // equals 1.
        research = DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(needTech) && DataMgr.Instance.TechMgr.cityTechnology[needTech].ReseState == 1;
        return first;
    }

    private void SetEquipQuenchingItem(bool create, bool isShopTips, int tech_id)
    {
        makeEquip.onClick.Clear();
        makeEquip.isEnabled = create;
        // Quenching shows no duration, so the time label's parent object is hidden.
        time.transform.parent.gameObject.SetActive(false);
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_25");
        getElement<UILabel>(makeEquip.transform, "Label").text = I18N.T("forge_26");
        var lbl = getElement<UILabel>("lbl_Tips");
        // When research is missing, the button is hidden and the tip names the technology. Its
        // name is wrapped in an NGUI colour tag so it shows in red.
        lbl.gameObject.SetActive(isShopTips);
        if (isShopTips)
        {
            makeEquip.gameObject.SetActive(false);
            string research_cn = string.Format("[{0}]{1}[-]", "FF2200", I18N.T(ConfigMgr.Instance.getValue(tech_id, "key_1", "Research")));
            string tips = string.Format(I18N.T("forge_28"), research_cn);
            lbl.text = tips;
        }
        // Resets the button label to the centre of the button.
        getElement<Transform>(makeEquip.transform, "Label").localPosition = Vector3.zero;
        makeEquip.onClick.Add(new EventDelegate(() =>
        {
            // The quenching request is sent directly; this handler does no time-queue check.
            ForgeDataMgr.Instance.CreateEquip(equipInfo.ins_id, EquipOperationType.EquipQuenching);
        }));
    }
    //装备属性
    private Dictionary<string, float> GetKeyValue(List<EquipAttribute> attributes)
    {
        // If a key repeats in the list, the later entry overwrites the earlier one.
        Dictionary<string, float> cattributes = new Dictionary<string, float>();
        for (int i = 0; i < attributes.Count;i++ )
        {
            cattributes[attributes[i].attriKey] = attributes[i].attriValue;
        }
        return cattributes;
    }

    private Dictionary<string, float> GetKeyValue(List<EquipProperty> attributes)
    {
        Dictionary<string, float> cattributes = new Dictionary<string, float>();
        for (int i = 0; i < attributes.Count; i++)
        {
            // Values are scaled by 0.01, so a stored 250 becomes 2.5. That matches the two-decimal
            // percent format used for the rows.
            cattributes[attributes[i].propertytype] = attributes[i].value * 0.01f;
        }
        return cattributes;
    }

    private bool CreateEquipConditionItem(uint itemId, uint num)
    {
        // Builds one material requirement row from item_material config. The name is a localized
        // template filled with the material's lv. The owned count is the warehouse amount,
        // formatted with group separators, so it reads like "1,200/5,000" depending on culture.
        // ShopMaterialTips is attached to the icon along with the owned count. The row returns
        // true only when owned >= needed.
        Transform needItem = UnityEngine.Object.Instantiate(conditionItem) as Transform;
        needItem.SetParent(needGrid.transform, false);
        UISprite icon = getElement<UISprite>(needItem, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_material");
        UISprite side = getElement<UISprite>(needItem, "Icon/Side");
        side.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality", "item_material"));

        UILabel name = getElement<UILabel>(needItem, "Item_Name");
        name.text = string.Format(I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_material")), ConfigMgr.Instance.getValue(itemId, "lv", "item_material"));
        UILabel lackNum = getElement<UILabel>(needItem, "Item_Info");
        uint haveNum = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        lackNum.text = string.Format("{0:N0}/{1:N0}", haveNum, num);
        UISprite select = getElement<UISprite>(needItem, "full");
        select.spriteName = haveNum < num ? "pro_cha" : "pro_gou";
        ForgeDataMgr.Instance.ShopMaterialTips(icon.gameObject, haveNum, name.text, I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description", "item_material")));
        return haveNum >= num;
    }

    private void OnCallback(int ret)
    {
        // Only a result of 1 acts. It opens the speed-up page for the first bar in the equipment
        // queue and does nothing if there is no bar.
        if (ret == 1)
        {
            BarInfo bar = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).GetFirstBarInfo();
            if (bar != null)
                UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(bar));
        }
    }
}
