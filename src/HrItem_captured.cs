/*
 * Row view for a captured hero. Awake wires the contact, reward and rescue buttons to their
 * handlers and fills the fixed captions, such as name, state and loss countdown, from I18N keys.
 * The owning list later calls SetLableShowInfo to write the per-hero name, captor name, state and
 * position text. The progress bar, its label and the countdown label are held here for the
 * countdown display.
 */
using UnityEngine;

public class HrItem_captured : MonoBehaviour {
    public GameObject ContactButton;
    public GameObject RewardButton;
    public GameObject RescueButton;
    public UILabel LB_heroName;
    public UILabel LB_ByCapturedheroName;
    public UILabel LB_state;
    public UILabel LB_XYZ;

    public UILabel ToPuttodeathCountdown;
    public UIProgressBar m_ProgressBar;
    public UILabel m_ProgressBarLable;
    public UILabel nameLable;
    public UILabel stateLable;
    public UILabel fulvzheLable;
    public UILabel TimeLoseLable;
    public UILabel buttonLeft_lable;
    public UILabel buttonLeft_center;
    public UILabel buttonLeft_right;
    /// <summary>
    /// UIEventListener.Get returns the button's listener, adding one if needed; assigning onClick
    /// replaces any handler already set rather than adding another.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(ContactButton).onClick = ContactButtonFunc;
        UIEventListener.Get(RewardButton).onClick = RewardButtonFunc;
        UIEventListener.Get(RescueButton).onClick = RescueButtonFunc;
        SetLanguageShow();
    }

    private void SetLanguageShow()
    {
        nameLable.text = I18N.T("hero_2");
        stateLable.text = I18N.T("hero_3");
        fulvzheLable.text = I18N.T("hero_7");
        TimeLoseLable.text = I18N.T("hero_8");//丢失倒计时
        buttonLeft_lable.text = I18N.T("hero_14");
        buttonLeft_center.text = I18N.T("hero_15");
        buttonLeft_right.text = I18N.T("hero_16");

   
    }
    /// <summary>
    /// 联系
    /// </summary>
    /// <param name="ob"></param>
    private void ContactButtonFunc(GameObject ob)
    {

    }
    /// <summary>
    /// 悬赏
    /// </summary>
    /// <param name="ob"></param>
    private void RewardButtonFunc(GameObject ob)
    {

    }
    /// <summary>
    /// 解救
    /// </summary>
    /// <param name="ob"></param>
    private void RescueButtonFunc(GameObject ob)
    {

    }

    /// <summary>
    /// 设置Lable的显示
    /// </summary>
    /// <param name="HName"></param>
    /// <param name="ByCapturedheroName"></param>
    /// <param name="state"></param>
    /// <param name="XYZ"></param>
    public void SetLableShowInfo(string HName,string ByCapturedheroName,string state,string XYZ)
    {
        // Each call overwrites only these four per-hero labels, so the captions filled in Awake
        // stay as they are.
        LB_heroName.text = HName;
        LB_ByCapturedheroName.text = ByCapturedheroName;
        LB_state.text = state;
        LB_XYZ.text = XYZ;

    }

    /// <summary>
    /// 设置倒计时
    /// </summary>
    public void SetProgressBar(float m_value,ulong m_countdown)
    {

    }

	// Use this for initialization
	void Start () {
        

        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    
}
