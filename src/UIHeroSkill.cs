/*
 * Drives the hero skill screen: it loads its layout from an asset bundle, builds one heroSkillEle
 * row per skill slot of the current hero, and shows how many skill points remain unspent. Two
 * popups, one for picking a replacement skill and one for confirming it, live in the same layout
 * and are moved on or off screen rather than opened as pages. Communication runs through
 * EventSysteam: rows raise add-point and change requests, this page forwards add-point requests to
 * HeroMgr, and UptateSkill makes it recount points. HeroMgr holds the shared state, including the
 * current hero, the selected skill and slot, and the point totals.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHeroSkill : UIBase
{
    private UILabel lbl_Title;
    private UIButton Btn_Return;
    private GameObject HeroSkillEle;
    private UIGrid m_UIGrid;
    private UILabel Label_bg;
    private UILabel Label_num;

	private GameObject ChangeSelectUI;
	private GameObject ChangeSureUI;
    private HeroSkillChangeSelectUI m_HeroSkillChangeSelectUI;
    private HeroSkillChangeSureUI m_HeroSkillChangeSureUI;
    /// <summary>
    /// Asset name loaded from the ui.ab bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "HeroSkill";
    public UIHeroSkill() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loading goes through a callback: onLoadRes receives the loaded objects and hands them to
        // the base class.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener, so no handler
        // stays attached after the page is torn down.
        EventSysteam.HeroSkillAddPoint += HeroSkillAddPointFunc;
		EventSysteam.HeroSkillChange += HeroSkillChangeFunc;
		EventSysteam.HeroSkillChangeSure += HeroSkillChangeSureFunc;
        EventSysteam.UptateSkill +=UptateSkillPoint;
    }
    protected override void fillContent()
    {
        // InitPage must come first because it finds HeroSkillEle and m_UIGrid, which SetSkillItem
        // uses. SetSkillItem must come before the difference below because it rebuilds
        // skillNumAll.
        InitPage();
        SetSkillItem();
        // Unspent points are hero level minus the points placed in all slots. For example, level
        // 10 with slots at 3 and 4 leaves 3. A hero with no skill entry has all its levels unspent.
        HeroMgr.Instance.addPointNum =HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll;
        // Shows the same difference that was just stored in addPointNum.
        Label_num.text = (HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll).ToString();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventSysteam.HeroSkillAddPoint -= HeroSkillAddPointFunc;
		EventSysteam.HeroSkillChange -= HeroSkillChangeFunc;
		EventSysteam.HeroSkillChangeSure -= HeroSkillChangeSureFunc;
        EventSysteam.UptateSkill-=UptateSkillPoint;
    }
    protected override void afterFillContent()
    {
    }
    private void Btn_ReturnFunc(GameObject ob)
    {
        // The flag marks arrival from the hero detail page. It is cleared before leaving, so a
        // later entry from anywhere else returns to the hero list.
        if (HeroMgr.Instance.isParticularComeInSkillUI)
        {
            HeroMgr.Instance.isParticularComeInSkillUI=false;
            UIMgr.Instance.Close(EUIPage.UI_HeroSkill);
            UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo, null);
            // The detail page is reopened with fresh equipment and property requests for the same
            // hero.
            HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID);
			HeroMgr.Instance.c2s_hero_property_request (HeroMgr.Instance.CurrentHeroID);
        }
        else 
        {
            UIMgr.Instance.Close(EUIPage.UI_HeroSkill);
            UIMgr.Instance.Open(EUIPage.UI_HeroList, null);
        }
        
    }

    public override void Dispose()
    {
		ChangeSelectUI=null;
		ChangeSureUI=null;
        lbl_Title = null;
        Btn_Return = null;
        HeroSkillEle = null;
        m_UIGrid = null;
        Label_num = null;
        Label_bg = null;
        base.Dispose();
    }
    private void InitPage()
    {
		// Both popups are children of this layout. Their controller components are added at
		// runtime, and each widget is bound by its path in the hierarchy, so a missing path makes
		// GetComponent run on a null result and throw.
		ChangeSelectUI=getChild("HeroSkillChangeSelectUI").gameObject;
		m_HeroSkillChangeSelectUI=ChangeSelectUI.AddComponent<HeroSkillChangeSelectUI>();
		m_HeroSkillChangeSelectUI.TopTitle = ChangeSelectUI.transform.Find("temp_BG/PosName").GetComponent<UILabel>();
		m_HeroSkillChangeSelectUI.TopIcon = ChangeSelectUI.transform.Find("TopInfo/IconGroup/Icon").GetComponent<UISprite>();	
		m_HeroSkillChangeSelectUI.skillName = ChangeSelectUI.transform.Find("TopInfo/IconGroup/skillName").GetComponent<UILabel>();
		m_HeroSkillChangeSelectUI.skillInfo = ChangeSelectUI.transform.Find("TopInfo/IconGroup/skillInfo").GetComponent<UILabel>();
		m_HeroSkillChangeSelectUI.m_UIGrid = ChangeSelectUI.transform.Find("ScrollView/UIGrid").GetComponent<UIGrid> ();
		m_HeroSkillChangeSelectUI.CancleButton = ChangeSelectUI.transform.Find ("CancleButton").gameObject;
		m_HeroSkillChangeSelectUI.SureButton = ChangeSelectUI.transform.Find ("SureButton").gameObject;
        m_HeroSkillChangeSelectUI.closeBG = ChangeSelectUI.transform.Find("Bg_black").gameObject;
		m_HeroSkillChangeSelectUI.IconItem = ChangeSelectUI.transform.Find ("IconItem").gameObject;
		// The current-skill entry sits inside the popup's grid and gets its own
		// ChangeSe_Skill_item component.
		m_HeroSkillChangeSelectUI.CurIconItem = ChangeSelectUI.transform.Find ("ScrollView/UIGrid/CurItem").gameObject.AddComponent<ChangeSe_Skill_item> ();
		// Runs after the button and backdrop objects have been assigned; the label lookups follow
		// it.
		m_HeroSkillChangeSelectUI.SetButtonEvent ();
		m_HeroSkillChangeSelectUI.TopTitle.text = I18N.T ("hero_skill_key_3");
		m_HeroSkillChangeSelectUI.CancleLable = ChangeSelectUI.transform.Find ("CancleButton/Label").GetComponent<UILabel> ();
		m_HeroSkillChangeSelectUI.SureLable = ChangeSelectUI.transform.Find ("SureButton/Label").GetComponent<UILabel> ();
		m_HeroSkillChangeSelectUI.CancleLable.text = I18N.T ("magic_btn_5");
		m_HeroSkillChangeSelectUI.SureLable.text = I18N.T ("race_info_5");

		ChangeSureUI=getChild("HeroSkillChangeSureUI").gameObject;
		m_HeroSkillChangeSureUI=ChangeSureUI.AddComponent<HeroSkillChangeSureUI>();
		m_HeroSkillChangeSureUI.TopTitle = ChangeSureUI.transform.Find("temp_BG/PosName").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.TopIconLeft = ChangeSureUI.transform.Find("TopInfo/LeftIcon/Icon").GetComponent<UISprite>();	
		m_HeroSkillChangeSureUI.TopLableLeft = ChangeSureUI.transform.Find("TopInfo/LeftIcon/Name").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.TopIconRight = ChangeSureUI.transform.Find("TopInfo/RightIcon/Icon").GetComponent<UISprite>();
		m_HeroSkillChangeSureUI.TopLableRight = ChangeSureUI.transform.Find("TopInfo/RightIcon/Name").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.Label_bg = ChangeSureUI.transform.Find("BottomInfo/IconGroup/Label_bg").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.BottomIcon = ChangeSureUI.transform.Find("BottomInfo/IconGroup/Icon").GetComponent<UISprite>();
		m_HeroSkillChangeSureUI.ItemName = ChangeSureUI.transform.Find("BottomInfo/IconGroup/skillName").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.haveCount = ChangeSureUI.transform.Find("BottomInfo/IconGroup/num").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.ItemInfo = ChangeSureUI.transform.Find("BottomInfo/IconGroup/skillInfo").GetComponent<UILabel>();
		m_HeroSkillChangeSureUI.CancleButton = ChangeSureUI.transform.Find ("CancleButton").gameObject;
		m_HeroSkillChangeSureUI.SureButton = ChangeSureUI.transform.Find ("SureButton").gameObject;
        m_HeroSkillChangeSureUI.closeBG = ChangeSureUI.transform.Find("Bg_black").gameObject;
		m_HeroSkillChangeSureUI.BuyButton = ChangeSureUI.transform.Find ("BuyButton").gameObject;
		m_HeroSkillChangeSureUI.SetButtonEvent ();
		m_HeroSkillChangeSureUI.TopTitle.text = I18N.T ("hero_skill_key_3");
		m_HeroSkillChangeSureUI.Label_bg.text = I18N.T ("army_details_9");
		m_HeroSkillChangeSureUI.CancleLable = ChangeSureUI.transform.Find ("CancleButton/Label").GetComponent<UILabel> ();
		m_HeroSkillChangeSureUI.SureLable = ChangeSureUI.transform.Find ("SureButton/Label").GetComponent<UILabel> ();
		m_HeroSkillChangeSureUI.BuyLable = ChangeSureUI.transform.Find ("BuyButton/lbl_Name").GetComponent<UILabel> ();
		m_HeroSkillChangeSureUI.PriceLable = ChangeSureUI.transform.Find ("BuyButton/lbl_GoldNum").GetComponent<UILabel> ();
		m_HeroSkillChangeSureUI.CancleLable.text = I18N.T ("magic_btn_5");
		m_HeroSkillChangeSureUI.SureLable.text = I18N.T ("race_info_5");
		m_HeroSkillChangeSureUI.BuyLable.text = I18N.T ("btn_city_21");
		
        // Main page widgets; clicking Btn_Return runs Btn_ReturnFunc.
        Btn_Return = getElement<UIButton>("Btn_Return");
        lbl_Title = getElement<UILabel>("Top/Bg/lbl_Title");
        HeroSkillEle = getChild("HeroSkillEle").gameObject;
        m_UIGrid = getElement<UIGrid>("UIGrid");
        Label_num = getElement<UILabel>("TopInfo/Label_num");
        Label_bg = getElement<UILabel>("TopInfo/Label_bg");
        UIEventListener.Get(Btn_Return.gameObject).onClick = Btn_ReturnFunc;
        lbl_Title.text = I18N.T ("hero_skill_key_1");
        Label_bg.text = I18N.T ("hero_skill_key_2");
    }

	public void SetSkillItem()
    {
       

        // The total is rebuilt from zero, so this method and UptateSkillPoint both leave
        // skillNumAll equal to the points placed in the current hero's slots. If the hero has no
        // entry, no rows are created and the total stays zero.
        HeroMgr.Instance.skillNumAll = 0;
        if (HeroMgr.Instance.skillGroupByHeroID.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            // Keys are slot positions and values carry the skill ID and its points; each pair
            // becomes one row.
            foreach (var item in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
            {
                GameObject go = UnityEngine.Object.Instantiate(HeroSkillEle) as GameObject;
                go.transform.parent = m_UIGrid.gameObject.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // When the clone is active, adding the component runs its Awake, which subscribes
                // the row to UptateSkill and Res_skillPointButton.
                heroSkillEle ele = go.AddComponent<heroSkillEle>();
                ele.skillIcon = go.transform.Find("IconGroup/Icon").gameObject.GetComponent<UISprite>();
                ele.skillLv = go.transform.Find("IconGroup/NumGroup/Num").gameObject.GetComponent<UILabel>();
                ele.skillName = go.transform.Find("IconGroup/Label").gameObject.GetComponent<UILabel>();
                ele.CurInfoTitle = go.transform.Find("InfoGroup/CurrentGroup/Name_bg").gameObject.GetComponent<UILabel>();
                ele.CurInfo = go.transform.Find("InfoGroup/CurrentGroup/Name").gameObject.GetComponent<UILabel>();
                ele.NexInfoTitle = go.transform.Find("InfoGroup/NextGroup/Name_bg").gameObject.GetComponent<UILabel>();
                ele.NexInfo = go.transform.Find("InfoGroup/NextGroup/Name").gameObject.GetComponent<UILabel>();
                ele.changeButton = go.transform.Find("ChangeButton").gameObject.GetComponent<UIButton>();
                ele.addButton = go.transform.Find("AddPointButton").gameObject.GetComponent<UIButton>();
                ele.addButtonBackground = go.transform.Find("AddPointButton/Background").gameObject.GetComponent<UISprite>();
                // Both buttons are assigned above because SetButtonEvent attaches click handlers
                // to them.
                ele.SetButtonEvent();
                // The row keeps its skill and slot so that later events can be matched to it.
                ele.Skill_ID = item.Value.skillID;
                ele.SKill_Pos = item.Key;
				ele.ChangeLable = go.transform.Find("ChangeButton/Label").gameObject.GetComponent<UILabel> ();
				ele.AddPiont = go.transform.Find ("AddPointButton/Label").gameObject.GetComponent<UILabel> ();
				ele.ChangeLable.text = I18N.T ("hero_skill_key_8");
				ele.AddPiont.text = I18N.T ("hero_skill_key_9");

                // Every lookup uses the hero_skill row keyed by the skill ID as a string, reading
                // its icon, name, des and data columns.
                string skill_ShowIcon = ConfigMgr.Instance.getTable("hero_skill")[item.Value.skillID.ToString()]["icon"];
                HeroMgr.Instance.skillNumAll += item.Value.skillPoint;
                string skill_ShowPoint = item.Value.skillPoint.ToString();
                Dictionary<string, Dictionary<string, string>> skill = ConfigMgr.Instance.getTable("hero_skill");
                string skill_Name = skill[item.Value.skillID.ToString()]["name"];
                skill_Name = I18N.T(skill_Name);
                // SetEleShow parses the point string back to an int and disables adding at 20
                // points.
                ele.SetEleShow(skill_ShowIcon, skill_ShowPoint, skill_Name);

                Dictionary<string, Dictionary<string, string>> skill_info = ConfigMgr.Instance.getTable("hero_skill");
                string skill_Info = skill_info[item.Value.skillID.ToString()]["des"];
                skill_Info = I18N.T(skill_Info);

                Dictionary<string, Dictionary<string, string>> skillDa = ConfigMgr.Instance.getTable("hero_skill");
                string itemDa = skillDa[item.Value.skillID.ToString()]["data"];
                int skillData = int.Parse(itemDa);

                // data is divided by 100 with integer division to give the value of one point. For
                // data 250 and 3 points that is 2 per point, 6 now and 8 at the next level; des is
                // a format string whose {0} receives these numbers.
                int skillvalue = skillData / 100;
                int point = int.Parse(skill_ShowPoint);
                int cur_skillData = skillvalue * point;
                string cur_skillDataShow = string.Format(skill_Info, cur_skillData.ToString());
                int nextlv_data = cur_skillData + skillvalue;
                string next_dataSkillShow = nextlv_data.ToString();
                string next_skillInfoShow = string.Format(skill_Info, nextlv_data.ToString());
                // The point count is passed so that the row can replace the next-level text when
                // it has 20 points.
                ele.SetSkillInfoShow(I18N.T("union_83"), cur_skillDataShow, I18N.T("union_84"),next_skillInfoShow, point);
            }
        }
    }

    private void HeroSkillAddPointFunc(int skillPos)
    {
        // A row raises this only while addPointNum is above zero; the slot position is sent as
        // unsigned.
        HeroMgr.Instance.c2s_hero_add_skillpoint_request(HeroMgr.Instance.CurrentHeroID, (uint)skillPos);
    }

    private void UptateSkillPoint()
    {
        // Recounts after the skill data changes. It indexes the current hero directly, so that
        // hero must have an entry in skillGroupByHeroID.
        HeroMgr.Instance.skillNumAll = 0;
        foreach (var item in HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID])
        {
            HeroMgr.Instance.skillNumAll += item.Value.skillPoint;
        }
        HeroMgr.Instance.addPointNum = HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll;
        // When points are not overspent, rows are told to re-enable the add buttons they disabled
        // on click; rows at 20 points leave theirs off.
        if (HeroMgr.Instance.addPointNum >= 0)
        {
            EventSysteam.Raises_Res_skillPointButton();
        }
        Label_num.text = (HeroMgr.Instance.GetHeroLvByHeroID(HeroMgr.Instance.CurrentHeroID) - HeroMgr.Instance.skillNumAll).ToString();
    }
    private void ShowSecondUI(GameObject IsShowUI=null)
    {
        // Popups are hidden by moving them 1500 units down rather than deactivating them. Null
        // hides both; otherwise the given popup returns to the origin.
        ChangeSelectUI.transform.localPosition = new Vector3(0, -1500, 0);
        ChangeSureUI.transform.localPosition = new Vector3(0, -1500, 0);
        if(IsShowUI!=null)
        IsShowUI.transform.localPosition = Vector3.zero;
    }




	private void HeroSkillChangeFunc(int SkillID,int Pos){
        // Stored in HeroMgr so that the popups can read the chosen skill and slot, and so that
        // heroSkillEle.UptateSkillLv can tell which row matches CurSend_SkillPos.
        HeroMgr.Instance.CurSelectSkillID = SkillID;
        HeroMgr.Instance.CurSend_SkillPos = (uint)Pos;
        m_HeroSkillChangeSelectUI.SetSkillCur ();
		m_HeroSkillChangeSelectUI.CreatSkillItem ();
        ShowSecondUI(ChangeSelectUI);
	}

	/// <summary>
	/// true fills the confirm popup with the current skill on the left and the selected one on the
	/// right, then shows it; false steps back to the select popup.
	/// </summary>
	private void HeroSkillChangeSureFunc(bool isOpen){
		if (isOpen) {
            m_HeroSkillChangeSureUI.SetUI_TopInfoShow (HeroMgr.Instance.CurSelectSkillIconRes, HeroMgr.Instance.CurSelectSkillName, HeroMgr.Instance.SelectSkillIconRes, HeroMgr.Instance.SelectSkillSkillName);
			m_HeroSkillChangeSureUI.SetUI_BottopmInfoShow ();
            ShowSecondUI(ChangeSureUI);
		} else {
            ShowSecondUI(ChangeSelectUI);
		}
	}
}
