/*
 * Shows a march-related item popup in one of two modes, chosen in fillContent from
 * BattleMassDataMgr's MassItemType. Speed mode lists every item_bag entry whose funtype is
 * march_time and lets the player pick a count of one of them. It then shows the shortened march
 * time and, on confirm, writes item, count and reduction back to BattleMassDataMgr and dispatches
 * EID_Battle_Mass_User_Item. Attack mode shows the gathering target and how many of item 43211 the
 * remaining time needs, and on confirm sends a UserItem mass operation request. selectItemId,
 * selectItmeNum and itemMarchTimer are shared by the row buttons, ComputeMarchTime and the confirm
 * handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUserBattleMassItem : UIBase
{
    private readonly string UIAssetName = "Select_acceleratorPOP";

    public UIUserBattleMassItem() { }

    UIButton black;

    UILabel title;
    UILabel warning;
    UILabel lastTimer;
    UISlider barSlider;
    UILabel predictLastTimer;
    UISprite meetTimer;

    UIButton close;
    UIButton sure;

    UIGrid gridList;
    GameObject item;

    UILabel targetName;
    UILabel targetPos;
    UILabel itemDes;
    UILabel itemNum;

    UISprite itemIcom;
    UISprite itemIcomBox;

    int selectItmeNum;
    int selectItemId;
    BattleMassMessage massMessage;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

      // onLoadRes is passed to the asset loader as the callback for this prefab.
      AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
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
        // Each branch hides the other mode's root object and binds its own elements; the dark
        // background closes the popup in both modes.
        if(BattleMassDataMgr.Instance.MassItemType == MassItemType.AddMarchSpeed)
            OnInit();
        else
            AttackOnInt();
        black=getElement<UIButton>("Bg_black");
        black.onClick.Add(new EventDelegate(Close));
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

 

    void OnInit()
    {
        getElement<Transform>("Attack_bg").gameObject.SetActive(false);
        title = this.getElement<UILabel>("POP_bg/Title");
        warning = this.getElement<UILabel>("POP_bg/Bg_warning/Lbl_warning");
        lastTimer = this.getElement<UILabel>("POP_bg/Top_info/Lbl_num");
        barSlider = this.getElement<UISlider>("POP_bg/Top_info/Bar");
        predictLastTimer = this.getElement<UILabel>("POP_bg/Top_info/Lbl_lastTimer");
        meetTimer = this.getElement<UISprite>("POP_bg/Top_info/Icon_gou");
        close = this.getElement<UIButton>("POP_bg/Bottom_btn/close");
        sure = this.getElement<UIButton>("POP_bg/Bottom_btn/sure");
        gridList = this.getElement<UIGrid>("POP_bg/Mid_info/itemScroll/grid");
        item = this.getElement<Transform>("POP_bg/Mid_info/item").gameObject;
        title.text = I18N.T("mass_36");
        warning.text = I18N.T("mass_37");
        // title is reused for several fixed captions; after this block it refers to the sure
        // button's caption, not the popup title.
        title=this.getElement<UILabel>("POP_bg/Top_info/Lbl_countdown");
        title.text=I18N.T("mass_38");
        title = this.getElement<UILabel>("POP_bg/Top_info/Lbl_predict");
        title.text = I18N.T("mass_39");
        title = this.getElement<UILabel>("POP_bg/Bottom_btn/close/Lbl_1hours");
        title.text = I18N.T("research_17");
        title = this.getElement<UILabel>("POP_bg/Bottom_btn/sure/Lbl_8hours");
        title.text = I18N.T("research_16");

        close.onClick.Add(new EventDelegate(Close));
        sure.onClick.Add(new EventDelegate(() =>
        {
            // The chosen item, count and reduction are stored before the event is raised, so
            // listeners read the new values.
            BattleMassDataMgr.Instance.ItemBattleMass.itemId = selectItemId;
            BattleMassDataMgr.Instance.ItemBattleMass.userItemNum = selectItmeNum;
            BattleMassDataMgr.Instance.itemLastMarchTime = itemMarchTimer;
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_Battle_Mass_User_Item, true));
            Close();
        }));
      
       
        // Restores a previously confirmed reduction so reopening shows the same prediction.
        itemMarchTimer = BattleMassDataMgr.Instance.itemLastMarchTime;

        // Predicted time is lastMarchTime times the remaining fraction. Example: 600 s with a 0.19
        // reduction shows 486 s formatted plus "(+19.00%)"; there is no suffix when the reduction
        // is 0.
        predictLastTimer.text = string.Format("{0}{1}",  UIUsefulTool.FormatTimeStr((int)((BattleMassDataMgr.Instance.lastMarchTime) * (1f-itemMarchTimer))),
            itemMarchTimer>0?string.Format("(+{0:N2}%)",itemMarchTimer*100):string.Empty );
        // pro_cha is shown while the reduced march time is at least the countdown's remaining
        // time, pro_gou otherwise.
        meetTimer.spriteName = ((BattleMassDataMgr.Instance.lastMarchTime) * (1 - BattleMassDataMgr.Instance.itemLastMarchTime) >= BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer) ? "pro_cha" : "pro_gou";
        // Elapsed fraction of the countdown: total 600 and left 150 gives 0.75. The tween then
        // moves it toward 1 over totalTimer seconds.
        barSlider.value = (BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer - BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer) * 1f / BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer;

        DG.Tweening.DOTween.To(() => barSlider.value, x => barSlider.value = x, 1, BattleMassDataMgr.Instance.JoinBattleMassTimer.totalTimer);

        TimerMgr.Instance.AddTimer(() =>
        {
            // A destroyed label tests false under Unity's object check, and the callback then
            // returns false instead of touching it.
            if (lastTimer)
            {
                lastTimer.text = UIUsefulTool.FormatTimeStr(BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer);
                meetTimer.spriteName = ((BattleMassDataMgr.Instance.lastMarchTime) * (1 - itemMarchTimer) >= BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer) ? "pro_cha" : "pro_gou";
            }
            else return false;
            return true;
        }, 0, 1);

       // The count starts at 0 and is restored only by the row whose item matches the stored item
       // id.
       selectItmeNum = 0;
       selectItemId = BattleMassDataMgr.Instance.ItemBattleMass.itemId;
        CreateAddSpeedItem();
    }
    private void CreateAddSpeedItem()
    {
        List<int> id = ConfigMgr.Instance.get_All_key("item_bag");
        int count = id.Count;
        for (int i = 0; i < count; i++)
        {
            string funtype = ConfigMgr.Instance.getValue(id[i], "funtype", "item_bag");
            // Only march_time items get a row.
            if (funtype == "march_time")
            {
                var obj = UnityEngine.GameObject.Instantiate(item) as GameObject;
                UISprite icon = this.getElement<UISprite>(obj.transform, "Icon");
                icon.spriteName = ConfigMgr.Instance.getValue(id[i], "icon", "item_bag");
                icon = this.getElement<UISprite>(obj.transform, "Icon/itemIcon");
                icon.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(id[i], "rare", "item_bag"));
                Utils.CreateItemCount(icon, ConfigMgr.Instance.getTable("item_bag")[id[i].ToString()], false, 0);
                UILabel itemName = this.getElement<UILabel>(obj.transform, "Lbl_name");
                itemName.text = I18N.T(ConfigMgr.Instance.getValue(id[i], "key_name", "item_bag"));
                itemName = this.getElement<UILabel>(obj.transform, "Lbl_Num");
                uint itemNum = ItemMgr.Instance.GetHaveCountByItemID_Bag((uint)id[i]);
                itemName.text = itemNum.ToString();
                // itemName now points at the row's selected-count label, which the handlers below
                // update; the local itemNum holds the owned count and shadows the field of that
                // name.
                itemName = this.getElement<UILabel>(obj.transform, "Icon_kuang/Lbl_num");
                UIButton add = this.getElement<UIButton>(obj.transform, "Icon_abb");
                UIButton sub = this.getElement<UIButton>(obj.transform, "Icon_sub");
                UILabel label = this.getElement<UILabel>(obj.transform, "Lbl_NumName");
                label.text = I18N.T("union_50");
                int itemId = id[i];
                if (itemId == BattleMassDataMgr.Instance.ItemBattleMass.itemId)
                {
                    selectItmeNum= BattleMassDataMgr.Instance.ItemBattleMass.userItemNum;
                    itemName.text = selectItmeNum.ToString();
                }
                else
                    itemName.text = "0";
                // Rows with none owned get both buttons disabled.
                if (itemNum <= 0)
                {
                    add.isEnabled=false;
                    sub.isEnabled=false;
                }
                    

                add.onClick.Add(new EventDelegate(() =>
                {
                    // && binds before ||: the click is ignored when another item is already
                    // selected or the count has reached the owned amount, so only one item type
                    // can be chosen at a time.
                    if(selectItemId!=0&&selectItemId!=itemId||selectItmeNum>=itemNum)
                        return;
                    selectItemId = itemId;
                    selectItmeNum++;
                    ComputeMarchTime(selectItmeNum,itemId);
                    itemName.text = selectItmeNum.ToString();
                }));
                sub.onClick.Add(new EventDelegate(() =>
                {
                    // Ignored when another item is selected; dropping to zero clears the selection
                    // so a different row can be used.
                    if (selectItemId != 0 && selectItemId != itemId||selectItmeNum<0)
                        return;
                    selectItmeNum--;
                    if (selectItmeNum <= 0)
                    {
                        selectItemId = 0;
                        selectItmeNum = 0;
                    }
                    ComputeMarchTime( selectItmeNum, itemId);
                    itemName.text = selectItmeNum.ToString();
                }));
                // SetParent with false keeps the prefab's local layout; the grid is repositioned
                // once after all rows exist.
                obj.transform.SetParent(gridList.transform, false);
            }
        }

        gridList.Reposition();
    }

    float itemMarchTimer;
    private void ComputeMarchTime( int count , int item)
    {
        // effect_value is read as a whole percent, e.g. 10 gives 0.1; int.Parse throws if the
        // value is not an integer.
        float per = int.Parse(ConfigMgr.Instance.getValue(item, "effect_value", "item_bag"))*0.01f;
        float tempTimer = 0;
        for (int i = 0; i < count; i++)
        {
            // Each item takes per of what is left, so effects compound: with 0.1, one item gives
            // 0.1 and two give 0.1 + 0.9 * 0.1 = 0.19.
            tempTimer += (1-tempTimer)*per;
        }

        itemMarchTimer = tempTimer;
        predictLastTimer.text = string.Format("{0}{1}",  UIUsefulTool.FormatTimeStr((int)((BattleMassDataMgr.Instance.lastMarchTime) * (1 - tempTimer))),tempTimer > 0 ? string.Format("(+{0:N2}%)", tempTimer * 100) : string.Empty);
         meetTimer.spriteName = ((BattleMassDataMgr.Instance.lastMarchTime) * (1f - tempTimer) >= BattleMassDataMgr.Instance.JoinBattleMassTimer.leftTimer) ? "pro_cha" : "pro_gou";
    }
    //攻击
    void AttackOnInt()
    {
        // The popup's data is expected to be a BattleMassMessage; its target fields are read
        // directly below.
        massMessage = m_Data as BattleMassMessage;
        getElement<Transform>("POP_bg").gameObject.SetActive(false);

        title = this.getElement<UILabel>("Attack_bg/Title");
        warning = this.getElement<UILabel>("Attack_bg/Lbl_info");
        sure = this.getElement<UIButton>("Attack_bg/Btn_attack");

        targetName = this.getElement<UILabel>("Attack_bg/Mid_info/Lbl_targetName");
        this.getElement<UILabel>("Attack_bg/Mid_info/Lbl_targerTitle").text = I18N.T("mass_15");
        this.getElement<UILabel>("Attack_bg/Mid_info/Lbl_targerTitlePos").text = I18N.T("move_3");
        this.getElement<UILabel>("Attack_bg/Bottom_info/tips").text = I18N.T("mass_47");
        targetPos = this.getElement<UILabel>("Attack_bg/Mid_info/Lbl_targetPos");
        itemDes = this.getElement<UILabel>("Attack_bg/Bottom_info/Lbl_info");
        itemNum = this.getElement<UILabel>("Attack_bg/Bottom_info/Icon_Box/Lbl_info/Lbl_Num");
        itemIcom = this.getElement<UISprite>("Attack_bg/Bottom_info/Icon_Box/Icon");
        itemIcomBox= this.getElement<UISprite>("Attack_bg/Bottom_info/Icon_Box");
        targetName.text = massMessage.beMassRoleInfo.name;
        targetPos.text = string.Format("K:{0}X:{1}Y:{2}", massMessage.beMassRoleInfo.kingdom, massMessage.beMassRoleInfo.gridX, massMessage.beMassRoleInfo.gridY);
        
        // Example: leftTimer 700 gives CeilToInt(2.33) = 3 items.
        int needItem = Mathf.CeilToInt((massMessage.leftTimer) * 1f /300);//每5分钟消耗1个道具
        this.getElement<UILabel>("Attack_bg/Bottom_info/Icon_Box/Lbl_info").text = string.Format("/{0}", needItem);
        itemDes.text = I18N.T(ConfigMgr.Instance.getValue(43211, "key_name", "item_bag"));
        uint haveItem = ItemMgr.Instance.GetHaveCountByItemID_Bag(43211);
        itemNum.text = haveItem.ToString();
        // Red with the satisfy mark hidden when the owned count is below the need, green with it
        // shown otherwise.
        itemNum.color = haveItem<needItem? Color.red:Color.green;

        Transform satisfy=getElement<Transform>("Attack_bg/Bottom_info/Icon_Box/satisfy");
        satisfy.gameObject.SetActive(haveItem >= needItem);
        itemIcomBox.spriteName=ConfigMgr.Instance.getValue(43211, "icon", "item_bag");
        itemIcom.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(43211, "rare", "item_bag"));
        Utils.CreateItemCount(itemIcom, ConfigMgr.Instance.getTable("item_bag")["43211"], false, 0);
        title.text = I18N.T("mass_40");
        warning.text = I18N.T("mass_41");

        title = this.getElement<UILabel>("Attack_bg/Btn_attack/Lbl_attack");
        title.text = I18N.T("mass_42");

        sure.onClick.Add(new EventDelegate(() =>
        {
            // haveItem and needItem were captured at open. The request is blocked only when the
            // bag now holds none and the count at open was short; otherwise it is sent for item
            // 43211 and the popup closes.
            if (ItemMgr.Instance.GetHaveCountByItemID_Bag(43211) <= 0 && haveItem<needItem)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_9"));
                return;
            } 
            else
            {
                BattleMassDataMgr.Instance.Send_Mass_Operation_Request(MassOperationType.UserItem, (uint)massMessage.massId, 43211);
                Close();
            } 
        }));
    }
}
