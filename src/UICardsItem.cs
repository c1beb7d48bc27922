/*
 * Displays a magic card. Init caches the child labels, sprites and lock overlays and fills them
 * from the card's table data. UpdateInfo and Show_UpdateInfo rewrite the description for the
 * current level or the next one. A click while the magic cards page is open stores this object on
 * the card info and dispatches a select-card event.
 */
using UnityEngine;

public class UICardsItem : MonoBehaviour {

	private UILabel m_Lbl_MagicCont;
	private UILabel m_Lbl_des;
    private UILabel m_Lbl_Targert;
    private UILabel m_Lbl_Name;
    private UISprite m_spr_type;
    public MagicCard m_cardinfo;
    private UIButton m_button;
    private GameObject m_Lock;//未解锁
    private GameObject m_Lock_bg;//未解锁背景
	// Use this for initialization
	public void Init (MagicCard info) {
        // Must run before the update methods, which use the children cached by Inits.
        m_cardinfo = info;
        Inits();
	}

    /// <summary>
    /// Replaces the card data only; no label is refreshed.
    /// </summary>
    public void UpdateInfos(MagicCard info)
    {
        m_cardinfo = info;
    }

    public void UpdateInfo(MagicCard info,bool _isRelease)
    {
        m_cardinfo = info;
        // Table info is added to the card before the description is rebuilt from row id * 1000 +
        // level.
        FGetTableValue.Add_Table_info(m_cardinfo);
        // A true _isRelease hides the lock overlays; false leaves them as they are.
        if (_isRelease)
        {
            m_Lock.SetActive(false);
            m_Lock_bg.SetActive(false);
        }
        string _tmp = ConfigMgr.Instance.getValue((int)m_cardinfo.id * 1000 + m_cardinfo.level, "change", "magic_exp");
        string _tmp_des = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_description")), GetAttribute(_tmp,m_cardinfo.level));
        m_Lbl_des.text = string.Format("[000000]{0}[-]",_tmp_des);
    }

    public void Show_UpdateInfo()
    {
        // Reads the next level's row; for example, card 5 at level 3 uses row 5004. The value is
        // wrapped in the [FF3A66] colour tag inside the black description.
        string _tmp = ConfigMgr.Instance.getValue((int)m_cardinfo.id * 1000 + m_cardinfo.level + 1, "change", "magic_exp");
        string _blue_colr = string.Format("[FF3A66]{0}[-]", GetAttribute(_tmp, m_cardinfo.level + 1));
        string _tmp_des = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_description")),_blue_colr);
        m_Lbl_des.text = string.Format("[000000]{0}[-]", _tmp_des); 
    }

    private void Inits()
    {
        m_Lock = transform.FindChild("spr_Lock").gameObject;
        m_Lock_bg = transform.FindChild("spr_Lock_bg").gameObject;
		m_Lbl_MagicCont = transform.FindChild("Lbl_MagicCont").GetComponent<UILabel> ();
		m_Lbl_des = transform.FindChild("Lbl_des").GetComponent<UILabel>();
        m_Lbl_Name = transform.FindChild ("Lbl_Name").GetComponent<UILabel> ();
        m_Lbl_Targert = transform.FindChild("Lbl_Targert").GetComponent<UILabel>();
		m_spr_type = transform.FindChild ("spr_bg").GetComponent<UISprite> ();
        // The click handler is bound by its method name, so renaming ButtonClick would stop it
        // from being called.
        m_button = this.GetComponent<UIButton>();
        if (m_button != null)
        {
            EventDelegate del = new EventDelegate(this, "ButtonClick");
            m_button.onClick.Add(del);
        }

		m_Lbl_MagicCont.text = m_cardinfo.consumption.ToString();
        

        // Arrtibute is passed as text, so a value of 0 becomes "0" and takes GetAttribute's time
        // branch.
        string _tmp = string.Format(I18N.T(FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_description")), GetAttribute(m_cardinfo.Arrtibute.ToString(), m_cardinfo.level));
        m_Lbl_des.text = string.Format("[000000]{0}[-]", _tmp); 
           
		m_Lbl_Name.text = I18N.T( FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_name"));
		
        System.Collections.Generic.List<int> m_colour_top  = new System.Collections.Generic.List<int>(FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_top"));
		System.Collections.Generic.List<int> m_colour_bottom = new System.Collections.Generic.List<int>(FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_bottom"));
         m_Lbl_Name.gradientTop = new Color(m_colour_top[0] / 255f, m_colour_top[1] / 255f, m_colour_top[2] / 255f);
         m_Lbl_Name.gradientBottom = new Color(m_colour_bottom[0] / 255f, m_colour_bottom[1] / 255f, m_colour_bottom[2] / 255f);

        m_spr_type.spriteName = FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "frame");
        UIUsefulTool.Set_Magic_Card_Icon(transform, m_cardinfo.id);
		if(m_cardinfo.consumption >= 10)
		{
			m_Lbl_MagicCont.transform.localScale = new Vector3(0.8f,0.8f,1f);
		}
        // The lock overlays are hidden only when card_State is above 0; otherwise they keep their
        // prefab state.
        if (m_cardinfo.card_State > 0)
        {
            m_Lock.SetActive(false);
            m_Lock_bg.SetActive(false);
        }
        Set_Card_Targert();
	}

    private void Set_Card_Targert()
    {
        // Target codes 1 to 5 map to magic_name_guide_8 to magic_name_guide_12; any other code
        // leaves the label text untouched.
        string _id = FGetTableValue.Get_Buff_Effect_Str(m_cardinfo.id, "target");
        switch (_id)
        {
            case "1":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_8");
                break;
            case "2":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_9");
                break;
            case "3":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_10");
                break;
            case "4":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_11");
                break;
            case "5":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_12");
                break;
            default:
                break;
        }
    }


    private string GetAttribute(string _change, int _level)
    {
        // This is an exact string compare: only "0" selects the time branch, so a value such as
        // "0.0" is shown as it is.
        if (_change != "0")    
        {
            return string.Format("{0}", _change); 
        }
        else
        {
            // Reads value_1 from row id * 1000 + _level and formats it as a time.
            return UnityEngineExtends.Convert_time(int.Parse(ConfigMgr.Instance.getValue((int)m_cardinfo.id * 1000 + _level, "value_1", "magic_exp")));
        }
       
    }

	public void ButtonClick(GameObject go) {
        // Clicks do nothing unless the magic cards page is open. The event carries this object in
        // m_cardinfo.go.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
        {
            m_cardinfo.go = this.transform.gameObject;
            EventMgr.Instance.DispatchEvent(new CoreEvent<MagicCard>(ECoreEventType.EID_SelectCard, m_cardinfo));
        }
	}
}
