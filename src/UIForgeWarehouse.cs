/*
 * Shows a warehouse screen with three tabs: materials, gems and equipment. fillContent calls
 * OnInit, which binds the templates, containers and buttons, then sets the localized tab labels.
 * Selecting a tab clears the shared grid and rebuilds it. Materials are grouped by type 1 to 6,
 * and equipment is grouped by suit id from the suit_bonus table. Each group is a cloned header
 * (Item_Top) holding a UITable of cloned item templates. The gem tab only shows a notice and
 * reselects the previous tab, which currToggle remembers. An empty store opens a placeholder page
 * through DataMgr, and each rebuild closes that page first.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using DG.Tweening;
using UnityEngine;


public class UIForgeWarehouse : UIBase 
{

    private readonly string UIAssetName = "WarehouseUI";

    /// <summary>
    /// Templates cloned once per entry: materialItem for materials, equipItem for equipment.
    /// </summary>
    private Transform materialItem;
    private Transform equipItem;

    /// <summary>
    /// Section header template; each clone holds a title label, a "table" for its items and a
    /// "Help" icon.
    /// </summary>
    private Transform topTitle;

    /// <summary>
    /// Top-level table that receives one header clone per non-empty group; it is emptied on each
    /// tab change.
    /// </summary>
    private UITable grid;
    private UIScrollView view;

    /// <summary>
    /// The last tab that actually built content; the gem branch uses it to switch back, and it
    /// stays null until a material or equipment tab is chosen.
    /// </summary>
    private UIToggle currToggle;




    public UIForgeWarehouse()
    {

    }


    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {
        
        base.Open(uidata, data);
        
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// 资源加载回掉
    /// </summary>
    /// <param name="gos"></param>
    protected override void onLoadRes(List<GameObject> gos)
    {

        base.onLoadRes(gos);

    }

    protected override void addEventListener()
    {
    }

    /// <summary>
    /// 填充界面内容
    /// </summary>
    protected override void fillContent()
    {
        
        OnInit();
    }

    /// <summary>
    /// 替换文本
    /// </summary>
    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    //--------------------------------------------------
    // 以上为固定格式的代码
    //--------------------------------------------------




    /// <summary>
    /// 唯一初始化方法
    /// </summary>
    private void OnInit()
    {
        this.Bind();
        this.ShowKey();
    }

    private void ShowKey()
    {
        // Each tab label is set twice, once on the direct child and once under the "Sprite" child,
        // with the same key.
        this.getElement<UILabel>("Top/TopBg/Label").text = I18N.T("btn_city_16");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_material/Lbl_1").text = I18N.T("mail_5_material");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_gem/Lbl_2").text = I18N.T("forge_11");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_equip/Lbl_3").text = I18N.T("forge_12");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_material/Sprite/Lbl_1").text = I18N.T("mail_5_material");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_gem/Sprite/Lbl_2").text = I18N.T("forge_11");
        this.getElement<UILabel>("Top_Group/Btn_all/Btn_equip/Sprite/Lbl_3").text = I18N.T("forge_12");
    }

    private void Bind()
    {

        materialItem = this.getElement<Transform>("Item");
        equipItem = this.getElement<Transform>("EquipItem");
        topTitle = this.getElement<Transform>("Item_Top");

        grid = this.getElement<UITable>("Darg_panel/panel/Grid");
        view = this.getElement<UIScrollView>("Darg_panel/panel");

        UIButton returnBtn = this.getElement<UIButton>("Top/Btn_Return");
        // Return closes this page and then calls DataMgr.Instance.CloseSpacePage twice.
        returnBtn.onClick.Add(new EventDelegate(() =>
            {
                Close();
                DataMgr.Instance.CloseSpacePage();         
                DataMgr.Instance.CloseSpacePage();
                

            }));

        UIButton switchBtn = this.getElement<UIButton>("Top/btn_Switch");
        // Switch leaves the warehouse for the forge page; it closes this page and any placeholder
        // first.
        switchBtn.onClick.Add(new EventDelegate(() =>
        {
            Close();
            DataMgr.Instance.CloseSpacePage();   
            UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
        }));


        // Every UIToggle under Btn_all is wired to Top_ToggleChange by method name.
        this.BindToggleEvent(this.getElement<Transform>("Top_Group/Btn_all"), "Top_ToggleChange");

    }

    private void BindToggleEvent(Transform tabGroup, string method)
    {
        // Passing true also collects toggles on inactive objects, so tabs hidden at bind time
        // still get the handler.
        var list = tabGroup.GetComponentsInChildren<UIToggle>(true);
        for (int i = 0; i < list.Length; i++)
        {
            // The toggle itself is the argument, so one handler can tell the tabs apart by object
            // name.
            setToggleValueChangeEvent(list[i], this, method, list[i]);
        }
    }

    private void Top_ToggleChange(UIToggle go)
    {
        // The handler fires for both the deselected and the selected toggle; only the one turning
        // on does any work, so each switch rebuilds the grid once.
        if (go.value)
        {
            switch (go.name)
            {
                case "Btn_material":
                    grid.transform.RemoveAllChildImmediate();
                    this.CreateMaterialItem();
                    break;
                // Gems are not listed: a notice is shown and the previous tab is set back on, and
                // the early return keeps currToggle pointing at that tab.
                case "Btn_gem":
                    UIMgr.Instance.AddMainUINotify(I18N.T("message_2"));
                    if (currToggle != null)
                    {
                        currToggle.value = true;
                    }
                    return;
                case "Btn_equip":
                    grid.transform.RemoveAllChildImmediate();
                    this.CreateEquipItem();
                    break;
            }

            // Reached only after a rebuild; the grid is laid out again and the scroll view is
            // reset to its start so the new list is not left scrolled.
            currToggle = go;

            grid.Reposition();

            view.ResetPosition();
        }
    }

    private void CreateMaterialItem()
    {
        // Any placeholder from the previous tab is closed before deciding whether this tab needs
        // one.
        DataMgr.Instance.CloseSpacePage(); 

        //最优先判断
        if (ItemMgr.Instance.MaterialGroupInWarehouse == null || ItemMgr.Instance.MaterialGroupInWarehouse.Count <= 0)
        {
            // With no materials, the placeholder uses key "forge_29", offset -150, and the grid
            // stays empty.
            DataMgr.Instance.whetherOpenSpacePage(0, "forge_29", false, -150);
            return;
        }


       

        List<UInt32> list = new List<UInt32>(ItemMgr.Instance.MaterialGroupInWarehouse.Keys);


        // Types 1 to 6 inclusive each become one section in that order; a material whose type
        // falls outside this range is not shown.
        for (int i = 1; i <= 6; i++)
        {

            // Every key's "type" is parsed once per pass; a non-numeric type throws. FindAll runs
            // immediately, so capturing i is read at its current value.
            List<UInt32> tempList = list.FindAll(x => { return int.Parse(ConfigMgr.Instance.getValue(x, "type", "item_material")) == i; });


            if (tempList.Count <= 0)
            {
                continue;
            }
            Transform tran = Instantiate(topTitle) as Transform;

            // The title key is built from the type number, e.g. type 3 reads "forge_3".
            this.getElement<UILabel>(tran,"Lbl_title").text = I18N.T(string.Format("forge_{0}", i));
            this.CreateMaterialItem(tempList, this.getElement<UITable>(tran, "table"));

            // Material sections hide the help icon; only the equipment sections use it.
            this.getElement<Transform>(tran,"Help").gameObject.SetActive(false);
            // Passing false keeps the clone's local position and scale, so layout is left to the
            // tables.
            tran.SetParent(grid.transform, false);
        }
    }

    private void CreateEquipItem()
    {
        DataMgr.Instance.CloseSpacePage(); 
        //最优先判断
        if (ForgeDataMgr.Instance.EquipmentInfos == null || ForgeDataMgr.Instance.EquipmentInfos.Count <= 0)
        {
            // With no equipment, the placeholder uses key "forge_31".
            DataMgr.Instance.whetherOpenSpacePage(0, "forge_31", false, -150);
            return;
        }

        List<UInt32> list = new List<UInt32>(ForgeDataMgr.Instance.EquipmentInfos.Keys);


        // Sections follow the order of the suit_bonus keys as returned by get_All_key.
        List<int> suitBonus = ConfigMgr.Instance.get_All_key("suit_bonus");

        for (int i = 0, imax = suitBonus.Count; i < imax; i++)
        {

            // The suit is found through the equipment's item_id in item_equipment; a piece whose
            // suit is not a suit_bonus key is not shown.
            List<UInt32> tempList = list.FindAll(x => { return int.Parse(ConfigMgr.Instance.getValue(ForgeDataMgr.Instance.EquipmentInfos[x].item_id, "suit", "item_equipment")) == suitBonus[i]; });

            if (tempList.Count <= 0)
            {
                continue;
            }

            Transform tran = Instantiate(topTitle) as Transform;


            // suitBonusTab is keyed by the string form of the suit id.
            Dictionary<string, string> dic = ForgeDataMgr.Instance.suitBonusTab[suitBonus[i].ToString()];

            this.getElement<UILabel>(tran, "Lbl_title").text = I18N.T(dic["name"]);


            this.CreateEquipItem(tempList, getElement<UITable>(tran,"table"));

            string tips = I18N.T(dic["tips"]);

            Vector2 tipsPostion;
            // Pressing the help icon shows the suit's localized "tips" text; tipsPostion is
            // declared per section, so each delegate has its own.
            UIEventListener.Get(getElement<Transform>(tran,"Help").gameObject).onPress = delegate(GameObject go, bool state)
            {
                tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);

                // The tip opens 60 left and 35 up from the icon's screen position, growing from
                // right-bottom to left-top.
                tipsPostion.x -= 60;
                tipsPostion.y += 35;

                UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Rb2Lt);
            };

            tran.SetParent(grid.transform, false);
        }
       
    }



    private void CreateMaterialItem(List<UInt32> warehouseUints, UITable materialTable)
    {
        // Larger Screen_Scale gives 7 columns with padding 14; otherwise 5 columns with padding
        // 16.
        materialTable.padding.x = Constants.Screen_Scale > 1 ? 14 : 16;
        materialTable.columns = Constants.Screen_Scale > 1 ? 7 : 5;

        // The ids are sorted ascending. Equal keys cannot happen here, since the ids come from
        // dictionary keys.
        warehouseUints.Sort((a, b) => { return a.CompareTo(b); });

        for (int i = 0; i < warehouseUints.Count; i++)
        {
            UInt32 item = warehouseUints[i];
            Transform tran = Instantiate(materialItem) as Transform;
            // The clone is named by material id, which is unique because the ids come from
            // dictionary keys.
            tran.name = item.ToString();


            UISprite spMaterial = getElement<UISprite>(tran, "Icon");
            // The count is read from the warehouse entry of this id; the same number feeds the
            // label and the tip.
            uint count = ItemMgr.Instance.MaterialGroupInWarehouse[item].Item_count;

            spMaterial.spriteName = ConfigMgr.Instance.getValue(item, "icon", "item_material");

            getElement<UISprite>(tran, "Icon/quality").spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(item, "quality", "item_material"));
            getElement<UILabel>(tran, "num/lable").text = count.ToString(); 

            string name = string.Format(I18N.T(ConfigMgr.Instance.getValue(item, "key_name", "item_material")), ConfigMgr.Instance.getValue(item, "lv", "item_material"));

            // ShopMaterialTips attaches the tip to the icon, using the count, the level-formatted
            // name and the localized description.
            ForgeDataMgr.Instance.ShopMaterialTips(spMaterial.gameObject, count, name, I18N.T(ConfigMgr.Instance.getValue(item, "key_description", "item_material")));
       
            tran.SetParent(materialTable.transform, false);
        }
        materialTable.Reposition();
    }

    /// <summary>
    /// Same layout as the material overload, but with padding 12 or 14, and each icon opens the
    /// equipment details page.
    /// </summary>
    private void CreateEquipItem(List<UInt32> warehouseUints, UITable materialTable)
    {
        materialTable.padding.x = Constants.Screen_Scale > 1 ? 12 : 14;
        materialTable.columns = Constants.Screen_Scale > 1 ? 7 : 5;

        warehouseUints.Sort((a, b) => { return a.CompareTo(b); });

        for (int i = 0; i < warehouseUints.Count; i++)
        {
            UInt32 equipId = warehouseUints[i];
            EquipmentInfo info = ForgeDataMgr.Instance.EquipmentInfos[equipId];

            Transform tran = Instantiate(equipItem) as Transform;
            // Named by item_id rather than by the equipment key, so two pieces of the same item
            // share a name.
            tran.name = info.item_id.ToString();

            getElement<UISprite>(tran, "Icon").spriteName = ConfigMgr.Instance.getValue(info.item_id, "icon", "item_equipment");
            // The frame comes from the piece's own quality through Utils.GetEquipQ, not from the
            // table.
            getElement<UISprite>(tran, "Icon/quality").spriteName = Utils.GetEquipQ(info.quality);

            tran.SetParent(materialTable.transform, false);

            // equipId is local to the loop body, and the entry is looked up again at click time,
            // so the details page gets the current info for that key.
            UIEventListener.Get(getElement<Transform>(tran, "Icon").gameObject).onClick = delegate(GameObject go)
            {
                UIMgr.Instance.Open(EUIPage.UI_Equip_Details, ForgeDataMgr.Instance.EquipmentInfos[equipId]);
            };
        }
        materialTable.Reposition();
    }

    private string GetTypeTips(int type)
    {
        string tips = string.Empty;
        switch (type)
        {
            case 1: break;
            case 2: break;
            case 3: break;
            case 4: break;
            case 5: break;
            case 6: break;
        }
        return tips;
    }
}
