/*
 * Shows a guide mask over the step's configured click_region, together with the NPC talk label
 * with its background and click collider hidden, and restores that talk node when the step
 * completes. StartGuide hides the extend camera, opens the mask page with the region path and
 * fills the label from key_content. CompleteGuide re-shows the camera, asks GuideMgr to save the
 * step, puts Sprite_bg and the collider back and hides the talk node. One shared object is kept in
 * _ins.
 */
using UnityEngine;

// 高亮框，无指针
public class HighLightGuider : BaseGuider
{
    private int _guiderId;

    private static HighLightGuider _ins;

    protected HighLightGuider()
    {
        _guiderId =  GuideMgr.Instance.CurrentGuideID;
    }

    public static void Dispose()
    {
        _ins = null;
    }

    /// <summary>
    /// A reused object gets its _guiderId refreshed and a new one reads it in the constructor, so
    /// the caller always gets GuideMgr's current step.
    /// </summary>
    public static HighLightGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                _ins._guiderId =  GuideMgr.Instance.CurrentGuideID;
                return _ins;
            }
            _ins = new HighLightGuider();
            return _ins;
        }
    }

    
    
    public override void StartGuide()
    {
        hasCommplete = false;
        Log.G("OpenGuide 引导类型为：高亮框：{0}", _guiderId);

        string path = ConfigMgr.Instance.getTable("player_guide")[_guiderId.ToString()]["click_region"];
        GuideMgr.Instance.HideExtendCamera = true;
        UIMgr.Instance.Open(EUIPage.UI_Guider_Mask, path);

        // 显示NPC对话框
        StartNPCTalk(_guiderId);
    }

    public override void CompleteGuide()
    {
        // Blocks a second completion until StartGuide clears the flag again, so the save request
        // goes out once per start.
        if (hasCommplete)
        {
            return;
        }
        hasCommplete = true;

        GuideMgr.Instance.HideExtendCamera = false;

        Log.G("CompleteRechange 完成类型:高亮框");

        GuideMgr.Instance.Send_SaveGuideStep_Request(_guiderId);

        // 重置界面
        Transform talk = GuideTalk.transform.FindChild("Sprite_bg");
        if (talk != null)
        {
            talk.gameObject.SetActive(true);
        }
        GameObject GuideTalkCollider = GuideTalk.transform.Find("collider").gameObject;
        if (GuideTalkCollider != null)
        {
            GuideTalkCollider.SetActive(true);
        }
        GuideTalk.SetActive(false);
    }

    /// <summary>
    /// Looked up under GuideRoot on every access rather than cached.
    /// </summary>
    private GameObject GuideTalk
    {
        get
        {
            return  GuideMgr.Instance.GuideRoot.FindChild("GuideTalk").gameObject;
        }
    }
    
    private GameObject NpcTalkInfo
    {
        get
        {
            return GuideTalk.transform.FindChild("Label").gameObject;
        }
    }

    void StartNPCTalk(int openID)
    {
        // 只有开启引导的情况下
        if (! GuideMgr.ISOpenGuide)
        {
            return;
        }
        
        GuideTalk.SetActive(true);
        UIMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        
        Transform talk = GuideTalk.transform.FindChild("Sprite_bg");
        if (talk != null)
        {
            talk.gameObject.SetActive(false);
        }

        GameObject GuideTalkCollider = GuideTalk.transform.Find("collider").gameObject;
        if (GuideTalkCollider != null)
        {
            GuideTalkCollider.SetActive(false);
        }

        string keyContent = ConfigMgr.Instance.getTable("player_guide")[openID.ToString()]["key_content"];
        NpcTalkInfo.GetComponent<UILabel>().text = I18N.T(keyContent.ToString());
    }
}
