/*
 * Row view for one of the player's heroes in the hero list. Its buttons and its head icon copy
 * this row's HeroID into HeroMgr as the current hero, then swap the hero list for the skill or
 * detail page. The rename button fills and shows a shared rename panel. Two EventSysteam events
 * close that panel and push a saved new name back into the row, and the selectHero flag limits
 * that name to the row that opened the panel. ShowArmesIcon and ShowSkillIcon draw equipment and
 * skill sprites from data the caller passes in.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
public class HrItem_noraml : MonoBehaviour {
    public uint CityID;
    public uint HeroID;//HeroInfoButtonFunc 设置HeroID

    public UILabel LB_heroName;
    public string SelfName;
    public UILabel LB_state;
    public UILabel LB_XYZ;
    public GameObject CheakSkillButton  ;
    public GameObject CheakArmesButton;
    public GameObject HeroInfoButton;
    public UISprite HeroIcon;
    public UILabel HeroLv;
    public UIButton changeName;
    public GameObject reHeroName;
    /// <summary>
    /// True only from this row's rename click until the next Hero_Rename event; it stops other rows
    /// showing the same hero ID from taking the new name.
    /// </summary>
    private bool selectHero = false;
    public GameObject CoatofarmsGroup;
    public UILabel CoatofarmsLable;
    public List<UISprite> armesGroup = new List<UISprite>();
    public List<UISprite> SkillIconGroup = new List<UISprite>();
    /// <summary>
    /// Maps skill slot number, starting at 1, to its sprite; SetIconPos builds it from
    /// SkillIconGroup so its keys line up with the keys of the skill dictionary.
    /// </summary>
    private Dictionary<int, UISprite> IconGroup = new Dictionary<int, UISprite>();
    public UILabel nameLable;
    public UILabel stateLable;
    public UILabel wenzhangLable;
    public UILabel skillLable;
    public UILabel buttonLeft_lable;
    public UILabel buttonLeft_center;
    public UILabel buttonLeft_right;
    void Awake()
    {
        UIEventListener.Get(CheakSkillButton).onClick = CheakSkillButtonFunc;
        UIEventListener.Get(CheakArmesButton).onClick = CheakArmesButtonFunc;
        UIEventListener.Get(HeroInfoButton).onClick = HeroInfoButtonFunc;
        // The head icon shares the info handler, so tapping the portrait does the same as the info
        // button.
        UIEventListener.Get(HeroIcon.gameObject).onClick = HeroInfoButtonFunc;
        EventSysteam.CloseHeroReNameUI += CloseHeroReNameUIFunc;
        EventSysteam.Hero_Rename += Hero_RenameFunc;
        selectHero = false;
        // Marks this hero as current, looks it up by ID in heroGroup and sets selectHero so that
        // Hero_RenameFunc later accepts the name for this row only. The input is cleared so an
        // earlier entry does not carry over into the panel.
        changeName.onClick.Add(new EventDelegate(() =>
         {
             HeroMgr.Instance.CurrentHeroID = HeroID;
             HeroMgr.Instance.CurrentHeroInfo = HeroMgr.Instance.heroGroup.Find(x=>x.heroID==HeroID);
             selectHero = true;
             HeroReName tempt= reHeroName.GetComponent<HeroReName>();
             tempt.m_Input.value = string.Empty;
            tempt.SetHeroUIShow(HeroMgr.Instance.CurrentHeroInfo.heroFace, HeroMgr.Instance.CurrentHeroInfo.heroName, HeroMgr.Instance.CurrentHeroInfo.heroLevel.ToString());
             reHeroName.SetActive(true);
         }));
        SetLanguageShow();

        // The coat-of-arms group starts hidden; its caption is still set here so it reads
        // correctly once shown.
        CoatofarmsGroup.SetActive(false);
        CoatofarmsLable.text = I18N.T("map_3");
    }

    private void SetLanguageShow()
    {
        nameLable.text = I18N.T("hero_2");
        stateLable.text = I18N.T("hero_3");
        wenzhangLable.text = I18N.T("hero_4");
        skillLable.text = I18N.T("hero_5");
        buttonLeft_lable.text = I18N.T("hero_11");
        buttonLeft_center.text = I18N.T("hero_12");
        buttonLeft_right.text = I18N.T("hero_13");
    }
    /// <summary>
    /// 武将技能
    /// </summary>
    /// <param name="ob"></param>
    private void CheakSkillButtonFunc(GameObject ob)
    {
        // Sets the shared current hero ID, then opens the skill page and closes the hero list.
        HeroMgr.Instance.CurrentHeroID = HeroID;
        UIMgr.Instance.Open(EUIPage.UI_HeroSkill, null);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
    }
    /// <summary>
    /// 武将装备
    /// </summary>
    /// <param name="ob"></param>
    private void CheakArmesButtonFunc(GameObject ob)
    {
        HeroMgr.Instance.CurrentHeroID = HeroID;
    }
    /// <summary>
    /// 武将信息
    /// </summary>
    /// <param name="ob"></param>
    private void HeroInfoButtonFunc(GameObject ob)
    {
        // Stores the current ID and name, then swaps pages: the main menu is offset, not closed.
        // It then requests the hero's equipment and properties. The loop sets CurrentHeroInfo to
        // the last heroGroup entry with this ID; with no match the previous value stays.
        HeroMgr.Instance.CurrentHeroID = HeroID;
        HeroMgr.Instance.CurrentHeroName = SelfName;
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo, null);
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
        HeroMgr.Instance.Send_c2s_get_hero_equip_request(HeroMgr.Instance.CurrentHeroID); 
            HeroMgr.Instance.c2s_hero_property_request(HeroID);
        foreach (HeroInfo item in HeroMgr.Instance.heroGroup)
        {
            if (item.heroID == HeroID)
            {
                HeroMgr.Instance.CurrentHeroInfo = item;
            }
        }

    }

    /// <summary>
    /// 设置Lable的显示
    /// </summary>
    /// <param name="HName"></param>
    /// <param name="state"></param>
    /// <param name="XYZ"></param>
    public void SetLableShowInfo(string HName ,string state,string XYZ, bool isShowXYZ)
    {
        LB_heroName.text = HName;
        LB_state.text = state;
        // When isShowXYZ is false the position label is hidden and keeps whatever text it had.
        if (isShowXYZ)
        {
            LB_XYZ.gameObject.SetActive(true);
            LB_XYZ.text = XYZ;
        }
        else
        {
            LB_XYZ.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 显示装备
    /// </summary>
    /// <param name="m_armesGroup"></param>
    public void ShowArmesIcon(List<Hero.armesStruct> m_armesGroup)
    {
        // Fills only as many slots as both lists allow. For example, 2 entries and 4 sprites set
        // slots 0 and 1 and leave slots 2 and 3 untouched, while 6 entries and 4 sprites set slots
        // 0 to 3 and ignore the rest.
        if (m_armesGroup.Count < armesGroup.Count)
        {
            for (int i = 0; i < m_armesGroup.Count; i++)
            {
              armesGroup[i].spriteName = HeroMgr.Instance.GetArmesResByID(m_armesGroup[i].armesID);
            }
        }
        else
        {
            for (int i = 0; i < armesGroup.Count; i++)
            {
              armesGroup[i].spriteName= HeroMgr.Instance.GetArmesResByID(m_armesGroup[i].armesID);
            }
        }
    }

    private void SetIconPos()
    {
        if (SkillIconGroup != null && SkillIconGroup.Count > 0)
        {
            for (int i = 0; i < SkillIconGroup.Count; i++)
            {
                // Keys start at 1, so SkillIconGroup[0] becomes slot 1; three sprites give keys 1,
                // 2 and 3.
                IconGroup.Add(i+1,SkillIconGroup[i]);
            }
        }
    }
    /// <summary>
    /// 显示技能图标
    /// </summary>
    /// <param name="m_SkillGroup"></param>
    public void ShowSkillIcon(Dictionary<int, HeroMgr.skillStruct> m_SkillGroup)
    {
        SetIconPos();
        GameObject lockSkillBanner = null;
        // A missing key 2 or 3 means that slot holds no skill. The banner found beside that slot's
        // icon, Cs_sp02_side or Cs_sp03_side, then gets a click that shows the matching lock
        // notice.
        if (!m_SkillGroup.ContainsKey(2))
        {
            lockSkillBanner = IconGroup[2].transform.parent.FindChild("Cs_sp02_side").gameObject;
            if (lockSkillBanner)
            {
                UIEventListener.Get(lockSkillBanner).onClick = (GameObject go) =>
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_4"));
                };
            }
        }
        if (!m_SkillGroup.ContainsKey(3))
        {
            lockSkillBanner = IconGroup[3].transform.parent.FindChild("Cs_sp03_side").gameObject;
            if (lockSkillBanner)
            {
                UIEventListener.Get(lockSkillBanner).onClick = (GameObject go) =>
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_5"));
                };
            }
        }


        // Each skill's sprite name comes from the hero_skill config row for its skillID, column
        // icon. Skills whose isEffect is 0 are tinted black, and nothing here resets the tint for
        // the others.
        foreach (var item in m_SkillGroup)
        {
                Dictionary<string, Dictionary<string, string>> tabel = ConfigMgr.Instance.getTable("hero_skill");
                string path;
                HeroMgr.skillStruct info = item.Value;
                path = tabel[info.skillID.ToString()]["icon"];
             IconGroup[item.Key].spriteName=path;
            if (item.Value.isEffect == 0)
            {
                IconGroup[item.Key].color=Color.black;
            }
        }
    }

    private void CloseHeroReNameUIFunc()
    {
        reHeroName.SetActive(false);
    }

    private void Hero_RenameFunc()
    {
        // The name applies only on the row that opened the panel, only while that row still
        // matches CurrentHeroID, and only if LocalSaveName is non-empty. Every row clears
        // selectHero whichever way the check goes.
        if (selectHero&&HeroMgr.Instance.CurrentHeroID==HeroID&&!string.IsNullOrEmpty(HeroMgr.Instance.LocalSaveName))
        {
            LB_heroName.text =HeroMgr.Instance.LocalSaveName;
        }
        selectHero = false;
    }

    void OnDestroy()
    {
    EventSysteam.CloseHeroReNameUI -= CloseHeroReNameUIFunc;
    EventSysteam.Hero_Rename -= Hero_RenameFunc;
    }
	
}
