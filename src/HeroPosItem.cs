/*
 * Shows one job slot: a title, the holder's icon, level and name, and up to PreInfoLable.Count
 * attribute lines. InstInfo stores the job ID and attribute keys and renders the lines, while
 * InstHeroIcon fills the portrait separately. Pressing SetButton records the job in
 * HeroMgr.Instance.CurrentJobOnClick and opens the UI_HeroChangeCommon page with the current
 * castle guid as its data.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroPosItem : MonoBehaviour
{
    public uint JobID;
    public UILabel heroPosTitle;
    public UISprite heroIcon;
    public UISprite heroIconSide;
    public UILabel Lv;
    public UILabel heroName;
    public List<string> ProInfoGroup;
    public List<PreInfoLine> PreInfoLable;
    public GameObject SetButton;
    public UILabel name_bg;
    public UILabel addInfo_bg;
    public UILabel TouchLabel;

    private void Awake()
    {
        UIEventListener.Get(SetButton).onClick = SetButtonFunc;
        // Every attribute line starts hidden; ShowInfo turns on only those whose key it finds in
        // the attribute table.
        foreach (var line in PreInfoLable)
        {
            line.gameObject.SetActive(false);
        }

        name_bg.text = I18N.T("hero_attribute_6");
        addInfo_bg.text = I18N.T("hero_attribute_7");
        TouchLabel.text = I18N.T("task_daily_12");
    }

    private void SetButtonFunc(GameObject ob)
    {
        HeroMgr.Instance.CurrentJobOnClick = JobID;
        UIMgr.Instance.Open(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }

    public void InstInfo(uint m_JobID, string m_PosTitle, List<string> m_ProInfoGroup)
    {
        JobID = m_JobID;
        heroPosTitle.text = m_PosTitle;
        ProInfoGroup = m_ProInfoGroup;
        ShowInfo();
    }

    public void InstHeroIcon(string m_heroIconRes, string m_heroIconSideRes, int m_heroLv, string m_heroName)
    {
        heroIcon.spriteName = m_heroIconRes;
        heroIconSide.spriteName = m_heroIconSideRes;
        Lv.text = m_heroLv.ToString();
        heroName.text = m_heroName;
    }

    private void ShowInfo()
    {
        // Lines are rendered only when every key has a line of its own; otherwise nothing is shown
        // and an error is logged. Line i shows the localized template for key i, filled with the
        // stored value scaled by 0.01, e.g. 1500 shows as 15. A key missing from the attribute
        // table leaves its line hidden.
        if (ProInfoGroup.Count <= PreInfoLable.Count)
        {
            if (ProInfoGroup.Count > 0)
            {
                for (int i = 0; i < ProInfoGroup.Count; i++)
                {
                    foreach (var attritem in ConfigMgr.Instance.getTable("attribute"))
                    {

                        if (ProInfoGroup[i] == attritem.Key)
                        {
                            PreInfoLable[i].gameObject.SetActive(true);
                            string _rate = (HaveCurrentPre(HeroMgr.Instance.GetHeroIDByPosID(JobID), attritem.Key) * 0.01).ToString();
                            string _str = string.Format(I18N.T(attritem.Key), _rate);
                            PreInfoLable[i].PreInfoTitle.text = _str;
                            PreInfoLable[i].ProIndovalue.text = string.Empty;
                        }
                    }
                }
            }

        }
        else
        {
            Debug.LogError("属性内容超过显示控件数量！");
        }


    }

    /// <summary>
    /// Reads the slot holder's value from HeroProperty, grouped by the attribute's type column in
    /// the hero_attribute table. A missing type group or attribute yields 0, but heroID and SomePre
    /// themselves are looked up without a ContainsKey check.
    /// </summary>
    private int HaveCurrentPre(uint heroID, string SomePre)
    {
        Dictionary<int, Dictionary<string, int>> attDic = HeroMgr.Instance.HeroProperty[heroID];

        int type = int.Parse(ConfigMgr.Instance.getTable("hero_attribute")[SomePre]["type"]);
        if (attDic.ContainsKey(type))
        {
            if (attDic[type].ContainsKey(SomePre))
            {
                return attDic[type][SomePre];
            }
        }

        return 0;


    }
}
