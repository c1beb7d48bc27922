/*
 * Controls one skill row on the hero skill screen, keeping its slot position and skill ID so that
 * global events can be matched to it. It subscribes to UptateSkill and Res_skillPointButton in
 * Awake and unsubscribes in OnDestroy. Clicks raise EventSysteam events rather than calling the
 * page directly. The add button blocks further clicks until the page reports a recount or the row
 * finds no unspent points. Twenty points is the cap: at that level adding is disabled and the
 * next-level text is replaced.
 */
using UnityEngine;

public class heroSkillEle : MonoBehaviour {

    //UI显示
    public int SKill_Pos;
    public int Skill_ID;
    /// <summary>
    /// Point count cached by SetEleShow and read by Res_skillPointButtonFunc.
    /// </summary>
    public int skillLV;
    public UISprite skillIcon;//技能图标
    public UILabel skillLv;//技能等级
    public UILabel skillName;//技能名字
    public UILabel CurInfoTitle;//当前属性作用头
    public UILabel CurInfo;//当前属性作用信息
    public UILabel NexInfoTitle;//下级属性作用头
    public UILabel NexInfo;//下级属性作用信息
	public UILabel ChangeLable;
	public UILabel AddPiont;

    public UIButton changeButton;

    public UIButton addButton;//增加属性点按钮
    public UISprite addButtonBackground;//增加属性点按钮

    private void Awake()
    {
        //添加技能界面更新
        EventSysteam.UptateSkill += UptateSkillLv;
        EventSysteam.Res_skillPointButton += Res_skillPointButtonFunc;
    }
    public void OnDestroy()
    {
        EventSysteam.UptateSkill -= UptateSkillLv;
        EventSysteam.Res_skillPointButton -= Res_skillPointButtonFunc;
    }
    private void UptateSkillLv()
    {
        // Only the row whose slot matches HeroMgr.CurSend_SkillPos refreshes. Skill_ID is reloaded
        // because the slot may now hold a different skill.
        if (HeroMgr.Instance.CurSend_SkillPos == SKill_Pos)
        {
            HeroMgr.skillStruct ss = HeroMgr.Instance.skillGroupByHeroID[HeroMgr.Instance.CurrentHeroID][SKill_Pos];
            Skill_ID =ss.skillID;
            string cur_skillPoint = ss.skillPoint.ToString();
            string skill_ShowIcon = ConfigMgr.Instance.getTable("hero_skill")[ss.skillID.ToString()]["icon"];
            string skill_Name = ConfigMgr.Instance.getTable("hero_skill")[ss.skillID.ToString()]["name"];
            skill_Name = I18N.T(skill_Name);
            SetEleShow(skill_ShowIcon, cur_skillPoint, skill_Name);
            string skill_Info = ConfigMgr.Instance.getTable("hero_skill")[ss.skillID.ToString()]["des"];
            skill_Info = I18N.T(skill_Info);
            string itemDa = ConfigMgr.Instance.getTable("hero_skill")[ss.skillID.ToString()]["data"];
            int skillData = int.Parse(itemDa);

            // Same arithmetic the page uses when building rows: data / 100 per point, times the
            // points for the current value, plus one step for the next level.
            int skillvalue = skillData / 100;
            int point = int.Parse(cur_skillPoint);
            int cur_skillData = skillvalue * point;
            string cur_skillDataShow = string.Format(skill_Info, cur_skillData.ToString());
            int nextlv_data = cur_skillData + skillvalue;
            string next_dataSkillShow = nextlv_data.ToString();
            string next_skillInfoShow = string.Format(skill_Info, nextlv_data.ToString());
            SetSkillInfoShow(I18N.T("union_83"), cur_skillDataShow, I18N.T("union_84"), next_skillInfoShow, point);
            //增加属性点按钮是否可点击
            if (point < 20)
            {
                addButton.isEnabled = true;
            }      
        }
    }

    public void SetButtonEvent()
    {
        UIEventListener.Get(changeButton.gameObject).onClick = changeButtonFunc;
        UIEventListener.Get(addButton.gameObject).onClick = addButtonFunc;
    }

    private void changeButtonFunc(UnityEngine.GameObject ob)
    {
        EventSysteam.RaiseHeroSkillChange(Skill_ID,SKill_Pos);//添加技能的ID和位置
    }

    private void Res_skillPointButtonFunc()
    {
        // Uses the level cached at the last SetEleShow, and restores only the collider, not
        // isEnabled.
        if (skillLV < 20)
        {
            addButton.collider.enabled = true;
        }
    }

    private void addButtonFunc(UnityEngine.GameObject ob)
    {
        // Disabling the collider first keeps repeated taps from sending more requests before the
        // page recounts.
        addButton.collider.enabled = false;
        if (HeroMgr.Instance.addPointNum>0)
        {
            EventSysteam.RaiseHeroSkillAddPoint(SKill_Pos);
        }
        else{
            string  info= I18N.T ("hero_skill_key_7");
            UIMgr.Instance.AddMainUINotify(info);
            // Nothing was sent, so the button is usable again at once.
            addButton.collider.enabled = true;
        }
    }

    public void SetEleShow(string Icon,string Lv,string name)
    {
          
        skillIcon.spriteName = Icon;
        skillLv.text = Lv;
        // Lv must be an integer string, since int.Parse throws otherwise.
        skillLV = int.Parse(Lv);
        if (skillLV == 20)
        {
            addButton.isEnabled = false;
        }
        skillName.text = name;
    }

    public void SetSkillInfoShow(string curTitle,string curInfo,string maxTitle,string maxInfo,int m_lv)
    {
        CurInfoTitle.text = curTitle;
        CurInfo.text = curInfo;
        NexInfoTitle.text = maxTitle;
        // At the 20-point cap, the next-level text is replaced by the build_info_12 entry.
        if (m_lv==20)
        {
            NexInfo.text = I18N.T("build_info_12");
        }
        else
        {
            NexInfo.text = maxInfo;
        }
    }
}
