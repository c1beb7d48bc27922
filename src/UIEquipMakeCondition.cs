/*
 * A forging dialog that lists what one piece of equipment needs and lets the player start making
 * it. Open requests the UI asset from the "ui.ab" bundle, and fillContent runs OnInit, which reads
 * the base equipment id from the open data, binds the fixed labels and hooks every level toggle
 * under "Upper/Grid". When a toggle is switched on, the requirement grid is rebuilt for the base
 * id plus that toggle's level offset. The same handler also refreshes the attribute text and
 * rewires the make button, which is enabled only when all four requirement rows are satisfied.
 * Clicking the button either starts the craft or, when the equipment time queue is full, offers a
 * speed-up dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipMakeCondition : UIBase
{
    private readonly string UIAssetName = "Forging_Equipped_ConditionUI";

    /// <summary>
    /// Base id of the chosen equipment; the level variants are reached by adding offsets to it in
    /// Top_ToggleChange.
    /// </summary>
    private uint equipId;                   //当前选择的装备 id
    private Transform conditionItem;        //条件item UIEquipMakeItemUI 预制
    private UIGrid grid;                    //条件检测grid
    private UIScrollView view;
    private UILabel info;                   //装备介绍
    private UILabel time;                   //制作时间
    private UIButton makeEquip;             //制作按钮
    private UISprite equipIcon;             //装备图标
    private UISprite equipQIcon;            //装备品级底图
    /// <summary>
    /// Current castle, captured in OnInit; only the silver row reads it.
    /// </summary>
    private UserCastleInfo castleInfo;
    public UIEquipMakeCondition() : base()
    {

    }

    //打开
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is passed as the load callback and simply forwards the loaded objects to the
        // base class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    //UI资源加载完成
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    //绑定点击事件
    protected override void addEventListener()
    {
    }

    //填充内容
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

    #region 

    private void OnInit()
    {
        // m_Data must hold a boxed uint; unboxing null or any other type throws.
        equipId = (uint)m_Data;
        castleInfo = DataMgr.Instance.GetCurCastleInfo();
        conditionItem = getElement<Transform>("Item_2");
        grid = getElement<UIGrid>("DragPanel/Panel/Grid");
        view = getElement<UIScrollView>("DragPanel/Panel");
        // Bind must run before the toggles are hooked, because the toggle handler writes to the
        // info, time and makeEquip fields that Bind fills.
        Bind();

        // The handler is passed by name, so this string must match the Top_ToggleChange method.
        BindToggleEvent(getElement<Transform>("Upper/Grid"), "Top_ToggleChange");
    }

    private void Bind()
    {
        equipQIcon = getElement<UISprite>("Upper/spr_icon2/ICON");
        equipIcon = getElement<UISprite>("Upper/spr_icon2");
        UILabel pName = getElement<UILabel>("Upper/lbl_PName");
        pName.text = I18N.T(ConfigMgr.Instance.getValue(equipId, "key_name", "item_equipment"));
        UILabel help = getElement<UILabel>("Upper/lbl_HelpInfo");
        uint suiteNum = ForgeDataMgr.Instance.GetSuiteNum(equipId);
        // The suite count fills the localized format, and the text turns green when the count is
        // at least one.
        help.text = string.Format(I18N.T("forge_8"), suiteNum);
        help.color = suiteNum > 0 ? Color.green : Color.white;

        getElement<UILabel>("Upper/BG_2/Label_1").text = I18N.T("hero_29");
        getElement<UILabel>("Upper/BG_2/Label_2").text = I18N.T("hero_30");
        getElement<UILabel>("Upper/BG_2/Label_2_info").text = I18N.T("forge_10");

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_7");
        getElement<UILabel>("Mid_Condition/bg0/lbl_PName").text = I18N.T("forge_22");
        getElement<UILabel>("bottom/btn_Switch/Label").text = I18N.T("forge_27");

        UIButton close = getElement<UIButton>("Title/btn_Close");
        close.onClick.Add(new EventDelegate(Close));

        info = getElement<UILabel>("Upper/BG_2/Label_1_info");
        time = getElement<UILabel>("bottom/btn_Switch/lbl_Num");
        makeEquip = getElement<UIButton>("bottom/btn_Switch");
    }

    //设置装备基础属性
    private void SetEquipMainAttribute(uint id)
    {
        // Attribute lines are joined with a newline between entries only, so two attributes give
        // "A\nB" with no trailing break.
        info.text = string.Empty;
        List<EquipAttribute> temp = ForgeDataMgr.Instance.GetEquipMainAttribute(id, 1);
        for(int i = 0, count = temp.Count; i < count; i++)
        {
            if (i > 0)
            {
                info.text += "\n";
            }
            info.text += string.Format(I18N.T(temp[i].attriKey), temp[i].attriValue);
        }
    }

    //制作装备节目组
    private void SetEquipMakeItem(uint id, bool create)
    {
        // The button is rewired on every toggle switch, so the old delegate is removed first;
        // otherwise one click would also craft the previously shown variant.
        makeEquip.onClick.Clear();
        makeEquip.isEnabled = create;
        // The craft time comes from this id's row in suitCraftTab as text, and long.Parse throws
        // if it is not numeric.
        time.text = UIUsefulTool.FormatTimeStr(long.Parse(ForgeDataMgr.Instance.suitCraftTab[id.ToString()]["time"]));
        equipIcon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "item_equipment");
        equipQIcon.spriteName = Utils.GetEquipQ(1);
        // The delegate captures id, so a click crafts the variant that was shown when the button
        // was wired.
        makeEquip.onClick.Add(new EventDelegate(delegate 
        {

            if (DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).HasOverMaxNum())
            {
                // When the equipment queue is over its limit, the craft is not started and a
                // four-string dialog is shown; the player's choice is delivered to OnCallback.
                UIMgr.Instance.PopupDialog(OnCallback, new string[] { I18N.T("build_info_10"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("build_info_6") });
            } else
            {
                ForgeDataMgr.Instance.CreateEquip(id, EquipOperationType.CreateEquip);
            }
        }));
    }

    private void OnCallback(int ret)
    {
        // Only choice 1 acts; any other result closes with nothing done.
        if (ret == 1)
        {

            // If the equipment queue has no first bar, the speed-up page is not opened.
            BarInfo info = DataMgr.Instance.GetCityTimeQueue(DataMgr.CCastleGuid, TimeQueueType.Equip).GetFirstBarInfo();
            if (info != null)
            {

                UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation(info));
            }
        }
    }

    private void BindToggleEvent(Transform tabGroup, string method)
    {
        // Passing true includes inactive toggles, so hidden level tabs are hooked too.
        UIToggle[] conntainer = tabGroup.GetComponentsInChildren<UIToggle>(true);
        UIToggle uitoggle;
        for (int i = 0, count = conntainer.Length; i < count; ++i)
        {
            uitoggle = conntainer[i];
            setToggleValueChangeEvent(uitoggle, this, method, uitoggle);
        }
    }

    private void Top_ToggleChange(UIToggle go)
    {
        // Only the toggle that turns on reacts, so the off event of the previous tab does not
        // rebuild the grid a second time.
        if (go.value == true)
        {
            // The old rows are removed immediately so that Reposition below lays out only the new
            // rows.
            grid.transform.RemoveAllChildImmediate();
            uint equip = equipId;
            // The toggle parent's name picks the offset. For example, a base id of 1001 under
            // "Info_Grade_lv20" gives 1021, and an unknown name keeps the base id.
            string maxLvGo = go.transform.parent.name;

            switch (maxLvGo)
            {
                case "Info_Grade_lv1":
                    {
                        equip = equipId;
                        break;
                    }
                case "Info_Grade_lv10":
                    {
                        equip += 10;
                        break;
                    }
                case "Info_Grade_lv20":
                    {
                        equip += 20;
                        break;
                    }
                case "Info_Grade_lv30":
                    {
                        equip += 30;
                        break;
                    }
                case "Info_Grade_lv40":
                    {
                        equip += 40;
                        break;
                    }
                case "Info_Grade_lv50":
                    {
                        equip += 50;
                        break;
                    }
                default:
                    break;

            }
            // The rows must be built first, because their combined result decides whether the make
            // button is enabled.
            bool flag = CreateEquipConditionItem(equip);
            SetEquipMainAttribute(equip);
            SetEquipMakeItem(equip, flag);

            // Reposition and the scroll reset run after all rows exist, so the list starts at the
            // top.
            grid.Reposition();
            view.ResetPosition();
        }
    }

    //创建装备条件条目
    private bool CreateEquipConditionItem(uint equip)
    {

        // Each material column pair in this id's row adds one grid row. A missing or non-numeric
        // value makes uint.Parse throw.
        uint itemId = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["material_suit"]);
        uint num = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["num_suit"]);
        // Each row's result is stored before the final check, so every row is built even when an
        // earlier one falls short.
        bool flag = CreateEquipConditionItem(itemId, num);

        itemId = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["material_part"]);
        num = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["num_part"]);
        bool flag2 = CreateEquipConditionItem(itemId, num);

        itemId = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["material_level"]);
        num = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["num_level"]);
        bool flag3 = CreateEquipConditionItem(itemId, num);

        //银币
        itemId = 5;
        // The fixed bag item id supplies the silver row's icon and name. The required amount comes
        // from the "silver" column.
        num = uint.Parse(ForgeDataMgr.Instance.suitCraftTab[equip.ToString()]["silver"]); ;
        bool flag4 = CreateEquipConditionSilver(itemId, num);


        // A shortfall in any of the four rows leaves the make button disabled.
        if (flag && flag2 && flag3 && flag4)
        {
            return true;
        }
        return false;
    }
    //创建条目
    private bool CreateEquipConditionItem(uint itemId, uint num)
    {
        // Each row is cloned from the template and parented without keeping its world position. It
        // is named after the material id.
        Transform item = Instantiate(conditionItem) as Transform;
        item.SetParent(grid.transform, false);
        item.name = itemId.ToString();
        UISprite icon = getElement<UISprite>(item, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_material");

        UISprite q = getElement<UISprite>(item, "Icon/Side");
        q.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality",
            "item_material"));

        UILabel name = getElement<UILabel>(item, "Item_Name");
        name.text = string.Format(I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name",
            "item_material")),
            ConfigMgr.Instance.getValue(itemId, "lv",
            "item_material"));

        UILabel infoLabel = getElement<UILabel>(item, "Item_Info");
        //仓库里材料的数量
        uint currentNum = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        // For example, owning 3 of 5 shows "3/5" in red with "pro_cha"; owning 5 of 5 shows white
        // text with "pro_gou".
        infoLabel.text = string.Format("{0}/{1}", currentNum, num);
        infoLabel.color = currentNum < num ? Color.red : Color.white;

        UISprite full = getElement<UISprite>(item, "full");
        full.spriteName = currentNum < num ? "pro_cha" : "pro_gou";
        // This attaches the material tip, using its name and description, to the row's icon.
        ForgeDataMgr.Instance.ShopMaterialTips(icon.gameObject, currentNum, name.text, 
            I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description",
            "item_material")));
        return currentNum >= num ? true : false;
    }

    //创建条目
    private bool CreateEquipConditionSilver(uint itemId, uint num)
    {
        // Unlike the material rows, this clone is not renamed.
        Transform item = Instantiate(conditionItem) as Transform;
        item.SetParent(grid.transform, false);
        UISprite icon = getElement<UISprite>(item, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");

        UISprite q = getElement<UISprite>(item, "Icon/Side");
        string qstr = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare",
            "item_bag"));
        q.spriteName = qstr;
        // The quality frame is hidden when the "rare" value maps to an empty sprite name.
        q.gameObject.SetActive(!string.IsNullOrEmpty(qstr));

        UILabel name = getElement<UILabel>(item, "Item_Name");
        name.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));

        UILabel infoLabel = getElement<UILabel>(item, "Item_Info");
        //仓库里材料的数量
        long currentNum = castleInfo.GetResNum("sliver");
        // N0 adds group separators and no decimals, so 1234567 shows as 1,234,567 in a culture
        // that uses commas.
        infoLabel.text = string.Format("{0:N0}/{1:N0}", currentNum, num);
        UISprite full = getElement<UISprite>(item, "full");
        full.spriteName = currentNum < num ? "pro_cha" : "pro_gou";
        
        // The uint requirement is promoted to long for this comparison, so large castle amounts
        // compare correctly.
        return currentNum >= num ? true : false;
    }
    #endregion
}
