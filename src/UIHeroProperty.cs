/*
 * Shows the current hero's attributes in the AnomalyheightWidget on this panel's object.
 * fillContent finds the hero by CurrentHeroID and adds a row built from the hero_level table's
 * monster_attack value for the hero's level, then passes the hero's grouped attribute values from
 * HeroProperty. Closing returns to the hero detail page and sends the equipment and attribute
 * requests again.
 */
using System.Collections.Generic;
using proto.new_message;

public class UIHeroProperty : UIBase
{
    private readonly string UIAssetName = "HeroPropertyUI";
    private UIButton Btn_return;


    private AnomalyheightWidget thisAnomalyheightWidget;
    private UILabel Title;

    public UIHeroProperty()
    { }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<UnityEngine.GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    { }

    protected override void fillContent()
    {
        InitPage();

        // If the hero is not in heroGroup the extra row is skipped, but the attributes still show
        // when HeroProperty has them.
        HeroInfo HeroInfos = HeroMgr.Instance.heroGroup.Find(x => x.heroID == HeroMgr.Instance.CurrentHeroID);
        if (HeroInfos != null)
        {
            string str = ConfigMgr.Instance.getValue(HeroInfos.heroLevel, "monster_attack", "hero_level");
            thisAnomalyheightWidget.StartCreatItem("hero_attribute_8", "hero_explain_4", "hero_attribute_9", str);
        }

        if (HeroMgr.Instance.HeroProperty.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            ShowPropInfo(HeroMgr.Instance.HeroProperty[HeroMgr.Instance.CurrentHeroID]);
        }
        else
        {
            UnityEngine.Debug.LogError("No find this id :" + HeroMgr.Instance.CurrentHeroID);
        }
    }

    protected override void handleLanguage()
    { }

    protected override void removeEventListener()
    { }

    protected override void afterFillContent()
    { }


    public override void Dispose()
    {
		Title = null;
        Btn_return = null;
        base.Dispose();
    }


    /// <summary>
    /// 初始化页面
    /// </summary>
    void InitPage()
    {
        Title = this.getElement<UILabel>("Top_bg/Bg/lbl_Title");
        Title.text = I18N.T("hero_attribute_4");
        Btn_return = this.getElement<UIButton>("Top_bg/Btn_Return");
        // The close handler is given by its name string.
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        // The widget must be attached to the object held in m_uiData.UIGo.
        thisAnomalyheightWidget = this.m_uiData.UIGo.GetComponent<AnomalyheightWidget>();
    }

    /// <summary>
    /// 显示属性页面.
    /// </summary>
    /// <param name="ElemeInfoGroup">Eleme info group.</param>
    void ShowPropInfo(Dictionary<int, Dictionary<string, int>> ElemeInfoGroup)
    {
        // An empty dictionary logs an error and leaves the list unbuilt.
        if (ElemeInfoGroup.Count > 0)
        {
            thisAnomalyheightWidget.StartCreatItem(ElemeInfoGroup);
        }
        else
        {
            UnityEngine.Debug.LogError("英雄属性无数据！");
        }
    }
    /// <summary>
    /// 关闭面板.
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        // Reopens UI_HeroParticularInfo and resends the equipment and attribute requests for the
        // same CurrentHeroID.
        this.Close();
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo, null);
        HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID);
        HeroMgr.Instance.c2s_hero_property_request(HeroMgr.Instance.CurrentHeroID);
    }
}
