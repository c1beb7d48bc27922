/*
 * Variant of the NPC dialogue step that shows a specification panel: three localized texts from a
 * '|'-separated key_content and a sprite named by the step's pic column. Clicks on the panel's
 * collider go to NpcGuider's talk handler. Its CompleteGuide call reaches this class's override,
 * which hides the panel and unhooks the click. One shared object lives in _ins, and rx is set from
 * GuideMgr's current guide id on creation and on each later fetch.
 */
using UnityEngine;

public class SpecGuider : NpcGuider
{
    private static SpecGuider _ins;

    private GameObject Guidespecification;
	
	private GameObject changetoptitle;
	private GameObject changetitle;
	private GameObject changeInfo;
	private GameObject changeSp;
	
    private GameObject GuidespecificationCollider;
	
    private SpecGuider()
    {
        rx = GuideMgr.Instance.CurrentGuideID;
    }
	
    public static void Dispose()
    {
        _ins = null;
    }
	
    public static SpecGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins.rx = GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new SpecGuider();
            return _ins;
        }
    }
	
    void SetInfoShow(int openID)//显示节点讲解信息
    {
		string pic = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["pic"];
		// key_content needs at least three '|'-separated parts, e.g. "a|b|c" fills top title,
		// title and info in that order. Fewer parts throw an index exception.
		string[] keyContent = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["key_content"].Split('|');
		changetoptitle.GetComponent<UILabel>().text = I18N.T(keyContent[0].ToString());
		changetitle.GetComponent<UILabel>().text = I18N.T(keyContent[1].ToString());
		changeInfo.GetComponent<UILabel>().text = I18N.T(keyContent[2].ToString());
		
		
		changeSp.GetComponent<UISprite>().spriteName = pic;
    }
	
    void StartSpecification(int openID)//首次打开，引导界面初始化
    {
        // 只有开启引导的情况下
        if (! GuideMgr.ISOpenGuide)
        {
            return;
        }
        Guidespecification.SetActive(true);
        // SetUICamera runs on GuideMgr half a second later through Unity's Invoke, while the panel
        // setup below continues at once.
        GuideMgr.Instance.Invoke("SetUICamera", 0.5f);
        GuidespecificationCollider = Guidespecification.transform.Find("collider").gameObject;
        if (GuidespecificationCollider  != null)
        {
            AddCurrentNPCTalkEvent(GuidespecificationCollider);
        }
        SetInfoShow(openID);
    }
    void CompleteSpecificatio()
    {
		
        Guidespecification.SetActive(false);
        DisposeCurrentNPCTalkEvent(GuidespecificationCollider);
    }
	
    /// <summary>
    /// Unlike NpcGuider, no hasCommplete reset or guard is used here; the panel is simply shown
    /// again.
    /// </summary>
    public override void StartGuide()
    {
        Log.G("OpenGuide 引导类型为：说明书：{0}", rx);
        StartSpecification(rx);
    }
	
    public override void CompleteGuide()
    {
        Log.G("CompleteRechange 完成类型:任意区域(UI背景)说明书");
        CompleteSpecificatio();
    }
}
