/*
 * Row view for a hero who has been put to death. Awake binds the recruit and resurrection buttons
 * to their click handlers. It also fills the fixed captions from I18N keys, including the
 * fallen-state label.
 */
using UnityEngine;

public class HrItem_puttodeath : MonoBehaviour {
    public GameObject ToRecruitButton;
    public GameObject ResurgenceButton;
    public UILabel LB_heroName;
    public UILabel LB_ByCapturedheroName;
    public UILabel LB_state;
    public UILabel LB_XYZ;

    public UIProgressBar m_ProgressBar;
    public UILabel m_ProgressBarLable;
    public UILabel nameLable;
    public UILabel stateLable;
    public UILabel fulvzheLable;
    public UILabel TimeLable;
    public UILabel buttonLeft_lable;
    public UILabel buttonright_lable;
    void Awake()
    {
        // Assigning onClick replaces any handler already on each button's listener instead of
        // adding a second one.
        UIEventListener.Get(ToRecruitButton).onClick = ToRecruitButtonFunc;
        UIEventListener.Get(ResurgenceButton).onClick = ResurgenceButtonFunc;
        SetLanguageShow();
    }

    private void SetLanguageShow()
    {
        nameLable.text = I18N.T("hero_2");
        stateLable.text = I18N.T("hero_3");
        fulvzheLable.text = I18N.T("hero_7");
        TimeLable.text = I18N.T("hero_10");//已阵亡
        buttonLeft_lable.text = I18N.T("hero_17");
        buttonright_lable.text = I18N.T("hero_18");

    
    }
    private void ToRecruitButtonFunc(GameObject ob)
    {
    
    }

    private void ResurgenceButtonFunc(GameObject ob)
    {
    
    }
    // Use this for initialization
    void Start () {
    
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
