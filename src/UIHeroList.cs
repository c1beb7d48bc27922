/*
 * Builds the hero list page. Once its UI asset loads, it binds the controls and shows the player
 * summary and morale bar. It then creates one foldable tab per city, with a card for each hero in
 * that city. Cards are cloned from three templates chosen by hero state, and a city whose level
 * has a configured tip gets an extra tip card. The return button and the morale add button both
 * close the page and move on to another page.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroList : UIBase
{
    #region << 页面控件 control define >>
    UIButton Btn_return;//返回
    HrItem_noraml Itemtype_n;
    HrItem_captured Itemtype_c;
    HrItem_puttodeath Itemtype_p;
    FoldWidget m_foldwidget;
    FoldTabs FoldTabs;
    UILabel Title;
    #endregion

    readonly string UIAssetName = "HeroListUI";

    public UIHeroList() { }

    #region << 基类重载方法  override base class method >>

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The page asset is requested by name from the ui bundle, and onLoadRes receives the
        // loaded objects.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
    }
    //加载UI面板资源后回调方法
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

    }

    /// <summary>
    /// InitPage must run first, because CreatHeroItem clones the tab and hero templates that
    /// InitPage binds.
    /// </summary>
    protected override void fillContent()
    {
        InitPage();
        CreatHeroItem();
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
        Btn_return = null;
        Itemtype_n = null;
        Itemtype_c = null;
        Itemtype_p = null;
        Title = null;
        base.Dispose();
    }
    #endregion

    #region << 页面控件初始化 set control method >>

    void InitPage()
    {
        Btn_return = getElement<UIButton>("Top/Btn_Return");
        FoldTabs = getElement<FoldTabs>("UIGrid");
        // The tab template's parent holds the fold widget, and new tabs are parented under that
        // widget's ScrollView child.
        m_foldwidget = FoldTabs.transform.parent.GetComponent<FoldWidget>();
        m_foldwidget.TabGridParent = m_foldwidget.transform.FindChild("ScrollView");

        Itemtype_n = getElement<HrItem_noraml>("Hero_Item_Noraml");
        Itemtype_c = getElement<HrItem_captured>("Hero_Item_Captured");
        Itemtype_p = getElement<HrItem_puttodeath>("Hero_Item_PutToDeath");

        // The handler is passed as a string, so it must match the method name Btn_CloseUIPanel
        // exactly.
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        //单独设置齿轮按钮
        //SettingArmes On andOff
        setButtonDisable(Itemtype_n.CheakArmesButton.GetComponent<UIButton>());

        Title = getElement<UILabel>("Top/Bg/lbl_Title");
        Title.text = I18N.T("hero_1");

        OnSetTopInfo();

        Init_GressBarItem();
    }

    /// <summary>
    /// 斗志上限升级进度条经验.
    /// </summary>
    private void Init_GressBarItem()
    {
        var GB_1 = getChild("ProgressBarItem");
        // This is the morale fill ratio. For example, 30 of 50 gives 0.6, and 80 of 50 gives 1.6,
        // which is clamped to 1. A StoreNum of 0 with a positive CurrentNum divides to infinity,
        // which also clamps to 1.
        var per = (float)DataMgr.Instance.UserData.HeroPoint.CurrentNum / (float)DataMgr.Instance.UserData.HeroPoint.StoreNum;
        var prop = Mathf.Clamp01(per);
        GB_1.GetComponent<UISlider>().value = prop;
        // N0 adds group separators and drops decimals, so 1200 and 5000 show as 1,200/5,000 under
        // an English culture.
        GB_1.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0:N0}/{1:N0}",
            DataMgr.Instance.UserData.HeroPoint.CurrentNum, DataMgr.Instance.UserData.HeroPoint.StoreNum);

        var Add = GB_1.FindChild("Add").GetComponent<UIButton>();
        // On_Add_Energy is also passed by name and must match that method.
        setButtonClickEvent(Add, this, "On_Add_Energy");
    }

    /// <summary>
    /// 斗志增加.
    /// </summary>
    /// <param name="go">Go.</param>
    private void On_Add_Energy(GameObject go)
    {
        // The page closes before the speed-up page opens for the morale resource. The shared
        // default hero id on UIHeroChangeCommon is then reset to 0.
        Close();
        UIMgr.Instance.Open(EUIPage.UI_SpeedUp, new SpeedOrItemRelation("res_7",string.Empty));
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    /// <summary>
    /// 设置顶部君主信息
    /// </summary>
    void OnSetTopInfo()
    {
        var playerTop = getChild("playerTop");
        //data
        var dta = DataMgr.Instance.UserData;
        this.getElement<UILabel>(playerTop, "VIP/lbl_Num").text = dta.VIPLv.ToString();
        //Icon
        this.getElement<UISprite>(playerTop, "spr_Head").spriteName = "Plyer_Icon_B_01";
        //Lv 
        this.getElement<UILabel>(playerTop, "Level/lbl_Num").text = dta.Level.ToString();
        //君主名字
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID == 0)
        {
            // With no league (id 0), the plain user name is shown. The else branch prefixes the
            // league tag in parentheses, for example (ABC)Name.
            this.getElement<UILabel>(playerTop.transform, "lbl_Name").text = dta.UserName;
        }
        else
        {
            this.getElement<UILabel>(playerTop, "lbl_Name").text = string.Format("({0}){1}", dta.LeagueTag, dta.UserName);
        }
        UIUsefulTool.DisposeLabelClamp(this.getElement<UILabel>(playerTop.transform, "lbl_Name"));

        //君王名
        this.getElement<UILabel>(playerTop, "lbl_King").text = string.Format(I18N.T("player_info_1"), dta.KingName);
        UIUsefulTool.DisposeLabelClamp(this.getElement<UILabel>(playerTop.transform, "lbl_King"));
        //战力
        this.getElement<UILabel>(playerTop, "lbl_Power").text = string.Format(I18N.T("player_info_2"), string.Format("{0:N0}", dta.Power));
        UIUsefulTool.DisposeLabelClamp(this.getElement<UILabel>(playerTop.transform, "lbl_Power"));
        //击杀数
        this.getElement<UILabel>(playerTop, "lbl_Kill").text = string.Format(I18N.T("player_info_3"), dta.KillNum.ToString("N0"));
        UIUsefulTool.DisposeLabelClamp(this.getElement<UILabel>(playerTop.transform, "lbl_Kill"));
        //签名
        this.getElement<UILabel>(playerTop, "SignView/lbl_Sign").text = UIUsefulTool.FilterSensitiveWord(dta.Sign);
    }

    #endregion

    #region << 方法定义 method >>

    void CreatHeroItem()
    {
        int pos = 0;
        GameObject tab;
        // Maps each city's castle info to its tab, so the tip pass below can add cards by city
        // level after all tabs exist.
        Dictionary<UserCastleInfo, Transform> dic_pages = new Dictionary<UserCastleInfo, Transform>();
        foreach (var item in HeroMgr.Instance.HeroGroupForCity)
        {
            //生成分组标签.
            tab = (GameObject)Instantiate(FoldTabs.gameObject);
            // Each tab is a clone of the template tab, kept at unit scale under the scroll view.
            tab.transform.parent = m_foldwidget.TabGridParent;
            tab.transform.localScale = Vector3.one;
            tab.GetComponent<HeroListTabInfo>().CityName.text = DataMgr.Instance.GetCastleInfoByGuid(item.Key).Name;
            dic_pages[DataMgr.Instance.GetCastleInfoByGuid(item.Key)] = tab.transform;
            // Only heroes in the Normal state count as current, while the maximum is the whole
            // group. For example, 5 heroes with 3 Normal show 3 and /5.
            int count = 0;
            for (int i = 0; i < item.Value.Count; i++)
            {
                if (item.Value[i].heroState == (byte)HeroMgr.HeroMissionState.Normal)
                {
                    count++;
                }
            }
            tab.GetComponent<HeroListTabInfo>().HeroCurNum.text = count.ToString();
            //计算出英雄总数量.
            string strMaxNum = "/" + item.Value.Count.ToString();
            tab.GetComponent<HeroListTabInfo>().HeroMaxNum.text = strMaxNum;

            // Tabs stack downward. With FristTab_Y 200 and TabWide 80, the third tab (pos 2) sits
            // at 40. The pos 0 branch gives the same value the formula would.
            float y_pos_offset;
            if (pos == 0)
            {
                y_pos_offset = m_foldwidget.FristTab_Y;
            }
            else
            {
                y_pos_offset = m_foldwidget.FristTab_Y - m_foldwidget.TabWide * pos;
            }
            tab.transform.localPosition = new Vector3(0, y_pos_offset, 0);
            //添加到火兵集合中
            m_foldwidget.TabGroup.Add(tab.GetComponent<FoldTabs>());

            // Hero cards are created inside the tab itself, and the overload then repositions the
            // tab's UIGrid.
            CreatHeroItem(item.Value, tab);
            pos++;
        }

        //自动置灰是否有空余英雄位
        foreach (var item in dic_pages)
        {
            // The tip key is looked up by the city's level. An empty result adds nothing.
            // Otherwise a normal card is cloned with its hero section hidden and its tips section
            // showing the translated text.
            var str = ConfigMgr.Instance.getValue(item.Key.Level, "hero_tips", "city_level");
            if (string.IsNullOrEmpty(str))
            {

            }
            else
            {
                var heroItem = (GameObject)Instantiate(Itemtype_n.gameObject);
                heroItem.transform.SetParent(item.Value, false);
                heroItem.transform.Find("heroTop").gameObject.SetActive(false);
                heroItem.transform.Find("tips").gameObject.SetActive(true);
                this.getElement<UILabel>(heroItem.transform, "tips/lab").text = I18N.T(str);
            }
        }

        FoldWidget.De_UpdataItem();
    }


    void CreatHeroItem(List<proto.new_message.HeroInfo> alone, GameObject m_UIGrid)
    {
        GameObject obj = null;
        int i = 0;
        foreach (var item in alone)
        {
            // Normal, CZMoving and LuringLZ heroes share the normal card, while Captured and
            // RemovedSoldier heroes each have their own template.
            if (item.heroState == (byte)HeroMgr.HeroMissionState.Normal ||
                item.heroState == (byte)HeroMgr.HeroMissionState.CZMoving||
                item.heroState == (byte)HeroMgr.HeroMissionState.LuringLZ)
            {
                obj = (GameObject)Instantiate(Itemtype_n.gameObject);
                obj.transform.parent = m_UIGrid.gameObject.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                SetNoramlItemInfo(obj, item);
            }
            else if (item.heroState == (byte)HeroMgr.HeroMissionState.Captured)
            {
                obj = (GameObject)Instantiate(Itemtype_c.gameObject);
                obj.transform.parent = m_UIGrid.gameObject.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                SetCapturedItemInfo(obj, item);
            }
            else if (item.heroState == (byte)HeroMgr.HeroMissionState.RemovedSoldier)
            {
                obj = (GameObject)Instantiate(Itemtype_p.gameObject);
                obj.transform.parent = m_UIGrid.gameObject.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                SetPuttodeathItemInfo(obj, item);
            }
            if (obj)
            {
                // Cards are named 1, 2, 3 and so on in list order through the pre-incremented
                // counter.
                obj.name = (++i).ToString();
            }
        }
        // Asks NGUI to lay out the grid's children on its next update rather than immediately.
        m_UIGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// Sets the normal item info.
    /// </summary>
    /// <param name="m_item">M_item.</param>
    /// <param name="hero">Hero.</param>
    void SetNoramlItemInfo(GameObject m_item, proto.new_message.HeroInfo hero)
    {
        HrItem_noraml item = m_item.GetComponent<HrItem_noraml>();
        // Hero cards come from the same template as tip cards, so the tips child is hidden here.
        item.transform.Find("tips").gameObject.SetActive(false);
        item.CityID = hero.heroCity;
        item.HeroID = hero.heroID;
        item.SelfName = hero.heroName;
        var pos = HeroMgr.Instance.GetPosByState(hero);
        // The position text is passed along with a flag that is true only when that text is
        // non-empty.
        item.SetLableShowInfo(hero.heroName, HeroMgr.Instance.GetStateStrByState(hero.heroState), pos,!string.IsNullOrEmpty(pos));
        item.ShowSkillIcon(HeroMgr.Instance.skillGroupByHeroID[hero.heroID]);
        item.HeroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(hero.heroFace, 2);
        item.HeroLv.text = hero.heroLevel.ToString();
    }
    /// <summary>
    /// Sets the captured item info.
    /// </summary>
    /// <param name="m_item">M_item.</param>
    /// <param name="hero">Hero.</param>
    void SetCapturedItemInfo(GameObject m_item, proto.new_message.HeroInfo hero)
    {
        HrItem_captured item = m_item.GetComponent<HrItem_captured>();
        item.LB_heroName.text = hero.heroName;
        item.LB_state.text = HeroMgr.Instance.GetStateStrByState(hero.heroState);
        // Captured cards get the fixed text XYZ and a full progress bar; only the name and state
        // come from the hero.
        item.LB_XYZ.text = "XYZ";
        item.m_ProgressBar.value = 1.0f;

    }
    /// <summary>
    /// Sets the puttodeath item info.
    /// </summary>
    /// <param name="m_item">M_item.</param>
    /// <param name="hero">Hero.</param>
    void SetPuttodeathItemInfo(GameObject m_item, proto.new_message.HeroInfo hero)
    {
        HrItem_puttodeath item = m_item.GetComponent<HrItem_puttodeath>();
        item.LB_heroName.text = hero.heroName;
        item.LB_state.text = HeroMgr.Instance.GetStateStrByState(hero.heroState);
        // Executed-hero cards are filled the same way as captured cards.
        item.LB_XYZ.text = "XYZ";
        item.m_ProgressBar.value = 1.0f;
    }

    #endregion
    /// <summary>
    /// Btns the CloseUI panel.
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        // Closes first, then reopens whichever entry page has its flag set, clearing that flag so
        // a later close does not reroute. The two flags are checked separately, so both pages can
        // be restored.
        Close();
        if (HeroMgr.Instance.IsMainMoreIn)
        {
            HeroMgr.Instance.IsMainMoreIn = false;
            UIMgr.Instance.Open(EUIPage.UI_MoreMenu, null);
        }
        if (HeroMgr.Instance.IsPlayerInfoIn)
        {
            HeroMgr.Instance.IsPlayerInfoIn = false;
            UIMgr.Instance.Show(EUIPage.UI_PlayerInfo);
        }
    }
}
