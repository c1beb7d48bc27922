/*
 * A clickable hero skill slot: clicking an active slot sets a HeroMgr flag, closes the hero detail
 * page and opens the skill page. Clicking an inactive slot at position 2 or 3 shows a notice, and
 * other positions do nothing.
 */
using UnityEngine;

public class SkillGroupItem : MonoBehaviour
{

    void Awake()
    {
        addButton.gameObject.SetActive(false);
        // The click handler is bound to the slot's own GameObject, not to addButton.
        UIEventListener.Get(this.gameObject).onClick = SkillItemClickFunc;
    }
    public bool SkillIsActive = false;
    void SkillItemClickFunc(GameObject ob)
    {
        if (SkillIsActive)
        {
            // The flag is set before the skill page opens, so it is already in place when that
            // page starts.
            HeroMgr.Instance.isParticularComeInSkillUI = true;
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            UIMgr.Instance.Open(EUIPage.UI_HeroSkill,null);
        }
        else
        {
            if (SkillPos == 2)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_4"));
            }
            else if (SkillPos == 3)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_5"));
            }
        }
    }
    public int SkillPos = 0;
    public int SkillID = 0;
    public UISprite IconSp;
    public UILabel SkillLv;
    public UISprite addButton;
    public UISprite TopSp;
}
