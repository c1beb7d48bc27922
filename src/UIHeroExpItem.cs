/*
 * Hero level-up page that lists experience items for the current hero. After the HeroExpItemUI
 * asset loads, fillContent looks up the widgets and fills the item grid for
 * HeroMgr.Instance.CurrentHeroID. It then draws the experience bar from HeroLvGroup and the
 * hero_level table. Gold, item and experience events keep the gold label, the empty-list tip and
 * the bar current while the page is subscribed. Going back closes the page, reopens the hero
 * detail page and requests fresh equipment and property data for the same hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto.new_message;
using LitJson;

public class UIHeroExpItem : UIBase
{
    private GameObject BackButton;
    private UILabel UITitle;
    private UIProgressBar expProgressBar;
    private UILabel Label;
    private UISprite HeadPic;
    private UILabel lblName;
    private UILabel lblLevel;
    private readonly string UIAssetName = "HeroExpItemUI";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the HeroExpItemUI asset from the ui.ab bundle with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }


    protected override void addEventListener()
    {
        EventSysteam.UpdateHeroEXP += UpdateHeroEXPFunc;
        EventSysteam.UpdateUserGold += ShowGold;
        EventSysteam.NotifyItem += CheckIsHaveItem;
    }

    protected override void fillContent()
    {
        InitPage();
        CreatItemCommon();
        SetOrUpdateExp_Show();
        UITitle.text = I18N.T("hero_levelup");
    }

    protected override void handleLanguage()
    {
        this.getElement<UILabel>("HeroItem/HeroLv").text = I18N.T("hero_levelup_2"); 
    }
    protected override void removeEventListener()
    {
        EventSysteam.UpdateHeroEXP -= UpdateHeroEXPFunc;
        EventSysteam.UpdateUserGold -= ShowGold;
        EventSysteam.NotifyItem -= CheckIsHaveItem;
    }

    protected override void afterFillContent()
    {
        // Reads CurrentHeroInfo, so it must be set before the page opens; BackButtonFunc and
        // HrItem_noraml's info handler set it from heroGroup.
        lblLevel.text = HeroMgr.Instance.CurrentHeroInfo.heroLevel + "";
        lblName.text =  HeroMgr.Instance.CurrentHeroName ;
        HeadPic.spriteName = HeroMgr.Instance.ShowHeroIcon(HeroMgr.Instance.CurrentHeroInfo.heroFace);
    }

    public override void Dispose()
    {
        BackButton = null;
        UITitle = null;
        expProgressBar = null;
        Label = null;
        ItemParent = null;
        base.Dispose();
    }

    private void InitPage()
    {
        UIButton actBtn = this.getElement<UIButton>("Top/BtnRechargeGold");
        setButtonClickEvent(actBtn, this, "BtnGold_View");

        UITitle = this.getElement<UILabel>("Top/Label");
        BackButton = getChild("Top/Btn_Return").gameObject;
        expProgressBar = this.getElement<UIProgressBar>("ProgressBar");
        Label = this.getElement<UILabel>("ProgressBar/Label");
        ItemParent = this.getElement<UIGrid>("ListBg/ItemPanel/Grid");
        goldLabel = this.getElement<UILabel>("Top/BtnRechargeGold/Label");
        UIEventListener.Get(BackButton).onClick = BackButtonFunc;
        lblLevel = this.getElement<UILabel>("HeroItem/lbl_HeroLv");
        lblName = this.getElement<UILabel>("HeroItem/lbl_Name");
        HeadPic = this.getElement<UISprite>("HeroItem/HeadPic");
        // The argument is ignored; ShowGold always reads the gold held in DataMgr's UserData.
        ShowGold(0);
    }

    private UILabel goldLabel;
    private void ShowGold(int gold)
    {
        // The N0 format adds group separators and no decimals, so 1234567 shows as 1,234,567 under
        // an English culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    private UIGrid ItemParent;
    private void BackButtonFunc(GameObject ob)
    {
        UIMgr.Instance.Close(EUIPage.UI_HeroExpItem);
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo, null);
        DataMgr.Instance.CloseSpacePage();
        HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID); 
            HeroMgr.Instance.c2s_hero_property_request(HeroMgr.Instance.CurrentHeroID);
         // Keeps the last heroGroup entry whose ID matches the current one; with no match
         // CurrentHeroInfo keeps its old value.
         foreach (HeroInfo item in HeroMgr.Instance.heroGroup)
        {
            if (item.heroID == HeroMgr.Instance.CurrentHeroID)
            {
                HeroMgr.Instance.CurrentHeroInfo = item;
            }
        }
    }

    /// <summary>
    /// 获取普通经验道具
    /// </summary>
    private void CreatItemCommon()
    {
        Hashtable table = null;
        string data = string.Empty;

        // The hero ID goes to the item list as a one-field JSON object under key id, along with
        // the res_8 key and the grid to fill.
        table = new Hashtable();
        table.Add("id", HeroMgr.Instance.CurrentHeroID);
        data = JsonMapper.ToJson(table);
        ItemMgr.Instance.GetItemObjList("res_8", ItemParent,data);
        CheckIsHaveItem();
    }

   private void CheckIsHaveItem()
    {
        // The child count is read inside a TimerMgr callback with a 0.01 argument, not right after
        // GetItemObjList. When the grid has no children it shows the empty-page tip
        // no_item_tips_4. Both branches return false.
        TimerMgr.Instance.AddTimer(() => 
        { 
            if (ItemParent && ItemParent.transform.childCount > 0)
            {
                return false;
            }
            else
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_4", true, -150);
                return false ;           
            }
           
        },0.01f);
        
    }
    /// <summary>
    /// 第一次设置经验方法
    /// </summary>
    private void SetOrUpdateExp_Show()
    {
        // The bar value is current exp divided by the exp needed at the hero's level in
        // hero_level; 30 of 120 gives 0.25 and the text 30/120. A hero missing from HeroLvGroup
        // only logs an error and leaves the bar as it was.
        if (HeroMgr.Instance.HeroLvGroup.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            HeroMgr.HeroLV m_hero = HeroMgr.Instance.HeroLvGroup[HeroMgr.Instance.CurrentHeroID];
         
            uint needExp = uint.Parse(ConfigMgr.Instance.getTable("hero_level")[m_hero.heroLV.ToString()]["exp"]);
            float haveExp = (float)m_hero.exp;
            expProgressBar.value = haveExp / (float)needExp;
            Label.text = string.Format("{0}{1}{2}", haveExp, "/", needExp);
        }
        else
        {
            Debug.LogError("NO FIND HERO EXP" + HeroMgr.Instance.CurrentHeroID);
        }
    }
    private void UpdateHeroEXPFunc(uint heroID)
    {
        Debug.LogError("heroID="+heroID);
        // At level 50 or above the page shows the max-level notice and goes back instead of
        // redrawing. Otherwise it refreshes the bar, gold and level. The heroID argument is only
        // logged.
        if (HeroMgr.Instance.CurrentHeroInfo.heroLevel >= 50)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_level_max"));
            BackButtonFunc(null);
            return;
        }
        SetOrUpdateExp_Show();
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
        lblLevel.text = HeroMgr.Instance.CurrentHeroInfo.heroLevel + "";
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open(EUIPage.UI_Charge_Gift_List, null);
    }

}
