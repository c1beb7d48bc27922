/*
 * Shows the detail page for the hero that HeroMgr marks as current: its name, its level and
 * experience bar, a 3D model with an effects panel, ten equipment slots and three skill slots.
 * fillContent finds the page elements, hides other pages, and fills every part from HeroMgr,
 * ItemMgr, DataMgr and the config tables. Handlers registered with EventSysteam and EventMgr then
 * refresh the slots, the name and the experience bar as replies arrive. The rename and
 * change-equipment sub-panels stay active and are moved on or off screen, and the model is hidden
 * while one of them is shown. Clicking a slot stores it in CurrentEquip, which later
 * equipment-change events update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIHeroParticularInfo : UIBase
{
    private UIButton Btn_return;
    private Transform modelParent;
    private UISlider m_ProgressBar;
    private UILabel progressbaeLable;
    private UILabel LvLable;
    private UIButton addButton;
    private UIButton BeginnerButton;
    private UILabel heroName;

    private EquipItem leftIcon_a;
    private EquipItem leftIcon_b;
    private EquipItem leftIcon_c;
    private EquipItem leftIcon_d;
    private EquipItem leftIcon_e;

    private EquipItem rightIcon_a;
    private EquipItem rightIcon_b;
    private EquipItem rightIcon_c;
    private EquipItem rightIcon_d;
    private EquipItem rightIcon_e;

    private UISprite armes_a;
    private UISprite armes_b;
    private UISprite armes_c;
    private UISprite addSp;
    /// <summary>
    /// Portrait sprites used by ShowArmesIcon; items are appended on every call, never cleared.
    /// </summary>
    private List<UISprite> ArmesGroup = new List<UISprite>();

    private SkillGroupItem Item_a;
    private SkillGroupItem Item_b;
    private SkillGroupItem Item_c;

    private UIButton ReNameButton;
    private UIButton ShowSkillUIButton;
    private UIButton PropertyUIButton;
    private UIButton ArmesUIButton;

    /// <summary>
    /// Maps skill slot number (1, 2, 3) to its bottom-bar item; rebuilt by ShowBottomSkillIcon and
    /// indexed with the key of each skill in HeroMgr.skillGroupByHeroID.
    /// </summary>
    private Dictionary<int, SkillGroupItem> SkillIconGroup = new Dictionary<int, SkillGroupItem>();

    /// <summary>
    /// Sub-panels found in InitPage; SetSecondUIPos moves them on or off screen instead of
    /// deactivating them.
    /// </summary>
    GameObject HeroReNameUI;
    GameObject HeroChangeEquip;

    /// <summary>
    /// Asset name requested from the "ui.ab" bundle when the page opens.
    /// </summary>
    private readonly string UIAssetName = "HeroParticularInfoUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        // onLoadRes is passed as the callback for the loaded objects; this override only forwards
        // them to the base class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    /// <summary>
    /// ASsets 加载回调函数 
    /// </summary>
    /// <param name="gos"></param>
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching unsubscription in removeEventListener; a handler
        // left attached would keep running on this page after it closes.
        EventSysteam.NotifyHeroEquipShow += NotifyHeroEquipShowFunc;
        EventSysteam.CloseHeroReNameUI += CloseHeroReNameUIFunc;
        EventSysteam.NotifySecondUI += SetSecondUIPos;
        EventSysteam.Hero_Rename += Hero_RenameFunc;
        EventSysteam.UpdateHeroEXP += UpdateHeroEXPFunc;
        EventSysteam.OnGetHeroEquipList += OnGetHeroEquipListFunc;

        // Equipment put on or taken off through the change-equipment panel arrives here and is
        // applied to CurrentEquip by UpEquipState.
        EventMgr.Instance.AddEventListener<EquipChangeData>(ECoreEventType.EID_Up_Equip_State,new EventMgr.CoreEventDelegate<EquipChangeData>(UpEquipState));
    }

    protected override void fillContent()
    {

        // Pages hidden on entry are remembered in fromAllianceCity and _hasHideBar so
        // Btn_CloseUIPanel can show them again.
        if (UIMgr.Instance.GetPage(EUIPage.UI_AllianceCity) != null)
        {
            fromAllianceCity = true;
            UIMgr.Instance.Hide(EUIPage.UI_AllianceCity);
        }

        bar = EUIPage.UI_UIHeroPostSet;
        if (UIMgr.Instance.GetPage(bar) != null)
        {
            _hasHideBar = true;
            UIMgr.Instance.Hide(bar);
        }
        // InitPage must run first, since every later step uses the fields it looks up.
        InitPage();
        ShowInfo();
        // Clears all slots and sets the add markers and locks before any equipment reply refills
        // them.
        SetEquipIconToNull();
        Creat3Dmodle();
        // Both sub-panels start off screen; the false branch also turns the model and effects back
        // on.
        SetSecondUIPos(HeroReNameUI, false);
        SetSecondUIPos(HeroChangeEquip, false);
        HeroEXProBarShow();
        ShowBottomSkillIcon();
        UpdateColloder();
    }

    /// <summary>
    /// Deactivating and then reactivating the model background and collider in one call makes Unity
    /// run their components' OnDisable and OnEnable again, now that the page content is built.
    /// </summary>
    private void UpdateColloder()
    {
        model_bgx.SetActive(false);
        modelCollider.SetActive(false);
        model_bgx.SetActive(true);
        modelCollider.SetActive(true);

    }

    /// <summary>
    /// Refreshes the slots only when the reply is for the hero currently shown; an id that differs
    /// from HeroMgr.CurrentHeroID, or one missing from EquipmentGroupInHeroBody, is only logged.
    /// </summary>
    void NotifyHeroEquipShowFunc(uint heroid)
    {
        if (heroid == HeroMgr.Instance.CurrentHeroID)
        {
            if (HeroMgr.Instance.EquipmentGroupInHeroBody.ContainsKey(heroid))
            {
                ShowAvataEquip(HeroMgr.Instance.EquipmentGroupInHeroBody[heroid]);
                // When a slot was opened earlier, its part event is raised again so listeners get
                // the refreshed slot data.
                if (CurrentEquip)
                {
                    EventSysteam.RaiseHeroEquipPart(CurrentEquip);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("No Find this ID In HeroMgr_EquipmentGroupInHeroBody!  ID=" + heroid);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("(返回时收到的ID)Notify_heroID=" + heroid + "  (请求时发出的ID)HeroMgr_CurrentHeroID+" + HeroMgr.Instance.CurrentHeroID);
        }
    }
    /// <summary>
    /// Shows a sub-panel by placing it at the page origin, or hides it by moving it to y = 1e11,
    /// far outside any visible area, while leaving it active; the hero model and effects are hidden
    /// while a sub-panel is shown and shown again when it is moved away.
    /// </summary>
    public void SetSecondUIPos(GameObject SecondUI, bool IsShow)
    {
        if (IsShow)
        {
            SetModelShow(false);
            SecondUI.gameObject.transform.localPosition = Vector3.zero;
        }
        else
        {
            SetModelShow(true);
            // Hiding by position keeps the sub-panel's objects and their state alive between uses.
            SecondUI.gameObject.transform.localPosition = new Vector3(0, 1e+11f, 0);
        }
    }

    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        EventSysteam.NotifyHeroEquipShow -= NotifyHeroEquipShowFunc;
        EventSysteam.CloseHeroReNameUI -= CloseHeroReNameUIFunc;
        // Removal from a C# event matches a delegate with the same target and method, so the
        // method groups given here detach the handlers added in addEventListener.
        EventSysteam.NotifySecondUI -= SetSecondUIPos;
        EventSysteam.Hero_Rename -= Hero_RenameFunc;
        EventSysteam.UpdateHeroEXP -= UpdateHeroEXPFunc;
        EventSysteam.OnGetHeroEquipList -= OnGetHeroEquipListFunc;
        EventMgr.Instance.RemoveEventListener<EquipChangeData>(ECoreEventType.EID_Up_Equip_State,new EventMgr.CoreEventDelegate<EquipChangeData>(UpEquipState));
    }
    #region
    protected override void afterFillContent()
    {
    }
    /// <summary>
    /// Drops this page's references to its elements and sub-panels before the base class disposes
    /// the page; event handlers are detached separately in removeEventListener.
    /// </summary>
    public override void Dispose()
    {
        EffGroup = null;
        HeroChangeEquip = null;
        HeroReNameUI = null;

        Btn_return = null;
        modelParent = null;
        m_ProgressBar = null;
        progressbaeLable = null;
        LvLable = null;
        addButton = null;
        BeginnerButton = null;
        heroName = null;

        leftIcon_a = null;
        leftIcon_b = null;
        leftIcon_c = null;
        leftIcon_d = null;
        leftIcon_e = null;

        rightIcon_a = null;
        rightIcon_b = null;
        rightIcon_c = null;
        rightIcon_d = null;
        rightIcon_e = null;

        armes_a = null;
        armes_b = null;
        armes_c = null;
        addSp = null;

        Item_a = null;
        Item_b = null;
        Item_c = null;

        ReNameButton = null;
        ShowSkillUIButton = null;
        PropertyUIButton = null;
        ArmesUIButton = null;
        modelCollider = null;
        model_bgx = null;

        base.Dispose();
    }


    /// <summary>
    /// Handles the rename panel's close event: moves the panel off screen and turns the model and
    /// effects on.
    /// </summary>
    void CloseHeroReNameUIFunc()
    {
        SetSecondUIPos(HeroReNameUI, false);
        modelParent.gameObject.SetActive(true);
        EffGroup.gameObject.SetActive(true);
    }


    /// <summary>
    /// Turns the hero model and the effects panel on or off together.
    /// </summary>
    public void SetModelShow(bool isshow)
    {
        modelParent.gameObject.SetActive(isshow);
        EffGroup.gameObject.SetActive(isshow);
    }

    void ShowInfo()
    {
        // Reads the name from HeroMgr; a later rename event replaces it with
        // HeroMgr.LocalSaveName.
        heroName.text = HeroMgr.Instance.CurrentHeroName;
    }
    private GameObject modelCollider;
    private GameObject model_bgx;
    private UIPanel EffGroup;

    UILabel lbl_Title;
    UILabel BottomLeft;
    UILabel BottomCenter;
    UILabel BottomRight;

    private void InitPage()
    {
        // Every path below is relative to the loaded page prefab, so renaming a node in the prefab
        // breaks the lookup here.
        modelCollider = getChild("modelCollider").gameObject;
        model_bgx = getChild("model_bgx").gameObject;
        modelParent = getChild("modelParent");
        Btn_return = getElement<UIButton>("Top_bg/Btn_Return");
        m_ProgressBar = getElement<UISlider>("TopInfo/ProgressGroup/UISlider");
        progressbaeLable = getElement<UILabel>("TopInfo/ProgressGroup/UISlider/Label");
        LvLable = getElement<UILabel>("TopInfo/ProgressGroup/LvGroup/Label");
        addButton = getElement<UIButton>("TopInfo/ProgressGroup/AddButton");
        BeginnerButton = getElement<UIButton>("TopInfo/ProgressGroup/BeginnerButton");
        heroName = getElement<UILabel>("TopInfo/HeroNameShow/NameLabel");

        leftIcon_a = getElement<EquipItem>("Left_ItemIcon/IconItem_left_a");
        leftIcon_b = getElement<EquipItem>("Left_ItemIcon/IconItem_left_b");
        leftIcon_c = getElement<EquipItem>("Left_ItemIcon/IconItem_left_c");
        leftIcon_d = getElement<EquipItem>("Left_ItemIcon/IconItem_left_d");
        leftIcon_e = getElement<EquipItem>("Left_ItemIcon/IconItem_left_e");

        rightIcon_a = getElement<EquipItem>("Right_ItemIcon/IconItem_Right_a");
        rightIcon_b = getElement<EquipItem>("Right_ItemIcon/IconItem_Right_b");
        rightIcon_c = getElement<EquipItem>("Right_ItemIcon/IconItem_Right_c");
        rightIcon_d = getElement<EquipItem>("Right_ItemIcon/IconItem_Right_d");
        rightIcon_e = getElement<EquipItem>("Right_ItemIcon/IconItem_Right_e");

        // Each slot gets an equipment type, used by ItemMgr lookups for add markers and upgrade
        // spots, and a protocol position, used when equipment is changed; the left d and e slots
        // share accessories and the right d and e slots share ring.
        leftIcon_a.type = HeroMgr.ItemEquipmentType.head;
        leftIcon_a.Pos = proto.new_message.EquipPos.EquipPos_header;
        leftIcon_b.type = HeroMgr.ItemEquipmentType.clothes;
        leftIcon_b.Pos = proto.new_message.EquipPos.EquipPos_plastron;
        leftIcon_c.type = HeroMgr.ItemEquipmentType.pants;
        leftIcon_c.Pos = proto.new_message.EquipPos.EquipPos_leg;
        leftIcon_d.type = HeroMgr.ItemEquipmentType.accessories;
        leftIcon_d.Pos = proto.new_message.EquipPos.quipPos_accessory;
        leftIcon_e.type = HeroMgr.ItemEquipmentType.accessories;
        leftIcon_e.Pos = proto.new_message.EquipPos.EquipPos_accessory2;
        rightIcon_a.type = HeroMgr.ItemEquipmentType.weapon;
        rightIcon_a.Pos = proto.new_message.EquipPos.EquipPos_Weapon;
        rightIcon_b.type = HeroMgr.ItemEquipmentType.glove;
        rightIcon_b.Pos = proto.new_message.EquipPos.EquipPos_hand;
        rightIcon_c.type = HeroMgr.ItemEquipmentType.shoes;
        rightIcon_c.Pos = proto.new_message.EquipPos.EquipPos_foot;
        rightIcon_d.type = HeroMgr.ItemEquipmentType.ring;
        rightIcon_d.Pos = proto.new_message.EquipPos.EquipPos_finger;
        rightIcon_e.type = HeroMgr.ItemEquipmentType.ring;
        rightIcon_e.Pos = proto.new_message.EquipPos.EquipPos_finger2;
        // Lock overlays on the two extra slots, shown by SetEquipIconToNull while the player level
        // or town hall level is below its limit.
        leftLock = getChild(leftIcon_e.transform, "IconLock");
        rightLock = getChild(rightIcon_e.transform, "IconLock");


        armes_a = getElement<UISprite>("ArmesGroup/armes_a/arme_bg");
        armes_b = getElement<UISprite>("ArmesGroup/armes_b/arme_bg");
        armes_c = getElement<UISprite>("ArmesGroup/armes_c/arme_bg");
        addSp = getElement<UISprite>("ArmesGroup/addButton/arme_bg");

        Item_a = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_a");
        Item_b = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_b");
        Item_c = getElement<SkillGroupItem>("BottomSkillGroup/SkillGroup_c");

        ShowSkillUIButton = getElement<UIButton>("Bottom_button/ShowSkillUIButton");
        PropertyUIButton = getElement<UIButton>("Bottom_button/PropertyUIButton");
        ArmesUIButton = getElement<UIButton>("Bottom_button/ArmesUIButton");

        ReNameButton = getElement<UIButton>("TopInfo/HeroNameShow");

        HeroReNameUI = getChild("SecondUI_HeroReNameUI").gameObject;
        HeroChangeEquip = getChild("SecondUI_HeroChangeEquip").gameObject;

        // The effects panel's materials get render queue 4500, which the other page elements need
        // to account for in their draw order.
        EffGroup = getElement<UIPanel>("FX_HeroShow");
        EffGroup.transform.SetMaterialRenderQueue(4500);

        #region || -----Addlisten事件-----
        // The strings name the public handler methods of this class, so they have to match those
        // names.
        setButtonClickEvent(Btn_return, this, "Btn_CloseUIPanel");
        setButtonClickEvent(addButton, this, "addButtonFunc");
        setButtonClickEvent(BeginnerButton, this, "BeginnerButtonFunc");
        setButtonClickEvent(ShowSkillUIButton, this, "ShowSkillUIButtonFunc");
        setButtonClickEvent(PropertyUIButton, this, "PropertyUIButtonFunc");
        setButtonClickEvent(ArmesUIButton, this, "ArmesUIButtonFunc");
        // The army button is disabled here, and its handler ArmesUIButtonFunc has no body.
        ArmesUIButton.isEnabled = false;
        setButtonClickEvent(ReNameButton, this, "ReNameButtonFunc");
        UIEventListener.Get(leftIcon_a.gameObject).onClick = ClickEquip;
        UIEventListener.Get(leftIcon_b.gameObject).onClick = ClickEquip;
        UIEventListener.Get(leftIcon_c.gameObject).onClick = ClickEquip;
        UIEventListener.Get(leftIcon_d.gameObject).onClick = ClickEquip;
        // The two extra slots get their own handlers, which check an unlock condition before
        // opening the change panel.
        UIEventListener.Get(leftIcon_e.gameObject).onClick = leftIcon_e_Func;
        UIEventListener.Get(rightIcon_a.gameObject).onClick = ClickEquip;
        UIEventListener.Get(rightIcon_b.gameObject).onClick = ClickEquip;
        UIEventListener.Get(rightIcon_c.gameObject).onClick = ClickEquip;
        UIEventListener.Get(rightIcon_d.gameObject).onClick = ClickEquip;
        UIEventListener.Get(rightIcon_e.gameObject).onClick = rightIcon_e_Func;
        #endregion
        //设置文字
        lbl_Title = getElement<UILabel>("Top_bg/Bg/lbl_Title");
        BottomLeft = getElement<UILabel>("Bottom_button/ArmesUIButton/Label");
        BottomCenter = getElement<UILabel>("Bottom_button/PropertyUIButton/Label");
        BottomRight = getElement<UILabel>("Bottom_button/ShowSkillUIButton/Label");
        // Texts come from I18N keys, so the page follows the current language.
        lbl_Title.text = I18N.T("hero_13");
        BottomLeft.text = I18N.T("hero_23");
        BottomCenter.text = I18N.T("hero_24");
        BottomRight.text = I18N.T("hero_11");
    }
    #endregion
    /// <summary>
    /// Slot opened last by a click; UpEquipState writes into it, and NotifyHeroEquipShowFunc raises
    /// its part event again.
    /// </summary>
    EquipItem CurrentEquip;
    /// <SUMMARY> 
    /// 单击装备栏 
    /// </SUMMARY> 
    private void ClickEquip(GameObject ob)
    {
        // Stored before the event is raised so later equipment-change events know which slot to
        // update.
        CurrentEquip = ob.GetComponent<EquipItem>();
        EventSysteam.RaiseHeroEquipPart(ob.GetComponent<EquipItem>());
        // Showing the change panel also hides the model and effects.
        SetSecondUIPos(HeroChangeEquip, true);
    }

    /// <SUMMARY> 
    /// 左侧按钮13挂接按钮 
    /// </SUMMARY> 
    private void leftIcon_e_Func(GameObject ob)
    {
        Log.D("当前玩家等级{0}", new object[] { DataMgr.Instance.UserData.Level });
        // The slot opens only at player level EquipLeftLimit or above; for example, with a limit
        // of 30, a level 29 player sees the equip_info_2 notice formatted with 30.
        if (DataMgr.Instance.UserData.Level < DataMgr.Instance.EquipLeftLimit)
        {
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("equip_info_2"), DataMgr.Instance.EquipLeftLimit));
        }
        else
        {
            CurrentEquip = ob.GetComponent<EquipItem>();
            EventSysteam.RaiseHeroEquipPart(ob.GetComponent<EquipItem>());
            SetSecondUIPos(HeroChangeEquip, true);
        }
    }

    /// <SUMMARY> 
    /// 右侧按钮14挂接按钮 
    /// </SUMMARY> 
    private void rightIcon_e_Func(GameObject ob)
    {
        // Collects every town hall in the current castle, found through DataMgr.CCastleGuid, to
        // find the highest level among them.
        List<CityBuildInfo> CityBuildingsList = DataMgr.Instance.GetCityBuildListByType(DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).GUID,BuildingType.btype_townhall);
        int HigsBuildLV = 0;
        for (int i = 0; i < CityBuildingsList.Count; i++)
        {
            if (CityBuildingsList[i].BuildLv > HigsBuildLV)
            {
                HigsBuildLV = CityBuildingsList[i].BuildLv;
            }
        }

        Log.D("当前市政厅等级{0}", new object[] { HigsBuildLV });
        // For example, town halls at levels 3 and 7 with EquipRightLimit 5 give a highest level of
        // 7, so the slot opens; with a highest level of 4 the equip_info_3 notice is shown
        // instead.
        if (HigsBuildLV < DataMgr.Instance.EquipRightLimit)
        {
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("equip_info_3"), DataMgr.Instance.EquipRightLimit));
        }
        else
        {
            CurrentEquip = ob.GetComponent<EquipItem>();
            EventSysteam.RaiseHeroEquipPart(ob.GetComponent<EquipItem>());
            SetSecondUIPos(HeroChangeEquip, true);
        }
    }

    /// <SUMMARY> 
    /// 关闭按钮 
    /// </SUMMARY> 
    public void Btn_CloseUIPanel()
    {
        // After this page closes, the main menu is shown and the bar page hidden on entry is shown
        // again.
        Close();
        UIMgr.Instance.Show(EUIPage.UI_MainMenu);
        if (_hasHideBar)
        {
            _hasHideBar = false;
            UIMgr.Instance.Show(bar);
        }
        // Whether UI_HeroChangeCommon still exists decides the return path: without it the hero
        // list is opened, with it the march preparation and hero change pages are shown again.
        if (UIMgr.Instance.GetPage(EUIPage.UI_HeroChangeCommon) == null)
        {
            UIMgr.Instance.Open(EUIPage.UI_HeroList);
        }
        else
        {
            UIMgr.Instance.Show(EUIPage.UI_marchPrepare);
            UIMgr.Instance.Show(EUIPage.UI_HeroChangeCommon);
        }
        // The alliance city page is shown again only if fillContent hid it on entry.
        if (fromAllianceCity)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceCity);
            
        }
    }

    /// <SUMMARY> 
    /// addButton按钮 
    /// </SUMMARY> 
    public void addButtonFunc()
    {
        // This page is closed before the experience item page opens.
        UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Open(EUIPage.UI_HeroExpItem, null);
    }

    /// <SUMMARY> 
    /// BeginnerButton 按钮 
    /// </SUMMARY> 
    public void BeginnerButtonFunc()
    {
    }

    /// <SUMMARY> 
    /// ShowSkillUIButton 按钮 
    /// </SUMMARY> 
    public void ShowSkillUIButtonFunc()
    {
        // The flag lets the skill page know it was opened from this page.
        HeroMgr.Instance.isParticularComeInSkillUI = true;
        UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Open(EUIPage.UI_HeroSkill, null);
    }
 
    /// <SUMMARY> 
    /// PropertyUIButton按钮 
    /// </SUMMARY> 
    public void PropertyUIButtonFunc()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_HeroProperty, null);
    }
    /// <SUMMARY> 
    /// ArmesUIButton按钮 
    /// </SUMMARY> 
    public void ArmesUIButtonFunc()
    {
    }
    public void ReNameButtonFunc()
    {
        // The rename panel is placed on screen, and the model and its effects are hidden while it
        // is open.
        SetSecondUIPos(HeroReNameUI, true);
        modelParent.gameObject.SetActive(false);
        EffGroup.gameObject.SetActive(false);
    }

    /// <SUMMARY> 
    /// 设置英雄名字、等级 
    /// </SUMMARY> 
    private void SetHeroNameAndLv(string hName, uint lv, ulong exp)
    {
        heroName.text = hName;
        ulong maxExp = 10000000;
        float exp_NowLevel = (float)(exp / maxExp);
        m_ProgressBar.value = exp_NowLevel;
        LvLable.text = lv.ToString();
    }

    /// <SUMMARY> 
    /// 显示所带武将头像 
    /// </SUMMARY> 
    private void ShowArmesIcon(List<Hero.armesStruct> m_armesGroup)
    {
        ArmesGroup.Add(armes_a);
        ArmesGroup.Add(armes_b);
        ArmesGroup.Add(armes_c);
        if (m_armesGroup.Count < ArmesGroup.Count)
        {
            for (int i = 0; i < m_armesGroup.Count; i++)
            {
                ArmesGroup[i].spriteName = HeroMgr.Instance.GetArmesResByID(m_armesGroup[i].armesID);
            }
            addSp.gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < ArmesGroup.Count; i++)
            {
                ArmesGroup[i].spriteName = HeroMgr.Instance.GetArmesResByID(m_armesGroup[i].armesID);
            }
            addSp.gameObject.SetActive(true);
        }
    }

    /// <SUMMARY> 
    /// 根据装备品质获取装备icon的背景框 
    /// </SUMMARY> 
    private string GetQualityBG(uint quality)
    {
        return Utils.GetEquipQ(quality);
    }

    /// <SUMMARY> 
    /// 清空背景框和头像图标 
    /// </SUMMARY> 
    private void SetEquipIconToNull()
    {
        // Resets all ten slots to empty: no item icon, the default sprite for each slot type, no
        // press highlight, and no equipped flag.
        leftIcon_a.m_Icon.gameObject.SetActive(false);
        leftIcon_b.m_Icon.gameObject.SetActive(false);
        leftIcon_c.m_Icon.gameObject.SetActive(false);
        leftIcon_d.m_Icon.gameObject.SetActive(false);
        leftIcon_e.m_Icon.gameObject.SetActive(false);

        rightIcon_a.m_Icon.gameObject.SetActive(false);
        rightIcon_b.m_Icon.gameObject.SetActive(false);
        rightIcon_c.m_Icon.gameObject.SetActive(false);
        rightIcon_d.m_Icon.gameObject.SetActive(false);
        rightIcon_e.m_Icon.gameObject.SetActive(false);

        leftIcon_a.m_Side.spriteName = "YingXiong_Icon_TouKui";
        leftIcon_b.m_Side.spriteName = "YingXiong_Icon_YiFu";
        leftIcon_c.m_Side.spriteName = "YingXiong_Icon_KuZi";
        leftIcon_d.m_Side.spriteName = "YingXiong_Icon_ShiPin";
        leftIcon_e.m_Side.spriteName = "YingXiong_Icon_ShiPin";

        rightIcon_a.m_Side.spriteName = "YingXiong_Icon_WuQi";
        rightIcon_b.m_Side.spriteName = "YingXiong_Icon_ShouTao";
        rightIcon_c.m_Side.spriteName = "YingXiong_Icon_Xie";
        rightIcon_d.m_Side.spriteName = "YingXiong_Icon_JieZhi";
        rightIcon_e.m_Side.spriteName = "YingXiong_Icon_JieZhi";

        leftIcon_a.OnPress.gameObject.SetActive(false);
        leftIcon_b.OnPress.gameObject.SetActive(false);
        leftIcon_c.OnPress.gameObject.SetActive(false);
        leftIcon_d.OnPress.gameObject.SetActive(false);
        leftIcon_e.OnPress.gameObject.SetActive(false);

        rightIcon_a.OnPress.gameObject.SetActive(false);
        rightIcon_b.OnPress.gameObject.SetActive(false);
        rightIcon_c.OnPress.gameObject.SetActive(false);
        rightIcon_d.OnPress.gameObject.SetActive(false);
        rightIcon_e.OnPress.gameObject.SetActive(false);

        leftIcon_a.IsEquipInAvata = 0;
        leftIcon_b.IsEquipInAvata = 0;
        leftIcon_c.IsEquipInAvata = 0;
        leftIcon_d.IsEquipInAvata = 0;
        leftIcon_e.IsEquipInAvata = 0;

        rightIcon_a.IsEquipInAvata = 0;
        rightIcon_b.IsEquipInAvata = 0;
        rightIcon_c.IsEquipInAvata = 0;
        rightIcon_d.IsEquipInAvata = 0;
        rightIcon_e.IsEquipInAvata = 0;

        // Runs while every slot is still flagged as empty, so the add markers show wherever a
        // matching unequipped item exists; ShowAvataEquip then hides the marker on each slot it
        // fills.
        OnGetHeroEquipListFunc();

        // ShowSpot sets m_ItemId again for each filled slot, so only empty slots keep 0.
        leftIcon_a.m_ItemId = 0;
        leftIcon_b.m_ItemId = 0;
        leftIcon_c.m_ItemId = 0;
        leftIcon_d.m_ItemId = 0;
        leftIcon_e.m_ItemId = 0;

        rightIcon_a.m_ItemId = 0;
        rightIcon_b.m_ItemId = 0;
        rightIcon_c.m_ItemId = 0;
        rightIcon_d.m_ItemId = 0;
        rightIcon_e.m_ItemId = 0;

        // The extra slots stay locked below the player level limit on the left and below the
        // highest town hall level limit on the right, the same checks the click handlers use.
        leftLock.gameObject.SetActive(DataMgr.Instance.UserData.Level < DataMgr.Instance.EquipLeftLimit);
        rightLock.gameObject.SetActive(DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_townhall).BuildLv < DataMgr.Instance.EquipRightLimit);

        // Upgrade spots start hidden; ShowSpot turns one on only for a filled slot.
        leftIcon_a.m_Spot.gameObject.SetActive(false);
        leftIcon_b.m_Spot.gameObject.SetActive(false);
        leftIcon_c.m_Spot.gameObject.SetActive(false);
        leftIcon_d.m_Spot.gameObject.SetActive(false);
        leftIcon_e.m_Spot.gameObject.SetActive(false);

        rightIcon_a.m_Spot.gameObject.SetActive(false);
        rightIcon_b.m_Spot.gameObject.SetActive(false);
        rightIcon_c.m_Spot.gameObject.SetActive(false);
        rightIcon_d.m_Spot.gameObject.SetActive(false);
        rightIcon_e.m_Spot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the upgrade spot on a slot when any other equipment of the same type has a higher
    /// equip_level than the worn item and the player's level is at least that level. For example,
    /// worn level 10 and an owned item of level 20 with the player at 25 shows the spot, while a
    /// player at 15 does not see it. If the worn item id is not in item_equipment, its level counts
    /// as 0.
    /// </summary>
    private void ShowSpot(EquipItem eItem, uint itemId)
    {
        eItem.m_ItemId = itemId;
        List<uint> equipIdList = ItemMgr.Instance.GetEquipListByEuipType((uint)eItem.type);
        int n = equipIdList.Count;
        var table = ConfigMgr.Instance.getTable("item_equipment");
        int curLvel = 0;
        if (table.ContainsKey(itemId.ToString()))
        {
            curLvel = int.Parse(table[itemId.ToString()]["equip_level"]);
        }
        int level;
        Dictionary<string, string> data;
        if (n > 0)
        {
            for (int j = 0; j < n; j++)
            {
                // The worn item itself is skipped, so it never counts as its own upgrade.
                if (equipIdList[j] == itemId)
                {
                    continue;
                }
                data = table[equipIdList[j].ToString()];
                level = int.Parse(data["equip_level"]);
                if (curLvel < level && DataMgr.Instance.UserData.Level >= level)
                {
                    eItem.m_Spot.gameObject.SetActive(true);
                    // One qualifying item is enough, so the search stops at the first.
                    break;
                }
            }
        }
    }

    /// <SUMMARY> 
    /// 显示已经装备在身上的装备 
    /// </SUMMARY> 
    private void ShowAvataEquip(List<proto.new_message.EquipData> ItemEquipmentGroup)
    {
        // Starts from the cleared state so a slot with no entry in this reply ends up empty, not
        // showing an item from an earlier reply.
        SetEquipIconToNull();

        if (ItemEquipmentGroup.Count > 0)
        {
            foreach (proto.new_message.EquipData eData in ItemEquipmentGroup)
            {
                // Each numeric pos fills one slot: 3, 2, 5, 7 and 9 fill left a to e, and 1, 6, 4,
                // 8 and 10 fill right a to e; any other pos is only logged.
                if (eData.pos == 3)
                {
                    // The frame sprite comes from the item quality, the icon from the item id, and
                    // the main and sub properties go into the slot.
                    leftIcon_a.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    leftIcon_a.m_Icon.gameObject.SetActive(true);
                    uint itemId = eData.equip.item_id;
                    leftIcon_a.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId);
                    leftIcon_a.EquipItemInstID = eData.equip.ins_id;
                    leftIcon_a.EquipItemID = itemId;
                    leftIcon_a.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    // Marks the slot as filled, which keeps its add marker off if
                    // OnGetHeroEquipListFunc runs again.
                    leftIcon_a.IsEquipInAvata = 1;
                    leftIcon_a.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(leftIcon_a, itemId);
                }
                else if (eData.pos == 2)
                {
                    leftIcon_b.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    leftIcon_b.m_Icon.gameObject.SetActive(true);
                    uint itemId1 = eData.equip.item_id;
                    leftIcon_b.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId1);
                    leftIcon_b.EquipItemInstID = eData.equip.ins_id;
                    leftIcon_b.EquipItemID = itemId1;
                    leftIcon_b.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    leftIcon_b.IsEquipInAvata = 1;
                    leftIcon_b.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(leftIcon_b, itemId1);
                }
                else if (eData.pos == 5)
                {
                    leftIcon_c.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    leftIcon_c.m_Icon.gameObject.SetActive(true);
                    uint itemId2 = eData.equip.item_id;
                    leftIcon_c.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId2);
                    leftIcon_c.EquipItemInstID = eData.equip.ins_id;
                    leftIcon_c.EquipItemID = itemId2;
                    leftIcon_c.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    leftIcon_c.IsEquipInAvata = 1;
                    leftIcon_c.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(leftIcon_c, itemId2);
                }
                else if (eData.pos == 7)
                {
                    leftIcon_d.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    leftIcon_d.m_Icon.gameObject.SetActive(true);
                    uint itemId3 = eData.equip.item_id;
                    leftIcon_d.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId3);
                    leftIcon_d.EquipItemInstID = eData.equip.ins_id;
                    leftIcon_d.EquipItemID = itemId3;
                    leftIcon_d.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    leftIcon_d.IsEquipInAvata = 1;
                    leftIcon_d.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(leftIcon_d, itemId3);
                }
                else if (eData.pos == 9)
                {
                    leftIcon_e.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    leftIcon_e.m_Icon.gameObject.SetActive(true);
                    uint itemId4 = eData.equip.item_id;
                    leftIcon_e.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId4);
                    leftIcon_e.EquipItemInstID = eData.equip.ins_id;
                    leftIcon_e.EquipItemID = itemId4;
                    leftIcon_e.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    leftIcon_e.IsEquipInAvata = 1;
                    leftIcon_e.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(leftIcon_e, itemId4);
                }

                else if (eData.pos == 1)
                {
                    rightIcon_a.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    rightIcon_a.m_Icon.gameObject.SetActive(true);
                    uint itemId5 = eData.equip.item_id;
                    rightIcon_a.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId5);
                    rightIcon_a.EquipItemInstID = eData.equip.ins_id;
                    rightIcon_a.EquipItemID = itemId5;
                    rightIcon_a.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    rightIcon_a.IsEquipInAvata = 1;
                    rightIcon_a.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(rightIcon_a, itemId5);
                }
                else if (eData.pos == 6)
                {
                    rightIcon_b.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    rightIcon_b.m_Icon.gameObject.SetActive(true);
                    uint itemId6 = eData.equip.item_id;
                    rightIcon_b.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId6);
                    rightIcon_b.EquipItemInstID = eData.equip.ins_id;
                    rightIcon_b.EquipItemID = itemId6;
                    rightIcon_b.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    rightIcon_b.IsEquipInAvata = 1;
                    rightIcon_b.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(rightIcon_b, itemId6);
                }
                else if (eData.pos == 4)
                {
                    rightIcon_c.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    rightIcon_c.m_Icon.gameObject.SetActive(true);
                    uint itemId7 = eData.equip.item_id;
                    rightIcon_c.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId7);
                    rightIcon_c.EquipItemInstID = eData.equip.ins_id;
                    rightIcon_c.EquipItemID = itemId7;
                    rightIcon_c.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    rightIcon_c.IsEquipInAvata = 1;
                    rightIcon_c.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(rightIcon_c, itemId7);
                }
                else if (eData.pos == 8)
                {
                    rightIcon_d.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    rightIcon_d.m_Icon.gameObject.SetActive(true);
                    uint itemId8 = eData.equip.item_id;
                    rightIcon_d.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId8);
                    rightIcon_d.EquipItemInstID = eData.equip.ins_id;
                    rightIcon_d.EquipItemID = itemId8;
                    rightIcon_d.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    rightIcon_d.IsEquipInAvata = 1;
                    rightIcon_d.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(rightIcon_d, itemId8);
                }
                else if (eData.pos == 10)
                {
                    rightIcon_e.m_Side.spriteName = GetQualityBG(eData.equip.quality);
                    rightIcon_e.m_Icon.gameObject.SetActive(true);
                    uint itemId9 = eData.equip.item_id;
                    rightIcon_e.m_Icon.spriteName = HeroMgr.Instance.GetItemEquipment(itemId9);
                    rightIcon_e.EquipItemInstID = eData.equip.ins_id;
                    rightIcon_e.EquipItemID = itemId9;
                    rightIcon_e.rechangeProData(eData.equip.main_property, eData.equip.sub_property);
                    rightIcon_e.IsEquipInAvata = 1;
                    rightIcon_e.m_AddTo.gameObject.SetActive(false);
                    ShowSpot(rightIcon_e, itemId9);
                }
                else
                {
                    Debug.Log("Other pos:" + eData.pos);
                }
            }
        }
    }

    /// <SUMMARY> 
    /// 在界面下条显示技能及图标 
    /// </SUMMARY> 
    public void ShowBottomSkillIcon()
    {
        // Only the dictionary is rebuilt; the three items keep their earlier sprites and text
        // unless a skill for their slot overwrites them.
        SkillIconGroup.Clear();
        Item_a.SkillPos = 1;
        Item_b.SkillPos = 2;
        Item_c.SkillPos = 3;
        SkillIconGroup.Add(1, Item_a);
        SkillIconGroup.Add(2, Item_b);
        SkillIconGroup.Add(3, Item_c);

        if (HeroMgr.Instance.skillGroupByHeroID.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            // Each skill key must be 1, 2 or 3, because the dictionary indexer throws
            // KeyNotFoundException for any other key.
            foreach (KeyValuePair<int, HeroMgr.skillStruct> subItem in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
            {
                string Lv;
                string iconSp;
                string name_str;
                HeroMgr.skillStruct skillItem = subItem.Value;
                Lv = skillItem.skillPoint.ToString();
                // Icon and name come from the hero_skill table row keyed by skill id; the name is
                // itself an I18N key.
                iconSp = ConfigMgr.Instance.getTable("hero_skill")[subItem.Value.skillID.ToString()]["icon"];
                name_str = ConfigMgr.Instance.getTable("hero_skill")[subItem.Value.skillID.ToString()]["name"];
                name_str = I18N.T(name_str);
                SkillIconGroup[subItem.Key].IconSp.spriteName = iconSp;

                // A skill whose isEffect is 0 has its icon tinted black.
                if ((subItem.Value.isEffect) == 0)
                {
                    Debug.LogError("======================" + subItem.Key);
                    SkillIconGroup[subItem.Key].IconSp.color = Color.black;
                }
                SkillIconGroup[subItem.Key].TopSp.gameObject.SetActive(false);
                SkillIconGroup[subItem.Key].SkillLv.text = Lv;
                SkillIconGroup[subItem.Key].SkillIsActive = true;
                SkillIconGroup[subItem.Key].SkillID = subItem.Value.skillID;
                // Every filled skill slot shows its add button while HeroMgr.addPointNum is above
                // zero.
                if (HeroMgr.Instance.addPointNum > 0)
                {
                    SkillIconGroup[subItem.Key].addButton.gameObject.SetActive(true);
                }
                else
                {
                    SkillIconGroup[subItem.Key].addButton.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Lock overlays on the extra slots, found in InitPage under each slot's IconLock child.
    /// </summary>
    Transform leftLock;
    Transform rightLock;
    /// <summary>
    /// Model name from the hero avatar table; if the current face has no entry, the name from the
    /// previous call is used, and an empty name loads the path "Hero/".
    /// </summary>
    string modleStr = string.Empty;
    string Path = "Hero/";

    /// <SUMMARY> 
    /// 加载3D模型 
    /// </SUMMARY> 
    private void Creat3Dmodle()
    {
        // The table is keyed by the hero face id as a string, and its "model" column names the
        // prefab under Resources/Hero.
        if (HeroMgr.Instance.HeroAvataTableData.ContainsKey(HeroMgr.Instance.CurrentHeroInfo.heroFace.ToString()))
        {
            modleStr = HeroMgr.Instance.HeroAvataTableData[HeroMgr.Instance.CurrentHeroInfo.heroFace.ToString()]["model"];
        }

        GameObject aaa = Instantiate(Resources.Load(Path + modleStr)) as GameObject;
        // The model is placed under modelParent at local origin and unit scale, so SetModelShow
        // hides it together with that parent.
        aaa.transform.parent = modelParent;
        aaa.transform.localPosition = Vector3.zero;
        aaa.transform.localScale = Vector3.one;
        aaa.transform.localRotation = new Quaternion(0, 0, 0, 0);
    }

    /// <summary>
    /// Set when fillContent hid the bar page in bar; Btn_CloseUIPanel clears it after showing that
    /// page again.
    /// </summary>
    private bool _hasHideBar;
    private EUIPage bar;
    /// <summary>
    /// Set when fillContent hid the alliance city page, so closing this page shows it again.
    /// </summary>
    private bool fromAllianceCity;

    /// <SUMMARY> 
    /// 更名事件 
    /// </SUMMARY> 
    private void Hero_RenameFunc()
    {
        // An empty saved name leaves the displayed name unchanged.
        if (HeroMgr.Instance.LocalSaveName != string.Empty)
        {
            heroName.text = HeroMgr.Instance.LocalSaveName;
        }
    }

    /// <SUMMARY> 
    /// 更新经验条事件 
    /// </SUMMARY> 
    private void UpdateHeroEXPFunc(uint heroID)
    {
        // The hero id in the event is not checked; the bar always shows the current hero.
        HeroEXProBarShow();
    }

    /// <SUMMARY> 
    /// 获取装备列表返回事件 
    /// </SUMMARY> 
    private void OnGetHeroEquipListFunc()
    {
        // A slot shows its add marker only when ItemMgr has equipment of that slot's type in the
        // list from RejectDressEquip and the slot holds nothing; the two extra slots also require
        // their unlock level.
        List<uint> allDressEquip = ItemMgr.Instance.RejectDressEquip();
        leftIcon_a.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)leftIcon_a.type, allDressEquip) && (leftIcon_a.IsEquipInAvata == 0));
        leftIcon_b.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)leftIcon_b.type, allDressEquip) && (leftIcon_b.IsEquipInAvata == 0));
        leftIcon_c.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)leftIcon_c.type, allDressEquip) && (leftIcon_c.IsEquipInAvata == 0));
        leftIcon_d.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)leftIcon_d.type, allDressEquip) && (leftIcon_d.IsEquipInAvata == 0));
        leftIcon_e.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)leftIcon_e.type, allDressEquip) && (leftIcon_e.IsEquipInAvata == 0) && !(DataMgr.Instance.UserData.Level < DataMgr.Instance.EquipLeftLimit));

        rightIcon_a.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)rightIcon_a.type, allDressEquip) && (rightIcon_a.IsEquipInAvata == 0));
        rightIcon_b.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)rightIcon_b.type, allDressEquip) && (rightIcon_b.IsEquipInAvata == 0));
        rightIcon_c.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)rightIcon_c.type, allDressEquip) && (rightIcon_c.IsEquipInAvata == 0));
        rightIcon_d.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)rightIcon_d.type, allDressEquip) && (rightIcon_d.IsEquipInAvata == 0));
        rightIcon_e.m_AddTo.gameObject.SetActive(ItemMgr.Instance.IsHasEquipByEuipType((uint)rightIcon_e.type, allDressEquip) && (rightIcon_e.IsEquipInAvata == 0) && !(DataMgr.Instance.GetHighestLvBuild(BuildingType.btype_townhall).BuildLv < DataMgr.Instance.EquipRightLimit));

    }

    /// <summary>
    /// Fills the level label and the experience bar from HeroMgr.HeroLvGroup, with the hero_level
    /// table giving the experience needed at the current level. For example, 300 experience at a
    /// level needing 1200 sets the bar to 0.25 and the label to "300/1200".
    /// </summary>
    private void HeroEXProBarShow()
    {
        if (HeroMgr.Instance.HeroLvGroup.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            HeroMgr.HeroLV heroEx = HeroMgr.Instance.HeroLvGroup[HeroMgr.Instance.CurrentHeroID];

            LvLable.text = heroEx.heroLV.ToString();

            uint expLimit = uint.Parse(ConfigMgr.Instance.getTable("hero_level")[heroEx.heroLV.ToString()]["exp"]);

            float nowExp = (float)heroEx.exp;

            // At hero level 50 or above the ratio is not shown; the branch below fills the bar,
            // shows the max-level text, and disables the add experience button.
            if (HeroMgr.Instance.CurrentHeroInfo.heroLevel < 50)
            {
                m_ProgressBar.value = nowExp / (float)expLimit;
                progressbaeLable.text = nowExp + "/" + expLimit;
            }
        }
        else
        {
            Debug.LogError("NO FIND HERO EXP" + HeroMgr.Instance.CurrentHeroID);
        }

        if (HeroMgr.Instance.CurrentHeroInfo.heroLevel >= 50)
        {
            m_ProgressBar.value = 1;
            progressbaeLable.text = I18N.T("hero_level_max");
            setButtonDisable(addButton, null);
        }
        else
        {
            setButtonEnable(addButton, null);
        }
    }

    /// <summary>
    /// Updates only CurrentEquip, the last slot clicked open. A state other than AVATAR_IN or
    /// AVATAR_OUT is ignored.
    /// </summary>
    void UpEquipState(CoreEvent<EquipChangeData> e)
    {
        // The slot must have been opened by a click first, because both cases write into
        // CurrentEquip.
        EquipChangeData _data = e.Data;
        switch (_data.state)
        {
            case (int)EquipChangeData.CHANGE_AVATA_ENUM.AVATAR_IN:
                // AVATAR_IN looks up the item id of the new instance id in
                // ForgeDataMgr.EquipmentInfos.
                CurrentEquip.EquipItemID = ForgeDataMgr.Instance.EquipmentInfos[e.Data.equipId].item_id;
                CurrentEquip.EquipItemInstID = e.Data.equipId;
                break;
            case (int)EquipChangeData.CHANGE_AVATA_ENUM.AVATAR_OUT:
                // AVATAR_OUT sets both ids to 0 and clears both property collections, leaving the
                // slot with no item data.
                CurrentEquip.EquipItemID = 0;
                CurrentEquip.EquipItemInstID = 0;
                CurrentEquip.Dcmain_property.Clear();
                CurrentEquip.Dcsub_property.Clear();
                break;
        }

    }
}
