/*
 * Shows a flying mail notice. Opening the page loads the "Alert_message" asset, and fillContent
 * spawns the first notice. Each EID_Tips_Notify event spawns another copy of the hidden template
 * item under ShowPanel. Each copy's icon is moved along a curve toward two targets, and
 * Delete_GameObj0 destroys the copy after notifyViewTime. The page closes notifyViewTime after the
 * newest notice, because every new notice cancels the pending Close_UI invoke.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class UIAlert_message : UIBase
{
    private readonly string UIAssetName = "Alert_message";
    private Transform m_ShowPanel = null;
    private GameObject m_item = null;
    private GameObject m_mail_Targert0 = null;
    private GameObject m_mail_Targert1 = null;

    /// <summary>
    /// This time in seconds is both the lifetime of each notice copy and the delay before the page
    /// closes.
    /// </summary>
    private const float notifyViewTime = 4.0f; //提示界面显示时间

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Tips_Notify, OnAddNotify);
    }

    /// <summary>
    /// Every path enqueues 1 and immediately dequeues it, so the queue holds one entry at most
    /// between calls and SetNotify always gets 1.
    /// </summary>
    private Queue<int> NotifyList = new Queue<int>();

    protected override void fillContent()
    {
        // The enqueue has to come before InitFields, since InitFields dequeues to show the first
        // notice.
        NotifyList.Enqueue(1);
        InitFields();
    }

    protected override void afterFillContent()
    {
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Tips_Notify, OnAddNotify);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        m_ShowPanel = getChild("ShowPanel");
        m_item = getChild("item").gameObject;
        m_mail_Targert0 = getChild("mail_Targert0").gameObject;
        m_mail_Targert1 = getChild("mail_Targert1").gameObject;

        getElement<UILabel>(m_item.transform, "Icon_email/Lbl_title").text = I18N.T("mail_30");
        getElement<UILabel>(m_item.transform, "Icon_email/Lbl_info").text = I18N.T("mail_31");

        // The moving particle effect gets a render queue one above the disappear effect, so it
        // draws after it.
        m_item.transform.FindChild("Icon_email/FX_disappear").SetMaterialRenderQueue(3300);
        m_item.transform.FindChild("Icon_email_move/Particle System").SetMaterialRenderQueue(3301);

        // The template stays hidden; only its instantiated copies are shown.
        m_item.gameObject.SetActive(false);
        SetNotify(NotifyList.Dequeue());
    }

    //添加提示内容
    private void AddNotify()
    {
        NotifyList.Enqueue(1);
        SetNotify(NotifyList.Dequeue());
    }

    //先出现这个
    private void SetNotify(int _type)
    {
        var item = Instantiate(m_item) as GameObject;
        UIUsefulTool.SetGridChild(item, m_ShowPanel, true);
        StartCoroutine(Init_Mail_Type(item));
        item.AddComponent<Delete_GameObj0>().Init(notifyViewTime);
        // Close_UI is invoked by name, so renaming that method silently stops the page from
        // closing.
        Invoke("Close_UI", notifyViewTime);
        
    }

    IEnumerator Init_Mail_Type(GameObject _item)
    {
        GameObject _move = _item.transform.FindChild("Icon_email_move").gameObject;
        Para_curve_Move0 _PM = _move.AddComponent<Para_curve_Move0>();
        // The first leg heads toward target 0. After 0.3 s the move restarts from the icon's
        // current position toward target 1, which bends the path.
        _PM.Init(_move.transform.position, m_mail_Targert0.transform.position);
        yield return new WaitForSeconds(0.3f);
        _PM.Init(_move.transform.position, m_mail_Targert1.transform.position);
        yield return null;
    }

    private void OnAddNotify(CoreEvent<int> e)
    {
        // Cancelling the pending close keeps the page open a full notifyViewTime after the newest
        // notice.
        CancelInvoke("Close_UI");
        AddNotify();
    }

    private void Close_UI()
    {
        Close();
    }
}
