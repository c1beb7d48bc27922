/*
 * Shows queued on-screen notices at top, middle or bottom positions by cloning a hidden template
 * for each notice, one position at a time. Notices come from the data passed when the window opens
 * or from EID_AddNotify events, and each goes into its position's queue. A coroutine per position
 * shows the queue's head, waits a short gap, then moves to the next notice. Every shown notice
 * cancels and reschedules Close_UI, so the window closes only after the last notice has had its
 * full display time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UINotify : UIBase
{
    /// <summary>
    /// Sets both how long each clone lives and how long the window waits after the latest notice
    /// before closing.
    /// </summary>
    private const float notifyViewTime = 1.5f;
    private readonly string UIAssetName;

    Dictionary<NotifyPos, Queue<NotifyInfo>> NotifyList;
    Dictionary<NotifyPos, int> timeDelay; 
    /// <summary>
    /// Starts true so that coroutines started before the templates are hidden will wait; InitFields
    /// clears it.
    /// </summary>
    bool isdealy; 
    private Transform m_ShowPanel;
    private GameObject m_item;
    private UILabel NItemContent;
    /// <summary>
    /// Gap in seconds between notices at the same position.
    /// </summary>
    private float dealytime;

    public UINotify()
        : base()
    {
        UIAssetName = "Tips_CaseDiagram";
        NotifyList = new Dictionary<NotifyPos, Queue<NotifyInfo>>();
        NotifyList.Add(NotifyPos.Top, new Queue<NotifyInfo>());
        NotifyList.Add(NotifyPos.Middle, new Queue<NotifyInfo>());
        NotifyList.Add(NotifyPos.Bottom, new Queue<NotifyInfo>());

        timeDelay = new Dictionary<NotifyPos, int>();
        isdealy = true;
        dealytime = 0.25f;
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<NotifyInfo>(ECoreEventType.EID_AddNotify, OnAddNotify);
    }

    protected override void fillContent()
    {
        if (m_Data != null)
        {
            // This runs before InitFields, so the coroutine it starts waits on isdealy until the
            // templates are hidden.
            AddNotify(m_Data as NotifyInfo);
        }
        InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<NotifyInfo>(ECoreEventType.EID_AddNotify, OnAddNotify);
    }

    protected override void afterFillContent()
    {
       
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void InitFields()
    {
        getChild("upper_Bg").gameObject.SetActive(false);
        getChild("item_Notify").gameObject.SetActive(false);
        getChild("item").gameObject.SetActive(false);
        isdealy = false; 
    }

    private void OnAddNotify(CoreEvent<NotifyInfo> e)
    {
        AddNotify(e.Data);
    }

    private void AddNotify(NotifyInfo nInfo)
    {
        NotifyPos pos = nInfo.Pos;
        if (NotifyList.ContainsKey(pos))
        {
            Queue<NotifyInfo> notice = NotifyList[pos];
            notice.Enqueue(nInfo);
            // The head stays queued while it is shown, so a count of 1 here means no coroutine is
            // running for this position.
            if (notice.Count == 1)
            {
                StartCoroutine(ShowInfo(pos));
            }
        }
    }

    private IEnumerator ShowInfo(NotifyPos type)
    {
        while (isdealy)
        {//防止打开界面瞬间关闭 
            yield return null;
        }
        Queue<NotifyInfo> queue = NotifyList[type];
        NotifyInfo notice = queue.Peek();
        // Example: three Top notices queued together show at 0, 0.25 and 0.5 s, and the close
        // fires at 2.0 s.
        CancelInvoke("Close_UI"); 
        SetNotify(notice);
        yield return new WaitForSeconds(dealytime);
        // The dequeue comes only after the gap, so AddNotify sees a non-empty queue meanwhile and
        // does not start a second coroutine.
        queue.Dequeue();

        if ((queue.Count) > 0)
        {
            StartCoroutine(ShowInfo(type));
        }
    }

    private void SetNotify(NotifyInfo info)
    {
        // With no page loaded nothing is shown or scheduled, but ShowInfo still dequeues the
        // notice.
        if (m_PageUI == null)
        {
            return;
        }
        if (info.Pos == NotifyPos.Top)
        {
            m_item = getChild("upper_Bg").gameObject;
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            m_item = getChild("item_Notify").gameObject;
        }
        else
        {
            m_item = getChild("item").gameObject;
        }
        // The template stays hidden. The clone is activated in InitItem and takes the template's
        // parent and local position.
        GameObject gb = Object.Instantiate(m_item) as GameObject;
        if (!gb)
        {
            return;
        }
        InitItem(gb, info);

        UIUsefulTool.SetGridChild(gb, m_item.transform.parent, true);
        gb.transform.localPosition = m_item.transform.localPosition;
        // The clone gets the same 1.5 s as the close delay.
        gb.AddComponent<Delete_GameObj0>().Init(notifyViewTime);
        Invoke("Close_UI", notifyViewTime);
    }

    private void InitItem(GameObject item, NotifyInfo info)
    {
        item.SetActive(true);
        UILabel lbl;
        // Each position's template has its own child path for the content label.
        if (info.Pos == NotifyPos.Top)
        {
            lbl = item.transform.FindChild("Label").GetComponent<UILabel>();
        }
        else if (info.Pos == NotifyPos.Middle)
        {
            lbl = item.transform.FindChild("lbl_Content").GetComponent<UILabel>();
            UISprite icon = item.transform.FindChild("icon").GetComponent<UISprite>();
            if (string.IsNullOrEmpty(info.PicPath))
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = info.PicPath;
            }
        }
        else
        {
            // The bottom template also carries a title and its icon shows or hides by PicPath, as
            // in the middle case.
            lbl = item.transform.FindChild("Icon_email/Lbl_info").GetComponent<UILabel>();
            UILabel title = item.transform.FindChild("Icon_email/Lbl_title").GetComponent<UILabel>();
            title.text = info.Title;
            UISprite icon = item.transform.FindChild("Icon_email").GetComponent<UISprite>();
            item.transform.FindChild("Icon_email/FX_disappear").SetMaterialRenderQueue(4500);
            if (string.IsNullOrEmpty(info.PicPath))
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = info.PicPath;
            }
        }
        lbl.text = info.Content;
    }
    private void Close_UI()
    {
        // Stops any position chains still running before closing the window.
        StopAllCoroutines();
        Close();
    }

}
